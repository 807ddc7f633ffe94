/*
 * Base for control elements that owns one child property, an ElementSize named Position, and ties
 * it to the element's lifetime. Each constructor creates that child after the base constructor has
 * run, copying another element's Position when a copy source is given. Setting Position replaces
 * the child rather than keeping the assigned object. Internal storage teardown and disposal go
 * from this object to the child before reaching the base.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace Ixvotix.SignalLab
{
	[System.ComponentModel.Description( "Base abstract class for control elements." )]
	[System.ComponentModel.ToolboxItem( false )]
	public class ControlElement : BasicControlProperty
	{
		 
		[ System.ComponentModel.Description( "Specifies the position of the control element." ) ]
		[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ System.ComponentModel.Browsable( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public Ixvotix.SignalLab.ElementSize Position
		{
			get { return __m_VCL_Position; }
			set
			{
				// The old child is detached first, then a new ElementSize bound to this element
				// under the name "Position" is built from value.
				Remove_VCL_Child( __m_VCL_Position );
				__m_VCL_Position = new Ixvotix.SignalLab.ElementSize( this, "Position", value );
			}
		}

		Ixvotix.SignalLab.ElementSize __m_VCL_Position;

		public override void VCL_DestroyIntStorge()
		{
			// Every constructor creates Position, the copy constructors too when other is null.
			__m_VCL_Position.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}

		public ControlElement  ( int handle ) : base( handle )
		{
			try
			{
				__m_VCL_Position = new Ixvotix.SignalLab.ElementSize( this, "Position" );
			}
			catch
			{
				// A failed constructor disposes the partly built element before rethrowing.
				Dispose( true );
				throw;
			}

		}

		/// <summary>
		/// With a null other the constructor creates Position without copying and returns early.
		/// </summary>
		public ControlElement( Vcl.IVclContainer container, int handle, ControlElement other ) : base( container, handle, other )
		{
			try
			{
				if( other == null )
				{
					__m_VCL_Position = new Ixvotix.SignalLab.ElementSize( this, "Position" );
					return;
				}

				__m_VCL_Position = new Ixvotix.SignalLab.ElementSize( this, "Position", other.Position );
			}
			catch
			{
				Dispose( true );
				throw;
			}
		}

		public ControlElement( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			try
			{
				__m_VCL_Position = new Ixvotix.SignalLab.ElementSize( this, "Position" );
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		/// <summary>
		/// With a null other only a default Position is created; otherwise other's Position is
		/// copied.
		/// </summary>
		public ControlElement( Vcl.IVclContainer container, string property_name, ControlElement other ) : base( container, property_name, other )
		{
			try
			{
				if( other == null )
				{
					__m_VCL_Position = new Ixvotix.SignalLab.ElementSize( this, "Position" );
					return;
				}

				__m_VCL_Position = new Ixvotix.SignalLab.ElementSize( this, "Position", other.Position );
			}
			catch
			{
				Dispose( true );
				throw;
			}
		}

		public ControlElement( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			try
			{
				__m_VCL_Position = new Ixvotix.SignalLab.ElementSize( this, "Position" );
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		public ControlElement( Vcl.IVclContainer container ) : base( container )
		{
			try
			{
				__m_VCL_Position = new Ixvotix.SignalLab.ElementSize( this, "Position" );
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		public ControlElement() : base()
		{
			try
			{
				__m_VCL_Position = new Ixvotix.SignalLab.ElementSize( this, "Position" );
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		void DisposeMembers()
		{
			// Skips child disposal once this object is disposed. The null check covers a
			// constructor that failed before Position existed.
			if( m_IsDisposed )
				return;

			if( __m_VCL_Position != null )
				__m_VCL_Position.Dispose();
		}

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
					// Runs in finally so the base is disposed even if the child's Dispose throws.
					base.Dispose( true );
				}
			}
			else
				base.Dispose( false );
		}
	}
}
