using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The set-up rows the jobs need, made once per database as a new company would: the ledger's
    /// account ranges, the standard accounts and the accounts a test posts to, a store and a supplier.
    /// </summary>
    internal static class TestData
    {
        private static readonly object Gate = new object();

        public static void Ledger(params string[] accounts)
        {
            lock (Gate)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[GLParams]";
                    if (cmd.ExecuteScalar<int>(0) == 0)
                    {
                        Saved.Check(new GLParams
                        {
                            CurrentAssets = 1000, FixedAssets = 1500, OtherAssets = 1800, CurrentLiabilities = 2000,
                            LongTermLiabilities = 2500, OtherLiabilities = 2800, CapitalAccounts = 3000, SalesIncome = 4000,
                            CostOfSales = 5000, ExpenseAccount = 6000, MiscIncome = 7000, MiscExpense = 8000,
                            ProvisionForTax = 9000, EndingParam = 9999
                        }.Save());
                    }
                }
                Account("2000", "PAY");
                foreach (string account in accounts)
                {
                    Account(account, null);
                }
            }
        }

        /// <summary>An account; a standard one (payables, inventory ...) carries its substitution code.</summary>
        private static void Account(string code, string standardCode)
        {
            if (ChtActs.Get(code) == null)
            {
                Saved.Check(new ChtActs { ActCode = code, ActName = "Account " + code, SubstCode = standardCode }.Save(true));
            }
        }

        public static void Store(int number)
        {
            lock (Gate)
            {
                if (Zenlavo.Model.Common.Store.GetByStoreNumber(number) == null)
                {
                    Saved.Check(new Store { StoreNumber = number, StoreName = "Store " + number }.Save());
                }
            }
        }

        public static void Supplier(string name)
        {
            lock (Gate)
            {
                if (Zenlavo.Model.Common.Supplier.Get(name) == null)
                {
                    Saved.Check(new Supplier { Description = name, Pay_To = name }.Save());
                }
            }
        }
    }
}
