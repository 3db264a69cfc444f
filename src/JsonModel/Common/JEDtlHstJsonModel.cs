/*
 * Converts one JEDtlHst model record to and from a flat object that Json.NET can serialize,
 * copying every field one by one in both directions. The public constructor copies values from a
 * model into this object, and the private constructor gives Json.NET a fully defaulted object to
 * fill during deserialization. GenerateModel reverses the copy: it looks up a stored record by
 * SeqNum, or creates one, and overwrites all of its fields. Equality and hashing use SeqNum alone,
 * and ToJsonModel converts a list of models in one call. The Date-typed fields are formatted by
 * ZenlavoDateConverter from the Converters namespace imported here.
 */
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Marks the type for Json.NET as an object to be written as a JSON object with named members.
    /// Members are not read or written as an array or a dictionary.
    /// </summary>
    [Newtonsoft.Json.JsonObjectAttribute]
    public class JEDtlHstJsonModel
    {
        /// <summary>
        /// Json.NET calls this parameterless constructor during deserialization even though it is
        /// private, and then assigns the properties found in the JSON. Any property missing from
        /// the JSON keeps the default set here. For example, {"SeqNum":5} gives EstNum "", AQty 0
        /// and Bundled null.
        /// </summary>
        [Newtonsoft.Json.JsonConstructorAttribute]
        private JEDtlHstJsonModel()
        {
            // Non-nullable strings start as "" rather than null, so a freshly built object
            // serializes empty strings instead of JSON nulls. Numbers start at 0, and the flag
            // fields (SubNum, Imported and the like) start as false.
            SeqNum = 0;
            EstNum = "";
            SubNum = false;
            LineNum = 0;
            Area = "";
            Pr_Code = "";
            Style = "";
            Color = "";
            Item_Num = "";
            // The 0D suffix makes each literal a double to match the property type; these amounts
            // and measures start at zero.
            Alength = 0D;
            AWidth = 0D;
            AQty = 0D;
            APrice = 0D;
            AGp = 0D;
            ATotal = 0D;
            Acost = 0D;
            OLength = 0D;
            OWidth = 0D;
            OQty = 0D;
            OPrice = 0D;
            OGp = 0D;
            OTotal = 0D;
            OCost = 0D;
            Imported = false;
            Units = "";
            UseTaxLine = false;
            AFrt = 0D;
            ADiscPrct = 0D;
            ANet = 0D;
            AUseTax = 0D;
            AOverHeadPrct = 0D;
            AOverHead = 0D;
            OFrt = 0D;
            ODiscPrct = 0D;
            ONet = 0D;
            OUseTax = 0D;
            OOverHeadPrct = 0D;
            OOverHead = 0D;
            SerialNo = "";
            Supplier = "";
            TMPEventName = "";
            ABiasLock = false;
            OBiasLock = false;
            // The Date-typed fields start as null references, which leaves the choice of how a
            // missing date is written to ZenlavoDateConverter.
            EstStartDate = null;
            EstCompDate = null;
            TemplateNum = "";
            TemplateSubNum = false;
            TemplateLine = "";
            ActualOnly = false;
            HeaSeqNum = 0;
            DateExp = null;
            Status = "";
            InventoryType = "";
            ImportedFrom = "";
            InvSystemRefNum = 0;
            SupplierSeqNum = 0;
            Manufacturer = "";
            ManfSeqNum = 0;
            nstallerFirstName = "";
            nstallerLastName = "";
            PostedByProgram = "";
            User1 = "";
            User2 = "";
            ColorSequenceNumber = 0;
            ForceZeroTotal = false;
            Reserved = "";
            InvoiceNumber = "";
            DateExported = null;
            AppendedToLine = false;
            Store = 0;
            JeHdrHstSeqNum = 0;
            OLoad = 0D;
            ALoad = 0D;
            Tracked = 0;
            AGSTIncl = 0D;
            OGSTIncl = 0D;
            InsertedBy = "";
            // default(DateTime?) and the other default(T?) assignments set null, so the nullable
            // fields start as "no value" rather than as false or 0. Json.NET writes these as null.
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
            TBD_Color = false;
            Special_POCost_Ref = "";
            // For the nullable flags, null, false and true are three distinct states, and all
            // three survive a round trip through this class unchanged.
            Bundled = default(bool?);
            BundleName = "";
            BundleMaster = default(bool?);
            OrigActualCost = default(double?);
            OrigAllowedCost = default(double?);
            CurrentActualCost = default(double?);
            CurrentAllowedCost = default(double?);
            OrigPR_Code = "";
            OrigStyle = "";
            OrigColor = "";
            OrigItem_Num = "";
            OrigSerialNo = "";
            OrigSupplier = "";
            OrigManufacturer = "";
            OrigColorSequenceNumber = default(int?);
            OrigPricelistSequenceNumber = default(int?);
            OverheadFixed = default(bool?);
            OrigUnit = "";
            PriceLocked = default(bool?);
            PriceOverridden = default(bool?);
            IsContractProduct = default(int?);
            UseBillQty = default(bool?);
            ABillQty = default(double?);
            ABillLength = default(double?);
            OBillQty = default(double?);
            OBillLength = default(double?);
            LockActualTotal = default(bool?);
            LockAllowedTotal = default(bool?);
        }

        /// <summary>
        /// Chains to the private constructor first, so every field already holds its default before
        /// anything is copied. A null model therefore yields an object made only of defaults, with
        /// SeqNum 0.
        /// </summary>
        public JEDtlHstJsonModel(Model.Common.JEDtlHst jedtlhst)
            : this()
        {
            // Skipping the copy on null avoids a NullReferenceException. ToJsonModel depends on
            // this check when a list contains null entries.
            if (jedtlhst != null)
            {
                // Each value is assigned straight from the model. A null string in the model
                // replaces the "" default, so such a field is written as JSON null, not as "".
                SeqNum = jedtlhst.SeqNum;
                EstNum = jedtlhst.EstNum;
                SubNum = jedtlhst.SubNum;
                LineNum = jedtlhst.LineNum;
                Area = jedtlhst.Area;
                Pr_Code = jedtlhst.Pr_Code;
                Style = jedtlhst.Style;
                Color = jedtlhst.Color;
                Item_Num = jedtlhst.Item_Num;
                Alength = jedtlhst.Alength;
                AWidth = jedtlhst.AWidth;
                AQty = jedtlhst.AQty;
                APrice = jedtlhst.APrice;
                AGp = jedtlhst.AGp;
                ATotal = jedtlhst.ATotal;
                Acost = jedtlhst.Acost;
                OLength = jedtlhst.OLength;
                OWidth = jedtlhst.OWidth;
                OQty = jedtlhst.OQty;
                OPrice = jedtlhst.OPrice;
                OGp = jedtlhst.OGp;
                OTotal = jedtlhst.OTotal;
                OCost = jedtlhst.OCost;
                Imported = jedtlhst.Imported;
                Units = jedtlhst.Units;
                UseTaxLine = jedtlhst.UseTaxLine;
                AFrt = jedtlhst.AFrt;
                ADiscPrct = jedtlhst.ADiscPrct;
                ANet = jedtlhst.ANet;
                AUseTax = jedtlhst.AUseTax;
                AOverHeadPrct = jedtlhst.AOverHeadPrct;
                AOverHead = jedtlhst.AOverHead;
                OFrt = jedtlhst.OFrt;
                ODiscPrct = jedtlhst.ODiscPrct;
                ONet = jedtlhst.ONet;
                OUseTax = jedtlhst.OUseTax;
                OOverHeadPrct = jedtlhst.OOverHeadPrct;
                OOverHead = jedtlhst.OOverHead;
                SerialNo = jedtlhst.SerialNo;
                Supplier = jedtlhst.Supplier;
                TMPEventName = jedtlhst.TMPEventName;
                ABiasLock = jedtlhst.ABiasLock;
                OBiasLock = jedtlhst.OBiasLock;
                // The date fields keep the stored Model.Types.Date references as they are;
                // ZenlavoDateConverter decides how they are written to and read from JSON.
                EstStartDate = jedtlhst.EstStartDate;
                EstCompDate = jedtlhst.EstCompDate;
                TemplateNum = jedtlhst.TemplateNum;
                TemplateSubNum = jedtlhst.TemplateSubNum;
                TemplateLine = jedtlhst.TemplateLine;
                ActualOnly = jedtlhst.ActualOnly;
                HeaSeqNum = jedtlhst.HeaSeqNum;
                // DateExp and DateExported are copied the same way as the two estimate dates
                // above, without conversion.
                DateExp = jedtlhst.DateExp;
                Status = jedtlhst.Status;
                InventoryType = jedtlhst.InventoryType;
                ImportedFrom = jedtlhst.ImportedFrom;
                InvSystemRefNum = jedtlhst.InvSystemRefNum;
                SupplierSeqNum = jedtlhst.SupplierSeqNum;
                Manufacturer = jedtlhst.Manufacturer;
                ManfSeqNum = jedtlhst.ManfSeqNum;
                // These two member names are used as they stand on both the model and this class.
                // Renaming either side alone would break the copy here and in GenerateModel, and a
                // rename on this class would also change the JSON member name.
                nstallerFirstName = jedtlhst.nstallerFirstName;
                nstallerLastName = jedtlhst.nstallerLastName;
                PostedByProgram = jedtlhst.PostedByProgram;
                User1 = jedtlhst.User1;
                User2 = jedtlhst.User2;
                ColorSequenceNumber = jedtlhst.ColorSequenceNumber;
                ForceZeroTotal = jedtlhst.ForceZeroTotal;
                Reserved = jedtlhst.Reserved;
                InvoiceNumber = jedtlhst.InvoiceNumber;
                DateExported = jedtlhst.DateExported;
                AppendedToLine = jedtlhst.AppendedToLine;
                Store = jedtlhst.Store;
                JeHdrHstSeqNum = jedtlhst.JeHdrHstSeqNum;
                OLoad = jedtlhst.OLoad;
                ALoad = jedtlhst.ALoad;
                Tracked = jedtlhst.Tracked;
                AGSTIncl = jedtlhst.AGSTIncl;
                OGSTIncl = jedtlhst.OGSTIncl;
                InsertedBy = jedtlhst.InsertedBy;
                // The two audit timestamps are plain DateTime? values. They are copied directly
                // and serialized with Json.NET's default date handling rather than
                // ZenlavoDateConverter.
                InsertedDateTime = jedtlhst.InsertedDateTime;
                LastChangedBy = jedtlhst.LastChangedBy;
                LastChangedDateTime = jedtlhst.LastChangedDateTime;
                TBD_Color = jedtlhst.TBD_Color;
                Special_POCost_Ref = jedtlhst.Special_POCost_Ref;
                Bundled = jedtlhst.Bundled;
                BundleName = jedtlhst.BundleName;
                BundleMaster = jedtlhst.BundleMaster;
                OrigActualCost = jedtlhst.OrigActualCost;
                OrigAllowedCost = jedtlhst.OrigAllowedCost;
                CurrentActualCost = jedtlhst.CurrentActualCost;
                CurrentAllowedCost = jedtlhst.CurrentAllowedCost;
                OrigPR_Code = jedtlhst.OrigPR_Code;
                OrigStyle = jedtlhst.OrigStyle;
                OrigColor = jedtlhst.OrigColor;
                OrigItem_Num = jedtlhst.OrigItem_Num;
                OrigSerialNo = jedtlhst.OrigSerialNo;
                OrigSupplier = jedtlhst.OrigSupplier;
                OrigManufacturer = jedtlhst.OrigManufacturer;
                OrigColorSequenceNumber = jedtlhst.OrigColorSequenceNumber;
                OrigPricelistSequenceNumber = jedtlhst.OrigPricelistSequenceNumber;
                OverheadFixed = jedtlhst.OverheadFixed;
                OrigUnit = jedtlhst.OrigUnit;
                PriceLocked = jedtlhst.PriceLocked;
                PriceOverridden = jedtlhst.PriceOverridden;
                IsContractProduct = jedtlhst.IsContractProduct;
                UseBillQty = jedtlhst.UseBillQty;
                ABillQty = jedtlhst.ABillQty;
                ABillLength = jedtlhst.ABillLength;
                OBillQty = jedtlhst.OBillQty;
                OBillLength = jedtlhst.OBillLength;
                LockActualTotal = jedtlhst.LockActualTotal;
                LockAllowedTotal = jedtlhst.LockAllowedTotal;
            }
        }

        /// <summary>
        /// Each property carries JsonProperty without a name, so its JSON member name is exactly
        /// the C# property name. The Pr_Code property, for instance, becomes "Pr_Code".
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string EstNum { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool SubNum { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int LineNum { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Area { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Pr_Code { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Style { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Color { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Item_Num { get; set; }
        /// <summary>
        /// The A-prefixed and O-prefixed doubles form parallel sets of length, width, qty, price,
        /// gp, total and cost fields. Each set is copied independently, and no code in this class
        /// relates the values of one set to the other.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double Alength { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double AWidth { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double AQty { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double APrice { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double AGp { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double ATotal { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double Acost { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OLength { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OWidth { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OQty { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OPrice { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OGp { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OTotal { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OCost { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool Imported { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Units { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool UseTaxLine { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double AFrt { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double ADiscPrct { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double ANet { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double AUseTax { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double AOverHeadPrct { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double AOverHead { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OFrt { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double ODiscPrct { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double ONet { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OUseTax { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OOverHeadPrct { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OOverHead { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string SerialNo { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Supplier { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string TMPEventName { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool ABiasLock { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool OBiasLock { get; set; }
        /// <summary>
        /// Model.Types.Date values go through ZenlavoDateConverter instead of default
        /// serialization. The same converter is applied to all four such dates, so they share one
        /// format.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(ZenlavoDateConverter))]
        public Model.Types.Date EstStartDate { get; set; }
        /// <summary>
        /// Uses the same converter as EstStartDate, which is described in the summary above it.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(ZenlavoDateConverter))]
        public Model.Types.Date EstCompDate { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string TemplateNum { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool TemplateSubNum { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string TemplateLine { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool ActualOnly { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int HeaSeqNum { get; set; }
        /// <summary>
        /// DateExp also passes through ZenlavoDateConverter, keeping its JSON format consistent
        /// with the other Date fields.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(ZenlavoDateConverter))]
        public Model.Types.Date DateExp { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Status { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string InventoryType { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string ImportedFrom { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int InvSystemRefNum { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int SupplierSeqNum { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Manufacturer { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int ManfSeqNum { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string nstallerFirstName { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string nstallerLastName { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string PostedByProgram { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string User1 { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string User2 { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int ColorSequenceNumber { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool ForceZeroTotal { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Reserved { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// DateExported is the fourth Date-typed field handled by ZenlavoDateConverter.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(ZenlavoDateConverter))]
        public Model.Types.Date DateExported { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool AppendedToLine { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int Store { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int JeHdrHstSeqNum { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OLoad { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double ALoad { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int Tracked { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double AGSTIncl { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double OGSTIncl { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string InsertedBy { get; set; }
        /// <summary>
        /// This property has no converter attribute, so its format depends on the serializer
        /// settings the caller uses.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public DateTime? LastChangedDateTime { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool TBD_Color { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string Special_POCost_Ref { get; set; }
        /// <summary>
        /// This property and the nullable properties after it can arrive as JSON null. The default
        /// from the private constructor is null as well, so an absent member and an explicit null
        /// produce the same result.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool? Bundled { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string BundleName { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool? BundleMaster { get; set; }
        /// <summary>
        /// The Orig and Current cost fields are nullable doubles. Null, meaning no value, stays
        /// distinct from 0 through serialization and through GenerateModel.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double? OrigActualCost { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double? OrigAllowedCost { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double? CurrentActualCost { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double? CurrentAllowedCost { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string OrigPR_Code { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string OrigStyle { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string OrigColor { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string OrigItem_Num { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string OrigSerialNo { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string OrigSupplier { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string OrigManufacturer { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int? OrigColorSequenceNumber { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int? OrigPricelistSequenceNumber { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool? OverheadFixed { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public string OrigUnit { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool? PriceLocked { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool? PriceOverridden { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public int? IsContractProduct { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool? UseBillQty { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double? ABillQty { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double? ABillLength { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double? OBillQty { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public double? OBillLength { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool? LockActualTotal { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute]
        public bool? LockAllowedTotal { get; set; }

        /// <summary>
        /// Builds a model from this object's fields for the caller. The model is returned, and
        /// nothing in this method stores it; any saving is left to the caller. Because every field
        /// is written back, a property that was absent from the JSON overwrites the stored value
        /// with its default. For example, a JSON without Area sets Area to "" on the existing
        /// record.
        /// </summary>
        public Model.Common.JEDtlHst GenerateModel()
        {
            // Looks up the stored record by SeqNum so that an existing record is updated in place
            // rather than duplicated. A SeqNum of 0, the default, is also passed to Get.
            var jedtlhst = Model.Common.JEDtlHst.Get(SeqNum);
            // When no record matches, a new one is built. For example, SeqNum 42 with no stored
            // match returns a new model with SeqNum 42 and every field copied from this object.
            if (jedtlhst == null)
                jedtlhst = new Model.Common.JEDtlHst();
            // SeqNum is assigned even on a found record, so a new model also carries the key that
            // was looked up.
            jedtlhst.SeqNum = SeqNum;
            jedtlhst.EstNum = EstNum;
            jedtlhst.SubNum = SubNum;
            jedtlhst.LineNum = LineNum;
            jedtlhst.Area = Area;
            jedtlhst.Pr_Code = Pr_Code;
            jedtlhst.Style = Style;
            jedtlhst.Color = Color;
            jedtlhst.Item_Num = Item_Num;
            jedtlhst.Alength = Alength;
            jedtlhst.AWidth = AWidth;
            jedtlhst.AQty = AQty;
            jedtlhst.APrice = APrice;
            jedtlhst.AGp = AGp;
            jedtlhst.ATotal = ATotal;
            jedtlhst.Acost = Acost;
            jedtlhst.OLength = OLength;
            jedtlhst.OWidth = OWidth;
            jedtlhst.OQty = OQty;
            jedtlhst.OPrice = OPrice;
            jedtlhst.OGp = OGp;
            jedtlhst.OTotal = OTotal;
            jedtlhst.OCost = OCost;
            jedtlhst.Imported = Imported;
            jedtlhst.Units = Units;
            jedtlhst.UseTaxLine = UseTaxLine;
            jedtlhst.AFrt = AFrt;
            jedtlhst.ADiscPrct = ADiscPrct;
            jedtlhst.ANet = ANet;
            jedtlhst.AUseTax = AUseTax;
            jedtlhst.AOverHeadPrct = AOverHeadPrct;
            jedtlhst.AOverHead = AOverHead;
            jedtlhst.OFrt = OFrt;
            jedtlhst.ODiscPrct = ODiscPrct;
            jedtlhst.ONet = ONet;
            jedtlhst.OUseTax = OUseTax;
            jedtlhst.OOverHeadPrct = OOverHeadPrct;
            jedtlhst.OOverHead = OOverHead;
            jedtlhst.SerialNo = SerialNo;
            jedtlhst.Supplier = Supplier;
            jedtlhst.TMPEventName = TMPEventName;
            jedtlhst.ABiasLock = ABiasLock;
            jedtlhst.OBiasLock = OBiasLock;
            // The Date references are handed over as they are, so the model and this object point
            // to the same Date instances.
            jedtlhst.EstStartDate = EstStartDate;
            jedtlhst.EstCompDate = EstCompDate;
            jedtlhst.TemplateNum = TemplateNum;
            jedtlhst.TemplateSubNum = TemplateSubNum;
            jedtlhst.TemplateLine = TemplateLine;
            jedtlhst.ActualOnly = ActualOnly;
            jedtlhst.HeaSeqNum = HeaSeqNum;
            jedtlhst.DateExp = DateExp;
            jedtlhst.Status = Status;
            jedtlhst.InventoryType = InventoryType;
            jedtlhst.ImportedFrom = ImportedFrom;
            jedtlhst.InvSystemRefNum = InvSystemRefNum;
            jedtlhst.SupplierSeqNum = SupplierSeqNum;
            jedtlhst.Manufacturer = Manufacturer;
            jedtlhst.ManfSeqNum = ManfSeqNum;
            jedtlhst.nstallerFirstName = nstallerFirstName;
            jedtlhst.nstallerLastName = nstallerLastName;
            jedtlhst.PostedByProgram = PostedByProgram;
            jedtlhst.User1 = User1;
            jedtlhst.User2 = User2;
            jedtlhst.ColorSequenceNumber = ColorSequenceNumber;
            jedtlhst.ForceZeroTotal = ForceZeroTotal;
            jedtlhst.Reserved = Reserved;
            jedtlhst.InvoiceNumber = InvoiceNumber;
            jedtlhst.DateExported = DateExported;
            jedtlhst.AppendedToLine = AppendedToLine;
            jedtlhst.Store = Store;
            jedtlhst.JeHdrHstSeqNum = JeHdrHstSeqNum;
            jedtlhst.OLoad = OLoad;
            jedtlhst.ALoad = ALoad;
            jedtlhst.Tracked = Tracked;
            jedtlhst.AGSTIncl = AGSTIncl;
            jedtlhst.OGSTIncl = OGSTIncl;
            jedtlhst.InsertedBy = InsertedBy;
            // The audit fields are copied back from the JSON too, so whatever values the JSON
            // carried replace those on the stored record.
            jedtlhst.InsertedDateTime = InsertedDateTime;
            jedtlhst.LastChangedBy = LastChangedBy;
            jedtlhst.LastChangedDateTime = LastChangedDateTime;
            jedtlhst.TBD_Color = TBD_Color;
            jedtlhst.Special_POCost_Ref = Special_POCost_Ref;
            jedtlhst.Bundled = Bundled;
            jedtlhst.BundleName = BundleName;
            jedtlhst.BundleMaster = BundleMaster;
            jedtlhst.OrigActualCost = OrigActualCost;
            jedtlhst.OrigAllowedCost = OrigAllowedCost;
            jedtlhst.CurrentActualCost = CurrentActualCost;
            jedtlhst.CurrentAllowedCost = CurrentAllowedCost;
            jedtlhst.OrigPR_Code = OrigPR_Code;
            jedtlhst.OrigStyle = OrigStyle;
            jedtlhst.OrigColor = OrigColor;
            jedtlhst.OrigItem_Num = OrigItem_Num;
            jedtlhst.OrigSerialNo = OrigSerialNo;
            jedtlhst.OrigSupplier = OrigSupplier;
            jedtlhst.OrigManufacturer = OrigManufacturer;
            jedtlhst.OrigColorSequenceNumber = OrigColorSequenceNumber;
            jedtlhst.OrigPricelistSequenceNumber = OrigPricelistSequenceNumber;
            jedtlhst.OverheadFixed = OverheadFixed;
            jedtlhst.OrigUnit = OrigUnit;
            jedtlhst.PriceLocked = PriceLocked;
            jedtlhst.PriceOverridden = PriceOverridden;
            jedtlhst.IsContractProduct = IsContractProduct;
            jedtlhst.UseBillQty = UseBillQty;
            jedtlhst.ABillQty = ABillQty;
            jedtlhst.ABillLength = ABillLength;
            jedtlhst.OBillQty = OBillQty;
            jedtlhst.OBillLength = OBillLength;
            jedtlhst.LockActualTotal = LockActualTotal;
            jedtlhst.LockAllowedTotal = LockAllowedTotal;
            return jedtlhst;
        }

        /// <summary>
        /// Returns a fixed type name, so logs and debugger views do not show which record this is;
        /// use SeqNum for that.
        /// </summary>
        public override string ToString()
        {
            return "JEDtlHstJsonModel";
        }

        /// <summary>
        /// Two objects are equal whenever their SeqNum values match, even if every other field
        /// differs. For example, two objects with SeqNum 7 but different Area values are equal. A
        /// null argument or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is JEDtlHstJsonModel) && (((JEDtlHstJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Hashing on SeqNum alone keeps hash-based sets and dictionaries consistent with Equals.
        /// Objects that differ only in fields other than SeqNum collapse to one entry in a HashSet.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts each model to a JSON model in list order. A null list gives an empty list
        /// rather than null, so callers can iterate the result without a null check.
        /// </summary>
        public static List<JEDtlHstJsonModel> ToJsonModel(List<Model.Common.JEDtlHst> models)
        {
            var jsonModels = new List<JEDtlHstJsonModel>();
            if (models != null)
            {
                // A null element is not skipped: it becomes an object made only of defaults, with
                // SeqNum 0. A two-item list [model, null] therefore gives two entries. Under
                // Equals, all such default entries are equal to each other.
                foreach (var model in models)
                {
                    jsonModels.Add(new JEDtlHstJsonModel(model));
                }
            }
            // The returned list is newly built on every call, and its entries are new objects.
            // Changing them does not change the input list.
            return jsonModels;
        }
    }
}
