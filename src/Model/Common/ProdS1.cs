/*
 * Maps one row of the dbo ProdS1 table onto an object with two editable string columns plus key
 * and audit columns, and loads, inserts, updates and deletes that row. Each property has a private
 * cached copy of the last loaded or saved value; Save updates only the columns whose property
 * differs from that copy, and ResetFromCached throws unsaved edits away. A SeqNum of 0 means no
 * row exists yet, so Save inserts and takes the new identity as SeqNum. Each successful write ends
 * with Refresh, which rereads the row through BASE_QUERY and Init and so resets the cache to the
 * stored values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;

#region Using NLog
using NLog;
#endregion

namespace Zenlavo.Model.Common
{

	public class ProdS1: AbstractModel
	{
		// Logger
		private static readonly Logger LOG = LogManager.GetLogger( typeof( ProdS1 ).FullName );
		
		public static readonly String TABLE = "ProdS1";
		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_Prod_Code = "Prod_Code";
		public static readonly String CN_ProdSpec1 = "ProdSpec1";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Save passes the literals 2 and 20 as the VarChar parameter sizes for these columns, so a
		/// change to a size here must also be made there.
		/// </summary>
		public static readonly Int32 PROD_CODE_SIZE = 2;
		public static readonly Int32 PRODSPEC1_SIZE = 20;
		public static readonly Int32 INSERTEDBY_SIZE = 100;
		public static readonly Int32 LASTCHANGEDBY_SIZE = 100;
		
		
		
		// This value is for an insert without an identity
		private Int32 _seqNum = 0;
		/// <summary>
		/// Only the constructors, Init and the reset in Delete write these fields.
		/// </summary>
		private String _prod_Code;
		private String _prodSpec1;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		
		public ProdS1() {
			SeqNum = _seqNum = 0;
			Prod_Code = _prod_Code = "";
			ProdSpec1 = _prodSpec1 = "";
			InsertedBy = _insertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;
		
			AddOnInit(true);
		}

		/// <summary>
		/// SeqNum stays 0 unless clearPrimaryKey is false, so by default the copy is saved as a new
		/// row. Its cache takes the source's current values, so the copy starts with no pending
		/// changes.
		/// </summary>
		public ProdS1(ProdS1 prods1, Boolean clearPrimaryKey = true) : this() {
			if (prods1 != null) {
				if (!clearPrimaryKey) {
					SeqNum = _seqNum = prods1.SeqNum;
				}
				Prod_Code = _prod_Code = prods1.Prod_Code;
				ProdSpec1 = _prodSpec1 = prods1.ProdSpec1;
				InsertedBy = _insertedBy = prods1.InsertedBy;
				InsertedDateTime = _insertedDateTime = prods1.InsertedDateTime;
				LastChangedBy = _lastChangedBy = prods1.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = prods1.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		internal ProdS1(SqlDataReader rs) : this() {
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// The ordinals must match the column order of BASE_QUERY. GetString throws on a NULL
		/// column, which callers catch and log.
		/// </summary>
		private void Init(SqlDataReader rs) {
			SeqNum = _seqNum = rs.GetInt32(0);
			Prod_Code = _prod_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			ProdSpec1 = _prodSpec1 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
		}
		
		/// <summary>
		/// Only properties are set, so each merged value that differs from the cache is written by
		/// the next Save; SeqNum is never merged.
		/// </summary>
		public void Merge(ProdS1 prods1) {
			if (prods1 != null) {
				Prod_Code = prods1.Prod_Code;
				ProdSpec1 = prods1.ProdSpec1;
				InsertedBy = prods1.InsertedBy;
				InsertedDateTime = prods1.InsertedDateTime;
				LastChangedBy = prods1.LastChangedBy;
				LastChangedDateTime = prods1.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		
		public Int32 SeqNum { get; internal set; }
		public String Prod_Code { get; set; }
		public String ProdSpec1 { get; set; }
		public String InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public String LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		
		public override Boolean ExistsInDatabase {
			get { return (SeqNum != 0);	}
		}
		
		public override Boolean IsInsert {
			get { return (!ExistsInDatabase); }
		}
		
		public override String DefaultFriendlyIdentity {
			get {
				return SeqNum.ToString();
			}
		}
		
		public override String DefaultFriendlyName {
			get { return ProdS1.TABLE; }
		}
		
		/// <summary>
		/// The order is PreSave, then validation unless skipped, then SQL only when the list has no
		/// error, then PostSave.
		/// </summary>
		public override OperationResponseList Save(Boolean skipValidation = false) {
			OperationResponseList orl = null;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					if (ExistsInDatabase) {
						// Update
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation) {
							IDataValidator validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!orl.IsError) {
							Boolean first = true;
							Boolean changed = false;
							command.CommandText = "UPDATE [dbo].[ProdS1] SET ";
							// The string != operator compares values, not references, so setting
							// Prod_Code to an equal string adds no SET clause.
							if (Prod_Code != _prod_Code) { command.CommandText += (!first ? "," : "") + "[Prod_Code]=@Prod_Code"; SqlHelper.AddWithValue(command, "@Prod_Code", SqlDbType.VarChar, 2, EvalSqlString(false,true,Prod_Code)); changed=true; first=false; }
							if (ProdSpec1 != _prodSpec1) { command.CommandText += (!first ? "," : "") + "[ProdSpec1]=@ProdSpec1"; SqlHelper.AddWithValue(command, "@ProdSpec1", SqlDbType.VarChar, 20, EvalSqlString(false,true,ProdSpec1)); changed=true; first=false; }
							command.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
							// This makes the update an optimistic concurrency check: the row
							// matches only while its LastChangedDateTime equals the loaded one,
							// and IS NULL is used because = NULL never matches.
							if (LastChangedDateTime == null) { 
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(command, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}
						
							// If neither column changed, nothing runs and nothing is added to the
							// list, but PostSave is still called.
							if (changed) {
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(command,1);
								orl.AddResult("Save", response);
								if (!response.IsError) {
									Refresh();
								}
							}
							
							PostSave(orl, skipValidation);
						}
					} else {
						// Insert
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation) {
							IDataValidator validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!orl.IsError) {
							// The audit columns are not inserted; Refresh reads their stored
							// values afterwards.
							command.CommandText = "INSERT INTO [dbo].[ProdS1] ([Prod_Code],[ProdSpec1])" +
								" VALUES " +
								"(@Prod_Code,@ProdSpec1)";
							SqlHelper.AddWithValue(command, "@Prod_Code", SqlDbType.VarChar, 2, EvalSqlString(false,true,Prod_Code));
							SqlHelper.AddWithValue(command, "@ProdSpec1", SqlDbType.VarChar, 20, EvalSqlString(false,true,ProdSpec1));
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							orl.AddResult("Save", response);
							if (!response.IsError) {
								// SeqNum is set before Refresh because Refresh selects by it.
								SeqNum = response.Identity;
								Refresh();
							}
							PostSave(orl, skipValidation);
						}
					}
				}
			} catch (Exception e) {
				// orl can still be null here if the exception came before it was assigned;
				// a list is then created to carry it.
				LOG.Error(e);
				if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", e);
			}
			return orl;
		}
		
		/// <summary>
		/// This returns false if no row has SeqNum or if an exception is logged; a missing row
		/// leaves the object as it was.
		/// </summary>
		public override Boolean Refresh() {
			Boolean worked = false;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
					using (SqlDataReader rs=command.ExecuteReader()) {
						if (rs.Read()) {
							Init(rs);
							worked=true;
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				worked = false;
			}
			return worked;
		}
		
		/// <summary>
		/// A null result stands both for a missing row and for a failed query.
		/// </summary>
		public static ProdS1 Get(Int32 SeqNum) {
			ProdS1 returnObject = null;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
					using (SqlDataReader rs=command.ExecuteReader()) {
						if (rs.Read()) {
							returnObject = new ProdS1(rs);
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				returnObject = null;
			}
			return returnObject;
		}
		/// <summary>
		/// Missing keys are left out of the result, and an error gives an empty list.
		/// </summary>
		public static List<ProdS1> Get(List<Int32> SeqNum) {
			List<ProdS1> returnList = new List<ProdS1>();
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<Int32>(command, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs=command.ExecuteReader()) {
						while (rs.Read()) {
							returnList.Add(new ProdS1(rs));
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				returnList = new List<ProdS1>();
			}
			return returnList;
		}
		
		#region Reset, Delete, Etc.
		
		/// <summary>
		/// Only the properties are restored from the cache; the database is not touched.
		/// </summary>
		public void ResetFromCached() {
			SeqNum = _seqNum;
			Prod_Code = _prod_Code;
			ProdSpec1 = _prodSpec1;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// PostDelete runs after the statement whether or not the response reports an error.
		/// </summary>
		public override OperationResponseList Delete(Boolean skipValidation = false) {
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					if (!skipValidation) {
						IDataValidator validator = GetDataValidator();
						orl.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!orl.IsError) {
						command.CommandText = "DELETE FROM [dbo].[ProdS1] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						orl.AddResult("Delete", response);

						PostDelete(orl);
						// Prod_Code and ProdSpec1 are kept, and SeqNum 0 makes the next Save
						// insert them again.
						if (!response.IsError) {
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				orl.AddResult("Delete", e);
			}
			return orl;
		}
		
		public override String ToString() { return "ProdS1"; }
		
		/// <summary>
		/// Equality uses SeqNum alone, so all unsaved objects compare equal to each other.
		/// </summary>
		public override Boolean Equals(Object obj) {
			Boolean returnValue = false;
			if (obj != null) {
				if (obj is ProdS1) {
					if (((ProdS1)obj).SeqNum == this.SeqNum) {
						returnValue = true;
					}
				}
			}
			return returnValue;
		}

		public override Int32 GetHashCode() { return SeqNum.GetHashCode(); }

		#endregion

		#region Public Base Queries
		/// <summary>
		/// The SELECT order fixes the ordinals Init reads, and NOLOCK allows reading uncommitted
		/// data.
		/// </summary>
		internal static String BASE_QUERY = 
				"SELECT [ProdS1].[SeqNum],[ProdS1].[Prod_Code],[ProdS1].[ProdSpec1],[ProdS1].[InsertedBy],[ProdS1].[InsertedDateTime],[ProdS1].[LastChangedBy],[ProdS1].[LastChangedDateTime] "+
				"FROM [dbo].[ProdS1] WITH(NOLOCK) ";
		#endregion
	}

}
