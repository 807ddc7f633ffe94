/*
 * Wraps a border made of an outer bevel, an inner bevel, a width and a colour, each bound to a
 * parent container. Every constructor builds the three sub-objects as child wrappers, and their
 * setters replace them. Color is held in a private buffer while one exists; otherwise it is read
 * and written through Access on the handle. VCL_PopulateStorage snapshots the live colour into a
 * new buffer, VCL_PopulateFromStorage writes an assigned buffered colour to the handle and drops
 * the buffer, and VCL_DestroyIntStorge discards the buffer here and in each child.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;

using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	[ToolboxItem( false )]
	[Description( "Base abstract class for control border properties." )]

	public class BasicControlBorder : BasicControlProperty
	{
		/// <summary>
		/// True while colour writes are buffered rather than sent to the handle. The constructors
		/// in this file call the same method on their container to decide whether to start with a
		/// buffer.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return( __VCL_TMP_Storage__ != null );
		}


		/// <summary>
		/// Creates a buffer only if none exists, so a buffer that already holds values is kept.
		/// With an own handle, the buffer field is still null during the read, so the Color getter
		/// asks the handle, and that value is stored as assigned. Without a handle the new buffer
		/// stays unassigned, and the getter keeps returning LightGray until something is set. The
		/// base call runs last.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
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


		/// <summary>
		/// Flushes only when a handle exists and a buffer is present. The field is cleared before
		/// Color is assigned, so the setter finds no buffer and writes through Access instead of
		/// buffering the value again. A colour that was never assigned is simply dropped with the
		/// buffer.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( (( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null )) )
			{
				__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if( storage.Color.IsAssigned() )
				{
					Color = storage.Color.Get();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		#region .Net Properties

		/// <summary>
		/// Detaches the current child, then builds a new child under the same property name that
		/// copies from value. The assigned object itself is not kept, and a null value yields a
		/// child with default settings through the copy constructor's null branch.
		/// </summary>
		[Description( "Specifies the outer bevel of the border." )]
		[Browsable( true )]

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( UITypeEditor ) )]

		public ControlBevel BevelOuter
		{
			get { return( __m_VCL_BevelOuter ); }
			set
			{
				Remove_VCL_Child( __m_VCL_BevelOuter );
				__m_VCL_BevelOuter = new ControlBevel( this, "BevelOuter", value );
			}
		}

		/// <summary>
		/// Same replace-and-copy pattern as BevelOuter, using the inner bevel type.
		/// </summary>
		[Description( "Specifies the inner bevel of the border." )]
		[Browsable( true )]

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( UITypeEditor ) )]

		public ControlInnerBevel BevelInner
		{
			get { return( __m_VCL_BevelInner ); }
			set
			{
				Remove_VCL_Child( __m_VCL_BevelInner );
				__m_VCL_BevelInner = new ControlInnerBevel( this, "BevelInner", value );
			}
		}

		/// <summary>
		/// Same replace-and-copy pattern as BevelOuter, applied to the width child.
		/// </summary>
		[Description( "Specifies the width of the border." )]
		[Browsable( true )]

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( UITypeEditor ) )]

		public ElementSize Width
		{
			get { return( __m_VCL_Width ); }
			set
			{
				Remove_VCL_Child( __m_VCL_Width );
				__m_VCL_Width = new ElementSize( this, "Width", value );
			}
		}

		[Description( "Specifies the color of the border." )]
		[DefaultValue( typeof( KnownColor ), "LightGray" )]
		[Browsable( true )]

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( typeof( VclAlphaColorEditor ), typeof( UITypeEditor ) )]

		public Color Color
		{
			// Lookup order is an assigned buffered colour, then the handle's Color read through
			// Access, then LightGray, which matches the DefaultValue attribute. A buffer that
			// exists but holds no assignment falls through to the later steps.
			get
			{
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Color.IsAssigned() )
				{
					// Returns the buffered value once it is assigned.
					return( __VCL_TMP_Storage__.Color.Get() );
				}

				if( Get_Own_Handle() != 0 )
				{
					return( Access.GetFromAlphaColorVCL( Access.VCL_GetCardinalProperty( Get_VCL_Handle(), "Color" ) ) );
				}

				return( System.Drawing.Color.LightGray );
			}
			// With no handle and no buffer, a buffer is created first, so a value set before any
			// handle exists is kept. A buffer that is present takes the value even when a handle
			// exists. The handle is written only once the buffer is gone.
			set
			{
				if(( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ))
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Color.Set( value );
				}

				else
				{
					// The colour is packed as 0xAARRGGBB. For example, A=128, R=10, G=20, B=30
					// gives 0x800A141E, which is 2148144158.
					Access.VCL_SetCardinalProperty( Get_VCL_Handle(), "Color", value.B + ( (  uint  )value.G << 8 ) + ( (  uint  )value.R << 16 ) + ( (  uint  )value.A << 24 ) );
				}
			}
		}
		#endregion //.Net Properties

		/// <summary>
		/// Discards the buffer, including any colour not yet flushed. It then does the same on the
		/// three children and finally on the base. Every constructor builds the children, so they
		/// are dereferenced without a null check.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}

			__m_VCL_BevelOuter.VCL_DestroyIntStorge();
			__m_VCL_BevelInner.VCL_DestroyIntStorge();
			__m_VCL_Width.VCL_DestroyIntStorge();

			base.VCL_DestroyIntStorge();
		}


		/// <summary>
		/// Starts with no buffer. If building a child throws, constructed stays false, and the
		/// finally block disposes the base part before the exception propagates.
		/// </summary>
		public BasicControlBorder( int handle ) : 
			base( handle )
		{
			bool constructed = false;
			try
			{
				__m_VCL_BevelOuter = new ControlBevel( this, "BevelOuter" );
				__m_VCL_BevelInner = new ControlInnerBevel( this, "BevelInner" );
				__m_VCL_Width = new ElementSize( this, "Width" );

				constructed = true;
			}

			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}

		/// <summary>
		/// A buffer is created when the container reports storage. Given a source, each child is
		/// copied from the source's child. The colour then takes one of three routes: an assigned
		/// value from the source's buffer; nothing when the source has neither storage nor an own
		/// handle; or the source's live Color otherwise. An unassigned source buffer copies no
		/// colour, so the default stays.
		/// </summary>
		public BasicControlBorder( IVclContainer container, int handle, BasicControlBorder other ) : 
			base( container, handle, other )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

				if( other == null )
				{
					__m_VCL_BevelOuter = new ControlBevel( this, "BevelOuter" );
					__m_VCL_BevelInner = new ControlInnerBevel( this, "BevelInner" );
					__m_VCL_Width = new ElementSize( this, "Width" );
					constructed = true;
					return;
				}

				__m_VCL_BevelOuter = new ControlBevel( this, "BevelOuter", other.BevelOuter );
				__m_VCL_BevelInner = new ControlInnerBevel( this, "BevelInner", other.BevelInner );
				__m_VCL_Width = new ElementSize( this, "Width", other.Width );
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
					{
						Color = other.__VCL_TMP_Storage__.Color.Get();
					}

					constructed = true;
					return;
				}

				if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				{
					constructed = true;
					return;
				}

				// other.Color goes through the source's getter. Assigning it here follows this
				// object's setter rules, so it is buffered or written to the handle.
				Color = other.Color;

				constructed = true;
			}

			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}


		/// <summary>
		/// Without a source, children start with default settings. A buffer is added only when the
		/// container reports storage.
		/// </summary>
		public BasicControlBorder( IVclContainer container, int handle ) : 
			base( container, handle )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

				__m_VCL_BevelOuter = new ControlBevel( this, "BevelOuter" );
				__m_VCL_BevelInner = new ControlInnerBevel( this, "BevelInner" );
				__m_VCL_Width = new ElementSize( this, "Width" );

				constructed = true;
			}

			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}


		/// <summary>
		/// Same routes as the handle-based copy constructor, but binds to the container by property
		/// name.
		/// </summary>
		public BasicControlBorder( IVclContainer container, string property_name, BasicControlBorder other ) : 
			base( container, property_name, other )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

				if( other == null )
				{
					__m_VCL_BevelOuter = new ControlBevel( this, "BevelOuter" );
					__m_VCL_BevelInner = new ControlInnerBevel( this, "BevelInner" );
					__m_VCL_Width = new ElementSize( this, "Width" );
					constructed = true;
					return;
				}

				__m_VCL_BevelOuter = new ControlBevel( this, "BevelOuter", other.BevelOuter );
				__m_VCL_BevelInner = new ControlInnerBevel( this, "BevelInner", other.BevelInner );
				__m_VCL_Width = new ElementSize( this, "Width", other.Width );
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
					{
						Color = other.__VCL_TMP_Storage__.Color.Get();
					}

					constructed = true;
					return;
				}

				if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				{
					constructed = true;
					return;
				}

				Color = other.Color;

				constructed = true;
			}

			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}

		/// <summary>
		/// Same as the handle-based constructor without a source, keyed by property name.
		/// </summary>
		public BasicControlBorder( IVclContainer container, string property_name ) : 
			base( container, property_name )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

				__m_VCL_BevelOuter = new ControlBevel( this, "BevelOuter" );
				__m_VCL_BevelInner = new ControlInnerBevel( this, "BevelInner" );
				__m_VCL_Width = new ElementSize( this, "Width" );

				constructed = true;
			}

			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}

		/// <summary>
		/// Same setup again, bound only to the container.
		/// </summary>
		public BasicControlBorder( IVclContainer container ) : 
			base( container )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

				__m_VCL_BevelOuter = new ControlBevel( this, "BevelOuter" );
				__m_VCL_BevelInner = new ControlInnerBevel( this, "BevelInner" );
				__m_VCL_Width = new ElementSize( this, "Width" );

				constructed = true;
			}

			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}


		/// <summary>
		/// Unconditionally starts buffered, so a colour set before any handle exists is held in the
		/// buffer.
		/// </summary>
		public BasicControlBorder()
		{
			bool constructed = false;
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__m_VCL_BevelOuter = new ControlBevel( this, "BevelOuter" );
				__m_VCL_BevelInner = new ControlInnerBevel( this, "BevelInner" );
				__m_VCL_Width = new ElementSize( this, "Width" );

				constructed = true;
			}

			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}
		#region IDisposable Members

		/// <summary>
		/// Disposes each child. A null check covers children that were never
		/// created.
		/// </summary>
		private void DisposeMembers()
		{
			// m_IsDisposed stops the children from being disposed a second time on repeated calls.
			if( m_IsDisposed )
			{
				return;
			}

			if( __m_VCL_BevelOuter != null )
			{
				__m_VCL_BevelOuter.Dispose();
			}

			if( __m_VCL_BevelInner != null )
			{
				__m_VCL_BevelInner.Dispose();
			}

			if( __m_VCL_Width != null )
			{
				__m_VCL_Width.Dispose();
			}
		}

		/// <summary>
		/// Children are disposed only when disposing is true. The finally block makes the base
		/// disposal run even if a child's Dispose throws.
		/// </summary>
		protected override void Dispose( bool disposing )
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
			{
				base.Dispose( false );
			}
		}

		#endregion IDisposable Members

		#region .Net Storage class

		/// <summary>
		/// VclTmpStorage records whether a value was assigned, which the getter and the flush test
		/// with IsAssigned.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<Color> Color = new VclTmpStorage< Color >();
		}

		#endregion //.Net Storage class

		/// <summary>
		/// Child wrappers, replaced by their setters and released in DisposeMembers.
		/// </summary>
		private ControlBevel __m_VCL_BevelOuter;
		private ControlInnerBevel __m_VCL_BevelInner;
		private ElementSize __m_VCL_Width;
		/// <summary>
		/// Non-null while Color is buffered. Null while it goes straight to the handle.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	}
}
