/*
 * Wraps a native generator as a component with one OpenWire output pin. Construction builds and
 * registers the pin inside _VCL_InitializeDefaults before handing on to CommonBufferGen. Pump
 * forwards to TSLCommonBlockGen through the component's own handle, and the register and
 * unregister hooks add or remove the pin ahead of the base class. On disposal the pin is deleted
 * from OpenWire and disposed before the base class releases its own resources.
 */
using Vcl;
using System;
using System.ComponentModel;
using Ixvotix.SignalLab.Native;
namespace Ixvotix.SignalLab
{
#pragma warning disable 1591
	[global::System.ComponentModel.Description(@"Base abstract class for Binary(Raw) signal generators.")]
	[global::System.ComponentModel.ToolboxItem(false)]
	public class CommonBlockGen : global::Ixvotix.SignalLab.CommonBufferGen
	{
		/// <summary>
		/// This holds the current pin wrapper; the OutputPin setter replaces it wholesale rather
		/// than changing it.
		/// </summary>
		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		/// <summary>
		/// The output pin of the component.
		/// </summary>
		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.Category(@"OpenWire")]
		[global::System.ComponentModel.Description(@"The output pin of the component.")]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}

			// A new SourcePin is built around the assigned value and registered at once, so the
			// getter returns that wrapper, not the object passed in.
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, (@"OutputPin"), value);
				OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			}
		}

		/// <summary>
		/// The work is done entirely by the native TSLCommonBlockGen.Pump, keyed by
		/// Get_Own_Handle().
		/// </summary>
		public override void Pump()
		{
			global::Ixvotix.SignalLab.Native.TSLCommonBlockGen.Pump(Get_Own_Handle());
		}

		/// <summary>
		/// The pin is registered before the base class registers its own pins; the unregister hook
		/// below removes it in the same order.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			base._VCL_RegisterPins();
		}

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
		/// The pin is created and registered before the base defaults run, so OutputPin is already
		/// set when the base step executes. The Opened argument is not read, and the base call
		/// always receives true.
		/// </summary>
		protected void _VCL_InitializeDefaults([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened)
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, (@"OutputPin"));
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// root != null stands in for FormInitSection when the defaults step runs, and m_InUpdate
		/// is raised around it. A throw leaves the completion flag false, so the finally block
		/// disposes the object.
		/// </summary>
		public CommonBlockGen(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened) : base(root, FormInitSection, false)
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

		/// <summary>
		/// This matches the three-argument form except that the defaults step gets false for
		/// Opened, which it does not read anyway.
		/// </summary>
		public CommonBlockGen(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection) : base(root, FormInitSection, false)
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

		public CommonBlockGen([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection) : base(FormInitSection)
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

		public CommonBlockGen(global::System.ComponentModel.IContainer container) : base(container)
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

		public CommonBlockGen(global::System.ComponentModel.IComponent root) : base(root)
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
		public CommonBlockGen(int unused) : base(100)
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

		public CommonBlockGen() : base(100)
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
		/// Does nothing when m_IsDisposed is true. Otherwise the pin is first deleted from
		/// OpenWire, then disposed if the wrapper implements IDisposable.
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
		/// With Disposing true the pin is released first, and the finally block ensures base
		/// disposal still runs if that throws. With Disposing false the pin is left alone and only
		/// the base runs.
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
