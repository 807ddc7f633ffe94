/*
 * Combines a boolean Enabled setting with an owned GPFont child registered under the name "Font".
 * Enabled is buffered or sent to the native handle the same way Size is in GPFont. Constructors
 * create any buffer before the font and pass themselves as its container, so the child's buffering
 * follows this object's, and copy constructors also copy the source's font. VCL_DestroyIntStorge
 * and disposal cascade to the font, and the Font setter replaces the child rather than editing it.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;


using Vcl.Native;

namespace Ixvotix.SignalLab
{
[Description( "Optional GDI+ text properties class." )]
[ToolboxItem( false )]
public class GPOptionalText : global::Vcl.VclProperty
{
	/// <summary>
	/// Buffer for Enabled; unlike GPFont's Size, the getter uses it only if Enabled was assigned.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<bool>  Enabled;
		
	}
	
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
    
    [return: MarshalAs(UnmanagedType.U1)]
	public override bool Get_Has_Storage()
	{
		return __VCL_TMP_Storage__ != null;
	}

    public override void VCL_PopulateStorage([MarshalAs(UnmanagedType.U1)]bool InvalidateHandle)
    {
      if( __VCL_TMP_Storage__ == null )
      {
         __T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
         // With no own handle Enabled stays unassigned, so the getter keeps returning the default
         // true until it is set.
         if( Get_Own_Handle() != 0 )
         {
            storage.Enabled.Set( this.Enabled );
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
         // Detached first so the Enabled setter writes 1 or 0 to the handle rather than into this
         // buffer.
         __VCL_TMP_Storage__ = null;
		 if( storage.Enabled.IsAssigned() )
		    this.Enabled = storage.Enabled.Get();
		 

      }

      base.VCL_PopulateFromStorage();
    }

    #region Properties

    /// <summary>
    /// Set by every constructor and replaced, never cleared, by the Font setter, so
    /// VCL_DestroyIntStorge calls it without a null check.
    /// </summary>
    private GPFont __m_VCL_Font;

	[Description("Specifies the font of the text.")]
	[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
	[Browsable(true)]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public  GPFont Font
	{
	   get  { return __m_VCL_Font; }
	   set  
	   {
	      
	      // The old child is detached before a new GPFont named "Font" is built from value; a null
	      // value yields a fresh font with nothing copied, and Font then returns the new object,
	      // not value.
	      this.Remove_VCL_Child( __m_VCL_Font );
          __m_VCL_Font = new GPFont( this, "Font", value );
      }
	}

	[Description("Enables or disables the text.")]
	[DefaultValue(true)]
    [Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
	[Browsable(true)]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public bool Enabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
		    bool result;
		    // An assigned buffer value wins; an unassigned one falls through to the handle, and
		    // with neither the default true is returned, matching DefaultValue(true).
		    if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Enabled.IsAssigned() )
		       result = __VCL_TMP_Storage__.Enabled.Get();
            else
            if( Get_Own_Handle() != 0 )
			{
				// Any nonzero integer counts as true, e.g. 0 gives false and 5 gives true.
				result = ( Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0 );
			}
			else
			{
			  result = true;
			}
			return result;
		}

		[param:MarshalAs(UnmanagedType.U1)]
		set
		{
		// Without an own handle a buffer is created, so an Enabled set before a handle exists
		// waits there.
		if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
		  __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		  
		if( __VCL_TMP_Storage__ != null )
		  __VCL_TMP_Storage__.Enabled.Set( value );
		else
			Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
		}
	}
	#endregion Properties

    public override void VCL_DestroyIntStorge()
    {
       if( __VCL_TMP_Storage__ != null )
       {
         __VCL_TMP_Storage__ = null;
       }
      // Clears the font's buffer too, so a buffered Size in the font is also discarded, not
      // replayed.
      __m_VCL_Font.VCL_DestroyIntStorge();
      base.VCL_DestroyIntStorge();
    }
	#region Constructors
		/// <summary>
		/// This form never creates a buffer, so its font child is created unbuffered.
		/// </summary>
		public GPOptionalText( int handle ) : base( handle )
		{
		    try
		    {
				__m_VCL_Font = new GPFont( this, "Font" );
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPOptionalText( Vcl.IVclContainer container, int handle, GPOptionalText other ) : base( container, handle, other )
		{
		    try
		    {
		       // The buffer must exist before the font below is built so the font sees this object
		       // as buffered.
		       if( container.Get_Has_Storage() )
			     __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			   
			   if( other == null )
			   {
			       __m_VCL_Font = new GPFont( this, "Font" );
			       return;
			   }
		    
		       // The font is copied from other.Font before Enabled, whichever Enabled path
		       // follows.
		       __m_VCL_Font = new GPFont( this, "Font", other.Font );
		        
			   if( other.__VCL_TMP_Storage__ != null )
			   {
		         if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
			        this.Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
			         
			         
		         return;
			   }
			
			   // Other has no buffer here; with no own handle too, its Enabled would only give the
			   // default true, so nothing is copied.
			   if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				 return;
				  
			   this.Enabled = other.Enabled;
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPOptionalText( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
		    try
		    {
                if( container.Get_Has_Storage() )
		           __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				   
				__m_VCL_Font = new GPFont( this, "Font" );
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPOptionalText( Vcl.IVclContainer container, string property_name, GPOptionalText other ) : base( container, property_name, other )
		{
		    try
		    {
		       if( container.Get_Has_Storage() )
			     __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			   
			   if( other == null )
			   {
			       __m_VCL_Font = new GPFont( this, "Font" );
			       return;
			   }
		    
		       __m_VCL_Font = new GPFont( this, "Font", other.Font );
		        
			   if( other.__VCL_TMP_Storage__ != null )
			   {
		         if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
			        this.Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
			         
			         
		         return;
			   }
			
			   if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				 return;
				  
			   this.Enabled = other.Enabled;
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPOptionalText( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
		    try
		    {
                if( container.Get_Has_Storage() )
		           __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				   
				__m_VCL_Font = new GPFont( this, "Font" );
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPOptionalText( Vcl.IVclContainer container ) : base( container )
		{
		    try
		    {
                if( container.Get_Has_Storage() )
		           __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				   
				__m_VCL_Font = new GPFont( this, "Font" );
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPOptionalText() : base()
		{
		    try
		    {
				// The buffer is created ahead of the font, so this form's font always starts
				// buffered too.
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				__m_VCL_Font = new GPFont( this, "Font" );
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		#endregion Constructors

      private void DisposeMembers()
      {
         if( m_IsDisposed )
            return ;

         // Disposing the text also disposes the font child it created, unless m_IsDisposed already
         // returned early.
         if( __m_VCL_Font != null ) __m_VCL_Font.Dispose();
      }

       protected override void Dispose( [MarshalAs(UnmanagedType.U1)]bool disposing )
       {
          if( ! disposing )
          {
            base.Dispose( false );
            return;
          }

          try
          {
            // The finally block still runs base disposal if disposing the font throws.
            DisposeMembers();
          }
          finally
          {
            base.Dispose( true );
          }
       }

}
}
