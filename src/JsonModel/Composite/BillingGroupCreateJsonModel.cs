/*
 * Takes the JSON body for creating a billing group and turns it into a new BillingGroup. Json.NET
 * fills the public properties after the private constructor has set their defaults. GenerateModel
 * then copies them onto a fresh GroupHead, wraps that head in a BillingGroup and adds one
 * GroupDetail for the primary order. There is no SeqNum and no lookup of a stored group, so each
 * call builds a new group.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject()]
    public class BillingGroupCreateJsonModel
    {
        /// <summary>
        /// Gives each field a non-null starting value. Properties absent from the JSON come through
        /// as empty strings, zeros and false instead of nulls, and GenerateModel copies them as
        /// they are.
        /// </summary>
        [JsonConstructor]
        private BillingGroupCreateJsonModel()
        {
            this.PartialBillGroup = false;
            this.RetainagePercent = 0;
            this.RetainageAmount = 0;
            this.RetainageDays = 0;
            this.Description = "";
            this.PrimaryOrderSeqNum = 0;
            this.ProjectNumber = "";
            this.ContactName1 = "";
            this.ContactPhone1 = "";
            this.ContactEmail1 = "";
            this.ContactOther1 = "";
            this.ContactName2 = "";
            this.ContactPhone2 = "";
            this.ContactEmail2 = "";
            this.ContactOther2 = "";
            this.ContactName3 = "";
            this.ContactPhone3 = "";
            this.ContactEmail3 = "";
            this.ContactOther3 = "";
            this.ContactName4 = "";
            this.ContactPhone4 = "";
            this.ContactEmail4 = "";
            this.ContactOther4 = "";
        }


        [JsonProperty]
        public bool PartialBillGroup
        {
            get;
            set;
        }

        [JsonProperty]
        public double RetainagePercent
        {
            get;
            set;
        }

        [JsonProperty]
        public double RetainageAmount
        {
            get;
            set;
        }

        [JsonProperty]
        public int RetainageDays
        {
            get;
            set;
        }

        [JsonProperty]
        public string ProjectNumber
        {
            get;
            set;
        }

        [JsonProperty]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Becomes GroupHead.PrimaryInvoice and is also the value passed to the single GroupDetail
        /// that GenerateModel adds. With the default of 0, that detail is still added and is built
        /// from 0.
        /// </summary>
        [JsonProperty]
        public int PrimaryOrderSeqNum
        {
            get;
            set;
        }

        /// <summary>
        /// There are four parallel contact slots, numbered 1 to 4. Each slot's name, email and
        /// other text pass through unchanged, and only the phone is converted.
        /// </summary>
        [JsonProperty]
        public string ContactName1
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactPhone1
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactEmail1
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactOther1
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactName2
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactPhone2
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactEmail2
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactOther2
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactName3
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactPhone3
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactEmail3
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactOther3
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactName4
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactPhone4
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactEmail4
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContactOther4
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the group in memory only, with nothing loaded or stored here. The head is filled
        /// field by field, and some JSON names map to different head names: PrimaryOrderSeqNum
        /// becomes PrimaryInvoice and ProjectNumber becomes ProjectNo.
        /// </summary>
        public BillingGroup GenerateModel()
        {
            Zenlavo.Model.Common.GroupHead lGroupHead = new Model.Common.GroupHead();
            lGroupHead.PartialBillGroup = this.PartialBillGroup;
            lGroupHead.RetainagePercent = this.RetainagePercent;
            lGroupHead.RetainageAmount = this.RetainageAmount;
            lGroupHead.RetainageDays = this.RetainageDays;
            lGroupHead.Description = this.Description;
            lGroupHead.PrimaryInvoice = this.PrimaryOrderSeqNum;
            lGroupHead.ProjectNo = this.ProjectNumber;
            lGroupHead.ContactName1 = this.ContactName1;
            // Phone strings go through JsonHelper.TelephoneFromJson instead of direct assignment.
            // The head receives that helper's result for each number, including the empty
            // defaults.
            lGroupHead.ContactPhone1 = JsonHelper.TelephoneFromJson(this.ContactPhone1);
            lGroupHead.ContactEmail1 = this.ContactEmail1;
            lGroupHead.ContactOther1 = this.ContactOther1;
            lGroupHead.ContactName2 = this.ContactName2;
            lGroupHead.ContactPhone2 = JsonHelper.TelephoneFromJson(this.ContactPhone2);
            lGroupHead.ContactEmail2 = this.ContactEmail2;
            lGroupHead.ContactOther2 = this.ContactOther2;
            lGroupHead.ContactName3 = this.ContactName3;
            lGroupHead.ContactPhone3 = JsonHelper.TelephoneFromJson(this.ContactPhone3);
            lGroupHead.ContactEmail3 = this.ContactEmail3;
            lGroupHead.ContactOther3 = this.ContactOther3;
            lGroupHead.ContactName4 = this.ContactName4;
            lGroupHead.ContactPhone4 = JsonHelper.TelephoneFromJson(this.ContactPhone4);
            lGroupHead.ContactEmail4 = this.ContactEmail4;
            lGroupHead.ContactOther4 = this.ContactOther4;
            
            // The detail is added after the BillingGroup is built around the head. It takes its
            // value from lGroupHead.PrimaryInvoice, so the head and the detail carry the same
            // order number.
            BillingGroup result = new BillingGroup(lGroupHead);
            result.GroupDetails.Add(new Zenlavo.Model.Common.GroupDetail(lGroupHead.PrimaryInvoice));

            return result;
        }
    }
}
