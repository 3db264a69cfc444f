/*
 * Loads, edits and persists rows of the dbo.UK_Country table through SqlCommand objects from
 * Database.DbLogon. Static lookups run BASE_QUERY with a WHERE or ORDER BY suffix, and Init reads
 * each row by column position. Every value read or saved goes into both a public property and a
 * private cached field. Save compares the two so its UPDATE sets only the columns that changed,
 * and ResetFromCached copies the cached fields back to undo edits. A SeqNum of zero marks an
 * object with no row yet, so Save runs an INSERT for it, and a successful write ends with Refresh
 * reloading the row.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Persistence model for one row. It overrides the AbstractModel hooks for validation, saving,
    /// deleting, refreshing and identity.
    /// </summary>
    public class UK_Country : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(UK_Country).FullName);

        /// <summary>
        /// Also returned by DefaultFriendlyName. The SQL text below names the table literally
        /// rather than through this constant.
        /// </summary>
        public static readonly string TABLE = "UK_Country";

        public static readonly string CN_SeqNum = "SeqNum";

        public static readonly string CN_Country = "Country";
        public static readonly string CN_UseTaxPerc = "UseTaxPerc";
        public static readonly string CN_SalesTaxPerc = "SalesTaxPerc";
        public static readonly string CN_MiscTaxPerc = "MiscTaxPerc";
        public static readonly string CN_TaxMethod = "TaxMethod";
        public static readonly string CN_SalesTaxBase = "SalesTaxBase";
        public static readonly string CN_MiscTaxBase = "MiscTaxBase";
        public static readonly string CN_ZipCode = "ZipCode";
        public static readonly string CN_PayTaxWhen = "PayTaxWhen";

        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// COUNTRY_SIZE and ZIPCODE_SIZE set the VarChar parameter lengths that Save sends for
        /// Country and ZipCode.
        /// </summary>
        public static readonly int COUNTRY_SIZE = 30;
        public static readonly int ZIPCODE_SIZE = 10;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Cached copy of the values last loaded or saved. Save compares each property with its
        /// field here to decide which columns enter the UPDATE, and ResetFromCached restores from
        /// these fields.
        /// </summary>
        private int _seqNum;
        private string _country;
        private double _useTaxPerc;
        private double _salesTaxPerc;
        private double _miscTaxPerc;
        private string _taxMethod;
        private string _salesTaxBase;
        private string _miscTaxBase;
        private string _zipCode;
        private string _payTaxWhen;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Builds a new validator bound to this instance. Save and Delete call it unless they are
        /// passed skipValidation.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new Zenlavo.Model.Validation.Common.UK_CountryValidator(this);
        }

        /// <summary>
        /// Looks up the row whose Country matches the argument exactly. Null, empty or whitespace
        /// input returns null without a query. With no ORDER BY, the first row read wins if several
        /// match. There is no try/catch here, so database exceptions reach the caller.
        /// </summary>
        public static UK_Country? Get(string inUK_Country)
        {
            UK_Country? rtn = null;

            if (!string.IsNullOrWhiteSpace(inUK_Country))
            {
                using SqlCommand cmd = Database.DbLogon.SqlCommand;
                cmd.CommandText = UK_Country.BASE_QUERY + " WHERE [Country] = @UK_Country";
                SqlHelper.AddWithValue(cmd, "@UK_Country", inUK_Country);
                using SqlDataReader rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    rtn = new UK_Country(rs);
                }
            }

            return rtn;
        }

        /// <summary>
        /// Returns every row sorted by Country ascending. Any exception replaces the result with an
        /// empty list, so rows already read are discarded and the caller gets no error.
        /// </summary>
        public static List<UK_Country> List()
        {
            List<UK_Country> rtn = new List<UK_Country>();
            try
            {
                using SqlCommand cmd = Database.DbLogon.SqlCommand;
                cmd.CommandText = UK_Country.BASE_QUERY + " ORDER BY [Country] ASC";
                using SqlDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    rtn.Add(new UK_Country(rs));
                }
            }
            catch (Exception)
            {
                rtn = new List<UK_Country>();
            }

            return rtn;
        }

        /// <summary>
        /// Sets each property and its cached field to zero, empty or null. The new object therefore
        /// has SeqNum 0 (Save will insert it) and no pending differences. This path passes true to
        /// AddOnInit, while the copy, reader and merge paths pass false.
        /// </summary>
        public UK_Country()
        {
            SeqNum = _seqNum = 0;
            Country = _country = "";
            UseTaxPerc = _useTaxPerc = 0;
            SalesTaxPerc = _salesTaxPerc = 0;
            MiscTaxPerc = _miscTaxPerc = 0;
            TaxMethod = _taxMethod = "";
            SalesTaxBase = _salesTaxBase = "";
            MiscTaxBase = _miscTaxBase = "";
            ZipCode = _zipCode = "";
            PayTaxWhen = _payTaxWhen = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies every value, including the audit fields, into both properties and cache. With the
        /// default clearPrimaryKey true, SeqNum stays 0, so saving the copy inserts a new row.
        /// Passing false keeps SeqNum, so the copy updates the same row. A null source leaves the
        /// defaults from this().
        /// </summary>
        public UK_Country(UK_Country uk_country, bool clearPrimaryKey = true) : this()
        {
            if (uk_country is not null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = uk_country.SeqNum;
                }

                Country = _country = uk_country.Country;
                UseTaxPerc = _useTaxPerc = uk_country.UseTaxPerc;
                SalesTaxPerc = _salesTaxPerc = uk_country.SalesTaxPerc;
                MiscTaxPerc = _miscTaxPerc = uk_country.MiscTaxPerc;
                TaxMethod = _taxMethod = uk_country.TaxMethod;
                SalesTaxBase = _salesTaxBase = uk_country.SalesTaxBase;
                MiscTaxBase = _miscTaxBase = uk_country.MiscTaxBase;
                ZipCode = _zipCode = uk_country.ZipCode;
                PayTaxWhen = _payTaxWhen = uk_country.PayTaxWhen;
                InsertedBy = _insertedBy = uk_country.InsertedBy;
                InsertedDateTime = _insertedDateTime = uk_country.InsertedDateTime;
                LastChangedBy = _lastChangedBy = uk_country.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = uk_country.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns follow BASE_QUERY's select
        /// order.
        /// </summary>
        internal UK_Country(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so positions 0 to 13 must match BASE_QUERY's column list exactly: 0 is
        /// SeqNum, 1 is Country, and so on up to 13 for LastChangedDateTime. Strings pass through
        /// EvalStringIgnoreTab, and the two dates go through GetNullableDate. Property and cache
        /// get the same value, so afterwards Save sees nothing as changed.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Country = _country = rs.GetString(1).EvalStringIgnoreTab();
            UseTaxPerc = _useTaxPerc = rs.GetDouble(2);
            SalesTaxPerc = _salesTaxPerc = rs.GetDouble(3);
            MiscTaxPerc = _miscTaxPerc = rs.GetDouble(4);
            TaxMethod = _taxMethod = rs.GetString(5).EvalStringIgnoreTab();
            SalesTaxBase = _salesTaxBase = rs.GetString(6).EvalStringIgnoreTab();
            MiscTaxBase = _miscTaxBase = rs.GetString(7).EvalStringIgnoreTab();
            ZipCode = _zipCode = rs.GetString(8).EvalStringIgnoreTab();
            PayTaxWhen = _payTaxWhen = rs.GetString(9).EvalStringIgnoreTab();
            InsertedBy = _insertedBy = rs.GetString(10).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(11);
            LastChangedBy = _lastChangedBy = rs.GetString(12).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(13);
        }

        /// <summary>
        /// Merges all data from the passed in UK_Country --
        /// copies all object values except the primary key.
        /// </summary>
        public void Merge(UK_Country uk_country)
        {
            // Only the properties are assigned, and the cached fields keep their old values.
            // Merged values that differ therefore count as changes on the next Save. The merged
            // LastChangedDateTime is what that Save's concurrency check compares against.
            // AddOnInit(false) runs even when the source is null.
            if (uk_country is not null)
            {
                Country = uk_country.Country;
                UseTaxPerc = uk_country.UseTaxPerc;
                SalesTaxPerc = uk_country.SalesTaxPerc;
                MiscTaxPerc = uk_country.MiscTaxPerc;
                TaxMethod = uk_country.TaxMethod;
                SalesTaxBase = uk_country.SalesTaxBase;
                MiscTaxBase = uk_country.MiscTaxBase;
                ZipCode = uk_country.ZipCode;
                PayTaxWhen = uk_country.PayTaxWhen;
                InsertedBy = uk_country.InsertedBy;
                InsertedDateTime = uk_country.InsertedDateTime;
                LastChangedBy = uk_country.LastChangedBy;
                LastChangedDateTime = uk_country.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        /// <summary>
        /// SeqNum and the four audit properties have internal setters. Save never writes the audit
        /// columns; they only come back from the database through Init.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string Country { get; set; }
        public double UseTaxPerc { get; set; }
        public double SalesTaxPerc { get; set; }
        public double MiscTaxPerc { get; set; }
        public string TaxMethod { get; set; }
        public string SalesTaxBase { get; set; }
        public string MiscTaxBase { get; set; }
        public string ZipCode { get; set; }
        public string PayTaxWhen { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A nonzero SeqNum is the only test for an existing row. Save relies on it to choose
        /// between UPDATE and INSERT.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return (SeqNum != 0);
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Returns the key as text, which is "0" for an object not yet saved.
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
        /// Updates when SeqNum is nonzero and inserts otherwise. Each branch calls PreSave, then
        /// validates unless skipValidation, and writes only if the response has no error. It then
        /// calls PostSave. Exceptions are logged and added to the response instead of being thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Starts null so the catch block can tell whether an exception came before a response
            // was created.
            OperationResponseList response = null!;
            IDataValidator? validator = null;

            try
            {
                using SqlCommand cmd = Database.DbLogon.SqlCommand;
                if (ExistsInDatabase)
                {
                    response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                    PreSave(response, skipValidation);
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Update);
                    }

                    // IsError includes any validation failures recorded just above, so invalid
                    // data skips the write and PostSave.
                    if (!response.IsError)
                    {
                        // first decides whether a comma goes before each assignment. For example,
                        // if only UseTaxPerc and ZipCode differ from their cached values, the text
                        // becomes "UPDATE [dbo].[UK_Country] SET
                        // [UseTaxPerc]=@UseTaxPerc,[ZipCode]=@ZipCode" before the WHERE is added.
                        bool first = true;
                        bool atLeastOneUpdateOccured = false;

                        cmd.CommandText = "UPDATE [dbo].[UK_Country] SET ";
                        // Changes are found with != against the cached field: an ordinal
                        // comparison for strings and an exact comparison for doubles.
                        if (Country != _country)
                        {
                            cmd.CommandText += (!first ? "," : "") + "[Country]=@Country";
                            SqlHelper.AddWithValue(cmd, "@Country", SqlDbType.VarChar, UK_Country.COUNTRY_SIZE, EvalSqlString(false, true, Country));
                            atLeastOneUpdateOccured = true;
                            first = false;
                        }
                        if (UseTaxPerc != _useTaxPerc)
                        {
                            cmd.CommandText += (!first ? "," : "") + "[UseTaxPerc]=@UseTaxPerc";
                            SqlHelper.AddWithValue(cmd, "@UseTaxPerc", UseTaxPerc);
                            atLeastOneUpdateOccured = true;
                            first = false;
                        }
                        if (SalesTaxPerc != _salesTaxPerc)
                        {
                            cmd.CommandText += (!first ? "," : "") + "[SalesTaxPerc]=@SalesTaxPerc";
                            SqlHelper.AddWithValue(cmd, "@SalesTaxPerc", SalesTaxPerc);
                            atLeastOneUpdateOccured = true;
                            first = false;
                        }
                        if (MiscTaxPerc != _miscTaxPerc)
                        {
                            cmd.CommandText += (!first ? "," : "") + "[MiscTaxPerc]=@MiscTaxPerc";
                            SqlHelper.AddWithValue(cmd, "@MiscTaxPerc", MiscTaxPerc);
                            atLeastOneUpdateOccured = true;
                            first = false;
                        }
                        if (TaxMethod != _taxMethod)
                        {
                            cmd.CommandText += (!first ? "," : "") + "[TaxMethod]=@TaxMethod";
                            // TaxMethod, SalesTaxBase, MiscTaxBase and PayTaxWhen are sent as
                            // one-character Char parameters.
                            SqlHelper.AddWithValue(cmd, "@TaxMethod", SqlDbType.Char, 1, EvalSqlString(false, true, TaxMethod));
                            atLeastOneUpdateOccured = true;
                            first = false;
                        }
                        if (SalesTaxBase != _salesTaxBase)
                        {
                            cmd.CommandText += (!first ? "," : "") + "[SalesTaxBase]=@SalesTaxBase";
                            SqlHelper.AddWithValue(cmd, "@SalesTaxBase", SqlDbType.Char, 1, EvalSqlString(false, true, SalesTaxBase));
                            atLeastOneUpdateOccured = true;
                            first = false;
                        }
                        if (MiscTaxBase != _miscTaxBase)
                        {
                            cmd.CommandText += (!first ? "," : "") + "[MiscTaxBase]=@MiscTaxBase";
                            SqlHelper.AddWithValue(cmd, "@MiscTaxBase", SqlDbType.Char, 1, EvalSqlString(false, true, MiscTaxBase));
                            atLeastOneUpdateOccured = true;
                            first = false;
                        }
                        if (ZipCode != _zipCode)
                        {
                            cmd.CommandText += (!first ? "," : "") + "[ZipCode]=@ZipCode";
                            SqlHelper.AddWithValue(cmd, "@ZipCode", SqlDbType.VarChar, UK_Country.ZIPCODE_SIZE, EvalSqlString(false, true, ZipCode));
                            atLeastOneUpdateOccured = true;
                            first = false;
                        }
                        if (PayTaxWhen != _payTaxWhen)
                        {
                            cmd.CommandText += (!first ? "," : "") + "[PayTaxWhen]=@PayTaxWhen";
                            SqlHelper.AddWithValue(cmd, "@PayTaxWhen", SqlDbType.Char, 1, EvalSqlString(false, true, PayTaxWhen));
                            atLeastOneUpdateOccured = true;
                            first = false;
                        }

                        // The WHERE clause is appended even when nothing changed. The command only
                        // runs when atLeastOneUpdateOccured is true.
                        cmd.CommandText = cmd.CommandText + " WHERE [SeqNum]=@SeqNum ";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        // Optimistic concurrency check. The row matches only if its
                        // LastChangedDateTime still equals the value held here, or is still NULL
                        // when none is held. If another writer changed the row since it was
                        // loaded, no row matches.
                        if (!LastChangedDateTime.HasValue)
                        {
                            cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                        }
                        else
                        {
                            cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                            SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                        }

                        // With no changed columns, no SQL runs and no Save result is added, but
                        // PostSave below still runs.
                        if (atLeastOneUpdateOccured)
                        {
                            // The 1 matches the single row that the SeqNum condition targets.
                            SqlResponse updateResult = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            response.AddResult("Save", updateResult);

                            if (!updateResult.IsError)
                            {
                                // Reloads properties and cache from the stored row, including the
                                // audit columns this method never writes.
                                Refresh();
                            }
                        }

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
                        // Inserts only the nine data columns. SeqNum and the audit columns are
                        // left out of the column list.
                        cmd.CommandText = "INSERT INTO [dbo].[UK_Country] ([Country],[UseTaxPerc],[SalesTaxPerc],[MiscTaxPerc],[TaxMethod],[SalesTaxBase],[MiscTaxBase],[ZipCode],[PayTaxWhen]) VALUES (@Country,@UseTaxPerc,@SalesTaxPerc,@MiscTaxPerc,@TaxMethod,@SalesTaxBase,@MiscTaxBase,@ZipCode,@PayTaxWhen)";
                        SqlHelper.AddWithValue(cmd, "@Country", SqlDbType.VarChar, UK_Country.COUNTRY_SIZE, EvalSqlString(false, true, Country));
                        SqlHelper.AddWithValue(cmd, "@UseTaxPerc", UseTaxPerc);
                        SqlHelper.AddWithValue(cmd, "@SalesTaxPerc", SalesTaxPerc);
                        SqlHelper.AddWithValue(cmd, "@MiscTaxPerc", MiscTaxPerc);
                        SqlHelper.AddWithValue(cmd, "@TaxMethod", SqlDbType.Char, 1, EvalSqlString(false, true, TaxMethod));
                        SqlHelper.AddWithValue(cmd, "@SalesTaxBase", SqlDbType.Char, 1, EvalSqlString(false, true, SalesTaxBase));
                        SqlHelper.AddWithValue(cmd, "@MiscTaxBase", SqlDbType.Char, 1, EvalSqlString(false, true, MiscTaxBase));
                        SqlHelper.AddWithValue(cmd, "@ZipCode", SqlDbType.VarChar, UK_Country.ZIPCODE_SIZE, EvalSqlString(false, true, ZipCode));
                        SqlHelper.AddWithValue(cmd, "@PayTaxWhen", SqlDbType.Char, 1, EvalSqlString(false, true, PayTaxWhen));

                        SqlResponse insertResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                        response.AddResult("Save", insertResult);

                        if (!insertResult.IsError)
                        {
                            // SeqNum must be set from the returned identity before Refresh,
                            // because Refresh looks the row up by SeqNum.
                            SeqNum = insertResult.Identity;
                            Refresh();
                        }

                        PostSave(response, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // When the exception came before the response was built, one is created here. Its
                // operation is chosen from ExistsInDatabase at this moment.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }

            return response;
        }

        /// <summary>
        /// Re-reads the row by SeqNum and overwrites both properties and cache, discarding unsaved
        /// edits. Returns false when no row matches or an exception is logged.
        /// </summary>
        public override bool Refresh()
        {
            bool rtn = false;

            try
            {
                using SqlCommand cmd = Database.DbLogon.SqlCommand;
                // BASE_QUERY ends with a space, which is why WHERE can be appended here without
                // one.
                cmd.CommandText = UK_Country.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                using SqlDataReader rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    Init(rs);
                    rtn = true;
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                rtn = false;
            }

            return rtn;
        }

        /// <summary>
        /// Returns the row with this key, or null when none exists or the query throws; the
        /// exception is logged.
        /// </summary>
        public static UK_Country? Get(int SeqNum)
        {
            UK_Country? rtn = null;

            try
            {
                using SqlCommand cmd = Database.DbLogon.SqlCommand;
                cmd.CommandText = UK_Country.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                using SqlDataReader rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    rtn = new UK_Country(rs);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                rtn = null;
            }

            return rtn;
        }

        public static List<UK_Country> Get(List<int> SeqNum)
        {
            List<UK_Country> rtn = new List<UK_Country>();
            try
            {
                using SqlCommand cmd = Database.DbLogon.SqlCommand;
                cmd.CommandText = "" + UK_Country.BASE_QUERY + "WHERE ";
                SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                using SqlDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    rtn.Add(new UK_Country(rs));
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                rtn = new List<UK_Country>();
            }

            return rtn;
        }

        /// <summary>
        /// Undoes every property change since the last load, save or copy, including a changed
        /// SeqNum.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Country = _country;
            UseTaxPerc = _useTaxPerc;
            SalesTaxPerc = _salesTaxPerc;
            MiscTaxPerc = _miscTaxPerc;
            TaxMethod = _taxMethod;
            SalesTaxBase = _salesTaxBase;
            MiscTaxBase = _miscTaxBase;
            ZipCode = _zipCode;
            PayTaxWhen = _payTaxWhen;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validates unless skipValidation, then deletes by SeqNum. PostDelete runs whether or not
        /// the delete reported an error. On success the key and audit values are cleared in both
        /// properties and cache. The object then counts as new, and a later Save would insert its
        /// remaining data as a new row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator? validator = null;
            try
            {
                using SqlCommand cmd = Database.DbLogon.SqlCommand;
                if (!skipValidation)
                {
                    validator = GetDataValidator();
                    response.Validation = validator.Validate(ModelOperation.Delete);
                }

                if (!response.IsError)
                {
                    cmd.CommandText = "DELETE FROM [dbo].[UK_Country] WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    SqlResponse delResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                    response.AddResult("Delete", delResponse);

                    PostDelete(response);

                    if (!delResponse.IsError)
                    {
                        SeqNum = _seqNum = 0;
                        InsertedBy = _insertedBy = "";
                        InsertedDateTime = _insertedDateTime = null;
                        LastChangedBy = _lastChangedBy = "";
                        LastChangedDateTime = _lastChangedDateTime = null;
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

        /// <summary>
        /// Always returns the table name, not any field value.
        /// </summary>
        override public string ToString()
        {
            return "UK_Country";
        }

        /// <summary>
        /// Equality depends on SeqNum alone. Any two unsaved instances, both with SeqNum 0, compare
        /// equal whatever their other values.
        /// </summary>
        public override bool Equals(object? obj)
        {
            return (obj is not null) && (obj is UK_Country) && (((UK_Country)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Hashes the same key that Equals compares, so the two stay consistent in hashed
        /// collections.
        /// </summary>
        public override int GetHashCode() => this.SeqNum.GetHashCode();
        /// <summary>
        /// Column order here fixes the ordinals Init reads. WITH(NOLOCK) lets SQL Server read
        /// without shared locks, so results may include uncommitted changes. The trailing space
        /// lets callers append WHERE or ORDER BY directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [UK_Country].[SeqNum],[UK_Country].[Country],[UK_Country].[UseTaxPerc],[UK_Country].[SalesTaxPerc],[UK_Country].[MiscTaxPerc],[UK_Country].[TaxMethod],[UK_Country].[SalesTaxBase],[UK_Country].[MiscTaxBase],[UK_Country].[ZipCode],[UK_Country].[PayTaxWhen],[UK_Country].[InsertedBy],[UK_Country].[InsertedDateTime],[UK_Country].[LastChangedBy],[UK_Country].[LastChangedDateTime] FROM [dbo].[UK_Country] WITH(NOLOCK) ";
    }
}
