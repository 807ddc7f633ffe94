/*
 * Presents a display brush's Color and Style as a VCL property that works with or without a native
 * handle. Before a handle exists, the setters create and fill private temporary storage;
 * afterwards they call TSLDisplayBrush.SetColor and SetStyle on the handle. The getters prefer a
 * stored value, then the native handle, then a default. VCL_PopulateStorage snapshots both live
 * values into storage, and VCL_PopulateFromStorage replays whichever of them were assigned, Color
 * before Style.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using Vcl;
using Ixvotix.Design.SignalLabBasic;
using Ixvotix.SignalLab.Native;


namespace Ixvotix.SignalLab {

[ToolboxItem(false)]
[Description("Display Brush property type.")]
public class DisplayBrush : VclProperty
{
/// <summary>
/// Each field tracks separately whether it was set, so Color and Style can be replayed or copied
/// independently.
/// </summary>
private new class __T_VCL_TMP_STORAGE__
  {
  public VclTmpStorage<Color> Color;
  public VclTmpStorage<BrushStyle> Style;
  }
__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

public override bool Get_Has_Storage()
{
return __VCL_TMP_Storage__ != null;
}

public override void VCL_PopulateStorage( bool InvalidateHandle )
{
if( __VCL_TMP_Storage__ == null )
   {
   __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
   // Both values are read from the handle through the getters; without a handle, the new storage
   // stays empty.
   if( Get_Own_Handle() != 0 )
      {
      storage.Color.Set( Color );
      storage.Style.Set( Style );
      }

   __VCL_TMP_Storage__ = storage;
   }

base.VCL_PopulateStorage( InvalidateHandle );
}

public override void VCL_PopulateFromStorage()
{
	if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
	{
		__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
		// Clearing storage first routes the setter calls below to the native TSLDisplayBrush calls
		// rather than back into storage.
		__VCL_TMP_Storage__ = null;

        if( storage.Color.IsAssigned() )
			Color = storage.Color.Get();

        if( storage.Style.IsAssigned() )
			Style = storage.Style.Get();
	}

	base.VCL_PopulateFromStorage();
}

[Description("Specifies the Color of the brush.")]
[Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof(UITypeEditor))]
[Browsable(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
 public Color Color
{
    get
    {
		if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Color.IsAssigned() )
            return __VCL_TMP_Storage__.Color.Get();

        if( Get_Own_Handle() != 0 )
			return Ixvotix.SignalLab.Native.TSLDisplayBrush.GetColor( Get_Own_Handle() );

        	// The default when nothing is stored and there is no handle is opaque black, since
        	// FromArgb with three arguments sets alpha to 255.
        	return Color.FromArgb( 0, 0, 0 );
    }
    set
    {
        if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ))
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		if( __VCL_TMP_Storage__ != null )
            __VCL_TMP_Storage__.Color.Set( value );
		else
			Ixvotix.SignalLab.Native.TSLDisplayBrush.SetColor( Get_Own_Handle(), value );
    }
}

[Description("Specifies the Style of the brush.")]
[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
[Browsable(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
 public BrushStyle Style
{
    // TSLDisplayBrush has no GetStyle, so the native value is read back from the "Style" property.
    get
    {
		if( __VCL_TMP_Storage__ != null )
            return __VCL_TMP_Storage__.Style.Get();

        if( Get_Own_Handle() != 0 )
			return (BrushStyle)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Style" );

        // Without storage or a handle, the default is the enum's zero value.
        return default( BrushStyle );
    }
    set
    {
        // A setter called with no handle and no storage creates storage, so the value is kept
        // until VCL_PopulateFromStorage applies it.
        if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ))
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		if( __VCL_TMP_Storage__ != null )
            __VCL_TMP_Storage__.Style.Set( value );
		else
			Ixvotix.SignalLab.Native.TSLDisplayBrush.SetStyle( Get_Own_Handle(), value );
    }
}

public override void VCL_DestroyIntStorge()
{
if( __VCL_TMP_Storage__ != null )
   {
   __VCL_TMP_Storage__ = null;
   }

base.VCL_DestroyIntStorge();
}

/// <summary>
/// Only the handle is passed to the base; no storage is created here.
/// </summary>
public DisplayBrush( int handle ) : base( handle )
{
}

public DisplayBrush( Vcl.IVclContainer container, int handle, DisplayBrush other ) : base( container, handle, other )
{
try
	{
	// Storage is created when the container holds storage, so the values copied below land in
	// storage rather than on a handle.
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		
	if( other == null )
		return;
		
	// Only the assigned fields of the source's storage are copied, each on its own, and then the
	// constructor returns.
	if( other.__VCL_TMP_Storage__ != null )
		{
		if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
			Color = other.__VCL_TMP_Storage__.Color.Get();

		if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
			Style = other.__VCL_TMP_Storage__.Style.Get();

		return;
		}

	// A source with neither storage nor a handle has nothing to read; otherwise its live Color and
	// Style are copied through the getters.
	if( ( !other.Get_Has_Storage() ) && (other.Get_Own_Handle() == 0) )
		return;

	Color = other.Color;
	Style = other.Style;
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public DisplayBrush( Vcl.IVclContainer container, int handle ) : base( container, handle )
{
try
	{
	// Without container storage, none is created here; the first setter called with no handle
	// creates it.
	if( ! container.Get_Has_Storage() )
		return;
		
	__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public DisplayBrush( Vcl.IVclContainer container, string property_name, DisplayBrush other ) : base( container, property_name, other )
{
try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		
	if( other == null )
		return;
		
	if( other.__VCL_TMP_Storage__ != null )
		{
		if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
			Color = other.__VCL_TMP_Storage__.Color.Get();

		if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
			Style = other.__VCL_TMP_Storage__.Style.Get();

		return;
		}

	if( ( !other.Get_Has_Storage() ) && (other.Get_Own_Handle() == 0) )
		return;

	Color = other.Color;
	Style = other.Style;
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public DisplayBrush( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
{
try
	{
	if( ! container.Get_Has_Storage() )
		return;
		
	__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public DisplayBrush( Vcl.IVclContainer container ) : base( container )
{
try
	{
	if( ! container.Get_Has_Storage() )
		return;
		
	__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public DisplayBrush()
{
try
	{
	// With no container, storage always starts present.
	__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

private void DisposeMembers()
{
if(m_IsDisposed)
	return;
}

protected override void Dispose(bool disposing)
{
if( disposing )
    {
    try
		{
        DisposeMembers();
		}
	finally
		{
		// Base disposal runs in finally, so it happens even if member disposal throws.
		base.Dispose(true);
		}
    }
else
	base.Dispose(false);
}
}
}
