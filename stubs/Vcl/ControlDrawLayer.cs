// Stand-in for the native control under the visual instruments (ControlDrawLayer): a Windows
// Forms Control that owns an object in the native engine stand-in, opened by the subclass as
// components open theirs. Drawing of the instrument is the native renderer's and is not rebuilt.
using System.ComponentModel;
using System.Windows.Forms;
using Ixvotix.SignalLab.Native;

namespace Ixvotix.SignalLab
{
	public class ControlDrawLayer : Control
	{
		int m_Handle;
		protected int m_InUpdate;
		protected bool m_IsDisposed;

		public ControlDrawLayer(IComponent root, bool FormInitSection, bool opened) {}
		public ControlDrawLayer(bool FormInitSection) {}
		public ControlDrawLayer(IComponent root) {}
		public ControlDrawLayer(int unused) {}

		public ControlDrawLayer(IContainer container)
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
		}

		public virtual void VCL_PopulateFromStorage()
		{
		}

		public virtual void VCL_DestroyIntStorge()
		{
		}

		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
		}

		/// <summary>
		/// Creates the native control object of that class and hands over what was kept in
		/// storage meanwhile.
		/// </summary>
		protected void OpenVcl(string AClassName, bool FormInitSection, bool Opened)
		{
			if (m_Handle != 0)
				NativeEngine.Free(m_Handle);

			m_Handle = NativeEngine.Create(AClassName, this);
			VCL_PopulateFromStorage();
		}

		public int Get_Own_Handle()
		{
			return m_IsDisposed || !NativeEngine.Exists(m_Handle) ? 0 : m_Handle;
		}

		public int Get_VCL_Handle()
		{
			return Get_Own_Handle();
		}

		protected override void Dispose(bool disposing)
		{
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
				NativeEngine.Free(m_Handle);
			}

			base.Dispose(disposing);
		}
	}
}
