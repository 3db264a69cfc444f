/*
 * Maps one row of the dbo.AIAOrderLines table to an object and back, loading rows through a fixed
 * SELECT and saving edits as parameterized UPDATE, INSERT or DELETE statements. Every property has
 * a private twin field holding the value last loaded or saved. Save compares each property with
 * its twin and sends only the columns that differ. Every read path (the reader constructor,
 * Refresh and both Get overloads) goes through Init, whose column ordinals must match the order of
 * BASE_QUERY. After a successful insert or update, Refresh reloads the row so the twin fields
 * match the database again.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public class AIAOrderLines : AbstractModel
    {
        #region Logger
        /// <summary>
        /// One logger is shared by all instances; every catch block in this class logs the
        /// exception here before turning it into a failed result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(AIAOrderLines).FullName);
        #endregion // Logger

        #region Cached values
        /// <summary>
        /// These fields keep the row as last read from or written to the database, while the public
        /// properties hold the current edits. Save builds its UPDATE by comparing the two, and
        /// ResetFromCached copies these back into the properties, so every place that loads or
        /// saves must set both together.
        /// </summary>
        private int _seqNum;
        private int? _aIASeqNum;
        private int? _billingGroupNumber;
        private int? _headerSeqNum;
        private int? _custLineSeqNum;
        private short? _line_Num;
        private string _status;
        private string _pr_Code;
        private string _style;
        private string _color;
        private double _width;
        private double _qty;
        private string _units;
        private double _price;
        private double _line_Tot;
        private double _aIATotal;
        private string _descripWork;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private bool? _split;
        private double _stored;
        #endregion // Cached values

        /// <summary>
        /// Sets each property and its cached twin to the same default, so a fresh instance has no
        /// pending changes and SeqNum 0 marks it as not yet stored.
        /// </summary>
        public AIAOrderLines()
            : base()
        {
            // SeqNum 0 is the marker ExistsInDatabase tests, so leaving it at 0 makes the next
            // Save an INSERT.
            this.SeqNum = _seqNum = 0;

            this.AIASeqNum = _aIASeqNum = null;
            this.BillingGroupNumber = _billingGroupNumber = null;
            this.HeaderSeqNum = _headerSeqNum = null;
            this.CustLineSeqNum = _custLineSeqNum = null;
            this.Line_Num = _line_Num = null;
            this.Status = _status = null;
            this.Pr_Code = _pr_Code = null;
            this.Style = _style = null;
            this.Color = _color = null;
            this.Width = _width = 0;
            this.Qty = _qty = 0;
            this.Units = _units = null;
            this.Price = _price = 0;
            this.Line_Tot = _line_Tot = 0;
            this.AIATotal = _aIATotal = 0;
            // The three text fields here start as empty strings rather than null, matching how
            // Init reads them through EvalStringIgnoreTab; with this default, an untouched
            // DescripWork never shows up as a change.
            this.DescripWork = _descripWork = "";
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;
            this.Split = _split = null;
            this.Stored = _stored = 0;

            // Only this constructor passes true; the copy and reader constructors and Merge run
            // this one first and then call AddOnInit again with false.
            AddOnInit(true);
        }


        /// <summary>
        /// Builds a copy whose baseline is the source's current property values, not the source's
        /// cached values; any unsaved edits on the source are therefore treated as already saved on
        /// the copy and are not sent by an UPDATE of that copy.
        /// </summary>
        public AIAOrderLines(AIAOrderLines aiaorderlines, bool clearPrimaryKey = true)
            : this()
        {
            // With a null source, only this() has run, so the result is a default new instance and
            // AddOnInit(false) is skipped.
            if (aiaorderlines != null)
            {
                // By default the key stays 0, so saving the copy inserts a new row. With
                // clearPrimaryKey false, the copy keeps the source's SeqNum; Save then updates the
                // same row, and Equals treats both objects as equal.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = aiaorderlines.SeqNum;
                }
                this.AIASeqNum = _aIASeqNum = aiaorderlines.AIASeqNum;
                this.BillingGroupNumber = _billingGroupNumber = aiaorderlines.BillingGroupNumber;
                this.HeaderSeqNum = _headerSeqNum = aiaorderlines.HeaderSeqNum;
                this.CustLineSeqNum = _custLineSeqNum = aiaorderlines.CustLineSeqNum;
                this.Line_Num = _line_Num = aiaorderlines.Line_Num;
                this.Status = _status = aiaorderlines.Status;
                this.Pr_Code = _pr_Code = aiaorderlines.Pr_Code;
                this.Style = _style = aiaorderlines.Style;
                this.Color = _color = aiaorderlines.Color;
                this.Width = _width = aiaorderlines.Width;
                this.Qty = _qty = aiaorderlines.Qty;
                this.Units = _units = aiaorderlines.Units;
                this.Price = _price = aiaorderlines.Price;
                this.Line_Tot = _line_Tot = aiaorderlines.Line_Tot;
                this.AIATotal = _aIATotal = aiaorderlines.AIATotal;
                this.DescripWork = _descripWork = aiaorderlines.DescripWork;
                // Audit fields are copied even though the copy may get a new row, so a copy with
                // the default key carries the source's audit values until a save and Refresh
                // replace them.
                this.InsertedBy = _insertedBy = aiaorderlines.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = aiaorderlines.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = aiaorderlines.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = aiaorderlines.LastChangedDateTime;
                this.Split = _split = aiaorderlines.Split;
                this.Stored = _stored = aiaorderlines.Stored;

                AddOnInit(false);
            }
        }


        /// <summary>
        /// Used by the Get methods: the reader must already be positioned on a row returned by
        /// BASE_QUERY, because Init reads fixed column ordinals.
        /// </summary>
        internal AIAOrderLines(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            this.Init(rs);
            AddOnInit(false);
        }


        /// <summary>
        /// Reads the current reader row by position into both properties and cached fields, so
        /// after Init the object has no pending changes. Ordinals 0 to 22 follow the column list of
        /// BASE_QUERY; adding, removing or reordering a column there shifts every ordinal after it
        /// here.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            // SeqNum, the double columns at ordinals 10, 11, 13, 14, 15 and 22, and the strings at
            // 16, 17 and 19 are read with plain reader getters. SqlDataReader throws when such a
            // getter meets a database NULL, so a NULL in any of them fails the whole load.
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.AIASeqNum = _aIASeqNum = Zenlavo.Utility.SqlHelper.GetNullableInt(rs, 1);
            this.BillingGroupNumber = _billingGroupNumber = Zenlavo.Utility.SqlHelper.GetNullableInt(rs, 2);
            this.HeaderSeqNum = _headerSeqNum = Zenlavo.Utility.SqlHelper.GetNullableInt(rs, 3);
            this.CustLineSeqNum = _custLineSeqNum = Zenlavo.Utility.SqlHelper.GetNullableInt(rs, 4);
            this.Line_Num = _line_Num = Zenlavo.Utility.SqlHelper.GetNullableSmallInt(rs, 5);
            this.Status = _status = Zenlavo.Utility.SqlHelper.GetNullableString(rs, 6);
            this.Pr_Code = _pr_Code = Zenlavo.Utility.SqlHelper.GetNullableString(rs, 7);
            this.Style = _style = Zenlavo.Utility.SqlHelper.GetNullableString(rs, 8);
            this.Color = _color = Zenlavo.Utility.SqlHelper.GetNullableString(rs, 9);
            this.Width = _width = rs.GetDouble(10);
            this.Qty = _qty = rs.GetDouble(11);
            this.Units = _units = Zenlavo.Utility.SqlHelper.GetNullableString(rs, 12);
            this.Price = _price = rs.GetDouble(13);
            this.Line_Tot = _line_Tot = rs.GetDouble(14);
            this.AIATotal = _aIATotal = rs.GetDouble(15);
            // Only these three text columns go through EvalStringIgnoreTab; the other strings are
            // read through GetNullableString.
            this.DescripWork = _descripWork = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));
            this.InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(17));
            this.InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 18);
            this.LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(19));
            this.LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 20);
            // Split is stored as a tiny int and is converted to bool through ConvertType, with
            // false as the second argument.
            this.Split = _split = Zenlavo.Utility.Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 21), false);
            this.Stored = _stored = rs.GetDouble(22);
        }


        /// <summary>
        /// Replace all data members of this with the data members of the given param.
        /// </summary>
        /// <param name="aiaorderlines">Object that holds data with which to update this instance's data.</param>
        public void Merge(AIAOrderLines aiaorderlines)
        {
            if (aiaorderlines != null)
            {
                this.AIASeqNum = aiaorderlines.AIASeqNum;
                this.BillingGroupNumber = aiaorderlines.BillingGroupNumber;
                this.HeaderSeqNum = aiaorderlines.HeaderSeqNum;
                this.CustLineSeqNum = aiaorderlines.CustLineSeqNum;
                this.Line_Num = aiaorderlines.Line_Num;
                this.Status = aiaorderlines.Status;
                this.Pr_Code = aiaorderlines.Pr_Code;
                this.Style = aiaorderlines.Style;
                this.Color = aiaorderlines.Color;
                this.Width = aiaorderlines.Width;
                this.Qty = aiaorderlines.Qty;
                this.Units = aiaorderlines.Units;
                this.Price = aiaorderlines.Price;
                this.Line_Tot = aiaorderlines.Line_Tot;
                this.AIATotal = aiaorderlines.AIATotal;
                this.DescripWork = aiaorderlines.DescripWork;
                this.InsertedBy = aiaorderlines.InsertedBy;
                this.InsertedDateTime = aiaorderlines.InsertedDateTime;
                this.LastChangedBy = aiaorderlines.LastChangedBy;
                this.LastChangedDateTime = aiaorderlines.LastChangedDateTime;
                this.Split = aiaorderlines.Split;
                this.Stored = aiaorderlines.Stored;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }


        #region Property definitions
        /// <summary>
        /// SeqNum has an internal setter, and so do the four audit properties below. Outside this
        /// assembly they can only change by loading, saving or deleting.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int? AIASeqNum { get; set; }
        public int? BillingGroupNumber { get; set; }
        public int? HeaderSeqNum { get; set; }
        public int? CustLineSeqNum { get; set; }
        public short? Line_Num { get; set; }
        public string Status { get; set; }
        public string Pr_Code { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public double Width { get; set; }
        public double Qty { get; set; }
        public string Units { get; set; }
        public double Price { get; set; }
        public double Line_Tot { get; set; }
        public double AIATotal { get; set; }
        public string DescripWork { get; set; }
        /// <summary>
        /// None of the four audit properties appears in the INSERT or UPDATE column lists. This
        /// class never writes them; their values come only from Refresh or Init after the row is
        /// read back.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public bool? Split { get; set; }
        public double Stored { get; set; }
        #endregion // Property definitions


        #region Database Constants
        /// <summary>
        /// Names of the table and its columns as they appear in the SQL text. The statements in
        /// this class spell the names out literally, so renaming a column means changing both these
        /// constants and the SQL strings.
        /// </summary>
        public static readonly string TABLE = "AIAOrderLines";

        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_AIASeqNum = "AIASeqNum";
        public static readonly string CN_BillingGroupNumber = "BillingGroupNumber";
        public static readonly string CN_HeaderSeqNum = "HeaderSeqNum";
        public static readonly string CN_CustLineSeqNum = "CustLineSeqNum";
        public static readonly string CN_Line_Num = "Line_Num";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_Pr_Code = "Pr_Code";
        public static readonly string CN_Style = "Style";
        public static readonly string CN_Color = "Color";
        public static readonly string CN_Width = "Width";
        public static readonly string CN_Qty = "Qty";
        public static readonly string CN_Units = "Units";
        public static readonly string CN_Price = "Price";
        public static readonly string CN_Line_Tot = "Line_Tot";
        public static readonly string CN_AIATotal = "AIATotal";
        public static readonly string CN_DescripWork = "DescripWork";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_Split = "Split";
        public static readonly string CN_Stored = "Stored";
        #endregion // Database Constants


        #region Database Constants for Column Sizes
        /// <summary>
        /// These sizes match the lengths passed as parameter sizes in Save: 1, 2, 80, 80, 6 and 80,
        /// plus 100 for the audit names.
        /// </summary>
        public static readonly int STATUS_SIZE = 1;
        public static readonly int PR_CODE_SIZE = 2;
        public static readonly int STYLE_SIZE = 80;
        public static readonly int COLOR_SIZE = 80;
        public static readonly int UNITS_SIZE = 6;
        public static readonly int DESCRIPWORK_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion // Database Constants for Column Sizes


        #region Abstract property overrides
        /// <summary>
        /// A row counts as stored exactly when its key is nonzero. For example, SeqNum 0 gives
        /// false and an INSERT, while SeqNum 42 gives true and an UPDATE. This relies on the table
        /// never holding a row with SeqNum 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return this.SeqNum != 0; }
        }


        public override bool IsInsert
        {
            get { return !this.ExistsInDatabase; }
        }


        /// <summary>
        /// The key as text, so an unsaved row reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }


        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
        #endregion // Abstract property overrides


        #region Create, Update, Delete
        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase, runs PreSave and then, unless skipped,
        /// validation for the matching operation. SQL runs only if neither left the response in
        /// error. Every failure, whether from validation, SQL or an exception, is reported in the
        /// returned list rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator validator = null;
            try
            {
                // A single command is used for either branch and disposed at the end of the using
                // block.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // When validation or PreSave reports an error, no SQL runs and PostSave is
                        // not called; the response is returned with that error.
                        if (!response.IsError)
                        {
                            // isFirstPart keeps a comma from appearing before the first
                            // assignment, and hasAnyData records whether any column changed. For
                            // example, if only Width and Qty differ from their cached values, the
                            // text becomes "UPDATE [dbo].[AIAOrderLines] SET
                            // [Width]=@Width,[Qty]=@Qty".
                            bool isFirstPart = true;
                            bool hasAnyData = false;
                            cmd.CommandText = "UPDATE [dbo].[AIAOrderLines] SET ";
                            // Each comparison is against the cached value loaded with the row.
                            // Strings compare with C# != (ordinal), and doubles compare exactly,
                            // so 2.0 against 2.0000001 counts as a change.
                            if (this.AIASeqNum != _aIASeqNum)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[AIASeqNum]=@AIASeqNum";
                                SqlHelper.AddWithValue(cmd, "@AIASeqNum", this.AIASeqNum);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.BillingGroupNumber != _billingGroupNumber)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[BillingGroupNumber]=@BillingGroupNumber";
                                SqlHelper.AddWithValue(cmd, "@BillingGroupNumber", this.BillingGroupNumber);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.HeaderSeqNum != _headerSeqNum)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[HeaderSeqNum]=@HeaderSeqNum";
                                SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", this.HeaderSeqNum);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.CustLineSeqNum != _custLineSeqNum)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[CustLineSeqNum]=@CustLineSeqNum";
                                SqlHelper.AddWithValue(cmd, "@CustLineSeqNum", this.CustLineSeqNum);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Line_Num != _line_Num)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Line_Num]=@Line_Num";
                                SqlHelper.AddWithValue(cmd, "@Line_Num", this.Line_Num);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Status != _status)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Status]=@Status";
                                // String columns get an explicit VarChar type and the size
                                // constant; the numeric and nullable columns are passed without a
                                // type.
                                SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.VarChar, STATUS_SIZE, EvalSqlString(true, true, this.Status));
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Pr_Code != _pr_Code)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(true, true, this.Pr_Code));
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Style != _style)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Style]=@Style";
                                SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(true, true, this.Style));
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Color != _color)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Color]=@Color";
                                SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(true, true, this.Color));
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Width != _width)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Width]=@Width";
                                SqlHelper.AddWithValue(cmd, "@Width", this.Width);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Qty != _qty)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Qty]=@Qty";
                                SqlHelper.AddWithValue(cmd, "@Qty", this.Qty);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Units != _units)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Units]=@Units";
                                SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(true, true, this.Units));
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Price != _price)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Price]=@Price";
                                SqlHelper.AddWithValue(cmd, "@Price", this.Price);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Line_Tot != _line_Tot)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Line_Tot]=@Line_Tot";
                                SqlHelper.AddWithValue(cmd, "@Line_Tot", this.Line_Tot);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.AIATotal != _aIATotal)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[AIATotal]=@AIATotal";
                                SqlHelper.AddWithValue(cmd, "@AIATotal", this.AIATotal);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.DescripWork != _descripWork)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[DescripWork]=@DescripWork";
                                // DescripWork is the only string whose EvalSqlString call passes
                                // false as the first argument.
                                SqlHelper.AddWithValue(cmd, "@DescripWork", SqlDbType.VarChar, DESCRIPWORK_SIZE, EvalSqlString(false, true, this.DescripWork));
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Split != _split)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Split]=@Split";
                                SqlHelper.AddWithValue(cmd, "@Split", this.Split);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            if (this.Stored != _stored)
                            {
                                cmd.CommandText += (!isFirstPart ? "," : "") + "[Stored]=@Stored";
                                SqlHelper.AddWithValue(cmd, "@Stored", this.Stored);
                                hasAnyData = true;
                                isFirstPart = false;
                            }
                            // The WHERE clause ties the update to the loaded key and also to the
                            // loaded LastChangedDateTime. If another writer has changed that value
                            // since this object read the row, the statement matches no row.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // SQL equality with NULL never matches, so a row whose last-changed
                            // time is still NULL has to be matched with IS NULL instead of a
                            // parameter.
                            if (this.LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            // With no changed columns, the statement would be "SET  WHERE ...", so
                            // it is not run. PostSave still runs, and the object is not refreshed.
                            if (hasAnyData)
                            {
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Reloading resets every cached field to the stored row,
                                    // including the new LastChangedDateTime the next update will
                                    // be checked against. The boolean result is not checked; if
                                    // the reload fails, the cached fields keep their earlier
                                    // values and the next Save sends the same columns again.
                                    Refresh();
                                }
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError)
                        {
                            // Omits SeqNum and the four audit columns. The key comes back as the
                            // identity of the inserted row, and the audit values are read back by
                            // the Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[AIAOrderLines] ([AIASeqNum],[BillingGroupNumber],[HeaderSeqNum],[CustLineSeqNum],[Line_Num],[Status],[Pr_Code],[Style],[Color],[Width],[Qty],[Units],[Price],[Line_Tot],[AIATotal],[DescripWork],[Split],[Stored]) VALUES (@AIASeqNum,@BillingGroupNumber,@HeaderSeqNum,@CustLineSeqNum,@Line_Num,@Status,@Pr_Code,@Style,@Color,@Width,@Qty,@Units,@Price,@Line_Tot,@AIATotal,@DescripWork,@Split,@Stored)";
                            SqlHelper.AddWithValue(cmd, "@AIASeqNum", this.AIASeqNum);
                            SqlHelper.AddWithValue(cmd, "@BillingGroupNumber", this.BillingGroupNumber);
                            SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", this.HeaderSeqNum);
                            SqlHelper.AddWithValue(cmd, "@CustLineSeqNum", this.CustLineSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Line_Num", this.Line_Num);
                            SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.VarChar, STATUS_SIZE, EvalSqlString(true, true, this.Status));
                            SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(true, true, this.Pr_Code));
                            SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(true, true, this.Style));
                            SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(true, true, this.Color));
                            SqlHelper.AddWithValue(cmd, "@Width", this.Width);
                            SqlHelper.AddWithValue(cmd, "@Qty", this.Qty);
                            SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(true, true, this.Units));
                            SqlHelper.AddWithValue(cmd, "@Price", this.Price);
                            SqlHelper.AddWithValue(cmd, "@Line_Tot", this.Line_Tot);
                            SqlHelper.AddWithValue(cmd, "@AIATotal", this.AIATotal);
                            SqlHelper.AddWithValue(cmd, "@DescripWork", SqlDbType.VarChar, DESCRIPWORK_SIZE, EvalSqlString(false, true, this.DescripWork));
                            SqlHelper.AddWithValue(cmd, "@Split", this.Split);
                            SqlHelper.AddWithValue(cmd, "@Stored", this.Stored);
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // The new key must be set before Refresh, because Refresh selects
                                // by SeqNum; with the key still 0, it would look up the wrong row.
                                this.SeqNum = result.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The operation is picked from ExistsInDatabase at catch time, and only when no
                // response exists yet; otherwise the exception is added to the response already
                // built.
                LOG.Error(ex);
                if (response == null)
                {
                    response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                response.AddResult("Save", ex);
            }
            return response;
        }


        /// <summary>
        /// Reloads this row by its current SeqNum and overwrites both properties and cached fields,
        /// discarding unsaved edits. It returns false when no row matches, leaving the object
        /// untouched, or when an exception is thrown, in which case Init may already have set some
        /// fields.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                success = false;
            }
            return success;
        }
        #endregion // Create, Update, Delete
        #region Static Data Access

        #region Get By Primary Key
        /// <summary>
        /// Returns null both when no row has this key and when the query or Init throws; the two
        /// cases are told apart only in the log.
        /// </summary>
        public static AIAOrderLines Get(int SeqNum)
        {
            AIAOrderLines myAIAOrderLines = null;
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
                            myAIAOrderLines = new AIAOrderLines(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                myAIAOrderLines = null;
            }
            return myAIAOrderLines;
        }


        /// <summary>
        /// Loads every row whose key is in the list, using an IN condition that AddSqlInClause
        /// appends after "WHERE ". The query has no ORDER BY, so rows come back in whatever order
        /// the server returns and not in list order. Any exception yields an empty list, the same
        /// as no matches.
        /// </summary>
        public static List<AIAOrderLines> Get(List<int> SeqNum)
        {
            List<AIAOrderLines> myAIAOrderLinesList = new List<AIAOrderLines>();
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
                            myAIAOrderLinesList.Add(new AIAOrderLines(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // A fresh list replaces any rows already read, so a failure partway through
                // reading never returns partial results.
                myAIAOrderLinesList = new List<AIAOrderLines>();
            }
            return myAIAOrderLinesList;
        }
        #endregion // Get By Primary Key

        #endregion // Static Data Access

        /// <summary>
        /// Column order here sets the ordinals Init reads. The trailing space lets callers append
        /// "WHERE ..." directly. WITH(NOLOCK) is SQL Server's read-uncommitted hint, so a load can
        /// see changes another transaction has not committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [AIAOrderLines].[SeqNum],[AIAOrderLines].[AIASeqNum],[AIAOrderLines].[BillingGroupNumber],[AIAOrderLines].[HeaderSeqNum],[AIAOrderLines].[CustLineSeqNum],[AIAOrderLines].[Line_Num],[AIAOrderLines].[Status],[AIAOrderLines].[Pr_Code],[AIAOrderLines].[Style],[AIAOrderLines].[Color],[AIAOrderLines].[Width],[AIAOrderLines].[Qty],[AIAOrderLines].[Units],[AIAOrderLines].[Price],[AIAOrderLines].[Line_Tot],[AIAOrderLines].[AIATotal],[AIAOrderLines].[DescripWork],[AIAOrderLines].[InsertedBy],[AIAOrderLines].[InsertedDateTime],[AIAOrderLines].[LastChangedBy],[AIAOrderLines].[LastChangedDateTime],[AIAOrderLines].[Split],[AIAOrderLines].[Stored] FROM [dbo].[AIAOrderLines] WITH(NOLOCK) ";


        #region Delete
        /// <summary>
        /// Validates for Delete unless skipped, then deletes by SeqNum. The response is created
        /// before the try, so exceptions are always reported in it instead of thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[AIAOrderLines] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        // No LastChangedDateTime condition is used here, unlike the UPDATE, so the
                        // row is removed even if another writer changed it since it was loaded.
                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

                        response.AddResult("Delete", result);

                        // PostDelete runs once the DELETE has executed, whether or not the result
                        // is an error.
                        PostDelete(response);

                        // After a successful delete, only the key and audit values are reset, in
                        // both properties and cached fields. The remaining data stays, so
                        // ExistsInDatabase turns false and a later Save inserts the same data as a
                        // new row with a new key.
                        if (!result.IsError)
                        {
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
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


        #region Friendly String Functions
        public override string ToString()
        {
            // Returns the fixed type name, not the key; DefaultFriendlyIdentity gives the key.
            return "AIAOrderLines";
        }


        /// <summary>
        /// Identity is the key alone. Two unsaved instances both have SeqNum 0 and so compare equal
        /// even with different data, and two loads of the same row are equal even when their edits
        /// differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is AIAOrderLines && ((AIAOrderLines)obj).SeqNum == this.SeqNum;
        }


        /// <summary>
        /// Matches Equals by hashing only SeqNum. Because Save assigns a new key on insert and
        /// Delete resets it to 0, the hash changes at those points, so an instance used as a
        /// dictionary key or held in a hash set beforehand is then looked up under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion // Friendly String Functions


        #region ResetFromCached Function
        /// <summary>
        /// Discards edits by copying every cached value back into its property, including SeqNum.
        /// After a load or save, this restores the stored row; after Merge, it undoes the merge;
        /// after a successful Delete, the key and audit values come back as the reset defaults.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.AIASeqNum = _aIASeqNum;
            this.BillingGroupNumber = _billingGroupNumber;
            this.HeaderSeqNum = _headerSeqNum;
            this.CustLineSeqNum = _custLineSeqNum;
            this.Line_Num = _line_Num;
            this.Status = _status;
            this.Pr_Code = _pr_Code;
            this.Style = _style;
            this.Color = _color;
            this.Width = _width;
            this.Qty = _qty;
            this.Units = _units;
            this.Price = _price;
            this.Line_Tot = _line_Tot;
            this.AIATotal = _aIATotal;
            this.DescripWork = _descripWork;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
            this.Split = _split;
            this.Stored = _stored;
        }
        #endregion // ResetFromCached Function
    }
}
