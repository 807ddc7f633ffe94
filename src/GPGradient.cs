/*
 * Wraps gradient settings for an object backed by a native handle: GPGradient holds a path, a
 * color list, a CenterColor and a gamma-correction flag, and CenterColor holds a point and an ARGB
 * color. Each scalar value lives in one of two places: a temporary storage object, used while
 * there is no own handle or while storage exists, or a native property read and written through
 * Access. VCL_PopulateStorage captures live native values into a new storage.
 * VCL_PopulateFromStorage releases the storage and writes its assigned values back through the
 * property setters. Child property objects are created in each constructor, rebuilt as copies when
 * assigned, and disposed together with their owner.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using Ixvotix.Design;
using Ixvotix.Design.SignalLabBasic;
using Vcl;
using Vcl.Native;

namespace Ixvotix
{
	namespace SignalLab
	{

		/// <summary>
		/// Holds a center point and a color; the color is kept in temporary storage when there is
		/// no own handle and in the native Color property otherwise.
		/// </summary>
		[Description(@"Center color settings.")]
		[ToolboxItem(false)]
		public class CenterColor : VclProperty
		{

			#region VCL Storage

			/// <summary>
			/// Per-instance holding place for Color; IsAssigned tells whether a value was set, so
			/// unset entries are skipped when values are copied or written back.
			/// </summary>
			class __T_VCL_TMP_STORAGE__
			{
				public VclTmpStorage<Color> Color;
			}
			/// <summary>
			/// When non-null, Color reads and writes go here instead of the handle; Get_Has_Storage
			/// reports exactly this.
			/// </summary>
			__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

			public override bool Get_Has_Storage()
				{
				return __VCL_TMP_Storage__ != null;
				}

			/// <summary>
			/// Storage is created only if absent, so an existing stored value is never overwritten.
			/// The live Color is captured only when an own handle exists; otherwise the new storage
			/// stays unassigned and reads fall through to the handle or to White. The base call
			/// runs in both cases.
			/// </summary>
			public override void VCL_PopulateStorage(bool InvalidateHandle)
				{
				if( __VCL_TMP_Storage__ == null )
					{
					var storage = new __T_VCL_TMP_STORAGE__();
					if( Get_Own_Handle() != 0 )
						{
						storage.Color.Set( Color );
						}

					__VCL_TMP_Storage__ = storage;
					}

				base.VCL_PopulateStorage( InvalidateHandle );
				}

			public override void VCL_PopulateFromStorage()
				{
				if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
					{
					var storage = __VCL_TMP_Storage__;
				// Storage is detached before the assignment below, so the Color setter finds no
				// storage and a nonzero handle and writes to the native property instead of back
				// into storage.
				__VCL_TMP_Storage__ = null;

						// Only a value that was actually set is pushed; an unassigned entry leaves
						// the native value as it is.
						if( storage.Color.IsAssigned() )
						{
							 Color = storage.Color.Get();
						}

					}

				base.VCL_PopulateFromStorage();
				}

			#endregion

			GPCenterPoint __m_VCL_Point;

			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			[Description("Specifies the location of the center point color.")]
			[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]

			[Browsable( true )]
			public GPCenterPoint Point
			{
				get 
				{ 
					return __m_VCL_Point;
				}
				set 
				{ 
					// The previous child is unregistered and a new GPCenterPoint is built from
					// value, so the object passed in is copied into a fresh child, not kept.
					Remove_VCL_Child(__m_VCL_Point);
					__m_VCL_Point = new GPCenterPoint( this, "Point", value ); 
				}
			}

			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			[Editor(typeof(VclAlphaColorEditor), typeof(UITypeEditor))]
			[Description("Specifies the color of the center point color.")]
			[DefaultValue( KnownColor.White )]
			[Browsable( true )]
			public Color Color
			{
				// Priority is an assigned stored value, then the native property, then White,
				// which matches the DefaultValue above.
				get 
				{ 
					if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Color.IsAssigned() )
						{
						return __VCL_TMP_Storage__.Color.Get();
						}
					else if( Get_Own_Handle() != 0 )
						{
			// The native value is a 32-bit cardinal that Access.GetFromAlphaColorVCL turns back
			// into a Color.
			return Access.GetFromAlphaColorVCL( Access.VCL_GetCardinalProperty( Get_VCL_Handle(), @"Color" ) );
						}
					else
						return System.Drawing.Color.White;
				}
				set 
				{ 

					// Without a handle, storage is created on demand, so a value set before a
					// handle exists is still kept.
					if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

					// Storage wins even when a handle exists; such a value reaches the native side
					// only through VCL_PopulateFromStorage.
					if( __VCL_TMP_Storage__ != null )
			__VCL_TMP_Storage__.Color.Set( value );

			else
					{
			// Packs ARGB with A in the top byte, then R, G and B; for example, opaque red (A 255,
			// R 255, G 0, B 0) gives 0xFF000000 + 0x00FF0000 = 0xFFFF0000.
			Access.VCL_SetCardinalProperty(Get_VCL_Handle(), @"Color", ( uint )value.B + ( ( uint )value.G << 8 ) + ( ( uint )value.R << 16 ) + ( ( uint )value.A << 24 ));
					}
				}
			}

			/// <summary>
			/// Drops this object's storage without writing it anywhere, then clears the Point
			/// child's storage, then the base; Point is non-null here because every constructor
			/// creates it.
			/// </summary>
			public override void VCL_DestroyIntStorge()
				{
				if( __VCL_TMP_Storage__ != null )
					{
					__VCL_TMP_Storage__ = null;
					}

				__m_VCL_Point.VCL_DestroyIntStorge();

				base.VCL_DestroyIntStorge();
				}

			#region Constructor & Destructor

			public CenterColor( int handle ) : base( handle )
			{
				// __Complete stays false if creating the Point child throws, and the finally block
				// then disposes the base part before the exception leaves the constructor; every
				// constructor below uses the same pattern.
				bool __Complete = false;
				try
				{
					__m_VCL_Point = new GPCenterPoint( this, "Point" );
					__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			/// <summary>
			/// Copy constructor: Point is copied from other.Point. Color then comes from other's
			/// storage if it has one, and only if assigned. It is skipped if other has neither
			/// storage nor handle. Otherwise it is read live from other.
			/// </summary>
			public CenterColor( IVclContainer container, int handle, CenterColor other ) : base( container, handle, other )
			{
				bool __Complete = false;
				try
				{
				// Storage is created before any assignment, so the Color setter below writes into
				// it rather than through the handle.
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
					{
					__m_VCL_Point = new GPCenterPoint( this, "Point" );
					__Complete = true;
					return;
					}

				__m_VCL_Point = new GPCenterPoint( this, "Point", other.Point );
				// When other holds storage, its stored values are the current ones, so they are
				// copied and the live read is skipped.
				if( other.__VCL_TMP_Storage__ != null )
					{
					if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
						Color = other.__VCL_TMP_Storage__.Color.Get();

					__Complete = true;
					return;
					}

				// With no storage and no handle, other has only its White default to offer, so the
				// copy stops and this Color stays unset.
				if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
					{
					__Complete = true;
					return;
					}

		// Reaching here means other has no storage and a nonzero handle, so other.Color reads its
		// native property.
		Color = other.Color;
				__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			public CenterColor( IVclContainer container, int handle ) : base( container, handle )
			{
				bool __Complete = false;
				try
				{
				// A container that keeps storage makes this child keep storage too, so its values
				// stay local instead of going to a handle.
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

					__m_VCL_Point = new GPCenterPoint( this, "Point" );
					__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			/// <summary>
			/// Follows the same copy rules as the handle-based copy constructor, but the base
			/// receives a property name instead of a handle.
			/// </summary>
			public CenterColor( IVclContainer container, string property_name, CenterColor other ) : base( container, property_name, other )
			{
				bool __Complete = false;
				try
				{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				// If there is no source, Point is created without copying and the copy stops.
				if( other == null )
					{
					__m_VCL_Point = new GPCenterPoint( this, "Point" );
					__Complete = true;
					return;
					}

				__m_VCL_Point = new GPCenterPoint( this, "Point", other.Point );
				if( other.__VCL_TMP_Storage__ != null )
					{
					if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
						Color = other.__VCL_TMP_Storage__.Color.Get();

					__Complete = true;
					return;
					}

				if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
					{
					__Complete = true;
					return;
					}

		Color = other.Color;
				__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			public CenterColor( IVclContainer container, string property_name ) : base( container, property_name )
			{
				bool __Complete = false;
				try
				{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

					__m_VCL_Point = new GPCenterPoint( this, "Point" );
					__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			public CenterColor( IVclContainer container ) : base( container )
			{
				bool __Complete = false;
				try
				{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

					__m_VCL_Point = new GPCenterPoint( this, "Point" );
					__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			public CenterColor()
			{
				bool __Complete = false;
				try
				{
				// With no container to consult, storage is always created, so every value set on a
				// parameterless instance is kept locally.
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					__m_VCL_Point = new GPCenterPoint( this, "Point" );
					__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}
			#endregion //  Constructor & Destructor

			private void DisposeMembers()
			{
			// Child disposal is skipped when m_IsDisposed is already set.
			if( m_IsDisposed )
				return;
				if( __m_VCL_Point != null )
					__m_VCL_Point.Dispose();
			}

			/// <summary>
			/// With disposing true, children go first and base.Dispose(true) runs in finally, so
			/// the base is released even if a child throws; with disposing false only the base is
			/// called.
			/// </summary>
			protected override void Dispose(bool disposing)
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

		/// <summary>
		/// Groups a path, a color list, a CenterColor and a gamma flag; only GammaCorrection uses
		/// the storage-or-handle switch here, while the three children manage their own values.
		/// </summary>
		[Description("GDI+ gradient properties class.")]
		[ToolboxItem(false)]
		public class GPGradient : VclProperty
		{

			#region VCL Storage

			/// <summary>
			/// Holds GammaCorrection while it is not going to the native side.
			/// </summary>
			class __T_VCL_TMP_STORAGE__
			{
				public VclTmpStorage<bool> GammaCorrection;
			}
			__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

			public override bool Get_Has_Storage()
				{
				return __VCL_TMP_Storage__ != null;
				}

			/// <summary>
			/// Same as in CenterColor: storage is created once, filled from the live flag only if
			/// an own handle exists, and the base runs afterward.
			/// </summary>
			public override void VCL_PopulateStorage(bool InvalidateHandle)
				{
				if( __VCL_TMP_Storage__ == null )
					{
					var storage = new __T_VCL_TMP_STORAGE__();
					if( Get_Own_Handle() != 0 )
						{
						storage.GammaCorrection.Set( GammaCorrection );
						}

					__VCL_TMP_Storage__ = storage;
					}

				base.VCL_PopulateStorage( InvalidateHandle );
				}

			public override void VCL_PopulateFromStorage()
				{
				if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
					{
					var storage = __VCL_TMP_Storage__;
				// Storage is detached first, so the setter below sends the flag to the native
				// property instead of back into storage.
				__VCL_TMP_Storage__ = null;

						if( storage.GammaCorrection.IsAssigned() )
							GammaCorrection = storage.GammaCorrection.Get();

					}

				base.VCL_PopulateFromStorage();
				}

			#endregion

			GPPoints __m_VCL_Path;
			GPColors __m_VCL_Colors;
			CenterColor __m_VCL_CenterColor;

			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			[Description("Array of path points to be used for the path gradient brushes.")]
			[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]

			[Browsable( true )]
			public GPPoints Path
			{
				get 
				{ 
					return __m_VCL_Path;
				}
				set 
				{ 
					// Path, Colors and CenterColor setters all unregister the old child and build
					// a new one from value under the same property name, copying rather than
					// keeping the given object.
					Remove_VCL_Child(__m_VCL_Path);
					__m_VCL_Path = new GPPoints( this, "Path", value ); 
				}
			}

			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			[Description("Array of colors to be used for the gradient brushes.")]
			[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]

			[Browsable( true )]
			public GPColors Colors
			{
				get 
				{ 
					return __m_VCL_Colors;
				}
				set 
				{ 
					Remove_VCL_Child(__m_VCL_Colors);
					__m_VCL_Colors = new GPColors( this, "Colors", value ); 
				}
			}

			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			[Description("Specifies the center color of this path gradient brush.")]
			[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]

			[Browsable( true )]
			public CenterColor CenterColor
			{
				get 
				{ 
					return __m_VCL_CenterColor;
				}
				set 
				{ 
					Remove_VCL_Child(__m_VCL_CenterColor);
					__m_VCL_CenterColor = new CenterColor( this, "CenterColor", value ); 
				}
			}

			[DefaultValue(false)]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			[Description("Specifies whether gamma correction is enabled for this path gradient brush.")]
			[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]

			[Browsable( true )]
			public bool GammaCorrection
			{
				get 
				{ 
					// Unlike Color, existing storage is read without checking IsAssigned, so
					// storage that was never set answers with whatever its Get returns.
					if( __VCL_TMP_Storage__ != null )
						{
						return __VCL_TMP_Storage__.GammaCorrection.Get();
						}
					else if( Get_Own_Handle() != 0 )
						{
			// The native integer is read as a boolean, so any nonzero value means true; with
			// neither storage nor handle the result is false, matching DefaultValue.
			return Access.VCL_GetIntegerProperty( Get_VCL_Handle(), @"GammaCorrection" ) != 0; 
						}
					else
						return false;
				}
				set 
				{ 

					// Storage is created on demand when there is no handle; like Color, existing
					// storage takes the write even when a handle exists, and otherwise the native
					// side receives 1 or 0.
					if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

					if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.GammaCorrection.Set( value );
				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), @"GammaCorrection", value ? 1 : 0);
				}
			}

			/// <summary>
			/// Clears own storage, then each child's storage, then the base; the children are
			/// non-null because every constructor creates all three.
			/// </summary>
			public override void VCL_DestroyIntStorge()
				{
				if( __VCL_TMP_Storage__ != null )
					{
					__VCL_TMP_Storage__ = null;
					}

				__m_VCL_Path.VCL_DestroyIntStorge();
				__m_VCL_Colors.VCL_DestroyIntStorge();
				__m_VCL_CenterColor.VCL_DestroyIntStorge();

				base.VCL_DestroyIntStorge();
				}

			#region Constructor & Destructor

			public GPGradient( int handle ) : base( handle )
			{
				// Children are created in the order Path, Colors, CenterColor; if any of them
				// throws, the finally block disposes the base.
				bool __Complete = false;
				try
				{
					__m_VCL_Path = new GPPoints( this, "Path" );
					__m_VCL_Colors = new GPColors( this, "Colors" );
					__m_VCL_CenterColor = new CenterColor( this, "CenterColor" );
					__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			/// <summary>
			/// Copy constructor: each child is copied from the matching child of other, and
			/// GammaCorrection follows the same three cases as Color in CenterColor.
			/// </summary>
			public GPGradient( IVclContainer container, int handle, GPGradient other ) : base( container, handle, other )
			{
				bool __Complete = false;
				try
				{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				// If there is no source, Path, Colors and CenterColor are created without copying
				// and the copy stops.
				if( other == null )
					{
					__m_VCL_Path = new GPPoints( this, "Path" );
					__m_VCL_Colors = new GPColors( this, "Colors" );
					__m_VCL_CenterColor = new CenterColor( this, "CenterColor" );
					__Complete = true;
					return;
					}

				__m_VCL_Path = new GPPoints( this, "Path", other.Path );
				__m_VCL_Colors = new GPColors( this, "Colors", other.Colors );
				__m_VCL_CenterColor = new CenterColor( this, "CenterColor", other.CenterColor );
				// A stored flag is copied only if assigned, and the live read below is skipped.
				if( other.__VCL_TMP_Storage__ != null )
					{
					if( other.__VCL_TMP_Storage__.GammaCorrection.IsAssigned() )
						GammaCorrection = other.__VCL_TMP_Storage__.GammaCorrection.Get();

					__Complete = true;
					return;
					}

				// Other has nothing to read, so the flag keeps its default.
				if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
					{
					__Complete = true;
					return;
					}

		// Other has no storage and a nonzero handle here, so its getter reads the native integer.
		GammaCorrection = other.GammaCorrection;
				__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			public GPGradient( IVclContainer container, int handle ) : base( container, handle )
			{
				bool __Complete = false;
				try
				{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

					__m_VCL_Path = new GPPoints( this, "Path" );
					__m_VCL_Colors = new GPColors( this, "Colors" );
					__m_VCL_CenterColor = new CenterColor( this, "CenterColor" );
					__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			/// <summary>
			/// Name-based counterpart of the handle-based copy constructor, with the same copy
			/// rules.
			/// </summary>
			public GPGradient( IVclContainer container, string property_name, GPGradient other ) : base( container, property_name, other )
			{
				bool __Complete = false;
				try
				{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
					{
					__m_VCL_Path = new GPPoints( this, "Path" );
					__m_VCL_Colors = new GPColors( this, "Colors" );
					__m_VCL_CenterColor = new CenterColor( this, "CenterColor" );
					__Complete = true;
					return;
					}

				__m_VCL_Path = new GPPoints( this, "Path", other.Path );
				__m_VCL_Colors = new GPColors( this, "Colors", other.Colors );
				__m_VCL_CenterColor = new CenterColor( this, "CenterColor", other.CenterColor );
				if( other.__VCL_TMP_Storage__ != null )
					{
					if( other.__VCL_TMP_Storage__.GammaCorrection.IsAssigned() )
						GammaCorrection = other.__VCL_TMP_Storage__.GammaCorrection.Get();

					__Complete = true;
					return;
					}

				if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
					{
					__Complete = true;
					return;
					}

		GammaCorrection = other.GammaCorrection;
				__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			public GPGradient( IVclContainer container, string property_name ) : base( container, property_name )
			{
				bool __Complete = false;
				try
				{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

					__m_VCL_Path = new GPPoints( this, "Path" );
					__m_VCL_Colors = new GPColors( this, "Colors" );
					__m_VCL_CenterColor = new CenterColor( this, "CenterColor" );
					__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			public GPGradient( IVclContainer container ) : base( container )
			{
				bool __Complete = false;
				try
				{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

					__m_VCL_Path = new GPPoints( this, "Path" );
					__m_VCL_Colors = new GPColors( this, "Colors" );
					__m_VCL_CenterColor = new CenterColor( this, "CenterColor" );
					__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}

			public GPGradient()
			{
				bool __Complete = false;
				try
				{
				// Storage is always created because there is no container to ask.
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					__m_VCL_Path = new GPPoints( this, "Path" );
					__m_VCL_Colors = new GPColors( this, "Colors" );
					__m_VCL_CenterColor = new CenterColor( this, "CenterColor" );
					__Complete = true;
				}
				finally
				{
					if( !__Complete )
						base.Dispose( true );
				}
			}
			#endregion //  Constructor & Destructor

			private void DisposeMembers()
			{
			// Child disposal is skipped when m_IsDisposed is already set; each child is
			// null-checked before Dispose.
			if( m_IsDisposed )
				return;
				if( __m_VCL_Path != null )
					__m_VCL_Path.Dispose();
				if( __m_VCL_Colors != null )
					__m_VCL_Colors.Dispose();
				if( __m_VCL_CenterColor != null )
					__m_VCL_CenterColor.Dispose();
			}

			/// <summary>
			/// Children are disposed before the base, with the base call in finally so it runs even
			/// if a child throws.
			/// </summary>
			protected override void Dispose(bool disposing)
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
}
