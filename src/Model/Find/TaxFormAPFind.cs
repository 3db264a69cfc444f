/*
 * Filters TaxFormAP rows by supplier.
 */
namespace Zenlavo.Model.Find
{
    public class TaxFormAPFind : AbstractFindFilter
    {
        public TaxFormAPFind()
            : base(null, null, "TAXF", null)
        {
            Reset();
        }

        public string Supplier { get; set; }

        protected override string RefreshListColumn
        {
            get { return null; }
        }

        public override void Reset()
        {
            Supplier = "";
        }

        protected override void ApplyFilters()
        {
            // A null or empty Supplier, including the Reset value, adds no clause; otherwise the
            // match is exact rather than a LIKE.
            if (!string.IsNullOrEmpty(Supplier))
            {
                AddEqualsClause("[TaxFormAP].[Supplier]", Supplier);
            }
        }
    }
}
