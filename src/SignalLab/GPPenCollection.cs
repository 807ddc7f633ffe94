/*
 * Fixes the generic VclCollectionProperty to GPPenCollectionItem. The three CreateInstance
 * overrides tell the base how to build an item: by copying from a container, name and source item,
 * from an integer handle, or detached. The indexer and the add, insert and remove methods pass
 * straight through to base with the item type fixed. All constructors only forward to the matching
 * base constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
/// <summary>
/// Connects the collection to GPPenCollectionCollectionEditor for editing at design time.
/// </summary>
[Editor( typeof( GPPenCollectionCollectionEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]

// Description: Collection of GPPenCollectionItem items.

public class GPPenCollection : VclCollectionProperty<GPPenCollectionItem>
{
	protected override GPPenCollectionItem CreateInstance( IVclContainer container, string property_name, GPPenCollectionItem other )
	{
		// A null other still yields an item with its own new pen, because the item's copy
		// constructor builds one when there is no source.
		return new GPPenCollectionItem( container, property_name, other );
	}
	protected override GPPenCollectionItem CreateInstance( Int32 CollectionItem )
	{
		// Builds an item bound to an existing native item through its integer handle.
		return new GPPenCollectionItem(CollectionItem);
	}
    protected override GPPenCollectionItem CreateInstance()
    {
        return new GPPenCollectionItem();
    }
	/// <summary>
	/// Hides the base indexer so callers get GPPenCollectionItem without a cast.
	/// </summary>
	public 
		new GPPenCollectionItem this[ Int32 index ]
	{
		get
		{
			return base.GetItem( index );
		}
		set
		{
			base.SetItem( index, value );
		}
	}


	/// <summary>
	/// Internal entry that returns the item created by the base IntAdd.
	/// </summary>
	internal GPPenCollectionItem IntAdd()
	{
		return base.IntAdd();
	}
	public void Insert( Int32 index, GPPenCollectionItem value )
	{
		  base.Insert( index, value );
	}
	public void Add( GPPenCollectionItem value )
	{
		  base.Add( value );
	}
	public GPPenCollectionItem Add()
	{
		return base.Add();
	}
	public override void Add( Int32 count )
	{
		  base.Add( count );
	}
	public void AddRange( GPPenCollectionItem[] value )
	{
		  base.AddRange( value);
	}
	public void Remove( Int32 index )
	{
 		base.Remove( index );
	}
	public void Remove( GPPenCollectionItem value )
	{
 		base.Remove( value );
	}
	public Int32 IndexOf( GPPenCollectionItem value )
	{
		// Searches the underlying List directly, so matching follows whatever equality that list
		// applies.
		return List.IndexOf(value);
	}

	public override void VCL_DestroyIntStorge()
	{
		// Adds nothing over the base; the items are left to the base collection's handling.
		base.VCL_DestroyIntStorge();
	}

// Description: VCL TGPPenCollection Constructor

	public
		GPPenCollection( int handle ) : base(handle)
	{
	}


// Description: VCL TGPPenCollection Copy Constructor

	public
		GPPenCollection( IVclContainer container, int handle, GPPenCollection other ) : base( container, handle, other )
	{
	}


// Description: VCL TGPPenCollection Constructor

	public GPPenCollection( IVclContainer container, int handle ): base(container, handle)
	{
	}


// Description: VCL TGPPenCollection Copy Constructor

	public
		GPPenCollection( IVclContainer container, string property_name, GPPenCollection other ) : base( container, property_name, other )
	{
	}


// Description: VCL TGPPenCollection Constructor

	public GPPenCollection( IVclContainer container, string property_name): base(container, property_name)
	{
	}


// Description: VCL TGPPenCollection Constructor

	public GPPenCollection( IVclContainer container ): base(container)
	{
	}


// Description: VCL TGPPenCollection Constructor

	public
		GPPenCollection()
	{
	}
}
//--class TGPPenCollection
}
