// Stand-in for the VCL interop runtime's property access (Vcl.Native.Access): reads and writes the
// properties of an object of the native engine stand-in, and converts colours between the VCL
// forms and System.Drawing.Color. A value never written reads as the wrapper's [DefaultValue].
using System;
using System.Drawing;
using Ixvotix.SignalLab.Native;

namespace Vcl.Native
{
	public static class Access
	{
		public static int VCL_GetIntegerProperty(int handle, string propertyName)
		{
			object value = NativeEngine.GetValue(handle, propertyName);
			if (value is Color)
				return GetVCLColor((Color)value);

			return value == null ? 0 : Convert.ToInt32(value);
		}

		public static void VCL_SetIntegerProperty(int handle, string propertyName, int value)
		{
			NativeEngine.SetValue(handle, propertyName, value);
		}

		public static float VCL_GetFloatProperty(int handle, string propertyName)
		{
			object value = NativeEngine.GetValue(handle, propertyName);
			return value == null ? 0 : Convert.ToSingle(value);
		}

		public static void VCL_SetFloatProperty(int handle, string propertyName, float value)
		{
			NativeEngine.SetValue(handle, propertyName, value);
		}

		public static double VCL_GetDoubleProperty(int handle, string propertyName)
		{
			object value = NativeEngine.GetValue(handle, propertyName);
			return value == null ? 0 : Convert.ToDouble(value);
		}

		public static void VCL_SetDoubleProperty(int handle, string propertyName, double value)
		{
			NativeEngine.SetValue(handle, propertyName, value);
		}

		public static bool VCL_GetBooleanProperty(int handle, string propertyName)
		{
			object value = NativeEngine.GetValue(handle, propertyName);
			return value != null && Convert.ToBoolean(value);
		}

		public static void VCL_SetBooleanProperty(int handle, string propertyName, bool value)
		{
			NativeEngine.SetValue(handle, propertyName, value);
		}

		public static string VCL_GetStringProperty(int handle, string propertyName)
		{
			object value = NativeEngine.GetValue(handle, propertyName);
			return value == null ? "" : value.ToString();
		}

		public static void VCL_SetStringProperty(int handle, string propertyName, string value)
		{
			NativeEngine.SetValue(handle, propertyName, value);
		}

		public static uint VCL_GetCardinalProperty(int handle, string propertyName)
		{
			object value = NativeEngine.GetValue(handle, propertyName);
			if (value is Color)
				return unchecked((uint)((Color)value).ToArgb());

			return value == null ? 0 : unchecked((uint)Convert.ToInt64(value));
		}

		public static void VCL_SetCardinalProperty(int handle, string propertyName, uint value)
		{
			NativeEngine.SetValue(handle, propertyName, value);
		}

		/// <summary>
		/// An alpha colour is B + G shl 8 + R shl 16 + A shl 24, the layout of Color.ToArgb.
		/// </summary>
		public static Color GetFromAlphaColorVCL(uint value)
		{
			return Color.FromArgb(unchecked((int)value));
		}

		/// <summary>
		/// A VCL colour is R + G shl 8 + B shl 16, with no alpha.
		/// </summary>
		public static Color GetFromColorVCL(int value)
		{
			return Color.FromArgb(value & 0xFF, (value >> 8) & 0xFF, (value >> 16) & 0xFF);
		}

		public static int GetVCLColor(Color value)
		{
			return value.R | (value.G << 8) | (value.B << 16);
		}
	}
}
