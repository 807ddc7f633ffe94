/*
 * Wraps a native signal generator as a component whose Enabled, PumpPriority, ClockSource and
 * SampleRate properties go either to the native object through its handle or, while a nested
 * temporary storage object exists, to that storage. VCL_PopulateStorage snapshots the live values
 * into a new storage, and VCL_PopulateFromStorage writes the assigned values back once a handle
 * exists, then re-attaches the OnStop callback. Stopped subscribers reach the native OnStop event
 * through an _EventHandler_ dispatcher. The OpenWire sink pins EnablePin and ClockPin are created
 * and registered at construction, and unregistered and disposed on release.
 */
namespace Ixvotix.SignalLab
{
  [System.ComponentModel.Description(@"Abstract base class for all the signal generators.")]
  [System.ComponentModel.ToolboxItem(false)]
  public class CommonGen : Vcl.VclComponent
  {
    /// <summary>
    /// Backing field for EnablePin, first set by _VCL_InitializeDefaults and replaced with a new
    /// wrapper each time the EnablePin setter runs.
    /// </summary>
    OpenWire.Proxy.SinkPin __m_VCL_EnablePin;

    OpenWire.Proxy.SinkPin __m_VCL_ClockPin;
    /// <summary>
    /// Combined list of Stopped subscribers; the whole combined delegate, not a single handler, is
    /// what gets handed to the dispatcher.
    /// </summary>
    System.EventHandler __m_VCL_OnStop;
    /// <summary>
    /// Dispatcher tying the native OnStop event to __m_VCL_OnStop; every constructor creates it
    /// through _VCL_InitializeDefaults before Stopped can be used.
    /// </summary>
    Ixvotix.SignalLab.Native.SLCommonGen._EventHandler_ __m_VCL_OnStopDispatch;

    /// <summary>
    /// A non-null value sends every property write here, even when a handle exists; reads use it as
    /// described in each getter.
    /// </summary>
    private CommonGen.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public override bool Get_Has_Storage()
    {
      // True while values are parked in temporary storage rather than on the native object.
      return __VCL_TMP_Storage__ != null;
    }

    public override void VCL_PopulateStorage([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool InvalidateHandle)
    {
      // An existing storage is kept as it is, so values already parked are not overwritten by a
      // repeated call.
      if(__VCL_TMP_Storage__ == null)
      {
        CommonGen.__T_VCL_TMP_STORAGE__ storage = new CommonGen.__T_VCL_TMP_STORAGE__();
        // Values are copied only when a handle exists; without one the new storage starts with
        // every slot unassigned.
        if(Get_Own_Handle() != 0)
        {
          // These getters still read the native object, because the storage is only published to
          // the field after this block.
          storage.Enabled.Set(Enabled);
          storage.PumpPriority.Set(PumpPriority);
          storage.ClockSource.Set(ClockSource);
          storage.SampleRate.Set(SampleRate);
        }

        __VCL_TMP_Storage__ = storage;
      }

      // This class fills its own storage before the base class fills its own.
      base.VCL_PopulateStorage(InvalidateHandle);
    }

    public override void VCL_PopulateFromStorage()
    {
      // Without a handle nothing is restored and the storage stays in place for a later call.
      if(Get_Own_Handle() != 0)
      {
        if(__VCL_TMP_Storage__ != null)
        {
          CommonGen.__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
          // The field is cleared before the setters run, so each assignment below goes straight to
          // the native object instead of back into storage.
          __VCL_TMP_Storage__ = null;
          // Only slots that were actually set are written; unassigned properties keep whatever the
          // native object holds.
          if(storage.Enabled.IsAssigned())
          {
            Enabled = storage.Enabled.Get();
          }

          if(storage.PumpPriority.IsAssigned())
          {
            PumpPriority = storage.PumpPriority.Get();
          }

          if(storage.ClockSource.IsAssigned())
          {
            ClockSource = storage.ClockSource.Get();
          }

          if(storage.SampleRate.IsAssigned())
          {
            SampleRate = storage.SampleRate.Get();
          }
        }

        // Subscribers added while no handle existed are attached to the native OnStop event under
        // the current handle.
        __m_VCL_OnStopDispatch.CheckReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
      }

      base.VCL_PopulateFromStorage();
    }

    [System.ComponentModel.Description("Occurs when the data pumping stops.")]
    public event System.EventHandler Stopped
    {
      add
      {
        // The full combined delegate is passed on, so the dispatcher always holds the current
        // subscriber list.
        __m_VCL_OnStop += value;
        __m_VCL_OnStopDispatch.AddReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
      }
      remove
      {
        // After the last handler is removed the combined delegate is null, and RemoveReff then
        // clears the native registration.
        __m_VCL_OnStop -= value;
        __m_VCL_OnStopDispatch.RemoveReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
      }
    }

    [System.ComponentModel.Category("OpenWire")]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("The enable pin of the generator.")]
    public OpenWire.Proxy.SinkPin EnablePin
    {
      get
      {
        return __m_VCL_EnablePin;
      }

      set
      {
        // The assigned value is wrapped in a new SinkPin bound to this component under the name
        // "EnablePin", and that new wrapper is what gets registered; ClockPin's setter does the
        // same under "ClockPin".
        __m_VCL_EnablePin = new OpenWire.Proxy.SinkPin(this, "EnablePin", value);
        OpenWire.Proxy.Pin.OWPinRegister(EnablePin);
      }
    }

    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.Description("The Clock Input Pin of the component.")]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Category("OpenWire")]
    public OpenWire.Proxy.SinkPin ClockPin
    {
      get
      {
        return __m_VCL_ClockPin;
      }

      set
      {
        __m_VCL_ClockPin = new OpenWire.Proxy.SinkPin(this, "ClockPin", value);
        OpenWire.Proxy.Pin.OWPinRegister(ClockPin);
      }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.DefaultValue(true)]
    [System.ComponentModel.Description(@"Enables/Disables the generator.")]
    public bool Enabled
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        bool result;
        // Storage wins only if Enabled was assigned there; otherwise the native value is used, or
        // true without a handle, matching DefaultValue(true).
        if(__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Enabled.IsAssigned())
          result = __VCL_TMP_Storage__.Enabled.Get();
        else
        {
          if(Get_Own_Handle() != 0)
          {
            // Any nonzero native integer counts as true.
            result = Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled") != 0;
          }
          else
            result = true;
        }

        return result;
      }

      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        // With no handle and no storage, storage is created so the value is not lost; with a
        // handle and no storage, the write goes straight to the native object.
        if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
        {
          __VCL_TMP_Storage__ = new CommonGen.__T_VCL_TMP_STORAGE__();
        }

        // true is sent to the native object as 1 and false as 0.
        if(__VCL_TMP_Storage__ != null)
          __VCL_TMP_Storage__.Enabled.Set(value);
        else
          Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", value ? 1 : 0);
      }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.Description("Specifies the priority of the component as a pump.")]
    public int PumpPriority
    {
      get
      {
        int result;
        // Whenever storage exists, its slot is returned without an IsAssigned check; with neither
        // storage nor handle the result is 0.
        if(__VCL_TMP_Storage__ != null)
          result = __VCL_TMP_Storage__.PumpPriority.Get();
        else
        {
          if(Get_Own_Handle() != 0)
          {
            result = Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "PumpPriority");
          }
          else
            result = 0;
        }

        return result;
      }

      set
      {
        if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
        {
          __VCL_TMP_Storage__ = new CommonGen.__T_VCL_TMP_STORAGE__();
        }

        if(__VCL_TMP_Storage__ != null)
          __VCL_TMP_Storage__.PumpPriority.Set(value);
        else
          Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "PumpPriority", value);
      }
    }

    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.Description("Specifies the clock source - internal or external.")]
    [System.ComponentModel.DefaultValue(ClockSource.csInternal)]
    [System.ComponentModel.Browsable(true)]
    public ClockSource ClockSource
    {
      get
      {
        ClockSource result;
        // With neither storage nor handle the result is csInternal, matching the DefaultValue
        // attribute.
        if(__VCL_TMP_Storage__ != null)
          result = __VCL_TMP_Storage__.ClockSource.Get();
        else
        {
          if(Get_Own_Handle() != 0)
          {
            // The native integer is cast to the enum, and the setter casts back with (int), so
            // both directions use the enum's underlying numbers.
            result = (ClockSource)Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "ClockSource");
          }
          else
            result = ClockSource.csInternal;
        }

        return result;
      }

      set
      {
        if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
        {
          __VCL_TMP_Storage__ = new CommonGen.__T_VCL_TMP_STORAGE__();
        }

        if(__VCL_TMP_Storage__ != null)
          __VCL_TMP_Storage__.ClockSource.Set(value);
        else
          Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "ClockSource", (int)value);
      }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.Description("Specifies the sample rate for the generator.")]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    public double SampleRate
    {
      get
      {
        double result;
        if(__VCL_TMP_Storage__ != null)
          result = __VCL_TMP_Storage__.SampleRate.Get();
        else
        {
          if(Get_Own_Handle() != 0)
          {
            // SampleRate uses the double accessors; with neither storage nor handle the result is
            // 0.0.
            result = Vcl.Native.Access.VCL_GetDoubleProperty(Get_VCL_Handle(), "SampleRate");
          }
          else
            result = 0.0;
        }

        return result;
      }

      set
      {
        if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
        {
          __VCL_TMP_Storage__ = new CommonGen.__T_VCL_TMP_STORAGE__();
        }

        if(__VCL_TMP_Storage__ != null)
          __VCL_TMP_Storage__.SampleRate.Set(value);
        else
          Vcl.Native.Access.VCL_SetDoubleProperty(Get_VCL_Handle(), "SampleRate", value);
      }
    }

    public virtual void Pump()
    {
      // Pump, Start and Stop each forward the component's own handle to the matching native call;
      // only Pump is virtual.
      Ixvotix.SignalLab.Native.TSLCommonGen.Pump(Get_Own_Handle());
    }

    public void Start()
    {
      Ixvotix.SignalLab.Native.TSLCommonGen.Start(Get_Own_Handle());
    }

    public void Stop()
    {
      Ixvotix.SignalLab.Native.TSLCommonGen.Stop(Get_Own_Handle());
    }

    public override void _VCL_RegisterPins()
    {
      // This class's pins are registered before the base class's pins, and _VCL_UnRegisterPins
      // removes them in the same order with OWPinDeleted.
      OpenWire.Proxy.Pin.OWPinRegister(EnablePin);
      OpenWire.Proxy.Pin.OWPinRegister(ClockPin);
      base._VCL_RegisterPins();
    }

    public override void _VCL_UnRegisterPins()
    {
      OpenWire.Proxy.Pin.OWPinDeleted(EnablePin);
      OpenWire.Proxy.Pin.OWPinDeleted(ClockPin);
      base._VCL_UnRegisterPins();
    }

    public override void VCL_DestroyIntStorge()
    {
      if(__VCL_TMP_Storage__ != null)
      {
        // Any values still parked here and not yet written to the native object are discarded.
        __VCL_TMP_Storage__ = null;
      }

      base.VCL_DestroyIntStorge();
    }

    /// <summary>
    /// Creates the Stopped dispatcher and both sink pins, registering each pin as it is made; the
    /// Opened argument is not read, and the base always receives true.
    /// </summary>
    protected void _VCL_InitializeDefaults([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Opened)
    {
      __m_VCL_OnStopDispatch = new Ixvotix.SignalLab.Native.SLCommonGen._EventHandler_(this);
      __m_VCL_EnablePin = new OpenWire.Proxy.SinkPin(this, "EnablePin");
      OpenWire.Proxy.Pin.OWPinRegister(EnablePin);
      __m_VCL_ClockPin = new OpenWire.Proxy.SinkPin(this, "ClockPin");
      OpenWire.Proxy.Pin.OWPinRegister(ClockPin);
      base._VCL_InitializeDefaults(FormInitSection, true);
    }

    /// <summary>
    /// Every constructor follows one pattern: if _VCL_InitializeDefaults throws, succeeded stays
    /// false and the finally block disposes the base before the exception propagates.
    /// </summary>
    public CommonGen(System.ComponentModel.IComponent root, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Opened) : base(root, FormInitSection, false)
    {
      bool succeeded = false;

      try
      {
        m_InUpdate++;
        // Defaults receive root != null rather than the FormInitSection parameter, which only goes
        // to the base constructor.
        _VCL_InitializeDefaults(root != null, true);
        m_InUpdate--;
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

    public CommonGen(System.ComponentModel.IComponent root, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection) : base(root, FormInitSection, false)
    {
      bool succeeded = false;

      try
      {
        m_InUpdate++;
        _VCL_InitializeDefaults(root != null, false);
        m_InUpdate--;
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

    /// <summary>
    /// This overload passes FormInitSection itself to the defaults and does not touch m_InUpdate.
    /// </summary>
    public CommonGen([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection) : base(FormInitSection)
    {
      bool succeeded = false;

      try
      {
        _VCL_InitializeDefaults(FormInitSection, false);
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

    public CommonGen(System.ComponentModel.IContainer container) : base(container)
    {
      bool succeeded = false;

      try
      {
        m_InUpdate++;
        _VCL_InitializeDefaults(container != null, false);
        m_InUpdate--;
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

    public CommonGen(System.ComponentModel.IComponent root) : base(root)
    {
      bool succeeded = false;

      try
      {
        m_InUpdate++;
        _VCL_InitializeDefaults(root != null, false);
        m_InUpdate--;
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

    /// <summary>
    /// Differs from the parameterless constructor only in the Opened value passed to
    /// _VCL_InitializeDefaults, which that method does not read.
    /// </summary>
    public CommonGen(int unused) : base(100)
    {
      bool succeeded = false;

      try
      {
        _VCL_InitializeDefaults(false, true);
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

    public CommonGen() : base(100)
    {
      bool succeeded = false;

      try
      {
        _VCL_InitializeDefaults(false, false);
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

    /// <summary>
    /// Returns at once when m_IsDisposed is set; otherwise pins are unregistered and the native
    /// OnStop registration cleared before the pin wrappers are disposed.
    /// </summary>
    void ReleaseResources()
    {
      if(m_IsDisposed)
      {
        return;
      }

      OpenWire.Proxy.Pin.OWPinDeleted(EnablePin);
      OpenWire.Proxy.Pin.OWPinDeleted(ClockPin);
      __m_VCL_OnStopDispatch.ClearReff(Get_Own_Handle(), "OnStop");
      if(__m_VCL_EnablePin != null)
      {
        __m_VCL_EnablePin.Dispose();
      }

      if(__m_VCL_ClockPin != null)
      {
        __m_VCL_ClockPin.Dispose();
      }
    }

    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      // base.Dispose(true) sits in a finally block, so base cleanup runs even if ReleaseResources
      // throws; with disposing false only the base runs.
      if(disposing)
      {
        try
        {
          ReleaseResources();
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
    /// One VclTmpStorage slot per stored property; each slot records whether it has been assigned,
    /// which the restore step checks.
    /// </summary>
    class __T_VCL_TMP_STORAGE__
    {
      public Vcl.VclTmpStorage<bool> Enabled;
      public Vcl.VclTmpStorage<int> PumpPriority;
      public Vcl.VclTmpStorage<ClockSource> ClockSource;
      public Vcl.VclTmpStorage<double> SampleRate;
    }
  }
}
