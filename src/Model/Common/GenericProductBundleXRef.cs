/*
 * Maps one row of the GenericProductBundleXRef table to an object and reads, inserts, updates and
 * deletes that row. Each column is held twice: the public property is the current value, and the
 * private field is a snapshot of what was last loaded from or written to the database. Save
 * compares the two to build an UPDATE that writes only the changed columns. It also checks
 * LastChangedDateTime as a concurrency guard. After a successful write, Refresh reloads the row
 * through Init, so properties and snapshot match again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common {
	public class GenericProductBundleXRef : AbstractModel {

		#region STATICS

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GenericProductBundleXRef).FullName);
		public static readonly string TABLE = "GenericProductBundleXRef";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_PricelistSeqNum = "PricelistSeqNum";
		public static readonly string CN_MasterSeqNum = "MasterSeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		// Constants For Columns With Fixed Lengths
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// Base SQL
		internal static string BASE_QUERY = "SELECT [GenericProductBundleXRef].[SeqNum],[GenericProductBundleXRef].[PricelistSeqNum],[GenericProductBundleXRef].[MasterSeqNum],[GenericProductBundleXRef].[InsertedBy],[GenericProductBundleXRef].[InsertedDateTime],[GenericProductBundleXRef].[LastChangedBy],[GenericProductBundleXRef].[LastChangedDateTime] FROM [dbo].[GenericProductBundleXRef] WITH(NOLOCK) ";

		#endregion STATICS

		#region FIELDS

		/// <summary>
		/// Snapshot values used by Save's change detection and by ResetFromCached; they change only
		/// when the object is built, loaded, reset or deleted.
		/// </summary>
		private int _seqNum;
		private int _pricelistSeqNum;
		private int _masterSeqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion FIELDS

		#region CONSTRUCTORS

		/// <summary>
		/// Both properties and snapshot start equal, with SeqNum 0, so ExistsInDatabase is false
		/// and the first Save inserts.
		/// </summary>
		public GenericProductBundleXRef() : base() {
			SeqNum = _seqNum = 0;
			PricelistSeqNum = _pricelistSeqNum = 0;
			MasterSeqNum = _masterSeqNum = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
		/// new row rather than updating the source's row. A null source leaves a blank instance.
		/// </summary>
		public GenericProductBundleXRef(GenericProductBundleXRef genericproductbundlexref, bool clearPrimaryKey = true) : this() {
			if (genericproductbundlexref != null) {
				if (!clearPrimaryKey) {
					SeqNum = _seqNum = genericproductbundlexref.SeqNum;
				}
				PricelistSeqNum = _pricelistSeqNum = genericproductbundlexref.PricelistSeqNum;
				MasterSeqNum = _masterSeqNum = genericproductbundlexref.MasterSeqNum;
				InsertedBy = _insertedBy = genericproductbundlexref.InsertedBy;
				InsertedDateTime = _insertedDateTime = genericproductbundlexref.InsertedDateTime;
				LastChangedBy = _lastChangedBy = genericproductbundlexref.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = genericproductbundlexref.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		internal GenericProductBundleXRef(SqlDataReader rs) : this() {
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Each property and its snapshot are set together, so a freshly read object has no pending
		/// changes. GetString throws if InsertedBy or LastChangedBy is NULL in the database.
		/// </summary>
		private void Init(SqlDataReader rs) {
			SeqNum = _seqNum = rs.GetInt32(0);
			PricelistSeqNum = _pricelistSeqNum = rs.GetInt32(1);
			MasterSeqNum = _masterSeqNum = rs.GetInt32(2);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
		}

		/// <summary>
		/// Only the properties are set, not the snapshot or SeqNum, so the merged values count as
		/// changes against this row. Of those, only PricelistSeqNum and MasterSeqNum are written by
		/// Save.
		/// </summary>
		public void Merge(GenericProductBundleXRef genericproductbundlexref) {
			if (genericproductbundlexref != null) {
				PricelistSeqNum = genericproductbundlexref.PricelistSeqNum;
				MasterSeqNum = genericproductbundlexref.MasterSeqNum;
				InsertedBy = genericproductbundlexref.InsertedBy;
				InsertedDateTime = genericproductbundlexref.InsertedDateTime;
				LastChangedBy = genericproductbundlexref.LastChangedBy;
				LastChangedDateTime = genericproductbundlexref.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		#endregion CONSTRUCTORS

		#region PROPERTIES

		public int SeqNum {get; internal set; }
		public int PricelistSeqNum {get; set; }
		public int MasterSeqNum {get; set; }
		public string InsertedBy {get; internal set; }
		public DateTime? InsertedDateTime {get; internal set; }
		public string LastChangedBy {get; internal set; }
		public DateTime? LastChangedDateTime {get; internal set; }

		#endregion PROPERTIES

		#region IMPLEMENTED ABSTRACT PROPERTIES

		/// <summary>
		/// SeqNum 0 means the row has not been saved yet; Save chooses between INSERT and UPDATE on
		/// this alone.
		/// </summary>
		public override bool ExistsInDatabase { get { return SeqNum != 0; } }
		public override bool IsInsert { get { return !ExistsInDatabase; } }
		public override string DefaultFriendlyIdentity { get { return SeqNum.ToString(); } }
		public override string DefaultFriendlyName { get { return TABLE; } }

		#endregion IMPLEMENTED ABSTRACT PROPERTIES

		#region IMPLEMENTED ABSTRACT METHODS

		/// <summary>
		/// Each branch creates the response, calls PreSave and then validates unless skipped. It
		/// writes only if nothing so far reported an error, and then calls PostSave. If an error is
		/// reported, PostSave is not reached.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation=false) {
			OperationResponseList response = null;
			IDataValidator dataValidator = null;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					if (ExistsInDatabase ) {
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						//wire in our external callbacks...
						PreSave(response, skipValidation);
						if (!skipValidation) {
							dataValidator = GetDataValidator();
							response.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						if (!response.IsError) {
							// first controls comma placement and change records whether any column
							// differs from its snapshot. For example, if only MasterSeqNum
							// changed, the text becomes UPDATE ... SET
							// [MasterSeqNum]=@MasterSeqNum WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime.
							bool first = true;
							bool change = false;
							cmd.CommandText = "UPDATE [dbo].[GenericProductBundleXRef] SET ";
							if (PricelistSeqNum != _pricelistSeqNum) {
								cmd.CommandText += (first ? "" : ",") + "[PricelistSeqNum]=@PricelistSeqNum";
								SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum);
								change = true;
								first = false;
							}
							if (MasterSeqNum != _masterSeqNum) {
								cmd.CommandText += (first ? "" : ",") + "[MasterSeqNum]=@MasterSeqNum";
								SqlHelper.AddWithValue(cmd, "@MasterSeqNum", MasterSeqNum);
								change = true;
								first = false;
							}
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// The row is updated only if its LastChangedDateTime still equals the
							// loaded value, so a row changed by someone else since loading is not
							// matched. IS NULL is needed because comparing with = to NULL never
							// matches in SQL.
							if (LastChangedDateTime == null) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed column, no statement runs and no Refresh happens,
							// though PostSave is still called.
							if (change) {
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError) {
									// Reloading picks up columns the database sets, such as
									// LastChangedDateTime, and resets the snapshot.
									Refresh();
								}
							}
							//Call This Model's PostSave Abstract
							PostSave(response, skipValidation);
						}
					} else {
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						//wire in our external callbacks...
						PreSave(response, skipValidation);
						if (!skipValidation) {
							dataValidator = GetDataValidator();
							response.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if (!response.IsError) {
							// Only the two key columns are inserted. The audit columns are left to
							// the database and read back by Refresh once SeqNum holds the new
							// identity.
							cmd.CommandText = "INSERT INTO [dbo].[GenericProductBundleXRef] ([PricelistSeqNum],[MasterSeqNum]) VALUES (@PricelistSeqNum,@MasterSeqNum)";
							SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum);
							SqlHelper.AddWithValue(cmd, "@MasterSeqNum", MasterSeqNum);
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError) {
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(response, skipValidation);
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				// If the exception is thrown before response is assigned, a list is created here
				// to carry it.
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", ex);
			}
			return response;
		}
		/// <summary>
		/// Reloads the row for the current SeqNum. It returns false if no row matches or the query
		/// fails, and in that case leaves the object as it was.
		/// </summary>
		public override bool Refresh() {
			bool success = false;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							Init(rs);
							success = true;
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				success = false;
			}
			return success;
		}

		#endregion IMPLEMENTED ABSTRACT METHODS

		#region STATIC GET METHODS

		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query throws, so callers
		/// cannot tell the two apart.
		/// </summary>
		public static GenericProductBundleXRef Get(int SeqNum) {
			GenericProductBundleXRef retVal = null;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							retVal = new GenericProductBundleXRef(rs);
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				retVal = null;
			}
			return retVal;
		}

		/// <summary>
		/// The condition on [SeqNum] for the whole list is appended by SqlHelper.AddSqlInClause.
		/// With no ORDER BY, results need not follow the input order, and SeqNums with no row are
		/// simply absent. On any error, rows already read are discarded and an empty list is
		/// returned.
		/// </summary>
		public static List<GenericProductBundleXRef> Get(List<int> SeqNum) {
			List<GenericProductBundleXRef> retVal = new List<GenericProductBundleXRef>();
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							retVal.Add(new GenericProductBundleXRef(rs));
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				retVal = new List<GenericProductBundleXRef>();
			}
			return retVal;
		}

        #endregion STATIC GET METHODS

        #region CACHE 
		
		/// <summary>
		/// Discards unsaved edits by copying the snapshot back into every property, including
		/// SeqNum.
		/// </summary>
		public void ResetFromCached() {
			SeqNum = _seqNum;
			PricelistSeqNum = _pricelistSeqNum;
			MasterSeqNum = _masterSeqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		#endregion CACHE

		#region DELETE METHODS

		/// <summary>
		/// PostDelete runs after the DELETE whether or not it reported an error. Validation errors
		/// skip both the DELETE and PostDelete.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false) {
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					if (!skipValidation) {
						dataValidator = GetDataValidator();
						response.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if (!response.IsError) {
						
						cmd.CommandText = "DELETE FROM [dbo].[GenericProductBundleXRef] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sqlResponse);
						PostDelete(response);
						if (!sqlResponse.IsError) {
							// SeqNum and the audit columns are cleared, but PricelistSeqNum and
							// MasterSeqNum keep their values. A later Save would therefore insert
							// a new row with the same pair.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				response.AddResult("Delete", ex);
			}
			return response;
		}

		#endregion DELETE METHODS

		#region OVERRIDDEN METHODS

		public override string ToString() {
			return "GenericProductBundleXRef";
		}

		/// <summary>
		/// Equality is by SeqNum alone, so two unsaved instances (both SeqNum 0) compare equal
		/// whatever their other values.
		/// </summary>
		public override bool Equals(object obj) {
			return obj != null
				&& obj is GenericProductBundleXRef
				&& ((GenericProductBundleXRef)obj).SeqNum == this.SeqNum;
		}

		//This method overrides the default GetHashCode
		public override int GetHashCode() {
			// Hashes the same SeqNum that Equals compares, so equal instances get equal hash
			// codes.
			return this.SeqNum.GetHashCode();
		}

		#endregion OVERRIDDEN METHODS

	}
}
