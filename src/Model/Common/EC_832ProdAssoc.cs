using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Zenlavo.Utility;
using Zenlavo.Model.Validation;

using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Model for one row of EC_832ProdAssoc. Each public property has a private field twin that
	/// holds the value last loaded or saved; Save compares the two to decide which columns to
	/// update, and ResetFromCached copies the fields back.
	/// </summary>
	public class EC_832ProdAssoc : AbstractModel
	{
		// Static members 

		private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(EC_832ProdAssoc).FullName);

		/// <summary>
		/// TABLE denotes the Database table that this class represents.
		/// </summary>
		public static readonly string TABLE = "EC_832ProdAssoc";

		// Database column constants specifying table to avoid hardcoding column names.
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_ProdSeqNum = "ProdSeqNum";
		public static readonly string CN_AssocProdNum = "AssocProdNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		// Members for each database column

		private int _seqNum;
		private int _prodSeqNum;
		private string _assocProdNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		// Database column size constants
		public static readonly int ASSOCPRODNUM_SIZE = 30;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Gets the EC_832ProdAssoc list with the specified 832 product SeqNum
		/// </summary>
		/// <param name="ec832ProductSeqNum">The 832 product SeqNum to use to get the EC_832ProdAssoc list</param>
		/// <returns>EC_832ProdAssoc list with the specified 832 product SeqNum</returns>
		public static List<EC_832ProdAssoc> GetWith832ProductSeqNum(int ec832ProductSeqNum)
		{
			// Any failure is logged and yields an empty list, so callers cannot tell "no rows"
			// from "query failed".
			List<EC_832ProdAssoc> list = new List<EC_832ProdAssoc>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [ProdSeqNum]=@ProdSeqNum";
					SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ec832ProductSeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
							list.Add(new EC_832ProdAssoc(rs));
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<EC_832ProdAssoc>();
			}
			return list;
		}

		// Standard class constructors

		public EC_832ProdAssoc() : base()
		{
			// Property and cached field are set together so a new instance starts with no pending
			// changes.
			this.SeqNum = this._seqNum = 0;
			this.ProdSeqNum = this._prodSeqNum = 0;
			this.AssocProdNum = this._assocProdNum = "";
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;

			this.AddOnInit(true);
		}


		/// <summary>
		/// Copy constructor. By default SeqNum stays 0, so saving the copy inserts a new row rather
		/// than updating the source row.
		/// </summary>
		public EC_832ProdAssoc(EC_832ProdAssoc ec_832prodassoc, bool clearPrimaryKey = true) : this()
		{
			if (ec_832prodassoc != null)
			{
				if (!clearPrimaryKey)
					this.SeqNum = this._seqNum = ec_832prodassoc.SeqNum;
				this.ProdSeqNum = this._prodSeqNum = ec_832prodassoc.ProdSeqNum;
				this.AssocProdNum = this._assocProdNum = ec_832prodassoc.AssocProdNum;
				this.InsertedBy = this._insertedBy = ec_832prodassoc.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = ec_832prodassoc.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = ec_832prodassoc.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = ec_832prodassoc.LastChangedDateTime;

				// Runs only when a source was given; with null the instance stays as the
				// parameterless constructor left it.
				this.AddOnInit(false);
			}
		}


		internal EC_832ProdAssoc(SqlDataReader rs) : this()
		{
			this.Init(rs);
			this.AddOnInit(false);
		}


		/// <summary>
		/// Column ordinals follow the column order in BASE_QUERY; reordering either one breaks this
		/// mapping.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// GetInt32 and GetString throw on DB NULL, so these columns are read as non-nullable;
			// only the two dates go through the nullable helper.
			this.SeqNum = this._seqNum = rs.GetInt32(0);
			this.ProdSeqNum = this._prodSeqNum = rs.GetInt32(1);
			this.AssocProdNum = this._assocProdNum = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
		}


		/// <summary>
		/// Updates all attributes in the current instance with the passed attributes.
		/// Because SeqNum is the primary key, we do not update it.
		/// </summary>
		/// <param name="ec_832prodassoc">The EC_832ProdAssoc to use to update the current instance</param>
		public void Merge(EC_832ProdAssoc ec_832prodassoc)
		{
			// Only the properties change here, not the cached fields, so a later Save sees the
			// merged values as changes. InsertedBy and the dates are not written by Save.
			if (ec_832prodassoc != null)
			{
				this.ProdSeqNum = ec_832prodassoc.ProdSeqNum;
				this.AssocProdNum = ec_832prodassoc.AssocProdNum;
				this.InsertedBy = ec_832prodassoc.InsertedBy;
				this.InsertedDateTime = ec_832prodassoc.InsertedDateTime;
				this.LastChangedBy = ec_832prodassoc.LastChangedBy;
				this.LastChangedDateTime = ec_832prodassoc.LastChangedDateTime;
			}
			this.AddOnInit(false);
		}



		// Properties for accessing/setting each attribute 

		/// <summary>
		/// Set/get the SeqNum.		 
		/// </summary>
		public int SeqNum { get; internal set; }

		/// <summary>
		/// Set/get the ProdSeqNum.		 
		/// </summary>
		public int ProdSeqNum { get; set; }

		/// <summary>
		/// Set/get the AssocProdNum.		 
		/// </summary>
		public string AssocProdNum { get; set; }

		/// <summary>
		/// Set/get the InsertedBy.		 
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// Set/get the InsertedDateTime.		 
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// Set/get the LastChangedBy.		 
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// Set/get the LastChangedDateTime.		 
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }


		// Exists in database method

		/// <summary>
		/// Returns true if this item already exists in the database.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// SeqNum 0 means not yet saved; any other value, including a negative one, counts
				// as an existing row.
				return (this.SeqNum == 0 ? false : true);
			}
		}


		/// <summary>
		/// Returns true if this item needs to be inserted
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !this.ExistsInDatabase;
			}
		}


		/// <summary>
		/// Gets the default friendly identity, which will be used for displaying a friendly identity if not provided.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}

		/// <summary>
		/// Gets the default friendly name, which will be used for displaying a friendly name if not provided.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}


		/// <summary>
		/// Saves this EC_832ProdAssoc instance to the database.
		/// </summary>
		/// <param name="skipValidation">Set to true to skip validation</param>
		/// <returns></returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList ret = null;

			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// An ExistsInDatabase, so only save changed fields...
					#region Update

					if (this.ExistsInDatabase)
					{
						// Update path: only ProdSeqNum and AssocProdNum can be written; the audit
						// columns come back through Refresh.
						ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						this.PreSave(ret, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							ret.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!ret.IsError)
						{
							bool mustExec = false;
							bool first = true;

							cmd.CommandText = "UPDATE [dbo].[EC_832ProdAssoc] SET ";

							// Each changed column adds a "SET" fragment and its parameter. The
							// first omits the comma, for example "SET
							// [ProdSeqNum]=@ProdSeqNum,[AssocProdNum]=@AssocProdNum".
							if (this.ProdSeqNum != this._prodSeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
								mustExec = true;
								first = false;

								SqlHelper.AddWithValue(cmd, "@ProdSeqNum", this.ProdSeqNum);
							}

							if (this.AssocProdNum != this._assocProdNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[AssocProdNum]=@AssocProdNum";
								mustExec = true;
								first = false;

								SqlHelper.AddWithValue(cmd, "@AssocProdNum", SqlDbType.VarChar, ASSOCPRODNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.AssocProdNum));
							}

							// If more than one user modifies the same defered item, it is considered a concurrency issue...
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

							// Optimistic concurrency: the row is updated only if
							// LastChangedDateTime still holds the value this instance loaded. NULL
							// needs IS NULL, because "=" never matches NULL in SQL.
							if (!this.LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When nothing changed no statement is sent and the result stays
							// valid, but PostSave still runs.
							if (mustExec)
							{
								// The 1 is passed as the expected affected row count, so a row
								// changed by someone else, or deleted, matches nothing and is
								// reported back.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								ret.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									// Reloads the new LastChangedDateTime and resets the cached
									// fields, so the next Save has an up-to-date concurrency value
									// and no pending changes.
									this.Refresh();
								}
							}
							// else...update statement invalid...no change occurred...but we return valid.

							this.PostSave(ret, skipValidation);
						}
					}
					#endregion
					// The item does not exist in the database, so insert...
					else
					{
						#region Insert
						ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(ret, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							ret.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!ret.IsError)
						{
							// Don't insert the primary ID, since it has an identity and will automatically be set.
							cmd.CommandText = "INSERT INTO [dbo].[EC_832ProdAssoc] ([ProdSeqNum],[AssocProdNum]) VALUES (@ProdSeqNum,@AssocProdNum)";
							SqlHelper.AddWithValue(cmd, "@ProdSeqNum", this.ProdSeqNum);
							SqlHelper.AddWithValue(cmd, "@AssocProdNum", SqlDbType.VarChar, ASSOCPRODNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.AssocProdNum));

							// InsertedBy, InsertedDate, LastChangedBy and LastChangedDate are handled via a trigger...we'll pull out updated data when we refresh.

							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							ret.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// SeqNum has to be set before Refresh, which looks the row up by
								// SeqNum.
								this.SeqNum = sqlResponse.Identity;
								this.Refresh();
							}

							this.PostSave(ret, skipValidation);
						}
						#endregion
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// ret is assigned only after the command is created, so an exception thrown before
				// that point leaves ret null and it is created here.
				if (ret == null)
					ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				ret.AddResult("Save", ex);
			}

			return ret;
		}


		/// <summary>
		/// Refreshes this instance from the database.
		/// </summary>
		/// <returns>True if the Refresh succeeded</returns>
		public override bool Refresh()
		{
			// Returns false both when no row matches SeqNum and when the query throws; the
			// instance is left unchanged in either case.
			bool ret = false;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{

					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							this.Init(rs);
							ret = true;
						}

					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ret = false;
			}
			return ret;

		}


		/// <summary>
		/// Gets the EC_832ProdAssoc with the specified primary key
		/// </summary>
		/// <param name="SeqNum">The SeqNum to use to get the EC_832ProdAssoc</param>
		/// <returns>EC_832ProdAssoc with the specified SeqNum</returns>
		public static EC_832ProdAssoc Get(int SeqNum)
		{
			EC_832ProdAssoc ret = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{

					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
							ret = new EC_832ProdAssoc(rs);
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ret = null;
			}
			return ret;
		}


		/// <summary>
		/// Gets the EC_832ProdAssoc list with the specified criteria(by the primary key). Elements that
		/// are excluded in the list will not be affected.
		/// </summary>
		/// <param name="SeqNum">The SeqNum list to use to get the EC_832ProdAssoc list</param>
		/// <returns>EC_832ProdAssoc list with the specified criteria</returns>
		public static List<EC_832ProdAssoc> Get(List<int> SeqNum)
		{
			List<EC_832ProdAssoc> list = new List<EC_832ProdAssoc>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{

					cmd.CommandText = BASE_QUERY + "WHERE ";

					// The IN clause is appended right after "WHERE ", so it has to make up the
					// whole condition.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
							list.Add(new EC_832ProdAssoc(rs));
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<EC_832ProdAssoc>();
			}
			return list;
		}


		/// <summary>
		/// Resets this object from cached values
		/// </summary>
		public void ResetFromCached()
		{
			// Discards unsaved edits, including SeqNum, restoring the values from the last load,
			// save or constructor.
			this.SeqNum = this._seqNum;
			this.ProdSeqNum = this._prodSeqNum;
			this.AssocProdNum = this._assocProdNum;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}


		/// <summary>
		/// Deletes this EC_832ProdAssoc from the database.
		/// </summary>
		/// <returns>The responses of the delete operation</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						ret.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!ret.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[EC_832ProdAssoc] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						ret.AddResult("Delete", sqlResponse);

						// PostDelete runs whether or not the delete succeeded.
						this.PostDelete(ret);

						if (!sqlResponse.IsError)
						{
							// After a successful delete SeqNum is reset to 0, so a later Save
							// inserts again. ProdSeqNum and AssocProdNum are kept, which makes
							// that re-insert possible.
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
				ret.AddResult("Delete", ex);
			}
			return ret;

		}

		/// <summary>
		/// Returns a string representation of this class
		/// </summary>
		/// <returns>String representation of this class</returns>
		public override string ToString()
		{
			return "EC_832ProdAssoc";
		}

		/// <summary>
		/// Compares this object to another EC_832ProdAssoc object to determine if both have the same SeqNum.
		/// </summary>
		/// <param name="obj">Object to compare to</param>
		/// <returns>True if the other object is an EC_832ProdAssoc with the same SeqNum</returns>
		public override bool Equals(object obj)
		{

			// Identity is SeqNum alone, so all unsaved instances (SeqNum 0) compare equal.
			// GetHashCode also changes when an insert assigns SeqNum, which matters while the
			// object sits in a hash set or is used as a dictionary key.
			return (obj != null && obj is EC_832ProdAssoc && ((EC_832ProdAssoc)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		/// Gets the hash code for this object instance.
		/// </summary>
		/// <returns>Instance hash code</returns>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}



		/// <summary>
		/// BASE_QUERY starts with the 'SELECT ' and includes the 'FROM EC_832ProdAssoc'. It does not
		/// include anything after that so the 'WHERE/ORDER BY' statements can be modified as needed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_832ProdAssoc].[SeqNum],[EC_832ProdAssoc].[ProdSeqNum],[EC_832ProdAssoc].[AssocProdNum],[EC_832ProdAssoc].[InsertedBy],[EC_832ProdAssoc].[InsertedDateTime],[EC_832ProdAssoc].[LastChangedBy],[EC_832ProdAssoc].[LastChangedDateTime] FROM [dbo].[EC_832ProdAssoc] WITH(NOLOCK) ";
	}
}
