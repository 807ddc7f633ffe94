// Stand-in for the native SignalLab engine's value lists (not rebuilt): each list is the item
// list of its native object. An index out of range is refused as List<T> refuses it.
using System.Drawing;

namespace Ixvotix.SignalLab.Native
{
	internal static class NativeList
	{
		internal static T GetItem<T>(int h, int Index)
		{
			NativeObject obj = NativeEngine.Find(h);
			lock (NativeEngine.Lock)
				return (T)obj.Items[Index];
		}

		internal static void SetItem(int h, int Index, object value)
		{
			NativeObject obj = NativeEngine.Find(h);
			lock (NativeEngine.Lock)
				obj.Items[Index] = value;
		}

		internal static int GetCount(int h)
		{
			NativeObject obj = NativeEngine.Find(h);
			lock (NativeEngine.Lock)
				return obj.Items.Count;
		}

		internal static void Clear(int h)
		{
			NativeObject obj = NativeEngine.Find(h);
			lock (NativeEngine.Lock)
				obj.Items.Clear();
		}

		internal static void Add(int h, object value)
		{
			NativeObject obj = NativeEngine.Find(h);
			lock (NativeEngine.Lock)
				obj.Items.Add(value);
		}

		internal static void BeginUpdate(int h)
		{
			NativeEngine.Find(h).UpdateCount++;
		}

		internal static void EndUpdate(int h)
		{
			NativeEngine.Find(h).UpdateCount--;
		}
	}

	public static class TLPGPSingleArray
	{
		public static float GetItem(int h, int Index) { return NativeList.GetItem<float>(h, Index); }
		public static void SetItemProp(int h, int Index, float value) { NativeList.SetItem(h, Index, value); }
		public static int GetCount(int h) { return NativeList.GetCount(h); }
		public static void Clear(int h) { NativeList.Clear(h); }
		public static void Add(int h, float AValue) { NativeList.Add(h, AValue); }
		public static void BeginUpdate(int h) { NativeList.BeginUpdate(h); }
		public static void EndUpdate(int h) { NativeList.EndUpdate(h); }
	}

	public static class TLPGPPenCompound
	{
		public static void Add(int h, float AValue) { NativeList.Add(h, AValue); }
	}

	public static class TLPGPPoints
	{
		public static PointF GetItem(int h, int Index) { return NativeList.GetItem<PointF>(h, Index); }
		public static void SetItem(int h, int Index, PointF value) { NativeList.SetItem(h, Index, value); }
		public static int GetCount(int h) { return NativeList.GetCount(h); }
		public static void Clear(int h) { NativeList.Clear(h); }
		public static void Add(int h, float X, float Y) { NativeList.Add(h, new PointF(X, Y)); }
		public static void BeginUpdate(int h) { NativeList.BeginUpdate(h); }
		public static void EndUpdate(int h) { NativeList.EndUpdate(h); }
	}

	public static class TLPGPColors
	{
		public static Color GetItem(int h, int Index) { return NativeList.GetItem<Color>(h, Index); }
		public static void SetItem(int h, int Index, Color value) { NativeList.SetItem(h, Index, value); }
		public static int GetCount(int h) { return NativeList.GetCount(h); }
		public static void Clear(int h) { NativeList.Clear(h); }
		public static void Add(int h, Color AColor) { NativeList.Add(h, AColor); }
		public static void BeginUpdate(int h) { NativeList.BeginUpdate(h); }
		public static void EndUpdate(int h) { NativeList.EndUpdate(h); }
	}

	public static class TLPGPInterpolationColors
	{
		public static GPInterpolationColor GetItem(int h, int Index) { return NativeList.GetItem<GPInterpolationColor>(h, Index); }
		public static void SetItem(int h, int Index, GPInterpolationColor value) { NativeList.SetItem(h, Index, value); }
		public static int GetCount(int h) { return NativeList.GetCount(h); }
		public static void Clear(int h) { NativeList.Clear(h); }
		public static void Add(int h, Color AColor, float APosition) { NativeList.Add(h, new GPInterpolationColor(AColor, APosition)); }
		public static void BeginUpdate(int h) { NativeList.BeginUpdate(h); }
		public static void EndUpdate(int h) { NativeList.EndUpdate(h); }
	}

	public static class TLPGPBlends
	{
		public static Blend GetItem(int h, int Index) { return NativeList.GetItem<Blend>(h, Index); }
		public static void SetItem(int h, int Index, Blend value) { NativeList.SetItem(h, Index, value); }
		public static int GetCount(int h) { return NativeList.GetCount(h); }
	}
}
