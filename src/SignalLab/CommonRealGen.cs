/*
 * Gives a real-valued signal generator one OpenWire output pin and forwards Pump to the native
 * generator for the current handle. The pin wrapper is created and registered during
 * initialization. It is registered or deleted again alongside the base pins through
 * _VCL_RegisterPins and _VCL_UnRegisterPins. When the component is disposed, the pin is deleted
 * and its wrapper disposed. Constructors follow the shared pattern of raising m_InUpdate around
 * initialization and disposing the base if it throws.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Design;
using Ixvotix.SignalLab.Native;

using OpenWire.Proxy;
using Vcl;
using Vcl.Native;


namespace Ixvotix.SignalLab
{
[Description( @"Base abstract class for Real(Double) signal generators." )]
[ToolboxItem(false)]
public class CommonRealGen : CommonBaseRealGen
{
    /// <summary>
    /// Holds the pin wrapper created in _VCL_InitializeDefaults or by the OutputPin setter.
    /// ReleasePins deletes and disposes it.
    /// </summary>
    OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
    [Category( @"OpenWire" )]
    [Browsable( true )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [Description( @"The Real(double) output pin of the generator." )]
    public OpenWire.Proxy.SourcePin OutputPin
    {
        // Returns the current wrapper, which stays null until _VCL_InitializeDefaults has run.
        get { return __m_VCL_OutputPin; }
        set
        {
            // Each assignment builds a new wrapper named OutputPin around the given pin and
            // registers that new wrapper.
            __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
            OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
        }
    }

    public override  void Pump()
    {
        // Pumping is done natively. With no handle yet, the call receives 0.
        TSLCommonRealGen.Pump( Get_Own_Handle() );
    }

    public override void _VCL_RegisterPins()
    {
        // This class registers its pin before the base registers its own pins.
        OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
        base._VCL_RegisterPins();
    }

    public override void _VCL_UnRegisterPins()
    {
        // Deletion mirrors registration: this pin first, then the base pins.
        OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
        base._VCL_UnRegisterPins();
    }

    public override void VCL_DestroyIntStorge()
    {
        // Has no storage of its own; only the base storage is destroyed.
        base.VCL_DestroyIntStorge();

    }

    protected void _VCL_InitializeDefaults( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened )
    {
        // The pin is created and registered before base initialization, so OutputPin is non-null
        // by the time the base chain runs.
        __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
        OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
        base._VCL_InitializeDefaults( FormInitSection, true );
    }

    /// <summary>
    /// As in the other classes, root != null is passed as FormInitSection. For the root and
    /// container overloads, m_InUpdate stays above zero during initialization, and a failure
    /// disposes the base.
    /// </summary>
    public CommonRealGen( System.ComponentModel.IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened ) : base(root, FormInitSection, false )
    {
bool __InitSuccessful = false;
try
{    m_InUpdate ++;
    _VCL_InitializeDefaults( root != null, true );
    m_InUpdate --;
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
    }

    public CommonRealGen( System.ComponentModel.IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base(root, FormInitSection, false )
    {
bool __InitSuccessful = false;
try
{    m_InUpdate ++;
    _VCL_InitializeDefaults( root != null, false );
    m_InUpdate --;
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
    }

    public CommonRealGen( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base(FormInitSection)
    {
bool __InitSuccessful = false;
try
{
    _VCL_InitializeDefaults( FormInitSection, false );
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
    }

    public CommonRealGen( System.ComponentModel.IContainer container ) : base(container)
    {
bool __InitSuccessful = false;
try
{    m_InUpdate ++;
    _VCL_InitializeDefaults( container != null, false );
    m_InUpdate --;
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
    }

    public CommonRealGen( System.ComponentModel.IComponent root ) : base(root)
    {
bool __InitSuccessful = false;
try
{    m_InUpdate ++;
    _VCL_InitializeDefaults( root != null, false );
    m_InUpdate --;
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
    }

    /// <summary>
    /// The argument is not read; the base is built with 100.
    /// </summary>
    public CommonRealGen( int unused ) : base(100)
    {
        bool __InitSuccessful = false;
        try
        {
          _VCL_InitializeDefaults( false, true );
          __InitSuccessful = true;
        }
        finally
        {
          if( !__InitSuccessful )
            base.Dispose( true );
        }
    }

    public CommonRealGen() : base(100)
    {
        bool __InitSuccessful = false;
        try
        {
          _VCL_InitializeDefaults( false, false );
          __InitSuccessful = true;
        }
        finally
        {
          if( !__InitSuccessful )
            base.Dispose( true );
        }
    }

    void ReleasePins()
    {
    // Guards against a second disposal deleting and disposing the pin twice.
    if( m_IsDisposed )
      return;

      // The pin is deleted from OpenWire before its wrapper is disposed. The wrapper is disposed
      // only if SourcePin implements IDisposable.
      OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );

      (__m_VCL_OutputPin as System.IDisposable)?.Dispose();

    }

    /// <summary>
    /// ReleasePins sits in a try so that base disposal still runs if pin cleanup throws.
    /// </summary>
    protected override void Dispose( [MarshalAs( UnmanagedType.U1 )]bool Disposing )
    {
      if( Disposing ) {
        try {
          ReleasePins();
        } finally {
          base.Dispose( true );
        }
      } else {
        base.Dispose( false );
      }
    }
}

}
