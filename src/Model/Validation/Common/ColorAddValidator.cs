/*
 * Rejects a ColorAdd whose PriceListSeqNum is 0 on Insert, Update or Save, then appends what the
 * base validator reports for every operation, including Delete.
 */
using Zenlavo.Utility;
using Zenlavo.Model.Common;


namespace Zenlavo.Model.Validation.Common
{
        public class ColorAddValidator : AbstractDataValidator
        {
                private ColorAdd _colorAdd;

                public ColorAddValidator( ColorAdd colorAdd )
                        : base( colorAdd )
                {
                        _colorAdd = colorAdd;
                }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _colorAdd );

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                // Zero is the only value refused. No lookup confirms that a
                                // non-zero PriceListSeqNum names an existing entry.
                                if ( _colorAdd.PriceListSeqNum == 0 )
                                {
                                        results.AddResult( "PriceListSeqNum", "Must have a PriceListSeqNum " );
                                }
                        }

                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
