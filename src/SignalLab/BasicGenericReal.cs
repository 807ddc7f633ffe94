/*
 * Wraps a native filter handle so its SynchronizeType setting and OnStop event work from .NET both
 * before and after that handle exists. While Get_Own_Handle returns 0, SynchronizeType reads and
 * writes a private temporary storage object. Once a handle is present, values go straight to the
 * native integer property. VCL_PopulateStorage takes a snapshot into that storage, and
 * VCL_PopulateFromStorage later writes it back and re-registers OnStop, so the two must run in
 * that order around a handle change. The start, stop and queue-clear commands are forwarded to
 * static native calls with the current handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Design;
using Ixvotix.SignalLab.Native.SLBasicGenericReal;
using Ixvotix.SignalLab.Native;

using OpenWire.Proxy;
using Vcl;
using Vcl.Native;


namespace Ixvotix.SignalLab
{
[ToolboxItem(false)]
[Description( @"Base class for generic real filters." )]
public class BasicGenericReal : CommonRealFilter
{
  /// <summary>
  /// Full chain of Stopped handlers. Every add or remove hands this whole combined delegate to the
  /// dispatcher, which keeps it as its single callback.
  /// </summary>
  System.EventHandler __m_VCL_OnStop;
  _EventHandler_ __m_VCL_OnStopDispatch;
  /// <summary>
  /// Non-null only between a snapshot or a handle-less SynchronizeType write and the next
  /// VCL_PopulateFromStorage or VCL_DestroyIntStorge. Get_Has_Storage reports exactly that state.
  /// </summary>
  __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
  [return: MarshalAs( UnmanagedType.U1 )]
  public override
    bool Get_Has_Storage()
    {
      return __VCL_TMP_Storage__ != null;
    }

  /// <summary>
  /// A snapshot is taken only once. With a live handle it captures the current
  /// SynchronizeType. Without one the storage is left unassigned.
  /// </summary>
  public override void VCL_PopulateStorage( [MarshalAs( UnmanagedType.U1 )]bool InvalidateHandle )
  {
    if( __VCL_TMP_Storage__ == null )
      { 
        __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__( );


        if( Get_Own_Handle() != 0 )
        {
          storage.SynchronizeType.Set( SynchronizeType );
        }
        __VCL_TMP_Storage__ = storage;
      }
    base.VCL_PopulateStorage( InvalidateHandle );
  }

  public override void VCL_PopulateFromStorage()
  {
    // Nothing is restored without a handle, so pending values stay in storage until one exists.
    if(Get_Own_Handle() != 0)
    {
      if( __VCL_TMP_Storage__ != null )
      {
        __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
        // Storage is detached before the assignment below. The SynchronizeType setter then sees no
        // storage and writes to the native property instead of back into storage.
        __VCL_TMP_Storage__ = null;

        // Only a value that was actually set is copied. Otherwise the native property is left
        // untouched.
        if( storage.SynchronizeType.IsAssigned() )
          SynchronizeType = storage.SynchronizeType.Get();
      }

      // Handlers added while the handle was 0 were registered against 0. CheckReff clears them and
      // adds them again against the live handle.
      __m_VCL_OnStopDispatch.CheckReff( Get_Own_Handle(), "OnStop", __m_VCL_OnStop );
    }
    base.VCL_PopulateFromStorage();
  }

  [Description( @"Occurs when the data pumping stops." )]
  public event System.EventHandler Stopped
  {
    add
    {
      // Handlers are combined locally first. Then the full chain goes to the dispatcher, which
      // registers it under OnStop.
      __m_VCL_OnStop = (System.EventHandler)System.Delegate.Combine( __m_VCL_OnStop, value );
      __m_VCL_OnStopDispatch.AddReff( Get_Own_Handle(), "OnStop", __m_VCL_OnStop );
    }
    remove
    {
      // Example: with A and B attached, removing A leaves B as the dispatcher callback. Removing B
      // as well yields null, and RemoveReff then unregisters OnStop.
      __m_VCL_OnStop = (System.EventHandler)System.Delegate.Remove( __m_VCL_OnStop, value );
      __m_VCL_OnStopDispatch.RemoveReff( Get_Own_Handle(), "OnStop", __m_VCL_OnStop );
    }
  }
  [Editor( typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( UITypeEditor ) ) ]
  [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
  [Description( @"Type of thread buffer synchronization." )]
  [Browsable( true )]
  [DefaultValue( Ixvotix.SignalLab.SynchronizeType.None )]
  new public Ixvotix.SignalLab.SynchronizeType SynchronizeType
  {
    get
    {
      // Pending storage takes priority over the handle. A value set before the handle existed is
      // what reads back until VCL_PopulateFromStorage applies it.
      if( __VCL_TMP_Storage__ != null )
        return __VCL_TMP_Storage__.SynchronizeType.Get();

      if( Get_Own_Handle() != 0 )
        return (Ixvotix.SignalLab.SynchronizeType)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "SynchronizeType" );

      // With no storage and no handle, the declared default None is reported.
      return Ixvotix.SignalLab.SynchronizeType.None;
    }

    set
    {
      // Without a handle, storage is created on demand so the value is held for later. With a
      // handle, storage can still exist after VCL_PopulateStorage, and the write then also goes to
      // storage rather than to the native property.
      if( Get_Own_Handle() == 0 )
      {
        if( __VCL_TMP_Storage__ == null )
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__( );
      }

      if( __VCL_TMP_Storage__ != null )
        __VCL_TMP_Storage__.SynchronizeType.Set( value );
      else 
        Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "SynchronizeType", (int)value  );
    }
  }


  /// <summary>
  /// ARate is passed unchanged to the native start command. All three commands use the current
  /// handle, which is 0 until one exists.
  /// </summary>
  public void SendStartCommand(System.Double ARate)
  {
    TSLBasicGenericReal.SendStartCommand( Get_Own_Handle(), ARate);
  }

  public void SendStopCommand()
  {
    TSLBasicGenericReal.SendStopCommand( Get_Own_Handle() );
  }

  public void ClearQueue()
  {
    TSLBasicGenericReal.ClearQueue( Get_Own_Handle() );
  }

  /// <summary>
  /// Holds values written while no handle exists. Here the only slot is SynchronizeType.
  /// </summary>
  class __T_VCL_TMP_STORAGE__
  {
    public Vcl.VclTmpStorage<Ixvotix.SignalLab.SynchronizeType> SynchronizeType;
  }


  public override void VCL_DestroyIntStorge()
  {
      // Pending values are dropped without being applied to the native side.
      if( __VCL_TMP_Storage__ != null )
      {
        __VCL_TMP_Storage__ = null;
      }

    base.VCL_DestroyIntStorge();

  }

  /// <summary>
  /// Creates the OnStop dispatcher with this component as owner. Opened is not read; the base
  /// always receives true.
  /// </summary>
  protected void _VCL_InitializeDefaults( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened )
  {
        __m_VCL_OnStopDispatch = new _EventHandler_( this );
    base._VCL_InitializeDefaults( FormInitSection, true );
  }

  /// <summary>
  /// If initialization throws, the finally block disposes through the base before the exception
  /// propagates. The root, container and three-argument overloads hold m_InUpdate above zero during
  /// initialization.
  /// </summary>
  public BasicGenericReal( System.ComponentModel.IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened ) : base(root, FormInitSection, false )
  {
bool __InitSuccessful = false;
try
{    m_InUpdate ++;
    // root != null becomes the FormInitSection flag here. The FormInitSection argument itself only
    // reaches the base constructor.
    _VCL_InitializeDefaults( root != null, true );
    m_InUpdate --;
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
  }

  public BasicGenericReal( System.ComponentModel.IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base(root, FormInitSection, false )
  {
bool __InitSuccessful = false;
try
{    m_InUpdate ++;
    _VCL_InitializeDefaults( root != null, false );
    m_InUpdate --;
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
  }

  public BasicGenericReal( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base(FormInitSection)
  {
bool __InitSuccessful = false;
try
{
    _VCL_InitializeDefaults( FormInitSection, false );
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
  }

  public BasicGenericReal( System.ComponentModel.IContainer container ) : base(container)
  {
bool __InitSuccessful = false;
try
{    m_InUpdate ++;
    _VCL_InitializeDefaults( container != null, false );
    m_InUpdate --;
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
  }

  public BasicGenericReal( System.ComponentModel.IComponent root ) : base(root)
  {
bool __InitSuccessful = false;
try
{    m_InUpdate ++;
    _VCL_InitializeDefaults( root != null, false );
    m_InUpdate --;
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
  }

  /// <summary>
  /// The argument is not read. Like the parameterless constructor, this builds the base with 100.
  /// </summary>
  public BasicGenericReal( int unused ) : base(100)
  {
      bool __InitSuccessful = false;
      try
      {
        _VCL_InitializeDefaults( false, true );
        __InitSuccessful = true;
      }
      finally
      {
        if( !__InitSuccessful )
          base.Dispose( true );
      }
  }

  public BasicGenericReal() : base(100)
  {
      bool __InitSuccessful = false;
      try
      {
        _VCL_InitializeDefaults( false, false );
        __InitSuccessful = true;
      }
      finally
      {
        if( !__InitSuccessful )
          base.Dispose( true );
      }
  }

  void ReleaseNativeReferences()
  {
  // Once disposed, the dispatcher is not touched again, so a second Dispose skips unregistering.
  if( m_IsDisposed )
    return;

      // Drops the native OnStop registration for this handle.
      __m_VCL_OnStopDispatch.ClearReff( Get_Own_Handle(), "OnStop" );
  }

    /// <summary>
    /// Subclass ReleaseNativeReferences runs before this one, so registrations are cleared from
    /// the most derived class down.
    /// </summary>
    protected override void Dispose( [MarshalAs( UnmanagedType.U1 )]bool Disposing )
    {
      // On the finalizer path (Disposing false), ReleaseNativeReferences is skipped and control
      // goes straight to the base.
      if( Disposing ) {
        try {
          ReleaseNativeReferences();
        } finally {
          base.Dispose( true );
        }
      } else {
        base.Dispose( false );
      }
    }
}

}
