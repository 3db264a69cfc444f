using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	///
	///<summary>
	///This object represents the properties and methods of a RangeEdit.
	///</summary>
	public class RangeEdit : AbstractModel
	{
		///
		///<summary>
		///Logging mechanism.
		///<summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger( typeof( RangeEdit ).FullName );

		//table and column names
		public static readonly string TABLE = "RangeEdit";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Name = "Name";
		public static readonly string CN_Description = "Description";
		public static readonly string CN_EditType = "EditType";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		//field lengths
		public static readonly int NAME_SIZE = 100;
		public static readonly int DESCRIPTION_SIZE = 100;
		public static readonly int EDITTYPE_SIZE = 10;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		//local copies
		private int _seqNum;
		private string _name;
		private string _description;
		private string _editType;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;


		#region Base Query

		/// 
		///<summary>
		/// Base Query
		///</summary>
		internal static string BASE_QUERY = "SELECT [RangeEdit].[SeqNum],[RangeEdit].[Name],[RangeEdit].[Description],[RangeEdit].[EditType],[RangeEdit].[InsertedBy],[RangeEdit].[InsertedDateTime],[RangeEdit].[LastChangedBy],[RangeEdit].[LastChangedDateTime] FROM [dbo].[RangeEdit] WITH(NOLOCK) ";

		#endregion

		#region Constructors

		///
		///<summary>
		///Creates a new instance of this class.
		///<summary>
		public RangeEdit() : base()
		{
			// The underscore fields hold the last values read from the database; Save compares
			// each property against them to build the UPDATE, so both must be set together.
			SeqNum = _seqNum = 0;
			Name = _name = "";
			Description = _description = "";
			EditType = _editType = "";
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
		public RangeEdit( RangeEdit rangeedit, bool clearPrimaryKey = true ) : this()
		{
			if( rangeedit != null ) {
				// By default the copy gets SeqNum 0, so saving it inserts a new row instead of
				// updating the source.
				if( !clearPrimaryKey ) {
					SeqNum = _seqNum = rangeedit.SeqNum;
				}
				Name = _name = rangeedit.Name;
				Description = _description = rangeedit.Description;
				EditType = _editType = rangeedit.EditType;
				InsertedBy = _insertedBy = rangeedit.InsertedBy;
				InsertedDateTime = _insertedDateTime = rangeedit.InsertedDateTime;
				LastChangedBy = _lastChangedBy = rangeedit.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = rangeedit.LastChangedDateTime;

				AddOnInit( false );
			}
		}

		///
		///<summary>
		///This method creates a RangeEdit from a DB record.
		///<summary>
		internal RangeEdit( SqlDataReader rs ) : this()
		{
			Init( rs );

			AddOnInit( false );
		}

		private void Init( SqlDataReader rs )
		{
			// Column order must match BASE_QUERY; GetString throws on a NULL column, so the string
			// columns are expected to be non-null.
			SeqNum = _seqNum = rs.GetInt32( 0 );
			Name = _name = Utilities.EvalStringIgnoreTab( rs.GetString( 1 ) );
			Description = _description = Utilities.EvalStringIgnoreTab( rs.GetString( 2 ) );
			EditType = _editType = Utilities.EvalStringIgnoreTab( rs.GetString( 3 ) );
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) );
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 5 );
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 6 ) );
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 7 );
		}

		///
		///<summary>
		///This method copies the values of the specified object into itself.
		///This excludes the primary key field(s).
		///<summary>
		public void Merge( RangeEdit rangeedit )
		{
			if( rangeedit != null ) {
				// Cached values are left unchanged, so merged fields count as changes on the next
				// Save.
				Name = rangeedit.Name;
				Description = rangeedit.Description;
				EditType = rangeedit.EditType;
				InsertedBy = rangeedit.InsertedBy;
				InsertedDateTime = rangeedit.InsertedDateTime;
				LastChangedBy = rangeedit.LastChangedBy;
				LastChangedDateTime = rangeedit.LastChangedDateTime;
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
		///field: Name
		///<summary>		
		public string Name { get; set; }

		///
		///<summary>
		///field: Description
		///<summary>		
		public string Description { get; set; }

		///
		///<summary>
		///field: EditType
		///<summary>		
		public string EditType { get; set; }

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
			// SeqNum 0 means "not yet saved".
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
			// mr stays null until a branch is chosen; an exception before that point gets a list
			// from the catch.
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
							// first is true until the first changed column is written, so only
							// later columns get a leading comma; with Name and EditType changed
							// the SET is "[Name]=@Name,[EditType]=@EditType".
							bool first = true;
							bool changesDetected = false;
							cmd.CommandText = "UPDATE [dbo].[RangeEdit] SET ";
							if( Name != _name ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[Name]=@Name";
								SqlHelper.AddWithValue( cmd, "@Name", SqlDbType.VarChar, NAME_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Name ) );
								changesDetected = true;
								first = false;
							}
							if( Description != _description ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[Description]=@Description";
								SqlHelper.AddWithValue( cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Description ) );
								changesDetected = true;
								first = false;
							}
							if( EditType != _editType ) {
								cmd.CommandText += ( !first ? "," : "" ) + "[EditType]=@EditType";
								SqlHelper.AddWithValue( cmd, "@EditType", SqlDbType.VarChar, EDITTYPE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: EditType ) );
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
								// The 1 is the expected row count; zero rows from a concurrency
								// mismatch is reported as an error.
								var sr = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
								mr.AddResult( "Save", sr );

								//update successful, read it back in
								if( !sr.IsError ) {
									// Reloads the new LastChangedDateTime so the next Save
									// compares against the current value.
									Refresh();
								}
							}

							// PostSave runs even when nothing was sent to the database.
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
							// The audit columns are not supplied here and are read back by Refresh
							// after the insert.
							cmd.CommandText = "INSERT INTO [dbo].[RangeEdit] ([Name],[Description],[EditType]) VALUES (@Name,@Description,@EditType)";
							SqlHelper.AddWithValue( cmd, "@Name", SqlDbType.VarChar, NAME_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Name ) );
							SqlHelper.AddWithValue( cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Description ) );
							SqlHelper.AddWithValue( cmd, "@EditType", SqlDbType.VarChar, EDITTYPE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: EditType ) );

							var sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
							mr.AddResult( "Save", sr );

							//get new SeqNum (identity) and update the model
							if( !sr.IsError ) {
								// The identity must be set before Refresh, which selects by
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
					// If the row no longer exists, nothing is changed and false is returned.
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
		///This method fetches a specific RangeEdit from the database.
		///Returns NULL if there was a problem, or the RangeEdit could not
		///be found.
		///<summary>
		public static RangeEdit Get( int SeqNum )
		{
			RangeEdit rangeedit = null;
			try
			{
				using( var cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );
					using( var rs = cmd.ExecuteReader() ) {
						if( rs.Read() ) {
							rangeedit = new RangeEdit( rs );
						}
					}
				}
			} catch( Exception exc ) {
				LOG.Error( exc );
				rangeedit = null;
			}
			return rangeedit;
		}

		///
		///<summary>
		///This method fetches a set of RangeEdit from the database using
		///the specified constraints.
		///<summary>
		public static List<RangeEdit> Get( List<int> SeqNum )
		{
			var ret = new List<RangeEdit>();
			try
			{
				using( var cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// Any exception yields an empty list instead of throwing.
					SqlHelper.AddSqlInClause( cmd, "@Param", "[SeqNum]", SeqNum );
					using( var rs = cmd.ExecuteReader() ) {
						while( rs.Read() ) {
							ret.Add( new RangeEdit( rs ) );
						}
					}
				}
			} catch( Exception exc ) {
				LOG.Error( exc );
				ret = new List<RangeEdit>();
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
			Name = _name;
			Description = _description;
			EditType = _editType;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		///
		///<summary>
		///This method deletes this RangeEdit from the database.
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
						cmd.CommandText = "DELETE FROM [dbo].[RangeEdit] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );
						var sr = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
						mr.AddResult( "Delete", sr );

						// Called before the key is cleared below, so it still sees the deleted
						// row's SeqNum.
						PostDelete( mr );

						//delete successful, reset the stale values
						if( !sr.IsError ) {
							// Name, Description and EditType are kept so the object can be saved
							// again as a new row.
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
			return obj != null && ( obj is RangeEdit ) && ( (RangeEdit)obj ).SeqNum == SeqNum;
		}

		/// Gets a hash code for this object.
		///<summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		#endregion

	}//endof class 
}//endof namespace
