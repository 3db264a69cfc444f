/*
 * Carries accounts receivable aging rows between the StatementDataRow model, JSON grids and CSV
 * exports, plus a small totals row for AR summaries. The aging row is filled either by Newtonsoft
 * through its parameterless constructor or from a StatementDataRow, where each money value passes
 * through MathHelper.Round(value, 2) and text, dates and percentages are copied as they are.
 * GetModel copies the stored values back into a new StatementDataRow. WriteRecord writes one CSV
 * record and reads a global accounting setting to decide which field fills the Description column.
 * TotalAR and CustomerGrouping are worked out from other properties on every read and have no
 * setter, so they appear in JSON but cannot be set.
 * AccountsReceivableARTotalsQueryDataRowJsonModel follows the same construct, round and GetModel
 * pattern for store and customer-type totals.
 */
using System;
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.GridDataSources
{
    /// <summary>
    /// Implements ICSVWriter so an export can call WriteRecord once per row. Every public value
    /// carries JsonProperty and is sent to the grid, including the computed TotalAR and
    /// CustomerGrouping.
    /// </summary>
    public class AccountsReceivableAgingDataRowJSonModel : ICSVWriter
    {
        /// <summary>
        /// Sum of all Aging columns.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double TotalAR
        {
            get
            {
                // Recomputed on each read from the four period amounts, so changing any PeriodN
                // changes TotalAR at once. For example, Period1 to Period4 of 100, 50, 0 and 25
                // give a base of 175.
                double retVal = this.Period1 + this.Period2 + this.Period3 + this.Period4;

                // When retainage has been billed, add the retainage amount
                // into the aging line.
                if (this.RetainageInformation != null
                    && this.RetainageInformation.RetainageBilled)
                {
                    // A null RetainageInformation adds nothing. With the base of 175, billed
                    // retainage of 30 gives 205, while the same 30 left unbilled keeps the total
                    // at 175.
                    retVal += this.RetainageInformation.RetainageAmount;
                }
                return retVal;
            }
        }

        /// <summary>
        /// The customer name
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string CustomerName { get; set; }

        /// <summary>
        /// What is the order address 1
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string OrderAddress1 { get; set; }

        /// <summary>
        /// What is the order address 2
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string OrderAddress2 { get; set; }

        /// <summary>
        /// What is the order city  
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string OrderCity { get; set; }

        /// <summary>
        /// What is the order state 
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string OrderState { get; set; }

        /// <summary>
        /// What is the Zip of the order
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string OrderZip { get; set; }

        /// <summary>
        /// What is the amount due 
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double AmountDue { get; set; }

        /// <summary>
        /// What is the grandtotal
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double GrandTotal { get; set; }

        /// <summary>
        /// the store
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string Store { get; set; }

        /// <summary>
        /// the member displayed on the order
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string Salesperson1 { get; set; }

        /// <summary>
        /// the second asssigned member if there is one
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string Salesperson2 { get; set; }

        /// <summary>
        /// the customer's phone number
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string Telephone1 { get; set; }

        /// <summary>
        /// The date the order open date.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEntered { get; set; }

        /// <summary>
        /// the discount amount on the order
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double DiscountAmount { get; set; }

        /// <summary>
        /// What is the balance
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double BalanceTotal { get; set; }

        /// <summary>
        /// What is the aging period number 1
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double Period1 { get; set; }

        /// <summary>
        /// What is the aging period number 2
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double Period2 { get; set; }

        /// <summary>
        /// What is the aging period number 3
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double Period3 { get; set; }

        /// <summary>
        /// What is the aging period number 4
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double Period4 { get; set; }

        /// <summary>
        /// What is the invoice number
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// What is the invoice ship to name
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string ShipToName { get; set; }

        /// <summary>
        /// What is the Job Number
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string JobNumber { get; set; }

        /// <summary>
        /// what is the PO number
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string PONumber { get; set; }

        /// <summary>
        /// What is the ship to address 1
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string ShipToAddress1 { get; set; }

        /// <summary>
        /// What is the charges
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double Charges { get; set; }

        /// <summary>
        /// What are the finance charges.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double FinanceCharges { get; set; }

        /// <summary>
        /// What is the payment amount
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double Payments { get; set; }

        /// <summary>
        /// What is the balance on the invoice
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double Balance { get; set; }

        /// <summary>
        /// The date of the last delivery
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastDeliveryDate { get; set; }

        /// <summary>
        /// The retainage billing information of the order
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public RetainageInfo RetainageInformation { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int TermDays { get; set; }
        [Newtonsoft.Json.JsonProperty]
        
        public int HeaderSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string ReferringMember { get; set; }

        /// <summary>
        /// Serialized through ZenlavoEnumConverter with MemberType.Main passed as its extra
        /// argument, the same value the parameterless constructor uses as its default.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(ZenlavoEnumConverter), MemberType.Main)]
        public MemberType MemberType { get; set; }


        [Newtonsoft.Json.JsonProperty]
        public string BillingGroup { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string StatementEmail { get; set; }
        /// <summary>
        /// Used together with CustomerName in CustomerGrouping, so two customers with the same name
        /// still get separate grouping keys.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int CustomerSeqNum { get; set; }

        /// <summary>
        /// Holds the Html of the source row's aging comment when one exists.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string Note { get; set; }

        /// <summary>
        /// Holds the customer note after the mapping constructor passes it through
        /// RtfHelper.RtfToHtml.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string CustomerNote { get; set; }

        /// <summary>
        /// Newtonsoft uses this constructor when deserializing, so any property missing from the
        /// JSON keeps these values. Strings start as "", numbers as 0, dates and
        /// RetainageInformation as null, and MemberType as Main. Remarks, StoreCaptionLong and
        /// StoreCaptionShort are not set here and stay null.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public AccountsReceivableAgingDataRowJSonModel()
        {
            this.BalanceTotal = 0;
            this.Period1 = 0;
            this.Period2 = 0;
            this.Period3 = 0;
            this.Period4 = 0;
            this.InvoiceNumber = "";
            this.ShipToName = "";
            this.JobNumber = "";
            this.PONumber = "";
            this.ShipToAddress1 = "";
            this.Charges = 0;
            this.FinanceCharges = 0;
            this.Payments = 0;
            this.Balance = 0;
            this.LastDeliveryDate = null;
            this.CustomerName = "";
            this.OrderAddress1 = "";
            this.OrderAddress2 = "";
            this.OrderCity = "";
            this.OrderState = "";
            this.OrderZip = "";
            this.AmountDue = 0;
            this.GrandTotal = 0;
            this.Store = "";
            this.Salesperson1 = "";
            this.Salesperson2 = "";
            this.Telephone1 = "";
            this.DateEntered = null;
            this.DiscountAmount = 0;
            this.RetainageInformation = null;
            this.TermDays = 0;
            this.HeaderSeqNum = 0;
            this.ReferringMember = "";
            this.MemberType = Zenlavo.Model.Flags.MemberType.Main;
            this.BillingGroup = "";
            this.StatementEmail = "";
            CustomerSeqNum = 0;
            DiscountedAmount = 0;
            AmountPaidByCustomer = 0;
            DueDate = null;
            Note = "";
            CustomerNote = "";
            TotalPercentForInnerGroup = 0;
            TotalPercentForStore = 0;
            Period1PercentTotalForStore = 0;
            Period1PercentTotalForInnerGroup = 0;
            Period2PercentTotalForStore = 0;
            Period2PercentTotalForInnerGroup = 0;
            Period3PercentTotalForStore = 0;
            Period3PercentTotalForInnerGroup = 0;
            Period4PercentTotalForStore = 0;
            Period4PercentTotalForInnerGroup = 0;
        }


        /// <summary>
        /// Builds a grid row from a StatementDataRow. It does not chain to the parameterless
        /// constructor, so when inDR is null the strings, dates and Remarks stay null and the
        /// numbers stay 0, instead of taking the "" defaults set above.
        /// </summary>
        public AccountsReceivableAgingDataRowJSonModel(Zenlavo.Model.GridDataSources.StatementDataRow inDR)
        {
            if (inDR != null)
            {
                // Each money amount passes through MathHelper.Round(value, 2). Text, dates,
                // sequence numbers and the percentage fields further down are copied unchanged.
                this.BalanceTotal = MathHelper.Round(inDR.BalanceTotal, 2);
                this.Period1 = MathHelper.Round(inDR.Period1, 2);
                this.Period2 = MathHelper.Round(inDR.Period2, 2);
                this.Period3 = MathHelper.Round(inDR.Period3, 2);
                this.Period4 = MathHelper.Round(inDR.Period4, 2);
                this.InvoiceNumber = inDR.InvoiceNumber;
                this.ShipToName = inDR.ShipToName;
                this.JobNumber = inDR.JobNumber;
                this.PONumber = inDR.PONumber;
                this.ShipToAddress1 = inDR.ShipToAddress1;
                this.Charges = MathHelper.Round(inDR.Charges, 2);
                this.FinanceCharges = MathHelper.Round(inDR.FinanceCharges, 2);
                this.Payments = MathHelper.Round(inDR.Payments, 2);
                this.Balance = MathHelper.Round(inDR.Balance, 2);
                this.LastDeliveryDate = inDR.LastDeliveryDate;
                this.CustomerName = inDR.CustomerName;
                this.OrderAddress1 = inDR.OrderAddress1;
                this.OrderAddress2 = inDR.OrderAddress2;
                this.OrderCity = inDR.OrderCity;
                this.OrderState = inDR.OrderState;
                this.OrderZip = inDR.OrderZip;
                this.AmountDue = MathHelper.Round(inDR.AmountDue, 2);
                this.GrandTotal = MathHelper.Round(inDR.GrandTotal, 2);
                // Store is kept as text through ToString, so JSON and CSV show whatever the source
                // value's ToString returns.
                this.Store = inDR.Store.ToString();
                this.Salesperson1 = inDR.Salesperson1;
                this.Salesperson2 = inDR.Salesperson2;
                this.Telephone1 = inDR.Telephone1;
                this.DateEntered = inDR.DateEntered;
                this.DiscountAmount = MathHelper.Round(inDR.DiscountAmount, 2);
                this.RetainageInformation = inDR.RetainageInformation;
                this.TermDays = inDR.TermDays;
                this.HeaderSeqNum = inDR.HeaderSeqNum;
                this.ReferringMember = inDR.ReferringMember;
                this.MemberType = inDR.MemberType;
                this.BillingGroup = inDR.BillingGroup;
                this.StatementEmail = inDR.StatementEmail;
                CustomerSeqNum = inDR.CustomerSeqNum;
                DiscountedAmount = MathHelper.Round(inDR.DiscountedAmount, 2);
                AmountPaidByCustomer = MathHelper.Round(inDR.AmountPaidByCustomer, 2);
                DueDate = inDR.DueDate;

                // The store and inner-group percentages are taken as the source computed them.
                // Nothing here derives them from the period amounts.
                this.Period1PercentTotalForInnerGroup = inDR.Period1PercentTotalForInnerGroup;
                this.Period1PercentTotalForStore = inDR.Period1PercentTotalForStore;
                this.Period2PercentTotalForInnerGroup = inDR.Period2PercentTotalForInnerGroup;
                this.Period2PercentTotalForStore = inDR.Period2PercentTotalForStore;
                this.Period3PercentTotalForInnerGroup = inDR.Period3PercentTotalForInnerGroup;
                this.Period3PercentTotalForStore = inDR.Period3PercentTotalForStore;
                this.Period4PercentTotalForInnerGroup = inDR.Period4PercentTotalForInnerGroup;
                this.Period4PercentTotalForStore = inDR.Period4PercentTotalForStore;
                this.TotalPercentForStore = inDR.TotalPercentForStore;
                this.TotalPercentForInnerGroup = inDR.TotalPercentForInnerGroup;

                // Remarks
                Remarks = new List<CMNOTESJsonModel>();
                // inDR.Remarks must not be null, because a foreach over null throws. Each note is
                // wrapped in a CMNOTESJsonModel in source order. The Remarks property is private,
                // but its JsonProperty attribute still lets Newtonsoft serialize it.
                foreach (var remark in inDR.Remarks)
                {
                    Remarks.Add(new CMNOTESJsonModel(remark));
                }

                this.StoreCaptionLong = inDR.StoreCaptionLong;
                this.StoreCaptionShort = inDR.StoreCaptionShort;


                // Note is only set when an aging comment exists, and then takes the comment's
                // Html. Otherwise it stays null in this constructor.
                if (inDR.AgingComment != null)
                {
                    Note = inDR.AgingComment.Html;
                }

                // The JSON carries the result of RtfHelper.RtfToHtml, not the note text as stored
                // on the source row.
                CustomerNote = RtfHelper.RtfToHtml(inDR.CustomerNote);
            }
        }

        /// <summary>
        /// the remarks added for this order or estimate or designation card
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        private List<CMNOTESJsonModel> Remarks { get; set; }

        /// <summary>
        /// Grouping key built on each read as the name, a pipe, then CustomerSeqNum. For example,
        /// "North Yard" with 17 gives "North Yard|17". A null CustomerName yields "|17", because C#
        /// string concatenation treats null as empty.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string CustomerGrouping
        {
            get
            {
                return CustomerName + "|" + this.CustomerSeqNum.ToString();
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public double Period1PercentTotalForStore { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Period2PercentTotalForStore { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Period3PercentTotalForStore { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Period4PercentTotalForStore { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double TotalPercentForStore { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Period1PercentTotalForInnerGroup { get; set; }
        
        [Newtonsoft.Json.JsonProperty]
        public double Period2PercentTotalForInnerGroup { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Period3PercentTotalForInnerGroup { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Period4PercentTotalForInnerGroup { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double TotalPercentForInnerGroup { get; set; }

        /// <summary>
        /// The store captions are set only by the mapping constructor, which copies them from the
        /// source row.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string StoreCaptionLong { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// Rounded like the other amounts in the mapping constructor and copied back unchanged by
        /// GetModel.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double DiscountedAmount { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double AmountPaidByCustomer { get; set; }

        /// <summary>
        /// Has no converter attribute, unlike DateEntered and LastDeliveryDate. WriteRecord writes
        /// it as the DueDate column through AddDateColumn.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public Zenlavo.Model.Types.Date DueDate { get; set; }

        /// <summary>
        /// Now return the model.
        /// </summary>
        /// <returns></returns>
        public Zenlavo.Model.GridDataSources.StatementDataRow GetModel()
        {
            // Creates a new StatementDataRow from the values held here, so any rounding done by
            // the mapping constructor carries into the model. RetainageInformation is a reference,
            // so the model and this row share the same object.
            return new Model.GridDataSources.StatementDataRow()
            {
                BalanceTotal = this.BalanceTotal,
                Period1 = this.Period1,
                Period2 = this.Period2,
                Period3 = this.Period3,
                Period4 = this.Period4,
                InvoiceNumber = this.InvoiceNumber,
                ShipToName = this.ShipToName,
                JobNumber = this.JobNumber,
                PONumber = this.PONumber,
                ShipToAddress1 = this.ShipToAddress1,
                Charges = this.Charges,
                FinanceCharges = this.FinanceCharges,
                Payments = this.Payments,
                Balance = this.Balance,
                LastDeliveryDate = this.LastDeliveryDate,
                CustomerName = this.CustomerName,
                OrderAddress1 = this.OrderAddress1,
                OrderAddress2 = this.OrderAddress2,
                OrderCity = this.OrderCity,
                OrderState = this.OrderState,
                OrderZip = this.OrderZip,
                AmountDue = this.AmountDue,
                GrandTotal = this.GrandTotal,
                Salesperson1 = this.Salesperson1,
                Salesperson2 = this.Salesperson2,
                Telephone1 = this.Telephone1,
                DateEntered = this.DateEntered,
                DiscountAmount = this.DiscountAmount,
                RetainageInformation = this.RetainageInformation,
                TermDays = this.TermDays,
                HeaderSeqNum = this.HeaderSeqNum,
                ReferringMember = this.ReferringMember,
                MemberType = this.MemberType,
                BillingGroup = this.BillingGroup,
                StatementEmail = this.StatementEmail,
                CustomerSeqNum = this.CustomerSeqNum,
                DiscountedAmount = this.DiscountedAmount,
                AmountPaidByCustomer = this.AmountPaidByCustomer,
                DueDate = this.DueDate,
                Period1PercentTotalForInnerGroup = this.Period1PercentTotalForInnerGroup,
                Period1PercentTotalForStore = this.Period1PercentTotalForStore,
                Period2PercentTotalForInnerGroup = this.Period2PercentTotalForInnerGroup,
                Period2PercentTotalForStore = this.Period2PercentTotalForStore,
                Period3PercentTotalForInnerGroup = this.Period3PercentTotalForInnerGroup,
                Period3PercentTotalForStore = this.Period3PercentTotalForStore,
                Period4PercentTotalForInnerGroup = this.Period4PercentTotalForInnerGroup,
                Period4PercentTotalForStore = this.Period4PercentTotalForStore

            };
        }

        /// <summary>
        /// Writes this row to the CSV output.
        /// </summary>
        /// <param name="CSVOutput"></param>
        /// <param name="inWriter"></param>
        public void WriteRecord(Zenlavo.Utility.CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            // Read from the global SystemConfiguration each time a row is written, so each row
            // uses whatever value is current at that moment.
            int displayAs = Zenlavo.Database.DbLogon.SystemConfiguration.AccountingSettings.AgingDescriptionType;

            // Columns are added in a fixed order that sets the CSV layout. WriteRec is called
            // once, after all of them have been added.
            CSVOutput.AddColumn("Store", this.Store);
            CSVOutput.AddColumn("Salesman", this.Salesperson1);
            CSVOutput.AddColumn("Customer", this.CustomerName);
            CSVOutput.AddColumn("Telephone", this.Telephone1);
            CSVOutput.AddDateColumn("Date Entered", this.DateEntered);
            switch (displayAs)
            {
                case 1:
                    CSVOutput.AddColumn("Description", this.ShipToName);
                    break;
                case 2:
                    CSVOutput.AddColumn("Description", this.CustomerName);
                    break;
                case 3:
                    CSVOutput.AddColumn("Description", this.JobNumber);
                    break;
                case 4:
                    CSVOutput.AddColumn("Description", this.PONumber);
                    break;
                case 5:
                    CSVOutput.AddColumn("Description", this.ShipToAddress1);
                    break;
                default:
                    CSVOutput.AddColumn("Description", this.JobNumber);
                    break;

            }
            CSVOutput.AddColumn("Inv Number", this.InvoiceNumber);
            CSVOutput.AddDateColumn("Date", this.DateEntered);
            // The four aging amounts are written under the fixed column names P1Heading to
            // P4Heading.
            CSVOutput.AddColumn("P1Heading", this.Period1);
            CSVOutput.AddColumn("P2Heading", this.Period2);
            CSVOutput.AddColumn("P3Heading", this.Period3);
            CSVOutput.AddColumn("P4Heading", this.Period4);
            CSVOutput.AddColumn("Balance", this.Balance);
            CSVOutput.AddColumn("Retainage", this.RetainageInformation);
            CSVOutput.AddColumn("PO_Num", this.PONumber);
            CSVOutput.AddDateColumn("DueDate", this.DueDate);
            CSVOutput.WriteRec();
        }
    }

    #region Query Result DataRows
    /// <summary>
    /// Summary row for one store and customer type, used only as JSON data with no CSV writer.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class AccountsReceivableARTotalsQueryDataRowJsonModel
    {

        [Newtonsoft.Json.JsonProperty]
        public string Store { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string CustomerType { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double ARBalance { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Deposits { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double OpenBalance { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Discounts { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double TotalOpen { get; set; }

        /// <summary>
        /// Newtonsoft uses this constructor, so any value missing from the JSON becomes an empty
        /// string or zero.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public AccountsReceivableARTotalsQueryDataRowJsonModel()
        {
            this.Store = "";
            this.CustomerType = "";
            this.ARBalance = 0;
            this.Deposits = 0;
            this.OpenBalance = 0;
            this.Discounts = 0;
            this.TotalOpen = 0;
        }

        /// <summary>
        /// r must not be null, because nothing here checks it. The five amounts pass through
        /// MathHelper.Round(value, 2), while Store and CustomerType are copied as they are.
        /// </summary>
        public AccountsReceivableARTotalsQueryDataRowJsonModel(Zenlavo.Model.GridDataSources.AccountsReceivableARTotalsQueryDataRow r)
        {
            this.Store = r.Store;
            this.CustomerType = r.CustomerType;
            this.ARBalance = MathHelper.Round(r.ARBalance, 2);
            this.Deposits = MathHelper.Round(r.Deposits, 2);
            this.OpenBalance = MathHelper.Round(r.OpenBalance, 2);
            this.Discounts = MathHelper.Round(r.Discounts, 2);
            this.TotalOpen = MathHelper.Round(r.TotalOpen, 2);
        }

        /// <summary>
        /// Builds a new model row from the stored values, with no further rounding.
        /// </summary>
        public Zenlavo.Model.GridDataSources.AccountsReceivableARTotalsQueryDataRow GetModel()
        {
            Zenlavo.Model.GridDataSources.AccountsReceivableARTotalsQueryDataRow retVal = new Model.GridDataSources.AccountsReceivableARTotalsQueryDataRow();
            retVal.Store = this.Store;
            retVal.CustomerType = this.CustomerType;
            retVal.ARBalance = this.ARBalance;
            retVal.Deposits = this.Deposits;
            retVal.OpenBalance = this.OpenBalance;
            retVal.Discounts = this.Discounts;
            retVal.TotalOpen = this.TotalOpen;

            return retVal;
        }
    }

    #endregion
}
