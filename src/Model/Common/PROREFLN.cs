/*
 * Maps rows of the PROREFLN table to objects and back. Each column has a public property plus a
 * private cached field holding the value last loaded or set by a constructor. Save compares each
 * property with its cached field. For a stored row it sends an UPDATE of only the changed columns,
 * guarded by SeqNum and LastChangedDateTime; for a new object it sends an INSERT and takes the
 * identity as SeqNum. After a successful write, Refresh re-reads the row through BASE_QUERY and
 * Init, so property and cache agree again. Get, Get(list) and GetForInvoice build instances from
 * readers that use the same column order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    #region Class Definition
    /// <summary>
    /// One instance stands for one row, identified by SeqNum; a SeqNum of 0 means the row has not
    /// been stored yet.
    /// </summary>
    public class PROREFLN : AbstractModel
    {
        #region Fields
        /// <summary>
        /// Shared logger; the catch blocks log every caught exception through it.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PROREFLN).FullName);
        /// <summary>
        /// Table name, also returned by ToString and DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "PROREFLN";
        /// <summary>
        /// Each CN_ constant holds a column name exactly as it appears in the bracketed SQL of this
        /// class.
        /// </summary>
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Line_Num = "Line_Num";
        public static readonly string CN_Pr_Code = "Pr_Code";
        public static readonly string CN_RetailPrice = "RetailPrice";
        public static readonly string CN_MemberPrice = "MemberPrice";
        public static readonly string CN_MemberPriceCalc = "MemberPriceCalc";
        public static readonly string CN_ClientPrice = "ClientPrice";
        public static readonly string CN_Base = "Base";
        public static readonly string CN_BaseCalc = "BaseCalc";
        public static readonly string CN_Percent_ = "Percent_";
        public static readonly string CN_PercentCalc = "PercentCalc";
        public static readonly string CN_Referral = "Referral";
        public static readonly string CN_Qty = "Qty";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// The underscore fields hold the values as last read from the database or set by a
        /// constructor. Save writes a column only when its property differs from its field, and
        /// ResetFromCached copies these fields back into the properties.
        /// </summary>
        private string _inv_Num;
        private int _line_Num;
        private byte _pr_Code;
        private Double _retailPrice;
        private Double _memberPrice;
        private string _memberPriceCalc;
        private Double _clientPrice;
        private Double _base;
        private string _baseCalc;
        private Double _percent_;
        private string _percentCalc;
        private Double _referral;
        private Double _qty;
        private int _seqNum;
        private string _insertedBy;
        /// <summary>
        /// The two audit dates are nullable because Init reads them with GetNullableDate.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// Create an empty object
        /// </summary>
        public PROREFLN()
        {
            // Property and cached field get the same value, so a fresh object has no pending
            // changes. SeqNum 0 makes ExistsInDatabase false, so the first Save inserts.
            _inv_Num = Inv_Num = "";
            Line_Num = _line_Num = 0;
            Pr_Code = _pr_Code = 0;
            RetailPrice = _retailPrice = 0;
            MemberPrice = _memberPrice = 0;
            MemberPriceCalc = _memberPriceCalc = "";
            ClientPrice = _clientPrice = 0;
            Base = _base = 0;
            BaseCalc = _baseCalc = "";
            Percent_ = _percent_ = 0;
            PercentCalc = _percentCalc = "";
            Referral = _referral = 0;
            Qty = _qty = 0;
            SeqNum = _seqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }
        /// <summary>
        /// Create a new instance from an existng one.
        /// </summary>
        /// <param name="prorefln">The PROREFLN to clone.</param>
        /// <param name="clearPrimaryKey">If true, clear the primary key value.</param>
        public PROREFLN(PROREFLN prorefln, bool clearPrimaryKey = true)
            : this()
        {
            // With a null source the object keeps the defaults set by this(). AddOnInit then runs
            // only once, with true; with a non-null source it runs again with false.
            if (prorefln != null)
            {
                Inv_Num = _inv_Num = prorefln.Inv_Num;
                Line_Num = _line_Num = prorefln.Line_Num;
                Pr_Code = _pr_Code = prorefln.Pr_Code;
                RetailPrice = _retailPrice = prorefln.RetailPrice;
                MemberPrice = _memberPrice = prorefln.MemberPrice;
                MemberPriceCalc = _memberPriceCalc = prorefln.MemberPriceCalc;
                ClientPrice = _clientPrice = prorefln.ClientPrice;
                Base = _base = prorefln.Base;
                BaseCalc = _baseCalc = prorefln.BaseCalc;
                Percent_ = _percent_ = prorefln.Percent_;
                PercentCalc = _percentCalc = prorefln.PercentCalc;
                Referral = _referral = prorefln.Referral;
                Qty = _qty = prorefln.Qty;
                // With the default clearPrimaryKey of true, SeqNum stays 0, so Save inserts a new
                // row holding the copied values. With false, Save updates the source row instead.
                // The audit properties are copied in both cases.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = prorefln.SeqNum;
                }
                InsertedBy = _insertedBy = prorefln.InsertedBy;
                InsertedDateTime = _insertedDateTime = prorefln.InsertedDateTime;
                LastChangedBy = _lastChangedBy = prorefln.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = prorefln.LastChangedDateTime;
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Create a new instance from a record in the database.
        /// </summary>
        /// <param name="rs">An open SqlDataReader.</param>
        internal PROREFLN(SqlDataReader rs) : this()
        {
            // The reader must already be positioned on a row whose columns follow BASE_QUERY's
            // order, since Init reads by ordinal.
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Reads ordinals 0 to 17 in the exact order of BASE_QUERY's select list; reordering either
        /// one shifts every value. SqlDataReader.GetString and GetDouble throw on a database NULL,
        /// so only the two dates may be NULL here. Setting both property and cache leaves no
        /// pending changes afterwards.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            Line_Num = _line_Num = rs.GetInt32(1);
            Pr_Code = _pr_Code = rs.GetByte(2);
            RetailPrice = _retailPrice = rs.GetDouble(3);
            MemberPrice = _memberPrice = rs.GetDouble(4);
            MemberPriceCalc = _memberPriceCalc = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            ClientPrice = _clientPrice = rs.GetDouble(6);
            Base = _base = rs.GetDouble(7);
            BaseCalc = _baseCalc = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Percent_ = _percent_ = rs.GetDouble(9);
            PercentCalc = _percentCalc = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            Referral = _referral = rs.GetDouble(11);
            Qty = _qty = rs.GetDouble(12);
            SeqNum = _seqNum = rs.GetInt32(13);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(15);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(17);
        }

        /// <summary>
        /// Copies the data and audit properties but not the cached fields, so each difference
        /// becomes a pending change that the next Save writes. SeqNum is not copied, so the target
        /// row keeps its identity. The copied LastChangedDateTime becomes the value the update's
        /// WHERE clause compares against.
        /// </summary>
        public void Merge(PROREFLN prorefln)
        {
            if (prorefln != null)
            {
                Inv_Num = prorefln.Inv_Num;
                Line_Num = prorefln.Line_Num;
                Pr_Code = prorefln.Pr_Code;
                RetailPrice = prorefln.RetailPrice;
                MemberPrice = prorefln.MemberPrice;
                MemberPriceCalc = prorefln.MemberPriceCalc;
                ClientPrice = prorefln.ClientPrice;
                Base = prorefln.Base;
                BaseCalc = prorefln.BaseCalc;
                Percent_ = prorefln.Percent_;
                PercentCalc = prorefln.PercentCalc;
                Referral = prorefln.Referral;
                Qty = prorefln.Qty;

                InsertedBy = prorefln.InsertedBy;
                InsertedDateTime = prorefln.InsertedDateTime;
                LastChangedBy = prorefln.LastChangedBy;
                LastChangedDateTime = prorefln.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Properties hold the working values; the cached fields above are only changed by the
        /// constructors, Init and Delete.
        /// </summary>
        public string Inv_Num { get; set; }
        public int Line_Num { get; set; }
        public byte Pr_Code { get; set; }
        public Double RetailPrice { get; set; }
        public Double MemberPrice { get; set; }
        public string MemberPriceCalc { get; set; }
        public Double ClientPrice { get; set; }
        public Double Base { get; set; }
        public string BaseCalc { get; set; }
        public Double Percent_ { get; set; }
        public string PercentCalc { get; set; }
        public Double Referral { get; set; }
        public Double Qty { get; set; }
        /// <summary>
        /// SeqNum and the audit properties have internal setters. Outside the assembly they change
        /// only through Save, Refresh, Delete or the constructors.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region Abstract
        /// <summary>
        /// Key-based test: any non-zero SeqNum counts as stored, whether or not the row still
        /// exists.
        /// </summary>
        public override bool ExistsInDatabase { get { return (SeqNum != 0); } }
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Gives "0" for an object that has not been inserted.
                return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName { get { return TABLE; } }
        /// <summary>
        /// Returns an OperationResponseList for both paths. Exceptions are caught and recorded in
        /// it rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList result = null;
            Validation.IDataValidator validator = null;
            try
            {
                // Each call gets its own command from DbLogon and disposes it when the using block
                // ends.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation. With skipValidation true the validator
                        // is never created, but PreSave and PostSave still run.
                        PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // If the result already reports an error after PreSave and validation, no
                        // SQL is sent and PostSave is not called.
                        if (!result.IsError)
                        {
                            bool first = true;
                            bool wasChange = false;

                            // The first flag stays true until the first changed column is
                            // appended, and every later column is prefixed with a comma. With
                            // three changed columns the text reads "SET [A]=@A,[B]=@B,[C]=@C".
                            cmd.CommandText = "UPDATE [dbo].[PROREFLN] SET ";
                            // String != compares values ordinally, so a change in letter case
                            // alone counts as a change. For example, Inv_Num changed from "a1" to
                            // "A1" adds [Inv_Num]=@Inv_Num, sent as Char of length 8.
                            if (Inv_Num != _inv_Num)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Inv_Num]=@Inv_Num";
                                SqlHelper.AddWithValue(cmd, "@Inv_Num", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, Inv_Num));
                                wasChange = true;
                                first = false;
                            }
                            if (Line_Num != _line_Num)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Line_Num]=@Line_Num";
                                SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
                                wasChange = true;
                                first = false;
                            }
                            if (Pr_Code != _pr_Code)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(cmd, "@Pr_Code", Pr_Code);
                                wasChange = true;
                                first = false;
                            }
                            // Doubles are compared exactly. A value recomputed to 0.1 + 0.2
                            // differs from a cached 0.3 and is written even though it prints the
                            // same.
                            if (RetailPrice != _retailPrice)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[RetailPrice]=@RetailPrice";
                                SqlHelper.AddWithValue(cmd, "@RetailPrice", RetailPrice);
                                wasChange = true;
                                first = false;
                            }
                            if (MemberPrice != _memberPrice)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[MemberPrice]=@MemberPrice";
                                SqlHelper.AddWithValue(cmd, "@MemberPrice", MemberPrice);
                                wasChange = true;
                                first = false;
                            }
                            // The three Calc strings go out as Char of length 40 through
                            // EvalSqlString, the same way as in the insert path.
                            if (MemberPriceCalc != _memberPriceCalc)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[MemberPriceCalc]=@MemberPriceCalc";
                                SqlHelper.AddWithValue(cmd, "@MemberPriceCalc", System.Data.SqlDbType.Char, 40, EvalSqlString(false, true, MemberPriceCalc));
                                wasChange = true;
                                first = false;
                            }
                            if (ClientPrice != _clientPrice)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[ClientPrice]=@ClientPrice";
                                SqlHelper.AddWithValue(cmd, "@ClientPrice", ClientPrice);
                                wasChange = true;
                                first = false;
                            }
                            if (Base != _base)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Base]=@Base";
                                SqlHelper.AddWithValue(cmd, "@Base", Base);
                                wasChange = true;
                                first = false;
                            }
                            if (BaseCalc != _baseCalc)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[BaseCalc]=@BaseCalc";
                                SqlHelper.AddWithValue(cmd, "@BaseCalc", System.Data.SqlDbType.Char, 40, EvalSqlString(false, true, BaseCalc));
                                wasChange = true;
                                first = false;
                            }
                            if (Percent_ != _percent_)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Percent_]=@Percent_";
                                SqlHelper.AddWithValue(cmd, "@Percent_", Percent_);
                                wasChange = true;
                                first = false;
                            }
                            if (PercentCalc != _percentCalc)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[PercentCalc]=@PercentCalc";
                                SqlHelper.AddWithValue(cmd, "@PercentCalc", System.Data.SqlDbType.Char, 40, EvalSqlString(false, true, PercentCalc));
                                wasChange = true;
                                first = false;
                            }
                            if (Referral != _referral)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Referral]=@Referral";
                                SqlHelper.AddWithValue(cmd, "@Referral", Referral);
                                wasChange = true;
                                first = false;
                            }
                            if (Qty != _qty)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Qty]=@Qty";
                                SqlHelper.AddWithValue(cmd, "@Qty", Qty);
                                wasChange = true;
                                first = false;
                            }
                            // SeqNum picks the row, and the LastChangedDateTime test makes the
                            // update match nothing if the stored timestamp no longer equals the
                            // one this object loaded.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // SQL's = never matches NULL, so a row never stamped needs IS NULL to
                            // be found.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed column the built text is dropped. Nothing is sent,
                            // Refresh is skipped, and PostSave still runs.
                            if (wasChange)
                            {
                                Utility.SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                result.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Reloading brings in columns this statement never sets, such
                                    // as the audit fields, and resets the cache so no change stays
                                    // pending.
                                    Refresh();
                                }
                            }
                            PostSave(result, skipValidation);
                        }
                    }
                    else
                    {
                        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!result.IsError)
                        {
                            // SeqNum and the four audit columns are left out of the column list;
                            // SeqNum comes back as the identity below.
                            cmd.CommandText = "INSERT INTO [dbo].[PROREFLN] ([Inv_Num],[Line_Num],[Pr_Code],[RetailPrice],[MemberPrice],[MemberPriceCalc],[ClientPrice],[Base],[BaseCalc],[Percent_],[PercentCalc],[Referral],[Qty]) " +
                                "VALUES (@Inv_Num,@Line_Num,@Pr_Code,@RetailPrice,@MemberPrice,@MemberPriceCalc,@ClientPrice,@Base,@BaseCalc,@Percent_,@PercentCalc,@Referral,@Qty)";

                            SqlHelper.AddWithValue(cmd, "@Inv_Num", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
                            SqlHelper.AddWithValue(cmd, "@Pr_Code", Pr_Code);
                            SqlHelper.AddWithValue(cmd, "@RetailPrice", RetailPrice);
                            SqlHelper.AddWithValue(cmd, "@MemberPrice", MemberPrice);
                            SqlHelper.AddWithValue(cmd, "@MemberPriceCalc", System.Data.SqlDbType.Char, 40, EvalSqlString(false, true, MemberPriceCalc));
                            SqlHelper.AddWithValue(cmd, "@ClientPrice", ClientPrice);
                            SqlHelper.AddWithValue(cmd, "@Base", Base);
                            SqlHelper.AddWithValue(cmd, "@BaseCalc", System.Data.SqlDbType.Char, 40, EvalSqlString(false, true, BaseCalc));
                            SqlHelper.AddWithValue(cmd, "@Percent_", Percent_);
                            SqlHelper.AddWithValue(cmd, "@PercentCalc", System.Data.SqlDbType.Char, 40, EvalSqlString(false, true, PercentCalc));
                            SqlHelper.AddWithValue(cmd, "@Referral", Referral);
                            SqlHelper.AddWithValue(cmd, "@Qty", Qty);

                            // SeqNum must be set before Refresh, because Refresh looks the row up
                            // by SeqNum.
                            Utility.SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            result.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            PostSave(result, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // A result is made here when the exception came before one was created, for
                // example from DbLogon.SqlCommand. ExistsInDatabase is evaluated at this point,
                // after any SeqNum change already made.
                if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                result.AddResult("Save", e);
            }
            return result;
        }
        /// <summary>
        /// Reloads by the current SeqNum. It returns false when no row matches or an exception
        /// occurs, and in that case the properties keep their values.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so WHERE can follow it directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = false;
            }
            return result;
        }
        #endregion

        #region Get
        /// <summary>
        /// Returns null both when no row has that SeqNum and when the query fails; failures are
        /// only logged.
        /// </summary>
        public static PROREFLN Get(int SeqNum)
        {
            PROREFLN result = null;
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
                            result = new PROREFLN(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = null;
            }
            return result;
        }
        /// <summary>
        /// SqlHelper.AddSqlInClause completes the WHERE clause over [SeqNum] from the list. With no
        /// ORDER BY the rows come back in whatever order the server returns them, not the list's
        /// order. An error yields an empty list, which looks the same as no match.
        /// </summary>
        public static List<PROREFLN> Get(List<int> SeqNum)
        {
            List<PROREFLN> result = new List<PROREFLN>();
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
                            result.Add(new PROREFLN(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new List<PROREFLN>();
            }
            return result;
        }
        /// <summary>
        /// Reset the fields to their cached values
        /// </summary>
        public void ResetFromCached()
        {
            // Discards edits made since the last load, including any SeqNum or audit values set by
            // Merge. A Save right after this has no changed column to send.
            Inv_Num = _inv_Num;
            Line_Num = _line_Num;
            Pr_Code = _pr_Code;
            RetailPrice = _retailPrice;
            MemberPrice = _memberPrice;
            MemberPriceCalc = _memberPriceCalc;
            ClientPrice = _clientPrice;
            Base = _base;
            BaseCalc = _baseCalc;
            Percent_ = _percent_;
            PercentCalc = _percentCalc;
            Referral = _referral;
            Qty = _qty;
            SeqNum = _seqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion

        #region Delete
        /// <summary>
        /// The result is created before the try so the catch can always record into it. No PreSave
        /// runs on this path.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        result.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!result.IsError)
                    {
                        // Deletes by SeqNum alone, with no LastChangedDateTime check as Save uses.
                        cmd.CommandText = "DELETE FROM [dbo].[PROREFLN] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        Utility.SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        result.AddResult("Delete", response);
                        // PostDelete runs whether or not the delete succeeded.
                        PostDelete(result);
                        if (!response.IsError)
                        {
                            // After a successful delete, only the key and audit fields are
                            // cleared. The data properties keep their values, so a later Save
                            // inserts them as a new row with a new SeqNum.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result.AddResult("Delete", e);
            }
            return result;
        }
        #endregion

        #region Standard
        public override string ToString()
        {
            return TABLE;
        }
        /// <summary>
        /// Equality uses SeqNum only. Two unsaved instances, both with SeqNum 0, are equal even
        /// when their data differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is PROREFLN && ((PROREFLN)obj).SeqNum == SeqNum);
        }
        public override int GetHashCode()
        {
            // The hash follows SeqNum, which changes on insert and on delete. An instance stored
            // in a hash-based collection before Save or Delete is filed under its earlier hash.
            return SeqNum.GetHashCode();
        }
        #endregion

        #region Validation
        /// <summary>
        /// Save and Delete call this unless skipValidation is true; each call makes a new validator
        /// bound to this instance.
        /// </summary>
        public override Validation.IDataValidator GetDataValidator()
        {
            return new Zenlavo.Model.Validation.Common.PROREFLNValidator(this);
        }
        #endregion

        #region Base Query
        /// <summary>
        /// The select list's order must match Init's ordinals 0 to 17. WITH(NOLOCK) reads without
        /// taking shared locks, so rows changed by uncommitted transactions can be seen. The
        /// trailing space lets callers append a WHERE clause.
        /// </summary>
        internal static string BASE_QUERY = "SELECT "
               + "[PROREFLN].[Inv_Num],[PROREFLN].[Line_Num],[PROREFLN].[Pr_Code],[PROREFLN].[RetailPrice],[PROREFLN].[MemberPrice],[PROREFLN].[MemberPriceCalc],[PROREFLN].[ClientPrice],[PROREFLN].[Base],[PROREFLN].[BaseCalc],[PROREFLN].[Percent_],[PROREFLN].[PercentCalc],[PROREFLN].[Referral],[PROREFLN].[Qty],[PROREFLN].[SeqNum],[PROREFLN].[InsertedBy],[PROREFLN].[InsertedDateTime],[PROREFLN].[LastChangedBy],[PROREFLN].[LastChangedDateTime] "
               + "FROM [dbo].[PROREFLN] WITH(NOLOCK) ";
        #endregion

        #region AddOnInit
        /// <summary>
        /// Used for custom initializations in concrete classes
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            // Adds nothing beyond the base behavior. The constructors pass true from the default
            // constructor and false after copying or loading.
            base.AddOnInit(isDefaultConstructor);
        }
        #endregion
		
		
		#region Functions
		#region GetForInvoice
		/// <summary>
		/// Returns every row whose Inv_Num equals the argument, in no set order. Unlike Get, it
		/// logs and then rethrows errors instead of returning an empty list.
		/// </summary>
		public static List<PROREFLN> GetForInvoice(String inInv_Num)
		{
			var result = new List<PROREFLN>();
			// The try sits inside the using, so the command is disposed even when the exception is
			// rethrown.
			using (var cmd = DbLogon.SqlCommand)
			{
				try
				{
					cmd.CommandText = BASE_QUERY + " Where Inv_Num = @P1";
					// The parameter is added without an explicit SQL type, unlike the Char(8) used
					// for Inv_Num in Save.
					SqlHelper.AddWithValue(cmd, "@P1", inInv_Num);

					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							result.Add(new PROREFLN(rs));
						}
					}
				}
				catch(Exception ex)
				{
                    LOG.Error(ex, "Error Getting PROREFLN", cmd);
                    throw ex;
				}
			}

			return result;
		}
		#endregion
		#endregion
    }
    #endregion
}
