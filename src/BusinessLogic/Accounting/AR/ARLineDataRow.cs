/*
 * Loads invoice lines from CustLine, joined to LineExtra for an optional billing quantity, and
 * groups them by invoice number. Get is the only way rows are created. It runs one query covering
 * every requested invoice, builds each row from the reader by column position, and collects the
 * rows into a dictionary keyed by invoice number. Equality and hash code depend only on SeqNum, so
 * two rows with the same SeqNum count as the same line.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.AR
{
    public class ARLineDataRow
    {
        #region constructor/destructor
        private ARLineDataRow()
        {
            this.SeqNum = 0;
            InvoiceNumber = "";

            this.LineNumber = 0;
            this.ProductCode = 0;

            this.RollItemNumber = "";
            this.Style = "";
            this.Color = "";
            this.SerialNumber = "";
            this.Width = 0;
            this.Quantity = 0;
            this.Units = "";
            this.Price = 0;
            this.LineTotal = 0;
            this.Status = OrderLineStatus.Unknown;
        }
        /// <summary>
        /// Column ordinals follow the SELECT list in Get. Reordering that list means changing every
        /// index here.
        /// </summary>
        private ARLineDataRow(SqlDataReader rs, bool useBillQty, Dictionary<string, ProdCodeDescriptor> productCodes) : this()
        {
            SeqNum = rs.GetInt32(0);
            InvoiceNumber = rs.GetString(1);
            LineNumber = rs.GetInt16(2);
            // The product code text is looked up in the dictionary that Get loads. A code that is
            // not in it leaves ProductCode at the 0 set by the default constructor.
            string productCode = rs.GetString(3); if (productCodes.ContainsKey(productCode)) { ProductCode = productCodes[productCode].ProductCode; }
            RollItemNumber = rs.GetString(4);
            Style = rs.GetString(5);
            Color = rs.GetString(6);
            SerialNumber = rs.GetString(7);
            Width = rs.GetDouble(8);
            // Qty is rounded to two places. With useBillQty set, a positive BillQty replaces it
            // without rounding: Qty 12.345 becomes 12.35, but a BillQty of 12.345 stays 12.345.
            // Column 10 is IsNull(BillQty,0), so a line with no LineExtra row reads 0 and keeps
            // Qty.
            Quantity = MathHelper.Round(rs.GetDouble(9),2);
            if (useBillQty)
            {
                double billQuantity = rs.GetDouble(10);
                if (billQuantity > 0) Quantity = billQuantity;
            }
            Units = rs.GetString(11);
            Price = rs.GetDouble(12);
            LineTotal = rs.GetDouble(13);
            Status = OrderLineStatusMethods.StringToOrderLineStatus(rs.GetString(14));
        }
        #endregion

        #region properties
        public int SeqNum { get; private set; }
        public string InvoiceNumber { get; private set; }

        public int LineNumber { get; private set; }
        public int ProductCode { get; private set; }

        public string RollItemNumber { get; private set; }
        public string Style { get; private set; }
        public string Color { get; private set; }
        public string SerialNumber { get; private set; }
        public double Width { get; private set; }
        public double Quantity { get; private set; }
        public string Units { get; private set; }
        public double Price { get; private set; }
        public double LineTotal { get; private set; }
        public OrderLineStatus Status { get; private set; }

        #endregion

        #region public methods
        public override string ToString()
        {
            return LineNumber.ToString();
        }
        /// <summary>
        /// Hashing on SeqNum alone matches Equals, so rows behave consistently as dictionary keys
        /// and in sets.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            return (obj != null && obj is ARLineDataRow && ((ARLineDataRow)obj).SeqNum == this.SeqNum);
        }
        #endregion

        #region static methods
        /// <summary>
        /// Returns an empty dictionary without querying when invoiceNumbers is null or empty.
        /// Invoice numbers that have no lines get no key at all. useBillQty is passed to each row
        /// constructor.
        /// </summary>
        static internal Dictionary<string, List<ARLineDataRow>> Get(List<string> invoiceNumbers, bool useBillQty = false)
        {
            Dictionary<string, List<ARLineDataRow>> lst = new Dictionary<string, List<ARLineDataRow>>();
            // The product lookup is loaded before the empty-input check, so it is fetched even
            // when no query runs.
            var productCodes = ProdCode.GetLookupDictionary();
            if (invoiceNumbers != null && invoiceNumbers.Count > 0)
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = @"SELECT [CustLine].[SeqNum],[CustLine].[Inv_Num],[CustLine].[Line_Num],[Pr_Code],[Roll_Item_Num],[Style], [Color],[SerialNo],[Width],[CustLine].[Qty],IsNull([LineExtra].[BillQty],0),[Units],[Price],[Line_Tot],[CustLine].[Status] FROM [dbo].[CustLine] WITH(NOLOCK) Left Outer JOIN [LineExtra] ON [CustLine].[Inv_Num] = [LineExtra].[Inv_Num] AND [CustLine].[Line_Num] = [LineExtra].[Line_Num] WHERE ";
                    // The command text ends in WHERE, so this call has to supply the Inv_Num
                    // condition before the command is executed.
                    SqlHelper.AddSqlInClause(sqlCommand, "@Inv", "[CustLine].[Inv_Num]", invoiceNumbers);
                    using (SqlDataReader sqlReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            ARLineDataRow arLineRow = new ARLineDataRow(sqlReader, useBillQty, productCodes);
                            // Each invoice's list is created the first time that invoice appears.
                            // Rows keep the order the reader returns, and the query has no ORDER
                            // BY.
                            if (!lst.ContainsKey(arLineRow.InvoiceNumber)) { lst.Add(arLineRow.InvoiceNumber, new List<ARLineDataRow>()); }
                            lst[arLineRow.InvoiceNumber].Add(arLineRow);
                        }
                    }
                }
            }
            return lst;
        }
        #endregion

    }
}
