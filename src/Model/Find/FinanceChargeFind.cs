/*
 * Chooses invoices for finance charges by appending conditions for store, customer type, due date,
 * hold, void, invoice type and balance to the base filter's command. The constructor calls Reset,
 * so the dates start null and the percentage at zero. StatementDate, GeneralLedgerPostDate and
 * FinanceChargePercent are not read by ApplyFilters. The due date test applies only when
 * FinanceChargeDate is set.
 */
using System.Collections.Generic;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
    public class FinanceChargeFind : AbstractFindFilter
    {
        protected override string RefreshListColumn => null;

        public Date StatementDate { get; set; }
        public Date FinanceChargeDate { get; set; }
        public Date GeneralLedgerPostDate { get; set; }
        public double FinanceChargePercent { get; set; }
        public bool Compound { get; set; }
        public List<int> Stores { get; set; }
        public List<int> CustomerTypes { get; set; }
        
        /// <summary>
        ///  Initializes a new empty instance of FinanceChargeFind
        /// </summary>
        public FinanceChargeFind()
            : base(null, null, "FCF")
        {
            Reset();
        }

        public override void Reset()
        {
            StatementDate = null;
            FinanceChargeDate = null;
            GeneralLedgerPostDate = null;
            FinanceChargePercent = 0;
            Compound = false;
            Stores = null;
            CustomerTypes = null;
        }

        protected override void ApplyFilters()
        {
            //For store
            AddInClause("[Header].[Store]", Stores, true);

            //For customer type
            AddInClause("[Header].[Job_Type]", CustomerTypes, true);


            if (FinanceChargeDate!=null)
            {
                // Customers with no terms are due on AgeFrom by FinanceChargeDate; customers with
                // terms become due TermDays after AgeFrom, counted to FinanceChargeDate.
                SqlCommand.CommandText += " AND ((ISNULL([Customer].[TermDays],0) = 0 AND [Header].[AgeFrom] <= @FinanceChargeDate" +
                    ") OR (ISNULL([Customer].[TermDays], 0) != 0 AND" +
                    "(dbo.D1([Header].[AgeFrom]) + ISNULL([Customer].[TermDays], 0) <= dbo.D1(@FinanceChargeDate)))) ";
                // The parameter is added only on this path, so the clause above and its parameter
                // always go together.
                SqlHelper.AddWithValue(SqlCommand, "@FinanceChargeDate", FinanceChargeDate);
                FilterActive = true;
            }
           

            // Invoices on hold or voided never get a finance charge.
            AddEqualsClause("[Header].[Hold]", 0);
            AddEqualsClause("[Header].[Voided]", 0);

            // Only invoice types '' and 'O' with a non-empty AgeFrom are chosen.
            AddInClause("[Header].[Inv_Type]", new List<string> { "", "O" });
            AddNotEqualsClause("[Header].[AgeFrom]", "");

            // With Compound the whole balance counts, earlier finance charges included; without it
            // those charges are taken off first, so an invoice with Balance 100 and Tot_FC_Charge
            // 100 is left out.
            if (Compound)
            {
                SqlCommand.CommandText += " AND [Header].[Balance] > 0 ";
                FilterActive = true;
            }
            else
            {
                SqlCommand.CommandText += " AND [Header].[Balance] - [Header].[Tot_FC_Charge] > 0 ";
                FilterActive = true;
            }
        }
    }
}
