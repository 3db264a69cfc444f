/*
 * Maps one row of the Api_Login table to a self-saving object holding an email, a password, a
 * salesman, a Windows user name and a creation date, plus audit columns. Every column is kept
 * twice: a public property for the current value and a private underscore field for the value last
 * read from or written to the database. Init fills both, Save compares them to build an UPDATE of
 * only the changed columns, and ResetFromCached copies the snapshot back. The static Get methods
 * create instances from BASE_QUERY rows, and Refresh reloads by SeqNum after each successful
 * write. A SeqNum of 0 marks an unsaved row, which decides between INSERT and UPDATE and defines
 * equality.
 */
using NLog;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public class Api_Login : AbstractModel
    {
        // -----------------------------------------------------
        // Local Class Variables
        // -----------------------------------------------------
        private static readonly Logger LOG = LogManager.GetLogger( typeof( Api_Login ).FullName );

        /// <summary>
        /// Table and column names for callers. The SQL text in this class spells the names out
        /// separately, so changing a constant here does not change any query.
        /// </summary>
        public static readonly string TABLE = "Api_Login";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Email = "Email";
        public static readonly string CN_Password = "Password";
        public static readonly string CN_Salesman = "Salesman";
        public static readonly string CN_WindowsUsername = "WindowsUsername";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths given as the VarChar parameter sizes in Save, one for each writable text column.
        /// </summary>
        public static readonly int EMAIL_SIZE = 64;
        public static readonly int PASSWORD_SIZE = 64;
        public static readonly int SALESMAN_SIZE = 26;
        public static readonly int WINDOWSUSERNAME_SIZE = 32;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here fixes the ordinals Init reads, from 0 for SeqNum through 9 for
        /// LastChangedDateTime, so any change to this list needs the same change in Init.
        /// WITH(NOLOCK) reads without shared locks and may return uncommitted data.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Api_Login].[SeqNum],[Api_Login].[Email],[Api_Login].[Password],[Api_Login].[Salesman],[Api_Login].[WindowsUsername],[Api_Login].[DateCreated],[Api_Login].[InsertedBy],[Api_Login].[InsertedDateTime],"
               + "[Api_Login].[LastChangedBy],[Api_Login].[LastChangedDateTime] FROM [dbo].[Api_Login] WITH(NOLOCK) ";

        // -----------------------------------------------------
        // Database fields
        // -----------------------------------------------------
        private int _seqNum = 0;
        private string _email = "";
        /// <summary>
        /// Password is the only text field that defaults to null rather than an empty string,
        /// matching Init, which reads it with GetNullableString.
        /// </summary>
        private string _password = null;
        private string _salesman = "";
        private string _windowsUsername = "";
        private System.Nullable<DateTime> _dateCreated = null;
        private string _insertedBy = "";
        private System.Nullable<DateTime> _insertedDateTime = null;
        private string _lastChangedBy = "";
        private System.Nullable<DateTime> _lastChangedDateTime = null;

        // -----------------------------------------------------
        // Initializer
        // -----------------------------------------------------
        public Api_Login()
        : base()
        {
            // The property and the snapshot start equal, so a new object has no pending changes.
            // SeqNum 0 makes the first Save an insert.
            SeqNum = _seqNum = 0;
            this.Email = _email = "";
            this.Password = _password = null;
            this.Salesman = _salesman = "";
            this.WindowsUsername = _windowsUsername = "";
            this.DateCreated = _dateCreated = null;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit( true );
        }

        /// <summary>
        /// Copies every column into both the properties and the snapshot. With clearPrimaryKey
        /// true, SeqNum stays 0, so saving the copy inserts a new login row rather than overwriting
        /// the source. With false, both objects point at the same row. A null source leaves the
        /// defaults.
        /// </summary>
        public Api_Login(Api_Login api_login, bool clearPrimaryKey = true)
        : this()
        {
            if( api_login != null )
            {
                if( !clearPrimaryKey )
                {
                    this.SeqNum = _seqNum = api_login.SeqNum;
                }
                this.Email = _email = api_login.Email;
                this.Password = _password = api_login.Password;
                this.Salesman = _salesman = api_login.Salesman;
                this.WindowsUsername = _windowsUsername = api_login.WindowsUsername;
                this.DateCreated = _dateCreated = api_login.DateCreated;
                this.InsertedBy = _insertedBy = api_login.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = api_login.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = api_login.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = api_login.LastChangedDateTime;

                AddOnInit( false );
            }
        }

        // -----------------------------------------------------
        // Pull from database Constructor
        // -----------------------------------------------------
        internal Api_Login(SqlDataReader rs)
        : this()
        {
            Init( rs );
            AddOnInit( false );
        }

        /// <summary>
        /// Fills the properties and the snapshot from the reader by ordinal, discarding unsaved
        /// edits. The text columns other than Password are read with GetString, which throws on
        /// NULL. Password and the three dates are read through the nullable helpers.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32( 0 );
            this.Email = _email = Utilities.EvalStringIgnoreTab( rs.GetString( 1 ) );
            this.Password = _password = SqlHelper.GetNullableString( rs, 2 );
            this.Salesman = _salesman = Utilities.EvalStringIgnoreTab( rs.GetString( 3 ) );
            this.WindowsUsername = _windowsUsername = Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) );
            this.DateCreated = _dateCreated = SqlHelper.GetNullableDate( rs, 5 );
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 6 ) );
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 7 );
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 8 ) );
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 9 );
        }

        /// <summary>
        /// Sets only the properties and leaves the snapshot as loaded, so every merged value that
        /// differs becomes a pending change for Save. That includes a null Password from the source
        /// replacing a stored one. SeqNum is never copied.
        /// </summary>
        public void Merge(Api_Login api_login)
        {
            if (api_login != null)
            {

                this.Email = api_login.Email;
                this.Password = api_login.Password;
                this.Salesman = api_login.Salesman;
                this.WindowsUsername = api_login.WindowsUsername;
                this.DateCreated = api_login.DateCreated;
                this.InsertedBy = api_login.InsertedBy;
                this.InsertedDateTime = api_login.InsertedDateTime;
                this.LastChangedBy = api_login.LastChangedBy;
                this.LastChangedDateTime = api_login.LastChangedDateTime;
            }
            AddOnInit( false );
        }

        /// <summary>
        /// SeqNum and the audit properties have internal setters, and neither the insert nor the
        /// update sends them, so they change only through Init or Delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Salesman { get; set; }
        public string WindowsUsername { get; set; }
        public DateTime? DateCreated { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Insert identities are taken as non-zero, so 0 means the row was never saved or has
        /// already been deleted.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return ! ExistsInDatabase;
            }
        }

        public override String DefaultFriendlyIdentity
        {
            get {  return SeqNum.ToString();
            }
        }

        public override String DefaultFriendlyName
        {
            get  {
                return TABLE;
            }
        }

        /// <summary>
        /// Returns a response list instead of throwing. Validation results, the "Save" execution
        /// result and any caught exception all go into the list, so callers check its IsError. If
        /// PreSave or validation leaves the list in error, no SQL runs and PostSave is not called.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) // PreSave and SqlResponse all need cmd
                {
                    if( ExistsInDatabase )
                    {
                        operationResponseList = new OperationResponseList( ModelOperation.Update, skipValidation, this );
                        PreSave(operationResponseList, skipValidation);
                        if ( ! skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate( ModelOperation.Update );
                        }

                        if( ! operationResponseList.IsError)
                        {
                            bool first = true;
                            bool doSave = false;

                            // Each changed column is appended with a comma before every one but
                            // the first. For example, changing Email and Salesman yields "UPDATE
                            // [dbo].[Api_Login] SET [Email]=@Email,[Salesman]=@Salesman WHERE
                            // [SeqNum]=@SeqNum AND ...", with only those two values bound.
                            cmd.CommandText = "UPDATE [dbo].[Api_Login] SET ";
                            if( Email != _email  )
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Email]=@Email";
                                SqlHelper.AddWithValue( cmd, "@Email", SqlDbType.VarChar, EMAIL_SIZE, EvalSqlString( false, true, Email ));

                                doSave = true;
                                first = false;
                            }
                            // The comparison uses string equality, so a change from null to a
                            // value, or from a value to null, is written too.
                            if( Password != _password  )
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Password]=@Password";
                                SqlHelper.AddWithValue( cmd, "@Password", SqlDbType.VarChar, PASSWORD_SIZE, EvalSqlString( true, true, Password ));

                                doSave = true;
                                first = false;
                            }
                            if( Salesman != _salesman  )
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Salesman]=@Salesman";
                                SqlHelper.AddWithValue( cmd, "@Salesman", SqlDbType.VarChar, SALESMAN_SIZE, EvalSqlString( false, true, Salesman ));

                                doSave = true;
                                first = false;
                            }
                            if( WindowsUsername != _windowsUsername  )
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WindowsUsername]=@WindowsUsername";
                                SqlHelper.AddWithValue( cmd, "@WindowsUsername", SqlDbType.VarChar, WINDOWSUSERNAME_SIZE, EvalSqlString( false, true, WindowsUsername ));

                                doSave = true;
                                first = false;
                            }
                            // Nullable comparison treats two nulls as equal and a null against a
                            // date as different, so the column is written when a date is added,
                            // removed or changed. For example, loaded null and now set passes all
                            // three tests, while both null fails the first.
                            if(( DateCreated != _dateCreated ) &&
                                  ( DateCreated  != null || _dateCreated != null ) &&
                                  !( DateCreated != null && _dateCreated != null && DateCreated == _dateCreated ))
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue( cmd, "@DateCreated", DateCreated );

                                doSave = true;
                                first = false;
                            }

                            // The row matches only if its LastChangedDateTime still equals the
                            // loaded value, so a change stored since the load leaves nothing
                            // updated. The IS NULL branch covers a loaded null, since "= NULL" is
                            // never true in SQL.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", LastChangedDateTime.Value );
                            }

                            // When nothing changed, the unfinished statement is never run and no
                            // "Save" result is recorded, though PostSave still runs.
                            if( doSave )
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
                                operationResponseList.AddResult( "Save", response );

                                if( ! response.IsError)
                                {
                                    // Reloads so the audit columns and the snapshot match the
                                    // stored row. Its result is ignored, so a failed reload is
                                    // only logged.
                                    Refresh();
                                }
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        operationResponseList = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
                        PreSave(operationResponseList, skipValidation);
                        if ( ! skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate( ModelOperation.Insert );
                        }

                        if( ! operationResponseList.IsError)
                        {
                            // All five writable columns are sent. SeqNum comes back as the
                            // identity, and the audit columns arrive through the Refresh that
                            // follows.
                            cmd.CommandText = "INSERT INTO [dbo].[Api_Login] ([Email],[Password],[Salesman],[WindowsUsername],[DateCreated]) "
                                + "VALUES (@Email,@Password,@Salesman,@WindowsUsername,@DateCreated)";
                            SqlHelper.AddWithValue( cmd, "@Email", SqlDbType.VarChar, EMAIL_SIZE, EvalSqlString( false, true, Email ));
                            SqlHelper.AddWithValue( cmd, "@Password", SqlDbType.VarChar, PASSWORD_SIZE, EvalSqlString( true, true, Password ));
                            SqlHelper.AddWithValue( cmd, "@Salesman", SqlDbType.VarChar, SALESMAN_SIZE, EvalSqlString( false, true, Salesman ));
                            SqlHelper.AddWithValue( cmd, "@WindowsUsername", SqlDbType.VarChar, WINDOWSUSERNAME_SIZE, EvalSqlString( false, true, WindowsUsername ));
                            SqlHelper.AddWithValue( cmd, "@DateCreated", DateCreated );

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
                            operationResponseList.AddResult( "Save", response );
                            if( ! response.IsError)
                            {
                                this.SeqNum = response.Identity;
                                this.Refresh();
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e); // Log the error and return failure
                if( operationResponseList == null )
                {
                    // Covers exceptions thrown before a list exists, for example while obtaining
                    // the command, so the error still reaches the caller.
                    operationResponseList = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
                }
                operationResponseList.AddResult( "Save", e );
            }

            return operationResponseList;
        }

        /// <summary>
        /// Returns true only when a row with the current SeqNum was read. A missing row or a failed
        /// query returns false and keeps the current values, including unsaved edits.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = false;
            try
            {
                using( SqlCommand cmd = Database.DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        if( rs.Read() )
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e); // Log the error and return cached version
                refreshed = false;
            }

            return refreshed;
        }

        /// <summary>
        /// Null means either that no row has that SeqNum or that the query failed; the result alone
        /// does not tell the two apart.
        /// </summary>
        public static Api_Login Get(int SeqNum)
        {
            Api_Login model = null;

            try
            {
                using( SqlCommand cmd = Database.DbLogon.SqlCommand )
                {
                    cmd.CommandText = Api_Login.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        if( rs.Read() )
                        {
                            model = new Api_Login(rs);
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error(e);
                model = null;
            }

            return model;
        }

        /// <summary>
        /// Loads every listed SeqNum in one query. Ids without a row are skipped, and no order is
        /// imposed. Any failure yields an empty list, dropping rows already read.
        /// </summary>
        public static List<Api_Login> Get(List<int> SeqNum)
        {
            List<Api_Login> list = new List<Api_Login>();

            try
            {
                using( SqlCommand cmd = Database.DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause( cmd, "@Param", "[SeqNum]", SeqNum, false, false );

                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        while( rs.Read() )
                        {
                            list.Add( new Api_Login( rs ));
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error(e);
                list = new List<Api_Login>();
            }

            return list;
        }

        /// <summary>
        /// Restores every property, SeqNum included, from the snapshot, undoing edits and Merge
        /// calls made since the last load or save.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.Email = _email;
            this.Password = _password;
            this.Salesman = _salesman;
            this.WindowsUsername = _windowsUsername;
            this.DateCreated = _dateCreated;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// After validation for ModelOperation.Delete, deletes by SeqNum only, without the
        /// LastChangedDateTime match that Save uses. PostDelete is called even when the DELETE
        /// reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if ( ! skipValidation)
                     {
                         dataValidator = GetDataValidator();
                         operationResponseList.Validation = dataValidator.Validate( ModelOperation.Delete );
                     }

                     if( ! operationResponseList.IsError)
                     {
                        cmd.CommandText = "DELETE FROM [dbo].[Api_Login] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
                        operationResponseList.AddResult( "Delete", response );

                        PostDelete(operationResponseList);

                        if( ! response.IsError)
                        {
                            // Resets the key and audit values in both the properties and the
                            // snapshot so the object reads as unsaved. Email, Password, Salesman,
                            // WindowsUsername and DateCreated remain, so saving again inserts them
                            // as a new row.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e); // Log the error and return failure
                operationResponseList.AddResult( "Delete", e );
            }

            return operationResponseList;
        }

        public override string ToString()
        {
            return "Api_Login";
        }

        /// <summary>
        /// Equality and the hash use SeqNum only. Two loads of the same row are equal even with
        /// different edits, and all unsaved instances with SeqNum 0 are equal to each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Api_Login && ((Api_Login)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
