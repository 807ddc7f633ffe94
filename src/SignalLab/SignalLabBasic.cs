/*
 * Provides the base wrapper components for filters that handle real, complex and integer data,
 * plus a taps filter base that adds a frequency response object. Each data filter owns one
 * OpenWire source pin and one sink pin. _VCL_InitializeDefaults creates and registers both pins,
 * _VCL_RegisterPins and _VCL_UnRegisterPins register them again or delete them, and Dispose
 * deletes and disposes them before handing off to the base. Every constructor chains to a base
 * constructor and runs _VCL_InitializeDefaults; if that throws, the constructor disposes the base
 * before the exception leaves. CommonTapsFilter builds on the real filter and keeps a
 * FilterFrequencyResponse child, which it binds to the native handle when one exists and rebuilds
 * when storage is repopulated.
 */
namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Base for real-valued filters. It holds one output pin and one input pin, creates them in
	/// _VCL_InitializeDefaults and releases them in Dispose. CommonTapsFilter inherits its pins
	/// from this class.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Base abstract class for Real(Double) data filters.")]
	public class CommonRealFilter : CommonFilter
	{
		/// <summary>
		/// Backing field for OutputPin. It is replaced on every set and on every call of
		/// _VCL_InitializeDefaults, so a reference captured earlier may no longer be the pin held
		/// here.
		/// </summary>
		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		/// <summary>
		/// Backing field for InputPin, replaced in the same places as the output pin field.
		/// </summary>
		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;

		[System.ComponentModel.Description("The Real(double) data output pin of the filter.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.CategoryAttribute("OpenWire")]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get { return __m_VCL_OutputPin; }
			set
			{
				// The assigned value is not stored as it is. It is wrapped in a new SourcePin
				// owned by this component under the name "OutputPin", and the getter returns that
				// wrapper from then on.
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
				// Registers the new wrapper with OpenWire at once, so a pin set from the designer
				// or from code is live without a separate _VCL_RegisterPins call.
				OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.CategoryAttribute("OpenWire")]
		[System.ComponentModel.Description("The Real(double) Input Pin of the filter.")]
		public OpenWire.Proxy.SinkPin InputPin
		{
			get { return __m_VCL_InputPin; }
			set
			{
				// As with OutputPin, the assigned value is wrapped in a new SinkPin named
				// "InputPin", and that wrapper is what gets registered.
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			}
		}

		/// <summary>
		/// Registers this class's two pins first and then lets the base register its own.
		/// _VCL_UnRegisterPins deletes them in the same order.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// Has no storage of its own to release and only forwards to the base. CommonTapsFilter
		/// overrides it to release its frequency response first.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Declared with new, not override, so it hides the base method. The base constructor runs
		/// its own version, which is why each constructor below calls this one explicitly. It
		/// creates and registers both pins, then initializes the base with Opened set to true
		/// whatever the caller passed.
		/// </summary>
		protected new void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin");
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// All constructors follow one pattern. They chain to the base, then run
		/// _VCL_InitializeDefaults. If that throws, the finally block sees constructed still false
		/// and disposes the base. Here the FormInitSection given to initialization is root != null,
		/// so a null root yields false even when the caller passed true.
		/// </summary>
		public CommonRealFilter(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened)
			: base(root, FormInitSection, false)
		{
			bool constructed = false;
			try
			{
				// m_InUpdate is raised around initialization and lowered afterwards. For example,
				// it goes from 0 to 1 and back to 0 when initialization succeeds.
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(root != null, true);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				// Calls base.Dispose directly, so for a half-built object this class's Dispose
				// override and ReleasePins are not run.
				if (!constructed)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Same as the three-argument overload, except that _VCL_InitializeDefaults receives false
		/// for Opened. The base is still constructed with false.
		/// </summary>
		public CommonRealFilter(System.ComponentModel.IComponent root, bool FormInitSection)
			: base(root, FormInitSection, false)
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
		/// Passes the caller's FormInitSection unchanged and leaves m_InUpdate untouched during
		/// initialization.
		/// </summary>
		public CommonRealFilter(bool FormInitSection)
			: base(FormInitSection)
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

		/// <summary>
		/// For a container, the FormInitSection used is container != null.
		/// </summary>
		public CommonRealFilter(System.ComponentModel.IContainer container)
			: base(container)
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

		public CommonRealFilter(System.ComponentModel.IComponent root)
			: base(root)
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
		/// The int argument is not read. Like the parameterless constructor this chains to
		/// base(100), but it passes true as Opened to _VCL_InitializeDefaults.
		/// </summary>
		public CommonRealFilter(int unused)
			: base(100)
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

		/// <summary>
		/// Builds a standalone filter. FormInitSection and Opened are both false, and m_InUpdate is
		/// not changed.
		/// </summary>
		public CommonRealFilter()
			: base(100)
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
		/// Returns at once when m_IsDisposed is already true, so a later Dispose does not delete or
		/// dispose the pins a second time.
		/// </summary>
		private void ReleasePins()
		{
			if (m_IsDisposed)
				return;

			// Deletes both pins from OpenWire before the pin objects themselves are disposed.
			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(InputPin);

			// The as-cast skips the call when the field is null or when its pin type does not
			// implement IDisposable.
			System.IDisposable outputPin = __m_VCL_OutputPin as System.IDisposable;
			if (outputPin != null)
				outputPin.Dispose();

			System.IDisposable inputPin = __m_VCL_InputPin as System.IDisposable;
			if (inputPin != null)
				inputPin.Dispose();
		}

		/// <summary>
		/// With disposing true, the finally block makes base.Dispose(true) run even if releasing a
		/// pin throws. With disposing false the managed pin objects are not touched, and only the
		/// base is told.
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
	/// Holds no state of its own; every constructor forwards to Vcl.VclProperty. CommonTapsFilter
	/// creates one from a native handle, or with handle 0 when it has none.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Frequency Response information class.")]
	public class FilterFrequencyResponse : Vcl.VclProperty
	{
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		public FilterFrequencyResponse(int handle)
			: base(handle)
		{
		}

		/// <summary>
		/// The overloads that take other pass an existing response to the base. CommonTapsFilter
		/// does this when it rebuilds the response from storage.
		/// </summary>
		public FilterFrequencyResponse(Vcl.IVclContainer container, int handle, FilterFrequencyResponse other)
			: base(container, handle, other)
		{
		}

		public FilterFrequencyResponse(Vcl.IVclContainer container, int handle)
			: base(container, handle)
		{
		}

		public FilterFrequencyResponse(Vcl.IVclContainer container, string property_name, FilterFrequencyResponse other)
			: base(container, property_name, other)
		{
		}

		public FilterFrequencyResponse(Vcl.IVclContainer container, string property_name)
			: base(container, property_name)
		{
		}

		public FilterFrequencyResponse(Vcl.IVclContainer container)
			: base(container)
		{
		}

		public FilterFrequencyResponse()
		{
		}
	}

	/// <summary>
	/// Adds to CommonRealFilter a FilterFrequencyResponse child tied to the native taps filter
	/// handle. The input and output pins come from CommonRealFilter.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Basic abstract class for taps filters.")]
	public class CommonTapsFilter : CommonRealFilter
	{
		/// <summary>
		/// Set in _VCL_InitializeDefaults and replaced in VCL_PopulateFromStorage.
		/// VCL_DestroyIntStorge uses it without a null check, so it must be set before that call.
		/// </summary>
		private FilterFrequencyResponse __m_VCL_FrequencyResponse;

		/// <summary>
		/// Acts only when this component has a native handle. It detaches the old response as a
		/// child, then builds a new one from the handle returned by GetVC_FrequencyResponse,
		/// passing the old instance as other. With handle 0 the current response is kept. The base
		/// populate runs afterwards in both cases.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if (Get_Own_Handle() != 0)
			{
				Remove_VCL_Child(__m_VCL_FrequencyResponse);
				__m_VCL_FrequencyResponse = new FilterFrequencyResponse(this, Native.TSLCommonTapsFilter.GetVC_FrequencyResponse(Get_Own_Handle()), __m_VCL_FrequencyResponse);
			}

			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("Frequency response of the filter.")]
		public FilterFrequencyResponse FrequencyResponse
		{
			// Read-only and hidden from the designer. The instance returned can change after
			// VCL_PopulateFromStorage, so callers should read it again rather than keep it.
			get { return __m_VCL_FrequencyResponse; }
		}

		/// <summary>
		/// Releases the frequency response storage before the base releases its own.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			__m_VCL_FrequencyResponse.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Hides CommonRealFilter's version. Removing the current response as a child first keeps a
		/// replaced instance from staying attached. When there is no native handle (0), the
		/// response is built with handle 0. CommonRealFilter's version then runs, creating and
		/// registering the input and output pins.
		/// </summary>
		protected new void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			Remove_VCL_Child(__m_VCL_FrequencyResponse);
			if (Get_Own_Handle() != 0)
				__m_VCL_FrequencyResponse = new FilterFrequencyResponse(this, Native.TSLCommonTapsFilter.GetVC_FrequencyResponse(Get_Own_Handle()));
			else
				__m_VCL_FrequencyResponse = new FilterFrequencyResponse(this, 0);

			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// Same pattern as the CommonRealFilter constructors. The base constructor sets up the
		/// pins, then this class's _VCL_InitializeDefaults adds the frequency response, and a throw
		/// disposes the base.
		/// </summary>
		public CommonTapsFilter(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened)
			: base(root, FormInitSection, false)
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

		public CommonTapsFilter(System.ComponentModel.IComponent root, bool FormInitSection)
			: base(root, FormInitSection, false)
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
		/// Passes the caller's FormInitSection unchanged and does not adjust m_InUpdate.
		/// </summary>
		public CommonTapsFilter(bool FormInitSection)
			: base(FormInitSection)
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

		public CommonTapsFilter(System.ComponentModel.IContainer container)
			: base(container)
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

		public CommonTapsFilter(System.ComponentModel.IComponent root)
			: base(root)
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
		/// The int argument is not read. Opened is passed as true while FormInitSection is false.
		/// </summary>
		public CommonTapsFilter(int unused)
			: base(100)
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

		/// <summary>
		/// Standalone taps filter: both flags are false and m_InUpdate is left as it is.
		/// </summary>
		public CommonTapsFilter()
			: base(100)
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
		/// Returns at once when m_IsDisposed is true. Otherwise it disposes the response if one was
		/// created.
		/// </summary>
		private void ReleaseFrequencyResponse()
		{
			if (m_IsDisposed)
				return;

			if (__m_VCL_FrequencyResponse != null)
				__m_VCL_FrequencyResponse.Dispose();
		}

		/// <summary>
		/// base.Dispose(true) runs in the finally block, so CommonRealFilter still releases its
		/// pins even if disposing the response throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseFrequencyResponse();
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
	/// Complex-data counterpart of CommonRealFilter. It has the same pin fields, registration,
	/// constructors and disposal, and differs only in the descriptions shown to the designer.
	/// </summary>
	[System.ComponentModel.Description("Base abstract class for Complex data filters.")]
	[System.ComponentModel.ToolboxItem(false)]
	public class CommonComplexFilter : CommonFilter
	{
		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;

		[System.ComponentModel.CategoryAttribute("OpenWire")]
		[System.ComponentModel.Description("The Complex output pin of the filter.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get { return __m_VCL_OutputPin; }
			set
			{
				// Wraps the assigned value in a new SourcePin named "OutputPin" and registers that
				// wrapper, as in CommonRealFilter.
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.CategoryAttribute("OpenWire")]
		[System.ComponentModel.Description("The Complex input pin of the filter.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SinkPin InputPin
		{
			get { return __m_VCL_InputPin; }
			set
			{
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			}
		}

		/// <summary>
		/// Registers this class's pins before the base's. _VCL_UnRegisterPins deletes them in the
		/// same order.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
			base._VCL_UnRegisterPins();
		}

		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Hides the base method, so constructors call it explicitly. It creates and registers both
		/// pins, then initializes the base with Opened as true.
		/// </summary>
		protected new void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin");
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// If initialization throws, the base is disposed directly, without running this class's
		/// ReleasePins. FormInitSection becomes root != null.
		/// </summary>
		public CommonComplexFilter(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened)
			: base(root, FormInitSection, false)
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

		public CommonComplexFilter(System.ComponentModel.IComponent root, bool FormInitSection)
			: base(root, FormInitSection, false)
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

		public CommonComplexFilter(bool FormInitSection)
			: base(FormInitSection)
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

		public CommonComplexFilter(System.ComponentModel.IContainer container)
			: base(container)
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

		public CommonComplexFilter(System.ComponentModel.IComponent root)
			: base(root)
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

		public CommonComplexFilter(int unused)
			: base(100)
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

		public CommonComplexFilter()
			: base(100)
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
		/// Returns when m_IsDisposed is true. Otherwise it deletes both pins from OpenWire, then
		/// disposes whichever pin objects implement IDisposable.
		/// </summary>
		private void ReleasePins()
		{
			if (m_IsDisposed)
				return;

			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(InputPin);

			System.IDisposable outputPin = __m_VCL_OutputPin as System.IDisposable;
			if (outputPin != null)
				outputPin.Dispose();

			System.IDisposable inputPin = __m_VCL_InputPin as System.IDisposable;
			if (inputPin != null)
				inputPin.Dispose();
		}

		/// <summary>
		/// The finally block makes base.Dispose(true) run even if releasing a pin throws. The
		/// finalizer path leaves the pins alone.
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
	/// Integer-data counterpart of CommonRealFilter, with the same pin handling, constructors and
	/// disposal.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Base abstract class for Integer data filters.")]
	public class CommonIntegerFilter : CommonFilter
	{
		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;

		[System.ComponentModel.CategoryAttribute("OpenWire")]
		[System.ComponentModel.Description("The Integer output pin of the filter.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Browsable(true)]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get { return __m_VCL_OutputPin; }
			set
			{
				// The assigned value becomes a new SourcePin named "OutputPin" owned by this
				// filter, and that pin is registered at once.
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.CategoryAttribute("OpenWire")]
		[System.ComponentModel.Description("The Integer input pin of the filter.")]
		[System.ComponentModel.Browsable(true)]
		public OpenWire.Proxy.SinkPin InputPin
		{
			get { return __m_VCL_InputPin; }
			set
			{
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			}
		}

		/// <summary>
		/// Pins of this class are registered before those of the base.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(InputPin);
			base._VCL_UnRegisterPins();
		}

		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Hides the base method. It creates and registers the output and input pins, then
		/// initializes the base with Opened set to true.
		/// </summary>
		protected new void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin");
			OpenWire.Proxy.Pin.OWPinRegister(InputPin);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// Raises m_InUpdate around initialization and disposes the base if it throws.
		/// FormInitSection becomes root != null.
		/// </summary>
		public CommonIntegerFilter(System.ComponentModel.IComponent root, bool FormInitSection, bool Opened)
			: base(root, FormInitSection, false)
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

		public CommonIntegerFilter(System.ComponentModel.IComponent root, bool FormInitSection)
			: base(root, FormInitSection, false)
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

		public CommonIntegerFilter(bool FormInitSection)
			: base(FormInitSection)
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

		public CommonIntegerFilter(System.ComponentModel.IContainer container)
			: base(container)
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

		public CommonIntegerFilter(System.ComponentModel.IComponent root)
			: base(root)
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
		/// Ignores its argument and chains to base(100), like the parameterless constructor, but
		/// initializes with Opened true.
		/// </summary>
		public CommonIntegerFilter(int unused)
			: base(100)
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

		public CommonIntegerFilter()
			: base(100)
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
		/// Skipped once m_IsDisposed is true. Pins are deleted from OpenWire before their objects
		/// are disposed.
		/// </summary>
		private void ReleasePins()
		{
			if (m_IsDisposed)
				return;

			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(InputPin);

			System.IDisposable outputPin = __m_VCL_OutputPin as System.IDisposable;
			if (outputPin != null)
				outputPin.Dispose();

			System.IDisposable inputPin = __m_VCL_InputPin as System.IDisposable;
			if (inputPin != null)
				inputPin.Dispose();
		}

		/// <summary>
		/// base.Dispose(true) runs in finally, so base disposal happens even when pin release
		/// throws.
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
}
