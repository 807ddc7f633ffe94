/*
 * Design-time collection editor binding CaptionCollection to its CaptionCollectionItem elements.
 */
using System;

namespace Ixvotix.SignalLab
{
    class CaptionCollectionCollectionEditor : Vcl.VCLCustomCollectionEditor<CaptionCollection, CaptionCollectionItem>
    {
        public CaptionCollectionCollectionEditor( Type type ) : base( type ) {}
    }
}
