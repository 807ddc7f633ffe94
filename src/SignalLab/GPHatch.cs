/*
 * Hatch-brush and center-point settings that keep each value either in a private buffer or on a
 * native object reached by handle through Vcl.Native.Access. Each getter prefers a value set in
 * the buffer, then the native object when the handle is nonzero, then a fixed default. Each setter
 * writes to the buffer when one exists, creating it if there is no handle, and otherwise writes
 * straight to the native object. VCL_PopulateStorage copies native values into a new buffer.
 * VCL_PopulateFromStorage, once a handle exists, writes the set buffered values back and drops the
 * buffer. Constructors create a buffer when the container has one and may copy settings from
 * another instance.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.ComponentModel;
using Vcl;

namespace Ixvotix.SignalLab
{
/// <summary>
/// Holds the foreground color, background color and hatch style of a hatch brush, with the defaults
/// White, Transparent and Horizontal when neither buffer nor handle supplies a value.
/// </summary>
[Description("GDI+ hatch brush settings.")]
[ToolboxItem(false)]
public class GPHatch : VclProperty
{
    /// <summary>
    /// Buffer with one slot per property; only slots marked as assigned are used by the color
    /// getters and by VCL_PopulateFromStorage.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
	public VclTmpStorage<Color> ForegroundColor;
	public VclTmpStorage<Color> BackgroundColor;
	public VclTmpStorage<System.Drawing.Drawing2D.HatchStyle> Style;
    }

    /// <summary>
    /// Null means reads and writes go to the native object; non-null means writes are buffered
    /// here.
    /// </summary>
    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

    [return:MarshalAsAttribute(UnmanagedType.U1)]
    public override  bool Get_Has_Storage()
    {
	return __VCL_TMP_Storage__ != null;
    }

    /// <summary>
    /// The values are read before the new buffer is stored in the field, because the getters check
    /// the field first and would otherwise read from the still-empty buffer instead of the native
    /// object. Calling this again while a buffer exists keeps the existing buffer. Without a handle
    /// the new buffer starts with no slot assigned.
    /// </summary>
    public override  void VCL_PopulateStorage([MarshalAsAttribute(UnmanagedType.U1)] bool InvalidateHandle)
    {
	if( __VCL_TMP_Storage__ == null )
	{
		__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
		if( Get_Own_Handle() != 0 )
		{
			storage.ForegroundColor.Set(this.ForegroundColor);
			storage.BackgroundColor.Set(this.BackgroundColor);
			storage.Style.Set(this.Style);
		}
		__VCL_TMP_Storage__ = storage;
	}
	// The base class buffers its own state after this class has done so.
	base.VCL_PopulateStorage(InvalidateHandle);
    }

    /// <summary>
    /// Does nothing to this class's properties unless a handle exists, so a buffer kept without a
    /// handle survives the call.
    /// </summary>
    public override  void VCL_PopulateFromStorage()
    {
	if( Get_Own_Handle() != 0 )
	{
		if( __VCL_TMP_Storage__ != null )
		{
			__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
			// Clearing the field before the setters run sends each setter down its native branch,
			// since the handle is nonzero and no buffer is left.
			__VCL_TMP_Storage__ = null;
			// Only slots that were set are written back, so any other property keeps the value the
			// native object already has.
			if( storage.ForegroundColor.IsAssigned() )
			{
				this.ForegroundColor = storage.ForegroundColor.Get();
			}
			if( storage.BackgroundColor.IsAssigned() )
			{
				this.BackgroundColor = storage.BackgroundColor.Get();
			}
			if( storage.Style.IsAssigned() )
			{
				this.Style = storage.Style.Get();
			}
		}
	}
	base.VCL_PopulateFromStorage();
    }

    /// <summary>
    /// Color with alpha, exchanged with the native object as one packed 32-bit value.
    /// </summary>
    [DefaultValue(System.Drawing.KnownColor.White), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("Specifies the foreground color of this hatch brush.")]
    [Editor(typeof(VclAlphaColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public  Color ForegroundColor
    {
	get
	{
		// A value assigned in storage takes precedence over the native object, even if a handle is
		// also present. This happens between VCL_PopulateStorage and VCL_PopulateFromStorage.
		if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.ForegroundColor.IsAssigned() )
		{
			return __VCL_TMP_Storage__.ForegroundColor.Get();
		}
		else
			if( Get_Own_Handle() != 0 )
			{
				return Vcl.Native.Access.GetFromAlphaColorVCL( Vcl.Native.Access.VCL_GetCardinalProperty( Get_VCL_Handle(), "ForegroundColor" ) );
			}
			else
			{
				return 	Color.White;
			}
	}

	set
	{
		// With no handle, a buffer is created on first write, so the value waits until
		// VCL_PopulateFromStorage sends it to the native object.
		if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
		{
			__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		}
		if( __VCL_TMP_Storage__ != null )
		{
			__VCL_TMP_Storage__.ForegroundColor.Set(value);
		}
		else
		{
			// Packs the color as alpha, red, green, blue from the high byte down; opaque red (A
			// 255, R 255, G 0, B 0) gives 0xFF000000 + 0x00FF0000 = 0xFFFF0000.
			uint colorValue = ( uint )( value.B ) + ( ( uint )( value.G ) << 8 ) + ( ( uint )( value.R ) << 16 ) + ( ( uint )( value.A ) << 24 );
			Vcl.Native.Access.VCL_SetCardinalProperty( Get_VCL_Handle(), "ForegroundColor", colorValue );
		}
		
	}
    }

    /// <summary>
    /// Same read and write rules as ForegroundColor, with Transparent as the default.
    /// </summary>
    [DefaultValue(System.Drawing.KnownColor.Transparent), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("Specifies the background color of this hatch brush.")]
    [Editor(typeof(VclAlphaColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public  Color BackgroundColor
    {
	get
	{
		if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.BackgroundColor.IsAssigned() )
		{
			return __VCL_TMP_Storage__.BackgroundColor.Get();
		}
		else
			if( Get_Own_Handle() != 0 )
			{
				return Vcl.Native.Access.GetFromAlphaColorVCL( Vcl.Native.Access.VCL_GetCardinalProperty( Get_VCL_Handle(), "BackgroundColor" ) );
			}
			else
			{
				return 	Color.Transparent;
			}
	}

	set
	{
		if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
		{
			__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		}
		if( __VCL_TMP_Storage__ != null )
		{
			__VCL_TMP_Storage__.BackgroundColor.Set(value);
		}
		else
		{
			// Same packing as ForegroundColor; Color.Transparent (A 0, R 255, G 255, B 255) gives
			// 0x00FFFFFF.
			uint colorValue = ( uint )( value.B ) + ( ( uint )( value.G ) << 8 ) + ( ( uint )( value.R ) << 16 ) + ( ( uint )( value.A ) << 24 );
			Vcl.Native.Access.VCL_SetCardinalProperty( Get_VCL_Handle(), "BackgroundColor", colorValue );
		}
		
	}
    }

    [DefaultValue(System.Drawing.Drawing2D.HatchStyle.Horizontal), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("Specifies the hatch style of this hatch brush.")]
    [Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public  System.Drawing.Drawing2D.HatchStyle Style
    {
	get
	{
		// The buffer answers whenever it exists, without the IsAssigned check the color getters
		// make.
		if( __VCL_TMP_Storage__ != null )
		{
			return __VCL_TMP_Storage__.Style.Get();
		}
		else
			if( Get_Own_Handle() != 0 )
			{
				// The native integer is cast to HatchStyle as it is; no range check is made.
				int styleValue = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Style" );
				return (System.Drawing.Drawing2D.HatchStyle)( styleValue );
			}
			else
			{
				return 	System.Drawing.Drawing2D.HatchStyle.Horizontal;
			}
	}

	set
	{
		if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
		{
			__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		}
		if( __VCL_TMP_Storage__ != null )
		{
			__VCL_TMP_Storage__.Style.Set(value);
		}
		else
		{
			// Stored natively as the enum's integer value.
			Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Style", (int)( value ) );
		}
		
	}
    }

    /// <summary>
    /// Drops any buffered values without writing them to the native object, then lets the base
    /// class drop its own.
    /// </summary>
    public override  void VCL_DestroyIntStorge()
    {
	if( __VCL_TMP_Storage__ != null )
	{
		// The field is cleared so Get_Has_Storage reports false and no later access reaches the
		// dropped storage.
		__VCL_TMP_Storage__ = null;
	}
	base.VCL_DestroyIntStorge();
    }

    /// <summary>
    /// Wraps an existing handle and creates no buffer, so reads and writes go to the native object
    /// when the handle is nonzero.
    /// </summary>
    public  GPHatch(int handle) : 
	base(handle)
    {
    }

    /// <summary>
    /// Copies settings from other when it is given. A buffer is created first when the container
    /// has one, so the copied values land in the buffer rather than on the native object.
    /// </summary>
    public  GPHatch(IVclContainer container, int handle, GPHatch other) : 
	base(container, handle, other)
    {
	bool constructed = false;
	try
	{
	if( container.Get_Has_Storage() )
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
	}
	if( other == null )
	{
		constructed = true;
	}
	else
	if( other.__VCL_TMP_Storage__ != null )
	{
		if( other.__VCL_TMP_Storage__.ForegroundColor.IsAssigned() )
		{
			this.ForegroundColor = other.__VCL_TMP_Storage__.ForegroundColor.Get();
		}
		if( other.__VCL_TMP_Storage__.BackgroundColor.IsAssigned() )
		{
			this.BackgroundColor = other.__VCL_TMP_Storage__.BackgroundColor.Get();
		}
		if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
		{
			this.Style = other.__VCL_TMP_Storage__.Style.Get();
		}
		constructed = true;
	}
	else
	if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
	{
		constructed = true;
	}
	else
	{
		// Reads through other's getters, which use its handle or its buffer, and writes through
		// this object's setters, which pick buffer or native object.
		this.ForegroundColor = other.ForegroundColor;
		this.BackgroundColor = other.BackgroundColor;
		this.Style = other.Style;
		constructed = true;
	}
	}
	finally
	{
	// If any step above throws, the base object is disposed before the exception leaves the
	// constructor.
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    /// <summary>
    /// Matches the container's mode: a buffer is created only if the container is buffering.
    /// </summary>
    public  GPHatch(IVclContainer container, int handle) : 
	base(container, handle)
    {
	bool constructed = false;
	try
	{
	if( !container.Get_Has_Storage() )
	{
		constructed = true;
	}
	else
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		constructed = true;
	}
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    /// <summary>
    /// Same copy rules as the handle-based copy constructor, with the base bound by property name
    /// instead of handle.
    /// </summary>
    public  GPHatch(IVclContainer container, string property_name, GPHatch other) : 
	base(container, property_name, other)
    {
	bool constructed = false;
	try
	{
	if( container.Get_Has_Storage() )
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
	}
	if( other == null )
	{
		constructed = true;
	}
	else
	if( other.__VCL_TMP_Storage__ != null )
	{
		if( other.__VCL_TMP_Storage__.ForegroundColor.IsAssigned() )
		{
			this.ForegroundColor = other.__VCL_TMP_Storage__.ForegroundColor.Get();
		}
		if( other.__VCL_TMP_Storage__.BackgroundColor.IsAssigned() )
		{
			this.BackgroundColor = other.__VCL_TMP_Storage__.BackgroundColor.Get();
		}
		if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
		{
			this.Style = other.__VCL_TMP_Storage__.Style.Get();
		}
		constructed = true;
	}
	else
	if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
	{
		constructed = true;
	}
	else
	{
		this.ForegroundColor = other.ForegroundColor;
		this.BackgroundColor = other.BackgroundColor;
		this.Style = other.Style;
		constructed = true;
	}
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    /// <summary>
    /// Binds by property name and creates a buffer only if the container is buffering.
    /// </summary>
    public  GPHatch(IVclContainer container, string property_name) : 
	base(container, property_name)
    {
	bool constructed = false;
	try
	{
	if( !container.Get_Has_Storage() )
	{
		constructed = true;
	}
	else
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		constructed = true;
	}
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    /// <summary>
    /// Creates a buffer only if the container is buffering.
    /// </summary>
    public  GPHatch(IVclContainer container) : 
	base(container)
    {
	bool constructed = false;
	try
	{
	if( !container.Get_Has_Storage() )
	{
		constructed = true;
	}
	else
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		constructed = true;
	}
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    /// <summary>
    /// Always starts with a buffer, so every value set before a handle exists is kept until
    /// VCL_PopulateFromStorage.
    /// </summary>
    public  GPHatch()
    {
	bool constructed = false;
	try
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		constructed = true;
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    private void DisposeStorage()
    {
	// Returns early if the object is already disposed. The storage holds nothing that needs
	// disposing.
	if( m_IsDisposed )
	{
		return ;
	}
    }

    /// <summary>
    /// On explicit disposal the base is disposed in a finally block, so it still runs if
    /// DisposeStorage throws.
    /// </summary>
    protected override  void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
    {
	if( disposing )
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
} // End Of Class GPHatch

/// <summary>
/// Adds an AutoCenter flag to GPPoint, using the same buffer-or-native rules as GPHatch, with false
/// as the default.
/// </summary>
[Description("Center point settings.")]
[ToolboxItem(false)]
public class GPCenterPoint : GPPoint
{
    private class __T_VCL_TMP_STORAGE__
    {
	public VclTmpStorage<bool> AutoCenter;
    }

    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

    [return:MarshalAsAttribute(UnmanagedType.U1)]
    public override  bool Get_Has_Storage()
    {
	return __VCL_TMP_Storage__ != null;
    }

    /// <summary>
    /// As in GPHatch, the flag is read before the buffer is stored, so the getter still reaches the
    /// native object.
    /// </summary>
    public override  void VCL_PopulateStorage([MarshalAsAttribute(UnmanagedType.U1)] bool InvalidateHandle)
    {
	if( __VCL_TMP_Storage__ == null )
	{
		__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
		if( Get_Own_Handle() != 0 )
		{
			storage.AutoCenter.Set(this.AutoCenter);
		}
		__VCL_TMP_Storage__ = storage;
	}
	base.VCL_PopulateStorage(InvalidateHandle);
    }

    public override  void VCL_PopulateFromStorage()
    {
	if( Get_Own_Handle() != 0 )
	{
		if( __VCL_TMP_Storage__ != null )
		{
			__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
			// The field is cleared first so the setter writes to the native object.
			__VCL_TMP_Storage__ = null;
			if( storage.AutoCenter.IsAssigned() )
			{
				this.AutoCenter = storage.AutoCenter.Get();
			}
		}
	}
	base.VCL_PopulateFromStorage();
    }

    /// <summary>
    /// Stored natively as an integer flag.
    /// </summary>
    [DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("Specifies if the point will be automatically centered.")]
    [Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public  bool AutoCenter
    {
	[return:MarshalAsAttribute(UnmanagedType.U1)]
	get
	{
		if( __VCL_TMP_Storage__ != null )
		{
			return __VCL_TMP_Storage__.AutoCenter.Get();
		}
		else
			if( Get_Own_Handle() != 0 )
			{
				// Any nonzero native value counts as true.
				return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "AutoCenter" ) != 0;
			}
			else
			{
				return 	false;
			}
	}

	[param:MarshalAsAttribute(UnmanagedType.U1)]
	set
	{
		if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
		{
			__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		}
		if( __VCL_TMP_Storage__ != null )
		{
			__VCL_TMP_Storage__.AutoCenter.Set(value);
		}
		else
		{
			// True is written as 1 and false as 0.
			Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "AutoCenter", value?1:0 );
		}
		
	}
    }

    /// <summary>
    /// Drops a buffered AutoCenter value unwritten before the base class drops its own buffer.
    /// </summary>
    public override  void VCL_DestroyIntStorge()
    {
	if( __VCL_TMP_Storage__ != null )
	{
		__VCL_TMP_Storage__ = null;
	}
	base.VCL_DestroyIntStorge();
    }

    public  GPCenterPoint(int handle) : 
	base(handle)
    {
    }

    /// <summary>
    /// Same copy rules as GPHatch: only assigned buffered values are copied, nothing is copied from
    /// an instance with neither buffer nor handle, and otherwise the flag is read through other's
    /// getter.
    /// </summary>
    public  GPCenterPoint(IVclContainer container, int handle, GPCenterPoint other) : 
	base(container, handle, other)
    {
	bool constructed = false;
	try
	{
	if( container.Get_Has_Storage() )
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
	}
	if( other == null )
	{
		constructed = true;
	}
	else
	if( other.__VCL_TMP_Storage__ != null )
	{
		if( other.__VCL_TMP_Storage__.AutoCenter.IsAssigned() )
		{
			this.AutoCenter = other.__VCL_TMP_Storage__.AutoCenter.Get();
		}
		constructed = true;
	}
	else
	if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
	{
		constructed = true;
	}
	else
	{
		this.AutoCenter = other.AutoCenter;
		constructed = true;
	}
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    public  GPCenterPoint(IVclContainer container, int handle) : 
	base(container, handle)
    {
	bool constructed = false;
	try
	{
	if( !container.Get_Has_Storage() )
	{
		constructed = true;
	}
	else
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		constructed = true;
	}
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    /// <summary>
    /// Same as the handle-based copy constructor, with the base bound by property name.
    /// </summary>
    public  GPCenterPoint(IVclContainer container, string property_name, GPCenterPoint other) : 
	base(container, property_name, other)
    {
	bool constructed = false;
	try
	{
	if( container.Get_Has_Storage() )
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
	}
	if( other == null )
	{
		constructed = true;
	}
	else
	if( other.__VCL_TMP_Storage__ != null )
	{
		if( other.__VCL_TMP_Storage__.AutoCenter.IsAssigned() )
		{
			this.AutoCenter = other.__VCL_TMP_Storage__.AutoCenter.Get();
		}
		constructed = true;
	}
	else
	if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
	{
		constructed = true;
	}
	else
	{
		this.AutoCenter = other.AutoCenter;
		constructed = true;
	}
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    public  GPCenterPoint(IVclContainer container, string property_name) : 
	base(container, property_name)
    {
	bool constructed = false;
	try
	{
	if( !container.Get_Has_Storage() )
	{
		constructed = true;
	}
	else
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		constructed = true;
	}
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    public  GPCenterPoint(IVclContainer container) : 
	base(container)
    {
	bool constructed = false;
	try
	{
	if( !container.Get_Has_Storage() )
	{
		constructed = true;
	}
	else
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		constructed = true;
	}
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    /// <summary>
    /// Always starts with a buffer, so a flag set before a handle exists is kept until
    /// VCL_PopulateFromStorage.
    /// </summary>
    public  GPCenterPoint()
    {
	bool constructed = false;
	try
	{
		__VCL_TMP_Storage__ = ( new __T_VCL_TMP_STORAGE__() );
		constructed = true;
	}
	finally
	{
	if( !constructed )
	{
		base.Dispose(true);
	}
	}
    }

    /// <summary>
    /// Returns at once when already disposed; there is nothing in the buffer to release.
    /// </summary>
    private void DisposeStorage()
    {
	if( m_IsDisposed )
	{
		return ;
	}
    }

    /// <summary>
    /// On explicit disposal the base is disposed in a finally block, so it still runs if
    /// DisposeStorage throws.
    /// </summary>
    protected override  void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
    {
	if( disposing )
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
} // End Of Class GPCenterPoint


} // End Namespace
