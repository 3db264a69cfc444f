/*
 * Maps one row of the ConfigFields table to an object and reads and writes it with parameterized
 * SQL commands taken from DbLogon. Each column has a public property for its current value and a
 * private backing field for the value as last loaded, copied or saved. Save compares the two to
 * decide which columns go into an UPDATE, and ResetFromCached copies the backing fields back into
 * the properties. A SeqNum of zero marks an object that is not yet stored, so Save inserts it
 * instead of updating. Refresh and the reader constructor both load through Init, which depends on
 * the column order of BASE_QUERY.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Instances are identified by SeqNum alone: equality, hash code, friendly identity and every
    /// SQL key condition use it.
    /// </summary>
    public class ConfigFields: AbstractModel
    {
        #region class members
        /// <summary>
        /// Every method that catches an exception logs it here before turning it into a return
        /// value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ConfigFields).FullName);

        public static readonly string TABLE = "ConfigFields";

        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_HeaderField = "HeaderField";
        public static readonly string CN_ExclusiveTo = "ExclusiveTo";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// HEADERFIELD_SIZE and EXCLUSIVETO_SIZE match the lengths 50 and 3 passed for the VarChar
        /// parameters in Save.
        /// </summary>
        public static readonly int HEADERFIELD_SIZE = 50;
        public static readonly int EXCLUSIVETO_SIZE = 3;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// These hold the values as last read from the database or copied in. They differ from the
        /// properties only after a caller edits a property or calls Merge, and that difference is
        /// what Save writes.
        /// </summary>
        private int _seqNum;
        private string _headerField;
        private string _exclusiveTo;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion class members

        #region ctors

        public ConfigFields(): base()
        {
            // Each property and its backing field start equal, so a new object has no pending
            // changes, and SeqNum 0 makes ExistsInDatabase false.
            SeqNum = _seqNum = 0;
            HeaderField = _headerField = "";
            ExclusiveTo = _exclusiveTo = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copies every column. With clearPrimaryKey left at true, SeqNum stays 0 from the chained
        /// constructor, so saving the copy inserts a new row instead of updating the source row.
        /// </summary>
        public ConfigFields(ConfigFields configfields, bool clearPrimaryKey=true)
            :this()
        {
            // A null source keeps the defaults from the chained constructor and skips the second
            // AddOnInit call.
            if (configfields != null)
            {
                if (!clearPrimaryKey) SeqNum = _seqNum = configfields.SeqNum;
                HeaderField = _headerField = configfields.HeaderField;
                ExclusiveTo = _exclusiveTo = configfields.ExclusiveTo;
                InsertedBy = _insertedBy = configfields.InsertedBy;
                InsertedDateTime = _insertedDateTime = configfields.InsertedDateTime;
                LastChangedBy = _lastChangedBy = configfields.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = configfields.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Get calls this while the reader is positioned on a row. The chained constructor sets the
        /// defaults first, and Init then overwrites them from the row.
        /// </summary>
        internal ConfigFields(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 0 to 6 follow the column order in BASE_QUERY, so adding or reordering columns
        /// there needs the same change here. Properties and backing fields are set together, which
        /// discards any pending edits. Columns 1, 2, 3 and 5 are read with GetString, which throws
        /// on a database NULL; only the two dates go through GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            HeaderField = _headerField = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ExclusiveTo = _exclusiveTo = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Sets only the properties, not the backing fields, so merged values that differ from the
        /// loaded ones count as changes at the next Save. SeqNum is never taken from the source,
        /// and AddOnInit runs even when the source is null.
        /// </summary>
        public void Merge(ConfigFields configfields)
        {
            if (configfields != null)
            {
                HeaderField = configfields.HeaderField;
                ExclusiveTo = configfields.ExclusiveTo;
                InsertedBy = configfields.InsertedBy;
                InsertedDateTime = configfields.InsertedDateTime;
                LastChangedBy = configfields.LastChangedBy;
                LastChangedDateTime = configfields.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion ctors

        #region public properties

        public int SeqNum { get; internal set; }

        public string HeaderField { get; set; }

        public string ExclusiveTo { get; set; }

        public string InsertedBy { get; internal set; }

        /// <summary>
        /// DataBase Time
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// DataBase Time
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion public properties
        #region virtual functions

        /// <summary>
        /// Zero means not stored. Delete resets SeqNum to zero, so a deleted object reports false
        /// here and a later Save inserts it again.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }
        
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        
        public override string DefaultFriendlyIdentity 
        {
            get 
            {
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
        /// Saves as an UPDATE when the record already has a key, otherwise as an INSERT. Any
        /// exception is logged and added to the returned list instead of being thrown. If the
        /// exception happens before responseList is assigned, for example while getting the
        /// command, responseList is created in the catch.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until one of the two branches creates it; the catch relies on that to
            // know whether it must build a list itself.
            OperationResponseList responseList = null;
            IDataValidator validation = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    // USE OPERATING UPDATE
                    if (ExistsInDatabase)
                    {
                        // On the update path PreSave runs before validation, and the SQL is built
                        // only when neither has put an error into the list.
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(responseList, skipValidation);
                        if (!skipValidation)
                        {
                            validation = GetDataValidator();
                            responseList.Validation = validation.Validate(ModelOperation.Update);
                        }
                        if (!responseList.IsError)
                        {
                            // first controls the comma between SET items, and changed records
                            // whether any column differs. Example: with both columns edited, the
                            // text becomes SET
                            // [HeaderField]=@HeaderField,[ExclusiveTo]=@ExclusiveTo WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            bool first = true;
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[ConfigFields] SET ";
                            
                            // Only HeaderField and ExclusiveTo can be written here; the audit
                            // columns never appear in the SET list.
                            if (HeaderField != _headerField)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HeaderField]=@HeaderField";
                                SqlHelper.AddWithValue(cmd, "@HeaderField", System.Data.SqlDbType.VarChar, 50, EvalSqlString(false, true, HeaderField));
                                changed = true; first = false;
                            }
                            if (ExclusiveTo != _exclusiveTo)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ExclusiveTo]=@ExclusiveTo";
                                SqlHelper.AddWithValue(cmd, "@ExclusiveTo", System.Data.SqlDbType.VarChar, 3, EvalSqlString(false, true, ExclusiveTo));
                                changed = true; first = false;
                            }
                            // The LastChangedDateTime condition lets the update match only while
                            // the row still carries the timestamp this object loaded, so a row
                            // changed elsewhere since the last load or Refresh is not overwritten.
                            // SQL equality never matches NULL, which is why a null timestamp uses
                            // the separate IS NULL form.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            if (LastChangedDateTime == null) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column was edited, the command is never executed, yet
                            // PostSave still runs and the list holds no Save result.
                            if (changed)
                            {
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responseList.AddResult("Save", resp);
                                if (!resp.IsError)
                                {
                                    // Reloads the row so the properties and backing fields match
                                    // again, which also picks up the audit values the database now
                                    // holds.
                                    Refresh();
                                }
                            }
                            PostSave(responseList, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert path keeps the same order as the update path: PreSave, then
                        // validation, then the error check.
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responseList, skipValidation);
                        if (!skipValidation)
                        {
                            validation = GetDataValidator();
                            responseList.Validation = validation.Validate(ModelOperation.Insert);
                        }
                        if (!responseList.IsError)
                        {
                            // Only the two editable columns are sent. SeqNum comes back as the
                            // identity value, and Refresh reads the audit columns back.
                            cmd.CommandText = "INSERT INTO [dbo].[ConfigFields] ([HeaderField],[ExclusiveTo]) VALUES (@HeaderField,@ExclusiveTo)";
                            SqlHelper.AddWithValue(cmd, "@HeaderField", System.Data.SqlDbType.VarChar, 50, EvalSqlString(false, true, HeaderField));
                            SqlHelper.AddWithValue(cmd, "@ExclusiveTo", System.Data.SqlDbType.VarChar, 3, EvalSqlString(false, true, ExclusiveTo));
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responseList.AddResult("Save", resp);
                            if (!resp.IsError)
                            {
                                // The key must be assigned before Refresh, because Refresh selects
                                // by SeqNum. It also makes ExistsInDatabase true, so the next Save
                                // updates.
                                SeqNum = resp.Identity;
                                Refresh();
                            }
                            PostSave(responseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // ExistsInDatabase is evaluated at the moment of the failure, so the operation
                // recorded reflects SeqNum as it stands then.
                if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responseList.AddResult("Save", ex);
            }
            return responseList;
        }

        #endregion virtual functions
        #region public functions

        #region Refresh

        /// <summary>
        /// Returns true only when a row with the current SeqNum was read. When no row matches or
        /// the query throws, the object keeps its current values and false is returned; an unsaved
        /// object queries SeqNum 0.
        /// </summary>
        public override bool Refresh()
        {
            bool retStat = false;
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
                            retStat = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retStat = false;
            }
            return retStat;
        }

        #endregion Refresh
        #region Get

        /// <summary>
        /// Returns null both when no row has the key and when the query fails, so the result alone
        /// does not tell the two cases apart.
        /// </summary>
        public static ConfigFields Get(int SeqNum)
        {
            ConfigFields configfields = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read()) configfields = new ConfigFields(rs);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                configfields = null;
            }
            return configfields;
        }

        #region Get (multiple items)

        /// <summary>
        /// Builds the WHERE condition through AddSqlInClause on the given keys. There is no ORDER
        /// BY, so rows come back in whatever order the server returns them, and keys with no row
        /// are simply absent. Any exception yields an empty list.
        /// </summary>
        public static List<ConfigFields> Get(List<int> SeqNum)
        {
            List<ConfigFields> configfields = new List<ConfigFields>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read()) configfields.Add(new ConfigFields(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                configfields = new List<ConfigFields>();
            }
            return configfields;
        }

        #endregion Get (multiple items)
        #endregion Get
        #region ResetFromCached

        /// <summary>
        /// Undoes property edits made since the last load, copy or save by restoring every property
        /// from its backing field, SeqNum included.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            HeaderField = _headerField;
            ExclusiveTo = _exclusiveTo;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        #endregion ResetFromCached
        #region Delete

        /// <summary>
        /// The response list is created before the try, so unlike in Save the catch never has to
        /// build it.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validation = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validation = GetDataValidator();
                        responseList.Validation = validation.Validate(ModelOperation.Delete);
                    }
                    if (!responseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ConfigFields] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responseList.AddResult("Delete", resp);
                        // PostDelete runs after the result is added, whether or not the delete
                        // reported an error.
                        PostDelete(responseList);
                        if (!resp.IsError)
                        {
                            // On success the key and audit values are cleared in both the property
                            // and the backing field, while HeaderField and ExclusiveTo are kept. A
                            // later Save therefore inserts these values as a new row.
                            SeqNum = _seqNum = 0;
                            _insertedBy = "";
                            InsertedBy = _insertedBy;
                            _insertedDateTime = null;
                            InsertedDateTime = _insertedDateTime;
                            _lastChangedBy = "";
                            LastChangedBy = _lastChangedBy;
                            _lastChangedDateTime = null;
                            LastChangedDateTime = _lastChangedDateTime;


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                responseList.AddResult("Delete", ex);
            }
            return responseList;
        }
        #endregion Delete

        #region ToString/Equals/GetHashCode

        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Compares SeqNum only, so two unsaved objects, both with SeqNum 0, are equal whatever
        /// their other values.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null) && (obj is ConfigFields) 
                && (((ConfigFields)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Uses the same key as Equals, so equal objects hash alike. Because SeqNum changes on
        /// insert and on delete, the object's hash changes with it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion ToString/Equals/GetHashCode

        #endregion public functions

        #region internal fuctions
        /// <summary>
        /// The column order here fixes the ordinals Init reads. Callers append a WHERE clause
        /// directly, so the trailing space is needed. WITH(NOLOCK) reads the table without taking
        /// shared locks.
        /// </summary>
        internal static string BASE_QUERY = "SELECT "+
            "[ConfigFields].[SeqNum],"+
            "[ConfigFields].[HeaderField],"+
            "[ConfigFields].[ExclusiveTo],"+
            "[ConfigFields].[InsertedBy],"+
            "[ConfigFields].[InsertedDateTime],"+
            "[ConfigFields].[LastChangedBy],"+
            "[ConfigFields].[LastChangedDateTime] "+
            "FROM [dbo].[ConfigFields] WITH(NOLOCK) ";
        #endregion internal fuctions
    }

}
