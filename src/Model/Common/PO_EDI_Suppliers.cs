/*
 * Loads, saves and deletes rows of the PO_EDI_Suppliers table, one object per row, keyed by the
 * identity column SQL_SeqNum. Reads go through Query, which runs BASE_QUERY plus a WHERE clause
 * and builds each object with the reader constructor. Init then sets every property together with
 * a private field holding the value as read. Save compares properties against those fields to send
 * only changed columns in an UPDATE, or INSERTs when the key is 0. After a successful write,
 * Refresh re-runs Init, so the fields match the stored row again and a second Save with no edits
 * writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A trading partner's supplier record for purchase-order EDI, linked to its EComm row by SeqNum
    /// (the partner's Seq_Num).
    /// </summary>
    public class PO_EDI_Suppliers : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PO_EDI_Suppliers).FullName);

        /// <summary>
        /// Column names of the table, one per mapped column; the SQL text in this class spells the
        /// same names out literally, so renaming a column means changing both places.
        /// </summary>
        public static readonly string TABLE = "PO_EDI_Suppliers";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_SQL_SeqNum = "SQL_SeqNum";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_Supplier_Add_1 = "Supplier_Add_1";
        public static readonly string CN_Supplier_Add_2 = "Supplier_Add_2";
        public static readonly string CN_Supplier_City = "Supplier_City";
        public static readonly string CN_Supplier_State = "Supplier_State";
        public static readonly string CN_Supplier_Zip = "Supplier_Zip";
        public static readonly string CN_Supplier_Telephone = "Supplier_Telephone";
        public static readonly string CN_Supplier_Fax = "Supplier_Fax";
        public static readonly string CN_Class_of_Contract = "Class_of_Contract";
        public static readonly string CN_AcctNum_with_Vendor = "AcctNum_with_Vendor";
        public static readonly string CN_Department_Number = "Department_Number";
        public static readonly string CN_Active = "Active";
        public static readonly string CN_Vendor_Num = "Vendor_Num";
        public static readonly string CN_Dir_Path = "Dir_Path";
        public static readonly string CN_Down_Config_SeqNum = "Down_Config_SeqNum";
        public static readonly string CN_ID_Qualifier = "ID_Qualifier";
        public static readonly string CN_Receiver_ID = "Receiver_ID";
        public static readonly string CN_Sender_ID_Qualifier = "Sender_ID_Qualifier";
        public static readonly string CN_Sender_ID = "Sender_ID";
        public static readonly string CN_Xtra = "Xtra";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Sizes that Save declares on the VarChar parameter for the string column of the same
        /// name.
        /// </summary>
        public static readonly int SUPPLIER_SIZE = 50;
        public static readonly int SUPPLIER_ADD_1_SIZE = 50;
        public static readonly int SUPPLIER_ADD_2_SIZE = 50;
        public static readonly int SUPPLIER_CITY_SIZE = 30;
        public static readonly int SUPPLIER_STATE_SIZE = 5;
        public static readonly int SUPPLIER_ZIP_SIZE = 10;
        public static readonly int SUPPLIER_TELEPHONE_SIZE = 14;
        public static readonly int SUPPLIER_FAX_SIZE = 14;
        public static readonly int CLASS_OF_CONTRACT_SIZE = 50;
        public static readonly int ACCTNUM_WITH_VENDOR_SIZE = 50;
        public static readonly int DEPARTMENT_NUMBER_SIZE = 50;
        public static readonly int VENDOR_NUM_SIZE = 50;
        public static readonly int DIR_PATH_SIZE = 50;
        public static readonly int ID_QUALIFIER_SIZE = 50;
        public static readonly int RECEIVER_ID_SIZE = 50;
        public static readonly int SENDER_ID_QUALIFIER_SIZE = 50;
        public static readonly int SENDER_ID_SIZE = 50;
        public static readonly int XTRA_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Each private field holds the value as last read from the database, or the constructor
        /// default for a new object. Save compares the public property against it to tell whether
        /// that column changed, so these fields are written only where the row is loaded or reset.
        /// </summary>
        private int _seqNum;
        private int _sQL_SeqNum;
        private string _supplier;
        private string _supplier_Add_1;
        private string _supplier_Add_2;
        private string _supplier_City;
        private string _supplier_State;
        private string _supplier_Zip;
        private string _supplier_Telephone;
        private string _supplier_Fax;
        private string _class_of_Contract;
        private string _acctNum_with_Vendor;
        private string _department_Number;
        private bool _active;
        private string _vendor_Num;
        private string _dir_Path;
        private int _down_Config_SeqNum;
        private string _iD_Qualifier;
        private string _receiver_ID;
        private string _sender_ID_Qualifier;
        private string _sender_ID;
        private string _xtra;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets every property and its snapshot field to the same default, so a fresh object counts
        /// as unchanged in every column and, with SQL_SeqNum 0, as not yet in the database. Strings
        /// start empty rather than null and the two audit timestamps start null.
        /// </summary>
        public PO_EDI_Suppliers()
        {
            SeqNum = _seqNum = 0;
            SQL_SeqNum = _sQL_SeqNum = 0;
            Supplier = _supplier = "";
            Supplier_Add_1 = _supplier_Add_1 = "";
            Supplier_Add_2 = _supplier_Add_2 = "";
            Supplier_City = _supplier_City = "";
            Supplier_State = _supplier_State = "";
            Supplier_Zip = _supplier_Zip = "";
            Supplier_Telephone = _supplier_Telephone = "";
            Supplier_Fax = _supplier_Fax = "";
            Class_of_Contract = _class_of_Contract = "";
            AcctNum_with_Vendor = _acctNum_with_Vendor = "";
            Department_Number = _department_Number = "";
            Active = _active = false;
            Vendor_Num = _vendor_Num = "";
            Dir_Path = _dir_Path = "";
            Down_Config_SeqNum = _down_Config_SeqNum = 0;
            ID_Qualifier = _iD_Qualifier = "";
            Receiver_ID = _receiver_ID = "";
            Sender_ID_Qualifier = _sender_ID_Qualifier = "";
            Sender_ID = _sender_ID = "";
            Xtra = _xtra = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Called with true here; the reader constructor runs this constructor first and then
            // calls AddOnInit again with false, after Init.
            AddOnInit(true);
        }

        /// <summary>
        /// Builds an object from the reader's current row; Query calls it after Read has advanced
        /// the reader, so the row must be laid out as BASE_QUERY selects it.
        /// </summary>
        internal PO_EDI_Suppliers(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the current reader row into each property and its snapshot field by fixed column
        /// index. GetString and GetInt32 throw on a database NULL, which then lands in the caller's
        /// catch block; only the two timestamp columns go through GetNullableDate, which is how
        /// they can come back as null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            SQL_SeqNum = _sQL_SeqNum = rs.GetInt32(1);
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Supplier_Add_1 = _supplier_Add_1 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Supplier_Add_2 = _supplier_Add_2 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Supplier_City = _supplier_City = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Supplier_State = _supplier_State = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Supplier_Zip = _supplier_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Supplier_Telephone = _supplier_Telephone = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Supplier_Fax = _supplier_Fax = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Class_of_Contract = _class_of_Contract = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            AcctNum_with_Vendor = _acctNum_with_Vendor = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Department_Number = _department_Number = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            // GetByte requires the Active column to hold a tinyint value; the byte is passed to
            // ConvertType with false as the second argument.
            Active = _active = Utilities.ConvertType<bool>(rs.GetByte(13), false);
            Vendor_Num = _vendor_Num = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            Dir_Path = _dir_Path = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            Down_Config_SeqNum = _down_Config_SeqNum = rs.GetInt32(16);
            ID_Qualifier = _iD_Qualifier = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            Receiver_ID = _receiver_ID = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            Sender_ID_Qualifier = _sender_ID_Qualifier = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            Sender_ID = _sender_ID = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            Xtra = _xtra = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 23);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 25);
        }

        /// <summary>
        /// SeqNum links to the partner row rather than keying this table, so it is settable and
        /// Save writes it like any other data column.
        /// </summary>
        public int SeqNum { get; set; }
        /// <summary>
        /// The identity key; within this class it is assigned by Init, by Save after a successful
        /// insert and by Delete when it resets the object.
        /// </summary>
        public int SQL_SeqNum { get; internal set; }
        public string Supplier { get; set; }
        public string Supplier_Add_1 { get; set; }
        public string Supplier_Add_2 { get; set; }
        public string Supplier_City { get; set; }
        public string Supplier_State { get; set; }
        public string Supplier_Zip { get; set; }
        public string Supplier_Telephone { get; set; }
        public string Supplier_Fax { get; set; }
        public string Class_of_Contract { get; set; }
        public string AcctNum_with_Vendor { get; set; }
        public string Department_Number { get; set; }
        public bool Active { get; set; }
        public string Vendor_Num { get; set; }
        public string Dir_Path { get; set; }
        public int Down_Config_SeqNum { get; set; }
        public string ID_Qualifier { get; set; }
        public string Receiver_ID { get; set; }
        public string Sender_ID_Qualifier { get; set; }
        public string Sender_ID { get; set; }
        public string Xtra { get; set; }
        /// <summary>
        /// The audit fields never appear in Save's SQL; within this class they change only when
        /// Init reads the row back or Delete clears them.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A nonzero key means the object was loaded from or saved to the table. Save uses this to
        /// pick UPDATE or INSERT, and Delete makes it false again by zeroing the key.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SQL_SeqNum != 0; }
        }

        /// <summary>
        /// Kept as the exact opposite of ExistsInDatabase, so both flip together when the key is
        /// set or cleared.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text, for example "42" for a saved row and "0" for an unsaved one.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return SQL_SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed from ExistsInDatabase before anything runs, so validation and
            // the result list both see Update or Insert even if a later step fails.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // The command is created here and disposed at the end of the block. Parameters are
                // added one at a time below, so each branch must add exactly the parameters its
                // SQL text names.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so anything it changes on the object is
                    // validated and written. With skipValidation true the validator is not called,
                    // and ores.IsError alone decides whether the write goes ahead.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // Validate receives the operation chosen above; its outcome is stored on
                        // ores, which IsError then reads.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" and adds its parameter, so
                            // the SET text starts with a comma that is stripped below. For
                            // example, if only Supplier and Active differ from their snapshots,
                            // set becomes ",[Supplier]=@Supplier,[Active]=@Active" and the SET
                            // clause becomes "[Supplier]=@Supplier,[Active]=@Active".
                            string set = "";
                            if (SeqNum != _seqNum) { set += ",[SeqNum]=@SeqNum"; SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum); }
                            // String comparison is exact ordinal equality, so a change only in
                            // letter case or trailing spaces counts as a change, as does null
                            // against an empty snapshot.
                            if (Supplier != _supplier) { set += ",[Supplier]=@Supplier"; SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier)); }
                            if (Supplier_Add_1 != _supplier_Add_1) { set += ",[Supplier_Add_1]=@Supplier_Add_1"; SqlHelper.AddWithValue(cmd, "@Supplier_Add_1", SqlDbType.VarChar, SUPPLIER_ADD_1_SIZE, EvalSqlString(false, true, Supplier_Add_1)); }
                            if (Supplier_Add_2 != _supplier_Add_2) { set += ",[Supplier_Add_2]=@Supplier_Add_2"; SqlHelper.AddWithValue(cmd, "@Supplier_Add_2", SqlDbType.VarChar, SUPPLIER_ADD_2_SIZE, EvalSqlString(false, true, Supplier_Add_2)); }
                            if (Supplier_City != _supplier_City) { set += ",[Supplier_City]=@Supplier_City"; SqlHelper.AddWithValue(cmd, "@Supplier_City", SqlDbType.VarChar, SUPPLIER_CITY_SIZE, EvalSqlString(false, true, Supplier_City)); }
                            if (Supplier_State != _supplier_State) { set += ",[Supplier_State]=@Supplier_State"; SqlHelper.AddWithValue(cmd, "@Supplier_State", SqlDbType.VarChar, SUPPLIER_STATE_SIZE, EvalSqlString(false, true, Supplier_State)); }
                            if (Supplier_Zip != _supplier_Zip) { set += ",[Supplier_Zip]=@Supplier_Zip"; SqlHelper.AddWithValue(cmd, "@Supplier_Zip", SqlDbType.VarChar, SUPPLIER_ZIP_SIZE, EvalSqlString(false, true, Supplier_Zip)); }
                            if (Supplier_Telephone != _supplier_Telephone) { set += ",[Supplier_Telephone]=@Supplier_Telephone"; SqlHelper.AddWithValue(cmd, "@Supplier_Telephone", SqlDbType.VarChar, SUPPLIER_TELEPHONE_SIZE, EvalSqlString(false, true, Supplier_Telephone)); }
                            if (Supplier_Fax != _supplier_Fax) { set += ",[Supplier_Fax]=@Supplier_Fax"; SqlHelper.AddWithValue(cmd, "@Supplier_Fax", SqlDbType.VarChar, SUPPLIER_FAX_SIZE, EvalSqlString(false, true, Supplier_Fax)); }
                            if (Class_of_Contract != _class_of_Contract) { set += ",[Class_of_Contract]=@Class_of_Contract"; SqlHelper.AddWithValue(cmd, "@Class_of_Contract", SqlDbType.VarChar, CLASS_OF_CONTRACT_SIZE, EvalSqlString(false, true, Class_of_Contract)); }
                            if (AcctNum_with_Vendor != _acctNum_with_Vendor) { set += ",[AcctNum_with_Vendor]=@AcctNum_with_Vendor"; SqlHelper.AddWithValue(cmd, "@AcctNum_with_Vendor", SqlDbType.VarChar, ACCTNUM_WITH_VENDOR_SIZE, EvalSqlString(false, true, AcctNum_with_Vendor)); }
                            if (Department_Number != _department_Number) { set += ",[Department_Number]=@Department_Number"; SqlHelper.AddWithValue(cmd, "@Department_Number", SqlDbType.VarChar, DEPARTMENT_NUMBER_SIZE, EvalSqlString(false, true, Department_Number)); }
                            // Active and the integer columns use the overload without an explicit
                            // type or size.
                            if (Active != _active) { set += ",[Active]=@Active"; SqlHelper.AddWithValue(cmd, "@Active", Active); }
                            if (Vendor_Num != _vendor_Num) { set += ",[Vendor_Num]=@Vendor_Num"; SqlHelper.AddWithValue(cmd, "@Vendor_Num", SqlDbType.VarChar, VENDOR_NUM_SIZE, EvalSqlString(false, true, Vendor_Num)); }
                            if (Dir_Path != _dir_Path) { set += ",[Dir_Path]=@Dir_Path"; SqlHelper.AddWithValue(cmd, "@Dir_Path", SqlDbType.VarChar, DIR_PATH_SIZE, EvalSqlString(false, true, Dir_Path)); }
                            if (Down_Config_SeqNum != _down_Config_SeqNum) { set += ",[Down_Config_SeqNum]=@Down_Config_SeqNum"; SqlHelper.AddWithValue(cmd, "@Down_Config_SeqNum", Down_Config_SeqNum); }
                            if (ID_Qualifier != _iD_Qualifier) { set += ",[ID_Qualifier]=@ID_Qualifier"; SqlHelper.AddWithValue(cmd, "@ID_Qualifier", SqlDbType.VarChar, ID_QUALIFIER_SIZE, EvalSqlString(false, true, ID_Qualifier)); }
                            if (Receiver_ID != _receiver_ID) { set += ",[Receiver_ID]=@Receiver_ID"; SqlHelper.AddWithValue(cmd, "@Receiver_ID", SqlDbType.VarChar, RECEIVER_ID_SIZE, EvalSqlString(false, true, Receiver_ID)); }
                            if (Sender_ID_Qualifier != _sender_ID_Qualifier) { set += ",[Sender_ID_Qualifier]=@Sender_ID_Qualifier"; SqlHelper.AddWithValue(cmd, "@Sender_ID_Qualifier", SqlDbType.VarChar, SENDER_ID_QUALIFIER_SIZE, EvalSqlString(false, true, Sender_ID_Qualifier)); }
                            if (Sender_ID != _sender_ID) { set += ",[Sender_ID]=@Sender_ID"; SqlHelper.AddWithValue(cmd, "@Sender_ID", SqlDbType.VarChar, SENDER_ID_SIZE, EvalSqlString(false, true, Sender_ID)); }
                            if (Xtra != _xtra) { set += ",[Xtra]=@Xtra"; SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.VarChar, XTRA_SIZE, EvalSqlString(false, true, Xtra)); }
                            // With no column changed, no command runs and res stays null, so no
                            // "Save" result is added and Refresh is skipped; PostSave is still
                            // called.
                            if (set.Length > 0)
                            {
                                // A null stamp needs IS NULL here, because an equality test
                                // against a parameter never matches a NULL in SQL.
                                cmd.CommandText = "UPDATE [dbo].[PO_EDI_Suppliers] SET " + set.Substring(1) + " WHERE [SQL_SeqNum]=@SQL_SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                                // The stamp parameter is added only when the WHERE text refers to
                                // it, keeping the parameter list in step with the SQL.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The insert lists every data column but neither SQL_SeqNum, which the
                            // table generates, nor the audit columns, whose stored values Refresh
                            // reads back after the insert.
                            cmd.CommandText = "INSERT INTO [dbo].[PO_EDI_Suppliers] ([SeqNum],[Supplier],[Supplier_Add_1],[Supplier_Add_2],[Supplier_City],[Supplier_State],[Supplier_Zip],[Supplier_Telephone],[Supplier_Fax],[Class_of_Contract],[AcctNum_with_Vendor],[Department_Number],[Active],[Vendor_Num],[Dir_Path],[Down_Config_SeqNum],[ID_Qualifier],[Receiver_ID],[Sender_ID_Qualifier],[Sender_ID],[Xtra]) VALUES (@SeqNum,@Supplier,@Supplier_Add_1,@Supplier_Add_2,@Supplier_City,@Supplier_State,@Supplier_Zip,@Supplier_Telephone,@Supplier_Fax,@Class_of_Contract,@AcctNum_with_Vendor,@Department_Number,@Active,@Vendor_Num,@Dir_Path,@Down_Config_SeqNum,@ID_Qualifier,@Receiver_ID,@Sender_ID_Qualifier,@Sender_ID,@Xtra)";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Add_1", SqlDbType.VarChar, SUPPLIER_ADD_1_SIZE, EvalSqlString(false, true, Supplier_Add_1));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Add_2", SqlDbType.VarChar, SUPPLIER_ADD_2_SIZE, EvalSqlString(false, true, Supplier_Add_2));
                            SqlHelper.AddWithValue(cmd, "@Supplier_City", SqlDbType.VarChar, SUPPLIER_CITY_SIZE, EvalSqlString(false, true, Supplier_City));
                            SqlHelper.AddWithValue(cmd, "@Supplier_State", SqlDbType.VarChar, SUPPLIER_STATE_SIZE, EvalSqlString(false, true, Supplier_State));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Zip", SqlDbType.VarChar, SUPPLIER_ZIP_SIZE, EvalSqlString(false, true, Supplier_Zip));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Telephone", SqlDbType.VarChar, SUPPLIER_TELEPHONE_SIZE, EvalSqlString(false, true, Supplier_Telephone));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Fax", SqlDbType.VarChar, SUPPLIER_FAX_SIZE, EvalSqlString(false, true, Supplier_Fax));
                            SqlHelper.AddWithValue(cmd, "@Class_of_Contract", SqlDbType.VarChar, CLASS_OF_CONTRACT_SIZE, EvalSqlString(false, true, Class_of_Contract));
                            SqlHelper.AddWithValue(cmd, "@AcctNum_with_Vendor", SqlDbType.VarChar, ACCTNUM_WITH_VENDOR_SIZE, EvalSqlString(false, true, AcctNum_with_Vendor));
                            SqlHelper.AddWithValue(cmd, "@Department_Number", SqlDbType.VarChar, DEPARTMENT_NUMBER_SIZE, EvalSqlString(false, true, Department_Number));
                            SqlHelper.AddWithValue(cmd, "@Active", Active);
                            SqlHelper.AddWithValue(cmd, "@Vendor_Num", SqlDbType.VarChar, VENDOR_NUM_SIZE, EvalSqlString(false, true, Vendor_Num));
                            SqlHelper.AddWithValue(cmd, "@Dir_Path", SqlDbType.VarChar, DIR_PATH_SIZE, EvalSqlString(false, true, Dir_Path));
                            SqlHelper.AddWithValue(cmd, "@Down_Config_SeqNum", Down_Config_SeqNum);
                            SqlHelper.AddWithValue(cmd, "@ID_Qualifier", SqlDbType.VarChar, ID_QUALIFIER_SIZE, EvalSqlString(false, true, ID_Qualifier));
                            SqlHelper.AddWithValue(cmd, "@Receiver_ID", SqlDbType.VarChar, RECEIVER_ID_SIZE, EvalSqlString(false, true, Receiver_ID));
                            SqlHelper.AddWithValue(cmd, "@Sender_ID_Qualifier", SqlDbType.VarChar, SENDER_ID_QUALIFIER_SIZE, EvalSqlString(false, true, Sender_ID_Qualifier));
                            SqlHelper.AddWithValue(cmd, "@Sender_ID", SqlDbType.VarChar, SENDER_ID_SIZE, EvalSqlString(false, true, Sender_ID));
                            SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.VarChar, XTRA_SIZE, EvalSqlString(false, true, Xtra));
                            // On success the new identity becomes the key, which makes
                            // ExistsInDatabase true. On error the key stays 0 and the object
                            // remains an insert candidate.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                SQL_SeqNum = res.Identity;
                            }
                        }
                        // res is null only when an update found nothing to change.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Refresh reloads the row by key through Init. This resets every
                                // snapshot field to the stored value and picks up the stored audit
                                // columns, so the next update matches on the LastChangedDateTime
                                // now in the row.
                                Refresh();
                            }
                        }
                        // PostSave runs whenever the write was attempted or skipped for lack of
                        // changes, even if the write failed. It does not run when ores already
                        // held an error before the write.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from PreSave, validation or the database, is logged and
                // added to the result list instead of propagating, so callers learn of failures
                // only by checking the returned list.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Returns true only when a row with this key was found and read. A missing row or a logged
        /// exception both return false, and a missing row leaves the object untouched.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SQL_SeqNum]=@SQL_SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static PO_EDI_Suppliers Get(int sQL_SeqNum)
        {
            return Query(BASE_QUERY + "WHERE [SQL_SeqNum]=@P0", sQL_SeqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<PO_EDI_Suppliers> Query(string sql, params object[] values)
        {
            List<PO_EDI_Suppliers> list = new List<PO_EDI_Suppliers>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Parameters are bound by position: values[0] becomes @P0 and values[1]
                    // becomes @P1, so the SQL text must use those names in argument order. For
                    // example, Get(42) binds 42 as @P0.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row gets its own object through the reader constructor, which
                            // runs the default constructor and then Init.
                            list.Add(new PO_EDI_Suppliers(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The row is matched on the key alone, without the LastChangedDateTime test that
            // Save's update uses.
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[PO_EDI_Suppliers] WHERE [SQL_SeqNum]=@SQL_SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete receives the result before the object is reset, and it is
                        // called whether or not the delete failed.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SQL_SeqNum = _sQL_SeqNum = 0;
                            // Only the key and the audit fields are cleared. The data properties
                            // keep their values, so a later Save inserts them as they stand.
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }

        /// <summary>
        /// The supplier row of a partner (linked by SeqNum to EComm.Seq_Num), or a new row when it has
        /// none.
        /// </summary>
        public static PO_EDI_Suppliers GetBySeq_Num(int eCommSeqNum)
        {
            // For example, for partner 17 with no row, the result has SeqNum 17 and SQL_SeqNum 0,
            // so ExistsInDatabase is false and Save inserts it. If several rows share the SeqNum,
            // the first one the query returns is used, and without ORDER BY that order is not
            // defined.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", eCommSeqNum).FirstOrDefault() ?? new PO_EDI_Suppliers { SeqNum = eCommSeqNum };
        }

        public override string ToString()
        {
            // Returns the fixed table name, not any value of the row.
            return "PO_EDI_Suppliers";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equals(object, object) compares the boxed keys by value, so two separate instances
            // loaded from the same row are equal.
            return obj is PO_EDI_Suppliers && Equals(((PO_EDI_Suppliers)obj).SQL_SeqNum, SQL_SeqNum);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals. Because Save assigns the key and Delete clears it, the hash
            // changes across those calls, so an object held in a hash set or as a dictionary key
            // across them would be filed under its old hash.
            return SQL_SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[PO_EDI_Suppliers].[SeqNum]," + //0
            "[PO_EDI_Suppliers].[SQL_SeqNum]," + //1
            "[PO_EDI_Suppliers].[Supplier]," + //2
            "[PO_EDI_Suppliers].[Supplier_Add_1]," + //3
            "[PO_EDI_Suppliers].[Supplier_Add_2]," + //4
            "[PO_EDI_Suppliers].[Supplier_City]," + //5
            "[PO_EDI_Suppliers].[Supplier_State]," + //6
            "[PO_EDI_Suppliers].[Supplier_Zip]," + //7
            "[PO_EDI_Suppliers].[Supplier_Telephone]," + //8
            "[PO_EDI_Suppliers].[Supplier_Fax]," + //9
            "[PO_EDI_Suppliers].[Class_of_Contract]," + //10
            "[PO_EDI_Suppliers].[AcctNum_with_Vendor]," + //11
            "[PO_EDI_Suppliers].[Department_Number]," + //12
            "[PO_EDI_Suppliers].[Active]," + //13
            "[PO_EDI_Suppliers].[Vendor_Num]," + //14
            "[PO_EDI_Suppliers].[Dir_Path]," + //15
            "[PO_EDI_Suppliers].[Down_Config_SeqNum]," + //16
            "[PO_EDI_Suppliers].[ID_Qualifier]," + //17
            "[PO_EDI_Suppliers].[Receiver_ID]," + //18
            "[PO_EDI_Suppliers].[Sender_ID_Qualifier]," + //19
            "[PO_EDI_Suppliers].[Sender_ID]," + //20
            "[PO_EDI_Suppliers].[Xtra]," + //21
            "[PO_EDI_Suppliers].[InsertedBy]," + //22
            "[PO_EDI_Suppliers].[InsertedDateTime]," + //23
            "[PO_EDI_Suppliers].[LastChangedBy]," + //24
            "[PO_EDI_Suppliers].[LastChangedDateTime] " + //25
            "FROM [dbo].[PO_EDI_Suppliers] WITH(NOLOCK) ";
    }
}
