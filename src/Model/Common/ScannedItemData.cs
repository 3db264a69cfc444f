/*
 * Maps one row of the ScannedItemData table to an object and does the row's loads, inserts,
 * updates and deletes through SqlCommand and SqlHelper. Each editable column exists twice: as a
 * public property that callers change, and as a private field that holds the value as last loaded
 * or saved. Init fills both from a reader, so just after a load or a Refresh they agree. Save
 * compares the two to decide between INSERT (when SeqNum is 0) and an UPDATE of only the changed
 * columns. After a successful write it calls Refresh to reread the row and realign both copies.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Utility;

using NLog;

namespace Zenlavo.Model.Common
{
	public class ScannedItemData : AbstractModel
	{
		#region Private state
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ScannedItemData).FullName);

		/// <summary>
		/// These underscore fields are the snapshot of the last loaded or saved values. Save's
		/// UPDATE branch writes a column only when its property differs from its field.
		/// ResetFromCached copies the fields back into the properties.
		/// </summary>
		private int _seqNum;
		private string _location;
		private string _zenlaVoBarcodeStr;
		private int? _zenlaVoBarcode;
		private double? _qty;
		private bool? _ignoreThisBarcode;
		private bool? _qtyProcessed;
		private bool? _locationProcessed;
		private string _bCType;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Starts with SeqNum 0, so a new object counts as not yet in the database and its first
		/// Save inserts it. The audit names start as empty strings rather than null.
		/// </summary>
		public ScannedItemData()
		{
			this.SeqNum = _seqNum = 0;
			this.Location = _location = null;
			this.ZENLAVOBarcodeStr = _zenlaVoBarcodeStr = null;
			this.ZENLAVOBarcode = _zenlaVoBarcode = null;
			this.Qty = _qty = null;
			this.IgnoreThisBarcode = _ignoreThisBarcode = null;
			this.QtyProcessed = _qtyProcessed = null;
			this.LocationProcessed = _locationProcessed = null;
			this.BCType = _bCType = null;
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;
			this.AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey left true, SeqNum stays 0, so saving the copy inserts a new row
		/// instead of updating the source row. Both the properties and the snapshot fields are
		/// copied, so the copy starts with no pending changes. A null source leaves the defaults
		/// from this() and skips the AddOnInit(false) call.
		/// </summary>
		public ScannedItemData(ScannedItemData scanneditemdata, bool clearPrimaryKey = true)
		 : this()
		{
			if (scanneditemdata != null)
			{
				if (!clearPrimaryKey)
				{
					this.SeqNum = _seqNum = scanneditemdata.SeqNum;
				}
				this.Location = _location = scanneditemdata.Location;
				this.ZENLAVOBarcodeStr = _zenlaVoBarcodeStr = scanneditemdata.ZENLAVOBarcodeStr;
				this.ZENLAVOBarcode = _zenlaVoBarcode = scanneditemdata.ZENLAVOBarcode;
				this.Qty = _qty = scanneditemdata.Qty;
				this.IgnoreThisBarcode = _ignoreThisBarcode = scanneditemdata.IgnoreThisBarcode;
				this.QtyProcessed = _qtyProcessed = scanneditemdata.QtyProcessed;
				this.LocationProcessed = _locationProcessed = scanneditemdata.LocationProcessed;
				this.BCType = _bCType = scanneditemdata.BCType;
				this.InsertedBy = _insertedBy = scanneditemdata.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = scanneditemdata.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = scanneditemdata.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = scanneditemdata.LastChangedDateTime;
				this.AddOnInit(false);
			}
		}

		internal ScannedItemData(SqlDataReader rs)
		 : this()
		{
			this.Init(rs);
			this.AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal, so indexes 0 to 12 must follow the column order of BASE_QUERY exactly.
		/// Changing that SELECT list means changing these indexes. The three tinyint flags at 5 to
		/// 7 go through ConvertType&lt;bool&gt; with false as its fallback argument. InsertedBy and
		/// LastChangedBy are read with GetString, which throws on a DBNull value, so those columns
		/// must hold a value. Every property and its snapshot field are set together, which clears
		/// any pending changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SeqNum = _seqNum = rs.GetInt32(0);
			this.Location = _location = SqlHelper.GetNullableString(rs, 1);
			this.ZENLAVOBarcodeStr = _zenlaVoBarcodeStr = SqlHelper.GetNullableString(rs, 2);
			this.ZENLAVOBarcode = _zenlaVoBarcode = SqlHelper.GetNullableInt(rs, 3);
			this.Qty = _qty = SqlHelper.GetNullableDouble(rs, 4);
			this.IgnoreThisBarcode = _ignoreThisBarcode = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 5), false);
			this.QtyProcessed = _qtyProcessed = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 6), false);
			this.LocationProcessed = _locationProcessed = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 7), false);
			this.BCType = _bCType = SqlHelper.GetNullableString(rs, 8);
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 10);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);
		}

		/// <summary>
		/// Copies values into the properties only and leaves the snapshot fields alone. Each merged
		/// value that differs from the loaded one is therefore written by the next Save. SeqNum is
		/// not copied, so the target row stays the same. The audit properties are copied too, but
		/// Save never writes those columns. AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge(ScannedItemData scanneditemdata)
		{
			if (scanneditemdata != null)
			{
				this.Location = scanneditemdata.Location;
				this.ZENLAVOBarcodeStr = scanneditemdata.ZENLAVOBarcodeStr;
				this.ZENLAVOBarcode = scanneditemdata.ZENLAVOBarcode;
				this.Qty = scanneditemdata.Qty;
				this.IgnoreThisBarcode = scanneditemdata.IgnoreThisBarcode;
				this.QtyProcessed = scanneditemdata.QtyProcessed;
				this.LocationProcessed = scanneditemdata.LocationProcessed;
				this.BCType = scanneditemdata.BCType;
				this.InsertedBy = scanneditemdata.InsertedBy;
				this.InsertedDateTime = scanneditemdata.InsertedDateTime;
				this.LastChangedBy = scanneditemdata.LastChangedBy;
				this.LastChangedDateTime = scanneditemdata.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion

		#region Unmanaged properities (state only properties)
		public int SeqNum { get; internal set; } // Primary Key

		/// <summary>
		/// Being in the database is judged only by a nonzero key. Refresh, Get and Save all fill
		/// the key from the row or from the new identity.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return (SeqNum != 0); }
		}

		public override bool IsInsert
		{
			get { return !(ExistsInDatabase); }
		}
		#endregion

		#region Managed properities (state and database backed properties)
		public string Location { get; set; }

		public string ZENLAVOBarcodeStr { get; set; }

		public int? ZENLAVOBarcode { get; set; }

		public double? Qty { get; set; }

		public bool? IgnoreThisBarcode { get; set; }

		public bool? QtyProcessed { get; set; }

		public bool? LocationProcessed { get; set; }

		public string BCType { get; set; }

		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		#region Friendly Identification

		/// <summary>
		/// Gives "0" for an object that has not been saved yet.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		#endregion

		#region Persistence overridden methods

		public static readonly string TABLE = "ScannedItemData";

		/// <summary>
		/// Ends with a space, so callers can append "WHERE ..." directly. With the SQL Server hint
		/// WITH(NOLOCK), the read takes no shared locks and can return uncommitted data.
		/// </summary>
		internal static string BASE_QUERY = "SELECT "
		+ "[ScannedItemData].[SeqNum],"
		+ "[ScannedItemData].[Location],"
		+ "[ScannedItemData].[ZENLAVOBarcodeStr],"
		+ "[ScannedItemData].[ZENLAVOBarcode],"
		+ "[ScannedItemData].[Qty],"
		+ "[ScannedItemData].[IgnoreThisBarcode],"
		+ "[ScannedItemData].[QtyProcessed],"
		+ "[ScannedItemData].[LocationProcessed],"
		+ "[ScannedItemData].[BCType],"
		+ "[ScannedItemData].[InsertedBy],"
		+ "[ScannedItemData].[InsertedDateTime],"
		+ "[ScannedItemData].[LastChangedBy],"
		+ "[ScannedItemData].[LastChangedDateTime] "
		+ "FROM [dbo].[ScannedItemData] WITH(NOLOCK) "
		;

		/// <summary>
		/// PreSave runs before validation, and PostSave runs only when neither validation nor
		/// PreSave left an error in the result. A failure during the database call comes back
		/// inside the returned list and is also logged; it is not thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList result = null;
			Validation.IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						this.PreSave(result, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							result.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						if (!result.IsError)
						{
							// first controls the comma between SET items, and doUpdate records
							// whether any column changed. Example: if only Qty went from 5 to 7,
							// the text becomes "UPDATE [dbo].[ScannedItemData] SET [Qty]=@Qty
							// WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							bool first = true;
							bool doUpdate = false;
							cmd.CommandText = "UPDATE [dbo].[ScannedItemData] SET ";
							if (this.Location != _location)
							{
								cmd.CommandText += (first ? "" : ",") + "[Location]=@Location";
								// The VarChar parameter is declared with LOCATION_SIZE (12). The
								// string parameters below follow the same pattern with their own
								// size constants.
								SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Location));
								doUpdate = true;
								first = false;
							}
							if (this.ZENLAVOBarcodeStr != _zenlaVoBarcodeStr)
							{
								cmd.CommandText += (first ? "" : ",") + "[ZENLAVOBarcodeStr]=@ZENLAVOBarcodeStr";
								SqlHelper.AddWithValue(cmd, "@ZENLAVOBarcodeStr", SqlDbType.VarChar, RFMSBARCODESTR_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.ZENLAVOBarcodeStr));
								doUpdate = true;
								first = false;
							}
							if (this.ZENLAVOBarcode != _zenlaVoBarcode)
							{
								cmd.CommandText += (first ? "" : ",") + "[ZENLAVOBarcode]=@ZENLAVOBarcode";
								SqlHelper.AddWithValue(cmd, "@ZENLAVOBarcode", this.ZENLAVOBarcode);
								doUpdate = true;
								first = false;
							}
							if (this.Qty != _qty)
							{
								cmd.CommandText += (first ? "" : ",") + "[Qty]=@Qty";
								SqlHelper.AddWithValue(cmd, "@Qty", this.Qty);
								doUpdate = true;
								first = false;
							}
							if (this.IgnoreThisBarcode != _ignoreThisBarcode)
							{
								cmd.CommandText += (first ? "" : ",") + "[IgnoreThisBarcode]=@IgnoreThisBarcode";
								SqlHelper.AddWithValue(cmd, "@IgnoreThisBarcode", this.IgnoreThisBarcode);
								doUpdate = true;
								first = false;
							}
							if (this.QtyProcessed != _qtyProcessed)
							{
								cmd.CommandText += (first ? "" : ",") + "[QtyProcessed]=@QtyProcessed";
								SqlHelper.AddWithValue(cmd, "@QtyProcessed", this.QtyProcessed);
								doUpdate = true;
								first = false;
							}
							if (this.LocationProcessed != _locationProcessed)
							{
								cmd.CommandText += (first ? "" : ",") + "[LocationProcessed]=@LocationProcessed";
								SqlHelper.AddWithValue(cmd, "@LocationProcessed", this.LocationProcessed);
								doUpdate = true;
								first = false;
							}
							if (this.BCType != _bCType)
							{
								cmd.CommandText += (first ? "" : ",") + "[BCType]=@BCType";
								SqlHelper.AddWithValue(cmd, "@BCType", SqlDbType.VarChar, BCTYPE_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.BCType));
								doUpdate = true;
								first = false;
							}
							// The WHERE clause is appended even when nothing changed. In that case
							// the command is simply never run.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// The row matches only while its stored LastChangedDateTime still
							// equals the value loaded into this object. If another writer has
							// changed it since, the UPDATE matches no row. A missing timestamp has
							// to be tested with IS NULL, because "= NULL" never matches in SQL.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// If no column differs from its snapshot, no SQL is sent. PostSave
							// still runs and the result carries no "Save" entry.
							if (doUpdate)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								result.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									// The reread brings back the stored values and server-side
									// audit values and resets the snapshot fields. A second Save
									// with no edits therefore sends nothing.
									Refresh();
								}
							}

							this.PostSave(result, skipValidation);
						}
					}
					else
					{
						result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(result, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							result.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if (!result.IsError)
						{
							// The audit columns are not in the INSERT. After a successful insert,
							// the values this object holds for them come from the reread row.
							cmd.CommandText = "INSERT INTO [dbo].[ScannedItemData] ([Location],[ZENLAVOBarcodeStr],[ZENLAVOBarcode],[Qty],[IgnoreThisBarcode],[QtyProcessed],[LocationProcessed],[BCType]) VALUES (@Location,@ZENLAVOBarcodeStr,@ZENLAVOBarcode,@Qty,@IgnoreThisBarcode,@QtyProcessed,@LocationProcessed,@BCType)";
							SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Location));
							SqlHelper.AddWithValue(cmd, "@ZENLAVOBarcodeStr", SqlDbType.VarChar, RFMSBARCODESTR_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.ZENLAVOBarcodeStr));
							SqlHelper.AddWithValue(cmd, "@ZENLAVOBarcode", this.ZENLAVOBarcode);
							SqlHelper.AddWithValue(cmd, "@Qty", this.Qty);
							SqlHelper.AddWithValue(cmd, "@IgnoreThisBarcode", this.IgnoreThisBarcode);
							SqlHelper.AddWithValue(cmd, "@QtyProcessed", this.QtyProcessed);
							SqlHelper.AddWithValue(cmd, "@LocationProcessed", this.LocationProcessed);
							SqlHelper.AddWithValue(cmd, "@BCType", SqlDbType.VarChar, BCTYPE_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.BCType));
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							result.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// The key must be set before Refresh, because Refresh selects by
								// SeqNum.
								this.SeqNum = sqlResponse.Identity;
								Refresh();
							}
							this.PostSave(result, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// If the exception is thrown before result is assigned, a list is created here
				// to carry it.
				LOG.Error(ex);
				if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				result.AddResult("Save", ex);
			}
			return result;
		}

		/// <summary>
		/// Returns false, with the properties unchanged, when no row has this SeqNum (for example
		/// SeqNum 0 before an insert) or when the query throws. On success, Init overwrites any
		/// unsaved edits.
		/// </summary>
		public override bool Refresh()
		{
			bool result = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							result = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns null both when no row matches and when the query fails. The failure is only
		/// logged.
		/// </summary>
		public static ScannedItemData Get(int SeqNum)
		{
			ScannedItemData result = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							result = new ScannedItemData(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = result = null;
			}
			return result;
		}

		public static List<ScannedItemData> Get(List<int> SeqNum)
		{
			List<ScannedItemData> result = new List<ScannedItemData>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							result.Add(new ScannedItemData(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				// On any error, the rows read so far are dropped and an empty list is returned.
				// Callers cannot tell a failure from "no matches".
				LOG.Error(ex);
				result = new List<ScannedItemData>();
			}
			return result;
		}

		/// <summary>
		/// Undoes unsaved edits by restoring every property, including SeqNum, from the snapshot
		/// taken at the last load, save or construction.
		/// </summary>
		public void ResetFromCached()
		{
			this.SeqNum = _seqNum;
			this.Location = _location;
			this.ZENLAVOBarcodeStr = _zenlaVoBarcodeStr;
			this.ZENLAVOBarcode = _zenlaVoBarcode;
			this.Qty = _qty;
			this.IgnoreThisBarcode = _ignoreThisBarcode;
			this.QtyProcessed = _qtyProcessed;
			this.LocationProcessed = _locationProcessed;
			this.BCType = _bCType;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// No PreDelete step runs. PostDelete runs after the statement whether or not the delete
		/// succeeded. Validation errors stop the delete before any SQL is built.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Validation.IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						result.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if (!result.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[ScannedItemData] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						result.AddResult("Delete", sqlResponse);
						this.PostDelete(result);
						// After a successful delete, SeqNum goes back to 0 and the audit values
						// are cleared. The object then counts as new, and a later Save would
						// insert its remaining column values as a fresh row with a new key.
						if (!sqlResponse.IsError)
						{
							this.SeqNum = _seqNum = 0;
							this._insertedBy = _insertedBy = "";
							this.InsertedBy = _insertedBy;
							this._insertedDateTime = _insertedDateTime = null;
							this.InsertedDateTime = _insertedDateTime;
							this._lastChangedBy = _lastChangedBy = "";
							this.LastChangedBy = _lastChangedBy;
							this._lastChangedDateTime = _lastChangedDateTime = null;
							this.LastChangedDateTime = _lastChangedDateTime;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result.AddResult("Delete", ex);
			}
			return result;
		}
		#endregion

		#region Misc Methods
		public override string ToString()
		{
			return "ScannedItemData";
		}
		
		/// <summary>
		/// Identity is the key alone, so two objects loaded from the same row are equal even if
		/// their edits differ. Every unsaved instance has SeqNum 0, so all unsaved instances are
		/// equal to each other. A set or dictionary keyed on these objects would merge them into
		/// one entry.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null
				&& obj is ScannedItemData
				&& ((ScannedItemData)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Kept consistent with Equals by hashing the same SeqNum. If SeqNum changes after an
		/// insert or a delete, the object's hash changes while it is stored in a hash-based
		/// collection.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion 
		
		#region Column Sizes 
		/// <summary>
		/// Each name is the bare column name as it appears in BASE_QUERY and in the INSERT and
		/// UPDATE text.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Location = "Location";
		public static readonly string CN_ZENLAVOBarcodeStr = "ZENLAVOBarcodeStr";
		public static readonly string CN_ZENLAVOBarcode = "ZENLAVOBarcode";
		public static readonly string CN_Qty = "Qty";
		public static readonly string CN_IgnoreThisBarcode = "IgnoreThisBarcode";
		public static readonly string CN_QtyProcessed = "QtyProcessed";
		public static readonly string CN_LocationProcessed = "LocationProcessed";
		public static readonly string CN_BCType = "BCType";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		 /// <summary>
		 /// Each size is the declared length of the matching VarChar parameter in Save. Location is
		 /// declared with 12, ZENLAVOBarcodeStr with 20 and BCType with 1.
		 /// </summary>
		 public static readonly int LOCATION_SIZE = 12;
		 public static readonly int RFMSBARCODESTR_SIZE = 20;
		 public static readonly int BCTYPE_SIZE = 1;
		 public static readonly int INSERTEDBY_SIZE = 100;
		 public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
	}
}
