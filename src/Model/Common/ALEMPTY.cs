/*
 * Maps one row of the ALEMPTY table to an editable object and handles reading, inserting, updating
 * and deleting that row. Each column has two copies: a public property that callers edit, and a
 * private field that caches the value last loaded from or written to the database. Save inserts
 * when SeqNum is zero and otherwise builds an UPDATE that sends only the columns whose property
 * differs from its cached field. Every successful write is followed by Refresh, which reads the
 * row back through Init so both copies again match the stored row.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using static Zenlavo.Utility.Utilities;

namespace Zenlavo.Model.Common
{
    public class ALEMPTY : AbstractModel
    {
        /// <summary>
        /// Shared NLog logger; every catch block in this class logs the exception here before
        /// returning its fallback result.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ALEMPTY).FullName);
        /// <summary>
        /// Table name used as DefaultFriendlyName and as ToString's result; the SQL text below
        /// spells the table out rather than reading this value.
        /// </summary>
        public static readonly string TABLE = "ALEMPTY";
        public static readonly string CN_Area = "Area";
        public static readonly string CN_Length = "Length";
        public static readonly string CN_Qty = "Qty";
        public static readonly string CN_TQty = "TQty";
        public static readonly string CN_WoLineNum = "WoLineNum";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_CreateDate = "CreateDate";
        public static readonly string CN_CreateTime = "CreateTime";
        public static readonly string CN_CreatorName = "CreatorName";
        public static readonly string CN_LastEditDate = "LastEditDate";
        public static readonly string CN_LastEditTime = "LastEditTime";
        public static readonly string CN_LastEditorName = "LastEditorName";
        public static readonly string CN_Notes = "Notes";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Column widths; the string ones are passed as the VarChar parameter length when Area,
        /// CreatorName, LastEditorName and Notes are sent in Save.
        /// </summary>
        public static readonly int AREA_SIZE = 16;
        public static readonly int CREATEDATE_SIZE = 8;
        public static readonly int CREATORNAME_SIZE = 50;
        public static readonly int LASTEDITDATE_SIZE = 8;
        public static readonly int LASTEDITORNAME_SIZE = 50;
        public static readonly int NOTES_SIZE = 1771;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here is the ordinal contract Init reads by, so Area is column 0 and
        /// LastChangedDateTime column 16; adding or moving a column means changing Init to match.
        /// The trailing space lets callers append a WHERE clause directly. The NOLOCK hint makes
        /// these reads take no shared locks, so they can see rows other transactions have not yet
        /// committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[ALEMPTY].[Area]," +
            "[ALEMPTY].[Length]," +
            "[ALEMPTY].[Qty]," +
            "[ALEMPTY].[TQty]," +
            "[ALEMPTY].[WoLineNum]," +
            "[ALEMPTY].[SeqNum]," +
            "[ALEMPTY].[CreateDate]," +
            "[ALEMPTY].[CreateTime]," +
            "[ALEMPTY].[CreatorName]," +
            "[ALEMPTY].[LastEditDate]," +
            "[ALEMPTY].[LastEditTime]," +
            "[ALEMPTY].[LastEditorName]," +
            "[ALEMPTY].[Notes]," +
            "[ALEMPTY].[InsertedBy]," +
            "[ALEMPTY].[InsertedDateTime]," +
            "[ALEMPTY].[LastChangedBy]," +
            "[ALEMPTY].[LastChangedDateTime] " +
            "FROM [dbo].[ALEMPTY] WITH(NOLOCK) ";

        /// <summary>
        /// Cached copies of the column values as last loaded or saved; Save compares each property
        /// against its field to decide which columns go into an UPDATE, and ResetFromCached copies
        /// them back.
        /// </summary>
        private string _area;
        private double _length;
        private double _qty;
        private double _tQty;
        private int _woLineNum;
        private int _seqNum;
        private Zenlavo.Model.Types.Date _createDate;
        private int _createTime;
        private string _creatorName;
        private Zenlavo.Model.Types.Date _lastEditDate;
        private int _lastEditTime;
        private string _lastEditorName;
        private string _notes;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        // Constructor 
        public ALEMPTY() : base()
        {
            // Initialize all values as empty values depending on their data type.
            // Correctly false if this is a boolean with a default of "undetermined"
            //
            // Set defaults in this manner instead of allowing non assigned values. Some scenarios allow a call to the
            // constructor and then not to the init call. Having non-set values can cause problems in processes.
            _area = Area = "";
            // Field and property are both set, so a new object starts clean: an immediate Save on
            // an update path would find no changed columns.
            _length = Length = 0;
            _qty = Qty = 0;
            _tQty = TQty = 0;
            _woLineNum = WoLineNum = 0;
            _seqNum = SeqNum = 0;
            // Dates default to null rather than a value, and the nullable audit timestamps do the
            // same below.
            _createDate = CreateDate = null;
            _createTime = CreateTime = 0;
            _creatorName = CreatorName = "";
            _lastEditDate = LastEditDate = null;
            _lastEditTime = LastEditTime = 0;
            _lastEditorName = LastEditorName = "";
            _notes = Notes = "";
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;

            // Only this constructor passes true; the copy, reader and Merge paths all pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor. With clearPrimaryKey left true SeqNum stays 0 from this(), so the copy
        /// counts as a new row and its Save inserts, for example copying row 42 yields an object
        /// whose ExistsInDatabase is false.
        /// </summary>
        public ALEMPTY(ALEMPTY alempty, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips the
            // AddOnInit(false) call below.
            if (alempty != null)
            {
                Area = _area = alempty.Area;
                Length = _length = alempty.Length;
                Qty = _qty = alempty.Qty;
                TQty = _tQty = alempty.TQty;
                WoLineNum = _woLineNum = alempty.WoLineNum;

                // Passing false keeps the source's SeqNum, so the copy targets the same row and
                // its Save updates rather than inserts.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = alempty.SeqNum;
                }

                CreateDate = _createDate = alempty.CreateDate;
                CreateTime = _createTime = alempty.CreateTime;
                CreatorName = _creatorName = alempty.CreatorName;
                LastEditDate = _lastEditDate = alempty.LastEditDate;
                LastEditTime = _lastEditTime = alempty.LastEditTime;
                LastEditorName = _lastEditorName = alempty.LastEditorName;
                Notes = _notes = alempty.Notes;
                InsertedBy = _insertedBy = alempty.InsertedBy;
                InsertedDateTime = _insertedDateTime = alempty.InsertedDateTime;
                LastChangedBy = _lastChangedBy = alempty.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = alempty.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the current row of a reader that was opened with BASE_QUERY; used
        /// by both Get overloads.
        /// </summary>
        internal ALEMPTY(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by ordinal in BASE_QUERY order and sets property and cached field
        /// together, which marks every column as unchanged. The string and numeric columns are read
        /// with GetString, GetDouble and GetInt32, which throw on a database NULL, so these columns
        /// are expected to hold values; only InsertedDateTime and LastChangedDateTime go through
        /// the nullable helper.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // String columns pass through Utilities.EvalStringIgnoreTab before being stored.
            Area = _area = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            Length = _length = rs.GetDouble(1);
            Qty = _qty = rs.GetDouble(2);
            TQty = _tQty = rs.GetDouble(3);
            WoLineNum = _woLineNum = rs.GetInt32(4);
            SeqNum = _seqNum = rs.GetInt32(5);
            // The date columns are stored as strings and turned into Date objects with
            // Date.DateFromString.
            CreateDate = _createDate = Date.DateFromString(rs.GetString(6));
            CreateTime = _createTime = rs.GetInt32(7);
            CreatorName = _creatorName = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            LastEditDate = _lastEditDate = Date.DateFromString(rs.GetString(9));
            LastEditTime = _lastEditTime = rs.GetInt32(10);
            LastEditorName = _lastEditorName = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Notes = _notes = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 14);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 16);
        }

        /// <summary>
        /// Copies the source's values into the properties only, leaving the cached fields alone, so
        /// a later Save on an existing row sees every differing column as changed and writes it.
        /// SeqNum is not copied, so this object keeps its own row identity.
        /// </summary>
        public void Merge(ALEMPTY alempty)
        {
            if (alempty != null)
            {
                Area = alempty.Area;
                Length = alempty.Length;
                Qty = alempty.Qty;
                TQty = alempty.TQty;
                WoLineNum = alempty.WoLineNum;
                CreateDate = alempty.CreateDate;
                CreateTime = alempty.CreateTime;
                CreatorName = alempty.CreatorName;
                LastEditDate = alempty.LastEditDate;
                LastEditTime = alempty.LastEditTime;
                LastEditorName = alempty.LastEditorName;
                Notes = alempty.Notes;
                InsertedBy = alempty.InsertedBy;
                InsertedDateTime = alempty.InsertedDateTime;
                LastChangedBy = alempty.LastChangedBy;
                LastChangedDateTime = alempty.LastChangedDateTime;
            }

            // Runs whether or not alempty was null.
            AddOnInit(false);
        }

        //
        // Accessors
        //

        public string Area { get; set; }

        public double Length { get; set; }

        public double Qty { get; set; }

        public double TQty { get; set; }

        public int WoLineNum { get; set; }

        /// <summary>
        /// The key can only be set inside the assembly; Save assigns it from the inserted identity
        /// and Delete clears it.
        /// </summary>
        public int SeqNum { get; internal set; }

        public Zenlavo.Model.Types.Date CreateDate { get; set; }

        public int CreateTime { get; set; }

        public string CreatorName { get; set; }

        public Zenlavo.Model.Types.Date LastEditDate { get; set; }

        public int LastEditTime { get; set; }

        public string LastEditorName { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// The four audit properties have internal setters and are never written by Save's INSERT
        /// or UPDATE; their values arrive only through Init when a row is read back.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// SeqNum 0 means no stored row; this choice drives Save between insert and update and
        /// decides which operation the catch block reports.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Identity is the key as text, so an unsaved object reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Some dbs have a singular value that serves as the 'friendly name' like a name or title.  Given this field is merely a description,
                // I don't think that really applies here. INstead, I just use the primary key.
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Returns an OperationResponseList that carries validation results plus the SQL outcome or
        /// any caught exception; callers check it rather than relying on exceptions. PreSave runs
        /// before validation, and PostSave runs only when validation produced no error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator val = null;

            try
            {
                // Each call takes a fresh command from DbLogon.SqlCommand and disposes it at the
                // end of the using block.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            // Validation is skipped entirely when skipValidation is true, leaving
                            // response.Validation unset.
                            val = GetDataValidator();
                            response.Validation = val.Validate(ModelOperation.Update);
                        }

                        // A validation error stops the write; the response is returned without
                        // touching the database and PostSave is not called.
                        if (!response.IsError)
                        {
                            // first controls the comma between SET items, and hasUpdate records
                            // whether any column changed at all.
                            bool first = true;
                            bool hasUpdate = false;

                            cmd.CommandText = "UPDATE [dbo].[ALEMPTY] SET ";
                            if (Area != _area)
                            {
                                // String parameters are sent as VarChar.
                                cmd.CommandText += (first ? "" : ",") + "[Area]=@Area"; SqlHelper.AddWithValue(cmd, "@Area", System.Data.SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area)); hasUpdate = true; first = false;
                            }
                            // Numeric and date values use the untyped AddWithValue overload, so
                            // only string columns carry an explicit type and size.
                            if (Length != _length)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Length]=@Length"; SqlHelper.AddWithValue(cmd, "@Length", Length); hasUpdate = true; first = false;
                            }
                            if (Qty != _qty)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Qty]=@Qty"; SqlHelper.AddWithValue(cmd, "@Qty", Qty); hasUpdate = true; first = false;
                            }
                            if (TQty != _tQty)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TQty]=@TQty"; SqlHelper.AddWithValue(cmd, "@TQty", TQty); hasUpdate = true; first = false;
                            }
                            if (WoLineNum != _woLineNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WoLineNum]=@WoLineNum"; SqlHelper.AddWithValue(cmd, "@WoLineNum", WoLineNum); hasUpdate = true; first = false;
                            }
                            // Dates are compared with the != operator that Date defines for this
                            // comparison.
                            if (CreateDate != _createDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CreateDate]=@CreateDate"; SqlHelper.AddWithValue(cmd, "@CreateDate", CreateDate); hasUpdate = true; first = false;
                            }
                            if (CreateTime != _createTime)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CreateTime]=@CreateTime"; SqlHelper.AddWithValue(cmd, "@CreateTime", CreateTime); hasUpdate = true; first = false;
                            }
                            if (CreatorName != _creatorName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CreatorName]=@CreatorName"; SqlHelper.AddWithValue(cmd, "@CreatorName", System.Data.SqlDbType.VarChar, CREATORNAME_SIZE, EvalSqlString(false, true, CreatorName)); hasUpdate = true; first = false;
                            }
                            if (LastEditDate != _lastEditDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LastEditDate]=@LastEditDate"; SqlHelper.AddWithValue(cmd, "@LastEditDate", LastEditDate); hasUpdate = true; first = false;
                            }
                            if (LastEditTime != _lastEditTime)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LastEditTime]=@LastEditTime"; SqlHelper.AddWithValue(cmd, "@LastEditTime", LastEditTime); hasUpdate = true; first = false;
                            }
                            if (LastEditorName != _lastEditorName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LastEditorName]=@LastEditorName"; SqlHelper.AddWithValue(cmd, "@LastEditorName", System.Data.SqlDbType.VarChar, LASTEDITORNAME_SIZE, EvalSqlString(false, true, LastEditorName)); hasUpdate = true; first = false;
                            }
                            if (Notes != _notes)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Notes]=@Notes"; SqlHelper.AddWithValue(cmd, "@Notes", System.Data.SqlDbType.VarChar, NOTES_SIZE, EvalSqlString(false, true, Notes)); hasUpdate = true; first = false;
                            }

                            // The WHERE clause is always appended, but if hasUpdate stays false
                            // the command is never executed.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // Optimistic concurrency check: the row is updated only if its
                            // LastChangedDateTime still equals the value this object loaded. If
                            // another writer changed the row since then, the stamp differs, no row
                            // matches, and the update does not apply.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns, no SQL runs and no "Save" result is added,
                            // yet PostSave below still runs.
                            if (hasUpdate)
                            {
                                // The helper also receives the value 1 along with the command.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sr);

                                if (!sr.IsError)
                                {
                                    // Reloading after a successful update pulls in the new audit
                                    // values and re-syncs the cached fields, so the next Save
                                    // compares against what is now stored.
                                    Refresh();
                                }
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                    else // Insert
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            val = GetDataValidator();
                            response.Validation = val.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // SeqNum and the four audit columns are not in this column list;
                            // Refresh reads back whatever values the new row holds for them.
                            cmd.CommandText =
                                "INSERT INTO [dbo].[ALEMPTY] " +
                                "([Area]," +
                                "[Length]," +
                                "[Qty]," +
                                "[TQty]," +
                                "[WoLineNum]," +
                                "[CreateDate]," +
                                "[CreateTime]," +
                                "[CreatorName]," +
                                "[LastEditDate]," +
                                "[LastEditTime]," +
                                "[LastEditorName]," +
                                "[Notes]) " +
                            "VALUES (" +
                                "@Area," +
                                "@Length," +
                                "@Qty," +
                                "@TQty," +
                                "@WoLineNum," +
                                "@CreateDate," +
                                "@CreateTime," +
                                "@CreatorName," +
                                "@LastEditDate," +
                                "@LastEditTime," +
                                "@LastEditorName," +
                                "@Notes)";
                            SqlHelper.AddWithValue(cmd, "@Area", System.Data.SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
                            SqlHelper.AddWithValue(cmd, "@Length", Length);
                            SqlHelper.AddWithValue(cmd, "@Qty", Qty);
                            SqlHelper.AddWithValue(cmd, "@TQty", TQty);
                            SqlHelper.AddWithValue(cmd, "@WoLineNum", WoLineNum);
                            SqlHelper.AddWithValue(cmd, "@CreateDate", CreateDate);
                            SqlHelper.AddWithValue(cmd, "@CreateTime", CreateTime);
                            SqlHelper.AddWithValue(cmd, "@CreatorName", System.Data.SqlDbType.VarChar, CREATORNAME_SIZE, EvalSqlString(false, true, CreatorName));
                            SqlHelper.AddWithValue(cmd, "@LastEditDate", LastEditDate);
                            SqlHelper.AddWithValue(cmd, "@LastEditTime", LastEditTime);
                            SqlHelper.AddWithValue(cmd, "@LastEditorName", System.Data.SqlDbType.VarChar, LASTEDITORNAME_SIZE, EvalSqlString(false, true, LastEditorName));
                            SqlHelper.AddWithValue(cmd, "@Notes", System.Data.SqlDbType.VarChar, NOTES_SIZE, EvalSqlString(false, true, Notes));
                            // This helper returns the identity of the new row on success, and Save
                            // assigns it to SeqNum.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sr);

                            if (!sr.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh selects the
                                // row by SeqNum; after this line ExistsInDatabase is true and
                                // later Saves update.
                                SeqNum = sr.Identity;
                                Refresh();
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions never escape Save; they are logged and added to the response as a
                // "Save" result.
                LOG.Error(ex);
                // The response is still null only when the exception happened before either branch
                // built one, for example while getting the command from DbLogon.
                if (response == null)
                {
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                response.AddResult("Save", ex);
            }

            return response;
        }

        /// <summary>
        /// Returns true and overwrites both properties and cached fields when the row is found.
        /// When no row matches, as with an unsaved object whose SeqNum is 0, or when an error
        /// occurs, it returns false and leaves every value unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool found = false;
            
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
                            Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                found = false;
            }

            return found;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query fails; the two cases can
        /// only be told apart through the log.
        /// </summary>
        public static ALEMPTY Get(int SeqNum)
        {
            ALEMPTY ret = null;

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
                            ret = new ALEMPTY(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// The IN clause over the given keys is built by SqlHelper.AddSqlInClause. Rows are added
        /// in the order the reader returns them, and a key with no row simply adds nothing. Any
        /// exception gives an empty list, discarding rows already read.
        /// </summary>
        public static List<ALEMPTY> Get(List<int> SeqNum)
        {
            List<ALEMPTY> ret = new List<ALEMPTY>();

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
                            ret.Add(new ALEMPTY(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = new List<ALEMPTY>();
            }

            return ret;
        }

        /// <summary>
        /// Discards edits by copying the cached fields back into the properties, including SeqNum
        /// and the audit values, so the object again matches its last load or save without a
        /// database call.
        /// </summary>
        public void ResetFromCached()
        {
            Area = _area;
            Length = _length;
            Qty = _qty;
            TQty = _tQty;
            WoLineNum = _woLineNum;
            SeqNum = _seqNum;
            CreateDate = _createDate;
            CreateTime = _createTime;
            CreatorName = _creatorName;
            LastEditDate = _lastEditDate;
            LastEditTime = _lastEditTime;
            LastEditorName = _lastEditorName;
            Notes = _notes;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, this creates the response first, so the catch block always has one to add
        /// to. It does not check ExistsInDatabase: an unsaved object sends a delete for SeqNum 0.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator val = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        val = GetDataValidator();
                        response.Validation = val.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ALEMPTY] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sr);
                        // PostDelete runs once the delete has executed, whether or not it reported
                        // an error.
                        PostDelete(response);

                        // On success the key and audit fields are cleared in both copies while the
                        // other values stay, so ExistsInDatabase becomes false. A later Save would
                        // therefore insert the same data as a new row with a new SeqNum.
                        if (!sr.IsError)
                        {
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
                LOG.Error(ex);
                response.AddResult("Delete", ex);
            }

            return response;
        }

        // Generic toString that should be overriden as needed
        public override string ToString()
        {
            // Returns the constant text "ALEMPTY" whatever the row's values are.
            return "ALEMPTY";
        }

        // Generic equals that should probably be overriden as needed
        public override bool Equals(Object obj)
        {
            // Equality rests only on SeqNum, so any two unsaved instances (both SeqNum 0) count as
            // equal, and two objects for the same row are equal even if their other values differ.
            return obj != null && obj is ALEMPTY && ((ALEMPTY)obj).SeqNum == SeqNum;
        }

        // GetHashCode that should probably be overriden as needed
        public override int GetHashCode()
        {
            // Matches Equals by hashing SeqNum alone. The hash changes when Save assigns a key or
            // Delete clears it, so an instance placed in a hash-based collection before either
            // call is stored under its old hash.
            return SeqNum.GetHashCode();
        }
    }
}
