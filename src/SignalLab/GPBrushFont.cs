/*
 * Keeps one integer Size either in a private buffer or on the native handle, depending on whether
 * an own handle exists. Without a handle the setter buffers values. VCL_PopulateStorage snapshots
 * the live value into a new buffer, and VCL_PopulateFromStorage detaches the buffer and replays
 * assigned values onto the handle. Constructors use a buffer when the container has one, and copy
 * constructors take Size from the source's buffer or else from its handle.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;


using Vcl.Native;

namespace Ixvotix.SignalLab
{
[ToolboxItem( false )]
[Description( "GDI+ font properties class." )]
public class GPBrushFont : GPSimpleBrushFont
{
	/// <summary>
	/// Get_Has_Storage reports only whether this buffer exists, not whether Size was set in it.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<int>  Size;
		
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
         // The snapshot is taken only with an own handle; otherwise the buffer stays unassigned
         // and nothing is replayed later.
         if( Get_Own_Handle() != 0 )
         {
            storage.Size.Set( this.Size );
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
         // Detaching the buffer first makes the setter write through to the handle instead of back
         // into the buffer; e.g. a buffered 12 becomes VCL_SetIntegerProperty on "Size" with 12.
         __VCL_TMP_Storage__ = null;
		 if( storage.Size.IsAssigned() )
		    this.Size = storage.Size.Get();
		 
      }

      base.VCL_PopulateFromStorage();
    }

    #region Properties

    

	[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
	[Description("Specifies the size of the font.")]
	[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
	public int Size
	{
		get
		{
		    int result;
		    // A present buffer wins even if Size was never set in it; with neither a buffer nor an
		    // own handle the result is 0.
		    if( __VCL_TMP_Storage__ != null )
		       result = __VCL_TMP_Storage__.Size.Get();
            else
            if( Get_Own_Handle() != 0 )
			{
				result = Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Size" );
			}
			else
			{
			  result = 0;
			}
			return result;
		}

		set
		{
		// Without an own handle a buffer is created on demand, so early values wait there for
		// VCL_PopulateFromStorage.
		if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
		  __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		  
		if( __VCL_TMP_Storage__ != null )
		  __VCL_TMP_Storage__.Size.Set( value );
		else
			Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Size", value );
		}
	}
	#endregion Properties

    /// <summary>
    /// Discards the buffer without replaying it, so a buffered Size not yet written to a handle is
    /// dropped.
    /// </summary>
    public override void VCL_DestroyIntStorge()
    {
       if( __VCL_TMP_Storage__ != null )
       {
         __VCL_TMP_Storage__ = null;
       }
      base.VCL_DestroyIntStorge();
    }
	#region Constructors
		public GPBrushFont( int handle ) : base( handle )
		{
		}

		/// <summary>
		/// Copy order: an assigned Size in other's buffer; nothing if other has neither a buffer
		/// nor an own handle; else other.Size read from its handle. The buffer created from the
		/// container decides whether the copy is buffered or written through.
		/// </summary>
		public GPBrushFont( Vcl.IVclContainer container, int handle, GPBrushFont other ) : base( container, handle, other )
		{
		    try
		    {
		       if( container.Get_Has_Storage() )
			     __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			   
			   if( other == null )
			       return;
		        
			   if( other.__VCL_TMP_Storage__ != null )
			   {
		         if( other.__VCL_TMP_Storage__.Size.IsAssigned() )
			        this.Size = other.__VCL_TMP_Storage__.Size.Get();
			         
			         
		         return;
			   }
			
			   if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				 return;
				  
			   this.Size = other.Size;
			}
		    catch
		    {
		       // Disposes what the base constructor set up before rethrowing, since a failed
		       // constructor returns nothing the caller could dispose.
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPBrushFont( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
		    try
		    {
                if( ! container.Get_Has_Storage() )
                  return;
            
		       __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPBrushFont( Vcl.IVclContainer container, string property_name, GPBrushFont other ) : base( container, property_name, other )
		{
		    try
		    {
		       if( container.Get_Has_Storage() )
			     __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			   
			   if( other == null )
			       return;
		        
			   if( other.__VCL_TMP_Storage__ != null )
			   {
		         if( other.__VCL_TMP_Storage__.Size.IsAssigned() )
			        this.Size = other.__VCL_TMP_Storage__.Size.Get();
			         
			         
		         return;
			   }
			
			   if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				 return;
				  
			   this.Size = other.Size;
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPBrushFont( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
		    try
		    {
                if( ! container.Get_Has_Storage() )
                  return;
            
		       __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPBrushFont( Vcl.IVclContainer container ) : base( container )
		{
		    try
		    {
                if( ! container.Get_Has_Storage() )
                  return;
            
		       __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}
		    catch
		    {
		       base.Dispose( true );
			   throw;
		    }
		}

		/// <summary>
		/// Having no container or handle, this form always starts buffered.
		/// </summary>
		public GPBrushFont() : base()
		{
		    try
		    {
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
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
      }

       /// <summary>
       /// With disposing false only the base cleanup runs; otherwise DisposeMembers runs first and
       /// the base cleanup still runs if it throws.
       /// </summary>
       protected override void Dispose( [MarshalAs(UnmanagedType.U1)]bool disposing )
       {
          if( ! disposing )
          {
            base.Dispose( false );
            return;
          }

          try
          {
            DisposeMembers();
          }
          finally
          {
            base.Dispose( true );
          }
       }

}
}
