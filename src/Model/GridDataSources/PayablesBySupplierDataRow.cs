/*
 * Builds supplier payables grid rows from ActsPay. List gives a PayableReportsFind the command and
 * base SELECT so it can add its filter, executes it, and maps each row through the private
 * constructor. Totals and discounts are computed in SQL, then rounded to two decimal places here.
 * Status is derived from the stored status, the tagged flag and the paid date. Errors are logged
 * and produce an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.GridDataSources
{
    public class PayablesBySupplierDataRow
    {
        public string InvoiceNumber { get; set; }
        public Date InvoiceDate { get; set; }
        public Date TransactionDate { get; set; }
        public Date DueDate { get; set; }
        public double InvoiceAmount { get; set; }
        public double DiscountPercent { get; set; }
        public double DiscountAmount { get; set; }
        public double NonDiscountAmount { get; set; }
        public double AmountDue { get; set; }
        public PayableStatus Status { get; set; }
        public bool Tagged { get; set; } 
        public Date DatePaid { get; set; }
        public string Supplier { get; set; }

        public PayablesBySupplierDataRow()
        {
            InvoiceNumber = "";
            InvoiceDate = null;
            TransactionDate = null;
            DueDate = null;
            InvoiceAmount = 0;
            DiscountPercent = 0;
            DiscountAmount = 0;
            NonDiscountAmount = 0;
            AmountDue = 0;
            Status = Flags.PayableStatus.Open;
            Tagged = false;
            DatePaid = null;
            Supplier = "";
        }

        /// <summary>
        /// Does not chain to the default constructor but assigns every property itself. Columns are
        /// read by ordinal in BASE_QUERY's SELECT order.
        /// </summary>
        private PayablesBySupplierDataRow(SqlDataReader rs)
        {
            InvoiceNumber = rs.GetString(0);
            InvoiceDate = Date.DateFromString(rs.GetString(1));
            TransactionDate = Date.DateFromString(rs.GetString(2));
            DueDate = Date.DateFromString(rs.GetString(3));
            InvoiceAmount = MathHelper.Round(rs.GetDouble(4), 2);
            DiscountPercent = MathHelper.Round(rs.GetDouble(5), 2);
            DiscountAmount = MathHelper.Round(rs.GetDouble(6), 2);
            NonDiscountAmount = MathHelper.Round(rs.GetDouble(7), 2);
            // Tagged is read with GetByte, so the column must be tinyint, and converted to bool
            // with false as the fallback.
            Tagged = Utilities.ConvertType<bool>(rs.GetByte(8), false);
            DatePaid = Date.DateFromString(rs.GetString(9));
            // Depends on Tagged and DatePaid, so it must come after both are assigned.
            Status = PayableStatusHelper.Get(rs.GetString(10), Tagged, DatePaid);
            AmountDue = MathHelper.Round(rs.GetDouble(11), 2);
            Supplier = rs.GetString(12);
        }

        private static readonly Logger LOG = LogManager.GetLogger(typeof(PayablesBySupplierDataRow).FullName);

        /// <summary>
        /// Example: Discountable 100, Non_Disc 20, Disc_Rate 0.02 give InvoiceTotal 120, discount 2
        /// and Amount Due 118. Only the amount-due subtraction rounds the discount in SQL; column 6
        /// is rounded in the constructor.
        /// </summary>
        private static string BASE_QUERY =
             "Select " +
            "[ActsPay].[Inv_Num], [ActsPay].[Inv_Date], [ActsPay].[Trans_Date], [ActsPay].[Due_Date], ([ActsPay].[Discountable] + [ActsPay].[Non_Disc]) As 'InvoiceTotal', " +
            "[ActsPay].[Disc_Rate], ([ActsPay].[Discountable] * [ActsPay].[Disc_Rate]), Round([ActsPay].[Non_Disc],2), [ActsPay].[Tagged], " +
            "[ActsPay].[Date_Paid], [ActsPay].[Status] ,([ActsPay].[Discountable] + [ActsPay].[Non_Disc]) - Round([ActsPay].[Discountable] * [ActsPay].[Disc_Rate],2) As 'Amount Due', " +
            "[ActsPay].[Supplier] " +
            "From ActsPay";

        /// <summary>
        /// If BuildFilter or the read fails, rows already read are dropped and an empty list is
        /// returned.
        /// </summary>
        public static List<PayablesBySupplierDataRow> List(PayableReportsFind inPRFind)
        {

            List<PayablesBySupplierDataRow> retVal = new List<PayablesBySupplierDataRow>();

            try
            {
                using (SqlCommand SqlCommand = DbLogon.SqlCommand)
                {
                    inPRFind.SqlCommand = SqlCommand;
                    inPRFind.SqlCommand.CommandText = BASE_QUERY;
                    inPRFind.BuildFilter(false);

                    using (var rs = inPRFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new PayablesBySupplierDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error loading payables by supplier");
                retVal = new List<PayablesBySupplierDataRow>();
            }

            return retVal;
        }
    }
}
