/*
 * On Insert, Update and Save this requires a non-zero SeqNum, a supplier colour description and a
 * private colour description, adding one message per missing value. The base validator's results
 * are appended for every operation.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;


namespace Zenlavo.Model.Validation.Common
{
        public class ColorDescValidator : AbstractDataValidator
        {
                private ColorDesc _colorDesc;

                public ColorDescValidator( ColorDesc colorDesc )
                        : base( colorDesc )
                {
                        _colorDesc = colorDesc;
                }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _colorDesc );

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                // SeqNum must be non-zero even on Insert, so the caller has to
                                // assign it before validating a new record. The result is keyed to
                                // "SeqNum".
                                if ( _colorDesc.SeqNum == 0 )
                                {
                                        results.AddResult( "SeqNum", "Must have a PriceListSeqNum " );
                                }
                                // Whitespace-only text counts as blank for both description
                                // fields, and each field reports its own message.
                                if ( string.IsNullOrWhiteSpace( _colorDesc.ColorDescription ) )
                                {
                                        results.AddResult( "ColorDescription", "Supplier Description cannot be blank" );
                                }
                                if ( string.IsNullOrWhiteSpace( _colorDesc.PrivateColor ) )
                                {
                                        results.AddResult( "PrivateColor", "Private Description cannot be blank" );
                                }
                        }

                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
