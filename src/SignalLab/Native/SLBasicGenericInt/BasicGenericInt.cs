/*
 * Native callback wrappers each keep one managed delegate per native event and forward native
 * calls to it, alongside an integer filter component built like the complex one. A wrapper's
 * Delegate override turns native arguments into .NET event arguments, with the owner object as
 * sender. AddReff, RemoveReff and CheckReff keep the stored delegate and the native registration
 * in step. BasicGenericInt keeps SynchronizeType in temporary storage while no native handle
 * exists and moves it to the native property in VCL_PopulateFromStorage. Its Stopped event is
 * routed through the wrapper under "OnStop".
 */
using System;
using System.Runtime;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Vcl;
using Vcl.Native;
using Ixvotix.SignalLab.Native;
namespace Ixvotix.SignalLab.Native.SLBasicGenericInt
{
  /// <summary>
  /// Keeps the latest combined handler chain for one event name and forwards native callbacks to
  /// it.
  /// </summary>
  public class _EventHandler_ : _EventHandlerBase_
  {
    protected System.EventHandler mCallBack;
    public _EventHandler_(object aOwner) : base(aOwner) {}
    /// <summary>
    /// P1 is ignored; each native call raises the stored chain with the owner as sender and a new
    /// empty EventArgs.
    /// </summary>
    public override void Delegate(int P1)
    {
      mCallBack(mOwner, new EventArgs());
    }
    /// <summary>
    /// Replaces the stored chain rather than adding to it, so callers must pass the whole combined
    /// delegate.
    /// </summary>
    public void AddReff(int aHandle, string aEventName, System.EventHandler aDelegate)
    {
      mCallBack = aDelegate;
      base.AddReffInt(aHandle, aEventName);
    }
    /// <summary>
    /// A null chain means no handlers are left, so the native registration is cleared. Otherwise
    /// only the stored chain is swapped and the registration stays in place.
    /// </summary>
    public void RemoveReff(int aHandle, string aEventName, System.EventHandler aDelegate)
    {
      if(aDelegate == null)
        base.ClearReff(aHandle, aEventName);
      else
        mCallBack = aDelegate;
    }
    /// <summary>
    /// With a non-null, non-empty chain, drops the registration for this handle and name and
    /// registers again. With null nothing happens, so an event with no subscribers gets no
    /// registration.
    /// </summary>
    public void CheckReff(int aHandle, string aEventName, System.EventHandler aDelegate)
    {
      if(aDelegate != null && aDelegate.GetInvocationList().GetLength(0) != 0)
      {
        base.ClearReff(aHandle, aEventName);
        AddReff(aHandle, aEventName, aDelegate);
      }
    }
  }

  public class _StartNotify_ : _StartNotifyBase_
  {
    protected Ixvotix.SignalLab.StartNotify mCallBack;
    public _StartNotify_(object aOwner) : base(aOwner) {}
    /// <summary>
    /// P2 becomes the value inside StartNotifyArgs; P1 is ignored.
    /// </summary>
    public override void Delegate(int P1, double P2)
    {
      mCallBack(mOwner, new Ixvotix.SignalLab.StartNotifyArgs(P2));
    }
    /// <summary>
    /// As for the stop wrapper, the given chain replaces the stored one before the native
    /// registration is made.
    /// </summary>
    public void AddReff(int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
    {
      mCallBack = aDelegate;
      base.AddReffInt(aHandle, aEventName);
    }
    public void RemoveReff(int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
    {
      if(aDelegate == null)
        base.ClearReff(aHandle, aEventName);
      else
        mCallBack = aDelegate;
    }
    /// <summary>
    /// Same rule as the stop wrapper: only a chain with subscribers is registered again.
    /// </summary>
    public void CheckReff(int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
    {
      if(aDelegate != null && aDelegate.GetInvocationList().GetLength(0) != 0)
      {
        base.ClearReff(aHandle, aEventName);
        AddReff(aHandle, aEventName, aDelegate);
      }
    }
  }

}
namespace Ixvotix.SignalLab
{
  [ToolboxItem(false)]
  [Description("Base class for generic integer filters.")]
  public class BasicGenericInt : CommonIntegerFilter
  {
    private System.EventHandler __m_VCL_OnStop;
    private Native.SLBasicGenericInt._EventHandler_ __m_VCL_OnStopDispatch;
    /// <summary>
    /// Null once pending values have been applied or discarded; non-null while a value waits for a
    /// native handle.
    /// </summary>
    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

    public override bool Get_Has_Storage()
    {
      return __VCL_TMP_Storage__ != null;
    }

    /// <summary>
    /// An existing store is left alone so a value set earlier is not replaced by the native one.
    /// </summary>
    public override void VCL_PopulateStorage(bool InvalidateHandle)
    {
      if(__VCL_TMP_Storage__ == null)
      {
        __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
        if(Get_Own_Handle() != 0)
          storage.SynchronizeType.Set(this.SynchronizeType);

        __VCL_TMP_Storage__ = storage;
      }

      base.VCL_PopulateStorage(InvalidateHandle);
    }

    public override void VCL_PopulateFromStorage()
    {
      if(Get_Own_Handle() != 0)
      {
        if(__VCL_TMP_Storage__ != null)
        {
          // Clearing the field first routes the following setter call to the native property.
          __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
          __VCL_TMP_Storage__ = null;
          if(storage.SynchronizeType.IsAssigned())
            this.SynchronizeType = storage.SynchronizeType.Get();

        }

        // Runs whenever a handle exists, even with no pending storage, so handlers added earlier
        // reach the current native object.
        __m_VCL_OnStopDispatch.CheckReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
      }

      base.VCL_PopulateFromStorage();
    }

    [Description("Occurs when the data pumping stops.")]
    public event System.EventHandler Stopped
    {
      add
      {
        // Handlers added before any handle exists are still kept in the managed chain.
        __m_VCL_OnStop = (System.EventHandler)System.Delegate.Combine(__m_VCL_OnStop, value);
        __m_VCL_OnStopDispatch.AddReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
      }
      remove
      {
        // Removing the last handler leaves a null chain, which makes the wrapper clear the native
        // registration.
        __m_VCL_OnStop = (System.EventHandler)System.Delegate.Remove(__m_VCL_OnStop, value);
        __m_VCL_OnStopDispatch.RemoveReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
      }
    }

    [Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [DefaultValue(SynchronizeType.None)]
    [Description("Type of thread buffer synchronization.")]
    public SynchronizeType SynchronizeType
    {
      get
      {
        // Pending storage wins over the native value; None is returned when there is neither
        // storage nor handle.
        if(__VCL_TMP_Storage__ != null)
          return __VCL_TMP_Storage__.SynchronizeType.Get();

        if(Get_Own_Handle() != 0)
          return (SynchronizeType)Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "SynchronizeType");

        return SynchronizeType.None;
      }

      set
      {
        // Storage is created only when there is no handle; with a handle and no storage, the value
        // goes straight to the native property.
        if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

        if(__VCL_TMP_Storage__ != null)
          __VCL_TMP_Storage__.SynchronizeType.Set(value);

        else
          Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "SynchronizeType", (int)value);
      }
    }

    public void SendStartCommand(double ARate)
    {
      TSLBasicGenericInt.SendStartCommand(Get_Own_Handle(), ARate);
    }

    public void SendStopCommand()
    {
      TSLBasicGenericInt.SendStopCommand(Get_Own_Handle());
    }

    public void ClearQueue()
    {
      TSLBasicGenericInt.ClearQueue(Get_Own_Handle());
    }

    /// <summary>
    /// Pending SynchronizeType is discarded here, not applied.
    /// </summary>
    public override void VCL_DestroyIntStorge()
    {
      if(__VCL_TMP_Storage__ != null)
      {
        __VCL_TMP_Storage__ = null;
      }

      base.VCL_DestroyIntStorge();
    }

    /// <summary>
    /// Creates the stop wrapper that the event accessors, VCL_PopulateFromStorage and
    /// ReleaseNativeReferences rely on.
    /// </summary>
    protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
    {
      __m_VCL_OnStopDispatch = new Native.SLBasicGenericInt._EventHandler_(this);
      base._VCL_InitializeDefaults(FormInitSection, true);
    }

    /// <summary>
    /// If initialization throws, the partly built object is disposed in the finally block;
    /// m_InUpdate brackets only the initialization call.
    /// </summary>
    public BasicGenericInt(IComponent root, bool FormInitSection, bool Opened) : base(root, FormInitSection, false)
    {
      bool Constructed = false;
      try
      {
        m_InUpdate++;
        _VCL_InitializeDefaults(root != null, true);
        m_InUpdate--;
        Constructed = true;
      }
      finally
      {
        if(!Constructed)
          base.Dispose(true);
      }
    }

    public BasicGenericInt(IComponent root, bool FormInitSection) : base(root, FormInitSection, false)
    {
      bool Constructed = false;
      try
      {
        m_InUpdate++;
        _VCL_InitializeDefaults(root != null, false);
        m_InUpdate--;
        Constructed = true;
      }
      finally
      {
        if(!Constructed)
          base.Dispose(true);
      }
    }

    public BasicGenericInt(bool FormInitSection) : base(FormInitSection)
    {
      bool Constructed = false;
      try
      {
        _VCL_InitializeDefaults(FormInitSection, false);
        Constructed = true;
      }
      finally
      {
        if(!Constructed)
          base.Dispose(true);
      }
    }

    public BasicGenericInt(IContainer container) : base(container)
    {
      bool Constructed = false;
      try
      {
        m_InUpdate++;
        _VCL_InitializeDefaults(container != null, false);
        m_InUpdate--;
        Constructed = true;
      }
      finally
      {
        if(!Constructed)
          base.Dispose(true);
      }
    }

    public BasicGenericInt(IComponent root) : base(root)
    {
      bool Constructed = false;
      try
      {
        m_InUpdate++;
        _VCL_InitializeDefaults(root != null, false);
        m_InUpdate--;
        Constructed = true;
      }
      finally
      {
        if(!Constructed)
          base.Dispose(true);
      }
    }

    /// <summary>
    /// The argument is never read and only picks this overload.
    /// </summary>
    public BasicGenericInt(int unused) : base(100)
    {
      bool Constructed = false;
      try
      {
        _VCL_InitializeDefaults(false, true);
        Constructed = true;
      }
      finally
      {
        if(!Constructed)
          base.Dispose(true);
      }
    }

    public BasicGenericInt() : base(100)
    {
      bool Constructed = false;
      try
      {
        _VCL_InitializeDefaults(false, false);
        Constructed = true;
      }
      finally
      {
        if(!Constructed)
          base.Dispose(true);
      }
    }

    /// <summary>
    /// Skipped once disposed, so the native OnStop registration is cleared at most once through
    /// this path.
    /// </summary>
    private void ReleaseNativeReferences()
    {
      if(m_IsDisposed)
        return;

      __m_VCL_OnStopDispatch.ClearReff(Get_Own_Handle(), "OnStop");
    }

    /// <summary>
    /// The finally block guarantees the base disposal even if clearing the registration fails.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing)
      {
        try
        {
          ReleaseNativeReferences();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }

    /// <summary>
    /// Per-property storage slots; only SynchronizeType is buffered here.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
      public VclTmpStorage<SynchronizeType> SynchronizeType;
    }
  }
}
