/*
 * Loads orders for an order-to-schedule grid. Query gives an OrderFind the command and a fixed
 * SELECT over order headers joined to customers and hold descriptions, so it can add its filter,
 * then turns each reader row into an OrderToScheduleDataRow. The private constructor reads columns
 * by position, turns the store code into display text, and reduces the two hold descriptions to
 * one HoldType that prefers the order's hold. Errors are logged and produce an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Find.Order;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.GridDataSources
{
    public class OrderToScheduleDataRow 
    {
        /// <summary>
        /// The raw order and customer hold descriptions are kept only to derive HoldType. Both come
        /// from COALESCE(...,''), so they hold empty strings rather than DBNull when no hold row
        /// matches.
        /// </summary>
        private string _orderHold;
        private string _customerHold;

        /// <summary>
        /// Unlike the reader constructor, this leaves strings and dates null and sets the invoice
        /// type to OriginalInvoice. ShipToName and JobNumber are not assigned here and also stay
        /// null.
        /// </summary>
        public OrderToScheduleDataRow()
        {
            InvoiceNumber      = null;
            InvoiceType        = InvoiceType.OriginalInvoice;
            Store              = null;
            CustomerName       = null;
            Salesperson1       = null;
            Salesperson2       = null;
            EstimatedDeliveryDate    = null;
            OrderDate          = null;
            Telephone1         = null;
            Telephone2         = null;
            _orderHold         = null;
            _customerHold      = null;
            HoldType           = null;
        }

        private OrderToScheduleDataRow(SqlDataReader rs) : this()
        {
            InvoiceNumber         = rs.GetString(0);
            InvoiceType           = InvoiceTypeMethods.GetInvoiceType(rs.GetString(1));
            // Store holds the display text returned for the integer store code, not the code
            // itself.
            Store                 = Zenlavo.Model.Common.Store.GetStoreDisplay(rs.GetInt32(2));
            CustomerName          = rs.GetString(3);
            Salesperson1          = rs.GetString(4);
            Salesperson2          = rs.GetString(5);
            ShipToName            = rs.GetString(6);
            JobNumber             = rs.GetString(7);
            EstimatedDeliveryDate = Date.DateFromString(rs.GetString(8));
            OrderDate             = Date.DateFromString(rs.GetString(9));
            Telephone1            = rs.GetString(10);
            Telephone2            = rs.GetString(11);
            _orderHold            = rs.GetString(12);
            _customerHold         = rs.GetString(13);

            // Example: order hold "Credit" with customer hold "Past Due" gives "Credit". An empty
            // or whitespace-only order hold falls back to the customer hold, which may itself be
            // "".
            if (!string.IsNullOrWhiteSpace(_orderHold))
                HoldType = _orderHold;
            else
                HoldType = _customerHold;
        }

        public string      InvoiceNumber         { get; set; }
        public InvoiceType InvoiceType           { get; set; }
        public string      Store                 { get; set; }
        public string      CustomerName          { get; set; }
        public string      Salesperson1          { get; set; }
        public string      Salesperson2          { get; set; }
        public string      ShipToName            { get; set; }
        public string      JobNumber             { get; set; }
        public Date        EstimatedDeliveryDate { get; set; }
        public Date        OrderDate             { get; set; }
        public string      Telephone1            { get; set; }
        public string      Telephone2            { get; set; }
        public string      HoldType              { get; set; }


        private static readonly Logger LOG = LogManager.GetLogger(typeof(OrderToScheduleDataRow).FullName);

        /// <summary>
        /// Customer is inner-joined on both name and Telephone1. An order with no exact customer
        /// match is left out, and one matching several customers appears once per match. Holds is
        /// joined twice under two aliases, once for the order's hold and once for the customer's.
        /// </summary>
        private static string BASE_QUERY = 
            "SELECT [Header].[Inv_Num], [Header].[Inv_Type], [Header].[Store], [Header].[Cust_Name], [Header].[Salesman1], [Header].[Salesman2], " +
            "[Header].[Job_Name], [Header].[JobNumber], [Header].[Prom_Date], [Header].[Inv_Date], [Header].[Telephone1], [Header].[Telephone2], " +
            "COALESCE(OrderHold.[Description],'') As OrderHoldType, COALESCE(CustomerHold.[Description],'') As CustomerHoldType " +
            "From [dbo].[Header] WITH(NOLOCK) " +
            " JOIN [dbo].[Customer] on [Header].[Cust_Name] = [Customer].[Cust_Name] AND [Header].[Telephone1] = [Customer].[Telephone1] " +
            "LEFT OUTER JOIN [Holds] AS OrderHold WITH(NOLOCK) ON [Header].[HoldTypeSeqNum] = OrderHold.[SeqNum] " +
            "LEFT OUTER JOIN [Holds] AS CustomerHold WITH(NOLOCK) ON [Customer].[HoldTypeSeqNum] = CustomerHold.[SeqNum]";

        /// <summary>
        /// The find object gets the command and base text before BuildFilter(false), so its filter
        /// applies to this command. Any failure discards rows already read and returns an empty
        /// list.
        /// </summary>
        public static List<OrderToScheduleDataRow> Query(OrderFind orderFind)
        {
            List<OrderToScheduleDataRow> retVal = new List<OrderToScheduleDataRow>();

            try
            {
                using (SqlCommand SqlCommand = DbLogon.SqlCommand)
                {
                    orderFind.SqlCommand = SqlCommand;
                    orderFind.SqlCommand.CommandText = BASE_QUERY;
                    orderFind.BuildFilter(false);
                   
                    using (var rs = orderFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new OrderToScheduleDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Failed to query orders to schedule: " + ex);
                retVal = new List<OrderToScheduleDataRow>();
            }

            return retVal;
        }

    }
}
