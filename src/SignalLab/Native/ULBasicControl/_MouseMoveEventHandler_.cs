namespace Ixvotix.SignalLab.Native.ULBasicControl {
/// <summary>
/// Forwards a native mouse-move callback to a MouseEventHandler.
/// </summary>
public class
_MouseMoveEventHandler_ :
	_MouseMoveEventHandlerBase_
{
	protected System.Windows.Forms.MouseEventHandler		mCallBack	;

	public			_MouseMoveEventHandler_		( object aOwner )	:
		base( aOwner )
	{
	}

	public override void			Delegate				( int P1, byte P2, int P3, int P4 )
	{
		// P2 is the native shift state: its Left 8, Right 16 and Middle 32 bits are the buttons
		// held; P3 and P4 are X and Y. A move has no clicks and no wheel delta.
		System.Windows.Forms.MouseButtons buttons = System.Windows.Forms.MouseButtons.None;
		if( ( P2 & 8 ) != 0 )
			buttons |= System.Windows.Forms.MouseButtons.Left;
		if( ( P2 & 16 ) != 0 )
			buttons |= System.Windows.Forms.MouseButtons.Right;
		if( ( P2 & 32 ) != 0 )
			buttons |= System.Windows.Forms.MouseButtons.Middle;
		mCallBack( mOwner, new System.Windows.Forms.MouseEventArgs( buttons, 0, P3, P4, 0 ) );
	}

	public void			AddReff					( int aHandle, string aEventName, System.Windows.Forms.MouseEventHandler aDelegate )
	{
		mCallBack = aDelegate;
		AddReffInt( aHandle, aEventName );
	}

	public void			RemoveReff				( int aHandle, string aEventName, System.Windows.Forms.MouseEventHandler aDelegate )
	{
		// Null drops the native link; a non-null list replaces the stored callback.
		if( aDelegate == null )
			ClearReff( aHandle, aEventName );
		else
			mCallBack = aDelegate;
	}

	public void			CheckReff				( int aHandle, string aEventName, System.Windows.Forms.MouseEventHandler aDelegate )
	{
		if( aDelegate == null )
			return;
		// Rebinding happens only when handlers exist, clearing any old link first so the event is
		// bound once.
		if( aDelegate.GetInvocationList().GetLength(0) == 0 )
			return;

		ClearReff( aHandle, aEventName );

		AddReff( aHandle, aEventName, aDelegate );
	}

} // _MouseMoveEventHandler_
} // Ixvotix.SignalLab.Native.ULBasicControl
