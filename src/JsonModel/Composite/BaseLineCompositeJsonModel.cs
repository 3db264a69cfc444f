/*
 * Carries a stored baseline composite, meaning one head record plus its list of lines, to and from
 * JSON. The public constructor copies each head field from BaseHead into a flat property and wraps
 * each BaseLine in a BaseLineJsonModel. GenerateModel runs the other way: it reloads the stored
 * composite by SeqNum or starts a new one, overwrites the head fields from the payload, and merges
 * the incoming lines into the existing ones by their SeqNum. SeqNum is the only link between a
 * payload and a stored record, so it has to survive the round trip unchanged.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>
    /// Head properties have internal setters. Outside this assembly they are filled only through
    /// the constructors or by Json.NET, which [JsonProperty] allows to write non-public setters.
    /// BaseLines is the only property with a public setter.
    /// </summary>
    public class BaseLineCompositeJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor when reading. It gives the head properties non-null
        /// starting values: empty strings, zeros, OriginalInvoice and an empty line list. JSON that
        /// omits a field therefore yields these values, and GenerateModel copies them into the
        /// head. SeqNum keeps its int default of 0 when the JSON leaves it out.
        /// </summary>
        [JsonConstructor]
        private BaseLineCompositeJsonModel()
        {
            this.DateCreated = null;
            this.CreatedBy = "";
            this.HeaderSeqNum = 0;
            this.InvoiceNumber = "";
            this.InvoiceType = Zenlavo.Model.Flags.InvoiceType.OriginalInvoice;
            this.ControlNumber = "";
            this.BillingGroupSeqnum = 0;
            this.MaterialOnly = 0;
            this.Labor = 0;
            this.MiscellaneousCharge = 0;
            this.Tax = 0;
            this.MiscellaneousTax = 0;
            this.OrderTotal = 0;
            this.GrandOrderTotal = 0;
            this.DiscountAmount = 0;
            this.TotalFinanceCharge = 0;
            this.FinanceChargeCurrent = 0;
            this.ChangeOrder = false;
            this.Store = 0;
            this.JobCity = "";
            this.JobState = "";
            this.JobZip = "";
            this.TaxStatus = "";
            this.BaselineOrigin = "";
            this.CMMProjectID = 0;
            this.Overages = 0;
            this.AddOns = 0;
            this.CreditMemos = 0;
            this.CARecycleFee = 0;
            this.Expenses = 0;
            this.BaseLines = new List<BaseLineJsonModel>();
        }

        /// <summary>
        /// Builds the JSON form from a loaded composite. This constructor does not chain to the
        /// private one, so a null argument assigns nothing. Numbers stay 0 and ChangeOrder stays
        /// false, while strings, DateCreated and BaseLines stay null.
        /// </summary>
        public BaseLineCompositeJsonModel(Zenlavo.Model.Composite.BaseLineComposite inBaseLineComposite)
        {
            if (inBaseLineComposite != null)
            {
                this.BaseLines = new List<BaseLineJsonModel>();
                this.SeqNum = inBaseLineComposite.BaseHead.SeqNum;
                this.DateCreated = inBaseLineComposite.BaseHead.DateCreated;
                this.CreatedBy = inBaseLineComposite.BaseHead.CreatedBy;
                this.HeaderSeqNum = inBaseLineComposite.BaseHead.HeaderSeqNum;
                this.InvoiceNumber = inBaseLineComposite.BaseHead.Inv_Num;
                // The head keeps Inv_Type as a string. GetInvoiceType turns it into the enum here,
                // so the JSON carries the enum form. GenerateModel turns it back with ToString.
                this.InvoiceType = Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceType(inBaseLineComposite.BaseHead.Inv_Type);
                this.ControlNumber = inBaseLineComposite.BaseHead.Control_Num;
                this.BillingGroupSeqnum = inBaseLineComposite.BaseHead.BGHeadSeqNum;
                this.MaterialOnly = inBaseLineComposite.BaseHead.Mat_Only;
                this.Labor = inBaseLineComposite.BaseHead.Labor;
                this.MiscellaneousCharge = inBaseLineComposite.BaseHead.MiscCharge;
                this.Tax = inBaseLineComposite.BaseHead.CC_Tax;
                this.MiscellaneousTax = inBaseLineComposite.BaseHead.MiscTax;
                this.OrderTotal = inBaseLineComposite.BaseHead.Inv_Total;
                this.GrandOrderTotal = inBaseLineComposite.BaseHead.Grand_Inv_Total;
                this.DiscountAmount = inBaseLineComposite.BaseHead.Disc_Amt;
                this.TotalFinanceCharge = inBaseLineComposite.BaseHead.Total_FC_Charge;
                this.FinanceChargeCurrent = inBaseLineComposite.BaseHead.FC_Current;
                this.ChangeOrder = inBaseLineComposite.BaseHead.ChangeOrder;
                this.Store = inBaseLineComposite.BaseHead.Store;
                this.JobCity = inBaseLineComposite.BaseHead.Job_City;
                this.JobState = inBaseLineComposite.BaseHead.Job_State;
                this.JobZip = inBaseLineComposite.BaseHead.Job_Zip;
                this.TaxStatus = inBaseLineComposite.BaseHead.Tax_Status;
                this.BaselineOrigin = inBaseLineComposite.BaseHead.BaselineOrigin;
                this.CMMProjectID = inBaseLineComposite.BaseHead.CMMProjID;
                this.Overages = inBaseLineComposite.BaseHead.Overages;
                this.AddOns = inBaseLineComposite.BaseHead.AddOns;
                this.CreditMemos = inBaseLineComposite.BaseHead.CreditMemos;
                this.CARecycleFee = inBaseLineComposite.BaseHead.CARecycleFee;
                this.Expenses = inBaseLineComposite.BaseHead.Expenses;

                // Lines are wrapped in the composite's own order, so the JSON array follows the
                // order of BaseLines.
                foreach (BaseLine b in inBaseLineComposite.BaseLines)
                {
                    this.BaseLines.Add(new BaseLineJsonModel(b));
                }
            }
        }

        /// <summary>
        /// The stored head's SeqNum, 0 for a composite not yet saved. It is written out and read
        /// back, and GenerateModel looks up the stored composite by that value.
        /// </summary>
        [JsonProperty]
        public int SeqNum
        {
            get;
            internal set;
        }

        /// <summary>
        /// Json.NET calls this by naming convention. Returning true writes SeqNum out, so a payload
        /// read back updates the stored composite instead of creating a new one.
        /// </summary>
        public bool ShouldSerializeSeqNum()
        {
            return true;
        }

        /// <summary>
        /// Date is a model type rather than DateTime, so it goes through ZenlavoDateConverter
        /// instead of Json.NET's default date handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated
        {
            get;
            internal set;
        }

        [JsonProperty]
        public string CreatedBy
        {
            get;
            internal set;
        }

        [JsonProperty]
        public int HeaderSeqNum
        {
            get;
            internal set;
        }

        [JsonProperty]
        public string InvoiceNumber
        {
            get;
            internal set;
        }

        /// <summary>
        /// The converter is given OriginalInvoice as an argument, the same value the JSON
        /// constructor starts from.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.InvoiceType.OriginalInvoice)]
        public Zenlavo.Model.Flags.InvoiceType InvoiceType
        {
            get;
            internal set;
        }

        [JsonProperty]
        public string ControlNumber
        {
            get;
            internal set;
        }

        [JsonProperty]
        public int BillingGroupSeqnum
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double MaterialOnly
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double Labor
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double MiscellaneousCharge
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double Tax
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double MiscellaneousTax
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double OrderTotal
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double GrandOrderTotal
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double DiscountAmount
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double TotalFinanceCharge
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double FinanceChargeCurrent
        {
            get;
            internal set;
        }

        [JsonProperty]
        public bool ChangeOrder
        {
            get;
            internal set;
        }

        [JsonProperty]
        public int Store
        {
            get;
            internal set;
        }

        [JsonProperty]
        public string JobCity
        {
            get;
            internal set;
        }

        [JsonProperty]
        public string JobState
        {
            get;
            internal set;
        }

        [JsonProperty]
        public string JobZip
        {
            get;
            internal set;
        }

        [JsonProperty]
        public string TaxStatus
        {
            get;
            internal set;
        }

        [JsonProperty]
        public string BaselineOrigin
        {
            get;
            internal set;
        }

        [JsonProperty]
        public int CMMProjectID
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double Overages
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double AddOns
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double CreditMemos
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double CARecycleFee
        {
            get;
            internal set;
        }

        [JsonProperty]
        public double Expenses
        {
            get;
            internal set;
        }

        /// <summary>
        /// GenerateModel walks this list, so it must not be null when that method runs. The JSON
        /// constructor starts it empty.
        /// </summary>
        [JsonProperty]
        public List<BaseLineJsonModel> BaseLines
        {
            get;
            set;
        }

        /// <summary>
        /// Turns the payload into a domain composite for saving. The stored composite with this
        /// SeqNum is loaded and updated in place. When Get returns null a new composite is created,
        /// and SeqNum is not assigned to it here. Every head field is overwritten, so a payload
        /// that omits a head field still replaces the stored value with the JSON constructor's
        /// default.
        /// </summary>
        public Zenlavo.Model.Composite.BaseLineComposite GenerateModel()
        {
            Zenlavo.Model.Composite.BaseLineComposite result = Zenlavo.Model.Composite.BaseLineComposite.Get(SeqNum);

            if (result == null)
            {
                result = new Model.Composite.BaseLineComposite();
            }

            result.BaseHead.DateCreated = this.DateCreated;
            result.BaseHead.CreatedBy = this.CreatedBy;
            result.BaseHead.HeaderSeqNum = this.HeaderSeqNum;
            result.BaseHead.Inv_Num = this.InvoiceNumber;
            // Stored as the enum member's name through ToString.
            result.BaseHead.Inv_Type = this.InvoiceType.ToString();
            result.BaseHead.Control_Num = this.ControlNumber;
            result.BaseHead.BGHeadSeqNum = this.BillingGroupSeqnum;
            result.BaseHead.Mat_Only = this.MaterialOnly;
            result.BaseHead.Labor = this.Labor;
            result.BaseHead.MiscCharge = this.MiscellaneousCharge;
            result.BaseHead.CC_Tax = this.Tax;
            result.BaseHead.MiscTax = this.MiscellaneousTax;
            result.BaseHead.Inv_Total = this.OrderTotal;
            result.BaseHead.Grand_Inv_Total = this.GrandOrderTotal;
            result.BaseHead.Disc_Amt = this.DiscountAmount;
            result.BaseHead.Total_FC_Charge = this.TotalFinanceCharge;
            result.BaseHead.FC_Current = this.FinanceChargeCurrent;
            result.BaseHead.ChangeOrder = this.ChangeOrder;
            result.BaseHead.Store = this.Store;
            result.BaseHead.Job_City = this.JobCity;
            result.BaseHead.Job_State = this.JobState;
            result.BaseHead.Job_Zip = this.JobZip;
            result.BaseHead.Tax_Status = this.TaxStatus;
            result.BaseHead.BaselineOrigin = this.BaselineOrigin;
            result.BaseHead.CMMProjID = this.CMMProjectID;
            result.BaseHead.Overages = this.Overages;
            result.BaseHead.AddOns = this.AddOns;
            result.BaseHead.CreditMemos = this.CreditMemos;
            result.BaseHead.CARecycleFee = this.CARecycleFee;
            result.BaseHead.Expenses = this.Expenses;

            BaseLine lMerge = null;

            foreach (BaseLineJsonModel lModel in this.BaseLines)
            {
                lMerge = lModel.GenerateModel();

                bool lFound = false;

                // The search covers result.BaseLines as it grows, so a line appended earlier in
                // this loop can also match. Two payload lines with the same SeqNum therefore end
                // up as one entry, with the second merged into the first.
                foreach (Zenlavo.Model.Common.BaseLine lBaseLine in result.BaseLines)
                {
                    if (lBaseLine.SeqNum == lMerge.SeqNum)
                    {
                        // Merge works on the line object already in the list, so the change
                        // reaches result without replacing the list entry.
                        lBaseLine.Merge(lMerge);
                        lFound = true;
                        break;
                    }
                }

                if (!lFound)
                {
                    result.BaseLines.Add(lMerge);
                }
            }

            return result;
        }
    }
}
