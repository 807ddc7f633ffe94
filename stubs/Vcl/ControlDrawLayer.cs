// Stand-in for the native control under the visual instruments (ControlDrawLayer): a Windows
// Forms Control that owns an object in the native engine stand-in, opened by the subclass as
// components open theirs. It turns the window's click, double click, key and mouse input into the
// native events of that object, with native-style arguments, as the native control raises them,
// and shows or hides itself as the object's Visible is written.
// Drawing of the instrument is the native renderer's and is not rebuilt.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixvotix.SignalLab.Native;

namespace Ixvotix.SignalLab
{
	public class ControlDrawLayer : Control
	{
		int m_Handle;
		protected int m_InUpdate;
		protected bool m_IsDisposed;

		public ControlDrawLayer(IComponent root, bool FormInitSection, bool opened) {}
		public ControlDrawLayer(bool FormInitSection) {}
		public ControlDrawLayer(IComponent root) {}
		public ControlDrawLayer(int unused) {}

		public ControlDrawLayer(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public virtual bool Get_Has_Storage()
		{
			return false;
		}

		public virtual void VCL_PopulateStorage(bool InvalidateHandle)
		{
		}

		public virtual void VCL_PopulateFromStorage()
		{
		}

		public virtual void VCL_DestroyIntStorge()
		{
		}

		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
		}

		/// <summary>
		/// Creates the native control object of that class and hands over what was kept in
		/// storage meanwhile.
		/// </summary>
		protected void OpenVcl(string AClassName, bool FormInitSection, bool Opened)
		{
			if (m_Handle != 0)
				NativeEngine.Free(m_Handle);

			m_Handle = NativeEngine.Create(AClassName, this);
			// The native control is the window: its object starts with the window's visibility.
			NativeEngine.Get(m_Handle).Values["Visible"] = Visible;
			VCL_PopulateFromStorage();
		}

		/// <summary>
		/// A Visible written to the native object shows or hides the window.
		/// </summary>
		internal void NativeValueWritten(string AName, object AValue)
		{
			if (AName == "Visible")
				Visible = Convert.ToBoolean(AValue);
		}

		public int Get_Own_Handle()
		{
			return m_IsDisposed || !NativeEngine.Exists(m_Handle) ? 0 : m_Handle;
		}

		public int Get_VCL_Handle()
		{
			return Get_Own_Handle();
		}

		/// <summary>
		/// The dispatcher registered as that native event of this control's object, or null.
		/// </summary>
		T NativeEvent<T>(string AEventName) where T : class
		{
			return NativeEngine.EventOf<T>(Get_Own_Handle(), AEventName);
		}

		/// <summary>
		/// The native shift state: Shift, Alt, Ctrl, then the left, right and middle buttons.
		/// A mouse press or release of a double click adds the double-click bit (64).
		/// </summary>
		static byte ShiftOf(Keys AKeys, MouseButtons AButtons)
		{
			int shift = 0;
			if ((AKeys & Keys.Shift) != 0) shift |= 1;
			if ((AKeys & Keys.Alt) != 0) shift |= 2;
			if ((AKeys & Keys.Control) != 0) shift |= 4;
			if ((AButtons & MouseButtons.Left) != 0) shift |= 8;
			if ((AButtons & MouseButtons.Right) != 0) shift |= 16;
			if ((AButtons & MouseButtons.Middle) != 0) shift |= 32;
			return (byte)shift;
		}

		void RaiseNotify(string AEventName)
		{
			_EventHandlerBase_ dispatcher = NativeEvent<_EventHandlerBase_>(AEventName);
			if (dispatcher != null)
				dispatcher.Delegate(Get_Own_Handle());
		}

		void RaiseKey(string AEventName, KeyEventArgs e)
		{
			_KeyEventHandlerBase_ dispatcher = NativeEvent<_KeyEventHandlerBase_>(AEventName);
			ushort key = (ushort)e.KeyCode;
			if (dispatcher != null)
				dispatcher.Delegate(Get_Own_Handle(), ref key, ShiftOf(e.Modifiers, MouseButtons));
		}

		/// <summary>
		/// The native control knows only the left, right and middle buttons.
		/// </summary>
		void RaiseMouse(string AEventName, MouseEventArgs e)
		{
			_MouseEventHandlerBase_ dispatcher = NativeEvent<_MouseEventHandlerBase_>(AEventName);
			if (dispatcher == null)
				return;

			Vcl.MouseButton button;
			if (e.Button == MouseButtons.Left)
				button = Vcl.MouseButton.Left;
			else if (e.Button == MouseButtons.Right)
				button = Vcl.MouseButton.Right;
			else if (e.Button == MouseButtons.Middle)
				button = Vcl.MouseButton.Middle;
			else
				return;

			dispatcher.Delegate(Get_Own_Handle(), button, (byte)(ShiftOf(ModifierKeys, MouseButtons) | (e.Clicks > 1 ? 64 : 0)), e.X, e.Y);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			RaiseNotify("OnClick");
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			RaiseNotify("OnDblClick");
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			RaiseKey("OnKeyDown", e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			RaiseKey("OnKeyUp", e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			_KeyPressEventHandlerBase_ dispatcher = NativeEvent<_KeyPressEventHandlerBase_>("OnKeyPress");
			sbyte key = unchecked((sbyte)e.KeyChar);
			if (dispatcher != null)
				dispatcher.Delegate(Get_Own_Handle(), ref key);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			RaiseMouse("OnMouseDown", e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			RaiseMouse("OnMouseUp", e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			_MouseMoveEventHandlerBase_ dispatcher = NativeEvent<_MouseMoveEventHandlerBase_>("OnMouseMove");
			if (dispatcher != null)
				dispatcher.Delegate(Get_Own_Handle(), ShiftOf(ModifierKeys, e.Button), e.X, e.Y);
		}

		protected override void Dispose(bool disposing)
		{
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
				NativeEngine.Free(m_Handle);
			}

			base.Dispose(disposing);
		}
	}
}
