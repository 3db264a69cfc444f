/*
 * Tax categories for month-end reports, from SalesTax (0) through Resale (8).
 */
namespace Zenlavo.Model.Flags {
    public enum MonthEndTaxType {
        SalesTax,
        UseTax,
        UseTaxByCounty,
        Exempt,
        CanadaPST,
        GSTExempt,
        CanadaGST,
        GSTPSTExempt,
        Resale,
    }
}
