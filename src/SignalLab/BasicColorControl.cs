/*
 * Adds a Visible flag to the base control. The flag lives on a native object reached through its
 * handle, or in a private buffer while there is no handle to write to. VCL_PopulateStorage
 * snapshots the native value into the buffer. Property writes go to the buffer whenever it exists.
 * VCL_PopulateFromStorage pushes buffered values back once a handle is present and then drops the
 * buffer. Each constructor runs default initialization inside a try block and disposes the base
 * object if that step throws.
 */
using System;
using Vcl;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;

using Ixvotix.Design.SignalLabBasic;

namespace Ixvotix.SignalLab
{
/// <summary>
/// Base class for LabPacks controls with color.
/// </summary>
[ToolboxItem(false)]
[Description( "Base class for LabPacks controls with color." )]
public class BasicColorControl : BasicControl
{
  /// <summary>
  /// Buffer for property values kept while the native object can't take them; Visible is its only
  /// field.
  /// </summary>
  private class __T_VCL_TMP_STORAGE__ {
    public Vcl.VclTmpStorage< bool > Visible;
  }
  
  /// <summary>
  /// Null means reads and writes go straight to the native object; non-null means they go to the
  /// buffer, even when a handle exists.
  /// </summary>
  __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
  
  protected override int GetIntColorType() 
  { 
    return 2;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public override bool Get_Has_Storage()
  {
    return __VCL_TMP_Storage__ != null;
  }

  public override void VCL_PopulateStorage( [MarshalAs(UnmanagedType.U1)] bool InvalidateHandle )
  {
    // A second call keeps the existing buffer, so values already buffered are not overwritten by a
    // fresh snapshot.
    if( __VCL_TMP_Storage__ != null )
      return;
    var storage = new __T_VCL_TMP_STORAGE__();
    // The snapshot is read before the field is assigned, because the Visible getter consults the
    // buffer first and would otherwise read the empty new one.
    if( Get_Own_Handle() != 0 )
    {
      storage.Visible.Set( Visible );
    }
    __VCL_TMP_Storage__ = storage;
    base.VCL_PopulateStorage( InvalidateHandle );
  }
  
  public override void VCL_PopulateFromStorage()
  {
    // Without a handle the buffer is kept, since there is nowhere to write its values yet.
    if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
    {
      __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
      // The field is cleared before the setter runs, so the write goes to the native object
      // instead of back into the buffer being drained.
      __VCL_TMP_Storage__ = null;
      if( storage.Visible.IsAssigned() )
        Visible = storage.Visible.Get();
   }
   base.VCL_PopulateFromStorage();
 }

  [Browsable(true)]
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
  [Description( "Specifies if the control is visible." )]
  [DefaultValue(false)]
  [Editor(typeof(LocalPropertyEditor),typeof(UITypeEditor))]
  public bool Visible
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.Visible.Get();

      // With no handle and no buffer the property reads false; otherwise a nonzero native integer
      // means true.
      return ( Get_Own_Handle() != 0 ) ? ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Visible" ) != 0 ) : false;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      // A write before any native object exists creates the buffer, so the value is kept and later
      // applied by VCL_PopulateFromStorage.
      if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.Visible.Set( value );
      else
    	  Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Visible", value ? 1 : 0 );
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

  protected void _VCL_InitializeDefaults( [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened ) 
  { 
    base._VCL_InitializeDefaults( FormInitSection, true ); 
  }

  public BasicColorControl( System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection, [MarshalAs(UnmanagedType.U1)] bool Opened ) : base( root, FormInitSection, false )
  {
    // Aborted stays true unless initialization finishes; if it throws, the finally block disposes
    // the base object so a half-built instance releases what the base acquired.
    bool Aborted = true;
    try
    {
      m_InUpdate++;
      _VCL_InitializeDefaults( root != null, true );
      m_InUpdate--;
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  public BasicColorControl( System.ComponentModel.IComponent root, [MarshalAs(UnmanagedType.U1)] bool FormInitSection ) : base( root, FormInitSection, false )
  {
    bool Aborted = true;
    try
    {
      m_InUpdate++;
      _VCL_InitializeDefaults( root != null, false );
      m_InUpdate--;
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  public BasicColorControl( [MarshalAs(UnmanagedType.U1)] bool FormInitSection ) : base( FormInitSection )
  {
    bool Aborted = true;
    try
    {
      _VCL_InitializeDefaults( FormInitSection, false );
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  public BasicColorControl( System.ComponentModel.IContainer container ) : base( container )
  {
    bool Aborted = true;
    try
    {
      m_InUpdate++;
      _VCL_InitializeDefaults( container != null, false );
      m_InUpdate--;
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }

  }

  public BasicColorControl( System.ComponentModel.IComponent root ) : base( root )
  {
    bool Aborted = true;
    try
    {
      m_InUpdate++;
      _VCL_InitializeDefaults( root != null, false );
      m_InUpdate--;
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  /// <summary>
  /// The int argument is not read; Opened goes to initialization as true here, while the
  /// parameterless constructor passes false.
  /// </summary>
  public BasicColorControl( int unused ) : base( 100 )
  {
    bool Aborted = true;
    try
    {
      _VCL_InitializeDefaults( false, true );
      Aborted = false;
    }
    finally
    {
      if( Aborted )
        base.Dispose( true );
    }
  }

  public BasicColorControl() : base( 100 )
  {
    bool Aborted = true;
    try
    {
      _VCL_InitializeDefaults( false, false );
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
    if( m_IsDisposed )
      return;
  }

  /// <summary>
  /// Only explicit disposal calls DisposeStorage, and the finally block still disposes the base if
  /// it throws; the non-disposing path goes straight to the base.
  /// </summary>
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
        base.Dispose( true );
      }
    }
    else
      base.Dispose( false );
  }
}

}
