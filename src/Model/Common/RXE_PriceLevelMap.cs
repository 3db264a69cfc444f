/*
 * Maps one row of the RXE_PriceLevelMap table, which ties a store and a price name to an integer
 * price level and a Monitor flag, and reads and writes that row. Each value is held twice: a
 * public property that callers edit and a private underscore field that keeps the value as last
 * loaded or saved. The constructors, Init and Refresh set both copies, while Merge and plain
 * property sets change only the property. Save compares the two copies to build an UPDATE of only
 * the changed columns, or an INSERT when SeqNum is 0, then calls Refresh so both copies agree
 * again. Get and Refresh read through BASE_QUERY, whose column order the ordinal reads in Init
 * depend on.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public class RXE_PriceLevelMap : AbstractModel
    {
		/// <summary>
		/// Every catch block below logs here and turns the exception into a return value (a failed
		/// response, false, null or an empty list) instead of rethrowing.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_PriceLevelMap).FullName);

		public static readonly string TABLE = "RXE_PriceLevelMap";

		/// <summary>
		/// Column names of the table, listed in the same order that BASE_QUERY selects them.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Store = "Store";
		public static readonly string CN_PriceName = "PriceName";
		public static readonly string CN_ZenlavoPriceLevel = "ZenlavoPriceLevel";
		public static readonly string CN_Monitor = "Monitor";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Maximum length of PriceName, passed as the VarChar parameter size on both insert and
		/// update.
		/// </summary>
		public static readonly int PRICENAME_SIZE = 30;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		/// <summary>
		/// Snapshot of the values as last read from or written to the database; Save compares each
		/// property against its field to decide which columns to update, and ResetFromCached copies
		/// these back.
		/// </summary>
		private int _seqNum;
		private int _store;
		private string _priceName;
		private int _zenlavoPriceLevel;
		private bool _monitor;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		
		/// <summary>
		/// Both copies start equal and SeqNum starts at 0, so ExistsInDatabase is false and a Save
		/// on a new object inserts.
		/// </summary>
		public RXE_PriceLevelMap()
        {
            SeqNum = _seqNum = 0;
            Store = _store = 0;
            PriceName = _priceName = "";
            ZenlavoPriceLevel = _zenlavoPriceLevel = 0;
            Monitor = _monitor = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

		/// <summary>
		/// With the default clearPrimaryKey of true, SeqNum keeps the 0 set by this(), so saving
		/// the copy inserts a new row instead of updating the source's row; passing false copies
		/// SeqNum too, and the copy then updates the same row. A null source yields a default
		/// object, and AddOnInit(false) is not called in that case.
		/// </summary>
		public RXE_PriceLevelMap(RXE_PriceLevelMap rxe_pricelevelmap, bool clearPrimaryKey = true) : this()
        {
            if (rxe_pricelevelmap != null)
            {
                if (!clearPrimaryKey)
                {
		            SeqNum = _seqNum = rxe_pricelevelmap.SeqNum;
                }
		        Store = _store = rxe_pricelevelmap.Store;
		        PriceName = _priceName = rxe_pricelevelmap.PriceName;
		        ZenlavoPriceLevel = _zenlavoPriceLevel = rxe_pricelevelmap.ZenlavoPriceLevel;
		        Monitor = _monitor = rxe_pricelevelmap.Monitor;
		        InsertedBy = _insertedBy = rxe_pricelevelmap.InsertedBy;
		        InsertedDateTime = _insertedDateTime = rxe_pricelevelmap.InsertedDateTime;
		        LastChangedBy = _lastChangedBy = rxe_pricelevelmap.LastChangedBy;
		        LastChangedDateTime = _lastChangedDateTime = rxe_pricelevelmap.LastChangedDateTime;
                AddOnInit(false);
            }
        }

		/// <summary>
		/// Builds a model from the row the reader is currently on, so the caller must already have
		/// called Read(); both Get overloads use it.
		/// </summary>
		internal RXE_PriceLevelMap(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so the order must match BASE_QUERY: 0 SeqNum through 8
        /// LastChangedDateTime. Both copies are set, so right after Init nothing counts as changed.
        /// The string columns go through GetString, which throws on a database NULL, while the two
        /// dates go through GetNullableDate.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Store = _store = rs.GetInt32(1);
            PriceName = _priceName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ZenlavoPriceLevel = _zenlavoPriceLevel = rs.GetInt32(3);
            Monitor = _monitor = rs.GetBoolean(4);
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        public void Merge(RXE_PriceLevelMap rxe_pricelevelmap)
        {
            if (rxe_pricelevelmap != null)
            {
		        Store = rxe_pricelevelmap.Store;
		        PriceName = rxe_pricelevelmap.PriceName;
		        ZenlavoPriceLevel = rxe_pricelevelmap.ZenlavoPriceLevel;
		        Monitor = rxe_pricelevelmap.Monitor;
		        InsertedBy = rxe_pricelevelmap.InsertedBy;
		        InsertedDateTime = rxe_pricelevelmap.InsertedDateTime;
		        LastChangedBy = rxe_pricelevelmap.LastChangedBy;
		        LastChangedDateTime = rxe_pricelevelmap.LastChangedDateTime;
            }
            AddOnInit(false);
        }
		
		/// <summary>
		/// Ends in a space so callers can append "WHERE ..." directly. WITH(NOLOCK) reads without
		/// shared locks, so a read can return rows that another transaction has not yet committed.
		/// </summary>
		internal static string BASE_QUERY = 
			"SELECT [RXE_PriceLevelMap].[SeqNum],[RXE_PriceLevelMap].[Store],[RXE_PriceLevelMap].[PriceName],[RXE_PriceLevelMap].[ZenlavoPriceLevel],[RXE_PriceLevelMap].[Monitor],[RXE_PriceLevelMap].[InsertedBy],[RXE_PriceLevelMap].[InsertedDateTime],[RXE_PriceLevelMap].[LastChangedBy],[RXE_PriceLevelMap].[LastChangedDateTime] FROM [dbo].[RXE_PriceLevelMap] WITH(NOLOCK) ";
		
		/// <summary>
		/// Only settable inside the assembly; Save assigns it from the identity returned by an
		/// insert, and Delete resets it to 0.
		/// </summary>
		public int SeqNum
		{
			get;
			internal set;
		}
		
		public int Store
		{
			get;
			set;
		}
		
		public string PriceName
		{
			get;
			set;
		}
		
		public int ZenlavoPriceLevel
		{
			get;
			set;
		}
		
		public bool Monitor
		{
			get;
			set;
		}
		
		/// <summary>
		/// The audit values can't be set from outside the assembly, and Save never puts them in its
		/// SQL; they reach the object through Init, Merge or the copy constructor.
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
		
        /// <summary>Test to see that this model exists in the database</summary>
        public override bool ExistsInDatabase
        {
            get
            {
			    // A key of 0 means no row. The constructors set it to 0, and so does Delete once
			    // it succeeds.
			    return SeqNum != 0;
            }
        }

        /// <summary>Test to see if we will generate an insert statement or an update statement</summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>Provides a string identifying this specific model.</summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
		        return SeqNum.ToString();
            }
        }
		
		/// <summary>Provides a default name for this class/table.</summary>
        public override string DefaultFriendlyName
        {
            get
            {
			    return TABLE;
            }
        }

        /// <summary>Saves current model to the database. If this model is existing in the database, it will generate an UPDATE statement. If not, it will generate an INSERT statement.</summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it; the catch block checks for that case.
            OperationResponseList operationResult = null;
            IDataValidator validator = null;
            try
            {
                using (var sqlComm = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResult = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so validation checks any values PreSave
                        // has changed.
                        PreSave(operationResult, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResult.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // If PreSave or validation recorded an error, no SQL runs and PostSave is
                        // skipped.
                        if (!operationResult.IsError)
                        {
                            // first decides whether a comma is needed, and changed records whether
                            // any SET clause was added. Only the four editable columns are
                            // compared. For example, if only PriceName and Monitor differ, the
                            // statement becomes "UPDATE [dbo].[RXE_PriceLevelMap] SET
                            // [PriceName]=@PriceName,[Monitor]=@Monitor WHERE ...".
                            bool first = true;
                            var changed = false;
                            sqlComm.CommandText = "UPDATE [dbo].[RXE_PriceLevelMap] SET ";
                            if (Store != _store)
                            {
                                sqlComm.CommandText += (first ? "" : ",") + "[Store]=@Store";
                                SqlHelper.AddWithValue(sqlComm, "@Store", Store);
                                changed = true; first = false;
                            }
                            if (PriceName != _priceName)
                            {
                                sqlComm.CommandText += (first ? "" : ",") + "[PriceName]=@PriceName";
                                SqlHelper.AddWithValue(sqlComm, "@PriceName", System.Data.SqlDbType.VarChar, PRICENAME_SIZE, EvalSqlString(false, true, PriceName));
                                changed = true; first = false;
                            }
                            if (ZenlavoPriceLevel != _zenlavoPriceLevel)
                            {
                                sqlComm.CommandText += (first ? "" : ",") + "[ZenlavoPriceLevel]=@ZenlavoPriceLevel";
                                SqlHelper.AddWithValue(sqlComm, "@ZenlavoPriceLevel", ZenlavoPriceLevel);
                                changed = true; first = false;
                            }
                            if (Monitor != _monitor)
                            {
                                sqlComm.CommandText += (first ? "" : ",") + "[Monitor]=@Monitor";
                                SqlHelper.AddWithValue(sqlComm, "@Monitor", Monitor);
                                changed = true; first = false;
                            }

                            sqlComm.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sqlComm, "@SeqNum", SeqNum);
                            // The WHERE clause also matches LastChangedDateTime as it was loaded,
                            // so if the row was changed in the meantime, no row matches. A null
                            // value needs IS NULL because "= NULL" never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                sqlComm.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sqlComm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlComm, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }
                            // When nothing changed, the incomplete "SET  WHERE" text is never
                            // executed, but PostSave still runs.
                            if (changed)
                            {
                                var sqlResp = SqlHelper.ExecuteUpdateWithErrorReporting(sqlComm, 1);
                                operationResult.AddResult("Save", sqlResp);
                                // Reloading after success brings in the stored audit columns and
                                // resyncs the snapshot, so the values just written aren't seen as
                                // changes again.
                                if (!sqlResp.IsError)
                                {
                                    Refresh();
                                }
                            }
                            PostSave(operationResult, skipValidation);
                        }
                    }
                    else
                    {
                        operationResult = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResult, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResult.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResult.IsError)
                        {
                            // Only the four editable columns are supplied; SeqNum comes from the
                            // identity, and the audit columns take whatever the table provides.
                            sqlComm.CommandText = "INSERT INTO [dbo].[RXE_PriceLevelMap] ([Store],[PriceName],[ZenlavoPriceLevel],[Monitor]) VALUES (@Store,@PriceName,@ZenlavoPriceLevel,@Monitor)";
                            SqlHelper.AddWithValue(sqlComm, "@Store", Store);
                            SqlHelper.AddWithValue(sqlComm, "@PriceName", System.Data.SqlDbType.VarChar, PRICENAME_SIZE, EvalSqlString(false, true, PriceName));
                            SqlHelper.AddWithValue(sqlComm, "@ZenlavoPriceLevel", ZenlavoPriceLevel);
                            SqlHelper.AddWithValue(sqlComm, "@Monitor", Monitor);
                            var sqlResp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlComm);
                            operationResult.AddResult("Save", sqlResp);
                            if (!sqlResp.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh selects by
                                // it; without this it would look up key 0.
                                SeqNum = sqlResp.Identity;
                                Refresh();
                            }
                            PostSave(operationResult, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Covers exceptions thrown before either branch created a response, such as while
                // getting the command, so callers always get a non-null result that carries the
                // exception.
                if (operationResult == null) operationResult = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResult.AddResult("Save", ex);
            }

            return operationResult;
        }

        /// <summary>Reloads this model from the database.</summary>
        public override bool Refresh()
        {
            // Returns false, leaving all values untouched, when no row has this SeqNum (for
            // example 0 or a deleted key); a logged exception also gives false.
            bool success = false;
            try
            {
                using (var sqlComm = DbLogon.SqlCommand)
                {
                    sqlComm.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlComm, "@SeqNum", SeqNum);
                    using (var rs = sqlComm.ExecuteReader())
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

        /// <summary>Retrieves a single model from the database by its key.</summary>
        public static RXE_PriceLevelMap Get(int SeqNum)
        {
            // Returns null both when no row matches and when an exception was logged, so callers
            // can't tell the two apart.
            RXE_PriceLevelMap model = null;
            try
            {
                using (var sqlComm = DbLogon.SqlCommand)
                {
                    sqlComm.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlComm, "@SeqNum", SeqNum);
                    using (var rs = sqlComm.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            model = new RXE_PriceLevelMap(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                model = null;
            }
            return model;
        }

        /// <summary>Retrieves a collection of this model from the database by their keys.</summary>
        public static List<RXE_PriceLevelMap> Get(List<int> SeqNum)
        {
            // On any exception the list is replaced with an empty one, discarding rows already
            // read. The IN clause is built by AddSqlInClause from the given keys, and rows come
            // back in the database's order, not the order of the input list.
            List<RXE_PriceLevelMap> models = new List<RXE_PriceLevelMap>();
            try
            {
                using (var sqlComm = DbLogon.SqlCommand)
                {
                    sqlComm.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(sqlComm, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (var rs = sqlComm.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            models.Add(new RXE_PriceLevelMap(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                models = new List<RXE_PriceLevelMap>();
            }
            return models;
        }
		
        /// <summary>Revert model back to its Cached copy (internal)</summary>
        public void ResetFromCached()
        {
            // Discards every unsaved edit, including values brought in by Merge, and restores
            // SeqNum as well.
            SeqNum = _seqNum;
            Store = _store;
            PriceName = _priceName;
            ZenlavoPriceLevel = _zenlavoPriceLevel;
            Monitor = _monitor;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>Deletes the model from the database.</summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, there is no PreSave call and no existence check: the DELETE runs with
            // whatever SeqNum holds, and it doesn't compare LastChangedDateTime, so it removes the
            // row even if someone else changed it.
            OperationResponseList operationResult = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (var sqlComm = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResult.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if(!operationResult.IsError)
                    {
                        sqlComm.CommandText = "DELETE FROM [dbo].[RXE_PriceLevelMap] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(sqlComm, "@SeqNum", SeqNum);
                        var sqlResp = SqlHelper.ExecuteDeleteWithErrorReporting(sqlComm);
                        operationResult.AddResult("Delete", sqlResp);
                        // PostDelete runs after the result is recorded, whether the SQL succeeded
                        // or failed.
                        PostDelete(operationResult);
                        if (!sqlResp.IsError)
                        {
                            // The row is gone, so SeqNum goes back to 0 and a later Save inserts
                            // this object as a new row. Store, PriceName, ZenlavoPriceLevel and
                            // Monitor are kept for that purpose, while the audit fields are
                            // cleared.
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
                operationResult.AddResult("Delete", ex);
            }

            return operationResult;
        }

		/// <summary>
		/// Returns the table name only, so every instance prints the same text.
		/// </summary>
		public override string ToString()
        {
            return "RXE_PriceLevelMap";
        }

        /// <summary>
        /// Equality depends on SeqNum alone, so any two unsaved objects (both 0) are equal,
        /// whatever their other values.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null 
                && obj is RXE_PriceLevelMap 
                && ((RXE_PriceLevelMap)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// The hash follows SeqNum, which changes when Save inserts and when Delete succeeds, so an
        /// object stored in a hashed collection before either call can't be found afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
