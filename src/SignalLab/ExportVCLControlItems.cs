/*
 * Wraps native component and color objects as .NET components, keeping each property in a private
 * temporary storage object while no native handle exists and forwarding it to the native object
 * once one does. Every class follows the same cycle: VCL_PopulateStorage snapshots live native
 * values into fresh storage, and VCL_PopulateFromStorage detaches that storage and replays its
 * assigned values through the property setters once a handle exists. Each derived class keeps its
 * own storage field for its own properties and then defers to the base for the rest. GPColorItems
 * is a typed collection of GPColorItem that builds items through its CreateInstance overrides, and
 * it is edited through the generic collection editor bound at the end.
 */
namespace Ixvotix.SignalLab
{

[ System.ComponentModel.ToolboxItem(false) ]
    [ System.ComponentModel.Description("Base abstract class for component collection items.") ]
    public class ComponentItem : Vcl.VclComponent
  {
    /// <summary>
    /// Holds the pending Index value while the item has no native handle; VclTmpStorage tracks
    /// whether a value was ever set, so unset values are not replayed.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
      public Vcl.VclTmpStorage<int> Index;
    }

    /// <summary>
    /// Non-null means property reads and writes go to storage instead of the native object; it
    /// stays null while the item is live with a handle and no snapshot was taken.
    /// </summary>
    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
    
    public override void VCL_PopulateFromStorage()
    {
      // Replay needs both a handle and pending storage: without a handle the setter would just
      // recreate storage, and without storage there is nothing to apply.
      if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
      {
        __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
        // ComponentItem stores only Index. Storage is cleared first, so an assigned Index is
        // written to the native object.
        __VCL_TMP_Storage__ = null;
        if( storage.Index.IsAssigned() )
          Index = storage.Index.Get();
      }
      
      // Base replay runs after this class's own values, so each level of the hierarchy restores
      // its own properties.
      base.VCL_PopulateFromStorage();
    }
    
    public override void VCL_PopulateStorage( bool InvalidateHandle )
    {
      // An existing snapshot is kept rather than overwritten, so calling this twice does not lose
      // values that were still pending.
      if( __VCL_TMP_Storage__ == null )
      {
        __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
        // Without a handle there is no native value to read, so the storage starts empty and later
        // replay writes nothing for Index.
        if( Get_Own_Handle() != 0 )
          storage.Index.Set( Index );
                        
        __VCL_TMP_Storage__ = storage;
      }
      
      base.VCL_PopulateStorage( InvalidateHandle );
    }
    
    [ System.ComponentModel.Description("Returns the Index of the component item in the collection.") ]
    [ System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden) ]
    [ System.ComponentModel.Browsable(false) ]
    public int Index
    {
      get
      {
        // Storage takes priority over the native object, so values set before a handle exists are
        // what callers see until the storage is replayed or dropped.
        if( __VCL_TMP_Storage__ != null ) return __VCL_TMP_Storage__.Index.Get();
        if( Get_Own_Handle() != 0 ) return Native.TSLComponentItem.GetIndex( Get_Own_Handle() );
        // With neither storage nor a handle, the index reads as 0.
        return 0;
      }
      set
      {
        // With no handle, storage is created on demand so the value survives until a handle
        // arrives; with a handle and a snapshot present, the write still goes to storage and
        // reaches the native object only on replay.
        if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) ) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        if( __VCL_TMP_Storage__ != null )
          __VCL_TMP_Storage__.Index.Set( value );
        else
          Native.TSLComponentItem.SetIndex( Get_Own_Handle(), value );
      }
    }
    
    [ System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible) ]
    [ System.ComponentModel.Browsable(false) ]
    public override Vcl.VclBinaryData InternalData
    {
      get
      {
        return fBinaryData;
      }
      set
      {
        // A non-null assignment is also handed this item as owner; null simply clears the field.
        fBinaryData = value;
        if( fBinaryData != null )
          fBinaryData.SetOwner( this );
      }
    }
    
    /// <summary>
    /// Both capability queries read straight from the native object through the own handle and have
    /// no storage fallback.
    /// </summary>
    public virtual bool GetHasEnable()
    {
      return Native.TSLComponentItem.GetHasEnable( Get_Own_Handle() );
    }

    public virtual bool GetCanDisable()
    {
      return Native.TSLComponentItem.GetCanDisable( Get_Own_Handle() );
    }

    /// <summary>
    /// Reports only this class's storage; ComponentElement overrides it to report its own field
    /// instead.
    /// </summary>
    public override bool Get_Has_Storage()
    {
      return __VCL_TMP_Storage__ != null;
    }
    
    /// <summary>
    /// Init is bracketed by m_InUpdate, but if _VCL_InitializeDefaults throws, the decrement is
    /// skipped and the finally block disposes the partly built object before the exception leaves
    /// the constructor.
    /// </summary>
    public ComponentItem( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        // The local init receives root != null as its FormInitSection argument, while the
        // FormInitSection parameter goes only to the base constructor.
        _VCL_InitializeDefaults( root != null, true );
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    public ComponentItem( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        _VCL_InitializeDefaults( root != null, false );
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// This overload does not touch m_InUpdate and forwards the FormInitSection parameter itself to
    /// the local init.
    /// </summary>
    public ComponentItem( bool FormInitSection ) : base( FormInitSection )
    {
      bool constructed = false;
      try
      {
        _VCL_InitializeDefaults( FormInitSection, false );
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// A non-null container counts as form initialization for the local init.
    /// </summary>
    public ComponentItem( System.ComponentModel.IContainer container ) : base( container )
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        _VCL_InitializeDefaults( container != null, false );
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    public ComponentItem( System.ComponentModel.IComponent root ) : base( root )
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        _VCL_InitializeDefaults( root != null, false );
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// The int argument is ignored; the base receives a fixed value and the item starts with no
    /// root or container.
    /// </summary>
    public ComponentItem( int unused ) : base( 100 )
    {
      bool constructed = false;
      try
      {
        _VCL_InitializeDefaults( false, true );
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    public ComponentItem() : base( 100 )
    {
      bool constructed = false;
      try
      {
        _VCL_InitializeDefaults( false, false );
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }

    private void DisposeStorage()
    {
      if( m_IsDisposed )
        return;

      // Nothing to dispose. The field is not cleared here, and base.Dispose(true) still
      // runs from the caller's finally block.
    }
    /// <summary>
    /// Disposing true runs the local cleanup and then base disposal; the finalizer path (false)
    /// skips local cleanup entirely.
    /// </summary>
    protected override void Dispose( bool Disposing )
    {
      if( Disposing )
      {
        try
        {
          DisposeStorage();
        }
        finally
        {
          // Base disposal runs even if DisposeStorage throws.
          base.Dispose( true );
        }
      }
      else
        base.Dispose( false );
    }

    /// <summary>
    /// Hides the base method without overriding it, so the constructors here bind to this version;
    /// the Opened argument is ignored and the base always receives true.
    /// </summary>
    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
    {
      base._VCL_InitializeDefaults( FormInitSection, true );
    }
    
    /// <summary>
    /// Drops pending values without writing them anywhere, so any value set while no handle existed
    /// is lost and Get_Has_Storage turns false.
    /// </summary>
    public override void VCL_DestroyIntStorge()
    {
      if( __VCL_TMP_Storage__ != null )
      {
        __VCL_TMP_Storage__ = null;
      }
    
      base.VCL_DestroyIntStorge();
    }
    
  } // class ComponentItem

[ System.ComponentModel.Description("Component element.") ]
  [ System.ComponentModel.ToolboxItem(false) ]
  public class ComponentElement : Ixvotix.SignalLab.ComponentItem
  {
    /// <summary>
    /// Holds only Visible; Index and other inherited values live in the base class's own storage
    /// field.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
      public Vcl.VclTmpStorage<bool> Visible;
    }

    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
    
    [ System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
    [ System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible) ]
    [ System.ComponentModel.DefaultValue(true) ]
    [ System.ComponentModel.Browsable(true) ]
    public bool Visible
    {
      get
      {
        // Unlike the base Index getter, storage is used only when Visible was actually assigned,
        // so an empty snapshot falls through to the native value or the default.
        if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Visible.IsAssigned() ) return __VCL_TMP_Storage__.Visible.Get();
        // The native property is read as an integer and any nonzero value means visible; the guard
        // tests the own handle while the read itself uses Get_VCL_Handle.
        if( Get_Own_Handle() != 0 ) return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Visible" ) != 0;
        // True matches the DefaultValue(true) attribute, so an unset element is serialized as
        // default.
        return true;
      }
      set
      {
        if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) ) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        if( __VCL_TMP_Storage__ != null )
          __VCL_TMP_Storage__.Visible.Set( value );
        else
          Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Visible", value ? 1 : 0 );
      }
    }
      
    public override void VCL_PopulateFromStorage()
    {
      if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
      {
        __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
        __VCL_TMP_Storage__ = null;
        // Assigning through the property after storage was nulled sends the value to the native
        // object rather than back into storage.
        if( storage.Visible.IsAssigned() )
          Visible = storage.Visible.Get();
      }
      
      base.VCL_PopulateFromStorage();
    }
    
    public override void VCL_PopulateStorage( bool InvalidateHandle )
    {
      if( __VCL_TMP_Storage__ == null )
      {
        __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
        // A snapshot taken while the element has a handle always assigns Visible, so replay writes
        // it back even if it equals the default.
        if( Get_Own_Handle() != 0 )
          storage.Visible.Set( Visible );
                        
        __VCL_TMP_Storage__ = storage;
      }
      
      base.VCL_PopulateStorage( InvalidateHandle );
    }
    
    /// <summary>
    /// Both overrides query the element-specific native functions instead of the TSLComponentItem
    /// ones used by the base.
    /// </summary>
    public override bool GetHasEnable()
    {
      return Native.TLPComponentElement.GetHasEnable( Get_Own_Handle() );
    }
    public override bool GetCanDisable()
    {
      return Native.TLPComponentElement.GetCanDisable( Get_Own_Handle() );
    }
    
    public override bool Get_Has_Storage()
    {
      return __VCL_TMP_Storage__ != null;
    }
    
    /// <summary>
    /// Same construction pattern as ComponentItem: init is bracketed by m_InUpdate and a failed
    /// init disposes the object through the base.
    /// </summary>
    public ComponentElement( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        _VCL_InitializeDefaults( root != null, true );
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    public ComponentElement( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        _VCL_InitializeDefaults( root != null, false );
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    public ComponentElement( bool FormInitSection ) : base( FormInitSection )
    {
      bool constructed = false;
      try
      {
        _VCL_InitializeDefaults( FormInitSection, false );
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    public ComponentElement( System.ComponentModel.IContainer container ) : base( container )
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        _VCL_InitializeDefaults( container != null, false );
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    public ComponentElement( System.ComponentModel.IComponent root ) : base( root )
    {
      bool constructed = false;
      try
      {
        ++m_InUpdate;
        _VCL_InitializeDefaults( root != null, false );
        --m_InUpdate;
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// The int argument is ignored, as in the matching base constructor.
    /// </summary>
    public ComponentElement( int unused ) : base( 100 )
    {
      bool constructed = false;
      try
      {
        _VCL_InitializeDefaults( false, true );
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }
    public ComponentElement() : base( 100 )
    {
      bool constructed = false;
      try
      {
        _VCL_InitializeDefaults( false, false );
        constructed = true;
      }
      finally
      {
        if( ! constructed )
          base.Dispose( true );
      }
    }

    /// <summary>
    /// Does nothing beyond the disposed check; there is no native resource held by this class's
    /// storage.
    /// </summary>
    private void DisposeStorage()
    {
      if( m_IsDisposed )
        return;
    }
    protected override void Dispose( bool Disposing )
    {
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

    /// <summary>
    /// Hides the base version; both Opened values reach the base as true.
    /// </summary>
    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
    {
      base._VCL_InitializeDefaults( FormInitSection, true );
    }
    
    /// <summary>
    /// Clears only this class's Visible storage; the base call clears the inherited Index storage
    /// in turn.
    /// </summary>
    public override void VCL_DestroyIntStorge()
    {
      if( __VCL_TMP_Storage__ != null )
      {
        __VCL_TMP_Storage__ = null;
      }
    
      base.VCL_DestroyIntStorge();
    }
    
  } // class ComponentElement

[ System.ComponentModel.Description("ARGB Color collection item class.") ]
    [ System.ComponentModel.ToolboxItem(false) ]
    public class GPColorItem : Vcl.VclCollectionItem
  {
    /// <summary>
    /// Holds the pending Color of an item whose native collection item does not exist yet.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
      public Vcl.VclTmpStorage<System.Drawing.Color> Color;
    }

    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
    
    
    [ System.ComponentModel.Description("Specifies the color of the collection item.") ]
    [ System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible) ]
    [ System.ComponentModel.Browsable(true) ]
    [ System.ComponentModel.Editor(typeof(Vcl.VclAlphaColorEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
    public System.Drawing.Color Color
    {
      get
      {
        // Storage wins only when Color was assigned; an empty snapshot falls back to the native
        // value.
        if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Color.IsAssigned() ) return __VCL_TMP_Storage__.Color.Get();
        // The native value is a packed unsigned ARGB color converted back to a .NET Color.
        if( Get_Own_Handle() != 0 ) return Vcl.Native.Access.GetFromAlphaColorVCL( Vcl.Native.Access.VCL_GetCardinalProperty( Get_VCL_Handle(), "Color" ) );
        // FromArgb with three components gives opaque black, alpha 255.
        return System.Drawing.Color.FromArgb(0, 0, 0);
      }
      set
      {
        if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) ) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        if( __VCL_TMP_Storage__ != null )
          __VCL_TMP_Storage__.Color.Set( value );
        else
          Vcl.Native.Access.VCL_SetCardinalProperty( Get_VCL_Handle(), "Color", (uint)value.B + ( (uint)value.G << 8 ) + ( (uint)value.R << 16 ) + ( (uint)value.A << 24 ) );
      }
    }
      
    public override void VCL_PopulateFromStorage()
    {
      if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
      {
        __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
        // Nulling storage before the replay makes the Color setter write to the native object.
        __VCL_TMP_Storage__ = null;
        if( storage.Color.IsAssigned() )
          Color = storage.Color.Get();
      }
      
      base.VCL_PopulateFromStorage();
    }
    
    public override void VCL_PopulateStorage( bool InvalidateHandle )
    {
      if( __VCL_TMP_Storage__ == null )
      {
        __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
        // Only a live item has a native color to snapshot; otherwise replay leaves Color unset.
        if( Get_Own_Handle() != 0 )
          storage.Color.Set( Color );
                        
        __VCL_TMP_Storage__ = storage;
      }
      
      base.VCL_PopulateStorage( InvalidateHandle );
    }
    
    /// <summary>
    /// Adds nothing to the base update.
    /// </summary>
    public override void VCLUpdate()
    {
      base.VCLUpdate();
    }
    
    public override bool Get_Has_Storage()
    {
      return __VCL_TMP_Storage__ != null;
    }
    
    /// <summary>
    /// Wraps an existing native item: no storage is created, so reads and writes go straight to the
    /// handle if it is nonzero.
    /// </summary>
    public GPColorItem( int handle ) : base( handle )
    {
    }
    public GPColorItem( Vcl.IVclContainer container, int handle, GPColorItem other ) : base( container, handle, other )
    {
      bool constructed = false;
      try
      {
        // A container still in storage mode gives the new item storage too, so the copied Color
        // below is kept as a pending value.
        if ( container.Get_Has_Storage() )
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

        // Without a source item the new item keeps whatever state the base constructor and the
        // line above produced.
        if ( other == null )
        {
        constructed = true;
        return;
        }
        // A source still in storage mode is copied only for values it actually assigned, so the
        // new item's Color stays unset otherwise.
        if ( other.__VCL_TMP_Storage__ != null )
        {
          if ( other.__VCL_TMP_Storage__.Color.IsAssigned() )
            Color = other.__VCL_TMP_Storage__.Color.Get();

        constructed = true;
        return;
        }
        
        // A source with neither storage nor a handle has nothing but the default Color, so copying
        // is skipped.
        if ( ! other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
        {
        constructed = true;
        return;
        }
        // Reads the source's live native color and applies it through the setter, which picks
        // storage or native for this item.
        Color = other.Color;
  
      constructed = true;
      }
      finally
      {
        if ( !constructed )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// Storage is created only when the container is itself in storage mode; otherwise the item
    /// relies on its handle.
    /// </summary>
    public GPColorItem( Vcl.IVclContainer container, int handle ) : base( container, handle )
    {
      bool constructed = false;
      try
      {
        if ( ! container.Get_Has_Storage() )
        {
        constructed = true;
        return;
        }
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      constructed = true;
      }
      finally
      {
        if ( !constructed )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// Same copy rules as the handle-based copy constructor, but the base locates the item by
    /// property name.
    /// </summary>
    public GPColorItem( Vcl.IVclContainer container, string property_name, GPColorItem other ) : base( container, property_name, other )
    {
      bool constructed = false;
      try
      {
        if ( container.Get_Has_Storage() )
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

        if ( other == null )
        {
        constructed = true;
        return;
        }
        if ( other.__VCL_TMP_Storage__ != null )
        {
          if ( other.__VCL_TMP_Storage__.Color.IsAssigned() )
            Color = other.__VCL_TMP_Storage__.Color.Get();

        constructed = true;
        return;
        }
        
        if ( ! other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
        {
        constructed = true;
        return;
        }
        Color = other.Color;
  
      constructed = true;
      }
      finally
      {
        if ( !constructed )
          base.Dispose( true );
      }
    }
    public GPColorItem( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
    {
      bool constructed = false;
      try
      {
        if ( ! container.Get_Has_Storage() )
        {
        constructed = true;
        return;
        }
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      constructed = true;
      }
      finally
      {
        if ( !constructed )
          base.Dispose( true );
      }
    }
    /// <summary>
    /// Follows the container's storage mode, exactly like the name- and handle-based overloads.
    /// </summary>
    public GPColorItem( Vcl.IVclContainer container ) : base( container )
    {
      bool constructed = false;
      try
      {
        if ( ! container.Get_Has_Storage() )
        {
        constructed = true;
        return;
        }
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      constructed = true;
      }
      finally
      {
        if ( !constructed )
          base.Dispose( true );
      }
    }


    /// <summary>
    /// With no container to consult, the item always starts in storage mode, so Color writes are
    /// held until replay.
    /// </summary>
    public GPColorItem()
    {
      bool constructed = false;
      try
      {
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      constructed = true;
      }
      finally
      {
        if ( !constructed )
          base.Dispose( true );
      }
    }

    /// <summary>
    /// Only returns early; there is no extra resource to release.
    /// </summary>
    private void DisposeStorage()
    {
      if( m_IsDisposed )
        return;
    }
    protected override void Dispose( bool Disposing )
    {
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

    
    /// <summary>
    /// Discards a pending Color without applying it, then lets the base clear its own state.
    /// </summary>
    public override void VCL_DestroyIntStorge()
    {
      if( __VCL_TMP_Storage__ != null )
      {
        __VCL_TMP_Storage__ = null;
      }
    
      base.VCL_DestroyIntStorge();
    }
    
  } // class GPColorItem

/// <summary>
/// Generic collection base that only forwards its constructors and storage cleanup; DefaultMember
/// marks Item as the default member for reflection-based access.
/// </summary>
[ System.Reflection.DefaultMember("Item") ]
    public class GPBasicColorItems<T> : Vcl.VclCollectionProperty<T>
    {

    public override void VCL_DestroyIntStorge()
    {
      base.VCL_DestroyIntStorge();
    }
    
    public GPBasicColorItems() {}
    public GPBasicColorItems( Vcl.IVclContainer container ) : base( container ) {}
    public GPBasicColorItems( Vcl.IVclContainer container, string property_name ) : base( container, property_name ) {}
    public GPBasicColorItems( Vcl.IVclContainer container, string property_name, GPBasicColorItems<T> other ) : base( container, property_name, other ) {}
    public GPBasicColorItems( Vcl.IVclContainer container, int handle ) : base( container, handle ) {}
    public GPBasicColorItems( Vcl.IVclContainer container, int handle, GPBasicColorItems<T> other ) : base( container, handle, other ) {}
    public GPBasicColorItems( int handle ) : base( handle ) {}
  } // class GPBasicColorItems

/// <summary>
/// The Editor attribute routes design-time editing of this collection to
/// GPColorItemsCollectionEditor below.
/// </summary>
[ System.ComponentModel.Editor(typeof(GPColorItemsCollectionEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
    public class GPColorItems : GPBasicColorItems<GPColorItem>
    {
      /// <summary>
      /// Each factory matches one construction path: copy by property name, wrap an existing native
      /// item by handle, or a new item that starts in storage mode.
      /// </summary>
      protected override GPColorItem CreateInstance( Vcl.IVclContainer container, string property_name, GPColorItem other )
      {
        return new GPColorItem( container, property_name, other );
      }
      
      protected override GPColorItem CreateInstance( int CollectionItem )
      {
        return new GPColorItem( CollectionItem );
      }
      
      protected override GPColorItem CreateInstance()
      {
        return new GPColorItem();
      }
      
      /// <summary>
      /// Typed indexer over the base GetItem and SetItem.
      /// </summary>
      public GPColorItem this[int index]
      {
        get { return GetItem( index ); }
        set { SetItem( index, value ); }
      }
        
      /// <summary>
      /// Hides the base IntAdd only to narrow its return type to GPColorItem.
      /// </summary>
      internal new GPColorItem IntAdd()
      {
        return base.IntAdd();
      }
      
      public void Insert( int index, GPColorItem value )
      {
        base.Insert( index, value );
      }
      
      public void Add( GPColorItem value )
      {
        base.Add( value );
      }
      
      /// <summary>
      /// Hides the untyped base Add to return the new item as GPColorItem.
      /// </summary>
      public new GPColorItem Add()
      {
        return base.Add();
      }
      
      public override void Add( int count )
      {
        base.Add( count );
      }
      
      public void AddRange( GPColorItem[] value )
      {
        base.AddRange( value );
      }
      
      public void Remove( int index )
      {
        base.Remove( index );
      }
        
      public void Remove( GPColorItem value )
      {
        base.Remove( value );
      }
      
      /// <summary>
      /// Searches the base List directly rather than going through a base wrapper.
      /// </summary>
      public int IndexOf( GPColorItem value )
      {
        return List.IndexOf( value );
      }

    public override void VCL_DestroyIntStorge()
    {
      base.VCL_DestroyIntStorge();
    }
    
    public GPColorItems( int handle ) : base( handle ) {}
    public GPColorItems( Vcl.IVclContainer container, int handle, GPColorItems other ) : base( container, handle, other ) {}
    public GPColorItems( Vcl.IVclContainer container, int handle ) : base( container, handle ) {}
    public GPColorItems( Vcl.IVclContainer container, string property_name, GPColorItems other ) : base( container, property_name, other ) {}
    public GPColorItems( Vcl.IVclContainer container, string property_name ) : base( container, property_name ) {}
    public GPColorItems( Vcl.IVclContainer container ) : base( container ) {}
    public GPColorItems() {}
  } // class GPColorItems

  /// <summary>
  /// Binds a collection type and its item type to the generic collection editor; the constructor
  /// only forwards the edited type.
  /// </summary>
  internal class GPPenCollectionCollectionEditor : Vcl.VCLCustomCollectionEditor<GPPenCollection, GPPenCollectionItem>
  {
    public GPPenCollectionCollectionEditor( System.Type type ) : base(type) {}
  }
  
  /// <summary>
  /// Editor bound to GPColorItems through the Editor attribute on that class.
  /// </summary>
  internal class GPColorItemsCollectionEditor : Vcl.VCLCustomCollectionEditor<GPColorItems, GPColorItem>
  {
    public GPColorItemsCollectionEditor( System.Type type ) : base(type) {}
  }

}
