/*
 * Maps rows of the OrderType table to objects, keeps a shared cache of them, and writes changes
 * back. Each instance holds two copies of its values: the public properties, which callers edit,
 * and private backing fields, which hold the values last read from the database. Save checks
 * SeqNum to choose between INSERT and UPDATE. An UPDATE writes only the columns whose property
 * differs from its backing field, then Refresh reloads the row through Init. The static List fills
 * a dictionary keyed by SeqNum under LOCK; Get and GetName read through it, and Delete and
 * ClearCachedData drop it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using Zenlavo.Model.Validation;
using Zenlavo.Utility;

using NLog;

namespace Zenlavo.Model.Common
{
	public class OrderType : AbstractModel
	{
        private static readonly Logger LOG = LogManager.GetLogger(typeof (OrderType).FullName);

        /// <summary>
        /// These table and column names are spliced into BASE_QUERY, and TABLE is also what
        /// DefaultFriendlyName and ToString return.
        /// </summary>
        public static readonly string TABLE = "OrderType";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_Inactive = "Inactive";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Every read or write of CACHE_TABLE takes this lock. Get takes it and then calls List,
        /// which takes it again; that is allowed because a C# lock is reentrant on the same thread.
        /// </summary>
        private static object LOCK = new object();
        /// <summary>
        /// A null value means nothing is loaded, and the next List call queries the table.
        /// </summary>
        private static Dictionary<int, OrderType> CACHE_TABLE = null;

        public static readonly int DESCRIPTION_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// These backing fields hold the values as last read or initialised. Save compares
        /// Description and Inactive against them, and ResetFromCached copies them back into the
        /// properties.
        /// </summary>
        private int _seqNum;
        private string _description;
        private bool _inactive;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

		public OrderType()
		{
            // SeqNum 0 is the marker for a row not yet stored, so a freshly built object has
            // ExistsInDatabase false and Save inserts it.
            this.SeqNum = _seqNum = 0;
            this.Description = _description = "";
            this.Inactive = _inactive = false;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;
            this.AddOnInit(true);
		}

		/// <summary>
		/// By default the key is cleared, so saving the copy inserts a new row. With
		/// clearPrimaryKey false, the copy refers to the same row and Equals treats the two as
		/// equal. A null source leaves the defaults set by this().
		/// </summary>
		public OrderType(OrderType ordertype, bool clearPrimaryKey = true) : this()
		{
            if(ordertype != null)
            {
                if(!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = ordertype.SeqNum;
                }
                this.Description = _description = ordertype.Description;
                this.Inactive = _inactive = ordertype.Inactive;
                this.InsertedBy = _insertedBy = ordertype.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = ordertype.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = ordertype.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = ordertype.LastChangedDateTime;
                this.AddOnInit(false);
            }
		}

		/// <summary>
		/// The reader must already be positioned on a row whose columns follow BASE_QUERY order;
		/// List builds every cached entry this way.
		/// </summary>
		internal OrderType(SqlDataReader rs) : this()
		{
			Init(rs);
            this.AddOnInit(false);
		}

		/// <summary>
		/// Columns are read by position, so the indexes 0 to 6 must match the column order in
		/// BASE_QUERY. Inactive is read as a byte and converted to bool. Setting both the property
		/// and the backing field means a freshly read object has no pending changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SeqNum = _seqNum = rs.GetInt32(0);
			this.Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.Inactive = _inactive = Utilities.ConvertType<bool>(rs.GetByte(2), false);
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 4);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 6);
		}

        /// <summary>
        /// Only the properties are overwritten and the backing fields are left alone, so a later
        /// Save sees any Description or Inactive difference as a change to write. SeqNum is not
        /// copied, so the merged values stay on this object's row.
        /// </summary>
        public void Merge(OrderType ordertype)
        {
            if(ordertype != null)
            {
                this.Description = ordertype.Description;
                this.Inactive = ordertype.Inactive;
                this.InsertedBy = ordertype.InsertedBy;
                this.InsertedDateTime = ordertype.InsertedDateTime;
                this.LastChangedBy = ordertype.LastChangedBy;
                this.LastChangedDateTime = ordertype.LastChangedDateTime;
            }
            this.AddOnInit(false);
        }

        /// <summary>
        /// Save writes only Description and Inactive; SeqNum and the audit columns have internal
        /// setters and are filled from the database by Init.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string Description { get; set; }
        public bool Inactive { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
              // An insert sets SeqNum to the nonzero identity value and Delete sets it back to 0,
              // which moves the object between the two Save paths.
              get { return (this.SeqNum != 0); }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The trailing space lets callers append WHERE or ORDER BY directly. WITH(NOLOCK) tells
        /// SQL Server to read without shared locks, so uncommitted rows can appear.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT "
            + $"[{TABLE}].[{CN_SeqNum}],"
            + $"[{TABLE}].[{CN_Description}],"
            + $"[{TABLE}].[{CN_Inactive}],"
            + $"[{TABLE}].[{CN_InsertedBy}],"
            + $"[{TABLE}].[{CN_InsertedDateTime}],"
            + $"[{TABLE}].[{CN_LastChangedBy}],"
            + $"[{TABLE}].[{CN_LastChangedDateTime}] "
            + $"FROM [dbo].[{TABLE}] WITH(NOLOCK) ";

        public override string DefaultFriendlyIdentity 
        {
            get
            {
                return this.SeqNum.ToString(); 
            }
        }

        public override string DefaultFriendlyName 
        {
            get
            {
                return OrderType.TABLE;
            }
        }

        /// <summary>
        /// The order is fixed: PreSave, then validation unless skipped, then SQL, then PostSave.
        /// PostSave is not reached if validation or PreSave left an error. Exceptions are logged
        /// and added to the response list instead of being thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList respList = null;
            IDataValidator validator = null;
            try
            {
                using(SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if(ExistsInDatabase)
                    {
                        respList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        this.PreSave(respList, skipValidation);
                        if(!skipValidation)
                        {
                            validator = GetDataValidator();
                            respList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if(!respList.IsError)
                        {
                            // first decides whether a comma goes before the next assignment, and
                            // needToSave records that at least one column changed.
                            bool first = true;
                            bool needToSave = false;

                            // For example, if only Inactive changed and a timestamp is loaded, the
                            // text becomes UPDATE [dbo].[OrderType] SET [Inactive]=@Inactive WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            cmd.CommandText = "UPDATE [dbo].[OrderType] SET ";
                            if(this.Description != _description)
                            {
                                cmd.CommandText += (first?"":",") + "[Description]=@Description";
                                Utility.SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, Model.AbstractBaseModel.EvalSqlString(false, true, this.Description));
                                first = false;
                                needToSave = true;
                            }
                            if(this.Inactive != _inactive)
                            {
                                cmd.CommandText += (first?"":",") + "[Inactive]=@Inactive";
                                Utility.SqlHelper.AddWithValue(cmd, "@Inactive", this.Inactive);
                                first = false;
                                needToSave = true;
                            }
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // The update matches the row only while its stored LastChangedDateTime
                            // still equals the loaded one, so a row changed by another writer in
                            // the meantime is not overwritten. IS NULL is needed because comparing
                            // with NULL using = is never true in SQL.
                            if(!this.LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                Utility.SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            // When nothing changed, the prepared WHERE clause is discarded unused:
                            // there is no database call and no Refresh, but PostSave still runs.
                            if(needToSave)
                            {
                                var resp = Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                respList.AddResult("Save", resp);
                                if(!resp.IsError)
                                {
                                    // Reloading resets the backing fields to the saved values and
                                    // picks up audit columns the database filled in. The bool
                                    // result of Refresh is ignored.
                                    Refresh();
                                }
                            }
                            this.PostSave(respList, skipValidation);
                        }
                    }
                    else
                    {
                        respList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(respList, skipValidation);
                        if(!skipValidation)
                        {
                            validator = GetDataValidator();
                            respList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if(!respList.IsError)
                        {
							// The INSERT supplies only Description and Inactive; the key comes
							// back as the identity value, and the audit columns are read back by
							// Refresh.
							cmd.CommandText = "INSERT INTO [dbo].[OrderType] ([Description],[Inactive]) VALUES (@Description,@Inactive)";
							Utility.SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, Model.AbstractBaseModel.EvalSqlString(false, true, this.Description));
							Utility.SqlHelper.AddWithValue(cmd, "@Inactive", this.Inactive);

                            var resp = Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            respList.AddResult("Save", resp);
                            if(!resp.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh selects the
                                // row by SeqNum.
                                this.SeqNum = resp.Identity;
                                Refresh();
                            }
                            this.PostSave(respList, skipValidation);
                        }
					}
				}
            }
            catch(Exception e)
            {
                LOG.Error(e);
                // respList can still be null here if the SqlCommand getter throws before a
                // response list is created; one is then created to carry it.
                if (respList == null) respList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                respList.AddResult("Save", e);
            }
            return respList;
        }

        /// <summary>
        /// Returns false and leaves the object unchanged when no row matches SeqNum, for example
        /// when SeqNum is 0 or the row is gone. It also returns false when the query throws, after
        /// logging the exception.
        /// </summary>
        public override bool Refresh()
		{
			bool complete = false;

            try
            {
                using(SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = OrderType.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if(rs.Read())
                        {
                            this.Init(rs);
                            complete = true;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                complete = false;
            }
			return complete;
		}

        public static List<OrderType> List(
            bool activeOnly = true)
        {
            lock(LOCK)
            {
                // The LastChangedDateTime of every cached entry is passed with the table name to
                // NeedToRefreshStaticList, which decides whether the cache is stale.
                var testTimestamps = new List<DateTime?>();
                if(CACHE_TABLE != null)
                {
                    foreach(var i in CACHE_TABLE)
                    {
                        testTimestamps.Add(i.Value.LastChangedDateTime);
                    }
                }
                if(CACHE_TABLE == null || AbstractModel.NeedToRefreshStaticList(TABLE, testTimestamps))
                {
                    // The new dictionary replaces the old one before the query runs. If the query
                    // throws, the exception is logged and the cache keeps only the rows read so
                    // far. A repeated SeqNum would make Add throw and end up in the same catch.
                    CACHE_TABLE = new Dictionary<int, OrderType>();
                    try
                    {
                        using(SqlCommand cmd = Database.DbLogon.SqlCommand)
                        {
                          cmd.CommandText = OrderType.BASE_QUERY
                              + " ORDER BY [Description] ASC";
                            using(SqlDataReader rs = cmd.ExecuteReader())
                            {
                                while(rs.Read())
                                {
                                    OrderType ordertype = new OrderType(rs);
                                    CACHE_TABLE.Add(ordertype.SeqNum, ordertype);
                                }
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        LOG.Error(e);
                    }
                }
                // The returned list is new each call, but it holds the cached instances
                // themselves, so edits made through it change the shared objects.
                List<OrderType> list = new List<OrderType>();
                foreach(var m in CACHE_TABLE)
                {
                    if(activeOnly)
                    {
                        if(!m.Value.Inactive)
                        {
                            list.Add(m.Value);
                        }
                    }
                    else
                    {
                        list.Add(m.Value);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Returns null when seqNum is not cached. The cache is read under the same lock as List's
        /// load.
        /// </summary>
        public static OrderType Get(int seqNum)
        {
            OrderType val = null;
            lock(LOCK)
            {
                // Passing false loads or refreshes the whole cache, including inactive rows, so
                // inactive types can still be found by key.
                List(false);
                if(CACHE_TABLE.ContainsKey(seqNum))
                {
                    val = CACHE_TABLE[seqNum];
                }
            }
            return val;
        }

        /// <summary>
        /// Keys not in the cache are skipped, so the result can be shorter than seqNums. Results
        /// follow the order of the input, and repeated keys give repeated entries.
        /// </summary>
        public static List<OrderType> Get(List<int> seqNums)
        {
            List<OrderType> val = new List<OrderType>();
            lock(LOCK)
            {
                List(false);
                foreach(int seqNum in seqNums)
                {
                    if(CACHE_TABLE.ContainsKey(seqNum))
                    {
                        val.Add(CACHE_TABLE[seqNum]);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// Throws away unsaved edits by copying back the values from the last load or
        /// initialisation.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.Description = _description;
            this.Inactive = _inactive;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Nulling the cache makes the next List, Get or GetName call reload from the table.
        /// </summary>
        public static void ClearCachedData()
        {
            lock(LOCK)
            {
                CACHE_TABLE = null;
            }
        }

        /// <summary>
        /// There is no PreSave step here, and PostDelete runs with the response whether or not the
        /// delete succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList respList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using(SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if(!skipValidation)
                    {
                        validator = GetDataValidator();
                        respList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if(!respList.IsError)
                    {
						cmd.CommandText = "DELETE FROM [dbo].[OrderType] WHERE [SeqNum]=@SeqNum";
						Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                        var resp = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        respList.AddResult("Delete", resp);
                        this.PostDelete(respList);
                        if(!resp.IsError)
                        {
                            // After a successful delete, the key and audit values are cleared but
                            // Description and Inactive are kept, so calling Save again would
                            // insert a new row with those values.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                            lock(LOCK)
                            {
                                // The cache is dropped so the deleted row is no longer returned by
                                // List or Get.
                                CACHE_TABLE = null;
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                respList.AddResult("Delete", e);
            }
            return respList;
        }

        /// <summary>
        /// Returns the table name, not the Description; GetName is how a caller gets the
        /// description.
        /// </summary>
        public override string ToString()
		{
			return TABLE;
		}

		/// <summary>
		/// Identity rests on SeqNum alone, matching GetHashCode. Two unsaved objects both have
		/// SeqNum 0 and therefore compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is OrderType)) { return false; }

            OrderType target = (OrderType)obj;
            if(target.SeqNum != this.SeqNum) { return false; }
			return true;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

        /// <summary>
        /// Returns an empty string when the key is not in the cache.
        /// </summary>
        public static string GetName(int seqNum)
        {
            string name = "";
            OrderType obj = OrderType.Get(seqNum);
            if(obj != null)
            {
                name = obj.Description;
            }
            return name;
        }

        /// <summary>
        /// Unknown keys are skipped, so the returned names can be fewer than the input keys and may
        /// not line up with them by position. Each key goes through Get separately, taking the lock
        /// once per key.
        /// </summary>
        public static List<string> GetName(List<int> seqNums)
        {
            List<string> name = new List<string>();
            foreach(int seqNum in seqNums)
            {
                OrderType obj = OrderType.Get(seqNum);
                if(obj != null)
                {
                    name.Add(obj.Description);
                }
            }
            return name;
        }
    }
}
