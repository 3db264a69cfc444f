/*
 * Builds payables-due grid rows from ActsPay. List gives a PayableReportsFind the command and base
 * SELECT so it can add its filter, then maps each row by column position. Gross and net amounts
 * come straight from SQL without further rounding. Status is stored as the text of the derived
 * payable status. Errors are logged and produce an empty list.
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
    public class PayablesDueDataRow
    {

        public string InvoiceNumber { get; set; }
        public Date InvoiceDate { get; set; }
        public double GrossAmount { get; set; }
        public double DiscountPercent { get; set; }
        public double NetAmount { get; set; }
        public Date DueDate { get; set; }
        public string Status { get; set; }
        public string Supplier { get; set; }
        /// <summary>
        /// Read only to compute Status and not exposed on the row.
        /// </summary>
        private bool isTagged;
        private Date datePaid; 

        public PayablesDueDataRow()
        {
            InvoiceNumber = "";
            InvoiceDate = null;
            GrossAmount = 0;
            DiscountPercent = 0;
            NetAmount = 0;
            DueDate = null;
            // The default row's Status is the enum name of PayableStatus.Open, matching the text
            // form the reader constructor stores.
            Status = Flags.PayableStatus.Open.ToString();
            Supplier = "";
        }

        /// <summary>
        /// Does not chain to the default constructor but assigns every public property. Ordinals
        /// follow BASE_QUERY's SELECT list.
        /// </summary>
        private PayablesDueDataRow(SqlDataReader rs)
        {
            InvoiceNumber = rs.GetString(0);
            InvoiceDate = Date.DateFromString(rs.GetString(1));
            GrossAmount = rs.GetDouble(2);
            DiscountPercent = rs.GetDouble(3);
            NetAmount = rs.GetDouble(4);
            DueDate = Date.DateFromString(rs.GetString(5));
            isTagged = Utilities.ConvertType<bool>(rs.GetByte(6), false);
            datePaid = Date.DateFromString(rs.GetString(7));
            // Must follow the isTagged and datePaid assignments. The resulting enum is stored by
            // its name.
            Status = PayableStatusHelper.Get(rs.GetString(8), isTagged, datePaid).ToString();
            Supplier = rs.GetString(9);
            
        }

        

        private static readonly Logger LOG = LogManager.GetLogger(typeof(PayablesDueDataRow).FullName);

        /// <summary>
        /// Example: Discountable 100, Non_Disc 20, Disc_Rate 0.025 give a gross amount of 120. The
        /// discount 2.5 is rounded to two places in SQL, giving a net amount of 117.5.
        /// </summary>
        private static string BASE_QUERY =
            "Select " +
            "[ActsPay].[Inv_Num], [ActsPay].[Inv_Date], [ActsPay].[Discountable] + [ActsPay].[Non_Disc] As 'Gross Amount', " +
            "[ActsPay].[Disc_Rate],([ActsPay].[Discountable] + [ActsPay].[Non_Disc] - (Round([ActsPay].[Discountable] * [ActsPay].[Disc_Rate],2))) As 'Net Amount', " +
            "[ActsPay].[Due_Date], [ActsPay].[Tagged], [ActsPay].[Date_Paid], [ActsPay].[Status], [ActsPay].[Supplier] " +
            "From ActsPay";

        /// <summary>
        /// On any failure, rows already read are discarded and an empty list is returned.
        /// </summary>
        public static List<PayablesDueDataRow> List(PayableReportsFind inPRFind)
        {

            List<PayablesDueDataRow> retVal = new List<PayablesDueDataRow>();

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
                            retVal.Add(new PayablesDueDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Error loading payables due: " + ex);
                retVal = new List<PayablesDueDataRow>();
            }

            return retVal;
        }
    }
}
