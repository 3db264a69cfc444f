using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>The Cut_Stores model class allows you to work with records from the Cut_Stores table.</summary>
    public class Cut_Stores : AbstractModel
    {
        #region Class Variables

        //NLog: Initialize class logger variable
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(Cut_Stores).FullName);

        //Table related constants
        public static readonly string TABLE = "Cut_Stores";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_ComputerName = "ComputerName";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int COMPUTERNAME_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        //Base query, which is used by check exists, refresh, and the list generation methods
        internal static string BASE_QUERY =
            "SELECT [Cut_Stores].[SeqNum],[Cut_Stores].[Store],[Cut_Stores].[ComputerName],[Cut_Stores].[InsertedBy],[Cut_Stores].[InsertedDateTime],[Cut_Stores].[LastChangedBy],[Cut_Stores].[LastChangedDateTime] " +
            "FROM [dbo].[Cut_Stores] WITH(NOLOCK) ";

        //Database column variables
        private int _seqNum;
        private int _store;
        private string _computerName;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion Class Variables

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="Cut_Stores"/> class.</summary>
        public Cut_Stores()
        {
            // Each property and its private field are set together. The fields hold the values
            // last loaded from the database, and Save compares the properties against them to find
            // dirty columns.
            SeqNum = _seqNum = 0;

            Store = _store = 0;
            ComputerName = _computerName = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>Performs a deep copy of an existing Cut_Stores object.</summary>
        /// <param name="cut_stores">Existing Cut_Stores object to copy.</param>
        /// <param name="clearPrimaryKey">Flag if primary key should be copied on top of new object or not.</param>
        public Cut_Stores(Cut_Stores cut_stores, bool clearPrimaryKey = true) : this()
        {
            if (cut_stores != null)
            {
                // clearPrimaryKey defaults to true, so a copy keeps SeqNum at 0 and saves as a new
                // row. The audit values are still copied, but they are not written on insert and
                // are replaced by the Refresh that follows it.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = cut_stores.SeqNum;
                }
                Store = _store = cut_stores.Store;
                ComputerName = _computerName = cut_stores.ComputerName;
                InsertedBy = _insertedBy = cut_stores.InsertedBy;
                InsertedDateTime = _insertedDateTime = cut_stores.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cut_stores.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cut_stores.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>Internal constructor used by DB Class data load.</summary>
        /// <param name="rs">Database record to load properties from.</param>
        internal Cut_Stores(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>Private method used by DB Class to set all variables and properties.</summary>
        /// <param name="rs">Database record to load properties from.</param>
        private void Init(SqlDataReader rs)
        {
            // Column ordinals follow the column order in BASE_QUERY, so the two must change
            // together. GetString here assumes the string columns are non-null.
            SeqNum = _seqNum = rs.GetInt32(0);
            Store = _store = rs.GetInt32(1);
            ComputerName = _computerName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>Completes a shallow copy of the passed in Cut_Stores object.</summary>
        /// <param name="cut_stores">Cut_Stores object to do a shallow copy of.</param>
        public void Merge(Cut_Stores cut_stores)
        {
            // Only the properties are copied, not the private fields or SeqNum. The merged values
            // therefore count as dirty changes to this object's own row on the next Save.
            if (cut_stores != null)
            {
                Store = cut_stores.Store;
                ComputerName = cut_stores.ComputerName;
                InsertedBy = cut_stores.InsertedBy;
                InsertedDateTime = cut_stores.InsertedDateTime;
                LastChangedBy = cut_stores.LastChangedBy;
                LastChangedDateTime = cut_stores.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        #endregion Constructors

        #region Class Properties

        /// <summary>Gets the database SeqNum value for field CN_SeqNum.</summary>
        public int SeqNum { get; internal set; }

        /// <summary>Gets or sets the database Store value for field CN_Store.</summary>
        public int Store { get; set; }

        /// <summary>Gets or sets the database ComputerName value for field CN_ComputerName.</summary>
        public string ComputerName { get; set; }

        /// <summary>Gets the database InsertedBy value for field CN_InsertedBy.</summary>
        public string InsertedBy { get; internal set; }

        /// <summary>Gets the database InsertedDateTime value for field CN_InsertedDateTime.</summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>Gets the database LastChangedBy value for field CN_LastChangedBy.</summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>Gets the database LastChangedDateTime value for field CN_LastChangedDateTime.</summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion Class Properties

        #region Common Interogation Properties

        /// <summary>Returns if this object represents a record that exists in the database.</summary>
        public override bool ExistsInDatabase
        {
            // SeqNum is the identity key, so 0 means the row has never been inserted. Save uses
            // this check to choose between INSERT and UPDATE.
            get { return SeqNum != 0; }
        }

        /// <summary>Returns if this object would be a insert if the Save method was called.</summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>Defines the default friendly identification property for this object. Used when friendly name for object is requested.</summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>Defines the default object friendly name.</summary>
        public override string DefaultFriendlyName { get { return TABLE; } }

        #endregion Common Interogation Properties

        #region Common Interaction methods

        /// <summary>Inserts or updates this object into the database.</summary>
        /// <param name="skipValidation">Flag is set to true if the validations should be skipped.</param>
        /// <returns>Returns a response collection that details any errors that happened and the success of the operation.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responseList = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        #region Do update
                        //Create response list
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        //Do pre save operation
                        PreSave(responseList, skipValidation);

                        //Run validations if flag not set to skip them
                        if (!skipValidation)
                        {
                            //Now run validations
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!responseList.IsError)
                        {
                            #region Setup Query
                            //Add query columns for dirty columns
                            bool first = true;
                            bool dirty = false;
                            cmd.CommandText = "UPDATE [dbo].[" + TABLE + "] SET ";
                            // Only changed columns go into the SET list, judged by comparing each
                            // property with the private field loaded from the database. Store and
                            // ComputerName are the only columns an update can write; the insert
                            // and change audit columns are never set from here.
                            if (Store != _store) { cmd.CommandText += (first ? "" : ",") + "[Store]=@Store"; SqlHelper.AddWithValue(cmd, "@Store", Store); dirty = true; first = false; }
                            if (ComputerName != _computerName) { cmd.CommandText += (first ? "" : ",") + "[ComputerName]=@ComputerName"; SqlHelper.AddWithValue(cmd, "@ComputerName", SqlDbType.VarChar, COMPUTERNAME_SIZE, EvalSqlString(false, true, ComputerName)); dirty = true; first = false; }

                            // This WHERE clause is added even when no column is dirty. It is
                            // harmless then, because the command only runs when dirty is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            //Add last changed datetime record
                            if (LastChangedDateTime == null) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value); }
                            #endregion

                            // If nothing is dirty the UPDATE text is never run. Without this check
                            // the text would be "SET  WHERE", which is not valid SQL. PostSave
                            // still runs either way.
                            if (dirty)
                            {
                                // The 1 passed here is the row count the update is expected to
                                // affect. A concurrency miss affects zero rows and comes back as
                                // an error response.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responseList.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    //Reload instance data from DB
                                    Refresh();
                                }
                            }

                            PostSave(responseList, skipValidation);
                        }
                        #endregion
                    }
                    else
                    {
                        #region Do insert
                        //Create response list
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        //Do pre save operation
                        PreSave(responseList, skipValidation);

                        //Run validations if flag not set to skip them
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Insert); 
                        }

                        if (!responseList.IsError)
                        {
                            //Add insert command text
                            cmd.CommandText = "INSERT INTO [dbo].[" + TABLE + "] ([Store],[ComputerName]) " +
                                "VALUES (@Store,@ComputerName)";
                            SqlHelper.AddWithValue(cmd, "@Store", Store);
                            SqlHelper.AddWithValue(cmd, "@ComputerName", SqlDbType.VarChar, COMPUTERNAME_SIZE, EvalSqlString(false, true, ComputerName));


                            //Run query
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responseList.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                //Copy new auto-increment ID to our object
                                SeqNum = response.Identity;

                                //Reload instance data so that we have inserted date, insert by, and last changed by items propertly saved in case we got an error
                                //in any post insert process
                                Refresh();
                            }

                            PostSave(responseList, skipValidation);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // The exception may come before the response list exists, for example from the
                // command setup, so one is made here. Callers always get a list back, never null.
                if (responseList == null)
                {
                    // ExistsInDatabase is read after the failure. If the insert already set
                    // SeqNum, the list is labeled as an update.
                    responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                responseList.AddResult("Save", e);
            }

            return responseList;
        }

        /// <summary>Refreshes this object form the database.</summary>
        /// <returns>Returns if refresh happened successfully or not.</returns>
        public override bool Refresh()
        {
            bool success = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY reads WITH(NOLOCK), so the row returned may include uncommitted
                    // changes.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // If no row matches, nothing changes and false is returned, for example
                        // when SeqNum is 0 or the row was deleted.
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                success = false;
            }

            return success;
        }

        #endregion Common Interaction methods

        #region Static data interaction methods

        /// <summary>Gets the object from the database for the passed in identification columns.</summary>
        /// <param name="SeqNum">ID val.</param>
        /// <returns>Returns a valid object if found, otherwise returns null.</returns>
        public static Cut_Stores Get(int SeqNum)
        {
            Cut_Stores retVal = null;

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
                            retVal = new Cut_Stores(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Both a missing row and a database error return null; the error is only logged.
                retVal = null;
            }

            return retVal;
        }

        /// <summary>Gets the objects from the database for the passed in list of ID vals.</summary>
        /// <param name="SeqNum">List of ID vals to load.</param>
        /// <returns>Returns list of valid objects that were found.</returns>
        public static List<Cut_Stores> Get(List<int> SeqNum)
        {
            List<Cut_Stores> retVal = new List<Cut_Stores>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    // The WHERE condition is built entirely by AddSqlInClause, from the given list
                    // of SeqNum values.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new Cut_Stores(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On any error, partial results are discarded and an empty list is returned.
                retVal = new List<Cut_Stores>();
            }

            return retVal;
        }

        #endregion Static data interaction methods

        #region Instance Data interaction methods

        /// <summary>Restores the instance values to the original values that were loaded from the DB.</summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;

            Store = _store;
            ComputerName = _computerName;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>Deletes this object from the database.</summary>
        /// <param name="skipValidation">Flag is set to true if the validations should be skipped.</param>
        /// <returns>Returns a response collection detailing any errors that happened and the final success of the operation.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        responseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!responseList.IsError)
                    {
                        //Add guts of query
                        cmd.CommandText =
                            "DELETE FROM [dbo].[" + TABLE + "] " +
                            "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        //Execute query
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responseList.AddResult("Delete", response);

                        //Do post delete operation
                        PostDelete(responseList);

                        // Clearing SeqNum makes ExistsInDatabase false, so a later Save inserts a
                        // new row. Store and ComputerName are kept, which allows the entry to be
                        // re-saved.
                        if (!response.IsError)
                        {
                            //Null out our idenfitication columns since no longer exists in DB
                            SeqNum = _seqNum = 0;

                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                responseList.AddResult("Delete", e);
            }

            return responseList;
        }

        #endregion Instance Data interaction methods

        #region Class Definitions overrides

        /// <summary>An override ToString method for the Cut_Stores class.</summary>
        /// <returns>Returns a string that represents the current object.</returns>
        public override string ToString()
        {
            return "Cut_Stores";
        }

        /// <summary>Compares this object to the passed in object to check if they are equal.</summary>
        /// <param name="obj">An object to compare this object to.</param>
        /// <returns>Returns true if the objects are the same records or false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Equality and hash code depend only on SeqNum. Every unsaved instance has SeqNum 0,
            // so all unsaved instances compare as equal to each other.
            return obj != null && obj is Cut_Stores && ((Cut_Stores)obj).SeqNum == this.SeqNum;
        }

        /// <summary>Gets the hash code for the current object.</summary>
        /// <returns>Returns the hash code representing this object.</returns>
        public override int GetHashCode()
        {
            //Use ID column hashcode
            return this.SeqNum.GetHashCode();
        }

        #endregion Class Definitions overrides
    }
}
