using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Ixvotix.Design.SignalLabBasic
{
	/// <summary>
	/// The editor of the library's properties in a property grid: the value is shown and edited in
	/// place.
	/// </summary>
	public class LocalPropertyEditor : UITypeEditor
	{
	}

	/// <summary>
	/// The designer of the library's components.
	/// </summary>
	public class LocalComponentDesigner : ComponentDesigner
	{
	}
}
