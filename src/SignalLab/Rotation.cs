/*
 * Holds a rotation angle and a width, keeping them in a deferred storage while one exists and on
 * the native object otherwise. Setters write to storage when it exists, or create it when there is
 * neither storage nor a handle; otherwise they write to the handle. Getters read storage first,
 * then the handle, and fall back to 0. VCL_PopulateStorage snapshots native values into new
 * storage, and VCL_PopulateFromStorage pushes assigned values back and drops the storage.
 * Container constructors start in storage mode only when the container is storing, and the
 * parameterless constructor always does.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ixvotix.SignalLab
{
	[ System.ComponentModel.Description( "Rotation properties class." ) ]
	[ System.ComponentModel.ToolboxItem( false ) ]
	public class Rotation : BasicControlProperty
	{
		/// <summary>
		/// Each slot records whether it was assigned, so copying and pushing touch only values that
		/// were set.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<float> Angle = new Vcl.VclTmpStorage<float>();
			public Vcl.VclTmpStorage<float> Width = new Vcl.VclTmpStorage<float>();
		};

		 private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				// Built in a local and published only after the reads, so the Angle and Width
				// getters still read the native handle.
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					storage.Angle.Set( Angle );
					storage.Width.Set( Width );
				}

				__VCL_TMP_Storage__ = storage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
			{
				__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				// Cleared first so the Angle and Width setters below write to the native handle,
				// not back into this storage.
				__VCL_TMP_Storage__ = null;
				if( storage.Angle.IsAssigned() )
					Angle = storage.Angle.Get();

				if( storage.Width.IsAssigned() )
					Width = storage.Width.Get();
			}

			base.VCL_PopulateFromStorage();
		}

		[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ System.ComponentModel.Description( "Specifies the angle of the rotation." ) ]
		[ System.ComponentModel.Browsable( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public float Angle
		{
			get
			{
				// Storage wins whenever it exists, even for an unassigned slot.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Angle.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetFloatProperty( Get_VCL_Handle(), "Angle" );

				return 0;
			}
			set
			{
				// Creating storage here keeps a value set on a detached rotation. For example,
				// Width = 120 with no handle is stored, then written to the native object by
				// VCL_PopulateFromStorage.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Angle.Set( value );
					return;
				}

				Vcl.Native.Access.VCL_SetFloatProperty( Get_VCL_Handle(), "Angle", value );
			}
		}

		[ System.ComponentModel.Description( "Specifies the width of the component when rotated to arbitrary angle." ) ]
		[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ System.ComponentModel.Browsable( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public float Width
		{
			get
			{
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Width.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetFloatProperty( Get_VCL_Handle(), "Width" );

				return 0;
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Width.Set( value );
					return;
				}

				Vcl.Native.Access.VCL_SetFloatProperty( Get_VCL_Handle(), "Width", value );
			}
		}

		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				// Discards stored values without pushing them to the native object.
				__VCL_TMP_Storage__ = null;
			}

			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Wraps an existing handle without creating storage, so reads and writes go straight to
		/// the native object.
		/// </summary>
		public Rotation  ( int handle ) : base( handle )
		{
		}

		public Rotation( Vcl.IVclContainer container, int handle, Rotation other ) : base( container, handle, other )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
					return;

				// A storing source has only its assigned slots copied, through this object's
				// setters.
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Angle.IsAssigned() )
						Angle = other.__VCL_TMP_Storage__.Angle.Get();

					if( other.__VCL_TMP_Storage__.Width.IsAssigned() )
						Width = other.__VCL_TMP_Storage__.Width.Get();

					return;
				}

				// A source with neither storage nor a handle has only defaults, so nothing is
				// copied.
				if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ))
					return;

				Angle = other.Angle;
				Width = other.Width;
			}
			catch
			{
				Dispose( true );
				throw;
			}
		}

		public Rotation( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			try
			{
				// Storage is created only when the container is itself storing values.
				if( !container.Get_Has_Storage() )
					return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		/// <summary>
		/// Follows the same copy rules as the handle-based copy constructor.
		/// </summary>
		public Rotation( Vcl.IVclContainer container, string property_name, Rotation other ) : base( container, property_name, other )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
					return;

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Angle.IsAssigned() )
						Angle = other.__VCL_TMP_Storage__.Angle.Get();

					if( other.__VCL_TMP_Storage__.Width.IsAssigned() )
						Width = other.__VCL_TMP_Storage__.Width.Get();

					return;
				}

				if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ))
					return;

				Angle = other.Angle;
				Width = other.Width;
			}
			catch
			{
				Dispose( true );
				throw;
			}
		}

		public Rotation( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			try
			{
				if( !container.Get_Has_Storage() )
					return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		public Rotation( Vcl.IVclContainer container ) : base( container )
		{
			try
			{
				if( !container.Get_Has_Storage() )
					return;

				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		public Rotation() : base()
		{
			try
			{
				// There is no container or handle, so storage always starts present.
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		void DisposeStorage()
		{
			if( m_IsDisposed )
				return;
		}

		 /// <summary>
		 /// Storage is released only on explicit disposal; finally makes sure the base is still
		 /// disposed.
		 /// </summary>
		 protected override void Dispose( bool disposing )
		{
			if( disposing )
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
	}
}
