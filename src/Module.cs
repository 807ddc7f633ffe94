/*
 * Converts a Vcl mouse button to the Windows Forms value, with anything other than left, right or
 * middle becoming None, and casts an integer key code straight to Keys with no range check.
 */
using System.Windows.Forms;

internal class Module
{
  internal static MouseButtons ToMouseButtons(Vcl.MouseButton button)
  {
    MouseButtons result;
    switch (button)
    {
      case Vcl.MouseButton.Left:
        result = MouseButtons.Left;
        break;
      case Vcl.MouseButton.Right:
        result = MouseButtons.Right;
        break;
      case Vcl.MouseButton.Middle:
        result = MouseButtons.Middle;
        break;
      default:
        result = MouseButtons.None;
        break;
    }
    return result;
  }

  internal static Keys ToKeys(int AKey)
  {
    return (Keys) AKey;
  }
}
