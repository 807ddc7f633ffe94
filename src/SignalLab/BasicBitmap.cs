/*
 * Wraps a native bitmap object reached through a handle and exposes its pixel format, width and
 * height as properties. While the wrapper owns no handle, or while a storage object exists,
 * property writes go into a private storage object instead of the native bitmap. Reads check that
 * storage first, then the native bitmap, and otherwise return zero. VCL_PopulateStorage snapshots
 * native values into storage, and VCL_PopulateFromStorage replays buffered values onto the native
 * bitmap once a handle exists, so the pair brackets any period without a usable handle. Resize,
 * SetSize and ToBitmap skip the storage and call the native bitmap directly.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;

namespace Ixvotix.SignalLab
{
    /// <summary>
    /// ToolboxItem(false) keeps the class out of the designer toolbox.
    /// </summary>
    [System.ComponentModel.Description( "Bitmap wrapper class for thread safe bitmap access." )]
    [System.ComponentModel.ToolboxItem( false )]
	public class BasicBitmap : Ixvotix.Vcl.VclProperty
	{
		/// <summary>
		/// Holds property values written while buffering is active; each field tracks whether it
		/// was ever assigned, so only values that were actually set get replayed.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{ // Temporary Storage Class
			public Ixvotix.Vcl.VclTmpStorage<Ixvotix.Vcl.PixelFormat>	PixelFormat;
			public Ixvotix.Vcl.VclTmpStorage<int>	Height;
			public Ixvotix.Vcl.VclTmpStorage<int>	Width;
		}
		/// <summary>
		/// Non-null exactly while values are being buffered; every property accessor checks it
		/// before touching the native bitmap.
		/// </summary>
		private __T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__;

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Get_Has_Storage()
		{
			// Reports whether values are currently buffered rather than written to the native
			// bitmap.
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// The property has a setter only, and the designer neither shows nor serializes it.
		/// </summary>
		[ System.ComponentModel.Description( "Specifies the pixel format of the bitmap." ), System.ComponentModel.Browsable( false ), System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public Ixvotix.Vcl.PixelFormat PixelFormat
		{
			set
			{
				// With no handle yet, storage is created on first write, so the value survives
				// until a handle exists.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				// Once storage exists it takes every write, even after a handle has appeared,
				// until VCL_PopulateFromStorage clears it.
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.PixelFormat.Set( value );
				}
				else
				{
					Ixvotix.SignalLab.Native.TVLBasicBitmap.SetPixelFormat( Get_Own_Handle(), value );
				}
			}
		}

		[ System.ComponentModel.Browsable( false ), System.ComponentModel.Description( "The Height of the Bitmap." ), System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public int Height
		{
			get
			{
				int	height;
				// Lookup order is storage, then native bitmap, then 0; for example, a wrapper with
				// neither storage nor handle reports a height of 0.
				if( __VCL_TMP_Storage__ != null )
				{
					height = __VCL_TMP_Storage__.Height.Get();
				}
				else
				if( Get_Own_Handle() != 0 )
				{
					height = Ixvotix.SignalLab.Native.TVLBasicBitmap.GetVC_Height( Get_Own_Handle() );
				}
				else
				{
					height = 0;
				}
				return height;
			}
			set
			{
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Height.Set( value );
				}
				else
				{
					Ixvotix.SignalLab.Native.TVLBasicBitmap.SetHeight( Get_Own_Handle(), value );
				}
			}
		}

		[ System.ComponentModel.Browsable( false ), System.ComponentModel.Description( "The Width of the Bitmap." ), System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public int Width
		{
			get
			{
				int	width;
				// Same storage, then native, then zero order as Height.
				if( __VCL_TMP_Storage__ != null )
				{
					width = __VCL_TMP_Storage__.Width.Get();
				}
				else
				if( Get_Own_Handle() != 0 )
				{
					width = Ixvotix.SignalLab.Native.TVLBasicBitmap.GetVC_Width( Get_Own_Handle() );
				}
				else
				{
					width = 0;
				}
				return width;
			}
			set
			{
				// Same buffering rule as the PixelFormat and Height setters.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Width.Set( value );
				}
				else
				{
					Ixvotix.SignalLab.Native.TVLBasicBitmap.SetWidth( Get_Own_Handle(), value );
				}
			}
		}

		/// <summary>
		/// Unlike the property setters, these calls go straight to the native bitmap with the
		/// current handle and leave any buffered Width or Height untouched.
		/// </summary>
		public void Resize( int AWidth, int AHeight )
		{
			Ixvotix.SignalLab.Native.TVLBasicBitmap.Resize( Get_Own_Handle(), AWidth, AHeight );
		}

		public void SetSize( int AWidth, int AHeight )
		{
			Ixvotix.SignalLab.Native.TVLBasicBitmap.SetSize( Get_Own_Handle(), AWidth, AHeight );
		}

		/// <summary>
		/// The caller supplies the target Bitmap; the native call receives it together with this
		/// wrapper's handle.
		/// </summary>
		public void ToBitmap( Bitmap ABitmap )
		{
			Ixvotix.SignalLab.Native.TVLBasicBitmap.ToBitmap( Get_Own_Handle(), ABitmap );
		}

		public override void VCL_DestroyIntStorge()
		{
			// Discards buffered values without replaying them, then lets the base class clear its
			// own storage.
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
				// With a handle, the native size is snapshotted, so a read after this returns it.
				// The pixel format has no getter and stays unassigned.
				__T_VCL_TMP_STORAGE__	storage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					storage.Height.Set( Height );
					storage.Width.Set( Width );
				}
				// Storage is assigned only after the reads above, because the Height and Width
				// getters check storage first; assigning it earlier would make them read from the
				// new, empty storage instead of the native bitmap.
				__VCL_TMP_Storage__ = storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			// Buffered pixel format, width and height are replayed onto the native bitmap once
			// storage is cleared, so the setters write through.
			if( this.Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				var storage = __VCL_TMP_Storage__;
				// Replay order is pixel format, then width, then height; entries never assigned
				// are skipped, leaving the native value as it is.
				__VCL_TMP_Storage__ = null;
				if( storage.PixelFormat.IsAssigned() )
				{
					PixelFormat = storage.PixelFormat.Get();
				}
				if( storage.Width.IsAssigned() )
				{
					Width = storage.Width.Get();
				}
				if( storage.Height.IsAssigned() )
				{
					Height = storage.Height.Get();
				}
			}
			// The base call runs in every case, even when nothing was replayed.
			base.VCL_PopulateFromStorage();
		}

		protected void _VCL_InitializeDefaults( [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened )
		{
			// Passes the library from _LoagVCLLibrary_ and two fixed name strings to
			// VCL_CreateCall and keeps the result in m_Handle.
			m_Handle = VCL_CreateCall( Ixvotix.SignalLab.Native.TVLBasicBitmap._LoagVCLLibrary_(), "@Vlbasicbitmap@TVLBasicBitmap@", "@Vlbasicbitmap@TVLBasicBitmap@$bctr$qqrv" );
			// The base always receives true for Opened, whatever the caller passed.
			base._VCL_InitializeDefaults( FormInitSection, true );
		}

        /// <summary>
        /// The argument is not used; both constructors create their own native bitmap.
        /// </summary>
        public BasicBitmap( int unused ) : base( 100 )
		{
			// The flag stays false if initialization throws, so the finally block disposes the
			// base before the exception leaves the constructor.
			bool	succeeded = false;
			
			try
			{
				_VCL_InitializeDefaults( false, true );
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

        /// <summary>
        /// Same creation path as the other constructor; the two differ only in the Opened value,
        /// which _VCL_InitializeDefaults does not forward.
        /// </summary>
        public BasicBitmap() : base( 100 )
		{
			bool	succeeded = false;
			
			try
			{
				_VCL_InitializeDefaults( false, false );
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

		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			if( disposing )
			{
				// base.Dispose(true) runs in the finally even if DisposeStorage throws.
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
			{
				// When disposing is false, only the base runs and DisposeStorage is skipped.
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
}  // namespace Ixvotix.SignalLab
