/*
 * Creates and refreshes price-list products from parsed 832 catalog records, and also merges a
 * duplicate product into another, clones products and marks them inactive. Add fills the record
 * the model returns for sequence number 0 from the 832 data. Update loads an existing product and
 * overwrites fields, some only when the import parameters' CanUpdate flags allow it. Both rely on
 * the injected import context for supplier lookups, size and inch conversion and ship-weight
 * units, share SetBuyConversion, and end by saving the product. Merge works on the ColorDesc,
 * ColorAdd and Pricelist tables directly in SQL.
 */
using Zenlavo.Contexts.EC;
using Zenlavo.Database;
using Zenlavo.Logging;
using Zenlavo.BusinessLogic.ECommerce.Importer;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Find;
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace Zenlavo.Repositories
{
    public class ProductRepository
    {
        /// <summary>
        /// Add and Update call into this context for supplier lookups and conversions, so it has to
        /// be set before either one runs.
        /// </summary>
        public ProductRepository(ECProductImportContext ecProductImportContext)
        {
            this.ECProductImportContext = ecProductImportContext;
        }

        private ECProductImportContext ECProductImportContext { get; set; }

        #region Get / Add / Update / Save / Delete
        public Model.Composite.Product Get(int seqNum)
        {
            return Model.Composite.Product.Get(seqNum);
        }

        /// <summary>
        /// inDLFOB becomes the FOB point and inDLStore both the store code and the store for
        /// supplier lookups. isStoreSpecificPricing is passed to both supplier lookups, and
        /// copyBuyToSell copies the buy conversion and unit to the sell side.
        /// </summary>
        public Model.Composite.Product Add(Model.Composite.EC832Product ec832Product, string inDLFOB, int inDLStore, bool copyBuyToSell, bool isStoreSpecificPricing, bool CommCostToZero)
        {
            // Starts from whatever the model returns for sequence number 0, fills it from the 832
            // record and saves it at the end.
            var product = Model.Composite.Product.Get(0);
            product.EntryTypeFlag = EntryTypeFlag.ECommerce;
            product.EditByEntryType = EntryTypeFlag.ECommerce;
            // The main supplier is looked up with type "S" from the trimmed selling company,
            // account number and sender ID plus the store and pricing choice.
            product.Supplier = ECProductImportContext.SupplierRepo.Retrieve832Supplier("S",
            ec832Product.SellingCompany.Trim(), ec832Product.AccountNum.Trim(), ec832Product.SenderID.Trim(), inDLStore, isStoreSpecificPricing);
            // Every 832 string field passed to Trim here must be non-null, or Trim throws before
            // anything is saved.
            product.Supplier_Style = ec832Product.Pid_StyleName.Trim();
            // A blank private style falls back to the supplier style name; for example, a
            // PrivStyle of "   " trims to empty, so the style name is used.
            if (string.IsNullOrEmpty(ec832Product.PrivStyle.Trim()))
                product.Private_Style = ec832Product.Pid_StyleName.Trim();
            else
                product.Private_Style = ec832Product.PrivStyle.Trim();
            product.Pr_Code = ec832Product.PrCode.Trim();
            product.StyleType = 0;
            // Type names longer than 80 characters are cut to their first 80 before the lookup;
            // when no style type matches, StyleType stays 0.
            var styleTypeRef = StyleType.Get(ec832Product.Pid_Type.Trim().Length > 80 ? ec832Product.Pid_Type.Trim().Substring(0, 80) : ec832Product.Pid_Type.Trim());
            if (styleTypeRef != null)
                product.StyleType = styleTypeRef.SeqNum;
            product.FiberType = 0;
            // Same pattern for fiber with a 90-character limit; when no fiber matches, FiberType
            // stays 0.
            var fiberRef = Fiber.Get(ec832Product.Pid_PrimComp.Trim().Length > 90 ? ec832Product.Pid_PrimComp.Trim().Substring(0, 90) : ec832Product.Pid_PrimComp.Trim());
            if (fiberRef != null)
                product.FiberType = fiberRef.SeqNum;
            product.StyleNum = ec832Product.StyleNum.Trim();
            product.Manufacturer = ec832Product.Manufacturer.Trim();
            product.PrivSupplier = ECProductImportContext.SupplierRepo.Retrieve832Supplier("P", "",
            ec832Product.AccountNum.Trim(), ec832Product.SenderID.Trim(), inDLStore, isStoreSpecificPricing);
            // Each fallback runs only while the private supplier is still null or empty, so the
            // first non-empty source wins: the "P" lookup, then the context's private-supplier
            // update, then the buying group, then the selling company.
            if (string.IsNullOrEmpty(product.PrivSupplier))
                product.PrivSupplier = ECProductImportContext.Update832PrivateSupplier(ec832Product.AccountNum.Trim(), ec832Product.SenderID.Trim());
            if (string.IsNullOrEmpty(product.PrivSupplier))
                product.PrivSupplier = ec832Product.BuyingGroup.Trim();
            if (string.IsNullOrEmpty(product.PrivSupplier))
                product.PrivSupplier = ec832Product.SellingCompany.Trim();
            product.Units = fcB2BUOMHelper.Get(ec832Product.SellingUnit_UomType);
            product.TransDate = new Zenlavo.Model.Types.Date(DateTime.Today);
            // A blank 832 private style number takes the style number from the product's own
            // PriceList instead.
            if (string.IsNullOrEmpty(ec832Product.PrivStyleNum.Trim()))
                product.PrivStyleNum = product.PriceList.StyleNum;
            else
                product.PrivStyleNum = ec832Product.PrivStyleNum.Trim();
            double temp;
            // Item products get a display length and width from SizeConversion and an actual
            // length and width in inches from ToInch. A blank actual quantity falls back to the
            // standard quantity with the standard unit, and text that does not parse gives 0
            // because TryParse sets its out value to 0 on failure.
            if (product.InventoryType == InventoryType.Item)
            {
                double stdLen_qty;
                double.TryParse(ec832Product.StdLength_Qty.Trim(), out stdLen_qty);
                product.ItemLength = ECProductImportContext.SizeConversion(stdLen_qty, ec832Product.StdLength_UomType).ToString();
                double stdWidth_Qty;

                double.TryParse(ec832Product.StdWidth_Qty.Trim(), out stdWidth_Qty);
                product.ItemWidth = ECProductImportContext.SizeConversion(stdWidth_Qty, ec832Product.StdWidth_UomType).ToString();
                double actL_Qty;
                if (!string.IsNullOrEmpty(ec832Product.ActLength_Qty.Trim()))
                {
                    double.TryParse(ec832Product.ActLength_Qty.Trim(), out actL_Qty);
                    product.ActLength = ECProductImportContext.ToInch(actL_Qty, ec832Product.ActLength_Uom);
                }
                else
                {
                    double.TryParse(ec832Product.StdLength_Qty.Trim(), out actL_Qty);
                    product.ActLength = ECProductImportContext.ToInch(actL_Qty, ec832Product.StdLength_UomType);
                }

                double actW_Qty;
                if (!string.IsNullOrEmpty(ec832Product.ActWidth_Qty.Trim()))
                {
                    double.TryParse(ec832Product.ActWidth_Qty.Trim(), out actW_Qty);
                    product.ActWidth = ECProductImportContext.ToInch(actW_Qty, ec832Product.ActWidth_UomType);
                }
                else
                {
                    double.TryParse(ec832Product.StdWidth_Qty.Trim(), out actW_Qty);
                    product.ActWidth = ECProductImportContext.ToInch(actW_Qty, ec832Product.StdWidth_UomType);
                }

            }
            // The download file name is the trimmed GS control number followed by ".832", so
            // "1234" gives "1234.832".
            product.ECDownLoadFileName = string.Format("{0}{1}", ec832Product.GS_ControlNum.Trim(), ".832");
            product.LastUpdateEC = new Zenlavo.Model.Types.Date(DateTime.Today);
            product.StoreCode = inDLStore;
            product.ECUniqueID = ec832Product.ECUniqueID.Trim();
            product.ECPriComponent = ec832Product.Pid_PrimComp.Trim();
            product.ECComposition = ec832Product.Pid_Composition.Trim();
            product.ECType = ec832Product.Pid_Type.Trim();
            // The EC ship weight and its unit come from the selling-unit quantity and unit, not
            // from the shipping weight set further down.
            double.TryParse(ec832Product.SellingUnit_Qty.Trim(), out temp);
            product.ECShipWeight = temp;
            product.ECShipWeightUOM = fcB2BUOMHelper.Get(ec832Product.SellingUnit_UomType);
            // Pattern sizes are read only when the pattern unit is inch or centimetre, and that
            // unit also sets the estimating unit flag. A blank pattern quantity leaves the field
            // as it came from the starting record.
            if (ec832Product.PatterLength_UOMType == fcB2BUOMType.Inch || ec832Product.PatterLength_UOMType == fcB2BUOMType.Centimeter)
            {
                product.EstimatingUomFlag = EstimatingUomHelper.Get(fcB2BUOMHelper.Get(ec832Product.PatterLength_UOMType));
                if (!string.IsNullOrEmpty(ec832Product.PatterLength_Qty.Trim()))
                {
                    double patternLength;
                    double.TryParse(ec832Product.PatterLength_Qty.Trim(), out patternLength);
                    product.PatternLength = patternLength;
                }
                if (!string.IsNullOrEmpty(ec832Product.PatterWidth_Qty.Trim()))
                {
                    double patternWidth;
                    double.TryParse(ec832Product.PatterWidth_Qty.Trim(), out patternWidth);
                    product.PatternWidth = patternWidth;
                }
            }

            // Rounding and formulas come from the EC price product for this product code and
            // sender. When there is none, they stay as the starting record had them.
            EC_PriceProduct ecPriceProduct = EC_PriceProduct.Get(ec832Product.PrCode.Trim(), ec832Product.SenderID.Trim());
            if (ecPriceProduct != null)
            {
                // Only the codes "1" to "9" map to rounding flags; any other value leaves Round
                // unchanged, while the bounds and formulas below are still copied.
                switch (ecPriceProduct.Round)
                {
                    case "1":
                        product.Round = RoundingFlag.ActualPrice;
                        break;
                    case "2":
                        product.Round = RoundingFlag.Round99;
                        break;
                    case "3":
                        product.Round = RoundingFlag.Round99_49;
                        break;
                    case "4":
                        product.Round = RoundingFlag.NearestDime;
                        break;
                    case "5":
                        product.Round = RoundingFlag.NearestNickel;
                        break;
                    case "6":
                        product.Round = RoundingFlag.TruncateCents;
                        break;
                    case "7":
                        product.Round = RoundingFlag.RoundDollars;
                        break;
                    case "8":
                        product.Round = RoundingFlag.RoundCents;
                        break;
                    case "9":
                        product.Round = RoundingFlag.RoundDollarCents;
                        break;
                }
                product.RoundCentsHigh = ecPriceProduct.RoundCentsHigh;
                product.RoundCentsLow = ecPriceProduct.RoundCentsLow;
                // The dollar rounding bounds are converted to byte, with 0 passed to ConvertType
                // as the default value.
                product.RoundDollarsHigh = Zenlavo.Utility.Utilities.ConvertType<byte>(ecPriceProduct.RoundDollarsHigh, 0);
                product.RoundDollarsLow = Zenlavo.Utility.Utilities.ConvertType<byte>(ecPriceProduct.RoundDollarsLow, 0);
                product.Formula1 = ecPriceProduct.Formula1;
                product.Formula2 = ecPriceProduct.Formula2;
                product.Formula3 = ecPriceProduct.Formula3;
                product.Formula4 = ecPriceProduct.Formula4;
                product.Formula5 = ecPriceProduct.Formula5;
                product.Formula6 = ecPriceProduct.Formula6;
                product.Formula7 = ecPriceProduct.Formula7;
                product.Formula8 = ecPriceProduct.Formula8;
                product.Formula9 = ecPriceProduct.Formula9;
                product.Formula10 = ecPriceProduct.Formula10;
                product.Formula11 = ecPriceProduct.Formula11;
                product.Formula12 = ecPriceProduct.Formula12;
                product.SRPFormula = ecPriceProduct.SRP;
            }

            // Roll products take their roll length and width from the standard sizes through
            // SizeConversion, and the seam width is set equal to the roll width.
            if (product.InventoryType == InventoryType.Roll)
            {
                double rollL;
                double.TryParse(ec832Product.StdLength_Qty.Trim(), out rollL);
                product.RollLength = ECProductImportContext.SizeConversion(rollL, ec832Product.StdLength_UomType);

                double rollW;
                double.TryParse(ec832Product.StdWidth_Qty.Trim(), out rollW);
                product.RollWidth = ECProductImportContext.SizeConversion(rollW, ec832Product.StdWidth_UomType);
                product.SeamWidth = product.RollWidth;
            }

            product.Backing = 0;
            // The backing is matched by its trimmed name; with no match, Backing stays 0.
            var backingRef = Backing.Get(ec832Product.Backing.Trim());
            if (backingRef != null)
                product.Backing = backingRef.SeqNum;


            double weight;
            // Face weight given in ounces per square foot is multiplied by 9, so 4 becomes 36;
            // weights in other units are stored as parsed.
            double.TryParse(ec832Product.FaceWeigth_Qty, out weight);
            if (ec832Product.FaceWeigth_UomType == fcB2BUOMType.OuncesPerSquareFoot)
                weight = weight * 9;
            product.Weight = weight;
            product.FOBPoint = inDLFOB;
            product.EntryTypeFlag = EntryTypeFlag.ECommerce;
            product.CancelDate = ec832Product.DroppedDate;
            // A dropped date on or before today makes the new product inactive at once; a later
            // date only records the cancel date.
            if (product.CancelDate != null && product.CancelDate <= new Zenlavo.Model.Types.Date(DateTime.Today))
            {
                product.StatusFlag = StatusFlag.InActive;
            }

            // The buy conversion has to be set before the copy to the sell side below reads it.
            SetBuyConversion(product, ec832Product.SellingUnit_Qty);

            if (copyBuyToSell)
            {
                product.SellConversion = product.BuyConversion;
                product.SellUnit = product.BuyUnit.Trim();
            }
            product.Collection = ec832Product.Pid_Collection.Trim();
            double temp832Product;
            double.TryParse(ec832Product.ShippingWeight_Qty, out temp832Product);
            product.ShipWeight = temp832Product;
            // The ship weight is the 832 shipping weight, and its unit is mapped through the
            // import context.
            product.ShipWeightUOM = ECProductImportContext.ShipWeightRef(ec832Product.ShippingWeight_UomType);
            product.SenderID = ec832Product.SenderID.Trim();
            product.AcctNum = ec832Product.AccountNum.Trim();
            // The save's response is not passed back; the caller gets the product object.
            product.Save();
            return product;
        }

        /// <summary>
        /// The buy conversion is the 832 selling quantity. A missing or zero quantity becomes a
        /// conversion of 1 with unit "CT", so a product never leaves with a zero buy conversion.
        /// </summary>
        private static void SetBuyConversion(Model.Composite.Product product, string sellingUnitQty)
        {
            // Text that does not parse also gives 0, so "abc" ends the same way as a blank:
            // conversion 1, unit "CT".
            double conversion;
            double.TryParse(sellingUnitQty.Trim(), out conversion);
            product.BuyConversion = conversion;
            if (conversion == 0)
            {
                product.BuyUnit = "CT";
                product.BuyConversion = 1;
            }
        }

        /// <summary>
        /// Refreshes an existing product from an 832 record. The supplier, product code, style
        /// type, fiber, manufacturer, backing and collection change only when their CanUpdate flags
        /// are on. Units, item sizes, EC fields, face weight, buy conversion and ship weight are
        /// overwritten on every call, with some sizes skipped when they parse to zero.
        /// </summary>
        public Model.Composite.Product Update(Model.Composite.EC832Product ec832Product, int prodSeqNum, string fob, int headerOnly,
            EcommerceImportParameters importParameters)
        {
            var product = Model.Composite.Product.Get(prodSeqNum);
            product.EditByEntryType = EntryTypeFlag.ECommerce;
            double temp;
            // Every color is marked as edited by the e-commerce entry type, and the existing
            // product costs are cleared, before any field changes.
            for (int i = 0; i < product.Colors.Count; i++)
                product.Colors[i].EditByEntryType = EntryTypeFlag.ECommerce;
            product.ProdCosts.Clear();
            if (importParameters.CanUpdateSupplier)
                product.Supplier = ECProductImportContext.SupplierRepo.Retrieve832Supplier("S", ec832Product.SellingCompany.Trim(),
             ec832Product.AccountNum.Trim(), ec832Product.SenderID.Trim(), product.StoreCode, importParameters.StoreSpecificPricing);
            // The product code changes only when this is allowed, the incoming code is not blank
            // and the 832 inventory type matches the product's. The code is stored untrimmed here,
            // unlike in Add.
            if (importParameters.CanUpdateProductCode && !string.IsNullOrEmpty(ec832Product.PrCode.Trim()) && product.InventoryType == ec832Product.InventoryType)
                product.Pr_Code = ec832Product.PrCode; 
            // The supplier style, style type and style number are refreshed only for products
            // whose EC product ID is blank; the style type also needs CanUpdateStyleType.
            if (string.IsNullOrEmpty(product.ECProductID.Trim()))
            {
                product.Supplier_Style = ec832Product.Pid_StyleName.Trim();
                if (importParameters.CanUpdateStyleType)
                {
                    product.StyleType = 0;
                    var styleTypeRef = StyleType.Get(ec832Product.Pid_Type.Trim().Length > 80 ? ec832Product.Pid_Type.Trim().Substring(0, 80) : ec832Product.Pid_Type.Trim());
                    if (styleTypeRef != null)
                        product.StyleType = styleTypeRef.SeqNum;
                }
                product.StyleNum = ec832Product.StyleNum.Trim();
            }
            if (importParameters.CanUpdateFiberType)
            {
                product.FiberType = 0;
                var fiberRef = Fiber.Get(ec832Product.Pid_PrimComp.Trim().Length > 90 ? ec832Product.Pid_PrimComp.Trim().Substring(0, 90) : ec832Product.Pid_PrimComp.Trim());
                if (fiberRef != null)
                    product.FiberType = fiberRef.SeqNum;
            }
            if (importParameters.CanUpdateManufacturer)
            {
                product.Manufacturer = ec832Product.Manufacturer;
            }
            product.Units = fcB2BUOMHelper.Get(ec832Product.SellingUnit_UomType);
            product.TransDate = new Zenlavo.Model.Types.Date(DateTime.Today);

            if (product.InventoryType == InventoryType.Item)
            {
                // As in Add, item display sizes go through SizeConversion, and a value that does
                // not parse becomes 0.
                double stdLen_qty;
                double.TryParse(ec832Product.StdLength_Qty.Trim(), out stdLen_qty);
                product.ItemLength = ECProductImportContext.SizeConversion(stdLen_qty, ec832Product.StdLength_UomType).ToString();
                double stdWidth_Qty;

                double.TryParse(ec832Product.StdWidth_Qty.Trim(), out stdWidth_Qty);
                product.ItemWidth = ECProductImportContext.SizeConversion(stdWidth_Qty, ec832Product.StdWidth_UomType).ToString();
                double actL_Qty;

                // Actual length changes only when the quantity parses to non-zero. A metric
                // product given a non-centimetre unit is turned into inches and then multiplied by
                // 2.54, so 10 inches becomes 25.4. Centimetres on a metric product are stored as
                // given, and any other case gets inches from ToInch.
                double.TryParse(ec832Product.ActLength_Qty.Trim(), out actL_Qty);
                if (actL_Qty != 0)
                {
                    if (product.EstimatingUomFlag == EstimatingUomFlag.Metric && ec832Product.ActLength_Uom != fcB2BUOMType.Centimeter)
                        product.ActLength = ECProductImportContext.ToInch(actL_Qty, ec832Product.ActLength_Uom) * 2.54;
                    else if (product.EstimatingUomFlag == EstimatingUomFlag.Metric && ec832Product.ActLength_Uom == fcB2BUOMType.Centimeter)
                        product.ActLength = actL_Qty;
                    else
                        product.ActLength = ECProductImportContext.ToInch(actL_Qty, ec832Product.ActLength_Uom);
                }

                double actW_Qty;

                // Width follows the same three-way rule as length, using the width quantity and
                // its own unit.
                double.TryParse(ec832Product.ActWidth_Qty.Trim(), out actW_Qty);
                if (actW_Qty != 0)
                {
                    if (product.EstimatingUomFlag == EstimatingUomFlag.Metric && ec832Product.ActWidth_UomType != fcB2BUOMType.Centimeter)
                        product.ActWidth = ECProductImportContext.ToInch(actW_Qty, ec832Product.ActWidth_UomType) * 2.54;
                    else if (product.EstimatingUomFlag == EstimatingUomFlag.Metric && ec832Product.ActWidth_UomType == fcB2BUOMType.Centimeter)
                        product.ActWidth = actW_Qty;
                    else
                        product.ActWidth = ECProductImportContext.ToInch(actW_Qty, ec832Product.ActWidth_UomType);
                }

            }
            // Unlike Add, the control number is not trimmed before ".832" is appended.
            product.ECDownLoadFileName = ec832Product.GS_ControlNum + ".832";
            product.LastUpdateEC = new Zenlavo.Model.Types.Date(DateTime.Today);
            product.ECUniqueID = ec832Product.ECUniqueID.Trim();
            product.ECPriComponent = ec832Product.Pid_PrimComp.Trim();
            product.ECComposition = ec832Product.Pid_Composition.Trim();
            product.ECType = ec832Product.Pid_Type.Trim();
            double.TryParse(ec832Product.SellingUnit_Qty.Trim(), out temp);
            product.ECShipWeight = temp;
            product.ECShipWeightUOM = fcB2BUOMHelper.Get(ec832Product.SellingUnit_UomType);

            // A dropped date on or before today sets the measure product flag to No when the
            // measure status is cached, update or insert; any other status is left alone.
            if (ec832Product.DroppedDate != null && ec832Product.DroppedDate <= new Zenlavo.Model.Types.Date(System.DateTime.Today))
            {
                if (product.MeasureStatusFlag == MeasureStatusFlag.Cached || product.MeasureStatusFlag == MeasureStatusFlag.Update)
                {
                    product.MeasureProductFlag = MeasureProductFlag.No;
                }
                else if (product.MeasureStatusFlag == MeasureStatusFlag.Insert)
                {
                    product.MeasureProductFlag = MeasureProductFlag.No;
                }
            }

            // Pattern sizes are kept in the product's own estimating unit. The same unit is copied
            // as is, centimetres on a US product are divided by 2.54 (25.4 cm becomes 10), and
            // inches on a metric product are multiplied by 2.54. Zero or unparsable values keep
            // the stored size, and a product flagged neither US nor metric keeps both.
            if (ec832Product.PatterLength_UOMType == fcB2BUOMType.Inch || ec832Product.PatterLength_UOMType == fcB2BUOMType.Centimeter)
            {
                double patternLength;
                double.TryParse(ec832Product.PatterLength_Qty.Trim(), out patternLength);
                double patternWidth;
                double.TryParse(ec832Product.PatterWidth_Qty.Trim(), out patternWidth);

                if ((product.EstimatingUomFlag == EstimatingUomFlag.StandardUsa && ec832Product.PatterLength_UOMType == fcB2BUOMType.Inch) ||
                 (product.EstimatingUomFlag == EstimatingUomFlag.Metric && ec832Product.PatterLength_UOMType == fcB2BUOMType.Centimeter))
                {
                    if (patternLength != 0)
                        product.PatternLength = patternLength;
                    if (patternWidth != 0)
                        product.PatternWidth = patternWidth;
                }
                else if (product.EstimatingUomFlag == EstimatingUomFlag.StandardUsa && ec832Product.PatterLength_UOMType == fcB2BUOMType.Centimeter)
                {
                    if (patternLength != 0)
                        product.PatternLength = patternLength / 2.54;
                    if (patternWidth != 0)
                        product.PatternWidth = patternWidth / 2.54;
                }
                else if (product.EstimatingUomFlag == EstimatingUomFlag.Metric && ec832Product.PatterLength_UOMType == fcB2BUOMType.Inch)
                {
                    if (patternLength != 0)
                        product.PatternLength = patternLength * 2.54;
                    if (patternWidth != 0)
                        product.PatternWidth = patternWidth * 2.54;
                }
            }

            // Roll sizes are set when the 832 record is a roll, not when the stored product is
            // one.
            if (ec832Product.InventoryType == InventoryType.Roll)
            {
                double rollL;
                double.TryParse(ec832Product.StdLength_Qty.Trim(), out rollL);
                double rollW;
                double.TryParse(ec832Product.StdWidth_Qty.Trim(), out rollW);
                product.RollLength = ECProductImportContext.SizeConversion(rollL, ec832Product.StdLength_UomType);
                product.RollWidth = ECProductImportContext.SizeConversion(rollW, ec832Product.StdWidth_UomType);
                product.SeamWidth = product.RollWidth;
            }
            if (importParameters.CanUpdateBacking)
            {
                product.Backing = 0;
                var backingRef = Backing.Get(ec832Product.Backing.Trim());
                if (backingRef != null)
                    product.Backing = backingRef.SeqNum;
            }
            double weight;
            double.TryParse(ec832Product.FaceWeigth_Qty.Trim(), out weight);
            // A zero or unparsable face weight keeps the stored weight; otherwise the same times-9
            // rule for ounces per square foot applies as in Add.
            if (weight != 0)
            {
                if (ec832Product.FaceWeigth_UomType == fcB2BUOMType.OuncesPerSquareFoot)
                    weight = weight * 9;
                product.Weight = weight;
            }
            // Only the single-record force-match process resets the FOB point, account and sender;
            // the FOB comes from the context's force-match lookup by product sequence number.
            if (importParameters.ImportProcessType == ECImportProcessType.ForceMatchScreenSingleRecord)
            {
                product.FOBPoint = ECProductImportContext.FindForceMatchFOB(product.SeqNum);
                product.AcctNum = ec832Product.AccountNum;
                product.SenderID = ec832Product.SenderID;
            }
            product.EntryTypeFlag = EntryTypeFlag.ECommerce;
            product.CancelDate = ec832Product.DroppedDate;
            // Any dropped date is passed to the colors through HeaderOnlyDeactivateColor with the
            // status that results here, whether or not the date has passed. A date on or before
            // today first makes the product inactive.
            if (product.CancelDate != null)
            {
                if (product.CancelDate <= new Zenlavo.Model.Types.Date(DateTime.Today))
                    product.StatusFlag = StatusFlag.InActive;
                ECProductImportContext.HeaderOnlyDeactivateColor(product.SeqNum, product.CancelDate, product.StatusFlag);
            }
            // The buy conversion is set again from the selling quantity before the optional copy
            // to the sell side; the sell unit here is copied untrimmed.
            SetBuyConversion(product, ec832Product.SellingUnit_Qty);

            if (importParameters.CopyBuyToSell)
            {
                product.SellConversion = product.BuyConversion;
                product.SellUnit = product.BuyUnit;
            }
            if (importParameters.CanUpdateCollection)
                product.Collection = ec832Product.Pid_Collection.Trim();
            double temp832Product;
            double.TryParse(ec832Product.ShippingWeight_Qty.Trim(), out temp832Product);
            product.ShipWeight = temp832Product;
            product.ShipWeightUOM = ECProductImportContext.ShipWeightRef(ec832Product.ShippingWeight_UomType);
            product.Save();
            return product;

        }

        /// <summary>
        /// Points the ColorDesc and ColorAdd rows of the duplicate product at the merge target,
        /// then deletes the duplicate's Pricelist row. The color rows are moved before the product
        /// row is deleted.
        /// </summary>
        public void Merge(int mergeSeqNum, int duplicateSeqNum)
        {
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                // Both parameters are added once and reused by all three statements run on this
                // command.
                SqlHelper.AddWithValue(sqlCommand, "@MergeSeqNum", mergeSeqNum);
                SqlHelper.AddWithValue(sqlCommand, "@OldSeqNum", duplicateSeqNum);

                /// UPDATE EXISTING ColorDesc RECORD WITH NEW SEQNUM
                sqlCommand.CommandText = "UPDATE ColorDesc SET [SeqNum] = @MergeSeqNum WHERE [SeqNum] = @OldSeqNum";
                sqlCommand.ExecuteNonQuery();

                /// UPDATE EXISTING ColorAdd RECORD WITH THE NEW SEQNUM
                sqlCommand.CommandText = "UPDATE ColorAdd SET [PricelistSeqNum] = @MergeSeqNum WHERE [PricelistSeqNum] = @OldSeqNum";
                sqlCommand.ExecuteNonQuery();

                /// DELETE EXISTING PRODUCT
                sqlCommand.CommandText = "DELETE FROM Pricelist WHERE [SeqNum] = @OldSeqNum";
                sqlCommand.ExecuteNonQuery();
            }
        }

        public Model.Composite.Product Clone(int productSeqNum)
        {
            // Duplicates the product through the model with the flags false and true, saves the
            // copy, and throws when the save reports an error; otherwise it returns the saved
            // copy.
            Model.Composite.Product res = Model.Composite.Product.Duplicate(productSeqNum, false, true);
            if (res.Save(false).IsError) throw new Exception(string.Format("Unable to clone product {0}", productSeqNum));
            return res;
        }
        #endregion

        #region SetInactive
        /// <summary>
        /// Sets the cancel date and inactive status on the product and on every one of its colors,
        /// then saves. When Get returns null, nothing is saved and null is returned.
        /// </summary>
        public Model.Composite.Product SetInactive(int prodSeqNum, Zenlavo.Model.Types.Date inactiveDate)
        {
            var product = Get(prodSeqNum);
            if (product != null)
            {
                product.CancelDate = inactiveDate;
                product.StatusFlag = StatusFlag.InActive;
                foreach (Model.Composite.Color c in product.Colors)
                {
                    c.InActiveDate = inactiveDate;
                    c.StatusFlag = StatusFlag.InActive;
                }
                product.Save();
            }
            return product;
        }
        #endregion SetInactive
    }
}
