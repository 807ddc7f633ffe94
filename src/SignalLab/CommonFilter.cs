/*
 * A filter that adds a read-only SampleRate, taken from the native side, to the Enabled handling
 * it inherits. Each constructor first runs the matching base constructor, which applies its own
 * defaults. It then calls this class's _VCL_InitializeDefaults, which calls the base one again. A
 * failure there disposes the object before the exception propagates.
 */
using System.Runtime.InteropServices;
using Ixvotix.SignalLab.Native;
using System.Drawing.Design;
using System.ComponentModel;
using Ixvotix.Design.SignalLabBasic;

namespace Ixvotix.SignalLab
{
  [ToolboxItem(false)]
  [Description("Base abstract class for data filters.")]
  public class CommonFilter: Ixvotix.SignalLab.BasicCommonFilter
  {
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The current sample rate.")]
    public double SampleRate
    {
      // No buffered value or default exists for this property; the own handle is passed straight
      // to TSLCommonFilter.GetVC_SampleRate, zero included.
      get
      {
        return TSLCommonFilter.GetVC_SampleRate(Get_Own_Handle());
      }
    }

    /// <summary>
    /// All temporary storage lives in the base class, so this only delegates.
    /// </summary>
    public override void VCL_DestroyIntStorge()
    {
      base.VCL_DestroyIntStorge();
    }

    /// <summary>
    /// This hides rather than overrides the base method, so the constructors below call this one;
    /// with the base constructor's own call, the base defaults run twice per construction.
    /// </summary>
    protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
    {
      base._VCL_InitializeDefaults(FormInitSection, true);
    }

    /// <summary>
    /// m_InUpdate is raised only around the defaults; if they throw, the decrement is skipped and
    /// base.Dispose(true) runs from the finally block.
    /// </summary>
    public CommonFilter(System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        // FormInitSection is true exactly when a root was supplied.
        _VCL_InitializeDefaults(root != null, true);
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(true);
        }
      }
    }

    public CommonFilter(System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, false);
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(true);
        }
      }
    }

    /// <summary>
    /// No m_InUpdate increment here, matching the base constructor of the same shape.
    /// </summary>
    public CommonFilter([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
    {
      bool constructed = false;
      try
      {
        _VCL_InitializeDefaults(FormInitSection, false);
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(true);
        }
      }
    }

    public CommonFilter(System.ComponentModel.IContainer container) : base(container)
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        _VCL_InitializeDefaults(container != null, false);
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(true);
        }
      }
    }

    public CommonFilter(System.ComponentModel.IComponent root) : base(root)
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, false);
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(true);
        }
      }
    }

    /// <summary>
    /// The argument is ignored; the base constructor receives 100, which it also ignores.
    /// </summary>
    public CommonFilter(int unused) : base(100)
    {
      bool constructed = false;
      try
      {
        _VCL_InitializeDefaults(false, true);
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(true);
        }
      }
    }

    public CommonFilter() : base(100)
    {
      bool constructed = false;
      try
      {
        _VCL_InitializeDefaults(false, false);
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(true);
        }
      }
    }

    private void DisposeMembers()
    {
    }

    /// <summary>
    /// DisposeMembers is empty, so disposing reduces to the base Dispose, reached through finally
    /// either way.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeMembers();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
  }
}
