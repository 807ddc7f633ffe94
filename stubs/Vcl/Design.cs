// Stand-in for the VCL interop runtime's design-time classes and small value types: the
// collection editor, the alpha colour editor, the component converter, the string list (Strings)
// and the font style set (Vcl.Drawing.FontStyles). They hand on to the Windows Forms designers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Vcl
{
	/// <summary>
	/// Edits a collection property; its new items are of the collection's item type.
	/// </summary>
	public class VCLCustomCollectionEditor<TCollection, TItem> : CollectionEditor
	{
		public VCLCustomCollectionEditor(Type type) : base(type) {}

		protected override Type CreateCollectionItemType()
		{
			return typeof(TItem);
		}
	}

	public class VclAlphaColorEditor : System.Drawing.Design.ColorEditor
	{
	}

	public class VCLCopmonentConverter : ComponentConverter
	{
		public VCLCopmonentConverter(Type type) : base(type) {}
	}

	public class Strings : List<string>
	{
	}
}

namespace Vcl.Drawing
{
	/// <summary>
	/// A set of font styles in its integer form; one read from a native object writes back to it.
	/// </summary>
	public class FontStyles
	{
		readonly int m_Handle;
		readonly string m_PropertyName;
		int m_Value;

		public FontStyles(int value)
		{
			m_Value = value;
		}

		public FontStyles(int handle, string property_name, int value)
		{
			m_Handle = handle;
			m_PropertyName = property_name;
			m_Value = value;
		}

		public int AsInt()
		{
			return m_Value;
		}

		public void FromInt(int value)
		{
			m_Value = value;
			if (m_Handle != 0)
				Vcl.Native.Access.VCL_SetIntegerProperty(m_Handle, m_PropertyName, value);
		}
	}
}
