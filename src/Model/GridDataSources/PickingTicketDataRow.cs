/*
 * Builds picking-ticket lines for an order in two steps. First,
 * PickingTicketInventoryDataRow.GetInventoryList supplies the distinct roll item and sequence
 * pairs on that order. Then GetList runs one CustLine query per pair and turns each returned line
 * into a row with its available amount. The per-pair query does not filter on order number, so
 * lines from other orders with the same item and sequence are returned too, each tagged with its
 * own Inv_Num.
 */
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
    public class PickingTicketDataRow {

        #region Properties

        public string OrderNumber {
            get;
            set;
        }
        public int LineNumber {
            get;
            set;
        }

        public string RollItemNumber {
            get;
            set;
        }
        public int ItemSeqNum {
            get;
            set;
        }

        public double Available {
            get;
            set;
        }

        #endregion
        public PickingTicketDataRow() {
            OrderNumber = "";
            LineNumber = 0;
            RollItemNumber = "";
            ItemSeqNum = 0;
            Available = 0.0;
        }

        /// <summary>
        /// Line_Num is read as a 16-bit value, so the column must be smallint. Roll products
        /// convert quantity (column 3) and width (column 4) into a length, and every other type
        /// only adjusts the quantity for display.
        /// </summary>
        private PickingTicketDataRow(SqlDataReader rs) {
            this.OrderNumber = rs.GetString(5);
            this.LineNumber = rs.GetInt16(6);
            this.RollItemNumber = rs.GetString(1);
            this.ItemSeqNum = rs.GetInt32(2);

            if (ProdCode.InvType(rs.GetString(0)) == InventoryType.Roll) {
                this.Available = UnitQuantityConversionHelper.GetLength(rs.GetString(0),
                                                           rs.GetDouble(3),
                                                           rs.GetDouble(4));
            } else {
                this.Available = UnitQuantityConversionHelper.AdjustQuantityToDisplay(rs.GetString(0), rs.GetDouble(3));
            }
        }

        public static List<PickingTicketDataRow> GetList(String orderNumber) {
            List<PickingTicketDataRow> retVal = new List<PickingTicketDataRow>();
            List<PickingTicketInventoryDataRow> invList = PickingTicketInventoryDataRow.GetInventoryList(orderNumber);

            foreach (var inv in invList) {
                try {
                    using (SqlCommand cmd = DbLogon.SqlCommand) {
                        // Status 'S' is accepted here, though the inventory step only picks up 'R'
                        // and 'C' lines. Each pair gets its own command, and an exception is
                        // rethrown, which ends the whole loop.
                        cmd.CommandText = "Select [Pr_Code],[Roll_Item_Num],[ItemSeqNum],[Qty],[Width],[Inv_Num],[Line_Num] FROM dbo.CustLine with(nolock) Where [Roll_Item_Num]=@P1 AND [ItemSeqNum]=@P2 AND [ReadyToProcessPT]=1 AND [PickedBy]='' AND [Status] IN ('R','C','S')";
                        SqlHelper.AddWithValue(cmd, "@P1", inv.RollItemNumber);
                        SqlHelper.AddWithValue(cmd, "@P2", inv.ItemSeqNum);

                        using (var rs = cmd.ExecuteReader()) {
                            while (rs.Read()) {
                                retVal.Add(new PickingTicketDataRow(rs));
                            }
                        }
                    }
                } catch (Exception) {
                    throw;
                }
            }

            return retVal;
        }
    }
}
