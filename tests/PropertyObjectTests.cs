/*
 * Checks property objects such as pens, fonts, brushes and captions, which read and write values
 * on an owner's native object under a name, or keep them in storage while there is no native
 * object. Values are checked through the owner's properties and through a second wrapper made on
 * the same owner and name. Other tests cover copies from a source, including a null source,
 * defaults for values never written, detaching a replaced property, and handing stored values over
 * once a Pair gets its native object.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Ixvotix.SignalLab;
using Vcl.Drawing;
using Xunit;

namespace SignalLab.Tests
{
	public class PropertyObjectTests
	{
		/// <summary>
		/// An alpha of 128 checks that the alpha channel survives, not just the RGB part.
		/// </summary>
		static readonly Color HalfRed = Color.FromArgb(128, 255, 0, 0);

		[Fact]
		public void PenAssignedToAnOwnerIsReadBackFromTheOwner()
		{
			var owner = new GPPenCollectionItem(new GenericReal(), "Item");
			var pen = new GPPen();
			pen.Brush.Color = HalfRed;
			pen.Width = 3;
			pen.DashStyle.Style = DashStyle.Dot;

			owner.Pen = pen;

			Assert.Equal(HalfRed.ToArgb(), owner.Pen.Brush.Color.ToArgb());
			Assert.Equal(3, owner.Pen.Width);
			Assert.Equal(DashStyle.Dot, owner.Pen.DashStyle.Style);
			// The owner's native pen holds them: a new wrapper of it reads the same.
			var native = new GPPen(owner, "Pen");
			Assert.Equal(HalfRed.ToArgb(), native.Brush.Color.ToArgb());
			Assert.Equal(3, native.Width);
		}

		[Fact]
		public void CopiesCarryNestedProperties()
		{
			var font = new GPFont();
			font.Style = new FontStyles(3);
			font.Size = 14;
			font.Brush.Color = HalfRed;
			var text = new GPOptionalText(new GenericReal(), "Text");
			text.Font = font;

			// The three-argument constructor copies from text, including the font's style, size
			// and brush colour two levels down.
			var copy = new GPOptionalText(new GenericReal(), "Text", text);

			Assert.Equal(3, copy.Font.Style.AsInt());
			Assert.Equal(14, copy.Font.Size);
			Assert.Equal(HalfRed.ToArgb(), copy.Font.Brush.Color.ToArgb());
		}

		[Fact]
		public void ElementSizeIsAPercentageOnlyWhenProportional()
		{
			var size = new ElementSize(new GenericReal(), "Size");
			size.Value = 20;

			// When proportional, Value is a percentage of the argument, so 20 percent of 50 gives
			// 10. When not proportional, Value is returned as it is.
			Assert.Equal(10, size.Get(50));
			size.Proportional = false;
			Assert.Equal(20, size.Get(50));
		}

		[Fact]
		public void UnwrittenNativeValuesReadAsTheDefaultValue()
		{
			var component = new GenericReal();

			// Each wrapper sits on a fresh component where nothing was written under its name, so
			// every value read here is a default.
			Assert.Equal(Color.Black.ToArgb(), new ControlBackground(component, "Background").Color.ToArgb());
			Assert.Equal(Color.LightGray.ToArgb(), new ControlBorder(component, "Border").Color.ToArgb());
			Assert.Equal(Color.White.ToArgb(), new GPHatch(component, "Hatch").ForegroundColor.ToArgb());
			Assert.Equal(WrapMode.Clamp, new GPBrush(component, "Brush").WrapMode);
			Assert.True(new ElementSize(component, "Size").Proportional);
		}

		[Fact]
		public void CopyOfNoSourceHasChildrenOfItsOwn()
		{
			var owner = new GenericReal();
			// Every listed type is tried through each of its constructors that takes a source of
			// its own type as the third argument.
			var types = new[] { typeof(CenterColor), typeof(GPGradient), typeof(GPBrush), typeof(GPPen), typeof(GPDashStyle),
				typeof(GPPenCollectionItem), typeof(GPOptionalText), typeof(GPBlend), typeof(GPOptionalMultiPen),
				typeof(GPSimpleBrushFont), typeof(GPSimpleFont), typeof(OptionalPenProperty), typeof(BasicOptionalLabel),
				typeof(ControlBevel), typeof(BasicControlBorder), typeof(ControlBorder), typeof(ControlElement),
				typeof(ElementOffsets), typeof(Element2DSize), typeof(ControlFont), typeof(ControlText), typeof(Caption),
				typeof(CaptionCollectionItem) };
			foreach (var type in types)
				foreach (var constructor in type.GetConstructors())
				{
					var parameters = constructor.GetParameters();
					// Other constructors are skipped. The second argument passed below is 0 when
					// it is an int and "Copy" otherwise.
					if (parameters.Length != 3 || parameters[2].ParameterType != type)
						continue;

					// What a property setter makes of a null value.
					var copy = (Vcl.VclObject)constructor.Invoke(new[] { owner, parameters[1].ParameterType == typeof(int) ? (object)0 : "Copy", null });
					// Every container-typed property must be non-null on a copy made from null,
					// and the message names the type and property that failed.
					foreach (var property in type.GetProperties())
						if (typeof(Vcl.IVclContainer).IsAssignableFrom(property.PropertyType))
							Assert.True(property.GetValue(copy) != null, type.Name + "." + property.Name);
					// Each copy is destroyed through VCL_DestroyIntStorge before the next
					// constructor is tried.
					copy.VCL_DestroyIntStorge();
				}
		}

		[Fact]
		public void UnsetValuesHeldInStorageReadAsTheDefaultValue()
		{
			// A generator with no native object yet keeps what is set on it in storage.
			var generator = new CommonGen();
			generator.SampleRate = 8000;
			Assert.True(generator.Enabled);

			// So does a property object.
			var border = new ControlBorder();
			// Each object gets one value set, so it holds stored values. The property read next
			// was never set and must give its default.
			border.Shape = BorderShape.Rect;
			Assert.Equal(Color.LightGray.ToArgb(), border.Color.ToArgb());
			var hatch = new GPHatch();
			hatch.Style = HatchStyle.Cross;
			Assert.Equal(Color.White.ToArgb(), hatch.ForegroundColor.ToArgb());
			var brush = new GPBrush();
			brush.Color = HalfRed;
			Assert.Equal(WrapMode.Clamp, brush.WrapMode);
			var size = new ElementSize();
			size.Value = 20;
			Assert.True(size.Proportional);
			var caption = new Caption();
			caption.Angle = 90;
			// An unset caption text reads as an empty string, not null.
			Assert.Equal("", caption.Text);
		}

		[Fact]
		public void ReplacedPropertyKeepsItsValuesAndNoLongerReachesTheOwner()
		{
			var owner = new GPPenCollectionItem(new GenericReal(), "Item");
			owner.Pen.Width = 3;
			owner.Pen.Brush.Color = HalfRed;
			var old = owner.Pen;

			owner.Pen = new GPPen();
			// The replacement detached old, which now keeps its own width and colour, so writing 5
			// to it leaves the owner's width at 3.
			old.Width = 5;

			Assert.Equal(5, old.Width);
			Assert.Equal(HalfRed.ToArgb(), old.Brush.Color.ToArgb());
			Assert.Equal(3, owner.Pen.Width);
		}

		[Fact]
		public void StorageIsHandedOverWhenTheContainerGetsItsNativeObject()
		{
			var pair = new Pair(null, false, true);
			var pen = new GPPen(pair, "Pen");
			pen.Width = 3;
			pen.Brush.Color = HalfRed;

			// MakeVCLInstance gives the pair its native object, and the stored width and colour
			// must move into it, as a fresh wrapper then shows.
			pair.MakeVCLInstance(true);

			var native = new GPPen(pair, "Pen");
			Assert.Equal(3, native.Width);
			Assert.Equal(HalfRed.ToArgb(), native.Brush.Color.ToArgb());
		}

		[Fact]
		public void FontStyleAndLayerIndexAreKeptUntilTheComponentGetsItsNativeObject()
		{
			var pair = new Pair(null, false, true);
			var font = new GPFont();
			font.Style = new FontStyles(2);
			var text = new GPOptionalText(pair, "Text");
			text.Font = font;
			new LayerCollection(pair, "Layers").Add().LayerIndex = 9;
			Assert.Equal(2, text.Font.Style.AsInt());
			// A GPFont built from font with index 0 reads the same style while the pair still has
			// no native object.
			Assert.Equal(2, new GPFont(pair, 0, font).Style.AsInt());

			pair.MakeVCLInstance(true);

			// Fresh wrappers read the native side, so these show that the style and layer index
			// set earlier were handed over.
			Assert.Equal(2, new GPOptionalText(pair, "Text").Font.Style.AsInt());
			Assert.Equal(9, new LayerCollection(pair, "Layers")[0].LayerIndex);
		}
	}
}
