/*
 * Reads the customers referred by a given member and wraps each row's sequence number and name in
 * a read-only row object. List opens a command, binds the member number, reads every row through
 * the private reader constructor, and returns an empty list when anything fails.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.GridDataSources
{
    public class BranchDataRow
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(BranchDataRow).FullName);
        private BranchDataRow()
        {
            SeqNum = 0; BranchName = "";
        }
        /// <summary>
        /// Column 0 must be the integer SeqNum and column 1 the name; a NULL in either makes the
        /// Get call throw, which List catches.
        /// </summary>
        private BranchDataRow(SqlDataReader rs) : this()
        {
            SeqNum = rs.GetInt32(0);
            BranchName = rs.GetString(1);
        }

        public int SeqNum { get; private set; }
        public string BranchName { get; private set; }

        public static List<BranchDataRow> List(int seqNum)
        {
            var rval = new List<BranchDataRow>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText =
                        "Select [SeqNum],[Cust_Name] From Customer Where ReferringMember = @P1";
                    cmd.AddWithValue("@P1", seqNum);
                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rval.Add(new BranchDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                rval = new List<BranchDataRow>();
            }
            return rval;
        }
    }
}
