/*
 * Design-time collection editor for ColorItems holding ColorItem entries.
 */
using System;

namespace Ixvotix.SignalLab
{
    class ColorItemsCollectionEditor : Vcl.VCLCustomCollectionEditor<ColorItems, ColorItem>
    {
        public ColorItemsCollectionEditor( Type type ) : base( type ) {}
    }
}
