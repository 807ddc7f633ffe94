/*
 * Declares a generator base that adds no members of its own to CommonBufferGen. Its override and
 * defaults hook only forward to the base class. Its constructors repeat the base pattern: call the
 * base constructor, then run _VCL_InitializeDefaults, and dispose the object through the base
 * class if that step throws.
 */
using Vcl;
using System.ComponentModel;
using Ixvotix.SignalLab.Native;
namespace Ixvotix.SignalLab
{
#pragma warning disable 1591
	[global::System.ComponentModel.ToolboxItem(false)]
	[global::System.ComponentModel.Description(@"Base abstract class for real data generators.")]
	public class CommonBaseRealGen : global::Ixvotix.SignalLab.CommonBufferGen
	{
		/// <summary>
		/// There is no pending state here, so this only lets CommonBufferGen drop its pending
		/// BufferSize value.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// This hides the base method rather than overriding it, so each constructor reaches this
		/// version directly. The Opened argument is not read, and the base call always receives
		/// true.
		/// </summary>
		protected void _VCL_InitializeDefaults([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened)
		{
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// FormInitSection goes only to the base constructor; the defaults step is told instead
		/// whether root is non-null. m_InUpdate is raised around that step. If the step throws, the
		/// completion flag stays false and the finally block disposes the half-built object.
		/// </summary>
		public CommonBaseRealGen(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool Opened) : base(root, FormInitSection, false)
		{
			bool __InitializationCompleted__ = false;
			try {
				m_InUpdate++;
				_VCL_InitializeDefaults((root != null), true);
				m_InUpdate--;
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		public CommonBaseRealGen(global::System.ComponentModel.IComponent root, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection) : base(root, FormInitSection, false)
		{
			bool __InitializationCompleted__ = false;
			try {
				m_InUpdate++;
				_VCL_InitializeDefaults((root != null), false);
				m_InUpdate--;
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		public CommonBaseRealGen([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool FormInitSection) : base(FormInitSection)
		{
			bool __InitializationCompleted__ = false;
			try {
				_VCL_InitializeDefaults(FormInitSection, false);
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		public CommonBaseRealGen(global::System.ComponentModel.IContainer container) : base(container)
		{
			bool __InitializationCompleted__ = false;
			try {
				m_InUpdate++;
				_VCL_InitializeDefaults((container != null), false);
				m_InUpdate--;
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		public CommonBaseRealGen(global::System.ComponentModel.IComponent root) : base(root)
		{
			bool __InitializationCompleted__ = false;
			try {
				m_InUpdate++;
				_VCL_InitializeDefaults((root != null), false);
				m_InUpdate--;
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// The argument is not read; 100 is passed to the base constructor in its place.
		/// </summary>
		public CommonBaseRealGen(int unused) : base(100)
		{
			bool __InitializationCompleted__ = false;
			try {
				_VCL_InitializeDefaults(false, true);
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// With no root or container, the defaults step gets false for both flags and m_InUpdate is
		/// left unchanged.
		/// </summary>
		public CommonBaseRealGen() : base(100)
		{
			bool __InitializationCompleted__ = false;
			try {
				_VCL_InitializeDefaults(false, false);
				__InitializationCompleted__ = true;
			} finally {
				if (!__InitializationCompleted__) {
					base.Dispose(true);
				}
			}
		}
	}

#pragma warning restore 1591
}
