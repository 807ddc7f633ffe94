// Stand-in for the VCL interop runtime's component base (Vcl.VclComponent): a
// System.ComponentModel.Component that opens its object in the native engine stand-in, frees it
// when disposed, and hands its storage and that of its property objects over once it has one.
using System;
using System.ComponentModel;
using Ixvotix.SignalLab.Native;

namespace Vcl
{
	public class VclComponent : Component, IVclNode
	{
		readonly VclNode m_Node;
		protected int m_InUpdate;
		protected bool m_FromDesignMode;
		protected bool m_IsDisposed;
		protected VclBinaryData fBinaryData;

		VclNode IVclNode.Node { get { return m_Node; } }

		void IVclNode.ResetBinaryData()
		{
			fBinaryData = new VclBinaryData(this);
		}

		VclComponent()
		{
			m_Node = new VclNode(this);
			fBinaryData = new VclBinaryData(this);
		}

		public VclComponent(IComponent root, bool FormInitSection, bool opened) : this() {}
		public VclComponent(bool FormInitSection) : this() {}
		public VclComponent(IComponent root) : this() {}
		public VclComponent(int unused) : this() {}

		public VclComponent(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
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

		public virtual void _VCL_RegisterPins()
		{
		}

		public virtual void _VCL_UnRegisterPins()
		{
		}

		public virtual void MakeVCLInstance(bool FromAddRange)
		{
		}

		[Browsable(false)]
		public virtual VclBinaryData InternalData
		{
			get { return fBinaryData; }
			set { fBinaryData = value; }
		}

		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
		}

		/// <summary>
		/// Creates the native object of that class for this component, in place of any earlier
		/// one, and hands over what was kept in storage meanwhile: its own and its property
		/// objects', or only theirs when it kept none.
		/// </summary>
		protected void OpenVcl(string AClassName, bool FormInitSection, bool Opened)
		{
			if (m_Node.Handle != 0)
				NativeEngine.Free(m_Node.Handle);

			m_Node.Handle = NativeEngine.Create(AClassName, this);
			if (Get_Has_Storage())
				VCL_PopulateFromStorage();
			else
				m_Node.PopulateChildrenFromStorage();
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

		protected override void Dispose(bool disposing)
		{
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
				if (m_Node.Handle != 0)
					NativeEngine.Free(m_Node.Handle);

				m_Node.Detach();
			}

			base.Dispose(disposing);
		}
	}
}
