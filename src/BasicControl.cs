/*
 * Bridges a native control to Windows Forms. Each keyboard, click and mouse event keeps a managed
 * multicast delegate and passes the whole chain to a dispatch object. That object links the chain
 * to the native event of the same name on the control's handle. AntiAlias is held in a temporary
 * storage object while no native handle exists, and goes to the native integer property once one
 * does. VCL_PopulateStorage and VCL_PopulateFromStorage carry that value and the event links
 * across a handle change. Every constructor runs _VCL_InitializeDefaults, which creates the
 * dispatch objects that the event accessors call into.
 */
namespace Ixvotix
{
namespace SignalLab
{
[System.ComponentModel.ToolboxItem(false)]
[System.ComponentModel.Description("Base class for LabPacks controls.")]
public partial class BasicControl : TransparentControl
{

	/// <summary>
	/// Each event has a pair of fields: the managed delegate chain, and the dispatch object that
	/// holds that chain as its callback and owns the native link. Click and MouseClick share one
	/// pair, and so do DoubleClick and MouseDoubleClick.
	/// </summary>
	System.Windows.Forms.KeyEventHandler	__m_VCL_OnKeyDown;
	Ixvotix.SignalLab.Native.ULBasicControl._KeyEventHandler_	__m_VCL_OnKeyDownDispatch;
	System.Windows.Forms.KeyPressEventHandler	__m_VCL_OnKeyPress;
	Ixvotix.SignalLab.Native.ULBasicControl._KeyPressEventHandler_	__m_VCL_OnKeyPressDispatch;
	System.Windows.Forms.KeyEventHandler	__m_VCL_OnKeyUp;
	Ixvotix.SignalLab.Native.ULBasicControl._KeyEventHandler_	__m_VCL_OnKeyUpDispatch;
	System.EventHandler		__m_VCL_OnClick;
	Ixvotix.SignalLab.Native.ULBasicControl._EventHandler_	__m_VCL_OnClickDispatch;
	System.EventHandler		__m_VCL_OnDblClick;
	Ixvotix.SignalLab.Native.ULBasicControl._EventHandler_	__m_VCL_OnDblClickDispatch;
	System.Windows.Forms.MouseEventHandler	__m_VCL_OnMouseDown;
	Ixvotix.SignalLab.Native.ULBasicControl._MouseEventHandler_	__m_VCL_OnMouseDownDispatch;
	System.Windows.Forms.MouseEventHandler	__m_VCL_OnMouseMove;
	Ixvotix.SignalLab.Native.ULBasicControl._MouseMoveEventHandler_	__m_VCL_OnMouseMoveDispatch;
	System.Windows.Forms.MouseEventHandler	__m_VCL_OnMouseUp;
	Ixvotix.SignalLab.Native.ULBasicControl._MouseEventHandler_	__m_VCL_OnMouseUpDispatch;

	class __T_VCL_TMP_STORAGE__
	{
		/// <summary>
		/// IsAssigned separates a value that was set from one never set. An unset entry falls
		/// through to the native value or to the default of true, rather than reading as false.
		/// </summary>
		public		Vcl.VclTmpStorage<bool>	AntiAlias;
	}

	__T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__;

	/// <summary>
	/// Color-type code of the control; BasicColorControl overrides it to return 2.
	/// </summary>
	protected virtual int GetIntColorType()
	{
		return 0;
	}

	public override bool Get_Has_Storage()
	{
		// True from the moment storage is created, by VCL_PopulateStorage or by setting AntiAlias
		// without a handle. It stays true until VCL_PopulateFromStorage runs with a handle or
		// VCL_DestroyIntStorge drops the storage.
		return __VCL_TMP_Storage__ != null;
	}

	public override void VCL_PopulateStorage( bool InvalidateHandle )
	{
		// An existing storage object is kept as it is, so values already parked there are not
		// overwritten by a second call.
		if( __VCL_TMP_Storage__ == null )
		{
			var storage = new __T_VCL_TMP_STORAGE__();
			// Only a live handle has a native value to capture, and the getter reads it natively
			// here because storage is not yet assigned. Without a handle the entry stays unset, so
			// later reads give true.
			if( Get_Own_Handle() != 0 )
			{
				storage.AntiAlias.Set( AntiAlias );
			}
			__VCL_TMP_Storage__ = storage;
		}
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		// Nothing is applied without a handle, so the storage survives until a call made once a
		// handle exists.
		if( Get_Own_Handle() != 0 )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				var storage = __VCL_TMP_Storage__;
				// Storage is detached before AntiAlias is assigned. Otherwise the setter would
				// still see storage and write the value back into it instead of to the native
				// property.
				__VCL_TMP_Storage__ = null;
				if( storage.AntiAlias.IsAssigned() )
				{
					AntiAlias = storage.AntiAlias.Get();
				}
			}
			// Each non-empty chain is cleared and registered again against the current handle, so
			// handlers added while the handle was 0 get linked to it. Null or empty chains are
			// skipped.
			__m_VCL_OnKeyDownDispatch.CheckReff( Get_Own_Handle(), "OnKeyDown", __m_VCL_OnKeyDown );
			__m_VCL_OnKeyPressDispatch.CheckReff( Get_Own_Handle(), "OnKeyPress", __m_VCL_OnKeyPress );
			__m_VCL_OnKeyUpDispatch.CheckReff( Get_Own_Handle(), "OnKeyUp", __m_VCL_OnKeyUp );
			__m_VCL_OnClickDispatch.CheckReff( Get_Own_Handle(), "OnClick", __m_VCL_OnClick );
			__m_VCL_OnDblClickDispatch.CheckReff( Get_Own_Handle(), "OnDblClick", __m_VCL_OnDblClick );
			__m_VCL_OnMouseDownDispatch.CheckReff( Get_Own_Handle(), "OnMouseDown", __m_VCL_OnMouseDown );
			__m_VCL_OnMouseMoveDispatch.CheckReff( Get_Own_Handle(), "OnMouseMove", __m_VCL_OnMouseMove );
			__m_VCL_OnMouseUpDispatch.CheckReff( Get_Own_Handle(), "OnMouseUp", __m_VCL_OnMouseUp );
		}
		base.VCL_PopulateFromStorage();
	}


	public new event System.Windows.Forms.KeyEventHandler KeyDown
	{
		add
		{
			// The full combined chain goes to the dispatch object, not just the new handler, and
			// AddReff registers the native link again. Adding handler A and then B leaves both A
			// and B called on every native key-down.
			__m_VCL_OnKeyDown = (System.Windows.Forms.KeyEventHandler)(System.Delegate.Combine( __m_VCL_OnKeyDown, value ));
			__m_VCL_OnKeyDownDispatch.AddReff( Get_Own_Handle(), "OnKeyDown", __m_VCL_OnKeyDown );
		}
		remove
		{
			// Removing the last handler makes Delegate.Remove return null, and RemoveReff then
			// clears the native link. Otherwise it only swaps in the shorter chain and the link
			// stays.
			__m_VCL_OnKeyDown = (System.Windows.Forms.KeyEventHandler)(System.Delegate.Remove( __m_VCL_OnKeyDown, value ));
			__m_VCL_OnKeyDownDispatch.RemoveReff( Get_Own_Handle(), "OnKeyDown", __m_VCL_OnKeyDown );
		}
	}

	public new event System.Windows.Forms.KeyPressEventHandler KeyPress
	{
		add
		{
			__m_VCL_OnKeyPress = (System.Windows.Forms.KeyPressEventHandler)(System.Delegate.Combine( __m_VCL_OnKeyPress, value ));
			__m_VCL_OnKeyPressDispatch.AddReff( Get_Own_Handle(), "OnKeyPress", __m_VCL_OnKeyPress );
		}
		remove
		{
			__m_VCL_OnKeyPress = (System.Windows.Forms.KeyPressEventHandler)(System.Delegate.Remove( __m_VCL_OnKeyPress, value ));
			__m_VCL_OnKeyPressDispatch.RemoveReff( Get_Own_Handle(), "OnKeyPress", __m_VCL_OnKeyPress );
		}
	}

	public new event System.Windows.Forms.KeyEventHandler KeyUp
	{
		add
		{
			__m_VCL_OnKeyUp = (System.Windows.Forms.KeyEventHandler)(System.Delegate.Combine( __m_VCL_OnKeyUp, value ));
			__m_VCL_OnKeyUpDispatch.AddReff( Get_Own_Handle(), "OnKeyUp", __m_VCL_OnKeyUp );
		}
		remove
		{
			__m_VCL_OnKeyUp = (System.Windows.Forms.KeyEventHandler)(System.Delegate.Remove( __m_VCL_OnKeyUp, value ));
			__m_VCL_OnKeyUpDispatch.RemoveReff( Get_Own_Handle(), "OnKeyUp", __m_VCL_OnKeyUp );
		}
	}

	public new event System.EventHandler Click
	{
		add
		{
			__m_VCL_OnClick = (System.EventHandler)(System.Delegate.Combine( __m_VCL_OnClick, value ));
			__m_VCL_OnClickDispatch.AddReff( Get_Own_Handle(), "OnClick", __m_VCL_OnClick );
		}
		remove
		{
			__m_VCL_OnClick = (System.EventHandler)(System.Delegate.Remove( __m_VCL_OnClick, value ));
			__m_VCL_OnClickDispatch.RemoveReff( Get_Own_Handle(), "OnClick", __m_VCL_OnClick );
		}
	}

	public new event System.EventHandler MouseClick
	{
		add
		{
			// Shares the Click chain and the native OnClick link. A handler added here runs on
			// every native click alongside those added through Click, and either event can remove
			// it.
			__m_VCL_OnClick = (System.EventHandler)(System.Delegate.Combine( __m_VCL_OnClick, value ));
			__m_VCL_OnClickDispatch.AddReff( Get_Own_Handle(), "OnClick", __m_VCL_OnClick );
		}
		remove
		{
			__m_VCL_OnClick = (System.EventHandler)(System.Delegate.Remove( __m_VCL_OnClick, value ));
			__m_VCL_OnClickDispatch.RemoveReff( Get_Own_Handle(), "OnClick", __m_VCL_OnClick );
		}
	}

	public new event System.EventHandler DoubleClick
	{
		add
		{
			__m_VCL_OnDblClick = (System.EventHandler)(System.Delegate.Combine( __m_VCL_OnDblClick, value ));
			__m_VCL_OnDblClickDispatch.AddReff( Get_Own_Handle(), "OnDblClick", __m_VCL_OnDblClick );
		}
		remove
		{
			__m_VCL_OnDblClick = (System.EventHandler)(System.Delegate.Remove( __m_VCL_OnDblClick, value ));
			__m_VCL_OnDblClickDispatch.RemoveReff( Get_Own_Handle(), "OnDblClick", __m_VCL_OnDblClick );
		}
	}

	public new event System.EventHandler MouseDoubleClick
	{
		add
		{
			// Shares the DoubleClick chain and the native OnDblClick link, in the same way that
			// MouseClick shares Click.
			__m_VCL_OnDblClick = (System.EventHandler)(System.Delegate.Combine( __m_VCL_OnDblClick, value ));
			__m_VCL_OnDblClickDispatch.AddReff( Get_Own_Handle(), "OnDblClick", __m_VCL_OnDblClick );
		}
		remove
		{
			__m_VCL_OnDblClick = (System.EventHandler)(System.Delegate.Remove( __m_VCL_OnDblClick, value ));
			__m_VCL_OnDblClickDispatch.RemoveReff( Get_Own_Handle(), "OnDblClick", __m_VCL_OnDblClick );
		}
	}

	public new event System.Windows.Forms.MouseEventHandler MouseDown
	{
		add
		{
			__m_VCL_OnMouseDown = (System.Windows.Forms.MouseEventHandler)(System.Delegate.Combine( __m_VCL_OnMouseDown, value ));
			__m_VCL_OnMouseDownDispatch.AddReff( Get_Own_Handle(), "OnMouseDown", __m_VCL_OnMouseDown );
		}
		remove
		{
			__m_VCL_OnMouseDown = (System.Windows.Forms.MouseEventHandler)(System.Delegate.Remove( __m_VCL_OnMouseDown, value ));
			__m_VCL_OnMouseDownDispatch.RemoveReff( Get_Own_Handle(), "OnMouseDown", __m_VCL_OnMouseDown );
		}
	}

	public new event System.Windows.Forms.MouseEventHandler MouseMove
	{
		add
		{
			__m_VCL_OnMouseMove = (System.Windows.Forms.MouseEventHandler)(System.Delegate.Combine( __m_VCL_OnMouseMove, value ));
			__m_VCL_OnMouseMoveDispatch.AddReff( Get_Own_Handle(), "OnMouseMove", __m_VCL_OnMouseMove );
		}
		remove
		{
			__m_VCL_OnMouseMove = (System.Windows.Forms.MouseEventHandler)(System.Delegate.Remove( __m_VCL_OnMouseMove, value ));
			__m_VCL_OnMouseMoveDispatch.RemoveReff( Get_Own_Handle(), "OnMouseMove", __m_VCL_OnMouseMove );
		}
	}

	public new event System.Windows.Forms.MouseEventHandler MouseUp
	{
		add
		{
			__m_VCL_OnMouseUp = (System.Windows.Forms.MouseEventHandler)(System.Delegate.Combine( __m_VCL_OnMouseUp, value ));
			__m_VCL_OnMouseUpDispatch.AddReff( Get_Own_Handle(), "OnMouseUp", __m_VCL_OnMouseUp );
		}
		remove
		{
			__m_VCL_OnMouseUp = (System.Windows.Forms.MouseEventHandler)(System.Delegate.Remove( __m_VCL_OnMouseUp, value ));
			__m_VCL_OnMouseUpDispatch.RemoveReff( Get_Own_Handle(), "OnMouseUp", __m_VCL_OnMouseUp );
		}
	}

	[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.Description("Specifies if anti aliasing will be used when rendering the component.")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue(true)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public bool AntiAlias
	{
		get
		{
			// A parked value wins even when a handle exists, as it does between
			// VCL_PopulateStorage and VCL_PopulateFromStorage.
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.AntiAlias.IsAssigned() )
				return __VCL_TMP_Storage__.AntiAlias.Get();

			if( Get_Own_Handle() == 0 )
				return true;
			// Any nonzero native value reads as true.
			return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "AntiAlias" ) != 0;
		}
		set
		{
			if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			
			// While storage exists, writes stay in it even if a handle is present, and
			// VCL_PopulateFromStorage pushes them out later. For example, after
			// VCL_PopulateStorage, setting false leaves the native value unchanged until that
			// call.
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.AntiAlias.Set( value );
				return;
			}
			Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "AntiAlias", value ? 1 : 0 );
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


	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		// Each dispatch object gets this control as owner and uses it as the sender when invoking
		// handlers. All of them must exist before any event accessor, VCL_PopulateFromStorage or
		// ReleaseNativeReferences uses them.
		__m_VCL_OnKeyDownDispatch = new Ixvotix.SignalLab.Native.ULBasicControl._KeyEventHandler_( this );
		__m_VCL_OnKeyPressDispatch = new Ixvotix.SignalLab.Native.ULBasicControl._KeyPressEventHandler_( this );
		__m_VCL_OnKeyUpDispatch = new Ixvotix.SignalLab.Native.ULBasicControl._KeyEventHandler_( this );
		__m_VCL_OnClickDispatch = new Ixvotix.SignalLab.Native.ULBasicControl._EventHandler_( this );
		__m_VCL_OnDblClickDispatch = new Ixvotix.SignalLab.Native.ULBasicControl._EventHandler_( this );
		__m_VCL_OnMouseDownDispatch = new Ixvotix.SignalLab.Native.ULBasicControl._MouseEventHandler_( this );
		__m_VCL_OnMouseMoveDispatch = new Ixvotix.SignalLab.Native.ULBasicControl._MouseMoveEventHandler_( this );
		__m_VCL_OnMouseUpDispatch = new Ixvotix.SignalLab.Native.ULBasicControl._MouseEventHandler_( this );
		// The Opened argument is not forwarded; the base always receives true.
		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	public BasicControl( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) :
		base( root, FormInitSection, false )
	{
		bool bSucceeded = false;
		try
		{
		// m_InUpdate is raised for the length of initialization. The FormInitSection value passed
		// on comes from whether a root was given, not from the FormInitSection argument.
		m_InUpdate++;
		_VCL_InitializeDefaults( root != null, true );
		m_InUpdate--;
		bSucceeded = true;
		}
		finally
		{
		// On failure only the base disposal runs. This skips the override, whose
		// ReleaseNativeReferences calls into dispatch objects that may not have been created yet.
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicControl( System.ComponentModel.IComponent root, bool FormInitSection ) :
		base( root, FormInitSection, false )
	{
		bool bSucceeded = false;
		try
		{
		m_InUpdate++;
		_VCL_InitializeDefaults( root != null, false );
		m_InUpdate--;
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicControl( bool FormInitSection ) :
		base( FormInitSection )
	{
		bool bSucceeded = false;
		try
		{
		// This form passes FormInitSection through unchanged and leaves m_InUpdate alone.
		_VCL_InitializeDefaults( FormInitSection, false );
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicControl( System.ComponentModel.IContainer container ) :
		base( container )
	{
		bool bSucceeded = false;
		try
		{
		m_InUpdate++;
		_VCL_InitializeDefaults( container != null, false );
		m_InUpdate--;
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicControl( System.ComponentModel.IComponent root ) :
		base( root )
	{
		bool bSucceeded = false;
		try
		{
		m_InUpdate++;
		_VCL_InitializeDefaults( root != null, false );
		m_InUpdate--;
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicControl( int unused ) :
		base( 100 )
	{
		bool bSucceeded = false;
		try
		{
		_VCL_InitializeDefaults( false, true );
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicControl() :
		base( 100 )
	{
		bool bSucceeded = false;
		try
		{
		_VCL_InitializeDefaults( false, false );
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	void
	ReleaseNativeReferences()
	{
		// Once disposed, nothing is left to release. Otherwise every native event link is
		// cleared.
		if( m_IsDisposed )
			return;
		__m_VCL_OnKeyDownDispatch.ClearReff( Get_Own_Handle(), "OnKeyDown" );
		__m_VCL_OnKeyPressDispatch.ClearReff( Get_Own_Handle(), "OnKeyPress" );
		__m_VCL_OnKeyUpDispatch.ClearReff( Get_Own_Handle(), "OnKeyUp" );
		__m_VCL_OnClickDispatch.ClearReff( Get_Own_Handle(), "OnClick" );
		__m_VCL_OnDblClickDispatch.ClearReff( Get_Own_Handle(), "OnDblClick" );
		__m_VCL_OnMouseDownDispatch.ClearReff( Get_Own_Handle(), "OnMouseDown" );
		__m_VCL_OnMouseMoveDispatch.ClearReff( Get_Own_Handle(), "OnMouseMove" );
		__m_VCL_OnMouseUpDispatch.ClearReff( Get_Own_Handle(), "OnMouseUp" );
	}
	/// <summary>
	/// Managed disposal releases the event links first, and base disposal runs even if
	/// that throws. The finalizer path goes straight to the base.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if ( disposing ) {
			try {
				ReleaseNativeReferences();
			}
			finally {
				base.Dispose( true );
			}
		}
		else 
			base.Dispose( false );
	}
} // BasicControl
} // SignalLab
} // Ixvotix
