using Zenlavo.Model.Types;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// The dates and rate of a finance charge run, as FinanceChargeValidator checks them: the
    /// statement date, the date charges are figured to, the general ledger post date and the
    /// percent charged.
    /// </summary>
    public class FinanceChargeParameters
    {
        public Date StatementDate { get; set; }
        public Date FinanceChargeDate { get; set; }
        public Date GeneralLedgerPostDate { get; set; }
        public double FinanceChargePercent { get; set; }
    }
}
