/*
 * Maps rows of the [dbo].[PriceEc] table to objects and back through ADO.NET commands. Each
 * instance keeps two copies of its columns: the public properties, which callers edit, and private
 * underscore fields holding the values last read from the database. Rows are loaded through the
 * static getters, the reader constructor or Refresh, and each of these fills both copies. Save
 * compares the two copies to decide what to write, then calls Refresh so that database-assigned
 * values such as the audit columns replace the local ones. ResetFromCached and Delete also work
 * through the cached fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	#region Model
	/// <summary>
	/// Database Table: [dbo].[PriceEc]
	/// </summary>
	public class PriceEc : AbstractModel
	{
		#region Constants

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PriceEc).FullName);
		public static readonly string TABLE = "PriceEc";
		#region Database
		public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
		public static readonly string CN_SenderID = "SenderID";
		public static readonly string CN_AcctNum = "AcctNum";
		public static readonly string CN_Xtra = "Xtra";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		
		public static readonly int XTRA_SIZE = 469;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
		/// <summary>
		/// Columns are listed in a fixed order, and Init reads them by ordinal position. Changing
		/// the order here without changing Init would load values into the wrong properties.
		/// WITH(NOLOCK) lets these reads see uncommitted rows.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [PriceEc].[PriceListSeqNum],[PriceEc].[SenderID],[PriceEc].[AcctNum],[PriceEc].[Xtra],[PriceEc].[SeqNum],[PriceEc].[InsertedBy],[PriceEc].[InsertedDateTime],[PriceEc].[LastChangedBy],[PriceEc].[LastChangedDateTime] FROM [dbo].[PriceEc] WITH(NOLOCK) ";
		#endregion
		#region Static Methods
		/// <summary>
		/// Looks up the row for a price list. If no row matches, it returns an unsaved object that
		/// carries only that PriceListSeqNum, so a later Save inserts the row. It returns null only
		/// when an exception is thrown. If several rows match, only the first one the reader
		/// returns is used.
		/// </summary>
		public static PriceEc GetForPriceListSeqNum(int priceListSeqnum)
		{
			PriceEc ret = null;
			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					cm.CommandText = PriceEc.BASE_QUERY
						+ "WHERE [PriceListSeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cm, "@SeqNum", priceListSeqnum);
					using (SqlDataReader rs = cm.ExecuteReader())
					{
						if (rs.Read())
						{
							ret = new PriceEc(rs);
						}
					}

					if (ret == null)
					{
						// The internal constructor sets only the property, so the cached
						// _priceListSeqNum stays 0. This does not matter here, because with SeqNum
						// 0 the object goes through the insert path, which does not compare
						// against the cached fields.
						ret = new PriceEc(priceListSeqnum);
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ret = null;
			}

			return ret;
		}
		#endregion

		#region Members
		/// <summary>
		/// Cached copies of the columns as last loaded or saved. Save builds its UPDATE from the
		/// differences between these fields and the properties, and ResetFromCached restores the
		/// properties from them.
		/// </summary>
		private int _priceListSeqNum = 0;
		private string _senderID = "";
		private string _acctNum = "";
		private string _xtra = "";
		private int _seqNum = 0;
		private string _insertedBy = "";
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy = "";
		private DateTime? _lastChangedDateTime = null;
		#endregion
		#region Constructors
		internal PriceEc(int priceListSeqnum)
			:this()
		{
			this.PriceListSeqNum = priceListSeqnum;
		}
		public PriceEc()
		{
			// Each assignment sets both the property and its cached field, so a new object starts
			// with no pending changes and SeqNum 0. That makes ExistsInDatabase false and routes
			// the first Save to the INSERT.
			this.PriceListSeqNum  = _priceListSeqNum = 0;
			this.SenderID  = _senderID = "";
			this.AcctNum  = _acctNum = "";
			this.Xtra  = _xtra = "";
			this.SeqNum  = _seqNum = 0;
			this.InsertedBy  = _insertedBy = "";
			this.InsertedDateTime  = _insertedDateTime = null;
			this.LastChangedBy  = _lastChangedBy = "";
			this.LastChangedDateTime  = _lastChangedDateTime = null;
		
			this.AddOnInit(true);
		}
		/// <summary>
		/// Clone Constructor
		/// </summary>
		public PriceEc(PriceEc priceec, bool clearPrimaryKey = true)
			:this()
		{
			if (priceec != null)
			{
				this.PriceListSeqNum  = _priceListSeqNum = priceec.PriceListSeqNum;
				this.SenderID  = _senderID = priceec.SenderID;
				this.AcctNum  = _acctNum = priceec.AcctNum;
				this.Xtra  = _xtra = priceec.Xtra;
				if (!clearPrimaryKey)
					this.SeqNum  = _seqNum = priceec.SeqNum;
				this.InsertedBy  = _insertedBy = priceec.InsertedBy;
				this.InsertedDateTime  = _insertedDateTime = priceec.InsertedDateTime;
				this.LastChangedBy  = _lastChangedBy = priceec.LastChangedBy;
				this.LastChangedDateTime  = _lastChangedDateTime = priceec.LastChangedDateTime;
			
				this.AddOnInit(false);
			}
		}
		internal PriceEc(SqlDataReader rs)
			:this()
		{
			this.Init(rs);
			this.AddOnInit(false);
		}
		/// <summary>
		/// Ordinals 0 to 8 follow the column order in BASE_QUERY. The string columns are read with
		/// GetString, which throws on a database NULL. The two date columns go through
		/// GetNullableDate instead.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.PriceListSeqNum = _priceListSeqNum = rs.GetInt32(0);
			this.SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.AcctNum = _acctNum = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.Xtra = _xtra = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.SeqNum = _seqNum = rs.GetInt32(4);
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
		
		}
		/// <summary>
		/// Copy RecordSet
		/// </summary>
		public void Merge(PriceEc priceec)
		{
			if (priceec != null)
			{
				this.PriceListSeqNum = priceec.PriceListSeqNum;
				this.SenderID = priceec.SenderID;
				this.AcctNum = priceec.AcctNum;
				this.Xtra = priceec.Xtra;
				this.InsertedBy = priceec.InsertedBy;
				this.InsertedDateTime = priceec.InsertedDateTime;
				this.LastChangedBy = priceec.LastChangedBy;
				this.LastChangedDateTime = priceec.LastChangedDateTime;
			}
			this.AddOnInit(false);
		}
		#endregion
		#region Properties
		public int PriceListSeqNum { get; set; }
		public string SenderID { get; set; }
		public string AcctNum { get; set; }
		public string Xtra { get; set; }
		/// <summary>
		/// The key and the audit columns have internal setters. They are filled from database reads
		/// rather than by callers, and Save never writes them.
		/// </summary>
		public int SeqNum { get; internal set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		#region Savers
		public override bool ExistsInDatabase
		{
			// SeqNum is the row's identity value, and 0 means the row has not been inserted yet.
			// Delete resets it to 0 after it succeeds.
			get { return (this.SeqNum != 0);  }
		}

		public override bool IsInsert
		{
			get { return (!this.ExistsInDatabase); }
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// Returns a response list and does not throw. Validation errors stop the write, and
		/// exceptions are logged and added to the list. Passing skipValidation skips the validator,
		/// but PreSave and PostSave still run.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList orl = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						this.PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!orl.IsError)
						{
							bool isStart = true;
							bool needsCommit = false;
							cm.CommandText = "UPDATE [dbo].[PriceEc] SET ";

							// Only properties that differ from their cached values are added to
							// SET. For example, if SenderID changes from "A" to "B" and nothing
							// else changes, the command becomes "UPDATE [dbo].[PriceEc] SET
							// [SenderID]=@SenderID WHERE ..." with a single parameter.
							if (this.PriceListSeqNum != this._priceListSeqNum)
							{
								cm.CommandText += (isStart ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
								SqlHelper.AddWithValue(cm, "@PriceListSeqNum", this.PriceListSeqNum);
								needsCommit = true;
								isStart = false;
							}
							if (this.SenderID != this._senderID)
							{
								cm.CommandText += (isStart ? "" : ",") + "[SenderID]=@SenderID";
								SqlHelper.AddWithValue(cm, "@SenderID", SqlDbType.Char, 15, AbstractModel.EvalSqlString(/* is null */ false, /* allow empty*/ true, this.SenderID));
								needsCommit = true;
								isStart = false;
							}
							if (this.AcctNum != this._acctNum)
							{
								cm.CommandText += (isStart ? "" : ",") + "[AcctNum]=@AcctNum";
								SqlHelper.AddWithValue(cm, "@AcctNum", SqlDbType.Char, 30, AbstractModel.EvalSqlString(/* is null */ false, /* allow empty*/ true, this.AcctNum));
								needsCommit = true;
								isStart = false;
							}
							if (this.Xtra != this._xtra)
							{
								cm.CommandText += (isStart ? "" : ",") + "[Xtra]=@Xtra";
								SqlHelper.AddWithValue(cm, "@Xtra", SqlDbType.VarChar, XTRA_SIZE, AbstractModel.EvalSqlString(/* is null */ false, /* allow empty*/ true, this.Xtra));
								needsCommit = true;
								isStart = false;
							}

							// The row must still have the LastChangedDateTime this object last
							// read. If another writer has changed the row since then, the WHERE
							// clause matches nothing.
							cm.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cm, "@SeqNum", this.SeqNum);
							if (LastChangedDateTime == null)
							{
								// A separate IS NULL test is used because "= NULL" never matches
								// in SQL.
								cm.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cm, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}
							// When no property has changed, the partly built command is never
							// executed and no Refresh happens. PostSave still runs.
							if (needsCommit)
							{
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cm, 1);
								orl.AddResult("Save", sr);
								if (!sr.IsError)
								{
									this.Refresh();
								}
							}
							this.PostSave(orl, skipValidation);
						}
					}
					else
					{
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!orl.IsError)
						{
							// Start the INSERT...
							cm.CommandText = "INSERT INTO [dbo].[PriceEc] ([PriceListSeqNum],[SenderID],[AcctNum],[Xtra]) VALUES (@PriceListSeqNum,@SenderID,@AcctNum,@Xtra)";
							SqlHelper.AddWithValue(cm, "@PriceListSeqNum", this.PriceListSeqNum);
							SqlHelper.AddWithValue(cm, "@SenderID", SqlDbType.Char, 15, AbstractModel.EvalSqlString(/* is null */ false, /* allow empty*/ true, this.SenderID));
							SqlHelper.AddWithValue(cm, "@AcctNum", SqlDbType.Char, 30, AbstractModel.EvalSqlString(/* is null */ false, /* allow empty*/ true, this.AcctNum));
							SqlHelper.AddWithValue(cm, "@Xtra", SqlDbType.VarChar, XTRA_SIZE, AbstractModel.EvalSqlString(/* is null */ false, /* allow empty*/ true, this.Xtra));

							// Only the four editable columns are inserted. SeqNum comes back as
							// the identity value, and the following Refresh loads the audit
							// columns and fills the cached fields.
							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cm);
							orl.AddResult("Save", sr);
							if (!sr.IsError)
							{
								this.SeqNum = sr.Identity;
								this.Refresh();
							}
							this.PostSave(orl, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// If the exception happens before orl is assigned, a list is created here
				// to carry it.
				if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", ex);
			}

			return orl;
		}
		#endregion
		#region Static Selecters

		/// <summary>
		/// Reselects this PriceEc based on its primary key(s). If this method returns false, 
		/// you should assume that this object has been deleted from the database.  
		/// Remember to check the return value!
		/// </summary>
		/// <returns>True on success, false on failure.</returns>
		public override bool Refresh()
		{
			bool ret = false;
			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					cm.CommandText = PriceEc.BASE_QUERY
						+ "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cm, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cm.ExecuteReader())
					{
						if (rs.Read())
						{
							this.Init(rs);
							ret = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Returns null both when no row has that SeqNum and when the query throws.
		/// </summary>
		public static PriceEc Get(int SeqNum)
		{
			PriceEc ret = null;
			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					cm.CommandText = PriceEc.BASE_QUERY
						+ "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cm, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cm.ExecuteReader())
					{
						if (rs.Read())
						{
							ret = new PriceEc(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ret = null;
			}

			return ret;
		}

		/// <summary>
		/// AddSqlInClause appends the condition on [SeqNum] and its parameters to the WHERE clause.
		/// Rows come back in reader order, not in the order of the list, and a failure returns an
		/// empty list rather than null.
		/// </summary>
		public static List<PriceEc> Get(List<int> SeqNum)
		{
			List<PriceEc> ret = new List<PriceEc>();
			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					cm.CommandText = PriceEc.BASE_QUERY
						+ "WHERE ";
					SqlHelper.AddSqlInClause<int>(cm, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cm.ExecuteReader())
					{
						while (rs.Read())
						{
							ret.Add(new PriceEc(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ret = new List<PriceEc>();
			}

			return ret;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Resets all changes made to this object back to the values read from the Database
		/// </summary>
		public void ResetFromCached()
		{
			this.PriceListSeqNum = this._priceListSeqNum;
			this.SenderID = this._senderID;
			this.AcctNum = this._acctNum;
			this.Xtra = this._xtra;
			this.SeqNum = this._seqNum;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}
		/// <summary>
		/// The DELETE matches on SeqNum alone, with no LastChangedDateTime check. PostDelete runs
		/// whether or not the statement reported an error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						orl.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!orl.IsError)
					{
						cm.CommandText = "DELETE FROM [dbo].[PriceEc] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cm, "@SeqNum", SeqNum);

						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cm);
						orl.AddResult("Delete", sr);

						this.PostDelete(orl);

						if (!sr.IsError)
						{
							// Clearing the key and the audit fields makes ExistsInDatabase false.
							// The editable properties are kept, so a later Save inserts them again
							// as a new row.
							this.SeqNum = this._seqNum = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				orl.AddResult("Delete", ex);
			}

			return orl;
		}
		#endregion

		#region Base method Overrides
		public override string  ToString() 
		{
			return "PriceEc";
		}
		/// <summary>
		/// Is this PriceEc object equal to the one passed in
		/// </summary>
		public override bool  Equals(object obj) 
		{
			// Equality depends only on SeqNum, so any two unsaved objects, both with SeqNum 0,
			// compare equal. This matches GetHashCode below.
			return (obj != null
				&& obj is PriceEc
				&& (((PriceEc)obj).SeqNum == this.SeqNum)
				);
		}

		/// <summary>
		/// Get a unique int based upon the value of this object
		/// </summary>
		public override int  GetHashCode() 
		{
			return SeqNum.GetHashCode(); 
		}
		#endregion
	}
#endregion // (AUTO-GENERATED) Model
}
