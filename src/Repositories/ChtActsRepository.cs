/*
 * Wraps ChtActs account lookups and checks that the standard accounts payroll needs are set up.
 * Formatting and validation pass straight to ChtActs. The payroll check looks up eight substitute
 * codes one at a time and gathers every missing one into a single message, rather than stopping at
 * the first.
 */
using Zenlavo.Model.Common;
using System.Text;

namespace Zenlavo.Repositories;

public class ChtActsRepository
{
    public string FormatAccountCode(int accountCode)
    {
        return ChtActs.FormatAccountCode(accountCode);
    }

    public bool IsActCodeValid(string accountCode)
    {
        return ChtActs.IsActCodeValid(accountCode);
    }

    /// <summary>
    /// Returns (true, empty string) when all eight codes resolve. Otherwise it returns false plus a
    /// message naming each missing account; for example, with CSTACT and PRTACT missing, the text
    /// ends ": | Customer Deposits| Payroll Taxes".
    /// </summary>
    public (bool, string) ArePayrollStandardAccountCodesAssigned()
    {
        var result = true;
        var errorMsg = string.Empty;

        // Each missing account appends a "| Name" piece; 250 is only the starting capacity.
        var missingAccounts = new StringBuilder(250);

        var account = ChtActs.GetBySubstCode("CSTACT");
        if (account == null)
        {
            result = false;
            missingAccounts.Append("| Customer Deposits");
        }

        account = ChtActs.GetBySubstCode("DISACT");
        if (account == null)
        {
            result = false;
            missingAccounts.Append("| Discounts to Customer");
        }

        account = ChtActs.GetBySubstCode("FWHACT");
        if (account == null)
        {
            result = false;
            missingAccounts.Append("| Federal Withholding");
        }

        account = ChtActs.GetBySubstCode("LWHACT");
        if (account == null)
        {
            result = false;
            missingAccounts.Append("| Local Withholding");
        }

        account = ChtActs.GetBySubstCode("PAYACT");
        if (account == null)
        {
            result = false;
            missingAccounts.Append("| Accounts Payable");
        }

        account = ChtActs.GetBySubstCode("PRTACT");
        if (account == null)
        {
            result = false;
            missingAccounts.Append("| Payroll Taxes");
        }

        account = ChtActs.GetBySubstCode("RECACT");
        if (account == null)
        {
            result = false;
            missingAccounts.Append("| Accounts Receivable");
        }

        account = ChtActs.GetBySubstCode("MCDACT");
        if (account == null)
        {
            result = false;
            missingAccounts.Append("| Mill Credits Due");
        }

        // The message is built only when something was appended, so errorMsg stays empty on
        // success.
        if (missingAccounts.Length > 0)
            errorMsg = string.Format(
                "Before Preparing Payroll, it will be necessary to specify the following Standard Accounts: {0}",
                missingAccounts.ToString());

        return (result, errorMsg);
    }
}
