/*
 * Maps one row of the EC_ActsPay table to an object and reads, inserts, updates and deletes that
 * row with parameterized SQL. Each column has a public property holding the current value and a
 * private underscore field holding the value as last loaded. Init, the copying and reader
 * constructors and Refresh set both, while callers and Merge change only the properties. Save
 * compares each property with its field and writes only the columns that differ, guarding the
 * UPDATE with the loaded LastChangedDateTime, then calls Refresh so both sets match the stored row
 * again. A SeqNum of zero marks an instance that Save will insert rather than update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	public class EC_ActsPay : AbstractModel
	{
		/// <summary>
		/// Receives every exception caught by Save, Refresh, Delete and both Get overloads; those
		/// methods log and then return a failure value instead of rethrowing.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger( typeof( EC_ActsPay ).FullName );
		/// <summary>
		/// Column name constants for callers; the SQL strings in this class spell the names out
		/// directly rather than building them from these constants.
		/// </summary>
		public static readonly string TABLE = "EC_ActsPay";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Tagged = "Tagged";
		public static readonly string CN_Inv_Num = "Inv_Num";
		public static readonly string CN_Inv_Date = "Inv_Date";
		public static readonly string CN_Supplier = "Supplier";
		public static readonly string CN_Due_Date = "Due_Date";
		public static readonly string CN_Disc_Rate = "Disc_Rate";
		public static readonly string CN_Discountable = "Discountable";
		public static readonly string CN_Inv_Tot = "Inv_Tot";
		public static readonly string CN_Non_Disc = "Non_Disc";
		public static readonly string CN_Date_Paid = "Date_Paid";
		public static readonly string CN_Chk_Num = "Chk_Num";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_Chk_Act = "Chk_Act";
		public static readonly string CN_Trans_Date = "Trans_Date";
		public static readonly string CN_Source = "Source";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Lengths passed with the VarChar parameters in Save for Inv_Num, Supplier, Chk_Num and
		/// Chk_Act; Status is sent as Char with a literal length of 1 instead.
		/// </summary>
		public static readonly int INV_NUM_SIZE = 22;
		public static readonly int INV_DATE_SIZE = 8;
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int DUE_DATE_SIZE = 8;
		public static readonly int DATE_PAID_SIZE = 8;
		public static readonly int CHK_NUM_SIZE = 6;
		public static readonly int CHK_ACT_SIZE = 6;
		public static readonly int TRANS_DATE_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		

		/// <summary>
		/// Column order here fixes the ordinals read by Init(SqlDataReader): SeqNum is 0, Tagged 1,
		/// and so on up to LastChangedDateTime at 19, so adding or reordering a column needs the
		/// same change there. WITH(NOLOCK) lets these reads see rows that other transactions have
		/// not committed. The trailing space lets callers append a WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_ActsPay].[SeqNum],[EC_ActsPay].[Tagged],[EC_ActsPay].[Inv_Num],[EC_ActsPay].[Inv_Date],[EC_ActsPay].[Supplier],[EC_ActsPay].[Due_Date],[EC_ActsPay].[Disc_Rate],[EC_ActsPay].[Discountable],[EC_ActsPay].[Inv_Tot],[EC_ActsPay].[Non_Disc],[EC_ActsPay].[Date_Paid],[EC_ActsPay].[Chk_Num],[EC_ActsPay].[Status],[EC_ActsPay].[Chk_Act],[EC_ActsPay].[Trans_Date],[EC_ActsPay].[Source],[EC_ActsPay].[InsertedBy],[EC_ActsPay].[InsertedDateTime],[EC_ActsPay].[LastChangedBy],[EC_ActsPay].[LastChangedDateTime] FROM [dbo].[EC_ActsPay] WITH(NOLOCK) ";

		/// <summary>
		/// Snapshot of each column as last set by Init, a constructor, Refresh or Delete; Save
		/// diffs the properties against these fields to choose which columns to write, and
		/// ResetFromCached copies them back.
		/// </summary>
		private int _seqNum;
		private bool _tagged;
		private string _inv_Num;
		private Date _inv_Date;
		private string _supplier;
		private Date _due_Date;
		private double _disc_Rate;
		private double _discountable;
		private double _inv_Tot;
		private double _non_Disc;
		private Date _date_Paid;
		private string _chk_Num;
		private string _status;
		private string _chk_Act;
		private Date _trans_Date;
		private bool _source;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;


		/// <summary>
		/// Creates an unsaved row: SeqNum is 0, so ExistsInDatabase is false and the first Save
		/// inserts.
		/// </summary>
		public EC_ActsPay()
		{
			Init();
		}

		/// <summary>
		/// Sets every property and its snapshot field to the same empty value, so a fresh instance
		/// has no pending changes; strings start as empty text and Date and DateTime? values start
		/// as null.
		/// </summary>
		private void Init()
		{
			SeqNum = _seqNum = 0;
			Tagged = _tagged = false;
			Inv_Num = _inv_Num = "";
			Inv_Date = _inv_Date = null;
			Supplier = _supplier = "";
			Due_Date = _due_Date = null;
			Disc_Rate = _disc_Rate = 0.0;
			Discountable = _discountable = 0.0;
			Inv_Tot = _inv_Tot = 0.0;
			Non_Disc = _non_Disc = 0.0;
			Date_Paid = _date_Paid = null;
			Chk_Num = _chk_Num = "";
			Status = _status = "";
			Chk_Act = _chk_Act = "";
			Trans_Date = _trans_Date = null;
			Source = _source = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			// Called with true here; the copying and loading constructors and Merge call it again
			// with false once their values are in place.
			AddOnInit( true );
		}

		/// <summary>
		/// This copy constructor will create a new EC_ActsPay instance that is a copy of the specified instance. By default, the primary key of
		/// new instance is cleared so that it is a unique row in the database. However, this can be changed by passing false for the clearPrimaryKey
		/// parameter.
		/// </summary>
		/// <param name="ec_actspay">The EC_ActsPay instance to create a copy of.</param>
		/// <param name="clearPrimaryKey">Whether or not to clear the primary key.</param>
		public EC_ActsPay( EC_ActsPay ec_actspay, bool clearPrimaryKey = true )
		{
			// Init runs first, so if ec_actspay is null the result is a blank unsaved row and
			// AddOnInit is only called with true.
			Init();

			if( ec_actspay != null )
			{
				// Keeping the key gives a second object for the same row, which Save will update;
				// clearing it leaves SeqNum at 0, so Save inserts a new row carrying the copied
				// values.
				if( !clearPrimaryKey )
				{
					SeqNum = _seqNum = ec_actspay.SeqNum;
				}

				// Both property and field take the source's current property values, not its
				// snapshot, so unsaved edits on the source become the baseline here, and Save on a
				// key-keeping copy sees no difference for them.
				Tagged = _tagged = ec_actspay.Tagged;
				Inv_Num = _inv_Num = ec_actspay.Inv_Num;
				Inv_Date = _inv_Date = ec_actspay.Inv_Date;
				Supplier = _supplier = ec_actspay.Supplier;
				Due_Date = _due_Date = ec_actspay.Due_Date;
				Disc_Rate = _disc_Rate = ec_actspay.Disc_Rate;
				Discountable = _discountable = ec_actspay.Discountable;
				Inv_Tot = _inv_Tot = ec_actspay.Inv_Tot;
				Non_Disc = _non_Disc = ec_actspay.Non_Disc;
				Date_Paid = _date_Paid = ec_actspay.Date_Paid;
				Chk_Num = _chk_Num = ec_actspay.Chk_Num;
				Status = _status = ec_actspay.Status;
				Chk_Act = _chk_Act = ec_actspay.Chk_Act;
				Trans_Date = _trans_Date = ec_actspay.Trans_Date;
				Source = _source = ec_actspay.Source;
				InsertedBy = _insertedBy = ec_actspay.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_actspay.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_actspay.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_actspay.LastChangedDateTime;

				AddOnInit( false );
			}
		}

		
		/// <summary>
		/// Builds an instance from the current row of a reader that Get has already advanced; the
		/// reader must come from BASE_QUERY so the ordinals line up.
		/// </summary>
		internal EC_ActsPay( SqlDataReader rs )
		{
			Init();
			// The parameterless Init still runs first, so AddOnInit(true) fires before the loaded
			// values are applied and AddOnInit(false) follows them.
			Init( rs );

			AddOnInit( false );
		}

		/// <summary>
		/// Reads the current reader row into both properties and snapshot fields, leaving no
		/// pending changes; when Refresh uses it, any local edits are overwritten by the stored
		/// row.
		/// </summary>
		private void Init( SqlDataReader rs )
		{
			// Ordinals follow BASE_QUERY. Only columns 17 and 19 go through
			// SqlHelper.GetNullableDate; the others use typed getters such as GetString, GetByte
			// and GetDouble, which throw on a NULL value, so those columns are expected to hold
			// data.
			SeqNum = _seqNum = rs.GetInt32( 0 );
			// Tagged and Source are read as single bytes and turned into bool by
			// Utilities.ConvertType, with false passed as the second argument.
			Tagged = _tagged = Utilities.ConvertType<bool>( rs.GetByte( 1 ), false );
			Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab( rs.GetString( 2 ) );
			// Dates are stored as text and parsed by Date.DateFromString; Save later passes the
			// Date objects back as parameters.
			Inv_Date = _inv_Date = Date.DateFromString( rs.GetString( 3 ) );
			Supplier = _supplier = Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) );
			Due_Date = _due_Date = Date.DateFromString( rs.GetString( 5 ) );
			Disc_Rate = _disc_Rate = rs.GetDouble( 6 );
			Discountable = _discountable = rs.GetDouble( 7 );
			Inv_Tot = _inv_Tot = rs.GetDouble( 8 );
			Non_Disc = _non_Disc = rs.GetDouble( 9 );
			Date_Paid = _date_Paid = Date.DateFromString( rs.GetString( 10 ) );
			Chk_Num = _chk_Num = Utilities.EvalStringIgnoreTab( rs.GetString( 11 ) );
			Status = _status = Utilities.EvalStringIgnoreTab( rs.GetString( 12 ) );
			Chk_Act = _chk_Act = Utilities.EvalStringIgnoreTab( rs.GetString( 13 ) );
			Trans_Date = _trans_Date = Date.DateFromString( rs.GetString( 14 ) );
			Source = _source = Utilities.ConvertType<bool>( rs.GetByte( 15 ), false );
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 16 ) );
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 17 );
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 18 ) );
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 19 );
		}

		/// <summary>
		/// This method applies all members of the specified model object to this object instance but does NOT propogate those values to the cache.
		/// It is essentially a deep copy for all model fields except the primary key value. This should be used ONLY when the rows of the table
		/// don't have a unique ID for each row.
		/// </summary>
		/// <param name="ec_actspay">The EC_ActsPay instance to merge values with this one.</param>
		public void Merge( EC_ActsPay ec_actspay )
		{
			// A null argument leaves every property unchanged, but AddOnInit(false) below still
			// runs.
			if( ec_actspay != null )
			{
				// Only properties are assigned, never the snapshot fields, so after a merge Save
				// on an existing row writes each column whose merged value differs from the loaded
				// one. SeqNum is left as it is, and the audit values are copied even though Save
				// never writes them.
				Tagged = ec_actspay.Tagged;
				Inv_Num = ec_actspay.Inv_Num;
				Inv_Date = ec_actspay.Inv_Date;
				Supplier = ec_actspay.Supplier;
				Due_Date = ec_actspay.Due_Date;
				Disc_Rate = ec_actspay.Disc_Rate;
				Discountable = ec_actspay.Discountable;
				Inv_Tot = ec_actspay.Inv_Tot;
				Non_Disc = ec_actspay.Non_Disc;
				Date_Paid = ec_actspay.Date_Paid;
				Chk_Num = ec_actspay.Chk_Num;
				Status = ec_actspay.Status;
				Chk_Act = ec_actspay.Chk_Act;
				Trans_Date = ec_actspay.Trans_Date;
				Source = ec_actspay.Source;
				InsertedBy = ec_actspay.InsertedBy;
				InsertedDateTime = ec_actspay.InsertedDateTime;
				LastChangedBy = ec_actspay.LastChangedBy;
				LastChangedDateTime = ec_actspay.LastChangedDateTime;
			}

			AddOnInit( false );
		}

		/// <summary>
		/// Zero means not yet stored; Save sets it from the identity returned by an insert, and
		/// Delete resets it to zero.
		/// </summary>
		public int SeqNum { get; internal set; }

		public bool Tagged { get; set; }

		public string Inv_Num { get; set; }

		public Date Inv_Date { get; set; }

		public string Supplier { get; set; }

		public Date Due_Date { get; set; }

		public double Disc_Rate { get; set; }

		public double Discountable { get; set; }

		public double Inv_Tot { get; set; }

		public double Non_Disc { get; set; }

		public Date Date_Paid { get; set; }

		public string Chk_Num { get; set; }

		public string Status { get; set; }

		public string Chk_Act { get; set; }

		public Date Trans_Date { get; set; }

		public bool Source { get; set; }

		/// <summary>
		/// Audit values are filled only from the database, through the reader or Refresh, and Save
		/// never sends them; LastChangedDateTime also serves as the concurrency check in the UPDATE
		/// WHERE clause.
		/// </summary>
		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Indicates whether the current object instance exists in the database (id != 0). This is used to determine
		/// whether an INSERT statement or UPDATE statement is used to save the model.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return SeqNum != 0;
			}
		}

		/// <summary>
		/// Indicates whether an INSERT statement will be used to save this model. This is determined by the ExistsInDatabase property.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// This is a friendly identifier used to display to the end user. Typically this will just be the ID (as a string) unless
		/// there exists some sort of human readable identifier specific to the table.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// This is a friendly name for the table of the object.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/// <summary>
		/// Returns a response list that is never null, holding the validation, the statement result
		/// or a caught exception. Steps run in order: PreSave, then validation unless
		/// skipValidation is set, then the statement and a Refresh, then PostSave. When ret reports
		/// an error after PreSave and validation, nothing is written and PostSave is not called.
		/// </summary>
		public override OperationResponseList Save( bool skipValidation = false )
		{
			OperationResponseList ret = null;
			Validation.IDataValidator validator = null;

			try
			{
				// One command object serves the whole save; the using block disposes it when Save
				// leaves this scope.
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					// The branch is chosen by SeqNum alone, so a copy made with clearPrimaryKey
					// set to false takes the UPDATE path.
					if( ExistsInDatabase )
					{
						ret = new OperationResponseList( ModelOperation.Update, skipValidation, this );
						PreSave( ret, skipValidation );

						if( !skipValidation )
						{
							validator = GetDataValidator();
							ret.Validation = validator.Validate( ModelOperation.Update );
						}

						if( !ret.IsError )
						{
							// first tracks whether a comma is needed before the next assignment;
							// anyChange records whether any column differs, so an unchanged row
							// sends no statement.
							bool first = true;
							bool anyChange = false;

							// Each column below is appended only when its property differs from
							// its snapshot. Example: with only Supplier and Status edited and a
							// loaded LastChangedDateTime, the text becomes UPDATE
							// [dbo].[EC_ActsPay] SET [Supplier]=@Supplier,[Status]=@Status WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
							cmd.CommandText = "UPDATE [dbo].[EC_ActsPay] SET ";

							// SeqNum is not updatable.
							// Tagged
							if( Tagged != _tagged )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Tagged]=@Tagged";
								SqlHelper.AddWithValue( cmd, "@Tagged", Tagged );
								anyChange = true;
								first = false;
							}

							// Inv_Num
							if( Inv_Num != _inv_Num )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Inv_Num]=@Inv_Num";
								// Status is written as a single fixed character.
								SqlHelper.AddWithValue( cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString( false, true, Inv_Num ) );
								anyChange = true;
								first = false;
							}

							// Inv_Date
							if( Inv_Date != _inv_Date )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Inv_Date]=@Inv_Date";
								SqlHelper.AddWithValue( cmd, "@Inv_Date", Inv_Date );
								anyChange = true;
								first = false;
							}

							// Supplier
							if( Supplier != _supplier )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue( cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString( false, true, Supplier ) );
								anyChange = true;
								first = false;
							}

							// Due_Date
							if( Due_Date != _due_Date )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Due_Date]=@Due_Date";
								SqlHelper.AddWithValue( cmd, "@Due_Date", Due_Date );
								anyChange = true;
								first = false;
							}

							// Disc_Rate
							if( Disc_Rate != _disc_Rate )
							{
								// Doubles are compared exactly, so any difference, however small,
								// counts as a change and is written.
								cmd.CommandText += ( first ? "" : "," ) + "[Disc_Rate]=@Disc_Rate";
								SqlHelper.AddWithValue( cmd, "@Disc_Rate", Disc_Rate );
								anyChange = true;
								first = false;
							}

							// Discountable
							if( Discountable != _discountable )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Discountable]=@Discountable";
								SqlHelper.AddWithValue( cmd, "@Discountable", Discountable );
								anyChange = true;
								first = false;
							}

							// Inv_Tot
							if( Inv_Tot != _inv_Tot )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Inv_Tot]=@Inv_Tot";
								SqlHelper.AddWithValue( cmd, "@Inv_Tot", Inv_Tot );
								anyChange = true;
								first = false;
							}

							// Non_Disc
							if( Non_Disc != _non_Disc )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Non_Disc]=@Non_Disc";
								SqlHelper.AddWithValue( cmd, "@Non_Disc", Non_Disc );
								anyChange = true;
								first = false;
							}

							// Date_Paid
							if( Date_Paid != _date_Paid )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Date_Paid]=@Date_Paid";
								SqlHelper.AddWithValue( cmd, "@Date_Paid", Date_Paid );
								anyChange = true;
								first = false;
							}

							// Chk_Num
							if( Chk_Num != _chk_Num )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Chk_Num]=@Chk_Num";
								SqlHelper.AddWithValue( cmd, "@Chk_Num", SqlDbType.VarChar, CHK_NUM_SIZE, EvalSqlString( false, true, Chk_Num ) );
								anyChange = true;
								first = false;
							}

							// Status
							if( Status != _status )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Status]=@Status";
								// Status is sent as a fixed-length Char of size 1, not as a sized
								// VarChar like the other text columns.
								SqlHelper.AddWithValue( cmd, "@Status", SqlDbType.Char, 1, EvalSqlString( false, true, Status ) );
								anyChange = true;
								first = false;
							}

							// Chk_Act
							if( Chk_Act != _chk_Act )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Chk_Act]=@Chk_Act";
								SqlHelper.AddWithValue( cmd, "@Chk_Act", SqlDbType.VarChar, CHK_ACT_SIZE, EvalSqlString( false, true, Chk_Act ) );
								anyChange = true;
								first = false;
							}

							// Trans_Date
							if( Trans_Date != _trans_Date )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Trans_Date]=@Trans_Date";
								SqlHelper.AddWithValue( cmd, "@Trans_Date", Trans_Date );
								anyChange = true;
								first = false;
							}

							// Source
							if( Source != _source )
							{
								cmd.CommandText += ( first ? "" : "," ) + "[Source]=@Source";
								SqlHelper.AddWithValue( cmd, "@Source", Source );
								anyChange = true;
								first = false;
							}

							// CAN'T UPDATE INSERTEDBY OR INSERTEDDATETIME
							// CAN'T UPDATE LASTCHANGEDBY OR LASTCHANGEDDATETIME (SYSTEM GENERATED)

							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

							//if we are doing a compare and swap, add the passed in LastChangedtime date
							if( !LastChangedDateTime.HasValue )
							{
								// A row loaded without a LastChangedDateTime matches only while
								// the column is still NULL, because an equality test against NULL
								// never matches in SQL.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								// If another save changed the row after this instance was loaded,
								// the stored LastChangedDateTime differs and the statement matches
								// no row.
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", LastChangedDateTime.Value );
							}

							//this prevents an update from taking place with data that hasn't changed.
							if( anyChange )
							{
								// The command text is built even when nothing changed but is only
								// executed here; with no change, no Save result is added and the
								// snapshot is not refreshed.
								var result = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
								ret.AddResult( "Save", result );

								// Refresh reloads the stored row into properties and fields,
								// picking up the new LastChangedDateTime that the next UPDATE's
								// WHERE clause must match.
								if( !result.IsError )
								{
									// Refresh to repopulate LastChangedBy and LastChangedDateTime
									Refresh();
								}
							}

							// Runs on the update path whether or not any column was written.
							PostSave( ret, skipValidation );
						}
					}
					else
					{
						ret = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
						PreSave( ret, skipValidation );

						if( !skipValidation )
						{
							validator = GetDataValidator();
							ret.Validation = validator.Validate( ModelOperation.Insert );
						}

						// On insert every editable column is sent regardless of the snapshot;
						// SeqNum and the four audit columns are left to the database.
						if( !ret.IsError )
						{
							// SeqNum is not provided, auto generated by database.
							cmd.CommandText = "INSERT INTO [dbo].[EC_ActsPay] ([Tagged],[Inv_Num],[Inv_Date],[Supplier],[Due_Date],[Disc_Rate],[Discountable],[Inv_Tot],[Non_Disc],[Date_Paid],[Chk_Num],[Status],[Chk_Act],[Trans_Date],[Source]) VALUES (@Tagged,@Inv_Num,@Inv_Date,@Supplier,@Due_Date,@Disc_Rate,@Discountable,@Inv_Tot,@Non_Disc,@Date_Paid,@Chk_Num,@Status,@Chk_Act,@Trans_Date,@Source)";

							// SeqNum is not provided, auto generated by database.
							SqlHelper.AddWithValue( cmd, "@Tagged", Tagged );
							SqlHelper.AddWithValue( cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString( false, true, Inv_Num ) );
							SqlHelper.AddWithValue( cmd, "@Inv_Date", Inv_Date );
							SqlHelper.AddWithValue( cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString( false, true, Supplier ) );
							SqlHelper.AddWithValue( cmd, "@Due_Date", Due_Date );
							SqlHelper.AddWithValue( cmd, "@Disc_Rate", Disc_Rate );
							SqlHelper.AddWithValue( cmd, "@Discountable", Discountable );
							SqlHelper.AddWithValue( cmd, "@Inv_Tot", Inv_Tot );
							SqlHelper.AddWithValue( cmd, "@Non_Disc", Non_Disc );
							SqlHelper.AddWithValue( cmd, "@Date_Paid", Date_Paid );
							SqlHelper.AddWithValue( cmd, "@Chk_Num", SqlDbType.VarChar, CHK_NUM_SIZE, EvalSqlString( false, true, Chk_Num ) );
							SqlHelper.AddWithValue( cmd, "@Status", SqlDbType.Char, 1, EvalSqlString( false, true, Status ) );
							SqlHelper.AddWithValue( cmd, "@Chk_Act", SqlDbType.VarChar, CHK_ACT_SIZE, EvalSqlString( false, true, Chk_Act ) );
							SqlHelper.AddWithValue( cmd, "@Trans_Date", Trans_Date );
							SqlHelper.AddWithValue( cmd, "@Source", Source );

							// InsertedBy and InsertedDateTime are set by the database.
							// LastChangedBy and LastChangedDateTime are set by the database.

							var result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
							ret.AddResult( "Save", result );

							if( !result.IsError )
							{
								// Setting SeqNum makes ExistsInDatabase true and gives Refresh its
								// key; Refresh then updates the snapshot too, so a later Save
								// takes the UPDATE path with no pending changes.
								SeqNum = result.Identity;

								// Refresh to repopulate InsertedBy, InsertedDateTime
								Refresh();
							}

							PostSave( ret, skipValidation );
						}
					} // INSERT
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				// ret is still null only when the exception came before a response list was built,
				// for example while obtaining the command; the operation is then inferred from
				// SeqNum.
				if( ret == null )
				{
					ret = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
				}
				ret.AddResult( "Save", ex );
			}

			return ret;
		}

		/// <summary>
		/// Reloads by SeqNum and returns false without changing anything when no row matches, or
		/// false after logging when the query throws; unlike the reader constructor it does not
		/// call AddOnInit.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

					using( SqlDataReader rs = cmd.ExecuteReader() )
					{
						if( rs.Read() )
						{
							Init( rs );
							success = true;

						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query fails, so the result alone
		/// does not tell the two apart.
		/// </summary>
		public static EC_ActsPay Get( int SeqNum )
		{
			EC_ActsPay ret = null;

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

					using( SqlDataReader rs = cmd.ExecuteReader() )
					{
						if( rs.Read() )
						{
							ret = new EC_ActsPay( rs );

						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				ret = null;
			}

			return ret;
		}
		
		/// <summary>
		/// Keys with no matching row simply produce no object; any exception discards rows already
		/// read and returns an empty list, never null.
		/// </summary>
		public static List<EC_ActsPay> Get( List<int> SeqNum )
		{
			var ret = new List<EC_ActsPay>();

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause( cmd, "@Param", "[SeqNum]", SeqNum, false, false );

					using( SqlDataReader rs = cmd.ExecuteReader() )
					{
						while( rs.Read() )
						{
							ret.Add( new EC_ActsPay( rs ) );
						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );
				ret = new List<EC_ActsPay>();
			}

			return ret;
		}

		/// <summary>
		/// This method will revert all values of the model memeber variables to the cached values of the model that existed when you
		/// first got it out of the cache.
		/// </summary>
		public void ResetFromCached()
		{
			// Discards unsaved edits: afterwards every property equals its field, so a following
			// Save on an existing row sends no statement.
			SeqNum = _seqNum;
			Tagged = _tagged;
			Inv_Num = _inv_Num;
			Inv_Date = _inv_Date;
			Supplier = _supplier;
			Due_Date = _due_Date;
			Disc_Rate = _disc_Rate;
			Discountable = _discountable;
			Inv_Tot = _inv_Tot;
			Non_Disc = _non_Disc;
			Date_Paid = _date_Paid;
			Chk_Num = _chk_Num;
			Status = _status;
			Chk_Act = _chk_Act;
			Trans_Date = _trans_Date;
			Source = _source;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Unlike Save, no PreSave step runs before validation; a validation error skips the DELETE
		/// entirely, and the response list is never null.
		/// </summary>
		public override OperationResponseList Delete( bool skipValidation = false )
		{
			OperationResponseList ret = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
			Validation.IDataValidator validator = null;

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					if( !skipValidation )
					{
						validator = GetDataValidator();
						ret.Validation = validator.Validate( ModelOperation.Delete );
					}

					if( !ret.IsError )
					{
						cmd.CommandText = "DELETE FROM [dbo].[EC_ActsPay] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

						var result = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
						ret.AddResult( "Delete", result );

						// PostDelete runs after the statement whether or not it succeeded.
						PostDelete( ret );

						// Only reset the primary key and other afterwards stuff if the delete was successful.
						if( !result.IsError )
						{
							// Clearing the key and audit values while keeping the other columns
							// means a later Save inserts this data as a new row.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch( Exception ex )
			{
				LOG.Error( ex );

				ret.AddResult( "Delete", ex );
			}

			return ret;
		}

		/// <summary>
		/// Returns the table name only, without any row values.
		/// </summary>
		public override string ToString()
		{
			return "EC_ActsPay";
		}

		/// <summary>
		/// Identity is the key alone: two unsaved instances both have SeqNum 0 and compare equal,
		/// and separate objects loaded for the same row are equal whatever their other values.
		/// </summary>
		public override bool Equals( object obj )
		{
			return obj != null && obj is EC_ActsPay && ( ( EC_ActsPay )obj ).SeqNum == SeqNum;
		}

		/// <summary>
		/// Follows Equals. Because an insert sets SeqNum and Delete resets it, the hash code of an
		/// instance changes across those calls, which matters while it is held in a hash-based
		/// collection.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

	}
}
