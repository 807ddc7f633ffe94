// Stand-in for the native SignalLab engine's property functions (not rebuilt): they read and
// write the values of the object behind the handle, as Vcl.Native.Access does.
using System.Drawing;
using System.Windows.Forms;
using Vcl.Native;

namespace Ixvotix.SignalLab.Native
{
	internal static class NativeColor
	{
		internal static Color Get(int h, string AName)
		{
			object value = NativeEngine.GetValue(h, AName);
			return value is Color ? (Color)value : Color.Empty;
		}
	}

	public static class TLPGPPoint
	{
		public static float GetX(int h) { return Access.VCL_GetFloatProperty(h, "X"); }
		public static void SetX(int h, float value) { Access.VCL_SetFloatProperty(h, "X", value); }
		public static float GetY(int h) { return Access.VCL_GetFloatProperty(h, "Y"); }
		public static void SetY(int h, float value) { Access.VCL_SetFloatProperty(h, "Y", value); }
	}

	public static class TLPGPSize
	{
		public static float GetWidth(int h) { return Access.VCL_GetFloatProperty(h, "Width"); }
		public static void SetWidth(int h, float value) { Access.VCL_SetFloatProperty(h, "Width", value); }
		public static float GetHeight(int h) { return Access.VCL_GetFloatProperty(h, "Height"); }
		public static void SetHeight(int h, float value) { Access.VCL_SetFloatProperty(h, "Height", value); }
	}

	public static class TULControlBackground
	{
		public static bool GetUseParentColor(int h) { return Access.VCL_GetBooleanProperty(h, "UseParentColor"); }
		public static void SetUseParentColor(int h, bool value) { Access.VCL_SetBooleanProperty(h, "UseParentColor", value); }
		public static Color GetColor(int h) { return NativeColor.Get(h, "Color"); }
		public static void SetColor(int h, Color value) { NativeEngine.SetValue(h, "Color", value); }
	}

	public static class TSLDisplayBrush
	{
		public static Color GetColor(int h) { return NativeColor.Get(h, "Color"); }
		public static void SetColor(int h, Color value) { NativeEngine.SetValue(h, "Color", value); }
		public static void SetStyle(int h, BrushStyle value) { Access.VCL_SetIntegerProperty(h, "Style", (int)value); }
	}

	public static class TLPLayerCollectionItem
	{
		public static int GetLayerIndex(int h) { return Access.VCL_GetIntegerProperty(h, "LayerIndex"); }
		public static void SetLayerIndex(int h, int value) { Access.VCL_SetIntegerProperty(h, "LayerIndex", value); }
	}

	public static class TSLComponentItem
	{
		public static int GetIndex(int h) { return Access.VCL_GetIntegerProperty(h, "Index"); }
		public static void SetIndex(int h, int value) { Access.VCL_SetIntegerProperty(h, "Index", value); }
		public static bool GetHasEnable(int h) { return Access.VCL_GetBooleanProperty(h, "HasEnable"); }
		public static bool GetCanDisable(int h) { return Access.VCL_GetBooleanProperty(h, "CanDisable"); }
	}

	public static class TLPComponentElement
	{
		public static bool GetHasEnable(int h) { return Access.VCL_GetBooleanProperty(h, "HasEnable"); }
		public static bool GetCanDisable(int h) { return Access.VCL_GetBooleanProperty(h, "CanDisable"); }
	}

	public static class TSLCommonTapsFilter
	{
		/// <summary>
		/// The filter's frequency response sub-object.
		/// </summary>
		public static int GetVC_FrequencyResponse(int h) { return NativeEngine.Child(h, "FrequencyResponse", null); }
	}

	public static class TULElementSize
	{
		/// <summary>
		/// A proportional size is that percentage of the value given; otherwise it is its Value.
		/// </summary>
		public static float Get(int h, float AValue)
		{
			float value = Access.VCL_GetFloatProperty(h, "Value");
			return Access.VCL_GetBooleanProperty(h, "Proportional") ? AValue * value / 100 : value;
		}
	}

	public static class TLPTransparentControl
	{
		public static void InvalidateBackground(int h)
		{
			Control control = NativeEngine.OwnerOf(h) as Control;
			if (control != null)
				control.Invalidate();
		}
	}
}
