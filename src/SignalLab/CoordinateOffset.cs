/*
 * Adds a coordinate mode to the X, Y offset property. The mode is held either in a private
 * temporary storage object or in the native integer property that Access reaches by the name
 * "CoordinateMode". While there is no own handle, the setter creates the storage and buffers the
 * value there. VCL_PopulateStorage copies the live value into storage, and VCL_PopulateFromStorage
 * writes it back. Both then call the Offset overrides, so CX and CY take the same path.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	[Description("X, Y offsets from a variable coordinate property class.")]
	[ToolboxItem(false)]
	public class CoordinateOffset : Offset
	{
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<CoordinateMode> CoordinateMode = new VclTmpStorage<CoordinateMode>();
		}
		
		/// <summary>
		/// Null means the mode lives in the native property. Non-null means reads and writes go
		/// here, even when a handle exists.
		/// </summary>
		private CoordinateOffset.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		
		#region Event Handlers Methods

		#endregion

		#region External

		#region Properties

		#region CoordinateMode

		/// <summary>
		/// DefaultValue matches the getter's last fallback. The designer therefore serializes the
		/// mode only when it differs from FromOffset.
		/// </summary>
		[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue(CoordinateMode.FromOffset)]
		[Description("Specifies the coordinate mode.")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public CoordinateMode CoordinateMode
		{
			get
			{
				// Storage takes priority over the native property, so a buffered mode wins until
				// VCL_PopulateFromStorage clears the field.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.CoordinateMode.Get();
				
				if( Get_Own_Handle() != 0 )
					return (CoordinateMode)Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "CoordinateMode" );

				return CoordinateMode.FromOffset;
			}
			
			set
			{
				// With no handle and no storage there is nowhere to write. The first assignment
				// therefore creates the storage that VCL_PopulateFromStorage later flushes.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new CoordinateOffset.__T_VCL_TMP_STORAGE__();
				
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.CoordinateMode.Set( value );
				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "CoordinateMode", (int)value );
			}
		}
		#endregion CoordinateMode

		#endregion Properties
		#region Methods

		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}
			
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// The mode is read before the new storage is assigned to the field, so the getter still
		/// reads the native property. Storage that already exists is left alone, so buffered values
		/// are not overwritten.
		/// </summary>
		public override void VCL_PopulateStorage( [MarshalAsAttribute(UnmanagedType.U1)]bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var storage = new CoordinateOffset.__T_VCL_TMP_STORAGE__();
				
				if( Get_Own_Handle() != 0 )
					storage.CoordinateMode.Set( this.CoordinateMode );
				
				__VCL_TMP_Storage__ = storage;
			}
			
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
			{
				CoordinateOffset.__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				// Clearing the field before calling the setter means the setter sees no storage
				// and a nonzero handle. It therefore writes the mode to the native property
				// instead of back into storage.
				__VCL_TMP_Storage__ = null;
				
				if( storage.CoordinateMode.IsAssigned() )
					this.CoordinateMode = storage.CoordinateMode.Get();
			}
			
			base.VCL_PopulateFromStorage();
		}

	#endregion Methods
	#endregion External

	#region " Designer Generated Code "

	public CoordinateOffset( int handle ) : base( handle )
	{
	}

	/// <summary>
	/// The base copies CX and CY. The mode then comes from other's storage if it has one, and from
	/// other's live property otherwise.
	/// </summary>
	public CoordinateOffset( IVclContainer container, int handle, CoordinateOffset other ) : base( container, handle, other )
	{
		bool constructed = false;
		
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new CoordinateOffset.__T_VCL_TMP_STORAGE__();

			if( other == null )
			{
				constructed = true;
				return;
			}
			
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.CoordinateMode.IsAssigned() )
					this.CoordinateMode = other.__VCL_TMP_Storage__.CoordinateMode.Get();

				constructed = true;
				return;
			}
			
			// An other with neither storage nor an own handle holds nothing to copy, so the
			// constructor stops here.
			if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
			{
				constructed = true;
				return;
			}
			
			// Here other has a handle, so its getter reads the native property. This setter then
			// writes to this object's storage or native property, whichever its own state selects.
			this.CoordinateMode = other.CoordinateMode;
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Storage is created only when the container has storage. Otherwise the mode goes to the
	/// native property, or to storage the setter creates if there is no own handle.
	/// </summary>
	public CoordinateOffset( IVclContainer container, int handle ) : base( container, handle )
	{
		bool constructed = false;
		
		try
		{
			if( ! container.Get_Has_Storage() )
			{
				constructed = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new CoordinateOffset.__T_VCL_TMP_STORAGE__();
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	public CoordinateOffset( IVclContainer container, string property_name, CoordinateOffset other ) : base( container, property_name, other )
	{
		bool constructed = false;
		
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new CoordinateOffset.__T_VCL_TMP_STORAGE__();

			if( other == null )
			{
				constructed = true;
				return;
			}
			
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.CoordinateMode.IsAssigned() )
					this.CoordinateMode = other.__VCL_TMP_Storage__.CoordinateMode.Get();

				constructed = true;
				return;
			}
			
			if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
			{
				constructed = true;
				return;
			}
			
			this.CoordinateMode = other.CoordinateMode;
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	public CoordinateOffset( IVclContainer container, string property_name ) : base( container, property_name )
	{
		bool constructed = false;
		
		try
		{
			if( ! container.Get_Has_Storage() )
			{
				constructed = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new CoordinateOffset.__T_VCL_TMP_STORAGE__();
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	public CoordinateOffset( IVclContainer container ) : base( container )
	{
		bool constructed = false;
		
		try
		{
			if( ! container.Get_Has_Storage() )
			{
				constructed = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new CoordinateOffset.__T_VCL_TMP_STORAGE__();
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// With no container, storage is always created, so the mode stays buffered until
	/// VCL_PopulateFromStorage runs with a handle.
	/// </summary>
	public CoordinateOffset()
	{
		bool constructed = false;
		
		try
		{
			__VCL_TMP_Storage__ = new CoordinateOffset.__T_VCL_TMP_STORAGE__();
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	protected override void Dispose( [MarshalAsAttribute(UnmanagedType.U1)] bool Disposing )
	{
		// A disposing call runs DisposeStorage, and the finally still reaches base disposal if
		// that throws. A finalizer call skips DisposeStorage.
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

	void DisposeStorage()
	{
		// Returns early once the object has already been disposed.
		if( m_IsDisposed )
			return;
	}


	#endregion
}

}
