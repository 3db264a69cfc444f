/*
 * Pairs an account code with its description for an earnings exemption, both starting as empty
 * strings.
 */
namespace Zenlavo.BusinessLogic.Payroll.TaxFormGeneration
{
    public class EarningsExemptions
    {
        public string AccountCode { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;
    }//EndClass
}
