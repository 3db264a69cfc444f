/*
 * Converts an AccountCodeType value into the display label for an accounting row, such as "Current
 * Assets" or "Income After Taxes". The conversion goes one way only: a single switch picks the
 * label, and any value without a case keeps the empty string it started with.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class AccountCodeTypeHelper
    {
        /// <summary>
        /// Labels are words in title case separated by spaces. A caller that needs the enum back
        /// from a label has no reverse lookup here, so a label must be compared by its exact text.
        /// </summary>
        public static string GetAccountCodeType(AccountCodeType inValue)
        {
            // This starting value is what comes back for any value the switch does not list, such
            // as an integer cast to AccountCodeType that matches no member.
            string type = "";

            // Each member maps to exactly one label, and no two cases share a label, so a label
            // identifies its member uniquely.
            switch (inValue)
            {
                case AccountCodeType.CurrentAssets:
                    type = "Current Assets";
                    break;
                case AccountCodeType.FixedAssets:
                    type = "Fixed Assets";
                    break;
                case AccountCodeType.OtherAssets:
                    type = "Other Assets";
                    break;
                case AccountCodeType.TotalAssets:
                    type = "Total Assets";
                    break;
                case AccountCodeType.CurrentLiabilities:
                    type = "Current Liabilities";
                    break;
                case AccountCodeType.LongTermLiabilities:
                    type = "Long Term Liabilities";
                    break;
                case AccountCodeType.OtherLiabilities:
                    type = "Other Liabilities";
                    break;
                case AccountCodeType.TotalLiabilities:
                    type = "Total Liabilities";
                    break;
                case AccountCodeType.CapitalAccounts:
                    type = "Capital Accounts";
                    break;
                case AccountCodeType.TotalCapitalAccounts:
                    type = "Total Capital Accounts";
                    break;
                case AccountCodeType.SalesIncome:
                    type = "Sales Income";
                    break;
                case AccountCodeType.NetSales:
                    type = "Net Sales";
                    break;
                case AccountCodeType.CostOfSales:
                    type = "Cost Of Sales";
                    break;
                case AccountCodeType.TotalCostOfSales:
                    type = "Total Cost Of Sales";
                    break;
                case AccountCodeType.GrossProfit:
                    type = "Gross Profit";
                    break;
                case AccountCodeType.ExpenseAccount:
                    type = "Expense Account";
                    break;
                case AccountCodeType.TotalExpenses:
                    type = "Total Expenses";
                    break;
                case AccountCodeType.IncomeFromOperations:
                    type = "Income From Operations";
                    break;
                case AccountCodeType.MiscIncome:
                    type = "Misc Income";
                    break;
                // The total rows for miscellaneous income and expense write "Misc." with a period,
                // while the plain rows at 68 and 74 write "Misc" without one. Code that matches on
                // these labels must use each spelling exactly as written.
                case AccountCodeType.TotalMiscIncome:
                    type = "Total Misc. Income";
                    break;
                case AccountCodeType.MiscExpense:
                    type = "Misc Expense";
                    break;
                case AccountCodeType.TotalMiscExpense:
                    type = "Total Misc. Expense";
                    break;
                case AccountCodeType.IncomeBeforeTaxes:
                    type = "Income Before Taxes";
                    break;
                case AccountCodeType.ProvisionForTax:
                    type = "Provision For Tax";
                    break;
                case AccountCodeType.TotalProvisionForTax:
                    type = "Total Provision For Tax";
                    break;
                // This is the last case. No default branch exists, so a value not listed here
                // falls out of the switch with the empty string.
                case AccountCodeType.IncomeAfterTaxes:
                    type = "Income After Taxes";
                    break;
            }

            return type;
        }
    }
}
