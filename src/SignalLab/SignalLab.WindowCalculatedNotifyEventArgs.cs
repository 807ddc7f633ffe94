/*
 * Passes one window gain value, set once at construction and read-only after, to notification
 * handlers.
 */
namespace Ixvotix.SignalLab
{
	public class WindowCalculatedNotifyEventArgs : System.EventArgs
	{
		double _m_WindowGain;
		
		public double WindowGain { get { return _m_WindowGain; } }
		
		public WindowCalculatedNotifyEventArgs( double _a_WindowGain )
		{
			_m_WindowGain = _a_WindowGain;
		}
	}
	
	/// <summary>
	/// Handlers receive the raising object and the arguments carrying the gain.
	/// </summary>
	public delegate void WindowCalculatedNotifyEvent(object Sender, WindowCalculatedNotifyEventArgs Args);
}
