// Stand-in for the vendor's VCL interop runtime: the base classes the wrappers derive from. Each
// wrapper has a VclNode that binds it to its object in the native engine stand-in
// (Ixvotix.SignalLab.Native.NativeEngine), either by its own handle or as the named child of its
// container's object, and links it to the wrappers made with it as their container, so that
// storage is handed over and taken back along the whole tree.
using System;
using System.Collections.Generic;
using Ixvotix.SignalLab.Native;

namespace Vcl
{
	public interface IVclContainer
	{
		bool Get_Has_Storage();
	}

	/// <summary>
	/// One value kept while a wrapper has no native object, and whether it was assigned.
	/// </summary>
	public struct VclTmpStorage<T>
	{
		T m_Value;
		bool m_Assigned;

		public void Set(T value)
		{
			m_Value = value;
			m_Assigned = true;
		}

		public T Get()
		{
			return m_Value;
		}

		public bool IsAssigned()
		{
			return m_Assigned;
		}
	}

	internal interface IVclNode : IVclContainer
	{
		VclNode Node { get; }
		void VCL_PopulateStorage(bool InvalidateHandle);
		void VCL_PopulateFromStorage();
		void ResetBinaryData();
	}

	internal sealed class VclNode
	{
		internal readonly IVclNode Wrapper;
		internal VclNode Parent;
		internal string Name;
		internal int Handle;
		internal readonly List<VclNode> Children = new List<VclNode>();

		internal VclNode(IVclNode AWrapper)
		{
			Wrapper = AWrapper;
		}

		internal static VclNode Of(IVclContainer AContainer)
		{
			IVclNode node = AContainer as IVclNode;
			return node == null ? null : node.Node;
		}

		internal static int HandleOf(IVclContainer AContainer)
		{
			VclNode node = Of(AContainer);
			return node == null ? 0 : node.Resolve();
		}

		internal void Bind(IVclContainer AContainer, string AName, int AHandle)
		{
			Name = AName;
			Handle = AHandle;
			Parent = Of(AContainer);
			if (Parent != null)
				Parent.Children.Add(this);
		}

		/// <summary>
		/// The own handle while its object lives, else the child of that name of the container's
		/// object, else 0.
		/// </summary>
		internal int Resolve()
		{
			if (Handle != 0)
				return NativeEngine.Exists(Handle) ? Handle : 0;

			if (Parent == null || Name == null)
				return 0;

			int parent = Parent.Resolve();
			return parent == 0 ? 0 : NativeEngine.Child(parent, Name, Wrapper);
		}

		internal void PopulateChildren(bool InvalidateHandle)
		{
			foreach (VclNode child in Children.ToArray())
				child.Wrapper.VCL_PopulateStorage(InvalidateHandle);
		}

		internal void PopulateChildrenFromStorage()
		{
			foreach (VclNode child in Children.ToArray())
				child.Wrapper.VCL_PopulateFromStorage();
		}

		/// <summary>
		/// Takes a child wrapper off: it keeps its values in storage and no longer reaches the
		/// native object.
		/// </summary>
		internal void RemoveChild(IVclContainer AChild)
		{
			VclNode child = Of(AChild);
			if (child == null || child.Parent != this)
				return;

			child.Wrapper.VCL_PopulateStorage(true);
			child.Detach();
		}

		internal void Detach()
		{
			if (Parent != null)
				Parent.Children.Remove(this);

			Parent = null;
			Name = null;
			Handle = 0;
		}
	}

	/// <summary>
	/// The binary form of a wrapper's list or item data. Handed to another wrapper
	/// (InternalData = other.InternalData), it copies its owner's native data into the new owner.
	/// </summary>
	public class VclBinaryData
	{
		IVclContainer m_Owner;

		internal VclBinaryData(IVclContainer AOwner)
		{
			m_Owner = AOwner;
		}

		public void SetOwner(IVclContainer owner)
		{
			if (m_Owner == null || m_Owner == owner)
			{
				m_Owner = owner;
				return;
			}

			NativeEngine.CopyData(VclNode.HandleOf(m_Owner), VclNode.HandleOf(owner));
			IVclNode target = owner as IVclNode;
			if (target != null)
				target.ResetBinaryData();
		}
	}

	/// <summary>
	/// What property objects, collection items and component collections share.
	/// </summary>
	public abstract class VclObject : IVclNode, IDisposable
	{
		readonly VclNode m_Node;
		protected bool m_IsDisposed;
		protected VclBinaryData fBinaryData;

		VclNode IVclNode.Node { get { return m_Node; } }

		void IVclNode.ResetBinaryData()
		{
			fBinaryData = new VclBinaryData(this);
		}

		protected VclObject(IVclContainer container, string property_name, int handle)
		{
			m_Node = new VclNode(this);
			m_Node.Bind(container, property_name, handle);
			fBinaryData = new VclBinaryData(this);
		}

		public virtual bool Get_Has_Storage()
		{
			return false;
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

		[System.ComponentModel.Browsable(false)]
		public virtual VclBinaryData InternalData
		{
			get { return fBinaryData; }
			set { fBinaryData = value; }
		}

		public int Get_Own_Handle()
		{
			return m_IsDisposed ? 0 : m_Node.Resolve();
		}

		public int Get_VCL_Handle()
		{
			return Get_Own_Handle();
		}

		protected void Remove_VCL_Child(IVclContainer child)
		{
			m_Node.RemoveChild(child);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (m_IsDisposed)
				return;

			m_IsDisposed = true;
			m_Node.Detach();
		}
	}

	/// <summary>
	/// A property object opens in a designer as an expandable object.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class VclProperty : VclObject
	{
		public VclProperty() : base(null, null, 0) {}
		public VclProperty(int handle) : base(null, null, handle) {}
		public VclProperty(IVclContainer container) : base(container, null, 0) {}
		public VclProperty(IVclContainer container, int handle) : base(container, null, handle) {}
		public VclProperty(IVclContainer container, int handle, VclProperty other) : base(container, null, handle) {}
		public VclProperty(IVclContainer container, string property_name) : base(container, property_name, 0) {}
		public VclProperty(IVclContainer container, string property_name, VclProperty other) : base(container, property_name, 0) {}
	}

	public class VclCollectionItem : VclObject
	{
		public VclCollectionItem() : base(null, null, 0) {}
		public VclCollectionItem(int handle) : base(null, null, handle) {}
		public VclCollectionItem(IVclContainer container) : base(container, null, 0) {}
		public VclCollectionItem(IVclContainer container, int handle) : base(container, null, handle) {}
		public VclCollectionItem(IVclContainer container, int handle, VclCollectionItem other) : base(container, null, handle) {}
		public VclCollectionItem(IVclContainer container, string property_name) : base(container, property_name, 0) {}
		public VclCollectionItem(IVclContainer container, string property_name, VclCollectionItem other) : base(container, property_name, 0) {}

		public virtual void VCLUpdate()
		{
		}
	}

	public class VclComponentCollectionBase : VclObject
	{
		public VclComponentCollectionBase() : base(null, null, 0) {}
		public VclComponentCollectionBase(int handle) : base(null, null, handle) {}
		public VclComponentCollectionBase(IVclContainer container) : base(container, null, 0) {}
		public VclComponentCollectionBase(IVclContainer container, int handle) : base(container, null, handle) {}
		public VclComponentCollectionBase(IVclContainer container, int handle, VclComponentCollectionBase other) : base(container, null, handle) {}
		public VclComponentCollectionBase(IVclContainer container, string property_name) : base(container, property_name, 0) {}
		public VclComponentCollectionBase(IVclContainer container, string property_name, VclComponentCollectionBase other) : base(container, property_name, 0) {}
	}

	/// <summary>
	/// A font sub-object of a native object; its values live on the native side.
	/// </summary>
	public class VclFont : VclProperty
	{
		public VclFont(IVclContainer owner, string name) : base(owner, name) {}

		public VclFont(IVclContainer owner, string name, VclFont other) : base(owner, name, other)
		{
			if (other != null)
				NativeEngine.CopyData(other.Get_Own_Handle(), Get_Own_Handle());
		}
	}

	/// <summary>
	/// A pen sub-object of a native object; its values live on the native side.
	/// </summary>
	public class VclPen : VclProperty
	{
		public VclPen(IVclContainer owner, string name) : base(owner, name) {}

		public VclPen(IVclContainer owner, string name, VclPen other) : base(owner, name, other)
		{
			if (other != null)
				NativeEngine.CopyData(other.Get_Own_Handle(), Get_Own_Handle());
		}
	}

	public enum MouseButton
	{
		Left,
		Right,
		Middle
	}
}
