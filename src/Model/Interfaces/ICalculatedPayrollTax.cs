/*
 * One computed tax line: a state, a description, account and sub-account codes, and a double
 * amount.
 */
namespace Zenlavo.Model.Interfaces
{
    public interface ICalculatedPayrollTax
    {
        string State { get; set; }
        string Description { get; set; }
        string AccountCode { get; set; }
        short SubAccountCode { get; set; }
        double Amount { get; set; }
    }
}
