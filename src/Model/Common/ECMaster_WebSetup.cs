/*
 * Maps one row of the ECMaster_WebSetup table to an object and loads, inserts, updates and deletes
 * that row. Each column has a public property and a private field. The fields hold the values last
 * read from or written to the database, and Save compares each property with its field to build an
 * UPDATE that sets only the changed columns. Rows are read through BASE_QUERY into Init, whose
 * column ordinals follow the SELECT order. Save and Delete catch exceptions and report through an
 * OperationResponseList, and a SeqNum of zero marks an object not yet stored, which sends Save to
 * INSERT and makes Delete do nothing.
 */
#pragma warning disable CS1572,CS1573
#pragma warning restore CS0108
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Instances are identified by SeqNum alone, which Equals, GetHashCode and
	/// DefaultFriendlyIdentity all use.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class ECMaster_WebSetup : AbstractModel
	{
		#region Member Variables
		
		/// <summary>
		/// Receives the exception from every catch block in this class before the failure is turned
		/// into a response or an empty result.
		/// </summary>
		private static readonly Logger         LOG                       = LogManager.GetLogger(typeof(ECMaster_WebSetup).FullName);
		
		/// <summary>
		/// Table name; the SQL text in this class spells the table out as [dbo].[ECMaster_WebSetup]
		/// rather than reading this value.
		/// </summary>
		public  static readonly string         TABLE                     = "ECMaster_WebSetup";
		
		/// <summary>
		/// Column names, spelled the same as in BASE_QUERY and the SQL built in Save.
		/// </summary>
		public  static readonly string         CN_SeqNum                 = "SeqNum";
		public  static readonly string         CN_Supplier               = "Supplier";
		public  static readonly string         CN_SenderID               = "SenderID";
		public  static readonly string         CN_AccountNum             = "AccountNum";
		public  static readonly string         CN_ClientID               = "ClientID";
		public  static readonly string         CN_API_KEY                = "API_KEY";
		public  static readonly string         CN_Secret_Key             = "Secret_Key";
		public  static readonly string         CN_WebAddress             = "WebAddress";
		public  static readonly string         CN_Active                 = "Active";
		public  static readonly string         CN_ClientPhone            = "ClientPhone";
		public  static readonly string         CN_InsertedBy             = "InsertedBy";
		public  static readonly string         CN_InsertedDateTime       = "InsertedDateTime";
		public  static readonly string         CN_LastChangedBy          = "LastChangedBy";
		public  static readonly string         CN_LastChangedDateTime    = "LastChangedDateTime";
		
		/// <summary>
		/// These lengths repeat the literal VarChar sizes passed to SqlHelper.AddWithValue in Save,
		/// for example 80 for Supplier and 11 for ClientPhone, so a change to a column width has to
		/// be made in both places.
		/// </summary>
		public  static readonly int            SUPPLIER_SIZE             = 80;
		public  static readonly int            SENDERID_SIZE             = 15;
		public  static readonly int            ACCOUNTNUM_SIZE           = 30;
		public  static readonly int            CLIENTID_SIZE             = 100;
		public  static readonly int            API_KEY_SIZE              = 100;
		public  static readonly int            SECRET_KEY_SIZE           = 100;
		public  static readonly int            WEBADDRESS_SIZE           = 1000;
		public  static readonly int            CLIENTPHONE_SIZE          = 11;
		public  static readonly int            INSERTEDBY_SIZE           = 100;
		public  static readonly int            LASTCHANGEDBY_SIZE        = 100;
		 
		
		/// <summary>
		/// Cached copies of the last database state. Save treats a property as changed only when it
		/// differs from its field here, and ResetFromCached copies these back into the properties.
		/// </summary>
		private int                            _seqNum                   = 0;
		private string                         _supplier                 = "";
		private string                         _senderID                 = "";
		private string                         _accountNum               = "";
		private string                         _clientID                 = "";
		private string                         _aPI_KEY                  = "";
		private string                         _secret_Key               = "";
		private string                         _webAddress               = "";
		/// <summary>
		/// Nullable because Init reads Active through a nullable tinyint helper.
		/// </summary>
		private bool?                          _active                   = null;
		private string                         _clientPhone              = "";
		private string                         _insertedBy               = "";
		/// <summary>
		/// Null until a row is loaded; Save relies on a null LastChangedDateTime to match rows
		/// whose column IS NULL.
		/// </summary>
		private DateTime?                      _insertedDateTime         = null;
		private string                         _lastChangedBy            = "";
		private DateTime?                      _lastChangedDateTime      = null;
		
		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Sets every property and its cached field to the same default, so a new object starts
		/// with no column that looks changed.
		/// </summary>
		public ECMaster_WebSetup()
		{
			SeqNum                   =
			_seqNum                  = 0                              ;	//Class Property default value
			Supplier                 =
			_supplier                = ""                             ;	//Class Property default value
			SenderID                 =
			_senderID                = ""                             ;	//Class Property default value
			AccountNum               =
			_accountNum              = ""                             ;	//Class Property default value
			ClientID                 =
			_clientID                = ""                             ;	//Class Property default value
			API_KEY                  =
			_aPI_KEY                 = ""                             ;	//Class Property default value
			Secret_Key               =
			_secret_Key              = ""                             ;	//Class Property default value
			WebAddress               =
			_webAddress              = ""                             ;	//Class Property default value
			Active                   =
			_active                  = null                           ;	//Class Property default value
			ClientPhone              =
			_clientPhone             = ""                             ;	//Class Property default value
			InsertedBy               =
			_insertedBy              = ""                             ;	//Class Property default value
			InsertedDateTime         =
			_insertedDateTime        = null                           ;	//Class Property default value
			LastChangedBy            =
			_lastChangedBy           = ""                             ;	//Class Property default value
			LastChangedDateTime      =
			_lastChangedDateTime     = null                           ;	//Class Property default value
			
			// The default constructor passes true here, while the copy constructor, the reader
			// constructor and Merge pass false. A copy made from a null source therefore ends
			// after only the true call.
			AddOnInit(true);
		}

		/// <summary>
		/// Copies another instance into a new one, setting both properties and cached fields, so
		/// the copied values do not count as changes on the next Save.
		/// </summary>
		public ECMaster_WebSetup(
			ECMaster_WebSetup                   ecmaster_websetup            ,
			Boolean                             clearPrimaryKey              = true)
			: this()
		{
			if (ecmaster_websetup != null)
			{
				// With the default clearPrimaryKey of true, SeqNum stays 0, so ExistsInDatabase is
				// false and Save will INSERT the copy as a new row.
				if (!clearPrimaryKey)
				{
					SeqNum                = _seqNum                =  ecmaster_websetup.SeqNum                ;
				}

				Supplier                     =                        
				_supplier                    =  ecmaster_websetup.Supplier                                   ;
				SenderID                     =                        
				_senderID                    =  ecmaster_websetup.SenderID                                   ;
				AccountNum                   =                        
				_accountNum                  =  ecmaster_websetup.AccountNum                                 ;
				ClientID                     =                        
				_clientID                    =  ecmaster_websetup.ClientID                                   ;
				API_KEY                      =                        
				_aPI_KEY                     =  ecmaster_websetup.API_KEY                                    ;
				Secret_Key                   =                        
				_secret_Key                  =  ecmaster_websetup.Secret_Key                                 ;
				WebAddress                   =                        
				_webAddress                  =  ecmaster_websetup.WebAddress                                 ;
				Active                       =                        
				_active                      =  ecmaster_websetup.Active                                     ;
				ClientPhone                  =                        
				_clientPhone                 =  ecmaster_websetup.ClientPhone                                ;
				InsertedBy                   =                        
				_insertedBy                  =  ecmaster_websetup.InsertedBy                                 ;
				InsertedDateTime             =                        
				_insertedDateTime            =  ecmaster_websetup.InsertedDateTime                           ;
				LastChangedBy                =                        
				_lastChangedBy               =  ecmaster_websetup.LastChangedBy                              ;
				LastChangedDateTime          =                        
				_lastChangedDateTime         =  ecmaster_websetup.LastChangedDateTime                        ;
				
				// Runs only when a source was given.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by the Get methods to build one instance per row read from BASE_QUERY.
		/// </summary>
		internal  ECMaster_WebSetup(SqlDataReader rs)
			: this()
		{
			Init(rs);
			
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal, so ordinals 0 to 13 must stay in the same order as the columns in
		/// BASE_QUERY. Every property and cached field is overwritten, which is how Refresh clears
		/// any pending changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum                =
			_seqNum               = rs.GetInt32(0)                                                                  ;
			// SqlDataReader.GetString throws on a database NULL, so these string columns are read
			// without a null check. Only Active and the two date columns go through nullable
			// helpers.
			Supplier              =
			_supplier             = Utilities.EvalStringIgnoreTab(rs.GetString(1))                                  ;
			SenderID              =
			_senderID             = Utilities.EvalStringIgnoreTab(rs.GetString(2))                                  ;
			AccountNum            =
			_accountNum           = Utilities.EvalStringIgnoreTab(rs.GetString(3))                                  ;
			ClientID              =
			_clientID             = Utilities.EvalStringIgnoreTab(rs.GetString(4))                                  ;
			API_KEY               =
			_aPI_KEY              = Utilities.EvalStringIgnoreTab(rs.GetString(5))                                  ;
			Secret_Key            =
			_secret_Key           = Utilities.EvalStringIgnoreTab(rs.GetString(6))                                  ;
			WebAddress            =
			_webAddress           = Utilities.EvalStringIgnoreTab(rs.GetString(7))                                  ;
			// The tinyint column is read through SqlHelper.GetNullableTinyInt and converted to
			// Boolean by Utilities.ConvertType, with false passed as its second argument.
			Active                =
			_active               = Utilities.ConvertType<Boolean>(SqlHelper.GetNullableTinyInt(rs, 8) , false)    ;
			ClientPhone           =
			_clientPhone          = Utilities.EvalStringIgnoreTab(rs.GetString(9))                                  ;
			InsertedBy            =
			_insertedBy           = Utilities.EvalStringIgnoreTab(rs.GetString(10))                                 ;
			InsertedDateTime      =
			_insertedDateTime     = SqlHelper.GetNullableDate(rs, 11)                                               ;
			LastChangedBy         =
			_lastChangedBy        = Utilities.EvalStringIgnoreTab(rs.GetString(12))                                 ;
			LastChangedDateTime   =
			_lastChangedDateTime  = SqlHelper.GetNullableDate(rs, 13)                                               ;
		}

		#endregion //Constructors

		#region Methods

		/// <summary>
		/// Copies values from another instance into the properties only, not the cached fields.
		/// Merged values that differ from the cached state are therefore written by the next Save
		/// on an existing row.
		/// </summary>
		public void Merge(ECMaster_WebSetup        ecmaster_websetup)
		{
			if (ecmaster_websetup != null)
			{
			
				Supplier                     =
				ecmaster_websetup.Supplier                                                                          ;
				SenderID                     =
				ecmaster_websetup.SenderID                                                                          ;
				AccountNum                   =
				ecmaster_websetup.AccountNum                                                                        ;
				ClientID                     =
				ecmaster_websetup.ClientID                                                                          ;
				API_KEY                      =
				ecmaster_websetup.API_KEY                                                                           ;
				Secret_Key                   =
				ecmaster_websetup.Secret_Key                                                                        ;
				WebAddress                   =
				ecmaster_websetup.WebAddress                                                                        ;
				Active                       =
				ecmaster_websetup.Active                                                                            ;
				ClientPhone                  =
				ecmaster_websetup.ClientPhone                                                                       ;
				// The audit columns are copied here, but Save never puts InsertedBy,
				// InsertedDateTime or LastChangedBy in its SET list, so these values are not
				// written.
				InsertedBy                   =
				ecmaster_websetup.InsertedBy                                                                        ;
				InsertedDateTime             =
				ecmaster_websetup.InsertedDateTime                                                                  ;
				LastChangedBy                =
				ecmaster_websetup.LastChangedBy                                                                     ;
				// Save uses LastChangedDateTime in its WHERE clause, so after a merge the update
				// matches only if the row still carries the source object's timestamp.
				LastChangedDateTime          =
				ecmaster_websetup.LastChangedDateTime                                                               ;
				
			}

			// Called even when the argument is null.
			AddOnInit(false);
		}

		#endregion //Methods

		//------------------------------------------------

		#region Properties

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.SeqNum', Auto Generated<BR/>
		/// This column is the primary key and has an identity<BR/>
		/// </summary>
		public int SeqNum { get ; internal   set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.Supplier', Manual<BR/>
		/// </summary>
		public string Supplier { get ; set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.SenderID', Manual<BR/>
		/// </summary>
		public string SenderID { get ; set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.AccountNum', Manual<BR/>
		/// </summary>
		public string AccountNum { get ; set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.ClientID', Manual<BR/>
		/// </summary>
		public string ClientID { get ; set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.API_KEY', Manual<BR/>
		/// </summary>
		public string API_KEY { get ; set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.Secret_Key', Manual<BR/>
		/// </summary>
		public string Secret_Key { get ; set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.WebAddress', Manual<BR/>
		/// </summary>
		public string WebAddress { get ; set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.Active', Manual<BR/>
		/// </summary>
		public bool? Active { get ; set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.ClientPhone', Manual<BR/>
		/// </summary>
		public string ClientPhone { get ; set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.InsertedBy', Auto Generated<BR/>
		/// </summary>
		public string InsertedBy { get ; internal   set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.InsertedDateTime', Auto Generated<BR/>
		/// </summary>
		public DateTime? InsertedDateTime { get ; internal   set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.LastChangedBy', Auto Generated<BR/>
		/// </summary>
		public string LastChangedBy { get ; internal   set; }

		/// <summary>
		/// Corresponds to the column 'ECMaster_WebSetup.LastChangedDateTime', Auto Generated<BR/>
		/// </summary>
		public DateTime? LastChangedDateTime { get ; internal   set; }

		/// <summary>
		/// Any nonzero SeqNum counts as stored; 0 is the default set by the constructors and
		/// restored by a successful Delete.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return SeqNum != 0; }
		}

		public override bool IsInsert		{ get { return !ExistsInDatabase; } }

		public override string DefaultFriendlyName { get { return "ECMaster_WebSetup"; } }
		
		/// <summary>
		/// Gives the key as text, for example "42" for SeqNum 42, or "0" for an unsaved object.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		#endregion //Properties

		#region DB

		/// <summary>
		/// Ends with a space so callers can append "WHERE ..." directly. The SQL Server NOLOCK hint
		/// reads without taking shared locks, and the column order here fixes the ordinals that
		/// Init uses.
		/// </summary>
		internal  static string BASE_QUERY  =
			"SELECT [ECMaster_WebSetup].[SeqNum],[ECMaster_WebSetup].[Supplier],[ECMaster_WebSetup].[SenderID],[ECMaster_WebSetup].[AccountNum],[ECMaster_WebSetup].[ClientID],[ECMaster_WebSetup].[API_KEY],[ECMaster_WebSetup].[Secret_Key],[ECMaster_WebSetup].[WebAddress],[ECMaster_WebSetup].[Active],[ECMaster_WebSetup].[ClientPhone],[ECMaster_WebSetup].[InsertedBy],[ECMaster_WebSetup].[InsertedDateTime],[ECMaster_WebSetup].[LastChangedBy],[ECMaster_WebSetup].[LastChangedDateTime] FROM [dbo].[ECMaster_WebSetup] WITH(NOLOCK) ";

		/// <summary>
		/// Chooses UPDATE or INSERT from ExistsInDatabase and validates first unless skipValidation
		/// is set. Any response error, including a validation error, skips the SQL and PostSave.
		/// After a successful write, Refresh reloads the row so the cached fields match the
		/// database.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList ret = null;
			IDataValidator  validator = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// The first flag is true until the first changed column is written, which keeps
					// a comma from being placed before the first SET item. For example, with only
					// SenderID and Active changed the text becomes "SET
					// [SenderID]=@SenderID,[Active]=@Active".
					bool first = true;
					// The UPDATE path: PreSave runs first, then validation, then a SET list built
					// only from properties that differ from their cached fields.
					if (ExistsInDatabase)
					{
						ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(ret, skipValidation);

						//Validate
						if (!skipValidation)
						{
							validator       = GetDataValidator();
							ret.Validation  = validator.Validate(ModelOperation.Update);
						}

						if (!ret.IsError)
						{
							//Otherwise process update
							//--------------- Update using SQL ----------
							bool   columnsAdded = false;
						
							// The SET list is appended below; the WHERE clause always follows,
							// even when no column was added.
							cmd.CommandText = "UPDATE [dbo].[ECMaster_WebSetup] SET ";
						
							// String inequality compares by value, so reassigning an equal string
							// does not count as a change.
							if(this.Supplier != _supplier)
							{
								cmd.CommandText += (first?"":",") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, 80, EvalSqlString(false, false, this.Supplier));
								columnsAdded     = true;
								first      = false;
							}

							if(SenderID != _senderID)
							{
								cmd.CommandText += (first?"":",") + "[SenderID]=@SenderID";
								SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, 15, EvalSqlString(false, false, this.SenderID));
								columnsAdded     = true;
								first      = false;
							}

							if(AccountNum != _accountNum)
							{
								cmd.CommandText += (first?"":",") + "[AccountNum]=@AccountNum";
								SqlHelper.AddWithValue(cmd, "@AccountNum", SqlDbType.VarChar, 30, EvalSqlString(false, false, this.AccountNum));
								columnsAdded     = true;
								first      = false;
							}

							if(ClientID != _clientID)
							{
								cmd.CommandText += (first?"":",") + "[ClientID]=@ClientID";
								SqlHelper.AddWithValue(cmd, "@ClientID", SqlDbType.VarChar, 100, EvalSqlString(false, false, this.ClientID));
								columnsAdded     = true;
								first      = false;
							}

							if(API_KEY != _aPI_KEY)
							{
								cmd.CommandText += (first?"":",") + "[API_KEY]=@API_KEY";
								SqlHelper.AddWithValue(cmd, "@API_KEY", SqlDbType.VarChar, 100, EvalSqlString(false, false, this.API_KEY));
								columnsAdded     = true;
								first      = false;
							}

							if(Secret_Key != _secret_Key)
							{
								cmd.CommandText += (first?"":",") + "[Secret_Key]=@Secret_Key";
								SqlHelper.AddWithValue(cmd, "@Secret_Key", SqlDbType.VarChar, 100, EvalSqlString(false, false, this.Secret_Key));
								columnsAdded     = true;
								first      = false;
							}

							if(WebAddress != _webAddress)
							{
								cmd.CommandText += (first?"":",") + "[WebAddress]=@WebAddress";
								SqlHelper.AddWithValue(cmd, "@WebAddress", SqlDbType.VarChar, 1000, EvalSqlString(false, false, this.WebAddress));
								columnsAdded     = true;
								first      = false;
							}

							// Comparing nullable bools treats null and false as different, so
							// setting Active from null to false writes the column. This parameter
							// is added without an explicit SqlDbType, unlike the strings.
							if(Active != _active)
							{
								cmd.CommandText += (first?"":",") + "[Active]=@Active";
								SqlHelper.AddWithValue(cmd, "@Active", this.Active);
								columnsAdded     = true;
								first      = false;
							}

							if(ClientPhone != _clientPhone)
							{
								cmd.CommandText += (first?"":",") + "[ClientPhone]=@ClientPhone";
								SqlHelper.AddWithValue(cmd, "@ClientPhone", SqlDbType.VarChar, 11, EvalSqlString(false, false, this.ClientPhone));
								columnsAdded     = true;
								first      = false;
							}

							// Identifies the row by key; the timestamp condition appended next
							// gives optimistic concurrency, so the update matches only a row whose
							// LastChangedDateTime still equals the loaded value.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
				
							//Get timestamp string for SQL query
							if(LastChangedDateTime == null)
							{
								// A separate IS NULL branch is needed because in SQL "= NULL"
								// never matches, so a row with a NULL timestamp could not be found
								// through a parameter.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							//Execute Update
							if(columnsAdded)
							{
								// Runs only when at least one column changed. With no changes, no
								// SQL is sent, ret gets no "Save" result, and PostSave still runs
								// below.
								SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
								ret.AddResult("Save", resp);
								if (!resp.IsError)
								{
									// Reloads the row so cached fields and the audit columns
									// reflect what the database now holds.
									Refresh();
								}
							}

							PostSave(ret, skipValidation);
						}
					}
					else
					{
						ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(ret, skipValidation);

						//Validate
						if (!skipValidation)
						{
							validator = GetDataValidator();
							ret.Validation = validator.Validate(ModelOperation.Insert);
						}
					
						if (!ret.IsError)
						{
							// Only the nine editable columns are sent; SeqNum and the four audit
							// columns are not part of the INSERT.
							cmd.CommandText = "INSERT INTO [dbo].[ECMaster_WebSetup] ([Supplier],[SenderID],[AccountNum],[ClientID],[API_KEY],[Secret_Key],[WebAddress],[Active],[ClientPhone]) VALUES (@Supplier,@SenderID,@AccountNum,@ClientID,@API_KEY,@Secret_Key,@WebAddress,@Active,@ClientPhone)";
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, 80, EvalSqlString(false, false, this.Supplier));
							SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, 15, EvalSqlString(false, false, this.SenderID));
							SqlHelper.AddWithValue(cmd, "@AccountNum", SqlDbType.VarChar, 30, EvalSqlString(false, false, this.AccountNum));
							SqlHelper.AddWithValue(cmd, "@ClientID", SqlDbType.VarChar, 100, EvalSqlString(false, false, this.ClientID));
							SqlHelper.AddWithValue(cmd, "@API_KEY", SqlDbType.VarChar, 100, EvalSqlString(false, false, this.API_KEY));
							SqlHelper.AddWithValue(cmd, "@Secret_Key", SqlDbType.VarChar, 100, EvalSqlString(false, false, this.Secret_Key));
							SqlHelper.AddWithValue(cmd, "@WebAddress", SqlDbType.VarChar, 1000, EvalSqlString(false, false, this.WebAddress));
							SqlHelper.AddWithValue(cmd, "@Active", this.Active);
							SqlHelper.AddWithValue(cmd, "@ClientPhone", SqlDbType.VarChar, 11, EvalSqlString(false, false, this.ClientPhone));
							
							SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							ret.AddResult("Save", resp);
							if (!resp.IsError)
							{
								// The identity returned by the insert becomes SeqNum, so Refresh
								// can then reload the new row, including its audit columns, into
								// both properties and cached fields.
								SeqNum = resp.Identity;
								Refresh();
							}

							PostSave(ret, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// The caller gets the exception inside the response list, not thrown.
				LOG.Error(e);
				// If the exception happens before ret is created, a response list is created here.
				if (ret == null)
					ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				ret.AddResult("Save", e);
			}
			return ret;
		}

		/// <summary>
		/// Reloads the row by SeqNum through Init. It returns false and leaves the object unchanged
		/// when SeqNum is not positive, when no row matches, or when any exception occurs, which is
		/// logged.
		/// </summary>
		public override bool Refresh()
		{
			bool ret = false;
			if (SeqNum > 0)
			{
				try
				{
					using (SqlCommand cmd = Database.DbLogon.SqlCommand)
					{
						cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
						using (SqlDataReader rs = cmd.ExecuteReader())
						{
							// At most one row is read; Init runs only if a row came back.
							if (rs.Read())
							{
								Init(rs);
								ret = true;
							}
						}
					}
				}
				catch (Exception e)
				{
					LOG.Error(e);
					ret = false;
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns the row with the given key, or null both when no row matches and when an
		/// exception occurs, so callers cannot tell these cases apart.
		/// </summary>
		public static ECMaster_WebSetup Get(int SeqNum)
		{
			ECMaster_WebSetup ret = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							ret = new ECMaster_WebSetup(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ret = null;
			}
			return ret;
		}

		/// <summary>
		/// Builds the WHERE clause through SqlHelper.AddSqlInClause over the given keys and returns
		/// one instance per row read. Any exception is logged and an empty list is returned, the
		/// same as when nothing matches.
		/// </summary>
		public static List<ECMaster_WebSetup> Get(List<int> SeqNum)
		{
			List<ECMaster_WebSetup> ret = new List<ECMaster_WebSetup>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							ret.Add(new ECMaster_WebSetup(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ret = new List<ECMaster_WebSetup>();
			}
			return ret;
		}

		#endregion //DB

		#region Utils

		/// <summary>
		/// Discards unsaved edits by copying the cached state back into every property, including
		/// SeqNum and the audit columns.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum                    = _seqNum;
			Supplier                  = _supplier;
			SenderID                  = _senderID;
			AccountNum                = _accountNum;
			ClientID                  = _clientID;
			API_KEY                   = _aPI_KEY;
			Secret_Key                = _secret_Key;
			WebAddress                = _webAddress;
			Active                    = _active;
			ClientPhone               = _clientPhone;
			InsertedBy                = _insertedBy;
			InsertedDateTime          = _insertedDateTime;
			LastChangedBy             = _lastChangedBy;
			LastChangedDateTime       = _lastChangedDateTime;
		}

		#endregion //Utils

		#region Delete

		/// <summary>
		/// Deletes by key only, with no timestamp check. When SeqNum is 0, the returned response is
		/// empty and neither validation nor SQL runs.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			if (SeqNum != 0)
			{
				try
				{
					using (SqlCommand cmd = Database.DbLogon.SqlCommand)
					{
						//Validate
						if (!skipValidation)
						{
							validator = GetDataValidator();
							ret.Validation = validator.Validate(ModelOperation.Delete);
						}
					
						if (!ret.IsError)
						{
							cmd.CommandText = "DELETE FROM [dbo].[ECMaster_WebSetup] WHERE [SeqNum]=@SeqNum";
				
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
							ret.AddResult("Delete", resp);
							// PostDelete runs whether or not the delete failed, and before the key
							// and audit columns are cleared below.
							PostDelete(ret);
					
							if(!resp.IsError)
							{
								// Clears the key and audit columns in both properties and cached
								// fields, so the object reads as unsaved. The editable columns
								// keep their values and cached state, so a later Save would insert
								// them as a new row.
								SeqNum = _seqNum = 0;
								
								InsertedBy          =
								_insertedBy         = "";
								InsertedDateTime    =
								_insertedDateTime   = null;
								LastChangedBy       =
								_lastChangedBy      = "";
								LastChangedDateTime =
								_lastChangedDateTime = null;
							}
						}
					}
				}
				catch (Exception e)
				{
					LOG.Error(e);
					ret.AddResult("Delete", e);
				}
			}
			return ret;
		}

		#endregion //Delete

		#region ToString

		/// <summary>
		/// Returns the same constant text for every instance, regardless of its values.
		/// </summary>
		public override string ToString()
		{
			return "ECMaster_WebSetup";
		}

		#endregion //ToString

		#region Equals and HashCode

		/// <summary>
		/// Equality is by SeqNum alone, so two unsaved instances, both with SeqNum 0, compare equal
		/// whatever their other values.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && 
				   obj is ECMaster_WebSetup &&
				   ((ECMaster_WebSetup) obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Hashes SeqNum alone, in step with Equals. Because Save and Delete change SeqNum, an
		/// instance's hash changes after an insert or a delete.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		#endregion //Equals and HashCode
	}
}
