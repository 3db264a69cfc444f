using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using System.Data;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{

    /// <summary>
    /// Dynamically generated model object for the [ECMasterInfo] table.
    /// IMPORTANT: This is generated code that should be used "as-is" without alteration.
    /// Inheriting classes are OK to be hand-crafted, but this file should be left alone.
    ///
    /// Last Generated: 09/21/2020 12:40:54 PM
    ///
    /// This code automatically generates: entity validation, inline concurrency detection and
    /// other scaffolding useful for ADO.NET coding.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ECMasterInfo : AbstractModel
    {

        //
        //	Static Fields
        //
        #region Static Fields
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ECMasterInfo).FullName);
        public static readonly string TABLE = "ECMasterInfo";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_DataType = "DataType";
        public static readonly string CN_Data = "Data";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// These sizes equal the VarChar lengths passed to SqlHelper.AddWithValue in Save.
        /// </summary>
        public static readonly int DATATYPE_SIZE = 25;
        public static readonly int DATA_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        //
        //	Constructors / Private Init
        //
        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ECMasterInfo()
        {
            // Every property is paired with an equal baseline, so a new object has no pending
            // changes. SeqNum 0 makes its first Save an insert.
            SeqNum = _seqNum = 0;
            DataType = _dataType = String.Empty;
            Data = _data = String.Empty;
            InsertedBy = _insertedBy = String.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = String.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor. When clearPrimaryKey = true, the SeqNum property must be set before calling 
        /// .Save() or .Refresh() will not work.
        /// </summary>
        /// <param name="ecmasterinfo">Source</param>
        public ECMasterInfo(ECMasterInfo ecmasterinfo, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from the chained constructor, and AddOnInit(false)
            // is then not called.
            if (ecmasterinfo != null)
            {
                // With the default clearPrimaryKey = true, the copy keeps SeqNum 0, so Save
                // inserts it as a new row. Every other value and baseline is copied as loaded.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ecmasterinfo.SeqNum;
                }
                DataType = _dataType = ecmasterinfo.DataType;
                Data = _data = ecmasterinfo.Data;
                InsertedBy = _insertedBy = ecmasterinfo.InsertedBy;
                InsertedDateTime = _insertedDateTime = ecmasterinfo.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ecmasterinfo.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ecmasterinfo.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Query helper constructor.
        /// </summary>
        /// <param name="rs">Reader.</param>
        internal ECMasterInfo(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="rs">Reader.</param>
        private void Init(SqlDataReader rs)
        {
            // The ordinals 0 to 6 follow the column order of BASE_QUERY exactly. Reordering or
            // adding a column there without shifting these indexes would read the wrong column or
            // throw a cast error.
            SeqNum = _seqNum = rs.GetInt32(0);
            DataType = _dataType = rs.GetString(1).EvalStringIgnoreTab();
            Data = _data = rs.GetString(2).EvalStringIgnoreTab();
            InsertedBy = _insertedBy = rs.GetString(3).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            // Each value goes to both the property and its underscore field. The field is the
            // loaded baseline that Save compares against to find changed columns, and that
            // ResetFromCached restores.
            LastChangedBy = _lastChangedBy = rs.GetString(5).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Merge this object with false "applied" values. This allows you to leave properties on 
        /// the object in a pre-set condition. For example, if the object is set to a value like
        /// OrderDelivery=Premium, then Merge(f.OrderDelivery.Exclude) would not overwrite the existing
        /// OrderDelivery value.
        /// NOTE: You should include PK in the merge.
        /// </summary>
        /// <param name="ecmasterinfo">ECMasterInfo instance to merge.</param>
        public void Merge(ECMasterInfo ecmasterinfo)
        {
            if (ecmasterinfo != null)
            {
                // Only the properties are assigned, not the underscore baselines. Merged values
                // therefore count as changes on the next Save. SeqNum is never merged.
                DataType = ecmasterinfo.DataType;
                Data = ecmasterinfo.Data;
                InsertedBy = ecmasterinfo.InsertedBy;
                InsertedDateTime = ecmasterinfo.InsertedDateTime;
                LastChangedBy = ecmasterinfo.LastChangedBy;
                LastChangedDateTime = ecmasterinfo.LastChangedDateTime;
            }
            // This runs even when the argument is null.
            AddOnInit(false);
        }

        #endregion

        //
        //	Properties
        //
        #region Properties

        //
        // 	SeqNum - int(10)
        //
        #region SeqNum
        /// <summary>
        /// Id column field.
        /// </summary>
        public int SeqNum { get; internal set; }
        // Note: The field is internal, though we have a public read-only property in place.
        // (F=167111 : SeqNum of ECMasterInfo cannot be changed)
        private int _seqNum;
        #endregion

        //
        // 	DataType - varchar(25)
        //
        #region DataType
        /// <summary>
        /// [Member of dbo.ECMasterInfo]	Size=(25, 0)	Nullable=False	ReadOnly=False	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public string DataType { get; set; }
        /// <summary>
        /// This is the baseline for DataType. Save writes the column only when the property differs
        /// from it.
        /// </summary>
        private string _dataType;
        #endregion

        //
        // 	Data - varchar(100)
        //
        #region Data
        /// <summary>
        /// [Member of dbo.ECMasterInfo]	Size=(100, 0)	Nullable=False	ReadOnly=False	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public string Data { get; set; }
        /// <summary>
        /// This is the baseline for Data, used in the same way as _dataType.
        /// </summary>
        private string _data;
        #endregion

        //
        // 	InsertedBy - varchar(100)
        //
        #region InsertedBy
        /// <summary>
        /// [Member of dbo.ECMasterInfo]	Size=(100, 0)	Nullable=False	ReadOnly=True	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public string InsertedBy { get; internal set; }
        // Note: The field is internal, though we have a public read-only property in place.
        // (F=167111 : InsertedBy of ECMasterInfo cannot be changed)
        private string _insertedBy;
        #endregion

        //
        // 	InsertedDateTime - datetime(3)
        //
        #region InsertedDateTime
        /// <summary>
        /// [Member of dbo.ECMasterInfo] Inserted date/time	Size=(3, 0)	Nullable=True	ReadOnly=True	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        // Note: The field is internal, though we have a public read-only property in place.
        // (F=167111 : InsertedDateTime of ECMasterInfo cannot be changed)
        private DateTime? _insertedDateTime;
        #endregion

        //
        // 	LastChangedBy - varchar(100)
        //
        #region LastChangedBy
        /// <summary>
        /// [Member of dbo.ECMasterInfo]	Size=(100, 0)	Nullable=False	ReadOnly=True	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public string LastChangedBy { get; internal set; }
        // Note: The field is internal, though we have a public read-only property in place.
        // (F=167111 : LastChangedBy of ECMasterInfo cannot be changed)
        private string _lastChangedBy;
        #endregion

        //
        // 	LastChangedDateTime - datetime(3)
        //
        #region LastChangedDateTime
        /// <summary>
        /// [Member of dbo.ECMasterInfo] Last changed date/time	Size=(3, 0)	Nullable=True	ReadOnly=True	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        // Note: The field is internal, though we have a public read-only property in place.
        // (F=167111 : LastChangedDateTime of ECMasterInfo cannot be changed)
        private DateTime? _lastChangedDateTime;
        #endregion

        #region "Extra Properties"

        /// <summary>
        /// Does this data object exist in the database already? Please note that the

        /// object could have been deleted by another user after you instantiated it in
        /// memory.  Always default to save() checking for concurrency violations.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Zero is the marker for "not yet stored". Any nonzero SeqNum, including a
                // negative one, makes Save take the update path. Refresh, however, only reloads
                // when SeqNum is positive.
                return (SeqNum != 0);
            }
        }

        /// <summary>
        /// Is an .Update() needed to save this object to the database?
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // This is the inverse of ExistsInDatabase. It also picks the operation recorded
                // when Save fails early.
                return (!this.ExistsInDatabase);
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                // This differs from no other string in the class. ToString returns the same text.
                return "ECMasterInfo";
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // This is the key as text, and it is "0" for an unsaved object.
                return SeqNum.ToString();
            }
        }

        #endregion
        #endregion

        //
        //	Object Specific Database Activity
        //
        #region Database Activity
        #region Save
        /// <summary>
        /// Save this object to the database via Insert/Update.
        /// </summary>
        /// <returns>OperationResponseList</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList retVal = null;
            IDataValidator validator = null;
            try
            {
                // A single command serves either branch. Parameters are added only for the path
                // taken.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // * * * Update
                    if (ExistsInDatabase)
                    {
                        // Set vars.
                        retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so anything it changes is validated.
                        PreSave(retVal, skipValidation);

                        // Validation (unless skipped)
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            // If validation reports an error, nothing is sent and PostSave is
                            // skipped.
                            retVal.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // Update builder
                        if (!retVal.IsError)
                        {
                            bool isFirstParam = true;
                            bool hasChanged = false;
                            // Only properties that differ from their loaded baseline are added to
                            // SET. For example, if only Data changed, the text becomes "UPDATE
                            // [dbo].[ECMasterInfo] SET [Data]=@Data WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            cmd.CommandText = "UPDATE [dbo].[ECMasterInfo] SET ";
                            
                            // Property: DataType (string)
                            if (DataType != _dataType)
                            {
                                // The comma goes in front of every column except the first one
                                // written. That keeps the SET list valid whichever subset of
                                // columns changed.
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[DataType]=@DataType";
                                SqlHelper.AddWithValue(cmd, "@DataType", SqlDbType.VarChar, DATATYPE_SIZE, EvalSqlString(false, true, DataType));
                                hasChanged = true;
                                isFirstParam = false;
                            }

                            // Property: Data (string)
                            if (Data != _data)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[Data]=@Data";
                                SqlHelper.AddWithValue(cmd, "@Data", SqlDbType.VarChar, DATA_SIZE, EvalSqlString(false, true, Data));
                                hasChanged = true;
                                isFirstParam = false;
                            }
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The key parameter is always added, even when no column changed and
                            // the command is not executed.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            if (LastChangedDateTime == null)
                            {
                                // SQL never treats "= NULL" as true, so a null timestamp needs IS
                                // NULL. With "=" here, a record that has never been stamped could
                                // never be updated.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // This predicate is the concurrency check. It matches only while
                                // the row still has the LastChangedDateTime that was read at load
                                // or at the last Refresh. If another writer changed the row in the
                                // meantime, no row matches and the update affects nothing.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // Execute and set response
                            if (hasChanged)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
                                retVal.AddResult("Save", sr);

                                // Sync object
                                if (!sr.IsError)
                                {
                                    // Reloading brings back the stored row, including the audit
                                    // columns that this class never writes. It also resets the
                                    // baselines, so the next Save compares against the new state
                                    // and uses the new timestamp in its concurrency check.
                                    this.Refresh();
                                }
                            }

                            PostSave(retVal, skipValidation);
                        }
                    }
                    // * * * Insert
                    else
                    {
                        // Set vars.
                        retVal = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(retVal, skipValidation);

                        // Validation (unless skipped)
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            retVal.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        // Insert builder
                        if (!retVal.IsError)
                        {
                            // Only the editable columns are inserted. SeqNum comes back as the
                            // identity value, and the Inserted and LastChanged columns are never
                            // sent from here.
                            cmd.CommandText = "INSERT INTO [dbo].[ECMasterInfo] ([DataType],[Data]) VALUES (@DataType,@Data)";
                            SqlHelper.AddWithValue(cmd, "@DataType", SqlDbType.VarChar, DATATYPE_SIZE, EvalSqlString(false, true, DataType));
                            SqlHelper.AddWithValue(cmd, "@Data", SqlDbType.VarChar, DATA_SIZE, EvalSqlString(false, true, Data));

                            // Execute and set response
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            retVal.AddResult("Save", sr);

                            // Sync object
                            if (!sr.IsError)
                            {
                                // SeqNum has to be set before Refresh, because Refresh only
                                // queries when SeqNum is greater than 0. It also makes later Saves
                                // on this object take the update path.
                                this.SeqNum = sr.Identity;
                                this.Refresh();
                            }

                            PostSave(retVal, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                // retVal is still null when the exception is thrown before either branch creates
                // it, for example while getting the command. The operation is then inferred from
                // IsInsert.
                if (retVal == null)
                {
                    retVal = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this);
                }
                retVal.AddResult("Save", exc);
            }
            return retVal;
        }
        #endregion
        #region Refresh
        /// <summary>
        /// Reload this object from the database, returning true if values were reloaded.
        /// </summary>
        /// <returns>bool</returns>
        public override bool Refresh()
        {
            bool retVal = false;
            // Without a positive key, nothing is queried and the method returns false. A missing
            // row or a database error also returns false, and the current values are left
            // untouched.
            if (SeqNum > 0)
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = ECMasterInfo.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            if (rs.Read())
                            {
                                Init(rs);
                                retVal = true;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LOG.Error(exc);
                    retVal = false;
                }
            }
            return retVal;
        }
        #endregion

        #region Get
        /// <summary>
        /// Retrieve a ECMasterInfo object from the database by primary key, or return null. 
        /// </summary>
        /// <returns>ECMasterInfo</returns>
        public static ECMasterInfo Get(int SeqNum)
        {
            ECMasterInfo retVal = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = ECMasterInfo.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retVal = new ECMasterInfo(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // A database error and a missing row both return null.
                LOG.Error(exc);
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Retrieve a ECMasterInfo object collection from the database by a IN list against THE primary key, or return empty set. 
        /// </summary>
        /// <returns>ECMasterInfo</returns>
        public static List<ECMasterInfo> Get(List<int> SeqNum)
        {
            List<ECMasterInfo> retVal = new List<ECMasterInfo>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = ECMasterInfo.BASE_QUERY + "WHERE ";
                    // The helper appends the IN condition and its parameters. An exception logged
                    // in the catch below produces the same empty list as a list with no matching
                    // keys.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new ECMasterInfo(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and swallowed. Callers see an empty list, never an exception.
                LOG.Error(exc);
                retVal = new List<ECMasterInfo>();
            }
            return retVal;
        }
        #endregion

        #region ResetFromCached
        /// <summary>
        /// Reset all object properties to "last read from the database" values.
        /// </summary>
        public void ResetFromCached()
        {
            // This restores every property, SeqNum included, to the values last read or copied.
            // After it, Save sees no changed columns.
            SeqNum = _seqNum;
            DataType = _dataType;
            Data = _data;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Remove this record from the database.
        /// </summary>
        /// <returns>OperationResponseList:
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            // Native PK can be deleted.
            if (SeqNum != 0)
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Validation
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            retVal.Validation = validator.Validate(ModelOperation.Delete);
                        }

                        // Execute
                        if (!retVal.IsError)
                        {
                            cmd.CommandText = "DELETE FROM [dbo].[ECMasterInfo] WHERE [SeqNum]=@SeqNum";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                            retVal.AddResult("Delete", sr);
                            // PostDelete runs whether or not the delete reported an error.
                            PostDelete(retVal);

                            // Sync class members
                            if (!sr.IsError)
                            {
                                // Clearing SeqNum makes the object count as unsaved, so a later
                                // Save inserts it again. DataType and Data keep their values.
                                SeqNum = _seqNum = 0;
                                InsertedBy = _insertedBy = String.Empty;
                                InsertedDateTime = _insertedDateTime = null;
                                LastChangedBy = _lastChangedBy = String.Empty;
                                LastChangedDateTime = _lastChangedDateTime = null;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LOG.Error(exc);
                    // An exception is added to the result rather than thrown.
                    retVal.AddResult("Delete", exc);
                }
            }

            return retVal;
        }
        #endregion
        #endregion

        //
        //	Object Specific Custom Members
        //
        #region Framework stuffs
        public override string ToString()
        {
            return "ECMasterInfo";
        }

        public override bool Equals(object obj)
        {
            // ReSharper disable once UsePatternMatching
            return (obj != null && obj is ECMasterInfo asECMasterInfo && asECMasterInfo.SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            // The hash follows SeqNum, so it changes when an insert assigns the key. An object
            // held in a hashed collection across Save will then sit in the wrong bucket.
            return SeqNum.GetHashCode();
        }
        #endregion
        #region internals
        /// <summary>
        /// WITH(NOLOCK) reads without shared locks, so rows can reflect changes another transaction
        /// has not committed. The trailing space lets callers append "WHERE" directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ECMasterInfo].[SeqNum],[ECMasterInfo].[DataType],[ECMasterInfo].[Data],[ECMasterInfo].[InsertedBy],[ECMasterInfo].[InsertedDateTime],[ECMasterInfo].[LastChangedBy],[ECMasterInfo].[LastChangedDateTime] FROM [dbo].[ECMasterInfo] WITH(NOLOCK) ";
        #endregion

    }
}
