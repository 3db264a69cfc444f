/*
 * Maps one row of the StoreExt table to an object, loads rows by key through Get and Query, and
 * writes the object back with Save, Refresh and Delete. Every read goes through Init, which sets
 * each public property together with a private snapshot copy. Save compares the properties with
 * those snapshots to decide what an update writes, then calls Refresh so that Init updates the
 * snapshots again. SeqNum is the key and decides both insert versus update and equality.
 * BASE_QUERY fixes the column order that Init reads by position, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one store extension row: a text value kept for a store.
    /// </summary>
    public class StoreExt : AbstractModel
    {
        /// <summary>
        /// Shared logger; Save, Refresh, Delete and Query log the exceptions they catch here and do
        /// not rethrow them to the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(StoreExt).FullName);

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName; the SQL strings below spell the table
        /// name out literally and do not read this field.
        /// </summary>
        public static readonly string TABLE = "StoreExt";
        /// <summary>
        /// Column-name constants for callers; the SQL text in this class writes its column names
        /// literally, so renaming a column means changing both.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_InString = "InString";
        public static readonly string CN_InStore = "InStore";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Length passed with the VarChar parameter whenever InString is written; the two audit
        /// lengths are not used by any write here, because Save never writes those columns.
        /// </summary>
        public static readonly int INSTRING_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as last read by Init, or the constructor defaults; Save compares
        /// each writable property with its snapshot, so a snapshot should only be set where the
        /// stored row is known.
        /// </summary>
        private int _seqNum;
        private string _inString;
        private int _inStore;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        public StoreExt()
        {
            // Property and snapshot get the same default, so a fresh object has no pending change;
            // SeqNum 0 marks it as not yet stored.
            SeqNum = _seqNum = 0;
            InString = _inString = "";
            InStore = _inStore = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Runs for every object, including one built from a reader, since that constructor
            // chains here first.
            AddOnInit(true);
        }

        /// <summary>
        /// The chained constructor runs first with its defaults and AddOnInit(true), then Init
        /// overwrites them from the row, then AddOnInit(false) runs; the reader must already sit on
        /// a row after a successful Read.
        /// </summary>
        internal StoreExt(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal 0 to 6 in BASE_QUERY order. GetString throws on a database NULL, so the
        /// three string columns need non-null values for the row to load; the two dates go through
        /// GetNullableDate and may be null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            InString = _inString = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            InStore = _inStore = rs.GetInt32(2);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Set by Init, by Save from the new identity after an insert, and back to 0 by a
        /// successful Delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string InString { get; set; }
        public int InStore { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Example: a new object has SeqNum 0, so this is false and Save inserts; once the insert
        /// returns an identity such as 42, it is true and later saves update.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text, for example "42" for SeqNum 42, or "0" for an unsaved object.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed here from ExistsInDatabase, and validation below runs for
            // this same operation.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave receives ores before validation; once ores reports an error from
                    // either step, no SQL runs and PostSave is skipped.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Example: if only InStore changed, set becomes ",[InStore]=@InStore"
                            // and Substring(1) drops the leading comma. If nothing changed, set
                            // stays empty, no command runs, res stays null, and Refresh is skipped
                            // while PostSave still runs.
                            string set = "";
                            if (InString != _inString) { set += ",[InString]=@InString"; SqlHelper.AddWithValue(cmd, "@InString", SqlDbType.VarChar, INSTRING_SIZE, EvalSqlString(false, true, InString)); }
                            if (InStore != _inStore) { set += ",[InStore]=@InStore"; SqlHelper.AddWithValue(cmd, "@InStore", InStore); }
                            if (set.Length > 0)
                            {
                                // Both the key and the LastChangedDateTime read at load must
                                // match. IS NULL covers a row that has never been stamped, because
                                // an equality test against NULL matches no row under the default
                                // ANSI_NULLS setting.
                                cmd.CommandText = "UPDATE [dbo].[StoreExt] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Only InString and InStore are written. SeqNum and the four audit
                            // columns are not listed, so their stored values come from the
                            // database, and the Refresh below reads them back.
                            cmd.CommandText = "INSERT INTO [dbo].[StoreExt] ([InString],[InStore]) VALUES (@InString,@InStore)";
                            SqlHelper.AddWithValue(cmd, "@InString", SqlDbType.VarChar, INSTRING_SIZE, EvalSqlString(false, true, InString));
                            SqlHelper.AddWithValue(cmd, "@InStore", InStore);
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // The new identity becomes the key, so the Refresh below finds the
                                // row and later saves take the update path.
                                SeqNum = res.Identity;
                            }
                        }
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloads through Init so that properties and snapshots both hold
                                // the stored row; an immediate second Save therefore finds nothing
                                // changed. The bool result is ignored.
                                Refresh();
                            }
                        }
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown in the try, including one from PreSave or PostSave, is
                // logged and recorded in ores instead of being thrown.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Reloads by the current SeqNum. It returns false and leaves every field
                    // unchanged when no row matches or the query throws; the exception is logged.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static StoreExt Get(int seqNum)
        {
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<StoreExt> Query(string sql, params object[] values)
        {
            List<StoreExt> list = new List<StoreExt>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Values bind by position; for example, Get passes one value, which becomes
                    // @P0.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // The list is created outside the try, so rows read before an
                            // exception stay in the returned list.
                            list.Add(new StoreExt(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    // Validation runs for the Delete operation; an error stops the DELETE from
                    // running.
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[StoreExt] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs before the error check, so it also sees a failed delete
                        // result in ores.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and the audit values are reset. InString, InStore and
                            // their snapshots keep their values, and a later insert writes them in
                            // full.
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
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        public override string ToString()
        {
            // A fixed table name with no key, so every instance prints the same text.
            return "StoreExt";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Static object.Equals compares the boxed ints by value. For example, two objects with
            // SeqNum 7 are equal even when their InString values differ.
            return obj is StoreExt && Equals(((StoreExt)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals, because equal keys give equal hashes. SeqNum changes on insert and
            // delete, so the hash changes with it, and an object added to a hash-based collection
            // before Save may not be found there afterwards.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[StoreExt].[SeqNum]," + //0
            "[StoreExt].[InString]," + //1
            "[StoreExt].[InStore]," + //2
            "[StoreExt].[InsertedBy]," + //3
            "[StoreExt].[InsertedDateTime]," + //4
            "[StoreExt].[LastChangedBy]," + //5
            "[StoreExt].[LastChangedDateTime] " + //6
            "FROM [dbo].[StoreExt] WITH(NOLOCK) ";
    }
}
