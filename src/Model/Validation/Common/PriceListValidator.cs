/*
 * Validates a price list product. Insert, Update and Save require the supplier, private supplier,
 * private item name and units. When the product code's inventory type is Item, they also require
 * the manufacturer, the supplier item name and both style numbers. With store-specific pricing
 * switched on, the store code must also exist in the Store table. Delete is refused while the
 * product has inventory or carries a Cached, Delete or Update measure status flag. The base
 * validator's results are appended for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;


namespace Zenlavo.Model.Validation.Common
{
        public class PriceListValidator : AbstractDataValidator
        {
                private PriceList _priceList;

                public PriceListValidator( PriceList priceList ) : base( priceList ) { _priceList = priceList; }

                public override ValidationResultList Validate( ModelOperation operation )
                {
                        var results = new ValidationResultList( operation, _priceList );

                        if ( Utilities.Inlist( operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save ) )
                        {
                                // do valid checks
                                if ( string.IsNullOrWhiteSpace( _priceList.Supplier ) )
                                {
                                        results.AddResult( "Supplier", "Supplier cannot be blank" );
                                }
                                if ( string.IsNullOrWhiteSpace( _priceList.PrivLabelCo ) )
                                {
                                        results.AddResult( "PrivLabelCo", "Private Supplier cannot be blank" );
                                }
                                if ( string.IsNullOrWhiteSpace( _priceList.Private_Style ) )
                                {
                                        results.AddResult( "Private_Style", "Private Item Name cannot be blank" );
                                }
                                if ( string.IsNullOrWhiteSpace( _priceList.Units ) )
                                {
                                        results.AddResult( "Units", "Units cannot be blank" );
                                }

                                // ProdCode.InvType decides from Pr_Code whether the four extra
                                // fields apply. Other inventory types skip these checks.
                                if ( ProdCode.InvType( _priceList.Pr_Code ) == Flags.InventoryType.Item )
                                {
                                        if ( string.IsNullOrWhiteSpace( _priceList.Manufacturer ) )
                                        {
                                                results.AddResult( "Manufacturer", "Manufacturer cannot be blank" );
                                        }
                                        if ( string.IsNullOrWhiteSpace( _priceList.Supplier_Style ) )
                                        {
                                                results.AddResult( "Supplier_Style", "Supplier Item Name cannot be blank" );
                                        }
                                        if ( string.IsNullOrWhiteSpace( _priceList.StyleNum ) )
                                        {
                                                results.AddResult( "StyleNum", "Style Number cannot be blank" );
                                        }
                                        if ( string.IsNullOrWhiteSpace( _priceList.PrivStyleNum ) )
                                        {
                                                results.AddResult( "PrivStyleNum", "Private Item Number cannot be blank" );
                                        }
                                }

                                // The store check runs only when this system setting is on. With
                                // it off, Store_Code is not checked at all.
                                if ( DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing )
                                {
                                        using ( var cmd = DbLogon.SqlCommand )
                                        {
                                                // Count(Store) counts the non-null Store values
                                                // equal to the code, so zero means no such store.
                                                cmd.CommandText = "Select Count(Store) From dbo.Store Where [Store] = @StoreCode";
                                                SqlHelper.AddWithValue( cmd, "@StoreCode", _priceList.Store_Code );
                                                if ( ( int ) cmd.ExecuteScalar() == 0 )
                                                {
                                                        results.AddResult( "Store_Code", "Store Code does not exist in Store table" );
                                                }
                                        }
                                }
                        }
                        else if ( operation == ModelOperation.Delete )
                        {
                                // Deletion is blocked while Product.HasInventory reports stock for
                                // this product's SeqNum.
                                if ( Product.HasInventory( _priceList.SeqNum ) )
                                {
                                        results.AddResult( "_priceList", "Can not delete inventory available" );
                                }
                                // Any of these three measure status values blocks deletion. Other
                                // flag values do not trigger this rule.
                                if ( _priceList.MeasureStatusFlag == Flags.MeasureStatusFlag.Cached || _priceList.MeasureStatusFlag == Flags.MeasureStatusFlag.Delete || _priceList.MeasureStatusFlag == Flags.MeasureStatusFlag.Update )
                                {
                                        results.AddResult( "_priceList", "Can not delete products flagged as Measure Products" );
                                }
                        }

                        results.AddResults( base.Validate( operation ) );

                        return results;
                }
        }
}
