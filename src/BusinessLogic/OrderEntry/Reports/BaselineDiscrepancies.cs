/*
 * Builds a report of paired rows that compare saved baseline lines with the current order lines,
 * for either a single order or a billing group. The two-argument constructor runs
 * CalculateDiscrepancies at once. It finds the baseline header, then checks each baseline line
 * against group membership, the order header and the current line, adding a "Baseline" and an
 * "Actual" row under one sort group number for each mismatch or deletion. A second query then adds
 * pairs for current lines that have no baseline line. Only the row list is serialized to JSON.
 */
using System.Collections.Generic;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.OrderEntry.Reports
{
    /// <summary>
    /// One report row; the JsonProperty attributes put every property into the serialized output.
    /// </summary>
    public class BaselineDiscrepanciesDataRow
    {
        /// <summary>
        /// Each baseline row and its actual row share this number. It starts at 1 and rises by one
        /// per pair, in the order pairs are found.
        /// </summary>
        [JsonProperty]
        public int SortGroupNumber
        {
            get;
            set;
        }
        /// <summary>
        /// Either "Baseline" or "Actual", as set by the report code.
        /// </summary>
        [JsonProperty]
        public string LineType
        {
            get;
            set;
        }
        [JsonProperty]
        public string OrderNumber
        {
            get;
            set;
        }
        /// <summary>
        /// 0 on placeholder rows for deleted or missing lines.
        /// </summary>
        [JsonProperty]
        public int LineNumber
        {
            get;
            set;
        }
        [JsonProperty]
        public string ProductCode
        {
            get;
            set;
        }
        [JsonProperty]
        public string RollItemNumber
        {
            get;
            set;
        }
        /// <summary>
        /// On placeholder rows this holds a status label such as "NO BASELINE" or "LINE DELETED"
        /// instead of a style.
        /// </summary>
        [JsonProperty]
        public string Style
        {
            get;
            set;
        }
        [JsonProperty]
        public string Color
        {
            get;
            set;
        }
        [JsonProperty]
        public string Supplier
        {
            get;
            set;
        }
        [JsonProperty]
        public double Qty
        {
            get;
            set;
        }
        [JsonProperty]
        public double LineTotal
        {
            get;
            set;
        }
    }

    public class BaselineDiscrepancies
    {
        /// <summary>
        /// Leaves the row list empty and runs no query.
        /// </summary>
        public BaselineDiscrepancies()
        {
            BaselineDiscrepanciesDataRows = new List<BaselineDiscrepanciesDataRow>();
            HeaderSeqNum = 0;
            BGSeqnum = 0;
        }

        /// <summary>
        /// When inBGSeqNum is non-zero, the report covers that billing group and inHeaderSeqNum
        /// only widens the header-existence check. With 0 it covers the single order. All rows are
        /// built before the constructor returns.
        /// </summary>
        public BaselineDiscrepancies(int inHeaderSeqNum, int inBGSeqNum)
        {
            BaselineDiscrepanciesDataRows = new List<BaselineDiscrepanciesDataRow>();
            HeaderSeqNum = inHeaderSeqNum;
            BGSeqnum = inBGSeqNum;
            CalculateDiscrepancies();
        }

        #region Properties and accessors

        /// <summary>
        /// The only member of this class that reaches the JSON output.
        /// </summary>
        [JsonProperty]
        public List<BaselineDiscrepanciesDataRow> BaselineDiscrepanciesDataRows;

        public int HeaderSeqNum { get; private set; }
        /// <summary>
        /// Json.NET looks for ShouldSerialize methods by property name; returning false keeps the
        /// sequence number out of the output.
        /// </summary>
        public bool ShouldSerializeHeaderSeqNum()
        {
            return false;
        }

        public int BGSeqnum { get; private set; }
        public bool ShouldSerializeBGSeqnum()
        {
            return false;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Every query reuses the shared DbLogon.SqlCommand, so each one sets CommandText before
        /// running. The three flags are reset for each baseline line, so one line's deletion state
        /// never carries into the next.
        /// </summary>
        private void CalculateDiscrepancies()
        {
            bool isDeletedFromBG = false;
            bool isHeaderDeleted = false;
            bool isLineDeleted = false;
            int sortGroupNumber = 1;

            using (Database.DbLogon.SqlCommand)
            {
                BaseLineComposite blc = null;

                // Billing-group mode picks the baseline header with origin 'B' linked to the
                // group; order mode picks the header with origin 'O'.
                if (BGSeqnum != 0)
                {
                    Database.DbLogon.SqlCommand.CommandText = "Select ISNULL((Select Seqnum From BaseHead Where BGHeadSeqNum = " + BGSeqnum.ToString() + " And BaselineOrigin = 'B'),0) As Seqnum";

                }
                else
                {
                    // ISNULL makes the scalar 0 rather than null when there is no baseline, so the
                    // int cast succeeds. The BG query above uses the same guard.
                    Database.DbLogon.SqlCommand.CommandText = "Select ISNULL((Select Seqnum From BaseHead Where HeaderSeqNum = " + HeaderSeqNum.ToString() + " And BaselineOrigin = 'O'),0) As Seqnum";
                }

                // If the composite comes back null, nothing is reported, including the no-baseline
                // query below.
                blc = BaseLineComposite.Get((int)Database.DbLogon.SqlCommand.ExecuteScalar());

                if (blc != null)
                {
                    foreach (BaseLine cl in blc.BaseLines)
                    {
                        isDeletedFromBG = false;
                        isHeaderDeleted = false;
                        isLineDeleted = false;

                        // Parameters are cleared first because the command object is shared. A
                        // zero count marks the baseline's order as removed from the group.
                        if (BGSeqnum != 0) //if the Billing Group was deleted,this query will fail and will forcefully display the records.
                        {
                            Database.DbLogon.SqlCommand.Parameters.Clear();
                            Database.DbLogon.SqlCommand.CommandText =
                                "Select Count(*) From GroupDetail With (NoLock) Where GroupHeadSeqNum = @GroupHeadSeqNum And HeaderSeqNum = @HeaderSeqNum";
                            Utility.SqlHelper.AddWithValue(Database.DbLogon.SqlCommand, "@GroupHeadSeqNum", BGSeqnum);
                            Utility.SqlHelper.AddWithValue(Database.DbLogon.SqlCommand, "@HeaderSeqNum", cl.HeaderSeqNum);
                            if ((int)Database.DbLogon.SqlCommand.ExecuteScalar() == 0)
                            {
                                isDeletedFromBG = true;
                            }
                        }

                        // Skipped when the order has left the billing group, since that line
                        // already gets a "DELETED FROM BILLING GROUP" pair.
                        if (HeaderSeqNum != 0 || (BGSeqnum != 0 && !isDeletedFromBG))
                        {
                            Database.DbLogon.SqlCommand.CommandText =
                                "Select Count(*) From Header With (NoLock) Where SeqNum = " + cl.HeaderSeqNum.ToString();
                            if ((int)Database.DbLogon.SqlCommand.ExecuteScalar() == 0)
                            {
                                isHeaderDeleted = true;
                            }
                        }

                        // Only order number, style, quantity and line total are compared, with
                        // plain equality. Differences in color, supplier or product code produce
                        // no rows.
                        if (!isDeletedFromBG && !isHeaderDeleted)
                        {
                            CustLine clc = CustLine.Get(cl.LineSeqNum);
                            if (clc == null)
                            {
                                isLineDeleted = true;
                                // HandleDeletedRecord returns the next sort group number, so the
                                // result must be stored back.
                                sortGroupNumber = HandleDeletedRecord(cl, isDeletedFromBG, isHeaderDeleted, isLineDeleted, sortGroupNumber);
                                continue;
                            }
                            else if (clc.Inv_Num != cl.Inv_Num || clc.Style != cl.Style || clc.Qty != cl.Qty || clc.Line_Tot != cl.Line_Tot)
                            {
                                BaselineDiscrepanciesDataRow bg = new BaselineDiscrepanciesDataRow();
                                bg.SortGroupNumber = sortGroupNumber;
                                bg.LineType = "Baseline";
                                bg.OrderNumber = cl.Inv_Num;
                                // The baseline row takes the current line's number, so both rows
                                // of the pair show the same line.
                                bg.LineNumber = clc.Line_Num;
                                bg.ProductCode = cl.Pr_Code;
                                bg.RollItemNumber = cl.Roll_Item_Num;
                                bg.Style = cl.Style;
                                bg.Color = cl.Color;
                                bg.Supplier = cl.Supplier;
                                bg.Qty = cl.Qty;
                                bg.LineTotal = cl.Line_Tot;
                                BaselineDiscrepanciesDataRows.Add(bg);

                                bg = new BaselineDiscrepanciesDataRow();
                                bg.SortGroupNumber = sortGroupNumber;
                                bg.LineType = "Actual";
                                bg.OrderNumber = clc.Inv_Num;
                                bg.LineNumber = clc.Line_Num;
                                bg.ProductCode = clc.Pr_Code;
                                bg.RollItemNumber = clc.Roll_Item_Num;
                                bg.Style = clc.Style;
                                bg.Color = clc.Color;
                                bg.Supplier = clc.Supplier;
                                bg.Qty = clc.Qty;
                                bg.LineTotal = clc.Line_Tot;
                                BaselineDiscrepanciesDataRows.Add(bg);

                                sortGroupNumber++;
                            }
                        }
                        else
                        {
                            sortGroupNumber = HandleDeletedRecord(cl, isDeletedFromBG, isHeaderDeleted, isLineDeleted, sortGroupNumber);
                        }
                    }

                    //Add no baselines found!
                    Database.DbLogon.SqlCommand.CommandText = "Select A.Inv_Num, B.Line_Num, B.Pr_Code, B.Roll_Item_Num, B.Style, B.Color, B.Supplier, B.Qty, B.Line_Tot, ISNULL(D.Seqnum,0) " +
                                                              "From Header A With (NoLock) Inner Join  Custline B On A.Inv_Num = B.Inv_Num " +
                                                              "Left Outer Join BaseHead C  On A.SeqNum = C.HeaderSeqNum " +
                                                              "Left Outer Join BaseLine D On B.SeqNum = D.LineSeqNum And C.SeqNum = D.BaseHeadSeqNum " +
                                                              "Where A.SeqNum In ";
                    // The join returns every current line of the covered orders, with its baseline
                    // line sequence number or 0 when there is none. Billing-group mode limits it
                    // to orders with a baseline header in the group; order mode limits it to this
                    // one order.
                    if (BGSeqnum != 0)
                    {
                        Database.DbLogon.SqlCommand.CommandText = Database.DbLogon.SqlCommand.CommandText +
                                                                    "(Select HeaderSeqNum From BaseHead With (NoLock) Where BGHeadSeqNum = " + BGSeqnum.ToString() + " And C.BaseLineOrigin = 'B')";
                    }
                    else
                    {
                        Database.DbLogon.SqlCommand.CommandText = Database.DbLogon.SqlCommand.CommandText +
                                                                    "(" + HeaderSeqNum.ToString() + ") And C.BaseLineOrigin = 'O'";
                    }

                    // Reader getters must match column types: Line_Num is read as a 16-bit
                    // integer, and Qty and Line_Tot as doubles.
                    using (System.Data.SqlClient.SqlDataReader rs = Database.DbLogon.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Column 9 is the baseline line sequence number wrapped in ISNULL. A
                            // value of 0 means the current line has no baseline line, so it gets a
                            // "NO BASELINE" pair.
                            if (rs.GetInt32(9) == 0)
                            {
                                string orderNum = rs.GetString(0);
                                int lineNum = rs.GetInt16(1);
                                string pc = rs.GetString(2);
                                string rollItemNum = rs.GetString(3);
                                string style = rs.GetString(4);
                                string color = rs.GetString(5);
                                string supplier = rs.GetString(6);
                                double qty = rs.GetDouble(7);
                                double lineTotal = rs.GetDouble(8);

                                BaselineDiscrepanciesDataRow bg = new BaselineDiscrepanciesDataRow();
                                bg.SortGroupNumber = sortGroupNumber;
                                bg.LineType = "Baseline";
                                bg.OrderNumber = orderNum;
                                bg.LineNumber = 0;
                                bg.ProductCode = "";
                                bg.RollItemNumber = "";
                                bg.Style = "NO BASELINE";
                                bg.Color = "";
                                bg.Supplier = "";
                                bg.Qty = 0;
                                bg.LineTotal = 0;
                                BaselineDiscrepanciesDataRows.Add(bg);

                                bg = new BaselineDiscrepanciesDataRow();
                                bg.SortGroupNumber = sortGroupNumber;
                                bg.LineType = "Actual";
                                bg.OrderNumber = orderNum;
                                bg.LineNumber = lineNum;
                                bg.ProductCode = pc;
                                bg.RollItemNumber = rollItemNum;
                                bg.Style = style;
                                bg.Color = color;
                                bg.Supplier = supplier;
                                bg.Qty = qty;
                                bg.LineTotal = lineTotal;
                                BaselineDiscrepanciesDataRows.Add(bg);

                                sortGroupNumber++;
                            }
                        }
                    }


                }
            }
        }

        #endregion

        /// <summary>
        /// Adds a baseline row copied from inBL and a placeholder actual row whose style says why
        /// the line is missing, then returns sortGroupNumber + 1. For example, called with 4, it
        /// writes both rows under 4 and returns 5.
        /// </summary>
        public int HandleDeletedRecord(BaseLine inBL, bool deletedBG, bool deletedHeader, bool deletedLine, int sortGroupNumber)
        {
            BaselineDiscrepanciesDataRow bg = new BaselineDiscrepanciesDataRow();
            bg.SortGroupNumber = sortGroupNumber;
            bg.LineType = "Baseline";
            bg.OrderNumber = inBL.Inv_Num;
            bg.LineNumber = 0;
            bg.ProductCode = inBL.Pr_Code;
            bg.RollItemNumber = inBL.Roll_Item_Num;
            bg.Style = inBL.Style;
            bg.Color = inBL.Color;
            bg.Supplier = inBL.Supplier;
            bg.Qty = inBL.Qty;
            bg.LineTotal = inBL.Line_Tot;
            BaselineDiscrepanciesDataRows.Add(bg);

            bg = new BaselineDiscrepanciesDataRow();
            bg.SortGroupNumber = sortGroupNumber;
            bg.LineType = "Actual";
            bg.OrderNumber = inBL.Inv_Num;
            bg.LineNumber = 0;
            bg.ProductCode = "";
            bg.RollItemNumber = "";
            // The checks run in order and later ones overwrite earlier ones. So when several flags
            // are set, "LINE DELETED" wins over "ORDER DELETED", which wins over "DELETED FROM
            // BILLING GROUP".
            if (deletedBG)
            {
                bg.Style = "DELETED FROM BILLING GROUP";
            }
            if (deletedHeader)
            {
                bg.Style = "ORDER DELETED";
            }
            if (deletedLine)
            {
                bg.Style = "LINE DELETED";
            }
            bg.Color = "";
            bg.Supplier = "";
            bg.Qty = 0;
            bg.LineTotal = 0;
            BaselineDiscrepanciesDataRows.Add(bg);

            sortGroupNumber++;
            return sortGroupNumber;
        }
    }
}
