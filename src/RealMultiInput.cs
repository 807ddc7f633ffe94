/*
 * Adds a single output pin on top of MultiInput's BufferSize handling. Each constructor calls
 * _VCL_InitializeDefaults, which creates and registers the pin and then calls the base initializer
 * with Opened set to true. A failed initialization disposes the base part before the exception
 * propagates. The pin takes part in later registration and unregistration, and ReleasePins deletes
 * and disposes it during disposal.
 */
namespace Ixvotix
{
	namespace SignalLab
	{
		[System.ComponentModel.ToolboxItem(false)]
		[System.ComponentModel.Description("Base abstract class for multiple input Real data components.")]
		public class RealMultiInput : Ixvotix.SignalLab.MultiInput
		{
			OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
			[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			[System.ComponentModel.Category("OpenWire")]
			[System.ComponentModel.Description("The output pin of the component.")]
			[System.ComponentModel.Browsable(true)]
			public OpenWire.Proxy.SourcePin OutputPin
			{
				get
				{
					return __m_VCL_OutputPin;
				}
				set
				{
					// A set value is wrapped in a fresh SourcePin that is registered immediately.
					__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
					OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				}
			}

			public override void _VCL_RegisterPins()
			{
				// This pin is registered ahead of the base class's pins.
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				base._VCL_RegisterPins();
			}
			public override void _VCL_UnRegisterPins()
			{
				OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
				base._VCL_UnRegisterPins();
			}
			public override void VCL_DestroyIntStorge()
			{
				base.VCL_DestroyIntStorge();
			}

			protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
			{
				// The Opened argument is not used here; the base initializer always receives true.
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				base._VCL_InitializeDefaults( FormInitSection, true );
			}
			public RealMultiInput( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base(root, FormInitSection, false)
			{
				bool failed = true;
				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults( root != null, true );
					--m_InUpdate;
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public RealMultiInput( System.ComponentModel.IComponent root, bool FormInitSection ) : base(root, FormInitSection, false)
			{
				bool failed = true;
				try
				{
					// FormInitSection is taken from root != null rather than from the parameter.
					++m_InUpdate;
					_VCL_InitializeDefaults( root != null, false );
					--m_InUpdate;
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public RealMultiInput( bool FormInitSection ) : base(FormInitSection)
			{
				bool failed = true;
				try
				{
					_VCL_InitializeDefaults( FormInitSection, false );
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public RealMultiInput( System.ComponentModel.IContainer container ) : base(container)
			{
				bool failed = true;
				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults( container != null, false );
					--m_InUpdate;
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public RealMultiInput( System.ComponentModel.IComponent root ) : base(root)
			{
				bool failed = true;
				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults( root != null, false );
					--m_InUpdate;
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public RealMultiInput( int unused ) : base(100)
			{
				// This constructor and the parameterless one leave m_InUpdate untouched.
				bool failed = true;
				try
				{
					_VCL_InitializeDefaults( false, true );
					failed = false;
				}
				finally
				{
					// failed stays true if initialization throws, so only the base cleanup runs
					// before the exception continues.
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public RealMultiInput() : base(100)
			{
				bool failed = true;
				try
				{
					_VCL_InitializeDefaults( false, false );
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			private void ReleasePins()
			{
				// An already disposed component skips deleting and disposing the pin.
				if(m_IsDisposed)
				{
					return;
				}
				OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
				(__m_VCL_OutputPin as System.IDisposable)?.Dispose();
			}
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					// base.Dispose(true) runs even if ReleasePins throws.
					try
					{
						ReleasePins();
					}
					finally
					{
						base.Dispose( true );
					}
				}
				else
				{
					base.Dispose( false );
				}
			}
		}
	}
}
