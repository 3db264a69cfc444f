/*
 * Maps one row of the EDC_855Detail table to an object and back, with load, insert, update, reload
 * and delete against SQL Server. Every column is held twice: a public property the caller edits
 * and a private shadow field with the value as last loaded, and Init and the constructor set both
 * together. Save turns the differences between editable properties and their shadow fields into
 * SQL, or writes every editable column when SeqNum is zero, and then calls Refresh so key, audit
 * columns and shadow fields match the stored row. Get and Query read rows through BASE_QUERY,
 * whose column order fixes the ordinals Init reads, and Delete removes the row by SeqNum and turns
 * the object back into an unsaved one.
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
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one detail line of an uploaded EDI 855 order acknowledgment.
    /// </summary>
    public class EDC_855Detail : AbstractModel
    {
        /// <summary>
        /// Shared logger; Save, Refresh, Query and Delete send caught exceptions here before
        /// turning them into a result entry or a default return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EDC_855Detail).FullName);

        /// <summary>
        /// Also returned as DefaultFriendlyName; the SQL strings in this class spell the table out
        /// literally, so renaming the table means changing them as well.
        /// </summary>
        public static readonly string TABLE = "EDC_855Detail";
        /// <summary>
        /// The SQL in this class writes column names literally, so renaming a column has to be done
        /// in these constants, in Save's SET and INSERT text and in BASE_QUERY.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_EDC_855Header_SeqNum = "EDC_855Header_SeqNum";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Lin_Num = "Lin_Num";
        public static readonly string CN_PO1_1 = "PO1_1";
        public static readonly string CN_PO1_2 = "PO1_2";
        public static readonly string CN_PO1_3 = "PO1_3";
        public static readonly string CN_PO1_4 = "PO1_4";
        public static readonly string CN_PO1_6 = "PO1_6";
        public static readonly string CN_PO1_7 = "PO1_7";
        public static readonly string CN_PO1_8 = "PO1_8";
        public static readonly string CN_PO1_9 = "PO1_9";
        public static readonly string CN_PO1_10 = "PO1_10";
        public static readonly string CN_PO1_11 = "PO1_11";
        public static readonly string CN_PO1_12 = "PO1_12";
        public static readonly string CN_PO1_13 = "PO1_13";
        public static readonly string CN_PO1_16 = "PO1_16";
        public static readonly string CN_PO1_17 = "PO1_17";
        public static readonly string CN_PO1_18 = "PO1_18";
        public static readonly string CN_PO1_19 = "PO1_19";
        public static readonly string CN_PO1_20 = "PO1_20";
        public static readonly string CN_PO1_21 = "PO1_21";
        public static readonly string CN_PO1_22 = "PO1_22";
        public static readonly string CN_PO1_23 = "PO1_23";
        public static readonly string CN_PO1_24 = "PO1_24";
        public static readonly string CN_PO1_25 = "PO1_25";
        public static readonly string CN_MEA_02_WD = "MEA_02_WD";
        public static readonly string CN_MEA_03_WD = "MEA_03_WD";
        public static readonly string CN_MEA_04_WD = "MEA_04_WD";
        public static readonly string CN_MEA_06_WD = "MEA_06_WD";
        public static readonly string CN_MEA_02_LN = "MEA_02_LN";
        public static readonly string CN_MEA_03_LN = "MEA_03_LN";
        public static readonly string CN_MEA_04_LN = "MEA_04_LN";
        public static readonly string CN_MEA_06_LN = "MEA_06_LN";
        public static readonly string CN_PID_01_TRN = "PID_01_TRN";
        public static readonly string CN_PID_02_TRN = "PID_02_TRN";
        public static readonly string CN_PID_05_TRN = "PID_05_TRN";
        public static readonly string CN_PID_01_73 = "PID_01_73";
        public static readonly string CN_PID_02_73 = "PID_02_73";
        public static readonly string CN_PID_05_73 = "PID_05_73";
        public static readonly string CN_ACK_1 = "ACK_1";
        public static readonly string CN_ACK_4 = "ACK_4";
        public static readonly string CN_ACK_5 = "ACK_5";
        public static readonly string CN_ACK_7 = "ACK_7";
        public static readonly string CN_ACK_8 = "ACK_8";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths passed with each VarChar parameter in Save, one per text column named above.
        /// </summary>
        public static readonly int INV_NUM_SIZE = 50;
        public static readonly int PO1_1_SIZE = 50;
        public static readonly int PO1_2_SIZE = 50;
        public static readonly int PO1_3_SIZE = 50;
        public static readonly int PO1_4_SIZE = 50;
        public static readonly int PO1_6_SIZE = 50;
        public static readonly int PO1_7_SIZE = 50;
        public static readonly int PO1_8_SIZE = 50;
        public static readonly int PO1_9_SIZE = 50;
        public static readonly int PO1_10_SIZE = 50;
        public static readonly int PO1_11_SIZE = 50;
        public static readonly int PO1_12_SIZE = 50;
        public static readonly int PO1_13_SIZE = 50;
        public static readonly int PO1_16_SIZE = 50;
        public static readonly int PO1_17_SIZE = 50;
        public static readonly int PO1_18_SIZE = 50;
        public static readonly int PO1_19_SIZE = 50;
        public static readonly int PO1_20_SIZE = 50;
        public static readonly int PO1_21_SIZE = 50;
        public static readonly int PO1_22_SIZE = 50;
        public static readonly int PO1_23_SIZE = 50;
        public static readonly int PO1_24_SIZE = 50;
        public static readonly int PO1_25_SIZE = 50;
        public static readonly int MEA_02_WD_SIZE = 50;
        public static readonly int MEA_03_WD_SIZE = 50;
        public static readonly int MEA_04_WD_SIZE = 50;
        public static readonly int MEA_06_WD_SIZE = 50;
        public static readonly int MEA_02_LN_SIZE = 50;
        public static readonly int MEA_03_LN_SIZE = 50;
        public static readonly int MEA_04_LN_SIZE = 50;
        public static readonly int MEA_06_LN_SIZE = 50;
        public static readonly int PID_01_TRN_SIZE = 50;
        public static readonly int PID_02_TRN_SIZE = 50;
        public static readonly int PID_05_TRN_SIZE = 50;
        public static readonly int PID_01_73_SIZE = 50;
        public static readonly int PID_02_73_SIZE = 50;
        public static readonly int PID_05_73_SIZE = 50;
        public static readonly int ACK_1_SIZE = 50;
        public static readonly int ACK_4_SIZE = 50;
        public static readonly int ACK_5_SIZE = 50;
        public static readonly int ACK_7_SIZE = 50;
        public static readonly int ACK_8_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Shadow fields hold the values as last loaded. Save counts a property as changed only
        /// when it differs from its shadow field, so code that sets a property without its field
        /// marks that column for writing.
        /// </summary>
        private int _seqNum;
        private int _eDC_855Header_SeqNum;
        private string _inv_Num;
        private short _lin_Num;
        private string _pO1_1;
        private string _pO1_2;
        private string _pO1_3;
        private string _pO1_4;
        private string _pO1_6;
        private string _pO1_7;
        private string _pO1_8;
        private string _pO1_9;
        private string _pO1_10;
        private string _pO1_11;
        private string _pO1_12;
        private string _pO1_13;
        private string _pO1_16;
        private string _pO1_17;
        private string _pO1_18;
        private string _pO1_19;
        private string _pO1_20;
        private string _pO1_21;
        private string _pO1_22;
        private string _pO1_23;
        private string _pO1_24;
        private string _pO1_25;
        private string _mEA_02_WD;
        private string _mEA_03_WD;
        private string _mEA_04_WD;
        private string _mEA_06_WD;
        private string _mEA_02_LN;
        private string _mEA_03_LN;
        private string _mEA_04_LN;
        private string _mEA_06_LN;
        private string _pID_01_TRN;
        private string _pID_02_TRN;
        private string _pID_05_TRN;
        private string _pID_01_73;
        private string _pID_02_73;
        private string _pID_05_73;
        private string _aCK_1;
        private string _aCK_4;
        private string _aCK_5;
        private string _aCK_7;
        private string _aCK_8;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Builds an unsaved object: SeqNum 0 makes ExistsInDatabase false, text starts as empty
        /// strings rather than null, audit dates start as null, and each property equals its shadow
        /// field so nothing counts as changed yet.
        /// </summary>
        public EDC_855Detail()
        {
            SeqNum = _seqNum = 0;
            EDC_855Header_SeqNum = _eDC_855Header_SeqNum = 0;
            Inv_Num = _inv_Num = "";
            Lin_Num = _lin_Num = 0;
            PO1_1 = _pO1_1 = "";
            PO1_2 = _pO1_2 = "";
            PO1_3 = _pO1_3 = "";
            PO1_4 = _pO1_4 = "";
            PO1_6 = _pO1_6 = "";
            PO1_7 = _pO1_7 = "";
            PO1_8 = _pO1_8 = "";
            PO1_9 = _pO1_9 = "";
            PO1_10 = _pO1_10 = "";
            PO1_11 = _pO1_11 = "";
            PO1_12 = _pO1_12 = "";
            PO1_13 = _pO1_13 = "";
            PO1_16 = _pO1_16 = "";
            PO1_17 = _pO1_17 = "";
            PO1_18 = _pO1_18 = "";
            PO1_19 = _pO1_19 = "";
            PO1_20 = _pO1_20 = "";
            PO1_21 = _pO1_21 = "";
            PO1_22 = _pO1_22 = "";
            PO1_23 = _pO1_23 = "";
            PO1_24 = _pO1_24 = "";
            PO1_25 = _pO1_25 = "";
            MEA_02_WD = _mEA_02_WD = "";
            MEA_03_WD = _mEA_03_WD = "";
            MEA_04_WD = _mEA_04_WD = "";
            MEA_06_WD = _mEA_06_WD = "";
            MEA_02_LN = _mEA_02_LN = "";
            MEA_03_LN = _mEA_03_LN = "";
            MEA_04_LN = _mEA_04_LN = "";
            MEA_06_LN = _mEA_06_LN = "";
            PID_01_TRN = _pID_01_TRN = "";
            PID_02_TRN = _pID_02_TRN = "";
            PID_05_TRN = _pID_05_TRN = "";
            PID_01_73 = _pID_01_73 = "";
            PID_02_73 = _pID_02_73 = "";
            PID_05_73 = _pID_05_73 = "";
            ACK_1 = _aCK_1 = "";
            ACK_4 = _aCK_4 = "";
            ACK_5 = _aCK_5 = "";
            ACK_7 = _aCK_7 = "";
            ACK_8 = _aCK_8 = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // AddOnInit gets true here and false in the reader constructor; since that constructor
            // chains to this one, a loaded object sees AddOnInit(true) and then, after Init,
            // AddOnInit(false).
            AddOnInit(true);
        }

        /// <summary>
        /// Builds an object from the row the reader is currently on, which must come from
        /// BASE_QUERY or a query with the same columns in the same order; Query calls this once per
        /// row.
        /// </summary>
        internal EDC_855Detail(SqlDataReader rs) : this()
        {
            // Init overwrites every default set by this(), so properties and shadow fields all end
            // up holding the stored values.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the reader's current row into each property and its shadow field at once, so
        /// right after a load or Refresh nothing counts as changed. Ordinals follow BASE_QUERY's
        /// column order: adding a column there shifts every later index here. Text columns use
        /// GetString, which throws on a database NULL, so these columns are expected to hold
        /// values.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            EDC_855Header_SeqNum = _eDC_855Header_SeqNum = rs.GetInt32(1);
            // Text columns pass through Utilities.EvalStringIgnoreTab before being stored in both
            // the property and its shadow field.
            Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // GetInt16 does not convert, so the Lin_Num column must be a smallint; an int column
            // would make this read throw an invalid cast.
            Lin_Num = _lin_Num = rs.GetInt16(3);
            PO1_1 = _pO1_1 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            PO1_2 = _pO1_2 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            PO1_3 = _pO1_3 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            PO1_4 = _pO1_4 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            PO1_6 = _pO1_6 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            PO1_7 = _pO1_7 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            PO1_8 = _pO1_8 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            PO1_9 = _pO1_9 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            PO1_10 = _pO1_10 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            PO1_11 = _pO1_11 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            PO1_12 = _pO1_12 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            PO1_13 = _pO1_13 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            PO1_16 = _pO1_16 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            PO1_17 = _pO1_17 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            PO1_18 = _pO1_18 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            PO1_19 = _pO1_19 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            PO1_20 = _pO1_20 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            PO1_21 = _pO1_21 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            PO1_22 = _pO1_22 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            PO1_23 = _pO1_23 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            PO1_24 = _pO1_24 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            PO1_25 = _pO1_25 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            MEA_02_WD = _mEA_02_WD = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            MEA_03_WD = _mEA_03_WD = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            MEA_04_WD = _mEA_04_WD = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            MEA_06_WD = _mEA_06_WD = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            MEA_02_LN = _mEA_02_LN = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            MEA_03_LN = _mEA_03_LN = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            MEA_04_LN = _mEA_04_LN = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            MEA_06_LN = _mEA_06_LN = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            PID_01_TRN = _pID_01_TRN = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            PID_02_TRN = _pID_02_TRN = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            PID_05_TRN = _pID_05_TRN = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            PID_01_73 = _pID_01_73 = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            PID_02_73 = _pID_02_73 = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            PID_05_73 = _pID_05_73 = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            ACK_1 = _aCK_1 = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            ACK_4 = _aCK_4 = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            ACK_5 = _aCK_5 = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            ACK_7 = _aCK_7 = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            ACK_8 = _aCK_8 = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            // Ordinals 46 and 48 are the audit dates, read through SqlHelper.GetNullableDate; the
            // LastChangedDateTime read here is the value Save later puts in its UPDATE's WHERE
            // clause.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 46);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 48);
        }

        /// <summary>
        /// Code outside this assembly cannot set the key; here Init sets it from the row, Save sets
        /// it from the new identity, and a successful Delete puts it back to 0.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// Save compares each editable property with its shadow field; strings compare by value, so
        /// assigning an equal string is not a change and writes nothing.
        /// </summary>
        public int EDC_855Header_SeqNum { get; set; }
        public string Inv_Num { get; set; }
        public short Lin_Num { get; set; }
        public string PO1_1 { get; set; }
        public string PO1_2 { get; set; }
        public string PO1_3 { get; set; }
        public string PO1_4 { get; set; }
        public string PO1_6 { get; set; }
        public string PO1_7 { get; set; }
        public string PO1_8 { get; set; }
        public string PO1_9 { get; set; }
        public string PO1_10 { get; set; }
        public string PO1_11 { get; set; }
        public string PO1_12 { get; set; }
        public string PO1_13 { get; set; }
        public string PO1_16 { get; set; }
        public string PO1_17 { get; set; }
        public string PO1_18 { get; set; }
        public string PO1_19 { get; set; }
        public string PO1_20 { get; set; }
        public string PO1_21 { get; set; }
        public string PO1_22 { get; set; }
        public string PO1_23 { get; set; }
        public string PO1_24 { get; set; }
        public string PO1_25 { get; set; }
        public string MEA_02_WD { get; set; }
        public string MEA_03_WD { get; set; }
        public string MEA_04_WD { get; set; }
        public string MEA_06_WD { get; set; }
        public string MEA_02_LN { get; set; }
        public string MEA_03_LN { get; set; }
        public string MEA_04_LN { get; set; }
        public string MEA_06_LN { get; set; }
        public string PID_01_TRN { get; set; }
        public string PID_02_TRN { get; set; }
        public string PID_05_TRN { get; set; }
        public string PID_01_73 { get; set; }
        public string PID_02_73 { get; set; }
        public string PID_05_73 { get; set; }
        public string ACK_1 { get; set; }
        public string ACK_4 { get; set; }
        public string ACK_5 { get; set; }
        public string ACK_7 { get; set; }
        public string ACK_8 { get; set; }
        /// <summary>
        /// Save never sends the audit columns; they hold whatever the stored row has after a load
        /// or Refresh, and a successful Delete resets them to empty text and null.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // Zero is the unsaved marker: the constructor starts there, an insert replaces it with
            // the identity and Delete restores it, so this test decides whether Save inserts or
            // updates.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // Concatenation turns the key into text, e.g. SeqNum 42 gives "42" and an unsaved
            // object gives "0".
            get { return SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            // The table name serves as the display name for every row of this type.
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Update or Insert is chosen once here from ExistsInDatabase, and the response records
            // that choice even if the write is later skipped.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // The command is disposed when this block ends, whether the write succeeds,
                // returns an error or throws.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so anything it changes is validated and
                    // written; an error it records stops the save at the IsError check below.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // Skipped entirely when skipValidation is true; otherwise the validator's
                        // result is stored on the response and any error in it stops the write.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // When PreSave or validation has reported an error, no SQL is sent and
                    // PostSave is not called.
                    if (!ores.IsError)
                    {
                        // Stays null when an update finds no changed column; then no Save result
                        // is added and the database and shadow fields stay as they are, though
                        // PostSave still runs.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" with a leading comma and
                            // adds its parameter in the same step, so the SET list and the
                            // parameters always match; SeqNum and the audit columns never appear
                            // here.
                            string set = "";
                            if (EDC_855Header_SeqNum != _eDC_855Header_SeqNum) { set += ",[EDC_855Header_SeqNum]=@EDC_855Header_SeqNum"; SqlHelper.AddWithValue(cmd, "@EDC_855Header_SeqNum", EDC_855Header_SeqNum); }
                            if (Inv_Num != _inv_Num) { set += ",[Inv_Num]=@Inv_Num"; SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num)); }
                            // Numeric columns use the plain overload, while every text column is
                            // sent as VarChar with its size constant after passing through
                            // EvalSqlString.
                            if (Lin_Num != _lin_Num) { set += ",[Lin_Num]=@Lin_Num"; SqlHelper.AddWithValue(cmd, "@Lin_Num", Lin_Num); }
                            if (PO1_1 != _pO1_1) { set += ",[PO1_1]=@PO1_1"; SqlHelper.AddWithValue(cmd, "@PO1_1", SqlDbType.VarChar, PO1_1_SIZE, EvalSqlString(false, true, PO1_1)); }
                            if (PO1_2 != _pO1_2) { set += ",[PO1_2]=@PO1_2"; SqlHelper.AddWithValue(cmd, "@PO1_2", SqlDbType.VarChar, PO1_2_SIZE, EvalSqlString(false, true, PO1_2)); }
                            if (PO1_3 != _pO1_3) { set += ",[PO1_3]=@PO1_3"; SqlHelper.AddWithValue(cmd, "@PO1_3", SqlDbType.VarChar, PO1_3_SIZE, EvalSqlString(false, true, PO1_3)); }
                            if (PO1_4 != _pO1_4) { set += ",[PO1_4]=@PO1_4"; SqlHelper.AddWithValue(cmd, "@PO1_4", SqlDbType.VarChar, PO1_4_SIZE, EvalSqlString(false, true, PO1_4)); }
                            if (PO1_6 != _pO1_6) { set += ",[PO1_6]=@PO1_6"; SqlHelper.AddWithValue(cmd, "@PO1_6", SqlDbType.VarChar, PO1_6_SIZE, EvalSqlString(false, true, PO1_6)); }
                            if (PO1_7 != _pO1_7) { set += ",[PO1_7]=@PO1_7"; SqlHelper.AddWithValue(cmd, "@PO1_7", SqlDbType.VarChar, PO1_7_SIZE, EvalSqlString(false, true, PO1_7)); }
                            if (PO1_8 != _pO1_8) { set += ",[PO1_8]=@PO1_8"; SqlHelper.AddWithValue(cmd, "@PO1_8", SqlDbType.VarChar, PO1_8_SIZE, EvalSqlString(false, true, PO1_8)); }
                            if (PO1_9 != _pO1_9) { set += ",[PO1_9]=@PO1_9"; SqlHelper.AddWithValue(cmd, "@PO1_9", SqlDbType.VarChar, PO1_9_SIZE, EvalSqlString(false, true, PO1_9)); }
                            if (PO1_10 != _pO1_10) { set += ",[PO1_10]=@PO1_10"; SqlHelper.AddWithValue(cmd, "@PO1_10", SqlDbType.VarChar, PO1_10_SIZE, EvalSqlString(false, true, PO1_10)); }
                            if (PO1_11 != _pO1_11) { set += ",[PO1_11]=@PO1_11"; SqlHelper.AddWithValue(cmd, "@PO1_11", SqlDbType.VarChar, PO1_11_SIZE, EvalSqlString(false, true, PO1_11)); }
                            if (PO1_12 != _pO1_12) { set += ",[PO1_12]=@PO1_12"; SqlHelper.AddWithValue(cmd, "@PO1_12", SqlDbType.VarChar, PO1_12_SIZE, EvalSqlString(false, true, PO1_12)); }
                            if (PO1_13 != _pO1_13) { set += ",[PO1_13]=@PO1_13"; SqlHelper.AddWithValue(cmd, "@PO1_13", SqlDbType.VarChar, PO1_13_SIZE, EvalSqlString(false, true, PO1_13)); }
                            if (PO1_16 != _pO1_16) { set += ",[PO1_16]=@PO1_16"; SqlHelper.AddWithValue(cmd, "@PO1_16", SqlDbType.VarChar, PO1_16_SIZE, EvalSqlString(false, true, PO1_16)); }
                            if (PO1_17 != _pO1_17) { set += ",[PO1_17]=@PO1_17"; SqlHelper.AddWithValue(cmd, "@PO1_17", SqlDbType.VarChar, PO1_17_SIZE, EvalSqlString(false, true, PO1_17)); }
                            if (PO1_18 != _pO1_18) { set += ",[PO1_18]=@PO1_18"; SqlHelper.AddWithValue(cmd, "@PO1_18", SqlDbType.VarChar, PO1_18_SIZE, EvalSqlString(false, true, PO1_18)); }
                            if (PO1_19 != _pO1_19) { set += ",[PO1_19]=@PO1_19"; SqlHelper.AddWithValue(cmd, "@PO1_19", SqlDbType.VarChar, PO1_19_SIZE, EvalSqlString(false, true, PO1_19)); }
                            if (PO1_20 != _pO1_20) { set += ",[PO1_20]=@PO1_20"; SqlHelper.AddWithValue(cmd, "@PO1_20", SqlDbType.VarChar, PO1_20_SIZE, EvalSqlString(false, true, PO1_20)); }
                            if (PO1_21 != _pO1_21) { set += ",[PO1_21]=@PO1_21"; SqlHelper.AddWithValue(cmd, "@PO1_21", SqlDbType.VarChar, PO1_21_SIZE, EvalSqlString(false, true, PO1_21)); }
                            if (PO1_22 != _pO1_22) { set += ",[PO1_22]=@PO1_22"; SqlHelper.AddWithValue(cmd, "@PO1_22", SqlDbType.VarChar, PO1_22_SIZE, EvalSqlString(false, true, PO1_22)); }
                            if (PO1_23 != _pO1_23) { set += ",[PO1_23]=@PO1_23"; SqlHelper.AddWithValue(cmd, "@PO1_23", SqlDbType.VarChar, PO1_23_SIZE, EvalSqlString(false, true, PO1_23)); }
                            if (PO1_24 != _pO1_24) { set += ",[PO1_24]=@PO1_24"; SqlHelper.AddWithValue(cmd, "@PO1_24", SqlDbType.VarChar, PO1_24_SIZE, EvalSqlString(false, true, PO1_24)); }
                            if (PO1_25 != _pO1_25) { set += ",[PO1_25]=@PO1_25"; SqlHelper.AddWithValue(cmd, "@PO1_25", SqlDbType.VarChar, PO1_25_SIZE, EvalSqlString(false, true, PO1_25)); }
                            if (MEA_02_WD != _mEA_02_WD) { set += ",[MEA_02_WD]=@MEA_02_WD"; SqlHelper.AddWithValue(cmd, "@MEA_02_WD", SqlDbType.VarChar, MEA_02_WD_SIZE, EvalSqlString(false, true, MEA_02_WD)); }
                            if (MEA_03_WD != _mEA_03_WD) { set += ",[MEA_03_WD]=@MEA_03_WD"; SqlHelper.AddWithValue(cmd, "@MEA_03_WD", SqlDbType.VarChar, MEA_03_WD_SIZE, EvalSqlString(false, true, MEA_03_WD)); }
                            if (MEA_04_WD != _mEA_04_WD) { set += ",[MEA_04_WD]=@MEA_04_WD"; SqlHelper.AddWithValue(cmd, "@MEA_04_WD", SqlDbType.VarChar, MEA_04_WD_SIZE, EvalSqlString(false, true, MEA_04_WD)); }
                            if (MEA_06_WD != _mEA_06_WD) { set += ",[MEA_06_WD]=@MEA_06_WD"; SqlHelper.AddWithValue(cmd, "@MEA_06_WD", SqlDbType.VarChar, MEA_06_WD_SIZE, EvalSqlString(false, true, MEA_06_WD)); }
                            if (MEA_02_LN != _mEA_02_LN) { set += ",[MEA_02_LN]=@MEA_02_LN"; SqlHelper.AddWithValue(cmd, "@MEA_02_LN", SqlDbType.VarChar, MEA_02_LN_SIZE, EvalSqlString(false, true, MEA_02_LN)); }
                            if (MEA_03_LN != _mEA_03_LN) { set += ",[MEA_03_LN]=@MEA_03_LN"; SqlHelper.AddWithValue(cmd, "@MEA_03_LN", SqlDbType.VarChar, MEA_03_LN_SIZE, EvalSqlString(false, true, MEA_03_LN)); }
                            if (MEA_04_LN != _mEA_04_LN) { set += ",[MEA_04_LN]=@MEA_04_LN"; SqlHelper.AddWithValue(cmd, "@MEA_04_LN", SqlDbType.VarChar, MEA_04_LN_SIZE, EvalSqlString(false, true, MEA_04_LN)); }
                            if (MEA_06_LN != _mEA_06_LN) { set += ",[MEA_06_LN]=@MEA_06_LN"; SqlHelper.AddWithValue(cmd, "@MEA_06_LN", SqlDbType.VarChar, MEA_06_LN_SIZE, EvalSqlString(false, true, MEA_06_LN)); }
                            if (PID_01_TRN != _pID_01_TRN) { set += ",[PID_01_TRN]=@PID_01_TRN"; SqlHelper.AddWithValue(cmd, "@PID_01_TRN", SqlDbType.VarChar, PID_01_TRN_SIZE, EvalSqlString(false, true, PID_01_TRN)); }
                            if (PID_02_TRN != _pID_02_TRN) { set += ",[PID_02_TRN]=@PID_02_TRN"; SqlHelper.AddWithValue(cmd, "@PID_02_TRN", SqlDbType.VarChar, PID_02_TRN_SIZE, EvalSqlString(false, true, PID_02_TRN)); }
                            if (PID_05_TRN != _pID_05_TRN) { set += ",[PID_05_TRN]=@PID_05_TRN"; SqlHelper.AddWithValue(cmd, "@PID_05_TRN", SqlDbType.VarChar, PID_05_TRN_SIZE, EvalSqlString(false, true, PID_05_TRN)); }
                            if (PID_01_73 != _pID_01_73) { set += ",[PID_01_73]=@PID_01_73"; SqlHelper.AddWithValue(cmd, "@PID_01_73", SqlDbType.VarChar, PID_01_73_SIZE, EvalSqlString(false, true, PID_01_73)); }
                            if (PID_02_73 != _pID_02_73) { set += ",[PID_02_73]=@PID_02_73"; SqlHelper.AddWithValue(cmd, "@PID_02_73", SqlDbType.VarChar, PID_02_73_SIZE, EvalSqlString(false, true, PID_02_73)); }
                            if (PID_05_73 != _pID_05_73) { set += ",[PID_05_73]=@PID_05_73"; SqlHelper.AddWithValue(cmd, "@PID_05_73", SqlDbType.VarChar, PID_05_73_SIZE, EvalSqlString(false, true, PID_05_73)); }
                            if (ACK_1 != _aCK_1) { set += ",[ACK_1]=@ACK_1"; SqlHelper.AddWithValue(cmd, "@ACK_1", SqlDbType.VarChar, ACK_1_SIZE, EvalSqlString(false, true, ACK_1)); }
                            if (ACK_4 != _aCK_4) { set += ",[ACK_4]=@ACK_4"; SqlHelper.AddWithValue(cmd, "@ACK_4", SqlDbType.VarChar, ACK_4_SIZE, EvalSqlString(false, true, ACK_4)); }
                            if (ACK_5 != _aCK_5) { set += ",[ACK_5]=@ACK_5"; SqlHelper.AddWithValue(cmd, "@ACK_5", SqlDbType.VarChar, ACK_5_SIZE, EvalSqlString(false, true, ACK_5)); }
                            if (ACK_7 != _aCK_7) { set += ",[ACK_7]=@ACK_7"; SqlHelper.AddWithValue(cmd, "@ACK_7", SqlDbType.VarChar, ACK_7_SIZE, EvalSqlString(false, true, ACK_7)); }
                            if (ACK_8 != _aCK_8) { set += ",[ACK_8]=@ACK_8"; SqlHelper.AddWithValue(cmd, "@ACK_8", SqlDbType.VarChar, ACK_8_SIZE, EvalSqlString(false, true, ACK_8)); }
                            // An empty set means no editable property differs from its shadow
                            // field, so no UPDATE is sent at all.
                            if (set.Length > 0)
                            {
                                // Substring(1) drops the first comma. Example: with only Inv_Num
                                // and PO1_3 changed, set is ",[Inv_Num]=@Inv_Num,[PO1_3]=@PO1_3"
                                // and the WHERE clause adds the key and LastChangedDateTime. A
                                // null LastChangedDateTime uses IS NULL, because an equality test
                                // against NULL never matches in SQL.
                                cmd.CommandText = "UPDATE [dbo].[EDC_855Detail] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                // The date parameter is added only when the WHERE text names it,
                                // keeping the parameters in step with the command text.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // The WHERE clause matches no row when the stored
                                // LastChangedDateTime differs from the one this object last
                                // loaded; SqlHelper receives the 1 with the command, and its
                                // response becomes the Save result.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // An insert ignores change tracking and sends all 44 editable columns,
                            // with empty strings for untouched text. SeqNum comes from the
                            // identity and the audit columns are not listed, so their stored
                            // values appear on the object only after Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[EDC_855Detail] ([EDC_855Header_SeqNum],[Inv_Num],[Lin_Num],[PO1_1],[PO1_2],[PO1_3],[PO1_4],[PO1_6],[PO1_7],[PO1_8],[PO1_9],[PO1_10],[PO1_11],[PO1_12],[PO1_13],[PO1_16],[PO1_17],[PO1_18],[PO1_19],[PO1_20],[PO1_21],[PO1_22],[PO1_23],[PO1_24],[PO1_25],[MEA_02_WD],[MEA_03_WD],[MEA_04_WD],[MEA_06_WD],[MEA_02_LN],[MEA_03_LN],[MEA_04_LN],[MEA_06_LN],[PID_01_TRN],[PID_02_TRN],[PID_05_TRN],[PID_01_73],[PID_02_73],[PID_05_73],[ACK_1],[ACK_4],[ACK_5],[ACK_7],[ACK_8]) VALUES (@EDC_855Header_SeqNum,@Inv_Num,@Lin_Num,@PO1_1,@PO1_2,@PO1_3,@PO1_4,@PO1_6,@PO1_7,@PO1_8,@PO1_9,@PO1_10,@PO1_11,@PO1_12,@PO1_13,@PO1_16,@PO1_17,@PO1_18,@PO1_19,@PO1_20,@PO1_21,@PO1_22,@PO1_23,@PO1_24,@PO1_25,@MEA_02_WD,@MEA_03_WD,@MEA_04_WD,@MEA_06_WD,@MEA_02_LN,@MEA_03_LN,@MEA_04_LN,@MEA_06_LN,@PID_01_TRN,@PID_02_TRN,@PID_05_TRN,@PID_01_73,@PID_02_73,@PID_05_73,@ACK_1,@ACK_4,@ACK_5,@ACK_7,@ACK_8)";
                            SqlHelper.AddWithValue(cmd, "@EDC_855Header_SeqNum", EDC_855Header_SeqNum);
                            SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(cmd, "@Lin_Num", Lin_Num);
                            SqlHelper.AddWithValue(cmd, "@PO1_1", SqlDbType.VarChar, PO1_1_SIZE, EvalSqlString(false, true, PO1_1));
                            SqlHelper.AddWithValue(cmd, "@PO1_2", SqlDbType.VarChar, PO1_2_SIZE, EvalSqlString(false, true, PO1_2));
                            SqlHelper.AddWithValue(cmd, "@PO1_3", SqlDbType.VarChar, PO1_3_SIZE, EvalSqlString(false, true, PO1_3));
                            SqlHelper.AddWithValue(cmd, "@PO1_4", SqlDbType.VarChar, PO1_4_SIZE, EvalSqlString(false, true, PO1_4));
                            SqlHelper.AddWithValue(cmd, "@PO1_6", SqlDbType.VarChar, PO1_6_SIZE, EvalSqlString(false, true, PO1_6));
                            SqlHelper.AddWithValue(cmd, "@PO1_7", SqlDbType.VarChar, PO1_7_SIZE, EvalSqlString(false, true, PO1_7));
                            SqlHelper.AddWithValue(cmd, "@PO1_8", SqlDbType.VarChar, PO1_8_SIZE, EvalSqlString(false, true, PO1_8));
                            SqlHelper.AddWithValue(cmd, "@PO1_9", SqlDbType.VarChar, PO1_9_SIZE, EvalSqlString(false, true, PO1_9));
                            SqlHelper.AddWithValue(cmd, "@PO1_10", SqlDbType.VarChar, PO1_10_SIZE, EvalSqlString(false, true, PO1_10));
                            SqlHelper.AddWithValue(cmd, "@PO1_11", SqlDbType.VarChar, PO1_11_SIZE, EvalSqlString(false, true, PO1_11));
                            SqlHelper.AddWithValue(cmd, "@PO1_12", SqlDbType.VarChar, PO1_12_SIZE, EvalSqlString(false, true, PO1_12));
                            SqlHelper.AddWithValue(cmd, "@PO1_13", SqlDbType.VarChar, PO1_13_SIZE, EvalSqlString(false, true, PO1_13));
                            SqlHelper.AddWithValue(cmd, "@PO1_16", SqlDbType.VarChar, PO1_16_SIZE, EvalSqlString(false, true, PO1_16));
                            SqlHelper.AddWithValue(cmd, "@PO1_17", SqlDbType.VarChar, PO1_17_SIZE, EvalSqlString(false, true, PO1_17));
                            SqlHelper.AddWithValue(cmd, "@PO1_18", SqlDbType.VarChar, PO1_18_SIZE, EvalSqlString(false, true, PO1_18));
                            SqlHelper.AddWithValue(cmd, "@PO1_19", SqlDbType.VarChar, PO1_19_SIZE, EvalSqlString(false, true, PO1_19));
                            SqlHelper.AddWithValue(cmd, "@PO1_20", SqlDbType.VarChar, PO1_20_SIZE, EvalSqlString(false, true, PO1_20));
                            SqlHelper.AddWithValue(cmd, "@PO1_21", SqlDbType.VarChar, PO1_21_SIZE, EvalSqlString(false, true, PO1_21));
                            SqlHelper.AddWithValue(cmd, "@PO1_22", SqlDbType.VarChar, PO1_22_SIZE, EvalSqlString(false, true, PO1_22));
                            SqlHelper.AddWithValue(cmd, "@PO1_23", SqlDbType.VarChar, PO1_23_SIZE, EvalSqlString(false, true, PO1_23));
                            SqlHelper.AddWithValue(cmd, "@PO1_24", SqlDbType.VarChar, PO1_24_SIZE, EvalSqlString(false, true, PO1_24));
                            SqlHelper.AddWithValue(cmd, "@PO1_25", SqlDbType.VarChar, PO1_25_SIZE, EvalSqlString(false, true, PO1_25));
                            SqlHelper.AddWithValue(cmd, "@MEA_02_WD", SqlDbType.VarChar, MEA_02_WD_SIZE, EvalSqlString(false, true, MEA_02_WD));
                            SqlHelper.AddWithValue(cmd, "@MEA_03_WD", SqlDbType.VarChar, MEA_03_WD_SIZE, EvalSqlString(false, true, MEA_03_WD));
                            SqlHelper.AddWithValue(cmd, "@MEA_04_WD", SqlDbType.VarChar, MEA_04_WD_SIZE, EvalSqlString(false, true, MEA_04_WD));
                            SqlHelper.AddWithValue(cmd, "@MEA_06_WD", SqlDbType.VarChar, MEA_06_WD_SIZE, EvalSqlString(false, true, MEA_06_WD));
                            SqlHelper.AddWithValue(cmd, "@MEA_02_LN", SqlDbType.VarChar, MEA_02_LN_SIZE, EvalSqlString(false, true, MEA_02_LN));
                            SqlHelper.AddWithValue(cmd, "@MEA_03_LN", SqlDbType.VarChar, MEA_03_LN_SIZE, EvalSqlString(false, true, MEA_03_LN));
                            SqlHelper.AddWithValue(cmd, "@MEA_04_LN", SqlDbType.VarChar, MEA_04_LN_SIZE, EvalSqlString(false, true, MEA_04_LN));
                            SqlHelper.AddWithValue(cmd, "@MEA_06_LN", SqlDbType.VarChar, MEA_06_LN_SIZE, EvalSqlString(false, true, MEA_06_LN));
                            SqlHelper.AddWithValue(cmd, "@PID_01_TRN", SqlDbType.VarChar, PID_01_TRN_SIZE, EvalSqlString(false, true, PID_01_TRN));
                            SqlHelper.AddWithValue(cmd, "@PID_02_TRN", SqlDbType.VarChar, PID_02_TRN_SIZE, EvalSqlString(false, true, PID_02_TRN));
                            SqlHelper.AddWithValue(cmd, "@PID_05_TRN", SqlDbType.VarChar, PID_05_TRN_SIZE, EvalSqlString(false, true, PID_05_TRN));
                            SqlHelper.AddWithValue(cmd, "@PID_01_73", SqlDbType.VarChar, PID_01_73_SIZE, EvalSqlString(false, true, PID_01_73));
                            SqlHelper.AddWithValue(cmd, "@PID_02_73", SqlDbType.VarChar, PID_02_73_SIZE, EvalSqlString(false, true, PID_02_73));
                            SqlHelper.AddWithValue(cmd, "@PID_05_73", SqlDbType.VarChar, PID_05_73_SIZE, EvalSqlString(false, true, PID_05_73));
                            SqlHelper.AddWithValue(cmd, "@ACK_1", SqlDbType.VarChar, ACK_1_SIZE, EvalSqlString(false, true, ACK_1));
                            SqlHelper.AddWithValue(cmd, "@ACK_4", SqlDbType.VarChar, ACK_4_SIZE, EvalSqlString(false, true, ACK_4));
                            SqlHelper.AddWithValue(cmd, "@ACK_5", SqlDbType.VarChar, ACK_5_SIZE, EvalSqlString(false, true, ACK_5));
                            SqlHelper.AddWithValue(cmd, "@ACK_7", SqlDbType.VarChar, ACK_7_SIZE, EvalSqlString(false, true, ACK_7));
                            SqlHelper.AddWithValue(cmd, "@ACK_8", SqlDbType.VarChar, ACK_8_SIZE, EvalSqlString(false, true, ACK_8));
                            // The response carries the identity value of the new row, read below
                            // when there is no error.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Setting the key here makes ExistsInDatabase true and lets the
                                // Refresh below find the new row; without it the reload would
                                // query SeqNum 0.
                                SeqNum = (int)res.Identity;
                            }
                        }
                        // res is null only when an update found nothing to change.
                        if (res != null)
                        {
                            // The write's response is recorded under "Save", the same key a caught
                            // exception uses below.
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading copies the stored row into properties and shadow
                                // fields, picking up the audit values and current
                                // LastChangedDateTime; without it the shadow fields would keep the
                                // old values and the next Save would resend the same columns.
                                // Refresh's true/false result is not checked.
                                Refresh();
                            }
                        }
                        // PostSave runs whether the write succeeded or returned an error result,
                        // but an exception jumps to the catch block and skips it.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from PreSave, validation, SQL or PostSave are logged and added to the
                // response instead of escaping, so callers must inspect the returned list.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        public override bool Refresh()
        {
            // Refresh returns true only when a row with the current SeqNum was read; when no row
            // matches or an exception occurs, the object keeps its current values.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space after its FROM clause, so a WHERE clause can be
                    // appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Init resets the shadow fields too, so unsaved edits in the
                            // properties are replaced by the stored values and no longer count as
                            // changes.
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller sees just the false return.
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static EDC_855Detail Get(int seqNum)
        {
            // Query names the first value @P0, which this filter uses; FirstOrDefault turns an
            // empty list, from no match or a failed query, into null.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<EDC_855Detail> Query(string sql, params object[] values)
        {
            // The list is created before the try, so a failure after some rows were read returns
            // those rows rather than an empty list.
            List<EDC_855Detail> list = new List<EDC_855Detail>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        // Parameter names follow position: values[0] becomes @P0, values[1]
                        // becomes @P1, so the SQL text must refer to them by those names.
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the reader constructor and so through Init's
                            // fixed ordinals, so sql must select BASE_QUERY's columns in
                            // BASE_QUERY's order.
                            list.Add(new EDC_855Detail(rs));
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
            // The response always records ModelOperation.Delete, whatever state the object is in.
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                // As in Save, validation runs only when not skipped, and an error in it stops the
                // delete before any SQL is sent.
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Matches on SeqNum alone; unlike Save's update, LastChangedDateTime is
                        // not checked, so a row changed elsewhere since the last load is still
                        // deleted.
                        cmd.CommandText = "DELETE FROM [dbo].[EDC_855Detail] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete is called before the IsError check, so it runs after failed
                        // deletes as well as successful ones.
                        PostDelete(ores);
                        // Only the key and audit values are reset; editable properties and their
                        // shadow fields keep their values, so a later Save inserts a row holding
                        // the same data.
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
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
                // Exceptions are logged and recorded on the response under "Delete"; if the
                // failure came before the reset, the object keeps its key.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        public override string ToString()
        {
            // Returns only the type name, never the key; DefaultFriendlyIdentity gives the key as
            // text.
            return "EDC_855Detail";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals compares the two boxed int keys by value. Example: two
            // objects both loaded with SeqNum 7 are equal even when their other properties differ.
            return obj is EDC_855Detail && Equals(((EDC_855Detail)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes the same key Equals compares, so equal objects hash alike; since Save and
            // Delete change SeqNum, an object put in a hash set or dictionary before either call
            // is no longer found under its new hash afterwards.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[EDC_855Detail].[SeqNum]," + //0
            "[EDC_855Detail].[EDC_855Header_SeqNum]," + //1
            "[EDC_855Detail].[Inv_Num]," + //2
            "[EDC_855Detail].[Lin_Num]," + //3
            "[EDC_855Detail].[PO1_1]," + //4
            "[EDC_855Detail].[PO1_2]," + //5
            "[EDC_855Detail].[PO1_3]," + //6
            "[EDC_855Detail].[PO1_4]," + //7
            "[EDC_855Detail].[PO1_6]," + //8
            "[EDC_855Detail].[PO1_7]," + //9
            "[EDC_855Detail].[PO1_8]," + //10
            "[EDC_855Detail].[PO1_9]," + //11
            "[EDC_855Detail].[PO1_10]," + //12
            "[EDC_855Detail].[PO1_11]," + //13
            "[EDC_855Detail].[PO1_12]," + //14
            "[EDC_855Detail].[PO1_13]," + //15
            "[EDC_855Detail].[PO1_16]," + //16
            "[EDC_855Detail].[PO1_17]," + //17
            "[EDC_855Detail].[PO1_18]," + //18
            "[EDC_855Detail].[PO1_19]," + //19
            "[EDC_855Detail].[PO1_20]," + //20
            "[EDC_855Detail].[PO1_21]," + //21
            "[EDC_855Detail].[PO1_22]," + //22
            "[EDC_855Detail].[PO1_23]," + //23
            "[EDC_855Detail].[PO1_24]," + //24
            "[EDC_855Detail].[PO1_25]," + //25
            "[EDC_855Detail].[MEA_02_WD]," + //26
            "[EDC_855Detail].[MEA_03_WD]," + //27
            "[EDC_855Detail].[MEA_04_WD]," + //28
            "[EDC_855Detail].[MEA_06_WD]," + //29
            "[EDC_855Detail].[MEA_02_LN]," + //30
            "[EDC_855Detail].[MEA_03_LN]," + //31
            "[EDC_855Detail].[MEA_04_LN]," + //32
            "[EDC_855Detail].[MEA_06_LN]," + //33
            "[EDC_855Detail].[PID_01_TRN]," + //34
            "[EDC_855Detail].[PID_02_TRN]," + //35
            "[EDC_855Detail].[PID_05_TRN]," + //36
            "[EDC_855Detail].[PID_01_73]," + //37
            "[EDC_855Detail].[PID_02_73]," + //38
            "[EDC_855Detail].[PID_05_73]," + //39
            "[EDC_855Detail].[ACK_1]," + //40
            "[EDC_855Detail].[ACK_4]," + //41
            "[EDC_855Detail].[ACK_5]," + //42
            "[EDC_855Detail].[ACK_7]," + //43
            "[EDC_855Detail].[ACK_8]," + //44
            "[EDC_855Detail].[InsertedBy]," + //45
            "[EDC_855Detail].[InsertedDateTime]," + //46
            "[EDC_855Detail].[LastChangedBy]," + //47
            "[EDC_855Detail].[LastChangedDateTime] " + //48
            "FROM [dbo].[EDC_855Detail] WITH(NOLOCK) ";
    }
}
