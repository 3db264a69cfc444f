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
	/// Model for one row of EC_832ProdAssocColor, keyed to a color by ColorSeqNum. Each public
	/// property has a private field twin holding the value last loaded or saved; Save writes only
	/// the columns whose property differs from its twin.
	/// </summary>
	public class EC_832ProdAssocColor : AbstractModel
	{
		// Static members 

		private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(EC_832ProdAssocColor).FullName);

		/// <summary>
		/// TABLE denotes the Database table that this class represents.
		/// </summary>
		public static readonly string TABLE = "EC_832ProdAssocColor";

		// Database column constants specifying table to avoid hardcoding column names.
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string CN_AssocProdNum = "AssocProdNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		// Members for each database column

		private int _seqNum;
		private int _colorSeqNum;
		private string _assocProdNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		// Database column size constants
		public static readonly int ASSOCPRODNUM_SIZE = 80;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Gets the EC_832ProdAssocColor list with the specified 832 color SeqNum
		/// </summary>
		/// <param name="ec832ColorSeqNum">The 832 color SeqNum to use to get the EC_832ProdAssocColor list</param>
		/// <returns>EC_832ProdAssocColor list with the specified 832 color SeqNum</returns>
		public static List<EC_832ProdAssocColor> GetWith832ColorSeqNum(int ec832ColorSeqNum)
		{
			// A failed query is logged and returns an empty list, just as when nothing matches
			// ColorSeqNum.
			List<EC_832ProdAssocColor> list = new List<EC_832ProdAssocColor>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [ColorSeqNum]=@ColorSeqNum";
					SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ec832ColorSeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
							list.Add(new EC_832ProdAssocColor(rs));
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<EC_832ProdAssocColor>();
			}
			return list;
		}

		// Standard class constructors

		public EC_832ProdAssocColor() : base()
		{
			// Both the property and its cached field are set, so a fresh instance has nothing for
			// Save to write except what the caller changes later.
			this.SeqNum = this._seqNum = 0;
			this.ColorSeqNum = this._colorSeqNum = 0;
			this.AssocProdNum = this._assocProdNum = "";
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;

			this.AddOnInit(true);
		}


		/// <summary>
		/// With clearPrimaryKey left true the copy keeps SeqNum 0 and saves as a new row; pass
		/// false to keep pointing at the same row.
		/// </summary>
		public EC_832ProdAssocColor(EC_832ProdAssocColor ec_832prodassoccolor, bool clearPrimaryKey = true) : this()
		{
			if (ec_832prodassoccolor != null)
			{
				if (!clearPrimaryKey)
					this.SeqNum = this._seqNum = ec_832prodassoccolor.SeqNum;
				this.ColorSeqNum = this._colorSeqNum = ec_832prodassoccolor.ColorSeqNum;
				this.AssocProdNum = this._assocProdNum = ec_832prodassoccolor.AssocProdNum;
				this.InsertedBy = this._insertedBy = ec_832prodassoccolor.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = ec_832prodassoccolor.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = ec_832prodassoccolor.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = ec_832prodassoccolor.LastChangedDateTime;

				// Skipped for a null source, which leaves the defaults from the parameterless
				// constructor.
				this.AddOnInit(false);
			}
		}


		internal EC_832ProdAssocColor(SqlDataReader rs) : this()
		{
			this.Init(rs);
			this.AddOnInit(false);
		}


		/// <summary>
		/// The ordinals 0 to 6 must stay in step with the column list in BASE_QUERY. The string
		/// columns use GetString, which throws on NULL.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SeqNum = this._seqNum = rs.GetInt32(0);
			this.ColorSeqNum = this._colorSeqNum = rs.GetInt32(1);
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
		/// <param name="ec_832prodassoccolor">The EC_832ProdAssocColor to use to update the current instance</param>
		public void Merge(EC_832ProdAssocColor ec_832prodassoccolor)
		{
			// Sets the properties only; the cached fields keep their old values, so Save treats
			// differing merged values as edits. The audit values are never written by Save.
			if (ec_832prodassoccolor != null)
			{
				this.ColorSeqNum = ec_832prodassoccolor.ColorSeqNum;
				this.AssocProdNum = ec_832prodassoccolor.AssocProdNum;
				this.InsertedBy = ec_832prodassoccolor.InsertedBy;
				this.InsertedDateTime = ec_832prodassoccolor.InsertedDateTime;
				this.LastChangedBy = ec_832prodassoccolor.LastChangedBy;
				this.LastChangedDateTime = ec_832prodassoccolor.LastChangedDateTime;
			}
			this.AddOnInit(false);
		}



		// Properties for accessing/setting each attribute 

		/// <summary>
		/// Set/get the SeqNum.		 
		/// </summary>
		public int SeqNum { get; internal set; }

		/// <summary>
		/// Set/get the ColorSeqNum.		 
		/// </summary>
		public int ColorSeqNum { get; set; }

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
				// Any non-zero SeqNum is treated as an existing row, so Save takes the update
				// path.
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
		/// Saves this EC_832ProdAssocColor instance to the database.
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
						// Only ColorSeqNum and AssocProdNum are ever written by the update; the
						// trigger-managed audit columns are reloaded by Refresh.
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

							cmd.CommandText = "UPDATE [dbo].[EC_832ProdAssocColor] SET ";

							// The first changed column is written without a leading comma and
							// later ones with one, for example "SET
							// [ColorSeqNum]=@ColorSeqNum,[AssocProdNum]=@AssocProdNum".
							if (this.ColorSeqNum != this._colorSeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
								mustExec = true;
								first = false;

								SqlHelper.AddWithValue(cmd, "@ColorSeqNum", this.ColorSeqNum);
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

							// Concurrency guard: the update matches only while LastChangedDateTime
							// is unchanged since this instance loaded it. A missing value is
							// tested with IS NULL, because "=" with NULL never matches.
							if (!this.LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// With no changed columns the statement would be invalid, so it is
							// skipped and the result counts as successful.
							if (mustExec)
							{
								// The 1 is passed as the expected affected row count, so a
								// concurrency mismatch or a deleted row comes back in the response
								// instead of passing silently.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								ret.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									// Refresh picks up the trigger-set LastChangedDateTime, which
									// the next update's concurrency check needs.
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
							cmd.CommandText = "INSERT INTO [dbo].[EC_832ProdAssocColor] ([ColorSeqNum],[AssocProdNum]) VALUES (@ColorSeqNum,@AssocProdNum)";
							SqlHelper.AddWithValue(cmd, "@ColorSeqNum", this.ColorSeqNum);
							SqlHelper.AddWithValue(cmd, "@AssocProdNum", SqlDbType.VarChar, ASSOCPRODNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.AssocProdNum));

							// InsertedBy, InsertedDate, LastChangedBy and LastChangedDate are handled via a trigger...we'll pull out updated data when we refresh.

							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							ret.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// The new identity must be stored before Refresh, which looks the
								// row up by SeqNum.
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
				// If the exception happened before ret was created, it is created here.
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
			// False covers both a missing row and a failed query; Init is not run in either case.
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
		/// Gets the EC_832ProdAssocColor with the specified primary key
		/// </summary>
		/// <param name="SeqNum">The SeqNum to use to get the EC_832ProdAssocColor</param>
		/// <returns>EC_832ProdAssocColor with the specified SeqNum</returns>
		public static EC_832ProdAssocColor Get(int SeqNum)
		{
			EC_832ProdAssocColor ret = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{

					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
							ret = new EC_832ProdAssocColor(rs);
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
		/// Gets the EC_832ProdAssocColor list with the specified criteria(by the primary key). Elements that
		/// are excluded in the list will not be affected.
		/// </summary>
		/// <param name="SeqNum">The SeqNum list to use to get the EC_832ProdAssocColor list</param>
		/// <returns>EC_832ProdAssocColor list with the specified criteria</returns>
		public static List<EC_832ProdAssocColor> Get(List<int> SeqNum)
		{
			List<EC_832ProdAssocColor> list = new List<EC_832ProdAssocColor>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{

					cmd.CommandText = BASE_QUERY + "WHERE ";

					// The IN clause built here forms the entire condition after "WHERE ".
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
							list.Add(new EC_832ProdAssocColor(rs));
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<EC_832ProdAssocColor>();
			}
			return list;
		}


		/// <summary>
		/// Resets this object from cached values
		/// </summary>
		public void ResetFromCached()
		{
			// Also restores SeqNum, so a SeqNum changed by a failed save path goes back to the
			// last loaded value.
			this.SeqNum = this._seqNum;
			this.ColorSeqNum = this._colorSeqNum;
			this.AssocProdNum = this._assocProdNum;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}


		/// <summary>
		/// Deletes this EC_832ProdAssocColor from the database.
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
						cmd.CommandText = "DELETE FROM [dbo].[EC_832ProdAssocColor] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						ret.AddResult("Delete", sqlResponse);

						// PostDelete is called even when the delete reported an error.
						this.PostDelete(ret);

						if (!sqlResponse.IsError)
						{
							// On success the instance becomes unsaved again, with SeqNum 0;
							// ColorSeqNum and AssocProdNum are kept, so Save would insert a copy.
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
			return "EC_832ProdAssocColor";
		}

		/// <summary>
		/// Compares this object to another EC_832ProdAssocColor object to determine if both have the same SeqNum.
		/// </summary>
		/// <param name="obj">Object to compare to</param>
		/// <returns>True if the other object is an EC_832ProdAssocColor with the same SeqNum</returns>
		public override bool Equals(object obj)
		{

			// Equality and hash use SeqNum only, so unsaved instances are all equal and the hash
			// changes once an insert assigns the key.
			return (obj != null && obj is EC_832ProdAssocColor && ((EC_832ProdAssocColor)obj).SeqNum == this.SeqNum);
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
		/// BASE_QUERY starts with the 'SELECT ' and includes the 'FROM EC_832ProdAssocColor'. It does not
		/// include anything after that so the 'WHERE/ORDER BY' statements can be modified as needed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_832ProdAssocColor].[SeqNum],[EC_832ProdAssocColor].[ColorSeqNum],[EC_832ProdAssocColor].[AssocProdNum],[EC_832ProdAssocColor].[InsertedBy],[EC_832ProdAssocColor].[InsertedDateTime],[EC_832ProdAssocColor].[LastChangedBy],[EC_832ProdAssocColor].[LastChangedDateTime] FROM [dbo].[EC_832ProdAssocColor] WITH(NOLOCK) ";
	}
}
