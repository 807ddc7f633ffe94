/*
 * Checks GPImage file handling and the design-time metadata the property grid relies on. Images
 * are written to fresh temp files, then loaded, measured, saved in another format and reloaded.
 * Failed loads must raise the System.Drawing exceptions and leave the image empty. TypeDescriptor
 * lookups must find the collection editors, property editors, converter and designer attached to
 * the component types. A PropertyGrid on a shown form must list a component's properties by label.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Ixvotix.Design.SignalLabBasic;
using Ixvotix.SignalLab;
using Vcl;
using Xunit;

namespace SignalLab.Tests
{
	public class ImageDesignTests
	{
		/// <summary>
		/// Builds a path in the temp folder with a GUID name in the 32-digit "N" form, so each call
		/// names a file that does not exist yet.
		/// </summary>
		static string TempFile(string extension)
		{
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
		}

		[Fact]
		public void ImageLoadsMeasuresSavesAndClears()
		{
			string source = TempFile(".png");
			// A blank 7 by 3 bitmap is enough, because only dimensions and format are checked, not
			// pixels.
			using (var bitmap = new Bitmap(7, 3))
				bitmap.Save(source, ImageFormat.Png);
			var image = new GPImage(new GenericReal(), "Image");
			Assert.True(image.IsEmpty());

			image.LoadFromFile(source);
			Assert.False(image.IsEmpty());
			Assert.Equal(7, image.Width);
			Assert.Equal(3, image.Height);

			var formats = new Strings();
			image.GetFormats(formats);
			Assert.Contains("BMP", formats);
			string bmp = TempFile(".bmp");
			// No format name is given here, and the file reads back as BMP.
			image.SaveToFile(bmp);
			using (var saved = Image.FromFile(bmp))
				Assert.Equal(ImageFormat.Bmp, saved.RawFormat);
			// The .img extension names no format, so the explicit "JPEG" argument sets it, and the
			// reload checks only that the size survives.
			string jpeg = TempFile(".img");
			image.SaveToFile(jpeg, "JPEG");
			var loaded = new GPImage(new GenericReal(), "Image");
			loaded.LoadFromFile(jpeg);
			Assert.Equal(7, loaded.Width);
			Assert.Equal(3, loaded.Height);

			image.Clear();
			Assert.True(image.IsEmpty());
			Assert.Equal(0, image.Width);
		}

		[Fact]
		public void MissingOrNonImageFileFailsAsSystemDrawingReports()
		{
			var image = new GPImage(new GenericReal(), "Image");
			// TempFile's fresh name makes sure this file is missing.
			Assert.Throws<FileNotFoundException>(() => image.LoadFromFile(TempFile(".png")));
			string text = TempFile(".png");
			File.WriteAllText(text, "no image");
			// Image.FromFile in System.Drawing reports a file that is not an image as
			// OutOfMemoryException. Neither failure may leave the GPImage holding anything.
			Assert.Throws<OutOfMemoryException>(() => image.LoadFromFile(text));
			Assert.True(image.IsEmpty());
		}

		/// <summary>
		/// Looks up the UITypeEditor declared for one property of a type, as the property grid
		/// would. An unknown property name makes the indexer return null, and the call then throws.
		/// </summary>
		static object EditorOf(Type type, string property)
		{
			return TypeDescriptor.GetProperties(type)[property].GetEditor(typeof(UITypeEditor));
		}

		[Fact]
		public void PropertyGridFindsTheEditorsConverterAndDesigner()
		{
			foreach (var pair in new[] {
				Tuple.Create(typeof(ColorItems), typeof(ColorItem)),
				Tuple.Create(typeof(CaptionCollection), typeof(CaptionCollectionItem)),
				Tuple.Create(typeof(GPPenCollection), typeof(GPPenCollectionItem)),
				Tuple.Create(typeof(GPColorItems), typeof(GPColorItem)),
				Tuple.Create(typeof(LayerCollection), typeof(LayerCollectionItem)) })
			{
				var editor = TypeDescriptor.GetEditor(pair.Item1, typeof(UITypeEditor));
				Assert.IsAssignableFrom<CollectionEditor>(editor);
				// Each editor's type name is its collection type's name followed by
				// "CollectionEditor", for example ColorItemsCollectionEditor.
				Assert.Equal(pair.Item1.Name + "CollectionEditor", editor.GetType().Name);
				// CreateCollectionItemType is non-public, so it is called through reflection to
				// get the item type the editor would create.
				var itemType = editor.GetType().GetMethod("CreateCollectionItemType",
					System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(editor, null);
				Assert.Equal(pair.Item2, itemType);
			}
			Assert.IsAssignableFrom<CollectionEditor>(EditorOf(typeof(Caption), "AdditionalCaptions"));
			Assert.IsType<VclAlphaColorEditor>(EditorOf(typeof(GPBrush), "Color"));
			Assert.IsType<LocalPropertyEditor>(EditorOf(typeof(GPBrush), "Texture"));
			Assert.IsType<VCLCopmonentConverter>(TypeDescriptor.GetConverter(new GenericReal()));
			var designer = TypeDescriptor.CreateDesigner(new Pair(), typeof(IDesigner));
			Assert.IsType<LocalComponentDesigner>(designer);
		}

		[Fact]
		public void PropertyGridShowsAComponentsProperties()
		{
			using (var form = new Form())
			using (var grid = new PropertyGrid { Dock = DockStyle.Fill })
			{
				form.Controls.Add(grid);
				// The form is shown and messages are processed so the grid builds its rows before
				// Labels reads them.
				form.Show();
				grid.SelectedObject = new GenericReal();
				Application.DoEvents();
				Assert.Contains("Enabled", Labels(grid).Keys);
				Assert.DoesNotContain("InternalData", Labels(grid).Keys);

				var text = new GPOptionalText(new GenericReal(), "Text");
				text.Font.Size = 14;
				grid.SelectedObject = text;
				GridItem font = Labels(grid)["Font"];
				Assert.True(font.Expandable);
				// Rows under Font are read only after it is expanded, and the Size row should show
				// the 14 set above.
				font.Expanded = true;
				var sizes = new System.Collections.Generic.List<object>();
				foreach (GridItem item in font.GridItems)
					if (item.Label == "Size")
						sizes.Add(item.Value);
				Assert.Equal(new object[] { 14 }, sizes);
			}
		}

		/// <summary>
		/// The grid's top rows, under their categories, by label.
		/// </summary>
		static System.Collections.Generic.Dictionary<string, GridItem> Labels(PropertyGrid grid)
		{
			// Climbs from whichever row is selected up to the root, so the walk always starts at
			// the top.
			GridItem root = grid.SelectedGridItem;
			while (root.Parent != null)
				root = root.Parent;
			var labels = new System.Collections.Generic.Dictionary<string, GridItem>();
			foreach (GridItem category in root.GridItems)
				foreach (GridItem item in category.GridItems)
					labels[item.Label] = item;
			return labels;
		}
	}
}
