/*
 * Maps one row of the [dbo].[RTables] table to an object and handles loading, inserting, updating
 * and deleting that row. Each column is held twice: a private underscore field with the last value
 * read from or written to the database, and a public property with the current value. The
 * constructors, Init, Refresh and Delete set both copies together. Save sends an UPDATE only for
 * properties that differ from their stored copy, or an INSERT when SeqNum is 0, then calls Refresh
 * so both copies match the row again. Errors from the database are logged and returned as results
 * rather than thrown.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

#endregion

namespace Zenlavo.Model.Common
{
    public class RTables : AbstractModel
    {
        #region Properties

        /// <summary>
        /// Every catch block in this class logs to this logger and then returns a result; none of
        /// them rethrows.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof (RTables).FullName);

        /// <summary>
        /// Used as the first table name in BASE_QUERY and as DefaultFriendlyName, so it must stay
        /// equal to the table name written literally elsewhere in the SQL.
        /// </summary>
        public static readonly string TABLE = "RTables";

        public static readonly string CN_SeqNum             = "SeqNum";    
        public static readonly string CN_TTable             = "TTable";    
        public static readonly string CN_AuditInsert        = "AuditInsert";    
        public static readonly string CN_AuditDelete        = "AuditDelete";    
        public static readonly string CN_K1                 = "K1";    
        public static readonly string CN_K2                 = "K2";    
        public static readonly string CN_K3                 = "K3";    
        public static readonly string CN_K4                 = "K4";    
        public static readonly string CN_TimeStampRecord    = "TimeStampRecord";    
        public static readonly string CN_InsertedBy         = "InsertedBy";    
        public static readonly string CN_InsertedDateTime   = "InsertedDateTime";    
        public static readonly string CN_LastChangedBy      = "LastChangedBy";    
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Each underscore field is the baseline for its property. Save compares the property
        /// against it to find changed columns, and ResetFromCached copies it back to undo edits.
        /// </summary>
        private int _seqNum = 0;
        /// <summary>
        /// A value of 0 means the row has not been stored. Only the database assigns a real value,
        /// through the identity returned by an insert.
        /// </summary>
        public int SeqNum { get; internal set; }

        private string _tTable = "";
        public string TTable { get; set; }

        private bool _auditInsert = false;
        public bool AuditInsert { get; set; }

        private bool _auditDelete = false;
        public bool AuditDelete { get; set; }

        private string _k1 = "";
        public string K1 { get; set; }

        private string _k2 = "";
        public string K2 { get; set; }

        private string _k3 = "";
        public string K3 { get; set; }

        private string _k4 = "";
        public string K4 { get; set; }

        private bool _timeStampRecord = false;
        public bool TimeStampRecord { get; set; }

        /// <summary>
        /// These lengths agree with the VarChar size of 100 that Save passes for each string
        /// parameter.
        /// </summary>
        public static readonly int TTABLE_SIZE         = 100;
        public static readonly int K1_SIZE             = 100;
        public static readonly int K2_SIZE             = 100;
        public static readonly int K3_SIZE             = 100;
        public static readonly int K4_SIZE             = 100;
        public static readonly int INSERTEDBY_SIZE     = 100;
        public static readonly int LASTCHANGEDBY_SIZE  = 100;
        private string _insertedBy = "";
        /// <summary>
        /// Save never writes the InsertedBy, InsertedDateTime, LastChangedBy or LastChangedDateTime
        /// columns. After a save, their values come only from the Refresh that reloads the row.
        /// </summary>
        public string InsertedBy { get; internal set; }

        private DateTime? _insertedDateTime = null;
        public DateTime? InsertedDateTime { get; internal set; }

        private string _lastChangedBy = "";
        public string LastChangedBy { get; internal set; }

        private DateTime? _lastChangedDateTime = null;
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// The column order here must match the ordinals 0 to 12 read in Init. The trailing space
        /// lets callers append "WHERE ..." directly. WITH(NOLOCK) makes these reads able to see
        /// rows from uncommitted transactions.
        /// </summary>
        internal static string BASE_QUERY = 
         "SELECT ["+ TABLE +"].[SeqNum],[RTables].[TTable],[RTables].[AuditInsert],[RTables].[AuditDelete],[RTables].[K1],[RTables].[K2],[RTables].[K3],[RTables].[K4],[RTables].[TimeStampRecord]," +
"[RTables].[InsertedBy],[RTables].[InsertedDateTime],[RTables].[LastChangedBy],[RTables].[LastChangedDateTime] FROM [dbo].[RTables] WITH(NOLOCK) ";

        /// <summary>
        /// A row counts as stored whenever SeqNum is non-zero. Save uses this to choose between
        /// UPDATE and INSERT, and Delete resets SeqNum to 0 so that a later Save inserts a new row.
        /// </summary>
        public override bool ExistsInDatabase    { get { return (SeqNum != 0); } }
        public override bool IsInsert            { get { return (!ExistsInDatabase); } }

        #endregion

        #region Constructors

        // Initialize a new empty object.
        public RTables() : base()
        {
            {            _seqNum = 0; SeqNum = _seqNum; }
            {
                  // The stored copy and the property start equal, so a new object has no pending
                  // changes. Because SeqNum stays 0, a Save on it takes the insert path.
                  _tTable = ""; TTable = _tTable;
                    _auditInsert = false; AuditInsert = _auditInsert;
                    _auditDelete = false; AuditDelete = _auditDelete;
                     _k1 = ""; K1 = _k1;
                     _k2 = ""; K2 = _k2;
                     _k3 = ""; K3 = _k3;
                     _k4 = ""; K4 = _k4;
                    _timeStampRecord = false; TimeStampRecord = _timeStampRecord;
                    _insertedBy = ""; InsertedBy = _insertedBy;
            { _insertedDateTime = default(DateTime?); InsertedDateTime = _insertedDateTime; }
                    _lastChangedBy = ""; LastChangedBy = _lastChangedBy;
            { _lastChangedDateTime = default(DateTime?); LastChangedDateTime = _lastChangedDateTime; }
                // Runs once every field is set. This is the only place in the file that passes
                // true.
                AddOnInit(true);
            }
        }

        /// <summary>
        /// With the default clearPrimaryKey of true, SeqNum stays 0 from this(). The copy therefore
        /// counts as a new row, and saving it inserts a second row with the same values.
        /// </summary>
        public RTables(RTables rtables, bool clearPrimaryKey = true) 
            : this()
        {
            if (rtables != null) 
            {
                // Passing false keeps the source's SeqNum, so saving the copy updates the same
                // row.
                if (!clearPrimaryKey)
                {
                    _seqNum = rtables.SeqNum; SeqNum = _seqNum;      
                }
                // The source's current values become both the copy's properties and its stored
                // copies. Edits that the source had not saved are therefore not seen as changes on
                // the copy.
                _tTable = rtables.TTable; TTable = _tTable;
                _auditInsert = rtables.AuditInsert; AuditInsert = _auditInsert;
                _auditDelete = rtables.AuditDelete; AuditDelete = _auditDelete;
                _k1 = rtables.K1; K1 = _k1;
                _k2 = rtables.K2; K2 = _k2;
                _k3 = rtables.K3; K3 = _k3;
                _k4 = rtables.K4; K4 = _k4;
                _timeStampRecord = rtables.TimeStampRecord; TimeStampRecord = _timeStampRecord;
                _insertedBy = rtables.InsertedBy; InsertedBy = _insertedBy;
                _insertedDateTime = rtables.InsertedDateTime; InsertedDateTime = _insertedDateTime;
                _lastChangedBy = rtables.LastChangedBy; LastChangedBy = _lastChangedBy;
                _lastChangedDateTime = rtables.LastChangedDateTime; LastChangedDateTime = _lastChangedDateTime;

                // Runs only for a non-null source. A null source leaves an object with the
                // defaults from this().
                AddOnInit(false);
            }
        }

        /// <summary>
        /// this() first runs AddOnInit(true) on defaults. Init then loads the row, and
        /// AddOnInit(false) follows.
        /// </summary>
        internal RTables(SqlDataReader rs) 
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by position, so it depends on BASE_QUERY's column order. It sets both the
        /// stored copy and the property, which clears any pending changes. Refresh calls it again
        /// on an existing object.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            {            _seqNum = rs.GetInt32(0); SeqNum = _seqNum; }
            {
                // SqlDataReader.GetString throws on a NULL column value, so a NULL in any of these
                // string columns makes the read fail.
                _tTable = Utilities.EvalStringIgnoreTab(rs.GetString(1)); TTable = _tTable;
                // GetByte requires a tinyint column. The byte is converted to bool, falling back
                // to false.
                _auditInsert = Utilities.ConvertType<bool>(rs.GetByte(2), false); AuditInsert = _auditInsert;
                _auditDelete = Utilities.ConvertType<bool>(rs.GetByte(3), false); AuditDelete = _auditDelete;
                _k1 = Utilities.EvalStringIgnoreTab(rs.GetString(4)); K1 = _k1;
                _k2 = Utilities.EvalStringIgnoreTab(rs.GetString(5)); K2 = _k2;
                _k3 = Utilities.EvalStringIgnoreTab(rs.GetString(6)); K3 = _k3;
                _k4 = Utilities.EvalStringIgnoreTab(rs.GetString(7)); K4 = _k4;
                _timeStampRecord = Utilities.ConvertType<bool>(rs.GetByte(8), false); TimeStampRecord = _timeStampRecord;
                _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9)); InsertedBy = _insertedBy;
                _insertedDateTime = rs.GetNullableDate(10); InsertedDateTime = _insertedDateTime;
                _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11)); LastChangedBy = _lastChangedBy;
                _lastChangedDateTime = rs.GetNullableDate(12); LastChangedDateTime = _lastChangedDateTime;
            }
        }

        /// <summary>
        /// Sets only the public properties and leaves the stored copies as they were. The merged
        /// values therefore show up as changes on the next Save. Because LastChangedDateTime is
        /// merged as well, that Save's concurrency check uses the other object's timestamp.
        /// </summary>
        public void Merge(RTables rtables) 
        {
            if (rtables != null)
            {
                // Update all values now from "rtables".
                TTable = rtables.TTable;
                AuditInsert = rtables.AuditInsert;
                AuditDelete = rtables.AuditDelete;
                K1 = rtables.K1;
                K2 = rtables.K2;
                K3 = rtables.K3;
                K4 = rtables.K4;
                TimeStampRecord = rtables.TimeStampRecord;
                InsertedBy = rtables.InsertedBy;
                InsertedDateTime = rtables.InsertedDateTime;
                LastChangedBy = rtables.LastChangedBy;
                LastChangedDateTime = rtables.LastChangedDateTime;
            }

            // Called even when rtables is null.
            AddOnInit(false);    
        }

        #endregion

        #region Save, Refresh

        /// <summary>
        /// PreSave runs first, then validation unless it is skipped, then the SQL, then Refresh on
        /// success. Any exception ends up as a "Save" result on the returned list instead of being
        /// thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response                      = null;
            IDataValidator iDataValidator                       = null;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // Update
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so values it changes are the ones that
                        // get validated and compared.
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            iDataValidator          = GetDataValidator();
                            response.Validation     = iDataValidator.Validate(ModelOperation.Update);
                        }

                        // Shutdown the save if we have a validation error, else save it.
                        if (!response.IsError)
                        {
                            // first controls the comma between SET items. changed records whether
                            // at least one column was added.
                            bool first              = true;
                            bool changed            = false;

                            command.CommandText     =  "UPDATE [dbo].[RTables] SET " ;

                            // Each column is included only if its property differs from its stored
                            // copy. Example: if only K2 was edited, the command becomes "UPDATE
                            // [dbo].[RTables] SET [K2]=@K2 WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            if (TTable != _tTable)
                            {
                                command.CommandText += ((first)?"":",")  + "[TTable]=@TTable";
                                command.AddWithValue("@TTable", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, TTable));  
                                changed     = true;
                                first       = false;
                            }
            
                            if (AuditInsert != _auditInsert)
                            {
                                command.CommandText += ((first)?"":",")  + "[AuditInsert]=@AuditInsert";
                                command.AddWithValue("@AuditInsert", AuditInsert);  
                                changed     = true;
                                first       = false;
                            }
            
                            if (AuditDelete != _auditDelete)
                            {
                                command.CommandText += ((first)?"":",")  + "[AuditDelete]=@AuditDelete";
                                command.AddWithValue("@AuditDelete", AuditDelete);  
                                changed     = true;
                                first       = false;
                            }
            
                            if (K1 != _k1)
                            {
                                command.CommandText += ((first)?"":",")  + "[K1]=@K1";
                                command.AddWithValue("@K1", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, K1));  
                                changed     = true;
                                first       = false;
                            }
            
                            if (K2 != _k2)
                            {
                                command.CommandText += ((first)?"":",")  + "[K2]=@K2";
                                command.AddWithValue("@K2", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, K2));  
                                changed     = true;
                                first       = false;
                            }
            
                            if (K3 != _k3)
                            {
                                command.CommandText += ((first)?"":",")  + "[K3]=@K3";
                                command.AddWithValue("@K3", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, K3));  
                                changed     = true;
                                first       = false;
                            }
            
                            if (K4 != _k4)
                            {
                                command.CommandText += ((first)?"":",")  + "[K4]=@K4";
                                command.AddWithValue("@K4", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, K4));  
                                changed     = true;
                                first       = false;
                            }
            
                            if (TimeStampRecord != _timeStampRecord)
                            {
                                command.CommandText += ((first)?"":",")  + "[TimeStampRecord]=@TimeStampRecord";
                                command.AddWithValue("@TimeStampRecord", TimeStampRecord);  
                                changed     = true;
                                first       = false;
                            }


                            // The WHERE clause is added even when no column changed. In that case,
                            // though, the command is never executed.
                            command.CommandText +=  " WHERE [SeqNum]=@SeqNum ";
                            command.AddWithValue("@SeqNum", SeqNum);

                            // Matching on the LastChangedDateTime last read makes the UPDATE
                            // affect no row if the row was changed after it was loaded. SQL
                            // equality never matches NULL, so a null timestamp needs the separate
                            // IS NULL test.
                            if (LastChangedDateTime == null)
                            {
                                command.CommandText +=  "AND [LastChangedDateTime] IS NULL" ;
                            }
                            else
                            {
                                command.CommandText +=  "AND [LastChangedDateTime]=@LastChangedDateTime" ;
                                command.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }


                            // With no changed columns, no SQL runs and no "Save" result is added.
                            if (changed)
                            {
                                SqlResponse sqlResponse         = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                response.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Reloads the row so that the stored copies and the audit
                                    // columns, including the LastChangedDateTime used by the next
                                    // update, match the database.
                                    Refresh();
                                }
                            }

                            // Called whenever validation passed, whether or not the database call
                            // reported an error.
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            iDataValidator          = GetDataValidator();
                            response.Validation     = iDataValidator.Validate(ModelOperation.Insert);
                        }

                        // Shutdown the save if we have a validation error, else save it.
                        if (!response.IsError)
                        {
                            // Only the eight editable columns are sent. SeqNum and the audit
                            // columns are left to the database.
                            command.CommandText         =  "INSERT INTO [dbo].[RTables] ([TTable],[AuditInsert],[AuditDelete],[K1],[K2],[K3],[K4],[TimeStampRecord]) VALUES (@TTable,@AuditInsert,@AuditDelete,@K1,@K2,@K3,@K4,@TimeStampRecord)";

                            command.AddWithValue("@TTable", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, TTable));  
                            command.AddWithValue("@AuditInsert", AuditInsert);  
                            command.AddWithValue("@AuditDelete", AuditDelete);  
                            command.AddWithValue("@K1", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, K1));  
                            command.AddWithValue("@K2", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, K2));  
                            command.AddWithValue("@K3", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, K3));  
                            command.AddWithValue("@K4", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, K4));  
                            command.AddWithValue("@TimeStampRecord", TimeStampRecord);  


                            SqlResponse sqlResponse     = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // Setting SeqNum from the returned identity makes ExistsInDatabase
                                // true. Refresh must come after this, because it selects by
                                // SeqNum.
                                SeqNum              = sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(response, skipValidation);
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                // If the exception is thrown before response is assigned, a list is created
                // here to carry it.
                LOG.Error(ex);
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }

            return response;
        }


        // Return True if refreshed, False if not.
        public override bool Refresh()
        {
            bool refreshed = false;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    // Selects by the current SeqNum property. An unsaved object with SeqNum 0 is
                    // looked up with 0.
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    command.AddWithValue("@SeqNum", this.SeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // When no row matches, the method returns false and leaves every value
                        // untouched.
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Database errors are logged and reported only as false.
                refreshed = false;
            }
            return refreshed;
        }

        #endregion

        #region Get Method(s)
        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query throws, so callers
        /// cannot tell the two cases apart.
        /// </summary>
        public static RTables Get(int SeqNum)
        {
            RTables rtables = null;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    command.AddWithValue("@SeqNum", SeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            rtables = new RTables(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                rtables = null;
            }

            return rtables;
        }


        public static List<RTables> Get(List<int> SeqNum)
        {
            List<RTables> returnList                = new List<RTables>();

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    // The WHERE clause is completed by AddSqlInClause from the list of SeqNum
                    // values. Rows come back in whatever order the query returns them.
                    command.CommandText = BASE_QUERY + "WHERE ";
                    command.AddSqlInClause("@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            returnList.Add(new RTables(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any error, rows already read are dropped and an empty list is returned.
                returnList = new List<RTables>();
            }

            return returnList;
        }

        #endregion

        #region Other Supporting Methods

        /// <summary>
        /// Undoes unsaved edits by copying every stored copy back to its property, SeqNum included.
        /// Values set by Merge are discarded as well.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            TTable = _tTable;
            AuditInsert = _auditInsert;
            AuditDelete = _auditDelete;
            K1 = _k1;
            K2 = _k2;
            K3 = _k3;
            K4 = _k4;
            TimeStampRecord = _timeStampRecord;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is created before the try block, so the catch can always add to it.
            OperationResponseList response                      = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator iDataValidator                       = null;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        iDataValidator          = GetDataValidator();
                        response.Validation     = iDataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        command.CommandText     = "DELETE FROM [dbo].[RTables] WHERE [SeqNum]=@SeqNum";
                        command.AddWithValue("@SeqNum", this.SeqNum);
                        // Unlike the update, the DELETE has no timestamp check and removes the row
                        // whatever its current values are.
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        response.AddResult("Delete", sqlResponse);
                        // PostDelete runs before the result is checked, so it also runs when the
                        // delete reported an error.
                        PostDelete(response);
                        if (!sqlResponse.IsError)
                        {
                            // After a successful delete, SeqNum 0 and empty audit fields mark the
                            // object as unsaved. TTable, K1 to K4 and the flags are kept, so a
                            // later Save inserts them as a new row.
                            _seqNum = 0;
                            SeqNum = _seqNum;
                            _insertedBy = ""; InsertedBy = _insertedBy;
                            _insertedDateTime = default(DateTime?); InsertedDateTime = _insertedDateTime;
                            _lastChangedBy = ""; LastChangedBy = _lastChangedBy;
                            _lastChangedDateTime = default(DateTime?); LastChangedDateTime = _lastChangedDateTime;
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

        public override string ToString()
        {
            // Returns the same text for every instance, whatever its values.
            return "RTables";
        }

        public override bool Equals(object obj)
        {
            if ((obj != null) && (obj is RTables))
            {
                // Equality depends only on SeqNum. Two rows with the same SeqNum are equal even if
                // their other values differ, and all unsaved instances with SeqNum 0 are equal to
                // one another.
                return (((RTables) obj).SeqNum == this.SeqNum);
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum. Because SeqNum changes after an insert or a
            // delete, an instance used as a hash key then sits under a stale hash.
            return this.SeqNum.GetHashCode();
        }

        public override string DefaultFriendlyIdentity
        {
            get 
            {
                // Shows "0" for an object that has not been saved.
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        #endregion
    }
}
