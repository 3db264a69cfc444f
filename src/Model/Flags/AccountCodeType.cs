/*
 * Account code categories in financial-statement order, most sections followed by a matching Total
 * member; Unknown is 0, the default.
 */
namespace Zenlavo.Model.Flags {
    public enum AccountCodeType {
        Unknown,
        CurrentAssets,
        TotalCurrentAssets,
        FixedAssets,
        TotalFixedAssets,
        OtherAssets,
        TotalOtherAssets,
        TotalAssets,
        CurrentLiabilities,
        TotalCurrentLiabilities,
        LongTermLiabilities,
        TotalLongTermLiabilities,
        OtherLiabilities,
        TotalOtherLiabilities,
        TotalLiabilities,
        CapitalAccounts,
        TotalCapitalAccounts,
        TotalLiabilitiesAndCapitalAccounts,
        /// <summary>
        /// Income-statement categories start here at 18, after the balance-sheet ones, which end
        /// with TotalLiabilitiesAndCapitalAccounts at 17; all values are implicit, so inserting a
        /// member renumbers every later one.
        /// </summary>
        SalesIncome,
        NetSales,
        CostOfSales,
        TotalCostOfSales,
        GrossProfit,
        ExpenseAccount,
        TotalExpenses,
        IncomeFromOperations,
        MiscIncome,
        TotalMiscIncome,
        MiscExpense,
        TotalMiscExpense,
        IncomeBeforeTaxes,
        ProvisionForTax,
        TotalProvisionForTax,
        IncomeAfterTaxes,
    }
}
