/*
 * Color collection item with two properties, Discrete and Range. Both are read from and written to
 * a native object through its handle, or held in a private buffer while writes can't go there. An
 * item gets a buffer when its container reports storage, and the parameterless constructor always
 * creates one. The copy constructors take values from another item, preferring its buffered values
 * and falling back to its live ones. VCL_PopulateStorage and VCL_PopulateFromStorage move values
 * between the buffer and the native object in both directions.
 */
using System;
using Vcl;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;

using Ixvotix.SignalLab.Native;
using Ixvotix.Design.SignalLabBasic;

namespace Ixvotix.SignalLab
{
/// <summary>
/// Color collection item.
/// </summary>
[ToolboxItem(false)]
[Description( "Color collection item." )]
public class ColorItem : GPColorItem
{
  /// <summary>
  /// Buffered values; a field only counts once its IsAssigned reports true.
  /// </summary>
  private class __T_VCL_TMP_STORAGE__ {
    public Vcl.VclTmpStorage< bool > Discrete;
    public Vcl.VclTmpStorage< float > Range;
  }
  
  /// <summary>
  /// Null routes property access to the native object; non-null routes it to the buffer.
  /// </summary>
  __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
  
  public override void VCLUpdate()
  {
    base.VCLUpdate();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public override bool Get_Has_Storage()
  {
    return __VCL_TMP_Storage__ != null;
  }

  public override void VCL_PopulateStorage( [MarshalAs(UnmanagedType.U1)] bool InvalidateHandle )
  {
    if( __VCL_TMP_Storage__ != null )
      return;
    var storage = new __T_VCL_TMP_STORAGE__();
    // Values are captured before the buffer is installed, since the getters read the buffer first
    // whenever one exists.
    if( Get_Own_Handle() != 0 )
    {
      storage.Discrete.Set( Discrete );
    	storage.Range.Set( Range );
    }
    __VCL_TMP_Storage__ = storage;
    base.VCL_PopulateStorage( InvalidateHandle );
  }
  
  public override void VCL_PopulateFromStorage()
  {
    if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
    {
      __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
      // Clearing the field first makes the setters below write to the native object rather than
      // into the buffer being drained. Unassigned fields leave the native values as they are.
      __VCL_TMP_Storage__ = null;
      if( storage.Discrete.IsAssigned() )
        Discrete = storage.Discrete.Get();
      if( storage.Range.IsAssigned() )
        Range = storage.Range.Get();
   }
   base.VCL_PopulateFromStorage();
 }

  [Browsable(true)]
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
  [Description( "Specifies if the color is discrete." )]
  [DefaultValue(false)]
  [Editor(typeof(LocalPropertyEditor),typeof(UITypeEditor))]
  public bool Discrete
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.Discrete.Get();

      // Reads false without a handle or buffer; a nonzero native integer maps to true.
      return ( Get_Own_Handle() != 0 ) ? ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Discrete" ) != 0 ) : false;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      // Writing with no handle creates the buffer, so the value survives until
      // VCL_PopulateFromStorage applies it.
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.Discrete.Set( value );
      else
    	  Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Discrete", value ? 1 : 0 );
    }
  }  

  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Description( "Specifies the range for the color." )]
  [Editor(typeof(LocalPropertyEditor),typeof(UITypeEditor))]
  public float Range
  {
    get
    {
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.Range.Get();

      // Falls back to 0 when there is neither buffer nor handle.
      return ( Get_Own_Handle() != 0 ) ? Vcl.Native.Access.VCL_GetFloatProperty( Get_VCL_Handle(), "Range" ) : 0.0f;
    }
    set
    {
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.Range.Set( value );
      else
       	Vcl.Native.Access.VCL_SetFloatProperty( Get_VCL_Handle(), "Range", value );
    }
  }  

  public override void VCL_DestroyIntStorge()
  {
    if( __VCL_TMP_Storage__ != null )
    {
      __VCL_TMP_Storage__ = null;
    }
    
    base.VCL_DestroyIntStorge();
  }

  public ColorItem( int handle ) : base( handle )
  {
  }

  public ColorItem( Vcl.IVclContainer container, int handle, ColorItem other ) : base( container, handle, other )
  {
    bool Aborted = true;
    try
    {
      // A buffer here makes the copies below land in this item's buffer instead of on its native
      // object.
      if( container.Get_Has_Storage() )
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      if( other == null )
      {
        Aborted = false;
        return;
      }

      // The other item's buffered values win, and only assigned ones are copied. An item that
      // buffered just Range passes on Range and leaves Discrete at this item's value.
      if( other.__VCL_TMP_Storage__ != null )
      {
        if( other.__VCL_TMP_Storage__.Discrete.IsAssigned() )
          Discrete = other.__VCL_TMP_Storage__.Discrete.Get();
        if( other.__VCL_TMP_Storage__.Range.IsAssigned() )
          Range = other.__VCL_TMP_Storage__.Range.Get();
        Aborted = false;
        return;
      }
    
      // With no buffer and no handle, the other item has nothing to read from, so no values are
      // copied.
      if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
      {
        Aborted = false;
        return;
      }
      // Otherwise the live values are read through the other item's getters, which call into its
      // native object.
      Discrete = other.Discrete;
      Range = other.Range;
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  public ColorItem( Vcl.IVclContainer container, int handle ) : base( container, handle )
  {
    bool Aborted = true;
    try
    {
      // Without container storage the item starts without a buffer and uses the native object
      // directly.
      if( !container.Get_Has_Storage() )
      {
        Aborted = false;
        return;
      }
      __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  /// <summary>
  /// Same copy rules as the handle-based copy constructor; only the base is addressed by property
  /// name instead of handle.
  /// </summary>
  public ColorItem( Vcl.IVclContainer container, string property_name, ColorItem other ) : base( container, property_name, other )
  {
    bool Aborted = true;
    try
    {
      if( container.Get_Has_Storage() )
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      if( other == null )
      {
        Aborted = false;
        return;
      }

      if( other.__VCL_TMP_Storage__ != null )
      {
        if( other.__VCL_TMP_Storage__.Discrete.IsAssigned() )
          Discrete = other.__VCL_TMP_Storage__.Discrete.Get();
        if( other.__VCL_TMP_Storage__.Range.IsAssigned() )
          Range = other.__VCL_TMP_Storage__.Range.Get();
        Aborted = false;
        return;
      }
    
      if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
      {
        Aborted = false;
        return;
      }
      Discrete = other.Discrete;
      Range = other.Range;
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  public ColorItem( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
  {
    bool Aborted = true;
    try
    {
      if( !container.Get_Has_Storage() )
      {
        Aborted = false;
        return;
      }
      __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  public ColorItem( Vcl.IVclContainer container ) : base( container )
  {
    bool Aborted = true;
    try
    {
      if( !container.Get_Has_Storage() )
      {
        Aborted = false;
        return;
      }
      __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  public ColorItem() : base()
  {
    bool Aborted = true;
    try
    {
      // No container is given, so the item always starts buffered.
      __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }
  
  void DisposeStorage()
  {
    // Returns early after disposal.
    if( m_IsDisposed )
      return;
  }

  protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
  {
    // DisposeStorage runs only on explicit disposal. Base disposal still runs if that throws.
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
