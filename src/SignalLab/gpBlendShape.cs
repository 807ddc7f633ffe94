/*
 * Wraps the shape of a blend, held on a native handle, as three designer properties: ShapeType,
 * Focus and Scale. Each property reads and writes a named native property through Access when a
 * handle exists, or a private cache when one is present. The cache takes priority whenever it is
 * non-null. VCL_PopulateStorage copies live values into a new cache, and VCL_PopulateFromStorage
 * writes assigned cached values back and drops the cache. VCL_DestroyIntStorge drops it without
 * writing. Constructors take the cache decision from the container and can copy another instance's
 * values; GPBlend builds instances of this class as its Shape child.
 */
namespace Ixvotix.SignalLab
{
    using System;
    using System.ComponentModel;
    using Vcl;
    using Vcl.Native;

    [ToolboxItem(false)]
    [Description("GDI+ blend brush shape class.")]
    public class GPBlendShape : VclProperty
    {
        /// <summary>
        /// Non-null means property values are buffered here rather than in the native object.
        /// </summary>
        private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

        /// <summary>
        /// The copy constructors call this on other to tell a source with neither cache nor handle
        /// apart from one holding live values.
        /// </summary>
        public override bool Get_Has_Storage()
        {
            return __VCL_TMP_Storage__ != null;
        }

        /// <summary>
        /// An existing cache is kept as it is. With a handle, all three values are read from the
        /// native object before the new cache is assigned, because after that the getters would
        /// answer from a cache with nothing assigned.
        /// </summary>
        public override void VCL_PopulateStorage(bool InvalidateHandle)
        {
            if (__VCL_TMP_Storage__ == null)
            {
                __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
                if (Get_Own_Handle() != 0)
                {
                    storage.ShapeType.Set(this.ShapeType);
                    storage.Focus.Set(this.Focus);
                    storage.Scale.Set(this.Scale);
                }
                __VCL_TMP_Storage__ = storage;
            }
            base.VCL_PopulateStorage(InvalidateHandle);
        }

        /// <summary>
        /// Runs only with both a handle and a cache. Clearing the field first routes the three
        /// setters to the native object instead of back into the cache. Unassigned fields are
        /// skipped: for example, a cache with only Scale set to 2 sends just Scale = 2 and leaves
        /// ShapeType and Focus as the native object has them.
        /// </summary>
        public override void VCL_PopulateFromStorage()
        {
            if (Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null)
            {
                __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
                __VCL_TMP_Storage__ = null;
                if (storage.ShapeType.IsAssigned())
                {
                    this.ShapeType = storage.ShapeType.Get();
                }
                if (storage.Focus.IsAssigned())
                {
                    this.Focus = storage.Focus.Get();
                }
                if (storage.Scale.IsAssigned())
                {
                    this.Scale = storage.Scale.Get();
                }
            }
            base.VCL_PopulateFromStorage();
        }

        /// <summary>
        /// Stored natively as an integer and cast to and from GPBlendShapeType.
        /// </summary>
        [DefaultValue(GPBlendShapeType.btLinear), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Specifies the shape type of the blend."), Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public GPBlendShapeType ShapeType
        {
            get
            {
                GPBlendShapeType result;
                // With neither cache nor handle, btLinear is returned, matching the declared
                // default.
                if (__VCL_TMP_Storage__ != null)
                {
                    result = __VCL_TMP_Storage__.ShapeType.Get();
                }
                else if (Get_Own_Handle() != 0)
                {
                    result = (GPBlendShapeType) Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "ShapeType");
                }
                else
                {
                    result = GPBlendShapeType.btLinear;
                }
                return result;
            }
            set
            {
                // Creates a cache on demand when no handle exists, so the value is held until
                // VCL_PopulateFromStorage. With a handle and no cache, the enum is sent as its
                // integer value.
                if ((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.ShapeType.Set(value);
                }
                else
                {
                    Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "ShapeType", (int) value);
                }
            }
        }

        /// <summary>
        /// Float native property "Focus"; with neither cache nor handle the getter returns 0.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("Specifies the focus of the blend."), Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public float Focus
        {
            get
            {
                float result;
                if (__VCL_TMP_Storage__ != null)
                {
                    result = __VCL_TMP_Storage__.Focus.Get();
                }
                else if (Get_Own_Handle() != 0)
                {
                    result = Access.VCL_GetFloatProperty(Get_VCL_Handle(), "Focus");
                }
                else
                {
                    result = 0f;
                }
                return result;
            }
            set
            {
                // Follows the same on-demand cache rule as ShapeType. A Focus set before a handle
                // exists reaches the native object only when the cache is written back.
                if ((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.Focus.Set(value);
                }
                else
                {
                    Access.VCL_SetFloatProperty(Get_VCL_Handle(), "Focus", value);
                }
            }
        }

        /// <summary>
        /// Float native property "Scale"; it behaves like Focus, returning 0 when there is neither
        /// cache nor handle.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Specifies the scale of the blend."), Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public float Scale
        {
            get
            {
                float result;
                if (__VCL_TMP_Storage__ != null)
                {
                    result = __VCL_TMP_Storage__.Scale.Get();
                }
                else if (Get_Own_Handle() != 0)
                {
                    result = Access.VCL_GetFloatProperty(Get_VCL_Handle(), "Scale");
                }
                else
                {
                    result = 0f;
                }
                return result;
            }
            set
            {
                if ((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.Scale.Set(value);
                }
                else
                {
                    Access.VCL_SetFloatProperty(Get_VCL_Handle(), "Scale", value);
                }
            }
        }

        /// <summary>
        /// Drops any cached values without writing them to the native object; there are no children
        /// to pass this on to.
        /// </summary>
        public override void VCL_DestroyIntStorge()
        {
            if (__VCL_TMP_Storage__ != null)
            {
                __VCL_TMP_Storage__ = null;
            }
            base.VCL_DestroyIntStorge();
        }

        /// <summary>
        /// Creates no cache and has no rollback block, so properties use the handle directly
        /// whenever one exists.
        /// </summary>
        public GPBlendShape(int handle) : base(handle)
        {
        }

        /// <summary>
        /// A cached container gives a cached child, so while GPBlend is buffering, its Shape
        /// buffers too. If anything here throws, the finally block disposes the base.
        /// </summary>
        public GPBlendShape(IVclContainer container, int handle) : base(container, handle)
        {
            bool constructed = false;
            try
            {
                if (container.Get_Has_Storage())
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Same as the handle-based form, for a child located by property name on its container.
        /// </summary>
        public GPBlendShape(IVclContainer container, string property_name) : base(container, property_name)
        {
            bool constructed = false;
            try
            {
                if (container.Get_Has_Storage())
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Copy constructor with three cases. A cached other contributes only its assigned fields.
        /// An other with neither cache nor handle contributes nothing. Any remaining source is read
        /// through its public getters, which then come from its handle.
        /// </summary>
        public GPBlendShape(IVclContainer container, int handle, GPBlendShape other) : base(container, handle, other)
        {
            bool constructed = false;
            try
            {
                if (container.Get_Has_Storage())
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                if (other == null)
                {
                    constructed = true;
                }
                else if (other.__VCL_TMP_Storage__ != null)
                {
                    if (other.__VCL_TMP_Storage__.ShapeType.IsAssigned())
                    {
                        this.ShapeType = other.__VCL_TMP_Storage__.ShapeType.Get();
                    }
                    if (other.__VCL_TMP_Storage__.Focus.IsAssigned())
                    {
                        this.Focus = other.__VCL_TMP_Storage__.Focus.Get();
                    }
                    if (other.__VCL_TMP_Storage__.Scale.IsAssigned())
                    {
                        this.Scale = other.__VCL_TMP_Storage__.Scale.Get();
                    }
                    constructed = true;
                }
                else if (!other.Get_Has_Storage() && (other.Get_Own_Handle() == 0))
                {
                    constructed = true;
                }
                else
                {
                    this.ShapeType = other.ShapeType;
                    this.Focus = other.Focus;
                    this.Scale = other.Scale;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Uses the same three copy cases as the handle-based copy constructor, for a child located
        /// by property name.
        /// </summary>
        public GPBlendShape(IVclContainer container, string property_name, GPBlendShape other) : base(container, property_name, other)
        {
            bool constructed = false;
            try
            {
                if (container.Get_Has_Storage())
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                if (other == null)
                {
                    constructed = true;
                }
                else if (other.__VCL_TMP_Storage__ != null)
                {
                    if (other.__VCL_TMP_Storage__.ShapeType.IsAssigned())
                    {
                        this.ShapeType = other.__VCL_TMP_Storage__.ShapeType.Get();
                    }
                    if (other.__VCL_TMP_Storage__.Focus.IsAssigned())
                    {
                        this.Focus = other.__VCL_TMP_Storage__.Focus.Get();
                    }
                    if (other.__VCL_TMP_Storage__.Scale.IsAssigned())
                    {
                        this.Scale = other.__VCL_TMP_Storage__.Scale.Get();
                    }
                    constructed = true;
                }
                else if (!other.Get_Has_Storage() && (other.Get_Own_Handle() == 0))
                {
                    constructed = true;
                }
                else
                {
                    this.ShapeType = other.ShapeType;
                    this.Focus = other.Focus;
                    this.Scale = other.Scale;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Container-only form; the cache decision still comes from container.Get_Has_Storage.
        /// </summary>
        public GPBlendShape(IVclContainer container) : base(container)
        {
            bool constructed = false;
            try
            {
                if (container.Get_Has_Storage())
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The parameterless form always starts cached, since no handle exists yet.
        /// </summary>
        public GPBlendShape()
        {
            bool constructed = false;
            try
            {
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        private void DisposeStorage()
        {
            // The cache holds nothing that needs disposing.
        }

        /// <summary>
        /// base.Dispose(true) is always reached through the finally block. DisposeStorage does no
        /// work, so the two branches differ only in the flag passed to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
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
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// One slot per property. IsAssigned separates a value set explicitly from one never
        /// touched, which decides what VCL_PopulateFromStorage and the copy constructors transfer.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public VclTmpStorage<GPBlendShapeType> ShapeType;
            public VclTmpStorage<float> Focus;
            public VclTmpStorage<float> Scale;

            public __T_VCL_TMP_STORAGE__()
            {
            }
        }
    }
}
