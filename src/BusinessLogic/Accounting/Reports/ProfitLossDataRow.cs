/*
 * Holds one profit and loss amount for a store and account code, built from a reader row, a
 * pipe-joined key or another row. ActCodeInt keeps the account code converted to an integer.
 */
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.Reports
{
    public class ProfitLossDataRow
    {
        public int Store { get; set; }
        public string ActCode { get; set; }
        public int ActCodeInt { get; set; }
        public double Amount { get; set; }

        public ProfitLossDataRow()
        {
            Store = 0;
            ActCode = "";
            Amount = 0;
            ActCodeInt = 0;
        }

        /// <summary>
        /// Reads positions 0 to 2 as store, account code and amount.
        /// </summary>
        public ProfitLossDataRow(SqlDataReader sdr)
        {
            Store = sdr.GetInt32(0);
            ActCode = sdr.GetString(1);
            Amount = sdr.GetDouble(2);
            ActCodeInt = Zenlavo.Utility.Utilities.ConvertType<int>(ActCode);
        }

        /// <summary>
        /// The key is the store and the account code joined by '|'. E.g. "12|4010" gives Store 12,
        /// ActCode "4010" and ActCodeInt 4010. A key without '|' throws at sections[1].
        /// </summary>
        public ProfitLossDataRow(string key, double amount)
        {
            var sections = key.Split('|');
            Store = Zenlavo.Utility.Utilities.ConvertType<int>(sections[0]);
            ActCode = sections[1];
            Amount = amount;
            ActCodeInt = Zenlavo.Utility.Utilities.ConvertType<int>(ActCode);
        }

        /// <summary>
        /// A null row leaves every property at its type default, so ActCode is null rather than the
        /// empty string that the parameterless constructor sets.
        /// </summary>
        public ProfitLossDataRow(ProfitLossDataRow row)
        {
            if(row != null)
            {
                Store = row.Store;
                ActCode = row.ActCode;
                ActCodeInt = row.ActCodeInt;
                Amount = row.Amount;
            }
        }
    }
}
