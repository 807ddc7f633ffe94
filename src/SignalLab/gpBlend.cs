/*
 * Wraps a blend setting that lives on a native handle and exposes three designer properties:
 * Enabled and two child objects, Blends and Shape. Each value is kept in one of two places. When a
 * private cache exists, values go there. Otherwise, with a handle, they are read and written by
 * name through Access. VCL_PopulateStorage snapshots live values into the cache.
 * VCL_PopulateFromStorage pushes assigned cached values back once a handle exists.
 * VCL_DestroyIntStorge drops the cache here and in both children. Constructors take the cache
 * decision from the container and can copy another instance's Blends, Shape and Enabled.
 */
namespace Ixvotix.SignalLab
{
    using System;
    using System.ComponentModel;
    using Vcl;
    using Vcl.Native;

    [ToolboxItem(false), Description("GDI+ blend properties class.")]
    public class GPBlend : VclProperty
    {
        /// <summary>
        /// Non-null means values are buffered here instead of in the native object; every accessor
        /// checks this before the handle.
        /// </summary>
        private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        /// <summary>
        /// Child wrapper created by every constructor, replaced by the Blends setter and disposed
        /// with this object.
        /// </summary>
        private GPBlends __m_VCL_Blends;
        /// <summary>
        /// Child wrapper created by every constructor, replaced by the Shape setter and disposed
        /// with this object.
        /// </summary>
        private GPBlendShape __m_VCL_Shape;

        /// <summary>
        /// Child constructors call this on their container, passed as this object, to decide
        /// whether they start with a cache of their own.
        /// </summary>
        public override bool Get_Has_Storage()
        {
            return __VCL_TMP_Storage__ != null;
        }

        /// <summary>
        /// Only creates a cache if none exists, so pending values in an existing one are not
        /// overwritten. With a handle, Enabled is read before the cache is attached, because
        /// afterwards the getter would answer from the still-empty cache. Without a handle the new
        /// cache starts with nothing assigned.
        /// </summary>
        public override void VCL_PopulateStorage(bool InvalidateHandle)
        {
            if (__VCL_TMP_Storage__ == null)
            {
                __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
                if (Get_Own_Handle() != 0)
                {
                    storage.Enabled.Set(this.Enabled);
                }
                __VCL_TMP_Storage__ = storage;
            }
            base.VCL_PopulateStorage(InvalidateHandle);
        }

        /// <summary>
        /// Does its own work only when both a handle and a cache exist. The cache is detached
        /// before writing back because the Enabled setter writes into the cache whenever one is
        /// present; with the field cleared, the write reaches the native object. An unassigned
        /// Enabled is skipped, so the native value stays.
        /// </summary>
        public override void VCL_PopulateFromStorage()
        {
            if (Get_Own_Handle() != 0 && __VCL_TMP_Storage__ != null)
            {
                __T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
                __VCL_TMP_Storage__ = null;
                if (storage.Enabled.IsAssigned())
                {
                    this.Enabled = storage.Enabled.Get();
                }
            }
            base.VCL_PopulateFromStorage();
        }

        /// <summary>
        /// Setting replaces the child rather than changing it: the old one is removed from this
        /// parent and a new GPBlends, named "Blends" with this object as container, is built from
        /// the given value.
        /// </summary>
        [Browsable(true), Description("Specifies the blends."), Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public GPBlends Blends
        {
            get
            {
                return this.__m_VCL_Blends;
            }
            set
            {
                Remove_VCL_Child(this.__m_VCL_Blends);
                this.__m_VCL_Blends = new GPBlends(this, "Blends", value);
            }
        }

        /// <summary>
        /// Like Blends, setting removes the old child and builds a new GPBlendShape named "Shape"
        /// from the given value.
        /// </summary>
        [Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor)), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Specifies the shape of the blend.")]
        public GPBlendShape Shape
        {
            get
            {
                return this.__m_VCL_Shape;
            }
            set
            {
                Remove_VCL_Child(this.__m_VCL_Shape);
                this.__m_VCL_Shape = new GPBlendShape(this, "Shape", value);
            }
        }

        /// <summary>
        /// Backed by the native integer property "Enabled", where any nonzero value reads as true.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), DefaultValue(false), Description("Enables or disables the blend."), Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public bool Enabled
        {
            get
            {
                bool result;
                // The cache wins over the handle, so a value set before a handle existed is still
                // returned until VCL_PopulateFromStorage clears the cache. With neither cache nor
                // handle, false is returned, matching the declared default.
                if (__VCL_TMP_Storage__ != null)
                {
                    result = __VCL_TMP_Storage__.Enabled.Get();
                }
                else if (Get_Own_Handle() != 0)
                {
                    result = Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled") != 0;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                // Without a handle there is nowhere else to put the value, so a cache is made on
                // demand. For example, setting true with no handle stores true in the cache, and a
                // later VCL_PopulateFromStorage sends 1 to the native object.
                if ((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.Enabled.Set(value);
                }
                else
                {
                    // true is sent as 1 and false as 0.
                    Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", value ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// Discards the cache without writing its values back, then passes the call to both
        /// children before the base class.
        /// </summary>
        public override void VCL_DestroyIntStorge()
        {
            if (__VCL_TMP_Storage__ != null)
            {
                __VCL_TMP_Storage__ = null;
            }
            this.__m_VCL_Blends.VCL_DestroyIntStorge();
            this.__m_VCL_Shape.VCL_DestroyIntStorge();
            base.VCL_DestroyIntStorge();
        }

        /// <summary>
        /// Creates no cache here, so properties go straight to the handle whenever Get_Own_Handle
        /// is nonzero.
        /// </summary>
        public GPBlend(int handle) : base(handle)
        {
            // If creating a child throws, constructed stays false and the finally block disposes
            // the base before the exception propagates.
            bool constructed = false;
            try
            {
                this.__m_VCL_Blends = new GPBlends(this, "Blends");
                this.__m_VCL_Shape = new GPBlendShape(this, "Shape");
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

        public GPBlend(IVclContainer container, int handle) : base(container, handle)
        {
            bool constructed = false;
            try
            {
                // A child of a cached container starts cached too, so values set on it are
                // buffered alongside the container's.
                if (container.Get_Has_Storage())
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                this.__m_VCL_Blends = new GPBlends(this, "Blends");
                this.__m_VCL_Shape = new GPBlendShape(this, "Shape");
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

        public GPBlend(IVclContainer container, string property_name) : base(container, property_name)
        {
            bool constructed = false;
            try
            {
                if (container.Get_Has_Storage())
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                this.__m_VCL_Blends = new GPBlends(this, "Blends");
                this.__m_VCL_Shape = new GPBlendShape(this, "Shape");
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
        /// Copy constructor. Children are built from other's children. For Enabled, a cached other
        /// gives only an assigned value, and an other with neither cache nor handle gives nothing.
        /// Any other source has its live value read through other.Enabled.
        /// </summary>
        public GPBlend(IVclContainer container, int handle, GPBlend other) : base(container, handle, other)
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
                    this.__m_VCL_Blends = new GPBlends(this, "Blends");
                    this.__m_VCL_Shape = new GPBlendShape(this, "Shape");
                    constructed = true;
                }
                else
                {
                    this.__m_VCL_Blends = new GPBlends(this, "Blends", other.Blends);
                    this.__m_VCL_Shape = new GPBlendShape(this, "Shape", other.Shape);
                    // Reading the cache directly keeps an unassigned Enabled unassigned instead of
                    // copying it as false.
                    if (other.__VCL_TMP_Storage__ != null)
                    {
                        if (other.__VCL_TMP_Storage__.Enabled.IsAssigned())
                        {
                            this.Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
                        }
                        constructed = true;
                    }
                    else if (!other.Get_Has_Storage() && (other.Get_Own_Handle() == 0))
                    {
                        constructed = true;
                    }
                    else
                    {
                        this.Enabled = other.Enabled;
                        constructed = true;
                    }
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
        /// Applies the same copying rules as the handle-based copy constructor, for a child found
        /// by property name.
        /// </summary>
        public GPBlend(IVclContainer container, string property_name, GPBlend other) : base(container, property_name, other)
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
                    this.__m_VCL_Blends = new GPBlends(this, "Blends");
                    this.__m_VCL_Shape = new GPBlendShape(this, "Shape");
                    constructed = true;
                }
                else
                {
                    this.__m_VCL_Blends = new GPBlends(this, "Blends", other.Blends);
                    this.__m_VCL_Shape = new GPBlendShape(this, "Shape", other.Shape);
                    if (other.__VCL_TMP_Storage__ != null)
                    {
                        if (other.__VCL_TMP_Storage__.Enabled.IsAssigned())
                        {
                            this.Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
                        }
                        constructed = true;
                    }
                    else if (!other.Get_Has_Storage() && (other.Get_Own_Handle() == 0))
                    {
                        constructed = true;
                    }
                    else
                    {
                        this.Enabled = other.Enabled;
                        constructed = true;
                    }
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

        public GPBlend(IVclContainer container) : base(container)
        {
            bool constructed = false;
            try
            {
                if (container.Get_Has_Storage())
                {
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                this.__m_VCL_Blends = new GPBlends(this, "Blends");
                this.__m_VCL_Shape = new GPBlendShape(this, "Shape");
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
        /// The parameterless form always starts cached, since there is no handle; values stay there
        /// until VCL_PopulateFromStorage runs with a handle.
        /// </summary>
        public GPBlend()
        {
            bool constructed = false;
            try
            {
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                this.__m_VCL_Blends = new GPBlends(this, "Blends");
                this.__m_VCL_Shape = new GPBlendShape(this, "Shape");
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

        private void DisposeMembers()
        {
            // Releases both children, and only once, guarded by the disposed flag.
            if (!m_IsDisposed)
            {
                if (this.__m_VCL_Blends != null)
                {
                    this.__m_VCL_Blends.Dispose();
                }
                if (this.__m_VCL_Shape != null)
                {
                    this.__m_VCL_Shape.Dispose();
                }
            }
        }

        /// <summary>
        /// On disposing, the children are released first and base.Dispose(true) still runs if that
        /// throws. With false, the children are left alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeMembers();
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
        /// Holds pending values; each field records whether it was assigned, which is what
        /// IsAssigned reports and what decides what gets written back or copied.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public VclTmpStorage<bool> Enabled;

            public __T_VCL_TMP_STORAGE__()
            {
            }
        }
    }
}
