/*
 * Wraps two native GDI+ lists, one of points and one of colors, as designer properties that the
 * code reaches through a handle. Each indexer, Count, Clear, Add, BeginUpdate and EndUpdate call
 * passes Get_Own_Handle() to the matching Ixvotix.SignalLab.Native method, so the list data lives
 * on the native side and is never cached here. Only InternalData is kept in managed state: its
 * setter stores the binary data and makes this instance its owner. Constructors that take another
 * instance take over its InternalData, and they call base.Dispose(true) if that step throws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Vcl;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Point list property, hidden from the toolbox; every member works on the native list named by
	/// this instance's handle.
	/// </summary>
	[Description( "GDI+ list of point coordinates class." )]
	[ToolboxItem( false )]
	public class GPPoints : VclProperty
	{
		[IndexerName( "Items" )]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Description( "Allows access to individual point from the list." )]
		public PointF this[ int Index ]
		{
		    // Reads the point at Index straight from the native list; no bounds check is made
		    // here, so a bad Index is handled however the native side handles it.
		    get
			{
                return Ixvotix.SignalLab.Native.TLPGPPoints.GetItem(Get_Own_Handle(), Index);
			}
			set
			{
                Ixvotix.SignalLab.Native.TLPGPPoints.SetItem(Get_Own_Handle(), Index, value );
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Description( "Returns the count of points." )]
		public int Count
		{
			get
			{
                // Asked of the native list on each read, so it reflects Add and Clear at once.
                return Ixvotix.SignalLab.Native.TLPGPPoints.GetCount(Get_Own_Handle());
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public override VclBinaryData	 InternalData
        {
            get
            {
				return fBinaryData;
			}
			// A null value is stored without a SetOwner call; a non-null value is bound to this
			// instance as owner.
			set
			{
				fBinaryData = value;
				if( fBinaryData != null )
					fBinaryData.SetOwner( this );
			}
		}

		public void Clear()
		{
			Ixvotix.SignalLab.Native.TLPGPPoints.Clear( Get_Own_Handle() );	
		}

		public void Add( float X, float Y )
		{
			Ixvotix.SignalLab.Native.TLPGPPoints.Add( Get_Own_Handle(), X, Y );	
		}

		/// <summary>
		/// BeginUpdate and EndUpdate only forward with the handle; any batching between them is up
		/// to the native list.
		/// </summary>
		public void BeginUpdate()
		{
			Ixvotix.SignalLab.Native.TLPGPPoints.BeginUpdate( Get_Own_Handle() );	
		}

		public void EndUpdate()
		{
			Ixvotix.SignalLab.Native.TLPGPPoints.EndUpdate( Get_Own_Handle() );	
		}
		
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

        public GPPoints(int handle)
            : base(handle)
        {
        }

		public GPPoints( IVclContainer container, int handle, GPPoints other ) : base( container, handle, other )
		{
            // Stays false only if the InternalData assignment throws; the finally block then runs
            // base.Dispose(true) before the exception leaves the constructor.
            bool constructed = false;
			try
			{
                // A null source leaves InternalData unset and counts as a normal finish.
                if (other == null)
				{
                    constructed = true;
					return;
				}

				// Goes through the setter so SetOwner binds the source's data object to this new
				// instance.
				InternalData = other.InternalData;
                constructed = true;
			}
			finally
			{
                if (!constructed)
					base.Dispose( true );
			}
		}

		public GPPoints( IVclContainer container, int handle ) : base( container, handle )
		{
		}

		public GPPoints( IVclContainer container, string property_name, GPPoints other ) : base( container, property_name, other )
		{
			// Same guard as the handle-based copy constructor, for a property identified by name.
			bool constructed = false;
			try
			{
				if( other == null )
				{
					constructed = true;
					return;
				}

				InternalData = other.InternalData;

				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}

		public GPPoints( IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public GPPoints( IVclContainer container ) : base( container )
		{
		}

		public GPPoints()
		{
		}

        void DisposeMembers()
		{
		}


		/// <summary>
		/// With disposing true, DisposeMembers runs first and base.Dispose(true) follows, even if
		/// it throws; with false, only base.Dispose(false) runs.
		/// </summary>
		protected override void Dispose(
            [MarshalAs( UnmanagedType.U1 )] bool
			disposing )
		{
			if( disposing )
			{
				// The try/finally makes base.Dispose(true) run even if DisposeMembers throws.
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

	}

	/// <summary>
	/// Color list property that follows the same handle-forwarding pattern as GPPoints, with Color
	/// items.
	/// </summary>
	[ToolboxItem( false )]
	[Description( "GDI+ list of colors class." )]
	public class GPColors :VclProperty
	{
		[IndexerName( "Items" )]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Description( "Allows access to individual color from the colors list." )]
		public Color this[ int Index ]
		{
		    get
			{
				// Returns the color at Index from the native list; range handling is left to the
				// native side.
				return Ixvotix.SignalLab.Native.TLPGPColors.GetItem( Get_Own_Handle(), Index );
			}
			set
			{
                Ixvotix.SignalLab.Native.TLPGPColors.SetItem(Get_Own_Handle(), Index, value );
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Description( "Returns the count of colors." )]
		public int Count
		{
			get
			{
                // Read live from the native list on each access.
                return Ixvotix.SignalLab.Native.TLPGPColors.GetCount(Get_Own_Handle());
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public override VclBinaryData	 InternalData
        {
            get
            {
				return fBinaryData;
			}
			set
			{
				// A null value is stored without an owner; a non-null value is bound to this
				// instance.
				fBinaryData = value;
				if( fBinaryData != null )
					fBinaryData.SetOwner( this );
			}
		}

		public void Clear()
		{
			Ixvotix.SignalLab.Native.TLPGPColors.Clear( Get_Own_Handle() );	
		}

		public void Add( Color AColor )
		{
			// Appends one Color, where GPPoints.Add takes separate X and Y floats.
			Ixvotix.SignalLab.Native.TLPGPColors.Add( Get_Own_Handle(), AColor );	
		}

		public void BeginUpdate()
		{
			Ixvotix.SignalLab.Native.TLPGPColors.BeginUpdate( Get_Own_Handle() );	
		}

		public void EndUpdate()
		{
			Ixvotix.SignalLab.Native.TLPGPColors.EndUpdate( Get_Own_Handle() );	
		}
		
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

        public GPColors(int handle)
            : base(handle)
        {
        }

		public GPColors( IVclContainer container, int handle, GPColors other ) : base( container, handle, other )
		{
            // On a throw from the InternalData assignment, the flag stays false and the finally
            // block disposes the base.
            bool constructed = false;
			try
			{
                if (other == null)
				{
                    constructed = true;
					return;
				}

				// Uses the setter, so the data object's owner becomes this instance.
				InternalData = other.InternalData;
                constructed = true;
			}
			finally
			{
                if (!constructed)
					base.Dispose( true );
			}
		}

		public GPColors( IVclContainer container, int handle ) : base( container, handle )
		{
		}

		public GPColors( IVclContainer container, string property_name, GPColors other ) : base( container, property_name, other )
		{
			// Name-based copy constructor with the same dispose-on-failure guard.
			bool constructed = false;
			try
			{
				if( other == null )
				{
					constructed = true;
					return;
				}

				InternalData = other.InternalData;

				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}

		public GPColors( IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public GPColors( IVclContainer container ) : base( container )
		{
		}

		public GPColors()
		{
		}

        void DisposeMembers()
		{
		}

		protected override void Dispose(
            [MarshalAs( UnmanagedType.U1 )] bool
			disposing )
		{
			// Runs DisposeMembers before base.Dispose(true); a finalizer-side call goes straight
			// to base.Dispose(false).
			if( disposing )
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
	}
}
