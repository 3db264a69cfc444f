using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Utility;
// ALL CUSTOM USING STATEMENTS SHOULD BE PLACED BELOW THIS LINE FOR PROPER CODE GENERATION
namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Model for ItemBarcodeAdjust.
	/// This file was generated with ZENLAVO's Code Generator.
	/// ModelName: ItemBarcodeAdjust
	/// Table:     ItemBarcodeAdjust
	/// </summary>
	public class ItemBarcodeAdjust : AbstractModel
	{
		#region Static Variables & Constants
		// LOGGER
		static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ItemBarcodeAdjust).FullName);
		// TABLE NAME
		public static readonly string TABLE = "ItemBarcodeAdjust";
		// COLUMN NAMES
		public static readonly string CN_SEQNUM = "SEQNUM";
		public static readonly string CN_RFMSBARCODE = "RFMSBARCODE";
		public static readonly string CN_SYSTEMREFNUM = "SYSTEMREFNUM";
		public static readonly string CN_ADJUSTAMT = "ADJUSTAMT";
		public static readonly string CN_LOCATION = "LOCATION";
		public static readonly string CN_CANTADJUST = "CANTADJUST";
		public static readonly string CN_BARCODESTR = "BARCODESTR";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		// FIELD SIZES
		public static readonly int LOCATION_SIZE = 12;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion //Static Variables & Constants
		#region Cached Values
		private int _sEQNUM;
		private int _rFMSBARCODE;
		private int _sYSTEMREFNUM;
		private Double _aDJUSTAMT;
		private string _lOCATION;
		private bool _cANTADJUST;
		private string _bARCODESTR;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion //Cached Values
		#region Static Methods
		// SQL QUERY FOR SELECTS
		internal static string BASE_QUERY = "SELECT [ItemBarcodeAdjust].[SEQNUM],[ItemBarcodeAdjust].[RFMSBARCODE],[ItemBarcodeAdjust].[SYSTEMREFNUM],[ItemBarcodeAdjust].[ADJUSTAMT],[ItemBarcodeAdjust].[LOCATION],[ItemBarcodeAdjust].[CANTADJUST],[ItemBarcodeAdjust].[BARCODESTR],[ItemBarcodeAdjust].[InsertedBy],[ItemBarcodeAdjust].[InsertedDateTime],[ItemBarcodeAdjust].[LastChangedBy],[ItemBarcodeAdjust].[LastChangedDateTime] FROM [dbo].[ItemBarcodeAdjust] WITH(NOLOCK) ";
		/// <summary>
		/// Get a single ItemBarcodeAdjust for the passed in identifying information.
		/// </summary>
		/// <param name="SEQNUM">See class property for info.</param>
		/// <returns></returns>
		public static ItemBarcodeAdjust Get(int SEQNUM)
		{
			// Returns null both when no row has this SEQNUM and when the query fails; a failure is
			// only logged.
			ItemBarcodeAdjust itembarcodeadjustReturn = null;
			try
			{
				using (SqlCommand myCommand = DbLogon.SqlCommand)
				{
					myCommand.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
					SqlHelper.AddWithValue(myCommand, "@SEQNUM", SEQNUM);
					using (SqlDataReader rs = myCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							itembarcodeadjustReturn = new ItemBarcodeAdjust(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				itembarcodeadjustReturn = null;
			}
			return itembarcodeadjustReturn;
		}// end Get() //End Method Get
		/// <summary>
		/// Get a multiple ItemBarcodeAdjusts for the passed in identifying information.
		/// </summary>
		/// <param name="SEQNUM">See class property for info.</param>
		/// <returns></returns>
		public static List<ItemBarcodeAdjust> Get(List<int> SEQNUM)
		{
			// Returns an empty list on failure, so an error cannot be told apart from no matches.
			List<ItemBarcodeAdjust> itembarcodeadjustsReturn = new List<ItemBarcodeAdjust>();
			try
			{
				using (SqlCommand myCommand = DbLogon.SqlCommand)
				{
					myCommand.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(myCommand, "@Param", "[SEQNUM]", SEQNUM, false, false);
					using (SqlDataReader rs = myCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							itembarcodeadjustsReturn.Add(new ItemBarcodeAdjust(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				itembarcodeadjustsReturn = new List<ItemBarcodeAdjust>();
			}
			return itembarcodeadjustsReturn;
		}// end Get() //End Method Get
		#endregion //Static Methods
		#region Constructor
		/// <summary>
		/// Creates a new ItemBarcodeAdjust object and initializes its values to internal
		/// default values.
		/// </summary>
		public ItemBarcodeAdjust()
		{
			this._sEQNUM = 0;
			this.SEQNUM = 0; // reset in the Init() method
			this._rFMSBARCODE = 0;
			this.RFMSBARCODE = 0; // reset in the Init() method
			this._sYSTEMREFNUM = 0;
			this.SYSTEMREFNUM = 0; // reset in the Init() method
			this._aDJUSTAMT = 0;
			this.ADJUSTAMT = 0; // reset in the Init() method
			this._lOCATION = string.Empty;
			this.LOCATION = string.Empty; // reset in the Init() method
			this._cANTADJUST = false;
			this.CANTADJUST = false; // reset in the Init() method
			this._bARCODESTR = string.Empty;
			this.BARCODESTR = string.Empty; // reset in the Init() method
			this._insertedBy = string.Empty;
			this.InsertedBy = string.Empty; // reset in the Init() method
			this._insertedDateTime = null;
			this.InsertedDateTime = null; // reset in the Init() method
			this._lastChangedBy = string.Empty;
			this.LastChangedBy = string.Empty; // reset in the Init() method
			this._lastChangedDateTime = null;
			this.LastChangedDateTime = null; // reset in the Init() method
			// CALL USER DEFINED INIT METHOD
			AddOnInit(true);
		}
		/// <summary>
		/// Creates a new ItemBarcodeAdjust object that is an exact replica of the given object.
		/// </summary>
		public ItemBarcodeAdjust(ItemBarcodeAdjust itembarcodeadjust, bool clearPrimaryKey = true) :
			this()
		{
			// A null source leaves the defaults from the parameterless constructor, and
			// AddOnInit(false) is skipped.
			if (itembarcodeadjust == null)
			{
				return;
			}
			// With clearPrimaryKey true the copy keeps SEQNUM 0, so saving it inserts a new row
			// instead of updating the source row.
			if (!clearPrimaryKey)
			{
				this._sEQNUM = itembarcodeadjust.SEQNUM;
				this.SEQNUM = this._sEQNUM;
			}
			this._rFMSBARCODE = itembarcodeadjust.RFMSBARCODE;
			this.RFMSBARCODE = this._rFMSBARCODE;
			this._sYSTEMREFNUM = itembarcodeadjust.SYSTEMREFNUM;
			this.SYSTEMREFNUM = this._sYSTEMREFNUM;
			this._aDJUSTAMT = itembarcodeadjust.ADJUSTAMT;
			this.ADJUSTAMT = this._aDJUSTAMT;
			this._lOCATION = itembarcodeadjust.LOCATION;
			this.LOCATION = this._lOCATION;
			this._cANTADJUST = itembarcodeadjust.CANTADJUST;
			this.CANTADJUST = this._cANTADJUST;
			this._bARCODESTR = itembarcodeadjust.BARCODESTR;
			this.BARCODESTR = this._bARCODESTR;
			this._insertedBy = itembarcodeadjust.InsertedBy;
			this.InsertedBy = this._insertedBy;
			this._insertedDateTime = itembarcodeadjust.InsertedDateTime;
			this.InsertedDateTime = this._insertedDateTime;
			this._lastChangedBy = itembarcodeadjust.LastChangedBy;
			this.LastChangedBy = this._lastChangedBy;
			this._lastChangedDateTime = itembarcodeadjust.LastChangedDateTime;
			this.LastChangedDateTime = this._lastChangedDateTime;
			// CALL USER DEFINED INIT METHOD
			AddOnInit(false);
		}// end ItemBarcodeAdjust(ItemBarcodeAdjust itembarcodeadjust, bool clearPrimaryKey = true) //End Method ItemBarcodeAdjust
		/// <summary>
		/// Creates a new ItemBarcodeAdjust object initialized with the passed in SqlDataReader object.
		///
		/// NOTES:
		/// (1) The SqlDataReader is initially in the "nowhere" position so the first call to Read()
		///     will actually just go to the first record.
		/// (2) This method will not do any work if the reader is not valid.
		/// </summary>
		internal ItemBarcodeAdjust(SqlDataReader rs) :
			this()
		{
			Init(rs);
			// CALL USER DEFINED INIT METHOD
			AddOnInit(false);
		}// end ItemBarcodeAdjust(SqlDataReader rs) //End Method ItemBarcodeAdjust
		/// <summary>
		/// Initializes the object with the passed in SqlDataReader object.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Column ordinals follow the order of the columns in BASE_QUERY; changing that order
			// needs matching changes here.
			this.SEQNUM = this._sEQNUM = rs.GetInt32(0);
			this.RFMSBARCODE = this._rFMSBARCODE = rs.GetInt32(1);
			this.SYSTEMREFNUM = this._sYSTEMREFNUM = rs.GetInt32(2);
			this.ADJUSTAMT = this._aDJUSTAMT = rs.GetDouble(3);
			// The cached fields are set together with the properties, so a load resets both the
			// current values and the baseline used for change detection.
			this.LOCATION = this._lOCATION = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			// CANTADJUST is stored as a byte and read here as bool, with false as the fallback.
			this.CANTADJUST = this._cANTADJUST = Utilities.ConvertType<bool>(rs.GetByte(5), false);
			this.BARCODESTR = this._bARCODESTR = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
			this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
		}// end Init(SqlDataReader rs) //End Method Init
		#endregion //Constructor
		#region Populate Methods
		#endregion //Populate Methods
		#region Public Methods
		/// <summary>
		/// Merge properties from the passed in object with the current object.
		/// </summary>
		/// <param name=itembarcodeadjust></param>
		public void Merge(ItemBarcodeAdjust itembarcodeadjust)
		{
			if (itembarcodeadjust != null)
			{
				// SEQNUM is not merged, so the target keeps its identity and its cached baseline;
				// the merged values then appear as changes on the next Save.
				this.RFMSBARCODE = itembarcodeadjust.RFMSBARCODE;
				this.SYSTEMREFNUM = itembarcodeadjust.SYSTEMREFNUM;
				this.ADJUSTAMT = itembarcodeadjust.ADJUSTAMT;
				this.LOCATION = itembarcodeadjust.LOCATION;
				this.CANTADJUST = itembarcodeadjust.CANTADJUST;
				this.BARCODESTR = itembarcodeadjust.BARCODESTR;
				this.InsertedBy = itembarcodeadjust.InsertedBy;
				this.InsertedDateTime = itembarcodeadjust.InsertedDateTime;
				this.LastChangedBy = itembarcodeadjust.LastChangedBy;
				this.LastChangedDateTime = itembarcodeadjust.LastChangedDateTime;
			}
			// CALL USER DEFINED INIT METHOD
			AddOnInit(false);
		}// end Merge(ItemBarcodeAdjust itembarcodeadjust) //End Method Merge
		#endregion //Public Methods
		#region Search Database Methods
		/// <summary>
		/// Refresh the data for this object from the database.  If the
		/// object was created new and not saved yet, then use the
		/// Get(...) method instead and return the response because the
		/// object could have been deleted since the last call.
		///
		/// Returns false if no refresh was done.
		/// </summary>
		public override bool Refresh()
		{
			bool result = false;
			try
			{
				using (SqlCommand myCommand = DbLogon.SqlCommand)
				{
					myCommand.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
					// ATTACH PARAMETER VALUES
					SqlHelper.AddWithValue(myCommand, "@SEQNUM", SEQNUM);
					using (SqlDataReader rs = myCommand.ExecuteReader())
					{
						// If the row is gone, nothing is changed and false is returned.
						if (rs.Read())
						{
							// Init overwrites any unsaved edits with the stored values.
							Init(rs);
							result = true;
						}
					}
				}//end using
			}
			catch (Exception e)
			{
				LOG.Error(e);
				result = false;
			}
			return result;
		}// end Refresh() //End Method Refresh
		///<summary>
		/// Resets all the properties of this model to the values it had
		/// after the last Get() or Refresh() call.
		///</summary>
		public void ResetFromCached()
		{
			// Drops unsaved edits by restoring the values cached at the last load or save.
			this.SEQNUM = this._sEQNUM;
			this.RFMSBARCODE = this._rFMSBARCODE;
			this.SYSTEMREFNUM = this._sYSTEMREFNUM;
			this.ADJUSTAMT = this._aDJUSTAMT;
			this.LOCATION = this._lOCATION;
			this.CANTADJUST = this._cANTADJUST;
			this.BARCODESTR = this._bARCODESTR;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}// end ResetFromCached() //End Method ResetFromCached
		#endregion //Search Database Methods
		#region Database Methods
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList response = null;
			Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand myCommand = DbLogon.SqlCommand)
				{
					// UPDATE
					//
					//
					if (this.ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);
						// DATA VALIDATION
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!response.IsError)
						{
							// first starts true and means "no comma yet": the first changed
							// column is written without a leading comma and sets it false, so each
							// later column gets one. For example, with only ADJUSTAMT and LOCATION
							// changed the text becomes "SET
							// [ADJUSTAMT]=@ADJUSTAMT,[LOCATION]=@LOCATION".
							bool first = true;
							bool originalValuesSet = false;
							myCommand.CommandText = "UPDATE [dbo].[ItemBarcodeAdjust] SET ";
							// CHECK EACH PROPERTY FOR CHANGES
							if (!this.RFMSBARCODE.Equals(this._rFMSBARCODE))
							{
								myCommand.CommandText += (first ? "" : ",") + "[RFMSBARCODE]=@RFMSBARCODE";
								SqlHelper.AddWithValue(myCommand, "@RFMSBARCODE", this.RFMSBARCODE);
								originalValuesSet = true;
								first = false;
							}
							if (!this.SYSTEMREFNUM.Equals(this._sYSTEMREFNUM))
							{
								myCommand.CommandText += (first ? "" : ",") + "[SYSTEMREFNUM]=@SYSTEMREFNUM";
								SqlHelper.AddWithValue(myCommand, "@SYSTEMREFNUM", this.SYSTEMREFNUM);
								originalValuesSet = true;
								first = false;
							}
							// ADJUSTAMT is a double compared exactly, so any difference in the
							// value counts as a change.
							if (this.ADJUSTAMT != this._aDJUSTAMT)
							{
								myCommand.CommandText += (first ? "" : ",") + "[ADJUSTAMT]=@ADJUSTAMT";
								SqlHelper.AddWithValue(myCommand, "@ADJUSTAMT", this.ADJUSTAMT);
								originalValuesSet = true;
								first = false;
							}
							if (this.LOCATION != this._lOCATION)
							{
								myCommand.CommandText += (first ? "" : ",") + "[LOCATION]=@LOCATION";
								SqlHelper.AddWithValue(myCommand, "@LOCATION", SqlDbType.VarChar, LOCATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LOCATION));
								originalValuesSet = true;
								first = false;
							}
							if (!this.CANTADJUST.Equals(this._cANTADJUST))
							{
								myCommand.CommandText += (first ? "" : ",") + "[CANTADJUST]=@CANTADJUST";
								SqlHelper.AddWithValue(myCommand, "@CANTADJUST", this.CANTADJUST);
								originalValuesSet = true;
								first = false;
							}
							if (this.BARCODESTR != this._bARCODESTR)
							{
								myCommand.CommandText += (first ? "" : ",") + "[BARCODESTR]=@BARCODESTR";
								SqlHelper.AddWithValue(myCommand, "@BARCODESTR", SqlDbType.Char, 99, AbstractBaseModel.EvalSqlString(false, true, this.BARCODESTR)); // 99=BARCODESTR MAX LENGTH
								originalValuesSet = true;
								first = false;
							}
							myCommand.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
							SqlHelper.AddWithValue(myCommand, "@SEQNUM", this.SEQNUM);
							// A null LastChangedDateTime cannot be compared with "=" in SQL, so a
							// never-changed row is matched with IS NULL instead.
							if (this.LastChangedDateTime == null)
							{
								myCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								// The WHERE on LastChangedDateTime makes this an optimistic
								// concurrency check: if another writer changed the row since it
								// was last read, no row matches and the expected count of 1 is not
								// met, so the save is reported as an error.
								myCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(myCommand, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							// With no changed column the SET clause would be empty and the SQL
							// invalid, so nothing is sent; PostSave still runs.
							if (originalValuesSet)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(myCommand, 1);
								response.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									// Refresh reloads the cached values and the new
									// LastChangedDateTime, so the next Save compares against the
									// row as it now stands.
									Refresh();
								}// end if (!sqlResponse.IsError) //End If
							}// end if (originalValuesSet) //End If
							PostSave(response, skipValidation);
						}// end if (!response.IsError) //End If
					}// end if (this.ExistsInDatabase) //End If
					 //
					 // INSERT
					else
					{
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						// DATA VALIDATION
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!response.IsError)
						{
							// SEQNUM is the identity and the audit columns are not listed, so the
							// database supplies them; Refresh then reads them back.
							myCommand.CommandText = "INSERT INTO [dbo].[ItemBarcodeAdjust] ([RFMSBARCODE],[SYSTEMREFNUM],[ADJUSTAMT],[LOCATION],[CANTADJUST],[BARCODESTR]) VALUES (@RFMSBARCODE,@SYSTEMREFNUM,@ADJUSTAMT,@LOCATION,@CANTADJUST,@BARCODESTR)";
							SqlHelper.AddWithValue(myCommand, "@RFMSBARCODE", this.RFMSBARCODE);
							SqlHelper.AddWithValue(myCommand, "@SYSTEMREFNUM", this.SYSTEMREFNUM);
							SqlHelper.AddWithValue(myCommand, "@ADJUSTAMT", this.ADJUSTAMT);
							SqlHelper.AddWithValue(myCommand, "@LOCATION", SqlDbType.VarChar, LOCATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LOCATION));
							SqlHelper.AddWithValue(myCommand, "@CANTADJUST", this.CANTADJUST);
							SqlHelper.AddWithValue(myCommand, "@BARCODESTR", SqlDbType.Char, 99, AbstractBaseModel.EvalSqlString(false, true, this.BARCODESTR)); // 99=BARCODESTR MAX LENGTH
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(myCommand);
							response.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// SEQNUM must be set from the new identity before Refresh, because
								// Refresh selects by SEQNUM; it also makes ExistsInDatabase true,
								// so the next Save is an update.
								this.SEQNUM = sqlResponse.Identity;
								Refresh();
							}
							PostSave(response, skipValidation);
						}// end if (!response.IsError) //End If
					}// end else (this.ExistsInDatabase) //End Else
				}// end using (SqlCommand myCommand = DbLogon.SqlCommand) //End Using
			}// end try
			catch (Exception e)
			{
				LOG.Error(e);
				// response is still null if the exception is thrown before an
				// OperationResponseList is created, for example while the command is obtained;
				// a list is created here to carry it.
				if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", e);
			}// end catch (Exception e) //End Catch
			return response;
		}// end Save() //End Method Save
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand myCommand = DbLogon.SqlCommand)
				{
					// DATA VALIDATION
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!response.IsError)
					{
						myCommand.CommandText = "DELETE FROM [dbo].[ItemBarcodeAdjust] WHERE [SEQNUM]=@SEQNUM";
						SqlHelper.AddWithValue(myCommand, "@SEQNUM", this.SEQNUM);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(myCommand);
						response.AddResult("Delete", sqlResponse);
						// PostDelete runs whether or not the delete succeeded; the local state is
						// cleared only on success.
						PostDelete(response);
						if (!sqlResponse.IsError)
						{
							// Clearing SEQNUM and the audit fields turns the object back into an
							// unsaved record, while its data fields stay, so saving it again
							// inserts a new row.
							this.SEQNUM = this._sEQNUM = 0;
							this.InsertedBy = this._insertedBy = string.Empty;
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = string.Empty;
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}// end if (!sqlResponse.IsError)
					}// end if (!response.IsError)
				}// end using (SqlCommand myCommand = DbLogon.SqlCommand)
			}// end try
			catch (Exception e)
			{
				LOG.Error(e);
				response.AddResult("Delete", e);
			}// end catch (Exception e)
			return response;
		}// end Delete() //End Method Delete
		#endregion //Database Methods
		#region CompareTo, ToString, Equals, GetHashCode
		// -------------------------------------------------
		// CompareTo, ToString, Equals, GetHashCode
		//
		//
		public override string ToString()
		{
			return "ItemBarcodeAdjust";
		}// end ToString() //End Method ToString
		public override bool Equals(object obj)
		{
			// Equality uses only SEQNUM, so any two unsaved objects (SEQNUM 0) are equal and share
			// a hash code.
			if (null != obj && obj is ItemBarcodeAdjust && ((ItemBarcodeAdjust)obj).SEQNUM.Equals(this.SEQNUM))
			{
				return true;
			}
			return false;
		}// end Equals(Object obj) //End Method Equals
		public override int GetHashCode()
		{
			return SEQNUM.GetHashCode();
		}// end GetHashCode() //End Method GetHashCode
		 //
		 // CompareTo, ToString, Equals, GetHashCode
		// -------------------------------------------------
		#endregion //CompareTo, ToString, Equals, GetHashCode
		#region Public Properties
		public int SEQNUM
		{
			// SEQNUM can be set only inside this assembly, so it comes from the database rather
			// than from callers.
			get; internal set;
		}  // end property SEQNUM
		public int RFMSBARCODE
		{
			get; set;
		}  // end property RFMSBARCODE
		public int SYSTEMREFNUM
		{
			get; set;
		}  // end property SYSTEMREFNUM
		public Double ADJUSTAMT
		{
			get; set;
		}  // end property ADJUSTAMT
		public string LOCATION
		{
			get; set;
		}  // end property LOCATION
		public bool CANTADJUST
		{
			get; set;
		}  // end property CANTADJUST
		public string BARCODESTR
		{
			get; set;
		}  // end property BARCODESTR
		public string InsertedBy
		{
			get; internal set;
		}  // end property InsertedBy
		public DateTime? InsertedDateTime
		{
			get; internal set;
		}  // end property InsertedDateTime
		public string LastChangedBy
		{
			get; internal set;
		}  // end property LastChangedBy
		public DateTime? LastChangedDateTime
		{
			get; internal set;
		}  // end property LastChangedDateTime
		#endregion // Public Properties
		#region Private/Protected Properties
		/// <summary>
		/// Returns true if this object already exists in the database.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// A SEQNUM of 0 means not yet saved, so a new object, a copy that clears the key,
				// and an object after Delete are all inserted on Save.
				return this.SEQNUM != 0;
			}
		}
		/// <summary>
		/// Returns true if this object is an insert when it is saved.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}
		/// <summary>
		/// Returns a string that identifies this object and its general values so that
		/// someone could find this object in the database.  The normal string value returned
		/// is the SEQNUM value, for example "5".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SEQNUM.ToString();
			}
		}// end DefaultFriendlyIdentity property //End Property DefaultFriendlyIdentity
		/// <summary>
		/// Returns the name of this object's data type.  For example, for the Customer
		/// model the name returned could be "Customer", etc.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}// end DefaultFriendlyName property //End Property DefaultFriendlyName
		#endregion // Private/Protected Properties
	}// end class ItemBarcodeAdjust //End Class
}// end Namespace
//end of file ./Model/Common/ItemBarcodeAdjust.cs
