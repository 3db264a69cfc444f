/*
 * Maps one row of the dbo.RXE_GWProcessList table to an object and back: rows are read through
 * SqlDataReader, changes are written with a generated UPDATE or INSERT, and rows are removed by
 * SeqNum. Each persisted column is held twice, once in a public property and once in a private
 * field that records the value last read from or written to the database. Save compares the two to
 * send only changed columns. ResetFromCached copies the fields back over the properties. A SeqNum
 * of zero marks an object that has no row yet, so Save inserts instead of updating. The database
 * methods catch exceptions, log them, and report failure through their return value rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common {
    /// <summary>
    /// Overrides the base model's persistence members (Save, Delete, Refresh, ExistsInDatabase,
    /// IsInsert) and calls the base hooks PreSave, PostSave, PostDelete, GetDataValidator and
    /// AddOnInit at fixed points in those flows.
    /// </summary>
    public class RXE_GWProcessList : AbstractModel {
        /// <summary>
        /// Receives every exception caught by Save, Refresh, both Get overloads and Delete before
        /// those methods turn it into a return value.
        /// </summary>
        private static readonly Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_GWProcessList).FullName);
        #region Table and Column Names
        /// <summary>
        /// Column name constants for other code; Save, Refresh and BASE_QUERY spell the same names
        /// out literally, so renaming a column means changing both places.
        /// </summary>
        public static readonly string TABLE = "RXE_GWProcessList";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PackageNumber = "PackageNumber";
        public static readonly string CN_PackageName = "PackageName";
        public static readonly string CN_PkgSettingsSeqNum = "PkgSettingsSeqNum";
        public static readonly string CN_FilePath = "FilePath";
        public static readonly string CN_Processed = "Processed";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_ProcessCount = "ProcessCount";
        public static readonly string CN_TotalCount = "TotalCount";
        public static readonly string CN_Delta = "Delta";
        public static readonly string CN_DLStartDT = "DLStartDT";
        public static readonly string CN_DLCompleteDT = "DLCompleteDT";
        public static readonly string CN_ImportCompleteDT = "ImportCompleteDT";
        public static readonly string CN_GWFileName = "GWFileName";
        public static readonly string CN_GuidSeqNum = "GuidSeqNum";
        public static readonly string CN_ImportStartDT = "ImportStartDT";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion
        #region Column Sizes
        /// <summary>
        /// Column lengths; Save passes the same numbers (255, 1024, 250) as literals to
        /// AddWithValue, so a schema change must update both. The two audit sizes are not used here
        /// because Save never writes those columns.
        /// </summary>
        public static readonly int PACKAGENUMBER_SIZE = 255;
        public static readonly int PACKAGENAME_SIZE = 255;
        public static readonly int FILEPATH_SIZE = 1024;
        public static readonly int STATUS_SIZE = 250;
        public static readonly int GWFILENAME_SIZE = 255;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion
        /// <summary>
        /// Init reads this select list by ordinal 0 to 19, so adding, removing or reordering a
        /// column here must be matched in Init. WITH(NOLOCK) lets reads see uncommitted rows. The
        /// trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [RXE_GWProcessList].[SeqNum],[RXE_GWProcessList].[PackageNumber],[RXE_GWProcessList].[PackageName],[RXE_GWProcessList].[PkgSettingsSeqNum],[RXE_GWProcessList].[FilePath],[RXE_GWProcessList].[Processed],[RXE_GWProcessList].[Status],[RXE_GWProcessList].[ProcessCount],[RXE_GWProcessList].[TotalCount],[RXE_GWProcessList].[Delta],[RXE_GWProcessList].[DLStartDT],[RXE_GWProcessList].[DLCompleteDT],[RXE_GWProcessList].[ImportCompleteDT],[RXE_GWProcessList].[GWFileName],[RXE_GWProcessList].[GuidSeqNum],[RXE_GWProcessList].[ImportStartDT],[RXE_GWProcessList].[InsertedBy],[RXE_GWProcessList].[InsertedDateTime],[RXE_GWProcessList].[LastChangedBy],[RXE_GWProcessList].[LastChangedDateTime] FROM [dbo].[RXE_GWProcessList] WITH(NOLOCK) ";
        #region Constructors
        /// <summary>
        /// Snapshot fields: the last values known to be stored in the row. Init, the copy
        /// constructor, the default constructor and a successful Delete set them; Save compares
        /// each property against its field to decide which columns go into the UPDATE.
        /// </summary>
        private int _seqNum;
        private string _packageNumber;
        private string _packageName;
        private int _pkgSettingsSeqNum;
        private string _filePath;
        private byte _processed;
        private string _status;
        private int _processCount;
        private int _totalCount;
        private bool _delta;
        private DateTime? _dLStartDT;
        private DateTime? _dLCompleteDT;
        private DateTime? _importCompleteDT;
        private string _gWFileName;
        private int _guidSeqNum;
        private DateTime? _importStartDT;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Gives snapshot and property the same empty defaults (0, "", false, null), so a new
        /// object reports no changes and, with SeqNum 0, is saved by INSERT. Only this constructor
        /// passes true to AddOnInit; the other constructors and Merge pass false.
        /// </summary>
        public RXE_GWProcessList() {
            _seqNum = 0;
            SeqNum = _seqNum;
            _packageNumber = "";
            PackageNumber = _packageNumber;
            _packageName = "";
            PackageName = _packageName;
            _pkgSettingsSeqNum = 0;
            PkgSettingsSeqNum = _pkgSettingsSeqNum;
            _filePath = "";
            FilePath = _filePath;
            _processed = 0;
            Processed = _processed;
            _status = "";
            Status = _status;
            _processCount = 0;
            ProcessCount = _processCount;
            _totalCount = 0;
            TotalCount = _totalCount;
            _delta = false;
            Delta = _delta;
            _dLStartDT = null;
            DLStartDT = _dLStartDT;
            _dLCompleteDT = null;
            DLCompleteDT = _dLCompleteDT;
            _importCompleteDT = null;
            ImportCompleteDT = _importCompleteDT;
            _gWFileName = "";
            GWFileName = _gWFileName;
            _guidSeqNum = 0;
            GuidSeqNum = _guidSeqNum;
            _importStartDT = null;
            ImportStartDT = _importStartDT;
            _insertedBy = "";
            InsertedBy = _insertedBy;
            _insertedDateTime = null;
            InsertedDateTime = _insertedDateTime;
            _lastChangedBy = "";
            LastChangedBy = _lastChangedBy;
            _lastChangedDateTime = null;
            LastChangedDateTime = _lastChangedDateTime;

            AddOnInit(true);
        }

        // copy constructor
        public RXE_GWProcessList(RXE_GWProcessList rxe_gwprocesslist, bool clearPrimaryKey = true) : this() {
            // A null source leaves the object exactly as the default constructor made it, and
            // AddOnInit(false) is then not called. With clearPrimaryKey true (the default) SeqNum
            // stays 0, so saving the copy inserts a new row. With false the copy keeps the key and
            // updates the same row. The snapshot fields take the source's current property values,
            // so any unsaved edits on the source become the copy's baseline and Save will not send
            // them. LastChangedDateTime is copied as well, so the copy's update is checked against
            // the source's timestamp.
            if (rxe_gwprocesslist != null) {
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = rxe_gwprocesslist.SeqNum;
                }
                PackageNumber = _packageNumber = rxe_gwprocesslist.PackageNumber;
                PackageName = _packageName = rxe_gwprocesslist.PackageName;
                PkgSettingsSeqNum = _pkgSettingsSeqNum = rxe_gwprocesslist.PkgSettingsSeqNum;
                FilePath = _filePath = rxe_gwprocesslist.FilePath;
                Processed = _processed = rxe_gwprocesslist.Processed;
                Status = _status = rxe_gwprocesslist.Status;
                ProcessCount = _processCount = rxe_gwprocesslist.ProcessCount;
                TotalCount = _totalCount = rxe_gwprocesslist.TotalCount;
                Delta = _delta = rxe_gwprocesslist.Delta;
                DLStartDT = _dLStartDT = rxe_gwprocesslist.DLStartDT;
                DLCompleteDT = _dLCompleteDT = rxe_gwprocesslist.DLCompleteDT;
                ImportCompleteDT = _importCompleteDT = rxe_gwprocesslist.ImportCompleteDT;
                GWFileName = _gWFileName = rxe_gwprocesslist.GWFileName;
                GuidSeqNum = _guidSeqNum = rxe_gwprocesslist.GuidSeqNum;
                ImportStartDT = _importStartDT = rxe_gwprocesslist.ImportStartDT;
                InsertedBy = _insertedBy = rxe_gwprocesslist.InsertedBy;
                InsertedDateTime = _insertedDateTime = rxe_gwprocesslist.InsertedDateTime;
                LastChangedBy = _lastChangedBy = rxe_gwprocesslist.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = rxe_gwprocesslist.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        // internal because it is only called from Gets
        internal RXE_GWProcessList(SqlDataReader rs) : this() {
            // Used by Get, which has already advanced the reader to a row; the row's values become
            // both the properties and the snapshot, so the new object starts with no pending
            // changes.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Assumes the reader is on a row produced by BASE_QUERY and reads it by position.
        /// SqlDataReader.GetString throws on a database NULL, so the string columns must hold
        /// non-null values for a load to succeed. The date columns go through GetNullableDate and
        /// may be null. Because the properties and the snapshot are both overwritten, any unsaved
        /// edits are discarded.
        /// </summary>
        private void Init(SqlDataReader rs) {
            SeqNum = _seqNum = rs.GetInt32(0);
            PackageNumber = _packageNumber = rs.GetString(1).EvalStringIgnoreTab();
            PackageName = _packageName = rs.GetString(2).EvalStringIgnoreTab();
            PkgSettingsSeqNum = _pkgSettingsSeqNum = rs.GetInt32(3);
            FilePath = _filePath = rs.GetString(4).EvalStringIgnoreTab();
            // Processed stays a raw byte; only Delta below is turned into a bool.
            Processed = _processed = rs.GetByte(5);
            Status = _status = rs.GetString(6).EvalStringIgnoreTab();
            ProcessCount = _processCount = rs.GetInt32(7);
            TotalCount = _totalCount = rs.GetInt32(8);
            // Delta is read as a single byte and converted to bool by ConvertType.
            Delta = _delta = rs.GetByte(9).ConvertType(false);
            DLStartDT = _dLStartDT = rs.GetNullableDate(10);
            DLCompleteDT = _dLCompleteDT = rs.GetNullableDate(11);
            ImportCompleteDT = _importCompleteDT = rs.GetNullableDate(12);
            GWFileName = _gWFileName = rs.GetString(13).EvalStringIgnoreTab();
            GuidSeqNum = _guidSeqNum = rs.GetInt32(14);
            ImportStartDT = _importStartDT = rs.GetNullableDate(15);
            InsertedBy = _insertedBy = rs.GetString(16).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(17);
            LastChangedBy = _lastChangedBy = rs.GetString(18).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(19);
        }
        #endregion

        #region Merge with original
        /// <summary>
        /// Copies only the properties, not the snapshot fields and not SeqNum. This object's row
        /// identity is kept, and every column where the source differs from this object's snapshot
        /// will be sent by the next Save. The source's LastChangedDateTime replaces this object's,
        /// so it becomes the timestamp the UPDATE must match. AddOnInit(false) runs even when the
        /// source is null.
        /// </summary>
        public void Merge(RXE_GWProcessList rxe_gwprocesslist) {
            if (rxe_gwprocesslist != null) {
                PackageNumber = rxe_gwprocesslist.PackageNumber;
                PackageName = rxe_gwprocesslist.PackageName;
                PkgSettingsSeqNum = rxe_gwprocesslist.PkgSettingsSeqNum;
                FilePath = rxe_gwprocesslist.FilePath;
                Processed = rxe_gwprocesslist.Processed;
                Status = rxe_gwprocesslist.Status;
                ProcessCount = rxe_gwprocesslist.ProcessCount;
                TotalCount = rxe_gwprocesslist.TotalCount;
                Delta = rxe_gwprocesslist.Delta;
                DLStartDT = rxe_gwprocesslist.DLStartDT;
                DLCompleteDT = rxe_gwprocesslist.DLCompleteDT;
                ImportCompleteDT = rxe_gwprocesslist.ImportCompleteDT;
                GWFileName = rxe_gwprocesslist.GWFileName;
                GuidSeqNum = rxe_gwprocesslist.GuidSeqNum;
                ImportStartDT = rxe_gwprocesslist.ImportStartDT;
                InsertedBy = rxe_gwprocesslist.InsertedBy;
                InsertedDateTime = rxe_gwprocesslist.InsertedDateTime;
                LastChangedBy = rxe_gwprocesslist.LastChangedBy;
                LastChangedDateTime = rxe_gwprocesslist.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Identity assigned by the database on insert; any non-zero value means the object has a
        /// row. It is set outside the class only by internal code.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string PackageNumber { get; set; }
        public string PackageName { get; set; }
        public int PkgSettingsSeqNum { get; set; }
        public string FilePath { get; set; }
        public byte Processed { get; set; }
        public string Status { get; set; }
        public int ProcessCount { get; set; }
        public int TotalCount { get; set; }
        public bool Delta { get; set; }
        public DateTime? DLStartDT { get; set; }
        public DateTime? DLCompleteDT { get; set; }
        public DateTime? ImportCompleteDT { get; set; }
        public string GWFileName { get; set; }
        public int GuidSeqNum { get; set; }
        public DateTime? ImportStartDT { get; set; }
        /// <summary>
        /// Audit columns: Save never writes them, so they only change when Init runs, which happens
        /// during Get and Refresh.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        // readonly properties
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }
        /// <summary>
        /// True exactly when SeqNum is 0; Save uses this to choose its INSERT branch.
        /// </summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        #endregion

        /// <summary>
        /// For an unsaved object this is "0".
        /// </summary>
        public override string DefaultFriendlyIdentity {
            get {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName { get { return TABLE; } }

        #region Save
        /// <summary>
        /// Flow for both branches: build the result, run PreSave, validate unless skipValidation is
        /// true, and do the database work only if the result has no error yet. PreSave runs before
        /// validation, so values it changes are the ones that get validated. PostSave runs whenever
        /// validation passed, even if the SQL step then reported an error. A failing validation
        /// returns the result without touching the database or calling PostSave.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList result = null;
            IDataValidator dataValidator = null;
            try {
                // A single command serves whichever branch runs and is disposed when Save leaves
                // this block, including on exceptions.
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // update vs. insert
                    if (ExistsInDatabase) {
                        result = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // run pre-save function
                        PreSave(result, skipValidation);

                        // only validate if skipValidation is false
                        if (!skipValidation) {
                            // construct validators
                            dataValidator = GetDataValidator();
                            result.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // do work of save (db update) if there are no validation issues
                        if (!result.IsError) {

                            // do update work
                            {
                                // first decides whether a comma precedes the next assignment;
                                // hasChanged decides whether the statement is executed at all.
                                var first = true;
                                var hasChanged = false;
                                cmd.CommandText = "UPDATE [dbo].[RXE_GWProcessList] SET ";
                                // Example: if only Status and TotalCount differ from their
                                // snapshots, the text becomes "UPDATE [dbo].[RXE_GWProcessList]
                                // SET [Status]=@Status,[TotalCount]=@TotalCount WHERE
                                // [SeqNum]=@SeqNum AND
                                // [LastChangedDateTime]=@LastChangedDateTime". Status is appended
                                // while first is still true, so it gets no comma, and TotalCount
                                // gets one. String != compares contents, not references.
                                if (this.PackageNumber != this._packageNumber) {
                                    cmd.CommandText += (first ? "" : ",") + "[PackageNumber]=@PackageNumber";
                                    // String values go through EvalSqlString and are sent as
                                    // VarChar with the column's length.
                                    cmd.AddWithValue("@PackageNumber", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.PackageNumber));
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.PackageName != this._packageName) {
                                    cmd.CommandText += (first ? "" : ",") + "[PackageName]=@PackageName";
                                    cmd.AddWithValue("@PackageName", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.PackageName));
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.PkgSettingsSeqNum != this._pkgSettingsSeqNum) {
                                    cmd.CommandText += (first ? "" : ",") + "[PkgSettingsSeqNum]=@PkgSettingsSeqNum";
                                    // Without an explicit type, the parameter type is inferred
                                    // from the CLR value.
                                    cmd.AddWithValue("@PkgSettingsSeqNum", this.PkgSettingsSeqNum);
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.FilePath != this._filePath) {
                                    cmd.CommandText += (first ? "" : ",") + "[FilePath]=@FilePath";
                                    cmd.AddWithValue("@FilePath", SqlDbType.VarChar, 1024, EvalSqlString(false, true, this.FilePath));
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.Processed != this._processed) {
                                    cmd.CommandText += (first ? "" : ",") + "[Processed]=@Processed";
                                    cmd.AddWithValue("@Processed", this.Processed);
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.Status != this._status) {
                                    cmd.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                    cmd.AddWithValue("@Status", SqlDbType.VarChar, 250, EvalSqlString(false, true, this.Status));
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.ProcessCount != this._processCount) {
                                    cmd.CommandText += (first ? "" : ",") + "[ProcessCount]=@ProcessCount";
                                    cmd.AddWithValue("@ProcessCount", this.ProcessCount);
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.TotalCount != this._totalCount) {
                                    cmd.CommandText += (first ? "" : ",") + "[TotalCount]=@TotalCount";
                                    cmd.AddWithValue("@TotalCount", this.TotalCount);
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.Delta != this._delta) {
                                    cmd.CommandText += (first ? "" : ",") + "[Delta]=@Delta";
                                    cmd.AddWithValue("@Delta", this.Delta);
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.DLStartDT != this._dLStartDT) {
                                    cmd.CommandText += (first ? "" : ",") + "[DLStartDT]=@DLStartDT";
                                    cmd.AddWithValue("@DLStartDT", this.DLStartDT);
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.DLCompleteDT != this._dLCompleteDT) {
                                    cmd.CommandText += (first ? "" : ",") + "[DLCompleteDT]=@DLCompleteDT";
                                    cmd.AddWithValue("@DLCompleteDT", this.DLCompleteDT);
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.ImportCompleteDT != this._importCompleteDT) {
                                    cmd.CommandText += (first ? "" : ",") + "[ImportCompleteDT]=@ImportCompleteDT";
                                    cmd.AddWithValue("@ImportCompleteDT", this.ImportCompleteDT);
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.GWFileName != this._gWFileName) {
                                    cmd.CommandText += (first ? "" : ",") + "[GWFileName]=@GWFileName";
                                    cmd.AddWithValue("@GWFileName", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.GWFileName));
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.GuidSeqNum != this._guidSeqNum) {
                                    cmd.CommandText += (first ? "" : ",") + "[GuidSeqNum]=@GuidSeqNum";
                                    cmd.AddWithValue("@GuidSeqNum", this.GuidSeqNum);
                                    hasChanged = true;
                                    first = false;
                                }
                                if (this.ImportStartDT != this._importStartDT) {
                                    cmd.CommandText += (first ? "" : ",") + "[ImportStartDT]=@ImportStartDT";
                                    cmd.AddWithValue("@ImportStartDT", this.ImportStartDT);
                                    hasChanged = true;
                                    first = false;
                                }

                                // The WHERE clause is appended whether or not any column was
                                // added; when none was, the statement is incomplete but is never
                                // executed, because hasChanged stays false.
                                cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                                cmd.AddWithValue("@SeqNum", this.SeqNum);
                                // Concurrency guard: the row is updated only if its
                                // LastChangedDateTime still equals the value this object loaded.
                                // If another writer changed the row, no row matches. A null
                                // timestamp needs IS NULL because "= NULL" never matches in SQL.
                                if (this.LastChangedDateTime == null) {
                                    cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                                } else {
                                    cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                    cmd.AddWithValue("@LastChangedDateTime", (DateTime)this.LastChangedDateTime);
                                }

                                // When nothing changed, no SQL is sent, no "Save" entry is added
                                // and Refresh is skipped, but PostSave below still runs.
                                if (hasChanged) {
                                    SqlResponse sqlResponseUpdate = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                    result.AddResult("Save", sqlResponseUpdate);
                                    if (!sqlResponseUpdate.IsError) {
                                        // Reloads the row so the snapshot fields equal what was
                                        // just written and LastChangedDateTime holds the stored
                                        // value. Without this, the next Save would resend the same
                                        // columns and compare against an outdated timestamp.
                                        Refresh(); // get the changed timestamp
                                    }
                                }
                            }

                            // run post-save function
                            PostSave(result, skipValidation);
                        }
                    } else { // new object - insert
                        // Insert branch: same hook and validation order as the update branch, but
                        // every editable column is written.
                        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // run pre-save function
                        PreSave(result, skipValidation);

                        // only validate if skipValidation is false
                        if (!skipValidation) {
                            // construct validators
                            dataValidator = GetDataValidator();
                            result.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        // do work of save (db update) if there are no validation issues
                        if (!result.IsError) {

                            // do insert work
                            {
                                // Writes the 15 editable columns; SeqNum and the four audit
                                // columns are not in the list, so their values come from the
                                // database.
                                cmd.CommandText = "INSERT INTO [dbo].[RXE_GWProcessList] ([PackageNumber],[PackageName],[PkgSettingsSeqNum],[FilePath],[Processed],[Status],[ProcessCount],[TotalCount],[Delta],[DLStartDT],[DLCompleteDT],[ImportCompleteDT],[GWFileName],[GuidSeqNum],[ImportStartDT]) VALUES (@PackageNumber,@PackageName,@PkgSettingsSeqNum,@FilePath,@Processed,@Status,@ProcessCount,@TotalCount,@Delta,@DLStartDT,@DLCompleteDT,@ImportCompleteDT,@GWFileName,@GuidSeqNum,@ImportStartDT)";
                                cmd.AddWithValue("@PackageNumber", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.PackageNumber));
                                cmd.AddWithValue("@PackageName", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.PackageName));
                                cmd.AddWithValue("@PkgSettingsSeqNum", this.PkgSettingsSeqNum);
                                cmd.AddWithValue("@FilePath", SqlDbType.VarChar, 1024, EvalSqlString(false, true, this.FilePath));
                                cmd.AddWithValue("@Processed", this.Processed);
                                cmd.AddWithValue("@Status", SqlDbType.VarChar, 250, EvalSqlString(false, true, this.Status));
                                cmd.AddWithValue("@ProcessCount", this.ProcessCount);
                                cmd.AddWithValue("@TotalCount", this.TotalCount);
                                cmd.AddWithValue("@Delta", this.Delta);
                                cmd.AddWithValue("@DLStartDT", this.DLStartDT);
                                cmd.AddWithValue("@DLCompleteDT", this.DLCompleteDT);
                                cmd.AddWithValue("@ImportCompleteDT", this.ImportCompleteDT);
                                cmd.AddWithValue("@GWFileName", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.GWFileName));
                                cmd.AddWithValue("@GuidSeqNum", this.GuidSeqNum);
                                cmd.AddWithValue("@ImportStartDT", this.ImportStartDT);

                                // On success the returned identity becomes SeqNum, which flips
                                // ExistsInDatabase, so the next Save takes the update branch.
                                SqlResponse sqlResponseInsert = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                                result.AddResult("Save", sqlResponseInsert);
                                if (!sqlResponseInsert.IsError) {
                                    SeqNum = sqlResponseInsert.Identity;

                                    // Reads the new row back so the audit fields are filled and
                                    // the snapshot fields match the stored values; otherwise the
                                    // next Save would treat every column that differs from the
                                    // empty defaults as changed.
                                    Refresh(); // get the DateTime stuff
                                }
                            }

                            // run post-save function
                            PostSave(result, skipValidation);
                        }
                    }
                }
            } catch (Exception ex) {
                // result is still null if the exception came before a branch created it, for
                // example while obtaining the command; the operation is then chosen from the
                // current SeqNum.
                LOG.Error(ex);
                if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                result.AddResult("Save", ex);
            }
            return result;
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Reloads this object's row by SeqNum. It returns false, and leaves every property
        /// untouched, when no row matches (for example SeqNum 0 or a deleted row) or when an
        /// exception is logged. On success Init discards unsaved edits. Unlike the constructors, it
        /// does not call AddOnInit.
        /// </summary>
        public override bool Refresh() {
            var result = false;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // refresh
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }
        #endregion

        #region Get
        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query fails, so callers
        /// cannot tell the two apart.
        /// </summary>
        public static RXE_GWProcessList Get(int SeqNum) {
            RXE_GWProcessList item = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // get
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            item = new RXE_GWProcessList(rs);
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                item = null;
            }
            return item;
        }

        public static List<RXE_GWProcessList> Get(List<int> SeqNum) {
            var list = new List<RXE_GWProcessList>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            list.Add(new RXE_GWProcessList(rs));
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                list = new List<RXE_GWProcessList>();
            }
            return list;
        }
        #endregion

        #region Reset to Cached
        /// <summary>
        /// Undoes unsaved edits in memory only, without touching the database. SeqNum and the audit
        /// fields are restored too. Example: after Status is set to a new value, calling this puts
        /// back the loaded Status, and a following Save sends no UPDATE.
        /// </summary>
        public void ResetFromCached() {
            SeqNum = _seqNum;
            PackageNumber = _packageNumber;
            PackageName = _packageName;
            PkgSettingsSeqNum = _pkgSettingsSeqNum;
            FilePath = _filePath;
            Processed = _processed;
            Status = _status;
            ProcessCount = _processCount;
            TotalCount = _totalCount;
            Delta = _delta;
            DLStartDT = _dLStartDT;
            DLCompleteDT = _dLCompleteDT;
            ImportCompleteDT = _importCompleteDT;
            GWFileName = _gWFileName;
            GuidSeqNum = _guidSeqNum;
            ImportStartDT = _importStartDT;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion

        #region Delete
        /// <summary>
        /// The result is created up front so the catch block always has one to add to. The DELETE
        /// matches on SeqNum alone, with no timestamp check like the one Save uses for updates.
        /// PostDelete runs after the SQL step whether or not it reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator dataValidator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // only validate if skipValidation is false
                    if (!skipValidation) {
                        // construct validators
                        dataValidator = GetDataValidator();
                        result.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!result.IsError) {
                        // do delete work
                        {
                            cmd.CommandText = "DELETE FROM [dbo].[RXE_GWProcessList] WHERE [SeqNum]=@SeqNum";
                            cmd.AddWithValue("@SeqNum", SeqNum);

                            SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                            result.AddResult("Delete", sqlResponse);
                            PostDelete(result);

                            // On success, the key and the audit fields are cleared in both
                            // property and snapshot, so the object counts as new again. The other
                            // columns keep their values, so a later Save inserts a fresh row
                            // carrying them.
                            if (!sqlResponse.IsError) {
                                SeqNum = _seqNum = 0;
                                InsertedBy = _insertedBy = "";
                                InsertedDateTime = _insertedDateTime = null;
                                LastChangedBy = _lastChangedBy = "";
                                LastChangedDateTime = _lastChangedDateTime = null;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                result.AddResult("Delete", ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Returns the table name only; it does not identify the row.
        /// </summary>
        public override string ToString() {
            return "RXE_GWProcessList";
        }

        /// <summary>
        /// Equality is by SeqNum alone, so all unsaved instances (SeqNum 0) are equal to each
        /// other, whatever their other values.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is RXE_GWProcessList && (((RXE_GWProcessList)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Follows SeqNum, so the hash changes when Save assigns an identity or Delete resets the
        /// key to 0.
        /// </summary>
        public override int GetHashCode() {
            return SeqNum.GetHashCode();
        }
    }
}
