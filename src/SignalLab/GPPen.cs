/*
 * Exposes a native pen, reached through an integer handle, as four scalar properties (width,
 * alignment, miter limit, line join) and three child property objects (brush, dash style,
 * compound). While a private storage object exists, or when there is no own handle, scalar values
 * go to that storage instead of the native side. VCL_PopulateStorage snapshots the native values
 * into storage, and VCL_PopulateFromStorage writes the assigned slots back once a handle exists.
 * Each getter reads storage first, then the handle, then a fixed default. Every constructor builds
 * the three children, which VCL_DestroyIntStorge and Dispose then pass on to.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
// Description: GDI+ pen properties class.

[ToolboxItem(false)]
[Description("GDI+ pen properties class.")]
public class GPPen : VclProperty
{
	/// <summary>
	/// Child brush owned by this pen; the Brush setter replaces it with a new object rather than
	/// changing it in place.
	/// </summary>
	private
		GPBrush __m_VCL_Brush;
	private
		GPDashStyle __m_VCL_DashStyle;
	private
		GPPenCompound __m_VCL_Compound;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public override bool Get_Has_Storage()
	{
		// True only while scalar values are routed to the local storage rather than the native
		// object.
		return __VCL_TMP_Storage__ != null;
	}
	/// <summary>
	/// Holds one slot per scalar property; each slot records whether it was set (IsAssigned), so
	/// only values written while detached are replayed later.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__ 
	{
		public VclTmpStorage<float> Width;
		public VclTmpStorage<System.Drawing.Drawing2D.PenAlignment> Alignment;
		public VclTmpStorage<float> MiterLimit;
		public VclTmpStorage<System.Drawing.Drawing2D.LineJoin> LineJoin;
	}

	/// <summary>
	/// Null means property accessors talk to the native handle; non-null means they read and write
	/// these slots instead.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
	public override void VCL_PopulateStorage(
        [MarshalAs(UnmanagedType.U1)] bool InvalidateHandle )
	{
		// Storage is created only once; if it already exists, its pending values are kept and only
		// base runs.
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
			// Width and the other getters still read the native object here, because the storage is
			// not yet assigned to the field.
			if( Get_Own_Handle() != 0 )
			{
				// Without an own handle nothing is read, so the new storage starts with every slot
				// unassigned.
				storage.Width.Set(Width);
				storage.Alignment.Set(Alignment);
				storage.MiterLimit.Set(MiterLimit);
				storage.LineJoin.Set(LineJoin);
			}
			// Assigning the field only after the four reads matters: if it were set first, the
			// getters would return the empty slots instead of the native values.
			__VCL_TMP_Storage__ = storage;
		}

		base.VCL_PopulateStorage(InvalidateHandle);
	}
	public override void VCL_PopulateFromStorage()
	{
	    // With no own handle the storage is left in place untouched, so pending values wait for a
	    // later call; base still runs.
	    if( Get_Own_Handle() != 0 )
	    {
		if( __VCL_TMP_Storage__ != null )
		{
			__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
			// The field is cleared before the setters run so that each setter writes through to
			// the handle instead of back into the storage.
			__VCL_TMP_Storage__ = null;
			// Unassigned slots are skipped, so native values that were never changed while
			// detached are left as they are.
			if( storage.Width.IsAssigned() )
				Width = storage.Width.Get();
			if( storage.Alignment.IsAssigned() )
				Alignment = storage.Alignment.Get();
			if( storage.MiterLimit.IsAssigned() )
				MiterLimit = storage.MiterLimit.Get();
			if( storage.LineJoin.IsAssigned() )
				LineJoin = storage.LineJoin.Get();
		}
	    }

		base.VCL_PopulateFromStorage();
	}

// Description: Specifies the brush settings of the pen.

	[Browsable(true)]
	[Description("Specifies the brush settings of the pen.")]
[Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public
		 GPBrush Brush
	{
		get
		{
			return __m_VCL_Brush;
		}
		set
		{
			// The stored child is always a new GPBrush built from value with this pen as
			// container, never the passed instance itself.
			Remove_VCL_Child( __m_VCL_Brush );
			__m_VCL_Brush = new GPBrush( this, "Brush", value );
		}
	}

// Description: Specifies the dash style for this Pen object.

	[Browsable(true)]
	[Description("Specifies the dash style for this Pen object.")]
[Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public
		 GPDashStyle DashStyle
	{
		get
		{
			return __m_VCL_DashStyle;
		}
		set
		{
			// Same replace-and-rebuild rule as Brush: remove the old child, then build a new one
			// from value.
			Remove_VCL_Child( __m_VCL_DashStyle );
			__m_VCL_DashStyle = new GPDashStyle( this, "DashStyle", value );
		}
	}

// Description: Specifies the compound settings of the pen.

	[Browsable(true)]
	[Description("Specifies the compound settings of the pen.")]
[Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public
		 GPPenCompound Compound
	{
		get
		{
			return __m_VCL_Compound;
		}
		set
		{
			// Same replace-and-rebuild rule as Brush.
			Remove_VCL_Child( __m_VCL_Compound );
			__m_VCL_Compound = new GPPenCompound( this, "Compound", value );
		}
	}

// Description: Specifies the width of the pen.

	[Browsable(true)]
	[Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
	[Description("Specifies the width of the pen.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public
		 float Width
	{
		get
		{
			float Result;
			// Lookup order is storage, then native handle, then 0.0F, so a detached pen that was
			// never given a width reads through the storage slot, not the default.
			if( __VCL_TMP_Storage__ != null )
					Result = __VCL_TMP_Storage__.Width.Get();
			else
				if( Get_Own_Handle() != 0 )
					Result = Access.VCL_GetFloatProperty(Get_VCL_Handle(), "Width");
				else
					Result = 0.0F;
			
			return Result;
		}
		set
		{
			// A write with neither handle nor storage creates storage first, so the value is kept
			// rather than sent to a missing native object; with storage present, even a pen with a
			// handle writes only to storage until VCL_PopulateFromStorage runs.
			if( Get_Own_Handle() == 0 && null == __VCL_TMP_Storage__ )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.Width.Set(value);
			else
				Access.VCL_SetFloatProperty(Get_VCL_Handle(), "Width", value);
		}
	}

// Description: Specifies the alignment for this Pen object relative to the line.

	[Browsable(true)]
	[DefaultValueAttribute(PenAlignment.Center)]
	[Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
	[Description("Specifies the alignment for this Pen object relative to the line.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public
		 System.Drawing.Drawing2D.PenAlignment Alignment
	{
		get
		{
			System.Drawing.Drawing2D.PenAlignment Result;
			if( __VCL_TMP_Storage__ != null )
					Result = __VCL_TMP_Storage__.Alignment.Get();
			else
				if( Get_Own_Handle() != 0 )
					Result = (System.Drawing.Drawing2D.PenAlignment)Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Alignment");
				else
					Result = PenAlignment.Center;
			
			return Result;
		}
		set
		{
			if( Get_Own_Handle() == 0 && null == __VCL_TMP_Storage__ )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.Alignment.Set(value);
			else
				Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Alignment", (Int32)value);
		}
	}

// Description: Specifies the miter limit of this Pen object.

	[Browsable(true)]
	[Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
	[Description("Specifies the miter limit of this Pen object.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public
		 float MiterLimit
	{
		get
		{
			float Result;
			if( __VCL_TMP_Storage__ != null )
					Result = __VCL_TMP_Storage__.MiterLimit.Get();
			else
				if( Get_Own_Handle() != 0 )
					Result = Access.VCL_GetFloatProperty(Get_VCL_Handle(), "MiterLimit");
				else
					Result = 0.0F;
			
			return Result;
		}
		set
		{
			if( Get_Own_Handle() == 0 && null == __VCL_TMP_Storage__ )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.MiterLimit.Set(value);
			else
				Access.VCL_SetFloatProperty(Get_VCL_Handle(), "MiterLimit", value);
		}
	}

// Description: Specifies the line join for this Pen object.

	[Browsable(true)]
	[DefaultValueAttribute(System.Drawing.Drawing2D.LineJoin.Miter)]
	[Description("Specifies the line join for this Pen object.")]
[Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public
		 System.Drawing.Drawing2D.LineJoin LineJoin
	{
		get
		{
			System.Drawing.Drawing2D.LineJoin Result;
			if( __VCL_TMP_Storage__ != null )
					Result = __VCL_TMP_Storage__.LineJoin.Get();
			else
				if( Get_Own_Handle() != 0 )
					Result = (System.Drawing.Drawing2D.LineJoin)Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "LineJoin");
				else
					Result = System.Drawing.Drawing2D.LineJoin.Miter;
			
			return Result;
		}
		set
		{
			if( Get_Own_Handle() == 0 && null == __VCL_TMP_Storage__ )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			
			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.LineJoin.Set(value);
			else
				Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "LineJoin", (Int32)value);
		}
	}

	/// <summary>
	/// Drops the storage without writing it back, so any values still pending in it are discarded
	/// before the children and base are told to do the same.
	/// </summary>
	public override void VCL_DestroyIntStorge()
	{
		if( __VCL_TMP_Storage__ != null )
		{
                __VCL_TMP_Storage__ = null;
		}


		// Every constructor creates the three children, the copy constructors too on a null other.
		__m_VCL_Brush.VCL_DestroyIntStorge();
		__m_VCL_DashStyle.VCL_DestroyIntStorge();
		__m_VCL_Compound.VCL_DestroyIntStorge();
		base.VCL_DestroyIntStorge();
	}

// Description: VCL TGPPen Constructor

	public
		GPPen( int handle ) : base(handle)
	{
		// If building a child throws, base.Dispose(true) runs and the exception is rethrown to the
		// caller.
		try
		{
			__m_VCL_Brush = new GPBrush( this, "Brush" );
			__m_VCL_DashStyle = new GPDashStyle( this, "DashStyle" );
			__m_VCL_Compound = new GPPenCompound( this, "Compound" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPen Copy Constructor

	public
		GPPen( IVclContainer container, int handle, GPPen other ) : base( container, handle, other )
	{
		try
		{
		// Storage exists here only if the container has storage, and that decides whether the
		// setters below write to storage or to the handle.
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			// A null source gets children of its own, with nothing copied.
			if( other == null )
			{
				__m_VCL_Brush = new GPBrush( this, "Brush" );
				__m_VCL_DashStyle = new GPDashStyle( this, "DashStyle" );
				__m_VCL_Compound = new GPPenCompound( this, "Compound" );
				return;
			}
			__m_VCL_Brush = new GPBrush( this, "Brush", other.Brush );
			__m_VCL_DashStyle = new GPDashStyle( this, "DashStyle", other.DashStyle );
			__m_VCL_Compound = new GPPenCompound( this, "Compound", other.Compound );
			// When the source still has storage, only its assigned slots are copied, and its
			// native values are not read at all.
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.Width.IsAssigned() )
					Width = other.__VCL_TMP_Storage__.Width.Get();
				if( other.__VCL_TMP_Storage__.Alignment.IsAssigned() )
					Alignment = other.__VCL_TMP_Storage__.Alignment.Get();
				if( other.__VCL_TMP_Storage__.MiterLimit.IsAssigned() )
					MiterLimit = other.__VCL_TMP_Storage__.MiterLimit.Get();
				if( other.__VCL_TMP_Storage__.LineJoin.IsAssigned() )
					LineJoin = other.__VCL_TMP_Storage__.LineJoin.Get();
				return;
			}
			// A source with neither storage nor its own handle would only yield the fixed
			// defaults, so nothing is copied.
			if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
				return;
			// Otherwise the source's getters read its native values, and this pen's setters route
			// them to its own storage or handle.
			Width = other.Width;
			Alignment = other.Alignment;
			MiterLimit = other.MiterLimit;
			LineJoin = other.LineJoin;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPen Constructor

	public GPPen( IVclContainer container, int handle ): base(container, handle)
	{
		try
		{
		// Same storage rule as the copy constructors: storage follows the container.
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			__m_VCL_Brush = new GPBrush( this, "Brush" );
			__m_VCL_DashStyle = new GPDashStyle( this, "DashStyle" );
			__m_VCL_Compound = new GPPenCompound( this, "Compound" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPen Copy Constructor

	public
		GPPen( IVclContainer container, string property_name, GPPen other ) : base( container, property_name, other )
	{
		// Same copy rules as the handle-based copy constructor: storage depends on the container,
		// a null source gets children of its own, and assigned slots take priority.
		try
		{
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( other == null )
			{
				__m_VCL_Brush = new GPBrush( this, "Brush" );
				__m_VCL_DashStyle = new GPDashStyle( this, "DashStyle" );
				__m_VCL_Compound = new GPPenCompound( this, "Compound" );
				return;
			}
			__m_VCL_Brush = new GPBrush( this, "Brush", other.Brush );
			__m_VCL_DashStyle = new GPDashStyle( this, "DashStyle", other.DashStyle );
			__m_VCL_Compound = new GPPenCompound( this, "Compound", other.Compound );
			if( other.__VCL_TMP_Storage__ != null )
			{
				if( other.__VCL_TMP_Storage__.Width.IsAssigned() )
					Width = other.__VCL_TMP_Storage__.Width.Get();
				if( other.__VCL_TMP_Storage__.Alignment.IsAssigned() )
					Alignment = other.__VCL_TMP_Storage__.Alignment.Get();
				if( other.__VCL_TMP_Storage__.MiterLimit.IsAssigned() )
					MiterLimit = other.__VCL_TMP_Storage__.MiterLimit.Get();
				if( other.__VCL_TMP_Storage__.LineJoin.IsAssigned() )
					LineJoin = other.__VCL_TMP_Storage__.LineJoin.Get();
				return;
			}
			if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
				return;
			Width = other.Width;
			Alignment = other.Alignment;
			MiterLimit = other.MiterLimit;
			LineJoin = other.LineJoin;
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPen Constructor

	public GPPen( IVclContainer container, string property_name): base(container, property_name)
	{
		try
		{
		// Same storage rule: storage follows the container.
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			__m_VCL_Brush = new GPBrush( this, "Brush" );
			__m_VCL_DashStyle = new GPDashStyle( this, "DashStyle" );
			__m_VCL_Compound = new GPPenCompound( this, "Compound" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPen Constructor

	public GPPen( IVclContainer container ): base(container)
	{
		try
		{
		// Same storage rule: storage follows the container.
		if( container.Get_Has_Storage() )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			__m_VCL_Brush = new GPBrush( this, "Brush" );
			__m_VCL_DashStyle = new GPDashStyle( this, "DashStyle" );
			__m_VCL_Compound = new GPPenCompound( this, "Compound" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPen Constructor

	public
		GPPen()
	{
		try
		{
			// With no container or handle, storage is always created, so every property write is
			// kept locally.
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			__m_VCL_Brush = new GPBrush( this, "Brush" );
			__m_VCL_DashStyle = new GPDashStyle( this, "DashStyle" );
			__m_VCL_Compound = new GPPenCompound( this, "Compound" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}
	private void DisposeMembers()
	{
        // The early return stops children from being disposed twice on repeated Dispose calls; the
        // null checks cover a constructor that threw before assigning a child.
        if( m_IsDisposed )
            return;
		if( __m_VCL_Brush != null )
			__m_VCL_Brush.Dispose();
		if( __m_VCL_DashStyle != null )
			__m_VCL_DashStyle.Dispose();
		if( __m_VCL_Compound != null )
			__m_VCL_Compound.Dispose();
	}

	protected override void Dispose([ System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1) ] bool disposing)
	{
		// On the finalizer path (disposing false) the child objects are not touched, and only base
		// cleanup runs.
		if( !disposing )
		{
			base.Dispose(disposing);
			return;
		}
		try
		{
			// The try/finally makes base.Dispose run even if disposing a child throws.
			DisposeMembers();
		}
		finally
		{
		base.Dispose( disposing );
		}
	}
}
//--class TGPPen
}
