/*
 * Presents a display pen's Color as a VCL property that works with or without a native handle.
 * Before a handle exists, the color is kept as a System.Drawing.Color in private storage. Once
 * there is a handle, it is converted to and from the VCL integer form on the native "Color"
 * property. VCL_PopulateStorage snapshots the live color, and VCL_PopulateFromStorage replays it,
 * clearing storage first so that the setter reaches the handle.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using Vcl;
using Ixvotix.Design.SignalLabBasic;
                                   
namespace Ixvotix.SignalLab {

[ToolboxItem(false)]
[Description("Display Pen property type.")]
public class DisplayPen : VclProperty
{

private new class __T_VCL_TMP_STORAGE__
  {
  public VclTmpStorage<Color>	Color;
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
   // Without a handle there is nothing to read, so the storage starts with Color unassigned.
   if( Get_Own_Handle() != 0 )
      storage.Color.Set( Color );

   __VCL_TMP_Storage__ = storage;
   }

base.VCL_PopulateStorage( InvalidateHandle );
}

public override void VCL_PopulateFromStorage()
{
	if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
	{
		__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
		__VCL_TMP_Storage__ = null;

        if( storage.Color.IsAssigned() )
			Color = storage.Color.Get();
	}

	base.VCL_PopulateFromStorage();
}

[ Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof(UITypeEditor))]
[ Browsable(true)]
[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
public Color Color
{
    get
    {
		if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Color.IsAssigned() )
            return __VCL_TMP_Storage__.Color.Get();

        if( Get_Own_Handle() != 0 )
			{
			// The native property is an integer, converted to a Color by GetFromColorVCL; the
			// setter does the reverse with GetVCLColor.
			return Vcl.Native.Access.GetFromColorVCL( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Color" ) );
			}

        	// The default is opaque black when nothing is stored and no handle exists.
        	return Color.FromArgb( 0, 0, 0 );
    }
    set
    {
        // Example: setting red with no handle creates storage holding red, and the getter returns
        // red until VCL_PopulateFromStorage clears storage and writes the converted value to the
        // handle.
        if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ))
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        
		if( __VCL_TMP_Storage__ != null )
            __VCL_TMP_Storage__.Color.Set( value );
		else
			{
  			Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Color", Vcl.Native.Access.GetVCLColor( value ) );
			}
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

public DisplayPen( int handle ) : base( handle )
{
}

public DisplayPen( Vcl.IVclContainer container, int handle, DisplayPen other ) : base( container, handle, other )
{
try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		
	if( other == null )
		return;
		
	// A source with storage passes on its Color only if it was assigned there; otherwise this pen
	// keeps its default.
	if( other.__VCL_TMP_Storage__ != null )
		{
		if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
			Color = other.__VCL_TMP_Storage__.Color.Get();

		return;
		}

	// Otherwise the live color is copied only when the source has storage or a handle to read it
	// from.
	if( ( !other.Get_Has_Storage() ) && (other.Get_Own_Handle() == 0) )
		return;

	Color = other.Color;
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public DisplayPen( Vcl.IVclContainer container, int handle ) : base( container, handle )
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

public DisplayPen( Vcl.IVclContainer container, string property_name, DisplayPen other ) : base( container, property_name, other )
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

		return;
		}

	if( ( !other.Get_Has_Storage() ) && (other.Get_Own_Handle() == 0) )
		return;

	Color = other.Color;
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public DisplayPen( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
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

public DisplayPen( Vcl.IVclContainer container ) : base( container )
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

public DisplayPen()
{
try
	{
	// With no container, storage always starts present, so Color can be set before any handle
	// exists.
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
		// Runs in finally, so base disposal happens even if member disposal throws.
		base.Dispose(true);
		}
    }
else
	base.Dispose(false);
}

}
}
