/*
 * Stores a single integer Size the same way GPBrushFont does, on top of GPSimpleFont: buffered
 * while there is no own handle, written through to the native handle otherwise. GPOptionalText
 * creates one as its Font child and passes itself as the container, so this object is buffered
 * exactly when that text has a buffer at that moment. Buffered values reach the handle only when
 * VCL_PopulateFromStorage runs with a handle present, and VCL_DestroyIntStorge drops them instead.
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
public class GPFont : GPSimpleFont
{
	private class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<int>  Size;
		
	}
	
	/// <summary>
	/// While this is non-null, Size reads and writes use the buffer and never touch the handle.
	/// </summary>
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
         // Without an own handle there is no live value to copy, so the new buffer starts empty.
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
         // The buffer is cleared before the assignment below; otherwise the setter would store
         // Size back into this same buffer.
         __VCL_TMP_Storage__ = null;
		 if( storage.Size.IsAssigned() )
		    this.Size = storage.Size.Get();
		 
      }

      base.VCL_PopulateFromStorage();
    }

    #region Properties

    

	[Description("Specifies the size of the font.")]
	[Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(UITypeEditor))]
	[Browsable(true)]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	public int Size
	{
		get
		{
		    int result;
		    if( __VCL_TMP_Storage__ != null )
		       result = __VCL_TMP_Storage__.Size.Get();
            else
            if( Get_Own_Handle() != 0 )
			{
				// Live read through the handle, reached only when no buffer exists.
				result = Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Size" );
			}
			else
			{
			  // With neither a buffer nor an own handle, 0 is returned without creating a buffer.
			  result = 0;
			}
			return result;
		}

		set
		{
		// E.g. setting 10 on a handleless, unbuffered object creates the buffer and stores 10;
		// with an own handle and no buffer, the 10 goes to VCL_SetIntegerProperty.
		if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
		  __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		  
		if( __VCL_TMP_Storage__ != null )
		  __VCL_TMP_Storage__.Size.Set( value );
		else
			Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Size", value );
		}
	}
	#endregion Properties

    public override void VCL_DestroyIntStorge()
    {
       if( __VCL_TMP_Storage__ != null )
       {
         __VCL_TMP_Storage__ = null;
       }
      base.VCL_DestroyIntStorge();
    }
	#region Constructors
		public GPFont( int handle ) : base( handle )
		{
		}

		/// <summary>
		/// The buffer is created first so the Size copy below is buffered when the container is;
		/// with other null the object keeps its defaults.
		/// </summary>
		public GPFont( Vcl.IVclContainer container, int handle, GPFont other ) : base( container, handle, other )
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
			
			   // Reached only when other has no buffer; with no own handle either, other.Size
			   // would just yield 0, so the copy is skipped.
			   if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
				 return;
				  
			   this.Size = other.Size;
			}
		    catch
		    {
		       // The base cleanup runs before rethrowing, because a throwing constructor hands no
		       // object back to be disposed.
		       base.Dispose( true );
			   throw;
		    }
		}

		public GPFont( Vcl.IVclContainer container, int handle ) : base( container, handle )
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

		public GPFont( Vcl.IVclContainer container, string property_name, GPFont other ) : base( container, property_name, other )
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

		public GPFont( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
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

		public GPFont( Vcl.IVclContainer container ) : base( container )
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
		/// Always starts buffered, so Size values set before any handle exists are kept.
		/// </summary>
		public GPFont() : base()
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
       /// Only disposing true runs DisposeMembers; the base cleanup runs on both paths.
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
