/*
 * Declares the event signatures raised by the library's components. Each takes the sender plus
 * either plain EventArgs or a dedicated argument type for errors, warnings, captions,
 * notifications or buffers.
 */
using System;

namespace Ixvotix.SignalLab
{
	public delegate void ElementsSelectionChangeFunc( object Sender, EventArgs Args );
	public delegate void ErrorEvent( object Sender, ErrorEventArgs Args );
	public delegate void GlowUpdateNotifyEvent( object Sender, EventArgs Args );
	public delegate void PropUpdateFunc( object Sender, EventArgs Args );
	public delegate void RealNotifyEvent( object Sender, RealNotifyEventArgs Args );
	public delegate void StartNotify( object Sender, StartNotifyArgs Args );
	public delegate void TextCaptionEvent( object Sender, TextCaptionEventArgs Args );
	public delegate void WarningEvent( object Sender, WarningEventArgs Args );
	public delegate void WinNotifyEvent( object Sender, WinNotifyEventArgs Args );
	/// <summary>
	/// Generation and processing events share buffer argument types, so one handler method matches
	/// both RealBufferGenEvent and ProcessRealNotify by signature.
	/// </summary>
	public delegate void RealBufferGenEvent( object Sender, RealBufferEventArgs Args );
	public delegate void BlockBufferGenEvent( object Sender, BlockBufferEventArgs Args );
	public delegate void ProcessRealNotify( object Sender, RealBufferEventArgs Args );
	public delegate void ProcessBlockNotify( object Sender, BlockBufferEventArgs Args );
	public delegate void ProcessRealMatrixNotify( object Sender, RealMatrixBufferEventArgs Args );
}
