/*
 * Wraps property objects whose values live either in a native object reached through a handle or
 * in a temporary in-memory store. ElementSize holds a float Value and a Proportional flag. Each
 * getter and setter goes to the store when one exists, and otherwise makes native get and set
 * calls by property name. Element2DSize, ControlFont and ControlText build nested children, each
 * named after its property and given the parent as container; ControlText leads to ControlFont,
 * which leads to ElementSize. Copy constructors take values from another instance's store or live
 * handle, and both cleanup and storage teardown pass down to the children before the base runs.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Vcl;
using Vcl.Drawing;
using Ixvotix.Design.SignalLabBasic;
namespace Ixvotix.SignalLab
{

	/// <summary>
	/// Typed collection of ColorItem over BasicColorItems; each member forwards to the base and
	/// only narrows the types it takes or returns.
	/// </summary>
	[Editor(typeof(ColorItemsCollectionEditor), typeof(UITypeEditor))]
    public class ColorItems : BasicColorItems<ColorItem>
    {
        /// <summary>
        /// The three CreateInstance overrides return ColorItem objects built with the matching
        /// ColorItem constructor, so the base collection works with the typed item.
        /// </summary>
        protected override ColorItem CreateInstance(IVclContainer container, String property_name, ColorItem other) { return new ColorItem(container, property_name, other); }

        protected override ColorItem CreateInstance(int CollectionItem) { return new ColorItem(CollectionItem); }

        protected override ColorItem CreateInstance() { return new ColorItem(); }

        /// <summary>
        /// The indexer maps straight to the base GetItem and SetItem, so any range checks are those
        /// of the base.
        /// </summary>
        public ColorItem this[int index] {
            get { return base.GetItem(index); }
            set { base.SetItem(index, value); }
        }

        /// <summary>
        /// Hides the base IntAdd to return the typed item.
        /// </summary>
        internal new ColorItem IntAdd() { return base.IntAdd(); }

        public void Insert(int index, ColorItem value) { unchecked { base.Insert(index, value); }; }

        public void Add(ColorItem value) { unchecked { base.Add(value); }; }

        /// <summary>
        /// Hides the untyped base Add so callers get the new item as a ColorItem without a cast.
        /// </summary>
        public new ColorItem Add() { return base.Add(); }

        public override void Add(int count) { unchecked { base.Add(count); }; }

        public void AddRange(ColorItem[] value) { unchecked { base.AddRange(value); }; }

        public void Remove(int index) { unchecked { base.Remove(index); }; }

        public void Remove(ColorItem value) { unchecked { base.Remove(value); }; }

        /// <summary>
        /// Searches the underlying List directly rather than going through a base method.
        /// </summary>
        public int IndexOf(ColorItem value) { return List.IndexOf(value); }

        public override void VCL_DestroyIntStorge() { base.VCL_DestroyIntStorge(); }

        /// <summary>
        /// The constructors only pass their arguments to the matching base constructor.
        /// </summary>
        public ColorItems(int handle) : base(handle) { }

        public ColorItems(IVclContainer container, int handle, ColorItems other) : base(container, handle, other) { }

        public ColorItems(IVclContainer container, int handle) : base(container, handle) { }

        public ColorItems(IVclContainer container, String property_name, ColorItems other) : base(container, property_name, other) { }

        public ColorItems(IVclContainer container, String property_name) : base(container, property_name) { }

        public ColorItems(IVclContainer container) : base(container) { }

        public ColorItems() : base() { }

    }

    [Description("Control element size properties class.")]
    [ToolboxItem(false)]
    public class ElementSize : BasicControlProperty
    {
        /// <summary>
        /// Holds values while they are kept locally. Each slot tracks whether it was ever set,
        /// which lets later copies push only the values that were really assigned.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public	Vcl.VclTmpStorage<float>	Value;
            public	Vcl.VclTmpStorage<bool>	Proportional;
        }

        /// <summary>
        /// When this is null, reads and writes go to the native object; when it is set, they go to
        /// the store, even if a handle exists.
        /// </summary>
        private	__T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__ = null;
        public override Boolean Get_Has_Storage() { return __VCL_TMP_Storage__ != null; }

        /// <summary>
        /// Creates the store once; an existing store is left as it is. With a live handle it first
        /// copies the current native Value and Proportional into it, so the store matches the
        /// native object before the base call runs. With no handle the store starts with nothing
        /// assigned.
        /// </summary>
        public override void VCL_PopulateStorage(Boolean InvalidateHandle) { unchecked { if(__VCL_TMP_Storage__ == null) { __T_VCL_TMP_STORAGE__	storage = new __T_VCL_TMP_STORAGE__(); if(Get_Own_Handle() != 0) { storage.Value.Set(Value); storage.Proportional.Set(Proportional); }; __VCL_TMP_Storage__ = storage; }; base.VCL_PopulateStorage(InvalidateHandle); }; }

        /// <summary>
        /// Runs only with both a handle and a store. The field is cleared before the values are
        /// assigned, because the setters write to the store whenever it exists; clearing it first
        /// makes these assignments reach the native object. Unassigned slots are skipped, so they
        /// keep their native values.
        /// </summary>
        public override void VCL_PopulateFromStorage() { unchecked { if(Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null) { __T_VCL_TMP_STORAGE__	storage = __VCL_TMP_Storage__; __VCL_TMP_Storage__ = null; if(storage.Value.IsAssigned()) Value = storage.Value.Get(); if(storage.Proportional.IsAssigned()) Proportional = storage.Proportional.Get(); }; base.VCL_PopulateFromStorage(); }; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Specifies the value to be used to calculate the size.")]
        [Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        public float Value {
            // A store takes priority and is read even when its Value slot was never set, unlike
            // Proportional. With no store and no handle the result is 0.
            get { if(__VCL_TMP_Storage__ != null) return __VCL_TMP_Storage__.Value.Get(); else if(Get_Own_Handle() != 0) unchecked { return Vcl.Native.Access.VCL_GetFloatProperty(Get_VCL_Handle(), "Value"); }; return default(float); }
            // With no handle and no store, a store is created so that the value is not lost. Once
            // a store exists the value goes there and the method returns. Only a handle without a
            // store reaches the native call.
            set { if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); if(__VCL_TMP_Storage__ != null) { __VCL_TMP_Storage__.Value.Set(value); return; }; Vcl.Native.Access.VCL_SetFloatProperty(Get_VCL_Handle(), "Value", value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Specifies the if the size is Proportional or absolute.")]
        [Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool Proportional {
            // Uses the store only if its slot was assigned, then the native integer (any nonzero
            // value reads as true), and finally true, which matches the DefaultValue attribute.
            get { if(__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Proportional.IsAssigned()) return __VCL_TMP_Storage__.Proportional.Get(); else if(Get_Own_Handle() != 0) unchecked { return Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Proportional") != 0; }; return true; }
            // Follows the same routing as Value; the native side stores the flag as 1 or 0.
            set { if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); if(__VCL_TMP_Storage__ != null) { __VCL_TMP_Storage__.Proportional.Set(value); return; }; Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Proportional", value ? 1 : 0); }
        }

        /// <summary>
        /// Passes only the own handle and AValue to the native routine, so values held only in the
        /// store play no part in the result.
        /// </summary>
        public float Get(float AValue) { return unchecked(Ixvotix.SignalLab.Native.TULElementSize.Get(Get_Own_Handle(), AValue)); }

        /// <summary>
        /// Drops storage before the base does its own cleanup.
        /// </summary>
        public override void VCL_DestroyIntStorge() { unchecked { if(__VCL_TMP_Storage__ != null) { __VCL_TMP_Storage__ = null; }; base.VCL_DestroyIntStorge(); }; }

        public ElementSize(int handle) : base(handle) { }

        /// <summary>
        /// Creates a store when the container has one. If the other instance has a store, only its
        /// assigned slots are copied, and the method returns there. An other with neither a store
        /// nor a handle contributes nothing. Otherwise its values are read through its properties,
        /// and the setters route them by this instance's own state. On any exception the base is
        /// disposed and the exception is rethrown.
        /// </summary>
        public ElementSize(IVclContainer container, int handle, ElementSize other) : base(container, handle, other) { { try { if((container.Get_Has_Storage())) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); if((other == null)) return; if((other.__VCL_TMP_Storage__ != null)) { if((other.__VCL_TMP_Storage__.Value.IsAssigned())) Value = other.__VCL_TMP_Storage__.Value.Get(); if((other.__VCL_TMP_Storage__.Proportional.IsAssigned())) Proportional = other.__VCL_TMP_Storage__.Proportional.Get(); return; }; if(!(other.Get_Has_Storage()) && other.Get_Own_Handle() == 0) return; Value = other.Value; Proportional = other.Proportional; } catch(Exception ) { base.Dispose(true); throw; } }; }

        /// <summary>
        /// Keeps a store only when the container has one; otherwise values go through the handle.
        /// </summary>
        public ElementSize(IVclContainer container, int handle) : base(container, handle) { { try { if(!(container.Get_Has_Storage())) return; __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ElementSize(IVclContainer container, String property_name, ElementSize other) : base(container, property_name, other) { { try { if((container.Get_Has_Storage())) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); if((other == null)) return; if((other.__VCL_TMP_Storage__ != null)) { if((other.__VCL_TMP_Storage__.Value.IsAssigned())) Value = other.__VCL_TMP_Storage__.Value.Get(); if((other.__VCL_TMP_Storage__.Proportional.IsAssigned())) Proportional = other.__VCL_TMP_Storage__.Proportional.Get(); return; }; if(!(other.Get_Has_Storage()) && other.Get_Own_Handle() == 0) return; Value = other.Value; Proportional = other.Proportional; } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ElementSize(IVclContainer container, String property_name) : base(container, property_name) { { try { if(!(container.Get_Has_Storage())) return; __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ElementSize(IVclContainer container) : base(container) { { try { if(!(container.Get_Has_Storage())) return; __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); } catch(Exception ) { base.Dispose(true); throw; } }; }

        /// <summary>
        /// With no container, a store is always created, so values are held locally until a handle
        /// exists.
        /// </summary>
        public ElementSize() : base() { { try { __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); } catch(Exception ) { base.Dispose(true); throw; } }; }

        private void DisposeStorage() {
            // Guard for a second Dispose. The storage holds nothing that needs disposing.
            if(m_IsDisposed) return;
        }

        /// <summary>
        /// The base Dispose(true) sits in finally, so the base still cleans up if the storage step
        /// throws. The non-disposing path skips the storage step entirely.
        /// </summary>
        protected override void Dispose(Boolean Disposing) {
            if(Disposing) {
                try
                {
                    DisposeStorage();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /// <summary>
    /// Pairs two ElementSize children, Width and Height, created in every constructor with this
    /// object as their container.
    /// </summary>
    [Description("Control element 2D size properties class.")]
    [ToolboxItem(false)]
    public class Element2DSize : BasicControlProperty
    {
        /// <summary>
        /// Every constructor either assigns both children or disposes and throws, so after
        /// construction neither field is null.
        /// </summary>
        private ElementSize __m_VCL_Width;
        private ElementSize __m_VCL_Height;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
        [Description("Specifies the desired width of the element.")]
        [Browsable(true)]
        public ElementSize Width {
            get { return __m_VCL_Width; }
            // The assigned object is not kept. The old child is removed from this container and a
            // new child copies from the value. A null value gives a new child with nothing copied.
            set { Remove_VCL_Child(__m_VCL_Width); __m_VCL_Width = new ElementSize(this, "Width", value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
        [Description("Specifies the desired height of the element.")]
        [Browsable(true)]
        public ElementSize Height {
            get { return __m_VCL_Height; }
            set { Remove_VCL_Child(__m_VCL_Height); __m_VCL_Height = new ElementSize(this, "Height", value); }
        }

        /// <summary>
        /// Passes teardown to both children before the base, so each child drops its own store
        /// first.
        /// </summary>
        public override void VCL_DestroyIntStorge() { unchecked { __m_VCL_Width.VCL_DestroyIntStorge(); __m_VCL_Height.VCL_DestroyIntStorge(); base.VCL_DestroyIntStorge(); }; }

        /// <summary>
        /// Each child decides whether to keep a store by asking this object's Get_Has_Storage
        /// during its own construction.
        /// </summary>
        public Element2DSize(int handle) : base(handle) { { try { __m_VCL_Width = new ElementSize(this, "Width"); __m_VCL_Height = new ElementSize(this, "Height"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        /// <summary>
        /// When other is null the children are created without copying.
        /// </summary>
        public Element2DSize(IVclContainer container, int handle, Element2DSize other) : base(container, handle, other) { { try { if((other == null)) { __m_VCL_Width = new ElementSize(this, "Width"); __m_VCL_Height = new ElementSize(this, "Height"); return; } __m_VCL_Width = new ElementSize(this, "Width", other.Width); __m_VCL_Height = new ElementSize(this, "Height", other.Height); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public Element2DSize(IVclContainer container, int handle) : base(container, handle) { { try { __m_VCL_Width = new ElementSize(this, "Width"); __m_VCL_Height = new ElementSize(this, "Height"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public Element2DSize(IVclContainer container, String property_name, Element2DSize other) : base(container, property_name, other) { { try { if((other == null)) { __m_VCL_Width = new ElementSize(this, "Width"); __m_VCL_Height = new ElementSize(this, "Height"); return; } __m_VCL_Width = new ElementSize(this, "Width", other.Width); __m_VCL_Height = new ElementSize(this, "Height", other.Height); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public Element2DSize(IVclContainer container, String property_name) : base(container, property_name) { { try { __m_VCL_Width = new ElementSize(this, "Width"); __m_VCL_Height = new ElementSize(this, "Height"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public Element2DSize(IVclContainer container) : base(container) { { try { __m_VCL_Width = new ElementSize(this, "Width"); __m_VCL_Height = new ElementSize(this, "Height"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public Element2DSize() : base() { { try { __m_VCL_Width = new ElementSize(this, "Width"); __m_VCL_Height = new ElementSize(this, "Height"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        /// <summary>
        /// Skips the children if this object was already disposed; the null checks cover fields
        /// that were never assigned.
        /// </summary>
        private void DisposeChildren() {
            if(m_IsDisposed) return;
            { if(__m_VCL_Width != null) __m_VCL_Width.Dispose(); if(__m_VCL_Height != null) __m_VCL_Height.Dispose(); };
        }

        /// <summary>
        /// Children are disposed before the base, and the base runs in finally even if a child
        /// throws.
        /// </summary>
        protected override void Dispose(Boolean Disposing) {
            if(Disposing) {
                try
                {
                    DisposeChildren();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /// <summary>
    /// Extends GPSimpleFont with a Size child of type ElementSize, named "Size" and contained by
    /// this font.
    /// </summary>
    [ToolboxItem(false)]
    [Description("Control font properties class.")]
    public class ControlFont : GPSimpleFont
    {
        /// <summary>
        /// Assigned by every constructor, so it is non-null after construction.
        /// </summary>
        private ElementSize __m_VCL_Size;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
        [Description("Specifies the desired font size.")]
        [Browsable(true)]
        public ElementSize Size {
            get { return __m_VCL_Size; }
            // Replaces rather than keeps the given object: the old child is removed and a new Size
            // copies from value, or starts empty for null.
            set { Remove_VCL_Child(__m_VCL_Size); __m_VCL_Size = new ElementSize(this, "Size", value); }
        }

        /// <summary>
        /// Passes teardown into Size before the base.
        /// </summary>
        public override void VCL_DestroyIntStorge() { unchecked { __m_VCL_Size.VCL_DestroyIntStorge(); base.VCL_DestroyIntStorge(); }; }

        /// <summary>
        /// The Size child's storage choice follows this font's Get_Has_Storage.
        /// </summary>
        public ControlFont(int handle) : base(handle) { { try { __m_VCL_Size = new ElementSize(this, "Size"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        /// <summary>
        /// A null other gets a new Size child without copying.
        /// </summary>
        public ControlFont(IVclContainer container, int handle, ControlFont other) : base(container, handle, other) { { try { if((other == null)) { __m_VCL_Size = new ElementSize(this, "Size"); return; } __m_VCL_Size = new ElementSize(this, "Size", other.Size); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ControlFont(IVclContainer container, int handle) : base(container, handle) { { try { __m_VCL_Size = new ElementSize(this, "Size"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        /// <summary>
        /// Copies Size from other.Size through the ElementSize copy constructor; the base
        /// constructor receives other as well.
        /// </summary>
        public ControlFont(IVclContainer container, String property_name, ControlFont other) : base(container, property_name, other) { { try { if((other == null)) { __m_VCL_Size = new ElementSize(this, "Size"); return; } __m_VCL_Size = new ElementSize(this, "Size", other.Size); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ControlFont(IVclContainer container, String property_name) : base(container, property_name) { { try { __m_VCL_Size = new ElementSize(this, "Size"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ControlFont(IVclContainer container) : base(container) { { try { __m_VCL_Size = new ElementSize(this, "Size"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ControlFont() : base() { { try { __m_VCL_Size = new ElementSize(this, "Size"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        /// <summary>
        /// Disposes the Size child unless this object is already disposed.
        /// </summary>
        private void DisposeChildren() {
            if(m_IsDisposed) return;
            { if(__m_VCL_Size != null) __m_VCL_Size.Dispose(); };
        }

        /// <summary>
        /// The same order as the other classes: children first, then the base in finally.
        /// </summary>
        protected override void Dispose(Boolean Disposing) {
            if(Disposing) {
                try
                {
                    DisposeChildren();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

    /// <summary>
    /// Holds one ControlFont child named "Font", so each text property owns the chain Font and then
    /// Size.
    /// </summary>
    [ToolboxItem(false)]
    [Description("Control text properties class.")]
    public class ControlText : BasicControlProperty
    {
        /// <summary>
        /// Set by every constructor and replaced only through the Font setter.
        /// </summary>
        private ControlFont __m_VCL_Font;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
        [Description("Specifies the desired Font to be used for the text.")]
        [Browsable(true)]
        public ControlFont Font {
            get { return __m_VCL_Font; }
            // Builds a new ControlFont that copies value, including its Size child. The caller's
            // object is not attached, and null gives a new empty font.
            set { Remove_VCL_Child(__m_VCL_Font); __m_VCL_Font = new ControlFont(this, "Font", value); }
        }

        /// <summary>
        /// Teardown runs from Font down to its Size child, then through this object's base.
        /// </summary>
        public override void VCL_DestroyIntStorge() { unchecked { __m_VCL_Font.VCL_DestroyIntStorge(); base.VCL_DestroyIntStorge(); }; }

        /// <summary>
        /// The new font, and through it the Size child, learns its storage choice from this object.
        /// </summary>
        public ControlText(int handle) : base(handle) { { try { __m_VCL_Font = new ControlFont(this, "Font"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        /// <summary>
        /// A null other gets a new Font child without copying.
        /// </summary>
        public ControlText(IVclContainer container, int handle, ControlText other) : base(container, handle, other) { { try { if((other == null)) { __m_VCL_Font = new ControlFont(this, "Font"); return; } __m_VCL_Font = new ControlFont(this, "Font", other.Font); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ControlText(IVclContainer container, int handle) : base(container, handle) { { try { __m_VCL_Font = new ControlFont(this, "Font"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        /// <summary>
        /// The font copy runs ControlFont's copy constructor, which in turn copies other.Font.Size.
        /// </summary>
        public ControlText(IVclContainer container, String property_name, ControlText other) : base(container, property_name, other) { { try { if((other == null)) { __m_VCL_Font = new ControlFont(this, "Font"); return; } __m_VCL_Font = new ControlFont(this, "Font", other.Font); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ControlText(IVclContainer container, String property_name) : base(container, property_name) { { try { __m_VCL_Font = new ControlFont(this, "Font"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ControlText(IVclContainer container) : base(container) { { try { __m_VCL_Font = new ControlFont(this, "Font"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        public ControlText() : base() { { try { __m_VCL_Font = new ControlFont(this, "Font"); } catch(Exception ) { base.Dispose(true); throw; } }; }

        /// <summary>
        /// Disposes the Font child, which in turn disposes its Size child, unless this object is
        /// already disposed.
        /// </summary>
        private void DisposeChildren() {
            if(m_IsDisposed) return;
            { if(__m_VCL_Font != null) __m_VCL_Font.Dispose(); };
        }

        /// <summary>
        /// Disposing cleans up the children first and always reaches the base through finally.
        /// </summary>
        protected override void Dispose(Boolean Disposing) {
            if(Disposing) {
                try
                {
                    DisposeChildren();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

}
