/*
 * Maps one row of the EC_WebSetup table to an object and reads, inserts, updates and deletes that
 * row through SqlCommand objects taken from Database.DbLogon. Each column has a public property
 * and a private cached copy that holds the value last loaded or copied in. Save compares the two
 * sets to build an UPDATE that writes only changed columns, and calls Refresh after a successful
 * write so the properties and caches are reloaded together. A SeqNum of 0 marks an object with no
 * row yet: Save then inserts, while Refresh and the instance Delete issue no SQL. The static
 * readers build instances through the reader constructor, and most of them log errors and return
 * null or an empty list instead of throwing.
 */
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.Common
{
    public class EC_WebSetup : AbstractModel
    {

        #region Constants
        /// <summary>
        /// Logger named after the class's full name; each catch block in this class writes its
        /// exception here before turning it into a return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_WebSetup).FullName);

        /// <summary>
        /// Table name used in the SQL text; DefaultFriendlyName also returns it.
        /// </summary>
        public static readonly string TABLE = "EC_WebSetup";
        /// <summary>
        /// The column names are listed in the same order as the SELECT list in BASE_QUERY, which is
        /// the ordinal order Init reads.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_AccountNum = "AccountNum";
        public static readonly string CN_ClientID = "ClientID";
        public static readonly string CN_API_KEY = "API_KEY";
        public static readonly string CN_Secret_Key = "Secret_Key";
        public static readonly string CN_WebAddress = "WebAddress";
        public static readonly string CN_Active = "Active";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int SUPPLIER_SIZE = 80;
        public static readonly int SENDERID_SIZE = 15;
        public static readonly int ACCOUNTNUM_SIZE = 30;
        public static readonly int CLIENTID_SIZE = 100;
        public static readonly int API_KEY_SIZE = 100;
        public static readonly int SECRET_KEY_SIZE = 100;
        public static readonly int WEBADDRESS_SIZE = 1000;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Init reads the result by ordinals 0 to 12, so this column order must not change without
        /// changing Init too. The trailing space lets callers append a WHERE or ORDER BY clause
        /// directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EC_WebSetup].[SeqNum],[EC_WebSetup].[Supplier],[EC_WebSetup].[SenderID],[EC_WebSetup].[AccountNum],[EC_WebSetup].[ClientID],[EC_WebSetup].[API_KEY],[EC_WebSetup].[Secret_Key],[EC_WebSetup].[WebAddress],[EC_WebSetup].[Active],[EC_WebSetup].[InsertedBy],[EC_WebSetup].[InsertedDateTime],[EC_WebSetup].[LastChangedBy],[EC_WebSetup].[LastChangedDateTime] FROM [dbo].[EC_WebSetup] WITH(NOLOCK) ";

        #endregion Constants



        #region Fields

        /// <summary>
        /// Cached copies of the column values as last loaded or copied. Save treats any property
        /// that differs from its cache as a changed column, ResetFromCached copies these back onto
        /// the properties, and GetOldAccountNumber returns one of them.
        /// </summary>
        private Int32 _seqNum = 0;
        private String _supplier = "";
        private String _senderID = "";
        private String _accountNum = "";
        private String _clientID = "";
        private String _aPI_KEY = "";
        private String _secret_Key = "";
        private String _webAddress = "";
        /// <summary>
        /// Active and the two timestamps stay null when the database column is NULL or the object
        /// has not been loaded.
        /// </summary>
        private Boolean? _active = null;
        private String _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private String _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;

        #endregion Fields



        // Default constructor
        public EC_WebSetup()
        {
            // Setting each property and its cache to the same value means a new object starts with
            // no pending differences, and SeqNum 0 sends its first Save down the insert path.
            SeqNum = _seqNum = 0;
            Supplier = _supplier = "";
            SenderID = _senderID = "";
            AccountNum = _accountNum = "";
            ClientID = _clientID = "";
            API_KEY = _aPI_KEY = "";
            Secret_Key = _secret_Key = "";
            WebAddress = _webAddress = "";
            Active = _active = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // Only this constructor passes true to AddOnInit; the other constructors and Merge
            // pass false.
            AddOnInit(true);
        }

        // Copy constructor
        public EC_WebSetup(EC_WebSetup ec_websetup, Boolean clearPrimaryKey = true) : this() {
            // A null source leaves the defaults from this() and skips AddOnInit(false). Both the
            // property and the cache take the source's current property values, not the source's
            // cached values. A copy therefore starts with no pending changes, even if the source
            // had unsaved edits.
            if (ec_websetup != null) {

                // With clearPrimaryKey true (the default), SeqNum stays 0 and Save inserts the
                // copy as a new row. With false, the copy keeps the source key and Save updates
                // that same row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ec_websetup.SeqNum;
                }
                Supplier = _supplier = ec_websetup.Supplier;
                SenderID = _senderID = ec_websetup.SenderID;
                AccountNum = _accountNum = ec_websetup.AccountNum;
                ClientID = _clientID = ec_websetup.ClientID;
                API_KEY = _aPI_KEY = ec_websetup.API_KEY;
                Secret_Key = _secret_Key = ec_websetup.Secret_Key;
                WebAddress = _webAddress = ec_websetup.WebAddress;
                Active = _active = ec_websetup.Active;
                InsertedBy = _insertedBy = ec_websetup.InsertedBy;
                InsertedDateTime = _insertedDateTime = ec_websetup.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ec_websetup.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ec_websetup.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        // For populating this object from the database
        internal EC_WebSetup(SqlDataReader rs) : this() {
            // The reader must already be positioned on a row of BASE_QUERY, as done after
            // rs.Read() in Refresh and the static readers.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Fills each property and its cache from the current reader row. After a load or Refresh
        /// the object therefore has no pending changes. String columns are read with
        /// SqlDataReader.GetString, so those columns must be non-NULL for the read to succeed.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Supplier = _supplier = rs.GetString(1).EvalStringIgnoreTab();
            SenderID = _senderID = rs.GetString(2).EvalStringIgnoreTab();
            AccountNum = _accountNum = rs.GetString(3).EvalStringIgnoreTab();
            ClientID = _clientID = rs.GetString(4).EvalStringIgnoreTab();
            API_KEY = _aPI_KEY = rs.GetString(5).EvalStringIgnoreTab();
            Secret_Key = _secret_Key = rs.GetString(6).EvalStringIgnoreTab();
            WebAddress = _webAddress = rs.GetString(7).EvalStringIgnoreTab();
            // Active is stored as a nullable tinyint. It is read as such and converted to a
            // nullable Boolean, so a NULL column gives a null Active.
            Active = _active = SqlHelper.GetNullableTinyInt(rs, 8).ConvertType<Boolean>();
            InsertedBy = _insertedBy = rs.GetString(9).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 10);
            LastChangedBy = _lastChangedBy = rs.GetString(11).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);
        }

        /// <summary>
        /// Merge another one of these objects into this one -- overwriting values in this object
        /// with the values from the other, non-null object.
        /// </summary>
        public void Merge(EC_WebSetup ec_websetup) {
            // Copies every property except SeqNum but leaves the caches alone. On an existing row,
            // merged values that differ from the cache therefore become changed columns at the
            // next Save. LastChangedDateTime is copied too, which changes the value Save's WHERE
            // clause expects to find in the row.
            if (ec_websetup != null) {
                Supplier = ec_websetup.Supplier;
                SenderID = ec_websetup.SenderID;
                AccountNum = ec_websetup.AccountNum;
                ClientID = ec_websetup.ClientID;
                API_KEY = ec_websetup.API_KEY;
                Secret_Key = ec_websetup.Secret_Key;
                WebAddress = ec_websetup.WebAddress;
                Active = ec_websetup.Active;
                InsertedBy = ec_websetup.InsertedBy;
                InsertedDateTime = ec_websetup.InsertedDateTime;
                LastChangedBy = ec_websetup.LastChangedBy;
                LastChangedDateTime = ec_websetup.LastChangedDateTime;
            }
            // Runs even when the argument is null and nothing was merged.
            AddOnInit(false);
        }

        /// <summary>
        /// Property that represents column SeqNum in table EC_WebSetup
        /// </summary>		
        public Int32 SeqNum
        {
            // Identity key of the row; the setter is internal so only this assembly, such as Save
            // after an insert, can assign it.
            get;
            internal set;
        }

        /// <summary>
        /// Property that represents column Supplier in table EC_WebSetup
        /// </summary>		
        public String Supplier
        {
            get;
            set;
        }

        /// <summary>
        /// Property that represents column SenderID in table EC_WebSetup
        /// </summary>		
        public String SenderID
        {
            get;
            set;
        }

        /// <summary>
        /// Property that represents column AccountNum in table EC_WebSetup
        /// </summary>		
        public String AccountNum
        {
            get;
            set;
        }

        /// <summary>
        /// Property that represents column ClientID in table EC_WebSetup
        /// </summary>		
        public String ClientID
        {
            get;
            set;
        }

        /// <summary>
        /// Property that represents column API_KEY in table EC_WebSetup
        /// </summary>		
        public String API_KEY
        {
            get;
            set;
        }

        /// <summary>
        /// Property that represents column Secret_Key in table EC_WebSetup
        /// </summary>		
        public String Secret_Key
        {
            get;
            set;
        }

        /// <summary>
        /// Property that represents column WebAddress in table EC_WebSetup
        /// </summary>		
        public String WebAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Property that represents column Active in table EC_WebSetup
        /// </summary>		
        public Boolean? Active
        {
            get;
            set;
        }

        /// <summary>
        /// Property that represents column InsertedBy in table EC_WebSetup
        /// </summary>		
        public String InsertedBy
        {
            // The four audit properties have internal setters and are never written by Save. Their
            // values come only from the database through Init.
            get;
            internal set;
        }

        /// <summary>
        /// Property that represents column InsertedDateTime in table EC_WebSetup
        /// </summary>		
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// Property that represents column LastChangedBy in table EC_WebSetup
        /// </summary>		
        public String LastChangedBy
        {
            get;
            internal set;
        }

        /// <summary>
        /// Property that represents column LastChangedDateTime in table EC_WebSetup
        /// </summary>		
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// True if this object exists in the database
        /// </summary>
        public override Boolean ExistsInDatabase
        {
            get
            {
                // Decided from SeqNum alone without querying. An object whose row was removed
                // elsewhere still reports true.
                return SeqNum != 0;
            }
        }

        /// <summary>
        /// True if the object will be inserted into the database on the next Save() operation
        /// </summary>
        public override Boolean IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Gives "0" for an object that has not been inserted.
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Inserts or updates this object in the database.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false) {
            // Creates the response list, runs PreSave, then validation unless skipped. SQL runs
            // only if neither reported an error; otherwise the list is returned holding the
            // validation result. Exceptions are logged and recorded in the list rather than
            // thrown.
            OperationResponseList operationResponseList = null;
            Validation.IDataValidator validator = null;
            try
            {
                // The command comes from DbLogon and is disposed when the block ends, whichever
                // path is taken.
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {	
					    /*---------------- NOT AN INSERT ------------------*/                    
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any values it sets are what the
                        // validator checks and what the UPDATE compares with the caches.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        
                        if (!operationResponseList.IsError)
                        {							
						    // Starts the UPDATE text; each block below appends one assignment when
						    // the property differs from its cache.
						    command.CommandText = "UPDATE [dbo].[EC_WebSetup] SET ";
						    Boolean firstColumn = true;
						    Boolean changes = false;
						    // String comparison here is by value. firstColumn controls the comma:
						    // if only SenderID and Active differ, the text becomes "UPDATE
						    // [dbo].[EC_WebSetup] SET [SenderID]=@SenderID,[Active]=@Active"
						    // before the WHERE clause.
						    if (Supplier != _supplier) {
							    command.CommandText += (firstColumn ? "" : ",") + "[Supplier]=@Supplier";
							    command.AddWithValue("@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, false, Supplier));
							    changes = true;
							    firstColumn = false;
						    }
						    if (SenderID != _senderID) {
							    command.CommandText += (firstColumn ? "" : ",") + "[SenderID]=@SenderID";
							    command.AddWithValue("@SenderID", SqlDbType.VarChar, SENDERID_SIZE, AbstractBaseModel.EvalSqlString(false, false, SenderID));
							    changes = true;
							    firstColumn = false;
						    }
						    if (AccountNum != _accountNum) {
							    command.CommandText += (firstColumn ? "" : ",") + "[AccountNum]=@AccountNum";
							    command.AddWithValue("@AccountNum", SqlDbType.VarChar, ACCOUNTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, false, AccountNum));
							    changes = true;
							    firstColumn = false;
						    }
						    if (ClientID != _clientID) {
							    command.CommandText += (firstColumn ? "" : ",") + "[ClientID]=@ClientID";
							    command.AddWithValue("@ClientID", SqlDbType.VarChar, CLIENTID_SIZE, AbstractBaseModel.EvalSqlString(false, false, ClientID));
							    changes = true;
							    firstColumn = false;
						    }
						    if (API_KEY != _aPI_KEY) {
							    command.CommandText += (firstColumn ? "" : ",") + "[API_KEY]=@API_KEY";
							    command.AddWithValue("@API_KEY", SqlDbType.VarChar, API_KEY_SIZE, AbstractBaseModel.EvalSqlString(false, false, API_KEY));
							    changes = true;
							    firstColumn = false;
						    }
						    if (Secret_Key != _secret_Key) {
							    command.CommandText += (firstColumn ? "" : ",") + "[Secret_Key]=@Secret_Key";
							    command.AddWithValue("@Secret_Key", SqlDbType.VarChar, SECRET_KEY_SIZE, AbstractBaseModel.EvalSqlString(false, false, Secret_Key));
							    changes = true;
							    firstColumn = false;
						    }
						    if (WebAddress != _webAddress) {
							    command.CommandText += (firstColumn ? "" : ",") + "[WebAddress]=@WebAddress";
							    command.AddWithValue("@WebAddress", SqlDbType.VarChar, WEBADDRESS_SIZE, AbstractBaseModel.EvalSqlString(false, false, WebAddress));
							    changes = true;
							    firstColumn = false;
						    }
						    // Nullable comparison, so a change between null and false or true also
						    // counts as a change.
						    if (Active != _active) {
							    command.CommandText += (firstColumn ? "" : ",") + "[Active]=@Active";
							    // Unlike the string columns, Active is added without an explicit
							    // type or size.
							    command.AddWithValue("@Active", Active);
							    changes = true;
							    firstColumn = false;
						    }
						    // The WHERE clause is built even when nothing changed, but the command
						    // is only executed when changes is true.
						    command.CommandText += " WHERE [SeqNum]=@SeqNum ";
						    command.AddWithValue("@SeqNum", SeqNum);
					        // The row matches only if LastChangedDateTime in the database still
					        // equals the value loaded into this object. When it is null the code
					        // uses IS NULL, because in SQL a comparison with NULL never matches.
					        if (!LastChangedDateTime.HasValue)
					        {
						        command.CommandText += "AND [LastChangedDateTime] IS NULL";
					        }
					        else
					        {
						        command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
						        command.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
					        }
                            // When no column changed, no SQL runs and no "Save" result is added,
                            // but PostSave still runs.
                            if (changes)
                            {
						        SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command);
                                operationResponseList.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
							        // Reloading picks up the audit columns written by the database
							        // and resets the caches, so the same columns are not sent
							        // again on the next Save.
							        Refresh();
                                }
					        }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        /*---------------- INSERT ------------------*/
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError)
                        {
				            // Only the eight editable columns are supplied. SeqNum and the audit
				            // columns are not sent here and are read back by Refresh.
				            command.CommandText = "INSERT INTO [dbo].[EC_WebSetup] ([Supplier],[SenderID],[AccountNum],[ClientID],[API_KEY],[Secret_Key],[WebAddress],[Active]) VALUES (@Supplier,@SenderID,@AccountNum,@ClientID,@API_KEY,@Secret_Key,@WebAddress,@Active)";
				            command.AddWithValue("@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, false, Supplier));
				            command.AddWithValue("@SenderID", SqlDbType.VarChar, SENDERID_SIZE, AbstractBaseModel.EvalSqlString(false, false, SenderID));
				            command.AddWithValue("@AccountNum", SqlDbType.VarChar, ACCOUNTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, false, AccountNum));
				            command.AddWithValue("@ClientID", SqlDbType.VarChar, CLIENTID_SIZE, AbstractBaseModel.EvalSqlString(false, false, ClientID));
				            command.AddWithValue("@API_KEY", SqlDbType.VarChar, API_KEY_SIZE, AbstractBaseModel.EvalSqlString(false, false, API_KEY));
				            command.AddWithValue("@Secret_Key", SqlDbType.VarChar, SECRET_KEY_SIZE, AbstractBaseModel.EvalSqlString(false, false, Secret_Key));
				            command.AddWithValue("@WebAddress", SqlDbType.VarChar, WEBADDRESS_SIZE, AbstractBaseModel.EvalSqlString(false, false, WebAddress));
				            command.AddWithValue("@Active", Active);
					        SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            operationResponseList.AddResult("Save", sqlResponse);
				            if (!sqlResponse.IsError) {
					            // SeqNum is set from the returned identity first, because Refresh
					            // needs a positive key. Refresh's Init then sets the cached key as
					            // well.
					            SeqNum = sqlResponse.Identity;
					            Refresh();
				            }
                            // PostSave runs whether the insert succeeded or failed, as long as
                            // validation passed.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // The list may be null if the exception occurred before it was created. In that
                // case a list is built with Update or Insert chosen from ExistsInDatabase at that
                // moment, so the caller still receives the error.
                if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex);
            }
            return operationResponseList;
        }

        /// <summary>
        /// Reload object from the database
        /// </summary>
        /// <returns>Return true if this object can be refreshed from the database and exists in the database.</returns>
        public override Boolean Refresh()
        {
            Boolean exists = false;
            // A SeqNum of 0 or below returns false without a query. If no row is found, the result
            // is false and the properties keep their current values.
            if (SeqNum > 0) {
                try
                {
                    using (SqlCommand command = Database.DbLogon.SqlCommand)
                    {
                        // Uses the same SELECT as the static readers, so Init receives columns in
                        // its expected order.
                        command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                        command.AddWithValue("@SeqNum", SeqNum);
                        using (SqlDataReader rs = command.ExecuteReader())
                        {
                            if (rs.Read())
                            {
                                Init(rs);
                                exists = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                    exists = false;
                }
            }
            return exists;
        }


        #region static methods
        /// <summary>
        /// Returns one object given the specified filter parameters
        /// </summary>
        public static EC_WebSetup Get(Int32 SeqNum) {
            // Returns null both when no row has that key and when an exception is logged, so a
            // caller cannot tell the two apart from the return value.
            EC_WebSetup ec_websetup = null;
            try {
                using (SqlCommand command = Database.DbLogon.SqlCommand) {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    command.AddWithValue("@SeqNum", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader()) {
                        if (rs.Read())
                        {
                            ec_websetup = new EC_WebSetup(rs);
                        }
                    }
                }
            }
            catch (Exception ex) {
                LOG.Error(ex);
                ec_websetup = null;
            }
            return ec_websetup;
        }

        /// <summary>
        /// Returns a list of objects based upon a list of ids
        /// </summary>
        public static List<EC_WebSetup> Get(List<Int32> SeqNum) {
            // AddSqlInClause supplies the SeqNum filter for the given ids after the "WHERE " text.
            // Ids with no row are simply absent from the result, and any exception yields an empty
            // list rather than a partial one.
            List <EC_WebSetup> ec_websetupList = new List<EC_WebSetup>();
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
				    command.AddSqlInClause<Int32>("@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							ec_websetupList.Add(new EC_WebSetup(rs));
						}
					}
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ec_websetupList = new List<EC_WebSetup>();
            }
            return ec_websetupList;
        }

        /// <summary>
        /// Assign values to the object's properties using the cached copies (from database OR object copy constructor).
        /// </summary>
        public void ResetFromCached()
        {
            // Discards unsaved edits, including any change to SeqNum, by copying the caches back.
            // After a successful load or Refresh, this yields the values last read from the
            // database.
            SeqNum = _seqNum;
            Supplier = _supplier;
            SenderID = _senderID;
            AccountNum = _accountNum;
            ClientID = _clientID;
            API_KEY = _aPI_KEY;
            Secret_Key = _secret_Key;
            WebAddress = _webAddress;
            Active = _active;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this object's row after optional validation. No PreSave step runs. With SeqNum
        /// 0, no SQL runs and the returned list has no result entry.
        /// </summary>
        public override OperationResponseList Delete(Boolean skipValidation = false) {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            if (SeqNum != 0) {
                try {
                    using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand) {
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
                        }
                        if (!operationResponseList.IsError)
                        {
					        command.CommandText = "DELETE FROM [dbo].[EC_WebSetup] WHERE [SeqNum]=@SeqNum";
					        command.AddWithValue("@SeqNum", SeqNum);
					        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                            operationResponseList.AddResult("Delete", sqlResponse);
                            // PostDelete runs before the success check, so it sees failed deletes
                            // as well.
                            PostDelete(operationResponseList);
					        if (!sqlResponse.IsError) {
						        // On success, only the key and audit values are cleared, in both
						        // properties and caches. The editable values remain, so a later
						        // Save on this object would insert them as a new row.
						        SeqNum = _seqNum = 0;
						        InsertedBy = _insertedBy = "";
						        InsertedDateTime = _insertedDateTime = null;
						        LastChangedBy = _lastChangedBy = "";
						        LastChangedDateTime = _lastChangedDateTime = null;
					        }
                        }
                    }
                }
                catch (Exception ex) {
                    LOG.Error(ex);
                    operationResponseList.AddResult("Delete", ex);
                }
            }
            return operationResponseList;
        }
        #endregion



        
        #region Equals and HashCode

        public override string ToString() {
            // Returns the table name for every instance, not any column value.
            return "EC_WebSetup";
        }

        public override Boolean Equals(Object obj) {
	        // Equality rests on SeqNum alone, consistent with GetHashCode. Two unsaved instances
	        // (both 0) are equal, as are two loads of the same row with different edits.
	        return (obj != null) && (obj is EC_WebSetup) && ((EC_WebSetup)obj).SeqNum == SeqNum;
        }


        public override Int32 GetHashCode()
        {
            return SeqNum.GetHashCode();
        }


        /// <summary>
        /// Filters on Active = 1, so rows whose Active is NULL or 0 are left out. Any exception
        /// yields an empty list.
        /// </summary>
        public static List<EC_WebSetup> GetActive()
        {
            List<EC_WebSetup> ec_websetupList = new List<EC_WebSetup>();
            try
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [Active]=@Active";
                    command.AddWithValue("@Active", 1);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ec_websetupList.Add(new EC_WebSetup(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ec_websetupList = new List<EC_WebSetup>();
            }
            return ec_websetupList;
        }

        /// <summary>
        /// Uses the same key filter as Get(int) but returns a list. On an exception the list is not
        /// cleared, so rows read before the failure are still returned.
        /// </summary>
        public static List<EC_WebSetup> List(int seqnum)
        {
            List<EC_WebSetup> ec_websetupList = new List<EC_WebSetup>();
            try
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY;
                    command.CommandText += " WHERE SeqNum = @SeqNum";
                    command.AddWithValue("@SeqNum", seqnum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            EC_WebSetup ec_websetup = new EC_WebSetup(rs);
                            ec_websetupList.Add(ec_websetup);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ec_websetupList;
        }

        /// <summary>
        /// This deletes by key without loading the row and without running validation. The SQL
        /// response, or an exception, is recorded in the returned list.
        /// </summary>
        internal static OperationResponseList Delete(int seqnum)
        {
            // The response list is created with the table name rather than an instance, and
            // validation is never run. A seqnum of 0 returns the list with no result entry. No
            // PostDelete runs, and no loaded instance of the row is changed.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, false, "EC_WebSetup");           
            if (seqnum != 0)
            {
                try
                {
                    using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                    {
                        command.CommandText = "DELETE FROM [dbo].[EC_WebSetup] WHERE [SeqNum]=@SeqNum";
                        command.AddWithValue("@SeqNum", seqnum);
                        operationResponseList.AddResult("Delete", SqlHelper.ExecuteDeleteWithErrorReporting(command));
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                    operationResponseList.AddResult("Delete", ex);
                }
            }
            return operationResponseList;
        }

        public override Validation.IDataValidator GetDataValidator()
        {
            // Creates a new validator bound to this instance on each call. Save and Delete call it
            // only when validation is not skipped.
            return new Validation.Common.EC_WebSetupValidator(this);
        }

        #endregion
        /// <summary>
        /// Returns every row ordered by SeqNum, using SqlHelper.ExecuteReader. There is no catch
        /// block here, so any exception reaches the caller, unlike the other static readers.
        /// </summary>
        public static List<EC_WebSetup> List() {
            List<EC_WebSetup> list = new List<EC_WebSetup>();
            using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand) {
                command.CommandText = BASE_QUERY;
                command.CommandText += " order by [SeqNum] ";
                using (SqlDataReader rs = SqlHelper.ExecuteReader(command)) {
                    while (rs.Read()) {
                        EC_WebSetup obj = new EC_WebSetup(rs);
                        list.Add(obj);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Returns the account number as last loaded from the database.
        /// </summary>
        public String GetOldAccountNumber() {
            // Returns the cached account number. It differs from AccountNum after an edit that has
            // not been saved, and it keeps the old value after Merge until a successful Save
            // refreshes it.
            return _accountNum;
        }
    }
}
