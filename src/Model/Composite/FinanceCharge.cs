using Zenlavo.Model.Types;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// One overdue order of a finance charge run: the order, its customer and ship-to addresses,
    /// the balance before the charge, the charge and the balance after it. Post marks the rows the
    /// user chose to charge.
    /// </summary>
    public class FinanceCharge
    {
        public bool Post { get; set; }
        public int SeqNum { get; set; }
        public string StoreShortCaption { get; set; }
        public string OrderNumber { get; set; }
        public Date OrderDate { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public Date AgeFrom { get; set; }
        public double PreviousFinanceCharge { get; set; }
        public double CurrentBalance { get; set; }
        public double FinanceCharges { get; set; }
        public double NewBalance { get; set; }
        public string CustomerAddress1 { get; set; }
        public string CustomerAddress2 { get; set; }
        public string CustomerCity { get; set; }
        public string CustomerState { get; set; }
        public string CustomerZip { get; set; }
        public string ShipToAddress1 { get; set; }
        public string ShipToAddress2 { get; set; }
        public string ShipToCity { get; set; }
        public string ShipToState { get; set; }
        public string ShipToZip { get; set; }
        public string JobNumber { get; set; }
        public string PONumber { get; set; }
    }
}
