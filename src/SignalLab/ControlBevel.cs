/*
 * Wraps a bevel as a Width child plus a Style value, and derives an inner bevel with its own Style
 * buffer and a raised default. Style is kept in a private buffer while one exists. Without a
 * buffer, Access reads and writes the integer Style property on the handle, and
 * VCL_PopulateFromStorage moves an assigned buffered value onto the handle. ControlInnerBevel
 * hides Style with new, so each class keeps a separate buffer. Each overridden method in the
 * derived class handles its own buffer first and then calls ControlBevel's version.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	[ToolboxItem( false )]
	[Description( "Control border bevel properties class." )]

	public class ControlBevel : BasicControlProperty
	{
		/// <summary>
		/// True while Style changes are buffered rather than sent to the handle.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return( __VCL_TMP_Storage__ != null );
		}


		/// <summary>
		/// Creates a buffer only when none exists. With an own handle, the buffer field is still
		/// null during the read, so the getter asks the handle, and the result is stored as
		/// assigned. Otherwise the buffer starts unassigned. The base call runs afterwards.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var storage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					storage.Style.Set( Style );
				}

				__VCL_TMP_Storage__ = storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}


		/// <summary>
		/// Flushes only with both a handle and a buffer. The field is cleared before Style is
		/// assigned, so the setter writes through Access rather than buffering again. An unassigned
		/// Style is dropped.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( (( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null )) )
			{
				__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if( storage.Style.IsAssigned() )
				{
					Style = storage.Style.Get();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		#region .Net Properties

		/// <summary>
		/// Detaches the old Width child and builds a new one under the same name that copies from
		/// value. The assigned object itself is not kept.
		/// </summary>
		[Description( "Specifies the width of the bevel." )]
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

		[Description( "Specifies the style of the bevel." )]
		[DefaultValue( typeof( BevelStyle ), "bsLowered" )]
		[Browsable( true )]

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( UITypeEditor ) )]

		public BevelStyle Style
		{
			// A present buffer answers the read whether or not a value was assigned to it. Only
			// without a buffer does the handle supply the value, and then bsLowered, matching the
			// DefaultValue attribute.
			get
			{
				if( __VCL_TMP_Storage__ != null )
				{
					return( __VCL_TMP_Storage__.Style.Get() );
				}

				if( Get_Own_Handle() != 0 )
				{
					// The handle holds Style as an integer, cast back to BevelStyle here.
					return( ( BevelStyle )Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Style" ) );
				}

				return( BevelStyle.bsLowered );
			}
			// With no handle and no buffer, a buffer is created first. A present buffer takes the
			// value even when a handle exists, and the handle is written only once the buffer is
			// gone.
			set
			{
				if(( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ))
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Style.Set( value );
				}

				else
				{
					// Sends the enum's underlying integer, which the getter casts back the same
					// way.
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Style", ( int   )value );
				}
			}
		}
		#endregion //.Net Properties

		/// <summary>
		/// Discards any unflushed Style, then clears the Width child's buffer and finally the
		/// base's.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}

			__m_VCL_Width.VCL_DestroyIntStorge();

			base.VCL_DestroyIntStorge();
		}


		/// <summary>
		/// Starts with no buffer and a default Width child. If that child throws, the finally block
		/// disposes the base part.
		/// </summary>
		public ControlBevel( int handle ) : 
			base( handle )
		{
			bool constructed = false;
			try
			{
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
		/// A buffer is created when the container reports storage. Given a source, Width is copied
		/// from the source's child. Style then takes one of three routes: an assigned value from
		/// the source's buffer; nothing when the source has neither storage nor an own handle; or
		/// the source's live Style otherwise. When the source is a ControlInnerBevel, this reads
		/// ControlBevel's buffer and Style, not the hiding ones.
		/// </summary>
		public ControlBevel( IVclContainer container, int handle, ControlBevel other ) : 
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
					__m_VCL_Width = new ElementSize( this, "Width" );
					constructed = true;
					return;
				}

				__m_VCL_Width = new ElementSize( this, "Width", other.Width );
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
					{
						Style = other.__VCL_TMP_Storage__.Style.Get();
					}

					constructed = true;
					return;
				}

				// Get_Has_Storage is virtual, so for a ControlInnerBevel source this asks about
				// its inner buffer.
				if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				{
					constructed = true;
					return;
				}

				Style = other.Style;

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
		/// Without a source, Width starts with defaults. A buffer is added only when the container
		/// reports storage.
		/// </summary>
		public ControlBevel( IVclContainer container, int handle ) : 
			base( container, handle )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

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
		/// Same three copy routes as the handle-based copy constructor, but binds by property name.
		/// </summary>
		public ControlBevel( IVclContainer container, string property_name, ControlBevel other ) : 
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
					__m_VCL_Width = new ElementSize( this, "Width" );
					constructed = true;
					return;
				}

				__m_VCL_Width = new ElementSize( this, "Width", other.Width );
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
					{
						Style = other.__VCL_TMP_Storage__.Style.Get();
					}

					constructed = true;
					return;
				}

				if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				{
					constructed = true;
					return;
				}

				Style = other.Style;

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
		public ControlBevel( IVclContainer container, string property_name ) : 
			base( container, property_name )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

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
		public ControlBevel( IVclContainer container ) : 
			base( container )
		{
			bool constructed = false;
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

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
		/// Unconditionally starts buffered, so a Style set before any handle exists is held.
		/// </summary>
		public ControlBevel()
		{
			bool constructed = false;
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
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

		private void DisposeMembers()
		{
			// m_IsDisposed stops the Width child from being disposed twice.
			if( m_IsDisposed )
			{
				return;
			}

			if( __m_VCL_Width != null )
			{
				__m_VCL_Width.Dispose();
			}
		}

		/// <summary>
		/// The Width child is released only when disposing is true. The finally block makes the
		/// base disposal run even if that throws.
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
		/// IsAssigned on this slot is checked by the copy constructors and the flush. The getter
		/// does not check it.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<BevelStyle> Style = new VclTmpStorage< BevelStyle >();
		}

		#endregion //.Net Storage class

		/// <summary>
		/// Width child, replaced by its setter and released in DisposeMembers.
		/// </summary>
		private ElementSize __m_VCL_Width;
		/// <summary>
		/// Non-null while Style is buffered. Null while it goes straight to the handle.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	}

	/// <summary>
	/// Inherits the Width child and ControlBevel's Style buffer, and adds a second buffer behind a
	/// hiding Style property whose default is bsRaised.
	/// </summary>
	[ToolboxItem( false )]
	[Description( "Control border inner bevel properties class." )]

	public class ControlInnerBevel : ControlBevel
	{
		public override bool Get_Has_Storage()
		{
			// Reports only this class's buffer. The base class keeps its own buffer for its Style.
			return( __VCL_TMP_Storage__ != null );
		}


		/// <summary>
		/// Fills this class's buffer from the hiding Style, then lets ControlBevel fill its own
		/// buffer from its Style. After the call both buffers exist.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var storage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					storage.Style.Set( Style );
				}

				__VCL_TMP_Storage__ = storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}


		/// <summary>
		/// Writes this class's assigned Style to the handle first. ControlBevel's flush then runs
		/// and writes its own assigned Style to the same Style property afterwards.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( (( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null )) )
			{
				__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if( storage.Style.IsAssigned() )
				{
					Style = storage.Style.Get();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		#region .Net Properties

		[Description( "Specifies the style of the bevel." )]
		[DefaultValue( typeof( BevelStyle ), "bsRaised" )]
		[Browsable( true )]

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( UITypeEditor ) )]

		public new BevelStyle Style
		{
			// Unlike the base getter, this one checks IsAssigned, so an empty buffer falls through
			// to the handle and then to bsRaised. Code holding the object as ControlBevel reaches
			// the base Style and its buffer instead.
			get
			{
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Style.IsAssigned() )
				{
					return( __VCL_TMP_Storage__.Style.Get() );
				}

				if( Get_Own_Handle() != 0 )
				{
					return( ( BevelStyle )Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Style" ) );
				}

				return( BevelStyle.bsRaised );
			}
			// Same buffering rules as the base setter, applied to this class's buffer only.
			set
			{
				if(( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ))
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Style.Set( value );
				}

				else
				{
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Style", ( int   )value );
				}
			}
		}
		#endregion //.Net Properties

		/// <summary>
		/// Drops only this class's buffer. ControlBevel's buffer and the Width child are cleared by
		/// the base call.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}

			base.VCL_DestroyIntStorge();
		}


		/// <summary>
		/// Creates no buffer of its own. The base constructor builds the Width child.
		/// </summary>
		public ControlInnerBevel( int handle ) : 
			base( handle )
		{
		}

		/// <summary>
		/// The base constructor has already copied Width and ControlBevel's Style from other. This
		/// body copies the hiding Style by the same three routes, checking other's inner buffer
		/// first.
		/// </summary>
		public ControlInnerBevel( IVclContainer container, int handle, ControlInnerBevel other ) : 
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
					constructed = true;
					return;
				}

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
					{
						Style = other.__VCL_TMP_Storage__.Style.Get();
					}

					constructed = true;
					return;
				}

				// Get_Has_Storage here is this class's override, so it reports only other's inner
				// buffer.
				if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				{
					constructed = true;
					return;
				}

				Style = other.Style;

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
		/// Adds this class's buffer only when the container reports storage. The base constructor
		/// decides on its own buffer separately.
		/// </summary>
		public ControlInnerBevel( IVclContainer container, int handle ) : 
			base( container, handle )
		{
			bool constructed = false;
			try
			{
				if( ! container.Get_Has_Storage() )
				{
					constructed = true;
					return;
				}

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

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
		/// Same copy routes as the handle-based copy constructor, keyed by property name.
		/// </summary>
		public ControlInnerBevel( IVclContainer container, string property_name, ControlInnerBevel other ) : 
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
					constructed = true;
					return;
				}

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
					{
						Style = other.__VCL_TMP_Storage__.Style.Get();
					}

					constructed = true;
					return;
				}

				if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				{
					constructed = true;
					return;
				}

				Style = other.Style;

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
		public ControlInnerBevel( IVclContainer container, string property_name ) : 
			base( container, property_name )
		{
			bool constructed = false;
			try
			{
				if( ! container.Get_Has_Storage() )
				{
					constructed = true;
					return;
				}

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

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
		/// Same again, bound only to the container.
		/// </summary>
		public ControlInnerBevel( IVclContainer container ) : 
			base( container )
		{
			bool constructed = false;
			try
			{
				if( ! container.Get_Has_Storage() )
				{
					constructed = true;
					return;
				}

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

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
		/// Starts with a buffer. The implicit call to ControlBevel's parameterless constructor also
		/// creates the base buffer and Width child.
		/// </summary>
		public ControlInnerBevel()
		{
			bool constructed = false;
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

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
		/// This class owns no children. The Width child is released by ControlBevel's Dispose
		/// through the base call.
		/// </summary>
		private void DisposeMembers()
		{
			if( m_IsDisposed )
			{
				return;
			}

		}

		/// <summary>
		/// Chains to ControlBevel's Dispose, which releases the Width child when disposing is true.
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
		/// Separate from ControlBevel's storage class, so the two Style buffers never share state.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<BevelStyle> Style = new VclTmpStorage< BevelStyle >();
		}

		#endregion //.Net Storage class

		/// <summary>
		/// Non-null while the hiding Style is buffered.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	}
}
