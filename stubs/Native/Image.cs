// Stand-in for the native SignalLab engine's image functions (not rebuilt): the image of a
// native object is a System.Drawing image, loaded from and saved to real files.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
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

		/// <summary>
		/// Saves in the format whose encoder names the file's extension.
		/// </summary>
		public static void SaveToFile(int h, string FileName)
		{
			string extension = "*" + Path.GetExtension(FileName).ToUpperInvariant();
			foreach (ImageCodecInfo encoder in ImageCodecInfo.GetImageEncoders())
				if (Array.IndexOf(encoder.FilenameExtension.Split(';'), extension) >= 0)
				{
					SaveToFile(h, FileName, encoder.FormatDescription);
					return;
				}

			throw new ArgumentException("No image format saves files named " + FileName + ".", "FileName");
		}

		/// <summary>
		/// Saves through the encoder of that format name (one GetFormats lists).
		/// </summary>
		public static void SaveToFile(int h, string FileName, string Format)
		{
			foreach (ImageCodecInfo encoder in ImageCodecInfo.GetImageEncoders())
				if (string.Equals(encoder.FormatDescription, Format, StringComparison.OrdinalIgnoreCase))
				{
					ImageOf(h).Save(FileName, encoder, null);
					return;
				}

			throw new ArgumentException("Unknown image format " + Format + ".", "Format");
		}

		/// <summary>
		/// The formats System.Drawing has an encoder for.
		/// </summary>
		public static void GetFormats(int h, Strings AFormats)
		{
			foreach (ImageCodecInfo encoder in ImageCodecInfo.GetImageEncoders())
				AFormats.Add(encoder.FormatDescription);
		}
	}
}
