/*
 * Gives a border whose Shape defaults to BorderShape.Rect by declaring a Shape property that hides
 * ControlBorder.Shape and buffers in this class's own storage while no native handle exists. Code
 * holding a RectControlBorder reference reaches this property, and code holding a ControlBorder
 * reference reaches the base one with its separate buffer. Once a handle exists, both use the same
 * native "Shape" integer. The populate methods handle this class's Shape before calling the base
 * class, and the constructors add this class's buffer after the base constructor has run.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
[System.ComponentModel.Description( "Non proportional rectangle control border properties class." )]
[System.ComponentModel.ToolboxItem( false )]
public class RectControlBorder : ControlBorder
{
	#region Private Fields

	/// <summary>
	/// Separate from ControlBorder's buffer of the same name. Get_Has_Storage here reports only
	/// this field.
	/// </summary>
	private __T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__;

	#endregion
	#region Methods

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool Get_Has_Storage()
	{
		return ( null != __VCL_TMP_Storage__ );
	}

	public override void VCL_PopulateStorage( [MarshalAs(UnmanagedType.U1)] bool InvalidateHandle )
	{
		if( null == __VCL_TMP_Storage__ )
			{
			__T_VCL_TMP_STORAGE__	storage = new __T_VCL_TMP_STORAGE__();

			if( 0 != this.Get_Own_Handle() )
				{
				// this.Shape is this class's property. It reads the native value because the field
				// is still null at this point.
				storage.Shape.Set( this.Shape );
				}

			__VCL_TMP_Storage__	=	storage;
			}

		// The base class then buffers its own Shape and CornerRadius.
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		if( ( 0 != this.Get_Own_Handle() ) && ( null != __VCL_TMP_Storage__ ) )
			{
			__T_VCL_TMP_STORAGE__	storage	=	__VCL_TMP_Storage__;

			// Cleared before the write-back so the setter writes to the native property.
			__VCL_TMP_Storage__	=	null;

			if( storage.Shape.IsAssigned() )
				{
					this.Shape	=  storage.Shape.Get();
				}

			}

		base.VCL_PopulateFromStorage();
	}
	#endregion
	#region Properties

	[System.ComponentModel.DefaultValue( BorderShape.Rect )]
	[System.ComponentModel.Browsable( true )]
	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	public BorderShape Shape
	{
		get
		{
			// Only an assigned slot is returned. A default-constructed border with nothing set has
			// a buffer but no handle and no assignment, so it falls through and returns Rect.
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Shape.IsAssigned() )
				return __VCL_TMP_Storage__.Shape.Get();

			if( 0 != this.Get_Own_Handle() )
				return (BorderShape)Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Shape" );

			// Matches the DefaultValue attribute above.
			return BorderShape.Rect;
		}
		set
		{
			// Without a handle, a buffer is created on demand, so the value waits for
			// VCL_PopulateFromStorage.
			if(( 0 == this.Get_Own_Handle() ) && ( null == __VCL_TMP_Storage__ ))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
				{
				__VCL_TMP_Storage__.Shape.Set( value );
				return;
				}

			// Reached only with a handle and no buffer.
			Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Shape", (int)value );
		}
	}
	#endregion
	#region Construction

	public override void VCL_DestroyIntStorge()
	{
		if( __VCL_TMP_Storage__ != null )
			{
			// The buffered Shape is discarded, not written back.
			__VCL_TMP_Storage__ = null;
			}

		base.VCL_DestroyIntStorge();
	}
	// -------------------------------------------------------------------
	public RectControlBorder( Int32 handle ) : base( handle )
	{
	}
	// -------------------------------------------------------------------
	public RectControlBorder( IVclContainer container, Int32 handle, RectControlBorder other ) : base( container, handle, other )
	{
		// The base copy constructor has already filled ControlBorder's Shape and CornerRadius from
		// the source. This body fills this class's own Shape slot.
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__		=	new __T_VCL_TMP_STORAGE__();
				}

			if( other == null )
				{
				exception	=	false;
				return;
				}

			// A buffered source supplies Shape only if its slot was assigned.
			if( other.__VCL_TMP_Storage__ != null )
				{
				if( other.__VCL_TMP_Storage__.Shape.IsAssigned() )
					{
					this.Shape	=	other.__VCL_TMP_Storage__.Shape.Get();
					}

				exception 		=	false;
				return;
				}

			// A source with neither a buffer nor a handle has nothing to copy.
			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
				{
				exception		=	false;
				return;
				}

			// Here the source has a handle and no storage, so its Shape getter reads the native value.
			this.Shape	=	other.Shape;

			exception = false;
			}
		finally
			{
			if( exception )
				{
				base.Dispose( true );
				}
			}
	}
	// -------------------------------------------------------------------
	public RectControlBorder( IVclContainer container, Int32 handle ) : base( container, handle )
	{
		bool	exception		=	true;

		try
			{
			// Buffers only when the container buffers.
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__		=	new __T_VCL_TMP_STORAGE__();
				}

			exception = false;
			}
		finally
			{
			if( exception )
				{
				base.Dispose( true );
				}
			}
	}
	// -------------------------------------------------------------------
	public RectControlBorder( IVclContainer container, string property_name, RectControlBorder other ) : base( container, property_name, other )
	{
		// Same copying rules as the handle-based copy constructor.
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__		=	new __T_VCL_TMP_STORAGE__();
				}

			if( other == null )
				{
				exception	=	false;
				return;
				}

			if( other.__VCL_TMP_Storage__ != null )
				{
				if( other.__VCL_TMP_Storage__.Shape.IsAssigned() )
					{
					this.Shape	=	other.__VCL_TMP_Storage__.Shape.Get();
					}

				exception 		=	false;
				return;
				}

			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
				{
				exception		=	false;
				return;
				}

			this.Shape	=	other.Shape;

			exception = false;
			}
		finally
			{
			if( exception )
				{
				base.Dispose( true );
				}
			}
	}
	// -------------------------------------------------------------------
	public RectControlBorder( IVclContainer container, string property_name ) : base( container, property_name )
	{
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__		=	new __T_VCL_TMP_STORAGE__();
				}

			exception = false;
			}
		finally
			{
			if( exception )
				{
				base.Dispose( true );
				}
			}
	}
	// -------------------------------------------------------------------
	public RectControlBorder( IVclContainer container ) : base( container )
	{
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__		=	new __T_VCL_TMP_STORAGE__();
				}

			exception = false;
			}
		finally
			{
			if( exception )
				{
				base.Dispose( true );
				}
			}
	}
	// -------------------------------------------------------------------
	public RectControlBorder() : base()
	{
		bool	exception		=	true;

		try
			{
			// Always buffers, since a parameterless border has no handle to write to.
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			exception = false;
			}
		finally
			{
			if( exception )
				{
				base.Dispose( true );
				}
			}
	}
	// -------------------------------------------------------------------
	void	DisposeStorage()
	{
		// Repeated disposal does nothing. The storage holds nothing that needs disposing.
		if( m_IsDisposed )
			return;
	}
	// -------------------------------------------------------------------
	protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool Disposing)
	{
		// DisposeStorage runs only for explicit disposal, and the base class is disposed even if
		// it throws.
		if( Disposing )
			{
			try
				{
				DisposeStorage();
				}
			finally
				{
				base.Dispose( true );
				}
			}
		else
			base.Dispose( false );
	}
	#endregion
	#region Storage

	private class __T_VCL_TMP_STORAGE__
	{
		/// <summary>
		/// Only this class's Shape; the base class's Shape is held separately.
		/// </summary>
		public VclTmpStorage<BorderShape>	Shape;
	}

	#endregion
}
}
