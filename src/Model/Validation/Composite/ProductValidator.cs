/*
 * Validates a product in two stages. On Update only, it checks that the product code's inventory
 * type from ProdCode.InvType matches the type derived from ProdType, and that InventoryType still
 * equals that derived type. On Insert, Update or Save it then requires non-zero dimensions for
 * measured products, depending on inventory type and units. For a record already in the database,
 * it compares each related table's LastChangedDateTime with its backing value. Every failed check
 * adds a result, and base results are appended for every operation.
 */
using System;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class ProductValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.Product _product;

        public ProductValidator(Zenlavo.Model.Composite.Product product) : base(product)
        {
            _product = product;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _product);

            if (operation == ModelOperation.Update)
            {
                // ProdType.ToInvType() is the reference both checks compare against. The first
                // ties it to the code's type, and the second ties it to the product's current
                // InventoryType.
                if (_product.ProdType.ToInvType() != ProdCode.InvType(_product.Pr_Code))
                    retVal.AddResult("InventoryType", $"Product Code {_product.Pr_Code} is not valid for the Inventory type {_product.ProdType.ToInvType()}");

                // Example: a product whose ProdType maps to Roll but whose InventoryType is now
                // Item fails here.
                if (_product.InventoryType != _product.ProdType.ToInvType())
                    retVal.AddResult("InventoryType", "Inventory type of a product can not be changed");
            }

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                // RollWidth is required only when three conditions hold: the product is measured,
                // its units are LM or LF, and its inventory type is Roll. A Roll product in SM
                // units skips this check.
                if (_product.MeasureProductFlag == MeasureProductFlag.Yes)
                {
                    if (_product.Units == "LM" || _product.Units == "LF")
                    {
                        if (_product.InventoryType == InventoryType.Roll && _product.RollWidth == 0)
                            retVal.AddResult("RollWidth", "Roll Width cannot be zero for this record");
                    }
                }

                // Seam width applies to every measured Roll product, whatever its units.
                if (_product.InventoryType == InventoryType.Roll && _product.MeasureProductFlag == MeasureProductFlag.Yes)
                {
                    if (_product.SeamWidth == 0)
                        retVal.AddResult("SeamWidth", "Seam Width cannot be zero for this record");
                }

                // Measured Item products in SM, SF or SY units need both ActLength and ActWidth.
                // This block and the next test the same condition, one for each dimension, so both
                // can be reported at once.
                if (_product.InventoryType == InventoryType.Item && _product.MeasureProductFlag == MeasureProductFlag.Yes)
                {
                    if (_product.Units == "SM" || _product.Units == "SF" || _product.Units == "SY")
                    {
                        if (_product.ActLength == 0)
                            retVal.AddResult("ActLength", "Actual Length cannot be zero for this record");
                    }
                }

                if (_product.InventoryType == InventoryType.Item && _product.MeasureProductFlag == MeasureProductFlag.Yes)
                {
                    if (_product.Units == "SM" || _product.Units == "SF" || _product.Units == "SY")
                    {
                        if (_product.ActWidth == 0)
                            retVal.AddResult("ActWidth", "Actual Width cannot be zero for this record");
                    }
                }

                // Only records with ExistsInDatabase set take part in the timestamp comparisons.
                if (_product.ExistsInDatabase)
                {
                    // Check to make sure loaded tables have remained static since getting them.
                    // This prevents saving over new data.
                    if (_product.PriceList_LastChangedDateTime != _product.PriceList_LastChangedDateTime_Backing)
                    {
                        // Each comparison is an exact inequality, so any difference, earlier or
                        // later, fails. The five table checks are independent: several changed
                        // tables give several results, each naming both values.
                        retVal.AddResult("PriceList_LastChangedDateTime", string.Format("Pricelist table has been updated since getting the data. The Last Changed DateTime {0} does not match database {1}",
                            _product.PriceList_LastChangedDateTime, _product.PriceList_LastChangedDateTime_Backing));
                    }

                    if (_product.ProdAdd_LastChangedDateTime != _product.ProdAdd_LastChangedDateTime_Backing)
                    {
                        retVal.AddResult("ProdAdd_LastChangedDateTime", string.Format("ProdAdd table has been updated since getting the data. The Last Changed DateTime {0} does not match database {1}",
                            _product.ProdAdd_LastChangedDateTime, _product.ProdAdd_LastChangedDateTime_Backing));
                    }

                    if (_product.RollAdd_LastChangedDateTime != _product.RollAdd_LastChangedDateTime_Backing)
                    {
                        retVal.AddResult("RollAdd_LastChangedDateTime", string.Format("RollAdd table has been updated since getting the data. The Last Changed DateTime {0} does not match database {1}",
                            _product.RollAdd_LastChangedDateTime, _product.RollAdd_LastChangedDateTime_Backing));
                    }

                    if (_product.PriceEc_LastChangedDateTime != _product.PriceEc_LastChangedDateTime_Backing)
                    {
                        retVal.AddResult("PriceEc_LastChangedDateTime", string.Format("Price EC table has been updated since getting the data. The Last Changed DateTime {0} does not match database {1}",
                            _product.PriceEc_LastChangedDateTime, _product.PriceEc_LastChangedDateTime_Backing));
                    }

                    if (_product.ProdOnSale_LastChangedDateTime != _product.ProdOnSale_LastChangedDateTime_Backing)
                    {
                        retVal.AddResult("ProdOnSale_LastChangedDateTime", string.Format("Product on sale table has been updated since getting the data. The Last Changed DateTime {0} does not match database {1}",
                            _product.ProdOnSale_LastChangedDateTime, _product.ProdOnSale_LastChangedDateTime_Backing));
                    }
                }

                #endregion "Model Validation"
            }
            else
            {
                
            }

            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
