/*
 * Wraps a native filter component that has one output pin and one input pin, both created and
 * registered with Pin.OWPinRegister during initialization. _VCL_RegisterPins and
 * _VCL_UnRegisterPins add or delete these two pins and then let the base class handle its own.
 * Every constructor runs _VCL_InitializeDefaults inside a try whose finally calls
 * base.Dispose(true) only when initialization threw, so a half-built component is released.
 * Dispose(true) deletes and disposes the pins before the base disposal runs. StartNotifyArgs
 * carries the sample rate reported with a start notification.
 */
using System;
using System.ComponentModel;
using Vcl;
using Vcl.Native;
using Ixvotix.SignalLab;
using OpenWire.Proxy;


namespace Ixvotix.SignalLab
{
	[Description("Base abstract class for Binary (Raw) data filters.")]
	[ToolboxItem(false)]
	public class CommonBinaryFilter : CommonFilter
	{
		/// <summary>
		/// Backing fields for the two pins; _VCL_InitializeDefaults fills them, and the property
		/// setters replace them.
		/// </summary>
		private SourcePin __m_VCL_OutputPin;
		private SinkPin __m_VCL_InputPin;

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("The output pin of the filter.")]
		[Category("OpenWire")]
		public SourcePin OutputPin
		{
			get { return __m_VCL_OutputPin; }
			set
			{
				// The assigned value is not stored directly: a new SourcePin is built from this
				// component, the pin name and value, and that new pin is the one registered.
				__m_VCL_OutputPin = new SourcePin(this, "OutputPin", value);
				Pin.OWPinRegister(OutputPin);
			}
		}

		[Category("OpenWire")]
		[Browsable(true)]
		[Description("The input pin of the component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public SinkPin InputPin
		{
			get { return __m_VCL_InputPin; }
			set
			{
				// As with OutputPin, the setter wraps value in a new SinkPin and registers the
				// wrapper.
				__m_VCL_InputPin = new SinkPin(this, "InputPin", value);
				Pin.OWPinRegister(InputPin);
			}
		}

		/// <summary>
		/// This filter's pins are registered before the base class registers its own;
		/// _VCL_UnRegisterPins keeps the same order when deleting.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			Pin.OWPinRegister(OutputPin);
			Pin.OWPinRegister(InputPin);
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			Pin.OWPinDeleted(OutputPin);
			Pin.OWPinDeleted(InputPin);
			base._VCL_UnRegisterPins();
		}

		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Both pins must exist before base initialization runs. Whatever Opened is, true is passed
		/// on to the base.
		/// </summary>
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			__m_VCL_OutputPin = new SourcePin(this, "OutputPin");
			Pin.OWPinRegister(OutputPin);
			__m_VCL_InputPin = new SinkPin(this, "InputPin");
			Pin.OWPinRegister(InputPin);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// The base receives Opened as false. m_InUpdate is raised by one around initialization and
		/// lowered again after it. The constructed flag stays false if initialization throws, which
		/// makes the finally dispose the base object.
		/// </summary>
		public CommonBinaryFilter(IComponent root, bool FormInitSection, bool Opened) : base(root, FormInitSection, false)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(root != null, true);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public CommonBinaryFilter(IComponent root, bool FormInitSection) : base(root, FormInitSection, false)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(root != null, false);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// This overload and the two that pass 100 to the base do not change m_InUpdate around
		/// initialization.
		/// </summary>
		public CommonBinaryFilter(bool FormInitSection) : base(FormInitSection)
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
					base.Dispose(true);
			}
		}

		public CommonBinaryFilter(IContainer container) : base(container)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(container != null, false);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public CommonBinaryFilter(IComponent root) : base(root)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(root != null, false);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// The int argument is ignored; this constructor differs from the parameterless one only in
		/// the Opened flag it passes.
		/// </summary>
		public CommonBinaryFilter(int unused) : base(100)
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
					base.Dispose(true);
			}
		}

		public CommonBinaryFilter() : base(100)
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
					base.Dispose(true);
			}
		}

		/// <summary>
		/// The method returns early once m_IsDisposed is set, so pins are not deleted twice. Each
		/// pin is first removed from the pin registry and then disposed, but only if it implements
		/// IDisposable.
		/// </summary>
		private void ReleasePins()
		{
			if (m_IsDisposed)
				return;

			Pin.OWPinDeleted(OutputPin);
			Pin.OWPinDeleted(InputPin);

			IDisposable outputPin = __m_VCL_OutputPin as IDisposable;
			if (outputPin != null)
				outputPin.Dispose();

			IDisposable inputPin = __m_VCL_InputPin as IDisposable;
			if (inputPin != null)
				inputPin.Dispose();
		}

		/// <summary>
		/// The finally makes base.Dispose(true) run even when releasing the pins throws. With
		/// disposing false, the pins are left alone and only the base is called.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleasePins();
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


	/// <summary>
	/// Event data holding a sample rate that is fixed at construction and read-only afterwards.
	/// </summary>
	public class StartNotifyArgs : EventArgs
	{
		private double _m_SampleRate;

		public double SampleRate
		{
			get { return _m_SampleRate; }
		}

		/// <summary>
		/// _StartNotify_.Delegate builds this from the double value passed in by the native
		/// callback.
		/// </summary>
		public StartNotifyArgs(double _a_SampleRate)
		{
			_m_SampleRate = _a_SampleRate;
		}
	}
}
