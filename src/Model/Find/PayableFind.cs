/*
 * Holds the criteria for accounts payable searches, including check-writing and flagged-payable
 * modes, and turns them into SQL in ApplyFilters. Most criteria go through the inherited clause
 * helpers. Store and account filters are written as subqueries on APDetail, and the EFT choices as
 * subqueries on Supplier. ApplyFilters pads CheckNumber in place, so the padded bounds stay on the
 * object after the call. Reset restores the defaults, including RefreshList, and runs from the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using M = Zenlavo.Model;
using UT = Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
    public class PayableFind : AbstractFindFilter
    {
        public PayableFind() : base("rf_fv_AP", "[ActsPay].[SeqNum]", "PF", null)
        {
            Reset();
        }

        protected override string RefreshListColumn  { get { return "[ActsPay].[SeqNum]"; } }

        public List<int> Stores { get; set; }
        public string Supplier { get; set; }
        public string InvoiceNumber { get; set; }
        public ValueRange<M.Types.Date> InvoiceDate { get; set; }
        public ValueRange<M.Types.Date> TransDate { get; set; }
        public ValueRange<M.Types.Date> DueDate { get; set; }
        public ValueRange<M.Types.Date> DatePaid { get; set; }
        public ValueRange<string> CheckNumber { get; set; }
        public bool? PaidOnline { get; set; }
        public string ActCode { get; set; }
        public string TiedTo { get; set; }
        public bool? OpenPayablesOnly { get; set; }

        public bool? Origin_PostPayable { get; set; }
        public bool? Origin_Banking { get; set; }
        public bool? Origin_Providers { get; set; }
        public bool? EditedAfterCosting { get; set; }
        public bool? Origin_Claims { get; set; }
        public bool? Origin_Costing { get; set; }

        public bool? Origin_Payroll { get; set; }

        public bool? Origin_ServicePO { get; set; }

        /// <summary>
        /// Selects a search mode. ApplyFilters adds conditions for FlagForCheckWriting,
        /// SupplierOpenAndHold and FlaggedPayablesOnly, while Standard adds nothing of its own.
        /// </summary>
        public PayableFindType PayableFindType { get; set; }

        /// <summary>
        /// EFTOnly and NonEFTOnly restrict suppliers by their bank details, and either one also
        /// switches on the open-status conditions below.
        /// </summary>
        public FlagType FlagType { get; set; }

        public override void Reset()
        {
            Stores = null;
            Supplier = null;
            InvoiceNumber = null;
            InvoiceDate = new ValueRange<M.Types.Date>();
            TransDate = new ValueRange<M.Types.Date>();
            DueDate = new ValueRange<M.Types.Date>();
            DatePaid = new ValueRange<M.Types.Date>();
            CheckNumber = new ValueRange<string>();
            ActCode = null;
            TiedTo = null;
            OpenPayablesOnly = null;

            Origin_PostPayable = null;
            Origin_Banking = null;
            Origin_Providers = null;
            EditedAfterCosting = null;
            Origin_Claims = null;
            Origin_Costing = null;
            Origin_Payroll = null;
            Origin_ServicePO = null;
            InvoiceNumber = null;
            PayableFindType = PayableFindType.Standard;
            FlagType = default(FlagType);
            PaidOnline = null;
            RefreshList = null;
        }

        protected override void ApplyFilters()
        {
            AddLikeClause("[ActsPay].[Supplier]", Supplier);
            AddLikeClause("[ActsPay].[Inv_Num]", InvoiceNumber);

            AddRangeClause("[ActsPay].[Inv_Date]", InvoiceDate);
            AddRangeClause("[ActsPay].[Trans_Date]", TransDate);
            AddRangeClause("[ActsPay].[Due_Date]", DueDate);
            AddRangeClause("[ActsPay].[Date_Paid]", DatePaid);
            // Check numbers are skipped when PaidOnline is true, since that case matches Chk_Num
            // against ONLINE instead. Each non-blank bound is left-padded with spaces to six
            // characters, so "123" becomes "   123"; values of six or more characters are
            // unchanged.
            if(CheckNumber != null && (PaidOnline != true))
            {
                if (!string.IsNullOrWhiteSpace(CheckNumber.From))
                {
                    CheckNumber.From = CheckNumber.From.PadLeft(6, ' ');
                }
                if (!string.IsNullOrWhiteSpace(CheckNumber.To))
                {
                    CheckNumber.To = CheckNumber.To.PadLeft(6, ' ');
                }
                AddRangeClause("[ActsPay].[Chk_Num]", CheckNumber);
            }

            // allInvChecked stays true only when no origin box is ticked. In that case no Origin
            // clause is added, so all origins match.
            bool allInvChecked = true;
            List<int> originInClause = new List<int>();

            if (Origin_PostPayable == true)
            {
                originInClause.Add(Flags.PayableOriginHelper.Get(Flags.PayableOrigin.AP));
                allInvChecked = false;
            }
            if (Origin_Banking == true)
            {
                originInClause.Add(Flags.PayableOriginHelper.Get(Flags.PayableOrigin.Banking));
                allInvChecked = false;
            }
            if (Origin_Providers == true)
            {
                originInClause.Add(Flags.PayableOriginHelper.Get(Flags.PayableOrigin.Providers));
                allInvChecked = false;
            }
            if (Origin_Claims == true)
            {
                originInClause.Add(Flags.PayableOriginHelper.Get(Flags.PayableOrigin.Claims));
                allInvChecked = false;
            }
            if (Origin_Costing == true)
            {
                // Costing maps to the Inventory_EC origin, just as Payroll maps to HR and
                // PostPayable to AP.
                originInClause.Add(Flags.PayableOriginHelper.Get(Flags.PayableOrigin.Inventory_EC));
                allInvChecked = false;
            }
            if (Origin_Payroll == true)
            {
                originInClause.Add(Flags.PayableOriginHelper.Get(Flags.PayableOrigin.HR));
                allInvChecked = false;
            }
            if (Origin_ServicePO == true)
            {
                originInClause.Add(Flags.PayableOriginHelper.Get(Flags.PayableOrigin.ServicePO));
                allInvChecked = false;
            }


            if (allInvChecked == false)
            {
                // The fourth argument is true only when all seven origin boxes are ticked.
                AddInClause("[ActsPay].[Origin]", originInClause, true, originInClause.Count == 7);
            }

            // Only true adds a condition; false and null both leave EditedAfterCosting unfiltered.
            if(EditedAfterCosting == true)
            {
                AddEqualsClause("[ActsPay].[EditedAfterCosting]", EditedAfterCosting.Value);
            }


            if (OpenPayablesOnly == true)
            {
                AddEqualsClause("[ActsPay].[Date_Paid]", "");
            }

            // Any of these modes limits rows to a blank Status (plus H for SupplierOpenAndHold)
            // and an empty Date_Paid. A supplier with a bank account number but no TrNumber, or
            // the reverse, matches neither the EFT nor the non-EFT subquery.
            if((this.PayableFindType == PayableFindType.FlagForCheckWriting) || (PayableFindType == PayableFindType.SupplierOpenAndHold) || (FlagType == FlagType.EFTOnly) || (FlagType == FlagType.NonEFTOnly) )
            {
                List<string> statiClause = new List<string>();
                statiClause.Add(" ");
                if(PayableFindType == PayableFindType.SupplierOpenAndHold) { statiClause.Add("H"); }

                AddInClause("[ActsPay].[Status]", statiClause);
                AddEqualsClause("[ActsPay].[Date_Paid]", "");
                if(FlagType == FlagType.EFTOnly) { SqlCommand.CommandText += @" AND [ActsPay].[Supplier] in (select [Supplier] From [Supplier] Where [bankActNumber] != '' AND [TrNumber] !='') "; }
                if(FlagType == FlagType.NonEFTOnly) { SqlCommand.CommandText += @" AND [ActsPay].[Supplier] in (select [Supplier] From [Supplier] Where [bankActNumber] = '' AND [TrNumber] ='') "; }
            }
            if(PayableFindType == PayableFindType.FlaggedPayablesOnly)
            {
                AddEqualsClause("[ActsPay].[Tagged]", 1); //Only Selected / Flagged records
            }
            if (PaidOnline == true)
            {
                AddEqualsClause("[ActsPay].[Chk_Num]", "ONLINE");
            }

            if (!string.IsNullOrWhiteSpace(TiedTo))
            {
                // TiedTo is compared by equality against OEInv_Num on APTOINS, not with a LIKE
                // match.
                AddEqualsClause("[APTOINS].[OEInv_Num]", TiedTo);
            }
            // Null Stores, or a list as long as Store.List(), adds nothing. A partial list keeps
            // payables with at least one APDetail line in those stores; for example, Stores {1,4}
            // gives Store_Loc in (1,4), with the numbers joined into the SQL text directly.
            if ((Stores != null) && (Stores.Count != 0) && (Stores.Count != M.Common.Store.List().Count))
            {
                List<string> storeCodes = new List<string>();
                foreach (int store in Stores)
                {
                    storeCodes.Add(store.ToString());
                }
                SqlCommand.CommandText += @" AND [ActsPay].[SeqNum] in (Select [APSeqNum] From [APDetail] Where [APDetail].[Store_Loc] in (" + string.Join(",", Stores) + "))";
                FilterActive = true;
            }
            else if ((Stores != null) && (Stores.Count == 0))
            {
                // An empty but non-null list adds 1=0, so no row matches.
                SqlCommand.CommandText += " AND 1=0";
                FilterActive = true;
            }
            if (!string.IsNullOrWhiteSpace(ActCode))
            {
                // Matches payables with any APDetail line on the given account, passed as the @Act
                // parameter.
                SqlCommand.CommandText += @" AND [ActsPay].[SeqNum] in (Select [APSeqNum] From [APDetail] Where [APDetail].[Act] = @Act)";
                Utility.SqlHelper.AddWithValue(SqlCommand, "@Act", ActCode);
                FilterActive = true;
            }
        }
    }
}
