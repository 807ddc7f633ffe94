/*
 * Wraps native filter and generator objects as .NET components: each wrapper holds a native
 * handle, reads and writes properties through it by name, and routes native callbacks to .NET
 * delegates through dispatch objects registered under names such as "OnStart". While the handle is
 * zero, SynchronizeType is kept in a private temporary storage object. VCL_PopulateStorage and
 * VCL_PopulateFromStorage move that value out of the native object and back into it, and the
 * second one also re-registers the event hooks. The filter and generator constructors each run
 * _VCL_InitializeDefaults inside a try/finally that disposes the base if it throws, and each
 * Dispose clears its own hooks or pins before calling the base.
 */
using System;
using System.Collections.Generic;
using Vcl.Native;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Vcl;
using OpenWire;
using Ixvotix.SignalLab.Native;
using Ixvotix.Design.SignalLabBasic;
using System.Runtime.InteropServices;
namespace Ixvotix.SignalLab.Native.SLBasicGenericRealMatrix
{
	/// <summary>
	/// Holds one combined EventHandler for a single named native event and raises it when the
	/// native side calls Delegate.
	/// </summary>
	public class _EventHandler_ : _EventHandlerBase_
	{
		/// <summary>
		/// The whole multicast delegate owned by the component; AddReff and RemoveReff replace it
		/// outright rather than combining here.
		/// </summary>
		protected EventHandler mCallBack;
		public  _EventHandler_( Object aOwner ):
			base( aOwner )
		{
		}
		/// <summary>
		/// P1 is not read; the call raises mCallBack with mOwner as sender and a new EventArgs.
		/// </summary>
		public override void Delegate( Int32 P1 )
		{
			mCallBack( mOwner, new EventArgs() );
		}
		/// <summary>
		/// The delegate is stored before AddReffInt registers the hook, so it is already in place
		/// once the native side can call back.
		/// </summary>
		public void AddReff( int aHandle, String aEventName, System.EventHandler aDelegate )
		{
			mCallBack = aDelegate;
			base.AddReffInt( aHandle, aEventName );
		}
		public void RemoveReff( int aHandle, String aEventName, EventHandler aDelegate )
		{
			// The native hook is cleared only when no handlers remain, since the owner passes the
			// delegate left after removal. While any handler is attached, the hook stays
			// registered and holds the handlers left.
			if( aDelegate == null )
				base.ClearReff( aHandle, aEventName );
			else mCallBack = aDelegate;
		}
		/// <summary>
		/// Remakes the registration against the handle passed now, for example after a handler was
		/// added while the handle was zero; with a null delegate nothing is registered.
		/// </summary>
		public void CheckReff( int aHandle, String aEventName, EventHandler aDelegate )
		{
			if(( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ))
			{
				// The old registration is cleared first, so AddReff does not register the same
				// name a second time.
				base.ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}
namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Adds Started and Stopped events, the SynchronizeType property and start, stop and
	/// clear-queue commands, all forwarded to the native object through its handle.
	/// </summary>
	[Description("Base class for generic real matrix filters.")]
	[ToolboxItem( false )]
	public class BasicGenericRealMatrix : CommonRealMatrixFilter
	{
		/// <summary>
		/// Drops the temporary storage before the base runs; any value still held in it is not
		/// applied to a native object.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}
		[Description("Occurs when the data pumping starts.")]
		public event EventHandler Started
		{
			// The full combined delegate goes to AddReff, so the dispatcher always holds every
			// handler: after adding A then B, mCallBack is A+B.
			add
			{
				__m_VCL_OnStart = (System.EventHandler) System.Delegate.Combine( __m_VCL_OnStart, value );
				__m_VCL_OnStartDispatch.AddReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
			}
			remove
			{
				// After Remove the field holds the remaining handlers, or null once the last is
				// gone, and RemoveReff acts on that value.
				__m_VCL_OnStart = (System.EventHandler) System.Delegate.Remove( __m_VCL_OnStart, value );
				__m_VCL_OnStartDispatch.RemoveReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
			}
		}
		[Description("Occurs when the data pumping stops.")]
		public event EventHandler Stopped
		{
			// Same pattern as Started, under the native event name "OnStop".
			add
			{
				__m_VCL_OnStop = (System.EventHandler) System.Delegate.Combine( __m_VCL_OnStop, value );
				__m_VCL_OnStopDispatch.AddReff( Get_Own_Handle(), "OnStop", __m_VCL_OnStop );
			}
			remove
			{
				__m_VCL_OnStop = (System.EventHandler) System.Delegate.Remove( __m_VCL_OnStop, value );
				__m_VCL_OnStopDispatch.RemoveReff( Get_Own_Handle(), "OnStop", __m_VCL_OnStop );
			}
		}
		[Browsable( true )]
		[Editor( typeof( LocalPropertyEditor ), typeof( UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description("Type of thread buffer synchronization.")]
		[DefaultValue( default( SynchronizeType ) )]
		public SynchronizeType SynchronizeType
		{
			// Reads in priority order: temporary storage, then the native property when a handle
			// exists, otherwise the enum default.
			get
			{
				// Storage wins even when a handle exists, which is the case between
				// VCL_PopulateStorage and VCL_PopulateFromStorage.
				if ( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.SynchronizeType.Get();
				if ( Get_Own_Handle() != 0 )
					return (SynchronizeType) Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "SynchronizeType" );
				return default( SynchronizeType );
			}
			set
			{
				// Storage is created lazily only when there is no handle; with a handle and no
				// storage the value goes straight to the native property.
				if (( Get_Own_Handle() == 0) && ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if ( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.SynchronizeType.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "SynchronizeType", (int) value );
			}
		}
		/// <summary>
		/// These three commands pass only the handle to TSLBasicGenericRealMatrix and keep no
		/// managed state.
		/// </summary>
		public void SendStartCommand()
		{
			TSLBasicGenericRealMatrix.SendStartCommand( Get_Own_Handle() );
		}
		public void SendStopCommand()
		{
			TSLBasicGenericRealMatrix.SendStopCommand( Get_Own_Handle() );
		}
		public void ClearQueue()
		{
			TSLBasicGenericRealMatrix.ClearQueue( Get_Own_Handle() );
		}
		/// <summary>
		/// True exactly while temporary storage exists; the return value is marshaled as one byte.
		/// </summary>
		[ return: MarshalAsAttribute( UnmanagedType.U1 ) ]
		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}
		public override void VCL_PopulateStorage( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool InvalidateHandle )
		{
			// A snapshot is only taken when no storage exists, so values already pending in
			// storage are not overwritten.
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				// The getter runs while the field is still null, so it reads the native property
				// instead of the new empty storage; assigning the field only afterwards keeps that
				// order. With a zero handle the storage is left unset.
				if( Get_Own_Handle() != 0 )
					storage.SynchronizeType.Set( this.SynchronizeType );
				__VCL_TMP_Storage__ = storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}
		public override void VCL_PopulateFromStorage()
		{
			// Without a handle nothing is applied and the storage stays in place for a later call.
			if( Get_Own_Handle() != 0 )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
					// The field is cleared before the setter runs, so the setter writes to the
					// native property instead of back into storage.
					__VCL_TMP_Storage__ = null;
					// Only an assigned value is pushed; an unset one leaves the native default.
					if( storage.SynchronizeType.IsAssigned() )
						this.SynchronizeType = storage.SynchronizeType.Get();
				}
				// Re-registers any attached Started and Stopped handlers on the current handle.
				__m_VCL_OnStartDispatch.CheckReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
				__m_VCL_OnStopDispatch.CheckReff( Get_Own_Handle(), "OnStop", __m_VCL_OnStop );
			}
			base.VCL_PopulateFromStorage();
		}
		/// <summary>
		/// Holds property values while no native object exists; each entry tracks whether it was
		/// assigned.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<Ixvotix.SignalLab.SynchronizeType> SynchronizeType;
		}
		/// <summary>
		/// Created in _VCL_InitializeDefaults; the event accessors, VCL_PopulateFromStorage and
		/// Dispose dereference these dispatchers.
		/// </summary>
		private Ixvotix.SignalLab.Native.SLBasicGenericRealMatrix._EventHandler_ __m_VCL_OnStartDispatch;
		private System.EventHandler __m_VCL_OnStart;
		private Ixvotix.SignalLab.Native.SLBasicGenericRealMatrix._EventHandler_ __m_VCL_OnStopDispatch;
		private System.EventHandler __m_VCL_OnStop;
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		/// <summary>
		/// Creates both dispatchers, then calls the base initializer with true for Opened whatever
		/// value arrives.
		/// </summary>
		protected void _VCL_InitializeDefaults( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection, [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool Opened )
		{
			__m_VCL_OnStartDispatch = new Ixvotix.SignalLab.Native.SLBasicGenericRealMatrix._EventHandler_( this );
			__m_VCL_OnStopDispatch = new Ixvotix.SignalLab.Native.SLBasicGenericRealMatrix._EventHandler_( this );
			base._VCL_InitializeDefaults( FormInitSection, true );
		}
		/// <summary>
		/// m_InUpdate is raised for the duration of initialization. If initialization throws,
		/// base.Dispose releases the base without running this class's Dispose, which dereferences
		/// dispatchers that may not exist yet.
		/// </summary>
		public BasicGenericRealMatrix( IComponent root, [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection, [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool Opened ):
			base( root, FormInitSection, false )
		{
			bool constructed = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( ( root != null ), true );
				m_InUpdate --;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public BasicGenericRealMatrix( IComponent root, [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection ):
			base( root, FormInitSection, false )
		{
			bool constructed = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( ( root != null ), false );
				m_InUpdate --;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public BasicGenericRealMatrix( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection ):
			base( FormInitSection )
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( FormInitSection, false );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public BasicGenericRealMatrix( IContainer container ):
			base( container )
		{
			bool constructed = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( ( container != null ), false );
				m_InUpdate --;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public BasicGenericRealMatrix( IComponent root ):
			base( root )
		{
			bool constructed = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( ( root != null ), false );
				m_InUpdate --;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		/// <summary>
		/// The int argument is not read. As in the parameterless constructor, base(100) is used,
		/// and both end up passing true for Opened to the base initializer.
		/// </summary>
		public BasicGenericRealMatrix( int unused ):
			base( 100 )
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( false, true );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public BasicGenericRealMatrix():
			base( 100 )
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( false, false );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		/// <summary>
		/// Hook clearing sits in try so base.Dispose(true) still runs if clearing throws; with
		/// disposing false only the base is called.
		/// </summary>
		protected override void Dispose( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool disposing )
		{
			if( disposing )
			{
				try
				{
					// m_IsDisposed keeps a second Dispose from clearing hooks again.
					if( !m_IsDisposed )
					{
						__m_VCL_OnStartDispatch.ClearReff( Get_Own_Handle(), "OnStart" );
						__m_VCL_OnStopDispatch.ClearReff( Get_Own_Handle(), "OnStop" );
					}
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
namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Owns an output source pin and an input sink pin and keeps their registration in step with
	/// the component's lifetime.
	/// </summary>
	[Description( "Base abstract class for Real(Double) Matrix data filters." )]
	[ToolboxItem( false )]
	public class CommonRealMatrixFilter : BasicCommonFilter
	{
		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		[Category( "OpenWire" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable( true )]
		[Description("The output pin of the filter.")]
		public OpenWire.Proxy.SourcePin OutputPin 
		{ 
			get
			{
				return __m_VCL_OutputPin;
			}
			// Stores a new SourcePin built from value instead of value itself, then registers it.
			set
			{
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}
		[Category( "OpenWire" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable( true )]
		[Description("The Real(double) Matrix Input Pin of the filter.")]
		public OpenWire.Proxy.SinkPin InputPin 
		{ 
			get
			{
				return __m_VCL_InputPin;
			}
			// Same as OutputPin: a new SinkPin is built from value and registered.
			set
			{
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			}
		}
		/// <summary>
		/// Registers this class's pins before the base registers its own; _VCL_UnRegisterPins
		/// deletes them in the same order.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			base._VCL_RegisterPins();
		}
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
			base._VCL_UnRegisterPins();
		}
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}
		/// <summary>
		/// Both pins are created and registered before the base initializer runs.
		/// </summary>
		protected void _VCL_InitializeDefaults( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection, [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool Opened )
		{
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( InputPin );
			base._VCL_InitializeDefaults( FormInitSection, true );
		}
		public CommonRealMatrixFilter( IComponent root, [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection, [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool Opened ):
			base( root, FormInitSection, false )
		{
			bool constructed = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( ( root != null ), true );
				m_InUpdate --;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public CommonRealMatrixFilter( IComponent root, [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection ):
			base( root, FormInitSection, false )
		{
			bool constructed = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( ( root != null ), false );
				m_InUpdate --;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public CommonRealMatrixFilter( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection ):
			base( FormInitSection )
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( FormInitSection, false );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public CommonRealMatrixFilter( IContainer container ):
			base( container )
		{
			bool constructed = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( ( container != null ), false );
				m_InUpdate --;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public CommonRealMatrixFilter( IComponent root ):
			base( root )
		{
			bool constructed = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( ( root != null ), false );
				m_InUpdate --;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public CommonRealMatrixFilter( int unused ):
			base( 100 )
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( false, true );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public CommonRealMatrixFilter():
			base( 100 )
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( false, false );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		protected override void Dispose( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool disposing )
		{
			// Each pin is first reported deleted, then disposed if it implements IDisposable;
			// base.Dispose runs in finally whatever happens.
			if( disposing )
			{
				try
				{
					if( !m_IsDisposed )
					{
						OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
						OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
						IDisposable disposableOutputPin = __m_VCL_OutputPin as IDisposable;
						if( disposableOutputPin != null )
							disposableOutputPin.Dispose();
						IDisposable disposableInputPin = __m_VCL_InputPin as IDisposable;
						if( disposableInputPin != null )
							disposableInputPin.Dispose();
					}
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
namespace Ixvotix.SignalLab
{
	/// <summary>
	/// User-defined filter: the ProcessData event delivers incoming buffers through the
	/// "OnProcessData" hook, and SendData passes an output buffer to the native object.
	/// </summary>
	[TypeConverter( typeof( VCLCopmonentConverter ) )]
	[Description("User defined filter for Real Matrix data.")]
	[ToolboxItem( true )]
	[ToolboxBitmap( typeof( GenericRealMatrix ) )]
	public class GenericRealMatrix : BasicGenericRealMatrix
	{
		private Ixvotix.SignalLab.Native.SLGenericRealMatrix._ProcessDataEvent_ __m_VCL_ProcessDataDispatch;
		private ProcessRealMatrixNotify __m_VCL_ProcessData;
		/// <summary>
		/// Calls TSLGenericRealMatrix._LoagVCLLibrary_, opens the native object by class name, runs
		/// the two-argument initializer, then creates the ProcessData dispatcher. OpenVcl's third
		/// argument is m_InUpdate == 0: the IContainer constructor raises m_InUpdate from 0 to 1
		/// before calling here, so it passes false, while the IComponent constructor passes true.
		/// </summary>
		protected void _VCL_InitializeDefaults( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection )
		{
			TSLGenericRealMatrix._LoagVCLLibrary_();
			base.OpenVcl( "TSLGenericVCRealMatrix", FormInitSection, ( m_InUpdate == 0 ) );
			_VCL_InitializeDefaults( FormInitSection, true );
			__m_VCL_ProcessDataDispatch = new Ixvotix.SignalLab.Native.SLGenericRealMatrix._ProcessDataEvent_();
		}
		/// <summary>
		/// Re-registers the ProcessData hook on the current handle, then lets the base restore
		/// SynchronizeType and re-register Started and Stopped.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 )
			{
				__m_VCL_ProcessDataDispatch.CheckReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
			}
			base.VCL_PopulateFromStorage();
		}
		public GenericRealMatrix( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection ):
			base( FormInitSection )
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( FormInitSection );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public GenericRealMatrix( IContainer container ):
			base( container )
		{
			bool constructed = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( ( container != null ) );
				m_InUpdate --;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public GenericRealMatrix( IComponent root ):
			base( root )
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( ( root != null ) );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		/// <summary>
		/// The implicit base() call reaches the BasicGenericRealMatrix constructor that passes 100
		/// to its base.
		/// </summary>
		public GenericRealMatrix()
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( false );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		[Description("Occurs when a data buffer is received.")]
		public event ProcessRealMatrixNotify ProcessData
		{
			add
			{
				// The dispatcher receives the combined delegate, so every attached handler stays
				// registered.
				__m_VCL_ProcessData += value;
				__m_VCL_ProcessDataDispatch.AddReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
			}
			remove
			{
				__m_VCL_ProcessData -= value;
				// After removal the field holds the remaining handlers, or null once none remain,
				// and RemoveReff acts on that value.
				__m_VCL_ProcessDataDispatch.RemoveReff( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
			}
		}
		protected override void Dispose( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool disposing )
		{
			if( disposing )
			{
				// The ProcessData hook is cleared inside try so the base still disposes if
				// clearing throws.
				try
				{
					__m_VCL_ProcessDataDispatch.ClearReff( Get_Own_Handle(), "OnProcessData" );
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
		/// Passes the buffer together with this component's handle to the native SendData.
		/// </summary>
		public void SendData( RealMatrixBuffer OutBuffer )
		{
			TSLGenericRealMatrix.SendData( Get_Own_Handle(), OutBuffer );
		}
	}
}
namespace Ixvotix.SignalLab
{
	/// <summary>
	/// User-defined generator on CommonRealGen: the Generate event delivers each new buffer through
	/// the "OnGenerate" hook.
	/// </summary>
	[TypeConverter( typeof( VCLCopmonentConverter ) )]
	[Description( "User defined generator for Real data." )]
	[ToolboxItem( true )]
	[ToolboxBitmap( typeof( GenericRealGen ) )]
	public class GenericRealGen : CommonRealGen
	{
		private Ixvotix.SignalLab.Native.SLGenericRealGen._GenerateEvent_ __m_VCL_GenerateDispatch;
		private RealBufferGenEvent __m_VCL_Generate;
		/// <summary>
		/// Same order as the matrix filter: TSLGenericRealGen._LoagVCLLibrary_, OpenVcl with
		/// "TSLGenericVCRealGen", the two-argument initializer, then the dispatcher.
		/// </summary>
		protected void _VCL_InitializeDefaults( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection )
		{
			TSLGenericRealGen._LoagVCLLibrary_();
			base.OpenVcl( "TSLGenericVCRealGen", FormInitSection, ( m_InUpdate == 0 ) );
			_VCL_InitializeDefaults( FormInitSection, true );
			__m_VCL_GenerateDispatch = new Ixvotix.SignalLab.Native.SLGenericRealGen._GenerateEvent_();
		}
		/// <summary>
		/// Re-registers any attached Generate handlers on the current handle before the base
		/// restores its own state.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 )
			{
				__m_VCL_GenerateDispatch.CheckReff( Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
			}
			base.VCL_PopulateFromStorage();
		}
		public GenericRealGen( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool FormInitSection ):
			base( FormInitSection )
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( FormInitSection );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		/// <summary>
		/// Raising m_InUpdate here makes OpenVcl receive false as its third argument.
		/// </summary>
		public GenericRealGen( IContainer container ):
			base( container )
		{
			bool constructed = false;
			try
			{
				m_InUpdate ++;
				_VCL_InitializeDefaults( ( container != null ) );
				m_InUpdate --;
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public GenericRealGen( IComponent root ):
			base( root )
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( ( root != null ) );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		public GenericRealGen()
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults( false );
				constructed = true;
			}
			finally
			{
				if( !constructed )
					base.Dispose( true );
			}
		}
		[Description("Occurs when a new buffer of data is generated.")]
		public event RealBufferGenEvent Generate
		{
			add
			{
				// The combined delegate is passed on, so the dispatcher holds every attached
				// handler.
				__m_VCL_Generate += value;
				__m_VCL_GenerateDispatch.AddReff( Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
			}
			remove
			{
				__m_VCL_Generate -= value;
				__m_VCL_GenerateDispatch.RemoveReff( Get_Own_Handle(), "OnGenerate", __m_VCL_Generate );
			}
		}
		protected override void Dispose( [ MarshalAsAttribute( UnmanagedType.U1 ) ] bool disposing )
		{
			if( disposing )
			{
				try
				{
					// Clears the "OnGenerate" hook; base.Dispose in finally runs even if clearing
					// throws.
					__m_VCL_GenerateDispatch.ClearReff( Get_Own_Handle(), "OnGenerate" );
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
