/*
 * Maps rows of the [dbo].[TaxFormStateID] table to objects that can be loaded, inserted, updated
 * and deleted. Each row holds a two-character state, an identifier of up to 15 characters, a
 * Post1099 flag and audit columns. Every instance keeps its public properties alongside private
 * cached copies of the values last read from or written to the table. Save compares the two sets
 * to build an UPDATE that touches only changed columns, and ResetFromCached copies the cache back.
 * SeqNum decides identity: zero means not yet stored, so Save inserts and Delete does nothing.
 * Database failures are logged and returned as response entries, null, false or empty collections
 * rather than thrown.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;


namespace Zenlavo.Model.Common
{
    /// <summary>
    /// <para>
    /// Stores 1099 tax form related infromation.  Contains ONLY "StateTaxId" records for States in which we file 1099 forms.
    /// </para>
    /// </summary>
    public class TaxFormStateID : AbstractModel
    {
        /// <summary>
        /// Logging utility
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TaxFormStateID).FullName);

        #region TABLE AND COLUMN METADATA

        /// <summary>
        /// SQL Table Name
        /// </summary>
        public static readonly string TABLE = "TaxFormStateID";

        /// <summary>
        /// Column Name ('SeqNum').
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Column Name ('State').
        /// </summary>
        public static readonly string CN_State = "State";
        /// <summary>
        /// Column Name ('Id').
        /// </summary>
        public static readonly string CN_Id = "Id";
        /// <summary>
        /// Column Name ('Post1099').
        /// </summary>
        public static readonly string CN_Post1099 = "Post1099";
        /// <summary>
        /// Column Name ('InsertedBy').
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// Column Name ('InsertedDateTime').
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// Column Name ('LastChangedBy').
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// Column Name ('LastChangedDateTime').
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Column size for 'State'.
        /// </summary>
        public static readonly int STATE_SIZE = 2;
        /// <summary>
        /// Column size for 'Id'.
        /// </summary>
        public static readonly int ID_SIZE = 15;
        /// <summary>
        /// Column size for 'InsertedBy'.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// Column size for 'LastChangedBy'.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion /* TABLE AND COLUMN METADATA */

        #region BASE QUERY STRING

        /// <summary>
        /// The SELECT list order fixes the ordinals that Init reads (0 SeqNum through 7
        /// LastChangedDateTime), so reordering a column here requires the same change in Init.
        /// Callers append their own WHERE text, which is why the string ends with a space.
        /// WITH(NOLOCK) lets reads see rows from uncommitted transactions.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [TaxFormStateID].[SeqNum],[TaxFormStateID].[State],[TaxFormStateID].[Id],[TaxFormStateID].[Post1099],[TaxFormStateID].[InsertedBy],[TaxFormStateID].[InsertedDateTime],[TaxFormStateID].[LastChangedBy],[TaxFormStateID].[LastChangedDateTime] FROM [dbo].[TaxFormStateID] WITH(NOLOCK) ";

        #endregion /* BASE QUERY STRING */

        #region CACHED DATA VARIABLES

        /// <summary>
        /// Snapshot of the last values loaded from or written to the table. Save compares
        /// properties against these to decide which columns go into an UPDATE, and ResetFromCached
        /// restores from them.
        /// </summary>
        private int _seqNum;
        private string _state;
        private string _id;
        private bool _post1099;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion /* CACHED DATA VARIABLES */

        #region FIELDS

        /// <summary>
        /// <para>
        /// [int][IDENTITY][PRIMARY KEY] 
        /// </para>
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// <para>
        /// [varchar](2) 
        /// </para>
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// <para>
        /// [varchar](15) 
        /// </para>
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// <para>
        /// [bit] 
        /// </para>
        /// </summary>
        public bool Post1099 { get; set; }

        /// <summary>
        /// <para>
        /// [varchar](100) 
        /// </para>
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// <para>
        /// [datetime] 
        /// </para>
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// <para>
        /// [varchar](100) 
        /// </para>
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// <para>
        /// [datetime] 
        /// </para>
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }


        #endregion /* FIELDS */

        #region CONSTRUCTORS

        /// <summary>
        /// Builds an unsaved instance: SeqNum 0, so ExistsInDatabase is false and a Save inserts.
        /// Strings start empty rather than null and dates null, with each cached copy set equal so
        /// nothing counts as changed.
        /// </summary>
        public TaxFormStateID()
            : base()
        {
            //Constructor(Blank)
            //Set Cached Variables and UI Bound Properties to Default Values
            SeqNum = 0;
            _seqNum = SeqNum;

            State = string.Empty;
            _state = State;
            Id = string.Empty;
            _id = Id;
            Post1099 = false;
            _post1099 = Post1099;

            InsertedBy = string.Empty;
            _insertedBy = InsertedBy;
            InsertedDateTime = null;
            _insertedDateTime = InsertedDateTime;

            LastChangedBy = string.Empty;
            _lastChangedBy = LastChangedBy;
            LastChangedDateTime = null;
            _lastChangedDateTime = LastChangedDateTime;

            // The blank constructor passes true. The copy, reader and Merge paths pass false after
            // their own assignments.
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey true, the copy keeps SeqNum 0, so saving it inserts a
        /// new row carrying the same State, Id and Post1099. With false it shares the source's
        /// SeqNum and Equals treats the two as the same record.
        /// </summary>
        public TaxFormStateID(TaxFormStateID taxformstateid, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the blank defaults from this() and skips the AddOnInit(false)
            // call below.
            if (taxformstateid != null)
            {
                //Constructor(TaxFormStateID, clearPrimaryKey=true)
                if (!clearPrimaryKey)
                {
                    SeqNum = taxformstateid.SeqNum;
                    _seqNum = SeqNum;
                }
                // Cached copies are set along with the properties, so a copied instance starts
                // with no pending changes relative to its own snapshot.
                State = taxformstateid.State;
                _state = State;
                Id = taxformstateid.Id;
                _id = Id;
                Post1099 = taxformstateid.Post1099;
                _post1099 = Post1099;

                InsertedBy = taxformstateid.InsertedBy;
                _insertedBy = InsertedBy;
                InsertedDateTime = taxformstateid.InsertedDateTime;
                _insertedDateTime = InsertedDateTime;

                LastChangedBy = taxformstateid.LastChangedBy;
                _lastChangedBy = LastChangedBy;
                LastChangedDateTime = taxformstateid.LastChangedDateTime;
                _lastChangedDateTime = LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Runs this() first, so defaults and AddOnInit(true) happen before Init overwrites every
        /// field from the current reader row. The caller must already have called Read.
        /// </summary>
        internal TaxFormStateID(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Loads the reader's current row into both the properties and the cached copies, so after
        /// Init the instance has no pending changes. It is shared by the reader constructor and
        /// Refresh.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = rs.GetInt32(0);
            _seqNum = SeqNum;
            // State and Id pass through EvalStringIgnoreTab on load. Save compares these loaded
            // values with the properties, so the column is rewritten only when the property
            // differs from the loaded text.
            State = rs.GetString(1).EvalStringIgnoreTab();
            _state = State;
            Id = rs.GetString(2).EvalStringIgnoreTab();
            _id = Id;
            Post1099 = rs.GetBoolean(3);
            _post1099 = Post1099;

            // GetString throws on a database NULL, so this read expects InsertedBy and
            // LastChangedBy to hold values in every row loaded.
            InsertedBy = rs.GetString(4).EvalStringIgnoreTab();
            _insertedBy = InsertedBy;
            // The audit dates use GetNullableDate and may load as null.
            InsertedDateTime = rs.GetNullableDate(5);
            _insertedDateTime = InsertedDateTime;

            LastChangedBy = rs.GetString(6).EvalStringIgnoreTab();
            _lastChangedBy = LastChangedBy;
            LastChangedDateTime = rs.GetNullableDate(7);
            _lastChangedDateTime = LastChangedDateTime;
        }

        #endregion /* CONSTRUCTORS */

        #region INSTANCE METHODS

        /// <summary>
        /// Copies every non-key property from another instance but leaves SeqNum and the cached
        /// copies alone. A later Save on this instance therefore writes the merged State, Id and
        /// Post1099 wherever they differ from the snapshot.
        /// </summary>
        public void Merge(TaxFormStateID taxformstateid)
        {
            //Merge method
            //Copy objectForMerge instance into this 'current' context; similar to Constructor(TaxFormStateID)
            if (taxformstateid != null)
            {
                State = taxformstateid.State;
                Id = taxformstateid.Id;
                Post1099 = taxformstateid.Post1099;
                // The audit fields copied here include LastChangedDateTime, which Save uses in its
                // WHERE clause. After a merge, the update matches only if the row's timestamp
                // equals the merged value.
                InsertedBy = taxformstateid.InsertedBy;
                InsertedDateTime = taxformstateid.InsertedDateTime;
                LastChangedBy = taxformstateid.LastChangedBy;
                LastChangedDateTime = taxformstateid.LastChangedDateTime;
                AddOnInit(false);
            }
            else
            {
                // AddOnInit(false) is called whether or not a source was given.
                AddOnInit(false);
            }
        }

        #endregion /* INSTANCE METHODS */

        #region ABSTACT BASE MODEL OVERRIDES

        /// <summary>
        /// Indicates if the instance exists in the backing datastore (e.g. Database table).
        /// </summary>
        public override bool ExistsInDatabase
        {
            // Identity values assigned by the database are non-zero, so zero is reserved for not
            // stored. Delete resets SeqNum to 0 so a deleted instance reads as new again.
            get { return (SeqNum != 0); }
        }

        /// <summary>
        /// Indiates if the instance if being inserted (i.e. instance does not correlate to an existing row in a table).
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An unsaved instance reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }//end-DefaultFriendlyIdentity

        /// <summary>
        /// Transaction save.  Executes an 'insert' or an 'update' 
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // This stays null only if an exception occurs before either branch creates it, for
            // example when obtaining the command fails. The catch block handles that case.
            OperationResponseList overallResponse = null;

            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch is chosen from SeqNum. For example, a copy made with
                    // clearPrimaryKey true has SeqNum 0 and takes the insert path even though its
                    // source exists.
                    if (ExistsInDatabase)
                    {
                        //Request to save an EXISTING instance (i.e. 'update')
                        overallResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and may add errors to overallResponse.
                        // The IsError check below sees both, and either one stops any SQL from
                        // running.
                        PreSave(overallResponse, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            overallResponse.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!overallResponse.IsError)
                        {
                            // isFirstField decides whether a comma precedes each SET item.
                            // updateRequired records that at least one column differs from the
                            // cached snapshot.
                            bool isFirstField = true;
                            bool updateRequired = false;
                            cmd.CommandText = "UPDATE [dbo].[TaxFormStateID] SET ";
                            // Only State, Id and Post1099 can be written by an update. The audit
                            // columns and SeqNum are never part of the SET list.
                            if (State != _state)
                            {
                                cmd.CommandText += (isFirstField ? "" : ",") + "[State]=@State";
                                // The value is sent as VARCHAR sized by STATE_SIZE after
                                // EvalSqlString with allowNull false and forceUpperCase true. The
                                // Refresh after a successful update reloads whatever the table
                                // then holds.
                                SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, TaxFormStateID.STATE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: State));
                                updateRequired = true;
                                isFirstField = false;
                            }
                            if (Id != _id)
                            {
                                cmd.CommandText += (isFirstField ? "" : ",") + "[Id]=@Id";
                                SqlHelper.AddWithValue(cmd, "@Id", SqlDbType.VarChar, TaxFormStateID.ID_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Id));
                                updateRequired = true;
                                isFirstField = false;
                            }
                            // Example: if State and Post1099 changed, the text becomes "UPDATE
                            // [dbo].[TaxFormStateID] SET [State]=@State,[Post1099]=@Post1099 WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
                            if (Post1099 != _post1099)
                            {
                                cmd.CommandText += (isFirstField ? "" : ",") + "[Post1099]=@Post1099";
                                SqlHelper.AddWithValue(cmd, "@Post1099", Post1099);
                                updateRequired = true;
                                isFirstField = false;
                            }

                            // The WHERE text is appended even when nothing changed. In that case
                            // the command is simply never executed.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // The row is matched only while its LastChangedDateTime still equals
                            // the value this instance holds, or both are null. An update made
                            // elsewhere since the last load therefore leaves the row untouched by
                            // this statement.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // With no changed columns, no SQL is sent and no "Save" result is
                            // added, but PostSave still runs.
                            if (updateRequired)
                            {
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
                                overallResponse.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Refresh reloads every column, including the audit values,
                                    // and resets the cached copies so the next Save sees no
                                    // changes.
                                    Refresh();
                                }
                            }
                            // PostSave is reached only when PreSave and validation produced no
                            // error, whether or not the update ran or succeeded.
                            PostSave(overallResponse, skipValidation);
                        }
                    }
                    else
                    {
                        //Request to save a NEW instance (i.e. 'insert')
                        overallResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(overallResponse, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            overallResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!overallResponse.IsError)
                        {
                            // Only State, Id and Post1099 are supplied. SeqNum comes back as the
                            // identity, and the audit columns are read back by the Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[TaxFormStateID] ([State],[Id],[Post1099]) VALUES (@State,@Id,@Post1099)";

                            SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, TaxFormStateID.STATE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: State));
                            SqlHelper.AddWithValue(cmd, "@Id", SqlDbType.VarChar, TaxFormStateID.ID_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Id));
                            SqlHelper.AddWithValue(cmd, "@Post1099", Post1099);

                            // The returned identity is assigned to SeqNum before Refresh, because
                            // Refresh does nothing while SeqNum is 0.
                            var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            overallResponse.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                /*
                                 * Because the insert command did not error the SqlCommand's transactional work succeeded.  Update the local values/refresh.
                                 * 
                                 * (a)  Update the current cached variable values to reflect those in the database.
                                 */
                                SeqNum = response.Identity;
                                // Refresh loads the new row through Init, setting _seqNum and the
                                // other cached copies to the stored values.
                                Refresh();
                            }
                            // PostSave runs after the insert attempt even when the insert reported
                            // an error.
                            PostSave(overallResponse, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the exception occurred after Refresh or the identity assignment,
                // ExistsInDatabase may already be true, so the operation type recorded here
                // follows the current SeqNum.
                if (overallResponse == null)
                {
                    overallResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                overallResponse.AddResult("Save", e);
            }
            return overallResponse;
        }

        /// <summary>
        /// Reloads this instance from its row by SeqNum, overwriting both properties and cached
        /// copies. It returns false without querying when SeqNum is zero or negative. It also
        /// returns false when no row matches, leaving the fields unchanged, or when an exception is
        /// logged.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;
            if (SeqNum > 0)
            {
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
                                result = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
                    result = false;
                }
            }
            return result;
        }

        #endregion /* ABSTACT BASE MODEL OVERRIDES */

        #region STATIC METHODS

        /// <summary>
        /// Returns the row with the given SeqNum, or null when no row matches or the query fails. A
        /// failure is logged but otherwise looks the same as a missing row.
        /// </summary>
        public static TaxFormStateID Get(int SeqNum)
        {
            TaxFormStateID taxformstateidForResult = null;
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
                            taxformstateidForResult = new TaxFormStateID(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                taxformstateidForResult = null;
            }
            return taxformstateidForResult;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the list, in whatever order the database returns
        /// them. A failure is logged and yields an empty list, indistinguishable from no matches.
        /// </summary>
        public static List<TaxFormStateID> Get(List<int> SeqNum)
        {
            List<TaxFormStateID> result = new List<TaxFormStateID>(); ;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause appends the condition on [SeqNum] after "WHERE "
                    // using parameters named from "@Param" for the list values.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new TaxFormStateID(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new List<TaxFormStateID>();
            }
            return result;
        }

        #endregion /* STATIC METHODS */

        #region Resetters

        /// <summary>
        /// Discards unsaved edits by copying the cached snapshot back into every property,
        /// including SeqNum and the audit fields. After Merge, which leaves the cache untouched,
        /// this restores the values the instance had before the merge.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;

            State = _state;
            Id = _id;
            Post1099 = _post1099;

            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        #endregion /* Resetters */

        /// <summary>
        /// Transaction delete.  Executes an 'delete' for the supplied instance.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is created up front, so an instance with SeqNum 0 gets back an empty
            // Delete response without any validation or SQL.
            OperationResponseList overallResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            if (SeqNum != 0)
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Validation runs only when not skipped. An error from it prevents the
                        // DELETE.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            overallResponse.Validation = validator.Validate(ModelOperation.Delete);
                        }

                        if (!overallResponse.IsError)
                        {
                            cmd.CommandText = "DELETE FROM [dbo].[TaxFormStateID] WHERE [SeqNum]=@SeqNum";

                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                            overallResponse.AddResult("Delete", response);
                            // PostDelete is called with the response before the error check below,
                            // so it runs for both successful and failed deletes.
                            PostDelete(overallResponse);
                            // On success the key and audit fields and their caches are reset,
                            // while State, Id and Post1099 are kept. A later Save on this instance
                            // therefore inserts a new row with those values.
                            if (!response.IsError)
                            {
                                /*
                                 * Because the delete command did not error the SqlCommand's transactional work succeeded.  Update the local values/refresh.
                                 * 
                                 * (a)  Update the current cached variable values to reflect those in the database.
                                 * (b)  Update the current instance's properties to its "non-existance/fresh" state.
                                 */
                                SeqNum = 0;
                                _seqNum = SeqNum;

                                InsertedBy = string.Empty;
                                _insertedBy = InsertedBy;
                                InsertedDateTime = null;
                                _insertedDateTime = InsertedDateTime;
                                LastChangedBy = string.Empty;
                                _lastChangedBy = LastChangedBy;
                                LastChangedDateTime = null;
                                _lastChangedDateTime = LastChangedDateTime;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
                    overallResponse.AddResult("Delete", e);
                }
            }
            return overallResponse;
        }

        #region OVERRIDDEN System.Object METHODS

        /// <summary>
        /// Returns the type name only, not any field values.
        /// </summary>
        public override string ToString()
        {
            return "TaxFormStateID";
        }

        /// <summary>
        /// Equality is by SeqNum alone, so two unsaved instances (both 0) compare equal, and a copy
        /// made with clearPrimaryKey false equals its source.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is TaxFormStateID) && ((TaxFormStateID)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Matches Equals by hashing SeqNum. The hash therefore changes when Save assigns an
        /// identity or Delete resets SeqNum to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion /* OVERRIDDEN System.Object METHODS */

        /// <summary>
        /// Loads every row of the table with no filter. A failure is logged and yields an empty
        /// collection.
        /// </summary>
        public static ObservableCollection<TaxFormStateID> GetAll()
        {
            ObservableCollection<TaxFormStateID> result = new ObservableCollection<TaxFormStateID>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY is used as is, so no WHERE clause is present and the row order is
                    // whatever the database returns.
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new TaxFormStateID(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new ObservableCollection<TaxFormStateID>();
            }
            return result;
        }
    }
}
