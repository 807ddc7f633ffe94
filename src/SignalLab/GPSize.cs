/*
 * Exposes a width and height pair as a designer-editable property backed either by a local buffer
 * or by a native object identified by an integer handle. Reading Width or Height consults the
 * buffer, then the native TLPGPSize getters when the handle is nonzero, and returns 0 when neither
 * exists. VCL_PopulateStorage moves native values into a buffer and VCL_PopulateFromStorage pushes
 * assigned buffered values back to the native object before discarding the buffer. The
 * constructors buffer when their container buffers and optionally copy from another GPSize.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab
{
	[Description("GDI+ X,Y size class." )]
	[ToolboxItem( false )]
	public class GPSize : Vcl.VclProperty
	{
		/// <summary>
		/// Holds Width and Height until they can reach a native object; a slot that was never
		/// assigned is skipped on write-back and on copy.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<float>		Width;
			public Vcl.VclTmpStorage<float>		Height;
		}

		/// <summary>
		/// Null while values go directly through the handle; any non-null value redirects every
		/// read and write here.
		/// </summary>
		private	__T_VCL_TMP_STORAGE__   __VCL_TMP_Storage__;

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Get_Has_Storage()
		{
			// Reports true exactly while this buffer exists, which is what the constructors check
			// on their container.
			return ( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage( [MarshalAs(UnmanagedType.U1)] bool	InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__  storage = new __T_VCL_TMP_STORAGE__();

				// A zero handle leaves the buffer as created, because there are no native values
				// to snapshot.
				if( Get_Own_Handle() != 0 )
				{
					storage.Width.Set(Width);
					storage.Height.Set(Height);
				}

				__VCL_TMP_Storage__ = storage;
			}

			base.VCL_PopulateStorage(InvalidateHandle);
		}

		public override void VCL_PopulateFromStorage()
		{
			// Write-back happens only when a handle exists and a buffer is present; otherwise the
			// buffer, if any, stays.
			if( (Get_Own_Handle() != 0) && (__VCL_TMP_Storage__ != null) )
			{
				__T_VCL_TMP_STORAGE__  storage = __VCL_TMP_Storage__;
				// Clearing the field first makes the Width and Height setters below bypass the
				// buffer and call the native setters; if it were cleared afterwards the values
				// would just be written back into the buffer.
				__VCL_TMP_Storage__ = null;

				if( storage.Width.IsAssigned() )
					Width = storage.Width.Get();

				if( storage.Height.IsAssigned() )
					Height = storage.Height.Get();
			}

			base.VCL_PopulateFromStorage();
		}
		
		
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Specifies the width of the size." )]
		public float Width
		{
			get
			{
				float result;
				// Priority is buffer, then native object, then 0; for example, a size built with
				// handle 0 and never buffered reports Width 0.
				if( __VCL_TMP_Storage__ != null )
					result = __VCL_TMP_Storage__.Width.Get();
				else if( Get_Own_Handle() != 0 )
					result = Native.TLPGPSize.GetWidth(Get_Own_Handle());
				else
					result = 0;

				return result;
			}

			set
			{
				// Writing with neither handle nor buffer creates a buffer to hold the value; with
				// a handle and no buffer the native setter receives it directly.
				if( (Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Width.Set(value);
				}

				else
					Native.TLPGPSize.SetWidth(Get_Own_Handle(), value);
			}
		}

		[Description("Specifies the height of the size." )]
		[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public float Height
		{
			get
			{
				float result;
				if( __VCL_TMP_Storage__ != null )
					result = __VCL_TMP_Storage__.Height.Get();
				else if( Get_Own_Handle() != 0 )
					result = Native.TLPGPSize.GetHeight(Get_Own_Handle());
				else
					result = 0;

				return result;
			}

			set
			{
				// Mirrors the Width setter: buffer first, native object otherwise.
				if( (Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Height.Set(value);
				}

				else
					Native.TLPGPSize.SetHeight(Get_Own_Handle(), value);
			}
		}

		/// <summary>
		/// Drops the buffer and anything in it; nothing is sent to the native object.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}

			base.VCL_DestroyIntStorge();
		}

		public GPSize(int handle) : base(handle) {
		}

		/// <summary>
		/// After buffering to match the container, copies from other: assigned buffered slots only
		/// if other buffers; nothing if other has no buffer and handle 0; otherwise Width and
		/// Height read through other's getters from its native object. Values pass through this
		/// instance's setters, so they follow its own buffer-or-handle rule. An exception leaves
		/// the flag false and the finally block disposes the base.
		/// </summary>
		public GPSize(Vcl.IVclContainer container, int handle, GPSize other) : base(container, handle, other)
		{
			bool __temp_ConstructOK = false;

			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					__temp_ConstructOK = true;
					return;
				}

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Width.IsAssigned() )
						Width = other.__VCL_TMP_Storage__.Width.Get();

					if( other.__VCL_TMP_Storage__.Height.IsAssigned() )
						Height = other.__VCL_TMP_Storage__.Height.Get();

					__temp_ConstructOK = true;
					return;
				}
				
				if( !other.Get_Has_Storage() && (other.Get_Own_Handle() == 0) )
				{
					__temp_ConstructOK = true;
					return;
				}

				Width = other.Width;

				Height = other.Height;

				__temp_ConstructOK = true;
			}
			finally {
				if( ! __temp_ConstructOK )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Creates a buffer only when the container has one; early returns still set the flag so
		/// the finally block leaves the object alive.
		/// </summary>
		public GPSize(Vcl.IVclContainer container, int handle) : base(container, handle)
		{
			bool __temp_ConstructOK = false;

			try
			{
				if( ! container.Get_Has_Storage() )
				{
					__temp_ConstructOK = true;
					return;
				}

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__temp_ConstructOK = true;
			}
			finally {
				if( ! __temp_ConstructOK )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Applies the same copy rules as the handle-based copy constructor, with the base found by
		/// property name.
		/// </summary>
		public GPSize(Vcl.IVclContainer container, string property_name, GPSize other) : base(container, property_name, other)
		{
			bool __temp_ConstructOK = false;

			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					__temp_ConstructOK = true;
					return;
				}

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Width.IsAssigned() )
						Width = other.__VCL_TMP_Storage__.Width.Get();

					if( other.__VCL_TMP_Storage__.Height.IsAssigned() )
						Height = other.__VCL_TMP_Storage__.Height.Get();

					__temp_ConstructOK = true;
					return;
				}
				
				if( !other.Get_Has_Storage() && (other.Get_Own_Handle() == 0) )
				{
					__temp_ConstructOK = true;
					return;
				}

				Width = other.Width;

				Height = other.Height;

				__temp_ConstructOK = true;
			}
			finally {
				if( ! __temp_ConstructOK )
					base.Dispose( true );
			}
		}

		public GPSize(Vcl.IVclContainer container, string property_name) : base(container, property_name)
		{
			bool __temp_ConstructOK = false;

			try
			{
				if( ! container.Get_Has_Storage() )
				{
					__temp_ConstructOK = true;
					return;
				}

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__temp_ConstructOK = true;
			}
			finally {
				if( ! __temp_ConstructOK )
					base.Dispose( true );
			}
		}

		public GPSize(Vcl.IVclContainer container) : base(container)
		{
			bool __temp_ConstructOK = false;

			try
			{
				if( ! container.Get_Has_Storage() )
				{
					__temp_ConstructOK = true;
					return;
				}

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__temp_ConstructOK = true;
			}
			finally {
				if( ! __temp_ConstructOK )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// The parameterless form has no handle, so it always buffers.
		/// </summary>
		public GPSize() {
			bool	__temp_ConstructOK = false;
			
			try
			{
				
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				
				__temp_ConstructOK = true;
			}
			finally {
				if( ! __temp_ConstructOK )
					base.Dispose( true );
			}
		}

		private void DisposeMembers()
		{
			if( m_IsDisposed )
				return;
		}

		/// <summary>
		/// When disposing, DisposeMembers runs inside try so base.Dispose(true) still runs if it
		/// throws; with disposing false only base.Dispose(false) is called.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if( disposing )
			{
				try
				{
					DisposeMembers();
				}
				finally
				{
					base.Dispose( true );
				}
			}

			else
				base.Dispose( false );
		}
	}
}
