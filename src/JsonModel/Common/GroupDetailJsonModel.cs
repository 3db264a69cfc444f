/*
 * Carries a GroupDetail across the JSON boundary with Json.NET. The public constructor copies a
 * GroupDetail in, Json.NET fills instances through the private constructor, and GenerateModel
 * copies the values back onto the GroupDetail found by SeqNum or onto a new one. Creation and edit
 * moments are stored as separate Date and Time fields, with each half written through
 * ZenlavoDateConverter or ZenlavoTimeConverter, while the approval dates have only a Date half.
 * Equals and GetHashCode compare SeqNum alone, and ToJsonModel maps a list in order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class GroupDetailJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor and then sets only the keys present in the JSON.
        /// Absent keys therefore end up as 0, false, "" or null, and the Date and Time halves of a
        /// pair can each be null on their own.
        /// </summary>
        [JsonConstructor]
        private GroupDetailJsonModel()
        {
            this.SeqNum = 0;
            this.GroupHeadSeqNum = 0;
            this.HeaderSeqNum = 0;
            this.BillNo = 0;
            this.ChangeOrder = false;
            this.DateCreated = null;
            this.TimeCreated = null;
            this.CreatedBy = "";
            this.DateEdited = null;
            this.TimeEdited = null;
            this.EditedBy = "";
            this.Description = "";
            this.RequestNumber = "";
            this.ApprovalRequestDate = null;
            this.ApprovalRequestedBy = "";
            this.ApprovalReceivedBy = "";
            this.Approved = 0;
            this.ApprovedDate = null;
            this.ApprovedBy = "";
            this.Details = "";
            this.Contract = false;
            this.NoRetainage = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the private constructor so the defaults are set first. A null groupdetail is
        /// accepted and leaves a model of defaults with SeqNum 0.
        /// </summary>
        public GroupDetailJsonModel(GroupDetail groupdetail)
            : this()
        {
            if (groupdetail != null)
            {
                this.SeqNum = groupdetail.SeqNum;
                this.GroupHeadSeqNum = groupdetail.GroupHeadSeqNum;
                this.HeaderSeqNum = groupdetail.HeaderSeqNum;
                this.BillNo = groupdetail.BillNo;
                this.ChangeOrder = groupdetail.ChangeOrder;
                this.DateCreated = groupdetail.DateCreated;
                this.TimeCreated = groupdetail.TimeCreated;
                this.CreatedBy = groupdetail.CreatedBy;
                this.DateEdited = groupdetail.DateEdited;
                this.TimeEdited = groupdetail.TimeEdited;
                this.EditedBy = groupdetail.EditedBy;
                this.Description = groupdetail.Description;
                this.RequestNumber = groupdetail.RequestNumber;
                this.ApprovalRequestDate = groupdetail.ApprovalRequestDate;
                this.ApprovalRequestedBy = groupdetail.ApprovalRequestedBy;
                this.ApprovalReceivedBy = groupdetail.ApprovalReceivedBy;
                this.Approved = groupdetail.Approved;
                this.ApprovedDate = groupdetail.ApprovedDate;
                this.ApprovedBy = groupdetail.ApprovedBy;
                this.Details = groupdetail.Details;
                this.Contract = groupdetail.Contract;
                this.NoRetainage = groupdetail.NoRetainage;
                this.InsertedBy = groupdetail.InsertedBy;
                this.InsertedDateTime = groupdetail.InsertedDateTime;
                this.LastChangedBy = groupdetail.LastChangedBy;
                this.LastChangedDateTime = groupdetail.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int GroupHeadSeqNum { get; set; }

        [JsonProperty]
        public int HeaderSeqNum { get; set; }

        [JsonProperty]
        public int BillNo { get; set; }

        [JsonProperty]
        public bool ChangeOrder { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }

        /// <summary>
        /// Creation and edit times are kept in their own Time fields, separate from the dates. They
        /// use ZenlavoTimeConverter while the dates use ZenlavoDateConverter, so each half keeps
        /// its own JSON format.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated { get; set; }

        [JsonProperty]
        public string CreatedBy { get; set; }

        /// <summary>
        /// The edit stamp is split the same way as the creation stamp: DateEdited and TimeEdited
        /// are set and serialized independently, each through its own converter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEdited { get; set; }

        [JsonProperty]
        public string EditedBy { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string RequestNumber { get; set; }

        /// <summary>
        /// ApprovalRequestDate and ApprovedDate have no Time partner and go through the date
        /// converter only.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ApprovalRequestDate { get; set; }

        [JsonProperty]
        public string ApprovalRequestedBy { get; set; }

        [JsonProperty]
        public string ApprovalReceivedBy { get; set; }

        /// <summary>
        /// Approved is a byte, not a bool like ChangeOrder or Contract, so it holds 0 through 255.
        /// This class copies it without interpreting it.
        /// </summary>
        [JsonProperty]
        public byte Approved { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ApprovedDate { get; set; }

        [JsonProperty]
        public string ApprovedBy { get; set; }

        [JsonProperty]
        public string Details { get; set; }

        [JsonProperty]
        public bool Contract { get; set; }

        [JsonProperty]
        public bool NoRetainage { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// The audit timestamps are whole DateTime? values with no converter, so Json.NET's default
        /// date handling applies to them, unlike the split Date/Time pairs above.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// GroupDetail.Get(SeqNum) is tried first, and a new GroupDetail is created only when it
        /// returns null. Every field is then overwritten, so keys missing from the JSON write
        /// defaults over stored values. Example: JSON {"SeqNum":7,"Approved":1} updates record 7
        /// with Approved 1 but also sets its Description to "" and its DateCreated to null. This
        /// method makes no save call.
        /// </summary>
        public GroupDetail GenerateModel()
        {
            var groupdetail = GroupDetail.Get(SeqNum);
            if (groupdetail == null)
            {
                groupdetail = new GroupDetail();
            }
            groupdetail.SeqNum = SeqNum;
            groupdetail.GroupHeadSeqNum = GroupHeadSeqNum;
            groupdetail.HeaderSeqNum = HeaderSeqNum;
            groupdetail.BillNo = BillNo;
            groupdetail.ChangeOrder = ChangeOrder;
            groupdetail.DateCreated = DateCreated;
            groupdetail.TimeCreated = TimeCreated;
            groupdetail.CreatedBy = CreatedBy;
            groupdetail.DateEdited = DateEdited;
            groupdetail.TimeEdited = TimeEdited;
            groupdetail.EditedBy = EditedBy;
            groupdetail.Description = Description;
            groupdetail.RequestNumber = RequestNumber;
            groupdetail.ApprovalRequestDate = ApprovalRequestDate;
            groupdetail.ApprovalRequestedBy = ApprovalRequestedBy;
            groupdetail.ApprovalReceivedBy = ApprovalReceivedBy;
            groupdetail.Approved = Approved;
            groupdetail.ApprovedDate = ApprovedDate;
            groupdetail.ApprovedBy = ApprovedBy;
            groupdetail.Details = Details;
            groupdetail.Contract = Contract;
            groupdetail.NoRetainage = NoRetainage;
            groupdetail.InsertedBy = InsertedBy;
            groupdetail.InsertedDateTime = InsertedDateTime;
            groupdetail.LastChangedBy = LastChangedBy;
            groupdetail.LastChangedDateTime = LastChangedDateTime;
            return groupdetail;
        }

        public override string ToString()
        {
            return "GroupDetailJsonModel";
        }

        /// <summary>
        /// Equality looks only at SeqNum, so two models of the same record with different approval
        /// states still compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is GroupDetailJsonModel && ((GroupDetailJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone, matching Equals, so hashed collections keep one model per SeqNum.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Maps each GroupDetail in order. A null list returns an empty list, and a null element
        /// becomes a default-filled model because the constructor accepts null.
        /// </summary>
        public static List<GroupDetailJsonModel> ToJsonModel(List<GroupDetail> models)
        {
            var jsonModels = new List<GroupDetailJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new GroupDetailJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
