/*
 * Declares two thin subclasses in the Ixvotix.SignalLab namespace, one over ControlProperty and
 * one over ElementSize, and hides both from the designer toolbox. Neither class adds fields or
 * behavior. Each constructor passes its arguments unchanged to the base constructor of the same
 * shape, and the cleanup override only calls the base version.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Vcl;
using Microsoft.Win32;

// **************************************************************

namespace Ixvotix.SignalLab
{
// **************************************************************

[Description("Base abstract class for control properties.")]
[ToolboxItem( false )]
public class BasicControlProperty : ControlProperty
{
    /// <summary>
    /// The override only chains to the base cleanup, so any teardown happens in ControlProperty;
    /// later subclasses that override it should keep calling base.
    /// </summary>
    public override void VCL_DestroyIntStorge()
    {
    base.VCL_DestroyIntStorge();

    }
    public BasicControlProperty( int handle ) : base( handle )
    {
    }
    /// <summary>
    /// Typing the other argument as this class means a source for the copy must be a
    /// BasicControlProperty, not just any ControlProperty.
    /// </summary>
    public BasicControlProperty( IVclContainer container, int handle, BasicControlProperty other ) : base( container, handle, other)
    {
    }
    public BasicControlProperty( IVclContainer container, int handle ) : base( container, handle)
    {
    }
    public BasicControlProperty( IVclContainer container, String property_name, BasicControlProperty other ) : base( container, property_name, other)
    {
    }
    public BasicControlProperty( IVclContainer container, String property_name ) : base( container, property_name)
    {
    }
    public BasicControlProperty( IVclContainer container ) : base( container )
    {
    }
    /// <summary>
    /// This only compiles while the base class keeps an accessible parameterless constructor.
    /// </summary>
    public BasicControlProperty()
    {
    }

}
// **************************************************************

[Description("Control element offset size properties class.")]
[ToolboxItem( false )]
public class ElementOffsetSize : ElementSize
{
    /// <summary>
    /// As above, the cleanup is left entirely to ElementSize.
    /// </summary>
    public override void VCL_DestroyIntStorge()
    {
    base.VCL_DestroyIntStorge();

    }
    public ElementOffsetSize( int handle ) : base( handle )
    {
    }
    /// <summary>
    /// The other argument must be an ElementOffsetSize, so a plain ElementSize cannot be passed
    /// here.
    /// </summary>
    public ElementOffsetSize( IVclContainer container, int handle, ElementOffsetSize other ) : base( container, handle, other)
    {
    }
    public ElementOffsetSize( IVclContainer container, int handle ) : base( container, handle)
    {
    }
    public ElementOffsetSize( IVclContainer container, String property_name, ElementOffsetSize other ) : base( container, property_name, other)
    {
    }
    public ElementOffsetSize( IVclContainer container, String property_name ) : base( container, property_name)
    {
    }
    public ElementOffsetSize( IVclContainer container ) : base( container )
    {
    }
    public ElementOffsetSize()
    {
    }

}
// **************************************************************
}
