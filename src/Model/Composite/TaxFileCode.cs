namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// File codes a tax certification (Certification.FileCode) is kept under: the customer's own
    /// file (039, as Customer notes) or a ship-to address's file (076, as CustShip notes).
    /// </summary>
    public static class TaxFileCode
    {
        public const int Customer = 39;
        public const int Shipped = 76;
    }
}
