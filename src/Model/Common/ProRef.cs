using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;


namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Provides data and methods for working with the [ProRef] table.
    /// </summary>
    public class ProRef : AbstractModel 
	{
		#region Static Fields
		
		static readonly NLog.Logger LOG = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Indicates the name of the database table that this class operates on.
		/// </summary>
		public static readonly string TABLE = "ProRef";
		/// <summary>
		/// Indicates the database column named [Locked].
		/// </summary>
		public static readonly string CN_Locked = "Locked";
		/// <summary>
		/// Indicates the database column named [Inv_Num].
		/// </summary>
		public static readonly string CN_Inv_Num = "Inv_Num";
		/// <summary>
		/// Indicates the database column named [Referral].
		/// </summary>
		public static readonly string CN_Referral = "Referral";
		/// <summary>
		/// Indicates the database column named [InsertedBy].
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>
		/// Indicates the database column named [InsertedDateTime].
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// Indicates the database column named [LastChangedBy].
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>
		/// Indicates the database column named [LastChangedDateTime].
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Indicates the database column named [SeqNum].
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		
		/// <summary>
		/// Indicates the size in database of the Inv_Num field.
		/// </summary>
		public static readonly int INV_NUM_SIZE = 8;
		/// <summary>
		/// Indicates the size in database of the InsertedBy field.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		/// Indicates the size in database of the LastChangedBy field.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The column order here sets the ordinals that Init reads. SeqNum is last, at ordinal 7.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ProRef].[Locked],[ProRef].[Inv_Num],[ProRef].[Referral],[ProRef].[InsertedBy],[ProRef].[InsertedDateTime],[ProRef].[LastChangedBy],[ProRef].[LastChangedDateTime],[ProRef].[SeqNum] FROM [dbo].[ProRef] WITH(NOLOCK) ";

		

        #endregion

        #region Cached Values

		/// <summary>
		/// Shadow copies of the last loaded or saved values. Save updates only the columns whose
		/// property differs from its shadow.
		/// </summary>
		private bool _locked;
		private string _inv_Num;
		private double _referral;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private int _seqNum;

        #endregion

        #region Construct, initialization and save/delete/refresh lifecycle
        
		/// <summary>
		/// Initializes a new instance of the <see cref="ProRef"/> class.
		/// </summary>
		public ProRef()
		{
			// SeqNum 0 marks an unsaved row, and Save will insert it.
			Locked = _locked = false;
			Inv_Num = _inv_Num = "";
			Referral = _referral = 0.0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			SeqNum = _seqNum = 0;

			AddOnInit(true);
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="ProRef"/> class.
		/// </summary>
		/// <param name="proref">A ProRef class instance containing default values to copy.</param>
		/// <param name="clearPrimaryKey">Indicates if the new ProRef instance should have the primary key values cleared.</param>
		public ProRef(ProRef proref, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the defaults in place.
			if (proref == null) return;

			Locked = _locked = proref.Locked;
			Inv_Num = _inv_Num = proref.Inv_Num;
			Referral = _referral = proref.Referral;
			InsertedBy = _insertedBy = proref.InsertedBy;
			InsertedDateTime = _insertedDateTime = proref.InsertedDateTime;
			LastChangedBy = _lastChangedBy = proref.LastChangedBy;
			LastChangedDateTime = _lastChangedDateTime = proref.LastChangedDateTime;
			// By default the key is not copied, so saving the copy creates a new row.
			if (!clearPrimaryKey)
			{
				SeqNum = _seqNum = proref.SeqNum;
			}

			AddOnInit(false);
		}


		internal ProRef(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// The ordinals follow BASE_QUERY. Locked is stored as a byte and converted to bool.
		/// Referral is read as a double, so the column must hold a float value.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			Locked = _locked = Utilities.ConvertType(rs.GetByte(0), false);
			Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Referral = _referral = rs.GetDouble(2);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
			SeqNum = _seqNum = rs.GetInt32(7);
		}

		/// <summary>
		/// Updates the values in this instance.
		/// </summary>
		/// <param name="proref">An ProRef class instance containing new values to be merged over the old.</param>
		public void Merge(ProRef proref)
		{
			// Only the properties change, not the shadows, so the merged values count as edits on
			// the next Save. SeqNum is kept.
			if (proref != null)
			{
				Locked = proref.Locked;
				Inv_Num = proref.Inv_Num;
				Referral = proref.Referral;
				InsertedBy = proref.InsertedBy;
				InsertedDateTime = proref.InsertedDateTime;
				LastChangedBy = proref.LastChangedBy;
				LastChangedDateTime = proref.LastChangedDateTime;
			}

			AddOnInit(false);
		}

        #endregion

        #region Model Properties

        /// <summary>
		/// Gets or sets the value for [Locked] column in this instance.
		/// </summary>
		public bool Locked { get; set; }


		/// <summary>
		/// Gets or sets the value for [Inv_Num] column in this instance.
		/// </summary>
		public string Inv_Num { get; set; }


		/// <summary>
		/// Gets or sets the value for [Referral] column in this instance.
		/// </summary>
		public double Referral { get; set; }


		/// <summary>
		/// Gets the value for [InsertedBy] column in this instance.
		/// </summary>
		public string InsertedBy { get; internal set; }


		/// <summary>
		/// Gets the value for [InsertedDateTime] column in this instance.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }


		/// <summary>
		/// Gets the value for [LastChangedBy] column in this instance.
		/// </summary>
		public string LastChangedBy { get; internal set; }


		/// <summary>
		/// Gets the value for [LastChangedDateTime] column in this instance.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }


		/// <summary>
		/// Gets the value for [SeqNum] column in this instance.
		/// </summary>
		public int SeqNum { get; internal set; }

        #endregion

        #region Model Methods

        /// <summary>
        /// Indicates if this instance exists in the database.
        /// </summary>
        /// <returns>True if the record exists, else False.</returns>
        public override bool ExistsInDatabase
        {
            get
            {
                // 0 is the sentinel for a row that has not been inserted.
                return SeqNum != 0;
            }
        }

        /// <summary>
        /// Indicates if this instance represents a new database record to be inserted.
        /// </summary>
        /// <returns>True if the record exists and should be inserted into the database, else False.</returns>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Saves the data in this instance into the database.
        /// </summary>
        /// <param name="skipValidation">Indicates if the standard data validation should be skipped in lieu of custom processing.  Defaults to false.</param>
        public override OperationResponseList Save(bool skipValidation = false)
		{
			// If obtaining the command throws, response is still null, and the catch block
			// creates it.
			OperationResponseList response = null;
			IDataValidator validator = null;

			try
			{
				using (var sqlCmd = Database.DbLogon.SqlCommand)
				{
					// Update?
					if (ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(response, skipValidation);
						
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!response.IsError)
						{
							bool firstUpdateCol = true, needsUpdate = false;
							sqlCmd.CommandText = "UPDATE [dbo].[ProRef] SET ";

							// Each clause is added only for a changed property, and firstUpdateCol
							// controls the commas. Example: if only Locked and Referral changed,
							// the text becomes "SET [Locked]=@Locked,[Referral]=@Referral".
							if (Locked != _locked) { sqlCmd.CommandText += (firstUpdateCol ? "" : ",") + "[Locked]=@Locked"; SqlHelper.AddWithValue(sqlCmd, "@Locked", Locked); needsUpdate = true; firstUpdateCol = false;  }
							// Inv_Num is sent as a VarChar of at most 8 characters, INV_NUM_SIZE.
							if (Inv_Num != _inv_Num) { sqlCmd.CommandText += (firstUpdateCol ? "" : ",") + "[Inv_Num]=@Inv_Num"; SqlHelper.AddWithValue(sqlCmd, "@Inv_Num", SqlDbType.VarChar, ProRef.INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Inv_Num)); needsUpdate = true; firstUpdateCol = false;  }
							// Referral is compared as an exact double, so any difference, however
							// tiny, triggers an update.
							if (Referral != _referral) { sqlCmd.CommandText += (firstUpdateCol ? "" : ",") + "[Referral]=@Referral"; SqlHelper.AddWithValue(sqlCmd, "@Referral", Referral); needsUpdate = true; firstUpdateCol = false;  }

							sqlCmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(sqlCmd, "@SeqNum", SeqNum);

							// Optimistic concurrency - code originally written LastChangedDateTime as "smalldatetime" not "datetime".
							if (!LastChangedDateTime.HasValue) { sqlCmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
							else { sqlCmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(sqlCmd, "@LastChangedDateTime", LastChangedDateTime.Value); }

							// If nothing changed, the assembled SQL is never executed, but
							// PostSave still runs.
							if (needsUpdate)
							{
								// 1 is the expected row count. The concurrency check on
								// LastChangedDateTime makes a stale instance match 0 rows.
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCmd, 1);
								response.AddResult("Save", sr);

								if (!sr.IsError)
								{
									Refresh();
								}
							}

							PostSave(response, skipValidation);
						}
					}
					// Or Insert?
					else
					{
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(response, skipValidation);
						
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!response.IsError)
						{
							// Only Locked, Inv_Num and Referral are inserted. The key and audit
							// columns come from the database.
							sqlCmd.CommandText = "INSERT INTO [dbo].[ProRef] ([Locked],[Inv_Num],[Referral]) "
								+ "VALUES (@Locked,@Inv_Num,@Referral)";
							SqlHelper.AddWithValue(sqlCmd, "@Locked", Locked);
							SqlHelper.AddWithValue(sqlCmd, "@Inv_Num", SqlDbType.VarChar, ProRef.INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
							SqlHelper.AddWithValue(sqlCmd, "@Referral", Referral);

							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCmd);
							response.AddResult("Save", sr);

							if (!sr.IsError)
							{
								// SeqNum must be set from the new identity first, because Refresh
								// selects by it.
								SeqNum = sr.Identity;	// Make this instance represent the new record.
								Refresh();		// Get other metadata (updated date, etc.).
							}

							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", ex);
			}
			return response;
		}

        /// <summary>
        /// Reloads the data in this instance from the database.
        /// </summary>
        /// <returns>True if the REfresh was successful.</returns>
        public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (var sqlCmd = Database.DbLogon.SqlCommand)
				{
					// If no row matches, the instance is unchanged and the method returns false.
					sqlCmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCmd, "@SeqNum", SeqNum);

					using (var rs = sqlCmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Gets a specific object for the specified key values.
		/// </summary>
		/// <param name="SeqNum">The [SeqNum] value of the database object to Get.</param>
		/// <returns>A fully populated instance of this class.</returns>
		public static ProRef Get(int SeqNum)
		{
			ProRef proref = null;
			try
			{
				using (var sqlCmd = Database.DbLogon.SqlCommand)
				{
					sqlCmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCmd, "@SeqNum", SeqNum);

					using (var rs = sqlCmd.ExecuteReader())
					{
						if (rs.Read())
						{
							proref = new ProRef(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A database error and a missing row both return null.
				LOG.Error(ex);
				proref = null;
			}
			return proref;
		}

		/// <summary>
		/// Gets multiple instances of this class for the specified key values.
		/// </summary>
		/// <param name="SeqNum">The [SeqNum] values of the database object instances to Get.</param>
		/// <returns>A list of the request instances of this class.</returns>
		public static List<ProRef> Get(List<int> SeqNum)
		{
			List<ProRef> prorefList = new List<ProRef>();
			try
			{
				using (var sqlCmd = Database.DbLogon.SqlCommand)
				{
					sqlCmd.CommandText = BASE_QUERY + "WHERE ";
					// Missing keys produce no entry, and errors produce an empty list.
					SqlHelper.AddSqlInClause(sqlCmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using (var rs = sqlCmd.ExecuteReader())
					{
						while (rs.Read())
						{
							prorefList.Add(new ProRef(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				prorefList = new List<ProRef>();
			}
			return prorefList;
		}

        /// <summary>
        /// Discards pending edits. Afterwards Save finds no changed columns.
        /// </summary>
        public void ResetFromCached()
        {
			Locked = _locked;
			Inv_Num = _inv_Num;
			Referral = _referral;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			SeqNum = _seqNum;
        }

        /// <summary>
        /// Indicates the default friendly identity value for this instance, based on the primary key
        /// or other most relevant and available field(s) in this instance.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Indicates the default friendly name for this model, which is the table name.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return ProRef.TABLE;
            }
        }

        /// <summary>
        /// Deletes this instance from the database.
        /// </summary>
        /// <param name="skipValidation">Indicates if the standard data validation should be skipped in lieu of custom processing.  Defaults to false.</param>
        public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Delete is not blocked for unsaved instances. In that case it targets SeqNum 0.
			var response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (var sqlCmd = Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!response.IsError)
					{
						sqlCmd.CommandText = "DELETE FROM [dbo].[ProRef] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlCmd, "@SeqNum", SeqNum);

						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCmd);
						response.AddResult("Delete", sr);

						// PostDelete runs even when the DELETE reported an error.
						PostDelete(response);

						// Only the key and audit fields are cleared. Locked, Inv_Num and Referral
						// remain, so a later Save inserts a new row with them.
						if (!sr.IsError)
						{
							// Clear the now-deleted record from memory.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				response.AddResult("Delete", ex);
			}

			return response;
		}

		/// <summary>
		/// Overridden ToString method.
		/// </summary>
		public override string ToString()
		{
			return "ProRef";
		}
		

		/// <summary>
		/// Overridden Equals method.
		/// </summary>
		public override bool Equals(object obj)
        {
			// Identity is based on SeqNum alone. Every unsaved instance equals every other.
			if (obj == null || !(obj is ProRef)) 
                return false;

			return ((ProRef)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Overridden GetHashCode method.
		/// </summary>
		public override int GetHashCode()
        {
			return SeqNum.GetHashCode();
        }
		
        #endregion

        #region Other Stuff

        /// <summary>
        /// Looks up the referral by invoice number. If several rows share the invoice number, the
        /// first row the reader returns is used. No match or a database error gives null.
        /// </summary>
        public static ProRef Get(string invoiceNumber)
        {		
            ProRef item = null;
		    try
		    {
			    using (var sqlCmd = Database.DbLogon.SqlCommand)
			    {
				    sqlCmd.CommandText = BASE_QUERY + "WHERE [Inv_Num]=@Inv_Num";
				    // The parameter is added without the size and type used in Save, so matching
				    // relies on the server's comparison of the given string.
				    SqlHelper.AddWithValue(sqlCmd, "@Inv_Num", invoiceNumber);

				    using (var rs = sqlCmd.ExecuteReader())
				    {
					    if (rs.Read())
					    {
						    item = new ProRef(rs);
					    }
				    }
			    }
		    }
		    catch (Exception ex)
		    {
			    LOG.Error(ex);
			    item = null;
		    }
		    return item;
        }
        #endregion
    }
}
