/*
 * Wraps a native generic filter object as a designer component. Each constructor runs the same
 * initialization: it loads the native library, opens the native object by class name and then
 * creates the dispatcher for the OnProcessData callback. The ProcessData delegate chain and that
 * dispatcher are shared by the event accessors, storage population and disposal, so none of these
 * may run before initialization finishes.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Ixvotix.SignalLab.Native;

namespace Ixvotix.SignalLab
{
/// <summary>
/// User defined filter for Binary data.
/// </summary>
[System.ComponentModel.TypeConverter( typeof( Vcl.VCLCopmonentConverter ) )]
[System.ComponentModel.ToolboxItem(true)]
[System.Drawing.ToolboxBitmap(typeof(GenericFilter))]
[System.ComponentModel.Description( "User defined filter for Binary data." )]
public class GenericFilter : BasicStartGenericFilter
{
	ProcessBlockNotify __m_VCL_ProcessData;
	Ixvotix.SignalLab.Native.SLGenericFilter._ProcessDataEvent_ __m_VCL_ProcessDataDispatch = null;

	protected void _VCL_InitializeDefaults( [MarshalAs( UnmanagedType.U1 )] bool FormInitSection  )
	{
		Ixvotix.SignalLab.Native.TSLGenericFilter._LoagVCLLibrary_();
		// The third argument is true only outside an update; the container constructor raises
		// m_InUpdate from 0 to 1 around this call, so there it passes false.
		OpenVcl( "TSLGenericVCFilter", FormInitSection, m_InUpdate == 0 );
		_VCL_InitializeDefaults( FormInitSection, true );
		// Created last, so if any earlier step throws, the dispatcher stays null.
		__m_VCL_ProcessDataDispatch = new Ixvotix.SignalLab.Native.SLGenericFilter._ProcessDataEvent_();
	}

	public override void VCL_PopulateFromStorage()
	{
		// The callback is rechecked only once a native handle exists; a zero handle goes straight
		// to the base.
		if( Get_Own_Handle() != 0 )
			__m_VCL_ProcessDataDispatch.CheckReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );

		base.VCL_PopulateFromStorage();
	}

	public GenericFilter([MarshalAs( UnmanagedType.U1 )] bool FormInitSection  ) :
		   base( FormInitSection )
	{
		try
		{
            _VCL_InitializeDefaults( FormInitSection );
		}
		catch( Exception )
		{
			// Calls the base implementation directly, skipping this class's Dispose override,
			// whose release step needs the dispatcher that may not exist yet; the exception is
			// then rethrown.
			base.Dispose( true );
			throw;
		}

	}

	public GenericFilter( System.ComponentModel.IContainer container ) :
		   base( container )
	{
		try
		{
			m_InUpdate++;
			_VCL_InitializeDefaults( container != null );
			m_InUpdate--;
		}
		catch( Exception )
		{
			base.Dispose( true );
			throw;
		}

	}

	public GenericFilter( System.ComponentModel.IComponent root ) :
		   base( root )
	{
		try
		{
			_VCL_InitializeDefaults( root != null );
		}
		catch( Exception )
		{
			base.Dispose( true );
			throw;
		}

	}

	public GenericFilter()
	{
		try
		{
			_VCL_InitializeDefaults( false );
		}
		catch( Exception )
		{
			base.Dispose( true );
			throw;
		}

	}

	private void ReleaseNativeReferences()
	{
		__m_VCL_ProcessDataDispatch.ClearReff( Get_Own_Handle(), "OnProcessData" );
	}

	[System.ComponentModel.Description("Occurs when a data buffer is received.")]
	public event ProcessBlockNotify ProcessData
	{
		add		
		{
			__m_VCL_ProcessData = (ProcessBlockNotify)System.Delegate.Combine( __m_VCL_ProcessData, value );
			// The whole combined chain, not just the new handler, is handed to the dispatcher.
			__m_VCL_ProcessDataDispatch.AddReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
		}
	   
		remove	
		{
		  __m_VCL_ProcessData = (ProcessBlockNotify)System.Delegate.Remove( __m_VCL_ProcessData, value );
		  // Passes the chain left after removal, which is null once the last handler is gone.
		  __m_VCL_ProcessDataDispatch.RemoveReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
		}

	}
	
    public void SendData( Ixvotix.SignalLab.Native. BlockBuffer OutBuffer )
    {
        Ixvotix.SignalLab.Native.TSLGenericFilter.SendData( Get_Own_Handle(), OutBuffer );
    }

	protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
	{
		if( disposing )
		{
			try
			{
				// Native callback references are cleared first; the finally block makes the base
				// still dispose if this throws.
				ReleaseNativeReferences();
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
