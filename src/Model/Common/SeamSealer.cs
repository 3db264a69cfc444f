/*
 * Maps rows of the SeamSealer table to objects and back, with static lookups by key, by list of
 * keys and by description, plus a full listing. Each instance keeps private copies of the column
 * values as last loaded beside its public properties. Save compares the Description property with
 * its copy to decide whether an UPDATE has anything to write, and ResetFromCached copies those
 * values back into the properties. Save inserts when SeqNum is 0 and updates otherwise, running
 * PreSave, optional validation, the SQL and PostSave in that order, then re-reads the row after a
 * successful write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

using NLog;

using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
namespace Zenlavo.Model.Common{

	//---------------------- Class Definition -------------------------------
  public class SeamSealer:AbstractModel{
		#region Constants
		private static readonly Logger LOG = LogManager.GetLogger(typeof(SeamSealer).FullName);

		public static readonly String TABLE                = "SeamSealer";
		public static readonly String CN_SeqNum            = "SeqNum";
		/// <summary>
		/// The description column has the same name as the table, so "SeamSealer" appears both as a
		/// table and as a column in the SQL below.
		/// </summary>
		public static readonly String CN_Description       = "SeamSealer";
		public static readonly String CN_InsertedBy	       = "InsertedBy";
		public static readonly String CN_InsertedDateTime  = "InsertedDateTime";
		public static readonly String CN_LastChangedBy     = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime  = "LastChangedDateTime";
	
		//Field Sizes
		public static readonly int SEAMSEALER_SIZE = 15;
		public static readonly int INSERTEDBY_SIZE    = 100; 

		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
		
		#region Class Members and Accessors
		/// <summary>
		/// These fields hold the values as last loaded or reset, and Save and ResetFromCached
		/// compare against them or copy them back; only Init, the constructors and Delete write
		/// them.
		/// </summary>
		private int      _seqNum;
		private String   _description;
		private String   _insertedBy;
		private DateTime?   _insertedDateTime;
		private String   _lastChangedBy;
		private DateTime?   _lastChangedDateTime;

	/**
	* empty ctor
	*/
		public SeamSealer(){
			 // Each line sets the property and its copy together, so a fresh object has no pending
			 // change and an UPDATE would find nothing to write.
			 SeqNum = _seqNum = 0;
			 Description = _description = "";
			 InsertedBy = _insertedBy = "";
			 InsertedDateTime = _insertedDateTime = null;
			 LastChangedBy = _lastChangedBy = "";
			 LastChangedDateTime = _lastChangedDateTime = null;
			 AddOnInit(true);

		}
		
		/// <summary>
		/// With the default clearPrimaryKey, SeqNum stays 0, so the copy counts as unsaved and its
		/// Save inserts a new row. A null source leaves the defaults from this().
		/// </summary>
		public SeamSealer(SeamSealer seamsealer, bool clearPrimaryKey = true): this() {
      if ( seamsealer != null ) {
        if( !clearPrimaryKey ) {
          SeqNum = _seqNum = seamsealer.SeqNum;
        }
				Description = _description = seamsealer.Description;
				InsertedBy = _insertedBy = seamsealer.InsertedBy;
				InsertedDateTime = _insertedDateTime = seamsealer.InsertedDateTime;
				LastChangedBy = _lastChangedBy = seamsealer.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = seamsealer.LastChangedDateTime;
				AddOnInit(false);
      }

    }


  /**
  * SqlReader ctor
  */
    internal SeamSealer( SqlDataReader rs ) : this() {
      Init( rs );
			AddOnInit(false);
    }
		
		/// <summary>
		/// The ordinals follow the column order of BASE_QUERY, 0 SeqNum through 5
		/// LastChangedDateTime, so changing that select list means changing these indexes. Both
		/// property and copy are set, which clears any pending change.
		/// </summary>
		private void Init( SqlDataReader rs ) {
			 SeqNum = _seqNum = rs.GetInt32(0);
			 Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			 InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
       InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 3 );
			 LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
       LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 5 );
    }

		/// <summary>
		/// Only the properties change, not the copies and not SeqNum. For example, loaded with
		/// "Butyl" and merged from "Foam", Description is "Foam" while the copy is still "Butyl",
		/// so the next Save on an existing row writes "Foam".
		/// </summary>
		public void Merge( SeamSealer seamsealer ) {
      if ( seamsealer != null ) {
				Description = seamsealer.Description;
				InsertedBy = seamsealer.InsertedBy;
				InsertedDateTime = seamsealer.InsertedDateTime;
				LastChangedBy = seamsealer.LastChangedBy;
				LastChangedDateTime = seamsealer.LastChangedDateTime;
      }
			AddOnInit(false);
		}


    
    public int SeqNum { get; internal set; }
    public String Description { get; set; }
    public String InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public String LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		/// <summary>
		/// A SeqNum of 0 marks an unsaved row. The insert path replaces it with the identity value
		/// returned by the database.
		/// </summary>
		public override bool ExistsInDatabase {
			get{
				return SeqNum != 0;
			}
		}

		public override bool IsInsert {
			get{
				return !ExistsInDatabase;
			}
		}

    public override String DefaultFriendlyIdentity { 
      get {
        return SeqNum.ToString();
      }
    }

    public override String DefaultFriendlyName { 
      get {
        return TABLE; 
      }
    }

    public override OperationResponseList Save( Boolean skipValidation = false ) {
      OperationResponseList responses = null;
			IDataValidator validator = null;
			
			try{
        using( SqlCommand cmd = DbLogon.SqlCommand ) {
          if( ExistsInDatabase ) {

						responses = new OperationResponseList( ModelOperation.Update, skipValidation, this );
						PreSave( responses, skipValidation );
						if( !skipValidation ) {
							validator = GetDataValidator();
							responses.Validation = validator.Validate( ModelOperation.Update );
						}

						// Only the description column is ever written by the UPDATE. The audit
						// columns are re-read afterwards, not sent.
						if( !responses.IsError ) {	
							Boolean firstVar = true;
              Boolean needsUpdate = false;

              cmd.CommandText = "UPDATE [dbo].[SeamSealer] SET ";

							// If Description equals its copy, for example both "Butyl",
							// needsUpdate stays false. No SQL runs and no "Save" result is added,
							// but PostSave is still called.
							if( Description != _description ) {
								cmd.CommandText = cmd.CommandText + ((firstVar ? "" : ",") + "[SeamSealer]=@SeamSealer");
								SqlHelper.AddWithValue( cmd, "@SeamSealer", SqlDbType.VarChar, SEAMSEALER_SIZE, EvalSqlString(false,true,Description) );
								needsUpdate = true;
								firstVar = false;
							}
							// Matching on LastChangedDateTime as well as SeqNum means a row
							// changed since it was loaded no longer matches. The IS NULL branch is
							// needed because "= NULL" never matches in SQL.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );
              if( LastChangedDateTime == null ) {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              } else {
 	  						cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime );
              }

							if( needsUpdate ) {
								// The 1 passed here is the row count the update is expected to
								// touch.
								SqlResponse dr = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
								responses.AddResult( "Save", dr );
								if( !dr.IsError ) {
									// Reloading sets properties and copies from the row, so
									// Description equals its copy again and the audit values come
									// from the database.
									Refresh();
								}
							}
							PostSave( responses, skipValidation );
							
						}



					} else {
						responses = new OperationResponseList( ModelOperation.Insert, skipValidation, this );

						PreSave( responses, skipValidation );
						if( !skipValidation ) {
							validator = GetDataValidator();
							responses.Validation = validator.Validate( ModelOperation.Insert );
						}
						if( !responses.IsError ) {
						
							// Only the description is supplied. The key and the remaining columns
							// are left to the database.
							cmd.CommandText = "INSERT INTO [dbo].[SeamSealer] ([SeamSealer]) VALUES (@SeamSealer)";
							SqlHelper.AddWithValue( cmd, "@SeamSealer", SqlDbType.VarChar, SEAMSEALER_SIZE, EvalSqlString(false,true,Description) );

							SqlResponse dr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							responses.AddResult( "Save", dr );
							if( !dr.IsError ) {
								// The identity must be assigned before Refresh, because Refresh
								// looks the row up by SeqNum.
								SeqNum = dr.Identity;
                Refresh();
							}
							PostSave( responses, skipValidation );

						}
						
					}	
				}


			} catch( Exception ex ) {
				LOG.Error( ex );
				// If the failure came before a response list was built, one is created here, so
				// callers get a list holding the exception.
				if( responses == null ) responses = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
				responses.AddResult( "Save", ex );
			} 
         
      return responses;
		}

    /// <summary>
    /// Returns false both when no row matches SeqNum and when an exception is logged. In either
    /// case the properties are left as they were.
    /// </summary>
    public override Boolean Refresh() {
			Boolean bResult = false;
			try{
				using( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );
					using( SqlDataReader rs = cmd.ExecuteReader() ) {
						if( rs.Read() ) {
							Init(rs);
							bResult = true;
						}
					}
				}

			} catch( Exception ex ) {
				LOG.Error( ex );
				bResult = false;
			} 
			return bResult;
		}


		/**
		* Searches the database for the bd and returns a SeamSealer object.
		* if Exception null object is returned.
		*/
    public static SeamSealer Get(int SeqNum){
			// Null is returned both when no row has this key and when the query throws; only the
			// log tells them apart.
			SeamSealer bd = null;
			try{
        using( SqlCommand cmd = DbLogon.SqlCommand ) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

          using( SqlDataReader rs = cmd.ExecuteReader() ) {
            if( rs.Read() ) {
              bd = new SeamSealer( rs );
            }
          }

        }

			} catch( Exception ex ){
			 LOG.Error( ex );
				bd = null;
			}
			return bd;
		}

		public static List<SeamSealer> Get( List<int> SeqNum ) {
      List<SeamSealer> returnList = new List<SeamSealer>();
			try{
        using( SqlCommand cmd = DbLogon.SqlCommand ) {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          // The command text ends in "WHERE " here, so AddSqlInClause must complete the condition
          // on [SeqNum] and add its parameters.
          SqlHelper.AddSqlInClause( cmd, "@Param", "[SeqNum]", SeqNum,false,false );

          using( SqlDataReader rs = cmd.ExecuteReader() ) {
            while( rs.Read() ) {
              returnList.Add( new SeamSealer( rs ) );
            }
          }

        }

			} catch( Exception ex ){
			 LOG.Error( ex );
				// Any rows read before the failure are dropped, so an error yields an empty list
				// rather than a partial one.
				returnList = new List<SeamSealer>();
			}
			return returnList;
		}

		/**
		* <pre>
		* This will sets the attribute values to the orginal cached values
		* </pre>
		*/
		public void ResetFromCached() {
			// SeqNum is restored as well, so this also undoes a key set by Save's insert path if
			// Refresh did not run afterwards.
			SeqNum = _seqNum;
			Description = _description;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/**
		* Deletes this bd from the database.
		*
		* If the delete is successful the key and audit attributes
		* will be reset to their defaults.
		*
		* returns the OperationResponseList of the delete
		*/
    public override OperationResponseList Delete( Boolean skipValidation = false ) {
      // Unlike Save, no PreSave step runs here; validation is followed directly by the DELETE.
      OperationResponseList responses = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
			IDataValidator validator = null;
			try{
        using( SqlCommand cmd = DbLogon.SqlCommand ) {

					if( !skipValidation ) {
						validator = GetDataValidator();
						responses.Validation = validator.Validate( ModelOperation.Delete );
					}

					if( !responses.IsError ) {
            cmd.CommandText = "DELETE FROM [dbo].[SeamSealer] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

            SqlResponse dr = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
						responses.AddResult( "Delete", dr );
						// PostDelete runs before the reset below, so SeqNum still holds the
						// deleted key when references to it are removed. Moving the reset first
						// would pass 0 instead.
						PostDelete( responses );
						if( !dr.IsError ) {
							 // Description is kept. With SeqNum back at 0, a later Save inserts a
							 // new row with the same description.
							 SeqNum = _seqNum = 0;
							 InsertedBy = _insertedBy = "";
							 InsertedDateTime = _insertedDateTime = null;
							 LastChangedBy = _lastChangedBy = "";
							 LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}

			} catch( Exception ex ) {
				LOG.Error( ex );
				responses.AddResult( "Delete", ex );
			}
      return responses;
		}

    //*************************************
    //    Class Functions
    //*************************************
    internal static string BASE_QUERY = "SELECT [SeamSealer].[SeqNum],[SeamSealer].[SeamSealer],[SeamSealer].[InsertedBy],[SeamSealer].[InsertedDateTime],[SeamSealer].[LastChangedBy],[SeamSealer].[LastChangedDateTime] FROM [dbo].[SeamSealer] WITH(NOLOCK) ";


		public override string ToString(){
			return "SeamSealer";
		}
		
		/**
		* compares two SeamSealer on PK and DataType
		*/
		public override bool Equals(object obj){
			// Equality uses only SeqNum, so any two unsaved objects (both 0) are equal whatever
			// their descriptions. GetHashCode matches this rule.
			return obj != null && obj is SeamSealer && ((SeamSealer)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode() {
			return SeqNum.GetHashCode();
		}

    public override IDataValidator GetDataValidator(){
      return new SeamSealerValidator( this );
    }

		/**
		* <pre>
		* Returns a List of all SeamSealer objects in the database
		* Will return an empty list if none exist.
		* </pre>
		*/
		public static List<SeamSealer> List(){
		  // There is no try/catch here, so a database error reaches the caller instead of
		  // producing an empty list.
		  List<SeamSealer> list = new List<SeamSealer>();
      using( SqlCommand cmd = DbLogon.SqlCommand ) {
			  cmd.CommandText = BASE_QUERY;
        using( SqlDataReader rs = cmd.ExecuteReader() ) {
          while( rs.Read() ) {
            list.Add( new SeamSealer( rs ) );
          }
        }
    
      }
  		return list;
		}


    // GET by Description - SeamSealer
    public static SeamSealer Get(string desc) {
      SeamSealer ss = null;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          // This is an exact match on the description column. With no ORDER BY, if several rows
          // match, which one is returned is not fixed.
          cmd.CommandText = BASE_QUERY + "WHERE [SeamSealer]=@SeamSealer";
          SqlHelper.AddWithValue(cmd, "@SeamSealer", desc);

          using (SqlDataReader rs = cmd.ExecuteReader()) {
            if (rs.Read()) {
              ss = new SeamSealer(rs);
            }
          }

        }
      } catch (Exception ex) {
        LOG.Error(ex);
        ss = null;
      }
      return ss;
    }

    /// <summary>
    /// Returns an empty string when the key has no row or the lookup fails, since Get returns null
    /// in both cases.
    /// </summary>
    public static string Verbose(Int32 value) {
      string description = "";
      var model = SeamSealer.Get(value);
      if (model != null) {
        description = model.Description;
      }
      return description;
    }

    protected override void PostDelete(OperationResponseList mr ) {
			// References are removed only when the response list holds no error, which covers both
			// failed validation and a failed DELETE.
			if (!mr.IsError) {
				SupportTableHelper.RemoveRefsToDeletedRecord("SeamSealer", "PriceList", SeqNum);
			}
    }
	}
}
