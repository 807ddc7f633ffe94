/*
 * Keeps a caption's angle and text either in a deferred in-memory storage or on a native object
 * reached through a handle, and owns two child properties: an offset Position and a collection of
 * additional captions. While the storage object exists, setters write to it and getters read from
 * it. Once a handle exists, VCL_PopulateFromStorage pushes the assigned values through the setters
 * to the native side and drops the storage. VCL_PopulateStorage does the reverse and snapshots
 * native values into a new storage. Most constructors take the starting mode from the container,
 * and copy constructors carry over either the stored or the live values of another caption.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ixvotix.SignalLab
{
	[System.ComponentModel.Description( "Control caption properties class." )]
	[System.ComponentModel.ToolboxItem( false )]
	public class Caption : ControlText
	{
		/// <summary>
		/// Holds values set while the caption is in storage mode. Each slot records whether it was
		/// assigned, so only assigned slots are copied or pushed later.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<float> Angle = new Vcl.VclTmpStorage<float>();
			public Vcl.VclTmpStorage<string> Text = new Vcl.VclTmpStorage<string>();
		};

		 /// <summary>
		 /// Null means reads and writes go to the native handle, or to defaults when there is no
		 /// handle. Non-null means they go here.
		 /// </summary>
		 private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				// The snapshot is built in a local and stored in the field only after reading.
				// That way the Angle and Text getters below still read the native handle instead
				// of the empty new storage.
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				// Without a handle there is nothing to snapshot, so the storage starts with no
				// slot assigned.
				if( Get_Own_Handle() != 0 )
				{
					storage.Angle.Set( Angle );
					storage.Text.Set( Text );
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
				// The field is cleared before the setters run, so they write through to the native
				// handle instead of back into this same storage.
				__VCL_TMP_Storage__ = null;
				if( storage.Angle.IsAssigned() )
					Angle = storage.Angle.Get();

				if( storage.Text.IsAssigned() )
					Text = storage.Text.Get();
			}

			base.VCL_PopulateFromStorage();
		}

		[ System.ComponentModel.Browsable( true ) ]
		[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ System.ComponentModel.Description( "Specifies the desired position of the caption." ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public ElementOffsets Position
		{
			get { return __m_VCL_Position; }
			set
			{
				// Assigning does not keep the passed object. The old child is detached, and a new
				// one bound to this caption under the name "Position" is built from value.
				Remove_VCL_Child( __m_VCL_Position );
				__m_VCL_Position = new ElementOffsets( this, "Position", value );
			}
		}

		ElementOffsets __m_VCL_Position;

		[ System.ComponentModel.Browsable( true ) ]
		[ System.ComponentModel.Description( "Specifies the desired additional captions." ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public CaptionCollection AdditionalCaptions
		{
			get { return __m_VCL_AdditionalCaptions; }
			set
			{
				Remove_VCL_Child( __m_VCL_AdditionalCaptions );
				__m_VCL_AdditionalCaptions = new CaptionCollection( this, "AdditionalCaptions", value );
			}
		}

		CaptionCollection __m_VCL_AdditionalCaptions;

		[System.ComponentModel.Description("Specifies the angle of rotation of the text.")]
		[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ System.ComponentModel.Browsable( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public float Angle
		{
			get
			{
				// Returns the stored angle whenever storage exists, whether or not that slot was
				// assigned. Only with no storage is the native handle consulted, and 0 is the
				// fallback when there is neither.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Angle.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetFloatProperty( Get_VCL_Handle(), "Angle" );

				return 0;
			}
			set
			{
				// With no handle and no storage, storage is created so the value is kept. For
				// example, setting 45 on a detached caption lands in storage, and
				// VCL_PopulateFromStorage later writes 45 to the native object.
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

		[ System.ComponentModel.Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ System.ComponentModel.Browsable( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ DefaultValue( "" ) ]
		[ System.ComponentModel.Description( "Specifies the desired text of the caption." ) ]
		public string Text
		{
			get
			{
				// An unassigned text slot falls through to the handle, and "" is returned when
				// there is neither.
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Text.IsAssigned() )
					return __VCL_TMP_Storage__.Text.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "Text" );

				return "";
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Text.Set( value );
					return;
				}

				Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "Text", value );
			}
		}

		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				// Stored values are dropped without being pushed to the native side.
				__VCL_TMP_Storage__ = null;
			}

			// Position and AdditionalCaptions are set in every constructor that runs to the end,
			// the copy constructors too when other is null.
			__m_VCL_Position.VCL_DestroyIntStorge();
			__m_VCL_AdditionalCaptions.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Wraps an existing handle without creating storage, so property access goes straight to
		/// the native object.
		/// </summary>
		public Caption  ( int handle ) : base( handle )
		{
			try
			{
				__m_VCL_Position = new ElementOffsets( this, "Position" );
				__m_VCL_AdditionalCaptions = new CaptionCollection( this, "AdditionalCaptions" );
			}
			catch
			{
				// Releases the partly built object, including any child already created, before
				// rethrowing.
				Dispose( true );
				throw;
			}

		}

		public Caption( Vcl.IVclContainer container, int handle, Caption other ) : base( container, handle, other )
		{
			try
			{
				// Mirrors the container's mode: a child of a container that is storing values
				// stores its own values too.
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					__m_VCL_Position = new ElementOffsets( this, "Position" );
					__m_VCL_AdditionalCaptions = new CaptionCollection( this, "AdditionalCaptions" );
					return;
				}

				__m_VCL_Position = new ElementOffsets( this, "Position", other.Position );
				__m_VCL_AdditionalCaptions = new CaptionCollection( this, "AdditionalCaptions", other.AdditionalCaptions );

				// A storing source has only its assigned slots copied. They go through this
				// caption's setters, so they land in this caption's storage or on its native
				// object.
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Angle.IsAssigned() )
						Angle = other.__VCL_TMP_Storage__.Angle.Get();

					if( other.__VCL_TMP_Storage__.Text.IsAssigned() )
						Text = other.__VCL_TMP_Storage__.Text.Get();

					return;
				}

				// A source with neither storage nor a handle has nothing beyond defaults, so
				// nothing is copied.
				if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ))
					return;

				// Otherwise the live values are read from the source's native handle.
				Angle = other.Angle;
				Text = other.Text;
			}
			catch
			{
				Dispose( true );
				throw;
			}
		}

		public Caption( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Position = new ElementOffsets( this, "Position" );
				__m_VCL_AdditionalCaptions = new CaptionCollection( this, "AdditionalCaptions" );
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		public Caption( Vcl.IVclContainer container, string property_name, Caption other ) : base( container, property_name, other )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					__m_VCL_Position = new ElementOffsets( this, "Position" );
					__m_VCL_AdditionalCaptions = new CaptionCollection( this, "AdditionalCaptions" );
					return;
				}

				__m_VCL_Position = new ElementOffsets( this, "Position", other.Position );
				__m_VCL_AdditionalCaptions = new CaptionCollection( this, "AdditionalCaptions", other.AdditionalCaptions );

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Angle.IsAssigned() )
						Angle = other.__VCL_TMP_Storage__.Angle.Get();

					if( other.__VCL_TMP_Storage__.Text.IsAssigned() )
						Text = other.__VCL_TMP_Storage__.Text.Get();

					return;
				}

				if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ))
					return;

				Angle = other.Angle;
				Text = other.Text;
			}
			catch
			{
				Dispose( true );
				throw;
			}
		}

		public Caption( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Position = new ElementOffsets( this, "Position" );
				__m_VCL_AdditionalCaptions = new CaptionCollection( this, "AdditionalCaptions" );
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		public Caption( Vcl.IVclContainer container ) : base( container )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Position = new ElementOffsets( this, "Position" );
				__m_VCL_AdditionalCaptions = new CaptionCollection( this, "AdditionalCaptions" );
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		public Caption() : base()
		{
			try
			{
				// With no container or handle, storage always starts present, so values set now
				// are kept until they are pushed to a handle.
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_Position = new ElementOffsets( this, "Position" );
				__m_VCL_AdditionalCaptions = new CaptionCollection( this, "AdditionalCaptions" );
			}
			catch
			{
				Dispose( true );
				throw;
			}

		}

		void DisposeMembers()
		{
			// Skips child disposal once this object is disposed. The null checks cover a
			// constructor that failed before creating the children.
			if( m_IsDisposed )
				return;

			if( __m_VCL_Position != null )
				__m_VCL_Position.Dispose();

			if( __m_VCL_AdditionalCaptions != null )
				__m_VCL_AdditionalCaptions.Dispose();
		}

		 protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					DisposeMembers();
				}
				finally
				{
					// Runs in finally so the base is disposed even if a child's Dispose throws.
					base.Dispose( true );
				}
			}
			else
				base.Dispose( false );
		}
	}
}
