/*
 * Maps one row of the RXE_Exception_PricelistXRef table, which pairs an ExceptionSeqNum with a
 * PriceListSeqNum, to an object that can be loaded, saved and deleted. Each column has two copies:
 * a public property holding the current value, and a private underscore field holding the value
 * last read from or written to the database. Reads go through BASE_QUERY and Init, which set both
 * copies. Save compares the two copies to decide which columns to update, then calls Refresh so
 * they match again, and ResetFromCached undoes unsaved edits by copying the fields back into the
 * properties.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	public class RXE_Exception_PricelistXRef : AbstractModel
	{
		#region Constants
		
		/// <summary>
		/// Every caught database exception in this class is logged here before being swallowed or
		/// returned in a response list.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(RXE_Exception_PricelistXRef).FullName);
		public static readonly string TABLE = "RXE_Exception_PricelistXRef";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_ExceptionSeqNum = "ExceptionSeqNum";
		public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;


		/// <summary>
		/// Init reads columns by position, so the column order in this SELECT must stay in step
		/// with the ordinals 0 to 6 there. The trailing space lets callers append a WHERE clause
		/// directly, and WITH(NOLOCK) means reads can see uncommitted rows.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [RXE_Exception_PricelistXRef].[SeqNum],[RXE_Exception_PricelistXRef].[ExceptionSeqNum],[RXE_Exception_PricelistXRef].[PriceListSeqNum],[RXE_Exception_PricelistXRef].[InsertedBy],[RXE_Exception_PricelistXRef].[InsertedDateTime],[RXE_Exception_PricelistXRef].[LastChangedBy],[RXE_Exception_PricelistXRef].[LastChangedDateTime] FROM [dbo].[RXE_Exception_PricelistXRef] WITH(NOLOCK) ";
		#endregion

		/// <summary>
		/// These fields cache the database values and are the baseline Save compares against; only
		/// Init, the constructors and Delete write them.
		/// </summary>
		private int _seqNum;
		private int _exceptionSeqNum;
		private int _priceListSeqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;


		//==================================================
		//Constructor(s)
		//==================================================

		public RXE_Exception_PricelistXRef() : base()
		{
			SeqNum = _seqNum = 0;
			ExceptionSeqNum = _exceptionSeqNum = 0;
			PriceListSeqNum = _priceListSeqNum = 0;
			InsertedBy = _insertedBy = "";
			this._insertedDateTime = this.InsertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			this._lastChangedDateTime = this.LastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey left true, the copy keeps SeqNum 0, so ExistsInDatabase is false
		/// and its first Save inserts a new row holding the same pair. A null source leaves the
		/// defaults set by this().
		/// </summary>
		public RXE_Exception_PricelistXRef(RXE_Exception_PricelistXRef rxe_exception_pricelistxref, bool clearPrimaryKey = true) : this()
		{
			if(rxe_exception_pricelistxref != null)
			{
				if(!clearPrimaryKey){	SeqNum = _seqNum = rxe_exception_pricelistxref.SeqNum; }
				ExceptionSeqNum = _exceptionSeqNum = rxe_exception_pricelistxref.ExceptionSeqNum;
				PriceListSeqNum = _priceListSeqNum = rxe_exception_pricelistxref.PriceListSeqNum;
				InsertedBy = _insertedBy = rxe_exception_pricelistxref.InsertedBy;
				_insertedDateTime = InsertedDateTime = rxe_exception_pricelistxref.InsertedDateTime;
				LastChangedBy = _lastChangedBy = rxe_exception_pricelistxref.LastChangedBy;
				_lastChangedDateTime = LastChangedDateTime = rxe_exception_pricelistxref.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used only by the Get methods, with a reader already positioned on a row.
		/// </summary>
		internal RXE_Exception_PricelistXRef(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Sets each property and its cached field together, so a freshly loaded object has no
		/// pending changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			ExceptionSeqNum = _exceptionSeqNum = rs.GetInt32(1);
			PriceListSeqNum = _priceListSeqNum = rs.GetInt32(2);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
		}

		/// <summary>
		/// Copies every value except SeqNum into the properties only, leaving the cache untouched,
		/// so a later Save sees the merged pair as changes to write to this object's own row.
		/// </summary>
		public void Merge(RXE_Exception_PricelistXRef rxe_exception_pricelistxref)
		{
			if(rxe_exception_pricelistxref != null)
			{
				ExceptionSeqNum = rxe_exception_pricelistxref.ExceptionSeqNum;
				PriceListSeqNum = rxe_exception_pricelistxref.PriceListSeqNum;
				InsertedBy = rxe_exception_pricelistxref.InsertedBy;
				InsertedDateTime = rxe_exception_pricelistxref.InsertedDateTime;
				LastChangedBy = rxe_exception_pricelistxref.LastChangedBy;
				LastChangedDateTime = rxe_exception_pricelistxref.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		
		//==================================================
		//Properties
		//==================================================
		
		public int SeqNum { get; internal set; }
		public int ExceptionSeqNum { get; set; }
		public int PriceListSeqNum { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		
		/// <summary>
		/// SeqNum 0 marks a row that has not been inserted; Save uses this to choose between UPDATE
		/// and INSERT.
		/// </summary>
		public override bool ExistsInDatabase{get {return (SeqNum != 0);}}
		public override bool IsInsert {get {return !ExistsInDatabase;}}
		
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
		
		

		#region Public Methods
		//==================================================
		//Public Methods
		//==================================================
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList responses = null;
			IDataValidator dv = null;
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					if(ExistsInDatabase)
					{
						//UPDATE
						responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(responses, skipValidation);
						if(!skipValidation) 
						{
							dv = GetDataValidator();
							responses.Validation = dv.Validate(ModelOperation.Update);
						}
						if(!responses.IsError)
						{
							// Only the two pair columns can be updated; the audit columns are
							// never written here. For example, if PriceListSeqNum moved from 5 to
							// 7 and ExceptionSeqNum is unchanged, the text becomes SET
							// [PriceListSeqNum]=@PriceListSeqNum.
							bool isFirstParam = true;
							bool hasChange = false;
							cmd.CommandText = "UPDATE [dbo].[RXE_Exception_PricelistXRef] SET ";

							if(ExceptionSeqNum != _exceptionSeqNum)
							{
								cmd.CommandText += (isFirstParam?"":",") + "[ExceptionSeqNum]=@ExceptionSeqNum";
								SqlHelper.AddWithValue(cmd, "@ExceptionSeqNum", ExceptionSeqNum);
								hasChange = true;
								isFirstParam = false;
							}
							if(PriceListSeqNum != _priceListSeqNum)
							{
								cmd.CommandText += (isFirstParam?"":",") + "[PriceListSeqNum]=@PriceListSeqNum";
								SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
								hasChange = true;
								isFirstParam = false;
							}
							
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// The row is matched on its current LastChangedDateTime as well as
							// SeqNum, so if another writer has changed the row since it was
							// loaded, no row matches and the update does not apply.
							if(!LastChangedDateTime.HasValue)
							{
								cmd.CommandText  += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText  += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}
							
							// When nothing changed, no SQL runs and Refresh is skipped, but
							// PostSave is still called.
							if(hasChange)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								responses.AddResult("Save", sqlResponse);
								// Refresh reloads the row, which resets the cache and picks up the
								// new LastChangedDateTime that the next update will match on.
								if(!sqlResponse.IsError) { Refresh(); }
							}
							PostSave(responses, skipValidation);
						}
					}
					else
					{
						//INSERT
						responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(responses, skipValidation);
						if(!skipValidation) 
						{
							dv = GetDataValidator();
							responses.Validation = dv.Validate(ModelOperation.Insert);
						}
						if(!responses.IsError)
						{
							// Only the pair is sent; SeqNum comes back as the identity value.
							cmd.CommandText = "INSERT INTO [dbo].[RXE_Exception_PricelistXRef] ([ExceptionSeqNum],[PriceListSeqNum]) VALUES (@ExceptionSeqNum,@PriceListSeqNum)";

							SqlHelper.AddWithValue(cmd, "@ExceptionSeqNum", ExceptionSeqNum);
							SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);

							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							responses.AddResult("Save", sqlResponse);
							// SeqNum must be set before Refresh, which looks the row up by it,
							// loading the audit columns this class never writes.
							if(!sqlResponse.IsError) { 
								SeqNum = sqlResponse.Identity; 
								Refresh(); 
							}
							PostSave(responses, skipValidation);
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				// If the exception comes before responses is assigned, a list is created here to
				// carry it.
				if(responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				responses.AddResult("Save", e);
			}
			return responses;
		}

		/// <summary>
		/// Returns false both when no row has this SeqNum and when the query throws. In either case
		/// the current values are left as they were.
		/// </summary>
		public override bool Refresh()
		{
			bool found = false;
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							Init(rs);
							found = true;
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				found = false;
			}
			return found;
		}

		
		/// <summary>
		/// Returns null when no row matches or when an error occurs, so callers cannot tell the two
		/// cases apart.
		/// </summary>
		public static RXE_Exception_PricelistXRef Get(int SeqNum)
		{
			RXE_Exception_PricelistXRef rxe_exception_pricelistxref = null;
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							rxe_exception_pricelistxref = new RXE_Exception_PricelistXRef(rs);
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				rxe_exception_pricelistxref = null;
			}
			return rxe_exception_pricelistxref;
		}


		/// <summary>
		/// Returns one object per matching row. Ids with no row are simply absent, and row order is
		/// not set by the query. On any error, the rows read so far are dropped and an empty list
		/// is returned.
		/// </summary>
		public static List<RXE_Exception_PricelistXRef> Get(List<int> SeqNum)
		{
			List<RXE_Exception_PricelistXRef> rxe_exception_pricelistxrefList = new List<RXE_Exception_PricelistXRef>();
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						while(rs.Read())
						{
							rxe_exception_pricelistxrefList.Add(new RXE_Exception_PricelistXRef(rs));
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				rxe_exception_pricelistxrefList = new List<RXE_Exception_PricelistXRef>();
			}
			return rxe_exception_pricelistxrefList;
		}


		/// <summary>
		/// Discards edits made since the last load or save. It also restores SeqNum, undoing an id
		/// cleared by hand.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			ExceptionSeqNum = _exceptionSeqNum;
			PriceListSeqNum = _priceListSeqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Unlike Save, the response list is created before the try block, so the catch can
			// always add to it.
			OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dv = null;
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					if(!skipValidation) 
					{
						dv = GetDataValidator();
						responses.Validation = dv.Validate(ModelOperation.Delete);
					}
					if(!responses.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[RXE_Exception_PricelistXRef] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						responses.AddResult("Delete", sqlResponse);
						// PostDelete runs whether or not the delete succeeded.
						PostDelete(responses);
						if(!sqlResponse.IsError)
						{
							// Clearing SeqNum makes ExistsInDatabase false, so a later Save
							// inserts a new row. ExceptionSeqNum and PriceListSeqNum are kept, so
							// that insert recreates the same pair.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							this._insertedDateTime = InsertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							this._lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				responses.AddResult("Delete", e);
			}
			return responses;
		}
		#endregion

		#region Common Methods
		
		public override string ToString() { return "RXE_Exception_PricelistXRef"; }
		
		/// <summary>
		/// Identity is SeqNum alone. Any two unsaved instances, both with SeqNum 0, compare equal
		/// and share a hash code, whatever pair they hold.
		/// </summary>
		public override bool Equals(Object obj)
		{ 
			return ((obj != null) && (obj is RXE_Exception_PricelistXRef)  && (((RXE_Exception_PricelistXRef)obj).SeqNum == this.SeqNum));
		}
		
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion
	}
}
