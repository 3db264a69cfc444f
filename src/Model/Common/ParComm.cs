/*
 * Loads, saves and deletes rows of the ParComm table, keyed by the identity column SeqNum. Query
 * runs BASE_QUERY with a WHERE clause and builds objects through the reader constructor, whose
 * Init fills each property and a private snapshot field beside it. Save compares properties with
 * the snapshots to UPDATE only changed columns, or INSERTs when SeqNum is 0 and takes the new
 * identity as the key. A successful write is followed by Refresh, which re-runs Init. Delete
 * removes the row by key and zeroes it, turning the object back into an insert.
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
    /// Model for one commission band of a product and colour: a high and a low price point, each with
    /// its commission.
    /// </summary>
    public class ParComm : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ParComm).FullName);

        /// <summary>
        /// Column names of the table; the SQL text in this class repeats them literally, so a
        /// rename must change both.
        /// </summary>
        public static readonly string TABLE = "ParComm";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ProdSeqNum = "ProdSeqNum";
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
        public static readonly string CN_HighPrice = "HighPrice";
        public static readonly string CN_HighComm = "HighComm";
        public static readonly string CN_LowPrice = "LowPrice";
        public static readonly string CN_LowComm = "LowComm";
        public static readonly string CN_StdPadPrice = "StdPadPrice";
        public static readonly string CN_PadUpPerc = "PadUpPerc";
        public static readonly string CN_Name = "Name";
        public static readonly string CN_B1 = "B1";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Sizes that Save declares on the VarChar parameters for Name and Store.
        /// </summary>
        public static readonly int NAME_SIZE = 50;
        public static readonly int STORE_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as last read, or the constructor default for a new object. Save
        /// writes a column only when its property differs from this field.
        /// </summary>
        private int _seqNum;
        private int _prodSeqNum;
        private int _colorSeqNum;
        private double _highPrice;
        private double _highComm;
        private double _lowPrice;
        private double _lowComm;
        private double _stdPadPrice;
        private double _padUpPerc;
        private string _name;
        private bool _b1;
        private string _store;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Every property and snapshot start equal: zero numbers, empty strings, false for B1 and
        /// null timestamps. A new object therefore has no pending changes and, with SeqNum 0, is
        /// not in the database.
        /// </summary>
        public ParComm()
        {
            SeqNum = _seqNum = 0;
            ProdSeqNum = _prodSeqNum = 0;
            ColorSeqNum = _colorSeqNum = 0;
            HighPrice = _highPrice = 0;
            HighComm = _highComm = 0;
            LowPrice = _lowPrice = 0;
            LowComm = _lowComm = 0;
            StdPadPrice = _stdPadPrice = 0;
            PadUpPerc = _padUpPerc = 0;
            Name = _name = "";
            B1 = _b1 = false;
            Store = _store = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Query calls this on a reader already advanced to a row. The defaults are set first, then
        /// overwritten by Init, and then AddOnInit runs again with false.
        /// </summary>
        internal ParComm(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// GetDouble needs the price and commission columns to hold SQL float values, and GetString
        /// and GetInt32 throw on a database NULL. Only the two timestamps go through
        /// GetNullableDate and can come back as null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
            ColorSeqNum = _colorSeqNum = rs.GetInt32(2);
            HighPrice = _highPrice = rs.GetDouble(3);
            HighComm = _highComm = rs.GetDouble(4);
            LowPrice = _lowPrice = rs.GetDouble(5);
            LowComm = _lowComm = rs.GetDouble(6);
            StdPadPrice = _stdPadPrice = rs.GetDouble(7);
            PadUpPerc = _padUpPerc = rs.GetDouble(8);
            Name = _name = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            // B1 is read with GetByte, so its column must hold a tinyint value; the byte goes to
            // ConvertType with false as the second argument.
            B1 = _b1 = Utilities.ConvertType<bool>(rs.GetByte(10), false);
            Store = _store = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);
        }

        /// <summary>
        /// The identity key; within this class it is set by Init, by Save after a successful insert
        /// and by Delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int ProdSeqNum { get; set; }
        public int ColorSeqNum { get; set; }
        public double HighPrice { get; set; }
        public double HighComm { get; set; }
        public double LowPrice { get; set; }
        public double LowComm { get; set; }
        public double StdPadPrice { get; set; }
        public double PadUpPerc { get; set; }
        public string Name { get; set; }
        public bool B1 { get; set; }
        public string Store { get; set; }
        /// <summary>
        /// Audit fields never appear in Save's SQL; within this class they come from Init or are
        /// cleared by Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A zero key marks an unsaved object. Save inserts it, and Delete brings the object back
        /// to this state.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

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
            // The operation is fixed before any work starts, from whether a key exists.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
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
                            string set = "";
                            // SeqNum is not in this list, because it is the key and appears only
                            // in the WHERE clause. Doubles are compared exactly, so any
                            // difference, even in the last bit, writes the column.
                            if (ProdSeqNum != _prodSeqNum) { set += ",[ProdSeqNum]=@ProdSeqNum"; SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum); }
                            if (ColorSeqNum != _colorSeqNum) { set += ",[ColorSeqNum]=@ColorSeqNum"; SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum); }
                            if (HighPrice != _highPrice) { set += ",[HighPrice]=@HighPrice"; SqlHelper.AddWithValue(cmd, "@HighPrice", HighPrice); }
                            if (HighComm != _highComm) { set += ",[HighComm]=@HighComm"; SqlHelper.AddWithValue(cmd, "@HighComm", HighComm); }
                            if (LowPrice != _lowPrice) { set += ",[LowPrice]=@LowPrice"; SqlHelper.AddWithValue(cmd, "@LowPrice", LowPrice); }
                            if (LowComm != _lowComm) { set += ",[LowComm]=@LowComm"; SqlHelper.AddWithValue(cmd, "@LowComm", LowComm); }
                            if (StdPadPrice != _stdPadPrice) { set += ",[StdPadPrice]=@StdPadPrice"; SqlHelper.AddWithValue(cmd, "@StdPadPrice", StdPadPrice); }
                            if (PadUpPerc != _padUpPerc) { set += ",[PadUpPerc]=@PadUpPerc"; SqlHelper.AddWithValue(cmd, "@PadUpPerc", PadUpPerc); }
                            // Strings compare by exact value, so null against an empty snapshot,
                            // or a change only in case, counts as a change.
                            if (Name != _name) { set += ",[Name]=@Name"; SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false, true, Name)); }
                            if (B1 != _b1) { set += ",[B1]=@B1"; SqlHelper.AddWithValue(cmd, "@B1", B1); }
                            if (Store != _store) { set += ",[Store]=@Store"; SqlHelper.AddWithValue(cmd, "@Store", SqlDbType.VarChar, STORE_SIZE, EvalSqlString(false, true, Store)); }
                            // With nothing changed, no SQL runs and res stays null, so neither a
                            // Save result nor a Refresh follows; PostSave still runs.
                            if (set.Length > 0)
                            {
                                // The leading comma is dropped, so
                                // ",[HighPrice]=@HighPrice,[Name]=@Name" becomes
                                // "[HighPrice]=@HighPrice,[Name]=@Name". A null
                                // LastChangedDateTime is matched with IS NULL, because an equality
                                // test never matches NULL.
                                cmd.CommandText = "UPDATE [dbo].[ParComm] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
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
                            // The insert omits SeqNum, which the table generates, and the audit
                            // columns, which Refresh reads back afterwards.
                            cmd.CommandText = "INSERT INTO [dbo].[ParComm] ([ProdSeqNum],[ColorSeqNum],[HighPrice],[HighComm],[LowPrice],[LowComm],[StdPadPrice],[PadUpPerc],[Name],[B1],[Store]) VALUES (@ProdSeqNum,@ColorSeqNum,@HighPrice,@HighComm,@LowPrice,@LowComm,@StdPadPrice,@PadUpPerc,@Name,@B1,@Store)";
                            SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@HighPrice", HighPrice);
                            SqlHelper.AddWithValue(cmd, "@HighComm", HighComm);
                            SqlHelper.AddWithValue(cmd, "@LowPrice", LowPrice);
                            SqlHelper.AddWithValue(cmd, "@LowComm", LowComm);
                            SqlHelper.AddWithValue(cmd, "@StdPadPrice", StdPadPrice);
                            SqlHelper.AddWithValue(cmd, "@PadUpPerc", PadUpPerc);
                            SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false, true, Name));
                            SqlHelper.AddWithValue(cmd, "@B1", B1);
                            SqlHelper.AddWithValue(cmd, "@Store", SqlDbType.VarChar, STORE_SIZE, EvalSqlString(false, true, Store));
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // The new identity turns the object into an existing row, so
                                // Refresh can find it by key and a second Save becomes an update.
                                SeqNum = res.Identity;
                            }
                        }
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Refresh writes the stored values back into properties and
                                // snapshots, so the object shows no pending changes afterwards.
                                Refresh();
                            }
                        }
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned in the result list rather than thrown.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Returns true only when a row with this key was found; a missing row or a logged
        /// exception returns false.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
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
        public static ParComm Get(int seqNum)
        {
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<ParComm> Query(string sql, params object[] values)
        {
            List<ParComm> list = new List<ParComm>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // values[i] is bound as @P followed by i; Get passes its key as the single
                    // value @P0.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new ParComm(rs));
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
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // The delete matches the key only, with no LastChangedDateTime test, and
                        // PostDelete sees the result whether or not the delete failed.
                        cmd.CommandText = "DELETE FROM [dbo].[ParComm] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Data properties keep their values; only the key and the audit fields
                            // are cleared.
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
            return "ParComm";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The boxed keys are compared by value, so two separate instances loaded from one row
            // are equal.
            return obj is ParComm && Equals(((ParComm)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals. The hash changes when Save assigns the key or Delete clears it.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[ParComm].[SeqNum]," + //0
            "[ParComm].[ProdSeqNum]," + //1
            "[ParComm].[ColorSeqNum]," + //2
            "[ParComm].[HighPrice]," + //3
            "[ParComm].[HighComm]," + //4
            "[ParComm].[LowPrice]," + //5
            "[ParComm].[LowComm]," + //6
            "[ParComm].[StdPadPrice]," + //7
            "[ParComm].[PadUpPerc]," + //8
            "[ParComm].[Name]," + //9
            "[ParComm].[B1]," + //10
            "[ParComm].[Store]," + //11
            "[ParComm].[InsertedBy]," + //12
            "[ParComm].[InsertedDateTime]," + //13
            "[ParComm].[LastChangedBy]," + //14
            "[ParComm].[LastChangedDateTime] " + //15
            "FROM [dbo].[ParComm] WITH(NOLOCK) ";
    }
}
