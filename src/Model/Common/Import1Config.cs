/*
 * Maps one row of the Import1Config table (a sequence number, a 64-character Line and four audit
 * columns) to an object that can load, insert, update and delete itself. Rows arrive through the
 * static Get methods or Refresh, which run BASE_QUERY and pass the reader to Init. Init fills both
 * the public properties and a set of private cached fields. Those cached fields are the baseline:
 * Save compares Line against them to decide whether an UPDATE is needed, and ResetFromCached
 * copies them back to discard edits. A SeqNo of -1 marks an unsaved object, so Save inserts it
 * with a key computed from the table and then reloads it.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// PreSave, PostSave, PostDelete, GetDataValidator and DbLogon are used here without being
    /// declared in this class, so they come from the base class or elsewhere in the model layer.
    /// </summary>
    public class Import1Config : AbstractModel
    {
        #region Logger

        /// <summary>
        /// Each catch block in the class writes its exception here before returning a fallback
        /// result such as null, false or an empty list.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Import1Config).FullName);

        #endregion // Logger

        #region Table Name and Column Names

        public static readonly string TABLE = "Import1Config";

        /// <summary>
        /// The SQL in this class writes column names inline rather than through these constants, so
        /// renaming a column means editing both.
        /// </summary>
        public static readonly string CN_SeqNo = "SeqNo";
        public static readonly string CN_Line = "Line";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        #endregion // Table Name and Column Names
        #region Constants

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order is fixed, because Init reads by ordinal 0 to 5; reordering or inserting
        /// columns here requires the same change in Init. WITH(NOLOCK) reads without shared locks
        /// and can see uncommitted rows. The trailing space lets callers append a WHERE clause
        /// directly.
        /// </summary>
        internal static String BASE_QUERY =
              "SELECT [Import1Config].[SeqNo]"
            + ",[Import1Config].[Line]"
            + ",[Import1Config].[InsertedBy]"
            + ",[Import1Config].[InsertedDateTime]"
            + ",[Import1Config].[LastChangedBy]"
            + ",[Import1Config].[LastChangedDateTime]"
            + " FROM [dbo].[Import1Config] WITH(NOLOCK) ";

        #endregion // Constants

        #region Private Variables

        /// <summary>
        /// These hold the values last loaded or saved. They differ from the properties only after
        /// an edit, and both Save's change detection and ResetFromCached rely on that difference.
        /// </summary>
        private int _seqNo;
        private string _line;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion // Private Variables

        #region Constructors

        public Import1Config()
        {
            // ExistsInDatabase tests SeqNo > -1, so this value sends the first Save down the
            // insert path.
            SeqNo = _seqNo = -1; // Default the primary key to -1 to indicate a new row to be inserted
            AddOnInit(true);
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public Import1Config(Import1Config import1config, bool clearPrimaryKey = true) : this()
        {
            if (import1config != null)
            {
                // With the default clearPrimaryKey of true, SeqNo stays -1 and saving the copy
                // inserts a new row. Passing false keeps the source key, so saving the copy
                // updates the same row. A null source skips AddOnInit(false) entirely.
                if (!clearPrimaryKey)
                {
                    SeqNo = _seqNo = import1config.SeqNo;
                }

                // Property and cached field both take the source's current property values. Any
                // unsaved edit to the source's Line therefore becomes the copy's baseline, and
                // Save on the copy will not treat it as a change.
                Line = _line = import1config.Line;
                InsertedBy = _insertedBy = import1config.InsertedBy;
                InsertedDateTime = _insertedDateTime = import1config.InsertedDateTime;
                LastChangedBy = _lastChangedBy = import1config.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = import1config.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by the Get methods; the reader must already be positioned on a row laid out in
        /// BASE_QUERY column order.
        /// </summary>
        internal Import1Config(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initialize this object from the specified SqlDataReader.
        /// </summary>
        /// <param name="rs"></param>
        private void Init(SqlDataReader rs)
        {
            // Setting each property and cached field together resets the change baseline, so after
            // a load or Refresh, Save sees no edit until Line is set again. GetString throws on a
            // database NULL, so columns 1, 2 and 4 must hold values, while the dates at 3 and 5 go
            // through GetNullableDate.
            SeqNo = _seqNo = rs.GetInt32(0);
            Line = _line = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }

        /// <summary>
        /// Copy specified bean into this bean, but preserve some fields/columns
        /// </summary>
        public void Merge(Import1Config import1config)
        {
            // Copies every property except SeqNo and leaves the cached fields untouched. A merged
            // Line that differs from this object's old baseline is therefore written to this
            // object's own row on the next Save. The copied LastChangedDateTime also becomes the
            // value Save matches in its WHERE clause.
            if (import1config != null)
            {
                Line = import1config.Line;
                InsertedBy = import1config.InsertedBy;
                InsertedDateTime = import1config.InsertedDateTime;
                LastChangedBy = import1config.LastChangedBy;
                LastChangedDateTime = import1config.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// The key and audit setters are internal, so code outside this assembly can edit only
        /// Line.
        /// </summary>
        public int SeqNo { get; internal set; }

        public String Line { get; set; }

        public String InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public String LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }


        public override bool IsInsert
        {
            get
            {
                return ! ExistsInDatabase;
            }
        }
        #endregion // Properties

        #region Common Methods

        // -------------------------------------------------------------

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNo.ToString();
            }
        }

        // -------------------------------------------------------------

        public override string DefaultFriendlyName
        {
            get
            {
                return Import1Config.TABLE;
            }
        }

        // -------------------------------------------------------------

        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Both paths run PreSave and then validation unless it is skipped. If the response
            // list already holds an error, they stop before any SQL and before PostSave.
            OperationResponseList operationList = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(operationList, skipValidation);

                        if (! skipValidation) {
                            dataValidator = GetDataValidator();
                            operationList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        if (! operationList.IsError) {
                            // Only Line is compared against its cached value, so the UPDATE
                            // statement gets a SET clause only when Line differs from _line.
                            // isFirst would place commas if more columns were added.
                            bool isFirst = true;

                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[Import1Config] SET ";
            

                            // Example: a row loaded with Line "A", edited to "B", with a
                            // LastChangedDateTime present, builds UPDATE [dbo].[Import1Config] SET
                            // [Line]=@Line WHERE [SeqNo]=@SeqNo AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            if (Line != _line)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Line]=@Line";
                                SqlHelper.AddWithValue(cmd, "@Line", SqlDbType.Char, 64, AbstractBaseModel.EvalSqlString(false, true, Line));
                                changed = true;
                                isFirst = false;

                            }
                            
                        
                            cmd.CommandText += " WHERE [SeqNo]=@SeqNo ";
                            SqlHelper.AddWithValue(cmd, "@SeqNo", SeqNo);
                            // Matching on LastChangedDateTime as well as SeqNo means the update
                            // touches no row if the stored timestamp no longer equals the one this
                            // object holds. A missing timestamp needs IS NULL, because = never
                            // matches NULL in SQL.
                            if (!LastChangedDateTime.HasValue) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // Only execute the SQL if it really changed something..
                            if (changed) {
                                // When nothing changed, no SQL runs and no Save result is added,
                                // but PostSave below is still called. On success, Refresh reloads
                                // every column, so _line equals Line again and an immediate second
                                // Save does nothing.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationList.AddResult("Save", sqlResponse);

                                // Reload, if needed
                                if (! sqlResponse.IsError) {
                                    // Re-query the DB to make sure we have the latest from the server
                                    Refresh();
                                }
                            }

                            PostSave(operationList, skipValidation);
                        } // ! operationList.IsError
                    } else {
                        operationList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // Pre Save..
                        PreSave(operationList, skipValidation);

                        // Validations
                        if (! skipValidation) {
                            dataValidator = GetDataValidator();
                            operationList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (! operationList.IsError) {
                            // Only SeqNo and Line are written. The audit columns get whatever the
                            // table supplies for omitted columns, and Refresh reads those values
                            // back into the object.
                            cmd.CommandText = "INSERT INTO [dbo].[Import1Config] ([SeqNo],[Line]) VALUES (@SeqNo,@Line)";
                        
                            // The key is taken just before the insert as MAX(SeqNo)+1. For
                            // example, if the highest SeqNo is 41, the new row gets 42. It is
                            // assigned to SeqNo before execution, and a failed insert puts SeqNo
                            // back to -1.
                            SeqNo = (int) GetNextIdentity();
                            SqlHelper.AddWithValue(cmd, "@SeqNo", SeqNo);
                            SqlHelper.AddWithValue(cmd, "@Line", SqlDbType.Char, 64, AbstractBaseModel.EvalSqlString(false, true, Line));
                        
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                            operationList.AddResult("Save", sqlResponse);

                            // Reload, if needed
                            if (!sqlResponse.IsError) {
                                // Re-query the DB to make sure we have the latest from the server
                                Refresh();
                            } else {
                                SeqNo = -1;
                            }

                            // Post Save..
                            PostSave(operationList, skipValidation);
                        } // ! operationList.IsError
                    } // ExistsInDatabase
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If an exception is thrown before either path creates the list, a new list is
                // still returned. Its operation is Update or Insert according to the current
                // ExistsInDatabase.
                if (operationList == null) operationList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationList.AddResult("Save", e);
            }
            return operationList;
        }

        // -------------------------------------------------------------

        public override bool Refresh()
        {
            // Reloads by the current SeqNo. It returns false and leaves the object untouched when
            // no row matches, and returns false after logging when an exception occurs.
            bool refreshed = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNo]=@SeqNo";
                    SqlHelper.AddWithValue(cmd, "@SeqNo", SeqNo);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                refreshed = false;
            }
            return refreshed;
        }


        // -------------------------------------------------------------

        public static Import1Config Get(int SeqNo)
        {
            // Returns null both when no row has this SeqNo and when the query fails, so callers
            // cannot tell the two cases apart.
            Import1Config import1config = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNo]=@SeqNo";
                    SqlHelper.AddWithValue(cmd, "@SeqNo", SeqNo);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            import1config = new Import1Config(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                import1config = null;
            }
            return import1config;
        }

        public static List<Import1Config> Get(List<int> SeqNo)
        {
            // SqlHelper.AddSqlInClause builds the condition after the trailing WHERE from the
            // list, using @Param for parameter names. With no ORDER BY, rows come back in the
            // server's order rather than the list's order, and ids with no row are simply absent.
            // Any exception yields an empty list.
            List<Import1Config> lstImport1Config = new List<Import1Config>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNo]", SeqNo);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            lstImport1Config.Add(new Import1Config(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                lstImport1Config = new List<Import1Config>();
            }
            return lstImport1Config;
        }

        public void ResetFromCached()
        {
            // Discards unsaved edits by copying the cached values back. This includes SeqNo, so a
            // key changed since the last load or save returns to its cached value.
            SeqNo = _seqNo;
            Line = _line;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, Delete calls no PreSave. PostDelete runs whenever validation passes,
            // whether or not the DELETE itself reported an error.
            OperationResponseList operationList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (! skipValidation) {
                        dataValidator = GetDataValidator();
                        operationList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (! operationList.IsError) {
                        cmd.CommandText = "DELETE FROM [dbo].[Import1Config] WHERE [SeqNo]=@SeqNo";
                    
                        SqlHelper.AddWithValue(cmd, "@SeqNo", SeqNo);
                    
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationList.AddResult("Delete", sqlResponse);
                        PostDelete(operationList);
                        if (!sqlResponse.IsError) {
                            // Uninitialize on success
                            SeqNo = _seqNo = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e) {
                LOG.Error(e);
                operationList.AddResult("Delete", e);
            }
            return operationList;
        }

        // -------------------------------------------------------------

        public override string ToString()
        {
            return "Import1Config";
        }

        public override bool Equals(Object obj)
        {
            // Equality uses SeqNo alone, so two unsaved objects, both at -1, compare equal.
            // GetHashCode below uses the same key, so the two stay consistent in hashed
            // collections.
            return obj != null && obj is Import1Config && ((Import1Config)obj).SeqNo==SeqNo;
        }

        public override int GetHashCode()
        {
            return SeqNo.GetHashCode();
        }

        /// <summary>
        /// Returns true if this object exists in the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNo > -1;
            }
        }

        /// <summary>
        /// Get next available SeqNo
        /// </summary>
        protected override object GetNextIdentity() {
            using (SqlCommand cmd = DbLogon.SqlCommand) {
                // Because of NOLOCK, uncommitted rows inserted by other sessions are included when
                // computing the maximum.
                cmd.CommandText = "SELECT MAX([SeqNo])+1 FROM [dbo].[Import1Config] WITH(NOLOCK)";
                return SqlHelper.ExecuteScalar<int>(cmd, 1);
            }
        }

        #endregion // Common Methods
    }
}
