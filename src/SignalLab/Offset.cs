/*
 * Represents an X, Y offset pair, CX and CY, and is the base that CoordinateOffset extends. Each
 * coordinate is read from a private temporary storage object when one exists. Otherwise it is read
 * from the native integer property of the same name when there is an own handle, and otherwise it
 * is 0. Setters buffer into storage, creating it when there is no handle. VCL_PopulateStorage and
 * VCL_PopulateFromStorage move both values between storage and the native object. The constructors
 * decide up front whether storage exists, based on the container's storage state or, for copies,
 * on the source offset.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	[Description("X, Y offsets property class.")]
	[ToolboxItem(false)]
	public class Offset : Vcl.VclProperty
	{
		/// <summary>
		/// Slots track assignment, so only coordinates actually set are carried over by flushes and
		/// copies.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<Int32> CX = new VclTmpStorage<Int32>();
			public VclTmpStorage<Int32> CY = new VclTmpStorage<Int32>();
		}
		
		/// <summary>
		/// This field belongs to Offset alone. A derived class keeps its own separate storage for
		/// its own properties.
		/// </summary>
		private Offset.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		
		#region Event Handlers Methods

		#endregion

		#region External

		#region Properties

		#region CX

		[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue(0)]
		[Description("X offset.")]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public Int32 CX
		{
			get
			{
				// Storage wins over the native property. With storage present, CX reads the slot
				// even when an own handle exists.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.CX.Get();
				
				if( Get_Own_Handle() != 0 )
					return Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "CX" );

				return 0;
			}
			
			set
			{
				// A setter called with no handle and no storage creates storage so the value is
				// not lost. For example, setting CX = 5 before attachment keeps 5 until the flush.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new Offset.__T_VCL_TMP_STORAGE__();
				
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.CX.Set( value );
				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "CX", value );
			}
		}
		#endregion CX
		#region CY

		[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Y offset.")]
		public Int32 CY
		{
			get
			{
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.CY.Get();
				
				if( Get_Own_Handle() != 0 )
					return Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "CY" );

				return 0;
			}
			
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new Offset.__T_VCL_TMP_STORAGE__();
				
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.CY.Set( value );
				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "CY", value );
			}
		}
		#endregion CY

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
		/// Values are captured before the field is assigned, so CX and CY still read the native
		/// properties. Existing storage is kept as is.
		/// </summary>
		public override void VCL_PopulateStorage( [MarshalAsAttribute(UnmanagedType.U1)]bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var storage = new Offset.__T_VCL_TMP_STORAGE__();
				
				if( Get_Own_Handle() != 0 )
				{
					storage.CX.Set( CX );
					storage.CY.Set( CY );
				}
				
				__VCL_TMP_Storage__ = storage;
			}
			
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
			{
				// The field is nulled first so the CX and CY setters write straight to the native
				// object instead of re-buffering.
				Offset.__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				
				// A coordinate never set since buffering is skipped, leaving the native value
				// unchanged.
				if( storage.CX.IsAssigned() )
					CX = storage.CX.Get();
				
				if( storage.CY.IsAssigned() )
					CY = storage.CY.Get();
			}
			
			base.VCL_PopulateFromStorage();
		}

	#endregion Methods
	#endregion External

	#region " Designer Generated Code "

	/// <summary>
	/// Creates no storage. A later setter creates it only if there is no own handle.
	/// </summary>
	public Offset( int handle ) : base( handle )
	{
	}

	/// <summary>
	/// Copy constructor. It copies assigned slots from other's storage if present, otherwise
	/// other's live values when other has an own handle, and otherwise nothing.
	/// </summary>
	public Offset( IVclContainer container, int handle, Offset other ) : base( container, handle, other )
	{
		bool constructed = false;
		
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new Offset.__T_VCL_TMP_STORAGE__();

			if( other == null )
			{
				constructed = true;
				return;
			}
			
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.CX.IsAssigned() )
					CX = other.__VCL_TMP_Storage__.CX.Get();

				if( other.__VCL_TMP_Storage__.CY.IsAssigned() )
					CY = other.__VCL_TMP_Storage__.CY.Get();

				constructed = true;
				return;
			}
			
			// No storage and no own handle means other's getters would only return 0, so copying
			// is skipped.
			if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
			{
				constructed = true;
				return;
			}
			
			// CX is assigned before CY. Each setter sends its value to storage or the native
			// property according to this object's state.
			CX = other.CX;
			CY = other.CY;
			
			constructed = true;
		}
		finally
		{
			// Any exception leaves constructed false, so the partly built object releases its base
			// resources before the exception propagates.
			if( ! constructed )
				base.Dispose( true );
		}
	}

	public Offset( IVclContainer container, int handle ) : base( container, handle )
	{
		bool constructed = false;
		
		try
		{
			if( ! container.Get_Has_Storage() )
			{
				constructed = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new Offset.__T_VCL_TMP_STORAGE__();
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Follows the same copy rules as the handle-based copy constructor, with construction done by
	/// property name.
	/// </summary>
	public Offset( IVclContainer container, string property_name, Offset other ) : base( container, property_name, other )
	{
		bool constructed = false;
		
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new Offset.__T_VCL_TMP_STORAGE__();

			if( other == null )
			{
				constructed = true;
				return;
			}
			
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.CX.IsAssigned() )
					CX = other.__VCL_TMP_Storage__.CX.Get();

				if( other.__VCL_TMP_Storage__.CY.IsAssigned() )
					CY = other.__VCL_TMP_Storage__.CY.Get();

				constructed = true;
				return;
			}
			
			if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
			{
				constructed = true;
				return;
			}
			
			CX = other.CX;
			CY = other.CY;
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Storage is created only when the container has storage; otherwise the setters fall back to
	/// the native property or to lazily created storage.
	/// </summary>
	public Offset( IVclContainer container, string property_name ) : base( container, property_name )
	{
		bool constructed = false;
		
		try
		{
			if( ! container.Get_Has_Storage() )
			{
				constructed = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new Offset.__T_VCL_TMP_STORAGE__();
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	public Offset( IVclContainer container ) : base( container )
	{
		bool constructed = false;
		
		try
		{
			if( ! container.Get_Has_Storage() )
			{
				constructed = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new Offset.__T_VCL_TMP_STORAGE__();
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Always creates storage, so a standalone offset buffers CX and CY until a flush with a
	/// handle.
	/// </summary>
	public Offset()
	{
		bool constructed = false;
		
		try
		{
			__VCL_TMP_Storage__ = new Offset.__T_VCL_TMP_STORAGE__();
			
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
		// Only a disposing call runs DisposeStorage. The finally makes base disposal happen even
		// if DisposeStorage throws.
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
		// Skipped once disposed. The storage holds nothing that needs disposing.
		if( m_IsDisposed )
			return;
	}


	#endregion
}

}
