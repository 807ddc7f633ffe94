/*
 * Wraps a native generator as a component with one OpenWire output pin on top of CommonBufferGen.
 * The pin is built and registered in _VCL_InitializeDefaults before the base defaults, added or
 * removed ahead of the base in the register hooks, and deleted and disposed on disposal. Pump
 * forwards to TSLCommonIntGen using the component's own handle. Every constructor runs the
 * defaults step after the base constructor and disposes the object through the base class if that
 * step throws.
 */
using Vcl;
using System;
using System.ComponentModel;
using Ixvotix.SignalLab.Native;
namespace Ixvotix.SignalLab
{
#pragma warning disable 1591
	[global::System.ComponentModel.ToolboxItem(false)]
	[global::System.ComponentModel.Description(@"Base abstract class for Integer signal generators.")]
	public class CommonIntGen : global::Ixvotix.SignalLab.CommonBufferGen
	{
		/// <summary>
		/// Holds the pin wrapper that the getter returns; each assignment to OutputPin swaps in a
		/// new one.
		/// </summary>
		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		/// <summary>
		/// The Output Pin of the component.
		/// </summary>
		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.Category(@"OpenWire")]
		[global::System.ComponentModel.Description(@"The Output Pin of the component.")]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}

			// Rather than storing the value, the setter wraps it in a new SourcePin and registers
			// that wrapper immediately.
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, (@"OutputPin"), value);
				OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			}
		}

		/// <summary>
		/// The call is forwarded unchanged to the native TSLCommonIntGen.Pump, keyed by
		/// Get_Own_Handle().
		/// </summary>
		public override void Pump()
		{
			global::Ixvotix.SignalLab.Native.TSLCommonIntGen.Pump(Get_Own_Handle());
		}

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			base._VCL_RegisterPins();
		}

		/// <summary>
		/// The pin is deleted before the base class unregisters its own pins, matching the order
		/// used when registering.
		/// </summary>
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			base._VCL_UnRegisterPins();
		}

		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// The pin is created and registered first, so it already exists when the base defaults
		/// step runs. Opened is not read, and the base call always receives true.
		/// </summary>
		protected void _VCL_InitializeDefaults([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened)
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, (@"OutputPin"));
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// FormInitSection reaches only the base constructor; the defaults step gets root != null,
		/// bracketed by m_InUpdate. A throw leaves the completion flag false, and the finally block
		/// disposes the object.
		/// </summary>
		public CommonIntGen(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened) : base(root, FormInitSection, false)
		{
			bool __InitializationCompleted__ = false;
			try {
				m_InUpdate++;
				_VCL_InitializeDefaults((root != null), true);
				m_InUpdate--;
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		public CommonIntGen(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection) : base(root, FormInitSection, false)
		{
			bool __InitializationCompleted__ = false;
			try {
				m_InUpdate++;
				_VCL_InitializeDefaults((root != null), false);
				m_InUpdate--;
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		public CommonIntGen([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection) : base(FormInitSection)
		{
			bool __InitializationCompleted__ = false;
			try {
				_VCL_InitializeDefaults(FormInitSection, false);
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// The container's presence, not its contents, decides the first defaults flag.
		/// </summary>
		public CommonIntGen(global::System.ComponentModel.IContainer container) : base(container)
		{
			bool __InitializationCompleted__ = false;
			try {
				m_InUpdate++;
				_VCL_InitializeDefaults((container != null), false);
				m_InUpdate--;
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		public CommonIntGen(global::System.ComponentModel.IComponent root) : base(root)
		{
			bool __InitializationCompleted__ = false;
			try {
				m_InUpdate++;
				_VCL_InitializeDefaults((root != null), false);
				m_InUpdate--;
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// The argument is not read; the base constructor receives 100.
		/// </summary>
		public CommonIntGen(int unused) : base(100)
		{
			bool __InitializationCompleted__ = false;
			try {
				_VCL_InitializeDefaults(false, true);
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		public CommonIntGen() : base(100)
		{
			bool __InitializationCompleted__ = false;
			try {
				_VCL_InitializeDefaults(false, false);
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Skipped when m_IsDisposed is true. Otherwise the pin is deleted from OpenWire first,
		/// then disposed when the wrapper implements IDisposable.
		/// </summary>
		private void ReleasePins()
		{
			if (m_IsDisposed) {
				return ;
			}

			OpenWire.Proxy.Pin.OWPinDeleted(OutputPin);
			global::System.IDisposable outputPin = __m_VCL_OutputPin as global::System.IDisposable;
			if (outputPin != null) {
				outputPin.Dispose();
			}
		}

		/// <summary>
		/// Pin release is wrapped in try so the finally block always reaches base disposal when
		/// Disposing is true. With false, only the base runs.
		/// </summary>
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Disposing)
		{
			if (Disposing) {
				try {
					ReleasePins();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}
	}

#pragma warning restore 1591
}
