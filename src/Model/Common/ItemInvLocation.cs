/*
 * Maps one row of the dbo.ItemInvLocation table, which pairs a SYSTEMREFNUM with a LOCATION code,
 * and loads, saves and deletes that row through parameterized SQL. Each load goes through Init,
 * which fills both the public properties and a private cached copy of each column. Save compares
 * the two copies so that it writes only changed columns, and ResetFromCached copies the cache back
 * to discard edits. A SEQNUM of zero marks a record not yet stored, so Save inserts it, takes the
 * identity value as its key and then calls Refresh to reload the row. Updates also match on
 * LastChangedDateTime, so a row changed since it was loaded is not overwritten. The database
 * methods log errors and report them as result-list entries or as null, false or empty results
 * instead of throwing.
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
    /// <summary>Model object class file for ItemInvLocation</summary>
    public class ItemInvLocation : AbstractModel
    {


        // -- ================================================================================================
        // -- CONSTANTS ==============
        // -- ================================================================================================
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ItemInvLocation).FullName);

        /// <summary>
        /// Also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "ItemInvLocation";
        public static readonly string CN_SEQNUM = "SEQNUM";
        public static readonly string CN_SYSTEMREFNUM = "SYSTEMREFNUM";
        public static readonly string CN_LOCATION = "LOCATION";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";


        public static readonly int LOCATION_SIZE = 12;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;


        /// <summary>
        /// The select list order is the ordinal order Init reads, from 0 (SEQNUM) through 6
        /// (LastChangedDateTime), so adding or reordering columns here needs a matching change in
        /// Init. The trailing space lets callers append a WHERE clause directly. NOLOCK lets reads
        /// see rows from uncommitted transactions.
        /// </summary>
        internal static string BASE_QUERY = "" +
            "SELECT [ItemInvLocation].[SEQNUM],[ItemInvLocation].[SYSTEMREFNUM],[ItemInvLocation].[LOCATION],[ItemInvLocation].[InsertedBy],[ItemInvLocation]." +
            "[InsertedDateTime],[ItemInvLocation].[LastChangedBy],[ItemInvLocation].[LastChangedDateTime] " +
            "FROM [dbo].[ItemInvLocation] WITH(NOLOCK) ";

        // -- ================================================================================================
        // -- CACHED PROPERTIES ==============
        // -- ================================================================================================
        private int _sEQNUM;
        /// <summary>
        /// These fields hold each column as last read from or written to the database. Save
        /// compares SYSTEMREFNUM and LOCATION against them to find changes, and ResetFromCached
        /// restores the properties from them.
        /// </summary>
        private int _sYSTEMREFNUM;
        private string _lOCATION;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;


        // -- ================================================================================================
        // -- CONSTRUCTORS / INIT ==============
        // -- ================================================================================================
        public ItemInvLocation() : base()
        {
            // Each property and its cached field are set together, so a new object has no pending
            // changes, and SEQNUM 0 makes ExistsInDatabase false.
            this.SEQNUM = _sEQNUM = 0;
            this.SYSTEMREFNUM = _sYSTEMREFNUM = 0;
            this.LOCATION = _lOCATION = "";
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;
            // The copy and reader constructors chain here, so for them AddOnInit runs first with
            // true and then again with false.
            this.AddOnInit(true);



        }

        /// <summary>
        /// With clearPrimaryKey left true, SEQNUM stays 0, so saving the copy inserts a new row
        /// instead of updating the source's row. A null source keeps the defaults from this() and
        /// skips the second AddOnInit call.
        /// </summary>
        public ItemInvLocation(ItemInvLocation iteminvlocation, bool clearPrimaryKey = true) : this()
        {
            if (iteminvlocation != null)
            {
                if (!clearPrimaryKey)
                {
                    this.SEQNUM = _sEQNUM = iteminvlocation.SEQNUM;
                }
                // The cached fields take the copied values too. With clearPrimaryKey false, an
                // immediate Save therefore finds nothing changed and sends no UPDATE.
                this.SYSTEMREFNUM = _sYSTEMREFNUM = iteminvlocation.SYSTEMREFNUM;
                this.LOCATION = _lOCATION = iteminvlocation.LOCATION;
                this.InsertedBy = _insertedBy = iteminvlocation.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = iteminvlocation.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = iteminvlocation.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = iteminvlocation.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }

        internal ItemInvLocation(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads the current row by ordinal, in BASE_QUERY's column order, and sets both properties
        /// and cached fields, so after a load or Refresh the object counts as unchanged. The reader
        /// must already be positioned on a row by Read().
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SEQNUM = _sEQNUM = rs.GetInt32(0);
            this.SYSTEMREFNUM = _sYSTEMREFNUM = rs.GetInt32(1);
            this.LOCATION = _lOCATION = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            // Timestamps may be null and are read through SqlHelper.GetNullableDate.
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }


        // -- ================================================================================================
        // -- Merge ==============
        // -- ================================================================================================
        public void Merge(ItemInvLocation iteminvlocation)
        {
            // Only the properties change, not the cached fields, so the merged values show up as
            // changes on the next Save. SEQNUM is not copied. For example, merging a record with
            // SYSTEMREFNUM 7 into one loaded with 5 makes the next Save set SYSTEMREFNUM to 7 on
            // this object's own row.
            if (iteminvlocation != null)
            {

                this.SYSTEMREFNUM = iteminvlocation.SYSTEMREFNUM;
                this.LOCATION = iteminvlocation.LOCATION;
                this.InsertedBy = iteminvlocation.InsertedBy;
                this.InsertedDateTime = iteminvlocation.InsertedDateTime;
                this.LastChangedBy = iteminvlocation.LastChangedBy;
                this.LastChangedDateTime = iteminvlocation.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            this.AddOnInit(false);
        }

        // -- ================================================================================================
        // -- PROPERTIES ==============
        // -- ================================================================================================
        public int SEQNUM { get; internal set; }
        /// <summary>
        /// Only SYSTEMREFNUM and LOCATION have public setters, and they are the only columns Save
        /// writes. The key and audit values are set inside the assembly from reads, inserts and
        /// deletes.
        /// </summary>
        public int SYSTEMREFNUM { get; set; }
        public string LOCATION { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public override bool ExistsInDatabase
        {
            // Zero is the not-yet-saved marker: Save picks insert or update from it, and a
            // successful Delete sets it back to zero.
            get { return this.SEQNUM != 0; }
        }

        public override bool IsInsert
        {
            get { return !this.ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The result is the key as text, e.g. "0" for an unsaved record.
                return this.SEQNUM.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return ItemInvLocation.TABLE; }
        }

        // -- ================================================================================================
        // -- SAVE ==============
        // -- ================================================================================================

        /// <summary>Saves the model object to the database by calling the Insert or Update routines.</summary>
        /// <param name="skipValidation">Indicates if we should skip validation.</param>
        /// <returns>OperationResponseList object detailing the success of the operation.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList saveResults = null;
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand newCommand = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        /* Determine which fields have changed, and build an Update query with those fields. */
                        saveResults = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation in both branches. With skipValidation
                        // true, no validator is created.
                        PreSave(saveResults, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = this.GetDataValidator();
                            saveResults.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!saveResults.IsError)  // Validation errors will abort the save operation.
                        {
                            bool first = true;
                            bool dataChanged = false;

                            newCommand.CommandText =
                                "UPDATE [dbo].[ItemInvLocation] SET ";

                            // Each changed column appends one SET item, with a comma after the
                            // first. For example, if SYSTEMREFNUM went from 5 to 7 and LOCATION is
                            // unchanged, the command becomes UPDATE [dbo].[ItemInvLocation] SET
                            // [SYSTEMREFNUM]=@SYSTEMREFNUM WHERE [SEQNUM]=@SEQNUM AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            if (this.SYSTEMREFNUM != _sYSTEMREFNUM)
                            {
                                newCommand.CommandText += (!first ? "," : "") + "[SYSTEMREFNUM]=@SYSTEMREFNUM";
                                SqlHelper.AddWithValue(newCommand, "@SYSTEMREFNUM", this.SYSTEMREFNUM);
                                dataChanged = true;
                                first = false;
                            }
                            // C# string inequality is ordinal and case-sensitive, so changing only
                            // the letter case counts as a change. The value passes through
                            // EvalSqlString before it is sent.
                            if (this.LOCATION != _lOCATION)
                            {
                                newCommand.CommandText += (!first ? "," : "") + "[LOCATION]=@LOCATION";
                                SqlHelper.AddWithValue(newCommand, "@LOCATION", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, this.LOCATION));
                                dataChanged = true;
                                first = false;
                            }

                            // The WHERE clause is appended even when no column changed. That
                            // command text is never executed, because execution waits on
                            // dataChanged.
                            newCommand.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
                            SqlHelper.AddWithValue(newCommand, "@SEQNUM", this.SEQNUM);

                            // This is an optimistic concurrency check: the row matches only if its
                            // LastChangedDateTime still equals the loaded value, so a change made
                            // elsewhere in between leaves the UPDATE matching no row. A null stamp
                            // needs IS NULL, because = NULL never matches in SQL.
                            if (this.LastChangedDateTime == null)
                            {
                                newCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                newCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(newCommand, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            if (dataChanged)  /* Only call the database if there are changes to be made. */
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(newCommand, 1);
                                saveResults.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Refresh reloads through Init, so the cached fields take the
                                    // saved values and LastChangedDateTime takes whatever is now
                                    // stored, ready for the next concurrency check. Its boolean
                                    // result is not checked here.
                                    this.Refresh();  /* Pick up 3rd party triggers, if any. */
                                }
                            }
                            // PostSave runs whether or not an UPDATE was sent or succeeded, but
                            // not after validation errors.
                            PostSave(saveResults, skipValidation);
                        }

                    }
                    else
                    {
                        /* Perform an Insert operation. */
                        saveResults = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(saveResults, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = this.GetDataValidator();
                            saveResults.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!saveResults.IsError)  // Validation errors will abort the save operation.
                        {
                            // Only the two editable columns are inserted. SEQNUM comes back as the
                            // identity value, and the audit columns are read back by Refresh.
                            newCommand.CommandText =
                                "INSERT INTO [dbo].[ItemInvLocation] " +
                                "([SYSTEMREFNUM],[LOCATION]) " +
                                "VALUES " +
                                "(@SYSTEMREFNUM,@LOCATION)";
                            SqlHelper.AddWithValue(newCommand, "@SYSTEMREFNUM", this.SYSTEMREFNUM);
                            SqlHelper.AddWithValue(newCommand, "@LOCATION", System.Data.SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, this.LOCATION));

                            /* Insert and return an Identity column from an ZENLAVO table. */
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(newCommand);
                            saveResults.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // SEQNUM must be set before Refresh, which selects by SEQNUM.
                                // Setting it also changes this object's GetHashCode and Equals
                                // results.
                                this.SEQNUM = response.Identity;
                                this.Refresh(); /* Pick up 3rd party triggers, if any. */
                            }

                            PostSave(saveResults, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and added to the result list instead of propagating to the
                // caller.
                LOG.Error(ex);
                // If an exception is thrown before saveResults is assigned, a list is created
                // here to carry it.
                if (saveResults == null) saveResults = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                saveResults.AddResult("Save", ex);
            }
            return saveResults;
        }


        /// <summary>
        /// Re-reads the row for the current SEQNUM through Init, overwriting both properties and
        /// cached fields, so unsaved edits are lost. Returns false when no row matches or when an
        /// error is logged, and in both cases leaves the object unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool result;
            try
            {
                using (SqlCommand newCommand = DbLogon.SqlCommand)
                {
                    newCommand.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(newCommand, "@SEQNUM", this.SEQNUM);

                    using (SqlDataReader rs = newCommand.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }


        // -- ================================================================================================
        // -- GET ==============
        // -- ================================================================================================
        public static ItemInvLocation Get(int SEQNUM)
        {
            // Returns null both when no row has this key and when the query fails, so callers can
            // tell the two apart only from the log.
            ItemInvLocation iteminvlocation;
            try
            {
                using (SqlCommand newCommand = DbLogon.SqlCommand)
                {
                    newCommand.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(newCommand, "@SEQNUM", SEQNUM);

                    using (SqlDataReader rs = newCommand.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            iteminvlocation = new ItemInvLocation(rs);
                        }
                        else
                        {
                            iteminvlocation = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                iteminvlocation = null;
            }
            return iteminvlocation;
        }


        /// <summary>
        /// Loads every row whose SEQNUM is in the list, through the IN clause that
        /// SqlHelper.AddSqlInClause appends after WHERE. Rows come back in database order, not list
        /// order, and keys without a row are simply absent. On error the method returns an empty
        /// list, dropping any rows already read.
        /// </summary>
        public static List<ItemInvLocation> Get(List<Int32> SEQNUM)
        {
            List<ItemInvLocation> iteminvlocation_list = new List<ItemInvLocation>();
            try
            {
                using (SqlCommand newCommand = DbLogon.SqlCommand)
                {
                    newCommand.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause(newCommand, "@Param", "[SEQNUM]", SEQNUM);

                    using (SqlDataReader rs = newCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            iteminvlocation_list.Add(new ItemInvLocation(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                iteminvlocation_list = new List<ItemInvLocation>();
            }
            return iteminvlocation_list;
        }


        /// <summary>
        /// Discards edits by copying the cached values back into the properties. For example,
        /// LOCATION edited from "A1" to "B2" returns to "A1", and the next Save sends no UPDATE for
        /// it.
        /// </summary>
        public void ResetFromCached()
        {
            this.SEQNUM = _sEQNUM;
            this.SYSTEMREFNUM = _sYSTEMREFNUM;
            this.LOCATION = _lOCATION;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        // -- ================================================================================================
        // -- DELETE ==============
        // -- ================================================================================================        
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Deletes by SEQNUM alone, without the LastChangedDateTime match that Save uses for
            // updates.
            OperationResponseList deleteResults = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand newCommand = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = this.GetDataValidator();
                        deleteResults.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!deleteResults.IsError)
                    {
                        /* Perform the Delete */
                        newCommand.CommandText = "DELETE FROM [dbo].[ItemInvLocation] WHERE [SEQNUM]=@SEQNUM";
                        SqlHelper.AddWithValue(newCommand, "@SEQNUM", this.SEQNUM);

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(newCommand);
                        deleteResults.AddResult("Delete", response);
                        
                        // PostDelete runs after the DELETE whether or not the response is an
                        // error.
                        PostDelete(deleteResults);

                        if (!response.IsError)
                        {
                            /* Clear the key and audit fields */
                            this.SEQNUM = _sEQNUM = 0;
                            // With SEQNUM back at 0 the object reads as new. SYSTEMREFNUM and
                            // LOCATION are kept, so a later Save inserts a fresh row with the same
                            // values.
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                deleteResults.AddResult("Delete", ex);
            }
            return deleteResults;
        }




        // -- ================================================================================================
        // -- HELPER METHODS ==============
        // -- ================================================================================================

        public override string ToString()
        {
            // Returns the table name only, not any key or field value.
            return "ItemInvLocation";
        }

        /// <summary>
        /// Equality uses only SEQNUM. Two objects for the same row are equal whatever their other
        /// values, and all unsaved objects (SEQNUM 0) are equal to each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj != null)
            {
                if (obj is ItemInvLocation)
                {
                    result = ((ItemInvLocation)obj).SEQNUM == this.SEQNUM;
                }
            }
            return result;
        }

        /// <summary>
        /// Matches Equals by hashing SEQNUM. Because an insert or delete changes SEQNUM, an object
        /// held in a hash-based collection across those calls is no longer found under its old
        /// hash.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return SEQNUM.GetHashCode();
        }
    }
}
