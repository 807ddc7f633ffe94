/*
 * Tests drive a test control through Windows messages and property changes. The first test
 * registers handlers around Open, feeds messages straight into WndProc and checks the exact order
 * of the Windows Forms events they raise. The second checks that values set before Open survive it
 * and can still be changed afterwards, and that writing Visible hides the window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixvotix.SignalLab;
using Xunit;

// Windows Forms and GDI+ under Mono (libgdiplus, fontconfig) are not safe to use from two test
// classes at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SignalLab.Tests
{
	public class BasicControlTests
	{
		/// <summary>
		/// The lParam of a mouse message packs x in the low word and y in the high word, so 5 | 7
		/// &lt;&lt; 16 is the point 5,7.
		/// </summary>
		const int WM_KEYDOWN = 0x0100, WM_CHAR = 0x0102, WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_LBUTTONDBLCLK = 0x0203, WM_RBUTTONDOWN = 0x0204, MK_LBUTTON = 1;

		/// <summary>
		/// A control of a package: it opens its native object, as the package's controls do.
		/// </summary>
		class MeterControl : BasicColorControl
		{
			public void Open()
			{
				OpenVcl("TTestMeter", false, true);
			}

			public void Send(int AMessage, int AWParam, int ALParam)
			{
				Message message = Message.Create(Handle, AMessage, (IntPtr)AWParam, (IntPtr)ALParam);
				// Calling WndProc directly runs the handlers before Send returns, so the test
				// reads their results with no message loop.
				WndProc(ref message);
			}

			/// <summary>
			/// A key with modifiers, as the window hands it on after its message.
			/// </summary>
			public void SendKeyDown(Keys AKeyData)
			{
				// Calling OnKeyDown directly delivers a key with modifiers without building the
				// message for it.
				OnKeyDown(new KeyEventArgs(AKeyData));
			}
		}

		static Form Show(MeterControl control)
		{
			var form = new Form();
			control.Bounds = new Rectangle(10, 10, 100, 80);
			form.Controls.Add(control);
			form.Show();
			// Lets the shown form process its pending messages before any input is sent.
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void WindowInputReachesTheEventHandlers()
		{
			var control = new MeterControl();
			var seen = new List<string>();
			control.Click += (sender, args) => seen.Add("click " + (sender == control));
			control.KeyDown += (sender, args) => seen.Add("down " + args.KeyData);
			control.KeyPress += (sender, args) => seen.Add("press " + args.KeyChar);
			control.MouseMove += (sender, args) => seen.Add("move " + args.Button + " " + args.X + "," + args.Y + " " + args.Delta);
			control.MouseUp += (sender, args) => seen.Add("up " + args.Button + " " + args.X + "," + args.Y);
			MouseEventHandler removed = (sender, args) => seen.Add("removed");
			control.MouseDown += removed;
			control.MouseDown += (sender, args) => seen.Add("mousedown " + args.Button + " " + args.X + "," + args.Y + " " + args.Clicks);
			control.Open();
			// No "removed" is expected, so a handler taken off after Open stays off.
			control.MouseDown -= removed;
			using (Form form = Show(control))
			{
				Assert.True(control.Visible);
				control.Send(WM_KEYDOWN, (int)Keys.A, 0);
				control.Send(WM_CHAR, 'a', 0);
				// A character above 127 reaches KeyPress unchanged; only the native event's
				// argument is narrowed to sbyte.
				control.Send(WM_CHAR, 'é', 0);
				control.Send(WM_MOUSEMOVE, 0, 5 | 7 << 16);
				control.Send(WM_RBUTTONDOWN, 2, 3 | 4 << 16);
				control.Send(WM_LBUTTONDOWN, MK_LBUTTON, 5 | 7 << 16);
				control.Send(WM_MOUSEMOVE, MK_LBUTTON, 6 | 7 << 16);
				// Windows Forms raises Click while handling the button-up, before MouseUp, which
				// is why "click True" comes before "up".
				control.Send(WM_LBUTTONUP, 0, 5 | 7 << 16);
				// A double-click message gives MouseDown a Clicks value of 2.
				control.Send(WM_LBUTTONDBLCLK, MK_LBUTTON, 5 | 7 << 16);
				control.SendKeyDown(Keys.Shift | Keys.Control | Keys.B);
			}

			Assert.Equal(new[] { "down A", "press a", "press é", "move None 5,7 0", "mousedown Right 3,4 1", "mousedown Left 5,7 1", "move Left 6,7 0", "click True", "up Left 5,7", "mousedown Left 5,7 2", "down B, Shift, Control" }, seen);
		}

		[Fact]
		public void PropertiesAreKeptBeforeAndAfterTheNativeObject()
		{
			var control = new MeterControl();
			// With no native object yet, AntiAlias reads true.
			Assert.True(control.AntiAlias);
			control.AntiAlias = false;
			control.Transparent = true;
			control.Visible = false;
			control.Open();
			Assert.False(control.AntiAlias);
			Assert.True(control.Transparent);
			Assert.False(control.Visible);

			control.AntiAlias = true;
			control.Transparent = false;
			control.Visible = true;
			Assert.True(control.AntiAlias);
			Assert.False(control.Transparent);
			Assert.True(control.Visible);

			using (Form form = Show(control))
			{
				int invalidated = 0;
				control.Invalidated += (sender, args) => invalidated++;
				control.InvalidateBackground();
				Assert.Equal(1, invalidated);
				// The native control is the window: its Visible hides it.
				control.Visible = false;
				// The cast reads Control.Visible, the window's own state.
				Assert.False(((Control)control).Visible);
			}
		}
	}
}
