using NLog;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	///
	///<summary>
	///This object represents the properties and methods of a Quality.
	///</summary>
	public class Quality : AbstractModel
	{
		///
		///<summary>
		///Logging mechanism.
		///<summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger( typeof( Quality ).FullName );

		//table and column names
		public static readonly string TABLE = "Quality";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Description = "Quality";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		//field lengths
		public static readonly int QUALITY_SIZE = 16;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		//local copies
		private int _seqNum;
		private string _description;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;


		#region Base Query

		/// 
		///<summary>
		/// Base Query
		///</summary>
		internal static string BASE_QUERY = "SELECT [Quality].[SeqNum],[Quality].[Quality],[Quality].[InsertedBy],[Quality].[InsertedDateTime],[Quality].[LastChangedBy],[Quality].[LastChangedDateTime] FROM [dbo].[Quality] WITH(NOLOCK) ";

		#endregion

		#region Constructors

		///
		///<summary>
		///Creates a new instance of this class.
		///<summary>
		public Quality() : base()
		{
			// The underscore fields hold the last values read from the database; Save compares
			// each property against them to decide which columns go into the UPDATE, so both must
			// be set together here.
			SeqNum = _seqNum = 0;
			Description = _description = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit( true );
		}

		///
		///<summary>
		///This method creates a copy of this same object.
		///<summary>
		public Quality( Quality quality, bool clearPrimaryKey = true ) : this()
		{
			// A null source leaves the new object at its defaults and AddOnInit(false) is not
			// called again.
			if( quality != null ) {
				// By default the copy gets SeqNum 0, so ExistsInDatabase is false and saving it
				// inserts a new row rather than updating the source.
				if( !clearPrimaryKey ) {
					SeqNum = _seqNum = quality.SeqNum;
				}
				Description = _description = quality.Description;
				InsertedBy = _insertedBy = quality.InsertedBy;
				InsertedDateTime = _insertedDateTime = quality.InsertedDateTime;
				LastChangedBy = _lastChangedBy = quality.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = quality.LastChangedDateTime;

				AddOnInit( false );
			}
		}

		///
		///<summary>
		///This method creates a Quality from a DB record.
		///<summary>
		internal Quality( SqlDataReader rs ) : this()
		{
			Init( rs );

			AddOnInit( false );
		}

		private void Init( SqlDataReader rs )
		{
			// Column order must match BASE_QUERY; GetString throws on a NULL column, so Quality,
			// InsertedBy and LastChangedBy are expected to be non-null in the table.
			SeqNum = _seqNum = rs.GetInt32( 0 );
			Description = _description = Utilities.EvalStringIgnoreTab( rs.GetString( 1 ) );
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 2 ) );
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 3 );
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) );
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 5 );
		}

		///
		///<summary>
		///This method copies the values of the specified object into itself.
		///This excludes the primary key field(s).
		///<summary>
		public void Merge( Quality quality )
		{
			if( quality != null ) {
				// The cached underscore values are left alone, so merged fields differ from them
				// and the next Save writes them as changes.
				Description = quality.Description;
				InsertedBy = quality.InsertedBy;
				InsertedDateTime = quality.InsertedDateTime;
				LastChangedBy = quality.LastChangedBy;
				LastChangedDateTime = quality.LastChangedDateTime;
			}
			AddOnInit( false );
		}

		#endregion
		#region Properties

		///
		///<summary>
		///field: SeqNum
		///<summary>		
		public int SeqNum { get; internal set; }

		///
		///<summary>
		///field: Quality
		///<summary>		
		public string Description { get; set; }

		///
		///<summary>
		///field: InsertedBy
		///<summary>		
		public string InsertedBy { get; internal set; }

		///
		///<summary>
		///field: InsertedDateTime
		///<summary>		
		public DateTime? InsertedDateTime { get; internal set; }

		///
		///<summary>
		///field: LastChangedBy
		///<summary>		
		public string LastChangedBy { get; internal set; }

		///
		///<summary>
		///field: LastChangedDateTime
		///<summary>		
		public DateTime? LastChangedDateTime { get; internal set; }

		///
		///<summary>
		///Returns true if the object exists in the database.
		///<summary>
		public override bool ExistsInDatabase
		{
			// SeqNum 0 means "not yet saved"; an identity value of 0 from the table would be
			// treated as a new record.
			get { return SeqNum != 0; }
		}

		///
		///<summary>
		///Returns true if the object is an insert in the database.
		///<summary>
		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		///
		///<summary>
		///Identity in the default format.
		///<summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Only the numeric key is shown, for example SeqNum 42 gives "42".
				return SeqNum.ToString();
			}
		}

		///
		///<summary>
		///Friendly name for this object.
		///<summary>
		public override string DefaultFriendlyName { get { return TABLE; } }

		#endregion
		#region Methods

		///
		///<summary>
		///This method saves the object to the database.
		/// 
		///Check out the 'mr' result to determine if there were any errors,
		///and to determine whether the save was an insert or an update.
		/// 
		///If the object already exists in the database, perform an update.
		///If it doesn't already exist in the database, perform an insert.
		///<summary>
		public override OperationResponseList Save( bool skipValidation = false )
		{
			// mr stays null until a branch is chosen; an exception thrown before that point (for
			// example while getting the command) gets a list from the catch.
			var mr = (OperationResponseList)null;

			IDataValidator validator = null;

			try
			{
				using( var cmd = DbLogon.SqlCommand ) {
					if( ExistsInDatabase ) {
						//UPDATE
						mr = new OperationResponseList( ModelOperation.Update, skipValidation, this );
						PreSave( mr, skipValidation );

						//validate
						if( !skipValidation ) {
							validator = GetDataValidator();
							mr.Validation = validator.Validate( ModelOperation.Update );
						}

						if( !mr.IsError ) {
							// first is true until the first changed column is written, so a comma
							// goes in front of every later column only.
							bool first = true;
							bool changesDetected = false;
							cmd.CommandText = "UPDATE [dbo].[Quality] SET ";
							// Only the description is updatable here; the audit columns are not
							// written, which leaves them to the database to maintain.
							if( Description != _description ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[Quality]=@Quality";
								SqlHelper.AddWithValue( cmd, "@Quality", SqlDbType.VarChar, QUALITY_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Description ) );
								changesDetected = true;
								first = false;
							}

							//do not try to save if there is nothing to save
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

							//include conflicting changes validation
							if( !LastChangedDateTime.HasValue ) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", LastChangedDateTime.Value );
							}

							//execute
							if( changesDetected ) {
								// The 1 is the expected row count; a concurrency mismatch gives
								// zero rows and is reported as an error in sr.
								var sr = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
								mr.AddResult( "Save", sr );

								//update successful, read it back in
								if( !sr.IsError ) {
									// Refresh reloads the row, including the new
									// LastChangedDateTime, so the next Save compares against the
									// current database value.
									Refresh();
								}
							}

							// PostSave runs even when no column changed and nothing was sent to
							// the database.
							PostSave( mr, skipValidation );
						}
					} else {
						//INSERT
						mr = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
						PreSave( mr, skipValidation );

						//validate
						if( !skipValidation ) {
							validator = GetDataValidator();
							mr.Validation = validator.Validate( ModelOperation.Insert );
						}

						if( !mr.IsError ) {
							cmd.CommandText = "INSERT INTO [dbo].[Quality] ([Quality]) VALUES (@Quality)";
							SqlHelper.AddWithValue( cmd, "@Quality", SqlDbType.VarChar, QUALITY_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Description ) );

							var sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
							mr.AddResult( "Save", sr );

							//get new SeqNum (identity) and update the model
							if( !sr.IsError ) {
								// The new identity must be set before Refresh, which selects by
								// SeqNum.
								SeqNum = sr.Identity;

								//re-query the row to get values populated by table triggers
								Refresh();
							}

							PostSave( mr, skipValidation );
						}
					}
				}
			} catch( Exception exc ) {
				LOG.Error( exc );
				mr = mr ?? new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
				mr.AddResult( "Save", exc );
			}

			return mr;
		}

		///
		///<summary>
		///Rereads the values from the database and replaces the current values in this object.
		///<summary>
		public override bool Refresh()
		{
			bool ret = false;
			try
			{
				using( var cmd = DbLogon.SqlCommand ) {
					// If the row no longer exists, Read returns false, nothing is changed and
					// false is returned.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );
					using( var rs = cmd.ExecuteReader() ) {
						if( rs.Read() ) {
							Init( rs );
							ret = true;
						}
					}
				}
			} catch( Exception exc ) {
				LOG.Error( exc );
				ret = false;
			}
			return ret;
		}

		///
		///<summary>
		///This method fetches a specific Quality from the database.
		///Returns NULL if there was a problem, or the Quality could not
		///be found.
		///<summary>
		public static Quality Get( int SeqNum )
		{
			Quality quality = null;
			try
			{
				using( var cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );
					using( var rs = cmd.ExecuteReader() ) {
						if( rs.Read() ) {
							quality = new Quality( rs );
						}
					}
				}
			} catch( Exception exc ) {
				LOG.Error( exc );
				quality = null;
			}
			return quality;
		}

		///
		///<summary>
		///This method fetches a set of Quality from the database using
		///the specified constraints.
		///<summary>
		public static List<Quality> Get( List<int> SeqNum )
		{
			var ret = new List<Quality>();
			try
			{
				using( var cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// AddSqlInClause is expected to append the IN condition and its parameters to
					// the trailing WHERE; any exception, such as SQL errors, yields an empty list
					// instead of throwing.
					SqlHelper.AddSqlInClause( cmd, "@Param", "[SeqNum]", SeqNum );
					using( var rs = cmd.ExecuteReader() ) {
						while( rs.Read() ) {
							ret.Add( new Quality( rs ) );
						}
					}
				}
			} catch( Exception exc ) {
				LOG.Error( exc );
				ret = new List<Quality>();
			}
			return ret;
		}

		///
		///<summary>
		///Reinitializes the values of this object to those of the most
		///recently fetched object from the database.
		///<summary>
		public void ResetFromCached()
		{
			// Discards unsaved edits by restoring the values captured at the last load or save.
			SeqNum = _seqNum;
			Description = _description;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		///
		///<summary>
		///This method deletes this Quality from the database.
		///<summary>
		public override OperationResponseList Delete( bool skipValidation = false )
		{
			var mr = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
			IDataValidator validator = null;
			try
			{
				using( var cmd = DbLogon.SqlCommand ) {
					//validate
					if( !skipValidation ) {
						validator = GetDataValidator();
						mr.Validation = validator.Validate( ModelOperation.Delete );
					}

					if( !mr.IsError ) {
						cmd.CommandText = "DELETE FROM [dbo].[Quality] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );
						var sr = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
						mr.AddResult( "Delete", sr );

						// PostDelete runs before the key is cleared below, so it can still use the
						// deleted row's SeqNum.
						PostDelete( mr );

						//delete successful, reset the stale values
						if( !sr.IsError ) {
							// Description is kept so the object can be saved again as a new row
							// with the same text.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			} catch( Exception exc ) {
				LOG.Error( exc );
				mr.AddResult( "Delete", exc );
			}

			return mr;
		}

		/// 
		///<summary>
		///Returns a string that represents the current object.
		///<summary>
		public override string ToString()
		{
			return TABLE;
		}

		/// Determines if the passed object is equal to the current one.
		///<summary>
		public override bool Equals( object obj )
		{
			// Two unsaved objects both have SeqNum 0 and therefore compare equal.
			return obj != null && ( obj is Quality ) && ( (Quality)obj ).SeqNum == SeqNum;
		}

		/// Gets a hash code for this object.
		///<summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// Get the data validator for this model.
		///<summary>
		public override IDataValidator GetDataValidator()
		{
			return new QualityValidator( this );
		}

		#endregion

		#region Static Methods

		///
		///<summary>
		///This method returns a list of all Quality, ordered in a default fashion.
		///<summary>
		public static List<Quality> List()
		{
			// Unlike the Get methods, this has no try/catch, so database errors propagate to the
			// caller.
			List<Quality> qualityList = new List<Quality>();
			using( var cmd = DbLogon.SqlCommand ) {
				cmd.CommandText = BASE_QUERY + " ORDER BY [Quality] ASC";
				using( var rs = cmd.ExecuteReader() ) {
					while( rs.Read() ) {
						qualityList.Add( new Quality( rs ) );
					}
				}
			}
			return qualityList;
		}

		/// <summary>
		/// Get quality by description.
		/// </summary>
		/// <param name="desc"></param>
		/// <returns></returns>
		public static Quality Get( string desc )
		{
			Quality quality = null;
			try
			{
				using( var cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE [Quality]=@Quality";
					// If several rows share a description, only the first one read is returned.
					SqlHelper.AddWithValue( cmd, "@Quality", desc );
					using( var rs = cmd.ExecuteReader() ) {
						if( rs.Read() ) {
							quality = new Quality( rs );
						}
					}
				}
			} catch( Exception exc ) {
				LOG.Error( exc );
				quality = null;
			}
			return quality;
		}

		/// <summary>
		/// Returns an empty string when the record is missing or the lookup failed.
		/// </summary>
		public static string Verbose( int SeqNum )
		{
			string val = "";
			Quality quality = Get( SeqNum );
			if( quality != null ){
				val = quality.Description;
			}
			return val;
		}

		#endregion
		#region PostDelete method

		/// <summary>
		/// Clean up table
		/// </summary>
		/// <param name="mr"></param>
		override protected void PostDelete( OperationResponseList mr )
		{
			// References are cleared only when the delete and validation reported no error, so a
			// failed delete leaves RollAdd untouched.
			if( !mr.IsError ){
				//1. find instances of SeqNum in RollAdd.QualityNum, and set to null
				SupportTableHelper.RemoveRefsToDeletedRecord( TABLE, "RollAdd", SeqNum );
			}
		}
		#endregion

	}//endof class 
}//endof namespace
