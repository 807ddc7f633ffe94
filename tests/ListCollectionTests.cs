/*
 * Checks list wrappers that keep a native list behind an owner component and a name. Edits made
 * through one wrapper are checked by building a new wrapper on the same owner and name, which
 * reads the native list back, and by copies made through the three-argument constructor. Colours
 * are compared as ARGB ints through Argbs. Other tests cover the designer's collection editor,
 * removal by item or by index, items held in storage before binding, index range checks and the
 * disposal of collection handles.
 */
using System;
using System.Drawing;
using Ixvotix.SignalLab;
using Xunit;

namespace SignalLab.Tests
{
	public class ListCollectionTests
	{
		/// <summary>
		/// Reads each colour as an ARGB int so lists compare by value. Color equality also weighs
		/// names, so a named colour would not equal the same ARGB read back.
		/// </summary>
		static int[] Argbs(ColorItems items)
		{
			var argbs = new int[items.Count];
			for (int i = 0; i < items.Count; i++)
				argbs[i] = items[i].Color.ToArgb();
			return argbs;
		}

		[Fact]
		public void ValueListKeepsItsItemsAndAnAssignedCopyHoldsThemInOrder()
		{
			var owner = new GenericReal();
			var pen = new GPPen(owner, "Pen");
			// The index assignment after EndUpdate replaces 0.5 with 0.6.
			pen.Compound.BeginUpdate();
			pen.Compound.Add(0.1f);
			pen.Compound.Add(0.5f);
			pen.Compound.Add(0.9f);
			pen.Compound.EndUpdate();
			pen.Compound[1] = 0.6f;

			var other = new GPPen(owner, "Other");
			// Assignment copies the values, so clearing pen's list afterwards still leaves other
			// with three.
			other.Compound = pen.Compound;

			Assert.Equal(3, other.Compound.Count);
			Assert.Equal(new[] { 0.1f, 0.6f, 0.9f }, new[] { other.Compound[0], other.Compound[1], other.Compound[2] });
			pen.Compound.Clear();
			Assert.Equal(0, pen.Compound.Count);
			Assert.Equal(3, other.Compound.Count);
		}

		[Fact]
		public void CollectionKeepsItsNativeItemsInStepAndCopies()
		{
			var owner = new GenericReal();
			var colors = new ColorItems(owner, "Colors");
			colors.Add().Color = Color.Red;
			colors.Add(2);
			colors[1].Color = Color.Green;
			colors.AddRange(new[] { colors[0] });
			var blue = new ColorItem();
			blue.Color = Color.Blue;
			colors.Insert(1, blue);

			// Tracing the edits: Red at 0, then Add(2) puts two items at 1 and 2, and only 1 gets
			// Green. AddRange appends Red at 3, and Insert puts Blue at 1, moving the unset item
			// to 3. The result is Red, Blue, Green, Empty, Red.
			int[] expected = { Color.Red.ToArgb(), Color.Blue.ToArgb(), Color.Green.ToArgb(), Color.Empty.ToArgb(), Color.Red.ToArgb() };
			Assert.Equal(expected, Argbs(colors));
			Assert.IsType<ColorItem>(colors[3]);
			Assert.Equal(2, colors.IndexOf(colors[2]));
			// A fresh wrapper on the same owner and name reads the native list, so matching it
			// shows that every edit reached the native side.
			Assert.Equal(expected, Argbs(new ColorItems(owner, "Colors")));
			Assert.Equal(expected, Argbs(new ColorItems(owner, "Copy", colors)));

			var captions = new CaptionCollection(owner, "Captions");
			captions.Add().Text = "first";
			captions.Add().Text = "second";
			var layers = new LayerCollection(owner, "Layers");
			layers.Add().LayerIndex = 3;
			layers.Add().LayerIndex = 7;
			var caption = new Caption(owner, "Caption");
			caption.AdditionalCaptions = captions;
			// Building a caption from another caption also copies its additional captions.
			var copied = new Caption(owner, "Copy", caption).AdditionalCaptions;

			Assert.Equal(new[] { "first", "second" }, new[] { copied[0].Text, copied[1].Text });
			Assert.Equal(new[] { 3, 7 }, new[] { layers[0].LayerIndex, layers[1].LayerIndex });
			var removed = layers[1];
			layers.Remove(removed);
			// A removed item still keeps its value.
			Assert.Equal(7, removed.LayerIndex);
		}

		/// <summary>
		/// The collection editor, as the designer closes it with OK.
		/// </summary>
		class ColorItemsEditor : Vcl.VCLCustomCollectionEditor<ColorItems, ColorItem>
		{
			public ColorItemsEditor() : base(typeof(ColorItems)) {}

			public void Close(ColorItems items, params object[] edited)
			{
				// The edited array gives the list's new contents in their new order.
				SetItems(items, edited);
			}
		}

		[Fact]
		public void InheritedAndEditorEditsReachTheNativeList()
		{
			var owner = new GenericReal();
			var colors = new ColorItems(owner, "Colors");
			foreach (var color in new[] { Color.Red, Color.Green, Color.Blue })
				colors.Add().Color = color;
			var yellow = new ColorItem();
			yellow.Color = Color.Yellow;

			colors.RemoveAt(1);
			// After RemoveAt(1) the list is Red, Blue. The editor reorders it to Blue, Red and
			// appends the free-standing Yellow.
			new ColorItemsEditor().Close(colors, colors[1], colors[0], yellow);

			int[] expected = { Color.Blue.ToArgb(), Color.Red.ToArgb(), Color.Yellow.ToArgb() };
			Assert.Equal(expected, Argbs(colors));
			Assert.Equal(expected, Argbs(new ColorItems(owner, "Colors")));
			// Yellow has a native handle once the editor has put it in the list.
			Assert.NotEqual(0, yellow.Get_Own_Handle());
			colors.Clear();
			// Clear empties the native list too, so a new wrapper sees no items.
			Assert.Empty(new ColorItems(owner, "Colors"));
		}

		[Fact]
		public void RemoveByItemTakesThatItemAndByIndexThePlace()
		{
			var owner = new GenericReal();
			var colors = new ColorItems(owner, "Colors");
			foreach (var color in new[] { Color.Red, Color.Green, Color.Blue })
				colors.Add().Color = color;
			var outsider = new ColorItem();

			// Removing by item takes Blue, an item not in the list changes nothing, and Remove(0)
			// goes by position and takes Red, which leaves only Green.
			colors.Remove(colors[2]);
			colors.Remove(outsider);
			colors.Remove(0);

			Assert.Equal(new[] { Color.Green.ToArgb() }, Argbs(colors));
			Assert.Equal(new[] { Color.Green.ToArgb() }, Argbs(new ColorItems(owner, "Colors")));
		}

		[Fact]
		public void ColourItemKeptInStorageHandsItOverAndIsDisposed()
		{
			var items = new ColorItems();
			items.Add().Color = Color.Red;
			// items has no owner and holds Red in storage, and binding it to an owner and name
			// copies that value into the native list.
			var bound = new ColorItems(new GenericReal(), "Colors", items);

			Assert.Equal(Color.Red.ToArgb(), bound[0].Color.ToArgb());
			// Disposing the stored item after the hand-over is expected to succeed.
			items[0].Dispose();
		}

		[Fact]
		public void IndexOutOfRangeIsRefused()
		{
			var owner = new GenericReal();
			var values = new GPSingleArray(owner, "Values");
			values.Add(1);
			var colors = new ColorItems(owner, "Colors");
			colors.Add();

			// values holds one item, so 1 is the first index past the end, for reading and for
			// writing alike.
			Assert.Throws<ArgumentOutOfRangeException>(() => values[1]);
			Assert.Throws<ArgumentOutOfRangeException>(() => values[1] = 2);
			Assert.Throws<ArgumentOutOfRangeException>(() => colors[1]);
			// Remove with an int goes by index, so it is refused in the same way.
			Assert.Throws<ArgumentOutOfRangeException>(() => colors.Remove(1));
		}

		[Fact]
		public void InstrumentCollectionBasesBindAndDispose()
		{
			var owner = new GenericReal();
			var collections = new Vcl.VclComponentCollectionBase[]
			{
				new DrawLayers(owner, "Layers"),
				new ComponentElements(owner, "Elements"),
				new GaugeComponentElements(owner, "Gauge"),
				new LinearAnalogComponentElements(owner, "Linear"),
				new AngularAnalogComponentElements(owner, "Angular"),
				new ClockComponentElements(owner, "Clock"),
				new MatrixComponentElements(owner, "Matrix"),
			};

			// Each instrument collection has a native handle as soon as it is made with an owner.
			foreach (var collection in collections)
				Assert.NotEqual(0, collection.Get_Own_Handle());
			collections[0].Dispose();
			Assert.Equal(0, collections[0].Get_Own_Handle());
			// Disposing the owner also zeroes the handle of a collection that was never disposed
			// itself.
			owner.Dispose();
			Assert.Equal(0, collections[1].Get_Own_Handle());
		}
	}
}
