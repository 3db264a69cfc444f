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
    /// Dynamically generated model object for the [ECMaster_Comments] table.
    /// IMPORTANT: This is generated code that should be used "as-is" without alteration.
    /// Inheriting classes are OK to be hand-crafted, but this file should be left alone.
    ///
    /// Last Generated: 09/21/2020 12:40:54 PM
    ///
    /// This code automatically generates: entity validation, inline concurrency detection and
    /// other scaffolding useful for ADO.NET coding.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ECMaster_Comments : AbstractModel
    {

        //
        //	Static Fields
        //
        #region Static Fields
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ECMaster_Comments).FullName);
        public static readonly string TABLE = "ECMaster_Comments";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_TableSeqNum = "TableSeqNum";
        public static readonly string CN_Comment = "Comment";
        public static readonly string CN_UserName = "UserName";
        public static readonly string CN_SQlDateTime = "SQlDateTime";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// These sizes match the VarChar lengths given to the parameters in Save.
        /// </summary>
        public static readonly int COMMENT_SIZE = 2500;
        public static readonly int USERNAME_SIZE = 100;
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
        public ECMaster_Comments()
        {
            // Matching property and baseline mean no pending changes. SeqNum 0 means the first
            // Save inserts.
            SeqNum = _seqNum = 0;
            TableSeqNum = _tableSeqNum = 0;
            Comment = _comment = String.Empty;
            UserName = _userName = String.Empty;
            SQlDateTime = _sQlDateTime = null;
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
        /// <param name="ecmaster_comments">Source</param>
        public ECMaster_Comments(ECMaster_Comments ecmaster_comments, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults, and AddOnInit(false) is skipped.
            if (ecmaster_comments != null)
            {
                // By default the copy keeps SeqNum 0 and saves as a new comment still linked to
                // the same TableSeqNum.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ecmaster_comments.SeqNum;
                }
                TableSeqNum = _tableSeqNum = ecmaster_comments.TableSeqNum;
                Comment = _comment = ecmaster_comments.Comment;
                UserName = _userName = ecmaster_comments.UserName;
                SQlDateTime = _sQlDateTime = ecmaster_comments.SQlDateTime;
                InsertedBy = _insertedBy = ecmaster_comments.InsertedBy;
                InsertedDateTime = _insertedDateTime = ecmaster_comments.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ecmaster_comments.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ecmaster_comments.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Query helper constructor.
        /// </summary>
        /// <param name="rs">Reader.</param>
        internal ECMaster_Comments(SqlDataReader rs) : this()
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
            // The ordinals 0 to 8 must follow the column order in BASE_QUERY. Column 1 is
            // TableSeqNum, which links the comment to a row in another table.
            SeqNum = _seqNum = rs.GetInt32(0);
            TableSeqNum = _tableSeqNum = rs.GetInt32(1);
            Comment = _comment = rs.GetString(2).EvalStringIgnoreTab();
            UserName = _userName = rs.GetString(3).EvalStringIgnoreTab();
            SQlDateTime = _sQlDateTime = SqlHelper.GetNullableDate(rs, 4);
            InsertedBy = _insertedBy = rs.GetString(5).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            // The property and its underscore baseline get the same value. Save detects changed
            // columns by comparing the two.
            LastChangedBy = _lastChangedBy = rs.GetString(7).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Merge this object with false "applied" values. This allows you to leave properties on 
        /// the object in a pre-set condition. For example, if the object is set to a value like
        /// OrderDelivery=Premium, then Merge(f.OrderDelivery.Exclude) would not overwrite the existing
        /// OrderDelivery value.
        /// NOTE: You should include PK in the merge.
        /// </summary>
        /// <param name="ecmaster_comments">ECMaster_Comments instance to merge.</param>
        public void Merge(ECMaster_Comments ecmaster_comments)
        {
            if (ecmaster_comments != null)
            {
                // Merge sets properties but leaves the baselines alone, so merged values are
                // written on the next Save. SeqNum is not merged.
                TableSeqNum = ecmaster_comments.TableSeqNum;
                Comment = ecmaster_comments.Comment;
                UserName = ecmaster_comments.UserName;
                SQlDateTime = ecmaster_comments.SQlDateTime;
                InsertedBy = ecmaster_comments.InsertedBy;
                InsertedDateTime = ecmaster_comments.InsertedDateTime;
                LastChangedBy = ecmaster_comments.LastChangedBy;
                LastChangedDateTime = ecmaster_comments.LastChangedDateTime;
            }
            // This runs even for a null argument.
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
        // (F=167111 : SeqNum of ECMaster_Comments cannot be changed)
        private int _seqNum;
        #endregion

        //
        // 	TableSeqNum - int(10)
        //
        #region TableSeqNum
        /// <summary>
        /// [Member of dbo.ECMaster_Comments]	Size=(10, 0)	Nullable=False	ReadOnly=False	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public int TableSeqNum { get; set; }
        /// <summary>
        /// This is the baseline for TableSeqNum, used to decide whether the column goes into the
        /// update.
        /// </summary>
        private int _tableSeqNum;
        #endregion

        //
        // 	Comment - varchar(2500)
        //
        #region Comment
        /// <summary>
        /// [Member of dbo.ECMaster_Comments]	Size=(2500, 0)	Nullable=False	ReadOnly=False	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public string Comment { get; set; }
        private string _comment;
        #endregion

        //
        // 	UserName - varchar(100)
        //
        #region UserName
        /// <summary>
        /// [Member of dbo.ECMaster_Comments]	Size=(100, 0)	Nullable=False	ReadOnly=False	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public string UserName { get; set; }
        private string _userName;
        #endregion

        //
        // 	SQlDateTime - datetime(3)
        //
        #region SQlDateTime
        /// <summary>
        /// [Member of dbo.ECMaster_Comments] SQL date/time	Size=(3, 0)	Nullable=True	ReadOnly=False	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public DateTime? SQlDateTime { get; set; }
        /// <summary>
        /// This is the baseline for SQlDateTime, and it is null when the column was null.
        /// </summary>
        private DateTime? _sQlDateTime;
        #endregion

        //
        // 	InsertedBy - varchar(100)
        //
        #region InsertedBy
        /// <summary>
        /// [Member of dbo.ECMaster_Comments]	Size=(100, 0)	Nullable=False	ReadOnly=True	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public string InsertedBy { get; internal set; }
        // Note: The field is internal, though we have a public read-only property in place.
        // (F=167111 : InsertedBy of ECMaster_Comments cannot be changed)
        private string _insertedBy;
        #endregion

        //
        // 	InsertedDateTime - datetime(3)
        //
        #region InsertedDateTime
        /// <summary>
        /// [Member of dbo.ECMaster_Comments] Inserted date/time	Size=(3, 0)	Nullable=True	ReadOnly=True	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        // Note: The field is internal, though we have a public read-only property in place.
        // (F=167111 : InsertedDateTime of ECMaster_Comments cannot be changed)
        private DateTime? _insertedDateTime;
        #endregion

        //
        // 	LastChangedBy - varchar(100)
        //
        #region LastChangedBy
        /// <summary>
        /// [Member of dbo.ECMaster_Comments]	Size=(100, 0)	Nullable=False	ReadOnly=True	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public string LastChangedBy { get; internal set; }
        // Note: The field is internal, though we have a public read-only property in place.
        // (F=167111 : LastChangedBy of ECMaster_Comments cannot be changed)
        private string _lastChangedBy;
        #endregion

        //
        // 	LastChangedDateTime - datetime(3)
        //
        #region LastChangedDateTime
        /// <summary>
        /// [Member of dbo.ECMaster_Comments] Last changed date/time	Size=(3, 0)	Nullable=True	ReadOnly=True	OneToMany=False.
        /// <para>RuntimeColumnDependency: </para>
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        // Note: The field is internal, though we have a public read-only property in place.
        // (F=167111 : LastChangedDateTime of ECMaster_Comments cannot be changed)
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
                // Zero marks an unsaved comment. Any nonzero key sends Save down the update path.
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
                return (!this.ExistsInDatabase);
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                // This name has no underscore, unlike TABLE and ToString.
                return "ECMasterComments";
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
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
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // * * * Update
                    if (ExistsInDatabase)
                    {
                        // Set vars.
                        retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(retVal, skipValidation);

                        // Validation (unless skipped)
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            retVal.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // Update builder
                        if (!retVal.IsError)
                        {
                            bool isFirstParam = true;
                            bool hasChanged = false;
                            // Only changed columns are added to SET. For example, if Comment and
                            // UserName changed, the text becomes "UPDATE [dbo].[ECMaster_Comments]
                            // SET [Comment]=@Comment,[UserName]=@UserName WHERE [SeqNum]=@SeqNum
                            // AND [LastChangedDateTime]=@LastChangedDateTime".
                            cmd.CommandText = "UPDATE [dbo].[ECMaster_Comments] SET ";
                            
                            // Property: TableSeqNum (int)
                            if (TableSeqNum != _tableSeqNum)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[TableSeqNum]=@TableSeqNum";
                                SqlHelper.AddWithValue(cmd, "@TableSeqNum", TableSeqNum);
                                hasChanged = true;
                                isFirstParam = false;
                            }

                            // Property: Comment (string)
                            if (Comment != _comment)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[Comment]=@Comment";
                                SqlHelper.AddWithValue(cmd, "@Comment", SqlDbType.VarChar, COMMENT_SIZE, EvalSqlString(false, true, Comment));
                                hasChanged = true;
                                isFirstParam = false;
                            }

                            // Property: UserName (string)
                            if (UserName != _userName)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[UserName]=@UserName";
                                SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, UserName));
                                hasChanged = true;
                                isFirstParam = false;
                            }

                            // Property: SQlDateTime (DateTime?)
                            if (SQlDateTime != _sQlDateTime)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[SQlDateTime]=@SQlDateTime";
                                SqlHelper.AddWithValue(cmd, "@SQlDateTime", SQlDateTime);
                                hasChanged = true;
                                isFirstParam = false;
                            }
                            // The key and timestamp conditions together limit the update to this
                            // row as it was last read. Otherwise the update affects no row.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Same concurrency check as the update in ECMasterInfo: the row must
                            // still hold the loaded LastChangedDateTime. A null value needs IS
                            // NULL because "= NULL" never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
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
                                    // Reloading picks up the stored audit columns and the new
                                    // LastChangedDateTime. It also resets the baselines used in
                                    // the next change check and concurrency check.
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
                            // TableSeqNum, Comment, UserName and SQlDateTime are the only columns
                            // sent. SeqNum comes from the identity, and the audit columns are left
                            // to the database.
                            cmd.CommandText = "INSERT INTO [dbo].[ECMaster_Comments] ([TableSeqNum],[Comment],[UserName],[SQlDateTime]) VALUES (@TableSeqNum,@Comment,@UserName,@SQlDateTime)";
                            SqlHelper.AddWithValue(cmd, "@TableSeqNum", TableSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Comment", SqlDbType.VarChar, COMMENT_SIZE, EvalSqlString(false, true, Comment));
                            SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, UserName));
                            // SQlDateTime may be null, since the column is declared Nullable=True.
                            SqlHelper.AddWithValue(cmd, "@SQlDateTime", SQlDateTime);

                            // Execute and set response
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            retVal.AddResult("Save", sr);

                            // Sync object
                            if (!sr.IsError)
                            {
                                // SeqNum has to be assigned before Refresh, which only reads when
                                // SeqNum is above 0.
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
                // This is null when the failure happened before a branch created the response. The
                // operation is then taken from IsInsert.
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
            // No query runs without a positive key. Not found and error both return false and
            // leave values as they are.
            if (SeqNum > 0)
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = ECMaster_Comments.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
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
        /// Retrieve a ECMaster_Comments object from the database by primary key, or return null. 
        /// </summary>
        /// <returns>ECMaster_Comments</returns>
        public static ECMaster_Comments Get(int SeqNum)
        {
            ECMaster_Comments retVal = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = ECMaster_Comments.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retVal = new ECMaster_Comments(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // A missing row and a database error are indistinguishable to callers, since both
                // return null.
                LOG.Error(exc);
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Retrieve a ECMaster_Comments object collection from the database by a IN list against THE primary key, or return empty set. 
        /// </summary>
        /// <returns>ECMaster_Comments</returns>
        public static List<ECMaster_Comments> Get(List<int> SeqNum)
        {
            List<ECMaster_Comments> retVal = new List<ECMaster_Comments>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = ECMaster_Comments.BASE_QUERY + "WHERE ";
                    // The IN list parameters are added by the helper. A failure is logged and
                    // yields the same empty list as no matches.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new ECMaster_Comments(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                retVal = new List<ECMaster_Comments>();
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
            // This returns every property, including SeqNum, to the last loaded or copied values.
            // After it, Save finds nothing to write.
            SeqNum = _seqNum;
            TableSeqNum = _tableSeqNum;
            Comment = _comment;
            UserName = _userName;
            SQlDateTime = _sQlDateTime;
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
                            cmd.CommandText = "DELETE FROM [dbo].[ECMaster_Comments] WHERE [SeqNum]=@SeqNum";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                            retVal.AddResult("Delete", sr);
                            // PostDelete is called whatever the delete result was.
                            PostDelete(retVal);

                            // Sync class members
                            if (!sr.IsError)
                            {
                                // Resetting the key makes a later Save re-insert the comment, with
                                // its TableSeqNum, Comment, UserName and SQlDateTime kept.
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
                    // The exception is recorded in the response instead of being thrown.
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
            return "ECMaster_Comments";
        }

        public override bool Equals(object obj)
        {
            // ReSharper disable once UsePatternMatching
            return (obj != null && obj is ECMaster_Comments asECMaster_Comments && asECMaster_Comments.SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            // The hash changes when insert assigns SeqNum. Keep that in mind for objects stored in
            // hashed collections before saving.
            return SeqNum.GetHashCode();
        }
        #endregion
        #region internals
        /// <summary>
        /// Reads use WITH(NOLOCK), so uncommitted rows can be seen. The trailing space allows
        /// "WHERE" to be appended directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ECMaster_Comments].[SeqNum],[ECMaster_Comments].[TableSeqNum],[ECMaster_Comments].[Comment],[ECMaster_Comments].[UserName],[ECMaster_Comments].[SQlDateTime],[ECMaster_Comments].[InsertedBy],[ECMaster_Comments].[InsertedDateTime],[ECMaster_Comments].[LastChangedBy],[ECMaster_Comments].[LastChangedDateTime] FROM [dbo].[ECMaster_Comments] WITH(NOLOCK) ";
        #endregion
    }
}
