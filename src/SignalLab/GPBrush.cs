/*
 * Exposes the settings of a GDI+ brush as designer-editable properties. The values live either on
 * a native VCL handle or, while values are being buffered, in a temporary storage object. Each
 * scalar getter tries the storage first, then the native property read through Access by name,
 * then a fixed default. Each setter creates storage when there is neither handle nor storage, and
 * otherwise writes to storage first or to the handle. VCL_PopulateStorage copies handle values
 * into storage, and VCL_PopulateFromStorage writes the assigned ones back once a handle is owned.
 * Each constructor creates four child property objects, copied from a source brush when one is
 * given, and Dispose releases them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Ixvotix.Design.SignalLabBasic;
using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	[ToolboxItem(false)]
	[Description("GDI+ brush properties class.")]
	public class GPBrush : VclProperty
	{
		/// <summary>
		/// Holds pending values for the four scalar properties. Each slot records whether it was
		/// assigned, so writing back and copying skip unset slots.
		/// </summary>
		new class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<System.Drawing.Drawing2D.PenType> BrushType;
			public VclTmpStorage<System.Drawing.Color> Color;
			public VclTmpStorage<System.Drawing.Drawing2D.WrapMode> WrapMode;
			public VclTmpStorage<Ixvotix.SignalLab.GPLinerGradientBrushMode> LinearGradientMode;
		};
		/// <summary>
		/// Null means values live on the native handle. Non-null means getters and setters use this
		/// object instead, even when a handle exists.
		/// </summary>
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		/// <summary>
		/// Reports only this brush's own temporary storage, not that of its child objects.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				// Values are copied from the handle only when one is owned; without one the new
				// storage starts with every slot unassigned.
				if( Get_Own_Handle() != 0 )
				{
					storage.BrushType.Set( this.BrushType );
					storage.Color.Set( this.Color );
					storage.WrapMode.Set( this.WrapMode );
					storage.LinearGradientMode.Set( this.LinearGradientMode );
				}

				// Storage is attached only after the copy, so the getters above read from the
				// handle rather than from the still-empty storage.
				__VCL_TMP_Storage__ = storage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		//---------------------------------------------------------------------------
		public override void VCL_PopulateFromStorage()
		{
			// With no owned handle there is nowhere to write, so the storage is kept for a later
			// call.
			if( Get_Own_Handle() != 0 )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
					// The field is cleared before writing back so the setters take their handle
					// branch instead of writing into storage again.
					__VCL_TMP_Storage__ = null;

					if( storage.BrushType.IsAssigned() )
						this.BrushType = storage.BrushType.Get();

					if( storage.Color.IsAssigned() )
						this.Color = storage.Color.Get();

					if( storage.WrapMode.IsAssigned() )
						this.WrapMode = storage.WrapMode.Get();

					if( storage.LinearGradientMode.IsAssigned() )
						this.LinearGradientMode = storage.LinearGradientMode.Get();
				}
			}

			base.VCL_PopulateFromStorage();
		}
		//---------------------------------------------------------------------------
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Specifies the texture of the brush.")]
		[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
		public GPImage Texture
		{
			get
			{ return __m_VCL_Texture; }
			set
			{
				// The previous child is detached from this container, then a new GPImage bound to
				// the same property name is built from the assigned value. The getter therefore
				// returns a new object, not the one passed in.
				Remove_VCL_Child( __m_VCL_Texture );
				__m_VCL_Texture = new GPImage( this, "Texture", value );
			}
		}
		GPImage __m_VCL_Texture = null;
		//---------------------------------------------------------------------------
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description("Specifies the gradient of the brush.")]
		[Editor( typeof(LocalPropertyEditor), typeof(UITypeEditor) )]
		public GPGradient Gradient
		{
			get
			{ return __m_VCL_Gradient; }
			set
			{
				// Same replace pattern as Texture: detach the old child, then wrap the assigned
				// value in a new one.
				Remove_VCL_Child( __m_VCL_Gradient );
				__m_VCL_Gradient = new GPGradient( this, "Gradient", value );
			}
		}
		GPGradient __m_VCL_Gradient = null;
		//---------------------------------------------------------------------------
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description("Specifies the hatch of the brush.")]
		[Editor( typeof(LocalPropertyEditor), typeof(UITypeEditor) )]
		public GPHatch Hatch
		{
			get
			{ return __m_VCL_Hatch; }
			set
			{
				Remove_VCL_Child( __m_VCL_Hatch );
				__m_VCL_Hatch = new GPHatch( this, "Hatch", value );
			}
		}
		GPHatch __m_VCL_Hatch = null;
		//---------------------------------------------------------------------------
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description("Specifies the interpolation colors of the brush.")]
		[Editor( typeof(LocalPropertyEditor), typeof(UITypeEditor) )]
		public GPInterpolationColors InterpolationColors
		{
			get
			{ return __m_VCL_InterpolationColors; }
			set
			{
				Remove_VCL_Child( __m_VCL_InterpolationColors );
				__m_VCL_InterpolationColors = new GPInterpolationColors( this, "InterpolationColors", value );
			}
		}
		GPInterpolationColors __m_VCL_InterpolationColors = null;
		//---------------------------------------------------------------------------
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( System.Drawing.Drawing2D.PenType.SolidColor )]
		[Description("Specifies the brush type of the brush.")]
		[Editor( typeof(LocalPropertyEditor), typeof(UITypeEditor) )]
		public System.Drawing.Drawing2D.PenType BrushType
		{
			get 
			{ 
				// Whenever storage exists, its slot decides the result; the handle and the
				// SolidColor default are used only when there is no storage.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.BrushType.Get();

				if( Get_Own_Handle() != 0 )
				{
					// The integer native property is cast straight to PenType, so the enum
					// numbering and the native numbering have to agree.
					return ( System.Drawing.Drawing2D.PenType ) Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "BrushType" );
				}

				return System.Drawing.Drawing2D.PenType.SolidColor;
			}
			set
			{
				// With neither handle nor storage, storage is created so the value is kept. If a
				// handle exists but storage is also present, the value still goes to storage and
				// reaches the handle only through VCL_PopulateFromStorage.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.BrushType.Set( value );

				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "BrushType", (int) value );
			}
		}
		//---------------------------------------------------------------------------
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( typeof(VclAlphaColorEditor), typeof(UITypeEditor) )]
		[Description("Specifies the color of the brush.")]
		public System.Drawing.Color Color
		{
			get 
			{
				// Storage counts here only when its Color slot is assigned; otherwise the handle
				// or the default is used.
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Color.IsAssigned() )
					return __VCL_TMP_Storage__.Color.Get();

				if( Get_Own_Handle() != 0 )
				{
					return Access.GetFromAlphaColorVCL( Access.VCL_GetCardinalProperty( Get_VCL_Handle(), "Color" ) );
				}

				// The three-argument FromArgb gives alpha 255, so the default is opaque black.
				return System.Drawing.Color.FromArgb( 0, 0, 0 );
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Color.Set( value );

				else
				{
					// Packs the colour as 0xAARRGGBB. For example, A=255, R=0x10, G=0x20, B=0x40
					// becomes 0xFF102040.
					Access.VCL_SetCardinalProperty( Get_VCL_Handle(), "Color", (uint)value.B | ((uint)value.G) << 8 | ( (uint)value.R ) << 16 | ( (uint)value.A ) << 24 );
				}
			}
		}
		//---------------------------------------------------------------------------
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( System.Drawing.Drawing2D.WrapMode.Clamp )]
		[Description("Specifies the wrap mode of the brush.")]
		[Editor( typeof(LocalPropertyEditor), typeof(UITypeEditor) )]
		public System.Drawing.Drawing2D.WrapMode WrapMode
		{
			get 
			{ 
				// Like Color, an unassigned WrapMode slot falls through to the handle or to the
				// Clamp default.
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.WrapMode.IsAssigned() )
					return __VCL_TMP_Storage__.WrapMode.Get();

				if( Get_Own_Handle() != 0 )
				{
					return ( System.Drawing.Drawing2D.WrapMode ) Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "WrapMode" );
				}

				return System.Drawing.Drawing2D.WrapMode.Clamp;
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.WrapMode.Set( value );

				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "WrapMode", (int) value );
			}
		}
		//---------------------------------------------------------------------------
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( GPLinerGradientBrushMode.BackwardDiagonal )]
		[Description("Specifies the linear gradient mode for the brush.")]
		[Editor( typeof(LocalPropertyEditor), typeof(UITypeEditor) )]
		public GPLinerGradientBrushMode LinearGradientMode
		{
			get 
			{ 
				// As with BrushType, existing storage decides the result whether or not this slot
				// was assigned.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.LinearGradientMode.Get();

				if( Get_Own_Handle() != 0 )
				{
					return ( GPLinerGradientBrushMode ) Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "LinearGradientMode" );
				}

				return GPLinerGradientBrushMode.BackwardDiagonal;
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.LinearGradientMode.Set( value );

				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "LinearGradientMode", (int) value );
			}
		}
		//---------------------------------------------------------------------------
		public override void VCL_DestroyIntStorge()
		{
			// Pending values are discarded without being written to the handle.
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}

			// All four children exist: the copy constructors create them too when the source brush
			// is null.
			__m_VCL_Texture.VCL_DestroyIntStorge();
			__m_VCL_Gradient.VCL_DestroyIntStorge();
			__m_VCL_Hatch.VCL_DestroyIntStorge();
			__m_VCL_InterpolationColors.VCL_DestroyIntStorge();

			base.VCL_DestroyIntStorge();
		}
		//---------------------------------------------------------------------------
		public GPBrush( int handle ) : base( handle )
		{
			// AOk stays false if creating any child throws. The finally block then calls the base
			// Dispose(true) before the exception propagates.
			bool AOk = false;

			try
			{
				__m_VCL_Texture = new GPImage( this, "Texture" );
				__m_VCL_Gradient = new GPGradient( this, "Gradient" );
				__m_VCL_Hatch = new GPHatch( this, "Hatch" );
				__m_VCL_InterpolationColors = new GPInterpolationColors( this, "InterpolationColors" );
				AOk = true;
			}

			finally
			{
				if( !AOk )
					base.Dispose( true );
			}
		}
		//---------------------------------------------------------------------------
		public GPBrush( Vcl.IVclContainer container, int handle, GPBrush other ) : 
			base( container, handle, other )
		{
			bool AOk = false;

			try
			{
				// Buffering follows the container: if the container holds storage, this brush gets
				// storage too, and the property assignments below land in it.
				if ( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				// When there is no source brush, the child objects are created without copying.
				if( other == null )
				{
					__m_VCL_Texture = new GPImage( this, "Texture" );
					__m_VCL_Gradient = new GPGradient( this, "Gradient" );
					__m_VCL_Hatch = new GPHatch( this, "Hatch" );
					__m_VCL_InterpolationColors = new GPInterpolationColors( this, "InterpolationColors" );
					AOk = true;

					return;
				}

				// Children are copied from the source first; the scalar values are copied
				// afterwards.
				__m_VCL_Texture = new GPImage( this, "Texture", other.Texture );
				__m_VCL_Gradient = new GPGradient( this, "Gradient", other.Gradient );
				__m_VCL_Hatch = new GPHatch( this, "Hatch", other.Hatch );
				__m_VCL_InterpolationColors = new GPInterpolationColors( this, "InterpolationColors", other.InterpolationColors );

				// A buffered source is copied slot by slot, skipping unassigned slots so this
				// brush keeps its own values for them. Each value goes through this brush's
				// setters and reaches its storage or handle.
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.BrushType.IsAssigned() )
						this.BrushType = other.__VCL_TMP_Storage__.BrushType.Get();

					if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
						this.Color = other.__VCL_TMP_Storage__.Color.Get();

					if( other.__VCL_TMP_Storage__.WrapMode.IsAssigned() )
						this.WrapMode = other.__VCL_TMP_Storage__.WrapMode.Get();

					if( other.__VCL_TMP_Storage__.LinearGradientMode.IsAssigned() )
						this.LinearGradientMode = other.__VCL_TMP_Storage__.LinearGradientMode.Get();

					AOk = true;

					return;
				}

				// A source with neither storage nor owned handle offers only defaults, so copying
				// stops here.
				if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
				{
					AOk = true;

					return;
				}

				// Otherwise the source's getters read its values from its native handle.
				BrushType = other.BrushType;
				Color = other.Color;
				WrapMode = other.WrapMode;
				LinearGradientMode = other.LinearGradientMode;
				AOk = true;
			}

			finally
			{
				if( !AOk )
					base.Dispose( true );
			}
		
		}
		//---------------------------------------------------------------------------
		public GPBrush( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			bool AOk = false;

			try
			{
				// Only the storage and empty children are created; no property values are set.
				if ( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Texture = new GPImage( this, "Texture" );
				__m_VCL_Gradient = new GPGradient( this, "Gradient" );
				__m_VCL_Hatch = new GPHatch( this, "Hatch" );
				__m_VCL_InterpolationColors = new GPInterpolationColors( this, "InterpolationColors" );
				AOk = true;
			}

			finally
			{
				if( !AOk )
					base.Dispose( true );
			}
		
		
		}
		//---------------------------------------------------------------------------
		public GPBrush( Vcl.IVclContainer container, string property_name, GPBrush other ) :
			base( container, property_name, other )
		{
			// Follows the same copy steps as the handle-based copy constructor, with the brush
			// bound to its container by property name instead of by handle.
			bool AOk = false;

			try
			{
				if ( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					__m_VCL_Texture = new GPImage( this, "Texture" );
					__m_VCL_Gradient = new GPGradient( this, "Gradient" );
					__m_VCL_Hatch = new GPHatch( this, "Hatch" );
					__m_VCL_InterpolationColors = new GPInterpolationColors( this, "InterpolationColors" );
					AOk = true;

					return;
				}

				__m_VCL_Texture = new GPImage( this, "Texture", other.Texture );
				__m_VCL_Gradient = new GPGradient( this, "Gradient", other.Gradient );
				__m_VCL_Hatch = new GPHatch( this, "Hatch", other.Hatch );
				__m_VCL_InterpolationColors = new GPInterpolationColors( this, "InterpolationColors", other.InterpolationColors );

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.BrushType.IsAssigned() )
						this.BrushType = other.__VCL_TMP_Storage__.BrushType.Get();

					if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
						this.Color = other.__VCL_TMP_Storage__.Color.Get();

					if( other.__VCL_TMP_Storage__.WrapMode.IsAssigned() )
						this.WrapMode = other.__VCL_TMP_Storage__.WrapMode.Get();

					if( other.__VCL_TMP_Storage__.LinearGradientMode.IsAssigned() )
						this.LinearGradientMode = other.__VCL_TMP_Storage__.LinearGradientMode.Get();

					AOk = true;

					return;
				}

				if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
				{
					AOk = true;

					return;
				}

				BrushType = other.BrushType;
				Color = other.Color;
				WrapMode = other.WrapMode;
				LinearGradientMode = other.LinearGradientMode;
				AOk = true;
			}

			finally
			{
				if( !AOk )
					base.Dispose( true );
			}
		
		
		}
		//---------------------------------------------------------------------------
		public GPBrush( Vcl.IVclContainer container, string property_name ) : 
			base( container, property_name )
		{
			bool AOk = false;

			try
			{
				if ( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Texture = new GPImage( this, "Texture" );
				__m_VCL_Gradient = new GPGradient( this, "Gradient" );
				__m_VCL_Hatch = new GPHatch( this, "Hatch" );
				__m_VCL_InterpolationColors = new GPInterpolationColors( this, "InterpolationColors" );
				AOk = true;
			}

			finally
			{
				if( !AOk )
					base.Dispose( true );
			}
		
		
		}
		//---------------------------------------------------------------------------
		public GPBrush( Vcl.IVclContainer container ) : base( container )
		{
			bool AOk = false;

			try
			{
				if ( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Texture = new GPImage( this, "Texture" );
				__m_VCL_Gradient = new GPGradient( this, "Gradient" );
				__m_VCL_Hatch = new GPHatch( this, "Hatch" );
				__m_VCL_InterpolationColors = new GPInterpolationColors( this, "InterpolationColors" );
				AOk = true;
			}

			finally
			{
				if( !AOk )
					base.Dispose( true );
			}
		
		}
		//---------------------------------------------------------------------------
		public GPBrush()
		{
			bool AOk = false;

			try
			{
				// With no container or handle, storage is always created so every property set is
				// buffered.
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__m_VCL_Texture = new GPImage( this, "Texture" );
				__m_VCL_Gradient = new GPGradient( this, "Gradient" );
				__m_VCL_Hatch = new GPHatch( this, "Hatch" );
				__m_VCL_InterpolationColors = new GPInterpolationColors( this, "InterpolationColors" );
				AOk = true;
			}

			finally
			{
				if( !AOk )
					base.Dispose( true );
			}
		}
		//---------------------------------------------------------------------------
		void DisposeMembers()
		{
			// Disposes the four child objects, skipping any that were never created. This runs only
			// once, guarded by m_IsDisposed.
			if( !m_IsDisposed )
			{
				if( __m_VCL_Texture != null )
					__m_VCL_Texture.Dispose();

				if( __m_VCL_Gradient != null )
					__m_VCL_Gradient.Dispose();

				if( __m_VCL_Hatch != null )
					__m_VCL_Hatch.Dispose();

				if( __m_VCL_InterpolationColors != null )
					__m_VCL_InterpolationColors.Dispose();
			}
		
		}
		//-------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// Children are disposed only on the disposing path. The finally block still disposes
			// the base if a child's Dispose throws.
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
		//---------------------------------------------------------------------------
	}
}
