/*
 * Maps one row of the [dbo].[Manufacturer] table to an object and back. Each editable column has a
 * public property and a private underscore field that holds the value last read from or written to
 * the database. Constructors and Init set both copies, while callers change only the property, so
 * Save's UPDATE path can compare the two and send just the changed columns. Save chooses INSERT or
 * UPDATE by whether SeqNum is non-zero, runs PreSave and the validator first, and calls Refresh
 * after a successful write so both copies match the stored row, including the audit columns that
 * Save never writes. Refresh, the two Get overloads, ListNames and Delete read or remove rows by
 * SeqNum, and the reads share the column list in BASE_QUERY, whose column order Init depends on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// The overridden members (ExistsInDatabase, IsInsert, Save, Delete, Refresh, PreSave,
    /// GetDataValidator) plug this table into AbstractModel; the hooks PreSave, PostSave,
    /// PostDelete and AddOnInit are called on this instance at fixed points of the operations
    /// below.
    /// </summary>
    public class Manufacturer : AbstractModel
    {
        /// <summary>
        /// NLog logger named after the full type name; Save, Refresh, both Get overloads and Delete
        /// send caught exceptions to it, while ListNames does not log.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Zenlavo.Model.Common.Manufacturer).FullName);

        #region Constants

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly String TABLE = "Manufacturer";

        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_Manf = "Manufacturer";
        public static readonly String CN_Manf_Address1 = "Manf_Address1";
        public static readonly String CN_Manf_Address2 = "Manf_Address2";
        public static readonly String CN_Manf_City_State = "Manf_City_State";
        public static readonly String CN_Manf_Cont = "Manf_Cont";
        public static readonly String CN_Manf_Cont_Phone = "Manf_Cont_Phone";
        public static readonly String CN_Pay_To = "Pay_To";
        public static readonly String CN_Address1 = "Address1";
        public static readonly String CN_Address2 = "Address2";
        public static readonly String CN_City_State = "City_State";
        public static readonly String CN_Payee_Cont = "Payee_Cont";
        public static readonly String CN_Payee_Cont_Phone = "Payee_Cont_Phone";
        public static readonly String CN_Terms_Days = "Terms_Days";
        public static readonly String CN_Disc_Perc = "Disc_Perc";
        public static readonly String CN_Ytd_Purch_Grs = "Ytd_Purch_Grs";
        public static readonly String CN_Ytd_Purch_Net = "Ytd_Purch_Net";
        public static readonly String CN_Account_No = "Account_No";
        public static readonly String CN_EmailAddress1 = "EmailAddress1";
        public static readonly String CN_EmailAddress2 = "EmailAddress2";
        public static readonly String CN_Extra = "Extra";
        public static readonly String CN_Extra2 = "Extra2";
        /// <summary>
        /// The four audit columns appear in BASE_QUERY and are read by Init, but neither the INSERT
        /// nor the UPDATE built in Save writes them.
        /// </summary>
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Maximum lengths of the VarChar columns, passed as parameter sizes in Save; the numeric
        /// and date columns have no size constant.
        /// </summary>
        public static readonly int MANUFACTURER_SIZE = 80;
        public static readonly int MANF_ADDRESS1_SIZE = 30;
        public static readonly int MANF_ADDRESS2_SIZE = 30;
        public static readonly int MANF_CITY_STATE_SIZE = 30;
        public static readonly int MANF_CONT_SIZE = 30;
        public static readonly int MANF_CONT_PHONE_SIZE = 12;
        public static readonly int PAY_TO_SIZE = 80;
        public static readonly int ADDRESS1_SIZE = 30;
        public static readonly int ADDRESS2_SIZE = 30;
        public static readonly int CITY_STATE_SIZE = 30;
        public static readonly int PAYEE_CONT_SIZE = 30;
        public static readonly int PAYEE_CONT_PHONE_SIZE = 12;
        public static readonly int ACCOUNT_NO_SIZE = 25;
        public static readonly int EMAILADDRESS1_SIZE = 100;
        public static readonly int EMAILADDRESS2_SIZE = 100;
        public static readonly int EXTRA_SIZE = 12;
        public static readonly int EXTRA2_SIZE = 11;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column list shared by Refresh and both Get overloads. Init reads the results by ordinal,
        /// so the order here must stay in step with the indexes 0 to 25 in Init. The trailing space
        /// lets callers append WHERE directly, and WITH(NOLOCK) is a SQL Server table hint that
        /// reads without shared locks, so a read can see uncommitted rows.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
                                            "[Manufacturer].[SeqNum]" +
                                            ",[Manufacturer].[Manufacturer]" +
                                            ",[Manufacturer].[Manf_Address1]" +
                                            ",[Manufacturer].[Manf_Address2]" +
                                            ",[Manufacturer].[Manf_City_State]" +
                                            ",[Manufacturer].[Manf_Cont]" +
                                            ",[Manufacturer].[Manf_Cont_Phone]" +
                                            ",[Manufacturer].[Pay_To]" +
                                            ",[Manufacturer].[Address1]" +
                                            ",[Manufacturer].[Address2]" +
                                            ",[Manufacturer].[City_State]" +
                                            ",[Manufacturer].[Payee_Cont]" +
                                            ",[Manufacturer].[Payee_Cont_Phone]" +
                                            ",[Manufacturer].[Terms_Days]" +
                                            ",[Manufacturer].[Disc_Perc]" +
                                            ",[Manufacturer].[Ytd_Purch_Grs]" +
                                            ",[Manufacturer].[Ytd_Purch_Net]" +
                                            ",[Manufacturer].[Account_No]" +
                                            ",[Manufacturer].[EmailAddress1]" +
                                            ",[Manufacturer].[EmailAddress2]" +
                                            ",[Manufacturer].[Extra]" +
                                            ",[Manufacturer].[Extra2]" +
                                            ",[Manufacturer].[InsertedBy]" +
                                            ",[Manufacturer].[InsertedDateTime]" +
                                            ",[Manufacturer].[LastChangedBy]" +
                                            ",[Manufacturer].[LastChangedDateTime]" +
                                            " FROM [dbo].[Manufacturer] WITH(NOLOCK) ";

        #endregion

        #region Fields

        /// <summary>
        /// Snapshot of the values last loaded from or saved to the database, kept beside each
        /// property. Save's UPDATE compares each property with its field, and ResetFromCached
        /// copies the fields back into the properties.
        /// </summary>
        private int _seqNum;
        private String _manf;
        private String _manf_Address1;
        private String _manf_Address2;
        private String _manf_City_State;
        private String _manf_Cont;
        private String _manf_Cont_Phone;
        private String _pay_To;
        private String _address1;
        private String _address2;
        private String _city_State;
        private String _payee_Cont;
        private String _payee_Cont_Phone;
        private System.Int16 _terms_Days;
        private System.Double _disc_Perc;
        private System.Double _ytd_Purch_Grs;
        private System.Double _ytd_Purch_Net;
        private String _account_No;
        private String _emailAddress1;
        private String _emailAddress2;
        private String _extra;
        private String _extra2;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets every property and its snapshot field to the same default (0, empty string, 0.0 or
        /// null). A new object therefore has no pending changes and, with SeqNum 0, counts as not
        /// yet in the database.
        /// </summary>
        public Manufacturer()
        {
            SeqNum = _seqNum = 0;
            Manf = _manf = "";
            Manf_Address1 = _manf_Address1 = "";
            Manf_Address2 = _manf_Address2 = "";
            Manf_City_State = _manf_City_State = "";
            Manf_Cont = _manf_Cont = "";
            Manf_Cont_Phone = _manf_Cont_Phone = "";
            Pay_To = _pay_To = "";
            Address1 = _address1 = "";
            Address2 = _address2 = "";
            City_State = _city_State = "";
            Payee_Cont = _payee_Cont = "";
            Payee_Cont_Phone = _payee_Cont_Phone = "";
            Terms_Days = _terms_Days = 0;
            Disc_Perc = _disc_Perc = 0.0;
            Ytd_Purch_Grs = _ytd_Purch_Grs = 0.0;
            Ytd_Purch_Net = _ytd_Purch_Net = 0.0;
            Account_No = _account_No = "";
            EmailAddress1 = _emailAddress1 = "";
            EmailAddress2 = _emailAddress2 = "";
            Extra = _extra = "";
            Extra2 = _extra2 = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // The default constructor passes true. The copy and reader constructors chain through
            // this(), so they run this call first and then call AddOnInit again with false once
            // their values are filled.
            this.AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance into both the properties and the snapshot fields. With
        /// clearPrimaryKey true (the default), SeqNum stays 0, so the copy reports IsInsert and its
        /// first Save inserts a new row. With false, it keeps the source SeqNum and a Save targets
        /// that row. The audit values are copied in both cases.
        /// </summary>
        public Manufacturer(
            Manufacturer manufacturer,
            Boolean clearPrimaryKey = true)
            : this()
        {

            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (manufacturer != null)
            {
                // Only SeqNum depends on clearPrimaryKey; all the other values below copy
                // unconditionally.
                if (!clearPrimaryKey) SeqNum = _seqNum = manufacturer.SeqNum;
                Manf = _manf = manufacturer.Manf;
                Manf_Address1 = _manf_Address1 = manufacturer.Manf_Address1;
                Manf_Address2 = _manf_Address2 = manufacturer.Manf_Address2;
                Manf_City_State = _manf_City_State = manufacturer.Manf_City_State;
                Manf_Cont = _manf_Cont = manufacturer.Manf_Cont;
                Manf_Cont_Phone = _manf_Cont_Phone = manufacturer.Manf_Cont_Phone;
                Pay_To = _pay_To = manufacturer.Pay_To;
                Address1 = _address1 = manufacturer.Address1;
                Address2 = _address2 = manufacturer.Address2;
                City_State = _city_State = manufacturer.City_State;
                Payee_Cont = _payee_Cont = manufacturer.Payee_Cont;
                Payee_Cont_Phone = _payee_Cont_Phone = manufacturer.Payee_Cont_Phone;
                Terms_Days = _terms_Days = manufacturer.Terms_Days;
                Disc_Perc = _disc_Perc = manufacturer.Disc_Perc;
                Ytd_Purch_Grs = _ytd_Purch_Grs = manufacturer.Ytd_Purch_Grs;
                Ytd_Purch_Net = _ytd_Purch_Net = manufacturer.Ytd_Purch_Net;
                Account_No = _account_No = manufacturer.Account_No;
                EmailAddress1 = _emailAddress1 = manufacturer.EmailAddress1;
                EmailAddress2 = _emailAddress2 = manufacturer.EmailAddress2;
                Extra = _extra = manufacturer.Extra;
                Extra2 = _extra2 = manufacturer.Extra2;
                InsertedBy = _insertedBy = manufacturer.InsertedBy;
                InsertedDateTime = _insertedDateTime = manufacturer.InsertedDateTime;
                LastChangedBy = _lastChangedBy = manufacturer.LastChangedBy;
                // Copying LastChangedDateTime matters when the key is kept, because the UPDATE in
                // Save puts this timestamp in its WHERE clause, so the copy can update the row
                // only while the stored timestamp still matches.
                LastChangedDateTime = _lastChangedDateTime = manufacturer.LastChangedDateTime;
                this.AddOnInit(false);
            }


        }


        /// <summary>
        /// Builds an instance from the reader's current row. this() sets the defaults first, then
        /// Init overwrites them. Get uses this constructor for each row it reads.
        /// </summary>
        internal Manufacturer(
            SqlDataReader rs)
            : this()
        {
            Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Fills properties and snapshot fields by ordinal in BASE_QUERY order: 0 SeqNum, 1 to 12
        /// the text columns from Manufacturer to Payee_Cont_Phone, 13 Terms_Days, 14 to 16 the
        /// three doubles, 17 to 22 text, 23 InsertedDateTime, 24 LastChangedBy, 25
        /// LastChangedDateTime. SqlDataReader getters do no type conversion and throw on a NULL
        /// value, so every column read here except the two dates must be non-null and of the
        /// matching SQL type. Because both copies receive the same value, the object has no pending
        /// changes afterwards.
        /// </summary>
        private void Init(
            SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            // Each text column passes through Utilities.EvalStringIgnoreTab before it is stored in
            // both copies.
            Manf = _manf = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Manf_Address1 = _manf_Address1 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Manf_Address2 = _manf_Address2 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Manf_City_State = _manf_City_State = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Manf_Cont = _manf_Cont = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Manf_Cont_Phone = _manf_Cont_Phone = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Pay_To = _pay_To = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Address1 = _address1 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Address2 = _address2 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            City_State = _city_State = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            Payee_Cont = _payee_Cont = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Payee_Cont_Phone = _payee_Cont_Phone = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            Terms_Days = _terms_Days = rs.GetInt16(13);
            Disc_Perc = _disc_Perc = rs.GetDouble(14);
            Ytd_Purch_Grs = _ytd_Purch_Grs = rs.GetDouble(15);
            Ytd_Purch_Net = _ytd_Purch_Net = rs.GetDouble(16);
            Account_No = _account_No = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            EmailAddress1 = _emailAddress1 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            EmailAddress2 = _emailAddress2 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            Extra = _extra = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            Extra2 = _extra2 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            // The date columns go through GetNullableDate rather than a plain getter, so these two
            // are the only columns read here that may hold NULL.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(23);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(25);
        }

        public void Merge(Manufacturer manufacturer)
        {
            if (manufacturer != null)
            {
                Manf = manufacturer.Manf;
                Manf_Address1 = manufacturer.Manf_Address1;
                Manf_Address2 = manufacturer.Manf_Address2;
                Manf_City_State = manufacturer.Manf_City_State;
                Manf_Cont = manufacturer.Manf_Cont;
                Manf_Cont_Phone = manufacturer.Manf_Cont_Phone;
                Pay_To = manufacturer.Pay_To;
                Address1 = manufacturer.Address1;
                Address2 = manufacturer.Address2;
                City_State = manufacturer.City_State;
                Payee_Cont = manufacturer.Payee_Cont;
                Payee_Cont_Phone = manufacturer.Payee_Cont_Phone;
                Terms_Days = manufacturer.Terms_Days;
                Disc_Perc = manufacturer.Disc_Perc;
                Ytd_Purch_Grs = manufacturer.Ytd_Purch_Grs;
                Ytd_Purch_Net = manufacturer.Ytd_Purch_Net;
                Account_No = manufacturer.Account_No;
                EmailAddress1 = manufacturer.EmailAddress1;
                EmailAddress2 = manufacturer.EmailAddress2;
                Extra = manufacturer.Extra;
                Extra2 = manufacturer.Extra2;
                InsertedBy = manufacturer.InsertedBy;
                // Audit values are merged as well. Save never writes them, but the merged
                // LastChangedDateTime becomes the value the UPDATE's WHERE clause must match.
                InsertedDateTime = manufacturer.InsertedDateTime;
                LastChangedBy = manufacturer.LastChangedBy;
                LastChangedDateTime = manufacturer.LastChangedDateTime;
            }
            // Runs even when the source is null.
            this.AddOnInit(false);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Primary key, where 0 means not yet saved. The setter is internal; in this class it is
        /// assigned from the new identity by Save's insert path and reset to 0 by Delete.
        /// </summary>
        public int SeqNum { get; internal set; }

        public String Manf { get; set; }

        public String Manf_Address1 { get; set; }

        public String Manf_Address2 { get; set; }

        public String Manf_City_State { get; set; }

        public String Manf_Cont { get; set; }

        public String Manf_Cont_Phone { get; set; }

        public String Pay_To { get; set; }

        public String Address1 { get; set; }

        public String Address2 { get; set; }

        public String City_State { get; set; }

        public String Payee_Cont { get; set; }

        public String Payee_Cont_Phone { get; set; }

        /// <summary>
        /// Held as Int16 to match the GetInt16 read in Init, so values are limited to the range
        /// -32768 to 32767.
        /// </summary>
        public System.Int16 Terms_Days { get; set; }

        public System.Double Disc_Perc { get; set; }

        public System.Double Ytd_Purch_Grs { get; set; }

        public System.Double Ytd_Purch_Net { get; set; }

        public String Account_No { get; set; }

        public String EmailAddress1 { get; set; }

        public String EmailAddress2 { get; set; }

        public String Extra { get; set; }

        public String Extra2 { get; set; }

        /// <summary>
        /// Audit properties can be set only within this assembly. Save neither compares nor writes
        /// them, so in this class they change through Init (including via Refresh), the
        /// constructors, Merge, ResetFromCached and Delete.
        /// </summary>
        public String InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public String LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A SeqNum of 0 marks an object not yet inserted, and Save uses this to choose between
        /// UPDATE and INSERT. For example, new Manufacturer() has SeqNum 0, so ExistsInDatabase is
        /// false and IsInsert is true.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        public override bool IsInsert { get { return !(ExistsInDatabase); } }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The result is SeqNum as text, e.g. "0" for an unsaved record.
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName { get { return TABLE; } }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes the object and returns the collected responses. The returned list is never null,
        /// because each branch and the catch create one. In each branch the order is: create the
        /// list, PreSave, validation unless skipValidation, then SQL and PostSave only when the
        /// list reports no error. Exceptions are logged and added to the list rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator validator = null;
            try
            {
                // DbLogon.SqlCommand supplies the command; the using block disposes it when the
                // chosen branch ends.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees any adjustment
                        // PreSave made.
                        this.PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // After a validation error nothing is sent and PostSave is skipped; the
                        // caller finds the errors in the returned list.
                        if (!operationResponseList.IsError)
                        {
                            // first decides whether a comma precedes the next assignment, and
                            // somethingToSave records whether any column changed. For example,
                            // with only Manf and Terms_Days changed, the text becomes UPDATE
                            // [dbo].[Manufacturer] SET
                            // [Manufacturer]=@Manufacturer,[Terms_Days]=@Terms_Days WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            bool first = true;
                            bool somethingToSave = false;
                            cmd.CommandText = "UPDATE [dbo].[Manufacturer] SET ";
                            // Each block compares a property with its snapshot field and, on a
                            // difference, appends the assignment and adds the parameter. C# string
                            // != is ordinal value equality, so a change in letter case alone
                            // counts as a change.
                            if (Manf != _manf)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Manufacturer]=@Manufacturer";
                                // String columns are added as VarChar with their size constant
                                // after passing through EvalSqlString. The numeric columns further
                                // down are added by value without a size.
                                SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manf));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Manf_Address1 != _manf_Address1)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Manf_Address1]=@Manf_Address1";
                                SqlHelper.AddWithValue(cmd, "@Manf_Address1", SqlDbType.VarChar, MANF_ADDRESS1_SIZE, EvalSqlString(false, true, Manf_Address1));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Manf_Address2 != _manf_Address2)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Manf_Address2]=@Manf_Address2";
                                SqlHelper.AddWithValue(cmd, "@Manf_Address2", SqlDbType.VarChar, MANF_ADDRESS2_SIZE, EvalSqlString(false, true, Manf_Address2));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Manf_City_State != _manf_City_State)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Manf_City_State]=@Manf_City_State";
                                SqlHelper.AddWithValue(cmd, "@Manf_City_State", SqlDbType.VarChar, MANF_CITY_STATE_SIZE, EvalSqlString(false, true, Manf_City_State));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Manf_Cont != _manf_Cont)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Manf_Cont]=@Manf_Cont";
                                SqlHelper.AddWithValue(cmd, "@Manf_Cont", SqlDbType.VarChar, MANF_CONT_SIZE, EvalSqlString(false, true, Manf_Cont));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Manf_Cont_Phone != _manf_Cont_Phone)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Manf_Cont_Phone]=@Manf_Cont_Phone";
                                SqlHelper.AddWithValue(cmd, "@Manf_Cont_Phone", SqlDbType.VarChar, MANF_CONT_PHONE_SIZE, EvalSqlString(false, true, Manf_Cont_Phone));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Pay_To != _pay_To)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Pay_To]=@Pay_To";
                                SqlHelper.AddWithValue(cmd, "@Pay_To", SqlDbType.VarChar, PAY_TO_SIZE, EvalSqlString(false, true, Pay_To));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Address1 != _address1)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Address1]=@Address1";
                                SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Address2 != _address2)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Address2]=@Address2";
                                SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2));
                                somethingToSave = true;
                                first = false;
                            }
                            if (City_State != _city_State)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[City_State]=@City_State";
                                SqlHelper.AddWithValue(cmd, "@City_State", SqlDbType.VarChar, CITY_STATE_SIZE, EvalSqlString(false, true, City_State));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Payee_Cont != _payee_Cont)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Payee_Cont]=@Payee_Cont";
                                SqlHelper.AddWithValue(cmd, "@Payee_Cont", SqlDbType.VarChar, PAYEE_CONT_SIZE, EvalSqlString(false, true, Payee_Cont));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Payee_Cont_Phone != _payee_Cont_Phone)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Payee_Cont_Phone]=@Payee_Cont_Phone";
                                SqlHelper.AddWithValue(cmd, "@Payee_Cont_Phone", SqlDbType.VarChar, PAYEE_CONT_PHONE_SIZE, EvalSqlString(false, true, Payee_Cont_Phone));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Terms_Days != _terms_Days)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Terms_Days]=@Terms_Days";
                                SqlHelper.AddWithValue(cmd, "@Terms_Days", Terms_Days);
                                somethingToSave = true;
                                first = false;
                            }
                            if (Disc_Perc != _disc_Perc)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Disc_Perc]=@Disc_Perc";
                                SqlHelper.AddWithValue(cmd, "@Disc_Perc", Disc_Perc);
                                somethingToSave = true;
                                first = false;
                            }
                            if (Ytd_Purch_Grs != _ytd_Purch_Grs)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Ytd_Purch_Grs]=@Ytd_Purch_Grs";
                                SqlHelper.AddWithValue(cmd, "@Ytd_Purch_Grs", Ytd_Purch_Grs);
                                somethingToSave = true;
                                first = false;
                            }
                            if (Ytd_Purch_Net != _ytd_Purch_Net)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Ytd_Purch_Net]=@Ytd_Purch_Net";
                                SqlHelper.AddWithValue(cmd, "@Ytd_Purch_Net", Ytd_Purch_Net);
                                somethingToSave = true;
                                first = false;
                            }
                            if (Account_No != _account_No)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Account_No]=@Account_No";
                                SqlHelper.AddWithValue(cmd, "@Account_No", SqlDbType.VarChar, ACCOUNT_NO_SIZE, EvalSqlString(false, true, Account_No));
                                somethingToSave = true;
                                first = false;
                            }
                            if (EmailAddress1 != _emailAddress1)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[EmailAddress1]=@EmailAddress1";
                                SqlHelper.AddWithValue(cmd, "@EmailAddress1", SqlDbType.VarChar, EMAILADDRESS1_SIZE, EvalSqlString(false, true, EmailAddress1));
                                somethingToSave = true;
                                first = false;
                            }
                            if (EmailAddress2 != _emailAddress2)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[EmailAddress2]=@EmailAddress2";
                                SqlHelper.AddWithValue(cmd, "@EmailAddress2", SqlDbType.VarChar, EMAILADDRESS2_SIZE, EvalSqlString(false, true, EmailAddress2));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Extra != _extra)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Extra]=@Extra";
                                SqlHelper.AddWithValue(cmd, "@Extra", SqlDbType.VarChar, EXTRA_SIZE, EvalSqlString(false, true, Extra));
                                somethingToSave = true;
                                first = false;
                            }
                            if (Extra2 != _extra2)
                            {
                                cmd.CommandText += "" + (first ? "" : ",") + "[Extra2]=@Extra2";
                                SqlHelper.AddWithValue(cmd, "@Extra2", SqlDbType.VarChar, EXTRA2_SIZE, EvalSqlString(false, true, Extra2));
                                somethingToSave = true;
                                first = false;
                            }
                            // SeqNum selects the row. The LastChangedDateTime condition lets the
                            // UPDATE match only while the row still carries the timestamp this
                            // object last read, so a change by another writer in between leaves no
                            // row matched. A null timestamp needs IS NULL, because = NULL never
                            // matches in SQL.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            if (!LastChangedDateTime.HasValue) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, the built statement is never executed and no
                            // Save result is added, but PostSave below still runs.
                            if (somethingToSave)
                            {
                                // On success, Refresh reloads the row, including the audit
                                // columns, and makes the snapshot fields equal to the properties
                                // again. Refresh's return value is not checked here.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponseList.AddResult("Save", sr);
                                if (!sr.IsError) Refresh();
                            }
                            this.PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        //insert
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // The insert path follows the same order as the update path: PreSave,
                        // optional validation, SQL only if the list has no error, then PostSave.
                        this.PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError)
                        {
                            // Inserts the 21 non-key, non-audit columns. SeqNum and the four audit
                            // columns are not in the column list, and every listed column is sent
                            // whether or not it was edited.
                            cmd.CommandText = "INSERT INTO [dbo].[Manufacturer] " +
                                              "([Manufacturer],[Manf_Address1],[Manf_Address2],[Manf_City_State],[Manf_Cont],[Manf_Cont_Phone],[Pay_To],[Address1],[Address2],[City_State],[Payee_Cont],[Payee_Cont_Phone],[Terms_Days],[Disc_Perc],[Ytd_Purch_Grs],[Ytd_Purch_Net],[Account_No],[EmailAddress1],[EmailAddress2],[Extra],[Extra2]) " +
                                     "VALUES (@Manufacturer,@Manf_Address1,@Manf_Address2,@Manf_City_State,@Manf_Cont,@Manf_Cont_Phone,@Pay_To,@Address1,@Address2,@City_State,@Payee_Cont,@Payee_Cont_Phone,@Terms_Days,@Disc_Perc,@Ytd_Purch_Grs,@Ytd_Purch_Net,@Account_No,@EmailAddress1,@EmailAddress2,@Extra,@Extra2)";

                            SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manf));
                            SqlHelper.AddWithValue(cmd, "@Manf_Address1", SqlDbType.VarChar, MANF_ADDRESS1_SIZE, EvalSqlString(false, true, Manf_Address1));
                            SqlHelper.AddWithValue(cmd, "@Manf_Address2", SqlDbType.VarChar, MANF_ADDRESS2_SIZE, EvalSqlString(false, true, Manf_Address2));
                            SqlHelper.AddWithValue(cmd, "@Manf_City_State", SqlDbType.VarChar, MANF_CITY_STATE_SIZE, EvalSqlString(false, true, Manf_City_State));
                            SqlHelper.AddWithValue(cmd, "@Manf_Cont", SqlDbType.VarChar, MANF_CONT_SIZE, EvalSqlString(false, true, Manf_Cont));
                            SqlHelper.AddWithValue(cmd, "@Manf_Cont_Phone", SqlDbType.VarChar, MANF_CONT_PHONE_SIZE, EvalSqlString(false, true, Manf_Cont_Phone));
                            SqlHelper.AddWithValue(cmd, "@Pay_To", SqlDbType.VarChar, PAY_TO_SIZE, EvalSqlString(false, true, Pay_To));
                            SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1));
                            SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2));
                            SqlHelper.AddWithValue(cmd, "@City_State", SqlDbType.VarChar, CITY_STATE_SIZE, EvalSqlString(false, true, City_State));
                            SqlHelper.AddWithValue(cmd, "@Payee_Cont", SqlDbType.VarChar, PAYEE_CONT_SIZE, EvalSqlString(false, true, Payee_Cont));
                            SqlHelper.AddWithValue(cmd, "@Payee_Cont_Phone", SqlDbType.VarChar, PAYEE_CONT_PHONE_SIZE, EvalSqlString(false, true, Payee_Cont_Phone));
                            SqlHelper.AddWithValue(cmd, "@Terms_Days", Terms_Days);
                            SqlHelper.AddWithValue(cmd, "@Disc_Perc", Disc_Perc);
                            SqlHelper.AddWithValue(cmd, "@Ytd_Purch_Grs", Ytd_Purch_Grs);
                            SqlHelper.AddWithValue(cmd, "@Ytd_Purch_Net", Ytd_Purch_Net);
                            SqlHelper.AddWithValue(cmd, "@Account_No", SqlDbType.VarChar, ACCOUNT_NO_SIZE, EvalSqlString(false, true, Account_No));
                            SqlHelper.AddWithValue(cmd, "@EmailAddress1", SqlDbType.VarChar, EMAILADDRESS1_SIZE, EvalSqlString(false, true, EmailAddress1));
                            SqlHelper.AddWithValue(cmd, "@EmailAddress2", SqlDbType.VarChar, EMAILADDRESS2_SIZE, EvalSqlString(false, true, EmailAddress2));
                            SqlHelper.AddWithValue(cmd, "@Extra", SqlDbType.VarChar, EXTRA_SIZE, EvalSqlString(false, true, Extra));
                            SqlHelper.AddWithValue(cmd, "@Extra2", SqlDbType.VarChar, EXTRA2_SIZE, EvalSqlString(false, true, Extra2));

                            // sr.Identity carries the new key. Assigning it to SeqNum makes
                            // ExistsInDatabase true, and Refresh then loads the stored row into
                            // both properties and snapshot fields. The order matters because
                            // Refresh selects by SeqNum, so it must come after the assignment.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                SeqNum = sr.Identity;
                                Refresh();
                            }
                            this.PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // An exception can occur before either branch created the list, for example while
                // obtaining the command. A new list is then built, with the operation inferred
                // from SeqNum at that moment.
                if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", e);
            }
            return operationResponseList;
        }

        /// <summary>
        /// Reloads the row for the current SeqNum through Init, replacing unsaved edits in both
        /// properties and snapshot fields. It returns false, leaving the object unchanged, when no
        /// row matches, for example with SeqNum 0 or a deleted row. It also returns false after a
        /// logged exception.
        /// </summary>
        public override bool Refresh()
        {
            bool retVal = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; the query filters on SeqNum, so at most one
                        // row is used.
                        if (rs.Read())
                        {
                            Init(rs);
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Loads one row by key. It returns null both when no row matches and when an error occurs,
        /// so the result alone does not tell these cases apart.
        /// </summary>
        public static Manufacturer Get(
            int SeqNum)
        {
            Manufacturer newInstance = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            newInstance = new Manufacturer(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                newInstance = null;
            }
            return newInstance;
        }


        /// <summary>
        /// Loads the rows whose SeqNum is in the given list, with SqlHelper.AddSqlInClause building
        /// the condition after the appended WHERE. With no ORDER BY, results come back in whatever
        /// order the database returns them, and ids with no row are simply absent. Any error yields
        /// an empty list, discarding rows already read.
        /// </summary>
        public static List<Manufacturer> Get(
            List<int> SeqNum)
        {
            List<Manufacturer> listOf = new List<Manufacturer>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            listOf.Add(new Manufacturer(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                listOf = new List<Manufacturer>();
            }
            return listOf;
        }

        /// <summary>
        /// Copies the snapshot fields back into the properties, dropping edits made since the last
        /// load or save, including a changed SeqNum. No database access happens here.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Manf = _manf;
            Manf_Address1 = _manf_Address1;
            Manf_Address2 = _manf_Address2;
            Manf_City_State = _manf_City_State;
            Manf_Cont = _manf_Cont;
            Manf_Cont_Phone = _manf_Cont_Phone;
            Pay_To = _pay_To;
            Address1 = _address1;
            Address2 = _address2;
            City_State = _city_State;
            Payee_Cont = _payee_Cont;
            Payee_Cont_Phone = _payee_Cont_Phone;
            Terms_Days = _terms_Days;
            Disc_Perc = _disc_Perc;
            Ytd_Purch_Grs = _ytd_Purch_Grs;
            Ytd_Purch_Net = _ytd_Purch_Net;
            Account_No = _account_No;
            EmailAddress1 = _emailAddress1;
            EmailAddress2 = _emailAddress2;
            Extra = _extra;
            Extra2 = _extra2;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the row with the current SeqNum. Unlike Save, it calls no PreSave, and
        /// PostDelete runs after the statement whatever its outcome. Only on success are SeqNum and
        /// the audit values reset. The object then reports ExistsInDatabase false while keeping its
        /// other values, so a later Save would insert them as a new row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try, so the catch always has a list to add the exception to.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Manufacturer] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", sr);
                        this.PostDelete(operationResponseList);
                        if (!sr.IsError)
                        {
                            // The other snapshot fields stay as they were; only the key and the
                            // audit values return to their defaults.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                operationResponseList.AddResult("Delete", e);
            }
            return operationResponseList;
        }

        /// <summary>
        /// Returns the type name only, with no key or values.
        /// </summary>
        public override String ToString()
        {
            return "Manufacturer";
        }

        /// <summary>
        /// Equality uses the key alone. Two instances with the same SeqNum are equal whatever their
        /// other values, so any two unsaved instances (SeqNum 0) are equal. GetHashCode uses the
        /// same key, so an instance's hash changes when Save assigns SeqNum.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && (obj is Manufacturer) && ((Manufacturer)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Each call builds a new validator bound to this instance; Save and Delete call it once
        /// per operation unless skipValidation is set.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new ManufacturerValidator(this);
        }


        /// <summary>
        /// The spec calls for the comment table to reference the SeqNum for this object regardless of how the comment was initially created.
        /// </summary>
        public int CommentRecordSeqNum { get { return SeqNum; } }

        #endregion

        #region Generated

        /// <summary>
        /// Returns the Manufacturer column of every row, trimmed and ordered ascending by the
        /// stored value. On any exception it returns an empty list and discards names already read,
        /// without logging.
        /// </summary>
        public static List<String> ListNames()
        {
            List<String> retVal = new List<String>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT [Manufacturer] FROM [dbo].[Manufacturer] WITH(NOLOCK) ORDER BY[Manufacturer] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // GetString throws on a NULL value, so a single NULL name sends the
                            // whole call to the catch and an empty result.
                            retVal.Add(rs.GetString(0).Trim());
                        }
                    }
                }
            }
            catch (Exception)
            {
                retVal = new List<string>();
            }
            return retVal;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Runs before validation on both insert and update. It shortens the snapshot field
        /// _manf_City_State, not the Manf_City_State property, to its first 30 characters, matching
        /// MANF_CITY_STATE_SIZE. For example, a 35-character value keeps characters 0 to 29. If the
        /// property still holds the longer value, it no longer equals the shortened snapshot, so
        /// the update path includes [Manf_City_State] in its SET list.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            if (_manf_City_State.Length > 30)
            {
                this._manf_City_State = _manf_City_State.Substring(0, 30);
            }
        }

        #endregion
    }
}
