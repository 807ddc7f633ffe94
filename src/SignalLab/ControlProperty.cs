/*
 * Declares a property wrapper derived from Vcl.VclProperty that adds no behavior of its own, so
 * every constructor and the storage-destroy override pass straight to the base class.
 */
using System.ComponentModel;

namespace Ixvotix.SignalLab
{
	[ToolboxItem(false)]
	[Description("Base abstract class for control properties.")]
	public class ControlProperty : Vcl.VclProperty
	{
		public override void VCL_DestroyIntStorge() {
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Each constructor forwards its handle, container, property name or source instance
		/// unchanged to the base constructor with the same parameters.
		/// </summary>
		public ControlProperty(int handle) : base(handle) {
		}

		public ControlProperty(Vcl.IVclContainer container, int handle, ControlProperty other) : base(container, handle, other) {
		}

		public ControlProperty(Vcl.IVclContainer container, int handle) : base(container, handle) {
		}

		public ControlProperty(Vcl.IVclContainer container, string property_name, ControlProperty other) : base(container, property_name, other) {
		}

		public ControlProperty(Vcl.IVclContainer container, string property_name) : base(container, property_name) {
		}

		public ControlProperty(Vcl.IVclContainer container) : base(container) {
		}

		public ControlProperty() {
		}
	}
}
