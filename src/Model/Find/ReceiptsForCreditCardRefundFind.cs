/*
 * Holds the search values for receipts used in credit card refunds, copied from the JSON model.
 */
using Zenlavo.JsonModel.Find;

namespace Zenlavo.Model.Find
{
    public class ReceiptsForCreditCardRefundFind
    {
        public string InvoiceNumber { get; set; }
        public string LastFour { get; set; }
        public int Store { get; set; }
        public double Amount { get; set; }
        /// <summary>
        /// Reads the model directly, so a null argument throws a NullReferenceException.
        /// </summary>
        public ReceiptsForCreditCardRefundFind(ReceiptsForCreditCardRefundFindJsonModel find)
        {
            this.InvoiceNumber = find.InvoiceNumber;
            this.LastFour = find.LastFour;
            this.Store = find.Store;
            this.Amount = find.Amount;
        }
    }
}
