/*
 * Applies the same checks as the bundle detail validator to a generic bundle master on Insert,
 * Update and Save. The price list seq num must be non-null, non-zero and an existing product, and
 * the colour seq num must be non-null and either 0 or an existing colour. The base validator's
 * results are appended for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using Zenlavo.Utility;


namespace Zenlavo.Model.Validation.Common
{
        public class GenericBundleMasterValidator : AbstractDataValidator
        {
                private GenericBundleMaster _genericBundleMaster;

                public GenericBundleMasterValidator( GenericBundleMaster genericBundleMaster )
                        : base( genericBundleMaster )
                {
                        _genericBundleMaster = genericBundleMaster;
                }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _genericBundleMaster );

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                if ( _genericBundleMaster.PricelistSeqNum == null || _genericBundleMaster.PricelistSeqNum == 0 )
                                {
                                        results.AddResult( "PricelistSeqNum", "PriceListSeqNum can not be blank" );
                                }
                                // The null check runs before the int cast, so null never reaches
                                // Product.Exists. A null value collects this message and the blank
                                // message above.
                                if ( _genericBundleMaster.PricelistSeqNum == null || !Product.Exists( ( int ) _genericBundleMaster.PricelistSeqNum ) )
                                {
                                        results.AddResult( "PricelistSeqNum", "PriceListSeqNum does not exists in the pricelist table" );
                                }
                                // 0 skips the colour lookup and passes. Any other non-null value
                                // must be found by Color.Exists.
                                if ( _genericBundleMaster.ColorSeqNum == null || ( _genericBundleMaster.ColorSeqNum != 0 && !Zenlavo.Model.Composite.Color.Exists( ( int ) _genericBundleMaster.ColorSeqNum ) ) )
                                {
                                        results.AddResult( "ColorSeqNum", "ColorSeqNum does not exists in the colordesc table" );
                                }
                        }

                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
