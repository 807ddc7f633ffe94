/*
 * Wraps native layer collection items so LayerIndex can be read and written whether or not a
 * native handle exists yet. Each item keeps a private storage object that holds LayerIndex while
 * it has no handle. VCL_PopulateStorage fills that storage from the native item, and
 * VCL_PopulateFromStorage writes it back and drops it once a handle exists. VCL_DestroyIntStorge
 * discards it without applying it. LayerCollection builds items through its CreateInstance
 * overloads and gives typed indexer, add, insert and remove members that forward to the base
 * collection. The file also defines the design-time collection editor and an event-args class
 * carrying a native event code.
 */
using System;
using System.Collections.Generic;

namespace Ixvotix
{
namespace SignalLab
{
[System.ComponentModel.ToolboxItem(false)]
[System.ComponentModel.Description("Base abstract class for image layer collection items.")]
public class LayerCollectionItem : Vcl.VclCollectionItem
{
	/// <summary>
	/// Holds values set while the item has no native handle. VclTmpStorage tracks whether a value
	/// was assigned, so only assigned values are later copied to the native item.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<int> LayerIndex; // int 
		
		public __T_VCL_TMP_STORAGE__()
		{
		}
		
	}
	
	/// <summary>
	/// Non-null means the item is in storage mode: LayerIndex reads and writes go here instead of
	/// to the native handle.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	
	public override void VCLUpdate()
	{
		base.VCLUpdate();
	}
	
	#region Base class store members overrides ( Vcl.VclCollectionItem )
	/// <summary>
	/// True only while local storage exists, so storage mode can be told apart from handle mode.
	/// </summary>
	public override System.Boolean Get_Has_Storage()
	{
		return __VCL_TMP_Storage__ != null;
	}
	
	/// <summary>
	/// Creates the local storage if it is missing, with the native LayerIndex when a handle
	/// exists, then lets the base class fill its own.
	/// </summary>
	public override void VCL_PopulateStorage(System.Boolean InvalidateHandle)
	{
		if(__VCL_TMP_Storage__ == null) {
			__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
			// Without a handle there is no native value to capture, so LayerIndex stays unassigned
			// and a later VCL_PopulateFromStorage writes nothing for it.
			if(Get_Own_Handle() != 0)
				storage.LayerIndex.Set( LayerIndex );
			__VCL_TMP_Storage__ = storage;
		}
		// The base call runs whether the local storage was just created or already existed.
		base.VCL_PopulateStorage(InvalidateHandle);
	}
	
	/// <summary>
	/// Local storage is written to the native item and dropped only when a native handle exists;
	/// without one, stored values stay in place.
	/// </summary>
	public override void VCL_PopulateFromStorage()
	{
		if(Get_Own_Handle() != 0) {
			if(__VCL_TMP_Storage__ != null) {
				// The field is cleared first so an assigned LayerIndex is written to the native
				// handle, and later reads go there rather than to the discarded storage.
				__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if(storage.LayerIndex.IsAssigned())
					LayerIndex = storage.LayerIndex.Get();
			}
		}
		// The base class populates from its own storage in every case, including when no handle
		// exists.
		base.VCL_PopulateFromStorage();
	}
	#endregion
	
	[System.ComponentModel.Description("Specifies the index of the draw layer associated with the collection item.")]
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
	public int LayerIndex
	{
		get
		{
			// Storage takes priority over the handle: while storage exists, reads return its value
			// even if a handle is also present, until VCL_PopulateFromStorage clears it. With
			// neither storage nor handle the result is 0.
			if(__VCL_TMP_Storage__ != null)
				return __VCL_TMP_Storage__.LayerIndex.Get();
			else if(Get_Own_Handle() != 0)
				return Ixvotix.SignalLab.Native.TLPLayerCollectionItem.GetLayerIndex( Get_Own_Handle() );
			else
				return default(int);
		}
		
		set
		{
			// A handle-less item without storage gets storage on demand, so a value set before the
			// native item exists is kept. Example: with handle 0 and no storage, setting 3 creates
			// storage holding 3; once a handle exists, VCL_PopulateFromStorage clears the field
			// and assigns 3, which this setter sends to SetLayerIndex on the handle.
			if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
				 __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if(__VCL_TMP_Storage__ != null)
				__VCL_TMP_Storage__.LayerIndex.Set( value );
			else
				Ixvotix.SignalLab.Native.TLPLayerCollectionItem.SetLayerIndex( Get_Own_Handle(), value );
		}
		
	}
	
	[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[System.ComponentModel.Browsable(false)]
	public override Vcl.VclBinaryData InternalData
	{
		get
		{
			return fBinaryData;
		}
		
		set
		{
			// The same binary data object is kept, and SetOwner points it at this item; null is
			// stored without that call.
			fBinaryData = value;
			if(fBinaryData != null)
				fBinaryData.SetOwner( this );
		}
		
	}
	
	#region Base class sharing VCL storage overrides ( Vcl.VclCollectionItem )
	/// <summary>
	/// Drops local values without applying them before the base class releases its own storage.
	/// </summary>
	public override void VCL_DestroyIntStorge()
	{
		if(__VCL_TMP_Storage__ != null) {
			__VCL_TMP_Storage__ = null;
		}
		base.VCL_DestroyIntStorge();
	}
	#endregion
	
	public LayerCollectionItem( Int32 handle ) : base( handle )
	{
	}
	
	/// <summary>
	/// Copy constructor: on any exception the partly built item is disposed and the exception
	/// rethrown, as in every constructor here.
	/// </summary>
	public LayerCollectionItem( Vcl.IVclContainer container, Int32 handle, LayerCollectionItem other ) : base( container, handle, other )
	{
		try
		{
			
			// Storage is created when the container is in storage mode, so the LayerIndex
			// assignment below lands in storage rather than on the native handle.
			if(container.Get_Has_Storage())
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			
			if(other == null)
				return;
			
			// Other's storage, when present, holds its current value; if LayerIndex is unassigned
			// there, nothing is copied and this item keeps its default.
			if(other.__VCL_TMP_Storage__ != null) {
				if(other.__VCL_TMP_Storage__.LayerIndex.IsAssigned())
					LayerIndex = other.__VCL_TMP_Storage__.LayerIndex.Get();
			}
			else if(other.Get_Has_Storage() || other.Get_Own_Handle() != 0)
				LayerIndex =  other.LayerIndex;
			
			// Assigns other's InternalData object itself, so the setter makes this item its owner.
			InternalData = other.InternalData;
			
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	public LayerCollectionItem( Vcl.IVclContainer container, Int32 handle ) : base( container, handle )
	{
		try
		{
			// No storage is made when the container has none; LayerIndex then goes to the handle,
			// or creates storage lazily if the handle is 0.
			if(!container.Get_Has_Storage())
				return;
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	/// <summary>
	/// Same copy rules as the handle-based copy constructor, with the base tied to a property name
	/// instead of a handle.
	/// </summary>
	public LayerCollectionItem( Vcl.IVclContainer container, System.String property_name, LayerCollectionItem other ) : base( container, property_name, other )
	{
		try
		{
			
			if(container.Get_Has_Storage())
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			
			if(other == null)
				return;
			
			if(other.__VCL_TMP_Storage__ != null) {
				if(other.__VCL_TMP_Storage__.LayerIndex.IsAssigned())
					LayerIndex = other.__VCL_TMP_Storage__.LayerIndex.Get();
			}
			else if(other.Get_Has_Storage() || other.Get_Own_Handle() != 0)
				LayerIndex =  other.LayerIndex;
			
			InternalData = other.InternalData;
			
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	public LayerCollectionItem( Vcl.IVclContainer container, System.String property_name ) : base( container, property_name )
	{
		try
		{
			if(!container.Get_Has_Storage())
				return;
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	public LayerCollectionItem( Vcl.IVclContainer container ) : base( container )
	{
		try
		{
			if(!container.Get_Has_Storage())
				return;
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	/// <summary>
	/// Starts in storage mode unconditionally, since no container is given to decide it.
	/// </summary>
	public LayerCollectionItem()
	{
		try
		{
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	/// <summary>
	/// Does nothing once disposed.
	/// </summary>
	private void BeforeDestruction()
	{
		 if(m_IsDisposed)
		 	return;
	}
	
	/// <summary>
	/// The base Dispose runs in finally so it still happens if BeforeDestruction throws. On the
	/// finalizer path, managed storage is not touched.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if(disposing) {
			try
			{
				BeforeDestruction();
			}
			finally
			{
				base.Dispose( disposing );
			}
		}
		else
			base.Dispose( disposing );
	}
}

/// <summary>
/// The base collection builds its items through these CreateInstance overloads, and the remaining
/// members forward to the base with LayerCollectionItem types.
/// </summary>
[System.ComponentModel.Editor(typeof(Ixvotix.SignalLab.LayerCollectionCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
public class LayerCollection : Vcl.VclCollectionProperty<LayerCollectionItem>
{
	protected override LayerCollectionItem CreateInstance( Vcl.IVclContainer container, System.String property_name, LayerCollectionItem other )
	{
		return new Ixvotix.SignalLab.LayerCollectionItem( container, property_name, other );
	}
	
	/// <summary>
	/// Wraps an existing native item by its handle.
	/// </summary>
	protected override LayerCollectionItem CreateInstance( System.Int32 CollectionItem )
	{
		return new Ixvotix.SignalLab.LayerCollectionItem( CollectionItem );
	}
	
	protected override LayerCollectionItem CreateInstance()
	{
		return new Ixvotix.SignalLab.LayerCollectionItem();
	}
	
	/// <summary>
	/// Hides the base indexer so callers get LayerCollectionItem without a cast.
	/// </summary>
	public new LayerCollectionItem this[ int index ]
	{
		get { return GetItem( index ); }
		set { SetItem( index, value ); }
	}
	
	internal new LayerCollectionItem IntAdd()
	{
		return base.IntAdd();
	}
	
	public void Insert( int index, LayerCollectionItem value )
	{
		base.Insert( index, value );
	}
	
	public void Add( LayerCollectionItem value )
	{
		base.Add( value );
	}
	
	public new LayerCollectionItem Add()
	{
		return base.Add();
	}
	
	public override void Add( System.Int32 count )
	{
		base.Add(count);
	}
	
	public void AddRange( LayerCollectionItem[] value )
	{
		base.AddRange( value );
	}
	
	public void Remove( int index )
	{
		base.Remove( index );
	}
	
	public void Remove( LayerCollectionItem value )
	{
		base.Remove( value );
	}
	
	/// <summary>
	/// Searches the underlying List directly rather than calling a base method.
	/// </summary>
	public int IndexOf( LayerCollectionItem value )
	{
		return List.IndexOf( value );
	}
	
	#region Base class sharing VCL storage overrides ( Vcl.VclCollectionProperty )
	public override void VCL_DestroyIntStorge()
	{
		base.VCL_DestroyIntStorge();
	}
	#endregion
	
	public LayerCollection( Int32 handle ) : base( handle )
	{
	}
	
	public LayerCollection( Vcl.IVclContainer container, Int32 handle, LayerCollection other ) : base( container, handle, other )
	{
	}
	
	public LayerCollection( Vcl.IVclContainer container, Int32 handle ) : base( container, handle )
	{
	}
	public LayerCollection( Vcl.IVclContainer container, System.String property_name, LayerCollection other ) : base( container, property_name, other )
	{
	}
	
	public LayerCollection( Vcl.IVclContainer container, System.String property_name ) : base( container, property_name )
	{
	}
	
	public LayerCollection( Vcl.IVclContainer container ) : base( container )
	{
	}
	
	public LayerCollection()
	{
	}
}

/// <summary>
/// Binds the collection and item types for the design-time editor named in the Editor attribute on
/// LayerCollection.
/// </summary>
internal class LayerCollectionCollectionEditor : Vcl.VCLCustomCollectionEditor<Ixvotix.SignalLab.LayerCollection,Ixvotix.SignalLab.LayerCollectionItem>
{
	 public LayerCollectionCollectionEditor( Type type ) : base( type )
	{
	}
}

} // SignalLab
} // Ixvotix

namespace Ixvotix
{
	namespace SignalLab
	{
		/// <summary>
		/// Carries a read-only 32-bit event code, set once in the constructor; the @ prefix lets
		/// the keyword event be used as the property name.
		/// </summary>
		public class WinNotifyEventArgs: EventArgs
		{
			UInt32 _m_event;

			public UInt32 @event { get { return _m_event; } }
			public WinNotifyEventArgs(UInt32 _a_event) 
			{
				_m_event = _a_event;
			}
		}
	}
}
