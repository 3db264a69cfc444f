/*
 * Maps one row of the EDC_PriceHistory SQL Server table to an object: twelve price slots with
 * their change dates and formulas, roll, cut, labor and rebate figures, a record date and four
 * audit columns. Each column is held twice, as a public property the caller edits and as a private
 * field holding the value last read from the database, and Save compares the two to decide which
 * columns an UPDATE writes. Rows are loaded through Get and the private Query helper, which build
 * objects with the reader constructor and Init; Init's column ordinals must match BASE_QUERY's
 * select list. Save inserts when SeqNum is 0 and updates otherwise, then calls Refresh so the
 * fields match the stored row again, and Delete clears the key so the object counts as unsaved.
 * Save, Delete, Refresh and Query catch database exceptions and log them; Save and Delete also
 * return them inside the OperationResponseList, while Refresh returns false and Query returns the
 * rows read so far.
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
    /// Model for one price-history record.
    /// </summary>
    public class EDC_PriceHistory : AbstractModel
    {
        /// <summary>
        /// Logger used by the catch blocks of Save, Refresh, Query and Delete.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EDC_PriceHistory).FullName);

        /// <summary>
        /// Returned by DefaultFriendlyName. The SQL text in this class writes the table name out
        /// literally, so changing this value does not change any query here.
        /// </summary>
        public static readonly string TABLE = "EDC_PriceHistory";
        /// <summary>
        /// Column-name constants. The SQL built in this class spells the same names inline, so
        /// renaming a column means editing both the constant and every statement below.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PricelistSeqNum = "PricelistSeqNum";
        public static readonly string CN_Price1 = "Price1";
        public static readonly string CN_Price2 = "Price2";
        public static readonly string CN_Price3 = "Price3";
        public static readonly string CN_Price4 = "Price4";
        public static readonly string CN_Price5 = "Price5";
        public static readonly string CN_Price6 = "Price6";
        public static readonly string CN_Price7 = "Price7";
        public static readonly string CN_Price8 = "Price8";
        public static readonly string CN_Price9 = "Price9";
        public static readonly string CN_Price10 = "Price10";
        public static readonly string CN_Price11 = "Price11";
        public static readonly string CN_Price12 = "Price12";
        public static readonly string CN_LastPriceChangePrice1 = "LastPriceChangePrice1";
        public static readonly string CN_LastPriceChangePrice2 = "LastPriceChangePrice2";
        public static readonly string CN_LastPriceChangePrice3 = "LastPriceChangePrice3";
        public static readonly string CN_LastPriceChangePrice4 = "LastPriceChangePrice4";
        public static readonly string CN_LastPriceChangePrice5 = "LastPriceChangePrice5";
        public static readonly string CN_LastPriceChangePrice6 = "LastPriceChangePrice6";
        public static readonly string CN_LastPriceChangePrice7 = "LastPriceChangePrice7";
        public static readonly string CN_LastPriceChangePrice8 = "LastPriceChangePrice8";
        public static readonly string CN_LastPriceChangePrice9 = "LastPriceChangePrice9";
        public static readonly string CN_LastPriceChangePrice10 = "LastPriceChangePrice10";
        public static readonly string CN_LastPriceChangePrice11 = "LastPriceChangePrice11";
        public static readonly string CN_LastPriceChangePrice12 = "LastPriceChangePrice12";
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
        public static readonly string CN_Roll_Price = "Roll_Price";
        public static readonly string CN_Cut_Price = "Cut_Price";
        public static readonly string CN_Contract_Labor = "Contract_Labor";
        public static readonly string CN_Retail_Labor = "Retail_Labor";
        public static readonly string CN_Load = "Load";
        public static readonly string CN_FreeNumeric = "FreeNumeric";
        public static readonly string CN_Freight_Factor = "Freight_Factor";
        public static readonly string CN_PadCost = "PadCost";
        public static readonly string CN_SpecialRoll = "SpecialRoll";
        public static readonly string CN_SpecialCut = "SpecialCut";
        public static readonly string CN_PurRebate = "PurRebate";
        public static readonly string CN_AdvRebate = "AdvRebate";
        public static readonly string CN_RecordDate = "RecordDate";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Declared VarChar lengths passed with each formula parameter when Save binds Formula1 to
        /// Formula12, on both insert and update.
        /// </summary>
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
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// These private fields hold each column as it was last loaded. Only the constructors, Init
        /// and Delete assign them, and Save compares each property with its field to find changed
        /// columns. A property set back to its loaded value therefore counts as unchanged.
        /// </summary>
        private int _seqNum;
        private int _pricelistSeqNum;
        private double _price1;
        private double _price2;
        private double _price3;
        private double _price4;
        private double _price5;
        private double _price6;
        private double _price7;
        private double _price8;
        private double _price9;
        private double _price10;
        private double _price11;
        private double _price12;
        private DateTime? _lastPriceChangePrice1;
        private DateTime? _lastPriceChangePrice2;
        private DateTime? _lastPriceChangePrice3;
        private DateTime? _lastPriceChangePrice4;
        private DateTime? _lastPriceChangePrice5;
        private DateTime? _lastPriceChangePrice6;
        private DateTime? _lastPriceChangePrice7;
        private DateTime? _lastPriceChangePrice8;
        private DateTime? _lastPriceChangePrice9;
        private DateTime? _lastPriceChangePrice10;
        private DateTime? _lastPriceChangePrice11;
        private DateTime? _lastPriceChangePrice12;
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
        private double _roll_Price;
        private double _cut_Price;
        private double _contract_Labor;
        private double _retail_Labor;
        private double _load;
        private double _freeNumeric;
        private double _freight_Factor;
        private double _padCost;
        private double _specialRoll;
        private double _specialCut;
        private double _purRebate;
        private double _advRebate;
        private DateTime? _recordDate;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets every property and its field to the same default, so a fresh object has no pending
        /// changes. SeqNum 0 makes ExistsInDatabase false, so the first Save on a new object takes
        /// the INSERT path.
        /// </summary>
        public EDC_PriceHistory()
        {
            SeqNum = _seqNum = 0;
            PricelistSeqNum = _pricelistSeqNum = 0;
            Price1 = _price1 = 0;
            Price2 = _price2 = 0;
            Price3 = _price3 = 0;
            Price4 = _price4 = 0;
            Price5 = _price5 = 0;
            Price6 = _price6 = 0;
            Price7 = _price7 = 0;
            Price8 = _price8 = 0;
            Price9 = _price9 = 0;
            Price10 = _price10 = 0;
            Price11 = _price11 = 0;
            Price12 = _price12 = 0;
            // The change dates and the record date start as null rather than a default DateTime.
            LastPriceChangePrice1 = _lastPriceChangePrice1 = null;
            LastPriceChangePrice2 = _lastPriceChangePrice2 = null;
            LastPriceChangePrice3 = _lastPriceChangePrice3 = null;
            LastPriceChangePrice4 = _lastPriceChangePrice4 = null;
            LastPriceChangePrice5 = _lastPriceChangePrice5 = null;
            LastPriceChangePrice6 = _lastPriceChangePrice6 = null;
            LastPriceChangePrice7 = _lastPriceChangePrice7 = null;
            LastPriceChangePrice8 = _lastPriceChangePrice8 = null;
            LastPriceChangePrice9 = _lastPriceChangePrice9 = null;
            LastPriceChangePrice10 = _lastPriceChangePrice10 = null;
            LastPriceChangePrice11 = _lastPriceChangePrice11 = null;
            LastPriceChangePrice12 = _lastPriceChangePrice12 = null;
            // Formula and user-name strings start as "" rather than null.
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
            Roll_Price = _roll_Price = 0;
            Cut_Price = _cut_Price = 0;
            Contract_Labor = _contract_Labor = 0;
            Retail_Labor = _retail_Labor = 0;
            Load = _load = 0;
            FreeNumeric = _freeNumeric = 0;
            Freight_Factor = _freight_Factor = 0;
            PadCost = _padCost = 0;
            SpecialRoll = _specialRoll = 0;
            SpecialCut = _specialCut = 0;
            PurRebate = _purRebate = 0;
            AdvRebate = _advRebate = 0;
            RecordDate = _recordDate = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Runs after every default is in place. For a loaded row it runs twice: once here with
            // true, then from the reader constructor with false after Init.
            AddOnInit(true);
        }

        /// <summary>
        /// Chaining to this() fills the defaults first, then Init overwrites them from the current
        /// row. The reader must already be positioned on a row by Read returning true, and its
        /// columns must come from BASE_QUERY so the ordinals line up.
        /// </summary>
        internal EDC_PriceHistory(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by ordinal, 0 through 54, in BASE_QUERY's order. Adding or reordering a
        /// selected column shifts every later ordinal here. Each value goes into both property and
        /// field, so right after a load nothing counts as changed. GetInt32, GetDouble and
        /// GetString throw on a database NULL, so only the date columns, which go through
        /// GetNullableDate, may hold NULL.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinal 0 is the key. Refresh reruns this method on an existing object, which also
            // resets the fields to the stored values.
            SeqNum = _seqNum = rs.GetInt32(0);
            PricelistSeqNum = _pricelistSeqNum = rs.GetInt32(1);
            Price1 = _price1 = rs.GetDouble(2);
            Price2 = _price2 = rs.GetDouble(3);
            Price3 = _price3 = rs.GetDouble(4);
            Price4 = _price4 = rs.GetDouble(5);
            Price5 = _price5 = rs.GetDouble(6);
            Price6 = _price6 = rs.GetDouble(7);
            Price7 = _price7 = rs.GetDouble(8);
            Price8 = _price8 = rs.GetDouble(9);
            Price9 = _price9 = rs.GetDouble(10);
            Price10 = _price10 = rs.GetDouble(11);
            Price11 = _price11 = rs.GetDouble(12);
            Price12 = _price12 = rs.GetDouble(13);
            // Ordinals 14 to 25 are the twelve change dates. Each is read through
            // SqlHelper.GetNullableDate, so a NULL column becomes a null DateTime? instead of
            // throwing.
            LastPriceChangePrice1 = _lastPriceChangePrice1 = SqlHelper.GetNullableDate(rs, 14);
            LastPriceChangePrice2 = _lastPriceChangePrice2 = SqlHelper.GetNullableDate(rs, 15);
            LastPriceChangePrice3 = _lastPriceChangePrice3 = SqlHelper.GetNullableDate(rs, 16);
            LastPriceChangePrice4 = _lastPriceChangePrice4 = SqlHelper.GetNullableDate(rs, 17);
            LastPriceChangePrice5 = _lastPriceChangePrice5 = SqlHelper.GetNullableDate(rs, 18);
            LastPriceChangePrice6 = _lastPriceChangePrice6 = SqlHelper.GetNullableDate(rs, 19);
            LastPriceChangePrice7 = _lastPriceChangePrice7 = SqlHelper.GetNullableDate(rs, 20);
            LastPriceChangePrice8 = _lastPriceChangePrice8 = SqlHelper.GetNullableDate(rs, 21);
            LastPriceChangePrice9 = _lastPriceChangePrice9 = SqlHelper.GetNullableDate(rs, 22);
            LastPriceChangePrice10 = _lastPriceChangePrice10 = SqlHelper.GetNullableDate(rs, 23);
            LastPriceChangePrice11 = _lastPriceChangePrice11 = SqlHelper.GetNullableDate(rs, 24);
            LastPriceChangePrice12 = _lastPriceChangePrice12 = SqlHelper.GetNullableDate(rs, 25);
            // Ordinals 26 to 37 are the formulas. Each string passes through
            // Utilities.EvalStringIgnoreTab before being stored, and the field keeps the processed
            // text, so Save compares later edits against that form.
            Formula1 = _formula1 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            Formula2 = _formula2 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            Formula3 = _formula3 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            Formula4 = _formula4 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            Formula5 = _formula5 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            Formula6 = _formula6 = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            Formula7 = _formula7 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            Formula8 = _formula8 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            Formula9 = _formula9 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            Formula10 = _formula10 = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            Formula11 = _formula11 = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            Formula12 = _formula12 = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            // Ordinals 38 to 49 are the remaining numeric columns. Each is read as double, so the
            // database type must be float for GetDouble to accept it.
            Roll_Price = _roll_Price = rs.GetDouble(38);
            Cut_Price = _cut_Price = rs.GetDouble(39);
            Contract_Labor = _contract_Labor = rs.GetDouble(40);
            Retail_Labor = _retail_Labor = rs.GetDouble(41);
            Load = _load = rs.GetDouble(42);
            FreeNumeric = _freeNumeric = rs.GetDouble(43);
            Freight_Factor = _freight_Factor = rs.GetDouble(44);
            PadCost = _padCost = rs.GetDouble(45);
            SpecialRoll = _specialRoll = rs.GetDouble(46);
            SpecialCut = _specialCut = rs.GetDouble(47);
            PurRebate = _purRebate = rs.GetDouble(48);
            AdvRebate = _advRebate = rs.GetDouble(49);
            // Ordinal 50 is the record date. Ordinals 51 to 54 are the audit columns, which this
            // class only ever reads and never writes.
            RecordDate = _recordDate = SqlHelper.GetNullableDate(rs, 50);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 52);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(53));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 54);
        }

        /// <summary>
        /// The table key. Only this assembly can set it; Save assigns it from the identity value
        /// after an insert, and Delete resets it to 0.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int PricelistSeqNum { get; set; }
        public double Price1 { get; set; }
        public double Price2 { get; set; }
        public double Price3 { get; set; }
        public double Price4 { get; set; }
        public double Price5 { get; set; }
        public double Price6 { get; set; }
        public double Price7 { get; set; }
        public double Price8 { get; set; }
        public double Price9 { get; set; }
        public double Price10 { get; set; }
        public double Price11 { get; set; }
        public double Price12 { get; set; }
        public DateTime? LastPriceChangePrice1 { get; set; }
        public DateTime? LastPriceChangePrice2 { get; set; }
        public DateTime? LastPriceChangePrice3 { get; set; }
        public DateTime? LastPriceChangePrice4 { get; set; }
        public DateTime? LastPriceChangePrice5 { get; set; }
        public DateTime? LastPriceChangePrice6 { get; set; }
        public DateTime? LastPriceChangePrice7 { get; set; }
        public DateTime? LastPriceChangePrice8 { get; set; }
        public DateTime? LastPriceChangePrice9 { get; set; }
        public DateTime? LastPriceChangePrice10 { get; set; }
        public DateTime? LastPriceChangePrice11 { get; set; }
        public DateTime? LastPriceChangePrice12 { get; set; }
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
        public double Roll_Price { get; set; }
        public double Cut_Price { get; set; }
        public double Contract_Labor { get; set; }
        public double Retail_Labor { get; set; }
        public double Load { get; set; }
        public double FreeNumeric { get; set; }
        public double Freight_Factor { get; set; }
        public double PadCost { get; set; }
        public double SpecialRoll { get; set; }
        public double SpecialCut { get; set; }
        public double PurRebate { get; set; }
        public double AdvRebate { get; set; }
        public DateTime? RecordDate { get; set; }
        /// <summary>
        /// The audit properties have internal setters, and Save leaves them out of both the INSERT
        /// and the UPDATE, so they change only when Refresh reloads the row or Delete blanks them.
        /// LastChangedDateTime is also the value Save matches in the UPDATE's WHERE clause.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // True for any nonzero key. A new object and one that Delete has just removed both
            // have 0, so both report false.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            // The exact opposite of ExistsInDatabase, so Save's choice between insert and update
            // follows the same key test.
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // The key as text, for example "42" for a saved row, or "0" for a row that has not
            // been saved.
            get { return SeqNum + ""; }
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
            // The operation kind is fixed here, before PreSave or validation run, from whether the
            // key is nonzero.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command carries the whole save; each changed column adds its parameter to it
                // as the SET list grows.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so any property changes it makes are
                    // validated and then written.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // When validation reports an error, the check below skips the database
                        // write, Refresh and PostSave. Passing skipValidation bypasses this step
                        // entirely.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    if (!ores.IsError)
                    {
                        // Stays null when an update finds no changed column. In that case no
                        // statement runs, no "Save" result is added and Refresh is skipped, but
                        // PostSave still runs.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" and binds its parameter.
                            // Substring(1) later drops the first comma. Example: if only Price3
                            // and Load changed, set is ",[Price3]=@Price3,[Load]=@Load", and the
                            // SQL gets "[Price3]=@Price3,[Load]=@Load".
                            string set = "";
                            // Doubles are compared with exact !=, so any bit-level difference
                            // counts as a change. For example, 0.1 + 0.2 stored over a loaded 0.3
                            // is written back.
                            if (PricelistSeqNum != _pricelistSeqNum) { set += ",[PricelistSeqNum]=@PricelistSeqNum"; SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum); }
                            if (Price1 != _price1) { set += ",[Price1]=@Price1"; SqlHelper.AddWithValue(cmd, "@Price1", Price1); }
                            if (Price2 != _price2) { set += ",[Price2]=@Price2"; SqlHelper.AddWithValue(cmd, "@Price2", Price2); }
                            if (Price3 != _price3) { set += ",[Price3]=@Price3"; SqlHelper.AddWithValue(cmd, "@Price3", Price3); }
                            if (Price4 != _price4) { set += ",[Price4]=@Price4"; SqlHelper.AddWithValue(cmd, "@Price4", Price4); }
                            if (Price5 != _price5) { set += ",[Price5]=@Price5"; SqlHelper.AddWithValue(cmd, "@Price5", Price5); }
                            if (Price6 != _price6) { set += ",[Price6]=@Price6"; SqlHelper.AddWithValue(cmd, "@Price6", Price6); }
                            if (Price7 != _price7) { set += ",[Price7]=@Price7"; SqlHelper.AddWithValue(cmd, "@Price7", Price7); }
                            if (Price8 != _price8) { set += ",[Price8]=@Price8"; SqlHelper.AddWithValue(cmd, "@Price8", Price8); }
                            if (Price9 != _price9) { set += ",[Price9]=@Price9"; SqlHelper.AddWithValue(cmd, "@Price9", Price9); }
                            if (Price10 != _price10) { set += ",[Price10]=@Price10"; SqlHelper.AddWithValue(cmd, "@Price10", Price10); }
                            if (Price11 != _price11) { set += ",[Price11]=@Price11"; SqlHelper.AddWithValue(cmd, "@Price11", Price11); }
                            if (Price12 != _price12) { set += ",[Price12]=@Price12"; SqlHelper.AddWithValue(cmd, "@Price12", Price12); }
                            // Lifted != on DateTime?: null against null counts as unchanged, and
                            // null against a value counts as changed. Clearing a change date is
                            // therefore written like any other edit.
                            if (LastPriceChangePrice1 != _lastPriceChangePrice1) { set += ",[LastPriceChangePrice1]=@LastPriceChangePrice1"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice1", LastPriceChangePrice1); }
                            if (LastPriceChangePrice2 != _lastPriceChangePrice2) { set += ",[LastPriceChangePrice2]=@LastPriceChangePrice2"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice2", LastPriceChangePrice2); }
                            if (LastPriceChangePrice3 != _lastPriceChangePrice3) { set += ",[LastPriceChangePrice3]=@LastPriceChangePrice3"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice3", LastPriceChangePrice3); }
                            if (LastPriceChangePrice4 != _lastPriceChangePrice4) { set += ",[LastPriceChangePrice4]=@LastPriceChangePrice4"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice4", LastPriceChangePrice4); }
                            if (LastPriceChangePrice5 != _lastPriceChangePrice5) { set += ",[LastPriceChangePrice5]=@LastPriceChangePrice5"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice5", LastPriceChangePrice5); }
                            if (LastPriceChangePrice6 != _lastPriceChangePrice6) { set += ",[LastPriceChangePrice6]=@LastPriceChangePrice6"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice6", LastPriceChangePrice6); }
                            if (LastPriceChangePrice7 != _lastPriceChangePrice7) { set += ",[LastPriceChangePrice7]=@LastPriceChangePrice7"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice7", LastPriceChangePrice7); }
                            if (LastPriceChangePrice8 != _lastPriceChangePrice8) { set += ",[LastPriceChangePrice8]=@LastPriceChangePrice8"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice8", LastPriceChangePrice8); }
                            if (LastPriceChangePrice9 != _lastPriceChangePrice9) { set += ",[LastPriceChangePrice9]=@LastPriceChangePrice9"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice9", LastPriceChangePrice9); }
                            if (LastPriceChangePrice10 != _lastPriceChangePrice10) { set += ",[LastPriceChangePrice10]=@LastPriceChangePrice10"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice10", LastPriceChangePrice10); }
                            if (LastPriceChangePrice11 != _lastPriceChangePrice11) { set += ",[LastPriceChangePrice11]=@LastPriceChangePrice11"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice11", LastPriceChangePrice11); }
                            if (LastPriceChangePrice12 != _lastPriceChangePrice12) { set += ",[LastPriceChangePrice12]=@LastPriceChangePrice12"; SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice12", LastPriceChangePrice12); }
                            // Strings are compared by content. On write, the value first goes
                            // through EvalSqlString(false, true, ...) and is bound as VarChar with
                            // the matching FORMULA size.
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
                            if (Roll_Price != _roll_Price) { set += ",[Roll_Price]=@Roll_Price"; SqlHelper.AddWithValue(cmd, "@Roll_Price", Roll_Price); }
                            if (Cut_Price != _cut_Price) { set += ",[Cut_Price]=@Cut_Price"; SqlHelper.AddWithValue(cmd, "@Cut_Price", Cut_Price); }
                            if (Contract_Labor != _contract_Labor) { set += ",[Contract_Labor]=@Contract_Labor"; SqlHelper.AddWithValue(cmd, "@Contract_Labor", Contract_Labor); }
                            if (Retail_Labor != _retail_Labor) { set += ",[Retail_Labor]=@Retail_Labor"; SqlHelper.AddWithValue(cmd, "@Retail_Labor", Retail_Labor); }
                            if (Load != _load) { set += ",[Load]=@Load"; SqlHelper.AddWithValue(cmd, "@Load", Load); }
                            if (FreeNumeric != _freeNumeric) { set += ",[FreeNumeric]=@FreeNumeric"; SqlHelper.AddWithValue(cmd, "@FreeNumeric", FreeNumeric); }
                            if (Freight_Factor != _freight_Factor) { set += ",[Freight_Factor]=@Freight_Factor"; SqlHelper.AddWithValue(cmd, "@Freight_Factor", Freight_Factor); }
                            if (PadCost != _padCost) { set += ",[PadCost]=@PadCost"; SqlHelper.AddWithValue(cmd, "@PadCost", PadCost); }
                            if (SpecialRoll != _specialRoll) { set += ",[SpecialRoll]=@SpecialRoll"; SqlHelper.AddWithValue(cmd, "@SpecialRoll", SpecialRoll); }
                            if (SpecialCut != _specialCut) { set += ",[SpecialCut]=@SpecialCut"; SqlHelper.AddWithValue(cmd, "@SpecialCut", SpecialCut); }
                            if (PurRebate != _purRebate) { set += ",[PurRebate]=@PurRebate"; SqlHelper.AddWithValue(cmd, "@PurRebate", PurRebate); }
                            if (AdvRebate != _advRebate) { set += ",[AdvRebate]=@AdvRebate"; SqlHelper.AddWithValue(cmd, "@AdvRebate", AdvRebate); }
                            // SeqNum and the four audit columns never appear in the SET list; the
                            // key is only used in the WHERE clause.
                            if (RecordDate != _recordDate) { set += ",[RecordDate]=@RecordDate"; SqlHelper.AddWithValue(cmd, "@RecordDate", RecordDate); }
                            // An empty list means nothing changed, so no UPDATE is sent and res
                            // stays null.
                            if (set.Length > 0)
                            {
                                // The row must still carry the LastChangedDateTime read with it.
                                // IS NULL is needed for a row never changed, because "= NULL"
                                // matches nothing in SQL. If another save changed the column in
                                // the meantime, the statement matches zero rows.
                                cmd.CommandText = "UPDATE [dbo].[EDC_PriceHistory] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // The key parameter is added after the SET parameters. Order does
                                // not matter because every parameter is named.
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                // The parameter is bound only when there is a value, matching the
                                // IS NULL branch above, which has no placeholder.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // Called with 1, the number of rows a one-key update can touch. A
                                // stale LastChangedDateTime matches none, which the summary above
                                // says comes back as an error.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Lists 50 columns: everything except SeqNum, which the server
                            // assigns, and the four audit columns. Every placeholder gets a
                            // parameter in the lines below, in the same order. Unlike the update,
                            // every column is sent whether or not it changed.
                            cmd.CommandText = "INSERT INTO [dbo].[EDC_PriceHistory] ([PricelistSeqNum],[Price1],[Price2],[Price3],[Price4],[Price5],[Price6],[Price7],[Price8],[Price9],[Price10],[Price11],[Price12],[LastPriceChangePrice1],[LastPriceChangePrice2],[LastPriceChangePrice3],[LastPriceChangePrice4],[LastPriceChangePrice5],[LastPriceChangePrice6],[LastPriceChangePrice7],[LastPriceChangePrice8],[LastPriceChangePrice9],[LastPriceChangePrice10],[LastPriceChangePrice11],[LastPriceChangePrice12],[Formula1],[Formula2],[Formula3],[Formula4],[Formula5],[Formula6],[Formula7],[Formula8],[Formula9],[Formula10],[Formula11],[Formula12],[Roll_Price],[Cut_Price],[Contract_Labor],[Retail_Labor],[Load],[FreeNumeric],[Freight_Factor],[PadCost],[SpecialRoll],[SpecialCut],[PurRebate],[AdvRebate],[RecordDate]) VALUES (@PricelistSeqNum,@Price1,@Price2,@Price3,@Price4,@Price5,@Price6,@Price7,@Price8,@Price9,@Price10,@Price11,@Price12,@LastPriceChangePrice1,@LastPriceChangePrice2,@LastPriceChangePrice3,@LastPriceChangePrice4,@LastPriceChangePrice5,@LastPriceChangePrice6,@LastPriceChangePrice7,@LastPriceChangePrice8,@LastPriceChangePrice9,@LastPriceChangePrice10,@LastPriceChangePrice11,@LastPriceChangePrice12,@Formula1,@Formula2,@Formula3,@Formula4,@Formula5,@Formula6,@Formula7,@Formula8,@Formula9,@Formula10,@Formula11,@Formula12,@Roll_Price,@Cut_Price,@Contract_Labor,@Retail_Labor,@Load,@FreeNumeric,@Freight_Factor,@PadCost,@SpecialRoll,@SpecialCut,@PurRebate,@AdvRebate,@RecordDate)";
                            SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Price1", Price1);
                            SqlHelper.AddWithValue(cmd, "@Price2", Price2);
                            SqlHelper.AddWithValue(cmd, "@Price3", Price3);
                            SqlHelper.AddWithValue(cmd, "@Price4", Price4);
                            SqlHelper.AddWithValue(cmd, "@Price5", Price5);
                            SqlHelper.AddWithValue(cmd, "@Price6", Price6);
                            SqlHelper.AddWithValue(cmd, "@Price7", Price7);
                            SqlHelper.AddWithValue(cmd, "@Price8", Price8);
                            SqlHelper.AddWithValue(cmd, "@Price9", Price9);
                            SqlHelper.AddWithValue(cmd, "@Price10", Price10);
                            SqlHelper.AddWithValue(cmd, "@Price11", Price11);
                            SqlHelper.AddWithValue(cmd, "@Price12", Price12);
                            // Change dates are passed as DateTime?, so an unset date goes to
                            // SqlHelper as null.
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice1", LastPriceChangePrice1);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice2", LastPriceChangePrice2);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice3", LastPriceChangePrice3);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice4", LastPriceChangePrice4);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice5", LastPriceChangePrice5);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice6", LastPriceChangePrice6);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice7", LastPriceChangePrice7);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice8", LastPriceChangePrice8);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice9", LastPriceChangePrice9);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice10", LastPriceChangePrice10);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice11", LastPriceChangePrice11);
                            SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice12", LastPriceChangePrice12);
                            // The formulas get the same EvalSqlString treatment and VarChar sizes
                            // as on the update path.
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
                            SqlHelper.AddWithValue(cmd, "@Roll_Price", Roll_Price);
                            SqlHelper.AddWithValue(cmd, "@Cut_Price", Cut_Price);
                            SqlHelper.AddWithValue(cmd, "@Contract_Labor", Contract_Labor);
                            SqlHelper.AddWithValue(cmd, "@Retail_Labor", Retail_Labor);
                            SqlHelper.AddWithValue(cmd, "@Load", Load);
                            SqlHelper.AddWithValue(cmd, "@FreeNumeric", FreeNumeric);
                            SqlHelper.AddWithValue(cmd, "@Freight_Factor", Freight_Factor);
                            SqlHelper.AddWithValue(cmd, "@PadCost", PadCost);
                            SqlHelper.AddWithValue(cmd, "@SpecialRoll", SpecialRoll);
                            SqlHelper.AddWithValue(cmd, "@SpecialCut", SpecialCut);
                            SqlHelper.AddWithValue(cmd, "@PurRebate", PurRebate);
                            SqlHelper.AddWithValue(cmd, "@AdvRebate", AdvRebate);
                            SqlHelper.AddWithValue(cmd, "@RecordDate", RecordDate);
                            // Returns the identity the server generated for the new row, along
                            // with any error.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Only the property gets the new key; _seqNum is filled when
                                // Refresh runs Init. The key must be set before Refresh, which
                                // looks the row up by SeqNum.
                                SeqNum = (int)res.Identity;
                            }
                        }
                        // Null only on an update with nothing to write, as noted above.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // The reload brings in the audit values the server set and resets
                                // every field to the stored row. A second Save right after this
                                // one therefore finds no changed columns.
                                Refresh();
                            }
                        }
                        // Runs whenever validation passed, even if the write reported an error or
                        // was skipped. It does not run if an exception is thrown above.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from PreSave, validation or the SQL calls is logged and recorded
                // under "Save". The caller sees the failure in the returned list instead of as a
                // thrown exception.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        public override bool Refresh()
        {
            // Stays false unless a row is found and loaded.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read. If no row has this key, for example with
                        // SeqNum 0 or a row deleted elsewhere, the object is left as it was and
                        // false is returned.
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
                // A failed query is logged and reported only through the false return value.
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static EDC_PriceHistory Get(int seqNum)
        {
            // The single key value becomes @P0 in Query. FirstOrDefault then picks the first
            // object, or null when the list is empty.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<EDC_PriceHistory> Query(string sql, params object[] values)
        {
            // Filled row by row. If the reader fails partway through, the rows built before the
            // failure stay in the returned list.
            List<EDC_PriceHistory> list = new List<EDC_PriceHistory>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Parameters are named by position. For example, Query(sql, 7, "x") binds @P0
                    // = 7 and @P1 = "x", so the SQL text must use those names in that order.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row gets its own object through the reader constructor, which
                            // runs Init and both AddOnInit calls.
                            list.Add(new EDC_PriceHistory(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown; the caller receives whatever list was
                // built.
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Delete does not call PreSave. Validation is its only check before the statement
            // runs.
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
                        // Matches on the key alone, with no LastChangedDateTime test, so a row
                        // changed by someone else since it was loaded is still deleted.
                        cmd.CommandText = "DELETE FROM [dbo].[EDC_PriceHistory] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        // The result is recorded and PostDelete runs whether or not the delete
                        // reported an error.
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // The audit values are blanked because the row they described is gone;
                            // an insert does not write them, and the Refresh after that insert
                            // fills them in again.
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
                // An exception from validation or the SQL call is logged and recorded under
                // "Delete" rather than thrown.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        public override string ToString()
        {
            // Always the fixed type name with no key; DefaultFriendlyIdentity gives the key as
            // text.
            return "EDC_PriceHistory";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The key is compared through object.Equals on boxed ints, which compares the values.
            // A saved object never equals an unsaved one. Because Save changes the key from 0, an
            // object stored in a hash-based collection before insert has a different hash
            // afterwards.
            return obj is EDC_PriceHistory && Equals(((EDC_PriceHistory)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes the key alone, consistent with Equals. Two unsaved objects share the hash of
            // 0.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[EDC_PriceHistory].[SeqNum]," + //0
            "[EDC_PriceHistory].[PricelistSeqNum]," + //1
            "[EDC_PriceHistory].[Price1]," + //2
            "[EDC_PriceHistory].[Price2]," + //3
            "[EDC_PriceHistory].[Price3]," + //4
            "[EDC_PriceHistory].[Price4]," + //5
            "[EDC_PriceHistory].[Price5]," + //6
            "[EDC_PriceHistory].[Price6]," + //7
            "[EDC_PriceHistory].[Price7]," + //8
            "[EDC_PriceHistory].[Price8]," + //9
            "[EDC_PriceHistory].[Price9]," + //10
            "[EDC_PriceHistory].[Price10]," + //11
            "[EDC_PriceHistory].[Price11]," + //12
            "[EDC_PriceHistory].[Price12]," + //13
            "[EDC_PriceHistory].[LastPriceChangePrice1]," + //14
            "[EDC_PriceHistory].[LastPriceChangePrice2]," + //15
            "[EDC_PriceHistory].[LastPriceChangePrice3]," + //16
            "[EDC_PriceHistory].[LastPriceChangePrice4]," + //17
            "[EDC_PriceHistory].[LastPriceChangePrice5]," + //18
            "[EDC_PriceHistory].[LastPriceChangePrice6]," + //19
            "[EDC_PriceHistory].[LastPriceChangePrice7]," + //20
            "[EDC_PriceHistory].[LastPriceChangePrice8]," + //21
            "[EDC_PriceHistory].[LastPriceChangePrice9]," + //22
            "[EDC_PriceHistory].[LastPriceChangePrice10]," + //23
            "[EDC_PriceHistory].[LastPriceChangePrice11]," + //24
            "[EDC_PriceHistory].[LastPriceChangePrice12]," + //25
            "[EDC_PriceHistory].[Formula1]," + //26
            "[EDC_PriceHistory].[Formula2]," + //27
            "[EDC_PriceHistory].[Formula3]," + //28
            "[EDC_PriceHistory].[Formula4]," + //29
            "[EDC_PriceHistory].[Formula5]," + //30
            "[EDC_PriceHistory].[Formula6]," + //31
            "[EDC_PriceHistory].[Formula7]," + //32
            "[EDC_PriceHistory].[Formula8]," + //33
            "[EDC_PriceHistory].[Formula9]," + //34
            "[EDC_PriceHistory].[Formula10]," + //35
            "[EDC_PriceHistory].[Formula11]," + //36
            "[EDC_PriceHistory].[Formula12]," + //37
            "[EDC_PriceHistory].[Roll_Price]," + //38
            "[EDC_PriceHistory].[Cut_Price]," + //39
            "[EDC_PriceHistory].[Contract_Labor]," + //40
            "[EDC_PriceHistory].[Retail_Labor]," + //41
            "[EDC_PriceHistory].[Load]," + //42
            "[EDC_PriceHistory].[FreeNumeric]," + //43
            "[EDC_PriceHistory].[Freight_Factor]," + //44
            "[EDC_PriceHistory].[PadCost]," + //45
            "[EDC_PriceHistory].[SpecialRoll]," + //46
            "[EDC_PriceHistory].[SpecialCut]," + //47
            "[EDC_PriceHistory].[PurRebate]," + //48
            "[EDC_PriceHistory].[AdvRebate]," + //49
            "[EDC_PriceHistory].[RecordDate]," + //50
            "[EDC_PriceHistory].[InsertedBy]," + //51
            "[EDC_PriceHistory].[InsertedDateTime]," + //52
            "[EDC_PriceHistory].[LastChangedBy]," + //53
            "[EDC_PriceHistory].[LastChangedDateTime] " + //54
            "FROM [dbo].[EDC_PriceHistory] WITH(NOLOCK) ";
    }
}
