/*
 * Event-argument classes that carry error, warning, caption-text and real-value notifications.
 * Each one stores its constructor arguments in private fields and exposes them through read-only
 * properties.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Ixvotix.SignalLab.Native;

namespace Ixvotix.SignalLab
{
public class ErrorEventArgs : EventArgs
{
	private string _m_ErrorText; public string ErrorText { get { return _m_ErrorText; } }
	private int _m_ErrorCode; public int ErrorCode { get { return _m_ErrorCode; } }
	/// <summary>
	/// Handled is the only writable member, so a handler can change it after construction; the bool
	/// is marshaled as a one-byte value for both get and set.
	/// </summary>
	private bool _m_Handled; public bool Handled { [return: MarshalAs( UnmanagedType.U1 )] get { return _m_Handled; } [param: MarshalAs( UnmanagedType.U1 )] set { _m_Handled = value; } }

	/// <summary>
	/// The initial handled state comes from the caller instead of defaulting to false.
	/// </summary>
	public ErrorEventArgs( string _a_ErrorText, int _a_ErrorCode, [MarshalAs( UnmanagedType.U1 )] bool _a_Handled )
	{
		_m_ErrorText = _a_ErrorText;
		_m_ErrorCode = _a_ErrorCode;
		_m_Handled = _a_Handled;
	}
};

public class WarningEventArgs : EventArgs
{
	private string _m_ErrorText; public string ErrorText { get { return _m_ErrorText; } }
	private int _m_ErrorCode; public int ErrorCode { get { return _m_ErrorCode; } }

	public WarningEventArgs( string _a_ErrorText, int _a_ErrorCode )
	{
		_m_ErrorText = _a_ErrorText;
		_m_ErrorCode = _a_ErrorCode;
	}
};

public class TextCaptionEventArgs : EventArgs
{
	private string _m_Text; public string Text { get { return _m_Text; } }

	public TextCaptionEventArgs( string _a_Text )
	{
		_m_Text = _a_Text;
	}
};

public class RealNotifyEventArgs : EventArgs
	{
		private double _m_AValue; public double AValue { get { return _m_AValue; } }

		/// <summary>
		/// The value is fixed at construction, since AValue has no setter.
		/// </summary>
		public RealNotifyEventArgs( double _a_AValue )
		{
			_m_AValue = _a_AValue;
		}
	};
}
