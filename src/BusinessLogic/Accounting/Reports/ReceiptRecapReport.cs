/*
 * Builds a receipt recap: the public constructor stores the filter and flags and runs
 * GenerateReport at once, so a new instance already holds its results. GenerateReport pulls rows
 * through ReceiptFindDataRow.List and keeps those that have a receipt number, and only those with
 * a discount when asked. It folds them into a ReceiptRecapSummary of date and number ranges and
 * payment totals. Discounts are grouped by store, sequence and account, a settings lookup decides
 * whether the card fee is shown, and the totals are rounded last.
 */
using Zenlavo.Model.Find;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.Reports
{
    public class ReceiptRecapReport
    {
        private ReceiptFind _filter;
        private bool _combineStores;
        private bool _discountsOnly;
        private bool _discountReport;

        public ReceiptRecapSummary Summary { get; set; }
        public List<ReceiptFindDataRow> Details { get; set; }
        public Dictionary<string, ReceiptRecapDiscount> Discounts { get; set; }

        /// <summary>
        /// Leaves Summary, Details and Discounts null; only the public constructor fills them.
        /// </summary>
        private ReceiptRecapReport()
        {
            _filter = null;
            _combineStores = false;
            _discountsOnly = false;
        }

        public ReceiptRecapReport(ReceiptFind inFilter, bool inCombineStores, bool inDiscountsOnly, bool inDiscountReport)
        {
            _filter = inFilter;
            _combineStores = inCombineStores;
            _discountsOnly = inDiscountsOnly;
            _discountReport = inDiscountReport;
            GenerateReport();
        }

        private void GenerateReport()
        {
            Summary = new ReceiptRecapSummary();
            Details = new List<ReceiptFindDataRow>();
            List<ReceiptFindDataRow> list = ReceiptFindDataRow.List(_filter, _combineStores);
            Discounts = new Dictionary<string, ReceiptRecapDiscount>();

            foreach (ReceiptFindDataRow row in list)
            {
                // With _discountsOnly set, rows whose DiscountAmount is zero are dropped;
                // otherwise every row passes this test.
                if ((!_discountsOnly) || (row.DiscountAmount != 0))
                {
                    // Rows with receipt number 0 are skipped and reach neither the totals nor
                    // Details.
                    if (row.ReceiptNumber != 0)
                    {
                        // A null From or To marks an unset end, so the first kept row sets both
                        // ends and later rows only widen them.
                        if (Summary.PayDateRange.From == null || row.PayDate < Summary.PayDateRange.From) { Summary.PayDateRange.From = row.PayDate; }
                        if (Summary.PayDateRange.To == null || row.PayDate > Summary.PayDateRange.To) { Summary.PayDateRange.To = row.PayDate; }

                        // Zero can mark an unset end because rows with receipt number 0 never
                        // reach this point. E.g. receipts 105, 98 and 110 leave a range of 98 to
                        // 110.
                        if (Summary.ReceiptNumberRange.From == 0 || row.ReceiptNumber < Summary.ReceiptNumberRange.From) { Summary.ReceiptNumberRange.From = row.ReceiptNumber; }
                        if (Summary.ReceiptNumberRange.To == 0 || row.ReceiptNumber > Summary.ReceiptNumberRange.To) { Summary.ReceiptNumberRange.To = row.ReceiptNumber; }

                        Summary.TotalCash += row.CashAmount;
                        Summary.TotalCheck += row.CheckAmount;
                        Summary.TotalCard += row.CardAmount;
                        Summary.TotalCreditCardfee += row.CreditCardFee;

                        if (row.DiscountAmount != 0)
                        {
                            Summary.DiscountsApplied += row.DiscountAmount;

                            // Store is a string, so the char separators concatenate, e.g. store
                            // "A", sequence 3 and account "4010" give "A|3|4010". Receipts that
                            // share a key add to one entry.
                            var discountKey = row.Store + '|' + row.SeqNum.ToString() + '|' + row.DiscountAccount;
                            if (Discounts.ContainsKey(discountKey)) { Discounts[discountKey].DiscountsApplied += row.DiscountAmount; }
                            else
                            {
                                var discount = new ReceiptRecapDiscount()
                                {
                                    AccountCode = row.DiscountAccount,
                                    AccountName = row.ActName,
                                    Store = row.StoreCaptionLong,
                                    ReceiptSequenceDescription = row.ReceiptDescription,
                                    DiscountsApplied = row.DiscountAmount
                                };
                                Discounts.Add(discountKey, discount);
                            }
                        }

                        // The store is replaced after the discount key is built, so discounts stay
                        // split by the original store even when Details show "[Combined]". The row
                        // from the list is changed in place.
                        if (_combineStores) { row.Store = "[Combined]"; }
                        Details.Add(row);
                    }
                }
            }

            // Without the discount report flag the map is emptied here, while
            // Summary.DiscountsApplied keeps its total.
            if (!_discountReport) { Discounts.Clear(); }

            using (SqlCommand sqlCommand = Database.DbLogon.SqlCommand)
            {
                Summary.ShowCreditFee = false;
                sqlCommand.CommandText = "Select Count(*) From [UserPrivateSetting] Where Parameter = @P1 AND ParameterValue = @P2 ";
               SqlHelper.AddWithValue(sqlCommand, "@P1", "Processor");
                SqlHelper.AddWithValue(sqlCommand, "@P2", 7);
                // ShowCreditFee is true when at least one UserPrivateSetting row has Parameter
                // "Processor" and value 7.
                Summary.ShowCreditFee = SqlHelper.ExecuteScalar<int>(sqlCommand, 0) > 0;
            }

            // Rounding to two places happens once all rows are added. E.g. cash 100.00, check
            // 50.25 and card 20.00 give TotalReceipts of 170.25, and a fee of 3.40 leaves a
            // NetDeposit of 166.85.
            Summary.TotalCreditCardfee = MathHelper.Round(Summary.TotalCreditCardfee, 2);
            Summary.TotalCheck = MathHelper.Round(Summary.TotalCheck, 2);
            Summary.TotalCard = MathHelper.Round(Summary.TotalCard, 2);
            Summary.TotalReceipts = MathHelper.Round(Summary.TotalCash + Summary.TotalCheck + Summary.TotalCard, 2);
            Summary.NetDeposit = MathHelper.Round(Summary.TotalReceipts - Summary.TotalCreditCardfee,2);
        }
    }

    /// <summary>
    /// Totals and ranges for one recap. The ranges start empty and the totals at zero, and
    /// GenerateReport fills them.
    /// </summary>
    public class ReceiptRecapSummary
    {
        public ValueRange<Date> PayDateRange { get; set; }
        public ValueRange<int> ReceiptNumberRange { get; set; }

        public double TotalCash { get; set; }
        public double TotalCheck { get; set; }
        public double TotalCard { get; set; }
        public double TotalReceipts { get; set; }
        public double TotalCreditCardfee { get; set; }
        public double NetDeposit { get; set; }
        public double DiscountsApplied { get; set; }
        public bool ShowCreditFee { get; set; }
        
        public ReceiptRecapSummary()
        {
            PayDateRange = new ValueRange<Date>();
            ReceiptNumberRange = new ValueRange<int>();
            TotalCash = 0;
            TotalCheck = 0;
            TotalCard = 0;
            TotalReceipts = 0;
            TotalCreditCardfee = 0;
            NetDeposit = 0;
            DiscountsApplied = 0;
            ShowCreditFee = false;
        }
    }

    /// <summary>
    /// One entry per store, receipt sequence and discount account; DiscountsApplied accumulates
    /// across matching receipts.
    /// </summary>
    public class ReceiptRecapDiscount
    {
        public string AccountCode { get; set; }
        public string AccountName { get; set; }
        public double DiscountsApplied { get; set; }
        public string Store { get; set; }
        public string ReceiptSequenceDescription { get; set; }

        public ReceiptRecapDiscount()
        {
            AccountCode = null;
            AccountName = null;
            DiscountsApplied = 0;
            Store = null;
            ReceiptSequenceDescription = null;
        }
    }
}
