/*
 * Relays a native key press to a managed KeyPressEventHandler by turning the referenced signed
 * byte into a character. Registration follows the same AddReff, RemoveReff and CheckReff scheme as
 * the other dispatch classes.
 */
namespace Ixvotix.SignalLab.Native.ULBasicControl {
public class
_KeyPressEventHandler_ :
	_KeyPressEventHandlerBase_
{
	protected System.Windows.Forms.KeyPressEventHandler		mCallBack	;

	public			_KeyPressEventHandler_		( object aOwner )	:
		base( aOwner )
	{
	}

	public override void			Delegate				( int P1, ref sbyte P2 )
	{
		// Casting through byte first maps negative values to 128–255 instead of sign-extending
		// them: -23 becomes 233, the character U+00E9.
		mCallBack( mOwner, new System.Windows.Forms.KeyPressEventArgs( (char)(byte)P2 ) );
	}

	public void			AddReff					( int aHandle, string aEventName, System.Windows.Forms.KeyPressEventHandler aDelegate )
	{
		mCallBack = aDelegate;
		AddReffInt( aHandle, aEventName );
	}

	public void			RemoveReff				( int aHandle, string aEventName, System.Windows.Forms.KeyPressEventHandler aDelegate )
	{
		if( aDelegate == null )
			ClearReff( aHandle, aEventName );
		else
			mCallBack = aDelegate;
	}

	public void			CheckReff				( int aHandle, string aEventName, System.Windows.Forms.KeyPressEventHandler aDelegate )
	{
		if( aDelegate == null )
			return;
		if( aDelegate.GetInvocationList().GetLength(0) == 0 )
			return;

		ClearReff( aHandle, aEventName );

		AddReff( aHandle, aEventName, aDelegate );
	}

} // _KeyPressEventHandler_
} // Ixvotix.SignalLab.Native.ULBasicControl
