/*
 * Holds a border's shape and corner radius. While no native handle exists, Shape is kept in a
 * private storage object; once a handle exists, it is read and written through the Access
 * integer-property calls. VCL_PopulateStorage copies the native Shape into that buffer, and
 * VCL_PopulateFromStorage writes an assigned buffered value back and drops the buffer; each then
 * calls the base class. Constructors decide up front whether to buffer: the parameterless one
 * always does, the others only when the container does. Copy constructors take Shape from the
 * source's buffer or its native value. CornerRadius is a child ElementSize that explicit disposal
 * releases.
 */
using System;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
[System.ComponentModel.Description("Control border properties class.")]
[System.ComponentModel.ToolboxItem( false )]
public class ControlBorder : BasicControlBorder
{
	#region Private Fields

	/// <summary>
	/// Non-null only while Shape is buffered. Get_Has_Storage reports exactly this, and the Shape
	/// getter and setter use it in preference to the native handle.
	/// </summary>
	private __T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__;
	/// <summary>
	/// Every constructor creates it, and the CornerRadius setter replaces it rather than changing
	/// it in place.
	/// </summary>
	private ElementSize			__m_VCL_CornerRadius;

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
			// The native value is read before the new storage is assigned to the field, so the
			// Shape getter still reaches the handle. With no handle, the slot is left unassigned.
			__T_VCL_TMP_STORAGE__	storage	=	new __T_VCL_TMP_STORAGE__();

			if( 0 != this.Get_Own_Handle() )
				{
				storage.Shape.Set( this.Shape );
				}

			__VCL_TMP_Storage__	=	storage;
			}

		// The base call runs even when a buffer already existed, so the base class gets its own
		// turn to buffer.
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		// Needs both a handle to write to and a buffer to write from; otherwise any existing
		// buffer is kept as it is.
		if( ( 0 != this.Get_Own_Handle() ) && ( null != __VCL_TMP_Storage__ ) )
			{
			__T_VCL_TMP_STORAGE__	storage			=	__VCL_TMP_Storage__;

			// The field is cleared before the write-back so that the Shape setter sees a handle
			// and no storage, and goes to the native property instead of back into the buffer.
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

	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	[System.ComponentModel.Browsable( true )]
	[System.ComponentModel.Description( "Specifies the corner radius of the border." )]
	public ElementSize CornerRadius
	{
		get
		{
			return	__m_VCL_CornerRadius;
		}
		set
		{
			// The old ElementSize is passed to Remove_VCL_Child before it is replaced. The field
			// then gets a new ElementSize built from value under the name "CornerRadius", not
			// value itself.
			this.Remove_VCL_Child( __m_VCL_CornerRadius );
            __m_VCL_CornerRadius	=	new ElementSize( this, "CornerRadius", value );
		}
	}
	// ====================================================================
 
	[System.ComponentModel.Description( "Specifies the shape of the border." )]
	[System.ComponentModel.DefaultValue( BorderShape.None )]
	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[System.ComponentModel.Browsable( true )]
	[System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	public BorderShape Shape
	{
		get
		{
			// Precedence is buffer, then native handle, then BorderShape.None, which matches the
			// DefaultValue attribute.
			if( __VCL_TMP_Storage__ != null )
				return __VCL_TMP_Storage__.Shape.Get();

			if( 0 != this.Get_Own_Handle() )
				return (BorderShape)Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Shape" );

			return BorderShape.None;
		}
		set
		{
			// With no handle, a buffer is created on demand, so a value set before the native
			// object exists survives until VCL_PopulateFromStorage.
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

	public override void	VCL_DestroyIntStorge()
	{
		if( __VCL_TMP_Storage__ != null )
			{
			// Buffered values are dropped here without being written back.
			__VCL_TMP_Storage__ = null;
			}

		// The child ElementSize gets the same call before the base class does.
		__m_VCL_CornerRadius.VCL_DestroyIntStorge();

		base.VCL_DestroyIntStorge();
	}
	// -------------------------------------------------------------------
	public ControlBorder( Int32 handle ) : base( handle )
	{
		// If the body throws, the finally block disposes the base part, because a constructor that
		// throws never hands the object back.
		bool	exception		=	true;

		try
			{
			__m_VCL_CornerRadius = new ElementSize( this, "CornerRadius" );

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
	public ControlBorder( IVclContainer container, Int32 handle, ControlBorder other ) : base( container, handle, other )
	{
		bool	exception		=	true;

		try
			{

			// The copy buffers only if its container buffers. Whether it does decides where the
			// Shape assignments below end up.
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__		=	new __T_VCL_TMP_STORAGE__();
				}

			// A null source gets a CornerRadius of its own, as the constructors without a source do.
			if( other == null )
				{
				__m_VCL_CornerRadius	=	new ElementSize( this, "CornerRadius" );
				exception	=	false;
				return;
				}

            // CornerRadius is copied from the source before Shape, and in every non-null case.
            __m_VCL_CornerRadius	=	new ElementSize( this, "CornerRadius", other.CornerRadius );

			// A buffered source supplies Shape only if its slot was assigned; otherwise this copy
			// keeps its default.
			if( other.__VCL_TMP_Storage__ != null )
				{
				if( other.__VCL_TMP_Storage__.Shape.IsAssigned() )
					{
					this.Shape	=	other.__VCL_TMP_Storage__.Shape.Get();
					}

				exception 		=	false;
				return;
				}

			// A source with neither a buffer nor a handle has no value to copy.
			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
				{
				exception		=	false;
				return;
				}

			// The source has a handle here, so its getter reads the native Shape. This copy's
			// setter then buffers the value or writes it natively, depending on its own state.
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
	public ControlBorder( IVclContainer container, Int32 handle ) : base( container, handle )
	{
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__		=	new __T_VCL_TMP_STORAGE__();
				}

            __m_VCL_CornerRadius	=	new ElementSize( this, "CornerRadius" );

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
	public ControlBorder( IVclContainer container, string property_name, ControlBorder other ) : base( container, property_name, other )
	{
		// Same copying rules as the handle-based copy constructor, with the base built from a
		// property name instead of a handle.
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__		=	new __T_VCL_TMP_STORAGE__();
				}

			if( other == null )
				{
				__m_VCL_CornerRadius	=	new ElementSize( this, "CornerRadius" );
				exception	=	false;
				return;
				}

            __m_VCL_CornerRadius	=	new ElementSize( this, "CornerRadius", other.CornerRadius );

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
	public ControlBorder( IVclContainer container, string property_name ) : base( container, property_name )
	{
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__		=	new __T_VCL_TMP_STORAGE__();
				}

            __m_VCL_CornerRadius	=	new ElementSize( this, "CornerRadius" );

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
	public ControlBorder( IVclContainer container ) : base( container )
	{
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__		=	new __T_VCL_TMP_STORAGE__();
				}

            __m_VCL_CornerRadius	=	new ElementSize( this, "CornerRadius" );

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
	public ControlBorder() : base()
	{
		bool	exception		=	true;

		try
			{
			// With no container and no handle there is nothing to write to, so the parameterless
			// border always starts out buffering.
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            __m_VCL_CornerRadius	=	new ElementSize( this, "CornerRadius" );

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
	void	DisposeMembers()
	{
		// A second dispose does nothing, so the corner radius is released only once.
		if( m_IsDisposed )
			return;

        if( __m_VCL_CornerRadius != null )
            __m_VCL_CornerRadius.Dispose();
	}
	// -------------------------------------------------------------------
	protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool Disposing)
	{
		// DisposeMembers runs only for explicit disposal; the base class is disposed even if it
		// throws.
		if( Disposing )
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
	#endregion
	#region Storage

	/// <summary>
	/// One slot per buffered property; at this level Shape is the only one.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public VclTmpStorage<BorderShape>	Shape;
	}

	#endregion
}
}
