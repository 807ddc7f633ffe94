/*
 * Adds the native OnStart callback to the generic real filter base as the .NET Started event,
 * following the same pattern as OnStop. Handlers are combined in a local delegate and handed to a
 * _StartNotify_ dispatcher, which registers them against the current handle.
 * VCL_PopulateFromStorage re-registers them once a handle exists, before the base restores its own
 * stored state. On dispose, the OnStart registration is cleared before the base clears OnStop.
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
public class BasicStartGenericReal : BasicGenericReal
{
  /// <summary>
  /// Full chain of Started handlers. The dispatcher raises it with a StartNotifyArgs built from the
  /// double value the native callback supplies.
  /// </summary>
  StartNotify __m_VCL_OnStart;
  _StartNotify_ __m_VCL_OnStartDispatch;
  public override void VCL_PopulateFromStorage()
  {
    // Runs before base.VCL_PopulateFromStorage, so OnStart is re-registered ahead of OnStop and
    // ahead of the SynchronizeType restore.
    if(Get_Own_Handle() != 0)
    {
      __m_VCL_OnStartDispatch.CheckReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
    }
    base.VCL_PopulateFromStorage();
  }

  [Description( @"Occurs when the data pumping starts." )]
  public event StartNotify Started
  {
    add
    {
      // The dispatcher keeps the whole combined chain. If the handle is still 0,
      // VCL_PopulateFromStorage redoes the registration with the real handle.
      __m_VCL_OnStart = (StartNotify)System.Delegate.Combine( __m_VCL_OnStart, value );
      __m_VCL_OnStartDispatch.AddReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
    }
    remove
    {
      // When the last handler goes, the null result makes RemoveReff clear the OnStart
      // registration. Otherwise it only swaps the callback.
      __m_VCL_OnStart = (StartNotify)System.Delegate.Remove( __m_VCL_OnStart, value );
      __m_VCL_OnStartDispatch.RemoveReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
    }
  }
  /// <summary>
  /// Adds no storage of its own. The base drops any pending SynchronizeType.
  /// </summary>
  public override void VCL_DestroyIntStorge()
  {
    base.VCL_DestroyIntStorge();

  }

  /// <summary>
  /// Creates the OnStart dispatcher, then the base creates the OnStop one. Opened is not read, and
  /// true is passed on.
  /// </summary>
  protected void _VCL_InitializeDefaults( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened )
  {
        __m_VCL_OnStartDispatch = new _StartNotify_( this );
    base._VCL_InitializeDefaults( FormInitSection, true );
  }

  /// <summary>
  /// Follows the same construction pattern as the base. m_InUpdate is raised around initialization
  /// for the root and container overloads, and the base is disposed if initialization throws.
  /// </summary>
  public BasicStartGenericReal( System.ComponentModel.IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection, [MarshalAs( UnmanagedType.U1 )]bool Opened ) : base(root, FormInitSection, false )
  {
bool __InitSuccessful = false;
try
{    m_InUpdate ++;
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

  public BasicStartGenericReal( System.ComponentModel.IComponent root, [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base(root, FormInitSection, false )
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

  public BasicStartGenericReal( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base(FormInitSection)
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

  public BasicStartGenericReal( System.ComponentModel.IContainer container ) : base(container)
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

  public BasicStartGenericReal( System.ComponentModel.IComponent root ) : base(root)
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
  /// The argument is not read; the base chain is built with 100.
  /// </summary>
  public BasicStartGenericReal( int unused ) : base(100)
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

  public BasicStartGenericReal() : base(100)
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
  // Skipped once disposed, so repeated Dispose calls do not touch the dispatcher.
  if( m_IsDisposed )
    return;

      __m_VCL_OnStartDispatch.ClearReff( Get_Own_Handle(), "OnStart" );
  }

    /// <summary>
    /// Clears OnStart first. base.Dispose(true) then runs the base class cleanup for OnStop, and
    /// the finally keeps that going even if clearing throws.
    /// </summary>
    protected override void Dispose( [MarshalAs( UnmanagedType.U1 )]bool Disposing )
    {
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
