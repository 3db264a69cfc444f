/*
 * Maps one row of the CMWFSET table to an object, and saves, reloads, fetches and deletes it with
 * hand-built SQL. Each column has a public property holding the current value and a private
 * underscore field holding the value last loaded. Save compares the two and sends only the changed
 * columns in its UPDATE. Init is the single path that fills both from a reader: it runs when Get
 * builds objects and when Refresh reloads after a successful insert or update. A WFSetID of 0
 * marks an object with no row, which steers Save to INSERT, and Delete sets it back to 0. Failures
 * inside Save, Delete, Refresh and both Get methods are logged and returned as false, null, empty
 * or error results rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Common
{
    /**
    * CMWFSET.cs
    */
    public class CMWFSET : AbstractModel
    {
        /// <summary>
        /// Shared by the catch blocks of Save, Refresh, both Get overloads and Delete, which log
        /// the exception here before turning it into a return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMWFSET).FullName);

        /// <summary>
        /// Returned by DefaultFriendlyName. The SQL strings in this class write the table name out
        /// themselves rather than reading this field.
        /// </summary>
        public static readonly String TABLE = "CMWFSET";

        /// <summary>
        /// Column names of the table. The SQL strings in this class spell the names out literally,
        /// so editing a constant here does not change what Save, Refresh, Get or Delete send.
        /// </summary>
        public static readonly String CN_WFSetID = "WFSetID";
        public static readonly String CN_DateCreated = "DateCreated";
        public static readonly String CN_TimeCreated = "TimeCreated";
        public static readonly String CN_CreatedBy = "CreatedBy";
        public static readonly String CN_DateEdited = "DateEdited";
        public static readonly String CN_TimeEdited = "TimeEdited";
        public static readonly String CN_EditedBy = "EditedBy";
        public static readonly String CN_Status = "Status";
        public static readonly String CN_RelatedTable = "RelatedTable";
        public static readonly String CN_RelatedTableType = "RelatedTableType";
        public static readonly String CN_RecordSpecificTable = "RecordSpecificTable";
        public static readonly String CN_RecordSpecificID = "RecordSpecificID";
        public static readonly String CN_State = "State";
        public static readonly String CN_ActionType = "ActionType";
        public static readonly String CN_Action = "Action";
        public static readonly String CN_ReportID = "ReportID";
        public static readonly String CN_LeadDateToUse = "LeadDateToUse";
        public static readonly String CN_LeadDays = "LeadDays";
        public static readonly String CN_AssignedTo = "AssignedTo";
        public static readonly String CN_AttachFile = "AttachFile";
        public static readonly String CN_Details = "Details";
        public static readonly String CN_OutcomeRecordType = "OutcomeRecordType";
        public static readonly String CN_AutoGenerate = "AutoGenerate";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int TIMECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int TIMEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int RELATEDTABLETYPE_SIZE = 50;
        public static readonly int STATE_SIZE = 2;
        public static readonly int ACTIONTYPE_SIZE = 25;
        public static readonly int ACTION_SIZE = 50;
        public static readonly int ASSIGNEDTO_SIZE = 100;
        public static readonly int ATTACHFILE_SIZE = 500;
        public static readonly int DETAILS_SIZE = 500;
        public static readonly int OUTCOMERECORDTYPE_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here is the ordinal order Init reads: WFSetID is 0, DateCreated is 1,
        /// and so on to LastChangedDateTime at 26. A column added or moved here must be added or
        /// moved in Init too. The trailing space lets callers append a WHERE clause directly, and
        /// WITH(NOLOCK) makes SQL Server read without taking shared locks.
        /// </summary>
        internal static String BASE_QUERY = @"SELECT [CMWFSET].[WFSetID],[CMWFSET].[DateCreated],[CMWFSET].[TimeCreated],[CMWFSET].[CreatedBy],[CMWFSET].[DateEdited],[CMWFSET].[TimeEdited],[CMWFSET].[EditedBy],[CMWFSET].[Status],[CMWFSET].[RelatedTable],[CMWFSET].[RelatedTableType],[CMWFSET].[RecordSpecificTable],[CMWFSET].[RecordSpecificID],[CMWFSET].[State],[CMWFSET].[ActionType],[CMWFSET].[Action],[CMWFSET].[ReportID],[CMWFSET].[LeadDateToUse],[CMWFSET].[LeadDays],[CMWFSET].[AssignedTo],[CMWFSET].[AttachFile],[CMWFSET].[Details],[CMWFSET].[OutcomeRecordType],[CMWFSET].[AutoGenerate],[CMWFSET].[InsertedBy],[CMWFSET].[InsertedDateTime],[CMWFSET].[LastChangedBy],[CMWFSET].[LastChangedDateTime] FROM [dbo].[CMWFSET] WITH(NOLOCK) ";

        /// <summary>
        /// These underscore fields keep the values as last read or assigned by a constructor or
        /// Init. Save compares each property with its field to decide which columns go into the
        /// UPDATE, ResetFromCached copies them back into the properties, and Delete clears the key
        /// and audit ones.
        /// </summary>
        private int _wFSetID;
        private Date _dateCreated;
        private Time _timeCreated;
        private String _createdBy;
        private Date _dateEdited;
        private Time _timeEdited;
        private String _editedBy;
        private bool _status;
        private bool _relatedTable;
        private String _relatedTableType;
        private bool _recordSpecificTable;
        private int _recordSpecificID;
        private String _state;
        private String _actionType;
        private String _action;
        private int _reportID;
        private bool _leadDateToUse;
        private int _leadDays;
        private String _assignedTo;
        private String _attachFile;
        private String _details;
        private String _outcomeRecordType;
        private bool _autoGenerate;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        
        /**
         * Default constructor
         */
        public CMWFSET()
        {
            // Each property and its underscore field get the same default, so a new object has no
            // pending changes. WFSetID 0 makes ExistsInDatabase false, so the first Save inserts.
            this.WFSetID = _wFSetID = 0;
            this.DateCreated = _dateCreated = null;
            this.TimeCreated = _timeCreated = null;
            this.CreatedBy = _createdBy = "";
            this.DateEdited = _dateEdited = null;
            this.TimeEdited = _timeEdited = null;
            this.EditedBy = _editedBy = "";
            this.Status = _status = false;
            this.RelatedTable = _relatedTable = false;
            this.RelatedTableType = _relatedTableType = "";
            this.RecordSpecificTable = _recordSpecificTable = false;
            this.RecordSpecificID = _recordSpecificID = 0;
            this.State = _state = "";
            this.ActionType = _actionType = "";
            this.Action = _action = "";
            this.ReportID = _reportID = 0;
            this.LeadDateToUse = _leadDateToUse = false;
            this.LeadDays = _leadDays = 0;
            this.AssignedTo = _assignedTo = "";
            this.AttachFile = _attachFile = "";
            this.Details = _details = "";
            this.OutcomeRecordType = _outcomeRecordType = "";
            this.AutoGenerate = _autoGenerate = false;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;
            // Runs only after every property and field has its default.
            this.AddOnInit(true);
        }

        /**
         * Copy constructor
         */
        public CMWFSET(CMWFSET cmwfset, bool clearPrimaryKey = true) : this()
        {
            // With a null source the object keeps the defaults from the parameterless constructor
            // and AddOnInit(false) is not called; only the AddOnInit(true) from that constructor
            // has run.
            if (cmwfset != null)
            {
                // By default WFSetID stays 0, so the copy counts as a new object and Save inserts
                // it as another row. Passing false keeps the source key, which makes Save update
                // the source's row instead.
                if (!clearPrimaryKey)
                {
                    this.WFSetID = _wFSetID = cmwfset.WFSetID;
                }
                // Both the properties and the underscore fields take the source's current property
                // values, so the copy has no pending changes of its own even if the source had
                // unsaved edits. The audit values InsertedBy through LastChangedDateTime are
                // copied as well.
                this.DateCreated = _dateCreated = cmwfset.DateCreated;
                this.TimeCreated = _timeCreated = cmwfset.TimeCreated;
                this.CreatedBy = _createdBy = cmwfset.CreatedBy;
                this.DateEdited = _dateEdited = cmwfset.DateEdited;
                this.TimeEdited = _timeEdited = cmwfset.TimeEdited;
                this.EditedBy = _editedBy = cmwfset.EditedBy;
                this.Status = _status = cmwfset.Status;
                this.RelatedTable = _relatedTable = cmwfset.RelatedTable;
                this.RelatedTableType = _relatedTableType = cmwfset.RelatedTableType;
                this.RecordSpecificTable = _recordSpecificTable = cmwfset.RecordSpecificTable;
                this.RecordSpecificID = _recordSpecificID = cmwfset.RecordSpecificID;
                this.State = _state = cmwfset.State;
                this.ActionType = _actionType = cmwfset.ActionType;
                this.Action = _action = cmwfset.Action;
                this.ReportID = _reportID = cmwfset.ReportID;
                this.LeadDateToUse = _leadDateToUse = cmwfset.LeadDateToUse;
                this.LeadDays = _leadDays = cmwfset.LeadDays;
                this.AssignedTo = _assignedTo = cmwfset.AssignedTo;
                this.AttachFile = _attachFile = cmwfset.AttachFile;
                this.Details = _details = cmwfset.Details;
                this.OutcomeRecordType = _outcomeRecordType = cmwfset.OutcomeRecordType;
                this.AutoGenerate = _autoGenerate = cmwfset.AutoGenerate;
                this.InsertedBy = _insertedBy = cmwfset.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = cmwfset.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = cmwfset.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = cmwfset.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }

        /**
         * Internal constructor to create a new instance from a database result set.
         */
        internal CMWFSET(SqlDataReader rs) : this()
        {
            // The reader must already be positioned on a row by Read. The this() call has set
            // defaults, and Init then overwrites every property and field from that row.
            this.Init(rs);
            AddOnInit(false);
        }

        /**
         * Init member variables from a SqlDataReader result set (as if read from the database).
         */
        private void Init(SqlDataReader rs)
        {
            // Columns are read by ordinal in the order of BASE_QUERY. The typed getters GetInt32,
            // GetString and GetByte throw on a database NULL, so every column except the two
            // DateTime ones read through GetNullableDate is expected to be non-null. Inside Get or
            // Refresh such an exception is caught and logged. Setting property and field together
            // leaves the object with no pending changes.
            this.WFSetID = _wFSetID = rs.GetInt32(0);
            // The date and time columns are read as strings and turned into Date and Time objects
            // by those types' own helpers.
            this.DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            this.TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(2));
            // Each string column passes through Utilities.EvalStringIgnoreTab before being stored
            // in both the property and the field.
            this.CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.DateEdited = _dateEdited = Date.DateFromString(rs.GetString(4));
            this.TimeEdited = _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(5));
            this.EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            // The TINYINT flag columns are read as bytes and converted to bool through
            // Utilities.ConvertType, with false as the second argument. Status, RelatedTable,
            // RecordSpecificTable, LeadDateToUse and AutoGenerate all follow this pattern.
            this.Status = _status = Utilities.ConvertType<bool>(rs.GetByte(7), false);
            this.RelatedTable = _relatedTable = Utilities.ConvertType<bool>(rs.GetByte(8), false);
            this.RelatedTableType = _relatedTableType = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.RecordSpecificTable = _recordSpecificTable = Utilities.ConvertType<bool>(rs.GetByte(10), false);
            this.RecordSpecificID = _recordSpecificID = rs.GetInt32(11);
            this.State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.ActionType = _actionType = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            this.Action = _action = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            this.ReportID = _reportID = rs.GetInt32(15);
            this.LeadDateToUse = _leadDateToUse = Utilities.ConvertType<bool>(rs.GetByte(16), false);
            this.LeadDays = _leadDays = rs.GetInt32(17);
            this.AssignedTo = _assignedTo = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            this.AttachFile = _attachFile = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            this.Details = _details = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            this.OutcomeRecordType = _outcomeRecordType = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            this.AutoGenerate = _autoGenerate = Utilities.ConvertType<bool>(rs.GetByte(22), false);
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            // InsertedDateTime and LastChangedDateTime are the only columns read through
            // SqlHelper.GetNullableDate, matching their DateTime? types. The LastChangedDateTime
            // read here is the value Save later puts in its concurrency check.
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 24);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 26);
        }
        
        

        /**
         * Merge in values from a CMWFSET instance.
         */
        public void Merge(CMWFSET cmwfset)
        {
            // Merge writes only the public properties, not the underscore fields, and skips
            // WFSetID. The object therefore keeps its own key and last-read values, and a later
            // Save treats each merged value that differs as a change to this object's row. For
            // example, merging a source whose Details differ puts [Details]=@Details into the next
            // UPDATE for this object's WFSetID.
            if (cmwfset != null)
            {
                this.DateCreated = cmwfset.DateCreated;
                this.TimeCreated = cmwfset.TimeCreated;
                this.CreatedBy = cmwfset.CreatedBy;
                this.DateEdited = cmwfset.DateEdited;
                this.TimeEdited = cmwfset.TimeEdited;
                this.EditedBy = cmwfset.EditedBy;
                this.Status = cmwfset.Status;
                this.RelatedTable = cmwfset.RelatedTable;
                this.RelatedTableType = cmwfset.RelatedTableType;
                this.RecordSpecificTable = cmwfset.RecordSpecificTable;
                this.RecordSpecificID = cmwfset.RecordSpecificID;
                this.State = cmwfset.State;
                this.ActionType = cmwfset.ActionType;
                this.Action = cmwfset.Action;
                this.ReportID = cmwfset.ReportID;
                this.LeadDateToUse = cmwfset.LeadDateToUse;
                this.LeadDays = cmwfset.LeadDays;
                this.AssignedTo = cmwfset.AssignedTo;
                this.AttachFile = cmwfset.AttachFile;
                this.Details = cmwfset.Details;
                this.OutcomeRecordType = cmwfset.OutcomeRecordType;
                this.AutoGenerate = cmwfset.AutoGenerate;
                this.InsertedBy = cmwfset.InsertedBy;
                // LastChangedDateTime is copied too, and Save's UPDATE matches on it. After a
                // merge, the update therefore touches the row only if that row still carries the
                // source's LastChangedDateTime.
                this.InsertedDateTime = cmwfset.InsertedDateTime;
                this.LastChangedBy = cmwfset.LastChangedBy;
                this.LastChangedDateTime = cmwfset.LastChangedDateTime;
            }
            // Runs even when the source is null, unlike in the copy constructor.
            this.AddOnInit(false);
        }

        /**
         * WFSetID type=INT
         */
        public int WFSetID
        {
            // The identity key. It is set by Init, the copy constructor, ResetFromCached, Save
            // after an insert and Delete; the setter is internal.
            get;
            internal set;
        }
        /**
         * DateCreated type=DATE
         */
        public Date DateCreated
        {
            // PreSave assigns this on an insert together with TimeCreated and CreatedBy, so a
            // value a caller sets before the first Save is replaced.
            get;
            set;
        }
        /**
         * TimeCreated type=TIME
         */
        public Time TimeCreated
        {
            get;
            set;
        }
        /**
         * CreatedBy type=VARCHAR(100)
         */
        public String CreatedBy
        {
            get;
            set;
        }
        /**
         * DateEdited type=DATE
         */
        public Date DateEdited
        {
            // PreSave overwrites this on every Save, together with TimeEdited and EditedBy, before
            // validation runs.
            get;
            set;
        }
        /**
         * TimeEdited type=TIME
         */
        public Time TimeEdited
        {
            get;
            set;
        }
        /**
         * EditedBy type=VARCHAR(100)
         */
        public String EditedBy
        {
            get;
            set;
        }
        /**
         * Status type=TINYINT
         */
        public bool Status
        {
            // Held as bool here but stored as TINYINT. Init converts the byte, and Save passes the
            // bool to SqlHelper.AddWithValue.
            get;
            set;
        }
        /**
         * RelatedTable type=TINYINT
         */
        public bool RelatedTable
        {
            get;
            set;
        }
        /**
         * RelatedTableType type=VARCHAR(50)
         */
        public String RelatedTableType
        {
            get;
            set;
        }
        /**
         * RecordSpecificTable type=TINYINT
         */
        public bool RecordSpecificTable
        {
            get;
            set;
        }
        /**
         * RecordSpecificID type=INT
         */
        public int RecordSpecificID
        {
            get;
            set;
        }
        /**
         * State type=VARCHAR(2)
         */
        public String State
        {
            get;
            set;
        }
        /**
         * ActionType type=VARCHAR(25)
         */
        public String ActionType
        {
            get;
            set;
        }
        /**
         * Action type=VARCHAR(50)
         */
        public String Action
        {
            get;
            set;
        }
        /**
         * ReportID type=INT
         */
        public int ReportID
        {
            get;
            set;
        }
        /**
         * LeadDateToUse type=TINYINT
         */
        public bool LeadDateToUse
        {
            get;
            set;
        }
        /**
         * LeadDays type=INT
         */
        public int LeadDays
        {
            get;
            set;
        }
        /**
         * AssignedTo type=VARCHAR(100)
         */
        public String AssignedTo
        {
            get;
            set;
        }
        /**
         * AttachFile type=VARCHAR(500)
         */
        public String AttachFile
        {
            get;
            set;
        }
        /**
         * Details type=VARCHAR(500)
         */
        public String Details
        {
            get;
            set;
        }
        /**
         * OutcomeRecordType type=VARCHAR(50)
         */
        public String OutcomeRecordType
        {
            get;
            set;
        }
        /**
         * AutoGenerate type=TINYINT
         */
        public bool AutoGenerate
        {
            get;
            set;
        }
        /**
         * InsertedBy type=VARCHAR(100)
         */
        public String InsertedBy
        {
            // The four audit properties from here down have internal setters and are never written
            // by Save's INSERT or UPDATE. They change only through Init, the constructors, Merge,
            // ResetFromCached and Delete.
            get;
            internal set;
        }
        /**
         * InsertedDateTime type=DATETIME
         */
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }
        /**
         * LastChangedBy type=VARCHAR(100)
         */
        public String LastChangedBy
        {
            get;
            internal set;
        }
        /**
         * LastChangedDateTime type=DATETIME
         */
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        /**
         * {@inheritDoc}
         */
        public override bool ExistsInDatabase
        {
            // A key of 0 means the object has no row yet. Save picks INSERT or UPDATE from this,
            // and Delete sets the key back to 0 so the object reads as new again.
            get { return this.WFSetID != 0; }
        }

        /**
         * {@inheritDoc}
         */
        public override bool IsInsert
        {
            // Always the opposite of ExistsInDatabase.
            get { return !this.ExistsInDatabase; }
        }

        /**
         * {@inheritDoc}
         */
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key as text, so an unsaved object reports "0".
                return this.WFSetID.ToString();
            }
        }

        /**
         * {@inheritDoc}
         */
        public override string DefaultFriendlyName
        {
            // The table name, not a per-row value.
            get { return TABLE; }
        }

        /**
         * {@inheritDoc}
         */
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it; the catch block creates it if an exception
            // came first.
            OperationResponseList operationResponseList = null;
            Validation.IDataValidator dataValidator = null;
            try
            {
                // The using block disposes the command when either branch finishes or throws.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        // Update path. PreSave runs before validation, so the edit stamp it sets
                        // is part of what is validated and compared.
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        this.PreSave(operationResponseList, skipValidation);

                        // With skipValidation true no validator runs, and the SQL is built
                        // straight away unless the list already reports an error.
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        // On an error no SQL is built and PostSave is not called; the caller gets
                        // the list with the validation result.
                        if (!operationResponseList.IsError)
                        {
                            // first decides whether a comma goes before the next assignment.
                            // doSave records whether any column differs, so an UPDATE with an
                            // empty SET list is never sent.
                            bool first = true;
                            bool doSave = false;

                            cmd.CommandText = @"UPDATE [dbo].[CMWFSET] SET ";
                            // Each column joins the SET list only when its property differs from
                            // the value last read. Example: if only Status and Details differ and
                            // LastChangedDateTime is non-null, the command becomes UPDATE
                            // [dbo].[CMWFSET] SET [Status]=@Status,[Details]=@Details WHERE
                            // [WFSetID]=@WFSetID AND [LastChangedDateTime]=@LastChangedDateTime.
                            if (this.DateCreated != this._dateCreated)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated"; SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated); doSave = true; first = false;
                            }
                            if (this.TimeCreated != this._timeCreated)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TimeCreated]=@TimeCreated"; SqlHelper.AddWithValue(cmd, "@TimeCreated", this.TimeCreated); doSave = true; first = false;
                            }
                            if (this.CreatedBy != this._createdBy)
                            {
                                // String columns are sent as VarChar parameters sized from the
                                // matching _SIZE constant, after passing through EvalSqlString.
                                cmd.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy"; SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, this.CreatedBy)); doSave = true; first = false;
                            }
                            if (this.DateEdited != this._dateEdited)
                            {
                                // PreSave has just reassigned DateEdited, TimeEdited and EditedBy.
                                // These columns therefore join the SET list whenever the !=
                                // comparison finds the new stamp different from the stored one.
                                cmd.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited"; SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited); doSave = true; first = false;
                            }
                            if (this.TimeEdited != this._timeEdited)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TimeEdited]=@TimeEdited"; SqlHelper.AddWithValue(cmd, "@TimeEdited", this.TimeEdited); doSave = true; first = false;
                            }
                            if (this.EditedBy != this._editedBy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy"; SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, this.EditedBy)); doSave = true; first = false;
                            }
                            if (this.Status != this._status)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Status]=@Status"; SqlHelper.AddWithValue(cmd, "@Status", this.Status); doSave = true; first = false;
                            }
                            if (this.RelatedTable != this._relatedTable)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RelatedTable]=@RelatedTable"; SqlHelper.AddWithValue(cmd, "@RelatedTable", this.RelatedTable); doSave = true; first = false;
                            }
                            if (this.RelatedTableType != this._relatedTableType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RelatedTableType]=@RelatedTableType"; SqlHelper.AddWithValue(cmd, "@RelatedTableType", SqlDbType.VarChar, RELATEDTABLETYPE_SIZE, EvalSqlString(false, true, this.RelatedTableType)); doSave = true; first = false;
                            }
                            if (this.RecordSpecificTable != this._recordSpecificTable)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RecordSpecificTable]=@RecordSpecificTable"; SqlHelper.AddWithValue(cmd, "@RecordSpecificTable", this.RecordSpecificTable); doSave = true; first = false;
                            }
                            if (this.RecordSpecificID != this._recordSpecificID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RecordSpecificID]=@RecordSpecificID"; SqlHelper.AddWithValue(cmd, "@RecordSpecificID", this.RecordSpecificID); doSave = true; first = false;
                            }
                            if (this.State != this._state)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[State]=@State"; SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, this.State)); doSave = true; first = false;
                            }
                            if (this.ActionType != this._actionType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ActionType]=@ActionType"; SqlHelper.AddWithValue(cmd, "@ActionType", SqlDbType.VarChar, ACTIONTYPE_SIZE, EvalSqlString(false, true, this.ActionType)); doSave = true; first = false;
                            }
                            if (this.Action != this._action)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Action]=@Action"; SqlHelper.AddWithValue(cmd, "@Action", SqlDbType.VarChar, ACTION_SIZE, EvalSqlString(false, true, this.Action)); doSave = true; first = false;
                            }
                            if (this.ReportID != this._reportID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ReportID]=@ReportID"; SqlHelper.AddWithValue(cmd, "@ReportID", this.ReportID); doSave = true; first = false;
                            }
                            if (this.LeadDateToUse != this._leadDateToUse)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LeadDateToUse]=@LeadDateToUse"; SqlHelper.AddWithValue(cmd, "@LeadDateToUse", this.LeadDateToUse); doSave = true; first = false;
                            }
                            if (this.LeadDays != this._leadDays)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LeadDays]=@LeadDays"; SqlHelper.AddWithValue(cmd, "@LeadDays", this.LeadDays); doSave = true; first = false;
                            }
                            if (this.AssignedTo != this._assignedTo)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AssignedTo]=@AssignedTo"; SqlHelper.AddWithValue(cmd, "@AssignedTo", SqlDbType.VarChar, ASSIGNEDTO_SIZE, EvalSqlString(false, true, this.AssignedTo)); doSave = true; first = false;
                            }
                            if (this.AttachFile != this._attachFile)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AttachFile]=@AttachFile"; SqlHelper.AddWithValue(cmd, "@AttachFile", SqlDbType.VarChar, ATTACHFILE_SIZE, EvalSqlString(false, true, this.AttachFile)); doSave = true; first = false;
                            }
                            if (this.Details != this._details)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Details]=@Details"; SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, this.Details)); doSave = true; first = false;
                            }
                            if (this.OutcomeRecordType != this._outcomeRecordType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OutcomeRecordType]=@OutcomeRecordType"; SqlHelper.AddWithValue(cmd, "@OutcomeRecordType", SqlDbType.VarChar, OUTCOMERECORDTYPE_SIZE, EvalSqlString(false, true, this.OutcomeRecordType)); doSave = true; first = false;
                            }
                            // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime
                            // have no block here, so Save never writes the audit columns.
                            if (this.AutoGenerate != this._autoGenerate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AutoGenerate]=@AutoGenerate"; SqlHelper.AddWithValue(cmd, "@AutoGenerate", this.AutoGenerate); doSave = true; first = false;
                            }
                            // The key condition and its parameter are added even when no column
                            // changed, but the command only runs when doSave is true.
                            cmd.CommandText += @" WHERE [WFSetID]=@WFSetID ";
                            SqlHelper.AddWithValue(cmd, "@WFSetID", this.WFSetID);

                            // The row is updated only if its LastChangedDateTime still equals the
                            // value this object read. SQL's = never matches NULL, so a row read
                            // with a null value needs IS NULL instead. If the column has changed
                            // in the database since the read, the WHERE matches no row.
                            if (this.LastChangedDateTime == null)
                            {
                                cmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column differs, nothing is sent and no Save result is added,
                            // yet PostSave below still runs.
                            if (doSave)
                            {
                                // The response is recorded under "Save", and only a response
                                // without an error leads to a reload.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponseList.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    // Refresh reloads the row through Init. The underscore fields
                                    // then match what was written, and the audit columns,
                                    // including the LastChangedDateTime used by the next
                                    // concurrency check, take the database's values.
                                    Refresh();
                                }
                            }

                            this.PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path. PreSave sees ExistsInDatabase false here and copies the
                        // edit stamp into the created fields before validation.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(operationResponseList, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if(!operationResponseList.IsError)
                        {
                            // WFSetID is left out because the key is read from
                            // sqlResponse.Identity afterwards, and the four audit columns are left
                            // out as in the UPDATE.
                            cmd.CommandText = @"INSERT INTO [dbo].[CMWFSET] ([DateCreated],[TimeCreated],[CreatedBy],[DateEdited],[TimeEdited],[EditedBy],[Status],[RelatedTable],[RelatedTableType],[RecordSpecificTable],[RecordSpecificID],[State],[ActionType],[Action],[ReportID],[LeadDateToUse],[LeadDays],[AssignedTo],[AttachFile],[Details],[OutcomeRecordType],[AutoGenerate]) VALUES (@DateCreated,@TimeCreated,@CreatedBy,@DateEdited,@TimeEdited,@EditedBy,@Status,@RelatedTable,@RelatedTableType,@RecordSpecificTable,@RecordSpecificID,@State,@ActionType,@Action,@ReportID,@LeadDateToUse,@LeadDays,@AssignedTo,@AttachFile,@Details,@OutcomeRecordType,@AutoGenerate)";

                            // Every insertable column gets a parameter whatever its value, unlike
                            // the UPDATE, which sends only changed columns.
                            SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
                            SqlHelper.AddWithValue(cmd, "@TimeCreated", this.TimeCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, this.CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
                            SqlHelper.AddWithValue(cmd, "@TimeEdited", this.TimeEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, this.EditedBy));
                            SqlHelper.AddWithValue(cmd, "@Status", this.Status);
                            SqlHelper.AddWithValue(cmd, "@RelatedTable", this.RelatedTable);
                            SqlHelper.AddWithValue(cmd, "@RelatedTableType", SqlDbType.VarChar, RELATEDTABLETYPE_SIZE, EvalSqlString(false, true, this.RelatedTableType));
                            SqlHelper.AddWithValue(cmd, "@RecordSpecificTable", this.RecordSpecificTable);
                            SqlHelper.AddWithValue(cmd, "@RecordSpecificID", this.RecordSpecificID);
                            SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, this.State));
                            SqlHelper.AddWithValue(cmd, "@ActionType", SqlDbType.VarChar, ACTIONTYPE_SIZE, EvalSqlString(false, true, this.ActionType));
                            SqlHelper.AddWithValue(cmd, "@Action", SqlDbType.VarChar, ACTION_SIZE, EvalSqlString(false, true, this.Action));
                            SqlHelper.AddWithValue(cmd, "@ReportID", this.ReportID);
                            SqlHelper.AddWithValue(cmd, "@LeadDateToUse", this.LeadDateToUse);
                            SqlHelper.AddWithValue(cmd, "@LeadDays", this.LeadDays);
                            SqlHelper.AddWithValue(cmd, "@AssignedTo", SqlDbType.VarChar, ASSIGNEDTO_SIZE, EvalSqlString(false, true, this.AssignedTo));
                            SqlHelper.AddWithValue(cmd, "@AttachFile", SqlDbType.VarChar, ATTACHFILE_SIZE, EvalSqlString(false, true, this.AttachFile));
                            SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, this.Details));
                            SqlHelper.AddWithValue(cmd, "@OutcomeRecordType", SqlDbType.VarChar, OUTCOMERECORDTYPE_SIZE, EvalSqlString(false, true, this.OutcomeRecordType));
                            SqlHelper.AddWithValue(cmd, "@AutoGenerate", this.AutoGenerate);
                            // The insert result goes under the same "Save" key; on an error the
                            // key stays 0 and the object still reads as new.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // The key must be set before Refresh, which selects by WFSetID.
                                // Left at 0, Refresh would query WFSetID 0 and the object would
                                // still read as new.
                                this.WFSetID = (int)sqlResponse.Identity;
                                this.Refresh();
                            }

                            // PostSave runs whether or not the insert itself reported an error, as
                            // long as validation passed.
                            this.PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception gex)
            {
                // Any exception in the try, from building the command to PostSave, is logged and
                // returned in the list instead of being thrown.
                CMWFSET.LOG.Error(gex);
                // operationResponseList is still null if the exception happened before either
                // branch created it, for example when DbLogon.SqlCommand fails, so it is created here.
                if (operationResponseList == null)
                {
                    operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                // Recorded under the same "Save" key used for SQL results.
                operationResponseList.AddResult("Save", gex);
            }
            return operationResponseList;
        }

        /**
         * {@inheritDoc}
         */
        public override bool Refresh()
        {
            // Returns true only when a row with the current WFSetID was found and read. It returns
            // false when no row matched, in which case the properties are left as they were, or
            // when an exception was logged.
            bool success = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [WFSetID]=@WFSetID";
                    SqlHelper.AddWithValue(cmd, "@WFSetID", this.WFSetID);
                    
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {                        
                        if (rs.Read())
                        {
                            // Init overwrites both the properties and the underscore fields,
                            // discarding any unsaved edits.
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception gex)
            {
                CMWFSET.LOG.Error(gex);
                success = false;
            }
            return success;
        }

        /**
         * Fetches a CMWFSET by 1 or more parameters.
         */
        public static CMWFSET Get(int WFSetID)
        {
            // Returns null both when no row has this key and when the query fails, so the two
            // cases look the same to the caller.
            CMWFSET cmwfset = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [WFSetID]=@WFSetID";
                    SqlHelper.AddWithValue(cmd, "@WFSetID", WFSetID);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {                        
                        if (rs.Read())
                        {
                            // The reader constructor runs Init on the current row; any exception
                            // there is caught below and null is returned.
                            cmwfset = new CMWFSET(rs);
                        }
                    }
                }
            }
            catch (Exception gex)
            {
                CMWFSET.LOG.Error(gex);
                cmwfset = null;
            }
            return cmwfset;
        }

        /**
         * Fetches one or more CMWFSET instance(s) by 1 or more parameters.
         */
        public static List<CMWFSET> Get(List<int> WFSetID)
        {
            // The list stays empty when nothing matches. On an exception it is replaced with a new
            // empty list, dropping any rows already read.
            List<CMWFSET> cmwfsetList = new List<CMWFSET>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // SqlHelper.AddSqlInClause appends the condition on [WFSetID] for the given
                    // keys. The query has no ORDER BY, so rows come back in whatever order SQL
                    // Server returns them.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[WFSetID]", WFSetID);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {                        
                        while (rs.Read())
                        {
                            cmwfsetList.Add(new CMWFSET(rs));
                        }
                    }
                }
            }
            catch (Exception gex)
            {
                CMWFSET.LOG.Error(gex);
                cmwfsetList = new List<CMWFSET>();
            }
            return cmwfsetList;
        }

        /**
         * Reset all values to the original values read from the Database.
         * Useful for Uis that fetch and save database values.
         */
        public void ResetFromCached()
        {
            // Copies every underscore field back into its property, dropping unsaved edits,
            // including a changed key. Afterwards the only differences a Save can find are those
            // PreSave introduces.
            this.WFSetID = _wFSetID;
            this.DateCreated = _dateCreated;
            this.TimeCreated = _timeCreated;
            this.CreatedBy = _createdBy;
            this.DateEdited = _dateEdited;
            this.TimeEdited = _timeEdited;
            this.EditedBy = _editedBy;
            this.Status = _status;
            this.RelatedTable = _relatedTable;
            this.RelatedTableType = _relatedTableType;
            this.RecordSpecificTable = _recordSpecificTable;
            this.RecordSpecificID = _recordSpecificID;
            this.State = _state;
            this.ActionType = _actionType;
            this.Action = _action;
            this.ReportID = _reportID;
            this.LeadDateToUse = _leadDateToUse;
            this.LeadDays = _leadDays;
            this.AssignedTo = _assignedTo;
            this.AttachFile = _attachFile;
            this.Details = _details;
            this.OutcomeRecordType = _outcomeRecordType;
            this.AutoGenerate = _autoGenerate;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /**
         * {@inheritDoc}
         */
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try so the catch block can always add the exception to it.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Validation runs first; on an error no DELETE is sent and PostDelete is not
                    // called.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError)
                    {
                        cmd.CommandText = @"DELETE FROM [dbo].[CMWFSET] WHERE [WFSetID]=@WFSetID";
                        SqlHelper.AddWithValue(cmd, "@WFSetID", this.WFSetID);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", sqlResponse);

                        // PostDelete runs after the result is added, whether or not the DELETE
                        // reported an error.
                        this.PostDelete(operationResponseList);

                        if (!sqlResponse.IsError)
                        {
                            // On success the key and audit values are cleared in both property and
                            // field, so ExistsInDatabase turns false. The other columns keep their
                            // values, and a later Save would insert them as a new row.
                            this.WFSetID = this._wFSetID = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception gex)
            {
                CMWFSET.LOG.Error(gex);
                operationResponseList.AddResult("Delete", gex);
            }
            return operationResponseList;
        }

        public override String ToString()
        {
            // Returns the table name only, not any column values.
            return "CMWFSET";
        }

        /**
         * {@inheritDoc}
         */
        public override bool Equals(Object obj)
        {
            // Equality uses only WFSetID. Two unsaved objects, both with key 0, are equal, and an
            // object read by Get equals any other object holding the same key, whatever their
            // other values.
            return (obj != null && obj is CMWFSET && ((CMWFSET)obj).WFSetID == this.WFSetID);
        }

        /**
         * {@inheritDoc}
         */
        public override int GetHashCode()
        {
            // Matches Equals by hashing only the key. Save after an insert and Delete both change
            // WFSetID, so the hash code changes with them.
            return this.WFSetID.GetHashCode();
        }

        /**
         * Default behavior before save.
         */
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // Runs at the start of both Save paths, before validation. Every save stamps the user
            // from DbLogon.Username and the current date and time as the edit values.
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;
            TimeEdited = Time.Now;
            // Only for an object with no row yet, the created stamp copies the edit stamp just
            // set. On insert, DateCreated, TimeCreated and CreatedBy therefore equal DateEdited,
            // TimeEdited and EditedBy.
            if (!this.ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
                TimeCreated = TimeEdited;
            }
        }
    }
}
