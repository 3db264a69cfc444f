using System;
using System.Collections.Generic;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Model for the <see cref="SuppAdd"/> table.
	/// </summary>
	public class SuppAdd : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof (SuppAdd).FullName);

        /// <summary>
        /// The database table this model corresponds to.
        /// </summary>
        public static readonly string TABLE = typeof(SuppAdd).Name;

        /// <summary>
        /// SEQNUM - the database column backing the <see cref="SEQNUM"/> property of this model.
        /// </summary>
        public static readonly string CN_SEQNUM = "SEQNUM";

        /// <summary>
        /// SUPPSEQNUM - the database column backing the <see cref="SUPPSEQNUM"/> property of this model.
        /// </summary>
        public static readonly string CN_SUPPSEQNUM = "SUPPSEQNUM";

        /// <summary>
        /// SUPLOAD - the database column backing the <see cref="SUPLOAD"/> property of this model.
        /// </summary>
        public static readonly string CN_SUPLOAD = "SUPLOAD";

        /// <summary>
        /// InsertedBy - the database column backing the <see cref="InsertedBy"/> property of this model.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// InsertedDateTime - the database column backing the <see cref="InsertedDateTime"/> property of this model.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// LastChangedBy - the database column backing the <see cref="LastChangedBy"/> property of this model.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// LastChangedDateTime - the database column backing the <see cref="LastChangedDateTime"/> property of this model.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// (Maximum) length of the InsertedBy property.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;

		/// <summary>
		/// (Maximum) length of the LastChangedBy property.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The column order here must match the ordinal reads in Init (0 = SEQNUM through 6 =
		/// LastChangedDateTime). Callers append their own WHERE clause after the trailing space.
		/// </summary>
		internal static string BASE_QUERY = "SELECT "
				+"[SuppAdd].[SEQNUM],"
				+"[SuppAdd].[SUPPSEQNUM],"
				+"[SuppAdd].[SUPLOAD],"
				+"[SuppAdd].[InsertedBy],"
				+"[SuppAdd].[InsertedDateTime],"
				+"[SuppAdd].[LastChangedBy],"
				+"[SuppAdd].[LastChangedDateTime] "
				+"FROM [dbo].[SuppAdd] WITH(NOLOCK) ";

        private int _sEQNUM;
        private Nullable<int> _sUPPSEQNUM;
        private Nullable<double> _sUPLOAD;
        private string _insertedBy;
        private Nullable<DateTime> _insertedDateTime;
        private string _lastChangedBy;
        private Nullable<DateTime> _lastChangedDateTime;

        /// <summary>
        /// Default/blank-object constructor.
        /// </summary>
        public SuppAdd()
        {
            // The defaults give SEQNUM 0, so a new object is treated as an insert.
            SEQNUM = _sEQNUM = 0;
            SUPPSEQNUM = _sUPPSEQNUM = null;
            SUPLOAD = _sUPLOAD = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public SuppAdd(SuppAdd suppadd, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the blank object from the default constructor unchanged, and
            // AddOnInit(false) is not called again.
            if (suppadd != null)
            {
                // By default the key is left at 0, so saving the copy inserts a new row rather
                // than updating the source row.
                if (!clearPrimaryKey)
                {
                    SEQNUM = _sEQNUM = suppadd.SEQNUM;
                }
                SUPPSEQNUM = _sUPPSEQNUM = suppadd.SUPPSEQNUM;
                SUPLOAD = _sUPLOAD = suppadd.SUPLOAD;
                InsertedBy = _insertedBy = suppadd.InsertedBy;
                InsertedDateTime = _insertedDateTime = suppadd.InsertedDateTime;
                LastChangedBy = _lastChangedBy = suppadd.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = suppadd.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        internal SuppAdd(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Every property is set together with its cached field, so after a load the object counts
        /// as unchanged for Save.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            SEQNUM = _sEQNUM = rs.GetInt32(0);
            SUPPSEQNUM = _sUPPSEQNUM = SqlHelper.GetNullableInt(rs, 1);
            SUPLOAD = _sUPLOAD = SqlHelper.GetNullableDouble(rs, 2);
            InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4); ;
            LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);;
        }
/// <summary>
/// Merge with the passed object
/// </summary>
/// <param name="suppadd">object, presumably newer</param>
public void Merge(SuppAdd suppadd)
{
    // The primary key is not copied, so the merged object still saves against its own row. Cached
    // fields are untouched, so merged values that differ from them are written on the next Save.
    if (suppadd != null)
    {
		//skip primary key

		//Replace "this" with the new data
		SUPPSEQNUM = suppadd.SUPPSEQNUM;
		SUPLOAD = suppadd.SUPLOAD;
		InsertedBy = suppadd.InsertedBy;
		InsertedDateTime = suppadd.InsertedDateTime;
		LastChangedBy = suppadd.LastChangedBy;
		LastChangedDateTime = suppadd.LastChangedDateTime;
    }
    // This runs even when suppadd is null.
    AddOnInit(false);
}
/// <summary>
/// SEQNUM
/// </summary>
public int SEQNUM { get; internal set; }
/// <summary>
/// SUPPSEQNUM
/// </summary>
public Nullable<int> SUPPSEQNUM { get; set; }
/// <summary>
/// SUPLOAD
/// </summary>
public Nullable<double> SUPLOAD { get; set; }

		/// <summary>
		/// InsertedBy
		/// </summary>
		public string InsertedBy { get; internal set; } 
		/// <summary>
		/// InsertedDateTime
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; } 
		/// <summary>
		/// LastChangedBy
		/// </summary>
		public string LastChangedBy { get; internal set; } 
		/// <summary>
		/// LastChangedDateTime
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; } 


		/// <summary>
		/// Whether this data would be INSERTED.
		/// </summary>
		public override bool IsInsert { get { return ! ExistsInDatabase; } }

		
		/// <summary>
		/// The default friendly identity string for this object.  
		/// </summary>
		public override string DefaultFriendlyIdentity {
			get {
				return SEQNUM.ToString();
			}
		}
		
		/// <summary>
		/// The default friendly name - this is the table name.
		/// </summary>
		public override string DefaultFriendlyName {
			get {
				return TABLE;
			}
		}
		
		

		/// <summary>
		/// Save this object to the database.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList list = null;
			IDataValidator validator = null;
			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						list = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(list, skipValidation);
						if (! skipValidation)
						{
							validator = GetDataValidator();
							list.Validation = validator.Validate(ModelOperation.Update);
						}
						if (! list.IsError)
						{
							//flag to determine if there is actually anything to update in the event that
							// the "changed" column(s) are reverted prior to saving:
							bool bFirst = true;
							// bFirst decides whether a comma goes before a SET item.
							// bContinueUpdate stays false when every column matches its cached
							// value, and then no command is run at all.
							bool bContinueUpdate = false; //flag to determine if there is anything to update
							cmd.CommandText = "UPDATE [dbo].[SuppAdd] SET ";
							// Each column is written only when its current value differs from the
							// cached field set at load or refresh. For example, if cached SUPLOAD
							// is 2.5, the current value is 3.0 and SUPPSEQNUM is unchanged, the
							// command becomes "UPDATE [dbo].[SuppAdd] SET [SUPLOAD]=@SUPLOAD WHERE
							// [SEQNUM]=@SEQNUM AND [LastChangedDateTime]=@LastChangedDateTime".
							if ((SUPPSEQNUM != _sUPPSEQNUM)) { cmd.CommandText += ((!bFirst)? ",":"") + "[SUPPSEQNUM]=@SUPPSEQNUM"; SqlHelper.AddWithValue(cmd, "@SUPPSEQNUM", SUPPSEQNUM); bContinueUpdate=true;bFirst=false; }
							if ((SUPLOAD != _sUPLOAD)) { cmd.CommandText += ((!bFirst)? ",":"") + "[SUPLOAD]=@SUPLOAD"; SqlHelper.AddWithValue(cmd, "@SUPLOAD", SUPLOAD); bContinueUpdate=true;bFirst=false; }
							// The WHERE clause makes this an optimistic-concurrency check. The row
							// is matched on SEQNUM and also on the LastChangedDateTime loaded with
							// this object, so if another writer has changed the row since loading,
							// the update matches no row.
							cmd.CommandText += " WHERE [SEQNUM]=@SEQNUM ";SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
							// A null LastChangedDateTime cannot be compared with "=", so a
							// never-changed row is matched with IS NULL instead.
							if (! LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// When nothing changed, the statement is left unexecuted and the
							// object is not refreshed, but PostSave still runs.
							if (bContinueUpdate)
							{
								var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								list.AddResult("Save", response);
								if (! response.IsError)
								{
									// Refresh reloads the row through Init, which resets both the
									// properties and the cached fields. This picks up audit
									// columns the update did not write and makes the next
									// comparison start from saved values.
									Refresh();
								}
							}
							PostSave(list, skipValidation);
						}
					}
					else
					{
						list = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(list, skipValidation);
						if (! skipValidation)
						{
							validator = GetDataValidator();
							list.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (! list.IsError)
						{
							// Only SEQNUM, SUPPSEQNUM and SUPLOAD are written here; the audit
							// columns are read back by the Refresh that follows a successful
							// insert.
							cmd.CommandText = "INSERT INTO [dbo].[SuppAdd] ([SEQNUM],[SUPPSEQNUM],[SUPLOAD]) VALUES (@SEQNUM,@SUPPSEQNUM,@SUPLOAD)";
							// The new key is fetched and assigned before the parameters are added,
							// so @SEQNUM carries it. After this line ExistsInDatabase is true for
							// this object, until a failed insert puts SEQNUM back to 0. The key is
							// read and inserted in one transaction, so a second insert waits and
							// reads the next key.
							Database.DbLogon.BeginTransation(cmd);
							SEQNUM = (int) GetNextIdentity();
							SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
							SqlHelper.AddWithValue(cmd, "@SUPPSEQNUM", SUPPSEQNUM);
							SqlHelper.AddWithValue(cmd, "@SUPLOAD", SUPLOAD);
							var response = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
							Database.DbLogon.Commit(cmd);
							list.AddResult("Save", response);
							if (! response.IsError)
							{
								Refresh();
							}
							else
							{
								SEQNUM = 0;
							}
							PostSave(list, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				if (list == null) list = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				list.AddResult("Save", ex);
			}
			return list;
		} //Save


		/// <summary>
		/// Reset this object from the database.
		/// </summary>
		public override bool Refresh()
		{
			bool bResult = false;
			try {
				
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					// Reloads by the current SEQNUM. If no row matches, the object is left as it
					// was and false is returned.
					cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM"; SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
					using (var rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							bResult = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				bResult = false;
			}
			return bResult;
		} //Refresh

		/// <summary>
		/// Static method to Load a SuppAdd
		/// </summary>
		public static SuppAdd Get(int SEQNUM)
		{
			SuppAdd obj = null;
			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					// Returns null both when no row has this key and when the query throws.
					cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM"; SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
					using (var rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							obj = new SuppAdd(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				obj = null;
			}
			return obj;
		} //Get(SEQNUM)

		/// <summary>
		/// Load a list of SuppAdds
		/// </summary>
		public static List<SuppAdd> Get(List<int> SEQNUM)
		{
			var list = new List<SuppAdd>();
			try {
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The IN clause lists every key in SEQNUM. Missing keys are simply absent from
					// the result, and any failure returns an empty list.
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SEQNUM]", SEQNUM, false, false);
					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new SuppAdd(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				list = new List<SuppAdd>();
			}
			return list;
		} //Get(list SEQNUM)
        /// <summary>
        /// Reset this object from its cached values.
        /// </summary>
        public void ResetFromCached()
        {
            // Restores every property, including SEQNUM, to the values last loaded or saved,
            // discarding edits made since.
            SEQNUM = _sEQNUM;
            SUPPSEQNUM = _sUPPSEQNUM;
            SUPLOAD = _sUPLOAD;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }



		/// <summary>
		/// Delete this object in the database.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList list = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{

					if (! skipValidation)
					{
						validator = GetDataValidator();
						list.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (! list.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[SuppAdd] WHERE [SEQNUM]=@SEQNUM"; SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
						var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						list.AddResult("Delete", response);
						// PostDelete runs whether or not the delete reported an error.
						PostDelete(list);
						// On a successful delete the key returns to 0, so the object counts as new
						// again and a later Save inserts it. SUPPSEQNUM and SUPLOAD keep their
						// values.
						if (! response.IsError)
						{
							//cached values reset
							SEQNUM = _sEQNUM = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				} //using
			} //try
			catch (Exception ex)
			{
				LOG.Error(ex);
				list.AddResult("Delete", ex);
			} //catch
			return list;
		} //Delete


		/// <summary>
		/// Convert this object to a readable string.
		/// </summary>
		public override string ToString() {
			return typeof(SuppAdd).Name;
		} //ToString


		/// <summary>
		/// The equals() override
		/// </summary>
		public override bool Equals(object obj)
		{
			// Equality and the hash use SEQNUM only, so any two unsaved objects (SEQNUM 0) compare
			// equal.
			return obj != null && obj is SuppAdd && ((SuppAdd) obj).SEQNUM == SEQNUM;
		}

		/// <summary>
		/// Get this object's hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return SEQNUM.GetHashCode();
		}
		
        /// <summary>
        /// Whether or not this data exists in the database.
        /// If any of the PrimaryKey fields have a value, then this is TRUE.  Only if all
        ///  are null will this be FALSE.
        /// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// A SEQNUM of 0 marks an object not yet stored; Save inserts when this is false
				// and updates when it is true.
				return (SEQNUM != 0);
			}
		} //ExistsInDatabase


		/// <summary>
		/// Get the next available id for this object.
		/// </summary>
		protected override object GetNextIdentity()
		{
			using (var cmd = Database.DbLogon.SqlCommand) {
				// The next key is the current maximum plus one, read under locks held to the
				// end of Save's transaction, so no other insert reads the same maximum.
				cmd.CommandText = "SELECT MAX([SEQNUM])+1 FROM [dbo].[SuppAdd] WITH(UPDLOCK, HOLDLOCK)";
				return SqlHelper.ExecuteScalar<int>(cmd, 1);
			}
		} //GetNextIdentity
		
		
	} //class
} //namespace
