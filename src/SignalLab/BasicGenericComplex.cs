/*
 * Wraps a native filter object for complex data in a .NET component, with a base class and a
 * subclass that adds a start event. While no native handle exists, the SynchronizeType setting is
 * kept in a private temporary store; once a handle exists, it is read and written through the
 * native integer property. VCL_PopulateStorage and VCL_PopulateFromStorage move the setting
 * between the store and the native object. Event subscriptions are combined into one managed
 * delegate, which a dispatch helper registers with the native object under "OnStop" or "OnStart".
 * These registrations are renewed after storage is applied and cleared on disposal.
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
using Ixvotix.SignalLab.Native.SLBasicGenericComplex;
namespace Ixvotix.SignalLab
{
  [Description("Base class for generic complex filters.")]
  [ToolboxItem(false)]
  public class BasicGenericComplex : CommonComplexFilter
  {
    /// <summary>
    /// Combined delegate of every Stopped subscriber; the dispatch helper is always handed this
    /// whole chain rather than single handlers.
    /// </summary>
    private System.EventHandler __m_VCL_OnStop;
    /// <summary>
    /// Created in _VCL_InitializeDefaults, so that method must have run before any Stopped handler
    /// is added or removed.
    /// </summary>
    private _EventHandler_ __m_VCL_OnStopDispatch;
    /// <summary>
    /// Holds property values while there is no native handle or while native state is being
    /// rebuilt; null means reads and writes go to the native object.
    /// </summary>
    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

    public override bool Get_Has_Storage()
    {
      return __VCL_TMP_Storage__ != null;
    }

    /// <summary>
    /// Snapshots SynchronizeType into new storage, reading it from the native object only when a
    /// handle exists, then lets the base class save its own state. An existing store is kept as is,
    /// so a pending value is not overwritten by a second call.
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
          // The field is cleared before the setter runs, so the setter finds no storage and writes
          // through to the native property instead of back into the store.
          __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
          __VCL_TMP_Storage__ = null;
          // Only a slot that was set is applied; an unset slot leaves the native value untouched.
          if(storage.SynchronizeType.IsAssigned())
            this.SynchronizeType = storage.SynchronizeType.Get();
        }

        // Registers the Stopped chain again against the current handle, which may belong to a
        // newly created native object.
        __m_VCL_OnStopDispatch.CheckReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
      }

      base.VCL_PopulateFromStorage();
    }

    [Description("Occurs when the data pumping stops.")]
    public event System.EventHandler Stopped
    {
      add
      {
        // The full combined chain, not just the new handler, is passed on so the native callback
        // reaches every subscriber.
        __m_VCL_OnStop = (System.EventHandler)System.Delegate.Combine(__m_VCL_OnStop, value);
        __m_VCL_OnStopDispatch.AddReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
      }
      remove
      {
        // After the last handler is removed the chain is null, and that null is still passed to
        // the helper.
        __m_VCL_OnStop = (System.EventHandler)System.Delegate.Remove(__m_VCL_OnStop, value);
        __m_VCL_OnStopDispatch.RemoveReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
      }
    }

    [Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
    [DefaultValue(SynchronizeType.None)]
    [Description("Type of thread buffer synchronization.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public SynchronizeType SynchronizeType
    {
      get
      {
        // Read order is pending storage first, then the native property, then None when neither
        // exists.
        if(__VCL_TMP_Storage__ != null)
          return __VCL_TMP_Storage__.SynchronizeType.Get();

        if(Get_Own_Handle() != 0)
          return (SynchronizeType)Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "SynchronizeType");

        return SynchronizeType.None;
      }

      set
      {
        // Setting a value before any handle exists creates storage and keeps the value there; the
        // getter then returns it, and VCL_PopulateFromStorage later copies it to the native
        // object. While storage exists, writes go to it even if a handle is already present.
        if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

        if(__VCL_TMP_Storage__ != null)
          __VCL_TMP_Storage__.SynchronizeType.Set(value);

        else
          Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "SynchronizeType", (int)value);
      }
    }

    /// <summary>
    /// Passes ARate unchanged to the native start command for this component's own handle.
    /// </summary>
    public void SendStartCommand(double ARate)
    {
      TSLBasicGenericComplex.SendStartCommand(Get_Own_Handle(), ARate);
    }

    public void SendStopCommand()
    {
      TSLBasicGenericComplex.SendStopCommand(Get_Own_Handle());
    }

    public void ClearQueue()
    {
      TSLBasicGenericComplex.ClearQueue(Get_Own_Handle());
    }

    /// <summary>
    /// Drops pending values without applying them to the native object, then lets the base class
    /// clear its own store.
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
    /// Hides the base method rather than overriding it, and passes true for Opened to the base
    /// whatever the argument is.
    /// </summary>
    protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
    {
      __m_VCL_OnStopDispatch = new _EventHandler_(this);
      base._VCL_InitializeDefaults(FormInitSection, true);
    }

    /// <summary>
    /// m_InUpdate is raised around initialization, and if initialization throws, the finally block
    /// disposes the partly built object before the exception leaves. The constructors below repeat
    /// this guard; the bool-only and parameterless ones do not touch m_InUpdate.
    /// </summary>
    public BasicGenericComplex(IComponent root, bool FormInitSection, bool Opened) : base(root, FormInitSection, false)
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

    public BasicGenericComplex(IComponent root, bool FormInitSection) : base(root, FormInitSection, false)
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

    public BasicGenericComplex(bool FormInitSection) : base(FormInitSection)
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

    public BasicGenericComplex(IContainer container) : base(container)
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

    public BasicGenericComplex(IComponent root) : base(root)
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
    /// The int is never read; it only selects this overload, which initializes with Opened set to
    /// true.
    /// </summary>
    public BasicGenericComplex(int unused) : base(100)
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

    public BasicGenericComplex() : base(100)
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
    /// The m_IsDisposed check keeps a repeated Dispose from touching the native registration again.
    /// </summary>
    private void ReleaseNativeReferences()
    {
      if(m_IsDisposed)
        return;

      __m_VCL_OnStopDispatch.ClearReff(Get_Own_Handle(), "OnStop");
    }

    /// <summary>
    /// The finally block makes the base disposal run even if clearing the OnStop registration
    /// throws.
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
    /// One storage slot per buffered property; this class buffers only SynchronizeType.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
      public VclTmpStorage<SynchronizeType> SynchronizeType;
    }
  }

  [Description("Base class for generic complex filters.")]
  [ToolboxItem(false)]
  public class BasicStartGenericComplex : BasicGenericComplex
  {
    /// <summary>
    /// Combined delegate of every Started subscriber, kept alongside the stop chain held by the
    /// base class.
    /// </summary>
    private StartNotify __m_VCL_OnStart;
    private _StartNotify_ __m_VCL_OnStartDispatch;

    /// <summary>
    /// Rebinds OnStart first, then the base call applies stored values and rebinds OnStop.
    /// </summary>
    public override void VCL_PopulateFromStorage()
    {
      if(Get_Own_Handle() != 0)
        __m_VCL_OnStartDispatch.CheckReff(Get_Own_Handle(), "OnStart", __m_VCL_OnStart);

      base.VCL_PopulateFromStorage();
    }

    [Description("Occurs when the data pumping starts.")]
    public event StartNotify Started
    {
      add
      {
        // The whole combined chain goes to the helper, as for Stopped.
        __m_VCL_OnStart = (StartNotify)System.Delegate.Combine(__m_VCL_OnStart, value);
        __m_VCL_OnStartDispatch.AddReff(Get_Own_Handle(), "OnStart", __m_VCL_OnStart);
      }
      remove
      {
        __m_VCL_OnStart = (StartNotify)System.Delegate.Remove(__m_VCL_OnStart, value);
        __m_VCL_OnStartDispatch.RemoveReff(Get_Own_Handle(), "OnStart", __m_VCL_OnStart);
      }
    }

    public override void VCL_DestroyIntStorge()
    {
      base.VCL_DestroyIntStorge();
    }

    /// <summary>
    /// Builds the start helper, then runs BasicGenericComplex's version, which builds the stop
    /// helper.
    /// </summary>
    protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
    {
      __m_VCL_OnStartDispatch = new _StartNotify_(this);
      base._VCL_InitializeDefaults(FormInitSection, true);
    }

    /// <summary>
    /// Chains to the three-argument BasicGenericComplex constructor, which runs its own
    /// initialization first; this body then runs the subclass initialization under the same guard.
    /// </summary>
    public BasicStartGenericComplex(IComponent root, bool FormInitSection, bool Opened) : base(root, FormInitSection, false)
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

    public BasicStartGenericComplex(IComponent root, bool FormInitSection) : base(root, FormInitSection, false)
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

    public BasicStartGenericComplex(bool FormInitSection) : base(FormInitSection)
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

    public BasicStartGenericComplex(IContainer container) : base(container)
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

    public BasicStartGenericComplex(IComponent root) : base(root)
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

    public BasicStartGenericComplex(int unused) : base(100)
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

    public BasicStartGenericComplex() : base(100)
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
    /// Clears only the OnStart registration; the OnStop one is left to BasicGenericComplex's
    /// Dispose.
    /// </summary>
    private void ReleaseNativeReferences()
    {
      if(m_IsDisposed)
        return;

      __m_VCL_OnStartDispatch.ClearReff(Get_Own_Handle(), "OnStart");
    }

    /// <summary>
    /// The start registration is cleared first, then the base disposal clears the stop registration
    /// and the rest, even if the first step throws.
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
  }
}
