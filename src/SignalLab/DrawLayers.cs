/*
 * Declares a collection type for drawing layers over Vcl.VclComponentCollectionBase that adds no
 * members, so all behavior comes from the base class.
 */
using System.Drawing.Design;
using System.ComponentModel;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// DefaultMember names Item as the member that reflection-based callers treat as the default
	/// for indexer-style access.
	/// </summary>
	[System.Reflection.DefaultMember("Item")]
	[ToolboxItem(false)]
	[Description("Collection of drawing layers.")]
	public class DrawLayers : Vcl.VclComponentCollectionBase
	{
		/// <summary>
		/// Only calls the base implementation.
		/// </summary>
		public override void VCL_DestroyIntStorge() {
			base.VCL_DestroyIntStorge();
		}

		public DrawLayers(int handle) : base(handle) {
		}

		public DrawLayers(Vcl.IVclContainer container, int handle, DrawLayers other) : base(container, handle, other) {
		}

		public DrawLayers(Vcl.IVclContainer container, int handle) : base(container, handle) {
		}

		public DrawLayers(Vcl.IVclContainer container, string property_name, DrawLayers other) : base(container, property_name, other) {
		}

		public DrawLayers(Vcl.IVclContainer container, string property_name) : base(container, property_name) {
		}

		public DrawLayers(Vcl.IVclContainer container) : base(container) {
		}

		public DrawLayers() {
		}
	}
}
