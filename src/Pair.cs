/*
 * Builds the concrete component for the native TSLPair type, with a list of input pins and one
 * output pin added to MultiInput's BufferSize handling. _VCL_InitializeDefaults loads the native
 * library and opens the native instance unless told it is already open. It then creates and
 * registers both pins before calling the base initializer. MakeVCLInstance repeats this setup
 * later when no update is in progress, and disposal deletes and disposes both pins before the base
 * class cleans up.
 */
namespace Ixvotix
{
	namespace SignalLab
	{
		[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
		[System.ComponentModel.Description("Pairs multiple data buffers together.")]
		[System.ComponentModel.ToolboxItem(true)]
		[System.Drawing.ToolboxBitmap(typeof(Ixvotix.SignalLab.Pair))]
		[System.ComponentModel.Designer(typeof(Ixvotix.Design.SignalLabBasic.LocalComponentDesigner))]
		public class Pair : Ixvotix.SignalLab.MultiInput
		{
			OpenWire.Proxy.PinListOwner __m_VCL_InputPins;
			[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
			[System.ComponentModel.Category("OpenWire")]
			[System.ComponentModel.Description("Input Pins for the data pairing component.")]
			[System.ComponentModel.Browsable(true)]
			public OpenWire.Proxy.PinListOwner InputPins
			{
				get
				{
					return __m_VCL_InputPins;
				}
				set
				{
					// Assigning wraps the given value in a new PinListOwner and registers it
					// immediately.
					__m_VCL_InputPins = new OpenWire.Proxy.PinListOwner(this, "InputPins", value);
					OpenWire.Proxy.Pin.OWPinRegister( InputPins );
				}
			}
			OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
			[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			[System.ComponentModel.Category("OpenWire")]
			[System.ComponentModel.Description("The output pin of the filter.")]
			[System.ComponentModel.Browsable(true)]
			public OpenWire.Proxy.SourcePin OutputPin
			{
				get
				{
					return __m_VCL_OutputPin;
				}
				set
				{
					__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
					OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				}
			}

			public override void _VCL_RegisterPins()
			{
				// The input list registers first, then the output pin, then the base class's pins;
				// unregistering follows the same order.
				OpenWire.Proxy.Pin.OWPinRegister( InputPins );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				base._VCL_RegisterPins();
			}
			public override void _VCL_UnRegisterPins()
			{
				OpenWire.Proxy.Pin.OWPinDeleted( InputPins );
				OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
				base._VCL_UnRegisterPins();
			}
			public override void VCL_DestroyIntStorge()
			{
				base.VCL_DestroyIntStorge();
			}
			public override void MakeVCLInstance( bool FromAddRange )
			{
				// Does nothing while m_InUpdate is raised, as it is in most constructors.
				// Otherwise it reinitializes with no form section and, unless FromAddRange is set,
				// discards the temporary storage.
				if( m_InUpdate == 0 )
				{
					_VCL_InitializeDefaults( false, false );
					if( !FromAddRange )
						VCL_DestroyIntStorge();
				}
			}

			protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
			{
				// The native library load comes first, ahead of OpenVcl and pin creation.
				Ixvotix.SignalLab.Native.TSLPair._LoagVCLLibrary_();
				if( !Opened )
					OpenVcl( "TSLPair", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ) );
				__m_VCL_InputPins = new OpenWire.Proxy.PinListOwner(this, "InputPins");
				OpenWire.Proxy.Pin.OWPinRegister( InputPins );
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
				base._VCL_InitializeDefaults( FormInitSection, true );
			}
			public Pair( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base(root, FormInitSection, false)
			{
				bool failed = true;
				try
				{
					++m_InUpdate;
					// This form always passes true for Opened, so OpenVcl is skipped. It also
					// derives FormInitSection from root != null instead of using its own
					// parameter.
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
			public Pair( System.ComponentModel.IComponent root, bool FormInitSection ) : base(root, FormInitSection, false)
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
			public Pair( bool FormInitSection ) : base(FormInitSection)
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
			public Pair( System.ComponentModel.IContainer container ) : base(container)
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
			public Pair( System.ComponentModel.IComponent root ) : base(root)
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
			public Pair( int unused ) : base(100)
			{
				bool failed = true;
				try
				{
					// Opened is true here too, so this constructor opens no native instance.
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
			public Pair() : base(100)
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
				if(m_IsDisposed)
				{
					return;
				}
				// Registrations are removed before the pins are disposed, and a component already
				// marked disposed skips both steps.
				OpenWire.Proxy.Pin.OWPinDeleted( InputPins );
				OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
				(__m_VCL_InputPins as System.IDisposable)?.Dispose();
				(__m_VCL_OutputPin as System.IDisposable)?.Dispose();
			}
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					// The try/finally keeps base.Dispose(true) running even if releasing the pins
					// throws.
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
