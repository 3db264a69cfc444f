/*
 * Maps one row of the XBCOE table to an object that can be loaded, edited, saved and deleted. Rows
 * are read through BASE_QUERY, whose column order Init relies on, by the static Get and Query or
 * by Refresh. Each column is held twice: the private field keeps the value as last loaded and the
 * public property keeps the current value, and only the constructors, Init and Delete write the
 * fields. Save compares the two copies to send only changed columns in an update, or sends every
 * editable column in an insert, then calls Refresh so both copies match the stored row again.
 * RecordID 0 marks an object with no row and decides between insert and update.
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
    /// Model for one SchedulePro alert raised by order entry for an order (Inv_Num) or one of its
    /// lines: what changed (new order, voided, line added, edited or deleted) or a tracking note, with
    /// the actions taken and to take.
    /// </summary>
    public class XBCOE : AbstractModel
    {
        /// <summary>
        /// Save, Refresh, Query and Delete log exceptions here and then turn them into a result,
        /// false or a list instead of throwing; IsDuplicateToBeScheduledAlert has no catch, so its
        /// exceptions reach the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(XBCOE).FullName);

        /// <summary>
        /// Returned by DefaultFriendlyName and ToString only; the SQL strings below spell the table
        /// name themselves, so changing this value does not change which table is queried.
        /// </summary>
        public static readonly string TABLE = "XBCOE";
        /// <summary>
        /// These names match the column names written out in BASE_QUERY and in Save's SQL; renaming
        /// a column means editing both places, since the SQL text is not built from these
        /// constants.
        /// </summary>
        public static readonly string CN_RecordID = "RecordID";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Inv_Type = "Inv_Type";
        public static readonly string CN_Line_Num = "Line_Num";
        public static readonly string CN_NewOrder = "NewOrder";
        public static readonly string CN_OrderVoided = "OrderVoided";
        public static readonly string CN_LineDeleted = "LineDeleted";
        public static readonly string CN_LineEdit = "LineEdit";
        public static readonly string CN_LineEditQty = "LineEditQty";
        public static readonly string CN_LineAdded = "LineAdded";
        public static readonly string CN_LineEditStatus = "LineEditStatus";
        public static readonly string CN_LastAction = "LastAction";
        public static readonly string CN_Switch1 = "Switch1";
        public static readonly string CN_RecordType = "RecordType";
        public static readonly string CN_RelatedJobID = "RelatedJobID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_TimeCreated = "TimeCreated";
        public static readonly string CN_ActionBy = "ActionBy";
        public static readonly string CN_ActionDate = "ActionDate";
        public static readonly string CN_Action = "Action";
        public static readonly string CN_NextActionBy = "NextActionBy";
        public static readonly string CN_NextActionDate = "NextActionDate";
        public static readonly string CN_NextAction = "NextAction";
        public static readonly string CN_FollowUpActionBy = "FollowUpActionBy";
        public static readonly string CN_FollowUpActionDate = "FollowUpActionDate";
        public static readonly string CN_FollowUpAction = "FollowUpAction";
        public static readonly string CN_Note = "Note";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Used as the declared length of the VarChar parameters that Save sends, so each must
        /// match the width of its column.
        /// </summary>
        public static readonly int INV_NUM_SIZE = 10;
        public static readonly int INV_TYPE_SIZE = 1;
        public static readonly int LASTACTION_SIZE = 30;
        public static readonly int ACTIONBY_SIZE = 30;
        public static readonly int ACTION_SIZE = 100;
        public static readonly int NEXTACTIONBY_SIZE = 30;
        public static readonly int NEXTACTION_SIZE = 100;
        public static readonly int FOLLOWUPACTIONBY_SIZE = 30;
        public static readonly int FOLLOWUPACTION_SIZE = 100;
        public static readonly int NOTE_SIZE = 500;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The fields hold the values as read from the database (or the constructor defaults) and
        /// serve as the baseline Save compares the properties against; a property differing from
        /// its field is a pending change.
        /// </summary>
        private int _recordID;
        private string _inv_Num;
        private string _inv_Type;
        private int _line_Num;
        private bool _newOrder;
        private bool _orderVoided;
        private bool _lineDeleted;
        private bool _lineEdit;
        private bool _lineEditQty;
        private bool _lineAdded;
        private bool _lineEditStatus;
        private string _lastAction;
        private bool _switch1;
        private bool _recordType;
        private int _relatedJobID;
        private Date _dateCreated;
        private Time _timeCreated;
        private string _actionBy;
        private Date _actionDate;
        private string _action;
        private string _nextActionBy;
        private Date _nextActionDate;
        private string _nextAction;
        private string _followUpActionBy;
        private Date _followUpActionDate;
        private string _followUpAction;
        private string _note;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// A new validator bound to this object is built on each call; Save and Delete use it
        /// unless skipValidation is true.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new XBCOEValidator(this);
        }

        /// <summary>
        /// Each property is set together with its field, so a new object starts with no pending
        /// change, and RecordID 0 makes ExistsInDatabase false so the first Save inserts. AddOnInit
        /// is called with true here and with false after a database load.
        /// </summary>
        public XBCOE()
        {
            RecordID = _recordID = 0;
            Inv_Num = _inv_Num = "";
            Inv_Type = _inv_Type = "";
            Line_Num = _line_Num = 0;
            NewOrder = _newOrder = false;
            OrderVoided = _orderVoided = false;
            LineDeleted = _lineDeleted = false;
            LineEdit = _lineEdit = false;
            LineEditQty = _lineEditQty = false;
            LineAdded = _lineAdded = false;
            LineEditStatus = _lineEditStatus = false;
            LastAction = _lastAction = "";
            Switch1 = _switch1 = false;
            RecordType = _recordType = false;
            RelatedJobID = _relatedJobID = 0;
            DateCreated = _dateCreated = null;
            TimeCreated = _timeCreated = null;
            ActionBy = _actionBy = "";
            ActionDate = _actionDate = null;
            Action = _action = "";
            NextActionBy = _nextActionBy = "";
            NextActionDate = _nextActionDate = null;
            NextAction = _nextAction = "";
            FollowUpActionBy = _followUpActionBy = "";
            FollowUpActionDate = _followUpActionDate = null;
            FollowUpAction = _followUpAction = "";
            Note = _note = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Runs the default constructor first, so every column has a default, then overwrites all
        /// of them from the reader's current row; the reader must already be on a row and return
        /// columns in BASE_QUERY order.
        /// </summary>
        internal XBCOE(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so it depends on the column order in BASE_QUERY; assigning each value
        /// to both property and field discards any unsaved edits and makes the loaded row the new
        /// baseline. The GetInt32, GetString and GetByte calls of SqlDataReader throw on a database
        /// NULL, so only ordinals 28 and 30, read through GetNullableDate, may be NULL for a row to
        /// load.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            RecordID = _recordID = rs.GetInt32(0);
            Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Inv_Type = _inv_Type = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Line_Num = _line_Num = rs.GetInt32(3);
            // Flag columns are read as a byte and converted to bool, falling back to false.
            NewOrder = _newOrder = Utilities.ConvertType<bool>(rs.GetByte(4), false);
            OrderVoided = _orderVoided = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            LineDeleted = _lineDeleted = Utilities.ConvertType<bool>(rs.GetByte(6), false);
            LineEdit = _lineEdit = Utilities.ConvertType<bool>(rs.GetByte(7), false);
            LineEditQty = _lineEditQty = Utilities.ConvertType<bool>(rs.GetByte(8), false);
            LineAdded = _lineAdded = Utilities.ConvertType<bool>(rs.GetByte(9), false);
            LineEditStatus = _lineEditStatus = Utilities.ConvertType<bool>(rs.GetByte(10), false);
            LastAction = _lastAction = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Switch1 = _switch1 = Utilities.ConvertType<bool>(rs.GetByte(12), false);
            RecordType = _recordType = Utilities.ConvertType<bool>(rs.GetByte(13), false);
            RelatedJobID = _relatedJobID = rs.GetInt32(14);
            // Date columns (ordinals 15, 18, 21 and 24) and the time column (16) are read as text
            // and parsed, not read as SQL date types.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(15));
            TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(16));
            ActionBy = _actionBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            ActionDate = _actionDate = Date.DateFromString(rs.GetString(18));
            Action = _action = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            NextActionBy = _nextActionBy = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            NextActionDate = _nextActionDate = Date.DateFromString(rs.GetString(21));
            NextAction = _nextAction = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            FollowUpActionBy = _followUpActionBy = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            FollowUpActionDate = _followUpActionDate = Date.DateFromString(rs.GetString(24));
            FollowUpAction = _followUpAction = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            Note = _note = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 28);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 30);
        }

        /// <summary>
        /// The identity key; Save sets it from the returned identity after an insert and Delete
        /// sets it back to 0, which the rest of the class treats as having no row.
        /// </summary>
        public int RecordID { get; internal set; }
        public string Inv_Num { get; set; }
        public string Inv_Type { get; set; }
        public int Line_Num { get; set; }
        public bool NewOrder { get; set; }
        public bool OrderVoided { get; set; }
        public bool LineDeleted { get; set; }
        public bool LineEdit { get; set; }
        public bool LineEditQty { get; set; }
        public bool LineAdded { get; set; }
        public bool LineEditStatus { get; set; }
        public string LastAction { get; set; }
        public bool Switch1 { get; set; }
        public bool RecordType { get; set; }
        public int RelatedJobID { get; set; }
        public Date DateCreated { get; set; }
        public Time TimeCreated { get; set; }
        public string ActionBy { get; set; }
        public Date ActionDate { get; set; }
        public string Action { get; set; }
        public string NextActionBy { get; set; }
        public Date NextActionDate { get; set; }
        public string NextAction { get; set; }
        public string FollowUpActionBy { get; set; }
        public Date FollowUpActionDate { get; set; }
        public string FollowUpAction { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Save never sends these four audit columns in either its update or its insert, so their
        /// values come only from the row as read by Init, for example during the Refresh after a
        /// save.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Judged by the key alone: an object whose row was removed by another process still
        /// reports true until its RecordID is cleared.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return RecordID != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // For example an unsaved object gives "0" and a loaded row with key 42 gives "42".
            get { return RecordID + ""; }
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
            // Insert or update is chosen from RecordID before PreSave runs; validation findings
            // and SQL results are gathered in ores, whose IsError decides whether anything is
            // written.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command serves both branches, so the parameters added below accumulate on it
                // and the names must not repeat.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, and also when validation is skipped, so any
                    // changes it makes are what gets validated and written.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // Validation errors make ores.IsError true, which skips the write,
                        // PostSave and Refresh alike.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column adds its assignment with a leading comma, and
                            // Substring(1) drops the first one: if only Line_Num and Note changed,
                            // set is ",[Line_Num]=@Line_Num,[Note]=@Note" and the statement reads
                            // SET [Line_Num]=@Line_Num,[Note]=@Note.
                            string set = "";
                            if (Inv_Num != _inv_Num) { set += ",[Inv_Num]=@Inv_Num"; SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num)); }
                            if (Inv_Type != _inv_Type) { set += ",[Inv_Type]=@Inv_Type"; SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.VarChar, INV_TYPE_SIZE, EvalSqlString(false, true, Inv_Type)); }
                            if (Line_Num != _line_Num) { set += ",[Line_Num]=@Line_Num"; SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num); }
                            if (NewOrder != _newOrder) { set += ",[NewOrder]=@NewOrder"; SqlHelper.AddWithValue(cmd, "@NewOrder", NewOrder); }
                            if (OrderVoided != _orderVoided) { set += ",[OrderVoided]=@OrderVoided"; SqlHelper.AddWithValue(cmd, "@OrderVoided", OrderVoided); }
                            if (LineDeleted != _lineDeleted) { set += ",[LineDeleted]=@LineDeleted"; SqlHelper.AddWithValue(cmd, "@LineDeleted", LineDeleted); }
                            if (LineEdit != _lineEdit) { set += ",[LineEdit]=@LineEdit"; SqlHelper.AddWithValue(cmd, "@LineEdit", LineEdit); }
                            if (LineEditQty != _lineEditQty) { set += ",[LineEditQty]=@LineEditQty"; SqlHelper.AddWithValue(cmd, "@LineEditQty", LineEditQty); }
                            if (LineAdded != _lineAdded) { set += ",[LineAdded]=@LineAdded"; SqlHelper.AddWithValue(cmd, "@LineAdded", LineAdded); }
                            if (LineEditStatus != _lineEditStatus) { set += ",[LineEditStatus]=@LineEditStatus"; SqlHelper.AddWithValue(cmd, "@LineEditStatus", LineEditStatus); }
                            if (LastAction != _lastAction) { set += ",[LastAction]=@LastAction"; SqlHelper.AddWithValue(cmd, "@LastAction", SqlDbType.VarChar, LASTACTION_SIZE, EvalSqlString(false, true, LastAction)); }
                            if (Switch1 != _switch1) { set += ",[Switch1]=@Switch1"; SqlHelper.AddWithValue(cmd, "@Switch1", Switch1); }
                            if (RecordType != _recordType) { set += ",[RecordType]=@RecordType"; SqlHelper.AddWithValue(cmd, "@RecordType", RecordType); }
                            if (RelatedJobID != _relatedJobID) { set += ",[RelatedJobID]=@RelatedJobID"; SqlHelper.AddWithValue(cmd, "@RelatedJobID", RelatedJobID); }
                            if (DateCreated != _dateCreated) { set += ",[DateCreated]=@DateCreated"; SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated); }
                            if (TimeCreated != _timeCreated) { set += ",[TimeCreated]=@TimeCreated"; SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated); }
                            if (ActionBy != _actionBy) { set += ",[ActionBy]=@ActionBy"; SqlHelper.AddWithValue(cmd, "@ActionBy", SqlDbType.VarChar, ACTIONBY_SIZE, EvalSqlString(false, true, ActionBy)); }
                            if (ActionDate != _actionDate) { set += ",[ActionDate]=@ActionDate"; SqlHelper.AddWithValue(cmd, "@ActionDate", ActionDate); }
                            if (Action != _action) { set += ",[Action]=@Action"; SqlHelper.AddWithValue(cmd, "@Action", SqlDbType.VarChar, ACTION_SIZE, EvalSqlString(false, true, Action)); }
                            if (NextActionBy != _nextActionBy) { set += ",[NextActionBy]=@NextActionBy"; SqlHelper.AddWithValue(cmd, "@NextActionBy", SqlDbType.VarChar, NEXTACTIONBY_SIZE, EvalSqlString(false, true, NextActionBy)); }
                            if (NextActionDate != _nextActionDate) { set += ",[NextActionDate]=@NextActionDate"; SqlHelper.AddWithValue(cmd, "@NextActionDate", NextActionDate); }
                            if (NextAction != _nextAction) { set += ",[NextAction]=@NextAction"; SqlHelper.AddWithValue(cmd, "@NextAction", SqlDbType.VarChar, NEXTACTION_SIZE, EvalSqlString(false, true, NextAction)); }
                            if (FollowUpActionBy != _followUpActionBy) { set += ",[FollowUpActionBy]=@FollowUpActionBy"; SqlHelper.AddWithValue(cmd, "@FollowUpActionBy", SqlDbType.VarChar, FOLLOWUPACTIONBY_SIZE, EvalSqlString(false, true, FollowUpActionBy)); }
                            if (FollowUpActionDate != _followUpActionDate) { set += ",[FollowUpActionDate]=@FollowUpActionDate"; SqlHelper.AddWithValue(cmd, "@FollowUpActionDate", FollowUpActionDate); }
                            if (FollowUpAction != _followUpAction) { set += ",[FollowUpAction]=@FollowUpAction"; SqlHelper.AddWithValue(cmd, "@FollowUpAction", SqlDbType.VarChar, FOLLOWUPACTION_SIZE, EvalSqlString(false, true, FollowUpAction)); }
                            // Note is the only string passed to EvalSqlString with false as its
                            // second argument, in both the update and the insert.
                            if (Note != _note) { set += ",[Note]=@Note"; SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, false, Note)); }
                            // When nothing changed, no SQL runs and res stays null, so no "Save"
                            // result is added and Refresh is not called, although PostSave still
                            // runs.
                            if (set.Length > 0)
                            {
                                // The row is matched on the LastChangedDateTime read with it; a
                                // loaded NULL needs IS NULL because an equality test against NULL
                                // never matches in SQL, so the second parameter is added only when
                                // a value exists.
                                cmd.CommandText = "UPDATE [dbo].[XBCOE] SET " + set.Substring(1) + " WHERE [RecordID]=@RecordID AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@RecordID", RecordID);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // RecordID is omitted because the database assigns it, and the four
                            // audit columns are omitted too; every parameter named in VALUES must
                            // be added below or the command fails.
                            cmd.CommandText = "INSERT INTO [dbo].[XBCOE] ([Inv_Num],[Inv_Type],[Line_Num],[NewOrder],[OrderVoided],[LineDeleted],[LineEdit],[LineEditQty],[LineAdded],[LineEditStatus],[LastAction],[Switch1],[RecordType],[RelatedJobID],[DateCreated],[TimeCreated],[ActionBy],[ActionDate],[Action],[NextActionBy],[NextActionDate],[NextAction],[FollowUpActionBy],[FollowUpActionDate],[FollowUpAction],[Note]) VALUES (@Inv_Num,@Inv_Type,@Line_Num,@NewOrder,@OrderVoided,@LineDeleted,@LineEdit,@LineEditQty,@LineAdded,@LineEditStatus,@LastAction,@Switch1,@RecordType,@RelatedJobID,@DateCreated,@TimeCreated,@ActionBy,@ActionDate,@Action,@NextActionBy,@NextActionDate,@NextAction,@FollowUpActionBy,@FollowUpActionDate,@FollowUpAction,@Note)";
                            SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.VarChar, INV_TYPE_SIZE, EvalSqlString(false, true, Inv_Type));
                            SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
                            SqlHelper.AddWithValue(cmd, "@NewOrder", NewOrder);
                            SqlHelper.AddWithValue(cmd, "@OrderVoided", OrderVoided);
                            SqlHelper.AddWithValue(cmd, "@LineDeleted", LineDeleted);
                            SqlHelper.AddWithValue(cmd, "@LineEdit", LineEdit);
                            SqlHelper.AddWithValue(cmd, "@LineEditQty", LineEditQty);
                            SqlHelper.AddWithValue(cmd, "@LineAdded", LineAdded);
                            SqlHelper.AddWithValue(cmd, "@LineEditStatus", LineEditStatus);
                            SqlHelper.AddWithValue(cmd, "@LastAction", SqlDbType.VarChar, LASTACTION_SIZE, EvalSqlString(false, true, LastAction));
                            SqlHelper.AddWithValue(cmd, "@Switch1", Switch1);
                            SqlHelper.AddWithValue(cmd, "@RecordType", RecordType);
                            SqlHelper.AddWithValue(cmd, "@RelatedJobID", RelatedJobID);
                            SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated);
                            SqlHelper.AddWithValue(cmd, "@ActionBy", SqlDbType.VarChar, ACTIONBY_SIZE, EvalSqlString(false, true, ActionBy));
                            SqlHelper.AddWithValue(cmd, "@ActionDate", ActionDate);
                            SqlHelper.AddWithValue(cmd, "@Action", SqlDbType.VarChar, ACTION_SIZE, EvalSqlString(false, true, Action));
                            SqlHelper.AddWithValue(cmd, "@NextActionBy", SqlDbType.VarChar, NEXTACTIONBY_SIZE, EvalSqlString(false, true, NextActionBy));
                            SqlHelper.AddWithValue(cmd, "@NextActionDate", NextActionDate);
                            SqlHelper.AddWithValue(cmd, "@NextAction", SqlDbType.VarChar, NEXTACTION_SIZE, EvalSqlString(false, true, NextAction));
                            SqlHelper.AddWithValue(cmd, "@FollowUpActionBy", SqlDbType.VarChar, FOLLOWUPACTIONBY_SIZE, EvalSqlString(false, true, FollowUpActionBy));
                            SqlHelper.AddWithValue(cmd, "@FollowUpActionDate", FollowUpActionDate);
                            SqlHelper.AddWithValue(cmd, "@FollowUpAction", SqlDbType.VarChar, FOLLOWUPACTION_SIZE, EvalSqlString(false, true, FollowUpAction));
                            SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, false, Note));
                            // The new identity is copied into RecordID only on success, which is
                            // what lets the Refresh below find the row by key.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                RecordID = (int)res.Identity;
                            }
                        }
                        // After a successful write Refresh reloads the row by key, so every field
                        // equals its property again, the next Save sees no changes, and the audit
                        // columns and LastChangedDateTime used by the next update guard are picked
                        // up. If Refresh finds no row, the fields keep their earlier values.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                Refresh();
                            }
                        }
                        // Runs whether the write succeeded or reported an error, but not when
                        // validation failed.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from opening the command, PreSave, the SQL or PostSave, is logged
                // and recorded in ores instead of thrown; the caller must check the returned list.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads by the current RecordID and returns true only when a row was read; with no row,
        /// or on a logged exception, it returns false and the object keeps its current values.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [RecordID]=@RecordID";
                    SqlHelper.AddWithValue(cmd, "@RecordID", RecordID);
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
        public static XBCOE Get(int recordID)
        {
            // Passes recordID as @P0, which Query binds by position.
            return Query(BASE_QUERY + "WHERE [RecordID]=@P0", recordID).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<XBCOE> Query(string sql, params object[] values)
        {
            List<XBCOE> list = new List<XBCOE>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Parameters are named by position, values[0] as @P0, values[1] as @P1, so the
                    // SQL must refer to them by those names and in that order.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    // The list is created before the try, so rows added before an exception during
                    // reading are still in the returned list.
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the internal constructor, which runs Init and
                            // so relies on the SQL starting with BASE_QUERY's columns.
                            list.Add(new XBCOE(rs));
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
            // Validation runs with ModelOperation.Delete unless skipped; a validation error skips
            // the DELETE entirely.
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
                        // The statement runs whatever RecordID holds, including 0 for an object
                        // that was never saved.
                        cmd.CommandText = "DELETE FROM [dbo].[XBCOE] WHERE [RecordID]=@RecordID";
                        SqlHelper.AddWithValue(cmd, "@RecordID", RecordID);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs before the key is cleared and whether or not the delete
                        // succeeded, so it still sees the RecordID of the targeted row.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            RecordID = _recordID = 0;
                            // Clearing the audit values together with the fields also leaves no
                            // LastChangedDateTime, so a later insert starts from the same state as
                            // a new object.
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
        /// Whether another new-order ("to be scheduled") alert already exists for this invoice number.
        /// </summary>
        internal bool IsDuplicateToBeScheduledAlert()
        {
            // Unlike the other database methods there is no catch here, so a connection or SQL
            // failure propagates to the caller; WITH(NOLOCK) means the count can include rows from
            // uncommitted transactions.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Only other rows count: [RecordID]<>@RecordID excludes this object's own row, and
                // the object's own NewOrder value is not checked. For example, with this object
                // saved as key 7 and another row, key 9, for the same Inv_Num with a nonzero
                // NewOrder, the count is 1 and the result is true.
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[XBCOE] WITH(NOLOCK) WHERE [Inv_Num]=@Inv_Num AND [NewOrder]<>0 AND [RecordID]<>@RecordID";
                // A null Inv_Num is sent as an empty string, so it matches rows whose Inv_Num is
                // empty.
                SqlHelper.AddWithValue(cmd, "@Inv_Num", Inv_Num ?? "");
                SqlHelper.AddWithValue(cmd, "@RecordID", RecordID);
                return SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
            }
        }

        /// <summary>
        /// Gives the table name only, without the key, so different rows print the same.
        /// </summary>
        public override string ToString()
        {
            return "XBCOE";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals compares the boxed keys by value, matching GetHashCode
            // below.
            return obj is XBCOE && Equals(((XBCOE)obj).RecordID, RecordID);
        }

        public override int GetHashCode()
        {
            // Save and Delete change RecordID and so change this hash; an object kept in a
            // hash-based collection while it is saved or deleted will no longer be found there.
            return RecordID.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[XBCOE].[RecordID]," + //0
            "[XBCOE].[Inv_Num]," + //1
            "[XBCOE].[Inv_Type]," + //2
            "[XBCOE].[Line_Num]," + //3
            "[XBCOE].[NewOrder]," + //4
            "[XBCOE].[OrderVoided]," + //5
            "[XBCOE].[LineDeleted]," + //6
            "[XBCOE].[LineEdit]," + //7
            "[XBCOE].[LineEditQty]," + //8
            "[XBCOE].[LineAdded]," + //9
            "[XBCOE].[LineEditStatus]," + //10
            "[XBCOE].[LastAction]," + //11
            "[XBCOE].[Switch1]," + //12
            "[XBCOE].[RecordType]," + //13
            "[XBCOE].[RelatedJobID]," + //14
            "[XBCOE].[DateCreated]," + //15
            "[XBCOE].[TimeCreated]," + //16
            "[XBCOE].[ActionBy]," + //17
            "[XBCOE].[ActionDate]," + //18
            "[XBCOE].[Action]," + //19
            "[XBCOE].[NextActionBy]," + //20
            "[XBCOE].[NextActionDate]," + //21
            "[XBCOE].[NextAction]," + //22
            "[XBCOE].[FollowUpActionBy]," + //23
            "[XBCOE].[FollowUpActionDate]," + //24
            "[XBCOE].[FollowUpAction]," + //25
            "[XBCOE].[Note]," + //26
            "[XBCOE].[InsertedBy]," + //27
            "[XBCOE].[InsertedDateTime]," + //28
            "[XBCOE].[LastChangedBy]," + //29
            "[XBCOE].[LastChangedDateTime] " + //30
            "FROM [dbo].[XBCOE] WITH(NOLOCK) ";
    }
}
