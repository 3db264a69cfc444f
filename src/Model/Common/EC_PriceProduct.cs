/*
 * Maps one row of the EC_PriceProduct table to an object that can be loaded, inserted, updated,
 * reloaded and deleted. Each column has a public property holding the current value and a private
 * field holding the value last read or reset; Init fills both, and Save compares them so an update
 * writes only the columns that differ. Rows are read through BASE_QUERY, whose column order must
 * match the ordinals in Init, and the static Get methods go through Query, which builds one object
 * per reader row. A SeqNum of zero marks an unsaved object: it decides whether Save inserts or
 * updates, and Delete sets it back after success. Save, Delete, Refresh and Query catch
 * exceptions, log them and report them in an OperationResponseList, or as false, null or an empty
 * list, rather than throwing.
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
    /// Model for one e-commerce price-list product row, found by its key or by product code and sender.
    /// </summary>
    public class EC_PriceProduct : AbstractModel
    {
        /// <summary>
        /// Shared by all instances; Save, Refresh, Query and Delete write caught exceptions here
        /// before reporting them.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_PriceProduct).FullName);

        /// <summary>
        /// Also returned as DefaultFriendlyName. The SQL text in this class spells out
        /// [dbo].[EC_PriceProduct] itself, so changing this value does not change which table is
        /// read or written.
        /// </summary>
        public static readonly string TABLE = "EC_PriceProduct";
        /// <summary>
        /// Column names for other code to refer to. The SQL strings in Save and BASE_QUERY name the
        /// columns literally, so a renamed column must be changed in both places by hand.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PrCode = "PrCode";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_Round = "Round";
        public static readonly string CN_RoundCent = "RoundCent";
        public static readonly string CN_RoundCentsHigh = "RoundCentsHigh";
        public static readonly string CN_RoundCentsLow = "RoundCentsLow";
        public static readonly string CN_RoundDollar = "RoundDollar";
        public static readonly string CN_RoundDollarsHigh = "RoundDollarsHigh";
        public static readonly string CN_RoundDollarsLow = "RoundDollarsLow";
        public static readonly string CN_RoundToDollarReg = "RoundToDollarReg";
        public static readonly string CN_RoundToCentReg = "RoundToCentReg";
        public static readonly string CN_Formula1 = "Formula1";
        public static readonly string CN_Formula2 = "Formula2";
        public static readonly string CN_Formula3 = "Formula3";
        public static readonly string CN_Formula4 = "Formula4";
        public static readonly string CN_Formula5 = "Formula5";
        public static readonly string CN_Formula6 = "Formula6";
        public static readonly string CN_Formula7 = "Formula7";
        public static readonly string CN_Formula8 = "Formula8";
        public static readonly string CN_Formula9 = "Formula9";
        public static readonly string CN_Formula10 = "Formula10";
        public static readonly string CN_Formula11 = "Formula11";
        public static readonly string CN_Formula12 = "Formula12";
        public static readonly string CN_SRP = "SRP";
        public static readonly string CN_Commission1 = "Commission1";
        public static readonly string CN_Commission2 = "Commission2";
        public static readonly string CN_Commission3 = "Commission3";
        public static readonly string CN_Commission4 = "Commission4";
        public static readonly string CN_Commission5 = "Commission5";
        public static readonly string CN_Commission6 = "Commission6";
        public static readonly string CN_Commission7 = "Commission7";
        public static readonly string CN_Commission8 = "Commission8";
        public static readonly string CN_Commission9 = "Commission9";
        public static readonly string CN_Commission10 = "Commission10";
        public static readonly string CN_Commission11 = "Commission11";
        public static readonly string CN_Commission12 = "Commission12";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Declared lengths of the varchar columns. Save passes them as the parameter sizes when it
        /// writes text values, so they must stay in step with the table definition.
        /// </summary>
        public static readonly int PRCODE_SIZE = 50;
        public static readonly int SENDERID_SIZE = 50;
        public static readonly int ROUND_SIZE = 50;
        public static readonly int FORMULA1_SIZE = 50;
        public static readonly int FORMULA2_SIZE = 50;
        public static readonly int FORMULA3_SIZE = 50;
        public static readonly int FORMULA4_SIZE = 50;
        public static readonly int FORMULA5_SIZE = 50;
        public static readonly int FORMULA6_SIZE = 50;
        public static readonly int FORMULA7_SIZE = 50;
        public static readonly int FORMULA8_SIZE = 50;
        public static readonly int FORMULA9_SIZE = 50;
        public static readonly int FORMULA10_SIZE = 50;
        public static readonly int FORMULA11_SIZE = 50;
        public static readonly int FORMULA12_SIZE = 50;
        public static readonly int SRP_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot fields holding the values as last loaded or reset. Save compares each property
        /// against its field to find changed columns; only the constructors, Init and Delete write
        /// them, so an edit through a property never touches them.
        /// </summary>
        private int _seqNum;
        private string _prCode;
        private string _senderID;
        private string _round;
        private int _roundCent;
        private double _roundCentsHigh;
        private double _roundCentsLow;
        private int _roundDollar;
        private int _roundDollarsHigh;
        private int _roundDollarsLow;
        private int _roundToDollarReg;
        private int _roundToCentReg;
        private string _formula1;
        private string _formula2;
        private string _formula3;
        private string _formula4;
        private string _formula5;
        private string _formula6;
        private string _formula7;
        private string _formula8;
        private string _formula9;
        private string _formula10;
        private string _formula11;
        private string _formula12;
        private string _sRP;
        private double _commission1;
        private double _commission2;
        private double _commission3;
        private double _commission4;
        private double _commission5;
        private double _commission6;
        private double _commission7;
        private double _commission8;
        private double _commission9;
        private double _commission10;
        private double _commission11;
        private double _commission12;
        private string _insertedBy;
        /// <summary>
        /// Null when the object has never been loaded or the column holds a database null.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Starts an unsaved object: SeqNum 0 makes ExistsInDatabase false, strings are empty
        /// rather than null, numbers are zero and dates null. Each property is set together with
        /// its snapshot field, so a fresh object has no differences between them.
        /// </summary>
        public EC_PriceProduct()
        {
            SeqNum = _seqNum = 0;
            PrCode = _prCode = "";
            SenderID = _senderID = "";
            Round = _round = "";
            RoundCent = _roundCent = 0;
            RoundCentsHigh = _roundCentsHigh = 0;
            RoundCentsLow = _roundCentsLow = 0;
            RoundDollar = _roundDollar = 0;
            RoundDollarsHigh = _roundDollarsHigh = 0;
            RoundDollarsLow = _roundDollarsLow = 0;
            RoundToDollarReg = _roundToDollarReg = 0;
            RoundToCentReg = _roundToCentReg = 0;
            Formula1 = _formula1 = "";
            Formula2 = _formula2 = "";
            Formula3 = _formula3 = "";
            Formula4 = _formula4 = "";
            Formula5 = _formula5 = "";
            Formula6 = _formula6 = "";
            Formula7 = _formula7 = "";
            Formula8 = _formula8 = "";
            Formula9 = _formula9 = "";
            Formula10 = _formula10 = "";
            Formula11 = _formula11 = "";
            Formula12 = _formula12 = "";
            SRP = _sRP = "";
            Commission1 = _commission1 = 0;
            Commission2 = _commission2 = 0;
            Commission3 = _commission3 = 0;
            Commission4 = _commission4 = 0;
            Commission5 = _commission5 = 0;
            Commission6 = _commission6 = 0;
            Commission7 = _commission7 = 0;
            Commission8 = _commission8 = 0;
            Commission9 = _commission9 = 0;
            Commission10 = _commission10 = 0;
            Commission11 = _commission11 = 0;
            Commission12 = _commission12 = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Runs for every object, including ones built from a reader, because that constructor
            // chains to this one before calling Init.
            AddOnInit(true);
        }

        /// <summary>
        /// Builds an object from the reader's current row; the caller must already have called
        /// Read. Query is the caller in this class. AddOnInit runs a second time here, with false,
        /// after Init has filled in the loaded values.
        /// </summary>
        internal EC_PriceProduct(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the current reader row into both the properties and the snapshot fields, so
        /// afterwards the object counts as unchanged and any unsaved property edits are
        /// overwritten. Ordinals 0 to 40 follow the column order of BASE_QUERY; inserting or moving
        /// a column there shifts every later number here. GetString, GetInt32 and GetDouble do not
        /// accept a database null, so only the two date columns, read through GetNullableDate, may
        /// be null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            PrCode = _prCode = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Round = _round = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            RoundCent = _roundCent = rs.GetInt32(4);
            RoundCentsHigh = _roundCentsHigh = rs.GetDouble(5);
            RoundCentsLow = _roundCentsLow = rs.GetDouble(6);
            RoundDollar = _roundDollar = rs.GetInt32(7);
            RoundDollarsHigh = _roundDollarsHigh = rs.GetInt32(8);
            RoundDollarsLow = _roundDollarsLow = rs.GetInt32(9);
            RoundToDollarReg = _roundToDollarReg = rs.GetInt32(10);
            RoundToCentReg = _roundToCentReg = rs.GetInt32(11);
            Formula1 = _formula1 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            Formula2 = _formula2 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Formula3 = _formula3 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            Formula4 = _formula4 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            Formula5 = _formula5 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            Formula6 = _formula6 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            Formula7 = _formula7 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            Formula8 = _formula8 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            Formula9 = _formula9 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            Formula10 = _formula10 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            Formula11 = _formula11 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            Formula12 = _formula12 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            SRP = _sRP = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            Commission1 = _commission1 = rs.GetDouble(25);
            Commission2 = _commission2 = rs.GetDouble(26);
            Commission3 = _commission3 = rs.GetDouble(27);
            Commission4 = _commission4 = rs.GetDouble(28);
            Commission5 = _commission5 = rs.GetDouble(29);
            Commission6 = _commission6 = rs.GetDouble(30);
            Commission7 = _commission7 = rs.GetDouble(31);
            Commission8 = _commission8 = rs.GetDouble(32);
            Commission9 = _commission9 = rs.GetDouble(33);
            Commission10 = _commission10 = rs.GetDouble(34);
            Commission11 = _commission11 = rs.GetDouble(35);
            Commission12 = _commission12 = rs.GetDouble(36);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 38);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 40);
        }

        /// <summary>
        /// Key assigned by the database: set from the returned identity after an insert and set
        /// back to 0 after a delete. Code outside this assembly can only read it.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// Editable columns. Save treats a column as changed whenever the property differs from its
        /// snapshot by !=, which for strings is ordinal and case-sensitive ("abc" and "ABC" differ)
        /// and for doubles is exact.
        /// </summary>
        public string PrCode { get; set; }
        public string SenderID { get; set; }
        public string Round { get; set; }
        public int RoundCent { get; set; }
        public double RoundCentsHigh { get; set; }
        public double RoundCentsLow { get; set; }
        public int RoundDollar { get; set; }
        public int RoundDollarsHigh { get; set; }
        public int RoundDollarsLow { get; set; }
        public int RoundToDollarReg { get; set; }
        public int RoundToCentReg { get; set; }
        public string Formula1 { get; set; }
        public string Formula2 { get; set; }
        public string Formula3 { get; set; }
        public string Formula4 { get; set; }
        public string Formula5 { get; set; }
        public string Formula6 { get; set; }
        public string Formula7 { get; set; }
        public string Formula8 { get; set; }
        public string Formula9 { get; set; }
        public string Formula10 { get; set; }
        public string Formula11 { get; set; }
        public string Formula12 { get; set; }
        public string SRP { get; set; }
        public double Commission1 { get; set; }
        public double Commission2 { get; set; }
        public double Commission3 { get; set; }
        public double Commission4 { get; set; }
        public double Commission5 { get; set; }
        public double Commission6 { get; set; }
        public double Commission7 { get; set; }
        public double Commission8 { get; set; }
        public double Commission9 { get; set; }
        public double Commission10 { get; set; }
        public double Commission11 { get; set; }
        public double Commission12 { get; set; }
        /// <summary>
        /// Audit columns: neither the insert nor the update writes them, so their values come only
        /// from the database through Init. LastChangedDateTime is also the value Save matches in
        /// its WHERE clause.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // Zero is the marker for an object that has no row yet.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            // Kept as the exact opposite of ExistsInDatabase, so one key test drives both.
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // The key as text, for example "42"; an unsaved object gives "0".
            get { return SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            // The table name, the same for every instance.
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is chosen from the key as it stands on entry, so PreSave and the
            // validator see Update or Insert before anything is written.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // The command is disposed when this block ends, whether it finishes or throws.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs even when validation is skipped, and before both the validator
                    // and the changed-column checks below, so any values it sets are validated and
                    // compared.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // An error from PreSave or validation stops here: nothing is written and
                    // PostSave is not called.
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Builds the SET list from changed columns only, each entry starting
                            // with a comma. Example: if only PrCode and Commission3 differ from
                            // their snapshots, set becomes
                            // ",[PrCode]=@PrCode,[Commission3]=@Commission3" and only those two
                            // parameters are added. SeqNum and the audit columns are never in the
                            // list.
                            string set = "";
                            if (PrCode != _prCode) { set += ",[PrCode]=@PrCode"; SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(false, true, PrCode)); }
                            if (SenderID != _senderID) { set += ",[SenderID]=@SenderID"; SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID)); }
                            if (Round != _round) { set += ",[Round]=@Round"; SqlHelper.AddWithValue(cmd, "@Round", SqlDbType.VarChar, ROUND_SIZE, EvalSqlString(false, true, Round)); }
                            if (RoundCent != _roundCent) { set += ",[RoundCent]=@RoundCent"; SqlHelper.AddWithValue(cmd, "@RoundCent", RoundCent); }
                            if (RoundCentsHigh != _roundCentsHigh) { set += ",[RoundCentsHigh]=@RoundCentsHigh"; SqlHelper.AddWithValue(cmd, "@RoundCentsHigh", RoundCentsHigh); }
                            if (RoundCentsLow != _roundCentsLow) { set += ",[RoundCentsLow]=@RoundCentsLow"; SqlHelper.AddWithValue(cmd, "@RoundCentsLow", RoundCentsLow); }
                            if (RoundDollar != _roundDollar) { set += ",[RoundDollar]=@RoundDollar"; SqlHelper.AddWithValue(cmd, "@RoundDollar", RoundDollar); }
                            if (RoundDollarsHigh != _roundDollarsHigh) { set += ",[RoundDollarsHigh]=@RoundDollarsHigh"; SqlHelper.AddWithValue(cmd, "@RoundDollarsHigh", RoundDollarsHigh); }
                            if (RoundDollarsLow != _roundDollarsLow) { set += ",[RoundDollarsLow]=@RoundDollarsLow"; SqlHelper.AddWithValue(cmd, "@RoundDollarsLow", RoundDollarsLow); }
                            if (RoundToDollarReg != _roundToDollarReg) { set += ",[RoundToDollarReg]=@RoundToDollarReg"; SqlHelper.AddWithValue(cmd, "@RoundToDollarReg", RoundToDollarReg); }
                            if (RoundToCentReg != _roundToCentReg) { set += ",[RoundToCentReg]=@RoundToCentReg"; SqlHelper.AddWithValue(cmd, "@RoundToCentReg", RoundToCentReg); }
                            if (Formula1 != _formula1) { set += ",[Formula1]=@Formula1"; SqlHelper.AddWithValue(cmd, "@Formula1", SqlDbType.VarChar, FORMULA1_SIZE, EvalSqlString(false, true, Formula1)); }
                            if (Formula2 != _formula2) { set += ",[Formula2]=@Formula2"; SqlHelper.AddWithValue(cmd, "@Formula2", SqlDbType.VarChar, FORMULA2_SIZE, EvalSqlString(false, true, Formula2)); }
                            if (Formula3 != _formula3) { set += ",[Formula3]=@Formula3"; SqlHelper.AddWithValue(cmd, "@Formula3", SqlDbType.VarChar, FORMULA3_SIZE, EvalSqlString(false, true, Formula3)); }
                            if (Formula4 != _formula4) { set += ",[Formula4]=@Formula4"; SqlHelper.AddWithValue(cmd, "@Formula4", SqlDbType.VarChar, FORMULA4_SIZE, EvalSqlString(false, true, Formula4)); }
                            if (Formula5 != _formula5) { set += ",[Formula5]=@Formula5"; SqlHelper.AddWithValue(cmd, "@Formula5", SqlDbType.VarChar, FORMULA5_SIZE, EvalSqlString(false, true, Formula5)); }
                            if (Formula6 != _formula6) { set += ",[Formula6]=@Formula6"; SqlHelper.AddWithValue(cmd, "@Formula6", SqlDbType.VarChar, FORMULA6_SIZE, EvalSqlString(false, true, Formula6)); }
                            if (Formula7 != _formula7) { set += ",[Formula7]=@Formula7"; SqlHelper.AddWithValue(cmd, "@Formula7", SqlDbType.VarChar, FORMULA7_SIZE, EvalSqlString(false, true, Formula7)); }
                            if (Formula8 != _formula8) { set += ",[Formula8]=@Formula8"; SqlHelper.AddWithValue(cmd, "@Formula8", SqlDbType.VarChar, FORMULA8_SIZE, EvalSqlString(false, true, Formula8)); }
                            if (Formula9 != _formula9) { set += ",[Formula9]=@Formula9"; SqlHelper.AddWithValue(cmd, "@Formula9", SqlDbType.VarChar, FORMULA9_SIZE, EvalSqlString(false, true, Formula9)); }
                            if (Formula10 != _formula10) { set += ",[Formula10]=@Formula10"; SqlHelper.AddWithValue(cmd, "@Formula10", SqlDbType.VarChar, FORMULA10_SIZE, EvalSqlString(false, true, Formula10)); }
                            if (Formula11 != _formula11) { set += ",[Formula11]=@Formula11"; SqlHelper.AddWithValue(cmd, "@Formula11", SqlDbType.VarChar, FORMULA11_SIZE, EvalSqlString(false, true, Formula11)); }
                            if (Formula12 != _formula12) { set += ",[Formula12]=@Formula12"; SqlHelper.AddWithValue(cmd, "@Formula12", SqlDbType.VarChar, FORMULA12_SIZE, EvalSqlString(false, true, Formula12)); }
                            if (SRP != _sRP) { set += ",[SRP]=@SRP"; SqlHelper.AddWithValue(cmd, "@SRP", SqlDbType.VarChar, SRP_SIZE, EvalSqlString(false, true, SRP)); }
                            if (Commission1 != _commission1) { set += ",[Commission1]=@Commission1"; SqlHelper.AddWithValue(cmd, "@Commission1", Commission1); }
                            if (Commission2 != _commission2) { set += ",[Commission2]=@Commission2"; SqlHelper.AddWithValue(cmd, "@Commission2", Commission2); }
                            if (Commission3 != _commission3) { set += ",[Commission3]=@Commission3"; SqlHelper.AddWithValue(cmd, "@Commission3", Commission3); }
                            if (Commission4 != _commission4) { set += ",[Commission4]=@Commission4"; SqlHelper.AddWithValue(cmd, "@Commission4", Commission4); }
                            if (Commission5 != _commission5) { set += ",[Commission5]=@Commission5"; SqlHelper.AddWithValue(cmd, "@Commission5", Commission5); }
                            if (Commission6 != _commission6) { set += ",[Commission6]=@Commission6"; SqlHelper.AddWithValue(cmd, "@Commission6", Commission6); }
                            if (Commission7 != _commission7) { set += ",[Commission7]=@Commission7"; SqlHelper.AddWithValue(cmd, "@Commission7", Commission7); }
                            if (Commission8 != _commission8) { set += ",[Commission8]=@Commission8"; SqlHelper.AddWithValue(cmd, "@Commission8", Commission8); }
                            if (Commission9 != _commission9) { set += ",[Commission9]=@Commission9"; SqlHelper.AddWithValue(cmd, "@Commission9", Commission9); }
                            if (Commission10 != _commission10) { set += ",[Commission10]=@Commission10"; SqlHelper.AddWithValue(cmd, "@Commission10", Commission10); }
                            if (Commission11 != _commission11) { set += ",[Commission11]=@Commission11"; SqlHelper.AddWithValue(cmd, "@Commission11", Commission11); }
                            if (Commission12 != _commission12) { set += ",[Commission12]=@Commission12"; SqlHelper.AddWithValue(cmd, "@Commission12", Commission12); }
                            // With no changed column there is no command: res stays null, so no
                            // Save result is added and no Refresh runs, but PostSave still does.
                            if (set.Length > 0)
                            {
                                // Substring(1) drops the leading comma. The row must match both
                                // the key and the LastChangedDateTime held by this object; SQL's =
                                // never matches NULL, so a null stamp needs IS NULL. If the stored
                                // stamp no longer equals the held one, no row matches.
                                cmd.CommandText = "UPDATE [dbo].[EC_PriceProduct] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                // The parameter is added only when the WHERE text refers to it.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // The update's outcome is kept in res, which the code below adds
                                // to ores and checks before reloading.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Writes the 36 editable columns. SeqNum is not in the list; the new
                            // key comes back as the identity, and the audit columns are not
                            // written here.
                            cmd.CommandText = "INSERT INTO [dbo].[EC_PriceProduct] ([PrCode],[SenderID],[Round],[RoundCent],[RoundCentsHigh],[RoundCentsLow],[RoundDollar],[RoundDollarsHigh],[RoundDollarsLow],[RoundToDollarReg],[RoundToCentReg],[Formula1],[Formula2],[Formula3],[Formula4],[Formula5],[Formula6],[Formula7],[Formula8],[Formula9],[Formula10],[Formula11],[Formula12],[SRP],[Commission1],[Commission2],[Commission3],[Commission4],[Commission5],[Commission6],[Commission7],[Commission8],[Commission9],[Commission10],[Commission11],[Commission12]) VALUES (@PrCode,@SenderID,@Round,@RoundCent,@RoundCentsHigh,@RoundCentsLow,@RoundDollar,@RoundDollarsHigh,@RoundDollarsLow,@RoundToDollarReg,@RoundToCentReg,@Formula1,@Formula2,@Formula3,@Formula4,@Formula5,@Formula6,@Formula7,@Formula8,@Formula9,@Formula10,@Formula11,@Formula12,@SRP,@Commission1,@Commission2,@Commission3,@Commission4,@Commission5,@Commission6,@Commission7,@Commission8,@Commission9,@Commission10,@Commission11,@Commission12)";
                            // Text values go in as varchar parameters sized by the _SIZE
                            // constants; numeric values use the overload without a type.
                            SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(false, true, PrCode));
                            SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                            SqlHelper.AddWithValue(cmd, "@Round", SqlDbType.VarChar, ROUND_SIZE, EvalSqlString(false, true, Round));
                            SqlHelper.AddWithValue(cmd, "@RoundCent", RoundCent);
                            SqlHelper.AddWithValue(cmd, "@RoundCentsHigh", RoundCentsHigh);
                            SqlHelper.AddWithValue(cmd, "@RoundCentsLow", RoundCentsLow);
                            SqlHelper.AddWithValue(cmd, "@RoundDollar", RoundDollar);
                            SqlHelper.AddWithValue(cmd, "@RoundDollarsHigh", RoundDollarsHigh);
                            SqlHelper.AddWithValue(cmd, "@RoundDollarsLow", RoundDollarsLow);
                            SqlHelper.AddWithValue(cmd, "@RoundToDollarReg", RoundToDollarReg);
                            SqlHelper.AddWithValue(cmd, "@RoundToCentReg", RoundToCentReg);
                            SqlHelper.AddWithValue(cmd, "@Formula1", SqlDbType.VarChar, FORMULA1_SIZE, EvalSqlString(false, true, Formula1));
                            SqlHelper.AddWithValue(cmd, "@Formula2", SqlDbType.VarChar, FORMULA2_SIZE, EvalSqlString(false, true, Formula2));
                            SqlHelper.AddWithValue(cmd, "@Formula3", SqlDbType.VarChar, FORMULA3_SIZE, EvalSqlString(false, true, Formula3));
                            SqlHelper.AddWithValue(cmd, "@Formula4", SqlDbType.VarChar, FORMULA4_SIZE, EvalSqlString(false, true, Formula4));
                            SqlHelper.AddWithValue(cmd, "@Formula5", SqlDbType.VarChar, FORMULA5_SIZE, EvalSqlString(false, true, Formula5));
                            SqlHelper.AddWithValue(cmd, "@Formula6", SqlDbType.VarChar, FORMULA6_SIZE, EvalSqlString(false, true, Formula6));
                            SqlHelper.AddWithValue(cmd, "@Formula7", SqlDbType.VarChar, FORMULA7_SIZE, EvalSqlString(false, true, Formula7));
                            SqlHelper.AddWithValue(cmd, "@Formula8", SqlDbType.VarChar, FORMULA8_SIZE, EvalSqlString(false, true, Formula8));
                            SqlHelper.AddWithValue(cmd, "@Formula9", SqlDbType.VarChar, FORMULA9_SIZE, EvalSqlString(false, true, Formula9));
                            SqlHelper.AddWithValue(cmd, "@Formula10", SqlDbType.VarChar, FORMULA10_SIZE, EvalSqlString(false, true, Formula10));
                            SqlHelper.AddWithValue(cmd, "@Formula11", SqlDbType.VarChar, FORMULA11_SIZE, EvalSqlString(false, true, Formula11));
                            SqlHelper.AddWithValue(cmd, "@Formula12", SqlDbType.VarChar, FORMULA12_SIZE, EvalSqlString(false, true, Formula12));
                            SqlHelper.AddWithValue(cmd, "@SRP", SqlDbType.VarChar, SRP_SIZE, EvalSqlString(false, true, SRP));
                            SqlHelper.AddWithValue(cmd, "@Commission1", Commission1);
                            SqlHelper.AddWithValue(cmd, "@Commission2", Commission2);
                            SqlHelper.AddWithValue(cmd, "@Commission3", Commission3);
                            SqlHelper.AddWithValue(cmd, "@Commission4", Commission4);
                            SqlHelper.AddWithValue(cmd, "@Commission5", Commission5);
                            SqlHelper.AddWithValue(cmd, "@Commission6", Commission6);
                            SqlHelper.AddWithValue(cmd, "@Commission7", Commission7);
                            SqlHelper.AddWithValue(cmd, "@Commission8", Commission8);
                            SqlHelper.AddWithValue(cmd, "@Commission9", Commission9);
                            SqlHelper.AddWithValue(cmd, "@Commission10", Commission10);
                            SqlHelper.AddWithValue(cmd, "@Commission11", Commission11);
                            SqlHelper.AddWithValue(cmd, "@Commission12", Commission12);
                            // On an insert, res always ends up set, so the result is always
                            // recorded below.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Setting the key makes ExistsInDatabase true, so the Refresh
                                // below reloads the new row and a later Save updates it instead of
                                // inserting again.
                                SeqNum = (int)res.Identity;
                            }
                        }
                        // Null only when an update had no changed columns.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Refresh rereads the row and resets every snapshot field, so the
                                // object again shows no pending changes and carries the database's
                                // audit values. Its boolean result is not checked or added to
                                // ores.
                                Refresh();
                            }
                        }
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from PreSave through PostSave ends up here; it is logged and
                // recorded as a Save result instead of being thrown.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        public override bool Refresh()
        {
            // Rereads the row with the current SeqNum. Returns false when no row matches, for
            // example after the row was deleted, or when the query throws; in both cases Init is
            // not called and the object keeps its values.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Relies on BASE_QUERY ending with a space before WHERE is appended.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    // Only the first row is read; the key selects at most one.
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
        public static EC_PriceProduct Get(int seqNum)
        {
            // Matches the key through the positional parameter @P0 that Query binds.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// The pricing rule of a product code from one sender; null when there is none.
        /// </summary>
        public static EC_PriceProduct Get(string prCode, string senderId)
        {
            // BASE_QUERY has no ORDER BY, so if several rows share this code and sender, which one
            // comes first, and is returned, is not fixed.
            return Query(BASE_QUERY + "WHERE [PrCode]=@P0 AND [SenderID]=@P1", prCode, senderId).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<EC_PriceProduct> Query(string sql, params object[] values)
        {
            // Declared outside the try, so the list is returned even when the query fails.
            List<EC_PriceProduct> list = new List<EC_PriceProduct>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        // Parameters are named by position: the first value binds to @P0, the
                        // second to @P1, and so on; the SQL passed in must use the same names.
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // One object per row, each built through the reader constructor and Init.
                        while (rs.Read())
                        {
                            list.Add(new EC_PriceProduct(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows read before a failure stay in the list, so a query that fails partway
                // returns the rows already read rather than an empty list.
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Delete always reports as a Delete operation, whatever the key is.
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    // Validation is told the operation is Delete, so its rules can differ from
                    // those for a save.
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Deletes by key alone; unlike the update, it does not compare
                        // LastChangedDateTime.
                        cmd.CommandText = "DELETE FROM [dbo].[EC_PriceProduct] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete is called with the result whether or not the delete
                        // succeeded.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and the audit values are cleared. The editable
                            // properties and their snapshots keep their values, so a Save after
                            // this inserts a new row carrying the deleted row's data.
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
                // The exception is logged and recorded as a Delete result rather than thrown.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        public override string ToString()
        {
            // A constant that does not identify the row; DefaultFriendlyIdentity gives the key.
            return "EC_PriceProduct";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals boxes both keys and compares them by value. A null or
            // another type gives false, while a subclass of EC_PriceProduct passes the type test.
            return obj is EC_PriceProduct && Equals(((EC_PriceProduct)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Uses only SeqNum, consistent with Equals. Save changes the key on insert and Delete
            // resets it, so an object used as a hash-set entry or dictionary key before either
            // call is in the wrong bucket afterwards.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[EC_PriceProduct].[SeqNum]," + //0
            "[EC_PriceProduct].[PrCode]," + //1
            "[EC_PriceProduct].[SenderID]," + //2
            "[EC_PriceProduct].[Round]," + //3
            "[EC_PriceProduct].[RoundCent]," + //4
            "[EC_PriceProduct].[RoundCentsHigh]," + //5
            "[EC_PriceProduct].[RoundCentsLow]," + //6
            "[EC_PriceProduct].[RoundDollar]," + //7
            "[EC_PriceProduct].[RoundDollarsHigh]," + //8
            "[EC_PriceProduct].[RoundDollarsLow]," + //9
            "[EC_PriceProduct].[RoundToDollarReg]," + //10
            "[EC_PriceProduct].[RoundToCentReg]," + //11
            "[EC_PriceProduct].[Formula1]," + //12
            "[EC_PriceProduct].[Formula2]," + //13
            "[EC_PriceProduct].[Formula3]," + //14
            "[EC_PriceProduct].[Formula4]," + //15
            "[EC_PriceProduct].[Formula5]," + //16
            "[EC_PriceProduct].[Formula6]," + //17
            "[EC_PriceProduct].[Formula7]," + //18
            "[EC_PriceProduct].[Formula8]," + //19
            "[EC_PriceProduct].[Formula9]," + //20
            "[EC_PriceProduct].[Formula10]," + //21
            "[EC_PriceProduct].[Formula11]," + //22
            "[EC_PriceProduct].[Formula12]," + //23
            "[EC_PriceProduct].[SRP]," + //24
            "[EC_PriceProduct].[Commission1]," + //25
            "[EC_PriceProduct].[Commission2]," + //26
            "[EC_PriceProduct].[Commission3]," + //27
            "[EC_PriceProduct].[Commission4]," + //28
            "[EC_PriceProduct].[Commission5]," + //29
            "[EC_PriceProduct].[Commission6]," + //30
            "[EC_PriceProduct].[Commission7]," + //31
            "[EC_PriceProduct].[Commission8]," + //32
            "[EC_PriceProduct].[Commission9]," + //33
            "[EC_PriceProduct].[Commission10]," + //34
            "[EC_PriceProduct].[Commission11]," + //35
            "[EC_PriceProduct].[Commission12]," + //36
            "[EC_PriceProduct].[InsertedBy]," + //37
            "[EC_PriceProduct].[InsertedDateTime]," + //38
            "[EC_PriceProduct].[LastChangedBy]," + //39
            "[EC_PriceProduct].[LastChangedDateTime] " + //40
            "FROM [dbo].[EC_PriceProduct] WITH(NOLOCK) ";
    }
}
