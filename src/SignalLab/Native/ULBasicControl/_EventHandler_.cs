/*
 * Relays a parameterless native event to a managed EventHandler. AddReff stores the current
 * delegate chain and registers the link for a handle and event name. Delegate then invokes that
 * chain with the owner as sender and a fresh empty EventArgs. RemoveReff unlinks once the chain
 * becomes null, and CheckReff re-links a non-empty one.
 */
namespace Ixvotix.SignalLab.Native.ULBasicControl {
public class
_EventHandler_ :
	_EventHandlerBase_
{
	protected System.EventHandler		mCallBack	;

	public			_EventHandler_		( object aOwner )	:
		base( aOwner )
	{
	}

	public override void			Delegate				( int P1 )
	{
		mCallBack( mOwner, new System.EventArgs() );
	}

	public void			AddReff					( int aHandle, string aEventName, System.EventHandler aDelegate )
	{
		mCallBack = aDelegate;
		AddReffInt( aHandle, aEventName );
	}

	public void			RemoveReff				( int aHandle, string aEventName, System.EventHandler aDelegate )
	{
		if( aDelegate == null )
			ClearReff( aHandle, aEventName );
		else
			mCallBack = aDelegate;
	}

	public void			CheckReff				( int aHandle, string aEventName, System.EventHandler aDelegate )
	{
		if( aDelegate == null )
			return;
		if( aDelegate.GetInvocationList().GetLength(0) == 0 )
			return;

		ClearReff( aHandle, aEventName );

		AddReff( aHandle, aEventName, aDelegate );
	}

} // _EventHandler_
} // Ixvotix.SignalLab.Native.ULBasicControl
