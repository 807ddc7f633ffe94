/*
 * Adds a Visible flag to a BasicControlProperty using the same buffering scheme as the rest of the
 * library. While storage exists, or no own handle exists, reads and writes go to a private storage
 * object; otherwise they go to the native object's integer property "Visible". The constructors
 * decide up front whether to buffer, following the container's Get_Has_Storage, and the
 * parameterless one always buffers. The copying constructors then pull Visible from another
 * instance through CopyFrom. VCL_PopulateStorage and VCL_PopulateFromStorage move the flag into
 * storage and back out again around periods without a handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab
{
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description( "Base abstract class for optional properties." )]
	public class OptionalInstrumentProperty : BasicControlProperty
	{
		/// <summary>
		/// Buffers the single Visible value together with an assigned marker.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{ // Temporary Storage Class
			public Vcl.VclTmpStorage<bool>	Visible;
		}
		private __T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__;


		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Unlike the hidden bitmap properties, Visible is shown and serialized by the designer and
		/// edited with LocalPropertyEditor.
		/// </summary>
		[ System.ComponentModel.Browsable( true ), System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.Editor( typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor) ), System.ComponentModel.Description( "Specifies if the component object will be visible." ) ]
		public bool Visible
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool	visible;
				// Handle checks use Get_Own_Handle, while native access goes through
				// Get_VCL_Handle.
				if( __VCL_TMP_Storage__ != null )
				{
					visible = __VCL_TMP_Storage__.Visible.Get();
				}
				else
				if( Get_Own_Handle() != 0 )
				{
					// Any nonzero integer counts as visible; for example, 2 reads as true.
					visible = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Visible" ) != 0;
				}
				else
				{
					visible = false;
				}
				return visible;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// With no own handle and no storage, storage is created so the write is buffered
				// instead of lost.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Visible.Set( value );
				}
				else
				{
					// The boolean goes to the native side as 1 or 0.
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Visible", value ? 1 : 0 );
				}
			}
		}

		public override void VCL_DestroyIntStorge()
		{
			// Drops a buffered Visible without replaying it.
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}

		public override void VCL_PopulateStorage( [MarshalAs(UnmanagedType.U1)] bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				var storage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					storage.Visible.Set( Visible );
				}
				// Assigned only after reading Visible above, since the getter checks storage first
				// and would otherwise read the new, empty storage.
				__VCL_TMP_Storage__ = storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( this.Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				var storage = __VCL_TMP_Storage__;
				// Clearing the field first makes the setter below write to the native object
				// rather than back into storage.
				__VCL_TMP_Storage__ = null;
				if( storage.Visible.IsAssigned() )
				{
					Visible = storage.Visible.Get();
				}
			}
			base.VCL_PopulateFromStorage();
		}

		/// <summary>
		/// No storage is created here, so writes go through to the native object whenever the base
		/// holds a handle.
		/// </summary>
		public OptionalInstrumentProperty( int handle ) : base( handle )
		{
		}

		public OptionalInstrumentProperty( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			bool	succeeded = false;
			
			try
			{
				// Storage follows the container: a buffering container yields a buffering child.
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				succeeded = true;
			}
			finally
			{
				if( !succeeded )
				{
					base.Dispose( true );
				}
			}
		}

		public OptionalInstrumentProperty( Vcl.IVclContainer container, int handle, OptionalInstrumentProperty other ) : base( container, handle, other )
		{
			bool	succeeded = false;
			
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				// CopyFrom runs after storage setup, so the copied value goes to storage when the
				// container buffers and to the native object otherwise.
				CopyFrom( other );
				succeeded = true;
			}
			finally
			{
				if( !succeeded )
				{
					base.Dispose( true );
				}
			}
		}

		public OptionalInstrumentProperty( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			bool	succeeded = false;
			
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				succeeded = true;
			}
			finally
			{
				if( !succeeded )
				{
					base.Dispose( true );
				}
			}
		}

		public OptionalInstrumentProperty( Vcl.IVclContainer container, string property_name, OptionalInstrumentProperty other ) : base( container, property_name, other )
		{
			bool	succeeded = false;
			
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				CopyFrom( other );
				succeeded = true;
			}
			finally
			{
				if( !succeeded )
				{
					base.Dispose( true );
				}
			}
		}

		public OptionalInstrumentProperty( Vcl.IVclContainer container ) : base( container )
		{
			bool	succeeded = false;
			
			try
			{
				if( container.Get_Has_Storage() )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				succeeded = true;
			}
			finally
			{
				if( !succeeded )
				{
					base.Dispose( true );
				}
			}
		}

		public OptionalInstrumentProperty() : base()
		{
			bool	succeeded = false;
			
			try
			{
				// With no container or handle to consult, buffering is unconditional.
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				succeeded = true;
			}
			finally
			{
				if( !succeeded )
				{
					base.Dispose( true );
				}
			}
		}

		private void CopyFrom( OptionalInstrumentProperty other )
		{
			// A null source copies nothing.
			if( other == null )
			{
				return;
			}
			// From a buffered source only an assigned value is copied, so an unset Visible leaves
			// this instance's value alone.
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.Visible.IsAssigned() )
				{
					Visible = other.__VCL_TMP_Storage__.Visible.Get();
				}
			}
			else
			if( other.Get_Has_Storage() || other.Get_Own_Handle() != 0 )
			{
				Visible = other.Visible;
			}
		}

		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			if( disposing )
			{
				try
				{
					DisposeStorage();
				}
				finally
				{
					// base.Dispose(true) runs even if DisposeStorage throws.
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}

		private void DisposeStorage()
		{
			if( m_IsDisposed )
			{
				return;
			}
		}
	}
}
