/*
 * Exposes a two-float point, X and Y, as a designer-editable property whose values live either in
 * a local buffer or on a native object reached through an integer handle. Each accessor reads the
 * buffer first, falls back to the native TLPGPPoint calls when the handle is nonzero, and
 * otherwise yields 0. VCL_PopulateStorage fills a buffer from the native object and
 * VCL_PopulateFromStorage writes the assigned buffered values back and drops the buffer.
 * Constructors decide whether to buffer by asking the container, and can copy values from another
 * instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab
{
	[ToolboxItem( false )]
	[Description("GDI+ point coordinates class." )]
	public class GPPoint : Vcl.VclProperty
	{
		/// <summary>
		/// Per-coordinate buffer; each slot tracks whether it was assigned, so write-back and
		/// copying touch only coordinates that were actually set.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<float>		X;
			public Vcl.VclTmpStorage<float>		Y;
		}

		/// <summary>
		/// Non-null means X and Y are kept here rather than on the native object; null means they
		/// go through the handle, or read as 0 when there is no handle.
		/// </summary>
		private	__T_VCL_TMP_STORAGE__   __VCL_TMP_Storage__;

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage( [MarshalAs(UnmanagedType.U1)] bool	InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__  storage = new __T_VCL_TMP_STORAGE__();

				// Without a handle there is nothing native to read, so the new buffer is kept as
				// created.
				if( Get_Own_Handle() != 0 )
				{
					storage.X.Set(X);
					storage.Y.Set(Y);
				}

				__VCL_TMP_Storage__ = storage;
			}

			// The base call runs whether or not a buffer already existed.
			base.VCL_PopulateStorage(InvalidateHandle);
		}

		public override void VCL_PopulateFromStorage()
		{
			// Needs both a handle to write to and a buffer to read from; otherwise any buffer is
			// left in place.
			if( (Get_Own_Handle() != 0) && (__VCL_TMP_Storage__ != null) )
			{
				__T_VCL_TMP_STORAGE__  storage = __VCL_TMP_Storage__;
				// The buffer is detached before the assignments so the X and Y setters find no
				// buffer and write through to the native object instead of back into the buffer.
				__VCL_TMP_Storage__ = null;

				if( storage.X.IsAssigned() )
					X = storage.X.Get();

				if( storage.Y.IsAssigned() )
					Y = storage.Y.Get();
			}

			base.VCL_PopulateFromStorage();
		}
		
		
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Specifies the X coordinate if the point." )]
		[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public float X
		{
			get
			{
				float result;
				// The buffer wins over the handle; for example, with handle 0 and no buffer the
				// getter returns 0.
				if( __VCL_TMP_Storage__ != null )
					result = __VCL_TMP_Storage__.X.Get();
				else if( Get_Own_Handle() != 0 )
					result = Native.TLPGPPoint.GetX(Get_Own_Handle());
				else
					result = 0;

				return result;
			}

			set
			{
				// A write with no handle and no buffer creates the buffer so the value is kept;
				// with a handle and no buffer it goes straight to the native object.
				if( (Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.X.Set(value);
				}

				else
					Native.TLPGPPoint.SetX(Get_Own_Handle(), value);
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Specifies the Y coordinate if the point." )]
		[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public float Y
		{
			get
			{
				float result;
				if( __VCL_TMP_Storage__ != null )
					result = __VCL_TMP_Storage__.Y.Get();
				else if( Get_Own_Handle() != 0 )
					result = Native.TLPGPPoint.GetY(Get_Own_Handle());
				else
					result = 0;

				return result;
			}

			set
			{
				if( (Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Y.Set(value);
				}

				else
					Native.TLPGPPoint.SetY(Get_Own_Handle(), value);
			}
		}

		/// <summary>
		/// Discards buffered values without writing them to the native object, unlike
		/// VCL_PopulateFromStorage.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}

			base.VCL_DestroyIntStorge();
		}
		
		public GPPoint( int handle ) : base( handle ) { }

		/// <summary>
		/// Buffers when the container does, then copies from other in one of three ways: only the
		/// assigned slots of other's buffer; nothing when other has neither buffer nor handle;
		/// otherwise both values through other's getters, which read its native object. The
		/// assignments use this instance's setters, so they land in the new buffer or on the native
		/// object. If anything throws, the flag stays false and the finally block disposes the
		/// base.
		/// </summary>
		public GPPoint(Vcl.IVclContainer container, int handle, GPPoint other) : base(container, handle, other)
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
					if( other.__VCL_TMP_Storage__.X.IsAssigned() )
						X = other.__VCL_TMP_Storage__.X.Get();

					if( other.__VCL_TMP_Storage__.Y.IsAssigned() )
						Y = other.__VCL_TMP_Storage__.Y.Get();

					__temp_ConstructOK = true;
					return;
				}
				
				if( !other.Get_Has_Storage() && (other.Get_Own_Handle() == 0) )
				{
					__temp_ConstructOK = true;
					return;
				}

				X = other.X;

				Y = other.Y;

				__temp_ConstructOK = true;
			}
			finally {
				if( ! __temp_ConstructOK )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Buffers only when the container reports a buffer; otherwise the accessors use the
		/// handle.
		/// </summary>
		public GPPoint(Vcl.IVclContainer container, int handle) : base(container, handle)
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
		/// Same copy rules as the handle-based copy constructor, with the base located by property
		/// name.
		/// </summary>
		public GPPoint(Vcl.IVclContainer container, string property_name, GPPoint other) : base(container, property_name, other)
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
					if( other.__VCL_TMP_Storage__.X.IsAssigned() )
						X = other.__VCL_TMP_Storage__.X.Get();

					if( other.__VCL_TMP_Storage__.Y.IsAssigned() )
						Y = other.__VCL_TMP_Storage__.Y.Get();

					__temp_ConstructOK = true;
					return;
				}
				
				if( !other.Get_Has_Storage() && (other.Get_Own_Handle() == 0) )
				{
					__temp_ConstructOK = true;
					return;
				}

				X = other.X;

				Y = other.Y;

				__temp_ConstructOK = true;
			}
			finally {
				if( ! __temp_ConstructOK )
					base.Dispose( true );
			}
		}

		public GPPoint(Vcl.IVclContainer container, string property_name) : base(container, property_name)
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

		public GPPoint(Vcl.IVclContainer container) : base(container)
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
		/// With no container or handle, values always start out buffered.
		/// </summary>
		public GPPoint() {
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
		/// base.Dispose(true) sits in finally so base cleanup runs even if DisposeMembers throws;
		/// the false path skips DisposeMembers.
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
