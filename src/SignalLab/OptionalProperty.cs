/*
 * A property object with a Visible flag that lives in a temporary storage object or in the native
 * object, read and written as an integer property. The container-taking constructors create
 * storage whenever the container reports storage, so values are buffered together with the parent.
 * The copy forms transfer Visible from another instance by whichever route that instance holds it.
 * VCL_PopulateStorage snapshots the value into storage, and VCL_PopulateFromStorage applies it and
 * drops the storage.
 */
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.ComponentModel;
using Ixvotix.Design.SignalLabBasic;

namespace Ixvotix.SignalLab
{
  [ToolboxItem(false)]
  [Description("Base abstract class for optional properties.")]
  public class OptionalProperty: Vcl.VclProperty
  {
    /// <summary>
    /// The assigned flag on VclTmpStorage separates an unset Visible from one buffered as false.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
      public Vcl.VclTmpStorage<bool> Visible;
    }
    
    /// <summary>
    /// While non-null, the Visible getter reads it first and the setter writes only to it.
    /// </summary>
    private OptionalProperty.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Get_Has_Storage()
    {
      return __VCL_TMP_Storage__ != null;
    }

    /// <summary>
    /// An existing storage is kept, so earlier buffered values are not overwritten; with a zero
    /// handle the new storage starts empty.
    /// </summary>
    public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)] bool InvalidateHandle)
    {
      if (__VCL_TMP_Storage__ == null)
      {
        OptionalProperty.__T_VCL_TMP_STORAGE__ storage = new OptionalProperty.__T_VCL_TMP_STORAGE__();
        if (Get_Own_Handle() != 0)
        {
          storage.Visible.Set(this.Visible);
        }
        __VCL_TMP_Storage__ = storage;
      }
      base.VCL_PopulateStorage(InvalidateHandle);
    }

    public override void VCL_PopulateFromStorage()
    {
      // The field is cleared before Visible is assigned, so the setter goes to the native object
      // rather than back into storage.
      if (Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null)
      {
        OptionalProperty.__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
        __VCL_TMP_Storage__ = null;
        if (storage.Visible.IsAssigned())
        {
          this.Visible = storage.Visible.Get();
        }
      }
      base.VCL_PopulateFromStorage();
    }

    [DefaultValue(true)]
    [Browsable(true)]
    [Editor(typeof (LocalPropertyEditor), typeof (UITypeEditor))]
    [Description("Specifies if the property is visible.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool Visible
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        // Precedence is an assigned buffered value, then the native property, then true, matching
        // DefaultValue.
        if (__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Visible.IsAssigned())
        {
          result = __VCL_TMP_Storage__.Visible.Get();
        }
        else if (Get_Own_Handle() != 0)
        {
          result = Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Visible") != 0;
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
        // With a zero handle the first write creates storage; with a nonzero handle and no storage
        // it writes to the native object as 1 or 0.
        if (Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
        {
          __VCL_TMP_Storage__ = new OptionalProperty.__T_VCL_TMP_STORAGE__();
        }
        if (__VCL_TMP_Storage__ != null)
        {
          __VCL_TMP_Storage__.Visible.Set(value);
        }
        else
        {
          Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Visible", (value ? 1 : 0));
        }
      }
    }

    public override void VCL_DestroyIntStorge()
    {
      // Buffered Visible is discarded unapplied.
      if (__VCL_TMP_Storage__ != null)
      {
        __VCL_TMP_Storage__ = null;
      }
      base.VCL_DestroyIntStorge();
    }

    /// <summary>
    /// Unlike the other constructors, this one creates no storage, so Visible goes straight to the
    /// native object or falls back to true.
    /// </summary>
    public OptionalProperty(int handle) : base(handle)
    {
    }

    public OptionalProperty(Vcl.IVclContainer container, int handle, OptionalProperty other) : base(container, handle, other)
    {
      bool constructed = false;
      try
      {
        // A null container throws here, and the finally block then disposes the object.
        if (container.Get_Has_Storage())
        {
          __VCL_TMP_Storage__ = new OptionalProperty.__T_VCL_TMP_STORAGE__();
        }
        if (other == null)
        {
          constructed = true;
        }
        else if (other.__VCL_TMP_Storage__ != null)
        {
          if (other.__VCL_TMP_Storage__.Visible.IsAssigned())
          {
            this.Visible = other.__VCL_TMP_Storage__.Visible.Get();
          }
          constructed = true;
        }
        else if (!other.Get_Has_Storage() && other.Get_Own_Handle() == 0)
        {
          constructed = true;
        }
        else
        {
          // Otherwise other's getter reads its native property; the setter then buffers or writes
          // natively depending on this instance's own storage and handle.
          this.Visible = other.Visible;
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

    public OptionalProperty(Vcl.IVclContainer container, int handle) : base(container, handle)
    {
      bool constructed = false;
      try
      {
        if (container.Get_Has_Storage())
        {
          __VCL_TMP_Storage__ = new OptionalProperty.__T_VCL_TMP_STORAGE__();
        }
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
    /// Same transfer rules as the handle-based copy constructor above.
    /// </summary>
    public OptionalProperty(Vcl.IVclContainer container, string property_name, OptionalProperty other) : base(container, property_name, other)
    {
      bool constructed = false;
      try
      {
        if (container.Get_Has_Storage())
        {
          __VCL_TMP_Storage__ = new OptionalProperty.__T_VCL_TMP_STORAGE__();
        }
        if (other == null)
        {
          constructed = true;
        }
        else if (other.__VCL_TMP_Storage__ != null)
        {
          if (other.__VCL_TMP_Storage__.Visible.IsAssigned())
          {
            this.Visible = other.__VCL_TMP_Storage__.Visible.Get();
          }
          constructed = true;
        }
        else if (!other.Get_Has_Storage() && other.Get_Own_Handle() == 0)
        {
          constructed = true;
        }
        else
        {
          this.Visible = other.Visible;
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

    public OptionalProperty(Vcl.IVclContainer container, string property_name) : base(container, property_name)
    {
      bool constructed = false;
      try
      {
        if (container.Get_Has_Storage())
        {
          __VCL_TMP_Storage__ = new OptionalProperty.__T_VCL_TMP_STORAGE__();
        }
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

    public OptionalProperty(Vcl.IVclContainer container) : base(container)
    {
      bool constructed = false;
      try
      {
        if (container.Get_Has_Storage())
        {
          __VCL_TMP_Storage__ = new OptionalProperty.__T_VCL_TMP_STORAGE__();
        }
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
    /// With no container to consult, storage is always created, so Visible is buffered until
    /// VCL_PopulateFromStorage applies it.
    /// </summary>
    public OptionalProperty()
    {
      bool constructed = false;
      try
      {
        __VCL_TMP_Storage__ = new OptionalProperty.__T_VCL_TMP_STORAGE__();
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

    private void DisposeStorage()
    {
    }

    /// <summary>
    /// DisposeStorage is empty, so both paths reach the base Dispose, the disposing one through
    /// finally.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeStorage();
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
