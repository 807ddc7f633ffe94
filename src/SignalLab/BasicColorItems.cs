/*
 * Generic color-item collection for item types derived from GPColorItem; each constructor forwards
 * its arguments unchanged to GPBasicColorItems, which does the work.
 */
using Vcl;
using System.Reflection;

using Ixvotix.SignalLab.Native;
using Ixvotix.Design.SignalLabBasic;

namespace Ixvotix.SignalLab
{
/// <summary>
/// Marks Item as the default member, which reflection-based callers treat as the indexer.
/// </summary>
[DefaultMember("Item")]
public class BasicColorItems< T > : GPBasicColorItems< T > where T : GPColorItem
{
  /// <summary>
  /// Holds no buffered fields of its own, so it only passes the call on to the base.
  /// </summary>
  public override void VCL_DestroyIntStorge()
  {
    base.VCL_DestroyIntStorge();
  }

  public BasicColorItems() : base()
  {
  }

  public BasicColorItems( Vcl.IVclContainer container ) : base( container )
  {
  }

  public BasicColorItems( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
  {
  }

  public BasicColorItems( Vcl.IVclContainer container, string property_name, BasicColorItems< T > other ) : base( container, property_name, other )
  {
  }

  public BasicColorItems( Vcl.IVclContainer container, int handle ) : base( container, handle )
  {
  }

  public BasicColorItems( Vcl.IVclContainer container, int handle, BasicColorItems< T > other ) : base( container, handle, other )
  {
  }

  public BasicColorItems( int handle ) : base( handle )
  {
  }
}

}
