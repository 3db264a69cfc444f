/*
 * Carries one schedule alert record between the XBCOE data model and JSON. The public constructor
 * copies an XBCOE into this shape, and Json.NET fills an instance through the private constructor
 * when reading. GenerateModel then writes the values back onto a loaded or new XBCOE. On the JSON
 * side the seven change flags and RecordType are hidden and replaced by the single AlertType
 * value, which GenerateModel turns back into one flag. Identity for Equals and GetHashCode rests
 * on SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// [JsonObject] with its default opt-out member handling serializes every public property
    /// unless it is marked [JsonIgnore], as the flag properties below are.
    /// </summary>
    [JsonObject]
    public class ScheduleProAlertJsonModel
    {
        /// <summary>
        /// The enum defaults are OriginalInvoice and Unknown. These match the fallback values given
        /// to ZenlavoEnumConverter on the OrderType and AlertType properties.
        /// </summary>
        [JsonConstructor]
        private ScheduleProAlertJsonModel()
        {
            // Json.NET calls this constructor before setting properties, so any property missing
            // from the incoming JSON keeps the value set here; for example, an absent Note stays
            // "" rather than null.
            SeqNum = 0;
            OrderNumber = "";
            OrderType = InvoiceType.OriginalInvoice;
            LineNumber = 0;
            AlertType = ScheduleProAlertType.Unknown;
            NewOrder = false;
            OrderVoided = false;
            LineDeleted = false;
            LineEdit = false;
            LineEditQty = false;
            LineAdded = false;
            LineEditStatus = false;
            LastAction = "";
            RecordType = false;
            RelatedJobID = 0;
            // Date and Time values start null, so an alert read from JSON without DateCreated or
            // TimeCreated carries null into GenerateModel.
            DateCreated = null;
            TimeCreated = null;
            ActionBy = "";
            ActionDate = null;
            Action = "";
            NextActionBy = "";
            NextActionDate = null;
            NextAction = "";
            FollowUpActionBy = "";
            FollowUpActionDate = null;
            FollowUpAction = "";
            Note = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Each value is copied as is, except OrderType, which is parsed from the Inv_Type string,
        /// and AlertType, which is derived from the whole record by ScheduleProAlertTypeHelper.Get.
        /// </summary>
        public ScheduleProAlertJsonModel(XBCOE xbcoe)
            : this()
        {
            // A null record leaves every property at the private constructor's defaults, so the
            // result has SeqNum 0 and AlertType Unknown instead of throwing.
            if (xbcoe != null)
            {
                this.SeqNum = xbcoe.RecordID;
                this.OrderNumber = xbcoe.Inv_Num;
                this.OrderType = InvoiceTypeMethods.GetInvoiceType(xbcoe.Inv_Type);
                this.LineNumber = xbcoe.Line_Num;
                this.AlertType = ScheduleProAlertTypeHelper.Get(xbcoe);
                // The flags are still copied so code holding this object can read them, even
                // though [JsonIgnore] keeps them out of the JSON.
                this.NewOrder = xbcoe.NewOrder;
                this.OrderVoided = xbcoe.OrderVoided;
                this.LineDeleted = xbcoe.LineDeleted;
                this.LineEdit = xbcoe.LineEdit;
                this.LineEditQty = xbcoe.LineEditQty;
                this.LineAdded = xbcoe.LineAdded;
                this.LineEditStatus = xbcoe.LineEditStatus;
                this.LastAction = xbcoe.LastAction;
                this.RecordType = xbcoe.RecordType;
                this.RelatedJobID = xbcoe.RelatedJobID;
                this.DateCreated = xbcoe.DateCreated;
                this.TimeCreated = xbcoe.TimeCreated;
                this.ActionBy = xbcoe.ActionBy;
                this.ActionDate = xbcoe.ActionDate;
                this.Action = xbcoe.Action;
                this.NextActionBy = xbcoe.NextActionBy;
                this.NextActionDate = xbcoe.NextActionDate;
                this.NextAction = xbcoe.NextAction;
                this.FollowUpActionBy = xbcoe.FollowUpActionBy;
                this.FollowUpActionDate = xbcoe.FollowUpActionDate;
                this.FollowUpAction = xbcoe.FollowUpAction;
                this.Note = xbcoe.Note;
                this.InsertedBy = xbcoe.InsertedBy;
                this.InsertedDateTime = xbcoe.InsertedDateTime;
                this.LastChangedBy = xbcoe.LastChangedBy;
                this.LastChangedDateTime = xbcoe.LastChangedDateTime;
            }
        }

        /// <summary>
        /// SeqNum holds the XBCOE RecordID; GenerateModel looks the record up by it and Equals
        /// compares only it.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }


        [JsonProperty]
        public string OrderNumber { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
        public InvoiceType OrderType { get; set; }

        [JsonProperty]
        public int LineNumber { get; set; }

        /// <summary>
        /// AlertType is the only alert-kind data in the JSON; on the way back this value alone
        /// decides which flag GenerateModel sets.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProAlertType.Unknown)]
        public ScheduleProAlertType AlertType { get; set; }

        /// <summary>
        /// NewOrder and the six flags below never appear in JSON, so a deserialized instance has
        /// them all false.
        /// </summary>
        [JsonIgnore]
        public bool NewOrder { get; set; }

        [JsonIgnore]
        public bool OrderVoided { get; set; }

        [JsonIgnore]
        public bool LineDeleted { get; set; }

        [JsonIgnore]
        public bool LineEdit { get; set; }

        [JsonIgnore]
        public bool LineEditQty { get; set; }

        [JsonIgnore]
        public bool LineAdded { get; set; }

        [JsonIgnore]
        public bool LineEditStatus { get; set; }

        [JsonProperty]
        public string LastAction { get; set; }

        /// <summary>
        /// RecordType is hidden too; GenerateModel sets it only when AlertType is TrackingNote.
        /// </summary>
        [JsonIgnore]
        public bool RecordType { get; set; }


        [JsonProperty]
        public int RelatedJobID { get; set; }

        /// <summary>
        /// The Date and Time types go through the Zenlavo converters, while the DateTime? audit
        /// fields below use Json.NET's default date handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated { get; set; }

        [JsonProperty]
        public string ActionBy { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ActionDate { get; set; }

        [JsonProperty]
        public string Action { get; set; }

        [JsonProperty]
        public string NextActionBy { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date NextActionDate { get; set; }

        [JsonProperty]
        public string NextAction { get; set; }

        [JsonProperty]
        public string FollowUpActionBy { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date FollowUpActionDate { get; set; }

        [JsonProperty]
        public string FollowUpAction { get; set; }

        [JsonProperty]
        public string Note { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// InsertedDateTime and the other audit fields travel out to JSON, but GenerateModel does
        /// not copy them back, so a loaded record keeps its own values and a new one keeps whatever
        /// XBCOE's constructor gives.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }


        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Builds the XBCOE to save. It loads the stored record by SeqNum, falls back to a new
        /// XBCOE only when that lookup returns null, and then overwrites the mapped fields on it.
        /// </summary>
        public XBCOE GenerateModel()
        {
            XBCOE model = XBCOE.Get(this.SeqNum);

            if (model == null)
            {
                model = new XBCOE();
            }

            // Setting RecordID here means a newly created XBCOE also carries this SeqNum.
            model.RecordID = this.SeqNum;
            model.Inv_Num = this.OrderNumber;
            model.Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(this.OrderType);
            model.Line_Num = this.LineNumber;

            // The switch sets at most one flag to true and clears none, so a loaded record keeps
            // any flag it already had, and Unknown or any unlisted type sets nothing. For example,
            // ToBeScheduled sets NewOrder and TrackingNote sets RecordType.
            switch (this.AlertType)
            {
                case ScheduleProAlertType.LineAdded:
                    model.LineAdded = true;
                    break;
                case ScheduleProAlertType.LineDeleted:
                    model.LineDeleted = true;
                    break;
                case ScheduleProAlertType.LineEdited:
                    model.LineEdit = true;
                    break;
                case ScheduleProAlertType.LineEditedQuantity:
                    model.LineEditQty = true;
                    break;
                case ScheduleProAlertType.LineEditedStatus:
                    model.LineEditStatus = true;
                    break;
                case ScheduleProAlertType.OrderVoided:
                    model.OrderVoided = true;
                    break;
                case ScheduleProAlertType.ToBeScheduled:
                    model.NewOrder = true;
                    break;
                case ScheduleProAlertType.TrackingNote:
                    model.RecordType = true;
                    break;
            }

            model.LastAction = this.LastAction;
            model.RelatedJobID = this.RelatedJobID;
            model.DateCreated = this.DateCreated;
            model.TimeCreated = this.TimeCreated;
            model.ActionBy = this.ActionBy;
            model.ActionDate = this.ActionDate;
            model.Action = this.Action;
            model.NextActionBy = this.NextActionBy;
            model.NextActionDate = this.NextActionDate;
            model.NextAction = this.NextAction;
            model.FollowUpActionBy = this.FollowUpActionBy;
            model.FollowUpActionDate = this.FollowUpActionDate;
            model.FollowUpAction = this.FollowUpAction;
            model.Note = this.Note;

            return model;
        }

        /// <summary>
        /// Returns the type name only, never field values.
        /// </summary>
        public override string ToString()
        {
            return "ScheduleProAlertJsonModel";
        }

        /// <summary>
        /// Two instances with SeqNum 7 are equal even if every other field differs; null or another
        /// type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ScheduleProAlertJsonModel && ((ScheduleProAlertJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone, matching Equals, so instances in dictionaries and sets are keyed by
        /// record.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
