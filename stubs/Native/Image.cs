// Stand-in for the native SignalLab engine's image functions (not rebuilt): the image of a
// native object is a System.Drawing image, loaded from and saved to real files.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Vcl;

namespace Ixvotix.SignalLab.Native
{
	public static class TLPGPImage
	{
		static Image ImageOf(int h)
		{
			return NativeEngine.GetValue(h, "Image") as Image;
		}

		public static int GetHeight(int h) { Image image = ImageOf(h); return image == null ? 0 : image.Height; }
		public static int GetWidth(int h) { Image image = ImageOf(h); return image == null ? 0 : image.Width; }
		public static bool IsEmpty(int h) { return ImageOf(h) == null; }
		public static void Clear(int h) { NativeEngine.SetValue(h, "Image", null); }

		public static void LoadFromFile(int h, string FileName)
		{
			using (Image image = Image.FromFile(FileName))
				NativeEngine.SetValue(h, "Image", new Bitmap(image));
		}

		public static void SaveToFile(int h, string FileName)
		{
			ImageOf(h).Save(FileName);
		}

		public static void SaveToFile(int h, string FileName, string Format)
		{
			ImageOf(h).Save(FileName, FormatOf(Format));
		}

		public static void GetFormats(int h, Strings AFormats)
		{
			foreach (string format in m_Formats)
				AFormats.Add(format);
		}

		static readonly string[] m_Formats = { "bmp", "gif", "jpeg", "png", "tiff" };

		static ImageFormat FormatOf(string AFormat)
		{
			switch (AFormat.ToLowerInvariant())
			{
				case "bmp": return ImageFormat.Bmp;
				case "gif": return ImageFormat.Gif;
				case "jpg":
				case "jpeg": return ImageFormat.Jpeg;
				case "png": return ImageFormat.Png;
				case "tif":
				case "tiff": return ImageFormat.Tiff;
			}

			throw new ArgumentException("Unknown image format " + AFormat + ".", "Format");
		}
	}
}
