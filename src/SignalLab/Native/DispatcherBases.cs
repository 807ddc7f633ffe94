namespace Ixvotix.SignalLab.Native
{
	/// <summary>
	/// What every event dispatcher shares: the owner that becomes the sender, and its registration
	/// as a named event of a native object. With handle 0 nothing is registered.
	/// </summary>
	public abstract class _DispatcherBase_
	{
		protected object mOwner;

		protected _DispatcherBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		protected void AddReffInt( int aHandle, string aEventName )
		{
			// A dispatcher made without an owner takes the component of the native object.
			if( mOwner == null )
				mOwner = NativeEngine.OwnerOf( aHandle );

			NativeEngine.AddEvent( aHandle, aEventName, this );
		}

		public void ClearReff( int aHandle, string aEventName )
		{
			NativeEngine.ClearEvent( aHandle, aEventName );
		}
	}

	public abstract class _EventHandlerBase_ : _DispatcherBase_
	{
		protected _EventHandlerBase_( object aOwner ) : base( aOwner ) {}
		public abstract void Delegate( int P1 );
	}

	public abstract class _StartNotifyBase_ : _DispatcherBase_
	{
		protected _StartNotifyBase_( object aOwner ) : base( aOwner ) {}
		public abstract void Delegate( int P1, double P2 );
	}

	public abstract class _KeyEventHandlerBase_ : _DispatcherBase_
	{
		protected _KeyEventHandlerBase_( object aOwner ) : base( aOwner ) {}
		public abstract void Delegate( int P1, ref ushort P2, byte P3 );
	}

	public abstract class _KeyPressEventHandlerBase_ : _DispatcherBase_
	{
		protected _KeyPressEventHandlerBase_( object aOwner ) : base( aOwner ) {}
		public abstract void Delegate( int P1, ref sbyte P2 );
	}

	public abstract class _MouseMoveEventHandlerBase_ : _DispatcherBase_
	{
		protected _MouseMoveEventHandlerBase_( object aOwner ) : base( aOwner ) {}
		public abstract void Delegate( int P1, byte P2, int P3, int P4 );
	}

	/// <summary>
	/// Mouse button events: the button, the position, and two clicks where the shift state has
	/// the double-click bit (64), reach the handler.
	/// </summary>
	public abstract class _MouseEventHandlerBase_ : _DispatcherBase_
	{
		protected System.Windows.Forms.MouseEventHandler mCallBack;

		protected _MouseEventHandlerBase_( object aOwner ) : base( aOwner ) {}

		public void Delegate( int P1, Vcl.MouseButton P2, byte P3, int P4, int P5 )
		{
			mCallBack( mOwner, new System.Windows.Forms.MouseEventArgs( Module.ToMouseButtons( P2 ), ( P3 & 64 ) != 0 ? 2 : 1, P4, P5, 0 ) );
		}
	}

	/// <summary>
	/// Events that carry a data buffer: the buffer is passed on as it is.
	/// </summary>
	public abstract class _BufferEventBase_<TBuffer> : _DispatcherBase_
	{
		protected _BufferEventBase_( object aOwner ) : base( aOwner ) {}
		public abstract void Delegate( int P1, TBuffer P2 );
	}
}
