/*
 * Builds the JSON form of one product search result row from a ProductFindDataRow, and of a whole
 * list of them. Most fields are copied directly. Length and width pass through
 * ItemLengthWidthConversion, cost-like amounts through AdjustCostToDisplay, and SRP and the twelve
 * price levels through AdjustPriceToDisplay, each keyed by the product code. LoadPercent is scaled
 * by 100. Each color row becomes a nested ColorFindDataRowJsonModel. A private constructor sets
 * the defaults used by Newtonsoft.Json on deserialization and, by chaining, for a null source row,
 * and ToJsonModel maps whole lists.
 */
using System;
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Find;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.GridDataSources
{
    [JsonObject]
    public class ProductFindDataRowJsonModel : Zenlavo.Communication.Center.ICommunicationsCounts
    {
        /// <summary>
        /// Holds the defaults for Newtonsoft.Json and for the chained public constructor. HasNotes
        /// and HasAttachments start at 0, while HasRemarks, HasContacts, HasPDFHistory,
        /// HasOrderTracking and HasInterofficeMail start at -1. A deserialized row that lacks those
        /// keys keeps these differing values. Colors is not set here and so stays null.
        /// </summary>
        [JsonConstructor]
        private ProductFindDataRowJsonModel()
        {
            this.StoreCode = 0;
            this.ProductCode = "";
            // These enum defaults are the same values passed to the ZenlavoEnumConverter
            // attributes on ProductType, EntryType and Active.
            this.ProductType = Model.Flags.InventoryType.Unknown;
            this.EntryType = Model.Flags.EntryTypeFlag.Manual;
            this.SeqNum = 0;
            this.Supplier = "";
            this.PrivateSupplier = "";
            this.Manufacturer = "";
            this.PrivateStyleName = "";
            this.PrivateStyleNumber = "";
            this.SupplierStyleName = "";
            this.SupplierStyleNumber = "";
            this.Length = "";
            this.Width = "";
            this.RollMinimum = "";
            this.Units = "";
            this.Cost = 0;
            this.CutCost = 0;
            this.SpecialCost = 0;
            this.SpecialCutCost = 0;
            this.SRP = 0;
            // Dates default to null here, whereas the preview row starts its dates at
            // Date.MinZenlavoDate.
            this.TransactionDate = null;
            this.InputDate = null;
            this.CancelDate = null;
            this.Active = Model.Find.ActiveInactive.Active;
            this.SerialNumber = "";
            this.UserLabel = "";
            this.FOBPoint = "";
            this.Collection = "";
            this.ToxicityNumber = "";
            this.Weight = 0.0;
            this.PileHeight = 0.0;
            this.SenderId = "";
            this.AccountNumber = "";
            this.ECUniqueId = "";
            this.ECDownloadFile = "";
            this.GatewayProductId = "";
            this.GatewaySizeId = "";
            this.HasSample = false;
            this.IsDistribution = false;
            this.IsTagged = false;
            this.HasNotes = 0;
            this.HasRemarks = -1;
            this.HasAttachments = 0;
            this.HasContacts = -1;
            this.HasPDFHistory = -1;
            this.HasOrderTracking = -1;
            this.HasInterofficeMail = -1;
            this.PadCost = 0;
            this.ContractInstallation = 0;
            this.RetailInstallation = 0;
            this.FreightFactor = 0;
            this.PurchaseRebate = 0;
            this.AdvertisingRebate = 0;
            this.Load = 0;
            this.LoadPercent = 0;
            this.StoreCaptionLong = "";
            this.StoreCaptionShort = "";
            this.SampleType = 0;
            this.FiberType = 0;
            this.FHANumber = "";
            this.PrivateSerialNumber = "";
            this.LastUpdateEC = null;
            this.LastUpdateGW = null;
            this.BuyConversion = 0;
            this.SellConversion = 0;
            this.PrivateCollection = "";
            this.Price1 = 0;
            this.Price2 = 0;
            this.Price3 = 0;
            this.Price4 = 0;
            this.Price5 = 0;
            this.Price6 = 0;
            this.Price7 = 0;
            this.Price8 = 0;
            this.Price9 = 0;
            this.Price10 = 0;
            this.Price11 = 0;
            this.Price12 = 0;
            this.MeasureProductFlag = false;
        }

        /// <summary>
        /// Chains to the private constructor, so a null dr leaves every default in place. The body
        /// has two null-guarded parts, the second ending early on null, so both parts run only for
        /// a non-null row.
        /// </summary>
        public ProductFindDataRowJsonModel(ProductFindDataRow dr) : this()
        {
            if(dr != null)
            {
                this.StoreCode = dr.StoreCode;
                this.ProductCode = dr.ProductCode;
                // ProductType and EntryType are copied as enum values; on output, the
                // ZenlavoEnumConverter attributes on those properties decide their JSON form.
                this.ProductType = dr.ProductType;
                this.EntryType = dr.EntryType;
                this.SeqNum = dr.SeqNum;
                this.Supplier = dr.Supplier;
                this.PrivateSupplier = dr.PrivateSupplier;
                this.Manufacturer = dr.Manufacturer;
                this.PrivateStyleName = dr.PrivateStyleName;
                this.PrivateStyleNumber = dr.PrivateStyleNumber;
                this.SupplierStyleName = dr.SupplierStyleName;
                this.SupplierStyleNumber = dr.SupplierStyleNumber;
                // Length and Width stay strings and are reshaped for grid display by
                // ItemLengthWidthConversion, which receives the product code with each value. The
                // raw values from dr are not kept on this model.
                this.Length = ItemLengthWidthConversion.AdjustToDisplayDataGrid(dr.ProductCode, dr.Length);
                this.Width = ItemLengthWidthConversion.AdjustToDisplayDataGrid(dr.ProductCode, dr.Width);
                this.RollMinimum = dr.RollMinimun;
                this.Units = dr.Units;
                // Each cost passes through AdjustCostToDisplay together with the product code,
                // here and from PadCost through Load below. The JSON therefore carries
                // display-adjusted values, not the ones stored on dr.
                this.Cost = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.Cost);
                this.CutCost = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.CutCost);
                this.SpecialCost = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.SpecialCost);
                this.SpecialCutCost = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.SpecialCutCost);
                // SRP is handled as a price, so it uses AdjustPriceToDisplay, the same call
                // applied to Price1 through Price12 below, rather than the cost adjustment.
                this.SRP = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.SRP);
                // The three dates are taken from dr as is. A null there stays null, matching the
                // constructor default.
                this.TransactionDate = dr.TransactionDate;
                this.InputDate = dr.InputDate;
                this.CancelDate = dr.CancelDate;
                this.Active = dr.Active;
                this.SerialNumber = dr.SerialNumber;
                this.UserLabel = dr.UserLabel;
                this.FOBPoint = dr.FOBPoint;
                this.Collection = dr.Collection;
                this.ToxicityNumber = dr.ToxicityNumber;
                // Weight and PileHeight are copied raw, with no product-based adjustment.
                this.Weight = dr.Weight;
                this.PileHeight = dr.PileHeight;
                this.SenderId = dr.SenderId;
                this.AccountNumber = dr.AccountNumber;
                // Mapped from dr.ECommerceUniqueId under the shorter JSON name ECUniqueId.
                this.ECUniqueId = dr.ECommerceUniqueId;
                this.ECDownloadFile = dr.ECDownloadFile;
                this.GatewayProductId = dr.GatewayProductId;
                this.GatewaySizeId = dr.GatewaySizeId;
                // HasSample, IsDistribution and IsTagged are booleans, unlike the integer Has*
                // values that follow.
                this.HasSample = dr.HasSample;
                this.IsDistribution = dr.IsDistribution;
                this.IsTagged = dr.IsTagged;
                // The integer Has* values are copied unchanged from dr and overwrite the 0 and -1
                // defaults set by the private constructor.
                this.HasNotes = dr.HasNotes;
                this.HasRemarks = dr.HasRemarks;
                this.HasAttachments = dr.HasAttachments;
                this.HasContacts = dr.HasContacts;
                this.HasPDFHistory = dr.HasPDFHistory;
                this.HasOrderTracking = dr.HasOrderTracking;
                this.HasInterofficeMail = dr.HasInterofficeMail;
                this.PadCost = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.PadCost);
                this.ContractInstallation = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.ContractInstallation);
                this.RetailInstallation = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.RetailInstallation);
                // FreightFactor, PurchaseRebate, AdvertisingRebate and Load are also treated as
                // costs here and go through AdjustCostToDisplay with the product code.
                this.FreightFactor = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.FreightFactor);
                this.PurchaseRebate = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.PurchaseRebate);
                this.AdvertisingRebate = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.AdvertisingRebate);
                this.Load = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.Load);
                // Multiplied by 100 with no product-based adjustment, so a dr value of 0.15
                // becomes 15 in the JSON, possibly with a small binary rounding error such as
                // 15.000000000000002.
                this.LoadPercent = dr.LoadPercent*100;
                this.StoreCaptionLong = dr.StoreCaptionLong;
                this.StoreCaptionShort = dr.StoreCaptionShort;
                // Colors is built only when dr has at least one color row. With a null or empty
                // ColorDR it stays null rather than becoming an empty list, and under
                // Newtonsoft.Json's default null handling the JSON then shows null for it.
                if (dr.ColorDR != null && dr.ColorDR.Count > 0)
                {
                    this.Colors = new List<ColorFindDataRowJsonModel>();
                    foreach (ColorFindDataRow pedr in dr.ColorDR)
                    {
                        // Each color row is converted separately, keeping the order of dr.ColorDR.
                        this.Colors.Add(new ColorFindDataRowJsonModel(pedr));
                    }
                }
            }
            // Stops here for a null row, so the fields below keep their constructor defaults;
            // without this guard the reads from dr below would throw.
            if (dr == null)
            {
                return;
            }
            this.SampleType = dr.SampleType;
            this.FiberType = dr.FiberType;
            // Each of the twelve price levels goes through AdjustPriceToDisplay with the product
            // code, like SRP above.
            this.Price1 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price1);
            this.Price2 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price2);
            this.Price3 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price3);
            this.Price4 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price4);
            this.Price5 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price5);
            this.Price6 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price6);
            this.Price7 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price7);
            this.Price8 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price8);
            this.Price9 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price9);
            this.Price10 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price10);
            this.Price11 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price11);
            this.Price12 = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.Price12);
            this.FHANumber = dr.FHANumber;
            this.LastUpdateEC = dr.LastUpdateEC;
            this.LastUpdateGW = dr.LastUpdateGW;
            // The flag enum becomes a bool. Only MeasureProductFlag.Yes gives true, and every
            // other value gives false.
            this.MeasureProductFlag = dr.MeasureProductFlag == Model.Flags.MeasureProductFlag.Yes;
            this.PrivateSerialNumber = dr.PrivateSerialNumber;
            // BuyConversion and SellConversion are copied raw, not adjusted like the costs and
            // prices.
            this.BuyConversion = dr.BuyConversion;
            this.SellConversion = dr.SellConversion;
            this.PrivateCollection = dr.PrivateCollection;
        }

        #region public members
        [JsonProperty]
        public int StoreCode { get; set; }
        [JsonProperty]
        public string ProductCode { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.InventoryType.Unknown)]
        public InventoryType ProductType { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EntryTypeFlag.Manual)]
        public EntryTypeFlag EntryType { get; set; }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string PrivateSupplier { get; set; }
        [JsonProperty]
        public string Manufacturer { get; set; }
        [JsonProperty]
        public string PrivateStyleName { get; set; }
        [JsonProperty]
        public string PrivateStyleNumber { get; set; }
        [JsonProperty]
        public string SupplierStyleName { get; set; }
        [JsonProperty]
        public string SupplierStyleNumber { get; set; }
        [JsonProperty]
        public string Length { get; set; }
        [JsonProperty]
        public string Width { get; set; }
        [JsonProperty]
        public string RollMinimum { get; set; }
        [JsonProperty]
        public string Units { get; set; }
        [JsonProperty]
        public double Cost { get; set; }
        [JsonProperty]
        public double CutCost { get; set; }
        [JsonProperty]
        public double SpecialCost { get; set; }
        [JsonProperty]
        public double SpecialCutCost { get; set; }
        [JsonProperty]
        public double SRP { get; set; }
        [JsonProperty]
        public Model.Types.Date TransactionDate { get; set; }
        [JsonProperty]
        public Model.Types.Date InputDate { get; set; }
        [JsonProperty]
        public Model.Types.Date CancelDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Find.ActiveInactive.Active)]
        public Model.Find.ActiveInactive Active { get; set; }
        [JsonProperty]
        public string SerialNumber { get; set; }
        [JsonProperty]
        public string UserLabel { get; set; }
        [JsonProperty]
        public string FOBPoint { get; set; }
        [JsonProperty]
        public string Collection { get; set; }
        [JsonProperty]
        public string ToxicityNumber { get; set; }
        [JsonProperty]
        public double Weight { get; set; }
        [JsonProperty]
        public double PileHeight { get; set; }
        [JsonProperty]
        public string SenderId { get; set; }
        [JsonProperty]
        public string AccountNumber { get; set; }
        [JsonProperty]
        public string ECUniqueId { get; set; }
        [JsonProperty]
        public string ECDownloadFile { get; set; }
        [JsonProperty]
        public string GatewayProductId { get; set; }
        [JsonProperty]
        public string GatewaySizeId { get; set; }
        [JsonProperty]
        public bool HasSample { get; set; }
        [JsonProperty]
        public bool IsDistribution { get; set; }
        [JsonProperty]
        public bool IsTagged { get; set; }
        [JsonProperty]
        public int HasNotes { get; set; }
        [JsonProperty]
        public int HasRemarks { get; set; }
        [JsonProperty]
        public int HasAttachments { get; set; }
        [JsonProperty]
        public int HasContacts { get; set; }
        [JsonProperty]
        public int HasPDFHistory { get; set; }
        [JsonProperty]
        public int HasOrderTracking { get; set; }
        /// <summary>
        /// The private setter lets only this class and the serializer assign the value.
        /// </summary>
        [JsonProperty]
        public int HasInterofficeMail { get; private set; }
        /// <summary>
        /// Null unless the source row had at least one color. The private setter stops callers from
        /// replacing the list, but they can still add to or clear the list it holds.
        /// </summary>
        [JsonProperty]
        public List<ColorFindDataRowJsonModel> Colors { get; private set; }
        [JsonProperty]
        public double PadCost { get; set; }
        [JsonProperty]
        public double ContractInstallation { get; set; }
        [JsonProperty]
        public double RetailInstallation { get; set; }
        [JsonProperty]
        public double FreightFactor { get; set; }
        [JsonProperty]
        public double PurchaseRebate { get; set; }
        [JsonProperty]
        public double AdvertisingRebate { get; set; }
        [JsonProperty]
        public double Load { get; set; }
        [JsonProperty]
        public double LoadPercent { get; set; }
        [JsonProperty]
        public string StoreCaptionLong { get; set; }
        [JsonProperty]
        public string StoreCaptionShort { get; set; }
        [JsonProperty]
        public int SampleType { get; set; }
        [JsonProperty]
        public int FiberType { get; set; }
        [JsonProperty]
        public string FHANumber { get; set; }
        [JsonProperty]
        public string PrivateSerialNumber { get; set; }
        [JsonProperty]
        public Model.Types.Date LastUpdateEC { get; set; }
        [JsonProperty]
        public Model.Types.Date LastUpdateGW { get; set; }
        [JsonProperty]
        public double BuyConversion { get; set; }
        [JsonProperty]
        public double SellConversion { get; set; }
        [JsonProperty] 
        public string PrivateCollection { get; set; }
        [JsonProperty]
        public double Price1 { get; set; }
        [JsonProperty]
        public double Price2 { get; set; }
        [JsonProperty]
        public double Price3 { get; set; }
        [JsonProperty]
        public double Price4 { get; set; }
        [JsonProperty]
        public double Price5 { get; set; }
        [JsonProperty]
        public double Price6 { get; set; }
        [JsonProperty]
        public double Price7 { get; set; }
        [JsonProperty]
        public double Price8 { get; set; }
        [JsonProperty]
        public double Price9 { get; set; }
        [JsonProperty]
        public double Price10 { get; set; }
        [JsonProperty]
        public double Price11 { get; set; }
        [JsonProperty]
        public double Price12 { get; set; }
        [JsonProperty]
        public bool MeasureProductFlag { get; set; }
        #endregion


        /// <summary>
        /// Maps rows one-to-one, in order. A null list gives an empty list, and a null element
        /// gives a row holding only the constructor defaults rather than being skipped.
        /// </summary>
        public static List<ProductFindDataRowJsonModel> ToJsonModel(List<ProductFindDataRow> models)
        {
            List<ProductFindDataRowJsonModel> mlist = new List<ProductFindDataRowJsonModel>();
            if (models != null)
            {
                foreach (ProductFindDataRow model in models)
                {
                    mlist.Add(new ProductFindDataRowJsonModel(model));
                }
            }
            return mlist;
        }

    }
}
