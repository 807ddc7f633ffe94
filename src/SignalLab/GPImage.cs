/*
 * Wraps native GDI+ image and blend-collection objects as VCL property classes. Each property
 * getter and method forwards to a static call on Native.TLPGPImage or Native.TLPGPBlends, passing
 * the handle from Get_Own_Handle, so the image or blend state is read from the native side on
 * every access rather than cached here. GPImage also holds a VclBinaryData object through
 * InternalData, and its copy constructors hand that object over from the source image. Both
 * classes dispose the same way: explicit disposal runs BeforeDestruction inside try/finally, then
 * the base disposal.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;

using Vcl;

namespace Ixvotix.SignalLab
{
    #region Class GPImage

    /// <summary>
    /// GDI+ image properties class.
    /// </summary>
    [ToolboxItem(false), Description("GDI+ image properties class.")]
    public class GPImage : VclProperty
    {
        #region Properties

        /// <summary>
        /// Returns the Height of the image.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Returns the Height of the image.")]
        public int Height {
            get {
            	// The value is fetched from the native object on every read, so it reflects the
            	// image after any later LoadFromFile or Clear.
            	return Native.TLPGPImage.GetHeight(Get_Own_Handle());
            }
        }

        /// <summary>
        /// Returns the Width of the image.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Returns the Width of the image.")]
        public int Width {
            get {
            	return Native.TLPGPImage.GetWidth(Get_Own_Handle());
            }
        }

        /// <summary>
        /// Returns the Internal binary storage for images.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override VclBinaryData InternalData {
            get {
            	return fBinaryData;
            }

            set {
                // A null value is stored without any owner call, so assigning null simply drops
                // the current data reference.
                fBinaryData = value;
                // SetOwner ties the assigned data object to this image, so the same instance is
                // not left pointing at a previous owner.
                if (fBinaryData != null)
                    fBinaryData.SetOwner(this);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Loads an image from file <paramref name="FileName"/>.
        /// </summary>
        public void LoadFromFile(String FileName)
        {
        	Native.TLPGPImage.LoadFromFile(Get_Own_Handle(), FileName);
        }

        /// <summary>
        /// Saves the image to the file <paramref name="FileName"/>.
        /// </summary>
        public void SaveToFile(String FileName)
        {
        	Native.TLPGPImage.SaveToFile(Get_Own_Handle(), FileName);
        }

        /// <summary>
        /// Saves the image to the file <paramref name="FileName"/> using <paramref name="Format"/> format.
        /// </summary>
        public void SaveToFile(String FileName, String Format)
        {
        	// The Format string is passed through unchanged; GetFormats fills a list of the format
        	// names the native side reports.
        	Native.TLPGPImage.SaveToFile(Get_Own_Handle(), FileName, Format);
        }

        /// <summary>
        /// Returns the supported formats.
        /// </summary>
        public void GetFormats(Strings AFormats)
        {
        	// The results go into the caller's AFormats list instead of being returned, so the
        	// caller creates and owns the Strings instance.
        	Native.TLPGPImage.GetFormats(Get_Own_Handle(), AFormats);
        }

        /// <summary>
        /// Returns TRUE if the image does not contain data.
        /// </summary>
        public bool IsEmpty()
        {
        	return Native.TLPGPImage.IsEmpty(Get_Own_Handle());
        }

        /// <summary>
        /// Clears the image of any existing data.
        /// </summary>
        public void Clear()
        {
        	Native.TLPGPImage.Clear(Get_Own_Handle());
        }

        /// <summary>
        /// Clears cached data
        /// </summary>
        public override void VCL_DestroyIntStorge()
        {
            // Only delegates; GPImage adds no cached storage of its own to release here.
            base.VCL_DestroyIntStorge();
        }

        #endregion Methods

        #region Construction

        public GPImage(int handle):
        	base(handle)
        {
        	
        }

        public GPImage(IVclContainer container, int handle, GPImage other):
        	base(container, handle, other)
        {
            // bSuccess stays false only if something throws before the end of the try, and in that
            // case finally disposes the partly built object so its handle is released.
            bool bSuccess = false;
        	try
        	{
                // A null source is valid and means there is nothing to copy, so the flag is set
                // before returning to keep finally from disposing.
                if(other == null)
                {
                    bSuccess = true;
                    return;
                }

                // The getter returns the source's own VclBinaryData instance, so both images now
                // reference the same object, and the setter makes this image its owner.
                InternalData = other.InternalData;
                bSuccess = true;
            }
            finally
            {
                if(!bSuccess)
                    Dispose();
            }

        }

        public GPImage(IVclContainer container, int handle):
        	base(container, handle)
        {
        }

        public GPImage(IVclContainer container, String property_name, GPImage other):
        	base(container, property_name, other)
        {
            // Same failure guard as the handle-based copy constructor: any exception before
            // bSuccess is set disposes the new instance.
            bool bSuccess = false;
        	try
        	{
                if(other == null)
                {
                    bSuccess = true;
                    return;
                }

                // As with the other copy constructor, the data object is shared by reference and
                // re-owned by this image, not duplicated.
                InternalData = other.InternalData;
                bSuccess = true;
            }
            finally
            {
                if(!bSuccess)
                    Dispose();
            }

        }

        public GPImage(IVclContainer container, String property_name):
        	base(container, property_name)
        {
        }

        public GPImage(IVclContainer container):
        	base(container)
        {
        }

        public GPImage():
        	base()
        {
        }

        #endregion Construction

        #region Destruction
        private void BeforeDestruction()
        {
        }

        protected override void Dispose(bool Disposing)
        {
            // When Disposing is false the call comes from finalization, so BeforeDestruction is
            // skipped and only the base cleanup runs.
            if(!Disposing)
            {
                base.Dispose(false);
                return;
            }

            // The finally block guarantees base.Dispose(true) runs even if BeforeDestruction
            // throws.
            try
            {
                BeforeDestruction();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        #endregion Destruction
    }
    #endregion Class GPImage

    #region Class GPBlends

    /// <summary>
    /// Collection of GDI+ blends.
    /// </summary>
    [ToolboxItem(false), Description("Collection of GDI+ blends.")]
    public class GPBlends : VclProperty
    {
        #region Properties

        /// <summary>
        /// Allows access to individual blend.
        /// </summary>
        /// <param name="Index"></param>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), IndexerName("Items"), Description("Allows access to individual blend.")]
        public Ixvotix.SignalLab.Blend this[int Index] {
            get {
            	// Each read asks the native collection for the Blend at Index; changing a returned
            	// value has no effect until it is written back through the setter.
            	return Native.TLPGPBlends.GetItem(Get_Own_Handle(), Index);
            }

            set {
            	// The write goes straight to the native collection through SetItem; nothing is
            	// stored on the managed side.
            	Native.TLPGPBlends.SetItem(Get_Own_Handle(), Index, value);
            }
        }

        /// <summary>
        /// Returns the count of blends.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Returns the count of blends.")]
        public int Count {
            get {
            	// Count is read from the native collection each time, so it changes whenever the
            	// native blend list changes.
            	return Native.TLPGPBlends.GetCount(Get_Own_Handle());
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clears cached data
        /// </summary>
        public override void VCL_DestroyIntStorge()
        {
            base.VCL_DestroyIntStorge();
        }

        #endregion Methods

        #region Construction

        public GPBlends(int handle):
        	base(handle)
        {
        	
        }

        /// <summary>
        /// Unlike GPImage, the source collection is passed only to the base constructor and no data
        /// is copied here.
        /// </summary>
        public GPBlends(IVclContainer container, int handle, GPBlends other):
        	base(container, handle, other)
        {
        }

        public GPBlends(IVclContainer container, int handle):
        	base(container, handle)
        {
        }

        public GPBlends(IVclContainer container, String property_name, GPBlends other):
        	base(container, property_name, other)
        {
        }

        public GPBlends(IVclContainer container, String property_name):
        	base(container, property_name)
        {
        }

        public GPBlends(IVclContainer container):
        	base(container)
        {
        }

        public GPBlends():
        	base()
        {
        }

        #endregion Construction

        #region Destruction
        private void BeforeDestruction()
        {
        }

        protected override void Dispose(bool Disposing)
        {
            // Mirrors GPImage: the finalizer path skips BeforeDestruction and calls only
            // base.Dispose(false).
            if(!Disposing)
            {
                base.Dispose(false);
                return;
            }

            try
            {
                BeforeDestruction();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        #endregion Destruction
    }
    #endregion Class GPBlends

}
