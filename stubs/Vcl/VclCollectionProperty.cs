// Stand-in for the VCL interop runtime's collection property (Vcl.VclCollectionProperty<T>): a
// CollectionBase of item wrappers kept in step with the item list of its object in the native
// engine stand-in: each item is a child object of the collection's object, listed in order in its
// Items. Each item is made through the subclass's CreateInstance overrides. Every change of the
// list, through its own methods, CollectionBase's or IList's (as the collection editor makes
// them), reaches the native list through CollectionBase's hooks.
using System;
using System.Collections;
using System.Collections.Generic;
using Ixvotix.SignalLab.Native;

namespace Vcl
{
	public class VclCollectionProperty<T> : CollectionBase, IVclNode, IDisposable
	{
		readonly VclNode m_Node;
		protected bool m_IsDisposed;

		VclNode IVclNode.Node { get { return m_Node; } }

		void IVclNode.ResetBinaryData()
		{
		}

		/// <summary>
		/// Takes the items of other, else wraps the items its native object already has.
		/// </summary>
		VclCollectionProperty(IVclContainer container, string property_name, int handle, VclCollectionProperty<T> other)
		{
			m_Node = new VclNode(this);
			m_Node.Bind(container, property_name, handle);
			if (other != null)
			{
				foreach (T item in other.List)
					List.Add(CreateInstance(this, NewItemName(), item));

				return;
			}

			int h = Get_Own_Handle();
			for (int i = 0; h != 0 && i < NativeList.GetCount(h); i++)
			{
				int itemHandle = NativeList.GetItem<int>(h, i);
				T item = CreateInstance(itemHandle);
				VclNode.Of((IVclContainer)item).Bind(this, null, itemHandle);
				InnerList.Add(item);
			}
		}

		public VclCollectionProperty() : this(null, null, 0, null) {}
		public VclCollectionProperty(int handle) : this(null, null, handle, null) {}
		public VclCollectionProperty(IVclContainer container) : this(container, null, 0, null) {}
		public VclCollectionProperty(IVclContainer container, int handle) : this(container, null, handle, null) {}
		public VclCollectionProperty(IVclContainer container, string property_name) : this(container, property_name, 0, null) {}
		public VclCollectionProperty(IVclContainer container, int handle, VclCollectionProperty<T> other) : this(container, null, handle, other) {}
		public VclCollectionProperty(IVclContainer container, string property_name, VclCollectionProperty<T> other) : this(container, property_name, 0, other) {}

		/// <summary>
		/// Lists the items' objects, in order, as the Items of the collection's native object, and
		/// frees the objects of the items no longer there.
		/// </summary>
		void SyncItems()
		{
			int h = Get_Own_Handle();
			if (h == 0)
				return;

			List<int> handles = new List<int>();
			foreach (T item in List)
				handles.Add(VclNode.HandleOf((IVclContainer)item));

			for (int i = 0; i < NativeList.GetCount(h); i++)
			{
				int old = NativeList.GetItem<int>(h, i);
				if (!handles.Contains(old))
					NativeEngine.Free(old);
			}

			NativeList.Clear(h);
			foreach (int handle in handles)
				NativeList.Add(h, handle);
		}

		/// <summary>
		/// An item that is not yet this collection's, such as one made by the collection editor or
		/// one kept through a clear, takes its values into storage and is bound as a new native
		/// item of this collection, which it gets them back from.
		/// </summary>
		void Adopt(object AItem)
		{
			VclNode node = VclNode.Of((IVclContainer)AItem);
			if (node.Parent == m_Node)
				return;

			node.Wrapper.VCL_PopulateStorage(true);
			node.Detach();
			node.Bind(this, NewItemName(), 0);
			node.Wrapper.VCL_PopulateFromStorage();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			Adopt(value);
			SyncItems();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			RemoveNode((T)oldValue);
			Adopt(newValue);
			SyncItems();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			RemoveNode((T)value);
			SyncItems();
		}

		/// <summary>
		/// The items taken off keep their values in storage.
		/// </summary>
		protected override void OnClear()
		{
			foreach (T item in InnerList)
				RemoveNode(item);
		}

		protected override void OnClearComplete()
		{
			SyncItems();
		}

		public bool Get_Has_Storage()
		{
			return Get_Own_Handle() == 0;
		}

		public virtual void VCL_PopulateStorage(bool InvalidateHandle)
		{
			m_Node.PopulateChildren(InvalidateHandle);
		}

		public virtual void VCL_PopulateFromStorage()
		{
			SyncItems();
			m_Node.PopulateChildrenFromStorage();
		}

		public virtual void VCL_DestroyIntStorge()
		{
		}

		protected int Get_Own_Handle()
		{
			return m_IsDisposed ? 0 : m_Node.Resolve();
		}

		protected virtual T CreateInstance(IVclContainer container, string property_name, T other)
		{
			throw new NotSupportedException();
		}

		protected virtual T CreateInstance(int CollectionItem)
		{
			throw new NotSupportedException();
		}

		protected virtual T CreateInstance()
		{
			throw new NotSupportedException();
		}

		public T this[int index]
		{
			get { return GetItem(index); }
			set { SetItem(index, value); }
		}

		protected T GetItem(int index)
		{
			return (T)List[index];
		}

		/// <summary>
		/// The item at that place takes the values of the one given.
		/// </summary>
		protected void SetItem(int index, T value)
		{
			List[index] = CreateInstance(this, NewItemName(), value);
		}

		protected T IntAdd()
		{
			return Add();
		}

		/// <summary>
		/// A new item with its defaults: it wraps the new child object of the collection's object,
		/// or, while there is none, keeps its values in storage; either way it stays bound to the
		/// collection as that child.
		/// </summary>
		protected T Add()
		{
			string name = NewItemName();
			int h = Get_Own_Handle();
			T item = h == 0 ? CreateInstance() : CreateInstance(NativeEngine.Child(h, name, null));
			VclNode.Of((IVclContainer)item).Bind(this, name, 0);
			List.Add(item);
			return item;
		}

		public virtual void Add(int count)
		{
			for (int i = 0; i < count; i++)
				Add();
		}

		protected void Add(T value)
		{
			List.Add(CreateInstance(this, NewItemName(), value));
		}

		protected void Insert(int index, T value)
		{
			List.Insert(index, CreateInstance(this, NewItemName(), value));
		}

		protected void AddRange(T[] value)
		{
			foreach (T item in value)
				Add(item);
		}

		protected void Remove(int index)
		{
			List.RemoveAt(index);
		}

		protected void Remove(T value)
		{
			int index = List.IndexOf(value);
			if (index >= 0)
				Remove(index);
		}

		static int s_LastItem;

		/// <summary>
		/// A name no other child object has, so an item never takes over a removed one's object.
		/// </summary>
		static string NewItemName()
		{
			return "Item" + System.Threading.Interlocked.Increment(ref s_LastItem);
		}

		void RemoveNode(T item)
		{
			IVclContainer container = item as IVclContainer;
			if (container != null)
				m_Node.RemoveChild(container);
		}

		public void Dispose()
		{
			m_IsDisposed = true;
			m_Node.Detach();
		}
	}
}
