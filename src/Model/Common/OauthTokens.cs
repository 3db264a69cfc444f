using Zenlavo.Database;
using NLog;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Data access class for OauthTokens. This class encapsulates all data access functionality for 
    /// the OauthTokens table.
    /// </summary>
    public class OauthTokens : AbstractModel                             
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(OauthTokens).FullName);

        public static readonly String TABLE = "OauthTokens";
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_User = "User";
        public static readonly String CN_TokenProvider = "TokenProvider";
        public static readonly String CN_Application = "Application";
        public static readonly String CN_Scope = "Scope";
        public static readonly String CN_Token = "Token";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int USER_SIZE = 200;
        public static readonly int TOKENPROVIDER_SIZE = 32;
        public static readonly int APPLICATION_SIZE = 64;
        /// <summary>
        /// -1 is the size SqlClient uses for a varchar(max) parameter, so Scope and Token have no
        /// length limit here.
        /// </summary>
        public static readonly int SCOPE_SIZE = -1;
        public static readonly int TOKEN_SIZE = -1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here fixes the ordinals read in Init; 0 is SeqNum and 9 is
        /// LastChangedDateTime. WITH(NOLOCK) lets these reads see rows from uncommitted
        /// transactions.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT " +
            "[OauthTokens].[SeqNum]," +
            "[OauthTokens].[User]," +
            "[OauthTokens].[TokenProvider]," +
            "[OauthTokens].[Application]," +
            "[OauthTokens].[Scope]," +
            "[OauthTokens].[Token]," +
            "[OauthTokens].[InsertedBy]," +
            "[OauthTokens].[InsertedDateTime]," +
            "[OauthTokens].[LastChangedBy]," +
            "[OauthTokens].[LastChangedDateTime] " +
            "FROM [dbo].[OauthTokens] WITH(NOLOCK) ";

        private int _seqNum;
        private String _user;
        private String _tokenProvider;
        private String _application;
        private String _scope;
        private String _token;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Default constructor of OauthTokens. 
        /// </summary>
        public OauthTokens()
            : base()
        {
            // Each value is written to both the property and its cached field, so a new object
            // starts with no detected changes.
            SeqNum = _seqNum = 0;
            User = _user = "";
            TokenProvider = _tokenProvider = "";
            Application = _application = "";
            Scope = _scope = "";
            Token = _token = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }   //  End default constructor


        /// <summary>
        /// Init constructor of OauthTokens. Initializes itself from the given object (oauthtokens).
        /// </summary>
        /// <param name="oauthtokens">
        /// The object from which to initialize "this"
        /// </param>
        public OauthTokens(OauthTokens oauthtokens, bool clearPrimaryKey = true)
            : this()
        {
            //  ID fields:
            if (oauthtokens != null)
            {
                // By default the key stays 0, so the copy counts as a new row and Save inserts it
                // rather than updating the source row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = oauthtokens.SeqNum;

                }

                User = _user = oauthtokens.User;
                TokenProvider = _tokenProvider = oauthtokens.TokenProvider;
                Application = _application = oauthtokens.Application;
                Scope = _scope = oauthtokens.Scope;
                Token = _token = oauthtokens.Token;
                InsertedBy = _insertedBy = oauthtokens.InsertedBy;
                InsertedDateTime = _insertedDateTime = oauthtokens.InsertedDateTime;
                LastChangedBy = _lastChangedBy = oauthtokens.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = oauthtokens.LastChangedDateTime;
                AddOnInit(false);
            }
        }   //  End Init constructor


        /// <summary>
        /// Init constructor of OauthTokens. Initializes "this" from the current row in the given 
        /// SqlDataReader, rs.
        /// </summary>
        /// <param name="rs"> 
        /// The SqlDataReader from which to initialize "this"
        /// </param>
        internal OauthTokens(SqlDataReader rs) : this()
        {
            // Init sets the cached fields as well, so an object read from the database starts
            // unchanged.
            Init(rs);
            AddOnInit(false);
        }   //  End OauthTokens constructor

        

        /// <summary>
        /// Inits the object from the current row in given data reader rs. 
        /// </summary>
        /// <param name="rs">
        /// The data reader from whoch to init "this"
        /// </param>
        private void Init(SqlDataReader rs)
        {
            // The ordinals must match the column order of BASE_QUERY.
            SeqNum = _seqNum = rs.GetInt32(0);
            User = _user = rs.GetString(1).EvalStringIgnoreTab();
            TokenProvider = _tokenProvider = rs.GetString(2).EvalStringIgnoreTab();
            Application = _application = rs.GetString(3).EvalStringIgnoreTab();
            Scope = _scope = rs.GetString(4).EvalStringIgnoreTab();
            // Token is read as nullable, unlike the other text columns, which use GetString.
            Token = _token = rs.GetNullableString(5);
            InsertedBy = _insertedBy = rs.GetString(6).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(7);
            LastChangedBy = _lastChangedBy = rs.GetString(8).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(9);
        }   //  End Init()


        /// <summary>
        /// Merges the given Oauthtokens into this object. Properties from other are merged into "this". 
        /// The PrimaryKey is NOT taken from "other", i.e. "this" keeps it's current PrimaryKey value. 
        /// It does not make sense to merge in the PrimaryKey.
        /// </summary>
        /// <param name="oauthtokens">
        /// The object whose properties are to be merged into this.
        /// </param>
        public void Merge(
            OauthTokens oauthtokens)
        {
            // Only the properties are set, and the cached fields are left alone, so merged values
            // that differ from the loaded ones are written by the next Save. SeqNum is never taken
            // from the other object. A null argument changes nothing.
            if (oauthtokens != null)
            {
                User = oauthtokens.User;
                TokenProvider = oauthtokens.TokenProvider;
                Application = oauthtokens.Application;
                Scope = oauthtokens.Scope;
                Token = oauthtokens.Token;
                InsertedBy = oauthtokens.InsertedBy;
                InsertedDateTime = oauthtokens.InsertedDateTime;
                LastChangedBy = oauthtokens.LastChangedBy;
                LastChangedDateTime = oauthtokens.LastChangedDateTime;
            }
            AddOnInit(false);
        }   //  End Merge


        public int SeqNum
        {
            get;
            // The key is set only when the object is built, by a successful insert, or cleared by
            // a delete.
            internal set; //  Disallow setting of primary key externally except during construction. ( __AutoIncrement = true )
        }   //  End property SeqNum


        public String User
        {
            get;
            set;
        }   //  End property User


        public String TokenProvider
        {
            get;
            set;
        }   //  End property TokenProvider


        public String Application
        {
            get;
            set;
        }   //  End property Application


        public String Scope
        {
            get;
            set;
        }   //  End property Scope


        public String Token
        {
            get;
            set;
        }   //  End property Token


        public String InsertedBy
        {
            get;
            internal set;
        }   //  End property InsertedBy


        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }   //  End property InsertedDateTime


        public String LastChangedBy
        {
            get;
            internal set;
        }   //  End property LastChangedBy


        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }   //  End property LastChangedDateTime


        /// <summary>
        /// Determines whether this object exists in the database, based on whether
        /// it's Primary Key is set. Returns true if this object exists in the 
        /// database's table.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get 
            {
                // 0 is the value for an object that has not been saved yet.
                return SeqNum != 0;
            }
        }   //  End ExistsInDatabase property


        /// <summary>
        /// Returns true iff this is an insert operation.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }   //  End IsInsert property


        public override string DefaultFriendlyIdentity
        {
            get 
            {
                return SeqNum.ToString();
            }
        }   //  End DefaultFriendlyIdentity property


        /// <summary>
        /// Returns the default friendly name of this object, which is the name of this table.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get 
            {
                return TABLE;
            }
        }   //  End DefaultFriendlyName property


        /// <summary>
        /// "Saves" (Inserts or Updates) this object into the database. 
        /// 
        ///     Updates to the database only include fields that have changed, on tables that
        ///     have changes.
        ///     
        /// 
        /// </summary>
        /// <returns>
        /// A OperationResponseList object containing the identity(ies) and any error information.
        /// </returns>
        public override OperationResponseList Save(
            bool skipValidation = false)
        {
            // An exception thrown before a response exists leaves response null; the catch then
            // creates it before AddResult is called.
            OperationResponseList response = null;
            IDataValidator dataValidator = null;
            SqlResponse sqlResponse = null;

            try
            {

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // An object with a non-zero SeqNum is updated; one with 0 is inserted.
                    if (ExistsInDatabase)
                    {
                        //  NOTE: 
                        //      Create the OperationResponseList & set the identifiers BEFORE calling 
                        //      PreSave & Validation. This way the caller will always know which 
                        //      record caused an error.
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);

                        // When skipValidation is true, validation is skipped, but PreSave and
                        // PostSave still run.
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // Any error from PreSave or validation stops the write, and PostSave does
                        // not run.
                        if (!response.IsError)
                        {
                            // firstColumn starts true, which means "no comma yet"; it turns false
                            // after the first column, so every later column is prefixed with a
                            // comma. For example, a changed User and Scope give
                            // "[User]=@User,[Scope]=@Scope".
                            Boolean firstColumn = true;
                            Boolean tableModified = false;
                            cmd.CommandText = "UPDATE [dbo].[OauthTokens] SET ";
                            // Each property is compared with the cached value from the last load
                            // or save, and only the columns that differ go into the SET list. With
                            // no differences, tableModified stays false and nothing is sent to the
                            // database.
                            if (User != _user)
                            {
                                cmd.CommandText += (firstColumn == false ? ",": "" ) + "[User]=@User";
                                SqlHelper.AddWithValue(cmd, "@User", SqlDbType.VarChar, USER_SIZE, AbstractBaseModel.EvalSqlString(false, true, User));
                                tableModified = true;
                                firstColumn = false;
                            }
                            if (TokenProvider != _tokenProvider)
                            {
                                cmd.CommandText += (firstColumn == false ? ",": "" ) + "[TokenProvider]=@TokenProvider";
                                SqlHelper.AddWithValue(cmd, "@TokenProvider", SqlDbType.VarChar, TOKENPROVIDER_SIZE, AbstractBaseModel.EvalSqlString(false, true, TokenProvider));
                                tableModified = true;
                                firstColumn = false;
                            }
                            if (Application != _application)
                            {
                                cmd.CommandText += (firstColumn == false ? ",": "" ) + "[Application]=@Application";
                                SqlHelper.AddWithValue(cmd, "@Application", SqlDbType.VarChar, APPLICATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Application));
                                tableModified = true;
                                firstColumn = false;
                            }
                            if (Scope != _scope)
                            {
                                cmd.CommandText += (firstColumn == false ? ",": "" ) + "[Scope]=@Scope";
                                SqlHelper.AddWithValue(cmd, "@Scope", SqlDbType.VarChar, SCOPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Scope));
                                tableModified = true;
                                firstColumn = false;
                            }
                            if (Token != _token)
                            {
                                cmd.CommandText += (firstColumn == false ? ",": "" ) + "[Token]=@Token";
                                SqlHelper.AddWithValue(cmd, "@Token", SqlDbType.VarChar, TOKEN_SIZE, AbstractBaseModel.EvalSqlString(true, true, Token));
                                tableModified = true;
                                firstColumn = false;
                            }

                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // SQL never treats "= NULL" as true, so a row whose
                            // LastChangedDateTime was never set has to be matched with IS NULL, or
                            // the update would never find it.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            if (tableModified)
                            {
                                // The WHERE clause also requires LastChangedDateTime to still
                                // equal the value loaded with this object, so an edit saved by
                                // someone else since then leaves no matching row. The expected
                                // count of 1 makes that case come back as an error instead of
                                // silently overwriting the newer row.
                                sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);        //  ExecuteUpdate will only allow ONE row update
                                response.AddResult("Save", sqlResponse);
                                //  Refresh CreatedDate LastModifiedDate
                                if (!sqlResponse.IsError)
                                {
                                    // Reloading the row updates the cached fields, so the next
                                    // Save compares against what was just written and checks
                                    // against the row's current LastChangedDateTime.
                                    Refresh();
                                }
                            }

                            // PostSave runs even when nothing changed and no UPDATE was executed.
                            PostSave(response, skipValidation);
                        }
                    }
                    else //  Insert new row.
                    {
                        //  NOTE: 
                        //      Create the OperationResponseList & set the identifiers BEFORE calling 
                        //      PreSave & Validation. This way the caller will always know which 
                        //      record caused an error.
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // Only the five data columns are written. SeqNum, the Inserted fields
                            // and the LastChanged fields are not set by this statement, and the
                            // Refresh below reads back whatever the row holds.
                            cmd.CommandText = "INSERT INTO [dbo].[OauthTokens] ([User],[TokenProvider],[Application],[Scope],[Token]) VALUES (@User,@TokenProvider,@Application,@Scope,@Token)";
                            SqlHelper.AddWithValue(cmd, "@User", SqlDbType.VarChar, USER_SIZE, AbstractBaseModel.EvalSqlString(false, true, User));
                            SqlHelper.AddWithValue(cmd, "@TokenProvider", SqlDbType.VarChar, TOKENPROVIDER_SIZE, AbstractBaseModel.EvalSqlString(false, true, TokenProvider));
                            SqlHelper.AddWithValue(cmd, "@Application", SqlDbType.VarChar, APPLICATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Application));
                            SqlHelper.AddWithValue(cmd, "@Scope", SqlDbType.VarChar, SCOPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Scope));
                            SqlHelper.AddWithValue(cmd, "@Token", SqlDbType.VarChar, TOKEN_SIZE, AbstractBaseModel.EvalSqlString(true, true, Token));
                            sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // Setting the new identity makes ExistsInDatabase true, so later
                                // saves of this object take the UPDATE path.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }

            return response;
        }   //  End Save()



        /// <summary>
        /// Refreshes the state of this object based on the database. The object is re-initialized from 
        /// what is in the database. It is possible that the object will become empty iff someone else
        /// has deleted it.
        /// </summary>
        public override bool Refresh()
        {
            bool rowFound = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row matches, Init is not called; the fields keep their values
                        // and false is returned.
                        if (rs.Read())
                        {
                            Init(rs);
                            rowFound = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // A database error also returns false, the same as a row that was not found.
                rowFound = false;
            }

            return rowFound;
        }   //  End Refresh()


        /// <summary>
        /// Gets the single object according to the given primary key SeqNum. Returns null if this 
        /// object is not found.
        /// </summary>
        public static OauthTokens Get(int SeqNum)
        {
            OauthTokens oauthtokens=null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // A missing row and a database error both give null.
                        if (rs.Read())
                        {
                            oauthtokens = new OauthTokens(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                oauthtokens = null;
            }

            return oauthtokens;
        }   //  End Get


        /// <summary>
        /// Gets a collection of objects for given primary keys SeqNum. Returns
        /// empty collection if this object is not found.
        /// </summary>
        public static List<OauthTokens> Get(List<int> SeqNum)
        {
            List<OauthTokens> oauthtokenszz = new List<OauthTokens>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The keys become an IN clause; on an error the method returns an empty list,
                    // the same as for no matches.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            oauthtokenszz.Add(new OauthTokens(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                oauthtokenszz = new List<OauthTokens>();
            }

            return oauthtokenszz;
        }   //  End Get


        /// <summary>
        /// Resets the state of this object using the original properties, before any changes.
        /// </summary>
        public void ResetFromCached()
        {
            // This discards unsaved edits by restoring the values from the last load or save,
            // SeqNum included.
            SeqNum = _seqNum;
            User = _user;
            TokenProvider = _tokenProvider;
            Application = _application;
            Scope = _scope;
            Token = _token;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }   //  End ResetFromCached()


        /// <summary> 
        /// "Deletes" this object from the database and returns the operation's response. Will delete
        /// this object if it exists and has no related rows in other tables.
        /// </summary>
        public override OperationResponseList Delete(
            bool skipValidation = false)
        {
            // The response is created first so that a failed validation still reports this record.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        response.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[OauthTokens] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sqlResponse);
                        // PostDelete runs whether or not the DELETE succeeded.
                        PostDelete(response);

                        if (!sqlResponse.IsError)
                        {
                            // After a successful delete, the key and audit fields are cleared and
                            // the data fields are kept, so a later Save inserts the same data as a
                            // new row.
                            SeqNum = _seqNum = 0;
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
                response.AddResult("Delete", ex);
            }

            return response;

        }   //  End Delete()


        /// <summary>
        /// Returns the name of this object as a string. The Friendly Name is default. When overriding this
        /// method, just return a literal string which is the name of the class, e.g. return "OauthTokens"; 
        /// </summary>
        public override String ToString()
        {
            return "OauthTokens";
        }   //  End ToString()


        /// <summary>
        /// Return true iff this instance of OauthTokens has the same primary key (if any) as the given object.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // Equality compares only SeqNum, so any two unsaved objects (both 0) count as equal.
            return (obj != null && obj is OauthTokens && ((OauthTokens)obj).SeqNum == SeqNum);
        }   //  End Equals()


        /// <summary>
        /// Returns the default hashed value of the primary key(s) of this object.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash code follows the key, which changes when the object is inserted or deleted,
            // so a saved or deleted object can end up in the wrong hash bucket of a set or
            // dictionary.
            return SeqNum.GetHashCode();
        }   //  End GetHashCode()



    }   //  End [public class OauthTokens : AbstractModel]
}   //  End namespace
