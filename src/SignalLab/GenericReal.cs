/*
 * Creates a user-defined real filter whose native class is TSLGenericVCReal. It adds the
 * OnProcessData callback as the ProcessData event and a SendData call on top of the start and stop
 * support inherited from the base classes. Initialization loads the native library, opens the
 * native object, runs the inherited initialization chain again and then creates the ProcessData
 * dispatcher. VCL_PopulateFromStorage re-registers OnProcessData first, then lets the bases
 * re-register OnStart and OnStop and restore SynchronizeType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Design;
using Ixvotix.SignalLab.Native.SLGenericReal;
using Ixvotix.SignalLab.Native;

using OpenWire.Proxy;
using Vcl;
using Vcl.Native;


namespace Ixvotix.SignalLab
{
[ToolboxItem(true)]
[ToolboxBitmap( typeof( GenericReal ) )]
[Description( @"User defined filter for Real data." )]
[TypeConverterAttribute( typeof( Vcl.VCLCopmonentConverter ) )]
public class GenericReal : BasicStartGenericReal
{
  ProcessRealNotify __m_VCL_ProcessData;
  _ProcessDataEvent_ __m_VCL_ProcessDataDispatch;
  protected void _VCL_InitializeDefaults( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection )
  {
    TSLGenericReal._LoagVCLLibrary_();
    // OpenVcl gets true as its last argument only when m_InUpdate is 0. The container constructor
    // raises m_InUpdate first, so in that case it gets false.
    OpenVcl( "TSLGenericVCReal", FormInitSection, m_InUpdate == 0 );
    // Resolves to the inherited two-argument method. That method creates new OnStart and OnStop
    // dispatchers after OpenVcl, replacing the ones built by the base constructors.
    _VCL_InitializeDefaults( FormInitSection, true );
    __m_VCL_ProcessDataDispatch = new _ProcessDataEvent_( );
  }

  public override void VCL_PopulateFromStorage()
  {
    if(Get_Own_Handle() != 0)
    {
      // ProcessData handlers added against handle 0 are cleared and bound again to the live
      // handle.
      __m_VCL_ProcessDataDispatch.CheckReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
    }
    base.VCL_PopulateFromStorage();
  }

  public GenericReal( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base(FormInitSection)
  {
bool __InitSuccessful = false;
try
{
    _VCL_InitializeDefaults( FormInitSection );
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
  }

  public GenericReal( System.ComponentModel.IContainer container ) : base(container)
  {
bool __InitSuccessful = false;
try
{    m_InUpdate ++;
    _VCL_InitializeDefaults( container != null );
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
  /// Unlike the container overload, this one does not raise m_InUpdate around initialization.
  /// </summary>
  public GenericReal( System.ComponentModel.IComponent root ) : base(root)
  {
bool __InitSuccessful = false;
try
{
    _VCL_InitializeDefaults( root != null );
    __InitSuccessful = true;
}
finally
{
  if( !__InitSuccessful )
    base.Dispose( true );
}
  }

  public GenericReal()
  {
      bool __InitSuccessful = false;
      try
      {
        _VCL_InitializeDefaults( false );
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
        // Clears OnProcessData. The finally in Dispose then lets the bases clear OnStart and
        // OnStop.
        __m_VCL_ProcessDataDispatch.ClearReff( Get_Own_Handle(), "OnProcessData" );

  }

    [Description( @"Occurs when a data buffer is received." )]
    public event ProcessRealNotify ProcessData
    {
        add
        {
            // The combined chain goes to the dispatcher. Dropping the last handler makes
            // RemoveReff clear the native registration.
            __m_VCL_ProcessData = (ProcessRealNotify)System.Delegate.Combine( __m_VCL_ProcessData, value );
            __m_VCL_ProcessDataDispatch.AddReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
        }
        remove
        {
            __m_VCL_ProcessData = (ProcessRealNotify)System.Delegate.Remove( __m_VCL_ProcessData, value );
            __m_VCL_ProcessDataDispatch.RemoveReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
        }
    }


  /// <summary>
  /// Forwards OutBuffer to the native filter together with the current handle.
  /// </summary>
  public void SendData(RealBuffer OutBuffer)
  {
    TSLGenericReal.SendData( Get_Own_Handle(), OutBuffer);
  }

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
