/*
 * Maps rows of the [dbo].[UK_County] table to objects and back. Static lookups append a filter to
 * BASE_QUERY, and each row read becomes an instance through the reader constructor and Init. Every
 * instance holds each column twice, as a public property and as a private cached field. Save
 * writes only the properties that differ from their cached fields, then Refresh reloads both
 * copies. A SeqNum of 0 marks an instance with no database row, which makes Save insert rather
 * than update. Save, Refresh, Get and Delete catch and log exceptions, while GetMatch,
 * DuplicateAbbreviation and List let them propagate to the caller.
 */
namespace Zenlavo.Model.Common
{
    using Zenlavo.Database;
    using Zenlavo.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class UK_County : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(UK_County).FullName);
        public static readonly string TABLE = "UK_County";
        /// <summary>
        /// The CN_ constants hold column names, and ABBREVIATION_SIZE and COUNTY_SIZE are the
        /// VarChar lengths Save uses when binding those two values. SeqNum and the four audit
        /// properties have internal setters, so code outside the assembly can read them but not
        /// assign them.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum"; public int SeqNum { get; internal set; }
        public static readonly string CN_Abbreviation = "Abbreviation"; public static readonly int ABBREVIATION_SIZE = 5; public string Abbreviation { get; set; }
        public static readonly string CN_County = "County"; public static readonly int COUNTY_SIZE = 30; public string County { get; set; }
        public static readonly string CN_Country = "Country"; public int Country { get; set; }
        public static readonly string CN_InsertedBy = "InsertedBy"; public static readonly int INSERTEDBY_SIZE = 100; public string InsertedBy { get; internal set; }
        public static readonly string CN_InsertedDateTime = "InsertedDateTime"; public DateTime? InsertedDateTime { get; internal set; }
        public static readonly string CN_LastChangedBy = "LastChangedBy"; public static readonly int LASTCHANGEDBY_SIZE = 100; public string LastChangedBy { get; internal set; }
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime"; public DateTime? LastChangedDateTime { get; internal set; }

        // Members for all constructors and table accessors.
        private int _seqNum;
        /// <summary>
        /// These cached fields keep the values as last loaded or set. Save treats any property that
        /// differs from its field as a change to write, and ResetFromCached copies these fields
        /// back over the properties.
        /// </summary>
        private string _abbreviation;
        private string _county;
        private int _country;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        // static string for base query. This is used for GET methods below.
        internal static string BASE_QUERY = "SELECT [UK_County].[SeqNum],[UK_County].[Abbreviation],[UK_County].[County],[UK_County].[Country],[UK_County].[InsertedBy],[UK_County].[InsertedDateTime],[UK_County].[LastChangedBy],[UK_County].[LastChangedDateTime] FROM [dbo].[UK_County] WITH(NOLOCK) ";

        /// <summary>
        /// Returns the data validator for this table.
        /// </summary>
        /// <returns></returns>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator() { return new Zenlavo.Model.Validation.Common.UK_CountyValidator(this); }

        // Static helper functions.
        public static UK_County GetMatch(string inUK_County)
        {
            UK_County uk_county = null;
            // Null, empty or whitespace input skips the query and returns null. Otherwise the
            // first row whose County column equals the argument is returned, and any further
            // matching rows are ignored.
            if (!String.IsNullOrWhiteSpace(inUK_County))
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + " WHERE [County] = @UK_County";
                    SqlHelper.AddWithValue(cmd, "@UK_County", (String)inUK_County);
                    using (SqlDataReader drdr = cmd.ExecuteReader())
                    {
                        if (drdr.Read())
                        {
                            uk_county = new UK_County(drdr);
                        }
                    }
                }
            }
            return uk_county;
        }

        public static UK_County DuplicateAbbreviation(string abbreviation)
        {
            UK_County uk_county = null;
            // Returns the first row that already uses the given abbreviation. It returns null when
            // no row does or when the input is blank, so a non-null result means the value is in
            // use.
            if (!String.IsNullOrWhiteSpace(abbreviation))
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + " WHERE [Abbreviation] = @Abbreviation";
                    SqlHelper.AddWithValue(cmd, "@Abbreviation", (String)abbreviation);
                    using (SqlDataReader drdr = cmd.ExecuteReader())
                    {
                        if (drdr.Read())
                        {
                            uk_county = new UK_County(drdr);
                        }
                    }
                }
            }
            return uk_county;
        }


        public static List<UK_County> List()
        {
            List<UK_County> ret = new List<UK_County>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // There is no filter, so every row in the table is loaded, sorted by Abbreviation.
                // An empty table gives an empty list, not null.
                cmd.CommandText = BASE_QUERY + " ORDER BY [Abbreviation] ASC";
                using (SqlDataReader drdr = cmd.ExecuteReader())
                {
                    while (drdr.Read())
                    {
                        ret.Add(new UK_County(drdr));
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Default new UK_County constructor
        /// </summary>
        public UK_County()
        {

            // Each property starts equal to its cached field, so a fresh instance has no pending
            // changes. SeqNum 0 makes ExistsInDatabase false, so the first Save performs an
            // insert.
            SeqNum = _seqNum = 0;
            Abbreviation = _abbreviation = "";
            County = _county = "";
            Country = _country = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="uk_county">UK_County to copy</param>
        /// <param name="clearPrimaryKey">default true. If true, clears primary key so this is a unique row.</param>
        public UK_County(UK_County uk_county, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults set by this(). With clearPrimaryKey true, SeqNum
            // stays 0, so saving the copy inserts a new row holding the same Abbreviation, County
            // and Country.
            if (uk_county != null)
            {
                if (!clearPrimaryKey) { SeqNum = _seqNum = uk_county.SeqNum; }
                Abbreviation = _abbreviation = uk_county.Abbreviation;
                County = _county = uk_county.County;
                Country = _country = uk_county.Country;
                InsertedBy = _insertedBy = uk_county.InsertedBy;
                InsertedDateTime = _insertedDateTime = uk_county.InsertedDateTime;
                LastChangedBy = _lastChangedBy = uk_county.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = uk_county.LastChangedDateTime;
                // On this path AddOnInit runs twice: once with true inside this(), then here with
                // false.
                AddOnInit(false);
            }
        }
        /// <summary>Constructor that loads from a data reader.</summary>
        /// <param name="rs">Reader</param>
        internal UK_County(SqlDataReader rs) : this()
        {
            // The reader must already be positioned on a row, because every caller calls Read
            // first. Its columns must also come in BASE_QUERY order.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>Called in constructor to initialize all values.</summary>
        /// <param name="rs">Reader</param>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 7 follow the column order of BASE_QUERY, so reordering that SELECT
            // breaks these reads. GetInt32 and GetString throw on a database NULL, so the columns
            // read through them must hold values. Setting both the property and the cache here is
            // what clears pending changes after a Refresh.
            SeqNum = _seqNum = rs.GetInt32(0);
            Abbreviation = _abbreviation = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            County = _county = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Country = _country = rs.GetInt32(3);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        /// <summary>
        /// Updates all fields from another instance.
        /// </summary>
        /// <param name="uk_county">UK_County parameters to merge into this UK_County.</param>
        public void Merge(UK_County uk_county)
        {
            if (uk_county != null)
            {
                // Only the properties change, not the cached fields, so a later Save sees the
                // merged Abbreviation, County and Country as changes and writes them. SeqNum is
                // not copied, so the target row stays this instance's row.
                Abbreviation = uk_county.Abbreviation;
                County = uk_county.County;
                Country = uk_county.Country;
                InsertedBy = uk_county.InsertedBy;
                InsertedDateTime = uk_county.InsertedDateTime;
                // The merged LastChangedDateTime becomes the value that Save's WHERE clause
                // requires the row to hold. The merged InsertedBy, LastChangedBy and dates are
                // never written by Save.
                LastChangedBy = uk_county.LastChangedBy;
                LastChangedDateTime = uk_county.LastChangedDateTime;
            }
            // This runs even when the argument is null.
            AddOnInit(false);
        }

        /// <summary>
        /// Existence is decided only from SeqNum, without querying the database.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved instance yields "0".
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// Save changes to database.
        /// </summary>
        /// <param name="skipValidation">default false. If true, skips all validation. </param>
        /// <returns>Responses of the operation.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponse = null;
            Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationResponse, skipValidation);
                        // With skipValidation true no validator runs, so operationResponse.IsError
                        // is then the only check before the SQL.
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponse.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!operationResponse.IsError)
                        {
                            bool firstsql = true;
                            bool updated = false;
                            cmd.CommandText = "UPDATE [dbo].[UK_County] SET ";
                            // Each column is added only if its property differs from its cached
                            // field. For example, if only Country changed, the text becomes UPDATE
                            // [dbo].[UK_County] SET [Country]=@Country WHERE [SeqNum]=@SeqNum
                            // followed by the LastChangedDateTime condition. If Abbreviation and
                            // Country changed, the SET part reads
                            // [Abbreviation]=@Abbreviation,[Country]=@Country.
                            if (Abbreviation != _abbreviation) { cmd.CommandText += (firstsql ? "" : ",") + "[Abbreviation]=@Abbreviation"; SqlHelper.AddWithValue(cmd, "@Abbreviation", SqlDbType.VarChar, ABBREVIATION_SIZE, (Object)UK_County.EvalSqlString(false, true, Abbreviation)); updated = true; firstsql = false; }
                            if (County != _county) { cmd.CommandText += (firstsql ? "" : ",") + "[County]=@County"; SqlHelper.AddWithValue(cmd, "@County", SqlDbType.VarChar, COUNTY_SIZE, (Object)UK_County.EvalSqlString(false, true, County)); updated = true; firstsql = false; }
                            if (Country != _country) { cmd.CommandText += (firstsql ? "" : ",") + "[Country]=@Country"; SqlHelper.AddWithValue(cmd, "@Country", (Object)Country); updated = true; firstsql = false; }
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", (Object)SeqNum);
                            // The row must still hold the LastChangedDateTime this instance
                            // carries. If the stored value differs, the WHERE matches no row. A
                            // null needs IS NULL, because = NULL never matches in SQL.
                            if (LastChangedDateTime == null) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When nothing changed, the text has no assignment after SET and would
                            // not be valid SQL, so it is never executed. PostSave still runs in
                            // that case.
                            if (updated)
                            {
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponse.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Reloading puts the stored values into both the properties
                                    // and the cache. A second Save then finds no changes and uses
                                    // whatever LastChangedDateTime the row now holds.
                                    Refresh();
                                }
                            }
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    else
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponse, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponse.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponse.IsError)
                        {
                            // This statement supplies only three columns. The audit values seen
                            // afterwards are whatever the row holds, read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[UK_County] ([Abbreviation],[County],[Country]) VALUES (@Abbreviation,@County,@Country)";
                            SqlHelper.AddWithValue(cmd, "@Abbreviation", SqlDbType.VarChar, ABBREVIATION_SIZE, (Object)UK_County.EvalSqlString(false, true, Abbreviation));
                            SqlHelper.AddWithValue(cmd, "@County", SqlDbType.VarChar, COUNTY_SIZE, (Object)UK_County.EvalSqlString(false, true, County));
                            SqlHelper.AddWithValue(cmd, "@Country", (Object)Country);
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponse.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by SeqNum. Refresh's boolean result is not checked here.
                                SeqNum = result.Identity;
                                Refresh();
                            }
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception is thrown before operationResponse is assigned, for example
                // while DbLogon.SqlCommand is being obtained, a list is created here
                // to carry it.
                if (operationResponse == null) operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponse.AddResult("Save", ex);
            }
            return operationResponse;
        }

        /// <summary>
        /// Refreshes all data in member values.
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, which lets WHERE be appended without one.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader drdr = cmd.ExecuteReader())
                    {
                        // When no row has this SeqNum, the method returns false and the current
                        // values stay as they were. A caught exception also returns false after
                        // logging.
                        if (drdr.Read()) { Init(drdr); success = true; }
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

        /// <summary>
        /// Gets a specified instance with matching specified paramenters.
        /// </summary>
        /// <param name="SeqNum">Search criteria parm 1</param>
        /// <returns>UK_County for specified parameters. If not found, null.</returns>
        public static UK_County Get(int SeqNum)
        {
            UK_County uk_county = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Returns null both when no row matches and when the query throws, because
                    // exceptions are only logged. Callers therefore cannot tell a missing row from
                    // a failure.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader drdr = cmd.ExecuteReader())
                    {
                        if (drdr.Read()) { uk_county = new UK_County(drdr); }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                uk_county = null;
            }
            return uk_county;
        }

        /// <summary>
        /// Gets a specified instance with matching specified paramenters.
        /// </summary>
        /// <param name="SeqNum">List of Primary keys parm 1</param>
        /// <returns>UK_County for specified parameters. 
        /// Note that not every parameter is guaranteed to return a result. 
        /// So the count of the return list may not match the total in the input lists.
        /// </returns>
        public static List<UK_County> Get(List<int> SeqNum)
        {
            List<UK_County> list = new List<UK_County>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The query has no ORDER BY, so the order of the returned rows need not match
                    // the order of the input keys.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader drdr = cmd.ExecuteReader())
                    {
                        while (drdr.Read()) { list.Add(new UK_County(drdr)); }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // After an error the caller gets an empty list, which looks the same as finding no
                // rows.
                list = new List<UK_County>();
            }
            return list;
        }

        public void ResetFromCached()
        {
            // This discards unsaved property changes, including any change to SeqNum, by restoring
            // the values last loaded or set.
            SeqNum = _seqNum;
            Abbreviation = _abbreviation;
            County = _county;
            Country = _country;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this instance in the database.
        /// </summary>
        /// <returns>Responses of the operation.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response list is created before the try block, so the catch can always add the
            // exception to it.
            OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponse.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponse.IsError)
                    {
                        // The delete matches on SeqNum alone, without the LastChangedDateTime
                        // condition that Save uses.
                        cmd.CommandText = "DELETE FROM [dbo].[UK_County] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponse.AddResult("Delete", result);
                        // PostDelete runs before the result is checked, so it runs whether or not
                        // the delete reported an error.
                        PostDelete(operationResponse);
                        if (!result.IsError)
                        {
                            // Only the key and audit values are cleared, while Abbreviation,
                            // County and Country are kept. With SeqNum 0, a later Save would
                            // insert them as a new row.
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
                operationResponse.AddResult("Delete", ex);
            }
            return operationResponse;
        }

        public override string ToString()
        {
            // Every instance returns the same text, so DefaultFriendlyIdentity is what
            // distinguishes rows.
            return "UK_County";
        }

        public override bool Equals(Object obj)
        {
            // Equality depends only on SeqNum, so any two unsaved instances compare equal. Because
            // of the is check, instances of derived types can also match.
            return obj != null && obj is UK_County && ((UK_County)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // SeqNum changes on insert and on delete. An instance used as a hash key before either
            // operation will no longer be found under its old hash afterwards.
            return SeqNum.GetHashCode();
        }
    }
}
