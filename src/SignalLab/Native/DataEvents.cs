/*
 * Five dispatcher classes, one per namespace, carry a native buffer event (OnProcessData or
 * OnGenerate) to one managed delegate of the matching kind. AddReff stores the delegate in
 * mCallBack and registers the dispatcher under a handle and event name through AddReffInt, which
 * also fills mOwner from the native object, since each constructor passes no owner. When Delegate
 * is called with a buffer, it wraps that buffer in the matching EventArgs and calls mCallBack with
 * mOwner as sender. The classes differ only in their buffer, EventArgs and delegate types.
 */
namespace Ixvotix.SignalLab.Native.SLGenericReal
{
	/// <summary>
	/// Bridges the native "OnProcessData" event, which carries a buffer, to a ProcessRealNotify.
	/// </summary>
	public class _ProcessDataEvent_ : _BufferEventBase_<Ixvotix.SignalLab.RealBuffer>
	{
		/// <summary>
		/// Holds one delegate, which may combine several handlers; every call of Delegate goes to
		/// it, so AddReff must have run before the first event.
		/// </summary>
		protected Ixvotix.SignalLab.ProcessRealNotify mCallBack;

		/// <summary>
		/// No owner is given here: AddReffInt looks it up by handle at the first registration, so
		/// the sender is the owner recorded for the native object at that point.
		/// </summary>
		public _ProcessDataEvent_() : base( null )
		{
		}

		public override void Delegate( int P1, Ixvotix.SignalLab.RealBuffer P2 )
		{
			// P1 is not used. The EventArgs hold the same buffer object that was passed in, so
			// whatever a handler writes into it is seen by the caller.
			mCallBack( mOwner, new Ixvotix.SignalLab.RealBufferEventArgs( P2 ) );
		}

		/// <summary>
		/// A second AddReff replaces the stored delegate rather than adding to it.
		/// </summary>
		public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.ProcessRealNotify aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.ProcessRealNotify aDelegate )
		{
			// Null means no handler is left, so the registration is cleared and mCallBack keeps
			// its last value; any other delegate only replaces mCallBack and the registration
			// stays.
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.ProcessRealNotify aDelegate )
		{
			// Only a non-null delegate renews the registration; with null nothing changes.
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				// The current entry for this event is dropped first, and then AddReff stores the
				// delegate and registers again.
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}

namespace Ixvotix.SignalLab.Native.SLGenericRealMatrix
{
	/// <summary>
	/// Bridges the native "OnProcessData" event, which carries a buffer, to a ProcessRealMatrixNotify.
	/// </summary>
	public class _ProcessDataEvent_ : _BufferEventBase_<Ixvotix.SignalLab.RealMatrixBuffer>
	{
		protected Ixvotix.SignalLab.ProcessRealMatrixNotify mCallBack;

		public _ProcessDataEvent_() : base( null )
		{
		}

		public override void Delegate( int P1, Ixvotix.SignalLab.RealMatrixBuffer P2 )
		{
			// This is the same scheme as SLGenericReal, with a matrix buffer wrapped in a
			// RealMatrixBufferEventArgs; P1 is unused here as well.
			mCallBack( mOwner, new Ixvotix.SignalLab.RealMatrixBufferEventArgs( P2 ) );
		}

		public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.ProcessRealMatrixNotify aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.ProcessRealMatrixNotify aDelegate )
		{
			// As in each dispatcher here, null unregisters, and any other delegate only replaces
			// mCallBack.
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.ProcessRealMatrixNotify aDelegate )
		{
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}

namespace Ixvotix.SignalLab.Native.SLGenericFilter
{
	/// <summary>
	/// Bridges the native "OnProcessData" event, which carries a buffer, to a ProcessBlockNotify.
	/// </summary>
	public class _ProcessDataEvent_ : _BufferEventBase_<Ixvotix.SignalLab.Native.BlockBuffer>
	{
		protected Ixvotix.SignalLab.ProcessBlockNotify mCallBack;

		public _ProcessDataEvent_() : base( null )
		{
		}

		public override void Delegate( int P1, Ixvotix.SignalLab.Native.BlockBuffer P2 )
		{
			// A filter's raw block buffer reaches a ProcessBlockNotify inside a
			// BlockBufferEventArgs.
			mCallBack( mOwner, new Ixvotix.SignalLab.BlockBufferEventArgs( P2 ) );
		}

		public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.ProcessBlockNotify aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.ProcessBlockNotify aDelegate )
		{
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.ProcessBlockNotify aDelegate )
		{
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}

namespace Ixvotix.SignalLab.Native.SLGenericGen
{
	/// <summary>
	/// Bridges the native "OnGenerate" event, which carries a buffer, to a BlockBufferGenEvent.
	/// </summary>
	public class _GenerateEvent_ : _BufferEventBase_<Ixvotix.SignalLab.Native.BlockBuffer>
	{
		protected Ixvotix.SignalLab.BlockBufferGenEvent mCallBack;

		public _GenerateEvent_() : base( null )
		{
		}

		public override void Delegate( int P1, Ixvotix.SignalLab.Native.BlockBuffer P2 )
		{
			// OnGenerate handlers receive the same BlockBuffer object the caller passed, so what
			// they fill in stays in that buffer.
			mCallBack( mOwner, new Ixvotix.SignalLab.BlockBufferEventArgs( P2 ) );
		}

		public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.BlockBufferGenEvent aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.BlockBufferGenEvent aDelegate )
		{
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.BlockBufferGenEvent aDelegate )
		{
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}

namespace Ixvotix.SignalLab.Native.SLGenericRealGen
{
	/// <summary>
	/// Bridges the native "OnGenerate" event, which carries a buffer, to a RealBufferGenEvent.
	/// </summary>
	public class _GenerateEvent_ : _BufferEventBase_<Ixvotix.SignalLab.RealBuffer>
	{
		protected Ixvotix.SignalLab.RealBufferGenEvent mCallBack;

		public _GenerateEvent_() : base( null )
		{
		}

		public override void Delegate( int P1, Ixvotix.SignalLab.RealBuffer P2 )
		{
			// This is the real-valued generator path: handlers fill the RealBuffer the caller
			// passed in.
			mCallBack( mOwner, new Ixvotix.SignalLab.RealBufferEventArgs( P2 ) );
		}

		public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.RealBufferGenEvent aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.RealBufferGenEvent aDelegate )
		{
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.RealBufferGenEvent aDelegate )
		{
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}
