/*
 * Maps one row of the dbo.HD_Line SQL Server table to an object that can be loaded, inserted,
 * updated and deleted. Each column has a public property holding the current value and a private
 * underscore field holding the value last read or copied in. Init fills both from a SqlDataReader,
 * and Save compares them so that an UPDATE writes only the changed columns, matched on Seq_Num and
 * LastChangedDateTime. After a successful insert or update, Refresh re-reads the row so the two
 * sets agree again. Seq_Num is the identity key, and zero means the line is not stored: that zero
 * switches Save between INSERT and UPDATE, and Delete sets it back to zero.
 */
using System;
using System.Collections.Generic;
using NLog;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Uses members inherited from AbstractModel (AddOnInit, PreSave, PostSave, PostDelete,
    /// GetDataValidator, EvalSqlString) without redefining them. This class fixes only their call
    /// order around its own SQL: pre-hook, optional validation, statement, then post-hook.
    /// </summary>
    public class HD_Line : AbstractModel
    {
        /// <summary>
        /// Shared logger. Every database method here catches its own exceptions, logs them through
        /// this logger, and reports failure through its return value instead of rethrowing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(HD_Line).FullName);
        /// <summary>
        /// Table name. It is also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "HD_Line";
        /// <summary>
        /// Column-name constants that spell the same names as the bracketed columns in this class's
        /// SQL text. The SQL strings use their own literals, so renaming a column means changing
        /// both places.
        /// </summary>
        public static readonly string CN_HD_Text = "HD_Text";
        public static readonly string CN_Pr_Code = "Pr_Code";
        public static readonly string CN_ItemNum = "ItemNum";
        public static readonly string CN_Name = "Name";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_Units = "Units";
        public static readonly string CN_Qty = "Qty";
        public static readonly string CN_DivBy9 = "DivBy9";
        public static readonly string CN_Xtra1 = "Xtra1";
        public static readonly string CN_Header_SeqNum = "Header_SeqNum";
        public static readonly string CN_Seq_Num = "Seq_Num";
        public static readonly string CN_HD_Store_Num = "HD_Store_Num";
        public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
        public static readonly string CN_RetailPercent = "RetailPercent";
        public static readonly string CN_CostPercent = "CostPercent";
        public static readonly string CN_PriceLocation = "PriceLocation";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// These lengths are passed as the VarChar parameter sizes in Save.
        /// </summary>
        public static readonly int HD_TEXT_SIZE = 100;
        public static readonly int PR_CODE_SIZE = 2;
        public static readonly int ITEMNUM_SIZE = 48;
        public static readonly int NAME_SIZE = 80;
        public static readonly int DESCRIPTION_SIZE = 80;
        public static readonly int UNITS_SIZE = 2;
        public static readonly int XTRA1_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Cached values: what the row held when Init last read it, or what a constructor copied
        /// in. Save diffs each property against its field to decide which SET clauses to emit, and
        /// ResetFromCached copies the fields back. Only the constructors, Init and Delete write
        /// these fields; Merge and the property setters never do.
        /// </summary>
        private System.String _hD_Text;
        private System.String _pr_Code;
        private System.String _itemNum;
        private System.String _name;
        private System.String _description;
        private System.String _units;
        /// <summary>
        /// Single because Init reads column 6 with SqlDataReader.GetFloat, which expects the column
        /// to arrive as a SQL real value.
        /// </summary>
        private System.Single _qty;
        private System.Boolean _divBy9;
        private System.String _xtra1;
        private System.Int32 _header_SeqNum;
        private System.Int32 _seq_Num;
        private System.Int32 _hD_Store_Num;
        private System.Int32 _priceListSeqNum;
        private System.Int32 _colorSeqNum;
        private System.Int32 _retailPercent;
        private System.Int32 _costPercent;
        private System.Int32 _priceLocation;
        private System.String _insertedBy;
        /// <summary>
        /// Nullable because the audit date columns can be NULL. A null LastChangedDateTime makes
        /// Save's UPDATE require the stored column to be IS NULL.
        /// </summary>
        private System.DateTime? _insertedDateTime;
        private System.String _lastChangedBy;
        private System.DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets every string property and its cached field to an empty string rather than null, and
        /// every number to 0. Seq_Num stays 0, so ExistsInDatabase is false and the first Save
        /// inserts. The other constructors chain here before overwriting values.
        /// </summary>
        public HD_Line()
            : base()
        {
            _hD_Text = HD_Text = "";
            _pr_Code = Pr_Code = "";
            _itemNum = ItemNum = "";
            _name = Name = "";
            _description = Description = "";
            _units = Units = "";
            _qty = Qty = 0;
            _divBy9 = DivBy9 = false;
            _xtra1 = Xtra1 = "";
            _header_SeqNum = Header_SeqNum = 0;
            _seq_Num = Seq_Num = 0;
            _hD_Store_Num = HD_Store_Num = 0;
            _priceListSeqNum = PriceListSeqNum = 0;
            _colorSeqNum = ColorSeqNum = 0;
            _retailPercent = RetailPercent = 0;
            _costPercent = CostPercent = 0;
            _priceLocation = PriceLocation = 0;
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            // Only this constructor passes true. The copy and reader constructors chain here, then
            // call AddOnInit again with false after filling values, so for them it runs twice.
            AddOnInit(true);
        }
        /// <summary>
        /// Copies the source's properties into both this object's properties and its cached fields.
        /// Any unsaved edits on the source therefore become the copy's baseline. With
        /// clearPrimaryKey left true, Seq_Num stays 0 and saving the copy inserts a new row. With
        /// false, the copy keeps the key, and a Save updates that same row, sending only edits made
        /// after the copy. A null hd_line leaves the default state and skips AddOnInit(false).
        /// </summary>
        public HD_Line(HD_Line hd_line, bool clearPrimaryKey = true) : this()
        {
            //this constructor copies another HD_Line except its primary
            //key will be the same only if the clearPrimaryKey paramater
            //is set to false
            if (hd_line != null)
            {
                HD_Text = _hD_Text = hd_line.HD_Text;
                Pr_Code = _pr_Code = hd_line.Pr_Code;
                ItemNum = _itemNum = hd_line.ItemNum;
                Name = _name = hd_line.Name;
                Description = _description = hd_line.Description;
                Units = _units = hd_line.Units;
                Qty = _qty = hd_line.Qty;
                DivBy9 = _divBy9 = hd_line.DivBy9;
                Xtra1 = _xtra1 = hd_line.Xtra1;
                Header_SeqNum = _header_SeqNum = hd_line.Header_SeqNum;
                // Only the key is conditional. The audit fields are copied either way, so an
                // inserted copy carries the source's audit values in memory until the Refresh
                // after the insert replaces them.
                if (!clearPrimaryKey)
                {
                    Seq_Num = _seq_Num = hd_line.Seq_Num;
                }
                HD_Store_Num = _hD_Store_Num = hd_line.HD_Store_Num;
                PriceListSeqNum = _priceListSeqNum = hd_line.PriceListSeqNum;
                ColorSeqNum = _colorSeqNum = hd_line.ColorSeqNum;
                RetailPercent = _retailPercent = hd_line.RetailPercent;
                CostPercent = _costPercent = hd_line.CostPercent;
                PriceLocation = _priceLocation = hd_line.PriceLocation;
                InsertedBy = _insertedBy = hd_line.InsertedBy;
                InsertedDateTime = _insertedDateTime = hd_line.InsertedDateTime;
                LastChangedBy = _lastChangedBy = hd_line.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = hd_line.LastChangedDateTime;
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Used by both Get overloads. The reader must already be positioned on a row by Read().
        /// </summary>
        internal HD_Line(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Reads by ordinal, so positions 0 to 20 must follow the column order of BASE_QUERY;
        /// adding or moving a column there means renumbering here. Each value goes to both the
        /// property and its cached field, which is why a freshly loaded or refreshed line has no
        /// pending changes. SqlDataReader's GetString, GetInt32, GetFloat and GetByte throw on a
        /// NULL value, so only the two dates, read through GetNullableDate, accept NULL.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            HD_Text = _hD_Text = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ItemNum = _itemNum = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Name = _name = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Qty = _qty = rs.GetFloat(6);
            // DivBy9 is read as a single byte and turned into a bool by ConvertType, with false
            // passed as the fallback argument.
            DivBy9 = _divBy9 = Utilities.ConvertType<bool>(rs.GetByte(7),false);
            Xtra1 = _xtra1 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Header_SeqNum = _header_SeqNum = rs.GetInt32(9);
            Seq_Num = _seq_Num = rs.GetInt32(10);
            HD_Store_Num = _hD_Store_Num = rs.GetInt32(11);
            PriceListSeqNum = _priceListSeqNum = rs.GetInt32(12);
            ColorSeqNum = _colorSeqNum = rs.GetInt32(13);
            RetailPercent = _retailPercent = rs.GetInt32(14);
            CostPercent = _costPercent = rs.GetInt32(15);
            PriceLocation = _priceLocation = rs.GetInt32(16);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 18);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 20);
        }
        /// <summary>
        /// Unlike the copy constructor, Merge leaves Seq_Num and every cached field untouched. On
        /// an existing row, a later Save therefore compares the merged values with the previously
        /// loaded ones and writes each column that differs. The audit properties are overwritten
        /// too, so the LastChangedDateTime taken from hd_line becomes the value the UPDATE's WHERE
        /// clause must match. AddOnInit(false) runs even when hd_line is null.
        /// </summary>
        public void Merge(HD_Line hd_line)
        {
            //merge is like a copy constructor except it does not
            //copy the primary key or the cached values
            if (hd_line != null)
            {
                HD_Text = hd_line.HD_Text;
                Pr_Code = hd_line.Pr_Code;
                ItemNum = hd_line.ItemNum;
                Name = hd_line.Name;
                Description = hd_line.Description;
                Units = hd_line.Units;
                Qty = hd_line.Qty;
                DivBy9 = hd_line.DivBy9;
                Xtra1 = hd_line.Xtra1;
                Header_SeqNum = hd_line.Header_SeqNum;
                HD_Store_Num = hd_line.HD_Store_Num;
                PriceListSeqNum = hd_line.PriceListSeqNum;
                ColorSeqNum = hd_line.ColorSeqNum;
                RetailPercent = hd_line.RetailPercent;
                CostPercent = hd_line.CostPercent;
                PriceLocation = hd_line.PriceLocation;
                InsertedBy = hd_line.InsertedBy;
                InsertedDateTime = hd_line.InsertedDateTime;
                LastChangedBy = hd_line.LastChangedBy;
                LastChangedDateTime = hd_line.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        /// <summary>
        /// These auto-properties hold the current, possibly edited values. Setting one changes
        /// nothing in the database until Save runs, and ResetFromCached can undo it.
        /// </summary>
        public System.String HD_Text { get; set; }

        public System.String Pr_Code { get; set; }

        public System.String ItemNum { get; set; }

        public System.String Name { get; set; }

        public System.String Description { get; set; }

        public System.String Units { get; set; }

        public System.Single Qty { get; set; }

        public System.Boolean DivBy9 { get; set; }

        public System.String Xtra1 { get; set; }

        public System.Int32 Header_SeqNum { get; set; }

        /// <summary>
        /// Identity key, settable only within the assembly. Save assigns it after an insert and
        /// Delete zeroes it. ExistsInDatabase, Equals, GetHashCode and every WHERE clause in this
        /// class read it.
        /// </summary>
        public System.Int32 Seq_Num { get; internal set; }

        public System.Int32 HD_Store_Num { get; set; }

        public System.Int32 PriceListSeqNum { get; set; }

        public System.Int32 ColorSeqNum { get; set; }

        public System.Int32 RetailPercent { get; set; }

        public System.Int32 CostPercent { get; set; }

        public System.Int32 PriceLocation { get; set; }

        /// <summary>
        /// Save never sends the four audit members to the database, in either its INSERT or its
        /// UPDATE. In memory they are set only by Init, the copy constructor, Merge,
        /// ResetFromCached and Delete.
        /// </summary>
        public System.String InsertedBy { get; internal set; }

        public System.DateTime? InsertedDateTime { get; internal set; }

        public System.String LastChangedBy { get; internal set; }

        public System.DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Column list shared by Refresh and both Get overloads. It ends with a space so callers
        /// can append WHERE directly, and its order defines the ordinals Init reads. The
        /// WITH(NOLOCK) hint reads without taking shared locks, so results can include changes from
        /// transactions that have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
                "[HD_Line].[HD_Text]," +
                "[HD_Line].[Pr_Code]," +
                "[HD_Line].[ItemNum]," +
                "[HD_Line].[Name]," +
                "[HD_Line].[Description]," +
                "[HD_Line].[Units]," +
                "[HD_Line].[Qty]," +
                "[HD_Line].[DivBy9]," +
                "[HD_Line].[Xtra1]," +
                "[HD_Line].[Header_SeqNum]," +
                "[HD_Line].[Seq_Num]," +
                "[HD_Line].[HD_Store_Num]," +
                "[HD_Line].[PriceListSeqNum]," +
                "[HD_Line].[ColorSeqNum]," +
                "[HD_Line].[RetailPercent]," +
                "[HD_Line].[CostPercent]," +
                "[HD_Line].[PriceLocation]," +
                "[HD_Line].[InsertedBy]," +
                "[HD_Line].[InsertedDateTime]," +
                "[HD_Line].[LastChangedBy]," +
                "[HD_Line].[LastChangedDateTime] " +
                "FROM [dbo].[HD_Line] WITH(NOLOCK) ";
        /// <summary>
        /// Zero means not stored. It is the constructor default, it survives a copy made with
        /// clearPrimaryKey true, and Delete restores it after a successful delete.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return Seq_Num != 0;
            }
        }
        /// <summary>
        /// The inverse of ExistsInDatabase. Save tests ExistsInDatabase directly to choose between
        /// UPDATE and INSERT.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }
        /// <summary>
        /// Returns the key as text, so an unsaved line reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get 
            {
                return Seq_Num.ToString();
            }
        }
        public override string DefaultFriendlyName { get { return TABLE; } }
        /// <summary>
        /// Issues an UPDATE when Seq_Num is non-zero and an INSERT otherwise. Both branches run
        /// PreSave, then validation unless skipValidation is set, then the SQL only if
        /// returnList.IsError is still false, and PostSave last. PostSave is therefore skipped
        /// whenever PreSave or validation leaves an error. Exceptions are logged and added to the
        /// returned list, so callers inspect the result instead of catching.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList returnList = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        returnList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(returnList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            returnList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!returnList.IsError)
                        {
                            // first starts true, which means no comma goes before the first SET
                            // column. After any column is added it becomes false, so every later
                            // column gets a leading comma.
                            bool first = true;
                            // Records whether any SET clause was written. Without one, the text
                            // would be "UPDATE [dbo].[HD_Line] SET  WHERE ...", which is not valid
                            // SQL, so the statement is only executed when this is true.
                            bool didUpdate = false;
                            cmd.CommandText = "UPDATE [dbo].[HD_Line] SET ";

                            // Each block compares a property with its cached value and, only when
                            // they differ, appends a SET clause and adds the parameter. Example:
                            // load row 42, whose LastChangedDateTime is NULL, then change Name and
                            // Qty. The text becomes UPDATE [dbo].[HD_Line] SET
                            // [Name]=@Name,[Qty]=@Qty WHERE [Seq_Num]=@Seq_Num AND
                            // [LastChangedDateTime] IS NULL.
                            if (HD_Text != _hD_Text)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HD_Text]=@HD_Text";
                                // String columns are sent as VarChar with the declared size after
                                // passing through EvalSqlString. The insert branch prepares the
                                // same parameters the same way, so a change to one should be
                                // matched in the other.
                                SqlHelper.AddWithValue(cmd, "@HD_Text", SqlDbType.VarChar, HD_TEXT_SIZE, EvalSqlString(false, true, HD_Text));
                                didUpdate = true;
                                first = false;
                            }
                            if (Pr_Code != _pr_Code)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
                                didUpdate = true;
                                first = false;
                            }
                            if (ItemNum != _itemNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ItemNum]=@ItemNum";
                                SqlHelper.AddWithValue(cmd, "@ItemNum", SqlDbType.VarChar, ITEMNUM_SIZE, EvalSqlString(false, true, ItemNum));
                                didUpdate = true;
                                first = false;
                            }
                            if (Name != _name)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Name]=@Name";
                                SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false, true, Name));
                                didUpdate = true;
                                first = false;
                            }
                            if (Description != _description)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                                didUpdate = true;
                                first = false;
                            }
                            if (Units != _units)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Units]=@Units";
                                SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
                                didUpdate = true;
                                first = false;
                            }
                            // Compared exactly as a Single. A value read back from the database
                            // equals its own cached copy, so an unchanged Qty is not rewritten.
                            if (Qty != _qty)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Qty]=@Qty";
                                SqlHelper.AddWithValue(cmd, "@Qty", Qty);
                                didUpdate = true;
                                first = false;
                            }
                            if (DivBy9 != _divBy9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DivBy9]=@DivBy9";
                                SqlHelper.AddWithValue(cmd, "@DivBy9", DivBy9);
                                didUpdate = true;
                                first = false;
                            }
                            if (Xtra1 != _xtra1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Xtra1]=@Xtra1";
                                SqlHelper.AddWithValue(cmd, "@Xtra1", SqlDbType.VarChar, XTRA1_SIZE, EvalSqlString(false, true, Xtra1));
                                didUpdate = true;
                                first = false;
                            }
                            // Seq_Num and the audit columns have no block in this sequence. The
                            // key appears only in the WHERE clause and is never changed by an
                            // UPDATE.
                            if (Header_SeqNum != _header_SeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Header_SeqNum]=@Header_SeqNum";
                                SqlHelper.AddWithValue(cmd, "@Header_SeqNum", Header_SeqNum);
                                didUpdate = true;
                                first = false;
                            }
                            if (HD_Store_Num != _hD_Store_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HD_Store_Num]=@HD_Store_Num";
                                SqlHelper.AddWithValue(cmd, "@HD_Store_Num", HD_Store_Num);
                                didUpdate = true;
                                first = false;
                            }
                            if (PriceListSeqNum != _priceListSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                                didUpdate = true;
                                first = false;
                            }
                            if (ColorSeqNum != _colorSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                                didUpdate = true;
                                first = false;
                            }
                            if (RetailPercent != _retailPercent)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RetailPercent]=@RetailPercent";
                                SqlHelper.AddWithValue(cmd, "@RetailPercent", RetailPercent);
                                didUpdate = true;
                                first = false;
                            }
                            if (CostPercent != _costPercent)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CostPercent]=@CostPercent";
                                SqlHelper.AddWithValue(cmd, "@CostPercent", CostPercent);
                                didUpdate = true;
                                first = false;
                            }
                            if (PriceLocation != _priceLocation)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLocation]=@PriceLocation";
                                SqlHelper.AddWithValue(cmd, "@PriceLocation", PriceLocation);
                                didUpdate = true;
                                first = false;
                            }
                            // The spaces around this fragment keep WHERE and the following AND
                            // apart from the neighbouring text. The row must match both the key
                            // and the LastChangedDateTime seen when this object was loaded. If the
                            // stored value no longer equals that one, the WHERE clause matches no
                            // row and nothing is written.
                            cmd.CommandText += " WHERE [Seq_Num]=@Seq_Num ";
                            SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                            // In SQL, = never matches NULL, so a missing timestamp needs the
                            // separate IS NULL form instead of a parameter.
                            if(!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing changed, no statement runs and no "Save" result is
                            // added, but PostSave below still runs.
                            if (didUpdate)
                            {
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                returnList.AddResult("Save", resp);
                                // On success, Refresh resets every cached field to the stored
                                // values and brings in the audit columns that this class never
                                // writes. The next Save then diffs against the saved state and
                                // matches the current LastChangedDateTime.
                                if (!resp.IsError)
                                {
                                    //reload the data we just saved
                                    Refresh();
                                }
                            }
                            PostSave(returnList, skipValidation);
                        }
                    }
                    else
                    {
                        returnList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(returnList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            returnList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!returnList.IsError)
                        {
                            // Inserts the sixteen editable columns. Seq_Num is left to the
                            // database identity and the four audit columns are not listed, so they
                            // hold whatever the table supplies for unlisted columns.
                            cmd.CommandText = "INSERT INTO [dbo].[HD_Line] " +
                                "([HD_Text],[Pr_Code],[ItemNum],[Name],[Description],[Units],[Qty],[DivBy9],[Xtra1],[Header_SeqNum],[HD_Store_Num],[PriceListSeqNum],[ColorSeqNum],[RetailPercent],[CostPercent],[PriceLocation]) " +
                                "VALUES (@HD_Text,@Pr_Code,@ItemNum,@Name,@Description,@Units,@Qty,@DivBy9,@Xtra1,@Header_SeqNum,@HD_Store_Num,@PriceListSeqNum,@ColorSeqNum,@RetailPercent,@CostPercent,@PriceLocation)";
                            SqlHelper.AddWithValue(cmd, "@HD_Text", SqlDbType.VarChar, HD_TEXT_SIZE, EvalSqlString(false, true, HD_Text));
                            SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
                            SqlHelper.AddWithValue(cmd, "@ItemNum", SqlDbType.VarChar, ITEMNUM_SIZE, EvalSqlString(false, true, ItemNum));
                            SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false, true, Name));
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
                            SqlHelper.AddWithValue(cmd, "@Qty", Qty);
                            SqlHelper.AddWithValue(cmd, "@DivBy9", DivBy9);
                            SqlHelper.AddWithValue(cmd, "@Xtra1", SqlDbType.VarChar, XTRA1_SIZE, EvalSqlString(false, true, Xtra1));
                            SqlHelper.AddWithValue(cmd, "@Header_SeqNum", Header_SeqNum);
                            SqlHelper.AddWithValue(cmd, "@HD_Store_Num", HD_Store_Num);
                            SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@RetailPercent", RetailPercent);
                            SqlHelper.AddWithValue(cmd, "@CostPercent", CostPercent);
                            SqlHelper.AddWithValue(cmd, "@PriceLocation", PriceLocation);


                            // The identity returned in resp must be assigned to Seq_Num before
                            // Refresh, because Refresh looks the row up by Seq_Num. With the steps
                            // reversed, it would query key 0.
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            returnList.AddResult("Save", resp);
                            if (!resp.IsError)
                            {
                                //assign saved identity to this model instance
                                Seq_Num = resp.Identity;
                                //reload the data we just saved
                                Refresh();
                            }
                            PostSave(returnList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // An exception can occur before returnList exists, for example while obtaining the
                // command. One is created here, with the operation chosen by the same
                // ExistsInDatabase test as the main branch.
                if (returnList == null) returnList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                returnList.AddResult("Save", ex);
            }
            return returnList;
        }
        // returns whether or not the record was found for refreshing
        public override bool Refresh()
        {
            // Overwrites every property and cached field from the stored row, discarding unsaved
            // edits. It returns false both when no row has this Seq_Num, leaving the object
            // unchanged, and when the query throws. Callers cannot tell those two cases apart from
            // the result.
            bool returnVal = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                        "WHERE [Seq_Num]=@Seq_Num";
                    SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            returnVal = true;
                        }
                        else
                        {
                            //no record exists
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                returnVal = false;
            }
            return returnVal;
        }
        /// <summary>
        /// Returns a fully loaded line whose properties equal its cached fields. It returns null
        /// both when no row has this key and when an exception is logged.
        /// </summary>
        public static HD_Line Get(System.Int32 Seq_Num)
        {
            HD_Line returnVal = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                        "WHERE [Seq_Num]=@Seq_Num";
                    SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            returnVal = new HD_Line(rs);
                        }
                        else
                        {
                            //no record exists
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                returnVal = null;
            }
            return returnVal;
        }
        /// <summary>
        /// Loads every row whose Seq_Num appears in the list, using an IN clause built by
        /// AddSqlInClause after the appended WHERE. BASE_QUERY has no ORDER BY, so rows come back
        /// in server order and need not follow the input order. Any exception discards rows already
        /// read and returns an empty list.
        /// </summary>
        public static List<HD_Line> Get(List<System.Int32> Seq_Num)
        {
            List<HD_Line> returnVal = new List<HD_Line>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[Seq_Num]", Seq_Num);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            returnVal.Add(new HD_Line(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                returnVal = new List<HD_Line>();
            }
            return returnVal;
        }
        /// <summary>
        /// Discards in-memory edits by copying each cached field back to its property, including
        /// Seq_Num and the audit fields. Afterwards, Save on an existing row finds no changes. It
        /// does not query the database, so it restores the last loaded or copied state, which may
        /// differ from the row as it is now stored.
        /// </summary>
        public void ResetFromCached()
        {
            HD_Text = _hD_Text;
            Pr_Code = _pr_Code;
            ItemNum = _itemNum;
            Name = _name;
            Description = _description;
            Units = _units;
            Qty = _qty;
            DivBy9 = _divBy9;
            Xtra1 = _xtra1;
            Header_SeqNum = _header_SeqNum;
            Seq_Num = _seq_Num;
            HD_Store_Num = _hD_Store_Num;
            PriceListSeqNum = _priceListSeqNum;
            ColorSeqNum = _colorSeqNum;
            RetailPercent = _retailPercent;
            CostPercent = _costPercent;
            PriceLocation = _priceLocation;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        /// <summary>
        /// Unlike Save, this runs no PreSave step, and it matches the row on Seq_Num alone, without
        /// the LastChangedDateTime condition. PostDelete runs after the statement whether or not
        /// the statement reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList returnList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        returnList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!returnList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[HD_Line] " +
                            "WHERE [Seq_Num]=@Seq_Num"; 
                        SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        returnList.AddResult("Delete", resp);
                        PostDelete(returnList);
                        if (!resp.IsError)
                        {
                            // Clears the key and audit values in both property and cached form, so
                            // ExistsInDatabase becomes false. The other fields keep their values,
                            // so a later Save would insert them as a new row with a new identity.
                            Seq_Num = _seq_Num = 0;
                            //reset instance variables(as cached)
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }

                }
            }catch(Exception ex)
            {
                LOG.Error(ex);
                returnList.AddResult("Delete", ex);
            }
            return returnList;
        }
        public override String ToString()
        {
            // Returns the fixed class name, not any field values.
            return "HD_Line";
        }
        public override bool Equals(object obj)
        {
            // Identity rests on Seq_Num alone. Two different unsaved lines, both 0, compare equal,
            // and a line equals any separately loaded instance of the same row even when other
            // fields differ.
            if (obj == null || !(obj is HD_Line))
            {
                return false;
            }
            return ((HD_Line)obj).Seq_Num==Seq_Num;
        }
        public override int GetHashCode()
        {
            // Matches Equals by hashing only Seq_Num. Save on a new line and Delete both change
            // Seq_Num, so an instance added to a hash-based collection before either call is
            // afterwards looked up under a different hash.
            return Seq_Num.GetHashCode();
        }
    }
}
