/*
 * Relays a native key event to a managed KeyEventHandler. Module.ToKeys converts the referenced
 * key code, the modifier bits are added, and the stored chain runs with the owner as sender.
 * AddReff, RemoveReff and CheckReff store, unlink and re-link the chain.
 */
namespace Ixvotix.SignalLab.Native.ULBasicControl {
public class
_KeyEventHandler_ :
	_KeyEventHandlerBase_
{
	protected System.Windows.Forms.KeyEventHandler		mCallBack	;

	public			_KeyEventHandler_		( object aOwner )	:
		base( aOwner )
	{
	}

	public override void			Delegate				( int P1, ref ushort P2, byte P3 )
	{
		// P3 is the native shift state: Shift 1, Alt 2, Ctrl 4 become the key's modifiers.
		System.Windows.Forms.Keys keys = Module.ToKeys( P2 );
		// For example, P3 = 5 sets bits 1 and 4, giving the key plus Shift and Control but not
		// Alt.
		if( ( P3 & 1 ) != 0 )
			keys |= System.Windows.Forms.Keys.Shift;
		if( ( P3 & 2 ) != 0 )
			keys |= System.Windows.Forms.Keys.Alt;
		if( ( P3 & 4 ) != 0 )
			keys |= System.Windows.Forms.Keys.Control;
		mCallBack( mOwner, new System.Windows.Forms.KeyEventArgs( keys ) );
	}

	public void			AddReff					( int aHandle, string aEventName, System.Windows.Forms.KeyEventHandler aDelegate )
	{
		mCallBack = aDelegate;
		AddReffInt( aHandle, aEventName );
	}

	public void			RemoveReff				( int aHandle, string aEventName, System.Windows.Forms.KeyEventHandler aDelegate )
	{
		if( aDelegate == null )
			ClearReff( aHandle, aEventName );
		else
			mCallBack = aDelegate;
	}

	public void			CheckReff				( int aHandle, string aEventName, System.Windows.Forms.KeyEventHandler aDelegate )
	{
		if( aDelegate == null )
			return;
		if( aDelegate.GetInvocationList().GetLength(0) == 0 )
			return;

		ClearReff( aHandle, aEventName );

		AddReff( aHandle, aEventName, aDelegate );
	}

} // _KeyEventHandler_
} // Ixvotix.SignalLab.Native.ULBasicControl
