////////////////////////////////////////////////////////////////////////////
//		Pen
////////////////////////////////////////////////////////////////////////////

using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

using Vcl;
using Vcl.Drawing;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
/// <summary>
/// Adds an Enabled flag to GPPen. The flag lives either in a private storage object or on the
/// native object, which is reached through the handle under the property name "Enabled". The
/// storage field decides which of the two is used at any moment.
/// </summary>
[Description( "Optional GDI+ pen properties class." )]
[ToolboxItem( false )]
public class GPOptionalPen : GPPen
{
	/// <summary>
	/// While this is non-null, Enabled reads and writes go to it instead of the native object. Null
	/// means the handle path is used.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public override bool Get_Has_Storage()
		{
			// This is true exactly when storage exists. Child objects read it through
			// container.Get_Has_Storage() in their constructors to decide whether they start out
			// buffering.
			return ( __VCL_TMP_Storage__ != null );
		}

	public override void VCL_PopulateStorage( [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool InvalidateHandle )
		{
			// Storage is created only once. A second call keeps the values already buffered and
			// does not overwrite them with a fresh snapshot.
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					// The field is still null at this point, so the Enabled getter reads through
					// the handle. This captures the live native value. Assigning the field before
					// this read would make the getter read the empty storage instead.
					storage.Enabled.Set( Enabled );
				}
				__VCL_TMP_Storage__ = storage;
			}
			// The base class populates its own storage after this class has stored Enabled.
			base.VCL_PopulateStorage( InvalidateHandle );
		}//VCL_PopulateStorage

	public override void VCL_PopulateFromStorage()
		{
			// Values are written back only when both a handle and a buffer exist. Otherwise the
			// storage, if any, is kept.
			if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
			{
				__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				// The field is cleared before writing back, so the Enabled setter below takes the
				// native path. For example, a buffered true becomes VCL_SetIntegerProperty(handle,
				// "Enabled", 1).
				__VCL_TMP_Storage__ = null;
				// Only assigned values are pushed. A value that was never set leaves the native
				// property as it is.
				if( storage.Enabled.IsAssigned() )
				{
					Enabled = storage.Enabled.Get();
				}
			}
			base.VCL_PopulateFromStorage();
		}//VCL_PopulateFromStorage

	[Description( "Enables or disables the pen." )]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Browsable( true )]
	[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof( UITypeEditor ))]
	public bool Enabled
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		get
		{
			bool result;
			// Storage takes precedence over the handle, even when both exist.
			if( __VCL_TMP_Storage__ != null )
			{
				result = __VCL_TMP_Storage__.Enabled.Get();
				return result;
			}
			if( Get_Own_Handle() != 0 )
			{
				// The native integer is mapped to a bool. 0 gives false, and any other value, such
				// as 1, gives true.
				result = ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0 );
				return result;
			}
			// With neither storage nor a handle, the getter reports false.
			result = false;
			return result;
		}//Get
		[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		set
		{
			// Writing before a handle exists creates storage on demand. The value is then held
			// until VCL_PopulateFromStorage pushes it.
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.Enabled.Set( value );
			}
			else
			{
				// The bool is sent to the native object as 1 or 0.
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", ( value ? 1 : 0 ) );
			}
		}//Set

	}//Enabled

	/// <summary>
	/// This drops the buffer without pushing its values to the handle, then lets the base class
	/// drop its own.
	/// </summary>
	public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}//VCL_DestroyIntStorge

	/// <summary>
	/// This constructor creates no storage, so Enabled goes straight through the handle from the
	/// start.
	/// </summary>
	public GPOptionalPen( int handle ) : base(handle)
		{
		}//GPOptionalPen

	/// <summary>
	/// Storage is created when the container is buffering. Enabled is then copied from other: from
	/// other's buffer if it has one, taking only values that were assigned, or else through other's
	/// getter if other can supply a value.
	/// </summary>
	public GPOptionalPen( Vcl.IVclContainer container, int handle, GPOptionalPen other ) : base ( container, handle, other )
		{
			bool constructed = false;
			try
			{
			// A child follows its container's mode, so it buffers whenever the parent buffers.
			if( container.Get_Has_Storage() )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			if( other != null )
			{
				if( other.__VCL_TMP_Storage__ != null )
				{
					// An unassigned Enabled in other is skipped, so this object keeps its own
					// default.
					if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
					{
						Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
					}
				}
				else if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
				{
					// Other has no buffer here, so its getter reads the value through its handle.
					Enabled = other.Enabled;
				}
			}
			// The flag is set only after every step has succeeded. If anything above throws, the
			// finally block disposes the base object before the exception propagates.
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalPen

	public GPOptionalPen( Vcl.IVclContainer container, int handle ) : base(container, handle)
		{
			bool constructed = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalPen

	public GPOptionalPen( Vcl.IVclContainer container, string property_name, GPOptionalPen other ) : base ( container, property_name, other )
		{
			bool constructed = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			if( other != null )
			{
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
					{
						Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
					}
				}
				else if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
				{
					Enabled = other.Enabled;
				}
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalPen

	public GPOptionalPen( Vcl.IVclContainer container, string property_name ) : base(container, property_name)
		{
			bool constructed = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalPen

	public GPOptionalPen( Vcl.IVclContainer container ) : base(container)
		{
			bool constructed = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalPen

	/// <summary>
	/// With no container or handle, the object always starts in buffering mode.
	/// </summary>
	public GPOptionalPen() : base()
		{
			bool constructed = false;
			try
			{
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalPen

	private void DisposeMembers()
		{
			if( m_IsDisposed )
			{
				return;
			}
		}//DisposeMembers

	/// <summary>
	/// On explicit disposal, this class's members are released first. base.Dispose(true) sits in a
	/// finally block, so the base class is released even if member disposal throws. From a
	/// finalizer, only the base class is called.
	/// </summary>
	protected override void Dispose( [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing )
		{
			if( disposing )
			{
				try
				{
					DisposeMembers();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}//Dispose

	/// <summary>
	/// Each VclTmpStorage field holds one value together with whether it was ever assigned
	/// (IsAssigned), which decides what is written back.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage< Boolean > Enabled;
		public __T_VCL_TMP_STORAGE__()
		{
		}
	}//__T_VCL_TMP_STORAGE__
}
}
////////////////////////////////////////////////////////////////////////////
//		Optional Multi Pen
////////////////////////////////////////////////////////////////////////////

namespace Ixvotix.SignalLab
{
/// <summary>
/// This is an optional pen that also owns a child collection of pens. That collection is created in
/// every constructor and released when this object is disposed.
/// </summary>
[Description( "Optional multipen settings." )]
[ToolboxItem( false )]
public class GPOptionalMultiPen : GPOptionalPen
{
	/// <summary>
	/// The child collection is registered under the property name "AdditionalPens". Every
	/// constructor assigns it before finishing successfully.
	/// </summary>
	private GPPenCollection __m_VCL_AdditionalPens = null;
[Browsable( true )]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
[Description( "Collection of additional optional pens." )]
public GPPenCollection AdditionalPens
	{
		get
		{
			return __m_VCL_AdditionalPens;
		}//Get
		set
		{
			// The old collection is detached from this object first. A new collection is then
			// built that copies from value, so the getter afterwards returns a different instance
			// than the one assigned.
			Remove_VCL_Child( __m_VCL_AdditionalPens );
			__m_VCL_AdditionalPens = new GPPenCollection( this , "AdditionalPens", value );
		}//Set

	}//AdditionalPens

	/// <summary>
	/// The collection's buffer is discarded before this object's own buffer and its base class's
	/// buffer.
	/// </summary>
	public override void VCL_DestroyIntStorge()
		{
			__m_VCL_AdditionalPens.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}//VCL_DestroyIntStorge

	/// <summary>
	/// The collection is created here even in handle mode, attached to this object under the same
	/// property name.
	/// </summary>
	public GPOptionalMultiPen( int handle ) : base(handle)
		{
			bool constructed = false;
			try
			{
			__m_VCL_AdditionalPens = new GPPenCollection( this , "AdditionalPens" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalMultiPen

	public GPOptionalMultiPen( Vcl.IVclContainer container, int handle, GPOptionalMultiPen other ) : base ( container, handle, other )
		{
			bool constructed = false;
			try
			{
			// The collection is built from other's pens when other is given, else without copying.
			if( other != null )
			{
				__m_VCL_AdditionalPens = new GPPenCollection( this , "AdditionalPens", other.AdditionalPens );
			}
			else
			{
				__m_VCL_AdditionalPens = new GPPenCollection( this , "AdditionalPens" );
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalMultiPen

	public GPOptionalMultiPen( Vcl.IVclContainer container, int handle ) : base(container, handle)
		{
			bool constructed = false;
			try
			{
			// The collection is created without copying. It gets its mode from this object, which
			// acts as its container.
			__m_VCL_AdditionalPens = new GPPenCollection( this , "AdditionalPens" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalMultiPen

	public GPOptionalMultiPen( Vcl.IVclContainer container, string property_name, GPOptionalMultiPen other ) : base ( container, property_name, other )
		{
			bool constructed = false;
			try
			{
			if( other != null )
			{
				__m_VCL_AdditionalPens = new GPPenCollection( this , "AdditionalPens", other.AdditionalPens );
			}
			else
			{
				__m_VCL_AdditionalPens = new GPPenCollection( this , "AdditionalPens" );
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalMultiPen

	public GPOptionalMultiPen( Vcl.IVclContainer container, string property_name ) : base(container, property_name)
		{
			bool constructed = false;
			try
			{
			__m_VCL_AdditionalPens = new GPPenCollection( this , "AdditionalPens" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalMultiPen

	public GPOptionalMultiPen( Vcl.IVclContainer container ) : base(container)
		{
			bool constructed = false;
			try
			{
			__m_VCL_AdditionalPens = new GPPenCollection( this , "AdditionalPens" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalMultiPen

	/// <summary>
	/// The parameterless base constructor has already created storage. The collection built here
	/// therefore sees a buffering container.
	/// </summary>
	public GPOptionalMultiPen() : base()
		{
			bool constructed = false;
			try
			{
			__m_VCL_AdditionalPens = new GPPenCollection( this , "AdditionalPens" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPOptionalMultiPen

	private void DisposeMembers()
		{
			if( m_IsDisposed )
			{
				return;
			}
			// Only the collection is released here. The pen's own state is released by
			// base.Dispose in the caller's finally block.
			if( __m_VCL_AdditionalPens != null )
			{
				__m_VCL_AdditionalPens.Dispose();
			}
		}//DisposeMembers

	protected override void Dispose( [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing )
		{
			if( disposing )
			{
				try
				{
					DisposeMembers();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}//Dispose
}
}
////////////////////////////////////////////////////////////////////////////
//		Basic Font
////////////////////////////////////////////////////////////////////////////

namespace Ixvotix.SignalLab
{
/// <summary>
/// Holds a font name and style. Each is kept either in private storage or on the native object
/// reached through the handle, under the property names "Name" and "Style".
/// </summary>
[ToolboxItem( false )]
[Description( "GDI+ basic font properties class." )]
public class GPBasicFont : Vcl.VclProperty
{
	/// <summary>
	/// While non-null, Name and Style are read from and written to this buffer instead of the
	/// native object.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

	public override void VCL_PopulateStorage( [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					// Name and Style are read through the handle because the field is not yet
					// assigned. Style is stored as its integer form from AsInt.
					storage.Name.Set( Name );
					storage.Style.Set( Style.AsInt() );
				}
				__VCL_TMP_Storage__ = storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}//VCL_PopulateStorage

	public override void VCL_PopulateFromStorage()
		{
			if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
			{
				__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				// The field is cleared first, so the Name setter and the Style getter below take
				// the native path.
				__VCL_TMP_Storage__ = null;
				if( storage.Name.IsAssigned() )
				{
					Name = storage.Name.Get();
				}
				if( storage.Style.IsAssigned() )
				{
					// The getter runs with the field now null, so it returns a FontStyles built
					// from the handle. FromInt is then applied to that object with the buffered
					// integer.
					Style.FromInt( storage.Style.Get() );
				}
			}
			base.VCL_PopulateFromStorage();
		}//VCL_PopulateFromStorage

	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[DefaultValue( "" )]
	[Browsable( true )]
	[Description( "Specifies the font name." )]
	[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof( UITypeEditor ))]
	public string Name
	{
		get
		{
			string result;
			// Unlike Style, Name falls through to the handle when storage exists but Name was
			// never assigned. With no handle either, the getter returns an empty string.
			if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Name.IsAssigned() )
			{
				result = __VCL_TMP_Storage__.Name.Get();
				return result;
			}
			if( Get_Own_Handle() != 0 )
			{
				// The native string property "Name" is read through the handle.
				result = Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "Name" );
				return result;
			}
			result = "";
			return result;
		}//Get
		set
		{
			// Setting Name before a handle exists creates the buffer, the same way Enabled does on
			// the pen.
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__.Name.Set( value );
			}
			else
			{
				Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "Name", value );
			}
		}//Set

	}//Name

[Browsable( true )]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof( UITypeEditor ))]
[Description( "Specifies the font style - Bold, Italic etc." )]
public FontStyles Style
	{
		get
		{
			FontStyles result;
			if( __VCL_TMP_Storage__ != null )
			{
				// In buffering mode, a new FontStyles is built from the stored integer. Changes
				// made to the returned object are not written back unless Style is assigned again.
				result = new FontStyles( __VCL_TMP_Storage__.Style.Get() );
				return result;
			}
			if( Get_Own_Handle() != 0 )
			{
				int style = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Style" );
				// The native integer is read first. The FontStyles is then built with the handle
				// and the property name alongside that value.
				result = new FontStyles( Get_VCL_Handle(), "Style", style );
				return result;
			}
			// With neither storage nor a handle, the getter reports a style built from 0.
			result = new FontStyles( 0 );
			return result;
		}//Get
		set
		{
			if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			if( __VCL_TMP_Storage__ != null )
			{
				// Styles are exchanged as integers through AsInt in both modes.
				__VCL_TMP_Storage__.Style.Set( value.AsInt() );
			}
			else
			{
				Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Style", value.AsInt() );
			}
		}//Set

	}//Style

	/// <summary>
	/// The buffered name and style are discarded without being pushed to the handle.
	/// </summary>
	public override void VCL_DestroyIntStorge()
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__VCL_TMP_Storage__ = null;
			}
			base.VCL_DestroyIntStorge();
		}//VCL_DestroyIntStorge

	public GPBasicFont( int handle ) : base(handle)
		{
		}//GPBasicFont

	public GPBasicFont( Vcl.IVclContainer container, int handle, GPBasicFont other ) : base ( container, handle, other )
		{
			bool constructed = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			if( other != null )
			{
				// When other is buffering, only the fields it actually assigned are copied. An
				// unassigned Style in other leaves this object's Style untouched.
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Name.IsAssigned() )
					{
						Name = other.__VCL_TMP_Storage__.Name.Get();
					}
					if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
					{
						// A new FontStyles is built from other's stored integer and passed through
						// this object's setter. The setter buffers it or sends it to the handle,
						// depending on this object's mode.
						Style = new FontStyles( other.__VCL_TMP_Storage__.Style.Get() );
					}
				}
				else if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
				{
					// Other's values are read through its getters, which use its handle.
					Name = other.Name;
					Style = other.Style;
				}
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPBasicFont

	public GPBasicFont( Vcl.IVclContainer container, int handle ) : base(container, handle)
		{
			bool constructed = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPBasicFont

	public GPBasicFont( Vcl.IVclContainer container, string property_name, GPBasicFont other ) : base ( container, property_name, other )
		{
			bool constructed = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			if( other != null )
			{
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.Name.IsAssigned() )
					{
						Name = other.__VCL_TMP_Storage__.Name.Get();
					}
					if( other.__VCL_TMP_Storage__.Style.IsAssigned() )
					{
						Style = new FontStyles( other.__VCL_TMP_Storage__.Style.Get() );
					}
				}
				else if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
				{
					Name = other.Name;
					Style = other.Style;
				}
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPBasicFont

	public GPBasicFont( Vcl.IVclContainer container, string property_name ) : base(container, property_name)
		{
			bool constructed = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPBasicFont

	public GPBasicFont( Vcl.IVclContainer container ) : base(container)
		{
			bool constructed = false;
			try
			{
			if( container.Get_Has_Storage() )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPBasicFont

	public GPBasicFont() : base()
		{
			bool constructed = false;
			try
			{
			// With no container or handle, the font always starts in buffering mode.
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPBasicFont

	private void DisposeMembers()
		{
			if( m_IsDisposed )
			{
				return;
			}
		}//DisposeMembers

	/// <summary>
	/// The base class is released in a finally block, so it is released even if member cleanup
	/// throws.
	/// </summary>
	protected override void Dispose( [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing )
		{
			if( disposing )
			{
				try
				{
					DisposeMembers();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}//Dispose

	/// <summary>
	/// One assignable slot per buffered property. Style is held as an Int32, not as FontStyles.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<String> Name;
		public Vcl.VclTmpStorage<Int32> Style;
		public __T_VCL_TMP_STORAGE__()
		{
		}
	}//__T_VCL_TMP_STORAGE__
}
}
////////////////////////////////////////////////////////////////////////////
//		Simple Brush Font
////////////////////////////////////////////////////////////////////////////

namespace Ixvotix.SignalLab
{
/// <summary>
/// Extends the basic font with a Brush child object, which is created in every constructor,
/// registered under "Brush", and released on disposal.
/// </summary>
[ToolboxItem( false )]
[Description( "GDI+ font properties class." )]
public class GPSimpleBrushFont : GPBasicFont
{
	/// <summary>
	/// The child brush is owned by this font. Every constructor assigns it before finishing
	/// successfully.
	/// </summary>
	private GPBrush __m_VCL_Brush = null;
[Description( "Specifies the brush settings of the font." )]
[Browsable( true )]
[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof( UITypeEditor ))]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
public GPBrush Brush
	{
		get
		{
			return __m_VCL_Brush;
		}//Get
		set
		{
			// The old brush is detached first. The new brush copies from value, so the stored
			// brush is never the instance passed in.
			Remove_VCL_Child( __m_VCL_Brush );
			__m_VCL_Brush = new GPBrush( this , "Brush", value );
		}//Set

	}//Brush

	public override void VCL_DestroyIntStorge()
		{
			// The brush's buffer is cleared before the font's own Name and Style buffer.
			__m_VCL_Brush.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}//VCL_DestroyIntStorge

	public GPSimpleBrushFont( int handle ) : base(handle)
		{
			bool constructed = false;
			try
			{
			// The brush is attached to this font under the property name "Brush" without copying
			// from another brush.
			__m_VCL_Brush = new GPBrush( this , "Brush" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleBrushFont

	public GPSimpleBrushFont( Vcl.IVclContainer container, int handle, GPSimpleBrushFont other ) : base ( container, handle, other )
		{
			bool constructed = false;
			try
			{
			// The brush is built from other's brush when other is given, else without copying.
			if( other != null )
			{
				__m_VCL_Brush = new GPBrush( this , "Brush", other.Brush );
			}
			else
			{
				__m_VCL_Brush = new GPBrush( this , "Brush" );
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleBrushFont

	public GPSimpleBrushFont( Vcl.IVclContainer container, int handle ) : base(container, handle)
		{
			bool constructed = false;
			try
			{
			__m_VCL_Brush = new GPBrush( this , "Brush" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleBrushFont

	public GPSimpleBrushFont( Vcl.IVclContainer container, string property_name, GPSimpleBrushFont other ) : base ( container, property_name, other )
		{
			bool constructed = false;
			try
			{
			if( other != null )
			{
				__m_VCL_Brush = new GPBrush( this , "Brush", other.Brush );
			}
			else
			{
				__m_VCL_Brush = new GPBrush( this , "Brush" );
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleBrushFont

	public GPSimpleBrushFont( Vcl.IVclContainer container, string property_name ) : base(container, property_name)
		{
			bool constructed = false;
			try
			{
			__m_VCL_Brush = new GPBrush( this , "Brush" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleBrushFont

	public GPSimpleBrushFont( Vcl.IVclContainer container ) : base(container)
		{
			bool constructed = false;
			try
			{
			__m_VCL_Brush = new GPBrush( this , "Brush" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleBrushFont

	public GPSimpleBrushFont() : base()
		{
			bool constructed = false;
			try
			{
			// The base constructor has already put the font into buffering mode, so the brush
			// built here finds a buffering container.
			__m_VCL_Brush = new GPBrush( this , "Brush" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleBrushFont

	private void DisposeMembers()
		{
			if( m_IsDisposed )
			{
				return;
			}
			if( __m_VCL_Brush != null )
			{
				// Only the brush is released here. The font's base state is released by
				// base.Dispose in the caller's finally block.
				__m_VCL_Brush.Dispose();
			}
		}//DisposeMembers

	protected override void Dispose( [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing )
		{
			if( disposing )
			{
				try
				{
					DisposeMembers();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}//Dispose
}
}
////////////////////////////////////////////////////////////////////////////
//		Simple Font
////////////////////////////////////////////////////////////////////////////

namespace Ixvotix.SignalLab
{
/// <summary>
/// Adds a contour pen to the brush font. Together with the pen's own collection, this gives a chain
/// of owned children: font, then pen, then the additional pens collection.
/// </summary>
[Description( "GDI+ basic font properties class." )]
[ToolboxItem( false )]
public class GPSimpleFont : GPSimpleBrushFont
{
	/// <summary>
	/// The outline pen owned by this font, registered under "Pen". Disposing the font releases it,
	/// and the pen in turn releases its collection.
	/// </summary>
	private GPOptionalMultiPen __m_VCL_Pen = null;
[Browsable( true )]
[Description( "Specifies the pen settings to be used for the font contour drawing." )]
[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof( UITypeEditor ))]
[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
public GPOptionalMultiPen Pen
	{
		get
		{
			return __m_VCL_Pen;
		}//Get
		set
		{
			// The previous pen is detached first. A new GPOptionalMultiPen is then built that
			// copies from value, including its Enabled flag and its additional pens.
			Remove_VCL_Child( __m_VCL_Pen );
			__m_VCL_Pen = new GPOptionalMultiPen( this , "Pen", value );
		}//Set

	}//Pen

	public override void VCL_DestroyIntStorge()
		{
			// The pen's buffers, including those of its collection, are discarded before the
			// brush's and the font's.
			__m_VCL_Pen.VCL_DestroyIntStorge();
			base.VCL_DestroyIntStorge();
		}//VCL_DestroyIntStorge

	public GPSimpleFont( int handle ) : base(handle)
		{
			bool constructed = false;
			try
			{
			// The pen is created without copying. It takes its buffering mode from this font
			// through Get_Has_Storage.
			__m_VCL_Pen = new GPOptionalMultiPen( this , "Pen" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleFont

	public GPSimpleFont( Vcl.IVclContainer container, int handle, GPSimpleFont other ) : base ( container, handle, other )
		{
			bool constructed = false;
			try
			{
			// The pen is built from other's pen when other is given, else without copying.
			if( other != null )
			{
				// The copy takes other.Pen's buffered values, or the values reached through its
				// handle, as described for the pen's own copying constructor.
				__m_VCL_Pen = new GPOptionalMultiPen( this , "Pen", other.Pen );
			}
			else
			{
				__m_VCL_Pen = new GPOptionalMultiPen( this , "Pen" );
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleFont

	public GPSimpleFont( Vcl.IVclContainer container, int handle ) : base(container, handle)
		{
			bool constructed = false;
			try
			{
			__m_VCL_Pen = new GPOptionalMultiPen( this , "Pen" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleFont

	public GPSimpleFont( Vcl.IVclContainer container, string property_name, GPSimpleFont other ) : base ( container, property_name, other )
		{
			bool constructed = false;
			try
			{
			if( other != null )
			{
				__m_VCL_Pen = new GPOptionalMultiPen( this , "Pen", other.Pen );
			}
			else
			{
				__m_VCL_Pen = new GPOptionalMultiPen( this , "Pen" );
			}
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleFont

	public GPSimpleFont( Vcl.IVclContainer container, string property_name ) : base(container, property_name)
		{
			bool constructed = false;
			try
			{
			__m_VCL_Pen = new GPOptionalMultiPen( this , "Pen" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleFont

	public GPSimpleFont( Vcl.IVclContainer container ) : base(container)
		{
			bool constructed = false;
			try
			{
			__m_VCL_Pen = new GPOptionalMultiPen( this , "Pen" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleFont

	public GPSimpleFont() : base()
		{
			bool constructed = false;
			try
			{
			// With the parameterless base chain, the font is already buffering, so the pen created
			// here also starts buffering.
			__m_VCL_Pen = new GPOptionalMultiPen( this , "Pen" );
			constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					base.Dispose( true );
				}
			}
		}//GPSimpleFont

	private void DisposeMembers()
		{
			if( m_IsDisposed )
			{
				return;
			}
			if( __m_VCL_Pen != null )
			{
				// Disposing the pen also disposes its additional pens collection. The brush and
				// the font's base state are released by the base Dispose calls that follow in the
				// finally block.
				__m_VCL_Pen.Dispose();
			}
		}//DisposeMembers

	protected override void Dispose( [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing )
		{
			if( disposing )
			{
				try
				{
					DisposeMembers();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}//Dispose
}
}
