/*
 * Loads accounts-payable invoices from ActsPay into rows for a grid, each carrying the invoice
 * amounts, dates, status, payee and the counts of linked comments, attachments, notes, inventory
 * and mail. List takes a command from Database.DbLogon and gives it to a PayableFind. It sets
 * BASE_QUERY and the @C1 parameter, lets the find add its filter, then reads every result through
 * the private reader constructor. That constructor first runs the public one, so any count the
 * query does not return stays at -1. Column positions in BASE_QUERY and the reader indices must
 * stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using System.Text;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Communication.Center;

namespace Zenlavo.Model.GridDataSources
{
    public class PayableDataRow : ICommunicationsCounts
    {
        /**
         *  Wormhole PayableRow Info to DataGridView Row
         */
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PayableDataRow).FullName);
        /// <summary>
        /// Has no WHERE clause of its own. Column 20 is the check amount: Discountable plus
        /// Non_Disc minus the discount rounded to cents, so 100, 20 and a rate of 0.02 give 100 +
        /// 20 - 2.00 = 118.00. Column 23 adds the ItemInventory and RollInventory matches for the
        /// same supplier and invoice. Column 30 is 1 only when the supplier has both a bank account
        /// number and a TrNumber. The left joins keep payables with no APToIns or Supplier row, and
        /// COALESCE fills blanks for them. A payable with several APToIns matches comes back once
        /// per match.
        /// </summary>
        private static string BASE_QUERY = "Select [ActsPay].[SeqNum], [ActsPay].[Tagged], [ActsPay].[Inv_Num], [ActsPay].[Inv_Date], " +
            "[ActsPay].[Supplier], [ActsPay].[Due_Date],  [ActsPay].[Disc_Rate], [ActsPay].[Discountable], [ActsPay].[Inv_Tot],[ActsPay].[Non_Disc],[ActsPay].[Date_Paid], " +
            "[ActsPay].[Chk_Num], [ActsPay].[Status], [ActsPay].[Chk_Act], [ActsPay].[Trans_Date], [ActsPay].[Origin], [ActsPay].[EditedAfterCosting], " +
            "(Select Count(*) From Comments Where [ActsPay].[SeqNum] = [Comments].[RecSeqNum] AND [Comments].[FileCode] = '001' AND [Comments].[AddlInfo] = 'A/P'), " +
            "(Select Count(*) From Comments Where [ActsPay].[SeqNum] = RecSeqNum AND [Comments].[FileCode] = '001' AND AddlInfo = 'REMIT'), " +
            "COALESCE([APToIns].[OEInv_Num],''), [ActsPay].[Discountable] + [ActsPay].[Non_Disc] - (Round([ActsPay].[Discountable] * [ActsPay].[Disc_Rate],2)), " +
            "COALESCE([Supplier].[Pay_To],''), (Select Count(*) From [ZENLAVOPict] Where [InvType]=15 AND CAST([ActsPay].[SeqNum] as varchar(20)) = [ZENLAVOPict].[ParamOne]), " +
            "(Select Count(*) From [ItemInventory] Where [Supplier] = [ActsPay].[Supplier] AND [Inv_Num] = [ActsPay].[Inv_Num]) +  " +
            "(Select Count(*) From [RollInventory] Where [Supplier] = [ActsPay].[Supplier] AND [Inv_Num] = [ActsPay].[Inv_Num]) as HasInventory, " +
            "(Select Count(*) From [CMNotes] Where [RelatedTable] = @C1 AND [RelatedTableID] = [ActsPay].[SeqNum])," + 
            "(Select Count(*) From [RFMSMAIL] Where [TableName] = 'ActsPay' AND [Key1] = 'A/P' AND [RelatedTableID] = [ActsPay].[SeqNum]), [ActsPay].[InsertedBy],[ActsPay].[InsertedDateTime],[ActsPay].[LastChangedBy],[ActsPay].[LastChangedDateTime], " +
            "IsNull(Case When [Supplier].[BankActNumber] != '' AND [Supplier].[TrNumber] != '' Then 1 Else 0 End,0) " +
            " From dbo.[ActsPay] with (NOLOCK) " +  
            "Left Outer Join [APToIns] with (NOLOCK) On [ActsPay].[Supplier] = [APToIns].[Supplier] AND [ActsPay].[Inv_Num] = [APToIns].[APInv_Num] " +
            "Left Outer Join [Supplier] with (NOLOCK) On [ActsPay].[Supplier] = [Supplier].[Supplier]";
        /// <summary>
        /// Gives a blank open payable with unknown origin; the reader constructor runs this first
        /// so columns it never reads keep these defaults.
        /// </summary>
        public PayableDataRow()
        {
            SeqNum = 0;
            Tagged = false;
            InvoiceNumber = "";
            InvoiceDate = null;
            Supplier = "";
            DueDate = null;
            DiscRate = 0.00;
            Discountable = 0.00;
            NonDisc = 0.00;
            InvoiceTotal = 0.00;
            DatePaid = null;
            CheckNumber = "";
            StatusFlag = Flags.PayableStatus.Open;
            CheckAccount = "";
            TransDate = null;
            OriginFlag = PayableOrigin.Unknown;
            EditedAfterCosting = false;
            OrderAppliedTo = "";
            CheckAmount = 0.00;
            Payee = "";
            HasInventory = false;
            /* Set to -1 so they do NOT show up until a COUNT() is done */
            HasAttachments = -1;
            HasNotes = -1;
            HasRemarks = -1;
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
        /// Reads columns by position, so each index must match the select list in BASE_QUERY, and
        /// inserting a column there shifts every later index. HasContacts, HasPDFHistory and
        /// HasOrderTracking are not in the query and stay at -1. A type mismatch or NULL in a
        /// column read with a typed getter throws, and List catches it.
        /// </summary>
        private PayableDataRow(SqlDataReader rs) : this()
        {
            SeqNum = rs.GetInt32(0);
            Tagged = Utility.Utilities.ConvertType<bool>(rs.GetByte(1), false);
            InvoiceNumber = rs.GetString(2);
            InvoiceDate = Date.DateFromString(rs.GetString(3));
            Supplier = rs.GetString(4);
            DueDate = Date.DateFromString(rs.GetString(5));
            DiscRate = rs.GetDouble(6);
            Discountable = rs.GetDouble(7);
            InvoiceTotal = rs.GetDouble(8);
            NonDisc = rs.GetDouble(9);
            DatePaid = Date.DateFromString(rs.GetString(10));
            CheckNumber = rs.GetString(11);
            // Must come after Tagged and DatePaid are read, since the status is worked out from
            // the status text together with those two; placed earlier it would receive false and
            // null.
            StatusFlag = PayableStatusHelper.Get(rs.GetString(12), Tagged, DatePaid);
            CheckAccount = rs.GetString(13);
            TransDate = Date.DateFromString(rs.GetString(14));
            OriginFlag = PayableOriginHelper.Get(rs.GetInt32(15));
            EditedAfterCosting = Utility.Utilities.ConvertType<bool>(rs.GetByte(16), false);
            // Notes combine the A/P and REMIT comment counts, so 2 and 1 give 3.
            HasNotes = Utility.Utilities.ConvertType<int>(rs.GetInt32(17), 0) + Utility.Utilities.ConvertType<int>(rs.GetInt32(18), 0);
            OrderAppliedTo = rs.GetString(19);
            CheckAmount = rs.GetDouble(20);
            Payee = rs.GetString(21);
            HasAttachments = Utility.Utilities.ConvertType<int>(rs.GetInt32(22), 0);
            // Column 23 is the summed inventory count, turned into a flag.
            HasInventory = Utility.Utilities.ConvertType<bool>(rs.GetInt32(23), false);
            // Remarks come from CMNotes rows matched through the @C1 value that List binds.
            HasRemarks = Utility.Utilities.ConvertType<int>(rs.GetInt32(24), 0);
            HasInterofficeMail = Utility.Utilities.ConvertType<int>(rs.GetInt32(25), 0);
            InsertedBy = rs.GetString(26);
            InsertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 27);
            LastChangedBy = rs.GetString(28);
            LastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 29);
            CanEFT = Utility.Utilities.ConvertType<bool>(rs.GetInt32(30), false);
        }

        public int SeqNum { get; set; }

        public bool Tagged { get; set; }

        public string InvoiceNumber { get; set; }

        public Date InvoiceDate { get; set; }

        public string Supplier { get; set; }

        public Date DueDate { get; set; }

        public double DiscRate { get; set; }

        public double Discountable { get; set; }

        public double InvoiceTotal { get; set; }

        public double NonDisc { get; set; }

        public Date DatePaid { get; set; }

        public string CheckNumber { get; set; }

        public Flags.PayableStatus StatusFlag { get; set; }

        public string CheckAccount { get; set; }

        public Date TransDate { get; set; }

        public PayableOrigin OriginFlag { get; set; }

        public bool EditedAfterCosting { get; set; }

        public string OrderAppliedTo { get; set; }

        public double CheckAmount { get; set; }

        public string Payee { get; set; }

        public bool HasInventory { get; set; }

        public int HasAttachments { get; set; }

        public int HasNotes { get; set; }

        public int HasRemarks { get; set; }

        public int HasContacts { get; set; }

        public int HasPDFHistory { get; set; }

        public int HasOrderTracking { get; set; }

        public int HasInterofficeMail { get; set; }

        public string InsertedBy { get; set; }

        public DateTime? InsertedDateTime { get; set; }

        public string LastChangedBy { get; set; }

        public DateTime? LastChangedDateTime { get; set; }

        public bool CanEFT { get; set; }

        /// <summary>
        /// The find object takes over the command, and its filter is added to BASE_QUERY. Any error
        /// gives an empty list, and the error is logged.
        /// </summary>
        public static List<PayableDataRow> List(PayableFind inPayableFind)
        {
            List<PayableDataRow> rows = new List<PayableDataRow>();
            /* Setup SQLCommand */
            try
            {
                // The command is disposed when this block ends, after the reader has been drained;
                // the find object still holds its reference to it.
                using (SqlCommand SqlCommand = Database.DbLogon.SqlCommand)
                {
                    inPayableFind.SqlCommand = SqlCommand;
                    // The query text has to be set before BuildFilter runs so the filter lands on
                    // BASE_QUERY, and every call restarts from the base text.
                    inPayableFind.SqlCommand.CommandText = BASE_QUERY;
                    // Binds the value 13 that the CMNotes subquery compares with RelatedTable.
                    Utility.SqlHelper.AddWithValue(inPayableFind.SqlCommand, "@C1", 13);
                    inPayableFind.BuildFilter(false);

                    using (SqlDataReader rs = inPayableFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rows.Add(new PayableDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Failed to load payables list");
                // Drops any rows read before the failure, so the caller gets nothing rather than
                // part of the list.
                rows = new List<PayableDataRow>();
            }
            /* Return the rows */
            return rows;
        }
    }
}
