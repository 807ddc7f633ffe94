/*
 * An optional property that also owns a child pen registered under the name "Pen". Each
 * constructor builds that pen, copying from another instance's pen when one is given, and the
 * Visible flag is handled by the base class. The Pen setter swaps in a new child built from the
 * given pen. Storage teardown is forwarded to the pen before the base, and disposal releases the
 * pen before the base disposes.
 */
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.ComponentModel;
using Ixvotix.Design.SignalLabBasic;

namespace Ixvotix.SignalLab
{
  [ToolboxItem(false)]
  [Description("Specifies the way the lines will be drawn on the layer.")]
  public class OptionalPenProperty: OptionalProperty
  {
    /// <summary>
    /// Each constructor assigns this before completing, so the getter, VCL_DestroyIntStorge and the
    /// setter's Remove_VCL_Child call all receive the pen the constructor built.
    /// </summary>
    private Vcl.VclPen __m_VCL_Pen;

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Editor(typeof (LocalPropertyEditor), typeof (UITypeEditor))]
    [Description("Specifies the pen settings to be used for the drawing.")]
    public Vcl.VclPen Pen
    {
      get
      {
        return __m_VCL_Pen;
      }
      set
      {
        // The old pen is passed to Remove_VCL_Child and replaced, so afterwards Pen returns a new
        // VclPen built from value, not the object that was assigned.
        Remove_VCL_Child(__m_VCL_Pen);
        __m_VCL_Pen = new Vcl.VclPen(this, "Pen", value);
      }
    }

    public override void VCL_DestroyIntStorge()
    {
      // The pen's storage is torn down first, then the base drops its Visible buffer.
      __m_VCL_Pen.VCL_DestroyIntStorge();
      base.VCL_DestroyIntStorge();
    }

    public OptionalPenProperty(int handle) : base(handle)
    {
      bool constructed = false;
      try
      {
        __m_VCL_Pen = new Vcl.VclPen(this, "Pen");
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
    /// A null other yields a default pen; otherwise the pen is built from other.Pen, while the base
    /// constructor copies Visible.
    /// </summary>
    public OptionalPenProperty(Vcl.IVclContainer container, int handle, OptionalPenProperty other) : base(container, handle, other)
    {
      bool constructed = false;
      try
      {
        if (other == null)
        {
          __m_VCL_Pen = new Vcl.VclPen(this, "Pen");
          constructed = true;
        }
        else
        {
          __m_VCL_Pen = new Vcl.VclPen(this, "Pen", other.Pen);
          constructed = true;
        }
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(true);
        }
      }
    }

    public OptionalPenProperty(Vcl.IVclContainer container, int handle) : base(container, handle)
    {
      bool constructed = false;
      try
      {
        __m_VCL_Pen = new Vcl.VclPen(this, "Pen");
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
    /// Same as the handle form above, but the base constructor is given a property name instead of
    /// a handle.
    /// </summary>
    public OptionalPenProperty(Vcl.IVclContainer container, string property_name, OptionalPenProperty other) : base(container, property_name, other)
    {
      bool constructed = false;
      try
      {
        if (other == null)
        {
          __m_VCL_Pen = new Vcl.VclPen(this, "Pen");
          constructed = true;
        }
        else
        {
          __m_VCL_Pen = new Vcl.VclPen(this, "Pen", other.Pen);
          constructed = true;
        }
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(true);
        }
      }
    }

    public OptionalPenProperty(Vcl.IVclContainer container, string property_name) : base(container, property_name)
    {
      bool constructed = false;
      try
      {
        __m_VCL_Pen = new Vcl.VclPen(this, "Pen");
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

    public OptionalPenProperty(Vcl.IVclContainer container) : base(container)
    {
      bool constructed = false;
      try
      {
        __m_VCL_Pen = new Vcl.VclPen(this, "Pen");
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
    /// The parameterless base constructor always creates Visible storage, so the new pen belongs to
    /// a property whose Visible is buffered.
    /// </summary>
    public OptionalPenProperty()
    {
      bool constructed = false;
      try
      {
        __m_VCL_Pen = new Vcl.VclPen(this, "Pen");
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

    private void DisposeChildren()
    {
      // The m_IsDisposed check keeps the pen from being disposed a second time; the base Dispose
      // still follows in the caller's finally block.
      if (!this.m_IsDisposed)
      {
        if (__m_VCL_Pen != null)
        {
          __m_VCL_Pen.Dispose();
        }
      }
    }

    /// <summary>
    /// DisposeChildren sits inside try so base.Dispose(true) runs even if disposing the pen throws.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeChildren();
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
