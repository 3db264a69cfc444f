/*
 * Turns a customer statement row into a JSON-serializable object and back. The parameterless
 * constructor sets defaults and is used by Newtonsoft. The row constructor chains to it, passes
 * every money amount through MathHelper.Round with 2 as the second argument, copies the rest,
 * wraps each remark in a CMNOTESJsonModel and takes the aging comment's Html as Note. GetModel
 * builds a new StatementDataRow from the current properties, so a row that goes in and comes back
 * out carries the values after that rounding. Remarks and Note are left out of the JSON, and the
 * computed CustomerGrouping is added to it.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.GridDataSources
{
    public class StatementDataRowJsonModel
    {
        /// <summary>
        /// Remarks must start as an empty list here because the row constructor adds to it without
        /// creating one; RetainageInformation and the three dates start null, and MemberType starts
        /// at Main.
        /// </summary>
        [JsonConstructor]
        public StatementDataRowJsonModel()
        {
            BalanceTotal = 0;
            Period1 = 0;
            Period2 = 0;
            Period3 = 0;
            Period4 = 0;
            InvoiceNumber = "";
            ShipToName = "";
            JobNumber = "";
            PONumber = "";
            ShipToAddress1 = "";
            Charges = 0;
            FinanceCharges = 0;
            Payments = 0;
            Balance = 0;
            LastDeliveryDate = null;
            CustomerName = "";
            OrderAddress1 = "";
            OrderAddress2 = "";
            OrderCity = "";
            OrderState = "";
            OrderZip = "";
            OrderCityStateZip = "";
            AmountDue = 0;
            GrandTotal = 0;
            StoreName = "";
            Store = 0;
            StoreAddress1 = "";
            StoreAddress2 = "";
            StoreCity = "";
            StoreState = "";
            StoreZip = "";
            StoreCityStateZip = "";
            Salesperson1 = "";
            Salesperson2 = "";
            Telephone1 = "";
            DateEntered = null;
            DiscountAmount = 0;
            RetainageInformation = null;
            TermDays = 0;
            HeaderSeqNum = 0;
            ReferringMember = "";
            MemberType = MemberType.Main;
            BillingGroup = "";
            StatementEmail = "";
            CustomerSeqNum = 0;
            DiscountedAmount = 0;
            AmountPaidByCustomer = 0;
            DueDate = null;
            AgeByDueDate = false;
            Remarks = new List<CMNOTESJsonModel>();
            Note = "";
            JobName = "";
        }

        public StatementDataRowJsonModel(StatementDataRow inDR)
            : this()
        {
            // A null row keeps every default from the parameterless constructor.
            if (inDR != null)
            {
                // Amounts from BalanceTotal through AmountPaidByCustomer go through
                // MathHelper.Round(value, 2); strings, ids, dates, flags and RetainageInformation
                // are assigned as they are.
                BalanceTotal = MathHelper.Round(inDR.BalanceTotal, 2);
                Period1 = MathHelper.Round(inDR.Period1, 2);
                Period2 = MathHelper.Round(inDR.Period2, 2);
                Period3 = MathHelper.Round(inDR.Period3, 2);
                Period4 = MathHelper.Round(inDR.Period4, 2);
                InvoiceNumber = inDR.InvoiceNumber;
                ShipToName = inDR.ShipToName;
                JobNumber = inDR.JobNumber;
                PONumber = inDR.PONumber;
                ShipToAddress1 = inDR.ShipToAddress1;
                Charges = MathHelper.Round(inDR.Charges, 2);
                FinanceCharges = MathHelper.Round(inDR.FinanceCharges, 2);
                Payments = MathHelper.Round(inDR.Payments, 2);
                Balance = MathHelper.Round(inDR.Balance, 2);
                LastDeliveryDate = inDR.LastDeliveryDate;
                CustomerName = inDR.CustomerName;
                OrderAddress1 = inDR.OrderAddress1;
                OrderAddress2 = inDR.OrderAddress2;
                OrderCity = inDR.OrderCity;
                OrderState = inDR.OrderState;
                OrderZip = inDR.OrderZip;
                OrderCityStateZip = inDR.OrderCityStateZip;
                AmountDue = MathHelper.Round(inDR.AmountDue, 2);
                // AmountDue and GrandTotal are taken from the row, not computed from Charges,
                // Payments or the period amounts, so this class never checks that they agree.
                GrandTotal = MathHelper.Round(inDR.GrandTotal,2);
                StoreName = inDR.StoreName;
                Store = inDR.Store;
                StoreAddress1 = inDR.StoreAddress1;
                StoreAddress2 = inDR.StoreAddress2;
                StoreCity = inDR.StoreCity;
                StoreState = inDR.StoreState;
                StoreZip = inDR.StoreZip;
                StoreCityStateZip = inDR.StoreCityStateZip;
                Salesperson1 = inDR.Salesperson1;
                Salesperson2 = inDR.Salesperson2;
                Telephone1 = inDR.Telephone1;
                DateEntered = inDR.DateEntered;
                DiscountAmount = MathHelper.Round(inDR.DiscountAmount, 2);
                RetainageInformation = inDR.RetainageInformation;
                TermDays = inDR.TermDays;
                HeaderSeqNum = inDR.HeaderSeqNum;
                ReferringMember = inDR.ReferringMember;
                // The enum value is assigned directly; turning it into and out of its JSON form is
                // left to ZenlavoEnumConverter on the property.
                MemberType = inDR.MemberType;
                BillingGroup = inDR.BillingGroup;
                StatementEmail = inDR.StatementEmail;
                CustomerSeqNum = inDR.CustomerSeqNum;
                DiscountedAmount = MathHelper.Round(inDR.DiscountedAmount, 2);
                AmountPaidByCustomer = MathHelper.Round(inDR.AmountPaidByCustomer, 2);
                DueDate = inDR.DueDate;
                AgeByDueDate = inDR.AgeByDueDate;
                // inDR.Remarks must not be null here, since the foreach enumerates it directly;
                // each CMNOTES becomes one CMNOTESJsonModel, in the source order.
                foreach (CMNOTES remark in inDR.Remarks)
                {
                    Remarks.Add(new CMNOTESJsonModel(remark));
                }
                StoreCaptionLong = inDR.StoreCaptionLong;
                StoreCaptionShort = inDR.StoreCaptionShort;
                // Without an aging comment, Note stays the empty string from the parameterless
                // constructor; with one, it takes only the Html text.
                if (inDR.AgingComment != null)
                {
                    Note = inDR.AgingComment.Html;
                }
                JobName = inDR.JobName;  
            }
        }

        [JsonProperty]
        public double BalanceTotal { get; set; }

        [JsonProperty]
        public double Period1 { get; set; }

        [JsonProperty]
        public double Period2 { get; set; }

        [JsonProperty]
        public double Period3 { get; set; }

        [JsonProperty]
        public double Period4 { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public string ShipToName { get; set; }

        [JsonProperty]
        public string JobNumber { get; set; }

        [JsonProperty]
        public string PONumber { get; set; }

        [JsonProperty]
        public string ShipToAddress1 { get; set; }

        [JsonProperty]
        public double Charges { get; set; }

        [JsonProperty]
        public double FinanceCharges { get; set; }

        [JsonProperty]
        public double Payments { get; set; }

        [JsonProperty]
        public double Balance { get; set; }


        /// <summary>
        /// Dates are written and read through ZenlavoDateConverter rather than Newtonsoft's
        /// default date handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastDeliveryDate { get; set; }

        [JsonProperty]
        public string CustomerName { get; set; }

        [JsonProperty]
        public string OrderAddress1 { get; set; }

        [JsonProperty]
        public string OrderAddress2 { get; set; }

        [JsonProperty]
        public string OrderCity { get; set; }

        [JsonProperty]
        public string OrderState { get; set; }


        [JsonProperty]
        public string OrderZip { get; set; }

        [JsonProperty]
        public string OrderCityStateZip { get; set; }

        [JsonProperty]
        public double AmountDue { get; set; }

        [JsonProperty]
        public double GrandTotal { get; set; }

        [JsonProperty]
        public string StoreName { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        
        [JsonProperty]
        public string StoreAddress1 { get; set; }

        [JsonProperty]
        public string StoreAddress2 { get; set; }

        [JsonProperty]
        public string StoreCity { get; set; }

        [JsonProperty]
        public string StoreState { get; set; }

        [JsonProperty]
        public string StoreZip { get; set; }

        [JsonProperty]
        public string StoreCityStateZip { get; set; }

        [JsonProperty]
        public string Salesperson1 { get; set; }

        [JsonProperty]
        public string Salesperson2 { get; set; }

        [JsonProperty]
        public string Telephone1 { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEntered { get; set; }

        [JsonProperty]
        public double DiscountAmount { get; set; }

        /// <summary>
        /// Serialized with Newtonsoft's default handling as a nested value, or null when the row
        /// had none.
        /// </summary>
        [JsonProperty]
        public RetainageInfo RetainageInformation { get; set; }

        [JsonProperty] 
        public int TermDays { get; set; }

        [JsonProperty] 
        public int HeaderSeqNum { get; set; }

        [JsonProperty]
        public string ReferringMember { get; set; }

        /// <summary>
        /// The converter receives MemberType.Main as an argument, the same value the parameterless
        /// constructor sets as the default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), MemberType.Main)]
        public MemberType MemberType { get; set; }

        [JsonProperty]
        public string BillingGroup { get; set; }

        [JsonProperty]
        public string StatementEmail { get; set; }

        /// <summary>
        /// Also feeds CustomerGrouping, so changing it changes the grouping key written to JSON.
        /// </summary>
        [JsonProperty]
        public int CustomerSeqNum { get; set; }

        [JsonProperty]
        public double DiscountedAmount { get; set; }

        [JsonProperty]
        public double AmountPaidByCustomer { get; set; }

        /// <summary>
        /// DueDate has no ZenlavoDateConverter, unlike LastDeliveryDate and DateEntered, so it
        /// goes through Newtonsoft's default handling for Date.
        /// </summary>
        [JsonProperty]
        public Date DueDate { get; set; }

        /// <summary>
        /// AddOnAmount and CreditMemoAmount are set by neither constructor nor GetModel, so they
        /// stay 0 unless assigned from outside or read from JSON.
        /// </summary>
        [JsonProperty]
        public double AddOnAmount { get; set; }

        [JsonProperty]
        public double CreditMemoAmount { get; set; }

        [JsonProperty]
        public bool AgeByDueDate { get; set; }

        /// <summary>
        /// Left out of the JSON, so a deserialized object holds the empty list from the
        /// parameterless constructor, not the remarks the serialized object had; GetModel does not
        /// pass it on either.
        /// </summary>
        [JsonIgnore]
        public List<CMNOTESJsonModel> Remarks { get; set; }

        /// <summary>
        /// Read-only key that keeps two customers with the same name apart: CustomerName "ABC" with
        /// CustomerSeqNum 42 gives "ABC|42", and a null CustomerName gives "|42" because C#
        /// concatenation treats null as empty. With no setter, it is written to JSON but not read
        /// back.
        /// </summary>
        [JsonProperty]
        public string CustomerGrouping
        {
            get
            {
                return CustomerName + "|" + CustomerSeqNum;
            }
        }

        [JsonProperty]
        public string StoreCaptionLong { get; set; }

        [JsonProperty]
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// Ignored by JSON like Remarks, so the aging comment's Html never reaches the serialized
        /// output and reads back as the empty string.
        /// </summary>
        [JsonIgnore]
        public string Note { get; set; }

        [JsonProperty]
        public string JobName { get; set; }


        /// <summary>
        /// Builds a fresh StatementDataRow with an object initializer, copying each property to the
        /// member of the same name with no further rounding. Remarks, Note, StoreCaptionLong,
        /// StoreCaptionShort, AddOnAmount and CreditMemoAmount are not set on the returned row.
        /// </summary>
        public StatementDataRow GetModel()
        {
            return new StatementDataRow()
                   {
                       BalanceTotal = BalanceTotal,
                       Period1 = Period1,
                       Period2 = Period2,
                       Period3 = Period3,
                       Period4 = Period4,
                       InvoiceNumber = InvoiceNumber,
                       ShipToName = ShipToName,
                       JobNumber = JobNumber,
                       PONumber = PONumber,
                       ShipToAddress1 = ShipToAddress1,
                       Charges = Charges,
                       FinanceCharges = FinanceCharges,
                       Payments = Payments,
                       Balance = Balance,
                       LastDeliveryDate = LastDeliveryDate,
                       CustomerName = CustomerName,
                       OrderAddress1 = OrderAddress1,
                       OrderAddress2 = OrderAddress2,
                       OrderCity = OrderCity,
                       OrderState = OrderState,
                       OrderZip = OrderZip,
                       OrderCityStateZip = OrderCityStateZip,
                       AmountDue = AmountDue,
                       GrandTotal = GrandTotal,
                       StoreName = StoreName,
                       Store = Store,
                       StoreAddress1 = StoreAddress1,
                       StoreAddress2 = StoreAddress2,
                       StoreCity = StoreCity,
                       StoreState = StoreState,
                       StoreZip = StoreZip,
                       StoreCityStateZip = StoreCityStateZip,
                       Salesperson1 = Salesperson1,
                       Salesperson2 = Salesperson2,
                       Telephone1 = Telephone1,
                       DateEntered = DateEntered,
                       DiscountAmount = DiscountAmount,
                       RetainageInformation = RetainageInformation,
                       TermDays = TermDays,
                       HeaderSeqNum = HeaderSeqNum,
                       ReferringMember = ReferringMember,
                       MemberType = MemberType,
                       BillingGroup = BillingGroup,
                       StatementEmail = StatementEmail,
                       CustomerSeqNum = CustomerSeqNum,
                       DiscountedAmount = DiscountedAmount,
                       AmountPaidByCustomer = AmountPaidByCustomer,
                       DueDate = DueDate,
                       AgeByDueDate = AgeByDueDate,
                       JobName = JobName,
                   };
        }
    }
}
