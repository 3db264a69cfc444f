/*
 * Holds the criteria for journal searches and reports. ApplyFilters converts them into clauses on
 * the Journal table through the inherited helpers. GetStoresForReport and GetActCodesForReport
 * give report code a full store or account list when none was chosen. Reset restores the defaults
 * and runs from the constructor. PreliminaryCloseReportType, CombineStores and
 * PrintBeginningBalances are not read by ApplyFilters.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using M = Zenlavo.Model;
using Types = Zenlavo.Model.Types;

namespace Zenlavo.Model.Find
{
    public class JournalFind : AbstractFindFilter
    {
        public JournalFind() : base("rf_fv_Journal", "[Journal].[SeqNum]", "JF", null)
        {
            Reset();
        }

        protected override string RefreshListColumn { get { return null; } }

        public JournalPreliminaryCloseReportType PreliminaryCloseReportType { get; set; }

        public bool CombineStores { get; set; }
        public List<int> Stores { get; set; }
        public List<string> ActCodes { get; set; }

        public ValueRange<M.Types.Date> TransDate { get; set; }
        public ValueRange<double?> TransAmt { get; set; }
        public JournalTranactionType TransType { get; set; }
        public string CheckNumber { get; set; }
        public int? BatchNumber { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        public bool Imported { get; set; }

        public string APSupplier { get; set; }
        public string APInvoiceNumber { get; set; }
        public string APDetailComment { get; set; }

        public string OrderNumber { get; set; }
        public int? OrderLineNumber { get; set; }

        public string Provider { get; set; }

        public string JobNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string RollItemNumber { get; set; }
        public int? ItemSequenceNumber { get; set; }
        public string BillofLadingNumber { get; set; }
        public bool PrintBeginningBalances { get; set; }

        /// <summary>
        /// An empty selection counts as no selection: null or zero stores returns every store code
        /// from Store.ListStoreCode(). Otherwise the chosen list is returned unchanged.
        /// </summary>
        public List<int> GetStoresForReport()
        {
            if (Stores == null || Stores.Count == 0) return M.Common.Store.ListStoreCode();
            return Stores;
        }

        /// <summary>
        /// Same rule for accounts: null or empty falls back to ChtActs.GetActCodes(false).
        /// </summary>
        public List<string> GetActCodesForReport()
        {
            if (ActCodes == null || ActCodes.Count == 0) return M.Common.ChtActs.GetActCodes(false);
            return ActCodes;
        }

        public override void Reset()
        {
            PreliminaryCloseReportType = JournalPreliminaryCloseReportType.None;
            CombineStores = false;
            Stores = null;
            ActCodes = null;
            TransDate = new ValueRange<M.Types.Date>();
            // TransAmt becomes null rather than a new range, unlike TransDate.
            TransAmt = null;
            TransType = JournalTranactionType.Unknown;
            CheckNumber = null;
            BatchNumber = null;
            Description = null;
            Comment = null;
            Imported = false;

            APSupplier = null;
            APInvoiceNumber = null;
            APDetailComment = null;

            OrderNumber = null;
            OrderLineNumber = null;

            Provider = null;

            JobNumber = null;
            PurchaseOrderNumber = null;
            RollItemNumber = null;
            ItemSequenceNumber = null;
            BillofLadingNumber = null;
            PrintBeginningBalances = false;
        }

        protected override void ApplyFilters()
        {
            // Unlike CustomerFind, the fourth argument is true both when no list is set and when
            // the selection count matches the full list. For example, with three stores from
            // Store.List(), Stores {1,2,3} gives true and {1,2} gives false.
            AddInClause("[Journal].[Store_Loc]", Stores, true, (Stores == null || Stores.Count == M.Common.Store.List().Count));
            AddInClause("[Journal].[Act_Code]", ActCodes, true, (ActCodes == null || ActCodes.Count == M.Common.ChtActs.GetChartActsList().Count) );

            AddRangeClause("[Journal].[Trans_Date]", TransDate);
            AddRangeClause("[Journal].[Trans_Amt]", TransAmt);
            // Debit or Credit match one Trans_Type code, and DebitandCredit matches both codes.
            // Unknown or any other value adds no Trans_Type clause.
            if (TransType == JournalTranactionType.Debit || TransType == JournalTranactionType.Credit)
            {
                AddEqualsClause("[Journal].[Trans_Type]", TransType.FromFlag(), true);
            }
            else if (TransType == JournalTranactionType.DebitandCredit)
            {
                AddInClause("[Journal].[Trans_Type]", new List<string>() { JournalTranactionType.Debit.FromFlag(), JournalTranactionType.Credit.FromFlag() }, true, true);
            }
            // The check number passes three extra false arguments to AddLikeClause, unlike the
            // other text criteria.
            AddLikeClause("[Journal].[Chk_Num]", CheckNumber,false,false,false);
            AddEqualsClause("[Journal].[BatchNum]", BatchNumber);
            AddLikeClause("[Journal].[Description]", Description);
            AddLikeClause("[Journal].[Comment]", Comment);
            // Imported false means no condition at all, not a match on Imported being false.
            if (Imported)
            {
                AddEqualsClause("[Journal].[Imported]", Imported);
            }

            AddLikeClause("[Journal].[Supplier]", APSupplier);
            AddLikeClause("[Journal].[Inv_Num]", APInvoiceNumber);
            AddLikeClause("[Journal].[APDetailComment]", APDetailComment);

            AddLikeClause("[Journal].[OEInv_Num]", OrderNumber);
            AddEqualsClause("[Journal].[OELine_Num]", OrderLineNumber);

            AddLikeClause("[Journal].[Provider]", Provider);

            AddLikeClause("[Journal].[JobNumber]", JobNumber);
            AddLikeClause("[Journal].[PONumber]", PurchaseOrderNumber);
            AddLikeClause("[Journal].[RollItem_Num]", RollItemNumber);
            AddEqualsClause("[Journal].[ItemSeqNum]", ItemSequenceNumber);
            AddLikeClause("[Journal].[BOL]", BillofLadingNumber);
        }
    }
}
