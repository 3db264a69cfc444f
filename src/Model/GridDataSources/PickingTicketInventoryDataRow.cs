/*
 * Lists the distinct roll item number and item sequence pairs among an order's CustLine rows that
 * are ready for a picking ticket, not yet picked, and in status R or C.
 * PickingTicketDataRow.GetList uses these pairs to fetch its lines.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;
using System;

namespace Zenlavo.Model.GridDataSources {
    public class PickingTicketInventoryDataRow {
        #region Properties

        public string RollItemNumber {
            get;
            set;
        }
        public int ItemSeqNum {
            get;
            set;
        }

        #endregion

        public PickingTicketInventoryDataRow() {
            RollItemNumber = "";
            ItemSeqNum = 0;
        }

        /// <summary>
        /// Column 0 is the roll item number and column 1 is the sequence, matching the SELECT
        /// order.
        /// </summary>
        public PickingTicketInventoryDataRow(SqlDataReader rs) {
            this.RollItemNumber = rs.GetString(0);
            this.ItemSeqNum = rs.GetInt32(1);
        }

        public static List<PickingTicketInventoryDataRow> GetInventoryList(String orderNumber) {
            List<PickingTicketInventoryDataRow> retVal = new List<PickingTicketInventoryDataRow>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // GROUP BY makes each pair appear once even when several lines share it, and
                    // an empty list means no line qualifies. Errors are rethrown to the caller.
                    cmd.CommandText = "Select [Roll_Item_Num],[ItemSeqNum] FROM dbo.CustLine with(nolock) Where [Inv_Num]=@P1 AND [ReadyToProcessPT]=1 AND [PickedBy]='' AND [Status] IN ('R','C') Group By [Roll_Item_Num],[ItemSeqNum]";
                    SqlHelper.AddWithValue(cmd, "@P1", orderNumber);
                    SqlHelper.DumpSqlCommand(cmd, false);

                    using (var rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            retVal.Add(new PickingTicketInventoryDataRow(rs));
                        }
                    }
                }
            } catch (Exception) {
                throw;
            }
            return retVal;
        }
    }
}
