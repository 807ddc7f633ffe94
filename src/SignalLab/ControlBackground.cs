/*
 * Background settings for a control, UseParentColor and Color. They are kept on a native
 * background object reached through the handle, or in a private buffer while writes can't go
 * there. Reads and writes go through TULControlBackground calls on the own handle rather than
 * through named integer properties. Constructors decide whether to buffer from the container's
 * storage state. Copy constructors take another instance's buffered values first and its live
 * values second. VCL_PopulateStorage and VCL_PopulateFromStorage move values between the buffer
 * and the native object.
 */
using System;
using Vcl;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;

using Ixvotix.SignalLab.Native;
using Ixvotix.Design.SignalLabBasic;

namespace Ixvotix.SignalLab
{
/// <summary>
/// Control background properties class.
/// </summary>
[ToolboxItem(false)]
[Description( "Control background properties class." )]
public class ControlBackground : Vcl.VclProperty
{
  /// <summary>
  /// Buffered UseParentColor and Color; each is applied or copied only if its IsAssigned reports
  /// true.
  /// </summary>
  private class __T_VCL_TMP_STORAGE__ {
    public Vcl.VclTmpStorage< bool > UseParentColor;
    public Vcl.VclTmpStorage< Color > Color;
  }
  
  /// <summary>
  /// When non-null, every property read and write goes to the buffer, even if a handle exists.
  /// </summary>
  __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
  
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
    // The snapshot is taken before the buffer is installed, because the getters read the buffer
    // whenever it is non-null.
    if( Get_Own_Handle() != 0 )
    {
      storage.UseParentColor.Set( UseParentColor );
      storage.Color.Set( Color );
    }
    __VCL_TMP_Storage__ = storage;
    base.VCL_PopulateStorage( InvalidateHandle );
  }
  
  public override void VCL_PopulateFromStorage()
  {
    if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
    {
      // The field is nulled before the setters run so they reach the native object; with no handle
      // the buffer stays for a later call.
      __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
      __VCL_TMP_Storage__ = null;
      if( storage.UseParentColor.IsAssigned() )
        UseParentColor = storage.UseParentColor.Get();
      if( storage.Color.IsAssigned() )
      {
        Color = storage.Color.Get();
      }
   }
   base.VCL_PopulateFromStorage();
 }

  [Browsable(true)]
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
  [Description( "Determines where a control looks for its color information." )]
  [DefaultValue(false)]
  [Editor(typeof(LocalPropertyEditor),typeof(UITypeEditor))]
  public bool UseParentColor
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.UseParentColor.Get();

      // Without a handle or buffer this reads false.
      return ( Get_Own_Handle() != 0 ) ? Native.TULControlBackground.GetUseParentColor( Get_Own_Handle() ) : false;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      // A write with no handle creates the buffer to keep the value until VCL_PopulateFromStorage
      // can apply it.
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.UseParentColor.Set( value );
      else
       	Native.TULControlBackground.SetUseParentColor( Get_Own_Handle(), value );
    }
  }

  [Browsable(true)]
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
  [Description( "Specifies the color of the background." )]
  [DefaultValue(KnownColor.Black)]
  [Editor(typeof(LocalPropertyEditor),typeof(UITypeEditor))]
  public System.Drawing.Color Color
  {
    get
    {
      // Unlike UseParentColor, an unassigned buffered Color falls through to the native value.
      // With no handle it falls through to opaque black (alpha 255, RGB 0,0,0).
      if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Color.IsAssigned() )
        return __VCL_TMP_Storage__.Color.Get();

      return ( Get_Own_Handle() != 0 ) ? Native.TULControlBackground.GetColor( Get_Own_Handle() ) : System.Drawing.Color.FromArgb( 0, 0, 0 );
    }
    set
    {
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.Color.Set( value );
      else
       	Native.TULControlBackground.SetColor( Get_Own_Handle(), value );
    }
  }  

  public override void VCL_DestroyIntStorge()
  {
    if( __VCL_TMP_Storage__ != null )
    {
      // Cleared so that Get_Has_Storage reports false and later writes go to the native
      // object.
      __VCL_TMP_Storage__ = null;
    }
    
    base.VCL_DestroyIntStorge();
  }

  public ControlBackground( int handle ) : base( handle )
  {
  }

  public ControlBackground( Vcl.IVclContainer container, int handle, ControlBackground other ) : base( container, handle, other )
  {
    bool Aborted = true;
    try
    {
      // With container storage the copies below are buffered in this instance; otherwise they go
      // to its native object.
      if( container.Get_Has_Storage() )
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      if( other == null )
      {
        Aborted = false;
        return;
      }

      // The other instance's buffer takes priority. If it holds only an assigned Color, just Color
      // is copied and UseParentColor keeps this instance's value.
      if( other.__VCL_TMP_Storage__ != null )
      {
        if( other.__VCL_TMP_Storage__.UseParentColor.IsAssigned() )
          UseParentColor = other.__VCL_TMP_Storage__.UseParentColor.Get();
        if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
        {
          Color = other.__VCL_TMP_Storage__.Color.Get();
        }
        Aborted = false;
        return;
      }
    
      // An instance with neither buffer nor handle has no values to give, so nothing is copied.
      if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
      {
        Aborted = false;
        return;
      }
      // Live values are read through the other instance's getters and written through this
      // instance's setters, so the buffer-or-native routing applies on both sides.
      UseParentColor = other.UseParentColor;
      Color = other.Color;
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  public ControlBackground( Vcl.IVclContainer container, int handle ) : base( container, handle )
  {
    bool Aborted = true;
    try
    {
      // The instance only buffers when its container does; otherwise it talks to the native object
      // from the start.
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
  /// Same copy rules as the handle-based copy constructor, with the base addressed by property
  /// name.
  /// </summary>
  public ControlBackground( Vcl.IVclContainer container, string property_name, ControlBackground other ) : base( container, property_name, other )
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
        if( other.__VCL_TMP_Storage__.UseParentColor.IsAssigned() )
          UseParentColor = other.__VCL_TMP_Storage__.UseParentColor.Get();
        if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
        {
          Color = other.__VCL_TMP_Storage__.Color.Get();
        }
        Aborted = false;
        return;
      }
    
      if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
      {
        Aborted = false;
        return;
      }
      UseParentColor = other.UseParentColor;
      Color = other.Color;
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  public ControlBackground( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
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

  public ControlBackground( Vcl.IVclContainer container ) : base( container )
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

  /// <summary>
  /// With no container the instance always begins with a buffer.
  /// </summary>
  public ControlBackground() : base()
  {
    bool Aborted = true;
    try
    {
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
    // This does nothing once disposed.
    if( m_IsDisposed )
      return;
  }

  protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
  {
    // DisposeStorage runs only on explicit disposal. The finally block makes sure base
    // disposal runs even if releasing throws.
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
