/*
 * A filter component whose Enabled flag lives in one of two places: a temporary storage object,
 * used while Get_Own_Handle() returns zero or while storage exists, or the native object, read and
 * written as an integer property. VCL_PopulateStorage snapshots Enabled into storage,
 * VCL_PopulateFromStorage writes the buffered value back and drops the storage, and
 * VCL_DestroyIntStorge discards it unapplied. Every constructor runs _VCL_InitializeDefaults and
 * disposes the partly built object if that throws.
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
  public class BasicCommonFilter: Vcl.VclComponent
  {
    /// <summary>
    /// VclTmpStorage keeps an assigned flag beside the value, so an unset Enabled is told apart
    /// from one buffered as false.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
      public Vcl.VclTmpStorage<bool> Enabled;
    }
    
    /// <summary>
    /// While non-null, the Enabled getter prefers it and the setter writes only to it, even when a
    /// native handle exists.
    /// </summary>
    private BasicCommonFilter.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Get_Has_Storage()
    {
      return __VCL_TMP_Storage__ != null;
    }

    /// <summary>
    /// An existing storage is kept, not replaced, so values buffered earlier survive; with a zero
    /// handle the new storage starts empty and Enabled reads the default.
    /// </summary>
    public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)] bool InvalidateHandle)
    {
      if (__VCL_TMP_Storage__ == null)
      {
        BasicCommonFilter.__T_VCL_TMP_STORAGE__ storage = new BasicCommonFilter.__T_VCL_TMP_STORAGE__();
        if (Get_Own_Handle() != 0)
        {
          storage.Enabled.Set(this.Enabled);
        }
        __VCL_TMP_Storage__ = storage;
      }
      base.VCL_PopulateStorage(InvalidateHandle);
    }

    public override void VCL_PopulateFromStorage()
    {
      // The field is cleared before Enabled is assigned, so the setter sees no storage and, with a
      // nonzero handle, writes to the native object; clearing afterwards would send the value back
      // into storage.
      if (Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null)
      {
        BasicCommonFilter.__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
        __VCL_TMP_Storage__ = null;
        if (storage.Enabled.IsAssigned())
        {
          this.Enabled = storage.Enabled.Get();
        }
      }
      base.VCL_PopulateFromStorage();
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Editor(typeof (LocalPropertyEditor), typeof (UITypeEditor))]
    [Description("Enables/Disables the filter.")]
    [Browsable(true)]
    [DefaultValue(true)]
    public bool Enabled
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        // Precedence is an assigned buffered value, then the native property, then true, matching
        // the DefaultValue attribute.
        if (__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Enabled.IsAssigned())
        {
          result = __VCL_TMP_Storage__.Enabled.Get();
        }
        else if (Get_Own_Handle() != 0)
        {
          result = Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled") != 0;
        }
        else
        {
          result = true;
        }
        return result;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        // Example: setting false with a zero handle creates storage holding false, and the getter
        // then returns false without touching the native side.
        if (Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
        {
          __VCL_TMP_Storage__ = new BasicCommonFilter.__T_VCL_TMP_STORAGE__();
        }
        if (__VCL_TMP_Storage__ != null)
        {
          __VCL_TMP_Storage__.Enabled.Set(value);
        }
        else
        {
          // The native property is an integer, so true is sent as 1 and false as 0; the getter
          // treats any nonzero value as true.
          Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", (value ? 1 : 0));
        }
      }
    }

    public override void VCL_DestroyIntStorge()
    {
      // A buffered Enabled is dropped here without being applied to the native object.
      if (__VCL_TMP_Storage__ != null)
      {
        __VCL_TMP_Storage__ = null;
      }
      base.VCL_DestroyIntStorge();
    }

    /// <summary>
    /// Opened is ignored; the base always receives true.
    /// </summary>
    protected void _VCL_InitializeDefaults([MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened)
    {
      base._VCL_InitializeDefaults(FormInitSection, true);
    }

    /// <summary>
    /// m_InUpdate is raised only around the defaults; if _VCL_InitializeDefaults throws, the
    /// decrement is skipped and the finally block disposes the object before the exception
    /// propagates.
    /// </summary>
    public BasicCommonFilter(System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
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

    /// <summary>
    /// The FormInitSection argument reaches only the base constructor; the defaults receive root !=
    /// null instead.
    /// </summary>
    public BasicCommonFilter(System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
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
    /// Unlike the root and container constructors, this one does not raise m_InUpdate around the
    /// defaults.
    /// </summary>
    public BasicCommonFilter([MarshalAs(UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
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

    public BasicCommonFilter(System.ComponentModel.IContainer container) : base(container)
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        // FormInitSection is true exactly when a container was supplied.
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

    public BasicCommonFilter(System.ComponentModel.IComponent root) : base(root)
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
    /// The argument is not used; the base constructor always receives 100.
    /// </summary>
    public BasicCommonFilter(int unused) : base(100)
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

    public BasicCommonFilter() : base(100)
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

    /// <summary>
    /// Runs from Dispose(true); the storage holds nothing to release.
    /// </summary>
    private void DisposeMembers()
    {
    }

    /// <summary>
    /// DisposeMembers runs inside try so base.Dispose(true) still runs if it throws.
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
