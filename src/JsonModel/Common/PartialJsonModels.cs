/*
 * Converts order line extras, miscellaneous payroll deductions and paperless document types
 * between database models and JSON-serializable shapes. LineExtraJsonModel implements
 * IPartialJsonMergeable: GetJsonModelInstance seeds an instance from the stored row named by the
 * SeqNum in incoming JSON, and GetMergedModel or GenerateModel turn the properties back into a
 * LineExtra. Each class has a private parameterless constructor that Json.NET uses and that gives
 * every property a default before the public constructors copy from a model. Equality follows
 * SeqNum for line extras and AccountCode plus SubAccountCode for deductions.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class LineExtraJsonModel : IPartialJsonMergeable
    {
        /// <summary>
        /// Json.NET builds instances through this constructor, so any property absent from the
        /// incoming JSON keeps these defaults: empty strings, zero numbers, null dates and an
        /// Unlocked lock flag.
        /// </summary>
        [JsonConstructor]
        private LineExtraJsonModel()
        {
            OrderNumber = "";
            LineNumber = 0;
            BillQuantity = 0.0;
            LineArea = "";
            ColorSeqNum = 0;
            TotalLocked = OrderLineLocked.Unlocked;
            ExtraSpace = "";
            SeqNum = 0;
            PriceListSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public LineExtraJsonModel(LineExtra lineextra) : this()
        {
            // A null row leaves the all-default instance; ToJsonModel relies on this, since a null
            // entry in its list becomes a default model instead of throwing.
            if (lineextra != null)
            {
                OrderNumber = lineextra.Inv_Num;
                LineNumber = lineextra.Line_Num;
                
                // BILLQTY_FLOORING_STANDARD: BillQty should be passed through without conversion through the API so it passes thought the software the same was it was previously
                BillQuantity = lineextra.BillQty;

                LineArea = lineextra.LineArea;
                ColorSeqNum = lineextra.ColorSeqNum;
                // The lock flag is derived from the stored Status value here, and GetMergedModel
                // and GenerateModel reverse it with DatabaseValue, so Status round-trips through
                // TotalLocked.
                TotalLocked = OrderLineLockedHelper.GetLockFlag(lineextra.Status);
                ExtraSpace = lineextra.ExtraSpace;
                SeqNum = lineextra.SeqNum;
                PriceListSeqNum = lineextra.PriceListSeqNum;

                InsertedBy = lineextra.InsertedBy;
                InsertedDateTime = lineextra.InsertedDateTime;
                LastChangedBy = lineextra.LastChangedBy;
                LastChangedDateTime = lineextra.LastChangedDateTime;
            }
        }

        /// <summary>
        /// A LineExtraJsonModel is usually created by the LineJosonModel, which passes the line's
        /// productCode. The bill quantity is copied as stored, whatever the product code.
        /// </summary>
        /// <param name="lineExtra"></param>
        /// <param name="productCode"></param>
        public LineExtraJsonModel(LineExtra lineExtra, string productCode) : this()
        {
            // Unlike the single-argument constructor, this one dereferences lineExtra with no null
            // check; the static Get only calls it with a row it has already found.
            OrderNumber = lineExtra.Inv_Num;
            LineNumber = lineExtra.Line_Num;
            
            // As in the single-argument constructor, BillQty is passed through without conversion,
            // since GenerateModel and GetMergedModel write BillQuantity back unchanged.
            BillQuantity = lineExtra.BillQty;

            LineArea = lineExtra.LineArea;
            ColorSeqNum = lineExtra.ColorSeqNum;
            TotalLocked = OrderLineLockedHelper.GetLockFlag(lineExtra.Status);
            ExtraSpace = lineExtra.ExtraSpace;
            SeqNum = lineExtra.SeqNum;
            PriceListSeqNum = lineExtra.PriceListSeqNum;
            // This replaces the flag computed from Status a few lines above, so here
            // TotalLockedFlag decides TotalLocked, while the single-argument constructor uses
            // Status.
            TotalLocked = lineExtra.TotalLockedFlag;

            InsertedBy = lineExtra.InsertedBy;
            InsertedDateTime = lineExtra.InsertedDateTime;
            LastChangedBy = lineExtra.LastChangedBy;
            LastChangedDateTime = lineExtra.LastChangedDateTime;
        }

        [JsonProperty]
        public string OrderNumber { get; set; }

        [JsonProperty]
        public short LineNumber { get; set; }

        [JsonProperty]
        public double BillQuantity { get; set; }

        [JsonProperty]
        public string LineArea { get; set; }

        [JsonProperty]
        public int ColorSeqNum { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), OrderLineLocked.Unlocked)]
        public OrderLineLocked TotalLocked { get; set; }

        [JsonProperty]
        public string ExtraSpace { get; set; }

        /// <summary>
        /// Database's SeqNum that uniquely identifies LineExtra among other LineExtras.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty] public int PriceListSeqNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        // Interface implementation
        [JsonIgnore]
        public string MergeIdentityName
        {
            // GetJsonModelInstance reads this key from the incoming JSON, and it matches the
            // serialized name of the SeqNum property.
            get { return "SeqNum"; }
        }

        // Interface implementation
        [JsonIgnore]
        public object MergeIdentityValue
        {
            get { return SeqNum; }
        }

        public object GetJsonModelInstance(JObject mergeData)
        {
            // Stays null when there is no merge data or it carries no SeqNum, so callers get null
            // instead of an empty model in those cases.
            LineExtraJsonModel jsonModel = null;

            if (mergeData != null)
            {
                JToken token = mergeData.GetToken(MergeIdentityName);

                if (token != null)
                {
                    // With {"SeqNum": 42}, row 42 is loaded and copied into the new model; if no
                    // such row exists the result is a default instance whose SeqNum is 0, not 42.
                    LineExtra model = LineExtra.Get(token.Value<int>());

                    if (model != null)
                        jsonModel = new LineExtraJsonModel(model);

                    else
                        jsonModel = new LineExtraJsonModel();
                }
            }

            return jsonModel;
        }

        public object GetMergedModel(object extraData = null)
        {
            // Builds a fresh LineExtra from the current properties alone, with no database read,
            // so any LineExtra member not listed here keeps the new object's defaults;
            // GenerateModel instead starts from the stored row.
            return new LineExtra
            {
                Inv_Num = OrderNumber,
                Line_Num = LineNumber,
                BillQty = BillQuantity,
                LineArea = LineArea,
                ColorSeqNum = ColorSeqNum,
                Status = OrderLineLockedHelper.DatabaseValue(TotalLocked),
                ExtraSpace = ExtraSpace,
                SeqNum = SeqNum,
                PriceListSeqNum = PriceListSeqNum,
                InsertedBy = InsertedBy,
                InsertedDateTime = InsertedDateTime,
                LastChangedBy = LastChangedBy,
                LastChangedDateTime = LastChangedDateTime
            };
        }

        public void PrepareForInsertAsNew(string invoiceNumber)
        {
            // Clearing SeqNum detaches the model from its stored row, and OrderNumber points it at
            // the target invoice; after this, every prepared copy compares equal because Equals
            // looks only at SeqNum.
            SeqNum = 0;
            OrderNumber = invoiceNumber;
        }


        /// <summary>
        /// If the LineExtra doesn't exist in the database, creates a LineExtra instance with default values.
        /// </summary>
        /// <returns></returns>
        public LineExtra GenerateModel()
        {
            // Starting from the stored row keeps any LineExtra members this class does not map;
            // every mapped member is then overwritten from the properties, SeqNum included, and a
            // missing row yields a new LineExtra filled the same way.
            LineExtra model = LineExtra.Get(SeqNum);
            if (model == null)
                model = new LineExtra();

            model.Inv_Num = OrderNumber;
            model.Line_Num = LineNumber;
            model.BillQty = BillQuantity;
            model.LineArea = LineArea;
            model.ColorSeqNum = ColorSeqNum;
            model.Status = OrderLineLockedHelper.DatabaseValue(TotalLocked);
            model.ExtraSpace = ExtraSpace;
            model.SeqNum = SeqNum;
            model.PriceListSeqNum = PriceListSeqNum;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "LineExtraJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Identity is SeqNum alone, matching GetHashCode; two unsaved models that both have
            // SeqNum 0 are equal, so a set would keep only one of them.
            return obj != null && obj is LineExtraJsonModel && ((obj as LineExtraJsonModel))?.SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        public static LineExtraJsonModel Get(string invoiceNumber, int lineNumber, string productCode)
        {
            // Looks the row up by invoice and line number; when none exists the caller gets a
            // default instance with an empty OrderNumber and SeqNum 0 rather than null.
            var lineExtraJsonModel = LineExtra.Get(invoiceNumber, lineNumber);
            if (lineExtraJsonModel != null)
                return new LineExtraJsonModel(lineExtraJsonModel, productCode);

            return new LineExtraJsonModel();
        }

        public static List<LineExtraJsonModel> ToJsonModel(List<LineExtra> models)
        {
            // A null input list yields an empty list, never null, and the order of the input is
            // kept.
            var jsonModels = new List<LineExtraJsonModel>();
            if(models != null)
                foreach (LineExtra model in models)
                    jsonModels.Add(new LineExtraJsonModel(model));
            
            return jsonModels;
        } 
    }

    [JsonObject]
    public class MiscellaneousDeductionJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor, so fields missing from the JSON default to zero, empty
        /// strings and the None enum values.
        /// </summary>
        [JsonConstructor]
        private MiscellaneousDeductionJsonModel()
        {
            DeductionSeqNum = 0;
            Amount = 0.0;
            Description = string.Empty;
            AccountCode = string.Empty;
            SubAccountCode = 0;
            Type = MiscDeductionType.None;
            Exemptions = PayrollExemptions.None;
            StateExempt = string.Empty;
            Store = 0;
        }

        public MiscellaneousDeductionJsonModel(MiscDeduction miscDeduction): this()
        {
            // A null deduction leaves every field at the defaults set by the parameterless
            // constructor.
            if (miscDeduction != null)
            {
                DeductionSeqNum = miscDeduction.DeductionSeqNum;
                Amount = miscDeduction.Amount;
                Description = miscDeduction.Description;
                AccountCode = miscDeduction.AccountCode;
                SubAccountCode = miscDeduction.SubAccountCode;
                Type = miscDeduction.Type;
                Exemptions = miscDeduction.Exemptions;
                StateExempt = miscDeduction.StateExempt;
                Store = miscDeduction.Store;
            }
        }

        [JsonProperty]
        public int DeductionSeqNum { get; set; }

        [JsonProperty]
        public double Amount { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string AccountCode { get; set; }

        [JsonProperty]
        public short SubAccountCode { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), MiscDeductionType.None)]
        public MiscDeductionType Type { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayrollExemptions.None)]
        public PayrollExemptions Exemptions { get; set; }

        [JsonProperty]
        public string StateExempt { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        public MiscDeduction GenerateModel()
        {
            // The object returned by MiscDeduction.Get() is overwritten on every field this class
            // carries, DeductionSeqNum included, before it is returned.
            var model = MiscDeduction.Get();
            model.DeductionSeqNum = DeductionSeqNum;
            model.Amount = Amount;
            model.Description = Description;
            model.AccountCode = AccountCode;
            model.SubAccountCode = SubAccountCode;
            model.Type = Type;
            model.Exemptions = Exemptions;
            model.StateExempt = StateExempt;
            model.Store = Store;
            return model;
        }

        public override string ToString()
        {
            return "MiscellaneousDeductionJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality compares only AccountCode and SubAccountCode; two deductions for account
            // "A1", sub-account 2 are equal even when their amounts, types or DeductionSeqNum
            // differ.
            return obj != null && obj is MiscellaneousDeductionJsonModel && ((obj as MiscellaneousDeductionJsonModel)?.AccountCode == AccountCode && ((obj as MiscellaneousDeductionJsonModel)?.SubAccountCode == SubAccountCode));
        }

        public override int GetHashCode()
        {
            // The hash uses AccountCode alone, which stays consistent with Equals because equal
            // deductions share it; entries that differ only in SubAccountCode share a hash bucket.
            return AccountCode.GetHashCode();
        }
    }

    [JsonObject]
    public class PaperlessDocumentTypeJsonModel
    {
        /// <summary>
        /// Json.NET constructs through here, so an Id, Name or Decription absent from the JSON
        /// stays 0 or empty.
        /// </summary>
        [JsonConstructor]
        private PaperlessDocumentTypeJsonModel()
        {
            Id = 0;
            Name = "";
            Decription = "";
        }

        public PaperlessDocumentTypeJsonModel(PaperlessDocumentType docType) :this()
        {
            // A null document type leaves Id 0 and empty strings.
            if (docType != null)
            {
                Id = docType.Id;
                Name = docType.Name;
                Decription = docType.Decription;
            }
        }

        /// <summary>
        /// The setters are private, so after construction these values change only through the
        /// constructors or Json.NET, which the JsonProperty attribute lets write them.
        /// </summary>
        [JsonProperty]
        public int Id { get; private set;}

        [JsonProperty]
        public String Name { get; private set; }

        [JsonProperty]
        public String Decription { get; private set; }

        public override string ToString()
        {
            // Returns the display name, which is empty for an instance built from a null document
            // type.
            return Name;
        }
    }
}
