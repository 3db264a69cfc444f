/*
 * Loads, saves and deletes rows of the EC_832ColorCost SQL Server table. Each row maps to one
 * instance. Every read runs BASE_QUERY plus a WHERE clause and passes each row to the reader
 * constructor. That constructor fills both the public properties and the private underscore
 * fields, and those fields hold a snapshot of the last loaded values. Save compares each editable
 * property with its snapshot and writes only the changed columns, or inserts a new row when SeqNum
 * is 0. After a successful write it calls Refresh, which reloads the row so the properties and the
 * snapshot match the database again. Failures are logged and returned as empty lists, null, false
 * or entries in the response.
 */
using Newtonsoft.Json.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Logger = NLog.Logger;

namespace Zenlavo.Model.Common {
	public class EC_832ColorCost : AbstractModel {



		/// <summary>
		/// Converts the raw PriceCode string through ElementId236Helper in both directions. Setting
		/// this property replaces PriceCode, so Save sees a changed column.
		/// </summary>
		public ElementId236 PriceCodeType {
			get { return ElementId236Helper.Get(PriceCode); }
			set { PriceCode = ElementId236Helper.Get(value); }
		}



		/// <summary>
		/// Works like PriceCodeType, but converts the UOM string through fcB2BUOMHelper.
		/// </summary>
		public fcB2BUOMType UOMType {
			get { return fcB2BUOMHelper.Get(UOM); }
			set { UOM = fcB2BUOMHelper.Get(value); }
		}



		/// <summary>
		/// Uses the same fcB2BUOMHelper conversion as UOMType, but for the BasisUnitCode string.
		/// </summary>
		public fcB2BUOMType BasisUnitCodeType {
			get { return fcB2BUOMHelper.Get(BasisUnitCode); }
			set { BasisUnitCode = fcB2BUOMHelper.Get(value); }
		}

        /// <summary>
        /// Returns every row whose ColorSeqNum matches. There is no ORDER BY, so row order is
        /// whatever the server returns. Any exception is logged and replaced by an empty list, even
        /// after some rows were read, so callers cannot tell a failure from a colour with no cost
        /// rows.
        /// </summary>
        public static List<EC_832ColorCost> GetWith832ColorSeqNum(int ec832ColorSeqNum) {
            List<EC_832ColorCost> list = new List<EC_832ColorCost>();
            try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [ColorSeqNum]=@ColorSeqNum";
					SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ec832ColorSeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader()) {
						while(rs.Read()) {
							list.Add(new EC_832ColorCost(rs));
						}
					}
				}
			} catch(Exception e) {
                LOG.Error(e);
                list = new List<EC_832ColorCost>();
            }
            return list;
        }
        private static readonly Logger LOG = NLog.LogManager.GetLogger(typeof(EC_832ColorCost).FullName);
    
		/// <summary>
		/// Column names of the table; they match the bracketed names used in BASE_QUERY and in the
		/// SQL that Save builds.
		/// </summary>
		public static readonly string TABLE = "EC_832ColorCost";
		public static readonly string CN_SeqNum="SeqNum";
		public static readonly string CN_ProdSeqNum="ProdSeqNum";
		public static readonly string CN_ColorSeqNum="ColorSeqNum";
		public static readonly string CN_PriceCode="PriceCode";
		public static readonly string CN_UnitPrice="UnitPrice";
		public static readonly string CN_Quantity="Quantity";
		public static readonly string CN_UOM="UOM";
		public static readonly string CN_BasisUnitCode="BasisUnitCode";
		public static readonly string CN_PromoStartDate="PromoStartDate";
		public static readonly string CN_PromoEndDate="PromoEndDate";
		public static readonly string CN_ConditionalVal="ConditionalVal";
		public static readonly string CN_InsertedBy="InsertedBy";
		public static readonly string CN_InsertedDateTime="InsertedDateTime";
		public static readonly string CN_LastChangedBy="LastChangedBy";
		public static readonly string CN_LastChangedDateTime="LastChangedDateTime";
    
		/// <summary>
		/// Maximum lengths of text columns. The PriceCode, Quantity, UOM, BasisUnitCode and
		/// ConditionalVal sizes are passed as VarChar parameter sizes in Save.
		/// </summary>
		public static readonly int PRICECODE_SIZE = 3;
		public static readonly int QUANTITY_SIZE = 15;
		public static readonly int UOM_SIZE = 2;
		public static readonly int BASISUNITCODE_SIZE = 3;
		public static readonly int PROMOSTARTDATE_SIZE = 8;
		public static readonly int PROMOENDDATE_SIZE = 8;
		public static readonly int CONDITIONALVAL_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
    

		#region Constructors

		/// <summary>
		/// Sets every property and its snapshot field to the same empty value, so a new instance
		/// has nothing to write as an update. SeqNum is 0, so Save treats it as an insert. This is
		/// the only constructor that calls AddOnInit with true.
		/// </summary>
		public EC_832ColorCost() : base() {
			SeqNum = _seqNum = 0;
			ProdSeqNum = _prodSeqNum = 0;
			ColorSeqNum = _colorSeqNum = 0;
			PriceCode = _priceCode = "";
			UnitPrice = _unitPrice = 0;
			Quantity = _quantity = "";
			UOM = _uOM = "";
			BasisUnitCode = _basisUnitCode = "";
			PromoStartDate = _promoStartDate = null;
			PromoEndDate = _promoEndDate = null;
			ConditionalVal = _conditionalVal = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copies every value, including the audit fields, into the properties and the snapshot.
		/// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
		/// new row rather than updating the source row. A null source yields a plain default
		/// instance.
		/// </summary>
		public EC_832ColorCost(EC_832ColorCost ec_832colorcost, bool clearPrimaryKey = true) : this() {
			if(ec_832colorcost != null) {
				if(!clearPrimaryKey) {
					SeqNum = _seqNum = ec_832colorcost.SeqNum;
				}
				ProdSeqNum = _prodSeqNum = ec_832colorcost.ProdSeqNum;
				ColorSeqNum = _colorSeqNum = ec_832colorcost.ColorSeqNum;
				PriceCode = _priceCode = ec_832colorcost.PriceCode;
				UnitPrice = _unitPrice = ec_832colorcost.UnitPrice;
				Quantity = _quantity = ec_832colorcost.Quantity;
				UOM = _uOM = ec_832colorcost.UOM;
				BasisUnitCode = _basisUnitCode = ec_832colorcost.BasisUnitCode;
				PromoStartDate = _promoStartDate = ec_832colorcost.PromoStartDate;
				PromoEndDate = _promoEndDate = ec_832colorcost.PromoEndDate;
				ConditionalVal = _conditionalVal = ec_832colorcost.ConditionalVal;
				InsertedBy = _insertedBy = ec_832colorcost.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_832colorcost.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_832colorcost.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_832colorcost.LastChangedDateTime;
				AddOnInit(false);
			}
		}
        
		/// <summary>
		/// Builds an instance from the current row of a reader whose columns follow BASE_QUERY
		/// order. Because Init also fills the snapshot, the new instance starts with no pending
		/// changes.
		/// </summary>
		internal EC_832ColorCost(SqlDataReader rs) : this() {
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal, so columns 0 to 14 must stay in the exact order of BASE_QUERY.
		/// GetInt32 and GetString do not accept NULL, so only the two audit timestamps, read
		/// through GetNullableDate, may be NULL.
		/// </summary>
		private void Init(SqlDataReader rs) {
			SeqNum = _seqNum = rs.GetInt32(0);
			ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
			ColorSeqNum = _colorSeqNum = rs.GetInt32(2);
			PriceCode = _priceCode = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			UnitPrice = _unitPrice = rs.GetFloat(4);
			Quantity = _quantity = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			UOM = _uOM = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			BasisUnitCode = _basisUnitCode = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			// The promo dates are read as strings and parsed with Date.DateFromString, not read as
			// SQL dates.
			PromoStartDate = _promoStartDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(8));
			PromoEndDate = _promoEndDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(9));
			ConditionalVal = _conditionalVal = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 12);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 14);
		}

		/// <summary>
		/// This method will copy the non-key attributes of another instance into the current
		/// one.
		/// </summary>
		/// <param name="ec_832colorcost">the EC_832ColorCost to clone from.</param>

		public void Merge(EC_832ColorCost ec_832colorcost) {
			// Unlike the copy constructor, this writes only the properties and not the snapshot.
			// Every copied value that differs is therefore written by the next Save's UPDATE.
			// SeqNum is never touched, and AddOnInit(false) runs even when the source is null.
			if(ec_832colorcost != null) {
				ProdSeqNum = ec_832colorcost.ProdSeqNum;
				ColorSeqNum = ec_832colorcost.ColorSeqNum;
				PriceCode = ec_832colorcost.PriceCode;
				UnitPrice = ec_832colorcost.UnitPrice;
				Quantity = ec_832colorcost.Quantity;
				UOM = ec_832colorcost.UOM;
				BasisUnitCode = ec_832colorcost.BasisUnitCode;
				PromoStartDate = ec_832colorcost.PromoStartDate;
				PromoEndDate = ec_832colorcost.PromoEndDate;
				ConditionalVal = ec_832colorcost.ConditionalVal;
				InsertedBy = ec_832colorcost.InsertedBy;
				InsertedDateTime = ec_832colorcost.InsertedDateTime;
				LastChangedBy = ec_832colorcost.LastChangedBy;
				LastChangedDateTime = ec_832colorcost.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// Identity key of the row. A value of 0 means the instance is not yet stored;
		/// ExistsInDatabase, IsInsert, Equals and the row filters in Save, Refresh and Delete all
		/// depend on it.
		/// </summary>
		public int SeqNum {
			get;
			internal set;
		}
		public int ProdSeqNum {
			get;
			set;
		}
		public int ColorSeqNum {
			get;
			set;
		}
		public string PriceCode {
			get;
			set;
		}
		public float UnitPrice {
			get;
			set;
		}
		public string Quantity {
			get;
			set;
		}
		public string UOM {
			get;
			set;
		}
		public string BasisUnitCode {
			get;
			set;
		}
		public Zenlavo.Model.Types.Date PromoStartDate {
			get;
			set;
		}
		public Zenlavo.Model.Types.Date PromoEndDate {
			get;
			set;
		}
		public string ConditionalVal {
			get;
			set;
		}
		/// <summary>
		/// The four audit properties are never written by Save. Their values come back from the
		/// database through Refresh after each insert or update.
		/// </summary>
		public string InsertedBy {
			get;
			internal set;
		}
		public DateTime? InsertedDateTime {
			get;
			internal set;
		}
		public string LastChangedBy {
			get;
			internal set;
		}
		public DateTime? LastChangedDateTime {
			get;
			internal set;
		}
		#endregion Properties

		#region Save Operations

		/// <summary>
		/// Sees if this model exists in the database.
		/// </summary>
		/// <returns></returns>
		public override bool ExistsInDatabase => SeqNum != 0;

		/// <summary>
		/// True exactly when SeqNum is 0.
		/// </summary>
		public override bool IsInsert => !ExistsInDatabase;

		/// <summary>
		/// Returns a unique name
		/// </summary>
		public override string DefaultFriendlyIdentity {
			// Returns the key as text, which is "0" for an instance that has not been saved.
			get {
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName => TABLE;

		/// <summary>
		/// Saves the data into the datasource.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false) {
			// response stays null until one of the branches builds it. The catch block depends on
			// this to know whether it must create a response itself.
			OperationResponseList response = null;
			IDataValidator dataValidator = null;
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					// Chooses UPDATE or INSERT only by whether SeqNum is non-zero.
					if(ExistsInDatabase) {
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so anything it adds to the response is
						// in place when IsError is checked.
						PreSave(response, skipValidation);
						if(!skipValidation) {
							dataValidator = GetDataValidator();
							response.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						if(!response.IsError) {
							//update the instance in the database.
							bool needsComma = true;
							// needsComma is true until the first changed column is added and false
							// afterwards, so only later columns get a leading comma. For example,
							// if only PriceCode and UOM changed, the text becomes "UPDATE
							// [dbo].[EC_832ColorCost] SET [PriceCode]=@PriceCode,[UOM]=@UOM WHERE
							// ...".
							bool needsSave = false;
							cmd.CommandText = "UPDATE [dbo].[EC_832ColorCost] SET ";
							if(ProdSeqNum != _prodSeqNum) {
								cmd.CommandText += ((!needsComma) ? "," : "") + "[ProdSeqNum]=@ProdSeqNum";
								SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
								needsSave = true;
								needsComma = false;
							}
							if(ColorSeqNum != _colorSeqNum) {
								cmd.CommandText += ((!needsComma) ? "," : "") + "[ColorSeqNum]=@ColorSeqNum";
								SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
								needsSave = true;
								needsComma = false;
							}
							// Text columns go through EvalSqlString and are sent as VarChar
							// parameters sized by the matching SIZE constant.
							if(PriceCode != _priceCode) {
								cmd.CommandText += ((!needsComma) ? "," : "") + "[PriceCode]=@PriceCode";
								SqlHelper.AddWithValue(cmd, "@PriceCode", SqlDbType.VarChar, PRICECODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceCode));
								needsSave = true;
								needsComma = false;
							}
							if(UnitPrice != _unitPrice) {
								cmd.CommandText += ((!needsComma) ? "," : "") + "[UnitPrice]=@UnitPrice";
								SqlHelper.AddWithValue(cmd, "@UnitPrice", UnitPrice);
								needsSave = true;
								needsComma = false;
							}
							if(Quantity != _quantity) {
								cmd.CommandText += ((!needsComma) ? "," : "") + "[Quantity]=@Quantity";
								SqlHelper.AddWithValue(cmd, "@Quantity", SqlDbType.VarChar, QUANTITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Quantity));
								needsSave = true;
								needsComma = false;
							}
							if(UOM != _uOM) {
								cmd.CommandText += ((!needsComma) ? "," : "") + "[UOM]=@UOM";
								SqlHelper.AddWithValue(cmd, "@UOM", SqlDbType.VarChar, UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, UOM));
								needsSave = true;
								needsComma = false;
							}
							if(BasisUnitCode != _basisUnitCode) {
								cmd.CommandText += ((!needsComma) ? "," : "") + "[BasisUnitCode]=@BasisUnitCode";
								SqlHelper.AddWithValue(cmd, "@BasisUnitCode", SqlDbType.VarChar, BASISUNITCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, BasisUnitCode));
								needsSave = true;
								needsComma = false;
							}
							if(PromoStartDate != _promoStartDate) {
								cmd.CommandText += ((!needsComma) ? "," : "") + "[PromoStartDate]=@PromoStartDate";
								SqlHelper.AddWithValue(cmd, "@PromoStartDate", PromoStartDate);
								needsSave = true;
								needsComma = false;
							}
							if(PromoEndDate != _promoEndDate) {
								cmd.CommandText += ((!needsComma) ? "," : "") + "[PromoEndDate]=@PromoEndDate";
								SqlHelper.AddWithValue(cmd, "@PromoEndDate", PromoEndDate);
								needsSave = true;
								needsComma = false;
							}
							if(ConditionalVal != _conditionalVal) {
								cmd.CommandText += ((!needsComma) ? "," : "") + "[ConditionalVal]=@ConditionalVal";
								SqlHelper.AddWithValue(cmd, "@ConditionalVal", SqlDbType.VarChar, CONDITIONALVAL_SIZE, AbstractBaseModel.EvalSqlString(false, true, ConditionalVal));
								needsSave = true;
								needsComma = false;
							}
							// The WHERE clause is appended even when no column changed. It is
							// harmless then, because the command runs only when needsSave is true.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// Also matching on the loaded LastChangedDateTime means that if
							// another writer has changed that column since this instance was
							// loaded, the UPDATE finds no row. SQL needs IS NULL here because "=
							// NULL" never matches.
							if(LastChangedDateTime == null) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime) LastChangedDateTime);
							}
							// When nothing changed, no SQL runs and no "Save" result is added, but
							// PostSave still runs.
							if(needsSave) {
								SqlResponse saveResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", saveResponse);
								// Refresh reloads the row so the snapshot matches what was
								// written, and so the audit fields show the values stored after
								// the update.
								if(!saveResponse.IsError) {
									//update the bits of information we should auto-set.
									Refresh();
								}
							}
							PostSave(response, skipValidation);
						}
					} else {
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						if(!skipValidation) {
							dataValidator = GetDataValidator();
							response.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if(!response.IsError) {
							//insert the instance into the database.
							cmd.CommandText = "INSERT INTO [dbo].[EC_832ColorCost] ([ProdSeqNum],[ColorSeqNum],[PriceCode],[UnitPrice],[Quantity],[UOM],[BasisUnitCode],[PromoStartDate],[PromoEndDate],[ConditionalVal]) VALUES (@ProdSeqNum,@ColorSeqNum,@PriceCode,@UnitPrice,@Quantity,@UOM,@BasisUnitCode,@PromoStartDate,@PromoEndDate,@ConditionalVal)";
							SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
							SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
							SqlHelper.AddWithValue(cmd, "@PriceCode", SqlDbType.VarChar, PRICECODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceCode));
							SqlHelper.AddWithValue(cmd, "@UnitPrice", UnitPrice);
							SqlHelper.AddWithValue(cmd, "@Quantity", SqlDbType.VarChar, QUANTITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Quantity));
							SqlHelper.AddWithValue(cmd, "@UOM", SqlDbType.VarChar, UOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, UOM));
							SqlHelper.AddWithValue(cmd, "@BasisUnitCode", SqlDbType.VarChar, BASISUNITCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, BasisUnitCode));
							SqlHelper.AddWithValue(cmd, "@PromoStartDate", PromoStartDate);
							SqlHelper.AddWithValue(cmd, "@PromoEndDate", PromoEndDate);
							SqlHelper.AddWithValue(cmd, "@ConditionalVal", SqlDbType.VarChar, CONDITIONALVAL_SIZE, AbstractBaseModel.EvalSqlString(false, true, ConditionalVal));
							SqlResponse saveResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", saveResponse);
							if(!saveResponse.IsError) {
								// SeqNum must be set before Refresh, because Refresh selects the
								// row by SeqNum. With 0 it would find nothing.
								SeqNum = saveResponse.Identity;
								//update the bits of information we should auto-set.
								Refresh();
							}
							PostSave(response, skipValidation);
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				// Covers an exception thrown before either branch created the response, for
				// example while getting the command. IsInsert picks the operation, because SeqNum
				// has not changed at that point.
				if(response == null) {
					response = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this);
				}
				response.AddResult("Save", e);
			}
			return response;
		}


		#endregion Save Operations

		#region Refresh Operations

		/// <summary>
		/// Refreshes this instance from the data source.
		/// </summary>
		public override bool Refresh() {
			// Returns false when no row has this SeqNum, for example when SeqNum is 0 or the row
			// was deleted, and leaves the instance as it was. On a match, Init overwrites both the
			// properties and the snapshot, which discards unsaved edits.
			bool ret = false;
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader()) {
						if(rs.Read()) {
							Init(rs);
							ret = true;
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Returns null both when no row matches and when the query fails; the two cases differ
		/// only in the log.
		/// </summary>
		public static EC_832ColorCost Get(int SeqNum) {
			EC_832ColorCost ret = null;
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader()) {
						if(rs.Read()) {
							ret = new EC_832ColorCost(rs);
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				ret = null;
			}
			return ret;
		}

		/// <summary>
		/// The [SeqNum] condition comes from AddSqlInClause for the whole list. Keys with no row
		/// are simply missing from the result, order is not guaranteed, and any failure yields an
		/// empty list.
		/// </summary>
		public static List<EC_832ColorCost> Get(List<int> SeqNum) {
			List<EC_832ColorCost> items = new List<EC_832ColorCost>();
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader()) {
						while(rs.Read()) {
							items.Add(new EC_832ColorCost(rs));
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				items = new List<EC_832ColorCost>();
			}
			return items;
		}

		#endregion Refresh Operations

		#region GetWith Operations

		#endregion GetWith Operations

		/// <summary>
		/// This method will copy all of the data from the original cached instance
		/// into this instance (making it not dirty).
		/// </summary>
		public void ResetFromCached() {
			// Copies the snapshot back into every property, including SeqNum and the audit fields.
			// Afterwards, Save's update finds no changed column and runs no SQL.
			SeqNum = _seqNum;
			ProdSeqNum = _prodSeqNum;
			ColorSeqNum = _colorSeqNum;
			PriceCode = _priceCode;
			UnitPrice = _unitPrice;
			Quantity = _quantity;
			UOM = _uOM;
			BasisUnitCode = _basisUnitCode;
			PromoStartDate = _promoStartDate;
			PromoEndDate = _promoEndDate;
			ConditionalVal = _conditionalVal;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the data from the data source.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false) {
			// The response is built up front, so the catch block always has a response to add the
			// exception to.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					if(!skipValidation) {
						dataValidator = GetDataValidator();
						response.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if(!response.IsError) {
						cmd.CommandText = "DELETE FROM [dbo].[EC_832ColorCost] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", deleteResponse);
						// PostDelete runs whether or not the delete succeeded.
						PostDelete(response);
						if(!deleteResponse.IsError) {
							// Clearing SeqNum makes the instance count as new, while its other
							// values are kept. A later Save would therefore insert them as a fresh
							// row.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				response.AddResult("Delete", e);
			}
			return response;
		}

		public override string ToString() {
			return "EC_832ColorCost";
		}
		/// <summary>
		/// Compares only SeqNum, so any two unsaved instances (both 0) are equal. GetHashCode uses
		/// the same key, which keeps the two consistent.
		/// </summary>
		public override bool Equals(object obj) {
			bool ret = false;
			if(obj != null && obj is EC_832ColorCost && ((EC_832ColorCost) obj).SeqNum == SeqNum) {
				ret = true;
			}
			return ret;
		}
		public override int GetHashCode() {
			return SeqNum.GetHashCode();
		}


		#region fields
		/// <summary>
		/// Snapshot of the values last loaded, copied or stored. Save compares properties against
		/// these to find changed columns, and ResetFromCached restores from them.
		/// </summary>
		private int _seqNum = 0;
		private int _prodSeqNum;
		private int _colorSeqNum;
		private string _priceCode;
		private float _unitPrice;
		private string _quantity;
		private string _uOM;
		private string _basisUnitCode;
		private Zenlavo.Model.Types.Date _promoStartDate;
		private Zenlavo.Model.Types.Date _promoEndDate;
		private string _conditionalVal;
		private string _insertedBy;
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime = null;
		#endregion fields

		#region base query

		/// <summary>
		/// The column order here sets the ordinals that Init reads. The trailing space lets callers
		/// append a WHERE clause directly. WITH(NOLOCK) lets reads see data that other transactions
		/// have not yet committed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_832ColorCost].[SeqNum],[EC_832ColorCost].[ProdSeqNum],[EC_832ColorCost].[ColorSeqNum],[EC_832ColorCost].[PriceCode],[EC_832ColorCost].[UnitPrice],[EC_832ColorCost].[Quantity],[EC_832ColorCost].[UOM],[EC_832ColorCost].[BasisUnitCode],[EC_832ColorCost].[PromoStartDate],[EC_832ColorCost].[PromoEndDate],[EC_832ColorCost].[ConditionalVal],[EC_832ColorCost].[InsertedBy],[EC_832ColorCost].[InsertedDateTime],[EC_832ColorCost].[LastChangedBy],[EC_832ColorCost].[LastChangedDateTime] " +
                            "FROM [dbo].[EC_832ColorCost] WITH(NOLOCK) ";
		#endregion base query
	}
}
