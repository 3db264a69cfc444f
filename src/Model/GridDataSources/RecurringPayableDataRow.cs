/*
 * Reads recurring payable templates from RecurAP into grid rows, with their supplier, amounts,
 * recurrence counters and counts of linked comments, attachments and mail. ListAll runs BASE_QUERY
 * as is, while Query appends a LIKE match on invoice number or supplier. Both read each record
 * through the private reader constructor. Errors are logged, and whatever rows were read before
 * the failure are returned.
 */
using Zenlavo.Communication.Center;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.GridDataSources
{
    public class RecurringPayableDataRow : ICommunicationsCounts
    {
        /**
         *  Wormhole RecurringPayableRow Info to DataGridView Row
         */

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RecurringPayableDataRow).FullName);
        /// <summary>
        /// Has no WHERE clause so Query can append one. Columns 3 to 6 are Due_Date, Date_Paid,
        /// Chk_Num and Chk_Act, which the reader parses as integers for the recurrence fields.
        /// Comments are counted under file code 054 and attachments under picture type 17, matched
        /// to SeqNum.
        /// </summary>
        private static string BASE_QUERY = "Select [SeqNum],[Supplier],[Inv_Num],[Due_Date],[Date_Paid],[Chk_Num],[Chk_Act],[Inv_Tot],[Discountable],[Non_Disc],[Disc_Rate], " +
            "(Select Count(*) From [Comments] Where [RecurAP].[SeqNum] = [Comments].[RecSeqNum] AND [Comments].[FileCode] = '054' AND [Comments].[AddlInfo] = 'A/P'), " +
            "(Select Count(*) From [Comments] Where [RecurAP].[SeqNum] = [Comments].[RecSeqNum] AND [Comments].[FileCode] = '054' AND [Comments].[AddlInfo] = 'REMIT'), " +
            "(Select Count(*) From [ZENLAVOPict] Where [RecurAP].[SeqNum] = [ZENLAVOPict].[ParamOne] AND [ZENLAVOPict].[InvType] = 17), " + 
            "(Select Count(*) From [RFMSMAIL] Where [RFMSMAIL].[TableName]='ActsPay' AND [RFMSMAIL].[Key1]='A/P' AND [RFMSMAIL].[RelatedTableID]=[RecurAP].[SeqNum])," + 
            "[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastChangedDateTime] From dbo.[RecurAP] with (NOLOCK) ";

        /// <summary>
        /// Private, so rows only come from ListAll and Query. The counts start at -1, and
        /// HasRemarks, HasContacts, HasPDFHistory and HasOrderTracking are never read from the
        /// query, so they keep that value.
        /// </summary>
        private RecurringPayableDataRow()
        {
            SeqNum = 0;
            Supplier = "";
            IDNumber = "";
            DayofMonthDue = 0;
            MaximumRecurrence = 0;
            TimesPosted = 0;
            NumberRemaining = 0;
            InvoiceTotal = 0.0;
            Discountable = 0.0;
            NonDiscountable = 0.0;
            DiscountRate = 0.0;
            HasNotes = -1;
            HasRemarks = -1;
            HasAttachments = -1;
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            HasInterofficeMail = -1;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Column indices must follow the select list in BASE_QUERY.
        /// </summary>
        private RecurringPayableDataRow(SqlDataReader rs) : this()
        {
            SeqNum = rs.GetInt32(0);
            Supplier = rs.GetString(1);
            IDNumber = rs.GetString(2);
            // These text columns are converted to integers with 0 passed as the default.
            DayofMonthDue = Utility.Utilities.ConvertType(rs.GetString(3), 0);
            MaximumRecurrence = Utility.Utilities.ConvertType(rs.GetString(4), 0);
            TimesPosted = Utility.Utilities.ConvertType(rs.GetString(5), 0);
            NumberRemaining = Utility.Utilities.ConvertType(rs.GetString(6), 0);
            // The value read from column 4 is replaced here by the one from column 6, and the
            // remaining count is then recomputed from it. With 12 in that column and 5 posted,
            // MaximumRecurrence is 12 and NumberRemaining is 7. The order of these two lines
            // matters, since the second reads the value the first sets.
            MaximumRecurrence = NumberRemaining;
            NumberRemaining = MaximumRecurrence - TimesPosted;
            InvoiceTotal = rs.GetDouble(7);
            Discountable = rs.GetDouble(8);
            NonDiscountable = rs.GetDouble(9);
            DiscountRate = rs.GetDouble(10);
            // Notes combine the A/P and REMIT comment counts, so 3 and 1 give 4.
            HasNotes = rs.GetInt32(11) + rs.GetInt32(12);
            HasAttachments = rs.GetInt32(13);
            HasInterofficeMail = rs.GetInt32(14);
            InsertedBy = rs.GetString(15);
            InsertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 16);
            LastChangedBy = rs.GetString(17);
            LastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 18); ;
        }

        public int SeqNum { get; set; }

        public string Supplier { get; set; }

        public string IDNumber { get; set; }

        public int DayofMonthDue { get; set; }

        public int MaximumRecurrence { get; set; }

        public int TimesPosted { get; set; }

        public int NumberRemaining { get; set; }

        public double InvoiceTotal { get; set; }

        public double Discountable { get; set; }

        public double NonDiscountable { get; set; }

        public double DiscountRate { get; set; }

        public int HasNotes { get; private set; }

        public int HasRemarks { get; private set; }

        public int HasAttachments { get; private set; }

        public int HasContacts { get; private set; }

        public int HasPDFHistory { get; private set; }

        public int HasOrderTracking { get; private set; }

        public int HasInterofficeMail { get; private set; }

        public string InsertedBy { get; set; }

        public DateTime? InsertedDateTime { get; set; }

        public string LastChangedBy { get; set; }

        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Returns every recurring payable with no filter.
        /// </summary>
        public static List<RecurringPayableDataRow> ListAll()
        {
            List<RecurringPayableDataRow> rows = new List<RecurringPayableDataRow>();

            /* Setup SQLCommand */
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rows.Add(new RecurringPayableDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the payable and supplier lists, rows read before the failure are kept and
                // returned.
                LOG.Error(e);
            }

            /* Return the rows */
            return rows;
        }

        /// <summary>
        /// A null or blank search value returns an empty list without touching the database.
        /// </summary>
        public static List<RecurringPayableDataRow> Query(string inValue)
        {
            List<RecurringPayableDataRow> rows = new List<RecurringPayableDataRow>();
            /* Verify the search value is set */
            if (!string.IsNullOrWhiteSpace(inValue))
            {
                /* Setup SQLCommand */
                try
                {
                    using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                    {
                        // The same search value is bound to both parameters, so a match on either
                        // column is enough.
                        cmd.CommandText = BASE_QUERY + " WHERE [Inv_Num] LIKE @InvNum OR [Supplier] LIKE @Supplier";
                        Utility.SqlHelper.AddWithLikeValue(cmd, "@InvNum", inValue, false);
                        Utility.SqlHelper.AddWithLikeValue(cmd, "@Supplier", inValue, false);

                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                rows.Add(new RecurringPayableDataRow(rs));
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
                }
            }

            /* Return the rows */
            return rows;
        }
    }
}
