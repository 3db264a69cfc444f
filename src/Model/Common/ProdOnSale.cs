/*
 * Maps one row of the dbo ProdOnSale table onto an object and loads, inserts, updates and deletes
 * that row. Each column has a public property and a private cached field that holds the value last
 * read from or written to the database. Save compares the two to build an update that sets only
 * the changed columns, and ResetFromCached copies the cached values back over the properties. A
 * SeqNum of 0 marks an object with no stored row, so Save inserts it instead of updating it. After
 * a successful write, Save calls Refresh, which rereads the row through BASE_QUERY and Init so
 * that properties, cache and database agree again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;

#region Using NLog
using NLog;
#endregion

namespace Zenlavo.Model.Common
{

	public class ProdOnSale: AbstractModel
	{
		// Logger
		private static readonly Logger LOG = LogManager.GetLogger( typeof( ProdOnSale ).FullName );
		
		public static readonly String TABLE = "ProdOnSale";
		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_InsertDate = "InsertDate";
		public static readonly String CN_PriceListSeqNum = "PriceListSeqNum";
		public static readonly String CN_StartDate = "StartDate";
		public static readonly String CN_EndDate = "EndDate";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// StartDate and EndDate are stored as text, because Init reads them with GetString and
		/// parses them with Date.DateFromString.
		/// </summary>
		public static readonly Int32 STARTDATE_SIZE = 8;
		public static readonly Int32 ENDDATE_SIZE = 8;
		public static readonly Int32 INSERTEDBY_SIZE = 100;
		public static readonly Int32 LASTCHANGEDBY_SIZE = 100;
		
		
		
		// This value is for an insert without an identity
		private Int32 _seqNum = 0;
		/// <summary>
		/// The constructors, Init and the reset in Delete change these cached values, but the
		/// public setters never do, so they stay the baseline that Save diffs against.
		/// </summary>
		private DateTime? _insertDate;
		private Int32 _priceListSeqNum;
		private Date _startDate = null;
		private Date _endDate = null;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		
		public ProdOnSale() {
			// Each property is set together with its cached copy, so a new object starts with no
			// pending changes, and its strings start empty rather than null.
			SeqNum = _seqNum = 0;
			_insertDate = InsertDate = null;
			PriceListSeqNum = _priceListSeqNum = 0;
			StartDate = _startDate = null;
			EndDate = _endDate = null;
			InsertedBy = _insertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;
		
			AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey left true, SeqNum stays 0 from this(), so the copy's Save inserts a
		/// new row; passing false keeps the key, and Save then updates the source's row. The cached
		/// fields take the source's current property values, so the copy starts with nothing to
		/// diff, even if the source had unsaved edits.
		/// </summary>
		public ProdOnSale(ProdOnSale prodonsale, Boolean clearPrimaryKey = true) : this() {
			if (prodonsale != null) {
				if (!clearPrimaryKey) {
					SeqNum = _seqNum = prodonsale.SeqNum;
				}
				InsertDate = _insertDate = prodonsale.InsertDate;
				PriceListSeqNum = _priceListSeqNum = prodonsale.PriceListSeqNum;
				StartDate = _startDate = prodonsale.StartDate;
				EndDate = _endDate = prodonsale.EndDate;
				InsertedBy = _insertedBy = prodonsale.InsertedBy;
				InsertedDateTime = _insertedDateTime = prodonsale.InsertedDateTime;
				LastChangedBy = _lastChangedBy = prodonsale.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = prodonsale.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		internal ProdOnSale(SqlDataReader rs) : this() {
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Ordinals 0 to 8 follow the SELECT list in BASE_QUERY, so any change to that list needs
		/// the same change here. GetString throws on a database NULL, so a row with a NULL in
		/// StartDate, EndDate, InsertedBy or LastChangedBy fails to load, and the callers log the
		/// exception.
		/// </summary>
		private void Init(SqlDataReader rs) {
			SeqNum = _seqNum = rs.GetInt32(0);
			InsertDate = _insertDate = SqlHelper.GetNullableDate(rs, 1);
			PriceListSeqNum = _priceListSeqNum = rs.GetInt32(2);
			StartDate = _startDate = Date.DateFromString(rs.GetString(3));
			EndDate = _endDate = Date.DateFromString(rs.GetString(4));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
		}
		
		/// <summary>
		/// Only the properties are changed, not the cached fields or SeqNum, so every merged value
		/// that differs from the cache goes into the next update. Save never writes the audit
		/// properties copied here.
		/// </summary>
		public void Merge(ProdOnSale prodonsale) {
			if (prodonsale != null) {
				InsertDate = prodonsale.InsertDate;
				PriceListSeqNum = prodonsale.PriceListSeqNum;
				StartDate = prodonsale.StartDate;
				EndDate = prodonsale.EndDate;
				InsertedBy = prodonsale.InsertedBy;
				InsertedDateTime = prodonsale.InsertedDateTime;
				LastChangedBy = prodonsale.LastChangedBy;
				LastChangedDateTime = prodonsale.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		
		public Int32 SeqNum { get; internal set; }
		public DateTime? InsertDate { get; set; }
		public Int32 PriceListSeqNum { get; set; }
		public Date StartDate { get; set; }
		public Date EndDate { get; set; }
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
			get { return ProdOnSale.TABLE; }
		}
		
		/// <summary>
		/// Both branches run in the same order: PreSave, then validation unless it is skipped, then
		/// the SQL only if the list holds no error, then PostSave. A validation error skips the SQL
		/// and PostSave.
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
							// first decides whether a comma goes before the next assignment, and
							// changed records whether any column differs from its cache. Only
							// these four data columns are ever written.
							command.CommandText = "UPDATE [dbo].[ProdOnSale] SET ";
							if (InsertDate != _insertDate) { command.CommandText += (!first ? "," : "") + "[InsertDate]=@InsertDate"; SqlHelper.AddWithValue(command, "@InsertDate", InsertDate); changed=true; first=false; }
							if (PriceListSeqNum != _priceListSeqNum) { command.CommandText += (!first ? "," : "") + "[PriceListSeqNum]=@PriceListSeqNum"; SqlHelper.AddWithValue(command, "@PriceListSeqNum", PriceListSeqNum); changed=true; first=false; }
							if (StartDate != _startDate) { command.CommandText += (!first ? "," : "") + "[StartDate]=@StartDate"; SqlHelper.AddWithValue(command, "@StartDate", StartDate); changed=true; first=false; }
							if (EndDate != _endDate) { command.CommandText += (!first ? "," : "") + "[EndDate]=@EndDate"; SqlHelper.AddWithValue(command, "@EndDate", EndDate); changed=true; first=false; }
							command.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
							// The row matches only if its LastChangedDateTime still equals the
							// value loaded into this object. A null value is tested with IS NULL,
							// because = NULL matches nothing in SQL.
							if (LastChangedDateTime == null) { 
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(command, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}
						
							// If only EndDate was edited, the text becomes "UPDATE
							// [dbo].[ProdOnSale] SET [EndDate]=@EndDate WHERE [SeqNum]=@SeqNum AND
							// ..." with the concurrency condition. With no changed column, nothing
							// runs and no result is added, but PostSave still runs.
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
							// The audit columns are left out and are read back by the Refresh
							// below.
							command.CommandText = "INSERT INTO [dbo].[ProdOnSale] ([InsertDate],[PriceListSeqNum],[StartDate],[EndDate])" +
								" VALUES " +
								"(@InsertDate,@PriceListSeqNum,@StartDate,@EndDate)";
							SqlHelper.AddWithValue(command, "@InsertDate", InsertDate);
							SqlHelper.AddWithValue(command, "@PriceListSeqNum", PriceListSeqNum);
							SqlHelper.AddWithValue(command, "@StartDate", StartDate);
							SqlHelper.AddWithValue(command, "@EndDate", EndDate);
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							orl.AddResult("Save", response);
							if (!response.IsError) {
								// SeqNum must hold the new identity before Refresh, because
								// Refresh looks the row up by SeqNum; from here on, Save takes the
								// update path.
								SeqNum = response.Identity;
								Refresh();
							}
							PostSave(orl, skipValidation);
						}
					}
				}
			} catch (Exception e) {
				// orl is still null if the exception came before the OperationResponseList was
				// created, for example while the command was being obtained; a list is created
				// here to carry it.
				LOG.Error(e);
				if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", e);
			}
			return orl;
		}
		
		/// <summary>
		/// When no row matches, the object keeps its values and false is returned; an exception is
		/// logged and also gives false.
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
		
		public static ProdOnSale Get(Int32 SeqNum) {
			ProdOnSale returnObject = null;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
					using (SqlDataReader rs=command.ExecuteReader()) {
						if (rs.Read()) {
							returnObject = new ProdOnSale(rs);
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
		/// Keys with no row are simply absent, so the list can be shorter than the input, and any
		/// failure yields an empty list rather than a partial one.
		/// </summary>
		public static List<ProdOnSale> Get(List<Int32> SeqNum) {
			List<ProdOnSale> returnList = new List<ProdOnSale>();
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<Int32>(command, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs=command.ExecuteReader()) {
						while (rs.Read()) {
							returnList.Add(new ProdOnSale(rs));
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				returnList = new List<ProdOnSale>();
			}
			return returnList;
		}
		
		#region Reset, Delete, Etc.
		
		public void ResetFromCached() {
			SeqNum = _seqNum;
			InsertDate = _insertDate;
			PriceListSeqNum = _priceListSeqNum;
			StartDate = _startDate;
			EndDate = _endDate;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		public override OperationResponseList Delete(Boolean skipValidation = false) {
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					if (!skipValidation) {
						IDataValidator validator = GetDataValidator();
						orl.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!orl.IsError) {
						command.CommandText = "DELETE FROM [dbo].[ProdOnSale] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						orl.AddResult("Delete", response);

						PostDelete(orl);
						// Only the key and the audit fields are cleared; the data fields keep
						// their values, so a later Save would insert them as a new row.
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
		
		public override String ToString() { return "ProdOnSale"; }
		
		/// <summary>
		/// Only SeqNum counts, so two unsaved objects (both 0) are equal, and saving an object
		/// changes its hash code.
		/// </summary>
		public override Boolean Equals(Object obj) {
			Boolean returnValue = false;
			if (obj != null) {
				if (obj is ProdOnSale) {
					if (((ProdOnSale)obj).SeqNum == this.SeqNum) {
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
		/// NOLOCK lets these reads see uncommitted changes of other transactions instead of waiting
		/// on their locks.
		/// </summary>
		internal static String BASE_QUERY = 
				"SELECT [ProdOnSale].[SeqNum],[ProdOnSale].[InsertDate],[ProdOnSale].[PriceListSeqNum],[ProdOnSale].[StartDate],[ProdOnSale].[EndDate],[ProdOnSale].[InsertedBy],[ProdOnSale].[InsertedDateTime],[ProdOnSale].[LastChangedBy],[ProdOnSale].[LastChangedDateTime] "+
				"FROM [dbo].[ProdOnSale] WITH(NOLOCK) ";
		#endregion
		
		/// <summary>
		/// There is no ORDER BY, so if several rows share the PriceListSeqNum, the first row
		/// returned is used. With no match, an unsaved object carrying only PriceListSeqNum is
		/// returned; null comes back only after an exception.
		/// </summary>
		public static ProdOnSale GetForPriceListSeqNum(Int32 priceListSeqnum) {
			ProdOnSale returnObject = null;
			try {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [PriceListSeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", priceListSeqnum);
					using (SqlDataReader rs=command.ExecuteReader()) {
						if (rs.Read()) {
							returnObject = new ProdOnSale(rs);
						}
					}				
				}
				if (returnObject == null) {
					returnObject = new ProdOnSale(priceListSeqnum);
				}
			} catch (Exception e) {
				LOG.Error(e);
				returnObject = null;
			}
			return returnObject;
		}
		/// <summary>
		/// This constructor does not chain to the parameterless one, so AddOnInit is not called and
		/// InsertedBy and LastChangedBy stay null rather than empty.
		/// </summary>
		internal ProdOnSale(Int32 priceListSeqnum) {
			PriceListSeqNum = priceListSeqnum;
		}
	}

}
