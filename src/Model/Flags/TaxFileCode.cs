namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// File codes a tax certification is kept under (Certification.FileCode): the customer's own
    /// file (039) or a ship-to address (076), as in FileCode.
    /// </summary>
    public static class TaxFileCode
    {
        public const int Customer = 39;
        public const int Shipped = 76;
    }
}
