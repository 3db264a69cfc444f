using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Data access class that handles all database interactions for the CMCOLDTL database table.
    /// </summary>
    public class CMCOLDTL : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMCOLDTL).FullName);
        public static readonly string TABLE = "CMCOLDTL";

        public static readonly string CN_ColDetailID = "ColDetailID";
        public static readonly string CN_CollectionID = "CollectionID";
        public static readonly string CN_DateAdded = "DateAdded";
        public static readonly string CN_AddedBy = "AddedBy";
        public static readonly string CN_RelatedTable = "RelatedTable";
        public static readonly string CN_RelatedTableID = "RelatedTableID";
        public static readonly string CN_Included = "Included";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int DATEADDED_SIZE = 8;
        public static readonly int ADDEDBY_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here is the order Init reads by index; adding, removing or moving a column
        /// requires changing Init to match.
        /// </summary>
        internal static string BASE_QUERY = "SELECT "
			+ "[CMCOLDTL].[ColDetailID],[CMCOLDTL].[CollectionID],[CMCOLDTL].[DateAdded],[CMCOLDTL].[AddedBy],[CMCOLDTL].[RelatedTable],[CMCOLDTL].[RelatedTableID],[CMCOLDTL].[Included],[CMCOLDTL].[InsertedBy],[CMCOLDTL].[InsertedDateTime],[CMCOLDTL].[LastChangedBy],[CMCOLDTL].[LastChangedDateTime] "
			+ "FROM [dbo].[CMCOLDTL] WITH(NOLOCK) ";

        #region ---things to cache for reverting back to previous instance---

        private int _colDetailID = 0;
        private int _collectionID = 0;
        private Date _dateAdded = null;
        private string _addedBy = "";
        private byte _relatedTable = 0;
        private int _relatedTableID = 0;
        private bool _included = false;
        private string _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public CMCOLDTL()
        {
            // Setting each property and its cached field together means a new instance starts with
            // nothing to revert and compares as unchanged.
            ColDetailID = _colDetailID = 0;
            CollectionID = _collectionID = 0;
            DateAdded = _dateAdded = null;
            AddedBy = _addedBy = "";
            RelatedTable = _relatedTable = 0;
            RelatedTableID = _relatedTableID = 0;
            Included = _included = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        } //end: Constructor
        /// <summary>
        /// Clone Constructor: This will load the object with the same data as the param object.
        /// </summary>
        /// <param name="cmcoldtl">Object instance to get data from</param>
        /// <param name="clearPrimaryKey">if true, the primary key from the parameter object will not be 
        /// loaded into the new object instance. This effectively makes it a new object.</param>
        public CMCOLDTL(CMCOLDTL cmcoldtl, bool clearPrimaryKey = true)
            : this()
        {
            if (cmcoldtl != null)
            {
                // By default the key stays 0, so the copy counts as a new record and saving it
                // inserts a new row instead of updating the source row.
                if (!clearPrimaryKey)
                {
                    ColDetailID = _colDetailID = cmcoldtl.ColDetailID;
                }
                CollectionID = _collectionID = cmcoldtl.CollectionID;
                DateAdded = _dateAdded = cmcoldtl.DateAdded;
                AddedBy = _addedBy = cmcoldtl.AddedBy;
                RelatedTable = _relatedTable = cmcoldtl.RelatedTable;
                RelatedTableID = _relatedTableID = cmcoldtl.RelatedTableID;
                Included = _included = cmcoldtl.Included;
                InsertedBy = _insertedBy = cmcoldtl.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmcoldtl.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmcoldtl.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmcoldtl.LastChangedDateTime;
                // AddOnInit is called only when a source is given; with null the instance stays as
                // the base constructor left it.
                AddOnInit(false);
            }
        } //end: Clone Constructor
        /// <summary>
        /// Initializing Constructor.
        /// </summary>
        /// <param name="rs">SqlDataReader instance to get data from</param>
        internal CMCOLDTL(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        } //end: Init Constructor

        /// <summary>
        /// Initializes all member variables using the passed in SqlDataReader. Indexer values
        /// must line up (be in the same order as) the SELECT columns list in the BASE_QUERY member
        /// variable.
        /// </summary>
        /// <param name="rs">initialized SqlDataReader</param>
        private void Init(SqlDataReader rs)
        {
            // Indexes 0 to 10 follow the SELECT list in BASE_QUERY; reading each value into both
            // the property and its cached field marks the loaded state as unchanged for the next
            // Save.
            ColDetailID = _colDetailID = rs.GetInt32(0);
            CollectionID = _collectionID = rs.GetInt32(1);
            // DateAdded is read as a string and parsed into a Date, and Included is read as a byte
            // and converted to bool with false as the fallback, so these columns must keep those
            // storage types for the Get calls to work.
            DateAdded = _dateAdded = Date.DateFromString(rs.GetString(2));
            AddedBy = _addedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            RelatedTable = _relatedTable = rs.GetByte(4);
            RelatedTableID = _relatedTableID = rs.GetInt32(5);
            Included = _included = Utilities.ConvertType<bool>(rs.GetByte(6), false);
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            // The audit date columns may be null, so they go through the nullable helper instead
            // of a direct typed read.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        } //end: Init

        /// <summary>
        /// Performs an in-place merge with the passed in instance. All members from the passed in instance 
        /// will overwrite the members of this instance--unless the code in this method has been changed to 
        /// not do a certain member or members.
        /// </summary>
        /// <param name="cmcoldtl">Instance to merge with.</param>
        public void Merge(CMCOLDTL cmcoldtl)
        {
            // Merge sets only the properties, not the cached fields, so merged values count as
            // changes on the next Save and can be undone with ResetFromCached. ColDetailID is
            // never merged, so the row that gets updated does not change.
            if (cmcoldtl != null)
            {
                CollectionID = cmcoldtl.CollectionID;
                DateAdded = cmcoldtl.DateAdded;
                AddedBy = cmcoldtl.AddedBy;
                RelatedTable = cmcoldtl.RelatedTable;
                RelatedTableID = cmcoldtl.RelatedTableID;
                Included = cmcoldtl.Included;
                InsertedBy = cmcoldtl.InsertedBy;
                InsertedDateTime = cmcoldtl.InsertedDateTime;
                LastChangedBy = cmcoldtl.LastChangedBy;
                LastChangedDateTime = cmcoldtl.LastChangedDateTime;
            } 
            AddOnInit(false);
        } //end: Merge


        #region ---Public Properties---
        /// <summary>Get/set Unsigned Int property ColDetailID</summary>
        public int ColDetailID { get; internal set; }
        /// <summary>Get/set Unsigned Int property CollectionID</summary>
        public int CollectionID { get; set; }
        /// <summary>Get/set Date property DateAdded</summary>
        public Date DateAdded { get; set; }
        /// <summary>Get/set VarChar(100) property AddedBy</summary>
        public string AddedBy { get; set; }
        /// <summary>Get/set Unsigned TinyInt property RelatedTable</summary>
        public byte RelatedTable { get; set; }
        /// <summary>Get/set Unsigned Int property RelatedTableID</summary>
        public int RelatedTableID { get; set; }
        /// <summary>Get/set Bit property Included</summary>
        public bool Included { get; set; }
        /// <summary>Get/set VarChar(100) property InsertedBy</summary>
        public string InsertedBy { get; internal set; }
        /// <summary>Get/set Date property InsertedDateTime</summary>
        public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>Get/set VarChar(100) property LastChangedBy</summary>
        public string LastChangedBy { get; internal set; }
        /// <summary>Get/set Date property LastChangedDateTime</summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion ---Public Properties---


        #region ---Public Methods---
        /// <summary>
        /// Checks whether or not this object instance exists in the database. This is determined by
        /// ColDetailID set to zero or not.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A key of 0 means not yet saved, which is why Save inserts for 0 and updates
            // otherwise.
            get { return (ColDetailID != 0); }
        } //end: ExistsInDatabase

        /// <summary>
        /// Checks whether or not an operation performed on this object instance would result in an 
        /// INSERT operation. True if the ColDetailID property of this instance is 0, False otherwise.
        /// </summary>
        public override bool IsInsert { get { return (!ExistsInDatabase); } }

        /// <summary>
        /// Gets the human readable identifier for a record
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return ColDetailID.ToString();
            }
        }

        /// <summary>
        /// Gets the friendly name for the record type
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return CMCOLDTL.TABLE; }
        }

        /// <summary>
        /// Performs a database save action for this object instance. If EXISTS_IN_DATABASE is True, an
        /// UPDATE statement will be constructed for saving, otherwise an INSERT statement will be constructed.
        /// </summary>
        /// <param name="skipValidation">Indicates whether or not to skip validation before the save. Defauls to false.</param>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The list is created only inside each branch; if an exception is thrown before that,
            // the catch block creates it.
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        //UPDATE [table] SET x=@x,y=@y WHERE id=@id
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation so any values it sets are validated and
                        // saved.
                        PreSave(operationResponseList, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        if (!operationResponseList.IsError)
                        {
                            bool firstCol = true;
                            bool updateRequired = false;

                            cmd.CommandText = "UPDATE [dbo].[CMCOLDTL] SET ";

                            // Each field is compared with its cached value from the last load, so
                            // only changed columns are written. InsertedBy, InsertedDateTime,
                            // LastChangedBy and LastChangedDateTime are never sent, so those
                            // columns are left to the database side and read back by Refresh.
                            if (this.CollectionID != _collectionID)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[CollectionID]=@CollectionID";
                                SqlHelper.AddWithValue(cmd, "@CollectionID", CollectionID);
                                updateRequired = true;
                                firstCol = false;
                            }
                            if (this.DateAdded != _dateAdded)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[DateAdded]=@DateAdded";
                                SqlHelper.AddWithValue(cmd, "@DateAdded", DateAdded);
                                updateRequired = true;
                                firstCol = false;
                            }
                            if (this.AddedBy != _addedBy)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[AddedBy]=@AddedBy";
                                SqlHelper.AddWithValue(cmd, "@AddedBy", SqlDbType.VarChar, (100), CMCOLDTL.EvalSqlString(false, true, AddedBy));
                                updateRequired = true;
                                firstCol = false;
                            }
                            if (this.RelatedTable != _relatedTable)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[RelatedTable]=@RelatedTable";
                                SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
                                updateRequired = true;
                                firstCol = false;
                            }
                            if (this.RelatedTableID != _relatedTableID)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[RelatedTableID]=@RelatedTableID";
                                SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
                                updateRequired = true;
                                firstCol = false;
                            }
                            if (this.Included != _included)
                            {
                                cmd.CommandText += (firstCol ? "" : ",") + "[Included]=@Included";
                                SqlHelper.AddWithValue(cmd, "@Included", Included);
                                updateRequired = true;
                                firstCol = false;
                            }

                            cmd.CommandText += " WHERE [ColDetailID]=@ColDetailID ";
                            SqlHelper.AddWithValue(cmd, "@ColDetailID", ColDetailID);

                            // The last-changed check makes this an optimistic concurrency guard:
                            // if another writer changed the row since it was loaded, the WHERE
                            // matches nothing and the expected one-row count fails. A null
                            // LastChangedDateTime must use IS NULL, because "= NULL" never matches
                            // in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            
                            // When no tracked field differs from its cached value, no SQL runs, no
                            // "Save" result is added, and PostSave still runs. The WHERE clause is
                            // built either way, but a SET with no columns would be invalid SQL.
                            if (updateRequired)
                            {
                                // The 1 is the expected affected-row count; zero rows means the
                                // row was deleted or its LastChangedDateTime moved since this
                                // instance was loaded.
                                var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponseList.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    // Refresh reloads the row, which resets the cached fields to
                                    // the saved state and picks up the new LastChangedDateTime
                                    // needed by the next update's concurrency check.
                                    Refresh();
                                }
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        //INSERT INTO [table] values SELECT Scope_Identity(), RowCnt
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError)
                        {
                            cmd.CommandText = "INSERT INTO [dbo].[CMCOLDTL] ([CollectionID],[DateAdded],[AddedBy],[RelatedTable],[RelatedTableID],[Included]) VALUES (" 
								+ "@CollectionID,@DateAdded,@AddedBy,@RelatedTable,@RelatedTableID,@Included)";
                            SqlHelper.AddWithValue(cmd,"@CollectionID", CollectionID);
                            SqlHelper.AddWithValue(cmd,"@DateAdded", DateAdded);
                            SqlHelper.AddWithValue(cmd,"@AddedBy", SqlDbType.VarChar, (100), CMCOLDTL.EvalSqlString(false, true, AddedBy));
                            SqlHelper.AddWithValue(cmd,"@RelatedTable", RelatedTable);
                            SqlHelper.AddWithValue(cmd,"@RelatedTableID", RelatedTableID);
                            SqlHelper.AddWithValue(cmd,"@Included", Included);
                            // Only the six data columns are inserted; the key comes back as the
                            // identity value and the audit columns are read back by Refresh.
                            var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // The new identity must be set before Refresh, since Refresh
                                // selects by ColDetailID; with it still 0 the reload would find
                                // nothing.
                                ColDetailID = (int)sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Exceptions are logged and added to the response list, not rethrown, so callers
                // must check the returned list for errors.
                if (operationResponseList == null)
                {
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponseList.AddResult("Save", ex);
            }

            return operationResponseList;
        } //end: Save

        /// <summary>
        /// Performs a Refresh on the members of this object, reloading them from the database.
        /// </summary>
        public override bool Refresh()
        {
            var success = false;

            try 
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ColDetailID]=@ColDetailID";
                    SqlHelper.AddWithValue(cmd, "@ColDetailID", ColDetailID);

                    using (var rs = cmd.ExecuteReader())
                    {
                        // If no row matches, for example with key 0 or after a delete, the fields
                        // keep their values and false is returned.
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
                // Errors are logged and turn into false, so a failed reload looks the same to the
                // caller as a missing row.
                success = false;
            }

            return success;
        } //end: Refresh

        /// <summary>
        /// Static factory method that constructs an object instance from the record with the matching ColDetailID. 
        /// If no matching record is found, null will be returned.
        /// </summary>
        public static CMCOLDTL Get(int ColDetailID)
        {
            CMCOLDTL instance = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ColDetailID]=@ColDetailID";
                    SqlHelper.AddWithValue(cmd, "@ColDetailID", ColDetailID);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            instance = new CMCOLDTL(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Both a missing row and a database error give null.
                instance = null;
            }

            return instance;
        } //end: Get

        /// <summary>
        /// Static search method that constructs an object instance for each record that has a primary key 
        /// in the ColDetailID List parameter. If no matching records are found, an empty list will be returned.
        /// </summary>
        public static List<CMCOLDTL> Get(List<int> ColDetailID)
        {
            List<CMCOLDTL> objects = new List<CMCOLDTL>();
            
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // Builds a parameterized IN clause over the given keys; rows come back in
                    // database order and keys with no row are left out.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[ColDetailID]", ColDetailID, false, false);

                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objects.Add(new CMCOLDTL(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any error the partial results are thrown away and an empty list is returned.
                objects = new List<CMCOLDTL>();
            }

            return objects;
        } //end: Get

        /// <summary>
        /// Restores current state to the last know cached state. Useful for undoing unsaved modifications.
        /// </summary>
        public void ResetFromCached()
        {
            // The key is restored as well, so after a failed insert or an undone change the
            // instance goes back to the last loaded or saved state.
            ColDetailID = _colDetailID;
            CollectionID = _collectionID;
            DateAdded = _dateAdded;
            AddedBy = _addedBy;
            RelatedTable = _relatedTable;
            RelatedTableID = _relatedTableID;
            Included = _included;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        } //end: ResetFromCached

        /// <summary>
        /// Performs a database delete operation for this instance.
        /// </summary>
        /// <param name="skipValidation">Indicates whether or not to skip validation before the delete. Defauls to false.</param>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponseList.IsError)
                    {
                        //DELETE FROM [table] WHERE id=@id
                        cmd.CommandText = "DELETE FROM [dbo].[CMCOLDTL] WHERE [ColDetailID]=@ColDetailID";
                        SqlHelper.AddWithValue(cmd, "@ColDetailID", ColDetailID);

                        var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", sqlResponse);

                        // PostDelete runs whether or not the delete SQL succeeded; it is given the
                        // response list so it can check the result.
                        PostDelete(operationResponseList);

                        if (!sqlResponse.IsError)
                        {
                            // After a successful delete the key and audit fields are cleared but
                            // the data fields are kept, so saving again inserts a new row with the
                            // same data.
                            ColDetailID = _colDetailID = 0;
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
                operationResponseList.AddResult("Delete", ex);
            }

            return operationResponseList;
        } //end: Delete

        /// <summary>
        /// Returns the string name of this Type.
        /// </summary>
        /// <returns>object's type name</returns>
        public override string ToString()
        {
            return "CMCOLDTL";
        } //end: ToString

        /// <summary>
        /// Determines equality by comparing a passed in object to this instance. If the instance types and 
        /// primary key(s) are the same, True is returned, otherwise False is returned.
        /// </summary>
        /// <param name="obj">instance to compare to this instance</param>
        /// <returns>Equal/NotEqual</returns>
        public override bool Equals(object obj)
        {
            // Equality uses only the key, so every unsaved instance (key 0) equals every other
            // unsaved instance, and the hash code changes once an insert assigns a key.
            return (obj != null && obj is CMCOLDTL && ((CMCOLDTL)obj).ColDetailID == ColDetailID);
        } //end: Equals

        /// <summary>
        /// Returns this instance's primary key.
        /// </summary>
        public override int GetHashCode()
        {
            return ColDetailID.GetHashCode();
        } //end: GetHashCode

        #region Pre and Post Save/Delete

        /// <summary>
        /// Pre save implementation
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // Only inserts stamp AddedBy and DateAdded, so an update keeps the original adder and
            // date. Because this runs before validation, the validator sees the stamped values.
            if (!ExistsInDatabase)
            {
                AddedBy = DbLogon.Username;
                DateAdded = Date.Now;
            }
        }

        #endregion End: Pre and Post Save/Delete

        #endregion ---Public Methods---


        #region ---Public Static Methods---

        /// <summary>
        /// Returns a collection of CMCOLDTL objects that match the given collectionId
        /// </summary>
        /// <param name="collectionId"></param>
        public static List<CMCOLDTL> GetForProjectHeader(int collectionId)
        {
            var collections = new List<CMCOLDTL>();

            using (var cmd = DbLogon.SqlCommand)
            {
                // Unlike the other lookups, errors here are not caught and go to the caller; no
                // match gives an empty list.
                cmd.CommandText = BASE_QUERY + " WHERE [CollectionID]=@Id";
                SqlHelper.AddWithValue(cmd, "@Id", collectionId);

                using (var rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        collections.Add(new CMCOLDTL(rs));
                    }
                }
            }

            return collections;
        }

        #endregion ---Public Static Methods---
    }
} //end: namespace Zenlavo.Model.Common
