/*
 * Loads order-change alert records that an SPAlertFind matches. BASE_QUERY joins each XBCOE alert
 * row to its order header by invoice number and type. It also joins the order line, when one
 * exists, for its product code, and the customers-with-holds view for a hold type. The find object
 * then adds its filter. Each reader row becomes an SPAlertDataRow: its eight change flags are read
 * first and combined by ScheduleProAlertTypeHelper into AlertType, and the order details, dates
 * and a store display string come from the header columns.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
    public class SPAlertDataRow
    {
        #region Private Static Members
        
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ScheduleProDataRow).FullName);
        /// <summary>
        /// Returns 26 columns, read as indexes 0 to 25 in the reader constructor. The inner JOIN to
        /// Header drops alert rows that have no matching order header. The two LEFT OUTER JOINs
        /// keep rows without a line or hold match, and COALESCE turns the missing product code and
        /// hold type into empty strings. Only hold rows whose HoldAction is not NULL are joined.
        /// </summary>
        private static string BASE_QUERY = "SELECT [XBCOE].[RecordType],[XBCOE].[LineAdded],[XBCOE].[LineDeleted],[XBCOE].[LineEdit],[XBCOE].[LineEditQty],[XBCOE].[LineEditStatus],[XBCOE].[OrderVoided],[XBCOE].[NewOrder], " +
                                                "[XBCOE].[Inv_Num],[XBCOE].[Inv_Type],[XBCOE].[Line_Num],[XBCOE].[DateCreated],[XBCOE].[TimeCreated], " +
                                                "[Header].[Store], [Header].[Cust_Name],[Header].[Job_Name],[Header].[JobNumber],[Header].[Salesman1],[Header].[Salesman2],[Header].[Telephone1],[Header].[Telephone2], " +
                                                "[Header].[Prom_Date],[Header].[Inv_Date],[Header].[Del_Date],Coalesce([CustLine].[Pr_Code],''),Coalesce([rfv_CustomersWithHolds].[HoldType],'') " +
                                                "FROM [XBCOE]  JOIN [Header] on [XBCOE].Inv_Num = [Header].Inv_Num and [XBCOE].Inv_Type = [Header].Inv_Type LEFT OUTER JOIN [CustLine] on [XBCOE].Inv_Num = [CustLine].Inv_Num and " +
                                                "[XBCOE].[Line_Num] = [CustLine].[Line_Num] " +
                                                "LEFT OUTER JOIN [rfv_CustomersWithHolds] ON [rfv_CustomersWithHolds].[Seqnum]= [Header].[CustSeqNum] AND [rfv_CustomersWithHolds].[HoldAction] IS NOT NULL ";
        #endregion
        public ScheduleProAlertType AlertType { get; set; }
        public bool RecordType { get; set; }
        public bool LineAdded { get; set; }
        public bool LineDeleted { get; set; }
        public bool LineEdit { get; set; }
        public bool LineEditQty { get; set; }
        public bool LineEditStatus { get; set; }
        public bool OrderVoided { get; set; }
        public bool NewOrder { get; set; }
        public string OrderNumber { get; set; }
        public InvoiceType OrderType { get; set; }
        public int LineNumber { get; set; }
        public Date DateCreated { get; set; }
        public Time TimeCreated { get; set; }
        public string Store { get; set; }
        public string Customer { get; set; }
        public string ShipTo { get; set; }
        public string JobNumber { get; set; }
        public string Salesperson1 { get; set; }
        public string Salesperson2 { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        public Date PromiseDate { get; set; }
        public Date OrderDate { get; set; }
        public Date DeliveryDate { get; set; }
        public string ProductCode { get; set; }
        public string HoldType { get; set; }

        #region Constructor
        /// <summary>
        /// Defaults for a row built in code: Unknown alert type, all flags false, the
        /// original-invoice type, empty strings, and null dates and time.
        /// </summary>
        public SPAlertDataRow()
        {
            this.AlertType = ScheduleProAlertType.Unknown;
            this.RecordType = false;
            this.LineAdded = false;
            this.LineDeleted = false;
            this.LineEdit = false;
            this.LineEditQty = false;
            this.LineEditStatus = false;
            this.OrderVoided = false;
            this.NewOrder = false;
            this.OrderNumber = "";
            this.OrderType = InvoiceType.OriginalInvoice;
            this.LineNumber = 0;
            this.DateCreated = null;
            this.TimeCreated = null;
            this.Store = "";
            this.Customer = "";
            this.ShipTo = "";
            this.JobNumber = "";
            this.Salesperson1 = "";
            this.Salesperson2 = "";
            this.Telephone1 = "";
            this.Telephone2 = "";
            this.PromiseDate = null;
            this.OrderDate = null;
            this.DeliveryDate = null;
            this.ProductCode = "";
            this.HoldType = "";
        }

        /// <summary>
        /// Does not chain to the parameterless constructor; every property is assigned here
        /// instead.
        /// </summary>
        public SPAlertDataRow(SqlDataReader rs)
        {
            this.RecordType = Utilities.ConvertType<bool>(rs.GetByte(0), false);
            this.LineAdded = Utilities.ConvertType<bool>(rs.GetByte(1), false);
            this.LineDeleted = Utilities.ConvertType<bool>(rs.GetByte(2), false);
            this.LineEdit = Utilities.ConvertType<bool>(rs.GetByte(3), false);
            this.LineEditQty = Utilities.ConvertType<bool>(rs.GetByte(4), false);
            this.LineEditStatus = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            this.OrderVoided = Utilities.ConvertType<bool>(rs.GetByte(6), false);
            this.NewOrder = Utilities.ConvertType<bool>(rs.GetByte(7), false);
            // AlertType must be computed after all eight flags are set, because it is derived from
            // them and not read from a column.
            this.AlertType = ScheduleProAlertTypeHelper.Get(RecordType, 
                                                            LineAdded, 
                                                            LineDeleted, 
                                                            LineEdit, 
                                                            LineEditQty, 
                                                            LineEditStatus,
                                                            OrderVoided,
                                                            NewOrder);

            this.OrderNumber = rs.GetString(8);
            // Column 9 holds the invoice type as text, which is mapped to an InvoiceType.
            this.OrderType = InvoiceTypeMethods.GetInvoiceType(rs.GetString(9));
            this.LineNumber = rs.GetInt32(10);
            this.DateCreated = Date.DateFromString(rs.GetString(11));
            this.TimeCreated = Time.TimeOrNullFromDatabase(rs.GetString(12), false);
            // Column 13 is a numeric store code; only its display text is kept.
            this.Store = Zenlavo.Model.Common.Store.GetStoreDisplay(rs.GetInt32(13));
            this.Customer = rs.GetString(14);
            this.ShipTo = rs.GetString(15);
            this.JobNumber = rs.GetString(16);
            this.Salesperson1 = rs.GetString(17);
            this.Salesperson2 = rs.GetString(18);
            this.Telephone1 = rs.GetString(19);
            this.Telephone2 = rs.GetString(20);
            this.PromiseDate = Date.DateFromString(rs.GetString(21));
            this.OrderDate = Date.DateFromString(rs.GetString(22));
            this.DeliveryDate = Date.DateFromString(rs.GetString(23));
            this.ProductCode = rs.GetString(24);
            this.HoldType = rs.GetString(25);
        }
        #endregion
        
        #region Public Static Methods
        /// <summary>
        /// A null alertFind throws inside the try, so like any other exception it is logged and an
        /// empty list is returned. Rows already read are discarded.
        /// </summary>
        public static List<SPAlertDataRow> Query(SPAlertFind alertFind)
        {
            List<SPAlertDataRow> l = new List<SPAlertDataRow>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The find object gets the same command that this using block disposes, so the
                    // filter step and ExecuteReader both work on that one command.
                    alertFind.SqlCommand = cmd;
                    alertFind.SqlCommand.CommandText = BASE_QUERY;
                    alertFind.BuildFilter(false);
                    using (SqlDataReader rs = alertFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            l.Add(new SPAlertDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                l = new List<SPAlertDataRow>();
            }

            return l;
        }
        
        #endregion
    }
}
