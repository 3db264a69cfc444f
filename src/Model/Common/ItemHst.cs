/*
 * Maps rows of the ItemHst table to objects, keeping each column twice: once in a public property
 * that callers edit and once in a private cached field that holds the value as last constructed,
 * read or copied. Init, which reads a row by column position from BASE_QUERY, fills both copies;
 * Save then compares property against cache to send an UPDATE that lists only the changed columns,
 * or sends an INSERT when SysID is 0, and calls Refresh afterwards so both copies match the stored
 * row again. The static lookups build objects from BASE_QUERY rows, and AddHistorytoBlankItem and
 * UpdateItemHistory use those lookups to create or rewrite an item's history rows, saving each one
 * in turn.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Utility;
using System.Collections.Generic;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A SysID of 0 means the object has no row yet. Any change between a property and its cached
    /// field is a pending edit that the next Save on an existing row will write.
    /// </summary>
    public class ItemHst : AbstractModel
    {
        #region Logging
        /// <summary>
        /// Save, Delete, Refresh and both Get overloads that take SysIDs log caught exceptions
        /// here; GetSingle, GetOnOrderRecord and HasHistory catch exceptions without logging them.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ItemHst).FullName);
        #endregion // Logging

        #region Database Constants
        /// <summary>
        /// The name of the database table.
        /// </summary>
        public static readonly string TABLE = "ItemHst";
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_SysID = "SysID"; // [int] NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_Item_Num = "Item_Num"; // [varchar](48) NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_Inv_Number = "Inv_Number"; // [varchar](22) NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_Supplier = "Supplier"; // [varchar](80) NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_Trans_Date = "Trans_Date"; // [dbo].[Date] NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_Trans_Type = "Trans_Type"; // [char](1) NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_Qty = "Qty"; // [float] NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_Grs_Cost = "Grs_Cost"; // [float] NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum"; // [int] NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_PoNumber = "PoNumber"; // [char](13) NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_InvLineNum = "InvLineNum"; // [smallint] NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_CustLineSeqNum = "CustLineSeqNum"; // [int] NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_DelTktDate = "DelTktDate"; // [dbo].[Date] NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_Qty_Avail = "Qty_Avail"; // [float] NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_CurrentValue = "CurrentValue"; // [float] NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_Remarks = "Remarks"; // [varchar](200) NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_BatchNum = "BatchNum"; // [int] NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_AdjustmentID = "AdjustmentID"; // [int] NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy"; // [varchar](100) NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime"; // [datetime2](7) NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy"; // [varchar](100) NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime"; // [datetime2](7) NOT NULL
        /// <summary>
        /// SQL column name
        /// </summary>
        public static readonly string CN_Del_Date = "Del_Date"; // [dbo].[Date] NULL
        #endregion // Database Constants

        #region Maximums
        /// <summary>
        /// The maximum number of characters for the column.
        /// </summary>
        public static readonly int ITEM_NUM_SIZE = 48;
        /// <summary>
        /// The maximum number of characters for the column.
        /// </summary>
        public static readonly int INV_NUMBER_SIZE = 22;
        /// <summary>
        /// The maximum number of characters for the column.
        /// </summary>
        public static readonly int SUPPLIER_SIZE = 80;
        /// <summary>
        /// The maximum number of characters for the column.
        /// </summary>
        public static readonly int TRANS_DATE_SIZE = 9;
        /// <summary>
        /// The maximum number of characters for the column.
        /// </summary>
        public static readonly int REMARKS_SIZE = 200;
        /// <summary>
        /// The maximum number of characters for the column.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// The maximum number of characters for the column.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// The maximum number of characters for the column.
        /// </summary>
        public static readonly int DEL_DATE_SIZE = 8;
        #endregion // Maximums

        #region Cached Values
        /// <summary>
        /// The cached copies are set together with their properties by the constructors, Init and
        /// Delete, but not by Merge or by plain property setters. Save's UPDATE compares against
        /// them and ResetFromCached copies them back into the properties.
        /// </summary>
        private int _sysID;
        private string _item_Num;
        private string _inv_Number;
        private string _supplier;
        private Types.Date _trans_Date;
        private string _trans_Type;
        private double _qty;
        private double _grs_Cost;
        private int _seqNum;
        private string _poNumber;
        private short _invLineNum;
        private int _custLineSeqNum;
        private Types.Date _delTktDate;
        private double _qty_Avail;
        private double _currentValue;
        private string _remarks;
        private int _batchNum;
        private int _adjustmentID;
        private string _insertedBy;
        private Nullable<DateTime> _insertedDateTime;
        private string _lastChangedBy;
        private Nullable<DateTime> _lastChangedDateTime;
        private Types.Date _del_Date;
        #endregion // Cached Values

        #region Constructors
        /// <summary>
        /// Builds an unsaved row: SysID 0, text columns "", numbers 0 and dates at their defaults.
        /// Every other constructor chains here first, so every instance starts from this state.
        /// </summary>
        public ItemHst() : base()
        {
            // Each line assigns the cached field and the property the same value, so a new object
            // starts with no pending edits; it still inserts on Save because SysID is 0.
            this.SysID = _sysID = default(int);
            this.Item_Num = _item_Num = "";
            this.Inv_Number = _inv_Number = "";
            this.Supplier = _supplier = "";
            this.Trans_Date = _trans_Date = default(Types.Date);
            this.Trans_Type = _trans_Type = "";
            this.Qty = _qty = default(double);
            this.Grs_Cost = _grs_Cost = default(double);
            this.SeqNum = _seqNum = default(int);
            this.PoNumber = _poNumber = "";
            this.InvLineNum = _invLineNum = default(short);
            this.CustLineSeqNum = _custLineSeqNum = default(int);
            this.DelTktDate = _delTktDate = default(Types.Date);
            this.Qty_Avail = _qty_Avail = default(double);
            this.CurrentValue = _currentValue = default(double);
            this.Remarks = _remarks = "";
            this.BatchNum = _batchNum = default(int);
            this.AdjustmentID = _adjustmentID = default(int);
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = default(Nullable<DateTime>);
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = default(Nullable<DateTime>);
            this.Del_Date = _del_Date = default(Types.Date);

            // Only this path passes true; the copy, reader and Merge paths pass false after their
            // own assignments.
            this.AddOnInit(true);
        }

        // Copy Constructor
        public ItemHst(ItemHst itemhst, bool clearPrimaryKey = true) : this()
        {
            // With a null source the object keeps the defaults from this(), and AddOnInit is
            // called only once, with true.
            if (itemhst != null)
            {
                // By default SysID stays 0, so saving the copy inserts a new row. Passing false
                // keeps the source's SysID, so Save updates that same row and Equals treats the
                // two objects as equal.
                if (!clearPrimaryKey)
                    this.SysID = _sysID = itemhst.SysID;
                this.Item_Num = _item_Num = itemhst.Item_Num;
                this.Inv_Number = _inv_Number = itemhst.Inv_Number;
                this.Supplier = _supplier = itemhst.Supplier;
                this.Trans_Date = _trans_Date = itemhst.Trans_Date;
                this.Trans_Type = _trans_Type = itemhst.Trans_Type;
                this.Qty = _qty = itemhst.Qty;
                this.Grs_Cost = _grs_Cost = itemhst.Grs_Cost;
                this.SeqNum = _seqNum = itemhst.SeqNum;
                this.PoNumber = _poNumber = itemhst.PoNumber;
                this.InvLineNum = _invLineNum = itemhst.InvLineNum;
                this.CustLineSeqNum = _custLineSeqNum = itemhst.CustLineSeqNum;
                this.DelTktDate = _delTktDate = itemhst.DelTktDate;
                this.Qty_Avail = _qty_Avail = itemhst.Qty_Avail;
                this.CurrentValue = _currentValue = itemhst.CurrentValue;
                this.Remarks = _remarks = itemhst.Remarks;
                this.BatchNum = _batchNum = itemhst.BatchNum;
                this.AdjustmentID = _adjustmentID = itemhst.AdjustmentID;
                this.InsertedBy = _insertedBy = itemhst.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = itemhst.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = itemhst.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = itemhst.LastChangedDateTime;
                this.Del_Date = _del_Date = itemhst.Del_Date;
                // The audit fields are copied into the cache too, but the INSERT never writes
                // them, so they have no effect on a copy that keeps SysID 0.
                this.AddOnInit(false);
            }
        }

        // Database Wizard
        internal ItemHst(SqlDataReader rs) : this()
        {
            // Column positions must match the order of BASE_QUERY exactly. Nullable text and date
            // columns holding a database NULL read as empty or default.
            this.Init(rs);
            this.AddOnInit(false);
        }

        // Database Wizard
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 through 22 follow the column list in BASE_QUERY. Every assignment also
            // resets the cached field, so after Init (and so after Refresh) the object reports no
            // pending edits and any unsaved property values are lost.
            this.SysID = _sysID = rs.GetInt32(0); // [int] NOT NULL
            this.Item_Num = _item_Num = rs.GetString(1).EvalStringIgnoreTab(); // [varchar](48) NOT NULL
            this.Inv_Number = _inv_Number = rs.GetString(2).EvalStringIgnoreTab(); // [varchar](22) NOT NULL
            this.Supplier = _supplier = rs.GetString(3, "").EvalStringIgnoreTab(); // [varchar](80) NULL
            // Date columns are read as text and converted by Types.Date.DateFromString rather than
            // read as DateTime values; DelTktDate and Del_Date are read the same way.
            this.Trans_Date = _trans_Date = Types.Date.DateFromString(rs.GetNullableString(4)); // [dbo].[Date] NULL
            this.Trans_Type = _trans_Type = rs.GetString(5, "").EvalStringIgnoreTab(); // [char](1) NULL
            this.Qty = _qty = rs.GetDouble(6); // [float] NOT NULL
            this.Grs_Cost = _grs_Cost = rs.GetDouble(7); // [float] NOT NULL
            this.SeqNum = _seqNum = rs.GetInt32(8); // [int] NOT NULL
            this.PoNumber = _poNumber = rs.GetString(9, "").EvalStringIgnoreTab(); // [char](13) NULL
            this.InvLineNum = _invLineNum = rs.GetInt16(10); // [smallint] NOT NULL
            this.CustLineSeqNum = _custLineSeqNum = rs.GetInt32(11); // [int] NOT NULL
            this.DelTktDate = _delTktDate = Types.Date.DateFromString(rs.GetNullableString(12)); // [dbo].[Date] NULL
            this.Qty_Avail = _qty_Avail = rs.GetDouble(13); // [float] NOT NULL
            this.CurrentValue = _currentValue = rs.GetDouble(14); // [float] NOT NULL
            this.Remarks = _remarks = rs.GetString(15).EvalStringIgnoreTab(); // [varchar](200) NOT NULL
            this.BatchNum = _batchNum = rs.GetInt32(16); // [int] NOT NULL
            this.AdjustmentID = _adjustmentID = rs.GetInt32(17); // [int] NOT NULL
            this.InsertedBy = _insertedBy = rs.GetString(18, "").EvalStringIgnoreTab(); // [varchar](100) NULL
            this.InsertedDateTime = _insertedDateTime = rs.GetNullableDate(19); // [datetime2](7) NULL
            this.LastChangedBy = _lastChangedBy = rs.GetString(20, "").EvalStringIgnoreTab(); // [varchar](100) NULL
            // This is the value that Save's UPDATE matches in its WHERE clause. It must come from
            // the latest read of the row, so Save calls Refresh after each successful write.
            this.LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(21); // [datetime2](7) NOT NULL
            this.Del_Date = _del_Date = Types.Date.DateFromString(rs.GetNullableString(22)); // [dbo].[Date] NULL
        }


        /// <summary>
        /// Set the attributes on this object to those found in the argument.
        /// </summary>
        /// <param name="itemhst"></param>
        public void Merge(ItemHst itemhst)
        {
            // Copies every column except SysID into the properties only. The cached fields keep
            // their earlier values, so the next Save on an existing row writes every column that
            // now differs from them. The audit fields are also taken from the argument, and
            // LastChangedDateTime then decides which row version Save's WHERE clause will accept.
            if (itemhst != null)
            {
                this.Item_Num = itemhst.Item_Num; // In C#, a reference can also be null
                this.Inv_Number = itemhst.Inv_Number; // In C#, a reference can also be null
                this.Supplier = itemhst.Supplier; // In C#, a reference can also be null
                this.Trans_Date = itemhst.Trans_Date; // In C#, a reference can also be null
                this.Trans_Type = itemhst.Trans_Type; // In C#, a reference can also be null
                this.Qty = itemhst.Qty;
                this.Grs_Cost = itemhst.Grs_Cost;
                this.SeqNum = itemhst.SeqNum;
                this.PoNumber = itemhst.PoNumber; // In C#, a reference can also be null
                this.InvLineNum = itemhst.InvLineNum;
                this.CustLineSeqNum = itemhst.CustLineSeqNum;
                this.DelTktDate = itemhst.DelTktDate; // In C#, a reference can also be null
                this.Qty_Avail = itemhst.Qty_Avail;
                this.CurrentValue = itemhst.CurrentValue;
                this.Remarks = itemhst.Remarks; // In C#, a reference can also be null
                this.BatchNum = itemhst.BatchNum;
                this.AdjustmentID = itemhst.AdjustmentID;
                this.InsertedBy = itemhst.InsertedBy; // In C#, a reference can also be null
                this.InsertedDateTime = itemhst.InsertedDateTime; // In C#, a reference can also be null
                this.LastChangedBy = itemhst.LastChangedBy; // In C#, a reference can also be null
                this.LastChangedDateTime = itemhst.LastChangedDateTime; // In C#, a reference can also be null
                this.Del_Date = itemhst.Del_Date; // In C#, a reference can also be null
            }
            // Runs even when the argument is null and nothing was copied.
            this.AddOnInit(false);
        }
        #endregion // Constructors

        #region Attributes
        /// <summary>
        /// Primary Key; Auto-Increment (public accessors)
        /// </summary>
        public int SysID { get; internal set; }
        /// <summary>
        /// Editable columns are plain auto-properties with no checks. Length limits and other rules
        /// come only from the validator that Save runs, unless Save is called with skipValidation.
        /// </summary>
        public string Item_Num { get; set; }
        public string Inv_Number { get; set; }
        public string Supplier { get; set; }
        public Types.Date Trans_Date { get; set; }
        public string Trans_Type { get; set; }
        public double Qty { get; set; }
        public double Grs_Cost { get; set; }
        public int SeqNum { get; set; }
        public string PoNumber { get; set; }
        public short InvLineNum { get; set; }
        public int CustLineSeqNum { get; set; }
        public Types.Date DelTktDate { get; set; }
        public double Qty_Avail { get; set; }
        public double CurrentValue { get; set; }
        public string Remarks { get; set; }
        public int BatchNum { get; set; }
        public int AdjustmentID { get; set; }
        /// <summary>
        /// The four audit properties can be set only inside the assembly. Save never writes them;
        /// they change only through Init, the copy constructor, Merge, ResetFromCached and Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public Nullable<DateTime> InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public Nullable<DateTime> LastChangedDateTime { get; internal set; }
        public Types.Date Del_Date { get; set; }
        #endregion // Attributes

        #region Attributes

        /// <summary>
        /// Decided from SysID alone without asking the database, so an object whose row was deleted
        /// elsewhere still reports true and its UPDATE matches no row. After a successful Delete,
        /// SysID is 0 and the next Save inserts.
        /// </summary>
        public override bool ExistsInDatabase { get { return SysID != 0; } }
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        #endregion // Attributes

        #region Friendly Name

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Gives "0" for an unsaved object.
                return SysID.ToString();
            }
        }
        public override string DefaultFriendlyName
        { // not static since we are encouraging inheritance through instantiation
            get { return TABLE; }
        }
        #endregion // Friendly Name

        #region Save
        /// <summary>
        /// Perform a save, which can be an INSERT or an UPDATE, in which case the primary key is null or represents
        /// a row in the database.
        /// </summary>
        /// <returns>True if successful, false if not (check Exception property!)</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it, which is why the catch block may need to
            // create its own list.
            OperationResponseList response = null;
            Validation.IDataValidator validator = null;
            try
            {
                // The command is disposed when the using block ends, on both the update and insert
                // paths and when an exception is thrown.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // The choice between UPDATE and INSERT depends only on SysID being nonzero,
                    // checked once before any SQL runs.
                    if (ExistsInDatabase)
                    {
                        // Perform updates
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so anything it changes is validated and
                        // saved.
                        this.PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // When validation reports an error no SQL runs and PostSave is not called;
                        // the returned list carries only the validation result.
                        if (!response.IsError)
                        {
                            // Continue Update
                            bool firstCol = true;
                            // firstCol decides whether a comma goes before the next "[col]=@col",
                            // and needsSave records whether any column was added. For example, if
                            // only Qty and Remarks changed, the text becomes "UPDATE
                            // [dbo].[ItemHst] SET [Qty]=@Qty,[Remarks]=@Remarks WHERE ...".
                            bool needsSave = false;
                            cmd.CommandText = "UPDATE [dbo].[ItemHst] SET ";
                            // String properties are compared by value with the cached field, so a
                            // column that was set back to its loaded value is not written.
                            if (Item_Num != _item_Num)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Item_Num]=@Item_Num";
                                cmd.AddWithValue(@"@Item_Num", SqlDbType.VarChar, 48, EvalSqlString(false, true, Item_Num));
                                needsSave = true;
                                firstCol = false;
                            }
                            if (Inv_Number != _inv_Number)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Inv_Number]=@Inv_Number";
                                cmd.AddWithValue(@"@Inv_Number", SqlDbType.VarChar, 22, EvalSqlString(false, true, Inv_Number));
                                needsSave = true;
                                firstCol = false;
                            }
                            if (Supplier != _supplier)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Supplier]=@Supplier";
                                cmd.AddWithValue(@"@Supplier", SqlDbType.VarChar, 80, EvalSqlString(false, true, Supplier));
                                needsSave = true;
                                firstCol = false;
                            }
                            // Date columns are compared with the != operator of Types.Date and
                            // sent as the property object itself, not as a sized parameter.
                            if (Trans_Date != _trans_Date)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Trans_Date]=@Trans_Date";
                                cmd.AddWithValue(@"@Trans_Date", Trans_Date);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (Trans_Type != _trans_Type)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Trans_Type]=@Trans_Type";
                                cmd.AddWithValue(@"@Trans_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Trans_Type));
                                needsSave = true;
                                firstCol = false;
                            }
                            // Doubles are compared exactly, so even a rounding-level difference
                            // from the cached value adds the column to the statement.
                            if (Qty != _qty)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Qty]=@Qty";
                                cmd.AddWithValue(@"@Qty", Qty);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (Grs_Cost != _grs_Cost)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Grs_Cost]=@Grs_Cost";
                                cmd.AddWithValue(@"@Grs_Cost", Grs_Cost);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (SeqNum != _seqNum)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[SeqNum]=@SeqNum";
                                cmd.AddWithValue(@"@SeqNum", SeqNum);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (PoNumber != _poNumber)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[PoNumber]=@PoNumber";
                                cmd.AddWithValue(@"@PoNumber", SqlDbType.Char, 13, EvalSqlString(false, true, PoNumber));
                                needsSave = true;
                                firstCol = false;
                            }
                            if (InvLineNum != _invLineNum)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[InvLineNum]=@InvLineNum";
                                cmd.AddWithValue(@"@InvLineNum", InvLineNum);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (CustLineSeqNum != _custLineSeqNum)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[CustLineSeqNum]=@CustLineSeqNum";
                                cmd.AddWithValue(@"@CustLineSeqNum", CustLineSeqNum);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (DelTktDate != _delTktDate)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[DelTktDate]=@DelTktDate";
                                cmd.AddWithValue(@"@DelTktDate", DelTktDate);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (Qty_Avail != _qty_Avail)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Qty_Avail]=@Qty_Avail";
                                cmd.AddWithValue(@"@Qty_Avail", Qty_Avail);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (CurrentValue != _currentValue)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[CurrentValue]=@CurrentValue";
                                cmd.AddWithValue(@"@CurrentValue", CurrentValue);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (Remarks != _remarks)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Remarks]=@Remarks";
                                cmd.AddWithValue(@"@Remarks", SqlDbType.VarChar, 200, EvalSqlString(false, true, Remarks));
                                needsSave = true;
                                firstCol = false;
                            }
                            if (BatchNum != _batchNum)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[BatchNum]=@BatchNum";
                                cmd.AddWithValue(@"@BatchNum", BatchNum);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (AdjustmentID != _adjustmentID)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[AdjustmentID]=@AdjustmentID";
                                cmd.AddWithValue(@"@AdjustmentID", AdjustmentID);
                                needsSave = true;
                                firstCol = false;
                            }
                            if (Del_Date != _del_Date)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Del_Date]=@Del_Date";
                                cmd.AddWithValue(@"@Del_Date", Del_Date);
                                needsSave = true;
                                firstCol = false;
                            }

                            // PK
                            cmd.CommandText += " WHERE [SysID]=@SysID ";
                            // The WHERE clause is appended even when nothing changed; in that case
                            // the command is simply never executed.
                            cmd.AddWithValue(@"@SysID", SysID);

                            // Matching on LastChangedDateTime makes the UPDATE apply only to the
                            // row version that was last read. If another writer has changed that
                            // column since then, the statement matches no row.
                            if (LastChangedDateTime == null)
                            {
                                // A SQL comparison with "= NULL" never matches, so a null
                                // timestamp needs IS NULL.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue(@"@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns there is no database call, no "Save" entry
                            // in the response and no Refresh, but PostSave still runs.
                            if (needsSave)
                            {
                                // Edits to the four audit columns are never part of this
                                // statement.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Reloads the row so the cache and LastChangedDateTime match
                                    // what the database now holds, which keeps the next Save's
                                    // WHERE clause valid. The boolean that Refresh returns is
                                    // ignored.
                                    Refresh();
                                }
                            }
                            // PostSave runs whether or not the database call reported an error.
                            this.PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // Perform insert
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        // Unlike the UPDATE path, the INSERT writes all 18 editable columns and
                        // ignores the cache.
                        if (!response.IsError)
                        {
                            cmd.CommandText = "INSERT INTO [dbo].[ItemHst] ([Item_Num],[Inv_Number],[Supplier],[Trans_Date],[Trans_Type],[Qty],[Grs_Cost],[SeqNum],[PoNumber],[InvLineNum],[CustLineSeqNum],[DelTktDate],[Qty_Avail],[CurrentValue],[Remarks],[BatchNum],[AdjustmentID],[Del_Date]) VALUES (@Item_Num,@Inv_Number,@Supplier,@Trans_Date,@Trans_Type,@Qty,@Grs_Cost,@SeqNum,@PoNumber,@InvLineNum,@CustLineSeqNum,@DelTktDate,@Qty_Avail,@CurrentValue,@Remarks,@BatchNum,@AdjustmentID,@Del_Date)"; // SysID is auto-increment, so not included in insert statement
                            cmd.AddWithValue(@"@Item_Num", SqlDbType.VarChar, 48, EvalSqlString(false, true, Item_Num));
                            cmd.AddWithValue(@"@Inv_Number", SqlDbType.VarChar, 22, EvalSqlString(false, true, Inv_Number));
                            cmd.AddWithValue(@"@Supplier", SqlDbType.VarChar, 80, EvalSqlString(false, true, Supplier));
                            cmd.AddWithValue(@"@Trans_Date", Trans_Date);
                            cmd.AddWithValue(@"@Trans_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Trans_Type));
                            cmd.AddWithValue(@"@Qty", Qty);
                            cmd.AddWithValue(@"@Grs_Cost", Grs_Cost);
                            cmd.AddWithValue(@"@SeqNum", SeqNum);
                            cmd.AddWithValue(@"@PoNumber", SqlDbType.Char, 13, EvalSqlString(false, true, PoNumber));
                            cmd.AddWithValue(@"@InvLineNum", InvLineNum);
                            cmd.AddWithValue(@"@CustLineSeqNum", CustLineSeqNum);
                            cmd.AddWithValue(@"@DelTktDate", DelTktDate);
                            cmd.AddWithValue(@"@Qty_Avail", Qty_Avail);
                            cmd.AddWithValue(@"@CurrentValue", CurrentValue);
                            cmd.AddWithValue(@"@Remarks", SqlDbType.VarChar, 200, EvalSqlString(false, true, Remarks));
                            cmd.AddWithValue(@"@BatchNum", BatchNum);
                            cmd.AddWithValue(@"@AdjustmentID", AdjustmentID);
                            cmd.AddWithValue(@"@Del_Date", Del_Date);

                            // The new identity value is read from the returned SqlResponse.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // SysID is set before Refresh so that Refresh can find the row. If
                                // Refresh then fails, SysID is still set but the cached _sysID
                                // stays 0, so ResetFromCached would return the object to the
                                // unsaved state.
                                SysID = sr.Identity;
                                Refresh();
                            }
                            this.PostSave(response, skipValidation);
                        }
                    }
                } // using
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception comes before response is created, as when getting the command
                // fails, a list is created here to carry it.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }
            return response;
        }
        #endregion // Save

        #region Refresh
        /// <summary>
        /// Refresh this object from the database, based on the PK
        /// </summary>
        /// <returns>True if successful, false if not (check Exception property!)</returns>
        public override bool Refresh()
        {
            // Returns false when no row has this SysID, for example when SysID is 0, or when an
            // exception is caught. In both cases no property or cached field is changed.
            bool success;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
                    cmd.AddWithValue(@"@SysID", SysID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; SysID is the primary key, so at most one row
                        // can match.
                        if (rs.Read())
                        {
                            this.Init(rs);
                            success = true;
                        }
                        else
                        { // no row
                            success = false;
                        }
                    } // using
                } // using
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                success = false;
            }
            return success;
        }
        #endregion // Refresh

        #region Get Records
        /// <summary>
        /// Returns null both when no row matches and when the query throws, so callers cannot tell
        /// the two apart except from the log.
        /// </summary>
        public static ItemHst Get(int SysID)
        {
            ItemHst itemhst = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
                    cmd.AddWithValue(@"@SysID", SysID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            itemhst = new ItemHst(rs);
                        }
                        else
                        { // no row
                            itemhst = null;
                        }
                    } // using
                } // using
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                itemhst = null;
            }
            return itemhst;
        }
        public static List<ItemHst> Get(List<int> SysID)
        {
            List<ItemHst> itemhst_list = new List<ItemHst>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    cmd.AddSqlInClause<int>("@Param", "[SysID]", SysID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            itemhst_list.Add(new ItemHst(rs));
                        }
                    } // using
                } // using
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // After an error the caller gets an empty list rather than the rows read before
                // the failure.
                itemhst_list = new List<ItemHst>();
            }
            return itemhst_list;
        }
        #endregion // Get Records

        #region Reset
        /// <summary>
        /// Discards unsaved edits, including those made by Merge, by copying every cached field,
        /// SysID and the audit fields included, back into its property.
        /// </summary>
        public void ResetFromCached()
        {
            this.SysID = _sysID;
            this.Item_Num = _item_Num;
            this.Inv_Number = _inv_Number;
            this.Supplier = _supplier;
            this.Trans_Date = _trans_Date;
            this.Trans_Type = _trans_Type;
            this.Qty = _qty;
            this.Grs_Cost = _grs_Cost;
            this.SeqNum = _seqNum;
            this.PoNumber = _poNumber;
            this.InvLineNum = _invLineNum;
            this.CustLineSeqNum = _custLineSeqNum;
            this.DelTktDate = _delTktDate;
            this.Qty_Avail = _qty_Avail;
            this.CurrentValue = _currentValue;
            this.Remarks = _remarks;
            this.BatchNum = _batchNum;
            this.AdjustmentID = _adjustmentID;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
            this.Del_Date = _del_Date;
        }
        #endregion // Reset

        #region Delete
        /// <summary>
        /// Perform a delete of this object
        /// </summary>
        /// <returns>True if successful, false if not (check Exception property!)</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try block, so the catch always has a list to report into. No
            // PreSave-style hook runs before a delete.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    // When validation fails, the DELETE is skipped and PostDelete is not called.
                    if (!response.IsError)
                    {
                        cmd.CommandText = @"DELETE FROM [dbo].[ItemHst] WHERE [SysID]=@SysID";
                        cmd.AddWithValue(@"@SysID", SysID);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sr);
                        // Runs after the statement executes, before this object's fields are
                        // cleared, and whether or not the delete reported an error.
                        this.PostDelete(response);
                        if (!sr.IsError)
                        {
                            // Only the key and the audit fields are cleared, in both copies; the
                            // other columns remain, so a later Save inserts a new row with the
                            // same data.
                            this.SysID = _sysID = default(int);
                            this._insertedBy = this.InsertedBy = "";
                            this._insertedDateTime = this.InsertedDateTime = default(Nullable<DateTime>);
                            this._lastChangedBy = this.LastChangedBy = "";
                            this._lastChangedDateTime = this.LastChangedDateTime = default(Nullable<DateTime>);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                response.AddResult("Delete", ex);
            }
            return response;
        }
        #endregion // Delete

        #region ToString
        public override string ToString()
        {
            // Returns the same text for every row, with no key or column values.
            return "ItemHst";
        }
        #endregion // ToString

        #region Equality
        public override bool Equals(Object obj)
        {
            // Equality rests on SysID alone, so two unsaved objects (both SysID 0) are equal, and
            // the result changes when an insert assigns SysID or a delete clears it.
            return (obj != null && obj is ItemHst && ((ItemHst)obj).SysID == this.SysID);
        }
        public override int GetHashCode()
        {
            // Follows Equals: the hash code comes only from SysID and changes whenever SysID does.
            return this.SysID.GetHashCode();
        }
        #endregion // Equality

        #region Base Query
        /// <summary>
        /// The order of the select list is the order of the ordinals that Init reads; adding or
        /// moving a column here needs the same change in Init. WITH(NOLOCK) reads without shared
        /// locks, so uncommitted changes from other transactions can appear in the results.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ItemHst].[SysID],[ItemHst].[Item_Num],[ItemHst].[Inv_Number],[ItemHst].[Supplier],[ItemHst].[Trans_Date],[ItemHst].[Trans_Type],[ItemHst].[Qty],[ItemHst].[Grs_Cost],[ItemHst].[SeqNum],[ItemHst].[PoNumber],[ItemHst].[InvLineNum],[ItemHst].[CustLineSeqNum],[ItemHst].[DelTktDate],[ItemHst].[Qty_Avail],[ItemHst].[CurrentValue],[ItemHst].[Remarks],[ItemHst].[BatchNum],[ItemHst].[AdjustmentID],[ItemHst].[InsertedBy],[ItemHst].[InsertedDateTime],[ItemHst].[LastChangedBy],[ItemHst].[LastChangedDateTime],[ItemHst].[Del_Date] FROM [dbo].[ItemHst] WITH(NOLOCK) ";
        #endregion // Base Query

        #region Constructors
        /// <summary>
        /// Builds an unsaved history row from a purchase order line. itemInventory is used only as
        /// a guard: when it is null, the object keeps the defaults. When it is not null,
        /// purchaseOrder must not be null, because it is dereferenced without a check.
        /// </summary>
        internal ItemHst(PurOrder purchaseOrder, ItemInventory itemInventory, Composite.OrderLine custLine, bool forOrder)
            : this()
        {
            if (itemInventory != null)
            {
                Item_Num = purchaseOrder.ItemNum;
                Supplier = purchaseOrder.Supplier;
                Trans_Date = Zenlavo.Model.Types.Date.Now;
                // New rows from this constructor always start as "H"; UpdateItemHistory later
                // turns "H" rows into "A" rows when asked to change them to physical.
                Trans_Type = "H";

                // Remarks stays "" unless forOrder is set.
                if (forOrder)
                    Remarks = "NEW ITEM PO TRUCK:" + purchaseOrder.PoNum;

                // Without a customer line, CustLineSeqNum stays 0.
                if (custLine != null)
                    CustLineSeqNum = custLine.SeqNum;

                Qty = purchaseOrder.AmtOrdered;
                Grs_Cost = purchaseOrder.QuotedPrice;
                SeqNum = purchaseOrder.ItemSeqNum;
                PoNumber = PurOrder.FormatPurchaseOrderNumber(purchaseOrder.PoNum, purchaseOrder.PoLine);
                Qty_Avail = purchaseOrder.AmtOrdered;
                // Unlike AddHistorytoBlankItem and UpdateItemHistory, this value is not rounded.
                // For example, 12.5 ordered at 3.2 gives 40, and 3 at 0.335 gives 1.005 as stored.
                CurrentValue = Qty * Grs_Cost;
            }
        }
        #endregion // Constructors

        #region FlagMappings

        /// <summary>
        /// Maps between the enum and the one-character Trans_Type code through
        /// ItemHistoryStatusHelper in both directions. Setting it changes Trans_Type, which becomes
        /// a pending edit for the next Save.
        /// </summary>
        public ItemHistoryStatusFlag Trans_TypeFlag
        {
            set
            {
                this.Trans_Type = ItemHistoryStatusHelper.GetItemHistoryStatus(value);
            }
            get
            {
                return ItemHistoryStatusHelper.GetItemHistoryStatus(this.Trans_Type);
            }
        }

        #endregion

        #region Get Single Item Hst
        /// <summary>
        /// Returns every row for an item number and sequence, oldest SysID first. It has no
        /// try/catch, so database errors reach the caller, unlike Get(int). UpdateItemHistory
        /// depends on this ordering for its running quantities.
        /// </summary>
        public static List<ItemHst> Get(string inItem_Num, int inSeqNum, string inInv_Num = null)
        {
            List<ItemHst> itemHstList = new List<ItemHst>();
            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + " WHERE [Item_Num]=@P1 AND [SeqNum]=@P2";
                cmd.AddWithValue("@P1", inItem_Num);
                cmd.AddWithValue("@P2", inSeqNum);
                // A null, empty or whitespace invoice number leaves the invoice filter out
                // entirely, rather than matching rows whose invoice number is blank.
                if (!String.IsNullOrWhiteSpace(inInv_Num))
                {
                    cmd.CommandText += " AND [Inv_Number]=@P3";
                    cmd.AddWithValue("@P3", inInv_Num);
                }
                cmd.CommandText += " ORDER BY [SysID] ASC";
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        itemHstList.Add(new ItemHst(rs));
                    }
                }
            }
            return itemHstList;
        }
        #endregion

        #region Get Single Item Hst for a specific Transaction type
        /// <summary>
        /// Returns the first row that the server returns for the item, sequence and transaction
        /// type; with no ORDER BY, which row that is when several match is not fixed. Returns null
        /// both when nothing matches and after an exception.
        /// </summary>
        public static ItemHst GetSingle( string itemNumber, int seqnum, string transactionType )
        {
            ItemHst itemHst = null;
            try
            {
                using ( SqlCommand cmd = Database.DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + " WHERE [Item_Num]=@ItemNum AND [SeqNum]=@SeqNum AND [Trans_Type]=@TransType";
                    cmd.AddWithValue( "@ItemNum", itemNumber );
                    cmd.AddWithValue( "@SeqNum", seqnum );
                    cmd.AddWithValue( "@TransType", transactionType );

                    using ( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        if ( rs.Read() )
                        {
                            itemHst = new ItemHst( rs );
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                // The exception is discarded without logging.
                itemHst = null;
            }

            return itemHst;
        }
        #endregion

        #region Get List of Item Hst via PO Number
        /// <summary>
        /// Finds history rows whose item number and sequence match any ItemInventory row that
        /// carries the given PO number. It has no try/catch, so errors reach the caller.
        /// </summary>
        public static List<ItemHst> GetByPONumber( string poNumber )
        {
            List<ItemHst> itemHstList = new List<ItemHst>();
            using ( SqlCommand cmd = Database.DbLogon.SqlCommand )
            {
                // Both sides build the key as item number followed by the sequence padded to four
                // digits, with trailing spaces trimmed. For example, Item_Num "ABC" with SeqNum 12
                // gives "ABC" + Right('000012',4) = "ABC0012".
                cmd.CommandText = BASE_QUERY + " WHERE RTrim([Item_Num]+Right('0000' + cast([SeqNum] as varchar(4)),4)) IN(Select RTrim([Item_Num]+Right('0000' + cast([SeqNum] as varchar(4)),4)) FROM ItemInventory with (NOLOCK) WHERE [PONumber]=@P1)";
                cmd.AddWithValue( "@P1", poNumber );
                // Rows come back grouped by sequence and then by transaction type code.
                cmd.CommandText += " ORDER BY [SeqNum],[Trans_Type]";
                using ( SqlDataReader rs = cmd.ExecuteReader() )
                {
                    while ( rs.Read() )
                    {
                        itemHstList.Add( new ItemHst( rs ) );
                    }
                }
            }
            return itemHstList;
        }
        #endregion

        #region getOnOrderRecord
        /// <summary>
        /// Returns the "J" rows, which UpdateItemHistory treats as on-order, for one item and
        /// sequence, with the smallest Qty first. An exception gives an empty list and is not
        /// logged.
        /// </summary>
        public static List<ItemHst> GetOnOrderRecord(string itemNumber, int seqnum)
        {
            List<ItemHst> itemList = new List<ItemHst>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + " WHERE [Item_Num]=@ItemNum AND [SeqNum]=@SeqNum AND [Trans_Type]='J' ORDER BY [Qty] ASC";
                    cmd.AddWithValue("@ItemNum", itemNumber);
                    cmd.AddWithValue("@SeqNum", seqnum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            itemList.Add(new ItemHst(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                itemList = new List<ItemHst>();
            }
            return itemList;
        }
        #endregion getOnOrderRecord

        #region getFirstNewRecord
        /// <summary>
        /// Finds the oldest "A" or "H" row for an item and sequence in two steps: a scalar query
        /// for its SysID, then Get(int) to load the full row. Nothing here catches exceptions from
        /// the first query.
        /// </summary>
        public static ItemHst GetFirstNewReocrd(string itemNum, int seqnum)
        {
            int sysID = 0;

            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                // At most one row comes back, holding the lowest matching SysID. With no rows the
                // result is -1.
                cmd.CommandText = "SELECT TOP 1 [SysID] FROM [dbo].[ItemHst] WITH(NOLOCK) WHERE [Item_Num]=@ItemNum AND [SeqNum]=@SeqNum AND Trans_Type IN ('A','H') ORDER BY [SysID] ASC";
                cmd.AddWithValue("@ItemNum", itemNum);
                cmd.AddWithValue("@SeqNum", seqnum);

                // -1 is the fallback value when the query returns no row; identity keys are not
                // negative, so -1 cannot be confused with a real SysID.
                sysID = SqlHelper.ExecuteScalar<int>(cmd, -1);
            }
                
            // Get can still return null if the row vanished between the two queries or the second
            // read failed.
            if (sysID != -1)
            {
                return ItemHst.Get(sysID);
                
            }
            return null;
        }
        #endregion

        #region hasHistory
        /// <summary>
        /// Counts the matching rows and reports whether there is at least one.
        /// </summary>
        public static bool HasHistory(string itemNumber, int seqNum, string transType)
        {
            bool retval = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[ItemHst] WITH(NOLOCK) WHERE [Item_Num]=@ItemNum AND [SeqNum]=@SeqNum AND [Trans_Type]=@TransType";
                    cmd.AddWithValue("@ItemNum", itemNumber);
                    cmd.AddWithValue("@SeqNum", seqNum);
                    cmd.AddWithValue("@TransType", transType);
                    retval = (SqlHelper.ExecuteScalar<int>(cmd, 0) > 0);
                }
            }
            catch (Exception ex)
            {
                // An error reads as "no history", so AddHistorytoBlankItem would go on to insert a
                // row.
                retval = false;
            }
            return retval;
        }
        #endregion

        #region AddHistorytoRpack
        /// <summary>
        /// Creates an ItemHistory record for an Item that should have one but does not.
        /// </summary>
        public static ItemHst AddHistorytoBlankItem(ItemInventory itemInventory, bool newPhysical = true)
        {
            // Returns null in two cases: when history of the chosen type already exists, and when
            // the save fails. itemInventory must not be null.
            ItemHst itemHst = null;
            string transType = "";

            // newPhysical picks "A" and otherwise "H"; the same code is used both for the
            // existence check and for the new row.
            if (newPhysical)
            {
                transType = "A";
            }
            else
            {
                transType = "H";
            }

            // The check looks at item, sequence and type only, so an "H" row does not stop an "A"
            // row from being added, and the other way round.
            if (!HasHistory(itemInventory.Item_Num, itemInventory.SeqNum, transType))
            {
                itemHst = new ItemHst();
                itemHst.Item_Num = itemInventory.Item_Num;
                itemHst.Supplier = itemInventory.Supplier;
                itemHst.Trans_Date = itemInventory.Date_Rcvd;
                itemHst.Qty = itemInventory.Qty_Rcvd;
                // Both branches set Qty_Avail to the quantity received; only the type code
                // differs.
                if (newPhysical)
                {
                    itemHst.Trans_Type = "A";
                    itemHst.Qty_Avail = itemInventory.Qty_Rcvd;
                }
                else
                {
                    itemHst.Trans_Type = "H";
                    itemHst.Qty_Avail = itemInventory.Qty_Rcvd;
                }
                itemHst.Grs_Cost = itemInventory.Grs_Cost;
                // Rounded to two places. For example, a cost of 3.333 with 7 available gives
                // 23.331, which is stored as 23.33.
                itemHst.CurrentValue = MathHelper.Round(itemHst.Grs_Cost * itemHst.Qty_Avail, 2);
                itemHst.SeqNum = itemInventory.SeqNum;
                itemHst.PoNumber = itemInventory.PONumber;
                itemHst.Inv_Number = "";
                // The new object has SysID 0, so Save inserts it with validation. On success Save
                // refreshes it with the stored row, including the new SysID.
                if (itemHst.Save().IsError)
                    itemHst = null;
            }
            return itemHst;
        }
        #endregion

        #region UpdateItemHistory
        /// <summary>
        /// Rewrites every history row of the original item and sequence after a roll has been
        /// received: it moves rows to the new item or sequence, applies supplier and cost, resets
        /// receipt quantities and, when InMode is 1, recomputes available quantities as a running
        /// figure across rows in SysID order. Each row is saved on its own. The method returns
        /// false if any save reported an error, but keeps saving the remaining rows.
        /// </summary>
        public static bool UpdateItemHistory(BusinessLogic.Receiving.ReceivedRollItem receivedRollItem, string In_OrigItemNum, int In_OrigSeqNum,
            string In_NewItemNum, int In_NewSeqNum,
            string In_Supplier, double In_Qty, double In_Cost,
            int InMode, bool In_ChgPhy, Zenlavo.Model.Types.Date itemDateReceived)
        {
            // 100 only marks that a failure happened; the value itself is never used.
            int nError = 0;
            double lastRollQty = 0;

            int sysIDToSkip = 0;
            // The oldest "A" or "H" row, read before anything changes. Its SysID is the one the
            // running total treats differently, and its stored Qty is the starting value of
            // lastRollQty.
            ItemHst ordOrigItemHst = GetFirstNewReocrd(In_OrigItemNum,In_OrigSeqNum);
                
            if (ordOrigItemHst != null)
            {
                sysIDToSkip = ordOrigItemHst.SysID;
                lastRollQty = ordOrigItemHst.Qty;
            }

            // The rows are loaded once, oldest SysID first. Changes made to one row do not affect
            // which rows are loaded, even if a row is moved to another item number.
            foreach (ItemHst item in ItemHst.Get(In_OrigItemNum, In_OrigSeqNum))
            {
                // Kept before any renumbering, so that an on-order row with no matching receipt
                // can be put back on its original sequence further down.
                int lastSeqNum = item.SeqNum;
                #region'Bug# 11261
                //Prior to this? we updated--so we need to know what the last SeqNum was in order to update items on order that was created when site was physical, went over the reserve amount, 
                //and becomes virtual.
                //For example if it was PHYSICAL you have 010 and 011. Then you reserved more than you have on Rpk 011 making it virtual. Then receive Rpk 012 as a PHYSICAL. 
                //We need to updated the PH On order from VT011 to PH012 after we have to the item to PHYSICAL in the last step.
                #endregion'
                #region --Update Item/Seq Num and Supplier
                // update stuff
                if ((In_OrigItemNum != In_NewItemNum) || (In_OrigSeqNum != In_NewSeqNum))
                {
                    #region Check if have to update On Order
                    // A row moves to the new item and sequence only if its CustLineSeqNum equals
                    // the CustomerLineSeqNum of some received history entry, or if it is an "H"
                    // row. A row whose CustLineSeqNum is 0 matches any received entry that also
                    // carries 0.
                    bool customerLineExists1 = false;
                    foreach (Model.BusinessLogic.Receiving.ReceivedItemHistory receivedItemHst in receivedRollItem.ReceivedItemHistory)
                    {
                        if (receivedItemHst.CustomerLineSeqNum == item.CustLineSeqNum)
                        {
                            customerLineExists1 = true;
                            break;
                        }
                    }
                    #endregion Check if have to update On Order
                    if (customerLineExists1 || item.Trans_Type == "H")
                    {
                        item.Item_Num = In_NewItemNum;
                        item.SeqNum = In_NewSeqNum;
                    }
                }
                #endregion Update Item/Seq Num and Supplier

                // "C" and "J" rows keep their supplier, and an empty supplier argument changes no
                // row.
                if ((item.Trans_Type != "C") && (item.Trans_Type != "J") && (In_Supplier.Length > 0))
                {
                    item.Supplier = In_Supplier;
                }
                // A cost of zero or less leaves every row's cost as it is.
                if (In_Cost > 0)
                {
                    item.Grs_Cost = In_Cost;
                }

                #region Update Receipts History

                // Only receipt rows ("A" and "H") get the new quantity. In_ChgPhy turns "H" rows
                // into "A" rows.
                if (item.Trans_Type == "A" || item.Trans_Type == "H")
                {
                    if (In_ChgPhy)
                    {
                        item.Trans_Type = "A";
                    }
                    // The quantity passed in replaces both Qty and Qty_Avail, and the value is
                    // rounded to two places.
                    if (In_Qty > 0)
                    {
                        item.Qty = In_Qty;
                        item.Qty_Avail = item.Qty;
                        item.CurrentValue = MathHelper.Round(item.Qty_Avail * item.Grs_Cost, 2);
                        // For the oldest receipt row, lastRollQty becomes its old Qty minus the
                        // new one, with a floor of 0. For example, an old Qty of 100 and an In_Qty
                        // of 60 leave 40; an In_Qty of 120 leaves 0.
                        if (item.SysID == sysIDToSkip)
                        {
                            lastRollQty = lastRollQty - item.Qty;
                            if (lastRollQty <= 0) lastRollQty = 0;
                        }
                    }
                }

                #endregion Update Receipts History

                // Mode 1 recomputes available quantities and receipt dates; with any other mode,
                // rows are saved with only the changes made above.
                if (InMode == 1)
                {
                    if (In_Qty > 0)
                    {
                        //qty avail based on last record that was created
                        if (item.SysID != sysIDToSkip)
                        {
                            // Every receipt row after the oldest one gets available = running
                            // figure + its Qty, and the running figure moves forward. Starting
                            // from 40 with In_Qty 60, the next receipt row gets 100 and the one
                            // after it gets 160.
                            if (item.Trans_Type == "A" || item.Trans_Type == "H")
                            {

                                //WE NEED TO ADD UP ALL THE ROLLS ITEMHST TILL THE 
                                item.Qty_Avail = lastRollQty + item.Qty;
                                // The running figure now carries this row's total into the next
                                // row in SysID order.
                                lastRollQty = item.Qty_Avail;
                            }
                            //if on order then subtract what was not delivered 
                            else if (item.Trans_Type == "J")
                            {
                                // On-order rows are matched to received entries that have a
                                // positive AmountReceived, through ItemHistorySeqNum equal to this
                                // row's SysID. The flag is cleared at the start of each pass, but
                                // the loop stops on the first match, so after the loop it tells
                                // whether any entry matched.
                                bool itemHistFound = false;
                                
                                foreach (Zenlavo.Model.BusinessLogic.Receiving.ReceivedItemHistory receivedItemHstUpdatingQty in receivedRollItem.ReceivedItemHistory)
                                {
                                    itemHistFound = false;
                                    if (receivedItemHstUpdatingQty.AmountReceived > 0)
                                    {
                                        if (receivedItemHstUpdatingQty.ItemHistorySeqNum == item.SysID)
                                        {
                                            //only update ItemHst if NOT shipped

                                            if (receivedItemHstUpdatingQty.AmountReceived <= item.Qty)
                                            {
                                                // The running figure is subtracted from this
                                                // on-order row and the result floored at 0, rounded
                                                // to four places. For example, 50 available with a
                                                // running figure of 20 leaves 30. This happens only
                                                // when the amount received does not exceed the row's
                                                // Qty.
                                                item.Qty_Avail = MathHelper.Round(item.Qty_Avail - lastRollQty, 4);
                                                if (item.Qty_Avail < 0)
                                                    item.Qty_Avail = 0;
                                            }
                                            item.CurrentValue = MathHelper.Round(item.Qty_Avail * item.Grs_Cost, 2);
                                            // The running figure now becomes this row's remaining
                                            // amount, so the next on-order row is reduced by it.
                                            lastRollQty = MathHelper.Round(item.Qty_Avail, 4);
                                            itemHistFound = true;
                                            break;
                                        }
                                    }
                                }

                                // An on-order row with no matching received entry keeps the seq it
                                // was loaded with; it still takes any new item number set above.
                                if (!itemHistFound)
                                {                                        
                                    // if we were unable to find the ReceivedItemHistory record that points 
                                    // to this ItemHst record, we need to go back to the origional sequence number of 
                                    // this On Order item history
                                    item.SeqNum = lastSeqNum;
                                }
                            }

                            // Every row except the oldest receipt row gets its value recomputed at
                            // two decimal places, including row types that neither branch above
                            // changes.
                            item.CurrentValue = MathHelper.Round(item.Qty_Avail * item.Grs_Cost, 2);
                        }

                    }
                    // In mode 1 every row, of any type, gets the received date, even when In_Qty
                    // is 0.
                    item.Trans_Date = itemDateReceived;
                }

                // Each row was loaded with a SysID, so Save updates only the changed columns,
                // checks the row's timestamp and runs validation.
                if (item.Save().IsError)
                {
                    nError = 100;
                }
            }

            // A single failed save makes the result false, even though the other rows may already
            // have been written.
            if (nError != 0)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
