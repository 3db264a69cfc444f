/*
 * Maps one row of the dbo.Temp_RXE_Displays table to an object and loads, saves and deletes it.
 * Each column is held twice: in a public property that callers edit, and in a private backing
 * field holding the last value loaded or saved. Init fills both from a reader in BASE_QUERY's
 * column order. Save compares each editable property with its field to build an UPDATE of only the
 * changed columns, then calls Refresh to reload both copies. A SeqNum of zero marks an unsaved
 * object, and it decides between insert and update as well as equality, while ResetFromCached
 * throws away edits by copying the fields back.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
	public class Temp_RXE_Displays : AbstractModel
	{
		#region Constructors

		/// <summary>
		/// Sets each property and its backing field to the same default, so a new object has no
		/// pending changes. SeqNum 0 makes its first Save an insert. This is the only place that
		/// passes true to AddOnInit; the copy, reader and Merge paths pass false.
		/// </summary>
		public Temp_RXE_Displays()
			: base()
		{
			this.SeqNum							= this._seqNum					= 0;
			this.DisplayName					= this._displayName				= string.Empty;
			this.CCA							= this._cCA						= 0;
			this.Store							= this._store					= 0;
			this.Active							= this._active					= false;
			this.DisplayID						= this._displayID				= 0;
			this.DivisionName					= this._divisionName			= string.Empty;
			this.DivisionCode					= this._divisionCode			= string.Empty;
			this.InsertedBy						= this._insertedBy				= string.Empty;
			this.InsertedDateTime				= this._insertedDateTime		= null;
			this.LastChangedBy					= this._lastChangedBy			= string.Empty;
			this.LastChangedDateTime			= this._lastChangedDateTime		= null;

			this.AddOnInit( true );
		}

		/// <summary>
		/// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
		/// new row; with false, the copy keeps SeqNum and saving it updates the source's row. The
		/// source's properties, not its fields, become both values here, so any unsaved edits on
		/// the source become the copy's baseline rather than pending changes. A null source gives a
		/// default object without the AddOnInit(false) call.
		/// </summary>
		public Temp_RXE_Displays( Temp_RXE_Displays temp_rxe_displays, bool clearPrimaryKey = true )
			: this()
		{
			if( temp_rxe_displays != null )
			{
				if( ! clearPrimaryKey )
				{
					this.SeqNum = this._seqNum = temp_rxe_displays.SeqNum;
				}

				this.DisplayName			= this._displayName			= temp_rxe_displays.DisplayName;
				this.CCA					= this._cCA					= temp_rxe_displays.CCA;
				this.Store					= this._store				= temp_rxe_displays.Store;
				this.Active					= this._active				= temp_rxe_displays.Active;
				this.DisplayID				= this._displayID			= temp_rxe_displays.DisplayID;
				this.DivisionName			= this._divisionName		= temp_rxe_displays.DivisionName;
				this.DivisionCode			= this._divisionCode		= temp_rxe_displays.DivisionCode;
				this.InsertedBy				= this._insertedBy			= temp_rxe_displays.InsertedBy;
				this.InsertedDateTime		= this._insertedDateTime	= temp_rxe_displays.InsertedDateTime;
				this.LastChangedBy			= this._lastChangedBy		= temp_rxe_displays.LastChangedBy;
				this.LastChangedDateTime	= this._lastChangedDateTime	= temp_rxe_displays.LastChangedDateTime;

				this.AddOnInit( false );
			}
		}

		#endregion
		#region Static Fields

		/// <summary>
		/// Every catch block in this class logs the exception here before returning its fallback
		/// result.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger( typeof( Temp_RXE_Displays ).FullName );

		#endregion
		/// <summary>
		/// Expects a reader already advanced onto a row whose columns follow BASE_QUERY's order;
		/// Get uses it for each row it reads.
		/// </summary>
		internal Temp_RXE_Displays( SqlDataReader rs )
			: this()
		{
			this.Init( rs );
			this.AddOnInit( false );
		}

		#region Static Fields
		public static readonly string		TABLE							= "Temp_RXE_Displays";
		public static readonly string		CN_SeqNum						= "SeqNum";
		public static readonly string		CN_DisplayName					= "DisplayName";
		public static readonly string		CN_CCA							= "CCA";
		public static readonly string		CN_Store						= "Store";
		public static readonly string		CN_Active						= "Active";
		public static readonly string		CN_DisplayID					= "DisplayID";
		public static readonly string		CN_DivisionName					= "DivisionName";
		public static readonly string		CN_DivisionCode					= "DivisionCode";
		public static readonly string		CN_InsertedBy					= "InsertedBy";
		public static readonly string		CN_InsertedDateTime				= "InsertedDateTime";
		public static readonly string		CN_LastChangedBy				= "LastChangedBy";
		public static readonly string		CN_LastChangedDateTime			= "LastChangedDateTime";
		/// <summary>
		/// The column order here must match the ordinals 0 to 11 that Init reads. The trailing
		/// space lets callers append "WHERE ..." directly. WITH(NOLOCK) lets these reads return
		/// rows other transactions have not yet committed.
		/// </summary>
		internal static string				BASE_QUERY						= "SELECT [Temp_RXE_Displays].[SeqNum],[Temp_RXE_Displays].[DisplayName],[Temp_RXE_Displays].[CCA],[Temp_RXE_Displays].[Store],[Temp_RXE_Displays].[Active],[Temp_RXE_Displays].[DisplayID],[Temp_RXE_Displays].[DivisionName],[Temp_RXE_Displays].[DivisionCode],[Temp_RXE_Displays].[InsertedBy],[Temp_RXE_Displays].[InsertedDateTime],[Temp_RXE_Displays].[LastChangedBy],[Temp_RXE_Displays].[LastChangedDateTime] FROM [dbo].[Temp_RXE_Displays] WITH(NOLOCK) ";
		/// <summary>
		/// The first three sizes match the VarChar lengths that Save gives the DisplayName,
		/// DivisionName and DivisionCode parameters (255, 1000, 50).
		/// </summary>
		public static readonly int			DISPLAYNAME_SIZE				= 255;
		public static readonly int			DIVISIONNAME_SIZE				= 1000;
		public static readonly int			DIVISIONCODE_SIZE				= 50;
		public static readonly int			INSERTEDBY_SIZE					= 100;
		public static readonly int			LASTCHANGEDBY_SIZE				= 100;

		#endregion
		#region Non-static Fields

		/// <summary>
		/// These hold the last values read from or written to the database. Save compares each
		/// editable property against its field to decide which columns to update, and
		/// ResetFromCached copies them back into the properties.
		/// </summary>
		private Int32						_seqNum							= 0;
		private string						_displayName					= "";
		private Int32						_cCA							= 0;
		private Int32						_store							= 0;
		private Boolean						_active							= false;
		private Int32						_displayID						= 0;
		private string						_divisionName					= "";
		private string						_divisionCode					= "";
		private string						_insertedBy						= "";
		private DateTime?					_insertedDateTime				= null;
		private string						_lastChangedBy					= "";
		private DateTime?					_lastChangedDateTime			= null;

		#endregion
		#region Populate Method( s )

		/// <summary>
		/// Reads by ordinal, so it breaks if BASE_QUERY's column order changes. Active is read as a
		/// byte and converted to bool, falling back to false. String columns go through GetString,
		/// which throws on a NULL column; only the two date columns are read as nullable. That
		/// exception makes Refresh return false and Get return null.
		/// </summary>
		private void Init( SqlDataReader rs )
		{
			this.SeqNum								= this._seqNum					= rs.GetInt32( 0 );
			this.DisplayName						= this._displayName				= Utilities.EvalStringIgnoreTab( rs.GetString( 1 ) );
			this.CCA								= this._cCA						= rs.GetInt32( 2 );
			this.Store								= this._store					= rs.GetInt32( 3 );
			this.Active								= this._active					= Utilities.ConvertType<Boolean>( rs.GetByte( 4 ), false );
			this.DisplayID							= this._displayID				= rs.GetInt32( 5 );
			this.DivisionName						= this._divisionName			= Utilities.EvalStringIgnoreTab( rs.GetString( 6 ) );
			this.DivisionCode						= this._divisionCode			= Utilities.EvalStringIgnoreTab( rs.GetString( 7 ) );
			this.InsertedBy							= this._insertedBy				= Utilities.EvalStringIgnoreTab( rs.GetString( 8 ) );
			this.InsertedDateTime					= this._insertedDateTime		= SqlHelper.GetNullableDate( rs, 9 );
			this.LastChangedBy						= this._lastChangedBy			= Utilities.EvalStringIgnoreTab( rs.GetString( 10 ) );
			this.LastChangedDateTime				= this._lastChangedDateTime		= SqlHelper.GetNullableDate( rs, 11 );
		}

		/// <summary>
		/// Copies only properties, not backing fields, so merged values become pending changes that
		/// the next Save writes. SeqNum is not copied, so this object keeps pointing at its own
		/// row. The audit values are copied too, but Save never writes them. AddOnInit(false) runs
		/// even when the argument is null.
		/// </summary>
		public void Merge( Temp_RXE_Displays temp_rxe_displays )
		{
			if( temp_rxe_displays != null )
			{
				this.DisplayName						= temp_rxe_displays.DisplayName;
				this.CCA								= temp_rxe_displays.CCA;
				this.Store								= temp_rxe_displays.Store;
				this.Active								= temp_rxe_displays.Active;
				this.DisplayID							= temp_rxe_displays.DisplayID;
				this.DivisionName						= temp_rxe_displays.DivisionName;
				this.DivisionCode						= temp_rxe_displays.DivisionCode;
				this.InsertedBy							= temp_rxe_displays.InsertedBy;
				this.InsertedDateTime					= temp_rxe_displays.InsertedDateTime;
				this.LastChangedBy						= temp_rxe_displays.LastChangedBy;
				this.LastChangedDateTime				= temp_rxe_displays.LastChangedDateTime;
			}

			this.AddOnInit( false );
		}

		#endregion
		#region Get / Set Internal

		/// <summary>
		/// SeqNum and the four audit properties have internal setters; the shown code sets them
		/// only from database reads, from Save's identity result and from Delete's reset.
		/// </summary>
		public int							SeqNum									{ get; internal set; }
		public string						DisplayName								{ get; set; }
		public int							CCA										{ get; set; }
		public int							Store									{ get; set; }
		public bool							Active									{ get; set; }
		public int							DisplayID								{ get; set; }
		public string						DivisionName							{ get; set; }
		public string						DivisionCode							{ get; set; }
		public string						InsertedBy								{ get; internal set; }
		public DateTime?					InsertedDateTime						{ get; internal set; }
		public string						LastChangedBy							{ get; internal set; }
		public DateTime?					LastChangedDateTime						{ get; internal set; }

		#endregion
		#region Other Public Properties

		/// <summary>
		/// SeqNum is nonzero once a row has been read or inserted, and Delete sets it back to 0.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return this.SeqNum != 0;
			}
		}

		public override bool IsInsert
		{
			get
			{
				return ! this.ExistsInDatabase;
			}
		}

		#endregion
		#region Base-Class-Overridden Methods

		/// <summary>
		/// Identity of model at it's current state (may or may not be the same as the pk, yet we should always be able to
		///   read the pk from this property, and only the the pk.  No other data should be included in this field.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return Temp_RXE_Displays.TABLE;
			}
		}

		/// <summary>
		/// Chooses UPDATE or INSERT from ExistsInDatabase. In either branch, PreSave runs before
		/// validation, and the SQL and PostSave run only when the responses hold no error. A
		/// validation error therefore returns the responses without touching the database.
		/// </summary>
		public override OperationResponseList Save( bool skipValidation = false )
		{
			OperationResponseList		responses							= null;
			IDataValidator 				validator							= null;
			
			try
			{
				using( SqlCommand command = DbLogon.SqlCommand )
				{
					if( this.ExistsInDatabase )
					{
						responses		= new OperationResponseList( ModelOperation.Update, skipValidation, this );
						this.PreSave( responses, skipValidation );
						if( ! skipValidation )
						{
							validator		= this.GetDataValidator();
							responses.Validation = validator.Validate( ModelOperation.Update );
						}

						if( ! responses.IsError )
						{
							// firstChange decides whether a comma goes before each assignment. For
							// example, with only CCA and Store changed the text becomes "UPDATE
							// [dbo].[Temp_RXE_Displays] SET [CCA]=@CCA,[Store]=@Store WHERE ...".
							// hasChanges records whether any column was added at all.
							bool firstChange = true;
							bool hasChanges = false;
							
							command.CommandText = "UPDATE [dbo].[Temp_RXE_Displays] SET ";
							if( this.DisplayName != this._displayName )
							{
								command.CommandText += ( firstChange ? "" : "," ) + "[DisplayName]=@DisplayName";
								SqlHelper.AddWithValue( command, "@DisplayName", SqlDbType.VarChar, 255, EvalSqlString( false, true, this.DisplayName ) );
								hasChanges = true;
								firstChange = false;
							}
							if( this.CCA != this._cCA )
							{
								command.CommandText += ( firstChange ? "" : "," ) + "[CCA]=@CCA";
								SqlHelper.AddWithValue( command, "@CCA", this.CCA );
								hasChanges = true;
								firstChange = false;
							}
							if( this.Store != this._store )
							{
								command.CommandText += ( firstChange ? "" : "," ) + "[Store]=@Store";
								SqlHelper.AddWithValue( command, "@Store", this.Store );
								hasChanges = true;
								firstChange = false;
							}
							if( this.Active != this._active )
							{
								command.CommandText += ( firstChange ? "" : "," ) + "[Active]=@Active";
								SqlHelper.AddWithValue( command, "@Active", this.Active );
								hasChanges = true;
								firstChange = false;
							}
							if( this.DisplayID != this._displayID )
							{
								command.CommandText += ( firstChange ? "" : "," ) + "[DisplayID]=@DisplayID";
								SqlHelper.AddWithValue( command, "@DisplayID", this.DisplayID );
								hasChanges = true;
								firstChange = false;
							}
							if( this.DivisionName != this._divisionName )
							{
								command.CommandText += ( firstChange ? "" : "," ) + "[DivisionName]=@DivisionName";
								SqlHelper.AddWithValue( command, "@DivisionName", SqlDbType.VarChar, 1000, EvalSqlString( false, true, this.DivisionName ) );
								hasChanges = true;
								firstChange = false;
							}
							if( this.DivisionCode != this._divisionCode )
							{
								command.CommandText += ( firstChange ? "" : "," ) + "[DivisionCode]=@DivisionCode";
								SqlHelper.AddWithValue( command, "@DivisionCode", SqlDbType.VarChar, 50, EvalSqlString( false, true, this.DivisionCode ) );
								hasChanges = true;
								firstChange = false;
							}

							// Only the seven editable columns are compared; SeqNum and the audit
							// columns are never part of the SET list.
							command.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue( command, "@SeqNum", this.SeqNum );

							// The row must still carry the LastChangedDateTime this object holds.
							// If another writer has changed it since the last read, the UPDATE
							// matches no row. IS NULL is needed because "= NULL" never matches in
							// SQL.
							if( ! LastChangedDateTime.HasValue )
							{
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue( command, "@LastChangedDateTime", this.LastChangedDateTime.Value );
							}

							// With no changed column the command is never executed and Refresh is
							// skipped, but PostSave still runs.
							if( hasChanges )
							{
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting( command, 1 );
								responses.AddResult( "Save", result );

								if( ! result.IsError )
								{
									// Reloads both properties and fields from the row, so the
									// object has no pending changes and holds whatever the row now
									// contains, including audit columns this class never writes.
									this.Refresh();
								}
							}
							
							this.PostSave( responses, skipValidation );
						}
					}
					else
					{
						responses		= new OperationResponseList( ModelOperation.Insert, skipValidation, this );
						this.PreSave( responses, skipValidation );
						if( ! skipValidation )
						{
							validator		= this.GetDataValidator();
							responses.Validation = validator.Validate( ModelOperation.Insert );
						}

						if( ! responses.IsError )
						{
							// SeqNum and the audit columns are left out of the INSERT; SeqNum
							// comes back as the identity value of the new row.
							command.CommandText = "INSERT INTO [dbo].[Temp_RXE_Displays] ([DisplayName],[CCA],[Store],[Active],[DisplayID],[DivisionName],[DivisionCode]) VALUES (@DisplayName,@CCA,@Store,@Active,@DisplayID,@DivisionName,@DivisionCode)";
							SqlHelper.AddWithValue( command, "@DisplayName", SqlDbType.VarChar, 255, EvalSqlString( false, true, this.DisplayName ) );
							SqlHelper.AddWithValue( command, "@CCA", this.CCA );
							SqlHelper.AddWithValue( command, "@Store", this.Store );
							SqlHelper.AddWithValue( command, "@Active", this.Active );
							SqlHelper.AddWithValue( command, "@DisplayID", this.DisplayID );
							SqlHelper.AddWithValue( command, "@DivisionName", SqlDbType.VarChar, 1000, EvalSqlString( false, true, this.DivisionName ) );
							SqlHelper.AddWithValue( command, "@DivisionCode", SqlDbType.VarChar, 50, EvalSqlString( false, true, this.DivisionCode ) );

							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( command );
							responses.AddResult( "Save", result );

							if ( !result.IsError ) 
							{
								// SeqNum must be set before Refresh, because Refresh looks the row
								// up by SeqNum and would otherwise query for 0.
								this.SeqNum			= result.Identity;
								this.Refresh();
							}

							this.PostSave( responses, skipValidation );
						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				// If the failure happened before responses was created, for example while getting
				// the command, this builds one so the caller never receives null. The operation is
				// picked from ExistsInDatabase at the moment of the failure.
				if( responses == null ) responses = new OperationResponseList( this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
				responses.AddResult( "Save", ex );
			}
			
			return responses;
		}

		/// <summary>
		/// Returns false and leaves the object unchanged when no row has this SeqNum, for example
		/// after a delete or while SeqNum is 0. An exception is logged and also gives false.
		/// </summary>
		public override bool Refresh()
		{
			bool result = false;
			try
			{
				using( SqlCommand command = DbLogon.SqlCommand )
				{
					command.CommandText = Temp_RXE_Displays.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( command, "@SeqNum", this.SeqNum );

					using( SqlDataReader rs = command.ExecuteReader() )
					{
						if( rs.Read() )
						{
							this.Init( rs );
							result = true;
						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				result						= false;
			}

			return result;
		
		}

		#endregion
		#region Static-Get

		/// <summary>
		/// Returns null both when no row matches and when the query fails, so callers cannot tell
		/// the two apart.
		/// </summary>
		public static Temp_RXE_Displays Get( Int32 SeqNum )
		{
			Temp_RXE_Displays temp_rxe_displays				= null;

			try
			{
				using( SqlCommand command = DbLogon.SqlCommand )
				{
					command.CommandText = Temp_RXE_Displays.BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( command, "@SeqNum", SeqNum );

					using( SqlDataReader rs = command.ExecuteReader() )
					{
						if( rs.Read() )
						{
							temp_rxe_displays			= new Temp_RXE_Displays( rs );
						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				temp_rxe_displays					= null;
			}

			return temp_rxe_displays;
		}

		// Used for IN ( [List] ) Select Query - (Does not guarantee order of results)
		public static List<Temp_RXE_Displays> Get( List<Int32> SeqNum )
		{
			List<Temp_RXE_Displays> temp_rxe_displays_list				= new List<Temp_RXE_Displays>();

			try
			{
				using( SqlCommand command = DbLogon.SqlCommand )
				{
					// AddSqlInClause appends the IN condition after "WHERE " and adds its
					// parameters to the command.
					command.CommandText = Temp_RXE_Displays.BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum);
					
					using( SqlDataReader rs = command.ExecuteReader() )
					{
						while( rs.Read() )
						{
							temp_rxe_displays_list.Add(new Temp_RXE_Displays( rs ));
						}
					}
				}
			}
			catch( Exception ex )
			{
				// On an error, any rows read before the failure are dropped and an empty list is
				// returned.
				LOG.Error( ex );
				temp_rxe_displays_list			= new List<Temp_RXE_Displays>();
			}

			return temp_rxe_displays_list;
		}
		#endregion
		/// <summary>
		/// Discards edits made since the last load or save. This includes SeqNum, which goes back
		/// to its field value.
		/// </summary>
		public void ResetFromCached()
		{
			this.SeqNum							= this._seqNum;
			this.DisplayName					= this._displayName;
			this.CCA							= this._cCA;
			this.Store							= this._store;
			this.Active							= this._active;
			this.DisplayID						= this._displayID;
			this.DivisionName					= this._divisionName;
			this.DivisionCode					= this._divisionCode;
			this.InsertedBy						= this._insertedBy;
			this.InsertedDateTime				= this._insertedDateTime;
			this.LastChangedBy					= this._lastChangedBy;
			this.LastChangedDateTime			= this._lastChangedDateTime;
		}

		/// <summary>
		/// Unlike Save, there is no pre-step; validation runs unless skipped, and a validation
		/// error prevents the DELETE. PostDelete receives the responses whether or not the DELETE
		/// itself succeeded.
		/// </summary>
		public override OperationResponseList Delete( bool skipValidation = false )
		{
			OperationResponseList		responses							= new OperationResponseList( ModelOperation.Delete, skipValidation, this );
			IDataValidator 				validator							= null;
			
			try
			{
				using( SqlCommand command = DbLogon.SqlCommand )
				{
					if( ! skipValidation )
					{
						validator		= this.GetDataValidator();
						responses.Validation = validator.Validate( ModelOperation.Delete );
					}

					if( ! responses.IsError )
					{
						command.CommandText = "DELETE FROM [dbo].[Temp_RXE_Displays] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue( command, "@SeqNum", this.SeqNum );

						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting( command );
						responses.AddResult( "Delete", result );
						this.PostDelete( responses );

						if ( ! result.IsError ) 
						{
							// Clearing SeqNum and the audit values in both copies makes the object
							// read as new. A later Save then inserts the remaining property values
							// as a new row.
							this.SeqNum			= this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = String.Empty;
            				this.InsertedDateTime = this._insertedDateTime = null;
            				this.LastChangedBy = this._lastChangedBy = String.Empty;
            				this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				responses.AddResult( "Delete", ex );
			}
			
			return responses;
		}

		/// <summary>
		/// Returns the fixed table name, not the key, so different objects of this class print the
		/// same text.
		/// </summary>
		public override string ToString()
		{
			return "Temp_RXE_Displays";
		}
		
		/// <summary>
		/// Compares SeqNum only, so any two unsaved objects (SeqNum 0) are equal, whatever their
		/// other values.
		/// </summary>
		public override bool Equals( object obj ) 
		{
			return ( obj != null )
				&& ( obj is Temp_RXE_Displays )
				&& ( ( (Temp_RXE_Displays)obj ).SeqNum == this.SeqNum );
		}

		/// <summary>
		/// Matches Equals, so the hash changes whenever Save assigns SeqNum or Delete clears it.
		/// </summary>
		public override int GetHashCode() 
		{
			return this.SeqNum.GetHashCode();
		}
	}
}
