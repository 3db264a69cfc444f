/*
 * Maps one row of the ServPo table to an object with a public property per column, and loads,
 * inserts, updates and deletes that row through SqlCommand objects obtained from DbLogon. Each
 * column property is paired with a private field holding the value last loaded or saved.
 * Constructors, Init and Refresh set both the property and the field, while callers edit only the
 * property. Save compares each property with its field and chooses between an INSERT (when SeqNum
 * is 0) and an UPDATE that writes just the changed columns, then calls Refresh so both hold the
 * stored row again. ResetFromCached discards edits by copying the fields back, and Merge copies
 * another instance's values into the properties only, so they count as changes on the next Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// The row's identity is SeqNum: 0 means not yet stored, and Equals, GetHashCode,
    /// ExistsInDatabase and every WHERE clause key on it.
    /// </summary>
    public class ServPo : AbstractModel
    {

        /// <summary>
        /// Shared logger for the exceptions that Save, Refresh, both Get overloads and Delete catch
        /// and swallow.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ServPo).FullName);

        /// <summary>
        /// Table and column name constants for callers. The SQL strings below spell out the same
        /// names literally, so renaming a column means changing both places.
        /// </summary>
        public static readonly string TABLE = "ServPo";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PoNum = "PoNum";
        public static readonly string CN_PoLine = "PoLine";
        public static readonly string CN_Sup_InvNum = "Sup_InvNum";
        public static readonly string CN_Sup_InvDate = "Sup_InvDate";
        public static readonly string CN_Qty_Rcvd = "Qty_Rcvd";
        public static readonly string CN_UnitPrice = "UnitPrice";
        public static readonly string CN_Grs_Cost = "Grs_Cost";
        public static readonly string CN_Net_Cost = "Net_Cost";
        public static readonly string CN_Load = "Load";
        public static readonly string CN_Freight = "Freight";
        public static readonly string CN_ExtraSpace = "ExtraSpace";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths passed with the VarChar parameters for PoNum and Sup_InvNum in both the update
        /// and insert paths of Save.
        /// </summary>
        public static readonly int PONUM_SIZE = 8;
        public static readonly int SUP_INVNUM_SIZE = 22;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here fixes the ordinals Init reads, from 0 for SeqNum through 15 for
        /// LastChangedDateTime, so a column added or moved here must be matched in Init.
        /// WITH(NOLOCK) reads without taking shared locks, so a read can see rows from uncommitted
        /// transactions. The trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ServPo].[SeqNum],[ServPo].[PoNum],[ServPo].[PoLine],[ServPo].[Sup_InvNum],[ServPo].[Sup_InvDate],[ServPo].[Qty_Rcvd],[ServPo].[UnitPrice],[ServPo].[Grs_Cost],[ServPo].[Net_Cost],[ServPo].[Load],[ServPo].[Freight],[ServPo].[ExtraSpace],[ServPo].[InsertedBy],[ServPo].[InsertedDateTime],[ServPo].[LastChangedBy],[ServPo].[LastChangedDateTime] FROM [dbo].[ServPo] WITH(NOLOCK) ";

        /// <summary>
        /// These fields hold each column as last read from or written to the database. Save diffs
        /// the public properties against them, and ResetFromCached restores the properties from
        /// them.
        /// </summary>
        private int _seqNum;
        private string _poNum;
        private int _poLine;
        private string _sup_InvNum;
        private int _sup_InvDate;
        private double _qty_Rcvd;
        private double _unitPrice;
        private double _grs_Cost;
        private double _net_Cost;
        private double _load;
        private double _freight;
        private string _extraSpace;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Starts as an unsaved row: SeqNum 0, empty strings, zero numbers and null audit dates,
        /// with each property equal to its field so nothing counts as changed.
        /// </summary>
        public ServPo() : base()
        {
            SeqNum = _seqNum = 0;
            PoNum = _poNum = "";
            PoLine = _poLine = 0;
            Sup_InvNum = _sup_InvNum = "";
            Sup_InvDate = _sup_InvDate = 0;
            Qty_Rcvd = _qty_Rcvd = 0;
            UnitPrice = _unitPrice = 0;
            Grs_Cost = _grs_Cost = 0;
            Net_Cost = _net_Cost = 0;
            Load = _load = 0;
            Freight = _freight = 0;
            ExtraSpace = _extraSpace = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance's current property values into both properties and fields, so
        /// edits still pending on the source are not seen as changes on the copy. With the default
        /// clearPrimaryKey true, the copy keeps SeqNum 0 and Save on it inserts a new row; passing
        /// false keeps SeqNum, so Save updates the source's row. A null source leaves the defaults
        /// set by the parameterless constructor.
        /// </summary>
        public ServPo(ServPo servpo, bool clearPrimaryKey = true) : this()
        {
            if (servpo != null)
            {
                if (!clearPrimaryKey)
                    SeqNum = _seqNum = servpo.SeqNum;
                PoNum = _poNum = servpo.PoNum;
                PoLine = _poLine = servpo.PoLine;
                Sup_InvNum = _sup_InvNum = servpo.Sup_InvNum;
                Sup_InvDate = _sup_InvDate = servpo.Sup_InvDate;
                Qty_Rcvd = _qty_Rcvd = servpo.Qty_Rcvd;
                UnitPrice = _unitPrice = servpo.UnitPrice;
                Grs_Cost = _grs_Cost = servpo.Grs_Cost;
                Net_Cost = _net_Cost = servpo.Net_Cost;
                Load = _load = servpo.Load;
                Freight = _freight = servpo.Freight;
                ExtraSpace = _extraSpace = servpo.ExtraSpace;
                InsertedBy = _insertedBy = servpo.InsertedBy;
                InsertedDateTime = _insertedDateTime = servpo.InsertedDateTime;
                LastChangedBy = _lastChangedBy = servpo.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = servpo.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the reader's current row. The reader must already be positioned
        /// by Read and must return columns in BASE_QUERY order.
        /// </summary>
        internal ServPo(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal into both property and field, which is what marks the object as
        /// unchanged after a load. GetInt32, GetString and GetDouble throw on a NULL value, so only
        /// the two audit dates, read through GetNullableDate, may be NULL in the row.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            PoNum = _poNum = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            PoLine = _poLine = rs.GetInt32(2);
            Sup_InvNum = _sup_InvNum = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Sup_InvDate = _sup_InvDate = rs.GetInt32(4);
            Qty_Rcvd = _qty_Rcvd = rs.GetDouble(5);
            UnitPrice = _unitPrice = rs.GetDouble(6);
            Grs_Cost = _grs_Cost = rs.GetDouble(7);
            Net_Cost = _net_Cost = rs.GetDouble(8);
            Load = _load = rs.GetDouble(9);
            Freight = _freight = rs.GetDouble(10);
            ExtraSpace = _extraSpace = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);
        }

        /// <summary>
        /// Copies every column except SeqNum into the properties only, leaving the fields alone, so
        /// merged values that differ from the fields are written by the next Save on this
        /// instance's row. LastChangedDateTime is copied too, and Save matches on it, so merging
        /// from an instance with another timestamp changes which row version the update expects.
        /// AddOnInit(false) runs even when the source is null.
        /// </summary>
        public void Merge(ServPo servpo)
        {
            if (servpo != null)
            {
                PoNum = servpo.PoNum;
                PoLine = servpo.PoLine;
                Sup_InvNum = servpo.Sup_InvNum;
                Sup_InvDate = servpo.Sup_InvDate;
                Qty_Rcvd = servpo.Qty_Rcvd;
                UnitPrice = servpo.UnitPrice;
                Grs_Cost = servpo.Grs_Cost;
                Net_Cost = servpo.Net_Cost;
                Load = servpo.Load;
                Freight = servpo.Freight;
                ExtraSpace = servpo.ExtraSpace;
                InsertedBy = servpo.InsertedBy;
                InsertedDateTime = servpo.InsertedDateTime;
                LastChangedBy = servpo.LastChangedBy;
                LastChangedDateTime = servpo.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// Set only inside the assembly: by loads, by Save from the inserted row's identity, and to
        /// 0 by a successful Delete.
        /// </summary>
        public int SeqNum
        {
            get;
            internal set;
        }

        public string PoNum
        {
            get;
            set;
        }

        public int PoLine
        {
            get;
            set;
        }

        public string Sup_InvNum
        {
            get;
            set;
        }

        public int Sup_InvDate
        {
            get;
            set;
        }

        public double Qty_Rcvd
        {
            get;
            set;
        }

        public double UnitPrice
        {
            get;
            set;
        }

        public double Grs_Cost
        {
            get;
            set;
        }

        public double Net_Cost
        {
            get;
            set;
        }

        public double Load
        {
            get;
            set;
        }

        public double Freight
        {
            get;
            set;
        }

        public string ExtraSpace
        {
            get;
            set;
        }

        /// <summary>
        /// Save never writes the audit columns. They change only through loads, copies, Merge and
        /// the reset that follows a successful Delete.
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

        /// <summary>
        /// A stored row is recognized only by a nonzero SeqNum, so an instance whose SeqNum is 0 is
        /// handled as new by Save.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }

        public override bool IsInsert {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Every unsaved instance reports "0" here.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Both branches follow the same order: create the response list, call PreSave, optionally
        /// validate, then run the SQL and PostSave only if the results hold no error so far. Any
        /// exception is logged and added to the results instead of propagating, so callers must
        /// inspect the returned list.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList results = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        results = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(results, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            results.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!results.IsError)
                        {
                            // isFirstParam puts a comma before every SET item except the first,
                            // and update records whether any column differs from its field.
                            // Example: after a load with PoLine 3 and Qty_Rcvd 10, setting PoLine
                            // 4 and Qty_Rcvd 12 yields SET [PoLine]=@PoLine,[Qty_Rcvd]=@Qty_Rcvd
                            // and leaves every other column alone.
                            bool isFirstParam = true;
                            bool update = false;
                            cmd.CommandText = "UPDATE [dbo].[ServPo] SET ";
                            // Comparisons are against the fields, not the database, so a column
                            // changed elsewhere since the load but not here is not overwritten.
                            // String != compares values, and double != is exact, so any difference
                            // in a number, however small, counts as a change.
                            if (PoNum != _poNum)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[PoNum]=@PoNum";
                                SqlHelper.AddWithValue(cmd, "@PoNum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PoNum));
                                update = true;
                                isFirstParam = false;
                            }
                            if (PoLine != _poLine)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[PoLine]=@PoLine";
                                SqlHelper.AddWithValue(cmd, "@PoLine", PoLine);
                                update = true;
                                isFirstParam = false;
                            }
                            if (Sup_InvNum != _sup_InvNum)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[Sup_InvNum]=@Sup_InvNum";
                                SqlHelper.AddWithValue(cmd, "@Sup_InvNum", SqlDbType.VarChar, SUP_INVNUM_SIZE, EvalSqlString(false, true, Sup_InvNum));
                                update = true;
                                isFirstParam = false;
                            }
                            if (Sup_InvDate != _sup_InvDate)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[Sup_InvDate]=@Sup_InvDate";
                                SqlHelper.AddWithValue(cmd, "@Sup_InvDate", Sup_InvDate);
                                update = true;
                                isFirstParam = false;
                            }
                            if (Qty_Rcvd != _qty_Rcvd)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[Qty_Rcvd]=@Qty_Rcvd";
                                SqlHelper.AddWithValue(cmd, "@Qty_Rcvd", Qty_Rcvd);
                                update = true;
                                isFirstParam = false;
                            }
                            if (UnitPrice != _unitPrice)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[UnitPrice]=@UnitPrice";
                                SqlHelper.AddWithValue(cmd, "@UnitPrice", UnitPrice);
                                update = true;
                                isFirstParam = false;
                            }
                            if (Grs_Cost != _grs_Cost)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[Grs_Cost]=@Grs_Cost";
                                SqlHelper.AddWithValue(cmd, "@Grs_Cost", Grs_Cost);
                                update = true;
                                isFirstParam = false;
                            }
                            if (Net_Cost != _net_Cost)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[Net_Cost]=@Net_Cost";
                                SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
                                update = true;
                                isFirstParam = false;
                            }
                            if (Load != _load)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[Load]=@Load";
                                SqlHelper.AddWithValue(cmd, "@Load", Load);
                                update = true;
                                isFirstParam = false;
                            }
                            if (Freight != _freight)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[Freight]=@Freight";
                                SqlHelper.AddWithValue(cmd, "@Freight", Freight);
                                update = true;
                                isFirstParam = false;
                            }
                            if (ExtraSpace != _extraSpace)
                            {
                                cmd.CommandText += (!isFirstParam ? "," : "") + "[ExtraSpace]=@ExtraSpace";
                                // ExtraSpace is sent as fixed-length Char of 200, unlike the
                                // VarChar parameters above, with its length written inline here
                                // and in the insert.
                                SqlHelper.AddWithValue(cmd, "@ExtraSpace", SqlDbType.Char, 200, EvalSqlString(false, true, ExtraSpace));
                                update = true;
                                isFirstParam = false;
                            }
                            // The row must still carry the LastChangedDateTime this instance
                            // holds. If another writer has changed that column, the WHERE clause
                            // matches no row and the UPDATE changes nothing, with the outcome
                            // reported in the SqlHelper response. A null timestamp needs IS NULL
                            // because = never matches NULL in SQL.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            if (LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed column, the statement would read SET WHERE and be
                            // invalid, so it runs only when update is set. PostSave still runs
                            // either way. Refresh after a successful update reloads the row so
                            // properties and fields agree again, including the audit values the
                            // row now holds.
                            if (update)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                results.AddResult("Save", response);
                                if (!response.IsError)
                                    Refresh();
                            }
                            PostSave(results, skipValidation);
                        }
                    }
                    else
                    {
                        results = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(results, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            results.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!results.IsError)
                        {
                            // The insert supplies only the eleven editable columns. SeqNum comes
                            // back as the identity, and the audit columns are not given here but
                            // are read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[ServPo] ([PoNum],[PoLine],[Sup_InvNum],[Sup_InvDate],[Qty_Rcvd],[UnitPrice],[Grs_Cost],[Net_Cost],[Load],[Freight],[ExtraSpace]) VALUES (@PoNum,@PoLine,@Sup_InvNum,@Sup_InvDate,@Qty_Rcvd,@UnitPrice,@Grs_Cost,@Net_Cost,@Load,@Freight,@ExtraSpace)";
                            SqlHelper.AddWithValue(cmd, "@PoNum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PoNum));
                            SqlHelper.AddWithValue(cmd, "@PoLine", PoLine);
                            SqlHelper.AddWithValue(cmd, "@Sup_InvNum", SqlDbType.VarChar, SUP_INVNUM_SIZE, EvalSqlString(false, true, Sup_InvNum));
                            SqlHelper.AddWithValue(cmd, "@Sup_InvDate", Sup_InvDate);
                            SqlHelper.AddWithValue(cmd, "@Qty_Rcvd", Qty_Rcvd);
                            SqlHelper.AddWithValue(cmd, "@UnitPrice", UnitPrice);
                            SqlHelper.AddWithValue(cmd, "@Grs_Cost", Grs_Cost);
                            SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
                            SqlHelper.AddWithValue(cmd, "@Load", Load);
                            SqlHelper.AddWithValue(cmd, "@Freight", Freight);
                            SqlHelper.AddWithValue(cmd, "@ExtraSpace", SqlDbType.Char, 200, EvalSqlString(false, true, ExtraSpace));
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            results.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // SeqNum must be set first because Refresh selects by it.
                                // Afterwards ExistsInDatabase is true, so a second Save updates
                                // instead of inserting.
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            PostSave(results, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                // If the failure came before results existed, a list is created here, choosing
                // Update or Insert from SeqNum at the moment of the exception.
                if (results == null) results = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                results.AddResult("Save", exc);
            }
            return results;
        }

        /// <summary>
        /// Reloads this instance's row by SeqNum into both properties and fields, discarding
        /// unsaved edits. Returns false and leaves all values as they were when no row matches or
        /// the query throws, and the two cases are not told apart.
        /// </summary>
        public override bool Refresh()
        {
            bool exists = false;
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
                            exists = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                exists = false;
            }
            return exists;
        }

        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query fails; the error is
        /// only logged.
        /// </summary>
        public static ServPo Get(int SeqNum)
        {
            ServPo servpo = null;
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
                            servpo = new ServPo(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                servpo = null;
            }
            return servpo;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the list through an IN clause built by SqlHelper. Ids
        /// with no row are skipped, and with no ORDER BY the order is whatever the server returns.
        /// Any exception yields an empty list, dropping rows already read.
        /// </summary>
        public static List<ServPo> Get(List<int> SeqNum)
        {
            List<ServPo> servpoList = new List<ServPo>();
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
                            servpoList.Add(new ServPo(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                servpoList = new List<ServPo>();
            }
            return servpoList;
        }

        /// <summary>
        /// Undoes edits made since the last load, save or copy by copying every field back into its
        /// property, SeqNum included.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            PoNum = _poNum;
            PoLine = _poLine;
            Sup_InvNum = _sup_InvNum;
            Sup_InvDate = _sup_InvDate;
            Qty_Rcvd = _qty_Rcvd;
            UnitPrice = _unitPrice;
            Grs_Cost = _grs_Cost;
            Net_Cost = _net_Cost;
            Load = _load;
            Freight = _freight;
            ExtraSpace = _extraSpace;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validation runs, and then the DELETE is sent for whatever SeqNum holds. It matches on
        /// SeqNum alone, without the LastChangedDateTime check the update uses. PostDelete gets the
        /// results whether or not the statement succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        results.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!results.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ServPo] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        results.AddResult("Delete", response);
                        PostDelete(results);
                        // On success SeqNum becomes 0, so the instance now counts as new. The
                        // editable values stay, and a later Save would insert them as a fresh row
                        // with a new identity.
                        if (!response.IsError)
                        {
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                results.AddResult("Delete", exc);
            }
            return results;
        }

        /// <summary>
        /// Returns only the table name, not the row's identity; DefaultFriendlyIdentity gives the
        /// SeqNum.
        /// </summary>
        public override string ToString()
        {
            return "ServPo";
        }

        /// <summary>
        /// Equality is by SeqNum alone. Any two unsaved instances compare equal, and two loads of
        /// the same row are equal even if their other values differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && (obj is ServPo) && ((ServPo)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// The hash follows SeqNum, which changes when Save inserts or Delete succeeds. An instance
        /// kept in a hash-based collection across those calls can then no longer be found under its
        /// old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

    }
}
