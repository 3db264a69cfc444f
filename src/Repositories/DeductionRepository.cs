using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Repositories
{
    /// <summary>
    /// Payroll deduction lookups, mostly passed through to Deductions.
    /// </summary>
    public class DeductionRepository
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(DeductionRepository).FullName);

        public DeductionRepository()
        {
        }

        /// <summary>
        /// Returns the Deduction for the provided seqNum
        /// </summary>
        /// <param name="seqNum">Deduction seqnum</param>
        /// <returns>Returns the Deduction for seqNum</returns>
        public Deductions Get(int seqNum)
        {
            return Deductions.Get(seqNum);
        }

        /// <summary>
        /// Gets all Deductions for provided find object.
        /// </summary>
        /// <param name="find">find object</param>
        /// <returns>Returns all Deductions for provided find object</returns>
        public List<Deductions> Get(DeductionFind find)
        {
            return Deductions.List(find);
        }

        /// <summary>
        /// Returns global deductions
        /// </summary>
        /// <returns></returns>
        public List<Deductions> GetGlobalDeductions()
        {
            return Deductions.GetGlobalDeductions();
        }

        /// <summary>
        /// Returns state withholding deductions
        /// </summary>
        /// <returns></returns>
        public List<Deductions> GetStateWithholdingDeductions()
        {
            // Global rows have personnel sequence number 0; "W" selects withholding deductions.
            return Deductions.GetByPersonnelSeqNum(0, "W", null, false);
        }

        /// <summary>
        /// Returns the state withholding deduction for the provided state
        /// </summary>
        /// <param name="state">the state</param>
        /// <returns>state withholding deduction</returns>
        public Deductions GetWithHoldingForState(string state)
        {
            return Deductions.GetWithHoldingForState(state);
        }

        /// <summary>
        /// Returns true when any global deduction (PerSeqNum 0) uses one of the account codes. The
        /// codes are bound as text, since numeric is false. An empty list depends on how
        /// AddSqlInClause handles it.
        /// </summary>
        public bool DoesContainAccountCodes(List<int> accountCodes)
        {
            bool contains = false;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM Deductions WHERE ([PerSeqNum] = 0) ";
                SqlHelper.AddSqlInClause(cmd, "@AccountCodes", "[Act]", accountCodes, prependAnd: true);
                contains = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
            }
            return contains;
        }
    }
}
