/*
 * Lists the ActsPay invoices whose Tagged column is 1 as grid rows with invoice number, dates and
 * computed invoice, discount and check amounts. List appends that condition to the fixed query and
 * builds one row per record through the private reader constructor.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
    public class PayablesFlaggedDataRow
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PayablesFlaggedDataRow).FullName);
        /// <summary>
        /// The discount column is rounded to cents, and the check amount subtracts the rounded
        /// discount. For example, 100.25 at 0.02 gives a discount of 2.01 and a check amount of
        /// 98.24. Status is selected but never read.
        /// </summary>
        private static string BASE_QUERY = "Select [ActsPay].[Inv_Num], [ActsPay].[Inv_Date], [ActsPay].[Due_Date], "
                                        + "[ActsPay].[Discountable] + [ActsPay].[Non_Disc] As 'Invoice Amount', "
                                        + " Round([ActsPay].[Discountable] * [ActsPay].[Disc_Rate],2) As 'Disc Amt', "
                                        + "([ActsPay].[Discountable] + [ActsPay].[Non_Disc]) - Round([ActsPay].[Discountable] * [ActsPay].[Disc_Rate],2) As 'Check Amt', "
                                        + "[ActsPay].[Status] From ActsPay";
        public PayablesFlaggedDataRow()
        {
            InvoiceNumber = "";
            InvoiceDate = null;
            DueDate = null;
            InvoiceAmount = 0;
            DiscountAmount = 0;
            CheckAmount = 0;
        }

        /// <summary>
        /// Reads ordinals 0 to 5 in BASE_QUERY order; it does not chain to the public constructor,
        /// but assigns every property itself.
        /// </summary>
        private PayablesFlaggedDataRow (SqlDataReader rs)
        {
            InvoiceNumber = rs.GetString(0);
            // Both dates are stored as strings and converted by Date.DateFromString.
            InvoiceDate = Date.DateFromString(rs.GetString(1));
            DueDate = Date.DateFromString(rs.GetString(2));
            // All three amounts are computed in SQL, so no arithmetic happens here.
            InvoiceAmount = rs.GetDouble(3);
            DiscountAmount = rs.GetDouble(4);
            CheckAmount = rs.GetDouble(5);
        }

        public String InvoiceNumber { get;set; }
        public Date InvoiceDate { get; set; }
        public Date DueDate { get;set; }
        public double InvoiceAmount { get;set; }
        public double DiscountAmount { get;set; }
        public double CheckAmount { get;set; }

        /// <summary>
        /// Lists only rows with Tagged = 1. Any database error yields an empty list, and the
        /// exception is logged.
        /// </summary>
        public static List<PayablesFlaggedDataRow> List()
        {
            List<PayablesFlaggedDataRow> retVal = new List<PayablesFlaggedDataRow>();
            
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The Tagged condition is appended here because BASE_QUERY ends at its FROM
                    // clause.
                    cmd.CommandText = BASE_QUERY + " Where [ActsPay].[Tagged] = 1";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new PayablesFlaggedDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Unable to list flagged payables");
                retVal = new List<PayablesFlaggedDataRow>();
            }

            return retVal;
        }
    }
}
