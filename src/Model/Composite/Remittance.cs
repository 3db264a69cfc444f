/*
 * Holds one accounts-payable payable for the remittance report, together with supplier payee
 * details, its detail lines and an optional remittance note. List runs BASEQUERY with a
 * paid-status filter and a restriction to the given payable sequence numbers, and builds one
 * Remittance per row, keyed by APSeqNum. It then adds the detail lines to the remittances they
 * belong to. It also fetches remittance-note comments for all results in one bulk call, matched
 * back through CommentRecordSeqNum, which is the APSeqNum. The check-based overload first finds
 * the payables paid by one check and then passes their sequence numbers to the first overload.
 */
using NLog;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Zenlavo.Model.Composite
{
    //This class servers as datacontainer for AP Remittance Report

    public class Remittance : ICommentRecSeqnumProvider
    {
        #region Properties

        [JsonProperty]
        public int APSeqNum { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string Payee { get; set; }
        /// <summary>
        /// Excluded from JSON. The reader constructor fills it with the same value as Supplier.
        /// </summary>
        [JsonIgnore]
        public string SinglePayeeSupplierName { get; set; }
        [JsonProperty]
        public string InvoiceNumber { get; set; }
        [JsonProperty]
        public Date InvoiceDate { get; set; }
        [JsonProperty]
        public Date DueDate { get; set; }
        [JsonProperty]
        public double InvoiceTotal { get; set; }
        [JsonProperty]
        public double DiscountAmount { get; set; }
        [JsonProperty]
        public double PayAmount { get; set; }
        [JsonProperty]
        public string RemittanceNote { get; set; }
        /// <summary>
        /// Links this payable to its comments. List uses it to find the remittance each
        /// bulk-fetched comment belongs to.
        /// </summary>
        [JsonIgnore]
        public int CommentRecordSeqNum
        {
            get { return APSeqNum; }
        }
        /// <summary>
        /// Comes from the joined Supplier table. It is empty when no supplier row matches, because
        /// of the left join and Coalesce.
        /// </summary>
        [JsonIgnore]
        public string SupplierTableSupplier { get; set; }
        [JsonProperty]
        public string SupplierAccountNumber { get; set; }
        [JsonProperty]
        public string RemittanceEMailAddress { get; set; }
        [JsonProperty]
        public string PayeeAddress1 { get; set; }
        [JsonProperty]
        public string PayeeAddress2 { get; set; }
        [JsonProperty]
        public string PayeeCityStateZip { get; set; }
        [JsonProperty]
        public List<PayableDetailJsonModel> RemitDetails { get; set; }

        #endregion

        #region Construction
        /// <summary>
        /// Starts every string empty, amounts at 0, dates null and the detail list empty.
        /// Deserialized and reader-built objects both begin from these values.
        /// </summary>
        [JsonConstructor]
        public Remittance()
        {
            this.APSeqNum = 0;
            this.Supplier = "";
            this.Payee = "";
            this.InvoiceNumber = "";
            this.InvoiceDate = null;
            this.DueDate = null;
            this.InvoiceTotal = 0;
            this.DiscountAmount = 0;
            this.PayAmount = 0;
            this.RemittanceNote = "";

            this.SupplierTableSupplier = "";
            this.SupplierAccountNumber = "";
            this.RemittanceEMailAddress = "";
            this.PayeeAddress1 = "";
            this.PayeeAddress2 = "";
            this.PayeeCityStateZip = "";
            this.RemitDetails = new List<PayableDetailJsonModel>();
        }

        /// <summary>
        /// Column positions must match the select order of BASEQUERY. Dates come back as strings
        /// and are parsed with Date.DateFromString. Columns 8 to 14 are wrapped in Coalesce or
        /// IsNull, so they come back empty when no supplier row is joined.
        /// </summary>
        public Remittance(SqlDataReader rs): this()
        {
            this.APSeqNum = rs.GetInt32(0);
            this.Supplier = rs.GetString(1);
            this.InvoiceNumber = rs.GetString(2);
            this.InvoiceDate = Date.DateFromString(rs.GetString(3));
            this.DueDate = Date.DateFromString(rs.GetString(4));
            this.InvoiceTotal = rs.GetDouble(5);
            this.DiscountAmount = rs.GetDouble(6);
            this.PayAmount = rs.GetDouble(7);
            this.Payee = rs.GetString(8);

            this.SupplierTableSupplier = rs.GetString(9);
            this.SupplierAccountNumber = rs.GetString(10);
            this.RemittanceEMailAddress = rs.GetString(11);
            this.PayeeAddress1 = rs.GetString(12);
            this.PayeeAddress2 = rs.GetString(13);
            this.PayeeCityStateZip = rs.GetString(14);
            SinglePayeeSupplierName = this.Supplier;
        }

        #endregion

        #region Static
        /// <summary>
        /// Column 5 is the invoice total, Discountable plus Non_Disc. Column 6 is the discount,
        /// Discountable times Disc_Rate rounded to 2 places. Column 7 is the total minus that
        /// discount. Example: Discountable 100, Non_Disc 20, Disc_Rate 0.02 gives 120, 2.00 and
        /// 118.00. There is no Where clause; callers append their own.
        /// </summary>
        public static string BASEQUERY = @"Select " +
                                         // 0 //1     //2  //3  //4  //5 //6        //7
                                         "[ActsPay].[SeqNum]" +
                                         ",[ActsPay].[Supplier]" +
                                         ",[ActsPay].[Inv_Num]" +
                                         ",[ActsPay].[Inv_Date]" +
                                         ",[ActsPay].[Due_Date]" +
                                         ",[ActsPay].[Discountable]+ [ActsPay].[Non_Disc]" +//5
                                         ",Round([ActsPay].[Discountable] * [ActsPay].[Disc_Rate],2)" +//6
                                         ",Round((([ActsPay].[Discountable]+ [ActsPay].[Non_Disc]) - Round(([ActsPay].[Discountable] * [ActsPay].[Disc_Rate]),2)),2)" +//7

                                         //8              //9							   //10
                                         ",Coalesce([Pay_To],'')"+   
                                         ",Coalesce([Supplier].[Supplier],'')" +                                        
                                         ",Coalesce([Supplier].[Account_No],'')" +

                                         //11                   //12				   //13					//14
                                         ",IsNull(RemittanceEMail,'')" +
                                         ",IsNull([Supplier].[Address1],'')" +
                                         ",IsNull([Supplier].[Address2],'')" +
                                         ",IsNull([Supplier].[City_State],'')" +
                                        " From [dbo].[ActsPay] " +
                                        "Left Outer Join [dbo].[Supplier] on [ActsPay].[Supplier] = [Supplier].[Supplier]"
                                        ;

        public static List<Remittance> List(List<int> inAPSeqNums,
            Zenlavo.Model.Flags.RemittancePaidSelectorFlag remittanceStatus = RemittancePaidSelectorFlag.Unpaid)
        {
            #region Start

            // Keyed by APSeqNum, so detail lines and comments can be matched to their payable by
            // number.
            Dictionary<int, Remittance> remNote = new Dictionary<int, Remittance>();
            List<Remittance> retVal = new List<Remittance>();

            #endregion

            using (SqlCommand comm = Database.DbLogon.SqlCommand)
            {
                if (inAPSeqNums == null || inAPSeqNums.Count < 1)
                {
                    // A null or empty list is replaced by the payables currently flagged, so
                    // callers can omit the numbers.
                    inAPSeqNums = Payable.GetFlaggedPayableSeqNums();
                }

                #region Build Query
                // All three filters exclude status 'V'. Paid and Unpaid differ only in whether
                // Date_Paid is an empty string.
                switch (remittanceStatus)
                {
                    case RemittancePaidSelectorFlag.All:
                        comm.CommandText = BASEQUERY + " Where [ActsPay].[Status] <> 'V'";
                        break;

                    case RemittancePaidSelectorFlag.Paid:
                        comm.CommandText = BASEQUERY + " Where [ActsPay].[Status] <> 'V' AND [Actspay].[Date_Paid] <> ''";
                        break;

                    case RemittancePaidSelectorFlag.Unpaid:
                        comm.CommandText = BASEQUERY + " Where [ActsPay].[Status] <> 'V' AND [Actspay].[Date_Paid] = ''";
                        break;
                }
                // Restricts the query to the chosen payable sequence numbers, with parameters
                // named from the "@P" prefix.
                SqlHelper.AddSqlInClause(comm, "@P", "[ActsPay].[SeqNum]", inAPSeqNums, true);
                #endregion


                #region Remettance Detail

                using (SqlDataReader rs = comm.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        Remittance remit = new Remittance(rs);
                        remNote.Add(remit.APSeqNum, remit);
                    }

                    // Details are loaded for every requested number. Details of a payable that the
                    // status filter dropped have no key in the dictionary and are skipped.
                    List<APDetail> details = APDetail.List(inAPSeqNums);
                    if (details != null)
                    {
                        foreach (APDetail detail in details)
                        {
                            if (remNote.ContainsKey(detail.APSeqNum))
                            {
                                remNote[detail.APSeqNum].RemitDetails.Add(new PayableDetailJsonModel(new Composite.PayableDetail(detail, true, true)));
                            }
                        }
                    }
                }
                #endregion


                #region Remittance Comment

                // The result list and the single comment fetch happen only if some payable was
                // found; otherwise an empty list is returned.
                if (remNote.Count > 0)
                {
                    foreach (KeyValuePair<int, Remittance> item in remNote)
                    {
                        retVal.Add(item.Value);
                    }
                    Dictionary<Int32, CommentsBuffer> buffer =
                        CommentsBuffer.BulkFecth<Remittance>(CommentType.RemitNote, retVal);

                    foreach (KeyValuePair<Int32, CommentsBuffer> commentBuf in buffer)
                    {
                        // Buffer entries with SeqNum 0 are skipped, so those remittances keep an
                        // empty note.
                        if (commentBuf.Value.SeqNum != 0)
                        {
                            Remittance remit = remNote[commentBuf.Value.Provider.CommentRecordSeqNum];
                            if (remit != null)
                            {
                                remit.RemittanceNote = commentBuf.Value.Html;
                            }
                        }
                    }
                }
                #endregion

            }

            return retVal;
        }

        public static List<Remittance> List(string inCheckingAccountNumber,string inCheckNumber, 
            Zenlavo.Model.Flags.RemittancePaidSelectorFlag remittanceStatus = RemittancePaidSelectorFlag.Unpaid)
        {
            List<int> apSeqNums = new List<int>();

            using (SqlCommand comm = Database.DbLogon.SqlCommand)
            { 
                comm.CommandText = "Select [ActsPay].[SeqNum] " +
                    "From [ActsPay] " +
                    "Where [ActsPay].[Chk_Act] = @P1 AND [ActsPay].[Chk_Num] = @P2";
                SqlHelper.AddWithValue(comm,"@P1",inCheckingAccountNumber);
                // Pads the check number to six characters with leading spaces, so "1234" is
                // compared as "  1234". Longer values are left as they are.
                SqlHelper.AddWithValue(comm,"@P2",inCheckNumber.PadLeft(6,' '));
                using (SqlDataReader rs = comm.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        apSeqNums.Add(rs.GetInt32(0));
                    }
                }
            }
            // If the check matches no payables there is nothing to report, so an empty list is
            // returned.
            if (apSeqNums.Count < 1)
            {
                return new List<Remittance>();
            }
            // The list here is never empty, so the other overload cannot fall back to the flagged
            // payables.
            return Remittance.List(apSeqNums, remittanceStatus);
        }


        #endregion

    }

}
