/*
 * Maps rows of the dbo.XDPTSTO table to objects and writes changes back. The static getters append
 * a WHERE clause to BASE_QUERY and build each instance through the reader constructor, whose Init
 * fills both the public properties and a private snapshot field for every column. Callers edit the
 * properties. Save then inserts when SeqNum is 0, or sends an UPDATE limited to the columns whose
 * property differs from its snapshot, guarded by SeqNum and LastChangedDateTime, and reloads
 * through Refresh so the snapshot matches the stored row again. Delete removes the row by SeqNum
 * and ResetFromCached discards edits. Database exceptions are logged and turned into null, an
 * empty or partial list, or an entry in OperationResponseList rather than thrown.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Overrides the persistence members of AbstractModel (ExistsInDatabase, IsInsert, Save,
    /// Refresh, Delete and the friendly-name properties) for one table keyed by the integer SeqNum.
    /// </summary>
    public class XDPTSTO : AbstractModel
    {
        /// <summary>
        /// Shared NLog logger. Every catch block in this class writes the caught exception here
        /// before returning its fallback value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(XDPTSTO).FullName);
        // Constants
        public static readonly String TABLE = "XDPTSTO";
        /// <summary>
        /// Column-name constants matching the bracketed names used in BASE_QUERY, the UPDATE and
        /// the INSERT. The SQL in this class spells the names out itself and does not build them
        /// from these constants, so renaming a column means changing both places.
        /// </summary>
        public static readonly String CN_StoreName = "StoreName";
        public static readonly String CN_Current = "Current";
        public static readonly String CN_PriDepotName = "PriDepotName";
        public static readonly String CN_SecDepotName = "SecDepotName";
        public static readonly String CN_Unused = "Unused";
        public static readonly String CN_HandHeld = "HandHeld";
        public static readonly String CN_JobCostOE = "JobCostOE";
        public static readonly String CN_ManJCStatus = "ManJCStatus";
        public static readonly String CN_BatchJCStatus = "BatchJCStatus";
        public static readonly String CN_MapCustomer = "MapCustomer";
        public static readonly String CN_MapReference = "MapReference";
        public static readonly String CN_MapJobNumber = "MapJobNumber";
        public static readonly String CN_MapShipName = "MapShipName";
        public static readonly String CN_MapShipAdd1 = "MapShipAdd1";
        public static readonly String CN_MapShipAdd2 = "MapShipAdd2";
        public static readonly String CN_MapShipCity = "MapShipCity";
        public static readonly String CN_MapShipState = "MapShipState";
        public static readonly String CN_MapShipZip = "MapShipZip";
        public static readonly String CN_MapTele1 = "MapTele1";
        public static readonly String CN_MapTele2 = "MapTele2";
        public static readonly String CN_RestrictAdd = "RestrictAdd";
        public static readonly String CN_RestrictAddInterval = "RestrictAddInterval";
        public static readonly String CN_RestrictAddTime = "RestrictAddTime";
        public static readonly String CN_RestrictEdit = "RestrictEdit";
        public static readonly String CN_RestrictEditInterval = "RestrictEditInterval";
        public static readonly String CN_RestrictEditTime = "RestrictEditTime";
        public static readonly String CN_Switch1 = "Switch1";
        public static readonly String CN_Switch2 = "Switch2";
        public static readonly String CN_Switch3 = "Switch3";
        public static readonly String CN_Switch4 = "Switch4";
        public static readonly String CN_Store_Code = "Store_Code";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly String CN_SeqNum = "SeqNum";

        public static readonly int UNUSED_SIZE = 19;
        public static readonly int RESTRICTADDTIME_SIZE = 8;
        public static readonly int RESTRICTEDITTIME_SIZE = 8;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here is the ordinal contract for Init: position 0 is StoreName and position
        /// 35 is SeqNum. Adding, removing or reordering a column here without changing Init shifts
        /// every later read. WITH(NOLOCK) lets SQL Server read without shared locks, so these reads
        /// can see uncommitted data. The trailing space lets callers append "WHERE ..." directly.
        /// </summary>
        internal static String BASE_QUERY = @"SELECT [XDPTSTO].[StoreName],[XDPTSTO].[Current],[XDPTSTO].[PriDepotName],[XDPTSTO].[SecDepotName],[XDPTSTO].[Unused],[XDPTSTO].[HandHeld],[XDPTSTO].[JobCostOE],[XDPTSTO].[ManJCStatus],[XDPTSTO].[BatchJCStatus],[XDPTSTO].[MapCustomer],[XDPTSTO].[MapReference],[XDPTSTO].[MapJobNumber],[XDPTSTO].[MapShipName],[XDPTSTO].[MapShipAdd1],[XDPTSTO].[MapShipAdd2],[XDPTSTO].[MapShipCity],[XDPTSTO].[MapShipState],[XDPTSTO].[MapShipZip],[XDPTSTO].[MapTele1],[XDPTSTO].[MapTele2],[XDPTSTO].[RestrictAdd],[XDPTSTO].[RestrictAddInterval],[XDPTSTO].[RestrictAddTime],[XDPTSTO].[RestrictEdit],[XDPTSTO].[RestrictEditInterval],[XDPTSTO].[RestrictEditTime],[XDPTSTO].[Switch1],[XDPTSTO].[Switch2],[XDPTSTO].[Switch3],[XDPTSTO].[Switch4],[XDPTSTO].[Store_Code],[XDPTSTO].[InsertedBy],[XDPTSTO].[InsertedDateTime],[XDPTSTO].[LastChangedBy],[XDPTSTO].[LastChangedDateTime],[XDPTSTO].[SeqNum] FROM [dbo].[XDPTSTO] WITH(NOLOCK) ";
        #region fields
        /// <summary>
        /// Each underscore field is a snapshot of its column as last loaded, constructed or copied.
        /// Save compares every public property with its snapshot to decide which columns go into
        /// the UPDATE, and ResetFromCached copies the snapshots back into the properties.
        /// </summary>
        private String _storeName;
        private bool _current;
        private String _priDepotName;
        private String _secDepotName;
        private String _unused;
        private bool _handHeld;
        private bool _jobCostOE;
        private byte _manJCStatus;
        private byte _batchJCStatus;
        private byte _mapCustomer;
        private byte _mapReference;
        private byte _mapJobNumber;
        private byte _mapShipName;
        private byte _mapShipAdd1;
        private byte _mapShipAdd2;
        private byte _mapShipCity;
        private byte _mapShipState;
        private byte _mapShipZip;
        private byte _mapTele1;
        private byte _mapTele2;
        private bool _restrictAdd;
        private byte _restrictAddInterval;
        /// <summary>
        /// Held as a Time reference. Save compares this snapshot with RestrictAddTime by reference,
        /// not by value.
        /// </summary>
        private Time _restrictAddTime;
        private bool _restrictEdit;
        private byte _restrictEditInterval;
        private Time _restrictEditTime;
        private bool _switch1;
        private bool _switch2;
        private bool _switch3;
        private bool _switch4;
        private int _store_Code;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Snapshot of the key. ResetFromCached restores SeqNum from it, and Delete zeroes it
        /// together with the property.
        /// </summary>
        private int _seqNum;
        #endregion
        #region Initialization
        /// <summary>
        /// Looks up the row for one store code. The result is null both when no row matches and
        /// when the query fails.
        /// </summary>
        public static XDPTSTO GetForStoreCode(int Store_Code)
        {
            XDPTSTO toReturn = null;
            try
            {
                // Each query method takes its command from DbLogon.SqlCommand inside a using
                // block, so the command and the nested reader are disposed when the method leaves,
                // including on an exception.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The store code is bound as a parameter, not concatenated into the SQL text.
                    cmd.CommandText = BASE_QUERY + "WHERE [Store_Code]=@Store_Code";
                    SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read. If several rows share the store code, the
                        // others are ignored, and which one comes first is left to the database
                        // because the query has no ORDER BY.
                        if (rs.Read())
                        {
                            toReturn = new XDPTSTO(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // toReturn is assigned only after the constructor finishes, so resetting it here
                // makes any failure look the same as a missing row to the caller.
                toReturn = null;
            }
            return toReturn;
        }

        /// <summary>
        /// Loads the rows for many store codes in one query. Results come back in database order,
        /// not in the order of the input list. Codes with no row add nothing, and a code listed
        /// twice does not duplicate its row.
        /// </summary>
        public static List<XDPTSTO> GetForStoreCode(List<int> Store_Code)
        {
            List<XDPTSTO> toReturn = new List<XDPTSTO>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The text is left ending in "WHERE " for SqlHelper.AddSqlInClause, which
                    // receives the command, the parameter prefix and the [Store_Code] column to
                    // complete the condition.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[Store_Code]", Store_Code, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            toReturn.Add(new XDPTSTO(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // A failure part-way through reading discards the rows already built, so the
                // caller sees either the full result or an empty list.
                toReturn = new List<XDPTSTO>();
            }
            return toReturn;
        }

        /// <summary>
        /// Returns the stores whose primary depot (inPrimary true) or secondary depot (inPrimary
        /// false) equals inDepotName. The match is done by SQL Server under the column's collation.
        /// </summary>
        public static List<XDPTSTO> Get(String inDepotName, bool inPrimary)
        {
            List<XDPTSTO> toReturn = new List<XDPTSTO>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Only the column name differs between the two branches. Both use the same
                    // @DepotName parameter, which is added after the text is chosen.
                    if (inPrimary)
                        cmd.CommandText = BASE_QUERY + "WHERE [PriDepotName]=@DepotName";
                    else
                        cmd.CommandText = BASE_QUERY + "WHERE [SecDepotName]=@DepotName";

                    SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            XDPTSTO row = new XDPTSTO(rs);
                            toReturn.Add(row);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the two list getters keyed by int, this catch does not reset toReturn, so
                // a failure while reading returns the rows added before it.
                LOG.Error(e);
            }
            return toReturn;
        }

        /// <summary>
        /// Returns every store that uses inDepotName as either its primary or its secondary depot.
        /// The catch keeps rows read before a failure, as in the two-argument overload.
        /// </summary>
        public static List<XDPTSTO> Get(String inDepotName)
        {
            List<XDPTSTO> toReturn = new List<XDPTSTO>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // One parameter is referenced twice. A store whose primary and secondary depot
                    // are both inDepotName is a single row, so it appears once in the result.
                    cmd.CommandText = BASE_QUERY + "WHERE [PriDepotName]=@DepotName OR [SecDepotName]=@DepotName";

                    SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            XDPTSTO row = new XDPTSTO(rs);
                            toReturn.Add(row);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }
            return toReturn;
        }

        /// <summary>
        /// Compares the loaded PriDepotName with inDepotName using C# string equality, which is
        /// ordinal and case-sensitive, unlike the collation-based match in the SQL getters. It
        /// returns false both when the depot is this store's secondary and when it is neither, so
        /// it cannot tell those cases apart.
        /// </summary>
        public bool DepotIsPrimary(String inDepotName)
        {
            bool toReturn = false;

            if (this.PriDepotName == inDepotName)
            {
                toReturn = true;
            }

            return toReturn;
        }

        /// <summary>
        /// Returns tuple with depot names
        /// </summary>
        /// <param name="inStore">Store store_code</param>
        /// <returns>tuple of primary and secondary depot names</returns>
        public static Tuple<String, String> GetDepots(int inStore)
        {
            // Reads only the two depot columns, without BASE_QUERY. Unlike Init, the values are
            // not passed through Utilities.EvalStringIgnoreTab, so they come back as the reader
            // gives them and can differ from PriDepotName and SecDepotName on an object loaded by
            // the other getters.
            Tuple<String, String> toReturn = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText =
                    @"SELECT [PriDepotName], [SecDepotName]
                      FROM dbo.[XDPTSTO]
                      WHERE [Store_Code] = @Store";

                    SqlHelper.AddWithValue(cmd, "@Store", inStore);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // The loop overwrites toReturn on each row, so if several rows share the
                        // store code, the last one read wins. With no row the method returns null.
                        while (rs.Read())
                        {
                            // SqlDataReader.GetString throws on a database NULL. The exception is
                            // caught and logged below, and the method then returns null, or the
                            // tuple from an earlier row if there was one.
                            toReturn = new Tuple<String, String>(rs.GetString(0), rs.GetString(1));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }

            return toReturn;
        }

        /// <summary>
        /// Starts every property equal to its snapshot, so a fresh object has no pending changes.
        /// SeqNum 0 makes ExistsInDatabase false, so the first Save inserts. AddOnInit(true) runs
        /// last, after all defaults are in place.
        /// </summary>
        public XDPTSTO()
        {
            this.StoreName = this._storeName = "";
            this.Current = this._current = false;
            this.PriDepotName = this._priDepotName = "";
            this.SecDepotName = this._secDepotName = "";
            this.Unused = this._unused = "";
            this.HandHeld = this._handHeld = false;
            this.JobCostOE = this._jobCostOE = false;
            this.ManJCStatus = this._manJCStatus = 0;
            this.BatchJCStatus = this._batchJCStatus = 0;
            this.MapCustomer = this._mapCustomer = 0;
            this.MapReference = this._mapReference = 0;
            this.MapJobNumber = this._mapJobNumber = 0;
            this.MapShipName = this._mapShipName = 0;
            this.MapShipAdd1 = this._mapShipAdd1 = 0;
            this.MapShipAdd2 = this._mapShipAdd2 = 0;
            this.MapShipCity = this._mapShipCity = 0;
            this.MapShipState = this._mapShipState = 0;
            this.MapShipZip = this._mapShipZip = 0;
            this.MapTele1 = this._mapTele1 = 0;
            this.MapTele2 = this._mapTele2 = 0;
            this.RestrictAdd = this._restrictAdd = false;
            this.RestrictAddInterval = this._restrictAddInterval = 0;
            // Both time values start as null references, not as a Time object.
            this.RestrictAddTime = this._restrictAddTime = null;
            this.RestrictEdit = this._restrictEdit = false;
            this.RestrictEditInterval = this._restrictEditInterval = 0;
            this.RestrictEditTime = this._restrictEditTime = null;
            this.Switch1 = this._switch1 = false;
            this.Switch2 = this._switch2 = false;
            this.Switch3 = this._switch3 = false;
            this.Switch4 = this._switch4 = false;
            this.Store_Code = this._store_Code = 0;
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            this.SeqNum = this._seqNum = 0;
            this.AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance. With the default clearPrimaryKey true, SeqNum stays 0 from
        /// this(), so Save on the copy inserts a new row. Passing false keeps the source SeqNum, so
        /// Save updates the source's row instead.
        /// </summary>
        public XDPTSTO(XDPTSTO xdptsto, bool clearPrimaryKey = true)
          : this()
        {
            // A null source leaves the defaults from this() in place and returns before
            // AddOnInit(false). In that case only the AddOnInit(true) call made by this() has run.
            if (xdptsto == null)
                return;
            // Each value goes into both the property and the snapshot. The copy therefore starts
            // with no pending changes against its own snapshot, even when it holds values that are
            // not stored in the database.
            this.StoreName = this._storeName = xdptsto.StoreName;
            this.Current = this._current = xdptsto.Current;
            this.PriDepotName = this._priDepotName = xdptsto.PriDepotName;
            this.SecDepotName = this._secDepotName = xdptsto.SecDepotName;
            this.Unused = this._unused = xdptsto.Unused;
            this.HandHeld = this._handHeld = xdptsto.HandHeld;
            this.JobCostOE = this._jobCostOE = xdptsto.JobCostOE;
            this.ManJCStatus = this._manJCStatus = xdptsto.ManJCStatus;
            this.BatchJCStatus = this._batchJCStatus = xdptsto.BatchJCStatus;
            this.MapCustomer = this._mapCustomer = xdptsto.MapCustomer;
            this.MapReference = this._mapReference = xdptsto.MapReference;
            this.MapJobNumber = this._mapJobNumber = xdptsto.MapJobNumber;
            this.MapShipName = this._mapShipName = xdptsto.MapShipName;
            this.MapShipAdd1 = this._mapShipAdd1 = xdptsto.MapShipAdd1;
            this.MapShipAdd2 = this._mapShipAdd2 = xdptsto.MapShipAdd2;
            this.MapShipCity = this._mapShipCity = xdptsto.MapShipCity;
            this.MapShipState = this._mapShipState = xdptsto.MapShipState;
            this.MapShipZip = this._mapShipZip = xdptsto.MapShipZip;
            this.MapTele1 = this._mapTele1 = xdptsto.MapTele1;
            this.MapTele2 = this._mapTele2 = xdptsto.MapTele2;
            this.RestrictAdd = this._restrictAdd = xdptsto.RestrictAdd;
            this.RestrictAddInterval = this._restrictAddInterval = xdptsto.RestrictAddInterval;
            // The Time reference itself is shared with the source. The copy's RestrictAddTime is
            // the same object as the source's, which keeps Save's reference comparison treating it
            // as unchanged.
            this.RestrictAddTime = this._restrictAddTime = xdptsto.RestrictAddTime;
            this.RestrictEdit = this._restrictEdit = xdptsto.RestrictEdit;
            this.RestrictEditInterval = this._restrictEditInterval = xdptsto.RestrictEditInterval;
            this.RestrictEditTime = this._restrictEditTime = xdptsto.RestrictEditTime;
            this.Switch1 = this._switch1 = xdptsto.Switch1;
            this.Switch2 = this._switch2 = xdptsto.Switch2;
            this.Switch3 = this._switch3 = xdptsto.Switch3;
            this.Switch4 = this._switch4 = xdptsto.Switch4;
            this.Store_Code = this._store_Code = xdptsto.Store_Code;
            this.InsertedBy = this._insertedBy = xdptsto.InsertedBy;
            this.InsertedDateTime = this._insertedDateTime = xdptsto.InsertedDateTime;
            this.LastChangedBy = this._lastChangedBy = xdptsto.LastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime = xdptsto.LastChangedDateTime;
            // Copying the key also marks the copy as existing (SeqNum nonzero), so
            // ExistsInDatabase and Equals treat it as the same row as the source.
            if (!clearPrimaryKey)
                this.SeqNum = this._seqNum = xdptsto.SeqNum;
            this.AddOnInit(false);
        }

        /// <summary>
        /// Used by the getters and Refresh-style loads. The this() chain runs first and calls
        /// AddOnInit(true) on the defaults. Init then overwrites every property and snapshot from
        /// the current reader row, and AddOnInit(false) runs last.
        /// </summary>
        internal XDPTSTO(SqlDataReader rs)
          : this()
        {
            this.Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Reads the current reader row by ordinal, in BASE_QUERY order, into both each property
        /// and its snapshot. After Init nothing counts as changed. Refresh also calls it to reload
        /// an existing object in place.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // String columns go through Utilities.EvalStringIgnoreTab. SqlDataReader.GetString
            // throws on a database NULL, so a NULL in any of these columns makes the whole load
            // fail, and the calling getter returns its fallback value.
            this.StoreName = this._storeName = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            // Flag columns are read with GetByte, so they must come back from the database as a
            // byte value; any other type makes GetByte throw InvalidCastException. The byte is
            // boxed and converted by Utilities.ConvertType<bool> with false as the fallback.
            this.Current = this._current = Utilities.ConvertType<bool>((object)rs.GetByte(1), false);
            this.PriDepotName = this._priDepotName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.SecDepotName = this._secDepotName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.Unused = this._unused = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.HandHeld = this._handHeld = Utilities.ConvertType<bool>((object)rs.GetByte(5), false);
            this.JobCostOE = this._jobCostOE = Utilities.ConvertType<bool>((object)rs.GetByte(6), false);
            // The status and Map columns keep their raw byte values and are not converted.
            this.ManJCStatus = this._manJCStatus = rs.GetByte(7);
            this.BatchJCStatus = this._batchJCStatus = rs.GetByte(8);
            this.MapCustomer = this._mapCustomer = rs.GetByte(9);
            this.MapReference = this._mapReference = rs.GetByte(10);
            this.MapJobNumber = this._mapJobNumber = rs.GetByte(11);
            this.MapShipName = this._mapShipName = rs.GetByte(12);
            this.MapShipAdd1 = this._mapShipAdd1 = rs.GetByte(13);
            this.MapShipAdd2 = this._mapShipAdd2 = rs.GetByte(14);
            this.MapShipCity = this._mapShipCity = rs.GetByte(15);
            this.MapShipState = this._mapShipState = rs.GetByte(16);
            this.MapShipZip = this._mapShipZip = rs.GetByte(17);
            this.MapTele1 = this._mapTele1 = rs.GetByte(18);
            this.MapTele2 = this._mapTele2 = rs.GetByte(19);
            this.RestrictAdd = this._restrictAdd = Utilities.ConvertType<bool>((object)rs.GetByte(20), false);
            this.RestrictAddInterval = this._restrictAddInterval = rs.GetByte(21);
            // The time columns are read as strings and turned into Time objects, or into null, by
            // Time.TimeOrNullFromDatabase.
            this.RestrictAddTime = this._restrictAddTime = Time.TimeOrNullFromDatabase(rs.GetString(22), false);
            this.RestrictEdit = this._restrictEdit = Utilities.ConvertType<bool>((object)rs.GetByte(23), false);
            this.RestrictEditInterval = this._restrictEditInterval = rs.GetByte(24);
            this.RestrictEditTime = this._restrictEditTime = Time.TimeOrNullFromDatabase(rs.GetString(25), false);
            this.Switch1 = this._switch1 = Utilities.ConvertType<bool>((object)rs.GetByte(26), false);
            this.Switch2 = this._switch2 = Utilities.ConvertType<bool>((object)rs.GetByte(27), false);
            this.Switch3 = this._switch3 = Utilities.ConvertType<bool>((object)rs.GetByte(28), false);
            this.Switch4 = this._switch4 = Utilities.ConvertType<bool>((object)rs.GetByte(29), false);
            // Store_Code is read at ordinal 30 with GetInt32, so the column must be a 32-bit
            // integer.
            this.Store_Code = this._store_Code = rs.GetInt32(30);
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            // The audit dates are read through SqlHelper.GetNullableDate into DateTime?.
            // LastChangedDateTime later feeds the concurrency check in Save.
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 32);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 34);
            // The key is read last, at ordinal 35. A nonzero value makes the object count as
            // existing.
            this.SeqNum = this._seqNum = rs.GetInt32(35);
        }

        /// <summary>
        /// Copies another instance's values into this one's properties only. The snapshots are left
        /// unchanged, so every copied value that differs from this object's snapshot becomes a
        /// pending change for the next Save.
        /// </summary>
        public void Merge(XDPTSTO xdptsto)
        {
            if (xdptsto != null)
            {
                // Example: if this object was loaded with StoreName "A" and xdptsto holds "B",
                // StoreName becomes "B" while _storeName stays "A", so the next Save puts
                // [StoreName]=@StoreName into its UPDATE.
                this.StoreName = xdptsto.StoreName;
                this.Current = xdptsto.Current;
                this.PriDepotName = xdptsto.PriDepotName;
                this.SecDepotName = xdptsto.SecDepotName;
                this.Unused = xdptsto.Unused;
                this.HandHeld = xdptsto.HandHeld;
                this.JobCostOE = xdptsto.JobCostOE;
                this.ManJCStatus = xdptsto.ManJCStatus;
                this.BatchJCStatus = xdptsto.BatchJCStatus;
                this.MapCustomer = xdptsto.MapCustomer;
                this.MapReference = xdptsto.MapReference;
                this.MapJobNumber = xdptsto.MapJobNumber;
                this.MapShipName = xdptsto.MapShipName;
                this.MapShipAdd1 = xdptsto.MapShipAdd1;
                this.MapShipAdd2 = xdptsto.MapShipAdd2;
                this.MapShipCity = xdptsto.MapShipCity;
                this.MapShipState = xdptsto.MapShipState;
                this.MapShipZip = xdptsto.MapShipZip;
                this.MapTele1 = xdptsto.MapTele1;
                this.MapTele2 = xdptsto.MapTele2;
                this.RestrictAdd = xdptsto.RestrictAdd;
                this.RestrictAddInterval = xdptsto.RestrictAddInterval;
                this.RestrictAddTime = xdptsto.RestrictAddTime;
                this.RestrictEdit = xdptsto.RestrictEdit;
                this.RestrictEditInterval = xdptsto.RestrictEditInterval;
                this.RestrictEditTime = xdptsto.RestrictEditTime;
                this.Switch1 = xdptsto.Switch1;
                this.Switch2 = xdptsto.Switch2;
                this.Switch3 = xdptsto.Switch3;
                this.Switch4 = xdptsto.Switch4;
                // Store_Code is copied, but SeqNum is not, so this object keeps its own row
                // identity and Save targets its own row.
                this.Store_Code = xdptsto.Store_Code;
                // The audit values are copied into the properties, but Save never writes these
                // columns. A successful Save overwrites them again through Refresh.
                this.InsertedBy = xdptsto.InsertedBy;
                this.InsertedDateTime = xdptsto.InsertedDateTime;
                this.LastChangedBy = xdptsto.LastChangedBy;
                this.LastChangedDateTime = xdptsto.LastChangedDateTime;
            }
            // AddOnInit(false) runs even when xdptsto is null and nothing was copied.
            this.AddOnInit(false);
        }
        #endregion
        #region Properties
        /// <summary>
        /// The properties are plain auto-properties holding the current, possibly edited, values.
        /// Nothing is tracked on set. Changes are found only when Save compares each property with
        /// its snapshot field.
        /// </summary>
        public String StoreName { get; set; }
        public bool Current { get; set; }
        public String PriDepotName { get; set; }
        public String SecDepotName { get; set; }
        public String Unused { get; set; }
        public bool HandHeld { get; set; }
        public bool JobCostOE { get; set; }
        public byte ManJCStatus { get; set; }
        public byte BatchJCStatus { get; set; }
        public byte MapCustomer { get; set; }
        public byte MapReference { get; set; }
        public byte MapJobNumber { get; set; }
        public byte MapShipName { get; set; }
        public byte MapShipAdd1 { get; set; }
        public byte MapShipAdd2 { get; set; }
        public byte MapShipCity { get; set; }
        public byte MapShipState { get; set; }
        public byte MapShipZip { get; set; }
        public byte MapTele1 { get; set; }
        public byte MapTele2 { get; set; }
        public bool RestrictAdd { get; set; }
        public byte RestrictAddInterval { get; set; }
        public Time RestrictAddTime { get; set; }
        public bool RestrictEdit { get; set; }
        public byte RestrictEditInterval { get; set; }
        public Time RestrictEditTime { get; set; }
        public bool Switch1 { get; set; }
        public bool Switch2 { get; set; }
        public bool Switch3 { get; set; }
        public bool Switch4 { get; set; }
        public int Store_Code { get; set; }
        /// <summary>
        /// The audit columns and SeqNum have internal setters, so callers outside the assembly
        /// cannot set them. In this class they change only through Init, the constructors, Save,
        /// Delete and ResetFromCached.
        /// </summary>
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public int SeqNum { get; internal set; }
        /// <summary>
        /// SeqNum 0 is the "not stored" marker. The constructors set it by default, the copy
        /// constructor keeps it when clearPrimaryKey is true, and Delete restores it after a
        /// successful delete.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }
        /// <summary>
        /// The exact inverse of ExistsInDatabase. Save uses the same test to choose between UPDATE
        /// and INSERT.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }
        /// <summary>
        /// Identifies the object by its key, so every unsaved instance reports "0".
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }
        /// <summary>
        /// Returns the table-name constant, the same for every instance.
        /// </summary>
        public override String DefaultFriendlyName
        {
            get
            {
                return XDPTSTO.TABLE;
            }
        }
        #endregion
        #region save
        /// <summary>
        /// Inserts or updates this row and returns the outcome instead of throwing. The order is:
        /// create the result list, PreSave, then validation unless skipValidation is set, then the
        /// SQL if nothing has failed, Refresh on success, and PostSave.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList resultList = null;
            IDataValidator validator = null;
            // update
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch is chosen by SeqNum alone. An object built with SeqNum 0, or one
                    // whose delete succeeded, always inserts.
                    if (this.ExistsInDatabase)
                    {
                        resultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any property changes it makes are
                        // validated and, on an update, compared with the snapshots like any other
                        // edit.
                        this.PreSave(resultList, skipValidation);

                        // With skipValidation the validator is neither created nor run, and
                        // resultList.Validation is left unset.
                        if (!skipValidation)
                        {
                            // Do validation before update
                            validator = this.GetDataValidator();
                            resultList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // When the result list is already in error, no SQL is built or executed
                        // and PostSave is not called.
                        if (!resultList.IsError)
                        {
                            // Build UPDATE clause...
                            bool first = true;
                            bool dirty = false;
                            cmd.CommandText = "UPDATE [dbo].[XDPTSTO] SET ";

                            // String != is a value comparison in C#, so reassigning an equal
                            // string does not mark the column as changed.
                            if (this.StoreName != this._storeName)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[StoreName]=@StoreName";
                                // The three name columns are sent as fixed-length Char with size
                                // 30, after passing through AbstractBaseModel.EvalSqlString.
                                // Unused is the only string column sent as VarChar, with
                                // UNUSED_SIZE.
                                SqlHelper.AddWithValue(cmd, "@StoreName", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.StoreName));
                                dirty = true;
                                first = false;
                            }
                            if (this.Current != this._current)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[Current]=@Current";
                                // Boolean and byte properties are bound directly with their .NET
                                // values, without the explicit type and size given to the string
                                // parameters.
                                SqlHelper.AddWithValue(cmd, "@Current", this.Current);
                                dirty = true;
                                first = false;
                            }
                            if (this.PriDepotName != this._priDepotName)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[PriDepotName]=@PriDepotName";
                                SqlHelper.AddWithValue(cmd, "@PriDepotName", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.PriDepotName));
                                dirty = true;
                                first = false;
                            }
                            if (this.SecDepotName != this._secDepotName)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[SecDepotName]=@SecDepotName";
                                SqlHelper.AddWithValue(cmd, "@SecDepotName", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.SecDepotName));
                                dirty = true;
                                first = false;
                            }
                            if (this.Unused != this._unused)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[Unused]=@Unused";
                                SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Unused));
                                dirty = true;
                                first = false;
                            }
                            if (this.HandHeld != this._handHeld)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[HandHeld]=@HandHeld";
                                SqlHelper.AddWithValue(cmd, "@HandHeld", this.HandHeld);
                                dirty = true;
                                first = false;
                            }
                            if (this.JobCostOE != this._jobCostOE)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[JobCostOE]=@JobCostOE";
                                SqlHelper.AddWithValue(cmd, "@JobCostOE", this.JobCostOE);
                                dirty = true;
                                first = false;
                            }
                            if (this.ManJCStatus != this._manJCStatus)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[ManJCStatus]=@ManJCStatus";
                                SqlHelper.AddWithValue(cmd, "@ManJCStatus", this.ManJCStatus);
                                dirty = true;
                                first = false;
                            }
                            if (this.BatchJCStatus != this._batchJCStatus)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[BatchJCStatus]=@BatchJCStatus";
                                SqlHelper.AddWithValue(cmd, "@BatchJCStatus", this.BatchJCStatus);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapCustomer != this._mapCustomer)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapCustomer]=@MapCustomer";
                                SqlHelper.AddWithValue(cmd, "@MapCustomer", this.MapCustomer);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapReference != this._mapReference)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapReference]=@MapReference";
                                SqlHelper.AddWithValue(cmd, "@MapReference", this.MapReference);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapJobNumber != this._mapJobNumber)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapJobNumber]=@MapJobNumber";
                                SqlHelper.AddWithValue(cmd, "@MapJobNumber", this.MapJobNumber);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapShipName != this._mapShipName)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapShipName]=@MapShipName";
                                SqlHelper.AddWithValue(cmd, "@MapShipName", this.MapShipName);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapShipAdd1 != this._mapShipAdd1)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapShipAdd1]=@MapShipAdd1";
                                SqlHelper.AddWithValue(cmd, "@MapShipAdd1", this.MapShipAdd1);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapShipAdd2 != this._mapShipAdd2)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapShipAdd2]=@MapShipAdd2";
                                SqlHelper.AddWithValue(cmd, "@MapShipAdd2", this.MapShipAdd2);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapShipCity != this._mapShipCity)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapShipCity]=@MapShipCity";
                                SqlHelper.AddWithValue(cmd, "@MapShipCity", this.MapShipCity);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapShipState != this._mapShipState)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapShipState]=@MapShipState";
                                SqlHelper.AddWithValue(cmd, "@MapShipState", this.MapShipState);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapShipZip != this._mapShipZip)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapShipZip]=@MapShipZip";
                                SqlHelper.AddWithValue(cmd, "@MapShipZip", this.MapShipZip);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapTele1 != this._mapTele1)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapTele1]=@MapTele1";
                                SqlHelper.AddWithValue(cmd, "@MapTele1", this.MapTele1);
                                dirty = true;
                                first = false;
                            }
                            if (this.MapTele2 != this._mapTele2)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[MapTele2]=@MapTele2";
                                SqlHelper.AddWithValue(cmd, "@MapTele2", this.MapTele2);
                                dirty = true;
                                first = false;
                            }
                            if (this.RestrictAdd != this._restrictAdd)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[RestrictAdd]=@RestrictAdd";
                                SqlHelper.AddWithValue(cmd, "@RestrictAdd", this.RestrictAdd);
                                dirty = true;
                                first = false;
                            }
                            if (this.RestrictAddInterval != this._restrictAddInterval)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[RestrictAddInterval]=@RestrictAddInterval";
                                SqlHelper.AddWithValue(cmd, "@RestrictAddInterval", this.RestrictAddInterval);
                                dirty = true;
                                first = false;
                            }
                            // The Time properties are compared by reference. A new Time object
                            // holding the same value still counts as changed, while changes made
                            // inside the same object do not.
                            if (!object.ReferenceEquals((object)this.RestrictAddTime, (object)this._restrictAddTime))
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[RestrictAddTime]=@RestrictAddTime";
                                SqlHelper.AddWithValue(cmd, "@RestrictAddTime", this.RestrictAddTime);
                                dirty = true;
                                first = false;
                            }
                            if (this.RestrictEdit != this._restrictEdit)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[RestrictEdit]=@RestrictEdit";
                                SqlHelper.AddWithValue(cmd, "@RestrictEdit", this.RestrictEdit);
                                dirty = true;
                                first = false;
                            }
                            if (this.RestrictEditInterval != this._restrictEditInterval)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[RestrictEditInterval]=@RestrictEditInterval";
                                SqlHelper.AddWithValue(cmd, "@RestrictEditInterval", this.RestrictEditInterval);
                                dirty = true;
                                first = false;
                            }
                            if (!object.ReferenceEquals((object)this.RestrictEditTime, (object)this._restrictEditTime))
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[RestrictEditTime]=@RestrictEditTime";
                                SqlHelper.AddWithValue(cmd, "@RestrictEditTime", this.RestrictEditTime);
                                dirty = true;
                                first = false;
                            }
                            if (this.Switch1 != this._switch1)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[Switch1]=@Switch1";
                                SqlHelper.AddWithValue(cmd, "@Switch1", this.Switch1);
                                dirty = true;
                                first = false;
                            }
                            if (this.Switch2 != this._switch2)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[Switch2]=@Switch2";
                                SqlHelper.AddWithValue(cmd, "@Switch2", this.Switch2);
                                dirty = true;
                                first = false;
                            }
                            if (this.Switch3 != this._switch3)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[Switch3]=@Switch3";
                                SqlHelper.AddWithValue(cmd, "@Switch3", this.Switch3);
                                dirty = true;
                                first = false;
                            }
                            if (this.Switch4 != this._switch4)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[Switch4]=@Switch4";
                                SqlHelper.AddWithValue(cmd, "@Switch4", this.Switch4);
                                dirty = true;
                                first = false;
                            }
                            // Store_Code is an ordinary updatable column here; the row is matched
                            // only by SeqNum.
                            if (this.Store_Code != this._store_Code)
                            {
                                cmd.CommandText += ((!first) ? "," : "") + "[Store_Code]=@Store_Code";
                                SqlHelper.AddWithValue(cmd, "@Store_Code", this.Store_Code);
                                dirty = true;
                                first = false;
                            }
                            // Every UPDATE matches the row by SeqNum and by the
                            // LastChangedDateTime that was loaded. If the stored value no longer
                            // equals the loaded one, no row matches and the update changes
                            // nothing.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // A SQL "= NULL" comparison never matches, so a row never stamped with
                            // a change time needs IS NULL instead of a parameter.
                            if (!this.LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            // When no column changed, no statement runs: no "Save" result is
                            // added, Refresh is skipped, and the partly built text is dropped with
                            // the command. PostSave still runs below.
                            if (dirty)
                            {
                                // The response from SqlHelper.ExecuteUpdateWithErrorReporting is
                                // stored under the "Save" key, so callers find SQL errors in the
                                // result list rather than as an exception.
                                SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                resultList.AddResult("Save", res);
                                // Refresh reloads the row into both the properties and the
                                // snapshots, so the written values stop counting as changes. It
                                // also picks up the audit columns, which this UPDATE does not set,
                                // and the stored LastChangedDateTime that the next Save will check
                                // against.
                                if (!res.IsError)
                                    this.Refresh();
                            }
                            // PostSave runs after the statement, whether or not it succeeded, and
                            // also when nothing was dirty.
                            this.PostSave(resultList, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert
                        resultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // As in the update branch, PreSave runs before validation, so its changes
                        // are validated and inserted.
                        this.PreSave(resultList, skipValidation);

                        if (!skipValidation)
                        {
                            // Do validation before insert
                            validator = this.GetDataValidator();
                            resultList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!resultList.IsError)
                        {
                            // The INSERT lists 31 columns. SeqNum and the four audit columns
                            // (InsertedBy, InsertedDateTime, LastChangedBy, LastChangedDateTime)
                            // are not written by this statement; SeqNum is taken from the identity
                            // result, and all five are read back by Refresh.
                            cmd.CommandText = @"INSERT INTO [dbo].[XDPTSTO] (
                                                [StoreName],
                                                [Current],
                                                [PriDepotName],
                                                [SecDepotName],
                                                [Unused],
                                                [HandHeld],
                                                [JobCostOE],
                                                [ManJCStatus],
                                                [BatchJCStatus],
                                                [MapCustomer],
                                                [MapReference],
                                                [MapJobNumber],
                                                [MapShipName],
                                                [MapShipAdd1],
                                                [MapShipAdd2],
                                                [MapShipCity],
                                                [MapShipState],
                                                [MapShipZip],
                                                [MapTele1],
                                                [MapTele2],
                                                [RestrictAdd],
                                                [RestrictAddInterval],
                                                [RestrictAddTime],
                                                [RestrictEdit],
                                                [RestrictEditInterval],
                                                [RestrictEditTime],
                                                [Switch1],
                                                [Switch2],
                                                [Switch3],
                                                [Switch4],
                                                [Store_Code])
                                                VALUES (@StoreName,@Current,@PriDepotName,@SecDepotName,@Unused,@HandHeld,@JobCostOE,@ManJCStatus,@BatchJCStatus,@MapCustomer,@MapReference,@MapJobNumber,@MapShipName,@MapShipAdd1,@MapShipAdd2,@MapShipCity,@MapShipState,@MapShipZip,@MapTele1,@MapTele2,@RestrictAdd,@RestrictAddInterval,@RestrictAddTime,@RestrictEdit,@RestrictEditInterval,@RestrictEditTime,@Switch1,@Switch2,@Switch3,@Switch4,@Store_Code)";
                            // Every column is bound on insert, changed or not, using the same
                            // types and sizes as the UPDATE. A new object's RestrictAddTime and
                            // RestrictEditTime are still null unless set.
                            SqlHelper.AddWithValue(cmd, "@StoreName", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.StoreName));
                            SqlHelper.AddWithValue(cmd, "@Current", this.Current);
                            SqlHelper.AddWithValue(cmd, "@PriDepotName", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.PriDepotName));
                            SqlHelper.AddWithValue(cmd, "@SecDepotName", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.SecDepotName));
                            SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Unused));
                            SqlHelper.AddWithValue(cmd, "@HandHeld", this.HandHeld);
                            SqlHelper.AddWithValue(cmd, "@JobCostOE", this.JobCostOE);
                            SqlHelper.AddWithValue(cmd, "@ManJCStatus", this.ManJCStatus);
                            SqlHelper.AddWithValue(cmd, "@BatchJCStatus", this.BatchJCStatus);
                            SqlHelper.AddWithValue(cmd, "@MapCustomer", this.MapCustomer);
                            SqlHelper.AddWithValue(cmd, "@MapReference", this.MapReference);
                            SqlHelper.AddWithValue(cmd, "@MapJobNumber", this.MapJobNumber);
                            SqlHelper.AddWithValue(cmd, "@MapShipName", this.MapShipName);
                            SqlHelper.AddWithValue(cmd, "@MapShipAdd1", this.MapShipAdd1);
                            SqlHelper.AddWithValue(cmd, "@MapShipAdd2", this.MapShipAdd2);
                            SqlHelper.AddWithValue(cmd, "@MapShipCity", this.MapShipCity);
                            SqlHelper.AddWithValue(cmd, "@MapShipState", this.MapShipState);
                            SqlHelper.AddWithValue(cmd, "@MapShipZip", this.MapShipZip);
                            SqlHelper.AddWithValue(cmd, "@MapTele1", this.MapTele1);
                            SqlHelper.AddWithValue(cmd, "@MapTele2", this.MapTele2);
                            SqlHelper.AddWithValue(cmd, "@RestrictAdd", this.RestrictAdd);
                            SqlHelper.AddWithValue(cmd, "@RestrictAddInterval", this.RestrictAddInterval);
                            SqlHelper.AddWithValue(cmd, "@RestrictAddTime", this.RestrictAddTime);
                            SqlHelper.AddWithValue(cmd, "@RestrictEdit", this.RestrictEdit);
                            SqlHelper.AddWithValue(cmd, "@RestrictEditInterval", this.RestrictEditInterval);
                            SqlHelper.AddWithValue(cmd, "@RestrictEditTime", this.RestrictEditTime);
                            SqlHelper.AddWithValue(cmd, "@Switch1", this.Switch1);
                            SqlHelper.AddWithValue(cmd, "@Switch2", this.Switch2);
                            SqlHelper.AddWithValue(cmd, "@Switch3", this.Switch3);
                            SqlHelper.AddWithValue(cmd, "@Switch4", this.Switch4);
                            SqlHelper.AddWithValue(cmd, "@Store_Code", this.Store_Code);
                            // The response from
                            // SqlHelper.ExecuteInsertWithIdentityWithErrorReporting carries the
                            // error state and, on success, the Identity value used for SeqNum
                            // below.
                            SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            resultList.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh selects the
                                // row by SeqNum. Afterwards ExistsInDatabase is true, so the next
                                // Save on this object updates rather than inserts.
                                this.SeqNum = res.Identity;
                                this.Refresh();
                            }
                            // PostSave runs whether or not the insert succeeded.
                            this.PostSave(resultList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and added to the result rather than thrown. If it came
                // before resultList was assigned in either branch (for example while getting the
                // command), a list is created here to carry it.
                LOG.Error(e);
                if (resultList == null) resultList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                resultList.AddResult("Save", (Exception)e);
            }
            return resultList;
        }
        #endregion
        #region Refresh
        /// <summary>
        /// Reloads this object from its row by SeqNum. It returns false, leaving the object
        /// unchanged, when no row matches (for example SeqNum 0 or a deleted row) or when the query
        /// throws.
        /// </summary>
        public override bool Refresh()
        {
            bool foundItem = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The full BASE_QUERY is used, so Init can read every ordinal it expects.
                    cmd.CommandText = XDPTSTO.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Init overwrites every property and snapshot, so any unsaved edits
                            // are lost and the object then has no pending changes. Unlike the
                            // reader constructor, no AddOnInit call follows.
                            Init(rs);
                            foundItem = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                foundItem = false;
            }
            return foundItem;
        }
        #endregion
        #region getters
        /// <summary>
        /// Loads one row by key. Returns null for SeqNum 0, for a missing row, or when the query
        /// fails.
        /// </summary>
        public static XDPTSTO Get(int SeqNum)
        {
            XDPTSTO toReturn = null;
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
                            toReturn = new XDPTSTO(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                toReturn = null;
            }
            return toReturn;
        }

        /// <summary>
        /// Loads several rows by key in one query, using the same IN-clause helper as the
        /// store-code list getter. Results follow database order, missing keys are skipped, and any
        /// failure returns an empty list.
        /// </summary>
        public static List<XDPTSTO> Get(List<int> SeqNum)
        {
            List<XDPTSTO> toReturn = new List<XDPTSTO>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            toReturn.Add(new XDPTSTO(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                toReturn = new List<XDPTSTO>();
            }
            return toReturn;
        }
        #endregion
        #region internal
        /// <summary>
        /// Discards unsaved edits by copying every snapshot back into its property. After the call
        /// the next Save sends no UPDATE unless something is changed again.
        /// </summary>
        public void ResetFromCached()
        {
            this.StoreName = this._storeName;
            this.Current = this._current;
            this.PriDepotName = this._priDepotName;
            this.SecDepotName = this._secDepotName;
            this.Unused = this._unused;
            this.HandHeld = this._handHeld;
            this.JobCostOE = this._jobCostOE;
            this.ManJCStatus = this._manJCStatus;
            this.BatchJCStatus = this._batchJCStatus;
            this.MapCustomer = this._mapCustomer;
            this.MapReference = this._mapReference;
            this.MapJobNumber = this._mapJobNumber;
            this.MapShipName = this._mapShipName;
            this.MapShipAdd1 = this._mapShipAdd1;
            this.MapShipAdd2 = this._mapShipAdd2;
            this.MapShipCity = this._mapShipCity;
            this.MapShipState = this._mapShipState;
            this.MapShipZip = this._mapShipZip;
            this.MapTele1 = this._mapTele1;
            this.MapTele2 = this._mapTele2;
            this.RestrictAdd = this._restrictAdd;
            this.RestrictAddInterval = this._restrictAddInterval;
            this.RestrictAddTime = this._restrictAddTime;
            this.RestrictEdit = this._restrictEdit;
            this.RestrictEditInterval = this._restrictEditInterval;
            this.RestrictEditTime = this._restrictEditTime;
            this.Switch1 = this._switch1;
            this.Switch2 = this._switch2;
            this.Switch3 = this._switch3;
            this.Switch4 = this._switch4;
            this.Store_Code = this._store_Code;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
            // The key and audit values are restored too. SeqNum returns to the loaded key, or to 0
            // for a new or deleted object.
            this.SeqNum = this._seqNum;
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes this row by SeqNum and returns the outcome instead of throwing. Validation runs
        /// first unless skipValidation is set, and there is no PreSave step.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The result list is created before the try, so the catch always has a list to add the
            // exception to.
            OperationResponseList resultList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        // Do validation before delete
                        validator = this.GetDataValidator();
                        resultList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!resultList.IsError)
                    {
                        // Only the key is matched. Unlike Save, there is no LastChangedDateTime
                        // condition, so the row is removed even if someone else changed it since
                        // it was loaded.
                        cmd.CommandText = "DELETE FROM [dbo].[XDPTSTO] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        // The response from SqlHelper.ExecuteDeleteWithErrorReporting is added
                        // under "Delete" in the next line.
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        resultList.AddResult("Delete", res);
                        // PostDelete runs after the result is recorded, whether or not the delete
                        // succeeded, and before the key is cleared, so it still sees the original
                        // SeqNum.
                        this.PostDelete(resultList);
                        if (!res.IsError)
                        {
                            // Clearing the key makes the object count as new. The other columns
                            // and their snapshots keep their values, so a later Save inserts them
                            // as a new row with a new SeqNum.
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions, including one thrown by PostDelete, are recorded under "Delete". The
                // key is not cleared in that case.
                LOG.Error(e);
                resultList.AddResult("Delete", (Exception)e);
            }
            return resultList;
        }
        #endregion
        #region Overridden Object Methods
        /// <summary>
        /// Returns the same fixed text for every instance, with no key or column values.
        /// </summary>
        public override String ToString()
        {
            return "XDPTSTO";
        }
        /// <summary>
        /// Equality depends on SeqNum alone. Two unsaved instances (both SeqNum 0) are equal, and
        /// two instances with the same key are equal even when their other values differ. Instances
        /// of a derived type also pass the type check.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is XDPTSTO)
            {
                return ((XDPTSTO)obj).SeqNum == SeqNum;
            }
            return false;
        }
        /// <summary>
        /// Consistent with Equals, but the hash changes when Save assigns a SeqNum or Delete resets
        /// it to 0. An instance placed in a hash-based collection before either call may then not
        /// be found in it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion
    }
}
