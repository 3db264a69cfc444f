/*
 * Presents one billing-group detail row together with a Header's invoice, customer and job data,
 * and reads the editable part back. The constructor merges a GroupDetail and a Header into one
 * flat object. Either source may be absent, and its fields then keep the defaults the private
 * constructor sets. GetModel goes the other way: it reloads the stored GroupDetail by SeqNum or
 * starts a new one, and writes back only the detail's own fields. Header-derived values and the
 * insert and change stamps travel outward only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>
    /// Every property has a private setter, so apart from JSON reading the object cannot change
    /// after construction. Its values reach the domain only through GetModel.
    /// </summary>
    [JsonObject()]
    public class BillingGroupDetailJsonModel
    {
        /// <summary>
        /// Sets each field to a non-null default: empty strings, zeros, false, null dates, and
        /// NotApplicable for Approved. The public constructor chains here first, so anything
        /// neither argument supplies keeps these values.
        /// </summary>
        private BillingGroupDetailJsonModel()
        {
            this.SeqNum = 0;
            this.GroupHeadSeqNum = 0;
            this.OrderInvoiceNumber = "";
            this.OrderSeqNum = 0;
            this.BillingGroupNumber = 0;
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
            this.Approved = Zenlavo.Model.Flags.BillingGroupApproved.NotApplicable;
            this.ApprovedDate = null;
            this.ApprovedBy = "";
            this.Details = "";
            this.Contract = false;
            this.NoRetainage = false;
            this.CustomerName = "";
            this.CustomerAddress1 = "";
            this.CustomerAddress2 = "";
            this.CustomerCity = "";
            this.CustomerState = "";
            this.CustomerZip = "";
            this.CustomerCounty = "";
            this.JobName = "";
            this.JobAddress1 = "";
            this.JobAddress2 = "";
            this.JobCity = "";
            this.JobState = "";
            this.JobZip = "";
            this.JobCounty = "";
            this.Salesman1 = "";
            this.Salesman2 = "";
            this.DateEntered = null;
            this.InvoiceDate = null;
            this.DeliveryDate = null;
            this.AgeFrom = null;
            this.DatePaid = null;
            this.InvoiceTotal = 0;
            this.GrandInvoiceTotal = 0;
            this.Balance = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// groupDetail and header are checked separately, so either one can be null. With only a
        /// header, SeqNum is 0 and the detail fields keep their defaults. With only a groupDetail,
        /// the invoice number, customer, job, dates and totals stay empty or zero.
        /// </summary>
        public BillingGroupDetailJsonModel(Zenlavo.Model.Common.GroupDetail groupDetail,
            Zenlavo.Model.Common.Header header) : this()
        {
            if (groupDetail != null)
            {
                this.SeqNum = groupDetail.SeqNum;
                this.GroupHeadSeqNum = groupDetail.GroupHeadSeqNum;
                // The detail's HeaderSeqNum is exposed as OrderSeqNum.
                this.OrderSeqNum = groupDetail.HeaderSeqNum;
                this.BillingGroupNumber = groupDetail.BillNo;
                this.ChangeOrder = groupDetail.ChangeOrder;
                this.DateCreated = groupDetail.DateCreated;
                this.TimeCreated = groupDetail.TimeCreated;
                this.CreatedBy = groupDetail.CreatedBy;
                this.DateEdited = groupDetail.DateEdited;
                this.TimeEdited = groupDetail.TimeEdited;
                this.EditedBy = groupDetail.EditedBy;
                this.Description = groupDetail.Description;
                this.RequestNumber = groupDetail.RequestNumber;
                this.ApprovalRequestDate = groupDetail.ApprovalRequestDate;
                this.ApprovalRequestedBy = groupDetail.ApprovalRequestedBy;
                this.ApprovalReceivedBy = groupDetail.ApprovalReceivedBy;
                // Read from ApprovedFlag into the enum. GetModel writes the other way, into
                // Approved, through BillingGroupApprovedHelper.Get.
                this.Approved = groupDetail.ApprovedFlag;
                this.ApprovedDate = groupDetail.ApprovedDate;
                this.ApprovedBy = groupDetail.ApprovedBy;
                this.Details = groupDetail.Details;
                this.Contract = groupDetail.Contract;
                this.NoRetainage = groupDetail.NoRetainage;
                // The insert and change stamps are copied out here, but GetModel does not write
                // them back. Values sent in JSON for them have no effect on the returned model.
                this.InsertedBy = groupDetail.InsertedBy;
                this.InsertedDateTime = groupDetail.InsertedDateTime;
                this.LastChangedBy = groupDetail.LastChangedBy;
                this.LastChangedDateTime = groupDetail.LastChangedDateTime;
            }

            if (header != null)
            {
                // OrderInvoiceNumber comes from the header, not the detail. It stays empty
                // whenever header is null, even when the detail is present.
                this.OrderInvoiceNumber = header.Inv_Num;
                this.CustomerName = header.Cust_Name;
                this.CustomerAddress1 = header.Cust_Addr1;
                this.CustomerAddress2 = header.Cust_Addr2;
                this.CustomerCity = header.Cust_City;
                this.CustomerState = header.Cust_State;
                this.CustomerZip = header.Cust_Zip;
                this.CustomerCounty = header.Cust_County;
                this.JobName = header.Job_Name;
                this.JobAddress1 = header.JobAddr1;
                this.JobAddress2 = header.JobAddr2;
                this.JobCity = header.Job_City;
                this.JobState = header.Job_State;
                this.JobZip = header.Job_Zip;
                this.JobCounty = header.Job_County;
                this.Salesman1 = header.Salesman1;
                this.Salesman2 = header.Salesman2;
                this.DateEntered = header.DateEntered;
                this.InvoiceDate = header.Inv_Date;
                this.DeliveryDate = header.Del_Date;
                this.AgeFrom = header.AgeFrom;
                this.DatePaid = header.Date_Paid;
                this.InvoiceTotal = header.Inv_Total;
                this.GrandInvoiceTotal = header.Grand_Inv_Total;
                this.Balance = header.Balance;
            }
        }

        /// <summary>
        /// GetModel uses this value to find the stored detail. In code it is set only by the
        /// constructor, and Json.NET can set it through [JsonProperty].
        /// </summary>
        [JsonProperty]
        public int SeqNum
        {
            get;
            private set;
        }

        [JsonProperty]
        public int GroupHeadSeqNum
        {
            get;
            private set;
        }

        [JsonProperty]
        public string OrderInvoiceNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        public int OrderSeqNum
        {
            get;
            private set;
        }

        [JsonProperty]
        public int BillingGroupNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        public bool ChangeOrder
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated
        {
            get;
            private set;
        }

        [JsonProperty]
        public string CreatedBy
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEdited
        {
            get;
            private set;
        }

        [JsonProperty]
        public string EditedBy
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Description
        {
            get;
            private set;
        }

        [JsonProperty]
        public string RequestNumber
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ApprovalRequestDate
        {
            get;
            private set;
        }

        [JsonProperty]
        public string ApprovalRequestedBy
        {
            get;
            private set;
        }

        [JsonProperty]
        public string ApprovalReceivedBy
        {
            get;
            private set;
        }

        /// <summary>
        /// The converter gets NotApplicable as an argument, the same value the private constructor
        /// starts from.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.BillingGroupApproved.NotApplicable)]
        public Zenlavo.Model.Flags.BillingGroupApproved Approved
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ApprovedDate
        {
            get;
            private set;
        }

        [JsonProperty]
        public string ApprovedBy
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Details
        {
            get;
            private set;
        }

        [JsonProperty]
        public bool Contract
        {
            get;
            private set;
        }

        [JsonProperty]
        public bool NoRetainage
        {
            get;
            private set;
        }

        /// <summary>
        /// The customer, job, salesman, date and total fields from here through Balance come from
        /// the header. They flow outward only, because GetModel never copies them.
        /// </summary>
        [JsonProperty]
        public string CustomerName
        {
            get;
            private set;
        }

        [JsonProperty]
        public string CustomerAddress1
        {
            get;
            private set;
        }

        [JsonProperty]
        public string CustomerAddress2
        {
            get;
            private set;
        }

        [JsonProperty]
        public string CustomerCity
        {
            get;
            private set;
        }

        [JsonProperty]
        public string CustomerState
        {
            get;
            private set;
        }

        [JsonProperty]
        public string CustomerZip
        {
            get;
            private set;
        }

        [JsonProperty]
        public string CustomerCounty
        {
            get;
            private set;
        }

        [JsonProperty]
        public string JobName
        {
            get;
            private set;
        }

        [JsonProperty]
        public string JobAddress1
        {
            get;
            private set;
        }

        [JsonProperty]
        public string JobAddress2
        {
            get;
            private set;
        }

        [JsonProperty]
        public string JobCity
        {
            get;
            private set;
        }

        [JsonProperty]
        public string JobState
        {
            get;
            private set;
        }

        [JsonProperty]
        public string JobZip
        {
            get;
            private set;
        }

        [JsonProperty]
        public string JobCounty
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Salesman1
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Salesman2
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEntered
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoiceDate
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeliveryDate
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date AgeFrom
        {
            get;
            private set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DatePaid
        {
            get;
            private set;
        }

        [JsonProperty]
        public double InvoiceTotal
        {
            get;
            private set;
        }

        [JsonProperty]
        public double GrandInvoiceTotal
        {
            get;
            private set;
        }

        [JsonProperty]
        public double Balance
        {
            get;
            private set;
        }

        [JsonProperty]
        public string InsertedBy
        {
            get;
            private set;
        }

        /// <summary>
        /// Unlike the Date and Time fields, this has no converter, so Json.NET's default DateTime
        /// handling applies. The same holds for LastChangedDateTime.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime
        {
            get;
            private set;
        }

        [JsonProperty]
        public string LastChangedBy
        {
            get;
            private set;
        }

        [JsonProperty]
        public DateTime? LastChangedDateTime
        {
            get;
            private set;
        }

        /// <summary>
        /// Loads the stored GroupDetail with this SeqNum and updates it, or starts a new one when
        /// Get returns null. Only the detail's own 22 fields are written. Fields sourced from the
        /// header and the insert and change stamps stay as the loaded or newly created GroupDetail
        /// had them. The result is returned without being saved.
        /// </summary>
        public Zenlavo.Model.Common.GroupDetail GetModel()
        {
            Zenlavo.Model.Common.GroupDetail result = Zenlavo.Model.Common.GroupDetail.Get(this.SeqNum);

            if (result == null)
                result = new Model.Common.GroupDetail();

            // SeqNum is assigned explicitly, so a new object also carries the payload's number. If
            // Get(12) finds nothing, the new detail still gets SeqNum 12.
            result.SeqNum = this.SeqNum;
            result.GroupHeadSeqNum = this.GroupHeadSeqNum;
            // As in the constructor, OrderSeqNum maps back to HeaderSeqNum and BillingGroupNumber
            // maps back to BillNo.
            result.HeaderSeqNum = this.OrderSeqNum;
            result.BillNo = this.BillingGroupNumber;
            result.ChangeOrder = this.ChangeOrder;
            // The created and edited stamps are taken from the payload as sent. A client that
            // changes them in JSON changes them on the returned model.
            result.DateCreated = this.DateCreated;
            result.TimeCreated = this.TimeCreated;
            result.CreatedBy = this.CreatedBy;
            result.DateEdited = this.DateEdited;
            result.TimeEdited = this.TimeEdited;
            result.EditedBy = this.EditedBy;
            result.Description = this.Description;
            result.RequestNumber = this.RequestNumber;
            result.ApprovalRequestDate = this.ApprovalRequestDate;
            result.ApprovalRequestedBy = this.ApprovalRequestedBy;
            result.ApprovalReceivedBy = this.ApprovalReceivedBy;
            result.Approved = Zenlavo.Model.Flags.BillingGroupApprovedHelper.Get(this.Approved);
            result.ApprovedDate = this.ApprovedDate;
            result.ApprovedBy = this.ApprovedBy;
            result.Details = this.Details;
            result.Contract = this.Contract;
            result.NoRetainage = this.NoRetainage;

            return result;
        }

    }
}
