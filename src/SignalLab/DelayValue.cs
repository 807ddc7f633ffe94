/*
 * Holds a signal delay as a value and a mode, samples or time, and keeps both in one of two
 * places. The first is a private temporary storage object, used while there is no own handle or
 * while the container keeps storage. The second is the native integer properties "Value" and
 * "Mode", reached through Access. Setters buffer into storage, creating it when there is no
 * handle. VCL_PopulateStorage copies the live pair into storage. VCL_PopulateFromStorage clears
 * the field and pushes the assigned slots back through the setters, so they land in the native
 * properties.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	[Description("Property class for specifying signal delays.")]
	[ToolboxItem(false)]
	public class DelayValue : Vcl.VclProperty
	{
		private class __T_VCL_TMP_STORAGE__
		{
			/// <summary>
			/// Each slot records whether it was set. The copy and flush paths transfer only slots
			/// that were set, so an untouched field never overwrites a native value.
			/// </summary>
			public VclTmpStorage<Int64> Value = new VclTmpStorage<Int64>();
			public VclTmpStorage<DelayMode> Mode = new VclTmpStorage<DelayMode>();
		}
		
		/// <summary>
		/// Non-null means both properties are served from here rather than from the native object.
		/// </summary>
		private DelayValue.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		
		#region Event Handlers Methods

		#endregion

		#region External

		#region Properties

		#region Mode

		[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[DefaultValue(DelayMode.Samples)]
		[Description("Specifies the mode (samples or time) of the delay.")]
		public DelayMode Mode
		{
			get
			{
				// Unlike Value, this branch does not check IsAssigned. Whenever storage exists,
				// the mode comes from it even if it was never set.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Mode.Get();
				
				if( Get_Own_Handle() != 0 )
					return (DelayMode)Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Mode" );

				return DelayMode.Samples;
			}
			
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new DelayValue.__T_VCL_TMP_STORAGE__();
				
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Mode.Set( value );
				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Mode", (int)value );
			}
		}
		#endregion Mode
		#region Value

		[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue(100)]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[Description("Specifies the value of the delay.")]
		public Int64 Value
		{
			get
			{
				// An unassigned Value slot falls through to the native property or the default.
				// For example, storage that exists with Value never set and no own handle returns
				// 100.
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Value.IsAssigned() )
					return __VCL_TMP_Storage__.Value.Get();
				
				if( Get_Own_Handle() != 0 )
					return Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Value" );

				return 100;
			}
			
			set
			{
				// The first assignment made without a handle creates storage. For example, setting
				// 250 on an unattached delay stores 250, and the getter then returns it.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new DelayValue.__T_VCL_TMP_STORAGE__();
				
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Value.Set( value );
				else
					Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Value", (int)value );
			}
		}
		#endregion Value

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
		/// With a handle, Value and Mode are read from the native object before the field is set.
		/// Without one, the new storage has both slots unassigned, so a later flush changes
		/// nothing.
		/// </summary>
		public override void VCL_PopulateStorage( [MarshalAsAttribute(UnmanagedType.U1)]bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var storage = new DelayValue.__T_VCL_TMP_STORAGE__();
				
				if( Get_Own_Handle() != 0 )
				{
					storage.Value.Set( Value );
					storage.Mode.Set( Mode );
				}
				
				__VCL_TMP_Storage__ = storage;
			}
			
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
			{
				DelayValue.__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				// The field is nulled first so the Value and Mode setters below write to the
				// native properties, not back into storage.
				__VCL_TMP_Storage__ = null;
				
				// Value is written before Mode. Slots that were never set are skipped, leaving the
				// native values in place.
				if( storage.Value.IsAssigned() )
					Value = storage.Value.Get();
				
				if( storage.Mode.IsAssigned() )
					Mode = storage.Mode.Get();
			}
			
			base.VCL_PopulateFromStorage();
		}

	#endregion Methods
	#endregion External

	#region " Designer Generated Code "

	public DelayValue( int handle ) : base( handle )
	{
	}

	/// <summary>
	/// Copy constructor. When other has storage, only its assigned slots are copied. Otherwise, if
	/// other has an own handle, both live values are read and assigned.
	/// </summary>
	public DelayValue( IVclContainer container, int handle, DelayValue other ) : base( container, handle, other )
	{
		bool constructed = false;
		
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new DelayValue.__T_VCL_TMP_STORAGE__();

			if( other == null )
			{
				constructed = true;
				return;
			}
			
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.Value.IsAssigned() )
					Value = other.__VCL_TMP_Storage__.Value.Get();

				if( other.__VCL_TMP_Storage__.Mode.IsAssigned() )
					Mode = other.__VCL_TMP_Storage__.Mode.Get();

				constructed = true;
				return;
			}
			
			// With no storage and no own handle, other's getters could only return the defaults
			// 100 and Samples, so nothing is copied.
			if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
			{
				constructed = true;
				return;
			}
			
			Value = other.Value;
			Mode = other.Mode;
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Without container storage this object starts unbuffered. Its setters then create storage
	/// only if it has no own handle.
	/// </summary>
	public DelayValue( IVclContainer container, int handle ) : base( container, handle )
	{
		bool constructed = false;
		
		try
		{
			if( ! container.Get_Has_Storage() )
			{
				constructed = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new DelayValue.__T_VCL_TMP_STORAGE__();
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// Same copy rules as the handle-based copy constructor. Only the base construction, by
	/// property name, differs.
	/// </summary>
	public DelayValue( IVclContainer container, string property_name, DelayValue other ) : base( container, property_name, other )
	{
		bool constructed = false;
		
		try
		{
			if( container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new DelayValue.__T_VCL_TMP_STORAGE__();

			if( other == null )
			{
				constructed = true;
				return;
			}
			
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.Value.IsAssigned() )
					Value = other.__VCL_TMP_Storage__.Value.Get();

				if( other.__VCL_TMP_Storage__.Mode.IsAssigned() )
					Mode = other.__VCL_TMP_Storage__.Mode.Get();

				constructed = true;
				return;
			}
			
			if( ( ! other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
			{
				constructed = true;
				return;
			}
			
			Value = other.Value;
			Mode = other.Mode;
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	public DelayValue( IVclContainer container, string property_name ) : base( container, property_name )
	{
		bool constructed = false;
		
		try
		{
			if( ! container.Get_Has_Storage() )
			{
				constructed = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new DelayValue.__T_VCL_TMP_STORAGE__();
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	public DelayValue( IVclContainer container ) : base( container )
	{
		bool constructed = false;
		
		try
		{
			if( ! container.Get_Has_Storage() )
			{
				constructed = true;
				return;
			}
			
			__VCL_TMP_Storage__ = new DelayValue.__T_VCL_TMP_STORAGE__();
			
			constructed = true;
		}
		finally
		{
			if( ! constructed )
				base.Dispose( true );
		}
	}

	/// <summary>
	/// The parameterless form always starts with empty storage, so every assignment is buffered
	/// until a flush with a handle.
	/// </summary>
	public DelayValue()
	{
		bool constructed = false;
		
		try
		{
			__VCL_TMP_Storage__ = new DelayValue.__T_VCL_TMP_STORAGE__();
			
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
		// base.Dispose(true) sits in the finally so base resources are released even if
		// DisposeStorage throws.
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
		// Returns early once the object is disposed.
		if( m_IsDisposed )
			return;
	}


	#endregion
}

}
