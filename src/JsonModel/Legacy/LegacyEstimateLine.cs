/*
 * Converts one estimate line between the BidProLine model and a flat JSON shape that
 * Newtonsoft.Json serializes property by property. Reading goes through the public constructor. It
 * copies the model's fields and converts quantities, prices, costs and units into display form
 * keyed on the product code. It can also fold included sales tax into prices and totals, and it
 * pulls in template colors and attachments. Writing back goes through GetModel, which loads or
 * creates the stored detail row by SeqNum and fills a new BidProLine from this object's
 * actual-side values, undoing the display conversion and the folded tax. Both directions read the
 * same included-tax system setting, so prices only return to their stored values when that setting
 * is the same at read and write.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// A flat, serializable view of one estimate line, with paired Allowed and Actual value sets,
    /// the Original fields, and the line's notes and attachments.
    /// </summary>
    [JsonObject]
    public class LegacyEstimateLine
    {
        /// <summary>
        /// Newtonsoft.Json calls this constructor when deserializing and then sets only the
        /// properties present in the JSON, so each default here decides what a missing property
        /// reads as. Strings start empty and lists start empty rather than null, so code such as
        /// the attachment loop can add to them without checks. Selected is the only flag that
        /// starts true.
        /// </summary>
        [JsonConstructor]
        private LegacyEstimateLine()
        {
            ActionFlag = ActionFlag.None;
            EstimateNumber = "";
            SubEstimateNumber = 0;
            LineNumber = 0;
            Area = "";
            ProductCode = "";
            Style = "";
            Color = "";
            // Replaced by a loaded list in the public constructor only when the color is "?";
            // otherwise it stays this empty list.
            TemplateColors = new List<LegacyEstimateColor>();
            SelectedTemplateColorIndex = 0;
            ItemNumber = "";
            AllowedLength = 0;
            AllowedWidth = 0;
            AllowedQuantity = 0;
            AllowedPrice = 0;
            AllowedGrossProfit = 0;
            AllowedTotal = 0;
            AllowedCost = 0;
            ActualLength = 0;
            ActualWidth = 0;
            ActualQuantity = 0;
            ActualPrice = 0;
            ActualGrossProfit = 0;
            ActualTotal = 0;
            ActualCost = 0;
            Imported = false;
            Units = "";
            UseTaxLine = false;
            AllowedFreight = 0;
            AllowedDiscountPercent = 0;
            AllowedNet = 0;
            AllowedUseTax = 0;
            AllowedOverheadPercent = 0;
            AllowedOverhead = 0;
            ActualFreight = 0;
            ActualDiscountPercent = 0;
            ActualNet = 0;
            ActualUseTax = 0;
            ActualOverheadPercent = 0;
            ActualOverhead = 0;
            SerialNumber = "";
            Supplier = "";
            TMPEventName = "";
            AllowedBiasLock = 0;
            ActualBiasLock = 0;
            EstimatedStartDate = "";
            EstimatedCompleteDate = "";
            TemplateNumber = "";
            TemplateSubnumber = 0;
            TemplateLineNumber = "";
            ActualOnly = false;
            HeaderSeqNum = 0;
            DateExpire = "";
            Status = "";
            InventoryType = "";
            ImportedFrom = "";
            InventorySystemRefNumber = 0;
            SupplierSeqNum = 0;
            Manufacturer = "";
            ManufacturerSeqNum = 0;
            InstallerFirstname = "";
            InstallerLastname = "";
            PostedByProgram = "";
            User1 = "";
            User2 = "";
            ColorSeqNum = 0;
            ForceZeroTotal = false;
            Bundled = 0;
            BundleName = "";
            BundleMaster = false;
            IsChildBundleLine = false;
            Reserved = "";
            Store = 0;
            SeqNum = 0;
            ActualLoad = 0;
            AllowedLoad = 0;
            OriginalActualCost = 0;
            OriginalAllowedCost = 0;
            CurrentActualCost = 0;
            CurrentAllowedCost = 0;
            OriginalProductCode = "";
            OriginalStyle = "";
            OriginalColor = "";
            OriginalItemNumber = "";
            OriginalSerialNumber = "";
            OriginalSupplier = "";
            OriginalManufacturer = "";
            OriginalColorSeqNum = 0;
            OriginalPricelistSeqNum = 0;
            OverheadFixed = false;
            OriginalUnits = "";
            PriceLocked = false;
            PriceOverridden = false;
            IsContractProduct = 0;
            AllowedGSTInclude = 0.0;
            ActualGSTInclude = 0.0;
            UseBillQuantity = false;
            AllowedBillQuantity = 0.0;
            AllowedBillLength = 0.0;
            ActualBillQuantity = 0.0;
            ActualBillLength = 0.0;
            LockActualTotal = false;
            LockAllowedTotal = false;
            SpecialPOCostRef = "";
            Selected = true;
            Note = "";
            InternalNote = "";
            ColorToBeDetermined = false;
            PrintGroupName = "";
            PrintGroupOrder = 0;
            // Created here so the public constructor can append attachments directly, and so JSON
            // without an Attachments property still yields an empty list.
            Attachments = new List<LegacyAttachmentDescriptor>();
        }

        /// <summary>
        /// Builds the JSON view from a stored line. It runs the private constructor first for
        /// defaults. With a null bpLine the result is just the default object and estimate is never
        /// touched. The estimate is read only for its customer sequence number, and only when
        /// template colors are loaded.
        /// </summary>
        public LegacyEstimateLine(BidProEstimate estimate, BidProLine bpLine) : this()
        {
            if (bpLine != null)
            {
                ActionFlag = ActionFlag.None;
                EstimateNumber = bpLine.EstimateNumber;
                SubEstimateNumber = bpLine.SubNumber;
                LineNumber = bpLine.LineNumber;
                Area = bpLine.Area;
                // ProductCode has to be set before the conversions below. Each helper call passes
                // the ProductCode property, not bpLine.ProductCode, so moving this line later
                // would convert every amount against an empty code.
                ProductCode = bpLine.ProductCode;
                Style = bpLine.Style;
                Color = bpLine.Color;
                SelectedTemplateColorIndex = 0;
                ItemNumber = bpLine.ItemNumber;
                // Quantities, unit prices, costs and units go through the display helpers keyed on
                // the product code. Gross profit, totals, percentages, lengths, widths and bill
                // lengths are copied unchanged, and bill quantities are converted like quantities.
                Units = Utility.UnitQuantityConversionHelper.AdjustUnitsToDisplay(ProductCode, bpLine.Units);
                AllowedQuantity = Utility.UnitQuantityConversionHelper.AdjustQuantityToDisplay(ProductCode, bpLine.AllowedQuantity);
                AllowedPrice = Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(ProductCode, bpLine.AllowedPrice);
                AllowedCost = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.AllowedCost);
                AllowedFreight = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.AllowedFreight);
                AllowedNet = Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(ProductCode, bpLine.AllowedNet);
                AllowedUseTax = Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(ProductCode, bpLine.AllowedUseTax);
                AllowedOverhead = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.AllowedOverhead);
                AllowedLoad = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.AllowedLoad);
                AllowedGrossProfit = bpLine.AllowedGrossProfit;
                AllowedTotal = bpLine.AllowedTotal;
                AllowedDiscountPercent = bpLine.AllowedDiscountPercent;
                AllowedOverheadPercent = bpLine.AllowedOverheadPercent;
                AllowedLength = bpLine.AllowedLength;
                AllowedWidth = bpLine.AllowedWidth;
                AllowedBillQuantity = Utility.UnitQuantityConversionHelper.AdjustQuantityToDisplay(ProductCode, bpLine.AllowedBillQuantity);
                AllowedBillLength = bpLine.AllowedBillLength;
                OriginalAllowedCost = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.OrigAllowedCost);
                CurrentAllowedCost = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.CurrentAllowedCost);

                ActualQuantity = Utility.UnitQuantityConversionHelper.AdjustQuantityToDisplay(ProductCode, bpLine.ActualQuantity);
                ActualPrice = Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(ProductCode, bpLine.ActualPrice);
                ActualCost = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.ActualCost);
                ActualFreight = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.ActualFreight);
                ActualNet = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.ActualNet);
                ActualUseTax = Utility.UnitQuantityConversionHelper.AdjustPriceToDisplay(ProductCode, bpLine.ActualUseTax);
                ActualOverhead = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.ActualOverhead);
                ActualLoad = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.ActualLoad);
                ActualGrossProfit = bpLine.ActualGrossProfit;
                ActualTotal = bpLine.ActualTotal;
                ActualDiscountPercent = bpLine.ActualDiscountPercent;
                ActualOverheadPercent = bpLine.ActualOverheadPercent;
                ActualLength = bpLine.ActualLength;
                ActualWidth = bpLine.ActualWidth;
                ActualBillQuantity = Utility.UnitQuantityConversionHelper.AdjustQuantityToDisplay(ProductCode, bpLine.ActualBillQuantity);
                ActualBillLength = bpLine.ActualBillLength;
                OriginalActualCost = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.OrigActualCost);
                CurrentActualCost = Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(ProductCode, bpLine.CurrentActualCost);

                AllowedGSTInclude = bpLine.AllowedGSTIncluded;
                ActualGSTInclude = bpLine.ActualGSTIncluded;
                // With included sales tax on, the included amount is added to each total, and its
                // share per unit to each price. Example: ActualTotal 100, ActualGSTInclude 10 and
                // ActualQuantity 4 give a total of 110 and a price raised by 2.5. A quantity of
                // zero or less adds the whole amount to the price instead, which avoids dividing
                // by zero. The prices are already in display units at this point, and GetModel
                // subtracts the same share again.
                if (Database.DbLogon.SystemConfiguration.BidProSettings.ISBidProGSTIncluded)
                {
                    ActualTotal += ActualGSTInclude;
                    if (ActualQuantity > 0.0)
                        ActualPrice += ActualGSTInclude / ActualQuantity;
                    else
                        ActualPrice += ActualGSTInclude;
                    AllowedTotal += AllowedGSTInclude;
                    if (AllowedQuantity > 0.0)
                        AllowedPrice += AllowedGSTInclude / AllowedQuantity;
                    else
                        AllowedPrice += AllowedGSTInclude;
                }
                Imported = bpLine.Imported;
                UseTaxLine = bpLine.UseTaxLine;
                SerialNumber = bpLine.SerialNo;
                Supplier = bpLine.Supplier;
                TMPEventName = bpLine.TMPEventName;
                AllowedBiasLock = bpLine.AllowedBiasLock;
                ActualBiasLock = bpLine.ActualBiasLock;
                // Dates are held as strings through Date.ToString; GetModel parses only
                // EstimatedStartDate back into the model.
                EstimatedStartDate = Date.ToString(bpLine.EstimatedStartDate);
                EstimatedCompleteDate = Date.ToString(bpLine.EstimatedCompDate);
                TemplateNumber = bpLine.TemplateNumber;
                TemplateSubnumber = bpLine.TemplateSubNumber;
                TemplateLineNumber = bpLine.TemplateLine;
                ActualOnly = bpLine.ActualOnly;
                // HeaderSeqNum holds the model's price list sequence number. It must be set before
                // the template color lookup below, which passes it.
                HeaderSeqNum = bpLine.PriceListSeqNum;
                DateExpire = Date.ToString(bpLine.DateExp);
                Status = bpLine.Status;
                InventoryType = bpLine.InventoryType;
                ImportedFrom = bpLine.ImportedFrom;
                InventorySystemRefNumber = bpLine.InvSystemRefNum;
                SupplierSeqNum = bpLine.SupplierSeqNum;
                Manufacturer = bpLine.Manufacturer;
                ManufacturerSeqNum = bpLine.ManfufacturerSeqNum;
                InstallerFirstname = bpLine.InstallerFirstName;
                InstallerLastname = bpLine.InstallerLastName;
                PostedByProgram = bpLine.PostedByProgram;
                User1 = bpLine.UserLabel1;
                User2 = bpLine.UserLabel2;
                ColorSeqNum = bpLine.ColorSequenceNumber;
                ForceZeroTotal = bpLine.ForceZeroTotal;
                Bundled = bpLine.Bundled;
                BundleName = bpLine.BundleName;
                BundleMaster = bpLine.BundleMaster;
                // Derived rather than copied: a line counts as a bundle child when Bundled is
                // nonzero and it is not the bundle master. Example: Bundled 2 with BundleMaster
                // false gives true; Bundled 0 gives false whatever BundleMaster is.
                IsChildBundleLine = !BundleMaster && !(Bundled == 0);
                Reserved = bpLine.Reserved;
                Store = bpLine.Store;
                SeqNum = bpLine.SeqNum;
                OriginalProductCode = bpLine.OriginalProductCode;
                OriginalStyle = bpLine.OriginalStyle;
                OriginalColor = bpLine.OriginalColor;
                OriginalItemNumber = bpLine.OriginalItemNumber;
                OriginalSerialNumber = bpLine.OriginalSerialNumber;
                OriginalSupplier = bpLine.OriginalSupplier;
                OriginalManufacturer = bpLine.OriginalManufacturer;
                OriginalColorSeqNum = bpLine.OriginalColorSequenceNumber;
                OriginalPricelistSeqNum = bpLine.OriginalPricelistSequenceNumber;
                OverheadFixed = bpLine.OverheadFixed;
                OriginalUnits = bpLine.OriginalUnit;
                PriceLocked = bpLine.PriceLocked;
                PriceOverridden = bpLine.PriceOverridden;
                IsContractProduct = bpLine.IsContractProduct;
                UseBillQuantity = bpLine.UseBillQty;
                LockActualTotal = bpLine.LockActualTotal;
                LockAllowedTotal = bpLine.LockAllowedTotal;
                SpecialPOCostRef = bpLine.SpecialPOCostReference;
                Selected = true;
                // Notes are carried as their Html text, read from the model's InternalNote and
                // CustomNote objects.
                InternalNote = bpLine.InternalNote.Html;
                Note = bpLine.CustomNote.Html;
                ColorToBeDetermined = bpLine.ToBeDeterminedColor;
                // Print grouping is not taken from the model; both fields keep their blank
                // defaults.
                PrintGroupName = "";
                PrintGroupOrder = 0;
                // A color of exactly "?" marks a line whose color is chosen from a template. Only
                // then are the candidate colors fetched for the estimate's customer and this price
                // list, and SelectedTemplateColorIndex stays 0.
                if (Color == "?")
                    TemplateColors = LegacyEstimateColor.Get(BidProLineColor.GetTemplateColors(estimate.CustomerSeqNum, HeaderSeqNum));
                // Each model attachment is wrapped in its own descriptor and appended to the list
                // created by the private constructor.
                foreach (var attachment in bpLine.Attachments)
                    Attachments.Add(new LegacyAttachmentDescriptor(attachment));
            }
        }

        /// <summary>
        /// The converter is given ActionFlag.None as an argument. Both constructors set None, and
        /// GetModel acts only on Delete.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ActionFlag.None)]
        public ActionFlag ActionFlag { get; set; }
        [JsonProperty]
        public string EstimateNumber { get; set; }
        [JsonProperty]
        public byte SubEstimateNumber { get; set; }
        [JsonProperty]
        public int LineNumber { get; set; }
        [JsonProperty]
        public string Area { get; set; }
        [JsonProperty]
        public string ProductCode { get; set; }
        [JsonProperty]
        public string Style { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        /// <summary>
        /// Filled only when Color is "?"; otherwise empty.
        /// </summary>
        [JsonProperty]
        public List<LegacyEstimateColor> TemplateColors { get; set; }
        /// <summary>
        /// An index into TemplateColors. Both constructors set it to 0, and GetModel does not read
        /// it.
        /// </summary>
        [JsonProperty]
        public int SelectedTemplateColorIndex { get; set; }
        [JsonProperty]
        public string ItemNumber { get; set; }
        [JsonProperty]
        public double AllowedLength { get; set; }
        [JsonProperty]
        public double AllowedWidth { get; set; }
        [JsonProperty]
        public double AllowedQuantity { get; set; }
        [JsonProperty]
        public double AllowedPrice { get; set; }
        [JsonProperty]
        public double AllowedGrossProfit { get; set; }
        [JsonProperty]
        public double AllowedTotal { get; set; }
        [JsonProperty]
        public double AllowedCost { get; set; }
        [JsonProperty]
        public double ActualLength { get; set; }
        [JsonProperty]
        public double ActualWidth { get; set; }
        [JsonProperty]
        public double ActualQuantity { get; set; }
        [JsonProperty]
        public double ActualPrice { get; set; }
        [JsonProperty]
        public double ActualGrossProfit { get; set; }
        [JsonProperty]
        public double ActualTotal { get; set; }
        [JsonProperty]
        public double ActualCost { get; set; }
        [JsonProperty]
        public bool Imported { get; set; }
        [JsonProperty]
        public string Units { get; set; }
        [JsonProperty]
        public bool UseTaxLine { get; set; }
        [JsonProperty]
        public double AllowedFreight { get; set; }
        [JsonProperty]
        public double AllowedDiscountPercent { get; set; }
        [JsonProperty]
        public double AllowedNet { get; set; }
        [JsonProperty]
        public double AllowedUseTax { get; set; }
        [JsonProperty]
        public double AllowedOverheadPercent { get; set; }
        [JsonProperty]
        public double AllowedOverhead { get; set; }
        [JsonProperty]
        public double ActualFreight { get; set; }
        [JsonProperty]
        public double ActualDiscountPercent { get; set; }
        [JsonProperty]
        public double ActualNet { get; set; }
        [JsonProperty]
        public double ActualUseTax { get; set; }
        [JsonProperty]
        public double ActualOverheadPercent { get; set; }
        [JsonProperty]
        public double ActualOverhead { get; set; }
        [JsonProperty]
        public string SerialNumber { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string TMPEventName { get; set; }
        /// <summary>
        /// Copied from the model on read; GetModel sets both bias locks on the model to 3, whatever
        /// these hold.
        /// </summary>
        [JsonProperty]
        public byte AllowedBiasLock { get; set; }
        [JsonProperty]
        public byte ActualBiasLock { get; set; }
        [JsonProperty]
        public string EstimatedStartDate { get; set; }
        [JsonProperty]
        public string EstimatedCompleteDate { get; set; }
        [JsonProperty]
        public string TemplateNumber { get; set; }
        [JsonProperty]
        public byte TemplateSubnumber { get; set; }
        [JsonProperty]
        public string TemplateLineNumber { get; set; }
        [JsonProperty]
        public bool ActualOnly { get; set; }
        /// <summary>
        /// Carries the model's PriceListSeqNum. GetModel writes it to both PriceListSeqNum and
        /// OriginalPricelistSequenceNumber.
        /// </summary>
        [JsonProperty]
        public int HeaderSeqNum { get; set; }
        [JsonProperty]
        public string DateExpire { get; set; }
        [JsonProperty]
        public string Status { get; set; }
        [JsonProperty]
        public string InventoryType { get; set; }
        [JsonProperty]
        public string ImportedFrom { get; set; }
        [JsonProperty]
        public int InventorySystemRefNumber { get; set; }
        [JsonProperty]
        public int SupplierSeqNum { get; set; }
        [JsonProperty]
        public string Manufacturer { get; set; }
        [JsonProperty]
        public int ManufacturerSeqNum { get; set; }
        [JsonProperty]
        public string InstallerFirstname { get; set; }
        [JsonProperty]
        public string InstallerLastname { get; set; }
        [JsonProperty]
        public string PostedByProgram { get; set; }
        [JsonProperty]
        public string User1 { get; set; }
        [JsonProperty]
        public string User2 { get; set; }
        [JsonProperty]
        public int ColorSeqNum { get; set; }
        [JsonProperty]
        public bool ForceZeroTotal { get; set; }
        [JsonProperty]
        public byte Bundled { get; set; }
        [JsonProperty]
        public string BundleName { get; set; }
        [JsonProperty]
        public bool BundleMaster { get; set; }
        /// <summary>
        /// Computed from Bundled and BundleMaster on read; GetModel does not assign it to the
        /// model.
        /// </summary>
        [JsonProperty]
        public bool IsChildBundleLine { get; set; }
        [JsonProperty]
        public string Reserved { get; set; }
        [JsonProperty]
        public int Store { get; set; }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public double ActualLoad { get; set; }
        [JsonProperty]
        public double AllowedLoad { get; set; }
        [JsonProperty]
        public double OriginalActualCost { get; set; }
        [JsonProperty]
        public double OriginalAllowedCost { get; set; }
        [JsonProperty]
        public double CurrentActualCost { get; set; }
        [JsonProperty]
        public double CurrentAllowedCost { get; set; }
        [JsonProperty]
        public string OriginalProductCode { get; set; }
        [JsonProperty]
        public string OriginalStyle { get; set; }
        [JsonProperty]
        public string OriginalColor { get; set; }
        [JsonProperty]
        public string OriginalItemNumber { get; set; }
        [JsonProperty]
        public string OriginalSerialNumber { get; set; }
        [JsonProperty]
        public string OriginalSupplier { get; set; }
        [JsonProperty]
        public string OriginalManufacturer { get; set; }
        [JsonProperty]
        public int OriginalColorSeqNum { get; set; }
        [JsonProperty]
        public int OriginalPricelistSeqNum { get; set; }
        [JsonProperty]
        public bool OverheadFixed { get; set; }
        [JsonProperty]
        public string OriginalUnits { get; set; }
        [JsonProperty]
        public bool PriceLocked { get; set; }
        [JsonProperty]
        public bool PriceOverridden { get; set; }
        [JsonProperty]
        public int IsContractProduct { get; set; }
        /// <summary>
        /// The included sales tax amounts. When the included-tax setting is on, the price and total
        /// beside each of them already contain it.
        /// </summary>
        [JsonProperty]
        public double AllowedGSTInclude { get; set; }
        [JsonProperty]
        public double ActualGSTInclude { get; set; }
        [JsonProperty]
        public bool UseBillQuantity { get; set; }
        [JsonProperty]
        public double AllowedBillQuantity { get; set; }
        [JsonProperty]
        public double AllowedBillLength { get; set; }
        [JsonProperty]
        public double ActualBillQuantity { get; set; }
        [JsonProperty]
        public double ActualBillLength { get; set; }
        [JsonProperty]
        public bool LockActualTotal { get; set; }
        [JsonProperty]
        public bool LockAllowedTotal { get; set; }
        [JsonProperty]
        public string SpecialPOCostRef { get; set; }
        /// <summary>
        /// Starts true in both constructors; GetModel does not read it.
        /// </summary>
        [JsonProperty]
        public bool Selected { get; set; }
        [JsonProperty]
        public string Note { get; set; }
        [JsonProperty]
        public string InternalNote { get; set; }
        [JsonProperty]
        public bool ColorToBeDetermined { get; set; }
        [JsonProperty]
        public string PrintGroupName { get; set; }
        [JsonProperty]
        public int PrintGroupOrder { get; set; }
        [JsonProperty]
        public List<LegacyAttachmentDescriptor> Attachments { get; set; }

        /// <summary>
        /// Builds the model line to save from this view. The stored detail row is looked up by
        /// SeqNum. When the lookup returns null, a fresh row carrying only the estimate and
        /// sub-estimate numbers is used instead. Only the actual-side values of this object are
        /// used: they fill both the allowed and actual sides of the model, and the Allowed
        /// properties here are ignored.
        /// </summary>
        public BidProLine GetModel(BidProEstimate bpEstimate)
        {
            BidProLine line;
            var jeDtlWin = JeDtlWin.Get(SeqNum);
            if (jeDtlWin == null)
            {
                jeDtlWin = new JeDtlWin();
                jeDtlWin.EstNum = EstimateNumber;
                jeDtlWin.SubNum = SubEstimateNumber;
            }
            // The customer sequence number comes from the estimate passed in, not from this
            // object.
            line = new BidProLine(jeDtlWin, bpEstimate.CustomerSeqNum, true, true);

            // Only Delete changes anything here; any other flag value builds the line the same
            // way.
            if (ActionFlag == ActionFlag.Delete)
                line.DeleteLine = true;

            line.LineNumber = LineNumber;
            // With included sales tax on, the price and total carry the included amount added
            // when the line was read, so it is taken off again here.
            double gstIncluded = Database.DbLogon.SystemConfiguration.BidProSettings.ISBidProGSTIncluded ? ActualGSTInclude : 0.0;
            // The Actual values here are converted out of display units into the model's Allowed
            // fields first. The Actual fields below then copy those, so both sides of the saved
            // line end up equal.
            line.AllowedCost = Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, ActualCost);
            line.AllowedDiscountPercent = ActualDiscountPercent;
            line.AllowedFreight = Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, ActualFreight);
            line.AllowedGrossProfit = ActualGrossProfit;
            
            line.AllowedLoad = Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, ActualLoad);
            // The overhead percent comes from the order-entry standard margin in system
            // configuration, not from ActualOverheadPercent.
            line.AllowedOverheadPercent = Zenlavo.Database.DbLogon.SystemConfiguration.OrderEntry.StandardOverheadMargin;
            // Reverses the read-side price adjustment before leaving display units. Example: price
            // 27.5, quantity 4 and included tax 10 give 27.5 - 2.5 = 25. With quantity 0 the whole
            // 10 is subtracted. With the setting off, gstIncluded is 0 and only the unit
            // conversion applies.
            line.AllowedPrice = Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, ActualPrice - (ActualQuantity > 0.0 ? gstIncluded / ActualQuantity : gstIncluded));
            line.AllowedQuantity = Utility.UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, ActualQuantity);
            // The total is not unit-converted, only reduced by the included tax, matching the read
            // side. Example: 110 - 10 = 100.
            line.AllowedTotal = ActualTotal - gstIncluded;
            line.AllowedWidth = ActualWidth;
            line.AllowedLength = ActualLength;
            line.ActualCost = line.AllowedCost;
            line.ActualDiscountPercent = line.AllowedDiscountPercent;
            line.ActualFreight = line.AllowedFreight;
            line.ActualGrossProfit = line.AllowedGrossProfit;
            line.ActualLoad = line.AllowedLoad;
            line.ActualOverheadPercent = line.AllowedOverheadPercent;
            line.ActualPrice = line.AllowedPrice;
            line.ActualQuantity = line.AllowedQuantity;
            line.ActualTotal = line.AllowedTotal;
            line.ActualWidth = line.AllowedWidth;
            line.ActualLength = line.AllowedLength;

            // Both bias locks and ActualOnly get fixed values on every save, whatever was read
            // into this object.
            line.AllowedBiasLock = 3;
            line.ActualBiasLock = 3;
            line.ActualOnly = true;
            // The inventory type is recomputed from the product code rather than taken from the
            // InventoryType property.
            line.InventoryType = InventoryTypeHelper.ToInvTypeString(ProdCode.InvType(ProductCode));
            // A fixed posted-by code is written on every save; the PostedByProgram property is not
            // used.
            line.PostedByProgram = "A";
            // The Original fields are reset to the current product, style, color, supplier and
            // sequence numbers. After a save they no longer reflect the Original properties read
            // into this object.
            line.OriginalProductCode = ProductCode;
            line.OriginalUnit = Utility.UnitQuantityConversionHelper.AdjustUnitsFromDisplay(ProductCode, Units);
            line.OriginalStyle = Style;
            line.OriginalColor = Color;
            line.OriginalSupplier = Supplier;
            line.OriginalPricelistSequenceNumber = HeaderSeqNum;
            line.OriginalColorSequenceNumber = ColorSeqNum;

            // Both totals are marked locked on every save, whatever LockActualTotal and
            // LockAllowedTotal held.
            line.LockActualTotal = true;
            line.LockAllowedTotal = true;

            line.Area = Area;
            line.Color = Color;
            line.ColorSequenceNumber = ColorSeqNum;
            line.PriceListSeqNum = HeaderSeqNum;
            // Only the start date is parsed back; EstimatedCompleteDate and DateExpire are not
            // assigned to the model here.
            line.EstimatedStartDate = Date.DateFromString(EstimatedStartDate);
            line.InvSystemRefNum = InventorySystemRefNumber;
            line.ItemNumber = ItemNumber;
            line.ProductCode = ProductCode;
            line.SerialNo = SerialNumber;
            line.Store = Store;
            line.Style = Style;
            line.Supplier = Supplier;
            // Units goes back through the same helper as OriginalUnit above, so both model fields
            // hold the stored form of Units.
            line.Units = Utility.UnitQuantityConversionHelper.AdjustUnitsFromDisplay(ProductCode, Units);
            line.UseTaxLine = UseTaxLine;
            line.UserLabel1 = User1;
            line.UserLabel2 = User2;
            // Notes are written into the Html of the new line's existing CustomNote and
            // InternalNote objects rather than replacing those objects.
            line.CustomNote.Html = Note;
            line.InternalNote.Html = InternalNote;
            line.SpecialPOCostReference = SpecialPOCostRef;
            line.ToBeDeterminedColor = ColorToBeDetermined;

            return line;
        }

        public override string ToString()
        {
            return LineNumber.ToString();
        }
    }
}
