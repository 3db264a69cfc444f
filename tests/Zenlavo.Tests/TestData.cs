using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The set-up rows the jobs need, made once per database as a new company would: the ledger's
    /// account ranges (six-digit account codes), the standard payables and inventory accounts and the
    /// accounts a test posts to, a store and a supplier.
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
                            CurrentAssets = 100000, FixedAssets = 150000, OtherAssets = 180000, CurrentLiabilities = 200000,
                            LongTermLiabilities = 250000, OtherLiabilities = 280000, CapitalAccounts = 300000, SalesIncome = 400000,
                            CostOfSales = 500000, ExpenseAccount = 600000, MiscIncome = 800000, MiscExpense = 850000,
                            ProvisionForTax = 900000, EndingParam = 999999
                        }.Save(true));
                    }
                }
                Account("294100", "PAY");
                Account("134100", "INV");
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
