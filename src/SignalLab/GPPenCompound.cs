/*
 * Specializes GPSingleArray so that values added to it go straight to native code through this
 * object's handle, while construction and teardown are passed on to the base class.
 */
namespace Ixvotix.SignalLab
{
    [System.ComponentModel.Description("GDI+ pen compound properties class.")]
    [System.ComponentModel.ToolboxItem(false)]
    public class GPPenCompound : GPSingleArray
    {
        public override void Add( float AValue )
        {
            // The base Add is not called, so the value reaches only the native routine, keyed by
            // the handle that Get_Own_Handle returns.
            Ixvotix.SignalLab.Native.TLPGPPenCompound.Add( Get_Own_Handle(),  AValue );
        }
        public override void VCL_DestroyIntStorge()
        {
            // Only delegates to the base teardown.
            base.VCL_DestroyIntStorge();
        }
        public GPPenCompound( int handle ) : base( handle ){}

        /// <summary>
        /// Each constructor passes its arguments unchanged to the matching GPSingleArray
        /// constructor.
        /// </summary>
        public GPPenCompound( Vcl.IVclContainer container, int handle, GPPenCompound other ) : base( container, handle, other ){}
        public GPPenCompound( Vcl.IVclContainer container, int handle ) : base( container, handle ){}
        public GPPenCompound( Vcl.IVclContainer container, string property_name, GPPenCompound other ) : base( container, property_name, other ){}
        public GPPenCompound( Vcl.IVclContainer container, string property_name ) : base( container, property_name ){}
        public GPPenCompound( Vcl.IVclContainer container ) : base( container ){}
        public GPPenCompound(){}
    }
}
