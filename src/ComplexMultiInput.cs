/*
 * Adds a single output pin on top of the BufferSize handling inherited from MultiInput. Every
 * constructor creates and registers that pin through _VCL_InitializeDefaults, which then calls the
 * base initializer with Opened set to true. If initialization fails, the base part is disposed
 * before the exception leaves the constructor. _VCL_RegisterPins and _VCL_UnRegisterPins
 * re-register or remove the pin, and ReleasePins deletes and disposes it when the component is
 * disposed.
 */
namespace Ixvotix
{
	namespace SignalLab
	{
		[System.ComponentModel.ToolboxItem(false)]
		[System.ComponentModel.Description("Base abstract class for multiple input Complex data components.")]
		public class ComplexMultiInput : Ixvotix.SignalLab.MultiInput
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
					// Assigning does not store the value directly: it wraps it in a new SourcePin
					// and registers that pin at once.
					__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
					OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				}
			}

			public override void _VCL_RegisterPins()
			{
				// This pin registers before the base class's pins, and _VCL_UnRegisterPins removes
				// pins in the same order.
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
				// The pin is created before the base initializer runs.
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				base._VCL_InitializeDefaults( FormInitSection, true );
			}
			public ComplexMultiInput( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base(root, FormInitSection, false)
			{
				bool failed = true;
				try
				{
					// m_InUpdate is raised for the duration of initialization and lowered only
					// when initialization returns normally.
					++m_InUpdate;
					_VCL_InitializeDefaults( root != null, true );
					--m_InUpdate;
					failed = false;
				}
				finally
				{
					// failed is cleared only after initialization completes, so any exception
					// leads to base.Dispose(true) and then still propagates. Only the base cleanup
					// runs here; this class's Dispose override and ReleasePins are not called.
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public ComplexMultiInput( System.ComponentModel.IComponent root, bool FormInitSection ) : base(root, FormInitSection, false)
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
			public ComplexMultiInput( bool FormInitSection ) : base(FormInitSection)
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
			public ComplexMultiInput( System.ComponentModel.IContainer container ) : base(container)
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
			public ComplexMultiInput( System.ComponentModel.IComponent root ) : base(root)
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
			public ComplexMultiInput( int unused ) : base(100)
			{
				bool failed = true;
				try
				{
					_VCL_InitializeDefaults( false, true );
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
			public ComplexMultiInput() : base(100)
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
				// Once m_IsDisposed is set, a repeated dispose neither deletes nor disposes the
				// pin again.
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
					// ReleasePins runs inside try so that base.Dispose(true) still runs if
					// deleting or disposing the pin throws. With disposing false, the pin is left
					// alone.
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
