/*
 * Maps one row of the dbo SampCustomer table to an object and handles loading, inserting, updating
 * and deleting it by its SeqNum key. Each column has two copies: a public property holding the
 * current, editable value and a private underscore field holding the value as last read from or
 * written to the database. Save compares the two to write only changed columns, and then calls
 * Refresh, which re-reads the row into both copies. An object whose SeqNum is 0 counts as not yet
 * stored, so Save inserts it; any other SeqNum makes Save update that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
namespace Zenlavo.Model.Common
{
	
	public class SampCustomer : AbstractModel
	{
		//BEGIN class-wide static fields and static methods:
		
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger( typeof(SampCustomer).FullName ) ;
		/// <summary>
		/// Table and column names used when building SQL; the column constants are not referenced
		/// by the SQL text in this class, which spells the names out literally.
		/// </summary>
		public static readonly string TABLE = "SampCustomer" ;
		public static readonly string CN_SeqNum = "SeqNum" ;
		public static readonly string CN_CustSeqNum = "CustSeqNum" ;
		public static readonly string CN_Name = "Name" ;
		public static readonly string CN_Address = "Address" ;
		public static readonly string CN_Addr2 = "Addr2" ;
		public static readonly string CN_City = "City" ;
		public static readonly string CN_State = "State" ;
		public static readonly string CN_Zip = "Zip" ;
		public static readonly string CN_Phone = "Phone" ;
		public static readonly string CN_Salesman = "Salesman" ;
		public static readonly string CN_InsertedBy = "InsertedBy" ;
		public static readonly string CN_InsertedDateTime = "InsertedDateTime" ;
		public static readonly string CN_LastChangedBy = "LastChangedBy" ;
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime" ;
		
		/// <summary>
		/// Parameter lengths for the VarChar columns in Save; the Char columns (Address, Addr2,
		/// City, Zip, Phone) use literal sizes 30, 30, 30, 11 and 14 instead.
		/// </summary>
		public static readonly int NAME_SIZE = 30 ;
		public static readonly int STATE_SIZE = 5 ;
		public static readonly int SALESMAN_SIZE = 25 ;
		public static readonly int INSERTEDBY_SIZE = 100 ;
		public static readonly int LASTCHANGEDBY_SIZE = 100 ;
		
		/// <summary>
		/// Base SELECT statement for the native table (table prefixed with [dbo].[TABLE])
		/// </summary>
		internal static string BASE_QUERY = 
			"SELECT "
			+ "[SampCustomer].[SeqNum],[SampCustomer].[CustSeqNum],[SampCustomer].[Name],"
			+ "[SampCustomer].[Address],[SampCustomer].[Addr2],[SampCustomer].[City],[SampCustomer].[State],"
			+ "[SampCustomer].[Zip],[SampCustomer].[Phone],[SampCustomer].[Salesman],[SampCustomer].[InsertedBy],"
			+ "[SampCustomer].[InsertedDateTime],[SampCustomer].[LastChangedBy],[SampCustomer].[LastChangedDateTime] "
			+ "FROM [dbo].[SampCustomer] WITH(NOLOCK) "
			;
		//END class-wide static fields and static methods:
		
		private int _seqNum;
		/// <summary>
		/// Cached copies of the last loaded or saved values; Save's UPDATE compares each property
		/// against its field here, and ResetFromCached copies them back into the properties.
		/// </summary>
		private int _custSeqNum;
		private string _name;
		private string _address;
		private string _addr2;
		private string _city;
		private string _state;
		private string _zip;
		private string _phone;
		private string _salesman;
		private string _insertedBy;
		private Nullable<DateTime> _insertedDateTime;
		private string _lastChangedBy;
		private Nullable<DateTime> _lastChangedDateTime;
		
		//BEGIN null constructor
		public SampCustomer() {
			// Properties and cached fields start out equal, so a new object has no pending
			// changes; SeqNum 0 marks it as not yet in the database.
			SeqNum = _seqNum = 0;
			CustSeqNum = _custSeqNum = 0;
			// Name, State, Salesman and the audit user names default to empty strings, while the
			// columns that Init reads as nullable default to null.
			Name = _name = "";
			Address = _address = null;
			Addr2 = _addr2 = null;
			City = _city = null;
			State = _state = "";
			Zip = _zip = null;
			Phone = _phone = null;
			Salesman = _salesman = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime =_insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime =_lastChangedDateTime = null;
			AddOnInit( true ) ;
		}
		//END null constructor
		
		//BEGIN copy constructors
		public SampCustomer( SampCustomer sampcustomer, bool clearPrimaryKey=true ) : this() {
			// A null source leaves the defaults from the null constructor, and AddOnInit is then
			// called only once, with true.
			if( sampcustomer != null ) {
				// By default the key stays 0, so saving the copy inserts a new row with a fresh
				// SeqNum rather than updating the source's row.
				if( ! clearPrimaryKey ) {
					SeqNum = _seqNum = sampcustomer.SeqNum;
				}
				CustSeqNum = _custSeqNum = sampcustomer.CustSeqNum;
				Name = _name = sampcustomer.Name;
				Address = _address = sampcustomer.Address;
				Addr2 = _addr2 = sampcustomer.Addr2;
				City = _city = sampcustomer.City;
				State = _state = sampcustomer.State;
				Zip = _zip = sampcustomer.Zip;
				Phone = _phone = sampcustomer.Phone;
				Salesman = _salesman = sampcustomer.Salesman;
				// Audit values are copied even when the key is cleared; an insert does not write
				// them, and Refresh after the insert replaces them with what the database holds.
				InsertedBy = _insertedBy = sampcustomer.InsertedBy;
				InsertedDateTime =_insertedDateTime = sampcustomer.InsertedDateTime;
				LastChangedBy = _lastChangedBy = sampcustomer.LastChangedBy;
				LastChangedDateTime =_lastChangedDateTime = sampcustomer.LastChangedDateTime;
				// Runs after the AddOnInit(true) already made by the chained null constructor.
				AddOnInit( false ) ;
			}
		}
		//END copy constructors
		
		//BEGIN data constructor
		internal SampCustomer( SqlDataReader rs ) : this() {
			// Expects the reader already positioned on a row, as done by Get and Refresh after
			// rs.Read().
			Init( rs );
			AddOnInit( false ) ;
		}
		
		//BEGIN data reader initializer
		private void Init( SqlDataReader rs ) {
			// Column ordinals 0 to 13 follow the column order in BASE_QUERY; adding, removing or
			// reordering a column in that SELECT requires renumbering every read here.
			SeqNum = _seqNum = rs.GetInt32(0);
			CustSeqNum = _custSeqNum = rs.GetInt32(1);
			// Name, State, Salesman and the user-name columns are read with GetString and are the
			// ones Save passes with false as the first EvalSqlString argument; the others go
			// through the nullable helpers and are passed with true.
			Name = _name = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Address = _address = SqlHelper.GetNullableString(rs,3);
			Addr2 = _addr2 = SqlHelper.GetNullableString(rs,4);
			City = _city = SqlHelper.GetNullableString(rs,5);
			State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Zip = _zip = SqlHelper.GetNullableString(rs,7);
			Phone = _phone = SqlHelper.GetNullableString(rs,8);
			Salesman = _salesman = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			InsertedDateTime =_insertedDateTime = SqlHelper.GetNullableDate(rs,11);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			LastChangedDateTime =_lastChangedDateTime = SqlHelper.GetNullableDate(rs,13);
		}
		//END data reader initializer
		//END data constructor
		
		//BEGIN merge from another class instance
		/// <summary>
		/// Merge and overwrite any data from the object if the source (parameter) is not null (ignores primary key)
		/// </summary>
		public void Merge( SampCustomer sampcustomer ) {
			// Only the properties change, not the cached fields, so every merged value that
			// differs from the loaded one is written by the next Save; SeqNum is not copied.
			if( sampcustomer != null ) {
				CustSeqNum = sampcustomer.CustSeqNum;
				Name = sampcustomer.Name;
				Address = sampcustomer.Address;
				Addr2 = sampcustomer.Addr2;
				City = sampcustomer.City;
				State = sampcustomer.State;
				Zip = sampcustomer.Zip;
				Phone = sampcustomer.Phone;
				Salesman = sampcustomer.Salesman;
				InsertedBy = sampcustomer.InsertedBy;
				InsertedDateTime = sampcustomer.InsertedDateTime;
				LastChangedBy = sampcustomer.LastChangedBy;
				LastChangedDateTime = sampcustomer.LastChangedDateTime;
			}
			// Called even when the source is null.
			AddOnInit( false ) ;
		}
		//END merge from another class instance
		
		//BEGIN bindable .NET properties
		public int SeqNum { get ; internal set ; }
		
		public int CustSeqNum { get ; set ; }
		
		public string Name { get ; set ; }
		
		public string Address { get ; set ; }
		
		public string Addr2 { get ; set ; }
		
		public string City { get ; set ; }
		
		public string State { get ; set ; }
		
		public string Zip { get ; set ; }
		
		public string Phone { get ; set ; }
		
		public string Salesman { get ; set ; }
		
		/// <summary>
		/// Audit columns have internal setters and are never part of Save's INSERT or UPDATE; they
		/// only get values from the database through Init.
		/// </summary>
		public string InsertedBy { get ; internal set ; }
		
		public Nullable<DateTime> InsertedDateTime { get ; internal set ; }
		
		public string LastChangedBy { get ; internal set ; }
		
		public Nullable<DateTime> LastChangedDateTime { get ; internal set ; }
		
		public override bool IsInsert {
			get {
				return ! ExistsInDatabase;
			}
		}
		
		public override string DefaultFriendlyIdentity {
			get {
				// Returns "0" for an object that has not been inserted yet.
				return SeqNum.ToString();
			}
		}
		
		public override string DefaultFriendlyName {
			get {
				return TABLE;
			}
		}
		//END bindable .NET properties
		
		//BEGIN SAVE/INSERT CLASS FUNCTION
		public override OperationResponseList Save( bool skipValidation = false ) {
			OperationResponseList returnList = null;
			IDataValidator validator = null;
			try {
				using( SqlCommand cmd = DbLogon.SqlCommand ) {
					// The branch follows ExistsInDatabase, which is SeqNum != 0; PreSave runs
					// before validation, and validation errors make IsError true, which skips the
					// SQL and PostSave.
					if( ExistsInDatabase ) {
						returnList = new OperationResponseList( ModelOperation.Update, skipValidation, this ) ;
						PreSave( returnList, skipValidation );
						if( ! skipValidation ) {
							validator = GetDataValidator() ;
							returnList.Validation = validator.Validate( ModelOperation.Update ) ;
						}
						if( ! returnList.IsError ) {
							bool firstTerm = true;
							bool doUpdate = false;
							// Builds the SET list from changed columns only; firstTerm decides
							// whether a comma precedes each term. If only Name and City differ
							// from their cached values, the text becomes UPDATE
							// [dbo].[SampCustomer] SET [Name]=@Name,[City]=@City WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
							cmd.CommandText = "UPDATE " + "[dbo].[SampCustomer]" + " SET ";
							if( CustSeqNum != _custSeqNum ) {
								cmd.CommandText += (firstTerm?"":",") + "[CustSeqNum]=@CustSeqNum";
								SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum ) ;
								doUpdate = true;
								firstTerm = false;
							}
							if( Name != _name ) {
								cmd.CommandText += (firstTerm?"":",") + "[Name]=@Name";
								SqlHelper.AddWithValue(cmd, "@Name", System.Data.SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false,true,Name ));
								doUpdate = true;
								firstTerm = false;
							}
							if( Address != _address ) {
								cmd.CommandText += (firstTerm?"":",") + "[Address]=@Address";
								SqlHelper.AddWithValue(cmd, "@Address", System.Data.SqlDbType.Char, 30, EvalSqlString(true,true,Address ));
								doUpdate = true;
								firstTerm = false;
							}
							if( Addr2 != _addr2 ) {
								cmd.CommandText += (firstTerm?"":",") + "[Addr2]=@Addr2";
								SqlHelper.AddWithValue(cmd, "@Addr2", System.Data.SqlDbType.Char, 30, EvalSqlString(true,true,Addr2 ));
								doUpdate = true;
								firstTerm = false;
							}
							if( City != _city ) {
								cmd.CommandText += (firstTerm?"":",") + "[City]=@City";
								SqlHelper.AddWithValue(cmd, "@City", System.Data.SqlDbType.Char, 30, EvalSqlString(true,true,City ));
								doUpdate = true;
								firstTerm = false;
							}
							if( State != _state ) {
								cmd.CommandText += (firstTerm?"":",") + "[State]=@State";
								SqlHelper.AddWithValue(cmd, "@State", System.Data.SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false,true,State ));
								doUpdate = true;
								firstTerm = false;
							}
							if( Zip != _zip ) {
								cmd.CommandText += (firstTerm?"":",") + "[Zip]=@Zip";
								SqlHelper.AddWithValue(cmd, "@Zip", System.Data.SqlDbType.Char, 11, EvalSqlString(true,true,Zip ));
								doUpdate = true;
								firstTerm = false;
							}
							if( Phone != _phone ) {
								cmd.CommandText += (firstTerm?"":",") + "[Phone]=@Phone";
								SqlHelper.AddWithValue(cmd, "@Phone", System.Data.SqlDbType.Char, 14, EvalSqlString(true,true,Phone ));
								doUpdate = true;
								firstTerm = false;
							}
							if( Salesman != _salesman ) {
								cmd.CommandText += (firstTerm?"":",") + "[Salesman]=@Salesman";
								SqlHelper.AddWithValue(cmd, "@Salesman", System.Data.SqlDbType.VarChar, SALESMAN_SIZE, EvalSqlString(false,true,Salesman ));
								doUpdate = true;
								firstTerm = false;
							}
							cmd.CommandText += " WHERE "
								+ "[SeqNum]=@SeqNum "
								;
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum ) ;
							// The row must still carry the LastChangedDateTime this object last
							// loaded, using IS NULL when none was loaded, because SQL equality
							// never matches NULL; the 1 passed to ExecuteUpdateWithErrorReporting
							// is the expected number of affected rows.
							if( ! LastChangedDateTime.HasValue ) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value ) ;
							}
							// With no changed columns the built command is discarded, no Refresh
							// happens, and PostSave still runs.
							if( doUpdate ) {
								Zenlavo.Utility.SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 ) ;
								returnList.AddResult( "Save", response ) ;
								if( ! response.IsError ) {
									// Reloading resets the cached fields to the stored values and
									// brings in the audit columns the database holds, so the same
									// edits are not written again.
									Refresh() ;
								}
							}
							PostSave( returnList, skipValidation );
						}
					} else {
						returnList = new OperationResponseList( ModelOperation.Insert, skipValidation, this ) ;
						PreSave( returnList, skipValidation );
						if( ! skipValidation ) {
							validator = GetDataValidator() ;
							returnList.Validation = validator.Validate( ModelOperation.Insert ) ;
						}
						if( ! returnList.IsError ) {
							cmd.CommandText = "INSERT INTO [dbo].[SampCustomer] ([SeqNum],[CustSeqNum],[Name],[Address],[Addr2],[City],[State],[Zip],[Phone],[Salesman]) "
								+"VALUES (@SeqNum,@CustSeqNum,@Name,@Address,@Addr2,@City,@State,@Zip,@Phone,@Salesman)";
							// The key is taken from GetNextIdentity right before the insert; the
							// audit columns are left out of the column list, so the row gets
							// whatever the database supplies for them.
							SeqNum = (int) GetNextIdentity();
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum );
							SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum );
							SqlHelper.AddWithValue(cmd, "@Name", System.Data.SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false,true,Name ));
							SqlHelper.AddWithValue(cmd, "@Address", System.Data.SqlDbType.Char, 30, EvalSqlString(true,true,Address ));
							SqlHelper.AddWithValue(cmd, "@Addr2", System.Data.SqlDbType.Char, 30, EvalSqlString(true,true,Addr2 ));
							SqlHelper.AddWithValue(cmd, "@City", System.Data.SqlDbType.Char, 30, EvalSqlString(true,true,City ));
							SqlHelper.AddWithValue(cmd, "@State", System.Data.SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false,true,State ));
							SqlHelper.AddWithValue(cmd, "@Zip", System.Data.SqlDbType.Char, 11, EvalSqlString(true,true,Zip ));
							SqlHelper.AddWithValue(cmd, "@Phone", System.Data.SqlDbType.Char, 14, EvalSqlString(true,true,Phone ));
							SqlHelper.AddWithValue(cmd, "@Salesman", System.Data.SqlDbType.VarChar, SALESMAN_SIZE, EvalSqlString(false,true,Salesman ));
							Zenlavo.Utility.SqlResponse response = SqlHelper.ExecuteInsertWithErrorReporting( cmd ) ;
							returnList.AddResult( "Save", response ) ;
							if( ! response.IsError ) {
								Refresh() ;
							} else {
								// Putting the key back to 0 keeps ExistsInDatabase false, so a
								// later Save tries another insert instead of updating a row that
								// does not exist.
								SeqNum = 0 ;
							}
							PostSave( returnList, skipValidation );
						}
					}
				}
			} catch( Exception e ) {
				// If the error is thrown before returnList is created, for instance while getting
				// the command, a list is created here to carry it.
				LOG.Error(e);
				if( returnList == null ) returnList = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
				returnList.AddResult( "Save", e ) ;
			}
			return returnList;
		}//END SAVE/INSERT CLASS FUNCTION
		
		//BEGIN database loader
		public override bool Refresh() {
			// Returns false both when no row has this SeqNum and when an exception is logged; in
			// either case the object is left unchanged.
			bool success = false;
			try {
				using( SqlCommand cmd = DbLogon.SqlCommand ) {
					// On success Init overwrites properties and cached fields alike, discarding
					// any unsaved edits.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using( SqlDataReader rs = cmd.ExecuteReader() ) {
						if (rs.Read()) {
							Init(rs);
							success = true;
						}
					}
				}
			} catch( Exception e ) {
				LOG.Error(e);
				success = false;
			}
			return success;
		}
		
		public static SampCustomer Get(		int SeqNum ) {
			// Returns null both when no row matches and when the query throws; the error goes only
			// to the log.
			SampCustomer sampcustomer = null;
			try {
				using( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using( SqlDataReader rs = cmd.ExecuteReader() ) {
						if (rs.Read()) {
							sampcustomer = new SampCustomer(rs);
						}
					}
				}
			} catch( Exception e ) {
				LOG.Error(e);
				sampcustomer = null;
			}
			return sampcustomer;
		}
		
		
		
		/// <summary>
		/// Rows come back in whatever order the server returns them, since BASE_QUERY has no ORDER
		/// BY, and keys with no row produce no entry; any exception yields an empty list, not a
		/// partial one.
		/// </summary>
		public static List< SampCustomer > Get( List< int > SeqNum ) {
			List< SampCustomer > list = new List<SampCustomer>();
			try {
				using( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The WHERE clause ends after "WHERE ", so the condition on [SeqNum] and its
					// parameters come entirely from AddSqlInClause.
					SqlHelper.AddSqlInClause( cmd, "@Param", "[SeqNum]", SeqNum );
					using( SqlDataReader rs = cmd.ExecuteReader() ) {
						while( rs.Read() ) {
							list.Add( new SampCustomer( rs ) );
						}
					}
				}
			} catch( Exception e ) {
				LOG.Error(e);
				list = new List< SampCustomer >();
			}
			return list;
		}
		
		//END database loader
		
		//BEGIN refresh from cached values
		public void ResetFromCached() {
			// Discards edits made since the last load or save, including values brought in by
			// Merge.
			SeqNum = _seqNum;
			CustSeqNum = _custSeqNum;
			Name = _name;
			Address = _address;
			Addr2 = _addr2;
			City = _city;
			State = _state;
			Zip = _zip;
			Phone = _phone;
			Salesman = _salesman;
			InsertedBy = _insertedBy;
			InsertedDateTime =_insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime =_lastChangedDateTime;
		}
		//END refresh from cached values
		
		//BEGIN delete
		public override OperationResponseList Delete( bool skipValidation = false ) {
			// The response list exists before the try, so the catch can always add the exception
			// to it.
			OperationResponseList returnList = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
			IDataValidator validator = null;
			try {
				using( SqlCommand cmd = DbLogon.SqlCommand ) {
					if( ! skipValidation ) {
						validator = GetDataValidator() ;
						returnList.Validation = validator.Validate( ModelOperation.Delete ) ;
					}
					if( ! returnList.IsError ) {
						cmd.CommandText = "DELETE FROM [dbo].[SampCustomer] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum) ;
						Zenlavo.Utility.SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting( cmd ) ;
						returnList.AddResult( "Delete", response ) ;
						// PostDelete runs after the delete result is recorded, whether or not the
						// delete succeeded.
						PostDelete( returnList );
						if( ! response.IsError ) {
							// Only the key and audit values are cleared; the remaining data stays,
							// so a later Save treats the object as new and inserts it under a
							// fresh key.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime =_insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime =_lastChangedDateTime = null;
						}
					}
				}
			} catch( Exception e ) {
				LOG.Error(e);
				returnList.AddResult( "Delete", e );
			}
			return returnList;
		}//END delete
		
		//BEGIN getNextIdentity
		protected override object GetNextIdentity() {
			using( SqlCommand cmd = DbLogon.SqlCommand ) {
				// Returns the highest stored key plus one, so keys 4 and 9 give 10 and a gap such
				// as 5 to 8 is never filled.
				cmd.CommandText = 
					"SELECT "
					+ "MAX([SeqNum])+1 "
					+ "FROM [dbo].[SampCustomer] WITH(NOLOCK)"
					;
				return SqlHelper.ExecuteScalar<int>( cmd, 1 );
			}
		}//END getNextIdentity
		
		public override string ToString() {
			// Returns the fixed table name, not the row's key.
			return "SampCustomer";
		}
		
		/// <summary>
		/// Determines if the comparison object is equal to the this instance of SampCustomer
		/// </summary>
		public override bool Equals(object obj) {
			// Identity is the key alone, so two unsaved objects, both with SeqNum 0, are equal
			// whatever their other values.
			return(		obj != null 
				&&	obj is SampCustomer 
				&&	((SampCustomer) obj).SeqNum == SeqNum
			);
		}
		
		public override int GetHashCode() {
			// Hashes the same key Equals compares, so equal objects share a hash code; a key
			// change after insert or delete changes the hash, which matters when the object is
			// held in a hash-based collection.
			return SeqNum.GetHashCode();
		}
		
		public override bool ExistsInDatabase {
			get {
				return SeqNum != 0;
			}
		}
		
	}
}
