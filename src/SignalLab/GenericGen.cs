/*
 * Creates a user-defined block generator whose native class is TSLGenericVCGen and exposes its
 * OnGenerate callback as the .NET Generate event. Initialization loads the native library, opens
 * the native object and runs the inherited initialization, and only then creates the event
 * dispatcher. VCL_PopulateFromStorage re-registers OnGenerate against a live handle. Dispose
 * clears that registration before the base cleans up.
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
using Ixvotix.SignalLab.Native.SLGenericGen;
using Ixvotix.SignalLab.Native;

using OpenWire.Proxy;
using Vcl;
using Vcl.Native;


namespace Ixvotix.SignalLab
{
[ToolboxItem(true)]
[ToolboxBitmap( typeof( GenericGen ) )]
[Description( @"User defined generator for Binary data." )]
[TypeConverterAttribute( typeof( Vcl.VCLCopmonentConverter ) )]
public class GenericGen : CommonBlockGen
{
    BlockBufferGenEvent __m_VCL_Generate;
    _GenerateEvent_ __m_VCL_GenerateDispatch;
    protected void _VCL_InitializeDefaults( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection )
    {
        // _LoagVCLLibrary_ runs before OpenVcl creates the native object by its class name.
        TSLGenericGen._LoagVCLLibrary_();
        // The last argument is true only while m_InUpdate is 0. The container constructor raises
        // m_InUpdate first, so in that case OpenVcl receives false.
        OpenVcl( "TSLGenericVCGen", FormInitSection, m_InUpdate == 0 );
        // Runs the inherited two-argument initialization with Opened set to true, after the native
        // object is open.
        _VCL_InitializeDefaults( FormInitSection, true );
        __m_VCL_GenerateDispatch = new _GenerateEvent_( );
    }

    public override void VCL_PopulateFromStorage()
    {
        if(Get_Own_Handle() != 0)
        {
            // Handlers added while the handle was 0 are cleared and added again against the live
            // handle.
            __m_VCL_GenerateDispatch.CheckReff( Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
        }
        base.VCL_PopulateFromStorage();
    }

    public GenericGen( [MarshalAs( UnmanagedType.U1 )]bool FormInitSection ) : base(FormInitSection)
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

    /// <summary>
    /// Of this class's constructors, only this one raises m_InUpdate, which makes OpenVcl receive
    /// false.
    /// </summary>
    public GenericGen( System.ComponentModel.IContainer container ) : base(container)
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

    public GenericGen( System.ComponentModel.IComponent root ) : base(root)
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

    public GenericGen()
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
      // Clears the native OnGenerate registration for the current handle. Dispose calls this
      // before base.Dispose(true).
      __m_VCL_GenerateDispatch.ClearReff( Get_Own_Handle(), "OnGenerate" );
    }

    [Description( @"Occurs when a new buffer of data is generated." )]
    public event BlockBufferGenEvent Generate
    {
        add
        {
            // The dispatcher receives the whole combined chain. Removing the last handler gives
            // null, and RemoveReff then clears the registration.
            __m_VCL_Generate = (BlockBufferGenEvent)System.Delegate.Combine( __m_VCL_Generate, value );
            __m_VCL_GenerateDispatch.AddReff( Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
        }
        remove
        {
            __m_VCL_Generate = (BlockBufferGenEvent)System.Delegate.Remove( __m_VCL_Generate, value );
            __m_VCL_GenerateDispatch.RemoveReff( Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
        }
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
