/*
 * Presents an optional label's Visible flag and Font as a VCL property that works with or without
 * a native handle. Without a handle, Visible lives in private temporary storage, and the getter
 * reads that storage first. With a handle and no storage, reads and writes go to the native
 * integer property "Visible". VCL_PopulateStorage snapshots the live value, and
 * VCL_PopulateFromStorage later replays it. The Font is a child VclFont that each constructor
 * creates and that is disposed with the label.
 */
using System.ComponentModel;
using System.Drawing.Design;
using Vcl;
using Ixvotix.Design.SignalLabBasic;
                                   
namespace Ixvotix.SignalLab {

[ToolboxItem(false)]
[Description("Basic abstract class for optional labels.")]
public class BasicOptionalLabel : VclProperty
{
/// <summary>
/// Holds values set while no native handle exists; IsAssigned tells a value that was set from one
/// never written, so only set values get replayed or copied.
/// </summary>
private new class __T_VCL_TMP_STORAGE__
  {
  public VclTmpStorage<bool>	Visible;
  }
__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

VclFont m_VCL_Font = null;

public override bool Get_Has_Storage()
{
return __VCL_TMP_Storage__ != null;
}

/// <summary>
/// Snapshots the current Visible into new storage only when a handle exists, and leaves existing
/// storage alone, so pending values survive a second call.
/// </summary>
public override void VCL_PopulateStorage( bool InvalidateHandle )
{
if( __VCL_TMP_Storage__ == null )
   {
   __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
   if( Get_Own_Handle() != 0 )
      storage.Visible.Set( Visible );

   __VCL_TMP_Storage__ = storage;
   }

base.VCL_PopulateStorage( InvalidateHandle );
}

public override void VCL_PopulateFromStorage()
{
	if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
	{
		__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
		// Storage is cleared before replaying, so the Visible setter sees no storage and writes to
		// the native handle instead of back into storage.
		__VCL_TMP_Storage__ = null;

        if( storage.Visible.IsAssigned() )
			Visible = storage.Visible.Get();
	}

	base.VCL_PopulateFromStorage();
}


[Browsable(true)]
[Description("Specifies the font of the label.")]
[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[ Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof(UITypeEditor))]
public VclFont	Font
{
	get { return m_VCL_Font; }
    // The previous font is detached as a child before a new VclFont is built from the given value
    // under the name "Font".
    set 
	{
	Remove_VCL_Child( m_VCL_Font );
	m_VCL_Font = new VclFont( this, "Font", value );
	}
}

[ Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof(UITypeEditor))]
[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Description("Controls the visibility of the Label.")]
[ DefaultValue(true)]
[ Browsable(true)]
public bool Visible
{
    get
    {
		if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Visible.IsAssigned() )
            return __VCL_TMP_Storage__.Visible.Get();

        if( Get_Own_Handle() != 0 )
			{
			return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Visible" ) != 0;
			}

        return true;
    }
    set
    {
        // Example: setting false before a handle exists creates storage and records false, so the
        // getter returns false; a later VCL_PopulateFromStorage clears storage and writes 0 to the
        // native property.
        if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ))
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        
		if( __VCL_TMP_Storage__ != null )
            __VCL_TMP_Storage__.Visible.Set( value );
		else
			Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Visible", value ? 1 : 0 );
    }
}

public override void VCL_DestroyIntStorge()
{
if( __VCL_TMP_Storage__ != null )
   {
   __VCL_TMP_Storage__ = null;
   }

// The child font's temporary storage is destroyed along with this label's.
m_VCL_Font.VCL_DestroyIntStorge();

base.VCL_DestroyIntStorge();
}

public BasicOptionalLabel( int handle ) : base( handle )
{
try
	{
	m_VCL_Font = new VclFont( this, "Font" );
	}
catch( System.Exception )
	{
	// If construction fails, the base part is disposed before the exception propagates.
	base.Dispose( true );
	throw;
	}
}

public BasicOptionalLabel( Vcl.IVclContainer container, int handle, BasicOptionalLabel other ) : base( container, handle, other )
{
try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		
	if( other == null )
	{
		m_VCL_Font = new VclFont( this, "Font" );
		return;
	}
		
	m_VCL_Font = new VclFont( this, "Font", other.Font );

	// A source that still holds storage passes on Visible only if it was assigned there; otherwise
	// this label keeps its default.
	if( other.__VCL_TMP_Storage__ != null )
		{
		if( other.__VCL_TMP_Storage__.Visible.IsAssigned() )
			Visible = other.__VCL_TMP_Storage__.Visible.Get();

		return;
		}

	// A source with no storage and no handle has no live value to read, so Visible keeps its
	// default.
	if( ( !other.Get_Has_Storage() ) && (other.Get_Own_Handle() == 0) )
		return;

	Visible = other.Visible;
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public BasicOptionalLabel( Vcl.IVclContainer container, int handle ) : base( container, handle )
{
try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
	
	m_VCL_Font = new VclFont( this, "Font" );
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public BasicOptionalLabel( Vcl.IVclContainer container, string property_name, BasicOptionalLabel other ) : base( container, property_name, other )
{
try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		
	if( other == null )
	{
		m_VCL_Font = new VclFont( this, "Font" );
		return;
	}
		
	m_VCL_Font = new VclFont( this, "Font", other.Font );

	if( other.__VCL_TMP_Storage__ != null )
		{
		if( other.__VCL_TMP_Storage__.Visible.IsAssigned() )
			Visible = other.__VCL_TMP_Storage__.Visible.Get();

		return;
		}

	if( ( !other.Get_Has_Storage() ) && (other.Get_Own_Handle() == 0) )
		return;

	Visible = other.Visible;
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public BasicOptionalLabel( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
{
try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
	
	m_VCL_Font = new VclFont( this, "Font" );
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public BasicOptionalLabel( Vcl.IVclContainer container ) : base( container )
{
try
	{
	if( container.Get_Has_Storage() )
		__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
	
	m_VCL_Font = new VclFont( this, "Font" );
	}
catch( System.Exception )
	{
	base.Dispose( true );
	throw;
	}
}

public BasicOptionalLabel()
{
try
	{
	// With no container, storage always starts present, so Visible can be set before any handle
	// exists.
	__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
	m_VCL_Font = new VclFont( this, "Font" );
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
// The owned font is disposed with this label.
m_VCL_Font?.Dispose();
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
		// Base disposal runs in finally, so it happens even if disposing the font throws.
		base.Dispose(true);
		}
    }
else
	base.Dispose(false);
}
}
}
