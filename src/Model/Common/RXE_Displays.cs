using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using NLog;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Model;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// This is an object representation of the RXE_Displays database table.
	/// </summary>
	public class RXE_Displays: AbstractModel
	{
		#region Fields

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_Displays).FullName);

		public static readonly string TABLE = "RXE_Displays";

		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_DisplayName = "DisplayName";
		public static readonly string CN_CCA = "CCA";
		public static readonly string CN_Store = "Store";
		public static readonly string CN_Active = "Active";
		public static readonly string CN_DisplayID = "DisplayID";
		public static readonly string CN_DivisionName = "DivisionName";
		public static readonly string CN_DivisionCode = "DivisionCode";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int DISPLAYNAME_SIZE = 255;
		public static readonly int DIVISIONNAME_SIZE = 1000;
		public static readonly int DIVISIONCODE_SIZE = 50;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// WITH(NOLOCK) lets reads see uncommitted rows from other transactions. Every query built
		/// on this string shares that behaviour.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [RXE_Displays].[SeqNum],[RXE_Displays].[DisplayName],[RXE_Displays].[CCA],[RXE_Displays].[Store],[RXE_Displays].[Active],[RXE_Displays].[DisplayID],[RXE_Displays].[DivisionName],[RXE_Displays].[DivisionCode],[RXE_Displays].[InsertedBy],[RXE_Displays].[InsertedDateTime],[RXE_Displays].[LastChangedBy],[RXE_Displays].[LastChangedDateTime] " +
			"FROM [dbo].[RXE_Displays] WITH(NOLOCK) ";

		#endregion

		private int _seqNum;
		private string _displayName;
		private int _cCA;
		private int _store;
		private bool _active;
		private int _displayID;
		private string _divisionName;
		private string _divisionCode;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Default constructor. Initializes all fields to default values.
		/// </summary>
		public RXE_Displays():base()
		{
			// Each property and its cached field get the same value, so a new object starts with
			// no pending changes.
			this.SeqNum = _seqNum = 0; //(default: 0)
			this.DisplayName = _displayName = ""; //(default: "")
			this.CCA = _cCA = 0; //(default: 0)
			this.Store = _store = 0; //(default: 0)
			this.Active = _active = false; //(default: (0))
			this.DisplayID = _displayID = 0; //(default: 0)
			this.DivisionName = _divisionName = ""; //(default: "")
			this.DivisionCode = _divisionCode = ""; //(default: "")
			this.InsertedBy = _insertedBy = ""; //(default: "")
			this.InsertedDateTime = _insertedDateTime = null; //(default: Null)
			this.LastChangedBy = _lastChangedBy = ""; //(default: "")
			this.LastChangedDateTime = _lastChangedDateTime = null; //(default: Null)
			this.AddOnInit( true );
		}

		/// <summary>
		/// Copy constructor. Performs a deep copy of non-system provided objects.
		/// </summary>
		/// <param name="rxe_displays">RXE_Displays object to copy.</param>
		/// <param name="clearPrimaryKey">If true, clears the variable containing the value of the primary key.</param>
		public RXE_Displays( RXE_Displays rxe_displays, bool clearPrimaryKey = true ):this()
		{
			if( rxe_displays != null )
			{
				// By default the key is left at 0, so saving the copy inserts a new row instead of
				// updating the source row.
				if( !clearPrimaryKey)
					this.SeqNum = _seqNum = rxe_displays.SeqNum;
				this.DisplayName = _displayName = rxe_displays.DisplayName;
				this.CCA = _cCA = rxe_displays.CCA;
				this.Store = _store = rxe_displays.Store;
				this.Active = _active = rxe_displays.Active;
				this.DisplayID = _displayID = rxe_displays.DisplayID;
				this.DivisionName = _divisionName = rxe_displays.DivisionName;
				this.DivisionCode = _divisionCode = rxe_displays.DivisionCode;
				this.InsertedBy = _insertedBy = rxe_displays.InsertedBy; //(Implicitly copies value since strings are immutable.)
				this.InsertedDateTime = _insertedDateTime = rxe_displays.InsertedDateTime; // (Implicitly copies value since System.DateTime? is a value type.)
				this.LastChangedBy = _lastChangedBy = rxe_displays.LastChangedBy; //(Implicitly copies value since strings are immutable.)
				this.LastChangedDateTime = _lastChangedDateTime = rxe_displays.LastChangedDateTime; // (Implicitly copies value since System.DateTime? is a value type.)
				this.AddOnInit( false );
			}
		}

		/// <summary>
		/// Internal constructor. Populates class values using provided instance of SqlDataReader.
		/// The instance of SqlDataReader must be in a valid state when passed to this constructor.
		/// This constructor does not call "Read".
		/// </summary>
		internal RXE_Displays(SqlDataReader rs):this()
		{
			this.Init( rs );
			this.AddOnInit( false );
		}

		/// <summary>
		/// Populates class values using provided instance of SqlDataReader.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Ordinals follow the column order of BASE_QUERY. Reordering that SELECT requires
			// changing every index here.
			this.SeqNum = _seqNum = rs.GetInt32( 0 ); // SeqNum (int)
			this.DisplayName = _displayName = Utilities.EvalStringIgnoreTab( rs.GetString( 1 ) ); // DisplayName (varchar(255))
			this.CCA = _cCA = rs.GetInt32( 2 ); // CCA (int)
			this.Store = _store = rs.GetInt32( 3 ); // Store (int)
			// Active is read at ordinal 4 as a bit, which the reader returns as a bool.
			this.Active = _active = rs.GetBoolean( 4 ); // Active (bit)
			this.DisplayID = _displayID = rs.GetInt32( 5 ); // DisplayID (int)
			this.DivisionName = _divisionName = Utilities.EvalStringIgnoreTab( rs.GetString( 6 ) ); // DivisionName (varchar(1000))
			this.DivisionCode = _divisionCode = Utilities.EvalStringIgnoreTab( rs.GetString( 7 ) ); // DivisionCode (varchar(50))
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 8 ) ); // InsertedBy (varchar(100))
			// Returns null when the column is NULL. The string columns above are read with
			// GetString and are not null-checked.
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 9 ); // InsertedDateTime (datetime)
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 10 ) ); // LastChangedBy (varchar(100))
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 11 ); // LastChangedDateTime (datetime)
		}

		/// <summary>
		/// Merges non-system provided values from provided instance of RXE_Displays with current.
		/// </summary>
		public void Merge( RXE_Displays rxe_displays )
		{
			// Copies every column except SeqNum, so the target keeps its own row identity. The
			// cached fields are not touched, so merged values show up as changes on the next Save.
			if( rxe_displays != null )
			{
				this.DisplayName = rxe_displays.DisplayName;
				this.CCA = rxe_displays.CCA;
				this.Store = rxe_displays.Store;
				this.Active = rxe_displays.Active;
				this.DisplayID = rxe_displays.DisplayID;
				this.DivisionName = rxe_displays.DivisionName;
				this.DivisionCode = rxe_displays.DivisionCode;
				this.InsertedBy = rxe_displays.InsertedBy;
				this.InsertedDateTime = rxe_displays.InsertedDateTime;
				this.LastChangedBy = rxe_displays.LastChangedBy;
				this.LastChangedDateTime = rxe_displays.LastChangedDateTime;
			}
			// Runs even when the argument is null.
			this.AddOnInit( false );
		}

		/// <summary>
		/// RXE_Displays: SeqNum (int)
		/// </summary>
		public int SeqNum { get; internal set; }

		/// <summary>
		/// RXE_Displays: DisplayName (varchar(255))
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// RXE_Displays: CCA (int)
		/// </summary>
		public int CCA { get; set; }

		/// <summary>
		/// RXE_Displays: Store (int)
		/// </summary>
		public int Store { get; set; }

		/// <summary>
		/// RXE_Displays: Active (bit)
		/// </summary>
		public bool Active { get; set; }

		/// <summary>
		/// RXE_Displays: DisplayID (int)
		/// </summary>
		public int DisplayID { get; set; }

		/// <summary>
		/// RXE_Displays: DivisionName (varchar(1000))
		/// </summary>
		public string DivisionName { get; set; }

		/// <summary>
		/// RXE_Displays: DivisionCode (varchar(50))
		/// </summary>
		public string DivisionCode { get; set; }

		/// <summary>
		/// RXE_Displays: InsertedBy (varchar(100))
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// RXE_Displays: InsertedDateTime (datetime)
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// RXE_Displays: LastChangedBy (varchar(100))
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// RXE_Displays: LastChangedDateTime (datetime)
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// SeqNum 0 marks an object with no stored row, so Save inserts it. Any non-zero value
		/// makes Save issue an update.
		/// </summary>
		public override bool ExistsInDatabase { get { return (this.SeqNum != 0); } }
		public override bool IsInsert { get { return !this.ExistsInDatabase; } }


		/// <summary>
		/// The identity is the key as text, e.g. SeqNum 42 gives "42". Unsaved objects give "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{ 
			get
			{
				return this.SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName { get { return RXE_Displays.TABLE; } }


		/// <summary>
		/// Saves the current object to the database.
		/// </summary>
		/// <param name="skipValidation">If true, validation is not performed prior to operation.</param>
		/// <returns>OperationResponseList of information regarding the operation's success or failure.</returns>
		public override OperationResponseList Save( bool skipValidation = false )
		{
			OperationResponseList operationResponseList = null;
			IDataValidator validator = null;

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					if( this.ExistsInDatabase )
					{
						// UPDATE COMMAND

						operationResponseList = new OperationResponseList( ModelOperation.Update, skipValidation, this );
						// PreSave runs before validation, so changes it makes to the object are
						// validated and saved.
						PreSave( operationResponseList, skipValidation );

						if( !skipValidation )
						{
							validator = this.GetDataValidator();
							// Validation results are stored on the response list. Any error there
							// skips the update and PostSave.
							operationResponseList.Validation = validator.Validate( ModelOperation.Update );
						}

						if( !operationResponseList.IsError )
						{
							// Validation passed.

							bool first = true;
							bool actionNeeded = false;

							cmd.CommandText = "UPDATE [dbo].[RXE_Displays] SET ";

							// "Changed" means the property differs from the cached field set at
							// the last load or save. Only those columns are written, so untouched
							// columns keep whatever the database holds.
							if( this.DisplayName != _displayName ) // Changed
							{ 
								// first starts true and becomes false after the first changed
								// column. The first assignment gets no leading comma and every
								// later one gets a comma, e.g. "SET [CCA]=@CCA,[Store]=@Store".
								cmd.CommandText += (first ? "" : ",") + "[DisplayName]=@DisplayName";
								SqlHelper.AddWithValue( cmd, "@DisplayName", SqlDbType.VarChar, DISPLAYNAME_SIZE, EvalSqlString(false, true, this.DisplayName) );
								actionNeeded = true;
								first = false;
							}

							if( this.CCA != _cCA ) // Changed
							{ 
								cmd.CommandText += (first ? "" : ",") + "[CCA]=@CCA";
								SqlHelper.AddWithValue( cmd, "@CCA", this.CCA );
								actionNeeded = true;
								first = false;
							}

							if( this.Store != _store ) // Changed
							{ 
								cmd.CommandText += (first ? "" : ",") + "[Store]=@Store";
								SqlHelper.AddWithValue( cmd, "@Store", this.Store );
								actionNeeded = true;
								first = false;
							}

							if( this.Active != _active ) // Changed
							{ 
								cmd.CommandText += (first ? "" : ",") + "[Active]=@Active";
								SqlHelper.AddWithValue( cmd, "@Active", this.Active );
								actionNeeded = true;
								first = false;
							}

							if( this.DisplayID != _displayID ) // Changed
							{ 
								cmd.CommandText += (first ? "" : ",") + "[DisplayID]=@DisplayID";
								SqlHelper.AddWithValue( cmd, "@DisplayID", this.DisplayID );
								actionNeeded = true;
								first = false;
							}

							if( this.DivisionName != _divisionName ) // Changed
							{ 
								cmd.CommandText += (first ? "" : ",") + "[DivisionName]=@DivisionName";
								SqlHelper.AddWithValue( cmd, "@DivisionName", SqlDbType.VarChar, DIVISIONNAME_SIZE, EvalSqlString(false, true, this.DivisionName) );
								actionNeeded = true;
								first = false;
							}

							if( this.DivisionCode != _divisionCode ) // Changed
							{ 
								cmd.CommandText += (first ? "" : ",") + "[DivisionCode]=@DivisionCode";
								SqlHelper.AddWithValue( cmd, "@DivisionCode", SqlDbType.VarChar, DIVISIONCODE_SIZE, EvalSqlString(false, true, this.DivisionCode) );
								actionNeeded = true;
								first = false;
							}

							// WHERE clause...
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue( cmd, "@SeqNum", this.SeqNum );
							// Optimistic concurrency check. The row is matched only if
							// LastChangedDateTime still equals the value cached at the last load.
							// If another writer changed the row since then, no row matches, and
							// the expected count of 1 passed below makes that an error instead of
							// a silent no-op.
							if( this.LastChangedDateTime == null )
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value );
							}

							// When nothing changed, no statement is sent and the object is not
							// refreshed. PostSave still runs.
							if( actionNeeded )
							{
								// Execute UPDATE

								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
								operationResponseList.AddResult( "Save", sqlResponse );
								if( !sqlResponse.IsError )
								{
									// Reloads the row so the cached fields and LastChangedDateTime
									// match the stored row. The next update's concurrency check
									// depends on that match.
									this.Refresh();
								}
							}

							PostSave( operationResponseList, skipValidation );
						}
					}
					else
					{
						// INSERT COMMAND

						operationResponseList = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
						PreSave( operationResponseList, skipValidation );

						if( !skipValidation )
						{
							validator = this.GetDataValidator();
							operationResponseList.Validation = validator.Validate( ModelOperation.Insert );
						}

						if( !operationResponseList.IsError )
						{
							// Validation passed.

							cmd.CommandText = "INSERT INTO [dbo].[RXE_Displays] ("
								+ "[DisplayName],"
								+ "[CCA],"
								+ "[Store],"
								+ "[Active],"
								+ "[DisplayID],"
								+ "[DivisionName],"
								+ "[DivisionCode]"
								+ ") VALUES ("
								+ "@DisplayName,"
								+ "@CCA,"
								+ "@Store,"
								+ "@Active,"
								+ "@DisplayID,"
								+ "@DivisionName,"
								+ "@DivisionCode"
								+ ")";

							SqlHelper.AddWithValue( cmd, "@DisplayName", SqlDbType.VarChar, DISPLAYNAME_SIZE, EvalSqlString(false, true, this.DisplayName) );
							SqlHelper.AddWithValue( cmd, "@CCA", this.CCA );
							SqlHelper.AddWithValue( cmd, "@Store", this.Store );
							SqlHelper.AddWithValue( cmd, "@Active", this.Active );
							SqlHelper.AddWithValue( cmd, "@DisplayID", this.DisplayID );
							SqlHelper.AddWithValue( cmd, "@DivisionName", SqlDbType.VarChar, DIVISIONNAME_SIZE, EvalSqlString(false, true, this.DivisionName) );
							SqlHelper.AddWithValue( cmd, "@DivisionCode", SqlDbType.VarChar, DIVISIONCODE_SIZE, EvalSqlString(false, true, this.DivisionCode) );

							// Inserts only the editable columns. SeqNum and the audit columns are
							// left for the database to fill.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
							operationResponseList.AddResult( "Save", sqlResponse );
							if( !sqlResponse.IsError )
							{
								// The identity must be assigned before Refresh, because Refresh
								// looks the row up by SeqNum.
								this.SeqNum = sqlResponse.Identity;
								this.Refresh();
							}

							PostSave( operationResponseList, skipValidation );
						}
					}
				}
			}
			catch( Exception ex )
			{
				// Logs the error and adds it to the result list instead of rethrowing.
				LOG.Error( ex );
				if( operationResponseList == null ) operationResponseList = new OperationResponseList( this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
				operationResponseList.AddResult( "Save", ex );
			}

			return operationResponseList;
		}


		/// <summary>
		/// Refreshes all values in current instance with values currently in the database.
		/// </summary>
		/// <returns>True if successful, false otherwise.</returns>
		public override bool Refresh()
		{
			bool returnBool = false;

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY
						+ "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( cmd, "@SeqNum", this.SeqNum );

					using( SqlDataReader rs = cmd.ExecuteReader() )
					{
						if( rs.Read() )
						{
							this.Init( rs );
							returnBool = true;
						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				// Also false when no row has this SeqNum. In that case the current values are left
				// as they were.
				returnBool = false;
			}

			return returnBool;
		}


		/// <summary>
		/// Gets a single instance of RXE_Displays. Returns null if not found.
		/// </summary>
		/// <param name="SeqNum"></param>
		/// <returns>an instance of Zenlavo.Model.Common.RXE_Displays</returns>
		public static RXE_Displays Get( int SeqNum )
		{
			RXE_Displays get_object = null;

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = RXE_Displays.BASE_QUERY
						+ "WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );
					using( SqlDataReader rs = cmd.ExecuteReader() )
					{
						if( rs.Read() )
						{
							get_object = new RXE_Displays( rs );
						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				get_object = null;
			}

			return get_object;
		}

		/// <summary>
		/// Gets a list of RXE_Displays based on provided list of SeqNum values.
		/// </summary>
		/// <returns>a list of RXE_Displays</returns>
		public static List<RXE_Displays> Get( List<int> SeqNum )
		{
			List<RXE_Displays> list_object = new List<RXE_Displays>();

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY
						+ "WHERE ";
					// Builds an IN clause over the given SeqNum values, with parameters named from
					// "@Param".
					SqlHelper.AddSqlInClause<int>( cmd, "@Param", "[SeqNum]", SeqNum );
					using( SqlDataReader rs = cmd.ExecuteReader() )
					{
						while( rs.Read() )
						{
							list_object.Add( new RXE_Displays( rs ) );
						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				// Any failure yields an empty list. A caller cannot tell this apart from a lookup
				// that matched nothing.
				list_object = new List<RXE_Displays>();
			}

			return list_object;
		}

		/// <summary>
		/// Refreshes current instance of RXE_Displays to cached state.
		/// </summary>
		public void ResetFromCached()
		{
			// Discards unsaved edits by restoring the values from the last load or save, including
			// SeqNum.
			this.SeqNum = _seqNum;
			this.DisplayName = _displayName;
			this.CCA = _cCA;
			this.Store = _store;
			this.Active = _active;
			this.DisplayID = _displayID;
			this.DivisionName = _divisionName;
			this.DivisionCode = _divisionCode;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		public override OperationResponseList Delete( bool skipValidation = false )
		{
			OperationResponseList operationResponseList = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
			IDataValidator validator = null;
			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					if( !skipValidation )
					{
						validator = this.GetDataValidator();
						operationResponseList.Validation = validator.Validate( ModelOperation.Delete );
					}

					if( !operationResponseList.IsError )
					{
						// The statement is sent whatever the object's SeqNum is, including 0.
						cmd.CommandText = "DELETE FROM [dbo].[RXE_Displays] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue( cmd, "@SeqNum", this.SeqNum );
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
						operationResponseList.AddResult( "Delete", sqlResponse );
						
						// PostDelete runs whether or not the delete succeeded. Check the response
						// list before relying on the row being gone.
						PostDelete( operationResponseList );

						if( !sqlResponse.IsError )
						{
							// Only the key and audit values are cleared. The other values stay, so
							// a later Save inserts them as a new row.
							this.SeqNum = _seqNum = 0;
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
				LOG.Error( ex );
				operationResponseList.AddResult( "Delete", ex );
			}

			return operationResponseList;
		}

		public override string ToString()
		{
			return "RXE_Displays";
		}

		public override bool Equals( object obj )
		{
			// Equality rests on SeqNum alone. Any two unsaved instances (SeqNum 0) are equal, and
			// so are two loads of the same row even when their values differ.
			return ( obj != null && obj is RXE_Displays && ((RXE_Displays) obj).SeqNum == this.SeqNum );
		}

		public override int GetHashCode()
		{
			// Consistent with Equals: objects that compare equal share a hash. Changing SeqNum
			// after adding the object to a hashed collection makes it unfindable there.
			return this.SeqNum.GetHashCode();
		}

		public override IDataValidator GetDataValidator()
		{
			return new RXE_DisplaysValidator( this );
		}

		#region RXE_Displays Static Methods

			/// <summary>
			/// Gets a single instance of RXE_Displays. Returns null if not found.
			/// </summary>
			/// <param name="displayName"></param>
			/// <returns>an instance of Zenlavo.Model.Common.RXE_Displays</returns>
			public static RXE_Displays Get( string displayName )
			{
				RXE_Displays get_object = null;

				try
				{
					using( SqlCommand cmd = DbLogon.SqlCommand )
					{
						cmd.CommandText = RXE_Displays.BASE_QUERY
							+ "WHERE [DisplayName]=@DisplayName";

						// Passed without an explicit type or size, unlike the VarChar(255) used
						// when saving DisplayName.
						SqlHelper.AddWithValue( cmd, "@DisplayName", displayName );
						using( SqlDataReader rs = cmd.ExecuteReader() )
						{
							// Only the first matching row is returned. If several rows share a
							// display name, which one comes back depends on the order the server
							// returns rows in.
							if( rs.Read() )
							{
								get_object = new RXE_Displays( rs );
							}
						}
					}
				}
				catch( Exception ex )
				{
					LOG.Error( ex );
					get_object = null;
				}

				return get_object;
			}


			/// <summary>
			/// Returns 0 when no row matches or the lookup fails, the same value that marks an
			/// unsaved object.
			/// </summary>
			public static int GetSeqnumFromDisplayName( string displayName )
			{
				int retVal = 0;
				RXE_Displays currentRXEDisplays = RXE_Displays.Get( displayName );
				if( currentRXEDisplays != null ) retVal = currentRXEDisplays.SeqNum;
				return retVal;
			}

		#endregion // End - RXE_Displays Static Methods
	}
}
