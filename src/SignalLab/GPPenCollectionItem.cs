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
// Description: Pen collection item.

[ToolboxItem(false)]
[Description("Pen collection item.")]
public class GPPenCollectionItem : VclCollectionItem
{
	private
		GPPen __m_VCL_Pen;
	/// <summary>
	/// After a base update the Pen child is rebuilt bound as "Pen". Its previous values are not
	/// copied over.
	/// </summary>
	public override void VCLUpdate()
	{
		base.VCLUpdate();
		Remove_VCL_Child( __m_VCL_Pen );
		__m_VCL_Pen = new GPPen( this, "Pen" );
	}

// Description: Specifies the pen settings to be used for the drawing.

	[Browsable(true)]
	[Description("Specifies the pen settings to be used for the drawing.")]
[Editor(typeof( Ixvotix.Design.SignalLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public
		 GPPen Pen
	{
		get
		{
			return __m_VCL_Pen;
		}
		// A copy of the value is stored bound as "Pen", so later changes to the caller's pen do
		// not reach this item.
		set
		{
			Remove_VCL_Child( __m_VCL_Pen );
			__m_VCL_Pen = new GPPen( this, "Pen", value );
		}
	}

	/// <summary>
	/// Every constructor creates the pen, a copy constructor with a null other too.
	/// </summary>
	public override void VCL_DestroyIntStorge()
	{
		__m_VCL_Pen.VCL_DestroyIntStorge();
		base.VCL_DestroyIntStorge();
	}

// Description: VCL TGPPenCollectionItem Constructor

	public
		GPPenCollectionItem( int handle ) : base(handle)
	{
		try
		{
			__m_VCL_Pen = new GPPen( this, "Pen" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPenCollectionItem Copy Constructor

	public
		GPPenCollectionItem( IVclContainer container, int handle, GPPenCollectionItem other ) : base( container, handle, other )
	{
		try
		{
			// With a null other, __m_VCL_Pen is created without copying.
			if( other == null )
			{
				__m_VCL_Pen = new GPPen( this, "Pen" );
				return;
			}
			__m_VCL_Pen = new GPPen( this, "Pen", other.Pen );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPenCollectionItem Constructor

	public GPPenCollectionItem( IVclContainer container, int handle ): base(container, handle)
	{
		try
		{
			__m_VCL_Pen = new GPPen( this, "Pen" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPenCollectionItem Copy Constructor

	public
		GPPenCollectionItem( IVclContainer container, string property_name, GPPenCollectionItem other ) : base( container, property_name, other )
	{
		try
		{
			if( other == null )
			{
				__m_VCL_Pen = new GPPen( this, "Pen" );
				return;
			}
			__m_VCL_Pen = new GPPen( this, "Pen", other.Pen );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPenCollectionItem Constructor

	public GPPenCollectionItem( IVclContainer container, string property_name): base(container, property_name)
	{
		try
		{
			__m_VCL_Pen = new GPPen( this, "Pen" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPenCollectionItem Constructor

	public GPPenCollectionItem( IVclContainer container ): base(container)
	{
		try
		{
			__m_VCL_Pen = new GPPen( this, "Pen" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}


// Description: VCL TGPPenCollectionItem Constructor

	public
		GPPenCollectionItem()
	{
		try
		{
			__m_VCL_Pen = new GPPen( this, "Pen" );
		}
		catch
		{
			base.Dispose( true );
			throw;
		}
	}
	/// <summary>
	/// Runs at most once, guarded by m_IsDisposed, and releases the pen if one exists.
	/// </summary>
	private void DisposeMembers()
	{
		if( m_IsDisposed )
			return;
		if( __m_VCL_Pen != null )
			__m_VCL_Pen.Dispose();
	}

	/// <summary>
	/// The pen is released only when disposing explicitly, and the base dispose always runs
	/// afterwards.
	/// </summary>
	protected override void Dispose([ System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1) ] bool disposing)
	{
		if( !disposing )
		{
			base.Dispose(disposing);
			return;
		}
		try
		{
			DisposeMembers();
		}
		finally
		{
		base.Dispose( disposing );
		}
	}
}
//--class TGPPenCollectionItem
}
