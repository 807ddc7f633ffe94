/*
 * Wraps natively backed control properties: an X/Y offset pair, a matrix element that owns one
 * such pair as its position, and a caption collection item with a font, a position, an angle and a
 * text. Each nested property object is built with its owner and a property name. A setter never
 * keeps the object it is given: it passes the old child to Remove_VCL_Child and builds a new one
 * from the given value. CaptionCollectionItem can hold Angle and Text in a temporary storage
 * object, and VCL_PopulateStorage and VCL_PopulateFromStorage move those values between that
 * storage and the native side. Disposal runs the child objects first, then the base class.
 */
namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Holds two ElementOffsetSize children named "X" and "Y". Every constructor either creates
	/// both or disposes itself and rethrows, so after construction neither field is null.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Control element offset properties class.")]
	public class ElementOffsets : BasicControlProperty
	{		
		private ElementOffsetSize __m_VCL_X;

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Specifies the desired X position of the element.")]
		public ElementOffsetSize X
		{
			get
			{
				return __m_VCL_X;
			}
			set
			{
				// The value passed in is not stored: the current child goes to Remove_VCL_Child
				// and a fresh ElementOffsetSize named "X" is built from value, so the field never
				// refers to the caller's object.
				Remove_VCL_Child( __m_VCL_X );
				__m_VCL_X = new ElementOffsetSize( this, "X", value );
			}
		}
		
		private ElementOffsetSize __m_VCL_Y;

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Specifies the desired Y position of the element.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public ElementOffsetSize Y
		{
			get
			{
				return __m_VCL_Y;
			}
			set
			{
				// Same replace-rather-than-assign step as X, under the name "Y".
				Remove_VCL_Child( __m_VCL_Y );
				__m_VCL_Y = new ElementOffsetSize( this, "Y", value );
			}
		}
		
		/// <summary>
		/// Passes the call to both children before the base class; no null checks are needed
		/// because every constructor either sets both fields or throws.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			__m_VCL_X.VCL_DestroyIntStorge();
			__m_VCL_Y.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}
		
		public ElementOffsets( int handle ) : base( handle )
		{
			try
			{
				__m_VCL_X = new ElementOffsetSize( this, "X" );
				__m_VCL_Y = new ElementOffsetSize( this, "Y" );
			}
			catch
			{
				// If building either child throws, the base part is disposed before the exception
				// propagates; the same pattern closes every constructor in this file.
				base.Dispose( true );
				throw;
			}
		}
		
		public ElementOffsets( Vcl.IVclContainer container, int handle, ElementOffsets other ) : base( container, handle, other )
		{
			try
			{
				// With a null source, X and Y are created without copying.
				if( other == null )
				{
					__m_VCL_X = new ElementOffsetSize( this, "X" );
					__m_VCL_Y = new ElementOffsetSize( this, "Y" );
					return;
				}
					
				__m_VCL_X = new ElementOffsetSize( this, "X", other.X );
				__m_VCL_Y = new ElementOffsetSize( this, "Y", other.Y );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public ElementOffsets( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			try
			{
				__m_VCL_X = new ElementOffsetSize( this, "X" );
				__m_VCL_Y = new ElementOffsetSize( this, "Y" );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		/// <summary>
		/// This is the overload the Position setters of BasicMatrixElement and
		/// CaptionCollectionItem call, with other being the assigned value; a null value gives
		/// default X and Y children.
		/// </summary>
		public ElementOffsets( Vcl.IVclContainer container, string property_name, ElementOffsets other ) : base( container, property_name, other )
		{
			try
			{
				if( other == null )
				{
					__m_VCL_X = new ElementOffsetSize( this, "X" );
					__m_VCL_Y = new ElementOffsetSize( this, "Y" );
					return;
				}
					
				__m_VCL_X = new ElementOffsetSize( this, "X", other.X );
				__m_VCL_Y = new ElementOffsetSize( this, "Y", other.Y );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public ElementOffsets( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			try
			{
				__m_VCL_X = new ElementOffsetSize( this, "X" );
				__m_VCL_Y = new ElementOffsetSize( this, "Y" );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public ElementOffsets( Vcl.IVclContainer container ) : base( container )
		{
			try
			{
				__m_VCL_X = new ElementOffsetSize( this, "X" );
				__m_VCL_Y = new ElementOffsetSize( this, "Y" );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public ElementOffsets()
		{
			try
			{
				__m_VCL_X = new ElementOffsetSize( this, "X" );
				__m_VCL_Y = new ElementOffsetSize( this, "Y" );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

        /// <summary>
        /// Does nothing once m_IsDisposed is set, so a second Dispose call does not dispose the
        /// children again; the null checks cover a child that was never created.
        /// </summary>
        private void DisposeMembers()
        {
			if( m_IsDisposed )
				return;
				
            if( __m_VCL_X != null )
                __m_VCL_X.Dispose();
                
            if( __m_VCL_Y != null )
                __m_VCL_Y.Dispose();

        }
		
		/// <summary>
		/// The children are disposed inside try so that the finally still runs base.Dispose(true)
		/// when a child's Dispose throws; on the finalizer path (disposing false) the children are
		/// not touched.
		/// </summary>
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
					base.Dispose( true );
				}
			}
			else
				base.Dispose( false );
		}
	}

	/// <summary>
	/// A matrix element whose only added state is its Position, an ElementOffsets child; its
	/// constructors do not create the child directly but all go through _VCL_InitializeDefaults.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Basic class for component matrix elements.")]
	public class BasicMatrixElement : ComponentElement
	{
		private ElementOffsets __m_VCL_Position;

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Specifies the desired position of the matrix element.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public ElementOffsets Position
		{
			get
			{
				return __m_VCL_Position;
			}
			set
			{
				// Builds a new ElementOffsets named "Position" through the copy overload; a null
				// value yields default offsets.
				Remove_VCL_Child( __m_VCL_Position );
				__m_VCL_Position = new ElementOffsets( this, "Position", value );
			}
		}
		
		public override void VCL_DestroyIntStorge()
		{
			// No null check is needed, because every constructor calls _VCL_InitializeDefaults,
			// which sets the field.
			__m_VCL_Position.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}

		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			// Any existing Position goes to Remove_VCL_Child before a default one replaces it; on
			// the first call from a constructor the field is still null here.
			Remove_VCL_Child( __m_VCL_Position );
			__m_VCL_Position = new ElementOffsets( this, "Position" );
			
			// The base is always called with Opened set to true, whatever value this method
			// received.
			base._VCL_InitializeDefaults( FormInitSection, true );
		}
		
		public BasicMatrixElement( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
		{
			try
			{
				// m_InUpdate is raised around the default setup only in the constructors that take
				// a root or container. FormInitSection becomes root != null, so a null root passes
				// false.
				++m_InUpdate;
				_VCL_InitializeDefaults( root != null, true );
				--m_InUpdate;
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public BasicMatrixElement( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
		{
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InUpdate;
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public BasicMatrixElement( bool FormInitSection ) : base( FormInitSection )
		{
			try
			{
				_VCL_InitializeDefaults( FormInitSection, false );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public BasicMatrixElement( System.ComponentModel.IContainer container ) : base( container )
		{
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( container != null, false );
				--m_InUpdate;
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public BasicMatrixElement( System.ComponentModel.IComponent root ) : base( root )
		{
			try
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InUpdate;
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		/// <summary>
		/// The int argument is not read. This constructor and the parameterless one both give the
		/// base 100 and differ only in the Opened flag passed on: true here, false there.
		/// </summary>
		public BasicMatrixElement( int unused ) : base( 100 )
		{
			try
			{
				_VCL_InitializeDefaults( false, true );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public BasicMatrixElement() : base( 100 )
		{
			try
			{
				_VCL_InitializeDefaults( false, false );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

        /// <summary>
        /// Same guard as in ElementOffsets: nothing is disposed once m_IsDisposed is set.
        /// </summary>
        private void DisposeMembers()
        {
			if( m_IsDisposed )
				return;
				
            if( __m_VCL_Position != null )
                __m_VCL_Position.Dispose();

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
					base.Dispose( true );
				}
			}
			else
				base.Dispose( false );
		}		
	}

	/// <summary>
	/// A caption item with two child objects, Font and Position, and two plain values, Angle and
	/// Text. The plain values live either in __VCL_TMP_Storage__ or on the native side behind the
	/// item's handle.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Text caption collection item.")]
	public class CaptionCollectionItem : Vcl.VclCollectionItem
	{
		private ControlFont __m_VCL_Font;

		[System.ComponentModel.Description("Specifies the font of the caption.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Browsable(true)]
		public ControlFont Font
		{
			get
			{
				return __m_VCL_Font;
			}
			set
			{
				Remove_VCL_Child( __m_VCL_Font );
				__m_VCL_Font = new ControlFont( this, "Font", value );
			}
		}
		
		private ElementOffsets __m_VCL_Position;

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Description("Specifies the position of the text of the caption.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public ElementOffsets Position
		{
			get
			{
				return __m_VCL_Position;
			}
			set
			{
				Remove_VCL_Child( __m_VCL_Position );
				__m_VCL_Position = new ElementOffsets( this, "Position", value );
			}
		}
		
		/// <summary>
		/// The base update runs first; then Font and Position are each replaced by a new child
		/// built without a source object.
		/// </summary>
		public override void VCLUpdate()
		{
			base.VCLUpdate();
			Remove_VCL_Child( __m_VCL_Font );
			__m_VCL_Font = new ControlFont( this, "Font" );
			Remove_VCL_Child( __m_VCL_Position );
			__m_VCL_Position = new ElementOffsets( this, "Position" );
		}
		
		/// <summary>
		/// Pending Angle and Text values; each slot's IsAssigned tells whether a value was set, so
		/// only values that were set are pushed later.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<System.Single> Angle;
			public Vcl.VclTmpStorage<System.String> Text;
		}
		
		/// <summary>
		/// While this is null, reads and writes go straight to the native property; while it is
		/// set, they go to the storage.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

		public override bool Get_Has_Storage()
		{
			return( __VCL_TMP_Storage__ != null );
		}
		
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			// Creates the storage only once; when the item has its own handle, the current Angle
			// and Text are read into it first. The reads happen before the field is assigned, so
			// the getters still fetch from the native side and not from the new, empty storage.
			if ( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				if ( Get_Own_Handle() != 0 )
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
			// Runs only when the item has both a handle and pending storage.
			if ( Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null )
			{
				__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				// The field is cleared before the values are applied, so the Angle and Text
				// setters below write through to the native property instead of back into the
				// storage. For example, a pending Angle of 45 with Text never set results in one
				// native write, for Angle only.
				__VCL_TMP_Storage__ = null;
				
				if( storage.Angle.IsAssigned() )				
					Angle = storage.Angle.Get();
				
				if( storage.Text.IsAssigned() )				
					Text = storage.Text.Get();
			}
			base.VCL_PopulateFromStorage();
		}
		
		[System.ComponentModel.Description("Specifies the angle of rotation of the text.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public System.Single Angle
		{
			get
			{
				// While storage exists, the stored Angle is returned even if it was never
				// assigned; with no storage and no own handle the getter yields 0.
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Angle.Get();
				if( Get_Own_Handle() == 0 )
					return 0;
				return Vcl.Native.Access.VCL_GetFloatProperty( Get_VCL_Handle(), "Angle" );
			}
			set
			{
				// Without a handle, the first write creates storage. Later writes keep going
				// there, even after a handle appears, until VCL_PopulateFromStorage or
				// VCL_DestroyIntStorge clears it.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Angle.Set( value );
				else
					Vcl.Native.Access.VCL_SetFloatProperty( Get_VCL_Handle(), "Angle", value );
			}
		}
		
		[System.ComponentModel.Description("Specifies the text of the caption.")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable(true)]
		public System.String Text
		{
			get
			{
				// Unlike Angle, storage is used only when it holds an assigned Text; otherwise the
				// handle decides, and an item with no own handle returns "".
				if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Text.IsAssigned() )
					return __VCL_TMP_Storage__.Text.Get();
				if( Get_Own_Handle() == 0 )
					return "";
				return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "Text" );
			}
			set
			{
				// Same routing as the Angle setter.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Text.Set( value );
				else
					Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "Text", value );
			}
		}

		public override void VCL_DestroyIntStorge()
		{
			// Pending Angle and Text values are dropped, not applied, before the children and the
			// base get the same call.
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}
			__m_VCL_Font.VCL_DestroyIntStorge();
			__m_VCL_Position.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}
		
		public CaptionCollectionItem( int handle ) : base( handle )
		{
			try
			{
				__m_VCL_Font = new ControlFont( this, "Font" );
				__m_VCL_Position = new ElementOffsets( this, "Position" );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public CaptionCollectionItem( Vcl.IVclContainer container, int handle, CaptionCollectionItem other ) : base( container, handle, other )
		{
			try
			{
				// When the container currently buffers its values, this item starts with its own
				// storage, so the Angle and Text assignments below are buffered as well.
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( other == null )
				{
					__m_VCL_Font = new ControlFont( this, "Font" );
					__m_VCL_Position = new ElementOffsets( this, "Position" );
					return;
				}
					
				__m_VCL_Font = new ControlFont( this, "Font", other.Font );
				__m_VCL_Position = new ElementOffsets( this, "Position", other.Position );
				// A source with storage passes on only its assigned values; slots it never set are
				// not copied.
				if( other.__VCL_TMP_Storage__ != null )
				{
					if ( other.__VCL_TMP_Storage__.Angle.IsAssigned() )
						Angle = other.__VCL_TMP_Storage__.Angle.Get();
					if ( other.__VCL_TMP_Storage__.Text.IsAssigned() )
						Text = other.__VCL_TMP_Storage__.Text.Get();
					return;
				}
				
				// A source with no storage and no own handle would only report 0 and "", so
				// nothing more is copied.
				if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
					return;
					
				// Otherwise the values are read through the source's getters, which fetch them
				// from its handle.
				Angle = other.Angle;
				Text = other.Text;
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public CaptionCollectionItem( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__m_VCL_Font = new ControlFont( this, "Font" );
				__m_VCL_Position = new ElementOffsets( this, "Position" );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		/// <summary>
		/// Same copy logic as the handle-based overload, with the base given the property name
		/// instead of a handle.
		/// </summary>
		public CaptionCollectionItem( Vcl.IVclContainer container, string property_name, CaptionCollectionItem other ) : base( container, property_name, other )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( other == null )
				{
					__m_VCL_Font = new ControlFont( this, "Font" );
					__m_VCL_Position = new ElementOffsets( this, "Position" );
					return;
				}
					
				__m_VCL_Font = new ControlFont( this, "Font", other.Font );
				__m_VCL_Position = new ElementOffsets( this, "Position", other.Position );
				if( other.__VCL_TMP_Storage__ != null )
				{
					if ( other.__VCL_TMP_Storage__.Angle.IsAssigned() )
						Angle = other.__VCL_TMP_Storage__.Angle.Get();
					if ( other.__VCL_TMP_Storage__.Text.IsAssigned() )
						Text = other.__VCL_TMP_Storage__.Text.Get();
					return;
				}
				
				if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
					return;
					
				Angle = other.Angle;
				Text = other.Text;
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public CaptionCollectionItem( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__m_VCL_Font = new ControlFont( this, "Font" );
				__m_VCL_Position = new ElementOffsets( this, "Position" );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public CaptionCollectionItem( Vcl.IVclContainer container ) : base( container )
		{
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__m_VCL_Font = new ControlFont( this, "Font" );
				__m_VCL_Position = new ElementOffsets( this, "Position" );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}
		
		public CaptionCollectionItem()
		{
			try
			{
				// The parameterless form always starts with storage, so Angle and Text set before
				// a handle exists are held until VCL_PopulateFromStorage applies them.
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__m_VCL_Font = new ControlFont( this, "Font" );
				__m_VCL_Position = new ElementOffsets( this, "Position" );
			}
			catch
			{
				base.Dispose( true );
				throw;
			}
		}

        /// <summary>
        /// Same guard as above: once m_IsDisposed is set, Font and Position are left alone.
        /// </summary>
        private void DisposeMembers()
        {
			if( m_IsDisposed )
				return;
				
            if( __m_VCL_Font != null )
                __m_VCL_Font.Dispose();
                
            if( __m_VCL_Position != null )
                __m_VCL_Position.Dispose();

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
					base.Dispose( true );
				}
			}
			else
				base.Dispose( false );
		}
	}
}
