/*
 * Maps one row of the XTRACK1 table, keyed by the identity column SeqNum, to an object that can
 * load, insert, update and delete itself using SqlCommand objects taken from DbLogon. Both load
 * paths, the reader constructor and Refresh, go through Init, which fills the public properties
 * and the private cached fields from the eight BASE_QUERY columns. Save compares the properties
 * with those cached fields to decide which columns an update sends. After a successful write it
 * calls Refresh, so the properties and the cache agree again. A SeqNum of 0 marks an object with
 * no row, which sends Save down the insert path and drives equality and hashing.
 */
using System;
using Zenlavo.Database;
using Zenlavo.Utility;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// This object represents the properties and methods of a XTRACK1 Table.
	/// </summary>
	public class XTRACK1 : AbstractModel
	{
        #region Class-Specific Variables
        // Define the logger object for this class
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(XTRACK1).FullName);

        #region Class-Specific Static Constants

		/// <summary>
		/// TABLE is spliced into every SQL statement this class builds, including BASE_QUERY.
		/// </summary>
		public static readonly string TABLE = "XTRACK1";
		public static readonly string CN_Description = "Description";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_Unused = "Unused";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_SeqNum = "SeqNum";

		/// <summary>
		/// Parameter size for Unused, which is sent as VarChar(19) on both insert and update.
		/// </summary>
		public static readonly int UNUSED_SIZE = 19;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The column order here fixes the reader ordinals that Init uses, from Description at 0 to
		/// SeqNum at 7, so adding or moving a column means changing Init to match. The text ends
		/// with a space, so callers append WHERE or ORDER BY directly. The NOLOCK table hint means
		/// these reads take no shared locks.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " +
			"[" + TABLE + "].[Description]," +
			"[" + TABLE + "].[Status]," +
			"[" + TABLE + "].[Unused]," +
			"[" + TABLE + "].[InsertedBy]," +
			"[" + TABLE + "].[InsertedDateTime]," +
			"[" + TABLE + "].[LastChangedBy]," +
			"[" + TABLE + "].[LastChangedDateTime]," +
			"[" + TABLE + "].[SeqNum]" +

			" FROM [dbo].[" + TABLE + "] WITH(NOLOCK) ";
		#endregion

		#region Member Variables

		/// <summary>
		/// Cached values from the last load, copy or successful delete. Save writes a column only
		/// when its property differs from its cached value, and ResetFromCached copies these back
		/// over the properties. Merge and direct property sets leave them untouched.
		/// </summary>
		private string _description;
		private bool _status;
		private string _unused;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private int _seqNum;

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// Sets each property and its cached twin to an empty value, with SeqNum 0, so the new
		/// object counts as not in the database and Save will insert it.
		/// </summary>
		public XTRACK1()
		{
			Description = _description = "";
			Status = _status = false;
			Unused = _unused = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			SeqNum = _seqNum = 0;
			
            // Invoke AddOnInit with newlyInitialized = true
            this.AddOnInit(true);
		}

        /// <summary>
        /// With clearPrimaryKey left true, the copy keeps SeqNum 0 and saves as a new row. Passing
        /// false copies SeqNum too, so the copy updates the source's row and, since
        /// LastChangedDateTime is copied into the cache, uses the same timestamp check.
        /// </summary>
        public XTRACK1(XTRACK1 xtrack1, bool clearPrimaryKey = true) : this()
		{
			// this() has already called AddOnInit(true). A null source returns here with a blank
			// object, while a non-null source also reaches AddOnInit(false) below, so that hook
			// runs twice.
			if(xtrack1 == null){ return; }

			Description = _description = xtrack1.Description;
			Status = _status = xtrack1.Status;
			Unused = _unused = xtrack1.Unused;
			InsertedBy = _insertedBy = xtrack1.InsertedBy;
			InsertedDateTime = _insertedDateTime = xtrack1.InsertedDateTime;
			LastChangedBy = _lastChangedBy = xtrack1.LastChangedBy;
			LastChangedDateTime = _lastChangedDateTime = xtrack1.LastChangedDateTime;
			
			if (!clearPrimaryKey)
				SeqNum = _seqNum = xtrack1.SeqNum;

            // Invoke AddOnInit with newlyInitialized = false
            this.AddOnInit(false);
		}

		#endregion

		#region Public Properties

		public string Description
		{
            get;
            set;
		}

		public bool Status
		{
            get;
            set;
		}

		public string Unused
		{
            get;
            set;
		}

		/// <summary>
		/// The key and audit values have internal setters, so code outside the assembly changes
		/// them only through this class's methods, such as Merge, Refresh, Save or Delete.
		/// </summary>
		public string InsertedBy
		{
            get;
            internal set;
		}

		public DateTime? InsertedDateTime
		{
            get;
            internal set;
		}

		public string LastChangedBy
		{
            get;
            internal set;
		}

		public DateTime? LastChangedDateTime
		{
            get;
            internal set;
		}

		public int SeqNum
		{
            get;
            internal set;
		}

        /// <summary>
        /// Save uses this to choose between update and insert, and the catch in Save uses it to
        /// label the operation.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return this.SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !this.ExistsInDatabase; }
        }

        /// <summary>
        /// Unsaved objects report "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return XTRACK1.TABLE; }
        }

		#endregion

		#region Constructors and Init

		/// <summary>
		/// Get and List call this once per row read, so the reader must be positioned on a row
		/// whose columns follow BASE_QUERY's order.
		/// </summary>
		internal XTRACK1(SqlDataReader rs) : this()
		{
			this.Init(rs);

            // Invoke AddOnInit with newlyInitialized = false
            this.AddOnInit(false);
		}
		/// <summary>
		/// Each property and its cached twin get the same value, so right after Init no column
		/// counts as changed. Status is read as a byte and converted to bool with false as the
		/// fallback. The two dates are read through SqlHelper.GetNullableDate into nullable values.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			Status = _status = Utilities.ConvertType<bool>(rs.GetByte(1), false);
			Unused = _unused = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
			SeqNum = _seqNum = rs.GetInt32(7);
		}
		/// <summary>
		/// Copies every property except SeqNum, so the object keeps its own row identity. The cache
		/// is not updated, so a later Save sends whichever of Description, Status or Unused now
		/// differs from what was last loaded. The merged LastChangedDateTime becomes the value the
		/// update's WHERE clause checks. AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge(XTRACK1 xtrack1)
		{
			if(xtrack1 != null)
			{
				Description = xtrack1.Description;
				Status = xtrack1.Status;
				Unused = xtrack1.Unused;
				InsertedBy = xtrack1.InsertedBy;
				InsertedDateTime = xtrack1.InsertedDateTime;
				LastChangedBy = xtrack1.LastChangedBy;
				LastChangedDateTime = xtrack1.LastChangedDateTime;
			}

            // Invoke AddOnInit with newlyInitialized = false
            this.AddOnInit(false);
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// For an update, only Description, Status and Unused are written, and only when they
		/// differ from the cached values. Audit columns are never sent. If nothing changed, no SQL
		/// runs, but PostSave still runs. rsp is null until the branch assigns it; an exception
		/// thrown before then gets a list from the catch.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList rsp = null;
			try
			{
				// Each call gets its own command from DbLogon and disposes it on exit; the Refresh
				// called inside uses a separate command.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						#region Update

						rsp = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before the SQL text is built, so any
                        // property changes it makes are what gets validated and compared against
                        // the cache.
                        this.PreSave(rsp, skipValidation);

						//Run validation
						if (!skipValidation)
						{
							// If rsp then reports IsError, no SQL is built and PostSave is
							// skipped.
							rsp.Validation = GetDataValidator().Validate(ModelOperation.Update);
                        }

						if (!rsp.IsError)
						{
							bool isFirstClause = true;
							bool anyChange = false;

							// The SET list grows one clause at a time, and isFirstClause decides
							// whether a comma goes first. For example, if only Status and Unused
							// changed, the text becomes UPDATE [dbo].[XTRACK1] SET
							// [Status]=@Status,[Unused]=@Unused WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime.
							cmd.CommandText = "UPDATE [dbo].[" + TABLE + "] SET ";
							if (this.Description != _description)
							{
								cmd.CommandText += (isFirstClause ? "" : ",")+"[Description]=@Description";
								// Description is sent as fixed-length Char(30).
								SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.Char, 30, EvalSqlString(false, true,this.Description));
                                anyChange = true;
								isFirstClause = false;
							}
							if (this.Status != _status)
							{
								cmd.CommandText += (isFirstClause ? "" : ",")+"[Status]=@Status";
								SqlHelper.AddWithValue(cmd, "@Status", this.Status);
                                anyChange = true;
								isFirstClause = false;
							}
							if (this.Unused != _unused)
							{
								cmd.CommandText += (isFirstClause ? "" : ",")+"[Unused]=@Unused";
								SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true,this.Unused));
                                anyChange = true;
								isFirstClause = false;
							}
						
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";//Only update the table row if the lastchanged time is the same as the one we read
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// In SQL, = never matches NULL, so a row with no stamp is matched with
							// IS NULL instead of a parameter. If the stored stamp no longer equals
							// the one loaded, no row matches.
							if(!this.LastChangedDateTime.HasValue)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
						
							//only update if an element has actually changed
							if (anyChange)
							{
								// Runs only when at least one SET clause was added; with none, the
								// statement would have an empty SET list.
								SqlResponse rspSave = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								
								rsp.AddResult("Save", rspSave);

								//If successful, refresh object
								if (!rspSave.IsError)
								{
									// Reloading resets the cache and LastChangedDateTime from the
									// stored row, so the next update compares against the new
									// stamp. Refresh's return value is not checked.
									this.Refresh();
								}
							}

                            // Runs after a successful or failed write, and also when nothing
                            // changed, as long as validation did not stop the save.
                            PostSave(rsp, skipValidation);
                        }

						#endregion
					}
					else
					{
						#region Insert

						rsp = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(rsp, skipValidation);

						//Run validation
						if (!skipValidation)
						{
							rsp.Validation = GetDataValidator().Validate(ModelOperation.Insert);
                        }
					
						if (!rsp.IsError)
						{
							// SeqNum and the audit columns are not sent, and Refresh below reads
							// back the values the row ends up with.
							cmd.CommandText = "INSERT INTO [dbo].[" + TABLE + "] ([Description],[Status],[Unused]) VALUES (@Description,@Status,@Unused)";
							SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.Char, 30, EvalSqlString(false, true,this.Description));
							SqlHelper.AddWithValue(cmd, "@Status", this.Status);
							SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true,this.Unused));
						
							SqlResponse rspInsert = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							rsp.AddResult("Save", rspInsert);

							//If successful, refresh object
							if (!rspInsert.IsError)
							{
								// Setting SeqNum first lets Refresh find the new row. From then on
								// ExistsInDatabase is true, so a later Save takes the update path.
								this.SeqNum = rspInsert.Identity;
								this.Refresh();
							}
                            PostSave(rsp, skipValidation);
                        }
						#endregion
					}
				}
			}
			catch (Exception ex)
			{
                LOG.Error(ex);
                // The operation kind is taken from SeqNum as it stands when the exception is
                // caught.
                if (rsp == null) rsp = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                rsp.AddResult("Save", ex);
			}
			return rsp;
		}

		/// <summary>
		/// Reloads properties and cache by SeqNum. Returns false when no row matches, which
		/// includes SeqNum 0, or when the query throws; in either case the object keeps its current
		/// values.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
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
							this.Init(rs);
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
        /// Returns null both when no row has this key and when the query fails, so the result alone
        /// cannot tell the two apart.
        /// </summary>
        public static XTRACK1 Get(int SeqNum)
		{
			XTRACK1 inst = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
				
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read()){ inst = new XTRACK1(rs); }
					}
				}
			}
			catch (Exception ex)
			{
                // Write the exception to the log file.
                LOG.Error(ex);
                inst = null;
			}
			return inst;
		}
        
        /// <summary>
        /// Returns a list of XTRACK1 table rows that have the corresponding id.
        /// Please be careful calling this method!  May pull back a large result set.
        /// Null input value does not affect return, won't be included in list.
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static List<XTRACK1> Get(List<int> SeqNum)
		{
			// The condition after "WHERE " comes from SqlHelper.AddSqlInClause. On any exception,
			// rows already read are dropped and an empty list is returned.
			List<XTRACK1> instList = new List<XTRACK1>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							instList.Add(new XTRACK1(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
                // Write the exception to the log file.
                LOG.Error(ex);
                instList = new List<XTRACK1>();
			}
			return instList;
		}
        
        /// <summary>
        /// Throws away unsaved edits, including Merge results, by copying the cached values back.
        /// SeqNum is restored as well, so a key changed without a reload returns to the cached one.
        /// </summary>
        public void ResetFromCached()
        {
			Description = this._description;
			Status = this._status;
			Unused = this._unused;
			InsertedBy = this._insertedBy;
			InsertedDateTime = this._insertedDateTime;
			LastChangedBy = this._lastChangedBy;
			LastChangedDateTime = this._lastChangedDateTime;
			SeqNum = this._seqNum;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Unlike in Save, the list exists from the start, so the catch can always add to it.
			OperationResponseList rsp = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//Run validation
					if (!skipValidation)
					{
						rsp.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                    }
				
					if (!rsp.IsError)
					{
						// Deletes by key alone; the LastChangedDateTime condition that updates use
						// is not applied here.
						cmd.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
					
						SqlResponse rspSave = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						rsp.AddResult("Delete", rspSave);

                        // Invoke any additional cleanup needed after the delete.
                        PostDelete(rsp);

                        // PostDelete has already run, whether or not the delete succeeded. On
                        // success only the key and audit values are cleared, and Description,
                        // Status and Unused stay. The object then counts as new, so a later Save
                        // inserts it as a fresh row.
                        if (!rspSave.IsError)
                        {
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
                rsp.AddResult("Delete", ex);
			}
			return rsp;
		}
		#endregion

        #region Equals and GetHashCode
        
        public override string ToString()
        {
			// Returns the table name, not any row values.
			return "XTRACK1";
        }
        
        public override bool Equals(object obj)
        {
			// Equality uses SeqNum alone, so any two unsaved objects (both 0) are equal. Since
			// GetHashCode also follows SeqNum, an object's hash changes when Save or Delete
			// changes its key, which matters while it is held in a hash set or used as a
			// dictionary key.
			return obj != null && obj is XTRACK1 && ((XTRACK1)obj).SeqNum == SeqNum;
        }
        
        public override int GetHashCode()
        {
			return this.SeqNum.GetHashCode();
        }
        #endregion
        
        #region Static Methods

		/// <summary>
		/// Returns a generic List of XTRACK1 objects.  
		/// May return an empty List, but never returns null.
		/// </summary>
		/// <returns></returns>
		public static List<XTRACK1> List()
		{
			// Reads every row, sorted by Description. There is no catch here, so a failure in the
			// query reaches the caller.
			List<XTRACK1> instList = new List<XTRACK1>();
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + " ORDER BY [Description] ASC";
				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					while (rs.Read()){ instList.Add(new XTRACK1(rs)); }
				}
			}
			return instList;
		}
		#endregion

	}
}
