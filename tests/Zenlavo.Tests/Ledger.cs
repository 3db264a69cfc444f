using System;
using System.Data.SqlClient;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The ledger's account ranges (six-digit account codes), which every chart account loads; the
    /// one row of GLParams is made once per run for every test that posts or keeps accounts.
    /// </summary>
    internal static class Ledger
    {
        private static readonly Lazy<bool> Made = new Lazy<bool>(() =>
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM [GLParams]";
                if ((int)cmd.ExecuteScalar() == 0)
                {
                    Assert.False(new GLParams { CurrentAssets = 100000, FixedAssets = 150000, OtherAssets = 180000, CurrentLiabilities = 200000,
                        LongTermLiabilities = 250000, OtherLiabilities = 280000, CapitalAccounts = 300000, SalesIncome = 400000, CostOfSales = 500000,
                        ExpenseAccount = 600000, MiscIncome = 800000, MiscExpense = 850000, ProvisionForTax = 900000, EndingParam = 999999 }.Save(true).IsError);
                }
            }
            return true;
        });

        public static void Ensure()
        {
            Assert.True(Made.Value);
        }
    }
}
