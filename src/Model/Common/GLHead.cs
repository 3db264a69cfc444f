using System;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation.Common;
using NLog;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;

namespace Zenlavo.Model.Common
{
    /// <summary>
    ///     A model representing a row in the '<c>GLHead</c>' table<br />
    /// Inherits from <see cref="AbstractModel"/>
    /// </summary>
    /// <remarks>
    ///     Some fields may be read-only and will not get updated to the database if the 
    ///     column is an identity (auto increment) column or a timestamp.<br />
    ///     For more information, see the <see href="http://msdn.microsoft.com/en-us/library/f1tzfk9t%28v=vs.100%29.aspx">
    ///         Data Sets (Visual Studio)
    ///     </see> on MSDN.
    /// </remarks>
    public class GLHead : AbstractModel
    {

        #region GetDataValidator

        public override Validation.IDataValidator GetDataValidator() {
            return new GLHeadValidator(this);
        }

        #endregion

        /// <summary>
        /// Get a list of GLHAct records connected to a GLHead record
        /// </summary>
        /// <remarks>
        /// <para> Input: GLH SeqNum </para>
        /// <para> Output: List of GLHAct records connected to the GLH SeqNum </para>
        /// </remarks>
        /// <param name="GLHeaderSeqNum"></param>
        /// <returns>List of GLHAct records</returns>
        public List<GLHAct> GetActsforGLHeader(int GLHeaderSeqNum)
        {
            // Returns null, not an empty list, when no accounts are filed under the heading or
            // when the query fails. Callers must check for null.
            List<GLHAct> glhActs = null;
            List<int> glhActSeqNums = new List<int>();

            try
            {
                using (SqlCommand glhActSeqNumsByGLHseqNumCommand = DbLogon.SqlCommand)
                {
                    // Collects the keys first, then loads the full records in one batch call.
                    // Reading them while this reader is open would need a second active result set
                    // on the connection.
                    glhActSeqNumsByGLHseqNumCommand.CommandText = "SELECT SeqNum FROM GLHAct WHERE [GLHeaderSeqNum]=@GLHeader";
                    SqlHelper.AddWithValue(glhActSeqNumsByGLHseqNumCommand, "@GLHeader", GLHeaderSeqNum);

                    using (SqlDataReader rs = glhActSeqNumsByGLHseqNumCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            glhActSeqNums.Add(rs.GetInt32(0));
                        }
                    }
                }
                if (glhActSeqNums.Count > 0)
                {
                    glhActs = GLHAct.Get(glhActSeqNums);
                }
            }
            catch (Exception exp)
            {
                LOG.Error(exp);
            }
            return glhActs;
        }
        static public GLHead Get(int inGLConfig, String inActCode)
        {
            GLHead glhd = null;
            // Finds the account row for this configuration and code first. The heading is then
            // loaded through that row's GLHeaderSeqNum, and the result is null if either lookup
            // finds nothing.
            GLHAct glha = GLHAct.Get(inGLConfig, inActCode);
            if (glha != null)
            {
                glhd = Get(glha.GLHeaderSeqNum);
            }
            return glhd;
        }
        public static List<GLHead> ListForGLConfig(
            List<int> inGLConfigSeqNums)
        {
            List<GLHead> result = new List<GLHead>();
            using (SqlCommand cmd =
                   DbLogon.SqlCommand)
            {
                // The command text ends in WHERE, so AddSqlInClause must supply the condition.
                // This method has no catch, so database errors reach the caller.
                cmd.CommandText =
                    BASE_QUERY +
                    " Where ";

                SqlHelper.AddSqlInClause(
                    cmd,
                    "@P1",
                    "[GLConfigFileSeqNum]",
                    inGLConfigSeqNums);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        result.Add(
                            new GLHead(rs));
                    }
                }
            }
            return result;
        }

        #region Constructors

        public GLHead()
        {
            // Each value is set on both the property and its cached field. That way a fresh
            // instance has no pending changes until a property is altered.
            this.SeqNum = this._seqNum = 0;
            this.GLConfigFileSeqNum = this._gLConfigFileSeqNum = 0;
            this.Heading = this._heading = "";
            this.Type = this._type = "";
            this.Priority = this._priority = 0;
            this.ShowDetail = this._showDetail = false;
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = default(DateTime?);
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = default(DateTime?);
            AddOnInit(true);
        }

        /// <summary>
        /// By default the key is not copied, so the copy has SeqNum 0 and Save inserts it as a new
        /// row. Pass false to keep the key and update the same row.
        /// </summary>
        public GLHead(GLHead glhead, bool clearPrimaryKey = true) : this()
        {
            if (glhead != null)
            {
                if (!clearPrimaryKey)
                {
                    this.SeqNum = this._seqNum = glhead.SeqNum;
                }
                this.GLConfigFileSeqNum = this._gLConfigFileSeqNum = glhead.GLConfigFileSeqNum;
                this.Heading = this._heading = glhead.Heading;
                this.Type = this._type = glhead.Type;
                this.Priority = this._priority = glhead.Priority;
                this.ShowDetail = this._showDetail = glhead.ShowDetail;
                this.InsertedBy = this._insertedBy = glhead.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = glhead.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = glhead.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = glhead.LastChangedDateTime;
                // Copied values become the cached baseline too, so a copy made with its key kept
                // would save nothing until a property changes.
                AddOnInit(false);
            }
        }

        internal GLHead(SqlDataReader rs) : this()
        {
            this.Init(rs);
            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {

            // Columns are read by position, so their order must match BASE_QUERY: SeqNum,
            // GLConfigFileSeqNum, Heading, Type, Priority, ShowDetail, InsertedBy,
            // InsertedDateTime, LastChangedBy, LastChangedDateTime.
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.GLConfigFileSeqNum = this._gLConfigFileSeqNum = rs.GetInt32(1);
            this.Heading = this._heading = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.Type = this._type = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.Priority = this._priority = rs.GetInt32(4);
            // ShowDetail is stored as a byte and converted to bool, with false as the fallback.
            this.ShowDetail = this._showDetail = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        ///     Copies values from the supplied <see cref="GLHead"/> into the 
        ///         current instance. <br />
        /// <para>
        ///     No comparisons are done against current values, or values that 
        ///         have been queried from the database. Every value is overwritten.
        /// </para>
        /// <para>
        ///     Does not include primary key in copy process
        /// </para>
        /// </summary>
        /// <param name="glhead">
        ///     The <see cref="GLHead"/> to copy from.  If <c>null</c>, nothing is copied
        /// </param>
        public void Merge(GLHead glhead) {
                if (glhead != null)
                {
                // Only the public values are set here, not the cached fields. Merged values that
                // differ from the loaded ones are therefore written by the next Save.
                this.GLConfigFileSeqNum = glhead.GLConfigFileSeqNum;
                this.Heading = glhead.Heading;
                this.Type = glhead.Type;
                this.Priority = glhead.Priority;
                this.ShowDetail = glhead.ShowDetail;
                this.InsertedBy = glhead.InsertedBy;
                this.InsertedDateTime = glhead.InsertedDateTime;
                this.LastChangedBy = glhead.LastChangedBy;
                this.LastChangedDateTime = glhead.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion

        #region Constants

        private static readonly Logger LOG =
            LogManager.GetLogger(typeof(GLHead).FullName);

        public static readonly String TABLE = "GLHead";
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_GLConfigFileSeqNum = "GLConfigFileSeqNum";
        public static readonly String CN_Heading = "Heading";
        public static readonly String CN_Type = "Type";
        public static readonly String CN_Priority = "Priority";
        public static readonly String CN_ShowDetail = "ShowDetail";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region Properties

        /// <summary>
        /// The query ends with a trailing space, and callers append their WHERE text directly. It
        /// reads WITH(NOLOCK), so rows may reflect uncommitted changes from other transactions.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT [GLHead].[SeqNum],[GLHead].[GLConfigFileSeqNum],"
            + "[GLHead].[Heading],[GLHead].[Type],[GLHead].[Priority],"
            + "[GLHead].[ShowDetail],"
            + "[GLHead].[InsertedBy],[GLHead].[InsertedDateTime],[GLHead].[LastChangedBy],"
            + "[GLHead].[LastChangedDateTime] FROM [dbo].[GLHead] WITH(NOLOCK) ";

        private int _seqNum;
        public int SeqNum
        {
            get;
            internal set;
        }
        private int _gLConfigFileSeqNum;
        public int GLConfigFileSeqNum
        {
            get;
            set;
        }
        private string _heading;
        public string Heading
        {
            get;
            set;
        }
        private string _type;
        public string Type
        {
            get;
            set;
        }
        private int _priority;
        public int Priority
        {
            get;
            set;
        }
        private bool _showDetail;
        public bool ShowDetail
        {
            get;
            set;
        }
        private string _insertedBy;
        public string InsertedBy
        {
            get;
            internal set;
        }
        private DateTime? _insertedDateTime;
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }
        private string _lastChangedBy;
        public string LastChangedBy
        {
            get;
            internal set;
        }
        private DateTime? _lastChangedDateTime;
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        #region Methods

        /// <summary>
        ///     <para>
        ///         Indicates whether this model exists in the database or not
        ///     </para>
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         Implementation for '<c>AbstractModel#ExistsInDatabase</c>' <br />
        ///             Lets callers know whether this model exists in
        ///             the database.  If so, that value update, save and delete
        ///             methods need to be called to handle updates or deletes, instead 
        ///             of creates and inserts.
        ///     </para>
        ///     <para>
        ///         This value is derived from the primary key being non-zero.
        ///     </para>
        /// </remarks>
        /// <returns>
        ///     <list type="bullet">
        ///         <item>
        ///             <c>false</c> if it does not exist yet and needs to be inserted.
        ///         </item>
        ///         <item>
        ///             <c>true</c> if it does exist in the database 
        ///                 and needs to be updated.
        ///         </item>
        ///     </list>
        /// </returns>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }

        /// <summary>
        ///     Indicates whether this model is meant to be inserted into 
        ///         the database or not.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         Implementation for '<c>AbstractModel#IsInsert</c>'<br />
        ///             Lets callers know whether this model exists in
        ///             the database.  If so, that value update, save and delete
        ///             methods need to be called to handle updates or deletes, instead 
        ///             of creates and inserts.
        ///     </para>
        ///     <para>
        ///         This is the inverse of the <see cref="ExistsInDatabase"/>
        ///     </para>
        /// </remarks>
        /// <returns>
        ///     <list type="bullet">
        ///         <item>
        ///             <c>true</c> if it does not exist yet and needs to be inserted.
        ///         </item>
        ///         <item>
        ///             <c>false</c> if it does exist in the database 
        ///                 and needs to be updated.
        ///         </item>
        ///     </list>
        /// </returns>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        ///     Provides a more easily understood identifier taken from the primary keys
        ///         to the the <see cref="AbstractModel.DefaultFriendlyName"/>
        /// </summary>
        /// <returns>Primary key value(s)</returns>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }


        /// <summary>
        ///     Gets a friendly name that can be used to identify this object
        ///         to users
        /// </summary>
        /// <returns>
        ///     The table's name.
        /// </returns>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        ///     Inserts or updates the contents of this instance, and manages
        ///         concurrency using a timestamp
        /// </summary>
        /// <returns>
        ///     The <see cref="OperationResponseList"/> describing the outcome
        /// </returns>
        /// <remarks>
        ///     If the '<c>IsInsert</c>' method returns true, <c>Save()</c> 
        ///         attempts to INSERT this instance into the database.  Upon success, 
        ///         the new identity is stored as the primary key.<br />
        ///     It refreshes all fields in order to retrieve auto updates and identity. <br />
        ///     <br />
        ///     Otherwise, when the '<c>IsInsert</c>' method returns false, the <c>Save()</c>
        ///         command attempts to UPDATE this instance in the database. The update 
        ///         attempt will fail if the record's last changed time in the database differs
        ///         from when this record was loaded.  This allows you to check for non-null
        ///         and non-zero <see cref="OperationResponseList.ErrorCount"/> on the 
        ///         returned <see cref="OperationResponseList"/> to identify whether the 
        ///         save was successful.<br />
        ///     Upon success it also refreshes all fields in order to 
        ///         retrieve auto updates and identity.
        /// </remarks>
        public override OperationResponseList Save(bool skipValidation = false)
        {

            // Stays null until the update or insert branch creates it; the catch below creates
            // it if an exception comes before that point.
            OperationResponseList response = null;
            Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                  

                    // A zero SeqNum means the record was never saved or has been deleted, so it is
                    // inserted. Any other value means it is updated by key.
                    if (this.ExistsInDatabase)
                    {

                        /************************************************
                         *          This record exists in the database.
                         *              Performing an UPDATE
                         ***********************************************/

                        //Report that this is an update
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any changes it makes to the fields
                        // are the ones that get validated and written.
                        PreSave(response, skipValidation);

                        // Validate if requested
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!response.IsError)
                        {

                            // first starts true so the first changed column goes in with no
                            // leading comma. Once any column is added it becomes false, and every
                            // later column gets a comma. For example, if only Heading and Priority
                            // changed, the text reads "SET
                            // [Heading]=@Heading,[Priority]=@Priority".
                            bool first = true;
                            // Records whether any tracked column differs from its loaded value. If
                            // none does, the command is built but never run.
                            bool somethingToUpdate = false;

                            cmd.CommandText = "UPDATE [dbo].[GLHead] SET ";
                            


                            // Each column is written only when it differs from the value cached at
                            // load, Refresh or the last Save. Unchanged columns are left
                            // untouched, so other writers' changes to them survive.
                            if (this.GLConfigFileSeqNum != this._gLConfigFileSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GLConfigFileSeqNum]=@GLConfigFileSeqNum";
                                SqlHelper.AddWithValue(cmd, "@GLConfigFileSeqNum", this.GLConfigFileSeqNum);

                                somethingToUpdate = true;
                                first = false; }


                            if (this.Heading != this._heading)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Heading]=@Heading";
                                // Heading is sent as a fixed-width char of 30 and Type below as a
                                // char of 1. Longer values have to fit those sizes, which the
                                // validator is expected to enforce.
                                SqlHelper.AddWithValue(cmd, "@Heading", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.Heading));

                                somethingToUpdate = true;
                                first = false; }


                            if (this.Type != this._type)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Type]=@Type";
                                SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Type));

                                somethingToUpdate = true;
                                first = false; }


                            if (this.Priority != this._priority)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Priority]=@Priority";
                                SqlHelper.AddWithValue(cmd, "@Priority", this.Priority);

                                somethingToUpdate = true;
                                first = false; }


                            // Only these five columns can be updated here. The audit columns are
                            // never written by this class and are only read back through Refresh.
                            if (this.ShowDetail != this._showDetail)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShowDetail]=@ShowDetail";
                                SqlHelper.AddWithValue(cmd, "@ShowDetail", this.ShowDetail);

                                somethingToUpdate = true;
                                first = false; }


                            


                            // The key condition is added after the SET list. The text so far ends
                            // without a trailing space, so the leading space here keeps the SQL
                            // valid.
                            cmd.CommandText +=
                                " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);


                            // Optimistic concurrency: the row is only updated if its
                            // LastChangedDateTime still equals the value loaded into this
                            // instance. SQL equality never matches NULL, so a null value needs IS
                            // NULL instead of a parameter.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // Only save to the database if something changed
                            if (somethingToUpdate)
                            {
                                // The 1 is the expected number of affected rows. If another writer
                                // changed the row since it was loaded, the timestamp check matches
                                // no rows and this is reported as an error rather than silently
                                // overwriting.
                                SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", updateResponse);

                                // Refresh the values as they are stored in the database.  This will 
                                // help with identity fields, and with tracking when fields were saved.
                                if (!updateResponse.IsError) {
                                    // Refresh reloads every field and the cached copies. That
                                    // picks up the new LastChangedDateTime, so the next Save
                                    // compares against the current row and not the stale one.
                                    this.Refresh();
                                }
                            }
                            // PostSave runs whenever validation passed, even when nothing changed
                            // and no SQL was executed.
                            PostSave(response, skipValidation);
                        }
                    } //End exists in database
                    else
                    {
                        /************************************************
                         *     This record DOES NOT exist in the database.
                         *              Performing an INSERT
                         ***********************************************/

                        // Report that this is an insert
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);

                        // Validate if requested
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // SeqNum and the audit columns are left out, so the database supplies
                            // the identity and any defaults.
                            cmd.CommandText = "INSERT INTO [dbo].[GLHead] ([GLConfigFileSeqNum],[Heading],[Type],[Priority],[ShowDetail]) VALUES (@GLConfigFileSeqNum,@Heading,@Type,@Priority,@ShowDetail)";
                            SqlHelper.AddWithValue(cmd, "@GLConfigFileSeqNum", this.GLConfigFileSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Heading", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.Heading));
                            SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Type));
                            SqlHelper.AddWithValue(cmd, "@Priority", this.Priority);
                            SqlHelper.AddWithValue(cmd, "@ShowDetail", this.ShowDetail);


                            SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", insertResponse);

                            // Get update identity, and refresh all fields as they are stored in
                            // the database
                            if (!insertResponse.IsError) {
                                // The new identity must be set before Refresh, because Refresh
                                // looks the row up by SeqNum. Without it, Refresh would query key
                                // 0.
                                this.SeqNum = insertResponse.Identity;
                                this.Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    } // End else not in database

                } // End using()

            } // End try
            catch (Exception exp)
            {
                LOG.Error(exp);
                // The exception is recorded in the response as well as logged, so callers see it
                // through the error count instead of a thrown exception.
                if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", exp);
            }

            // At end to allow for complete refresh
            return response;

        } // End function Save

        /// <summary>
        ///     Reads the values for this object's primary key from the database, 
        ///         overwriting any current values stored by this instance
        ///         for non-primary key fields. Includes initialized/generated
        ///         columns, and timestamps in the list of updated values
        /// </summary>
        public override bool Refresh()
        {
            // Stays false when no row has this SeqNum, for example after a delete or for an
            // unsaved instance. The fields are then left unchanged.
            bool refreshResult = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);


                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Init overwrites both the public values and their cached copies, so
                            // after a successful Refresh the record counts as unchanged.
                            Init(rs);
                            refreshResult = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LOG.Error(exp);
                refreshResult = false;
            }

            return refreshResult;
        }

        public static GLHead Get(int SeqNum)
        {
            GLHead model = null;
        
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
                            model = new GLHead(rs);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LOG.Error(exp);
                model = null;
            }

            return model;
        }

        /// <summary>
        /// Get by multiple params
        /// </summary>
        public static List<GLHead> Get(List<int> SeqNum)
        {
            List<GLHead> models = new List<GLHead>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    // Unlike the single-key Get, a failure here gives back an empty list, so an
                    // error cannot be told apart from no matches.
                    cmd.CommandText = GLHead.BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            models.Add(new GLHead(rs));
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LOG.Error(exp);
                models = new List<GLHead>();
            }

            return models;
        }

        /// <summary>
        ///     Resets all values in this object to their cached equivalents.<br />
        ///     If this instance was never queried from the database, and is 
        ///         instead locally created by the developer, this has the 
        ///         same effect as calling '<c>.Clear()</c>'
        /// </summary>
        public void ResetFromCached()
        {
            // Restores the values cached at load, Refresh or Save, including SeqNum. This discards
            // unsaved edits.
            this.SeqNum = this._seqNum;
            this.GLConfigFileSeqNum = this._gLConfigFileSeqNum;
            this.Heading = this._heading;
            this.Type = this._type;
            this.Priority = this._priority;
            this.ShowDetail = this._showDetail;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        ///     If the instance is <c>ExistsInDatabase</c>, deletes it from the database.
        ///     If the instance is '<c>IsInsert</c>', nothing happens, but the 
        ///         results will still be successful
        /// </summary>
        /// <remarks>
        ///     Upon successfully deleting the record from the database, 
        ///         <c>Delete()</c> clears the primary key and the audit fields,
        ///         so <c>IsInsert</c> becomes <c>true</c>.
        /// </remarks>
        /// <returns>
        ///     The <see cref="OperationResponseList"/> describing the outcome
        /// </returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response =
                new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;


            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    // Validate if requested
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // This runs even when SeqNum is 0. Then the DELETE matches no row, which the
                    // summary treats as success.
                    if (!response.IsError)
                    {
                        cmd.CommandText =
                            "DELETE FROM [dbo].[GLHead] WHERE [SeqNum]=@SeqNum";

                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                        SqlResponse deleteResponse =
                            SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", deleteResponse);
                        // PostDelete runs before the fields are cleared, so it still sees the
                        // deleted record's key.
                        PostDelete(response);

                        // If successful, clear out the primary keys and audit fields
                        if (!deleteResponse.IsError)
                        {
                            // Clearing the key turns the instance back into an insert. Saving it
                            // again would create a new row with a new SeqNum.
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = default(DateTime?);
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = default(DateTime?);
                        } // End success


                    } // End !errorOccurred

                } // End using()
            }
            catch (Exception exp)
            {
                LOG.Error(exp);
                response.AddResult("Delete", exp);
            }

            return response;
        }

        public override string ToString()
        {
            return "GLHead";
        }

        public override bool Equals(object obj)
        {
            // Equality and the hash code depend only on SeqNum, so all unsaved instances (SeqNum
            // 0) are equal. Saving or deleting changes the hash, which breaks lookups in hashed
            // collections that hold the instance.
            return obj != null &&
                   obj is GLHead &&
                   ((GLHead)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion Methods

        #endregion Properties
    }
}
