/*
 * Holds a state's tax account number and whether it posts 1099s, defaulting to empty strings and
 * posting switched on.
 */
namespace Zenlavo.BusinessLogic.Payroll.TaxFormGeneration
{
    public class StateAccountInfo
    {
        public string State { get; set; } = string.Empty;

        public string AccountNumber { get; set; } = string.Empty;

        public bool IsPosting1099 { get; set; } = true;
    } //end class
}
