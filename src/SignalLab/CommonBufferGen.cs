/*
 * Adds a buffer size setting and a start notification to the generator base, and bridges both to a
 * native object that may not exist yet. While there is no native handle, BufferSize values are
 * parked in a private temporary storage. VCL_PopulateStorage captures the live value into that
 * storage, and VCL_PopulateFromStorage writes it back and rebinds Started once a handle exists.
 * Started handlers are kept as a managed delegate and mirrored to the native OnStart event through
 * a dispatch object. That object is created in _VCL_InitializeDefaults, which must run before any
 * handler is added.
 */
using Vcl;
using System;
using System.ComponentModel;
using Ixvotix.SignalLab.Native;
namespace Ixvotix.SignalLab
{
#pragma warning disable 1591
	[global::System.ComponentModel.Description(@"Abstract base class for all the buffer signal generators.")]
	[global::System.ComponentModel.ToolboxItem(false)]
	public class CommonBufferGen : global::Ixvotix.SignalLab.CommonGen
	{
		/// <summary>
		/// This is the combined delegate of all Started handlers, and it is passed to the dispatch
		/// object whenever it changes.
		/// </summary>
		private global::Ixvotix.SignalLab.StartNotify __m_VCL_OnStart;
		private Native.SLCommonGen._StartNotify_ __m_VCL_OnStartDispatch;
		/// <summary>
		/// Holds pending property values that no native handle holds yet; a null field means
		/// nothing is pending.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<int> BufferSize;
		}

		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// An existing storage object is kept, so values already pending are not overwritten. The
		/// new storage reaches the field only after BufferSize is read, so the getter reads the
		/// native value rather than the empty storage.
		/// </summary>
		public override void VCL_PopulateStorage([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool InvalidateHandle)
		{
			if (__VCL_TMP_Storage__ == null) {
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				if (Get_Own_Handle() != 0) {
					storage.BufferSize.Set(BufferSize);
				}

				__VCL_TMP_Storage__ = storage;
			}

			base.VCL_PopulateStorage(InvalidateHandle);
		}

		/// <summary>
		/// Nothing is applied until a native handle exists; the storage stays pending for a later
		/// call.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if (Get_Own_Handle() != 0) {
				if (__VCL_TMP_Storage__ != null) {
					__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
					// The field is cleared before BufferSize is assigned, so the setter finds no
					// storage and writes the native property instead of parking the value again.
					// For example, 2048 set before a handle existed is parked, then applied here
					// through VCL_SetIntegerProperty.
					__VCL_TMP_Storage__ = null;
					if (storage.BufferSize.IsAssigned()) {
						BufferSize = storage.BufferSize.Get();
					}
				}

				// Hands the current Started delegate to the dispatch object for the native OnStart
				// event of this handle.
				__m_VCL_OnStartDispatch.CheckReff(Get_Own_Handle(), "OnStart", __m_VCL_OnStart);
			}

			base.VCL_PopulateFromStorage();
		}

		/// <summary>
		/// Occurs when the data pumping starts.
		/// </summary>
		[global::System.ComponentModel.Description(@"Occurs when the data pumping starts.")]
		public event global::Ixvotix.SignalLab.StartNotify Started
		{
			add
			{
				__m_VCL_OnStart = (global::Ixvotix.SignalLab.StartNotify)global::System.Delegate.Combine(__m_VCL_OnStart, value);
				// The whole combined delegate, not just the added handler, is passed on with the
				// current handle.
				__m_VCL_OnStartDispatch.AddReff(Get_Own_Handle(), "OnStart", __m_VCL_OnStart);
			}

			remove
			{
				__m_VCL_OnStart = (global::Ixvotix.SignalLab.StartNotify)global::System.Delegate.Remove(__m_VCL_OnStart, value);
				// After the last handler is removed, the delegate passed on is null.
				__m_VCL_OnStartDispatch.RemoveReff(Get_Own_Handle(), "OnStart", __m_VCL_OnStart);
			}
		}

		/// <summary>
		/// Specifies the desired buffer size for the generator.
		/// </summary>
		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.Editor((@"Ixvotix.Design.SignalLabBasic.LocalPropertyEditor, SignalLabBasic.Design"), (@"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"))]
		[global::System.ComponentModel.DefaultValue(1024)]
		[global::System.ComponentModel.DescriptionAttribute(@"Specifies the desired buffer size for the generator.")]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public int BufferSize
		{
			// Lookup order is a pending stored value, then the native property, then 1024, which
			// matches the DefaultValue attribute.
			get
			{
				int result;
				if (__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.BufferSize.IsAssigned()) {
					result = __VCL_TMP_Storage__.BufferSize.Get();
				} else if (Get_Own_Handle() != 0) {
					result = global::Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), (@"BufferSize"));
				} else {
					result = 1024;
				}

				return result;
			}

			// With no handle, the value is always parked in storage. With a handle it still goes
			// to storage while storage is pending, and the next VCL_PopulateFromStorage applies
			// it. Only when nothing is pending does the value reach the native property.
			set
			{
				if (Get_Own_Handle() == 0) {
					if (__VCL_TMP_Storage__ == null) {
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					}
				}

				if (__VCL_TMP_Storage__ != null) {
					__VCL_TMP_Storage__.BufferSize.Set(value);
				} else {
					global::Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), (@"BufferSize"), value);
				}
			}
		}

		/// <summary>
		/// Drops any pending BufferSize value without applying it to the native object.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if (__VCL_TMP_Storage__ != null) {
				__VCL_TMP_Storage__ = null;
			}

			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// The dispatch object is created here, before the base defaults run; the Started
		/// accessors, VCL_PopulateFromStorage and ReleaseNativeReferences all use it. Opened is not
		/// read, and the base always receives true.
		/// </summary>
		protected void _VCL_InitializeDefaults([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened)
		{
			__m_VCL_OnStartDispatch = new global::Ixvotix.SignalLab.Native.SLCommonGen._StartNotify_(this);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// root != null is passed to the defaults step in place of FormInitSection, with m_InUpdate
		/// raised around it. On a throw the completion flag stays false and the finally block
		/// disposes the object.
		/// </summary>
		public CommonBufferGen(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened) : base(root, FormInitSection, false)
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

		public CommonBufferGen(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection) : base(root, FormInitSection, false)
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

		public CommonBufferGen([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection) : base(FormInitSection)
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

		public CommonBufferGen(global::System.ComponentModel.IContainer container) : base(container)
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

		public CommonBufferGen(global::System.ComponentModel.IComponent root) : base(root)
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
		/// The argument is not read; 100 goes to the base constructor.
		/// </summary>
		public CommonBufferGen(int unused) : base(100)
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

		public CommonBufferGen() : base(100)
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
		/// Skipped when m_IsDisposed is true. Otherwise it asks the dispatch object to clear the
		/// OnStart binding for this handle.
		/// </summary>
		private void ReleaseNativeReferences()
		{
			if (m_IsDisposed) {
				return ;
			}

			__m_VCL_OnStartDispatch.ClearReff(Get_Own_Handle(), (@"OnStart"));
		}

		/// <summary>
		/// The try/finally lets base disposal run even if clearing the OnStart binding throws. With
		/// Disposing false, only the base runs.
		/// </summary>
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Disposing)
		{
			if (Disposing) {
				try {
					ReleaseNativeReferences();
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
