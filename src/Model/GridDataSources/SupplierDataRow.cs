/*
 * Loads suppliers into grid rows with their address, payee, contact, terms, license and insurance
 * details, year-to-date invoice totals and counts of linked comments, notes, attachments, contacts
 * and mail. List takes a command from Database.DbLogon and gives it to a SupplierFind. It sets the
 * full select text, lets the find add its filter, binds the one-year date window and reads each
 * record through the private reader constructor. That constructor first runs the parameterless
 * one, so counts not returned by the query stay at -1. All properties but the audit ones are
 * read-only outside the class.
 */
using Zenlavo.Communication.Center;
using Zenlavo.Model.Find;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
    public class SupplierDataRow : ICommunicationsCounts
    {
        /**
         *  Wormhole SupplierRow Into Supplier DataGridViewRow
         */
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(SupplierDataRow).FullName);
        /// <summary>
        /// Private, so instances only come from List. Active starts true and every count starts at
        /// -1; HasPDFHistory and HasOrderTracking are never read from the query, so they keep -1.
        /// </summary>
        private SupplierDataRow()
        {
            SeqNum = 0;
            Supplier = "";
            Supl_Address1 = "";
            Supl_Address2 = "";
            Supl_City_State = "";
            Supl_Cont = "";
            Supl_Cont_Phone = "";
            FaxNumber = "";
            Account_No = "";
            Pay_To = "";
            Address1 = "";
            Address2 = "";
            City_State = "";
            Payee_Cont = "";
            Payee_Cont_Phone = "";
            Supl_Cont_FaxNumber = "";
            Terms_Days = 0;
            Active = true;
            Disc_Perc = 0.0;
            SupplierEMail = "";
            SalesRepEMail = "";
            ContractorLicense = "";
            ContractorLicenseBegin = null;
            ContractorLicenseEnd = null;
            SpecialtyLicense = "";
            SpecialtyLicenseBegin = null;
            SpecialtyLicenseEnd = null;
            SelfInsuranceCertificate = "";
            SelfInsuranceCertificateBegin = null;
            SelfInsuranceCertificateEnd = null;
            WorkersCompensationPolicy = "";
            WorkersCompensationPolicyBegin = null;
            WorkersCompensationPolicyEnd = null;
            YTDGross = 0.00;
            YTDNet = 0.00;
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
        /// Columns are read by position and must match the 44 columns, indices 0 to 43, in the
        /// select list built in List. Adding a column there shifts every later index. A NULL in a
        /// column read with a typed getter throws, and List catches it.
        /// </summary>
        private SupplierDataRow(SqlDataReader rs) : this()
        {
            SeqNum = rs.GetInt32(0);
            Supplier = rs.GetString(1);
            Supl_Address1 = rs.GetString(2);
            Supl_Address2 = rs.GetString(3);
            Supl_City_State = rs.GetString(4);
            Supl_Cont = rs.GetString(5);
            Supl_Cont_Phone = rs.GetString(6);
            FaxNumber = rs.GetString(7);
            Account_No = rs.GetString(8);
            Pay_To = rs.GetString(9);
            Address1 = rs.GetString(10);
            Address2 = rs.GetString(11);
            City_State = rs.GetString(12);
            Payee_Cont = rs.GetString(13);
            Payee_Cont_Phone = rs.GetString(14);
            Supl_Cont_FaxNumber = rs.GetString(15);
            // GetInt16 requires the column to be a smallint; any other type throws an
            // InvalidCastException, and List then returns an empty list.
            Terms_Days = rs.GetInt16(16);
            // The table stores an inactive flag, so it is negated. A stored flag that converts to
            // true gives Active false, and a value that fails to convert falls back to false and
            // so gives Active true.
            Active = !Utility.Utilities.ConvertType<bool>(rs.GetByte(17),false);
            Disc_Perc = rs.GetDouble(18);
            SupplierEMail = rs.GetString(19);
            SalesRepEMail = rs.GetString(20);
            ContractorLicense = rs.GetString(21);
            // License and insurance dates are stored as text and parsed by Date.DateFromString.
            ContractorLicenseBegin = Types.Date.DateFromString(rs.GetString(22));
            ContractorLicenseEnd = Types.Date.DateFromString(rs.GetString(23));
            SpecialtyLicense = rs.GetString(24);
            SpecialtyLicenseBegin = Types.Date.DateFromString(rs.GetString(25));
            SpecialtyLicenseEnd = Types.Date.DateFromString(rs.GetString(26));
            SelfInsuranceCertificate = rs.GetString(27);
            SelfInsuranceCertificateBegin = Types.Date.DateFromString(rs.GetString(28));
            SelfInsuranceCertificateEnd = Types.Date.DateFromString(rs.GetString(29));
            WorkersCompensationPolicy = rs.GetString(30);
            WorkersCompensationPolicyBegin = Types.Date.DateFromString(rs.GetString(31));
            WorkersCompensationPolicyEnd = Types.Date.DateFromString(rs.GetString(32));
            // Year-to-date totals cover only invoices in the date window List binds, and are 0 for
            // a supplier with none.
            YTDGross = rs.GetDouble(33);
            YTDNet = rs.GetDouble(34);
            // Counts map in query order: comments under file code 022 become notes, CMNOTES rows
            // become remarks, picture type 20 becomes attachments, CMCNTCTS rows become contacts
            // and the mail rows become interoffice mail.
            HasNotes = rs.GetInt32(35);
            HasRemarks = rs.GetInt32(36);
            HasAttachments = rs.GetInt32(37);
            HasContacts = rs.GetInt32(38);
            HasInterofficeMail = rs.GetInt32(39);
            InsertedBy = rs.GetString(40);
            InsertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 41);
            LastChangedBy = rs.GetString(42);
            LastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 43);
        }

        public int SeqNum { get; private set; }

        public string Supplier { get; private set; }

        public string Supl_Address1 { get; private set; }

        public string Supl_Address2 { get; private set; }

        public string Supl_City_State { get; private set; }

        public string Supl_Cont { get; private set; }

        public string Supl_Cont_Phone { get; private set; }

        public string FaxNumber { get; private set; }

        public string SupplierEMail { get; private set; }

        public string SalesRepEMail { get; private set; }

        public string Account_No { get; private set; }

        public string Pay_To { get; private set; }

        public string Address1 { get; private set; }

        public string Address2 { get; private set; }

        public string City_State { get; private set; }

        public string Payee_Cont { get; private set; }

        public string Payee_Cont_Phone { get; private set; }

        public string Supl_Cont_FaxNumber { get; private set; }

        public short Terms_Days { get; private set; }

        public bool Active { get; private set; }

        public double Disc_Perc { get; private set; }

        public string ContractorLicense { get; private set; }

        public Types.Date ContractorLicenseBegin { get; private set; }

        public Types.Date ContractorLicenseEnd { get; private set; }

        public string SpecialtyLicense { get; private set; }

        public Types.Date SpecialtyLicenseBegin { get; private set; }

        public Types.Date SpecialtyLicenseEnd { get; private set; }

        public string SelfInsuranceCertificate { get; private set; }

        public Types.Date SelfInsuranceCertificateBegin { get; private set; }

        public Types.Date SelfInsuranceCertificateEnd { get; private set; }

        public string WorkersCompensationPolicy { get; private set; }

        public Types.Date WorkersCompensationPolicyBegin { get; private set; }

        public Types.Date WorkersCompensationPolicyEnd { get; private set; }

        public double YTDGross { get; private set; }

        public double YTDNet { get; private set; }

        public int HasNotes { get; private set; }

        public int HasRemarks { get; private set; }

        public int HasAttachments { get; private set; }

        public int HasContacts { get; private set; }

        public int HasPDFHistory { get; private set; }

        public int HasOrderTracking { get; private set; }

        public int HasInterofficeMail { get; private set; }

        /// <summary>
        /// Audit fields keep public setters while the rest are settable only inside the class.
        /// </summary>
        public string InsertedBy { get; set; }

        public DateTime? InsertedDateTime { get; set; }

        public string LastChangedBy { get; set; }

        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Runs one query per call; the supplier filter comes from the find object and the totals
        /// window from today's date, so results change as days pass.
        /// </summary>
        public static List<SupplierDataRow> List(SupplierFind inSupplierFind)
        {
            List<SupplierDataRow> rows = new List<SupplierDataRow>();
            /* Setup SQLCommand */

            try
            {
                // The command is disposed when the block ends; the find object still holds it
                // afterwards.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    inSupplierFind.SqlCommand = cmd;
                    // The APTotals subquery sums each supplier's ActsPay invoices in the window.
                    // Gross is Discountable plus Non_Disc, and net subtracts Discountable times
                    // Disc_Rate, each sum rounded to cents. Two invoices of 100, 20 at rate 0.02
                    // and 50, 0 at rate 0.1 give gross 170.00 and net 118.00 + 45.00 = 163.00. The
                    // left join and ISNULL give 0 for suppliers with no invoices in range.
                    inSupplierFind.SqlCommand.CommandText = "SELECT [Supplier].[SeqNum], [Supplier].[Supplier], [Supplier].[Supl_Address1], " +
            "[Supplier].[Supl_Address2], [Supplier].[Supl_City_State], [Supplier].[Supl_Cont], [Supplier].[Supl_Cont_Phone], [Supplier].[FaxNumber], [Supplier].[Account_No], [Supplier].[Pay_To], " +
            "[Supplier].[Address1], [Supplier].[Address2], [Supplier].[City_State], [Supplier].[Payee_Cont], [Supplier].[Payee_Cont_Phone], [Supplier].[Supl_Cont_FaxNumber], [Supplier].[Terms_Days], " +
            "[Supplier].[InActive], [Supplier].[Disc_Perc], [Supplier].[EMail], [Supplier].[SalesRepEMail],[Supplier].[ContractorLic],[Supplier].[ContractorLicBegin],[Supplier].[ContractorLicEnd],[Supplier].[SpecialtyLic], " +
            "[Supplier].[SpecialtyLicBegin],[Supplier].[SpecialtyLicEnd],[Supplier].[SelfInsCert], [Supplier].[SelfInsCertBegin], [Supplier].[SelfInsCertEnd], [Supplier].[WorkCompPolicy], [Supplier].[WorkCompPolicyBegin]," +
            "[Supplier].[WorkCompPolicyEnd],ISNull([APTotals].[GrsTotal],0) [GrsTotal],ISNull([APTotals].[NetTotal],0) [NetTotal], (SELECT COUNT(*) FROM [dbo].[comments] WITH(NOLOCK) WHERE [FileCode]='022' AND [RecSeqNum]=[Supplier].[SeqNum]), (SELECT COUNT(*) FROM [dbo].[CMNOTES] WITH(NOLOCK) WHERE [RelatedTable]=3 AND [RelatedTableID]=[Supplier].[SeqNum]), (SELECT COUNT(*) FROM [dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE [InvType]=20 AND [ParamOne]=[Supplier].[SeqNum]), (SELECT COUNT(*) FROM [dbo].[CMCNTCTS] WITH(NOLOCK) WHERE [RelatedTable]=3 AND [RelatedTableID]=[Supplier].[SeqNum])," +
            "(SELECT COUNT(*) FROM [dbo].[RFMSMAIL] WITH(NOLOCK) WHERE [TableName]='Supplier' AND[Key1]='SUPPLIER' AND [RelatedTableID]=[Supplier].[SeqNum]),[Supplier].[InsertedBy],[Supplier].[InsertedDateTime],[Supplier].[LastChangedBy],[Supplier].[LastChangedDateTime] " +
            "FROM [dbo].[Supplier] WITH(NOLOCK) " +
            "LEFT OUTER JOIN (SELECT [Supplier],ROUND(SUM([Discountable]+[Non_Disc]),2) [GrsTotal],ROUND(SUM(([Discountable]+[Non_Disc]) - [Discountable]*[Disc_Rate]),2) [NetTotal] FROM [ActsPay] WITH(NOLOCK) " +
            "WHERE [Inv_Date] BETWEEN @NetDateFrom AND @NetDateTo GROUP BY [Supplier]) APTotals ON [Supplier].[Supplier] = [APTotals].[Supplier]";
            
                    // Called after CommandText is set, so the filter is built onto this query
                    // rather than an earlier one.
                    inSupplierFind.BuildFilter(false);
                    // Both window parameters must be bound before ExecuteReader because the totals
                    // subquery uses them whatever the filter. BETWEEN makes the range include both
                    // ends, a rolling year back from today.
                    Utility.SqlHelper.AddWithValue(inSupplierFind.SqlCommand, "@NetDateFrom", Types.Date.Now.AddYears(-1));
                    Utility.SqlHelper.AddWithValue(inSupplierFind.SqlCommand, "@NetDateTo", Types.Date.Now);

                    using (SqlDataReader rs = inSupplierFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rows.Add(new SupplierDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The list is replaced before logging, so rows read before the failure are not
                // returned.
                rows = new List<SupplierDataRow>();
                LOG.Error(e);
            }
            /* Return the rows */
            return rows;
        }
    }
}
