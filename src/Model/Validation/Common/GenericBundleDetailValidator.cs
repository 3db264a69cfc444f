/*
 * Checks a generic bundle detail row on Insert, Update and Save. Its price list seq num must be
 * set and must exist as a product, and its colour seq num must be present and either 0 or an
 * existing colour. Several messages can collect on the same field, and the base validator's
 * results follow for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using Zenlavo.Utility;


namespace Zenlavo.Model.Validation.Common
{
        public class GenericBundleDetailValidator : AbstractDataValidator
        {
                private GenericBundleDetail _genericBundleDetail;

                public GenericBundleDetailValidator( GenericBundleDetail genericBundleDetail )
                        : base( genericBundleDetail )
                {
                        _genericBundleDetail = genericBundleDetail;
                }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _genericBundleDetail );

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                if ( _genericBundleDetail.PricelistSeqNum == null || _genericBundleDetail.PricelistSeqNum == 0 )
                                {
                                        results.AddResult( "PricelistSeqNum", "PriceListSeqNum can not be blank" );
                                }
                                // The null test short-circuits before the cast, so a null value
                                // reports here instead of throwing. Null always produces this
                                // message and the blank one above. A value of 0 also produces both
                                // when Product.Exists(0) is false.
                                if ( _genericBundleDetail.PricelistSeqNum == null || !Product.Exists( ( int ) _genericBundleDetail.PricelistSeqNum ) )
                                {
                                        results.AddResult( "PricelistSeqNum", "PriceListSeqNum does not exists in the pricelist table" );
                                }
                                // Null is an error, but 0 is accepted without any lookup. Only a
                                // non-zero value must pass Color.Exists.
                                if ( _genericBundleDetail.ColorSeqNum == null || ( _genericBundleDetail.ColorSeqNum != 0 && !Zenlavo.Model.Composite.Color.Exists( ( int ) _genericBundleDetail.ColorSeqNum ) ) )
                                {
                                        results.AddResult( "ColorSeqNum", "ColorSeqNum does not exists in the colordesc table" );
                                }
                        }

                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
