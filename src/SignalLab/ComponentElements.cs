/*
 * Defines a family of typed collection classes with no fields or logic of their own.
 * ComponentElements derives from Vcl.VclComponentCollectionBase. GaugeComponentElements,
 * ClockComponentElements and MatrixComponentElements derive from ComponentElements, and
 * LinearAnalogComponentElements and AngularAnalogComponentElements derive from
 * GaugeComponentElements. Every constructor passes its arguments unchanged to the matching base
 * constructor, so the handle, container, property name and source collection are all handled in
 * Vcl.VclComponentCollectionBase. The separate types let the compiler and the designer tell
 * collections apart, while behaviour stays that of the base class.
 */
namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Collection of component elements.
	/// </summary>

	[System.ComponentModel.Description("Collection of component elements.")]
	[System.ComponentModel.ToolboxItem(false)]
	[System.Reflection.DefaultMember("Item")]
	public class ComponentElements 
		: Vcl.VclComponentCollectionBase
	{	
		/// <summary>
		/// Adds nothing around the base call, so teardown is exactly the base class's; any override
		/// added lower in the chain must keep calling base or the inherited teardown stops running.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}
		
		/// <summary>
		/// Passes only a handle and no container to the base constructor.
		/// </summary>
		public ComponentElements( int handle ) : 
				base( handle )
		{
		}
		/// <summary>
		/// The source collection is typed as ComponentElements, so any collection in this family
		/// can be passed, and it reaches the base constructor through an implicit upcast.
		/// </summary>
		public ComponentElements( Vcl.IVclContainer container, int handle, ComponentElements other ) : 
				base( container, handle, other )
		{
		}
		public ComponentElements( Vcl.IVclContainer container, int handle ) : 
				base( container, handle )
		{
		}
		/// <summary>
		/// Identifies the collection by property name on the container rather than by handle, again
		/// leaving all handling to the base class.
		/// </summary>
		public ComponentElements( Vcl.IVclContainer container, string property_name, ComponentElements other ) : 
				base( container, property_name, other )
		{
		}
		public ComponentElements( Vcl.IVclContainer container, string property_name ) : 
				base( container, property_name )
		{
		}
		public ComponentElements( Vcl.IVclContainer container ) : 
				base( container )
		{
		}
		/// <summary>
		/// With no initializer, C# runs the parameterless base constructor here, so
		/// Vcl.VclComponentCollectionBase must keep an accessible one.
		/// </summary>
		public ComponentElements()
		{
		}
	}
	
	
	
	/// <summary>
	/// Collection of gauge component elements.
	/// </summary>

	[System.Reflection.DefaultMember("Item")]
	[System.ComponentModel.Description("Collection of gauge component elements.")]
	[System.ComponentModel.ToolboxItem(false)]
	public class GaugeComponentElements 
		: ComponentElements
	{	
		/// <summary>
		/// Calls ComponentElements.VCL_DestroyIntStorge, which in turn calls the Vcl base, so
		/// teardown passes through two levels.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}
		
		public GaugeComponentElements( int handle ) : 
				base( handle )
		{
		}
		/// <summary>
		/// Narrowing the source to GaugeComponentElements means a clock or matrix collection is
		/// rejected here at compile time.
		/// </summary>
		public GaugeComponentElements( Vcl.IVclContainer container, int handle, GaugeComponentElements other ) : 
				base( container, handle, other )
		{
		}
		public GaugeComponentElements( Vcl.IVclContainer container, int handle ) : 
				base( container, handle )
		{
		}
		public GaugeComponentElements( Vcl.IVclContainer container, string property_name, GaugeComponentElements other ) : 
				base( container, property_name, other )
		{
		}
		public GaugeComponentElements( Vcl.IVclContainer container, string property_name ) : 
				base( container, property_name )
		{
		}
		public GaugeComponentElements( Vcl.IVclContainer container ) : 
				base( container )
		{
		}
		/// <summary>
		/// Chains implicitly to the parameterless ComponentElements constructor and from there to
		/// the Vcl base.
		/// </summary>
		public GaugeComponentElements()
		{
		}
	}
	
	
	
	/// <summary>
	/// Collection of linear analog component elements.
	/// </summary>

	[System.ComponentModel.Description("Collection of linear analog component elements.")]
	[System.Reflection.DefaultMember("Item")]
	[System.ComponentModel.ToolboxItem(false)]
	public class LinearAnalogComponentElements 
		: GaugeComponentElements
	{	
		/// <summary>
		/// Teardown passes through GaugeComponentElements and ComponentElements before reaching the
		/// Vcl base, three overrides in all.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}
		
		public LinearAnalogComponentElements( int handle ) : 
				base( handle )
		{
		}
		/// <summary>
		/// Accepts only a LinearAnalogComponentElements source, so an angular collection cannot be
		/// passed even though both share GaugeComponentElements.
		/// </summary>
		public LinearAnalogComponentElements( Vcl.IVclContainer container, int handle, LinearAnalogComponentElements other ) : 
				base( container, handle, other )
		{
		}
		public LinearAnalogComponentElements( Vcl.IVclContainer container, int handle ) : 
				base( container, handle )
		{
		}
		public LinearAnalogComponentElements( Vcl.IVclContainer container, string property_name, LinearAnalogComponentElements other ) : 
				base( container, property_name, other )
		{
		}
		public LinearAnalogComponentElements( Vcl.IVclContainer container, string property_name ) : 
				base( container, property_name )
		{
		}
		public LinearAnalogComponentElements( Vcl.IVclContainer container ) : 
				base( container )
		{
		}
		public LinearAnalogComponentElements()
		{
		}
	}
	
	
	
	/// <summary>
	/// Collection of angular analog component elements.
	/// </summary>

	[System.ComponentModel.Description("Collection of angular analog component elements.")]
	[System.ComponentModel.ToolboxItem(false)]
	[System.Reflection.DefaultMember("Item")]
	public class AngularAnalogComponentElements 
		: GaugeComponentElements
	{	
		/// <summary>
		/// Mirrors the linear override; the chain runs through GaugeComponentElements and
		/// ComponentElements to the Vcl base.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}
		
		public AngularAnalogComponentElements( int handle ) : 
				base( handle )
		{
		}
		/// <summary>
		/// The source must be an AngularAnalogComponentElements; this is the only difference from
		/// the linear sibling's copy constructor.
		/// </summary>
		public AngularAnalogComponentElements( Vcl.IVclContainer container, int handle, AngularAnalogComponentElements other ) : 
				base( container, handle, other )
		{
		}
		public AngularAnalogComponentElements( Vcl.IVclContainer container, int handle ) : 
				base( container, handle )
		{
		}
		public AngularAnalogComponentElements( Vcl.IVclContainer container, string property_name, AngularAnalogComponentElements other ) : 
				base( container, property_name, other )
		{
		}
		public AngularAnalogComponentElements( Vcl.IVclContainer container, string property_name ) : 
				base( container, property_name )
		{
		}
		public AngularAnalogComponentElements( Vcl.IVclContainer container ) : 
				base( container )
		{
		}
		public AngularAnalogComponentElements()
		{
		}
	}
	
	
	
	/// <summary>
	/// Collection of clock component elements.
	/// </summary>

	[System.Reflection.DefaultMember("Item")]
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Collection of clock component elements.")]
	public class ClockComponentElements 
		: ComponentElements
	{	
		/// <summary>
		/// ClockComponentElements is a sibling of GaugeComponentElements, not a subtype, so its
		/// teardown goes straight through ComponentElements.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}
		
		public ClockComponentElements( int handle ) : 
				base( handle )
		{
		}
		/// <summary>
		/// A gauge collection cannot be passed as the source here, because the parameter type
		/// excludes it.
		/// </summary>
		public ClockComponentElements( Vcl.IVclContainer container, int handle, ClockComponentElements other ) : 
				base( container, handle, other )
		{
		}
		public ClockComponentElements( Vcl.IVclContainer container, int handle ) : 
				base( container, handle )
		{
		}
		public ClockComponentElements( Vcl.IVclContainer container, string property_name, ClockComponentElements other ) : 
				base( container, property_name, other )
		{
		}
		public ClockComponentElements( Vcl.IVclContainer container, string property_name ) : 
				base( container, property_name )
		{
		}
		public ClockComponentElements( Vcl.IVclContainer container ) : 
				base( container )
		{
		}
		public ClockComponentElements()
		{
		}
	}
	
	
	
	/// <summary>
	/// Collection of matrix component elements.
	/// </summary>

	[System.ComponentModel.Description("Collection of matrix component elements.")]
	[System.Reflection.DefaultMember("Item")]
	[System.ComponentModel.ToolboxItem(false)]
	public class MatrixComponentElements 
		: ComponentElements
	{	
		/// <summary>
		/// Like the clock collection, this derives directly from ComponentElements, and its
		/// override only forwards to it.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}
		
		public MatrixComponentElements( int handle ) : 
				base( handle )
		{
		}
		/// <summary>
		/// Only MatrixComponentElements instances are accepted as the source collection.
		/// </summary>
		public MatrixComponentElements( Vcl.IVclContainer container, int handle, MatrixComponentElements other ) : 
				base( container, handle, other )
		{
		}
		public MatrixComponentElements( Vcl.IVclContainer container, int handle ) : 
				base( container, handle )
		{
		}
		public MatrixComponentElements( Vcl.IVclContainer container, string property_name, MatrixComponentElements other ) : 
				base( container, property_name, other )
		{
		}
		public MatrixComponentElements( Vcl.IVclContainer container, string property_name ) : 
				base( container, property_name )
		{
		}
		public MatrixComponentElements( Vcl.IVclContainer container ) : 
				base( container )
		{
		}
		/// <summary>
		/// Relies on the same implicit chain of parameterless base constructors as the other
		/// classes.
		/// </summary>
		public MatrixComponentElements()
		{
		}
	}
	
	
	
}
