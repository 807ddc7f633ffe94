/*
 * Typed wrapper that exposes a VCL-backed collection property as a list of CaptionCollectionItem
 * objects. The base class does the storage and native work and calls back into the CreateInstance
 * overloads whenever it needs a new item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Ixvotix.SignalLab
{
	[System.ComponentModel.Editor( typeof( Ixvotix.SignalLab.CaptionCollectionCollectionEditor ), typeof( UITypeEditor ) )]
	public class CaptionCollection : Vcl.VclCollectionProperty<SignalLab.CaptionCollectionItem>
	{
		/// <summary>
		/// Factory the base calls to build an item copied from other into a container under a
		/// property name.
		/// </summary>
		protected override SignalLab.CaptionCollectionItem CreateInstance(Vcl.IVclContainer container, string property_name, SignalLab.CaptionCollectionItem other)
		{
			return new SignalLab.CaptionCollectionItem(container, property_name, other);
		}

		/// <summary>
		/// Factory for an item that wraps an existing native collection item by its handle.
		/// </summary>
		protected override SignalLab.CaptionCollectionItem CreateInstance( int CollectionItem )
		{
			return new SignalLab.CaptionCollectionItem( CollectionItem );
		}

		/// <summary>
		/// Factory for a detached item with no container or handle.
		/// </summary>
		protected override SignalLab.CaptionCollectionItem CreateInstance()
		{
			return new SignalLab.CaptionCollectionItem();
		}

		/// <summary>
		/// Hides the base indexer so callers get the item type without a cast. Both get and set
		/// delegate to the base.
		/// </summary>
		public new SignalLab.CaptionCollectionItem this[ int index ]
		{
			get
			{
				return GetItem( index );
			}
			set
			{
				SetItem( index, value );
			}
		}

		/// <summary>
		/// Internal typed access to the base's IntAdd, for use within this assembly.
		/// </summary>
		internal SignalLab.CaptionCollectionItem IntAdd()
		{
			return base.IntAdd();
		}

		public void Insert( int index, SignalLab.CaptionCollectionItem value )
		{
			base.Insert( index, value );
		}

		public void Add( SignalLab.CaptionCollectionItem value )
		{
			base.Add( value );
		}

		public new SignalLab.CaptionCollectionItem Add()
		{
			return base.Add();
		}

		public override void Add( int count )
		{
			base.Add( count );
		}

		public void AddRange( SignalLab.CaptionCollectionItem[] value )
		{
			base.AddRange( value );
		}

		public void Remove( int index )
		{
			base.Remove( index );
		}

		public void Remove( SignalLab.CaptionCollectionItem value )
		{
			base.Remove( value );
		}

		/// <summary>
		/// Looks the item up in the base's List and returns its position there.
		/// </summary>
		public int IndexOf( SignalLab.CaptionCollectionItem value )
		{
			return base.List.IndexOf( value );
		}

		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		public CaptionCollection  ( int handle ) : base( handle )
		{
		}

		public CaptionCollection( Vcl.IVclContainer container, int handle, SignalLab.CaptionCollection other ) : base( container, handle, other )
		{
		}

		public CaptionCollection( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
		}

		public CaptionCollection(Vcl.IVclContainer container, string property_name, SignalLab.CaptionCollection other)
			: base(container, property_name, other)
		{
		}

		public CaptionCollection(Vcl.IVclContainer container, string property_name)
			: base(container, property_name)
		{
		}
		
		public CaptionCollection(Vcl.IVclContainer container)
			: base(container)
		{
		}
		
		public CaptionCollection()
			: base()
		{
		}
	}
}
