/*
 * Carries one inventory grid row between the InventoryDataRow model and JSON, with Json.NET
 * reading and writing the public properties. The constructor that takes a row copies its fields
 * across. It passes quantities, costs, unit price and units through UnitQuantityConversionHelper
 * keyed by ProductCode, and wraps each lock in a LockEntryJsonModel. GetModel goes the other way:
 * it builds a fresh InventoryDataRow and applies the matching FromDisplay conversions, so the
 * converted fields hold display values on the JSON side and stored values on the model side. The
 * parameterless constructor gives Json.NET a starting object whose strings are empty rather than
 * null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Locking;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.GridDataSources
{
    /// <summary>
    /// Under Json.NET's default opt-out member serialization every public property is written. The
    /// JsonProperty attributes below also let the deserializer use the private setters of most of
    /// the Has* flags.
    /// </summary>
    [JsonObject]
    public class InventoryDataRowJsonModel
    {
        /// <summary>
        /// Json.NET calls this before filling in properties from the JSON, so any property missing
        /// from the input keeps the value set here: empty strings, zeros, null dates and locks,
        /// InventoryType.Unknown and -1 for the Has* flags.
        /// </summary>
        [JsonConstructor]
        public InventoryDataRowJsonModel()
        {
            Seqnum = 0;
            Store = 0;
            ProductCode = "";
            RollItemNumber = "";
            ItemSequenceNumber = 0;
            Supplier = "";
            PrivateSupplier = "";
            StyleItem = "";
            ColorDescription = "";
            Width = "";
            Length = "";
            InitialAmount = 0;
            InitialQuantity = 0;
            Used = 0;
            Reserved = 0;
            Available = 0;
            AvailableQuantity = 0;
            DateReceived = null;
            InvoiceNumber = "";
            InvoiceDate = null;
            GrossCost = 0;
            NetCost = 0;
            Freight = 0;
            Load = 0;
            Units = "";
            DyeLot = "";
            LadingNumber = "";
            SerialNumber = "";
            PONumber = "";
            Sidemark = "";
            StyleNumber = "";
            ColorNumber = "";
            PriceListSeqNum = 0;
            ColorSeqNum = 0;
            UnitPrice = 0;
            TotalValue = 0;
            Locks = null;

            UseTotalValue = false;

            Sku = "";
            Manufacturer = "";
            Location = "";

            // The Has* flags here are set to -1 instead of the int default 0; HasInterofficeMail
            // is not assigned in this constructor and so stays 0.
            HasNotes = -1;
            HasRemarks = -1;
            HasAttachments = -1;
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;

            HasOrderTracking = -1;

            StoreCaptionLong = "";
            StoreCaptionShort = "";

            InventoryType = InventoryType.Unknown;
            FindSystemReferenceNumber = "";
            InitialTotalValue = 0;
            CanConsolidate = false;

        }

        /// <summary>
        /// This does not chain to the parameterless constructor. A null row therefore leaves every
        /// string, date and list at null and every number at zero, not at the empty-string defaults
        /// set above.
        /// </summary>
        public InventoryDataRowJsonModel(InventoryDataRow dr)
        {
            if (dr != null)
            {
                Seqnum = dr.Seqnum;
                Store = dr.Store;
                ProductCode = dr.ProductCode;
                RollItemNumber = dr.RollItemNumber;
                ItemSequenceNumber = dr.ItemSequenceNumber;
                Supplier = dr.Supplier;
                PrivateSupplier = dr.PrivateSupplier;
                StyleItem = dr.StyleItem;
                ColorDescription = dr.ColorDescription;
                Width = dr.Width;
                Length = dr.Length;
                // InitialAmount, Used, Reserved, Available and TotalValue are copied without
                // conversion; only the quantity, cost, price and units fields depend on
                // ProductCode.
                InitialAmount = dr.Inital_Amt;
                // The quantity is converted for display by product code and then passed through
                // Round(2). GetModel later converts back from that display figure, not from
                // dr.Inital_Qty itself.
                InitialQuantity = UnitQuantityConversionHelper.AdjustQuantityToDisplay(dr.ProductCode, dr.Inital_Qty).Round(2);
                Used = dr.Used;
                Reserved = dr.Resv;
                Available = dr.Avail;
                AvailableQuantity = UnitQuantityConversionHelper.AdjustQuantityToDisplay(dr.ProductCode, dr.Avail_Qty).Round(2);
                DateReceived = dr.DateReceived;
                InvoiceNumber = dr.InvoiceNumber;
                InvoiceDate = dr.InvoiceDate;
                // The four cost fields all use AdjustCostToDisplay with the same product code, and
                // GetModel reverses each one with AdjustCostFromDisplay, so a change to one
                // direction needs the matching change in the other.
                GrossCost = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.GrossCost);
                NetCost = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.NetCost);
                Freight = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.Freight);
                Load = UnitQuantityConversionHelper.AdjustCostToDisplay(dr.ProductCode, dr.Load);
                // Units goes through AdjustUnitsToDisplay here, while GetModel copies Units back
                // with no FromDisplay step, so the model row receives the display units string.
                Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(dr.ProductCode, dr.Units);
                DyeLot = dr.DyeLot;
                LadingNumber = dr.LadingNumber;
                SerialNumber = dr.SerialNumber;
                PONumber = dr.PONumber;
                Sidemark = dr.Sidemark;
                StyleNumber = dr.StyleNumber;
                ColorNumber = dr.ColorNumber;
                PriceListSeqNum = dr.PriceListSeqNum;
                ColorSeqNum = dr.ColorSeqNum;
                // UnitPrice uses the price conversion rather than the cost one; TotalValue on the
                // next line is left as stored.
                UnitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(dr.ProductCode, dr.UnitPrice);
                TotalValue = dr.TotalValue;
                // Locks stays null unless the source has at least one lock, so an empty source
                // list and a null one serialize the same way. Each entry becomes a new
                // LockEntryJsonModel in source order.
                if (dr.Locks != null && dr.Locks.Count > 0)
                {
                    Locks = new List<Common.LockEntryJsonModel>();
                    foreach (var lock_ in dr.Locks)
                    {
                        Locks.Add(new Common.LockEntryJsonModel(lock_));
                    }
                }
                UseTotalValue = dr.UseTotalValue;

                Sku = dr.Sku;
                Manufacturer = dr.Manufacturer;
                Location = dr.Location;
                HasNotes = dr.HasNotes;
                HasRemarks = dr.HasRemarks;
                HasAttachments = dr.HasAttachments;
                HasContacts = dr.HasContacts;
                HasPDFHistory = dr.HasPDFHistory;
                HasOrderTracking = dr.HasOrderTracking;

                HasInterofficeMail = dr.HasInterofficeMail;

                StoreCaptionLong = dr.StoreCaptionLong;
                StoreCaptionShort = dr.StoreCaptionShort;

                InventoryType = dr.InventoryType;
                FindSystemReferenceNumber = dr.FindSystemReferenceNumber;
                InitialTotalValue = dr.InitialTotalValue;
                CanConsolidate = dr.CanConsolidate;
            }
        }

        [JsonProperty]
        public int Seqnum { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        public string RollItemNumber { get; set; }

        [JsonProperty]
        public int ItemSequenceNumber { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string PrivateSupplier { get; set; }

        [JsonProperty]
        public string StyleItem { get; set; }

        [JsonProperty]
        public string ColorDescription { get; set; }

        [JsonProperty]
        public string Width { get; set; }

        [JsonProperty]
        public string Length { get; set; }

        [JsonProperty]
        public double InitialAmount { get; set; }

        [JsonProperty]
        public double InitialQuantity { get; set; }

        [JsonProperty]
        public double Used { get; set; }

        [JsonProperty]
        public double Reserved { get; set; }

        [JsonProperty]
        public double Available { get; set; }

        [JsonProperty]
        public double AvailableQuantity { get; set; }

        /// <summary>
        /// May be null; the parameterless constructor starts both DateReceived and InvoiceDate at
        /// null.
        /// </summary>
        [JsonProperty]
        public Date DateReceived { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public Date InvoiceDate { get; set; }

        [JsonProperty]
        public double GrossCost { get; set; }

        [JsonProperty]
        public double NetCost { get; set; }

        [JsonProperty]
        public double Freight { get; set; }

        [JsonProperty]
        public double Load { get; set; }

        [JsonProperty]
        public string Units { get; set; }

        [JsonProperty]
        public string DyeLot { get; set; }

        [JsonProperty]
        public string LadingNumber { get; set; }

        [JsonProperty]
        public string SerialNumber { get; set; }

        [JsonProperty]
        public string PONumber { get; set; }

        [JsonProperty]
        public string Sidemark { get; set; }

        [JsonProperty]
        public string StyleNumber { get; set; }

        [JsonProperty]
        public string ColorNumber { get; set; }

        [JsonProperty]
        public int PriceListSeqNum { get; set; }

        [JsonProperty]
        public int ColorSeqNum { get; set; }

        [JsonProperty]
        public double UnitPrice { get; set; }

        [JsonProperty]
        public double TotalValue { get; set; }

        [JsonProperty]
        public bool UseTotalValue { get; set; }

        [JsonProperty]
        public string Sku { get; set; }

        [JsonProperty]
        public string Manufacturer { get; set; }

        [JsonProperty]
        public string Location { get; set; }

        /// <summary>
        /// Null when the source row had no locks. GetModel rebuilds the model list from this by
        /// calling each entry's own GetModel.
        /// </summary>
        [JsonProperty]
        public List<Common.LockEntryJsonModel> Locks { get; set; }

        [JsonProperty]
        public int HasNotes { get; set; }

        /// <summary>
        /// Because of JsonProperty, Json.NET still uses this private setter, so incoming JSON can
        /// set the flag while other code can only read it; HasNotes above has a public setter
        /// instead.
        /// </summary>
        [JsonProperty]
        public int HasRemarks { get; private set; }

        [JsonProperty]
        public int HasAttachments { get; private set; }

        [JsonProperty]
        public int HasContacts { get; private set; }

        [JsonProperty]
        public int HasPDFHistory { get; private set; }

        [JsonProperty]
        public int HasOrderTracking { get; private set; }

        /// <summary>
        /// Assigned only by the row constructor; neither the parameterless constructor nor GetModel
        /// sets or reads it.
        /// </summary>
        [JsonProperty]
        public int HasInterofficeMail { get; private set; }

        [JsonProperty]
        public string StoreCaptionLong { get; set; }

        [JsonProperty]
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// The converter is constructed with InventoryType.Unknown as its argument, the same value
        /// the parameterless constructor assigns.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(Converters.ZenlavoEnumConverter), InventoryType.Unknown)]
        public InventoryType InventoryType { get; set; }

        [JsonProperty]
        public string FindSystemReferenceNumber { get; set; }

        [JsonProperty]
        public double InitialTotalValue { get; set; }

        [JsonProperty]
        public bool CanConsolidate { get; set; }


        /// <summary>
        /// Builds a new data row from the display values, reversing the quantity, cost and price
        /// conversions. The Has* flags are not copied back, so those keep whatever
        /// defaults InventoryDataRow gives them.
        /// </summary>
        public InventoryDataRow GetModel()
        {
            // A new row is built on every call, so later changes to it do not flow back into this
            // object, and fields this method does not set keep InventoryDataRow's own defaults.
            InventoryDataRow newModel = new InventoryDataRow();

            newModel.Seqnum = Seqnum;
            newModel.Store = Store;
            newModel.ProductCode = ProductCode;
            newModel.RollItemNumber = RollItemNumber;
            newModel.ItemSequenceNumber = ItemSequenceNumber;
            newModel.Supplier = Supplier;
            newModel.PrivateSupplier = PrivateSupplier;
            newModel.StyleItem = StyleItem;
            newModel.ColorDescription = ColorDescription;
            newModel.Width = Width;
            newModel.Length = Length;
            newModel.Inital_Amt = InitialAmount;
            // The input here is whatever the JSON holds. After the row constructor, that is the
            // display quantity produced by Round(2), not the original stored figure.
            newModel.Inital_Qty = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, InitialQuantity);
            newModel.Used = Used;
            newModel.Resv = Reserved;
            newModel.Avail = Available;
            newModel.Avail_Qty = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, AvailableQuantity);
            newModel.DateReceived = DateReceived;
            newModel.InvoiceNumber = InvoiceNumber;
            newModel.InvoiceDate = InvoiceDate;
            newModel.GrossCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, GrossCost);
            newModel.NetCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, NetCost);
            newModel.Freight = UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, Freight);
            newModel.Load = UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, Load);
            newModel.Units = Units;
            newModel.DyeLot = DyeLot;
            newModel.LadingNumber = LadingNumber;
            newModel.SerialNumber = SerialNumber;
            newModel.PONumber = PONumber;
            newModel.Sidemark = Sidemark;
            newModel.StyleNumber = StyleNumber;
            newModel.ColorNumber = ColorNumber;
            newModel.PriceListSeqNum = PriceListSeqNum;
            newModel.ColorSeqNum = ColorSeqNum;
            newModel.UnitPrice = UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, UnitPrice);
            newModel.TotalValue = TotalValue;
            // Unlike the constructor, an empty Locks list here still produces an empty, non-null
            // list on the model; only a null Locks leaves newModel.Locks untouched.
            if (Locks != null)
            {
                newModel.Locks = new List<LockEntry>();
                foreach (var lock_ in Locks)
                {
                    newModel.Locks.Add(lock_.GetModel());
                }
            }
            newModel.UseTotalValue = UseTotalValue;

            newModel.Sku = Sku;
            newModel.Manufacturer = Manufacturer;
            newModel.Location = Location;

            newModel.StoreCaptionLong = StoreCaptionLong;
            newModel.StoreCaptionShort = StoreCaptionShort;

            newModel.InventoryType = InventoryType;
            newModel.FindSystemReferenceNumber = FindSystemReferenceNumber;
            newModel.InitialTotalValue = InitialTotalValue;
            newModel.CanConsolidate = CanConsolidate;


            return newModel;
        }
    }
}
