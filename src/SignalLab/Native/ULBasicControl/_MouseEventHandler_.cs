/*
 * Holds one WinForms MouseEventHandler and ties it to a native handle and event name through the
 * base class's registration calls.
 */
using System.Runtime;
using System.Runtime.CompilerServices;

using System.Windows.Forms;

namespace Ixvotix.SignalLab.Native.ULBasicControl
{
	public class _MouseEventHandler_ : _MouseEventHandlerBase_
	{
		public _MouseEventHandler_( object aOwner ) : base( aOwner ) {}

		public void AddReff( int aHandle, string aEventName, MouseEventHandler aDelegate )
		{
			mCallBack = aDelegate;
			base.AddReffInt( aHandle, aEventName );
		}

		/// <summary>
		/// A null delegate clears the registration; a non-null one only replaces the stored
		/// callback and leaves the registration as it is.
		/// </summary>
		public void RemoveReff( int aHandle, string aEventName, MouseEventHandler aDelegate )
		{
			if( aDelegate == null )
			{
				base.ClearReff( aHandle, aEventName );
			}
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, MouseEventHandler aDelegate )
		{
			// Only a non-null delegate re-registers: the old registration is cleared, then AddReff
			// stores the delegate and registers it again.
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength(0) != 0 ) )
			{
				base.ClearReff( aHandle, aEventName );
				this.AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}
