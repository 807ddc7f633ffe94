/*
 * Label wrapper whose Text property reads and writes the native object through its handle or,
 * while a nested temporary storage exists, that storage. VCL_PopulateStorage snapshots Text into
 * new storage, and VCL_PopulateFromStorage writes an assigned Text back once a handle exists,
 * clearing the storage first. Constructors create storage when the container has storage, and the
 * parameterless one always does; copy constructors take Text from another label.
 */
namespace Ixvotix.SignalLab
{
  [System.ComponentModel.ToolboxItem(false)]
  [System.ComponentModel.Description(@"Optional (Visible/Invisible) Label.")]
  public class OptionalLabel : BasicOptionalLabel
  {
    /// <summary>
    /// A non-null value sends every Text write here, even when a handle exists.
    /// </summary>
    private OptionalLabel.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public override bool Get_Has_Storage()
    {
      return __VCL_TMP_Storage__ != null;
    }

    public override void VCL_PopulateStorage([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool InvalidateHandle)
    {
      if(__VCL_TMP_Storage__ == null)
      {
        OptionalLabel.__T_VCL_TMP_STORAGE__ storage = new OptionalLabel.__T_VCL_TMP_STORAGE__();
        // This Text read still reaches the native object, because the storage is only published to
        // the field after this block.
        if(Get_Own_Handle() != 0)
        {
          storage.Text.Set(Text);
        }

        __VCL_TMP_Storage__ = storage;
      }

      base.VCL_PopulateStorage(InvalidateHandle);
    }

    public override void VCL_PopulateFromStorage()
    {
      // Without a handle nothing is restored and the storage is kept.
      if(Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null)
      {
        OptionalLabel.__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
        // Cleared first so the Text setter below writes to the native object instead of back into
        // storage.
        __VCL_TMP_Storage__ = null;
        if(storage.Text.IsAssigned())
        {
          Text = storage.Text.Get();
        }
      }

      base.VCL_PopulateFromStorage();
    }

    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.Description(@"Specifies the text of the label.")]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public new string Text
    {
      get
      {
        string result;
        // Storage wins only when Text was assigned there; otherwise the native value is used, or
        // an empty string without a handle.
        if(__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Text.IsAssigned())
          result = __VCL_TMP_Storage__.Text.Get();
        else
        {
          if(Get_Own_Handle() != 0)
          {
            result = Vcl.Native.Access.VCL_GetStringProperty(Get_VCL_Handle(), "Text");
          }
          else
            result = "";
        }

        return result;
      }

      set
      {
        // Storage is created on first write when there is no handle, so the value survives until a
        // handle exists.
        if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
        {
          __VCL_TMP_Storage__ = new OptionalLabel.__T_VCL_TMP_STORAGE__();
        }

        if(__VCL_TMP_Storage__ != null)
          __VCL_TMP_Storage__.Text.Set(value);
        else
          Vcl.Native.Access.VCL_SetStringProperty(Get_VCL_Handle(), "Text", value);
      }
    }

    public override void VCL_DestroyIntStorge()
    {
      if(__VCL_TMP_Storage__ != null)
      {
        __VCL_TMP_Storage__ = null;
      }

      base.VCL_DestroyIntStorge();
    }

    /// <summary>
    /// Passes the handle to the base and creates no storage.
    /// </summary>
    public OptionalLabel(int handle) : base(handle)
    {
    }

    public OptionalLabel(Vcl.IVclContainer container, int handle, OptionalLabel other) : base(container, handle, other)
    {
      bool succeeded = false;

      try
      {
        // This label parks its Text exactly when the container currently parks values.
        if(container.Get_Has_Storage())
        {
          __VCL_TMP_Storage__ = new OptionalLabel.__T_VCL_TMP_STORAGE__();
        }

        // Other's storage is preferred, copying Text only if assigned there; otherwise other.Text
        // is read when other has storage or a handle, and with neither nothing is copied.
        if(other != null)
        {
          if(other.__VCL_TMP_Storage__ != null)
          {
            if(other.__VCL_TMP_Storage__.Text.IsAssigned())
            {
              Text = other.__VCL_TMP_Storage__.Text.Get();
            }
          }
          else if(other.Get_Has_Storage() || other.Get_Own_Handle() != 0)
          {
            Text = other.Text;
          }
        }

        succeeded = true;
      }
      finally
      {
        if(!succeeded)
        {
          base.Dispose(true);
        }
      }
    }

    public OptionalLabel(Vcl.IVclContainer container, int handle) : base(container, handle)
    {
      bool succeeded = false;

      try
      {
        if(container.Get_Has_Storage())
        {
          __VCL_TMP_Storage__ = new OptionalLabel.__T_VCL_TMP_STORAGE__();
        }

        succeeded = true;
      }
      finally
      {
        if(!succeeded)
        {
          base.Dispose(true);
        }
      }
    }

    public OptionalLabel(Vcl.IVclContainer container, string property_name, OptionalLabel other) : base(container, property_name, other)
    {
      bool succeeded = false;

      try
      {
        if(container.Get_Has_Storage())
        {
          __VCL_TMP_Storage__ = new OptionalLabel.__T_VCL_TMP_STORAGE__();
        }

        // Same copy rule as the handle-based copy constructor, with the label located by property
        // name.
        if(other != null)
        {
          if(other.__VCL_TMP_Storage__ != null)
          {
            if(other.__VCL_TMP_Storage__.Text.IsAssigned())
            {
              Text = other.__VCL_TMP_Storage__.Text.Get();
            }
          }
          else if(other.Get_Has_Storage() || other.Get_Own_Handle() != 0)
          {
            Text = other.Text;
          }
        }

        succeeded = true;
      }
      finally
      {
        if(!succeeded)
        {
          base.Dispose(true);
        }
      }
    }

    public OptionalLabel(Vcl.IVclContainer container, string property_name) : base(container, property_name)
    {
      bool succeeded = false;

      try
      {
        if(container.Get_Has_Storage())
        {
          __VCL_TMP_Storage__ = new OptionalLabel.__T_VCL_TMP_STORAGE__();
        }

        succeeded = true;
      }
      finally
      {
        if(!succeeded)
        {
          base.Dispose(true);
        }
      }
    }

    public OptionalLabel(Vcl.IVclContainer container) : base(container)
    {
      bool succeeded = false;

      try
      {
        if(container.Get_Has_Storage())
        {
          __VCL_TMP_Storage__ = new OptionalLabel.__T_VCL_TMP_STORAGE__();
        }

        succeeded = true;
      }
      finally
      {
        if(!succeeded)
        {
          base.Dispose(true);
        }
      }
    }

    public OptionalLabel() : base()
    {
      bool succeeded = false;

      try
      {
        // Always starts with storage, so Text writes stay local until VCL_PopulateFromStorage
        // finds a handle.
        __VCL_TMP_Storage__ = new OptionalLabel.__T_VCL_TMP_STORAGE__();
        succeeded = true;
      }
      finally
      {
        if(!succeeded)
        {
          base.Dispose(true);
        }
      }
    }

    void DisposeStorage()
    {
      if(m_IsDisposed)
      {
        return;
      }
    }

    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      // base.Dispose(true) sits in a finally block, so base cleanup runs even if DisposeStorage
      // throws; with disposing false only the base runs.
      if(disposing)
      {
        try
        {
          DisposeStorage();
        }
        finally
        {
          base.Dispose(true);
        }

        return;
      }

      base.Dispose(false);
    }

    /// <summary>
    /// Single slot for Text; its assigned flag decides whether restore and copy steps write it.
    /// </summary>
    class __T_VCL_TMP_STORAGE__
    {
      public Vcl.VclTmpStorage<string> Text;
    }
  }
}
