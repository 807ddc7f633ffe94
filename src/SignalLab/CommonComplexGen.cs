/*
 * Wraps a native generator as a component that exposes a single OpenWire source pin.
 * _VCL_InitializeDefaults creates and registers the pin before deferring to CommonBufferGen, and
 * the register and unregister hooks handle the pin before the base class. Pump goes straight to
 * TSLCommonComplexGen with the component's own handle. Dispose deletes the pin from OpenWire and
 * disposes it before base disposal, which runs even if that release fails.
 */
using Vcl;
using System;
using System.ComponentModel;
using Ixvotix.SignalLab.Native;
namespace Ixvotix.SignalLab
{
#pragma warning disable 1591
	[global::System.ComponentModel.Description(@"Base abstract class for Complex signal generators.")]
	[global::System.ComponentModel.ToolboxItem(false)]
	public class CommonComplexGen : global::Ixvotix.SignalLab.CommonBufferGen
	{
		/// <summary>
		/// This wrapper is replaced, never changed in place, whenever OutputPin is assigned.
		/// </summary>
		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		/// <summary>
		/// The Complex output pin of the generator.
		/// </summary>
		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.Category(@"OpenWire")]
		[global::System.ComponentModel.Description(@"The Complex output pin of the generator.")]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}

			// The assigned value is wrapped in a fresh SourcePin named OutputPin and registered
			// right away; reading the property afterwards yields the wrapper.
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, (@"OutputPin"), value);
				OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			}
		}

		/// <summary>
		/// Nothing is done in managed code; the native TSLCommonComplexGen.Pump receives the own
		/// handle.
		/// </summary>
		public override void Pump()
		{
			global::Ixvotix.SignalLab.Native.TSLCommonComplexGen.Pump(Get_Own_Handle());
		}

		/// <summary>
		/// This pin goes to OpenWire before any pins the base class registers; unregistering below
		/// removes it first as well.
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
		/// The pin exists and is registered before the base defaults run. Opened is ignored, and
		/// the base call always gets true.
		/// </summary>
		protected void _VCL_InitializeDefaults([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened)
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, (@"OutputPin"));
			OpenWire.Proxy.Pin.OWPinRegister(OutputPin);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// The defaults step is told whether root is non-null rather than the FormInitSection
		/// value, with m_InUpdate raised around it. If it throws, the flag stays false and the
		/// finally block disposes the object.
		/// </summary>
		public CommonComplexGen(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened) : base(root, FormInitSection, false)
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

		public CommonComplexGen(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection) : base(root, FormInitSection, false)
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
		/// No root is given, so FormInitSection itself goes to the defaults step and m_InUpdate is
		/// not touched.
		/// </summary>
		public CommonComplexGen([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection) : base(FormInitSection)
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

		public CommonComplexGen(global::System.ComponentModel.IContainer container) : base(container)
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

		public CommonComplexGen(global::System.ComponentModel.IComponent root) : base(root)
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
		/// The argument is not read; 100 is passed to the base constructor.
		/// </summary>
		public CommonComplexGen(int unused) : base(100)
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

		public CommonComplexGen() : base(100)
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
		/// Returns at once when m_IsDisposed is true. Otherwise the pin is removed from OpenWire
		/// before it is disposed, and disposal happens only if the wrapper implements IDisposable.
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
		/// When Disposing is true, the pin is released inside try so the finally block still
		/// reaches base disposal on a throw. When it is false, the pin is skipped and only the base
		/// runs.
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
