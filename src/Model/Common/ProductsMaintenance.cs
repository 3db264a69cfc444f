/*
 * Maps one row of the ProductsMaintenance table to an object that can be loaded, edited, saved and
 * deleted. Each public property holds the current value, and a matching private field holds the
 * value as last constructed or read from the database. Save compares the two sets of values to
 * build an UPDATE for an existing row, or it runs an INSERT when SeqNum is 0, then calls Refresh
 * so both sets again match the stored row. The static Get overloads and Refresh all read through
 * BASE_QUERY and Init. Database errors are logged and reported in the return value rather than
 * thrown.
 */
using System;
using System.Data;
using Zenlavo.Database;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using System.Collections.Generic;
 
namespace Zenlavo.Model.Common
{
    #region Zenlavo.Model.Common

    /// <summary>
    /// Model implementation associated with the table 'ProductsMaintenance' in the database.
    /// *** WARNING *** 
    /// DATABASE PERSISTENCE METHODS AUTOMATICALLY GENERATED - DO NOT MODIFY THIS FILE MANUALLY
    ///
    /// Remember, any changes made here will be lost if the code generator creates this file again!
    /// For auto generated methods to be supported, you must have the following fields defines with the exact name format as stated in the code generator comments:
    /// SeqNum
    /// LastRunDate
    /// LastRunTime
    /// MaintenanceType
    /// InsertedBy
    /// InsertedDateTime
    /// LastChangedBy
    /// LastChangedDateTime
    ///
    /// *** WARNING ***
    /// 
    /// </summary>
    public class ProductsMaintenance : AbstractModel
    {
        // vars
        private int _seqNum;
        /// <summary>
        /// The private fields are the cached baseline. Save writes a column only when its property
        /// differs from the field here, and ResetFromCached copies these values back into the
        /// properties.
        /// </summary>
        private int _lastRunDate;
        private int _lastRunTime;
        private string _maintenanceType;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        // constructors
        /// <summary>
        /// Null constructor
        /// </summary>
        public ProductsMaintenance()
        {
            //defaults
            SeqNum = _seqNum = 0;
            // Properties and cache fields are set together, so a new object starts with nothing
            // counted as changed.
            LastRunDate = _lastRunDate = 0;
            LastRunTime = _lastRunTime = 0;
            MaintenanceType = _maintenanceType = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
                        
            // onInit
            AddOnInit(true);
        }
       
        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProductsMaintenance(ProductsMaintenance productsmaintenance, bool clearPrimaryKey = true):
            this()
        {
            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (productsmaintenance != null)
            {
                // primary keys copy
                if (!clearPrimaryKey)
                {
                    // With the default clearPrimaryKey of true, SeqNum stays 0, so
                    // ExistsInDatabase is false and Save on the copy inserts a new row.
                    SeqNum = _seqNum = productsmaintenance.SeqNum;
                }
                        
                // copy
                LastRunDate = _lastRunDate = productsmaintenance.LastRunDate;
                // The cache fields take the copied values too, so a copy that keeps its key finds
                // no changed columns on Save until a property is edited.
                LastRunTime = _lastRunTime = productsmaintenance.LastRunTime;
                MaintenanceType = _maintenanceType = productsmaintenance.MaintenanceType;
                InsertedBy = _insertedBy = productsmaintenance.InsertedBy;
                InsertedDateTime = _insertedDateTime = productsmaintenance.InsertedDateTime;
                LastChangedBy = _lastChangedBy = productsmaintenance.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = productsmaintenance.LastChangedDateTime;
            
                // onInit
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Column name constants for the table's columns, one per mapped property.
        /// </summary>
        public static readonly string TABLE = "ProductsMaintenance";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_LastRunDate = "LastRunDate";
        public static readonly string CN_LastRunTime = "LastRunTime";
        public static readonly string CN_MaintenanceType = "MaintenanceType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// The insert and update pass MAINTENANCETYPE_SIZE as the length of the MaintenanceType
        /// parameter.
        /// </summary>
        public static readonly int MAINTENANCETYPE_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Columns are listed in the same order as the ordinals read by Init, so adding or
        /// reordering a column here must be matched there. The trailing space lets callers append a
        /// WHERE clause directly. WITH(NOLOCK) reads without shared locks, so a row still being
        /// changed by another transaction can be returned.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ProductsMaintenance].[SeqNum],[ProductsMaintenance].[LastRunDate],[ProductsMaintenance].[LastRunTime],[ProductsMaintenance].[MaintenanceType],[ProductsMaintenance].[InsertedBy],[ProductsMaintenance].[InsertedDateTime],[ProductsMaintenance].[LastChangedBy],[ProductsMaintenance].[LastChangedDateTime] FROM [dbo].[ProductsMaintenance] WITH(NOLOCK) ";

        /// <summary>
        /// Construct an instance of a 'ProductsMaintenance' Model object,
        /// </summary>
        internal ProductsMaintenance(SqlDataReader rs):
            this()
        {
            // Init sets both properties and cache fields, so a freshly read object has no pending
            // changes.
            Init(rs);
            
            // onInit
            AddOnInit(false);
        }
        
        /// <summary>
        /// Reads by column ordinal, 0 to 7, following the column order of BASE_QUERY, and
        /// overwrites both the current values and the cached baseline.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            LastRunDate = _lastRunDate = rs.GetInt32(1);
            LastRunTime = _lastRunTime = rs.GetInt32(2);
            // The three string columns go through Utilities.EvalStringIgnoreTab. Their database
            // values are read with GetString directly, while the two date columns go through
            // SqlHelper.GetNullableDate.
            MaintenanceType = _maintenanceType = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        /// <summary>
        /// merge in editable fields from passed in object
        /// </summary>
        public void Merge(ProductsMaintenance productsmaintenance)
        {
            // Only the properties are assigned, and the cache is left as it was. For a loaded row,
            // this means a later Save writes any merged LastRunDate, LastRunTime or
            // MaintenanceType that differs from the stored value.
            if (productsmaintenance != null)
            {
                LastRunDate = productsmaintenance.LastRunDate;
                LastRunTime = productsmaintenance.LastRunTime;
                MaintenanceType = productsmaintenance.MaintenanceType;
                // The audit values are copied in memory as well, but Save never writes InsertedBy,
                // InsertedDateTime, LastChangedBy or LastChangedDateTime, and the Refresh after a
                // successful Save replaces them with the database values.
                InsertedBy = productsmaintenance.InsertedBy;
                InsertedDateTime = productsmaintenance.InsertedDateTime;
                LastChangedBy = productsmaintenance.LastChangedBy;
                LastChangedDateTime = productsmaintenance.LastChangedDateTime;
            }
         
            // Runs even when the argument is null.
            AddOnInit(false);
        }
        
        /// <summary>
        /// Fields mapped to table columns
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// Only LastRunDate, LastRunTime and MaintenanceType have public setters, and they are the
        /// only columns Save sends to the database. The audit properties are set only from database
        /// reads or inside this assembly.
        /// </summary>
        public int LastRunDate { get; set; }
        public int LastRunTime { get; set; }
        public string MaintenanceType { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        
        /// <summary>
        /// SeqNum 0 is the marker for a row not yet stored. Insert sets it from the identity value,
        /// and a successful Delete resets it to 0.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>
        /// Uses the primary key, so every unsaved instance reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
     
        public override string DefaultFriendlyName  { get { return TABLE; } }

        // database access

        /// <summary>
        /// Save
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until the update or insert branch begins, so the catch block has to
            // create a response if the failure came earlier.
            OperationResponseList ret = null;
            IDataValidator validator = null;

            try
            {
                // The command is disposed when the using block ends, on both the update and the
                // insert path.
                using (var cmd = DbLogon.SqlCommand)
                {
                    // save
                    if (ExistsInDatabase)
                    {
                        // update
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
           
                        // PreSave
                        PreSave(ret, skipValidation);

                        // validate
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // update if valid
                        if (!ret.IsError)
                        {
                            // first controls the comma between SET items. modified records whether
                            // any column was added.
                            var first = true;
                            var modified = false;
                            cmd.CommandText = @"UPDATE [dbo].[ProductsMaintenance] SET ";
                            // Each of the three editable columns is compared with its cached
                            // value. For example, if the row was loaded with LastRunDate 5 and the
                            // property is now 6, with the other two unchanged, the SET clause
                            // becomes just [LastRunDate]=@LastRunDate.
                            if (LastRunDate != _lastRunDate)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[LastRunDate]=@LastRunDate";
                                SqlHelper.AddWithValue(cmd, "@LastRunDate", LastRunDate);
                                modified = true; first = false;
                            }
                            if (LastRunTime != _lastRunTime)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[LastRunTime]=@LastRunTime";
                                SqlHelper.AddWithValue(cmd, "@LastRunTime", LastRunTime);
                                modified = true; first = false;
                            }
                            if (MaintenanceType != _maintenanceType)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[MaintenanceType]=@MaintenanceType";
                                // The MaintenanceType value is passed as VarChar with length
                                // MAINTENANCETYPE_SIZE after EvalSqlString.
                                SqlHelper.AddWithValue(cmd, "@MaintenanceType", SqlDbType.VarChar, MAINTENANCETYPE_SIZE, EvalSqlString(false, true, MaintenanceType));
                                modified = true; first = false;
                            }
                            // The WHERE clause is appended even when no column changed, but the
                            // statement is executed only when modified is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum " ;
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row must still have the LastChangedDateTime this object holds,
                            // or IS NULL when that value is null. If another writer has changed
                            // the row since it was loaded, the WHERE clause matches no row.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing changed, no SQL is sent and no "Save" result is added,
                            // but PostSave still runs.
                            if (modified)
                            {
                                var resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", resp);
                                // Reloading after success sets the cache fields to the stored
                                // values, so a second Save without edits changes nothing.
                                if (!resp.IsError)
                                    Refresh();
                            }

                            // PostSave
                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        // insert
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // PreSave
                        PreSave(ret, skipValidation);

                        // validate
                        if (!skipValidation)
                        {
                            // Validation runs after PreSave, so PreSave can adjust values before
                            // they are checked.
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        // update if valid
                        if (!ret.IsError)
                        {
                            // Only the three editable columns are inserted. SeqNum comes from the
                            // identity, and the audit columns are not supplied here.
                            cmd.CommandText = @"INSERT INTO [dbo].[ProductsMaintenance] ([LastRunDate],[LastRunTime],[MaintenanceType]) VALUES (@LastRunDate,@LastRunTime,@MaintenanceType)" ;
                            SqlHelper.AddWithValue(cmd, "@LastRunDate", LastRunDate);
                            SqlHelper.AddWithValue(cmd, "@LastRunTime", LastRunTime);
                            SqlHelper.AddWithValue(cmd, "@MaintenanceType", SqlDbType.VarChar, MAINTENANCETYPE_SIZE, EvalSqlString(false, true, MaintenanceType));
                            var resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", resp);
                            if (!resp.IsError)
                            {
                                // Setting SeqNum makes ExistsInDatabase true, and Refresh then
                                // loads the audit columns the insert did not supply.
                                SeqNum = resp.Identity;
                                Refresh();
                            }

                            // PostSave
                            PostSave(ret, skipValidation);
                        }                     
                    }                
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and added to the response, never rethrown. A caller must
                // check the returned list to detect them.
                LOG.Error(ex);
                // ret is still null when the exception happened before either branch created it,
                // for example while getting the command.
                if (ret == null)
                    ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", ex);
            }

            return ret;
        }
        
        /// <summary>
        /// Reload the database values into the current object
        /// </summary>
        public override bool Refresh()
        {
            // False when no row has this SeqNum or when the query fails. In both cases the
            // object's values are left unchanged.
            var ret = false;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Overwrites local edits that have not been saved as well as the
                            // cache.
                            Init(rs); // set local members.
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = false;
            }
            
            return ret;
        }
 
        /// <summary>
        /// Get a mapped Model by Primary Key
        /// </summary>
        public static ProductsMaintenance Get(int SeqNum)
        {
            // Returns null both when no row matches and when the query throws, so a caller cannot
            // tell the two cases apart.
            ProductsMaintenance ret = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new ProductsMaintenance(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Get a List of mapped Model by list of Primary Key
        /// </summary>
        public static List<ProductsMaintenance> Get(List<int> SeqNum)
        {
            // Rows come back in whatever order the database returns them, not the order of the
            // keys passed in.
            var ret = new List<ProductsMaintenance>();

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // SqlHelper.AddSqlInClause supplies the condition after "WHERE " using the
                    // list of keys.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new ProductsMaintenance(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any exception discards rows already read and returns an empty list.
                ret = new List<ProductsMaintenance>();
            }

            return ret;
        }

        /// <summary>
        /// Reset to its original constructed state
        /// </summary>
        public void ResetFromCached()
        {
            // primary key
            SeqNum = _seqNum;
            // members
            LastRunDate = _lastRunDate;
            // The cache fields are not changed, so the object returns to the values from its last
            // load or construction, and Save then writes nothing.
            LastRunTime = _lastRunTime;
            MaintenanceType = _maintenanceType;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try, so exceptions are always recorded on this response.
            var ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // validate
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // The DELETE is keyed only on SeqNum. Unlike update, it does not check
                    // LastChangedDateTime.
                    if (!ret.IsError)
                    {
                        cmd.CommandText = @"DELETE FROM [dbo].[ProductsMaintenance] WHERE [SeqNum]=@SeqNum" ;
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        // PostDelete is called even when the delete reports an error.
                        var resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", resp);

                        // Post Delete
                        PostDelete(ret);

                        // After a successful delete the key and audit fields are cleared in both
                        // the properties and the cache. LastRunDate, LastRunTime and
                        // MaintenanceType stay as they were, so a later Save would insert them as
                        // a new row.
                        if (!resp.IsError)
                        {
                            // null this out
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = (DateTime?) null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = (DateTime?) null;
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret.AddResult("Delete", ex);
            }
            
            return ret;
        }

        // friendly methods

        /// <summary>
        /// Get Model object by MaintenanceType
        /// </summary>
        /// <param name="MaintenanceType"></param>
        /// <returns></returns>
        public static ProductsMaintenance Get(string MaintenanceType)
        {
            // Same null result for no match and for failure as Get(int).
            ProductsMaintenance ret = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // The query has no ORDER BY, so if several rows share a MaintenanceType, which
                    // one is returned is not defined.
                    cmd.CommandText = BASE_QUERY + "WHERE [MaintenanceType] = @MT" ;
                    SqlHelper.AddWithValue(cmd, "@MT", MaintenanceType);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new ProductsMaintenance(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Returns the type name only, with no field values.
        /// </summary>
        public override string ToString()
        {
            return "ProductsMaintenance";
        }

        /// <summary>
        /// Generated using Zenlavo.CodeGeneration
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality is by primary key only, so two unsaved instances with SeqNum 0 are equal
            // even when their other values differ.
            if (null == obj)
                return false;

            if (!(obj is ProductsMaintenance))
                return false;

            return ((ProductsMaintenance)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Generated using Zenlavo.CodeGeneration
        /// </summary>
        public override int GetHashCode()
        {
            // The hash changes when an insert assigns SeqNum or a delete clears it. An instance
            // kept in a hash-based collection across those calls will not be found again.
            return SeqNum.GetHashCode();
        }
        
        #region Logging
        
        /// <summary>
        /// One logger per class, named by the type's full name and shared by every instance and
        /// static method.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ProductsMaintenance).FullName);
        
        #endregion
    }

    #endregion // Auto Generated

}
