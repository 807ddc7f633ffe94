// Stand-in for the VCL interop runtime's collection property (Vcl.VclCollectionProperty<T>): a
// CollectionBase of item wrappers kept in step with the item list of its object in the native
// engine stand-in. Each item is made through the subclass's CreateInstance overrides.
using System;
using System.Collections;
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

		VclCollectionProperty(IVclContainer container, string property_name, int handle)
		{
			m_Node = new VclNode(this);
			m_Node.Bind(container, property_name, handle);
		}

		public VclCollectionProperty() : this(null, null, 0) {}
		public VclCollectionProperty(int handle) : this(null, null, handle) {}
		public VclCollectionProperty(IVclContainer container) : this(container, null, 0) {}
		public VclCollectionProperty(IVclContainer container, int handle) : this(container, null, handle) {}
		public VclCollectionProperty(IVclContainer container, string property_name) : this(container, property_name, 0) {}

		public VclCollectionProperty(IVclContainer container, int handle, VclCollectionProperty<T> other) : this(container, null, handle)
		{
			CopyFrom(other);
		}

		public VclCollectionProperty(IVclContainer container, string property_name, VclCollectionProperty<T> other) : this(container, property_name, 0)
		{
			CopyFrom(other);
		}

		void CopyFrom(VclCollectionProperty<T> other)
		{
			if (other == null)
				return;

			foreach (T item in other.List)
				Add(item);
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
			T item = GetItem(index);
			List[index] = CreateInstance(this, NewItemName(), value);
			RemoveNode(item);
		}

		protected T IntAdd()
		{
			return Add();
		}

		protected T Add()
		{
			T item = CreateInstance(this, NewItemName(), default(T));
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
			T item = GetItem(index);
			List.RemoveAt(index);
			RemoveNode(item);
		}

		protected void Remove(T value)
		{
			int index = List.IndexOf(value);
			if (index >= 0)
				Remove(index);
		}

		int m_LastItem;

		string NewItemName()
		{
			return "Item" + (++m_LastItem);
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
