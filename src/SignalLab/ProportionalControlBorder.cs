/*
 * Adds a Proportional flag to ControlBorder. The flag is buffered in this class's own storage
 * object, separate from the base class's, while no native handle exists; otherwise it is read and
 * written as the native integer property "Proportional". VCL_PopulateStorage and
 * VCL_PopulateFromStorage handle the flag first and then call the base class, which moves Shape
 * and CornerRadius. In each constructor the base constructor runs first and copies the inherited
 * values. This class then creates its buffer if the container buffers, and copies Proportional
 * from a source when one is given.
 */
using System;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
[System.ComponentModel.ToolboxItem( false )]
[System.ComponentModel.Description( "Optionally proportional control border properties class." )]
public class ProportionalControlBorder : ControlBorder
{
	#region Private Fields

	/// <summary>
	/// Independent of ControlBorder's storage field of the same name. Get_Has_Storage here reports
	/// only this field.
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
		if( __VCL_TMP_Storage__ == null )
			{
			__T_VCL_TMP_STORAGE__	storage	= new __T_VCL_TMP_STORAGE__();
			// Read before the field is assigned, so the getter reaches the native value instead of
			// the empty buffer.
			if( 0 != this.Get_Own_Handle() )
				{
				storage.Proportional.Set( this.Proportional );
				}

			__VCL_TMP_Storage__	=	storage;
			}

		// Called whether or not this class already had a buffer, so the base class always buffers
		// its own values too.
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		if( ( 0 != this.Get_Own_Handle() ) && ( __VCL_TMP_Storage__ != null ) )
			{
			__T_VCL_TMP_STORAGE__	storage			=	__VCL_TMP_Storage__;

			// Cleared before the write-back so that the setter, seeing a handle and no storage,
			// takes the native path.
			__VCL_TMP_Storage__	=	null;

			if( storage.Proportional.IsAssigned() )
				{
				this.Proportional	=  storage.Proportional.Get();
				}

			}

		base.VCL_PopulateFromStorage();
	}
	#endregion
	#region Properties

	[System.ComponentModel.DefaultValue( true )]
	[System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	[System.ComponentModel.Browsable( true )]
	[System.ComponentModel.Description( "Specifies if the border is proportional." )]
	[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	public bool	Proportional
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
		// An unassigned slot falls through. For example, a default-constructed border with nothing
		// set has a buffer but no handle, so it returns true, matching DefaultValue(true).
		bool	result;

			// While buffering, the stored value is returned once it is assigned.
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Proportional.IsAssigned() )
				result	=	__VCL_TMP_Storage__.Proportional.Get();

			else if( 0 != this.Get_Own_Handle() )
				{
				// Any nonzero native integer reads as true, and zero reads as false.
				result = ( 0 != Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Proportional" ) );
				}
			else
				result	=	true;

		return result;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			// Without a handle, a buffer is made on demand, so the value is held until
			// VCL_PopulateFromStorage.
			if(( 0 == this.Get_Own_Handle() ) && ( null == __VCL_TMP_Storage__ ))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
				{
				__VCL_TMP_Storage__.Proportional.Set( value );
				return;
				}

			// true is sent as 1 and false as 0.
			Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Proportional", value ? 1 : 0 );
		}
	}
	#endregion
	#region Construction

	public override void	VCL_DestroyIntStorge()
	{
		if( __VCL_TMP_Storage__ != null )
			{
			// The buffered flag is discarded rather than written back, and then the base class
			// handles its own buffer.
			__VCL_TMP_Storage__ = null;
			}

		base.VCL_DestroyIntStorge();
	}
	// -------------------------------------------------------------------
	public ProportionalControlBorder( Int32 handle ) : base( handle )
	{
	}
	// -------------------------------------------------------------------
	public ProportionalControlBorder( IVclContainer container, Int32 handle, ProportionalControlBorder other ) : base( container, handle, other )
	{
		// The base constructor has already copied Shape and CornerRadius, so this body copies only
		// Proportional.
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__				=	new __T_VCL_TMP_STORAGE__();
				}

			// A null source leaves Proportional at its default.
			if( other == null )
				{
				exception	=	false;
				return;
				}

			// A buffered source supplies the flag only if its slot was assigned.
			if( other.__VCL_TMP_Storage__ != null )
				{
				if( other.__VCL_TMP_Storage__.Proportional.IsAssigned() )
					{
					this.Proportional	=	other.__VCL_TMP_Storage__.Proportional.Get();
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

			// The source has a handle here, so its getter reads the native flag.
			this.Proportional	=	other.Proportional;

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

	public ProportionalControlBorder( IVclContainer container, Int32 handle ) : base( container, handle )
	{
		bool	exception		=	true;

		try
			{
			// Buffers only when the container buffers; otherwise Proportional goes to the handle.
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__				=	new __T_VCL_TMP_STORAGE__();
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
	public ProportionalControlBorder( IVclContainer container, string property_name, ProportionalControlBorder other ) : base( container, property_name, other )
	{
		// Same copying rules as the handle-based copy constructor.
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__				=	new __T_VCL_TMP_STORAGE__();
				}

			if( other == null )
				{
				exception	=	false;
				return;
				}

			if( other.__VCL_TMP_Storage__ != null )
				{
				if( other.__VCL_TMP_Storage__.Proportional.IsAssigned() )
					{
					this.Proportional	=	other.__VCL_TMP_Storage__.Proportional.Get();
					}

				exception 		=	false;
				return;
				}

			if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
				{
				exception		=	false;
				return;
				}

			this.Proportional	=	other.Proportional;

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
	public ProportionalControlBorder( IVclContainer container, string property_name ) : base( container, property_name )
	{
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__				=	new __T_VCL_TMP_STORAGE__();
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
	public ProportionalControlBorder( IVclContainer container ) : base( container )
	{
		bool	exception		=	true;

		try
			{
			if( container.Get_Has_Storage() )
				{
				__VCL_TMP_Storage__				=	new __T_VCL_TMP_STORAGE__();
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
	public ProportionalControlBorder() : base()
	{
		bool	exception		=	true;

		try
			{
			// Always buffers, like the base parameterless constructor, which has already created
			// its own buffer.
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
		// Does nothing on repeated disposal. The storage holds nothing that needs disposing.
		if( m_IsDisposed )
			return;
	}
	// -------------------------------------------------------------------
	protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool Disposing)
	{
		// Managed cleanup happens only for explicit disposal; the base class is always disposed,
		// even if DisposeStorage throws.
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

	/// <summary>
	/// Holds only Proportional; Shape and CornerRadius stay with ControlBorder.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public VclTmpStorage<bool>	Proportional;
	}

	#endregion
}
}
