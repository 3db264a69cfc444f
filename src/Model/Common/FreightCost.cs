/*
 * Maps rows of [dbo].[FreightCost] to objects that can be read, inserted, updated and deleted.
 * Each row is a Cost tied to a PriceListSeqNum, with an InsertDateTime, an Update flag and audit
 * columns. Properties hold the working values, and the underscore fields hold the values last
 * loaded, saved or set at construction. Save compares the two so an UPDATE names only the editable
 * columns that changed, and ResetFromCached copies the cache back. All reads build on BASE_QUERY
 * and fill objects through Init, and each successful write is followed by Refresh, which renews
 * the LastChangedDateTime stamp the next UPDATE checks.
 */
#region -- Using Directives --

using J2N.Text;
using Lucene.Net.Search;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;
using System.Text;

#endregion -- Using Directives --

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for the FreightCost object.
    /// </summary>
    public class FreightCost : AbstractModel
    {
        #region -- Static Fields --
        /// <summary>
        /// Each catch block logs its exception here before converting it into a return value or a
        /// response entry.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(FreightCost).FullName);
        public static readonly string TABLE = "FreightCost";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
        public static readonly string CN_Cost = "Cost";
        /// <summary>
        /// InsertDateTime is an ordinary editable column, separate from the InsertedDateTime audit
        /// column: Save writes the first and never the second.
        /// </summary>
        public static readonly string CN_InsertDateTime = "InsertDateTime";
        /// <summary>
        /// A column named Update, so the SQL always brackets it as [Update], since UPDATE is also a
        /// keyword.
        /// </summary>
        public static readonly string CN_Update = "Update";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion -- Static Fields --

        #region -- Cached Values --
        /// <summary>
        /// Snapshot of each property as last loaded, saved or constructed. Save compares the four
        /// editable ones to decide which columns to write, and ResetFromCached restores all nine.
        /// </summary>
        private int _seqNum;
        private int _priceListSeqNum;
        private double _cost;
        private Nullable<DateTime> _insertDateTime;
        private bool _update;
        private string _insertedBy;
        private Nullable<DateTime> _insertedDateTime;
        private string _lastChangedBy;
        private Nullable<DateTime> _lastChangedDateTime;
        #endregion -- Cached Values --

        #region -- Factory Methods --
        /// <summary>
        /// The column order sets the ordinals Init reads, from 0 for SeqNum to 8 for
        /// LastChangedDateTime, so the two must change together. The trailing space lets callers
        /// append "WHERE ...", and NOLOCK lets reads proceed without waiting on writers' locks.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [FreightCost].[SeqNum],[FreightCost].[PriceListSeqNum],[FreightCost].[Cost],[FreightCost].[InsertDateTime],[FreightCost].[Update],[FreightCost].[InsertedBy],[FreightCost].[InsertedDateTime],[FreightCost].[LastChangedBy],[FreightCost].[LastChangedDateTime] "
           + "FROM [dbo].[FreightCost] WITH(NOLOCK) ";
        #endregion -- Factory Methods --

        #region -- Constructors --

        /// <summary>
        /// Construct an empty object.
        /// </summary>
        public FreightCost() : base()
        {
            // Property and cache get equal defaults, so a new object reports no changes, and a
            // SeqNum of 0 marks it as not yet stored.
            SeqNum = _seqNum = 0;
            PriceListSeqNum = _priceListSeqNum = 0;
            Cost = _cost = 0.0;
            InsertDateTime = _insertDateTime = _insertDateTime = null;
            Update = _update = false;
            InsertedBy = _insertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = _lastChangedDateTime = null;
            // Passes true for a freshly built object; the copying and loading constructors call it
            // again with false after filling in values.
            AddOnInit(true);
        }

        /// <summary>
        /// Clone an object.
        /// </summary>
        public FreightCost(FreightCost freightcost, bool clearPrimaryKey = true) : this()
        {
            if (freightcost != null)
            {
                // Leaving the key at 0, which is the default, makes the copy a new record, so
                // saving it inserts another row with the same cost data. Passing false keeps the
                // key, and saving then updates the source's row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = freightcost.SeqNum;
                }
                // Each value is set on both property and cache, so the copy starts with nothing
                // pending for Save.
                PriceListSeqNum = _priceListSeqNum = freightcost.PriceListSeqNum;
                Cost = _cost = freightcost.Cost;
                InsertDateTime = _insertDateTime = freightcost.InsertDateTime;
                Update = _update = freightcost.Update;
                InsertedBy = _insertedBy = freightcost.InsertedBy;
                InsertedDateTime = _insertedDateTime = freightcost.InsertedDateTime;
                LastChangedBy = _lastChangedBy = freightcost.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = freightcost.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Construct an object using a data reader from FROM [dbo].[FreightCost].
        /// </summary>
        internal FreightCost(SqlDataReader rs) : this()
        {
            // The reader must already sit on a row shaped by BASE_QUERY, because Init reads by
            // position.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initialize an object from the database.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Every value fills both property and cache, which is what makes a just-loaded object
            // show no changes.
            SeqNum = _seqNum = rs.GetInt32(0);
            PriceListSeqNum = _priceListSeqNum = rs.GetInt32(1);
            // GetDouble only accepts a floating-point column, so Cost must be stored as a SQL
            // float.
            Cost = _cost = rs.GetDouble(2);
            InsertDateTime = _insertDateTime = SqlHelper.GetNullableDate(rs, 3);
            // The flag is read with GetByte, which requires a tinyint column, and is then turned
            // into a bool by ConvertType with false as the fallback.
            Update = _update = Utilities.ConvertType<bool>(rs.GetByte(4), false);
            // GetString throws on a database NULL, so the audit name columns must be non-null; the
            // dates go through GetNullableDate.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Update current object with values from another.
        /// </summary>
        public void Merge(FreightCost freightcost)
        {
            // Sets properties only and leaves the cache and SeqNum alone, so Save writes any
            // merged editable value that differs from what was last loaded. AddOnInit(false) runs
            // even for a null source.
            if (freightcost != null)
            {
                PriceListSeqNum = freightcost.PriceListSeqNum;
                Cost = freightcost.Cost;
                InsertDateTime = freightcost.InsertDateTime;
                Update = freightcost.Update;
                InsertedBy = freightcost.InsertedBy;
                InsertedDateTime = freightcost.InsertedDateTime;
                LastChangedBy = freightcost.LastChangedBy;
                LastChangedDateTime = freightcost.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion -- Constructors --

        #region -- Properties --

        /// <summary>
        /// Gets SeqNum.
        /// </summary>
        public int SeqNum
        {
            get;
            // Only code in this assembly moves the key: Init on load, Save from the new identity
            // and Delete when it resets it to 0.
            internal set;
        }

        /// <summary>
        /// Gets or sets PriceListSeqNum.
        /// </summary>
        public int PriceListSeqNum
        {
            get;
            // One of the four columns Save writes, both on insert and when it differs from the
            // cache on update.
            set;
        }

        /// <summary>
        /// Gets or sets Cost.
        /// </summary>
        public double Cost
        {
            get;
            // Compared with the cache using plain double inequality, so any difference at all
            // counts as a change.
            set;
        }

        /// <summary>
        /// Gets or sets InsertDateTime.
        /// </summary>
        public Nullable<DateTime> InsertDateTime
        {
            get;
            // Editable and written by Save, unlike the InsertedDateTime audit column.
            set;
        }

        /// <summary>
        /// Gets or sets Update.
        /// </summary>
        public bool Update
        {
            get;
            // Stored as a tinyint and surfaced here as a bool.
            set;
        }

        /// <summary>
        /// Gets InsertedBy.
        /// </summary>
        public string InsertedBy
        {
            get;
            // The audit values are read from the row and never written by this class.
            internal set;
        }

        /// <summary>
        /// Gets InsertedDateTime.
        /// </summary>
        public Nullable<DateTime> InsertedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets LastChangedBy.
        /// </summary>
        public string LastChangedBy
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets LastChangedDateTime.
        /// </summary>
        public Nullable<DateTime> LastChangedDateTime
        {
            get;
            // Acts as the concurrency stamp in Save's WHERE clause; Refresh replaces it after
            // every successful write.
            internal set;
        }
        #endregion -- Properties --

        #region -- AbstractModel --

        /// <summary>
        /// Test to see if the Model entity exists in the database.
        /// </summary>
        public override bool ExistsInDatabase => SeqNum != 0;

        /// <summary>
        /// Get the next insert behavior for a given model.
        /// </summary>
        public override bool IsInsert => !ExistsInDatabase;

        /// <summary>
        /// Get the friendly identity.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key rendered as text, "0" for an object that is not yet saved.
                return (SeqNum).ToString();
            }
        }

        /// <summary>
        /// Get the default friendly name.
        /// </summary>
        public override string DefaultFriendlyName => TABLE;

        /// <summary>
        /// Save entity to the database.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Null until a branch creates it, so the catch block knows whether it must create one.
            OperationResponseList response = null;
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // A non-zero key means the row exists and is updated; zero means a new row is
                    // inserted.
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // Runs before validation and before any SQL in both branches.
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // A response already in error stops the save here: no SQL runs and
                        // PostSave is skipped.
                        if (!response.IsError)
                        {
                            // isFirst controls the commas between assignments and hasColumns
                            // whether any were added. For example, if Cost went from 10.5 to 12
                            // and Update from false to true, the text becomes SET
                            // [Cost]=@Cost,[Update]=@Update, while an unchanged PriceListSeqNum
                            // and InsertDateTime are left out.
                            bool isFirst = true;
                            bool hasColumns = false;
                            cmd.CommandText = "UPDATE [dbo].[FreightCost] SET ";
                            if (PriceListSeqNum != _priceListSeqNum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                                hasColumns = true;
                                isFirst = false;
                            }
                            // Exact comparison: a recomputed 0.30000000000000004 counts as changed
                            // against a cached 0.3 and gets written.
                            if (Cost != _cost)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Cost]=@Cost";
                                SqlHelper.AddWithValue(cmd, "@Cost", Cost);
                                hasColumns = true;
                                isFirst = false;
                            }
                            // The comparison is on nullable values: two nulls are equal, while
                            // null against a date counts as a change.
                            if (InsertDateTime != _insertDateTime)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[InsertDateTime]=@InsertDateTime";
                                SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
                                hasColumns = true;
                                isFirst = false;
                            }
                            if (Update != _update)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Update]=@Update";
                                SqlHelper.AddWithValue(cmd, "@Update", Update);
                                hasColumns = true;
                                isFirst = false;
                            }
                            // The WHERE is always appended, but when hasColumns is false the
                            // command is never run.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The update only hits the row if its stamp still matches the one this
                            // object loaded. A null stamp must be tested with IS NULL, because =
                            // never matches NULL in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed columns nothing is sent and no "Save" result is
                            // recorded, but PostSave below still runs.
                            if (hasColumns)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Reloading renews the cache, the audit columns and the stamp;
                                    // skipping it would leave the next Save comparing against old
                                    // values and an out-of-date LastChangedDateTime.
                                    Refresh();
                                }
                            }
                            // Called whenever the response passed the error check above, whether
                            // or not the UPDATE ran or succeeded.
                            PostSave(response, skipValidation);
                        }
                    }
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
                            // All four editable columns are sent. The key comes back as the row's
                            // identity value, and the audit columns are not in the list.
                            cmd.CommandText = "INSERT INTO [dbo].[FreightCost] "
                               + "([PriceListSeqNum],[Cost],[InsertDateTime],[Update]) "
                               + "VALUES (@PriceListSeqNum,@Cost,@InsertDateTime,@Update)";
                            SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Cost", Cost);
                            SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
                            SqlHelper.AddWithValue(cmd, "@Update", Update);
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // With the new key, ExistsInDatabase turns true, so Refresh finds
                                // the row and later saves become updates.
                                SeqNum = sr.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception came before a branch built a response, one is made here, with
                // the operation chosen from the current key. Callers therefore always get a
                // response rather than a thrown exception.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }
            return response;
        }

        /// <summary>
        /// Refresh database entity into this object.
        /// </summary>
        public override bool Refresh()
        {
            // False when no row has the key, such as SeqNum 0 or a row removed elsewhere, or when
            // the query fails. If no row matches, the object keeps its values.
            bool retVal = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Replaces properties and cache together, so unsaved edits are
                            // discarded.
                            Init(rs);
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Retrieve a single instance of this object given it's database primary key.
        /// </summary>
        public static FreightCost Get(int SeqNum)
        {
            // Null covers both a missing row and a failed query; only the log tells them apart.
            FreightCost retVal = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retVal = new FreightCost(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Retrieve instances of this object given it's database primary key.
        /// </summary>
        public static List<FreightCost> Get(List<int> SeqNum)
        {
            // Keys with no matching row produce no entry, and rows come back in the order the
            // server returns them.
            List<FreightCost> retVal = new List<FreightCost>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // AddSqlInClause finishes the WHERE with an IN-style condition on [SeqNum]
                    // built from the list.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new FreightCost(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any failure returns an empty list, dropping rows that were already read.
                retVal = new List<FreightCost>();
            }
            return retVal;
        }

        /// <summary>
        /// Reset all member data from the cached property list. Used when operations are cancelled.
        /// </summary>
        public void ResetFromCached()
        {
            // Puts back all nine values from the cache, undoing edits and merges since the last
            // load, save or construction; for example, Cost edited from 10.5 to 12 returns to
            // 10.5.
            SeqNum = _seqNum;
            PriceListSeqNum = _priceListSeqNum;
            Cost = _cost;
            InsertDateTime = _insertDateTime;
            Update = _update;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Delete FreightCost from database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Built before the try block, so the catch block can always attach the exception to
            // it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        // A failed validation leaves IsError set, and the DELETE is skipped.
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[FreightCost] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sr);
                        // Called before the key is cleared, so PostDelete still sees the deleted
                        // row's SeqNum.
                        PostDelete(response);
                        if (!sr.IsError)
                        {
                            // The key and audit values go back to their defaults while
                            // PriceListSeqNum, Cost, InsertDateTime and Update keep theirs, so a
                            // later Save inserts a new row with those values.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = _lastChangedDateTime = null;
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

        #endregion -- AbstractModel --

        #region -- Standard Object Methods --
        /// <summary>
        /// Returns the name of this object.
        /// </summary>
        public override string ToString()
        {
            // Returns the type name regardless of the object's data.
            return "FreightCost";
        }

        /// <summary>
        /// Determines if two objects are the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Matches on SeqNum only, so two unsaved objects, both with key 0, are equal.
            bool ret = false;
            if (obj != null && obj is FreightCost)
            {
                FreightCost temp = (FreightCost)obj;
                ret = temp.SeqNum == this.SeqNum;
            }
            return ret;
        }

        /// <summary>
        /// Returns the hashcode for this object.
        /// </summary>
        public override int GetHashCode()
        {
            // An int hashes to its own value, so key 42 gives 42, in step with Equals. The value
            // changes when Save assigns a key or Delete clears it.
            return SeqNum.GetHashCode();
        }
        #endregion -- Standard Object Methods --
    } // END class FreightCost
}
