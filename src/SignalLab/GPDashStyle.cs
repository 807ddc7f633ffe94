/*
 * Exposes a GDI+ pen's dash style and offset as designer-editable properties, kept either in a
 * temporary storage object or in a native object reached through a handle. Each getter and setter
 * uses the storage object when one exists, otherwise the native object by property name when a
 * handle is owned, and otherwise falls back to defaults. VCL_PopulateStorage snapshots native
 * values into storage, and VCL_PopulateFromStorage writes assigned values back and drops the
 * storage, so the two bracket a period without a usable handle. Every constructor creates a
 * GPCustomDash child, which is disposed along with this object.
 */
namespace Ixvotix.SignalLab
{
	[System.ComponentModel.ToolboxItem( false )]
	[System.ComponentModel.Description( "GDI+ pen dash style properties class." )]
	public class GPDashStyle : Vcl.VclProperty
	{
		/// <summary>
		/// Reports whether values are currently held locally; the copying constructors ask the
		/// source instance this to decide whether to read its live properties.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Holds pending values; the slots are checked with IsAssigned, so only values that were
		/// set are pushed back to the native object.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<System.Drawing.Drawing2D.DashStyle> Style;
			public Vcl.VclTmpStorage<float> Offset;
			public __T_VCL_TMP_STORAGE__() {}
		}
		private GPDashStyle.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		/// <summary>
		/// The snapshot is filled before the field is assigned, so the Style and Offset getters
		/// still read the native object rather than the new, empty storage. Without an owned handle
		/// the storage is created empty, and an existing storage is kept unchanged.
		/// </summary>
		public override void VCL_PopulateStorage( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				GPDashStyle.__T_VCL_TMP_STORAGE__ storage = new GPDashStyle.__T_VCL_TMP_STORAGE__();
				if( ( Get_Own_Handle() != 0 ) )
				{
					storage.Style.Set( Style );
					storage.Offset.Set( Offset );
				}
				__VCL_TMP_Storage__ = storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		/// <summary>
		/// Restores only when a handle is owned; otherwise the storage stays in place for a later
		/// call.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				GPDashStyle.__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				// Clearing the field before assigning makes the setters below write straight to
				// the native object; left set, they would write back into the same storage.
				__VCL_TMP_Storage__ = null;
				if( storage.Style.IsAssigned() )
					Style = storage.Style.Get();
				if( storage.Offset.IsAssigned() )
					Offset = storage.Offset.Get();
			}
			base.VCL_PopulateFromStorage();
		}

		GPCustomDash __m_VCL_CustomDash;
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[System.ComponentModel.Description( "Specifies the desired custom dash." )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public GPCustomDash CustomDash
		{
			get
			{
				return __m_VCL_CustomDash;
			}
			// The field never holds value itself: the current child is removed and a new
			// GPCustomDash is built from value under the name "CustomDash".
			set
			{
				Remove_VCL_Child( __m_VCL_CustomDash );
				__m_VCL_CustomDash = new GPCustomDash( this, "CustomDash", value );
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[System.ComponentModel.DefaultValue( System.Drawing.Drawing2D.DashStyle.Solid )]
		[System.ComponentModel.Description( "Specifies the style of the dash." )]
		[System.ComponentModel.Browsable( true )]
		public System.Drawing.Drawing2D.DashStyle Style
		{
			get
			{
				System.Drawing.Drawing2D.DashStyle result;
				// Storage takes priority over the handle, so with both present the pending value
				// is returned, not the native one. With neither, the result is Solid, matching the
				// DefaultValue attribute.
				if( __VCL_TMP_Storage__ != null )
					result = __VCL_TMP_Storage__.Style.Get();

				else if( Get_Own_Handle() != 0 )
					result = (System.Drawing.Drawing2D.DashStyle)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Style" );

				else
					result = System.Drawing.Drawing2D.DashStyle.Solid;

				return result;
			}
			set
			{
				// With no handle and no storage, storage is created on demand, so a value set on a
				// detached instance is kept instead of being sent to a zero handle.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new GPDashStyle.__T_VCL_TMP_STORAGE__();
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Style.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Style", (int)value );
			}
		}

		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[System.ComponentModel.Description( "Specifies the offset of the dash." )]
		public float Offset
		{
			get
			{
				float result;
				// Same lookup order as Style; with neither storage nor a handle the result is 0.
				if( __VCL_TMP_Storage__ != null )
					result = __VCL_TMP_Storage__.Offset.Get();

				else if( Get_Own_Handle() != 0 )
					result = Vcl.Native.Access.VCL_GetFloatProperty( Get_VCL_Handle(), "Offset" );

				else
					result = 0.000000f;

				return result;
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new GPDashStyle.__T_VCL_TMP_STORAGE__();
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Offset.Set( value );
				else
					Vcl.Native.Access.VCL_SetFloatProperty( Get_VCL_Handle(), "Offset", value );
			}
		}

		/// <summary>
		/// Discards pending values without writing them back, then passes the call on to the
		/// CustomDash child and the base.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}

			__m_VCL_CustomDash.VCL_DestroyIntStorge();
	    	base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Unlike the container constructors, this one creates no storage.
		/// </summary>
		public GPDashStyle( int handle ) : base( handle )
		{
			// The flag lets the finally block dispose the base when building the child throws;
			// every normal exit, including early returns, sets it first.
			bool constructed = false;
			try
			{
				__m_VCL_CustomDash = new GPCustomDash( this, "CustomDash" );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}

		public GPDashStyle( Vcl.IVclContainer container, int handle, GPDashStyle other ) : base( container, handle, other )
		{
			bool constructed = false;
			try
			{
				// Storage is created when the container holds storage, so the values copied below
				// land in storage rather than in the native object.
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new GPDashStyle.__T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					__m_VCL_CustomDash = new GPCustomDash( this, "CustomDash" );
					constructed = true;
					return;
				}
				__m_VCL_CustomDash = new GPCustomDash( this, "CustomDash", other.CustomDash );
				// With storage on the source, only its assigned slots are copied. With neither
				// storage nor an owned handle on the source, there is nothing to read and the
				// defaults stay. Otherwise the source's current values are read through its
				// getters.
				if( other.__VCL_TMP_Storage__ != null )
				{
				if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
					Style = other.__VCL_TMP_Storage__.Style.Get();
				if( other.__VCL_TMP_Storage__.Offset.IsAssigned() )
					Offset = other.__VCL_TMP_Storage__.Offset.Get();
					constructed = true;
					return;
				}
				else if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				{
					
					constructed = true;
					return;
				}
				Style = other.Style;
				Offset = other.Offset;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}

		public GPDashStyle( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new GPDashStyle.__T_VCL_TMP_STORAGE__();

				__m_VCL_CustomDash = new GPCustomDash( this, "CustomDash" );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Follows the same copy rules as the handle-based copy constructor, but the target is
		/// located by property name.
		/// </summary>
		public GPDashStyle( Vcl.IVclContainer container, string property_name, GPDashStyle other ) : base( container, property_name, other )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new GPDashStyle.__T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					__m_VCL_CustomDash = new GPCustomDash( this, "CustomDash" );
					constructed = true;
					return;
				}
				__m_VCL_CustomDash = new GPCustomDash( this, "CustomDash", other.CustomDash );
				if( other.__VCL_TMP_Storage__ != null )
				{
				if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
					Style = other.__VCL_TMP_Storage__.Style.Get();
				if( other.__VCL_TMP_Storage__.Offset.IsAssigned() )
					Offset = other.__VCL_TMP_Storage__.Offset.Get();
					constructed = true;
					return;
				}
				else if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				{
					
					constructed = true;
					return;
				}
				Style = other.Style;
				Offset = other.Offset;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}

		public GPDashStyle( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new GPDashStyle.__T_VCL_TMP_STORAGE__();

				__m_VCL_CustomDash = new GPCustomDash( this, "CustomDash" );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}

		public GPDashStyle( Vcl.IVclContainer container ) : base( container )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new GPDashStyle.__T_VCL_TMP_STORAGE__();

				__m_VCL_CustomDash = new GPCustomDash( this, "CustomDash" );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// A parameterless instance always starts with storage, so values set before a handle
		/// exists are held locally.
		/// </summary>
		public GPDashStyle() : base()
		{
			bool constructed = false;
			try
			{
				__VCL_TMP_Storage__ = new GPDashStyle.__T_VCL_TMP_STORAGE__();

				__m_VCL_CustomDash = new GPCustomDash( this, "CustomDash" );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// The m_IsDisposed guard skips disposing the child when this object is already disposed.
		/// </summary>
		private void DisposeMembers()
		{
			if( m_IsDisposed )
				return;

			if( __m_VCL_CustomDash != null )
				__m_VCL_CustomDash.Dispose();
		}

		protected override void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			// Base disposal sits in the finally block, so it still runs if disposing the child
			// throws.
			if( disposing )
				try
				{
					DisposeMembers();
				}
				finally
				{
					base.Dispose( true );
				}
			else
				base.Dispose( false );
		}
	}
}
