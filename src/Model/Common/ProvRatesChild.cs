/*
 * Maps one row of the [dbo].[ProvRatesChild] table to an object that can be loaded, inserted,
 * updated and deleted through SqlCommand objects taken from Database.DbLogon. Each column is held
 * twice: a public property the caller edits, and a private cached field holding the value last
 * read from or written to the database. Init fills both from a reader whose columns follow
 * BASE_QUERY's order. Save compares each property to its cache to build an UPDATE of only the
 * changed columns, or issues an INSERT when SeqNum is zero, and then calls Refresh to reload the
 * row. ResetFromCached discards edits, and Delete clears the key so the instance reads as new
 * again.
 */
namespace Zenlavo.Model.Common
{
    #region USINGS

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using Zenlavo.Model.Validation;
    using Zenlavo.Utility;

    #endregion USINGS

    public class ProvRatesChild : AbstractModel
    {
        // logger
        static private readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ProvRatesChild).FullName);

        #region Constants

        public static readonly string TABLE = "ProvRatesChild";

        #region Columns

        public static readonly string CN_SeqNum        = "SeqNum";
        public static readonly string CN_ProvRateSeqNum = "ProvRateSeqNum";
        public static readonly string CN_Type          = "Type";
        public static readonly string CN_Description   = "Description";
        public static readonly string CN_Amount        = "Amount";
        public static readonly string CN_InsertedBy    = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        #endregion Columns

        #region Sizes

        /// <summary>
        /// TYPE_SIZE and DESCRIPTION_SIZE are passed as the VarChar parameter sizes in Save.
        /// </summary>
        public static readonly int TYPE_SIZE        = 1;
        public static readonly int DESCRIPTION_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE  = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion Sizes

        #endregion Constants

        #region Fields

        /// <summary>
        /// Cached copies of the last loaded or saved values. Save compares the matching properties
        /// against them to decide which columns go into the UPDATE, and ResetFromCached copies them
        /// back over the properties.
        /// </summary>
        private int _seqNum;
        private int _provRateSeqNum;
        private string _type;
        private string _description;
        private double _amount;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion Fields

        #region Constructors

        public ProvRatesChild()
        {
            // Property and cache get the same defaults, so a fresh instance has no pending
            // differences, and SeqNum 0 makes it an insert candidate.
            SeqNum        = _seqNum = 0;
            ProvRateSeqNum = _provRateSeqNum = 0;
            Type          = _type = string.Empty;
            Description   = _description = string.Empty;
            Amount        = _amount = 0;
            InsertedBy    = _insertedBy = string.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = string.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor. With clearPrimaryKey left true, SeqNum stays 0, so saving the copy
        /// inserts a new row rather than updating the source's row.
        /// </summary>
        public ProvRatesChild(ProvRatesChild provrateschild, bool clearPrimaryKey = true) :
            this()
        {
            // A null source leaves the instance exactly as the default constructor built it, and
            // AddOnInit(false) is not called for it.
            if (null != provrateschild)
            {
                // Keeps the SeqNum (or not) while
                //   initializing the new instance.
                if (!clearPrimaryKey) SeqNum = _seqNum = provrateschild.SeqNum;

                // Both the property and the cache take the source's values, so the copy starts
                // with no pending changes relative to what it copied.
                ProvRateSeqNum = _provRateSeqNum = provrateschild.ProvRateSeqNum;
                Type          = _type = provrateschild.Type;
                Description   = _description = provrateschild.Description;
                Amount        = _amount = provrateschild.Amount;
                InsertedBy    = _insertedBy = provrateschild.InsertedBy;
                InsertedDateTime = _insertedDateTime = provrateschild.InsertedDateTime;
                LastChangedBy = _lastChangedBy = provrateschild.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = provrateschild.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row (Read returned true); Init reads ordinals
        /// 0 to 8 from it.
        /// </summary>
        internal ProvRatesChild(SqlDataReader rs) :
            this()
        {
            Init(rs);

            AddOnInit(false);
        }

        #endregion Constructors

        #region Properties

        public int    SeqNum               { get; internal set; }
        public int    ProvRateSeqNum       { get; set; }
        public string Type                 { get; set; }
        public string Description          { get; set; }
        public double Amount               { get; set; }
        public string InsertedBy           { get; internal set; }
        public DateTime? InsertedDateTime  { get; internal set; }
        public string LastChangedBy        { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// SeqNum is the identity key; 0 means the row has not been inserted yet. After an INSERT
        /// it is set from the returned identity, which turns later saves into updates.
        /// </summary>
        public override bool   ExistsInDatabase         { get { return 0 != SeqNum; } }
        public override bool   IsInsert                 { get { return !ExistsInDatabase; } }
        public override string DefaultFriendlyIdentity  { get { return SeqNum.ToString(); } }
        public override string DefaultFriendlyName      { get { return TABLE; } }

        #endregion Properties

        #region Database Methods

        /// <summary>
        /// Sets only the properties, not the cached fields, so any merged value that differs from
        /// the cache is written by the next Save for the four updatable columns. SeqNum is not
        /// copied, so the target keeps its own row identity. AddOnInit(false) runs even when the
        /// argument is null.
        /// </summary>
        public void Merge(ProvRatesChild provrateschild)
        {
            if (provrateschild != null)
            {
                ProvRateSeqNum = provrateschild.ProvRateSeqNum;
                Type          = provrateschild.Type;
                Description   = provrateschild.Description;
                Amount        = provrateschild.Amount;
                InsertedBy    = provrateschild.InsertedBy;
                InsertedDateTime = provrateschild.InsertedDateTime;
                LastChangedBy = provrateschild.LastChangedBy;
                LastChangedDateTime = provrateschild.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        /// <summary>
        /// Returns an OperationResponseList describing the outcome; exceptions are logged and added
        /// to that list instead of propagating. The branch is chosen by ExistsInDatabase: a
        /// non-zero SeqNum updates, zero inserts.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList errors = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
						errors = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // Perform PreSave operations
                        PreSave(errors, skipValidation);

                        #region Validate Data

                        // Validation runs after PreSave, so it sees any values PreSave adjusted;
                        // its result is stored on errors and can block the write through
                        // errors.IsError.
                        if (!skipValidation)
                        {
                            validator          = GetDataValidator();
                            errors.Validation  = validator.Validate(ModelOperation.Update);
                        }

                        #endregion

                        if (!errors.IsError)
                        {
                            // first controls the comma before each SET item, and hasChanges
                            // records whether any column differs from its cached value.
                            var first = true;
                            var hasChanges = false;

                            cmd.CommandText = "UPDATE " + "[dbo].[ProvRatesChild]" + " SET ";

                            #region Perform Updates

                            // Each updatable column is added only when its property differs from
                            // the cache. Example: if only Description and Amount changed, the text
                            // becomes "UPDATE [dbo].[ProvRatesChild] SET
                            // [Description]=@Description,[Amount]=@Amount". The audit columns are
                            // never set here.
                            if (ProvRateSeqNum != _provRateSeqNum) { cmd.CommandText += (first ? "" : ",") + "[ProvRateSeqNum]=@ProvRateSeqNum"; SqlHelper.AddWithValue(cmd, "@ProvRateSeqNum", ProvRateSeqNum); hasChanges = true; first = false; }
                            if (Type != _type) { cmd.CommandText += (first ? "" : ",") + "[Type]=@Type"; SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.VarChar, TYPE_SIZE, EvalSqlString(false, true, Type)); hasChanges = true; first = false; }
                            if (Description != _description) { cmd.CommandText += (first ? "" : ",") + "[Description]=@Description"; SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description)); hasChanges = true; first = false; }
                            if (Amount != _amount) { cmd.CommandText += (first ? "" : ",") + "[Amount]=@Amount"; SqlHelper.AddWithValue(cmd, "@Amount", Amount); hasChanges = true; first = false; }

                            #endregion Perform Updates

                            // The trailing space lets the following "AND ..." clause join the text
                            // without running into the parameter name.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // Verify that the record hasn't been changed since
                            // it was originally retrieved from the database.
                            if (!this.LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                // The comparison uses this.LastChangedDateTime as loaded by Init
                                // or Refresh. If the stored value has moved on since then, the
                                // WHERE clause matches no row and the update is reported through
                                // the response rather than overwriting the row.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // With no changed columns, the built command is never executed and
                            // Refresh is skipped, but PostSave below still runs.
                            if (hasChanges)
                            {
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                errors.AddResult("Save", response);

                                if (!response.IsError)
                                {
                                    // Reloads the row so that both the properties and the cache,
                                    // including LastChangedDateTime, match what is stored, and the
                                    // next Save compares against those values.
                                    Refresh();
                                }
                            }

                            // Perform PostSave operations
                            PostSave(errors, skipValidation);
                        }
                    }
                    else
                    {
                        // Should be an INSERT operation...
						errors = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // Perform PreSave operations
                        PreSave(errors, skipValidation);

                        #region Validate Data

                        if (!skipValidation)
                        {
                            validator         = GetDataValidator();
                            errors.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        #endregion

                        if (!errors.IsError)
                        {
                            // Only the four data columns are supplied; SeqNum comes back as the
                            // identity, and the audit columns hold whatever the row receives
                            // without values from this statement.
                            cmd.CommandText = "INSERT INTO [dbo].[ProvRatesChild] ([ProvRateSeqNum],[Type],[Description],[Amount]) VALUES (@ProvRateSeqNum,@Type,@Description,@Amount)";

                            SqlHelper.AddWithValue(cmd, "@ProvRateSeqNum", ProvRateSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.VarChar, TYPE_SIZE, EvalSqlString(false, true, Type));
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@Amount", Amount);

                            var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            errors.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                // Capture any generated ID
                                SeqNum = response.Identity;

                                // Refresh the instance
                                Refresh();
                            }

                            // Perform PostSave operations
                            PostSave(errors, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // errors can still be null here when the exception came from obtaining the
                // command, before either branch created the list.
                LOG.Error(ex);
                // If the exception is thrown before "errors" is created, a list is created here to
                // carry it.
                if (errors == null) errors = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                errors.AddResult("Save", ex);
            }

            return errors;
        }

        /// <summary>
        /// Reloads this instance from the row with its current SeqNum, overwriting both the
        /// properties and the cache. It returns false when no row matches or when an exception
        /// occurs, which is only logged.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = ProvRatesChild.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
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

        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query throws, so callers
        /// cannot tell the two cases apart from the result alone.
        /// </summary>
        public static ProvRatesChild Get(int SeqNum)
        {
            ProvRatesChild instance = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = ProvRatesChild.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Initialize via constructor...
                            instance = new ProvRatesChild(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                instance = null;
            }

            return instance;
        }
        /// <summary>
        /// Builds one query whose WHERE clause is appended by SqlHelper.AddSqlInClause for the
        /// given SeqNum values. Any exception is logged and an empty list is returned.
        /// </summary>
        public static List<ProvRatesChild> Get(List<int> SeqNum)
        {
            List<ProvRatesChild> collection = new List<ProvRatesChild>();

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = ProvRatesChild.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Initialize via constructor...
                            collection.Add(new ProvRatesChild(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                collection = new List<ProvRatesChild>();
            }

            return collection;
        }

        /// <summary>
        /// Discards unsaved edits by copying every cached value back over its property. Values
        /// merged in through Merge are discarded the same way.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum        = _seqNum;
            ProvRateSeqNum = _provRateSeqNum;
            Type          = _type;
            Description   = _description;
            Amount        = _amount;
            InsertedBy    = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validates, deletes the row by SeqNum, and collects the outcome in the returned list;
        /// exceptions are logged and added to that list.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            var errors = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    #region Validate Data

                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        errors.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    #endregion

                    if (!errors.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ProvRatesChild] WHERE [SeqNum]=@SeqNum";

                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        errors.AddResult("Delete", response);

                        // Perform PostDelete operations
                        PostDelete(errors);

                        // PostDelete above runs whether or not the delete succeeded. Only on
                        // success are the key and audit values reset in both property and cache,
                        // so ExistsInDatabase becomes false and a later Save would insert the
                        // remaining data values as a new row.
                        if (!response.IsError)
                        {
                            SeqNum   = _seqNum   = 0;
							InsertedBy = _insertedBy = string.Empty;
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = string.Empty;
							LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
				errors.AddResult("Delete", ex);
            }

            return errors;
        }

        #endregion Database Methods

        #region Overrides

        /// <summary>
        /// Returns the fixed table name, not any per-instance value.
        /// </summary>
        public override string ToString() { return "ProvRatesChild"; }

        /// <summary>
        /// Identity is SeqNum alone. For example, two unsaved instances, both with SeqNum 0,
        /// compare equal even if every other value differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            var equals = false;

            if (null != obj && obj is ProvRatesChild)
            {
                var p = (ProvRatesChild)obj;
                equals = (p.SeqNum == this.SeqNum);
            }

            return equals;
        }

        public override int GetHashCode()
        {
            // Kept consistent with Equals by hashing the same SeqNum value.
            return SeqNum.GetHashCode();
        }

        #endregion Overrides

        #region Data Validation

        /// <summary>
        /// Adds nothing to the base validator; Save and Delete both obtain their validator through
        /// this method.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return base.GetDataValidator();
        }

        #endregion Data Validation

        public bool DeleteProvRatesChild { get; set; }

        #region Non-Standard ProvRatesChild Methods
        /// <summary>
        ///  Provide back the list of ProvRatesChild belonging to the passed in parent rate
        /// </summary>
        /// <param name="inSeqNum">SeqNum of the parent rate</param>
        public static List<ProvRatesChild> List(int inSeqNum)
        {
            // Selects every child row whose ProvRateSeqNum equals inSeqNum. Unlike the Get
            // overloads, exceptions are rethrown to the caller instead of being logged and
            // swallowed.
            var retValue = new List<ProvRatesChild>();

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY already ends with a space, so the leading space here only doubles
                    // it. The column is qualified with the table name used in the FROM clause.
                    cmd.CommandText = ProvRatesChild.BASE_QUERY + " Where [ProvRatesChild].[ProvRateSeqNum] = @P1";

                    SqlHelper.AddWithValue(cmd, "@P1", inSeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Initialize via constructor...
                            retValue.Add(new ProvRatesChild(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            // An empty list means that no child rows matched the given parent SeqNum.
            return retValue;
        }

        #endregion

        // Query
        internal static string BASE_QUERY =
            "SELECT " +
                   "[ProvRatesChild].[SeqNum]," +
                   "[ProvRatesChild].[ProvRateSeqNum]," +
                   "[ProvRatesChild].[Type]," +
                   "[ProvRatesChild].[Description]," +
                   "[ProvRatesChild].[Amount]," +
                   "[ProvRatesChild].[InsertedBy]," +
                   "[ProvRatesChild].[InsertedDateTime]," +
                   "[ProvRatesChild].[LastChangedBy]," +
                   "[ProvRatesChild].[LastChangedDateTime] " +
            "FROM [dbo].[ProvRatesChild] WITH(NOLOCK) ";

        /// <summary>
        /// Reads by ordinal, so positions 0 to 8 must stay in the same order as the SELECT list in
        /// BASE_QUERY. Each value is written to both the property and the cache, which clears any
        /// pending changes for Save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum        = _seqNum = rs.GetInt32(0);
            ProvRateSeqNum = _provRateSeqNum = rs.GetInt32(1);
            Type          = _type = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Description   = _description = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Amount        = _amount = rs.GetDouble(4);
            InsertedBy    = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            // The two date columns are read through SqlHelper.GetNullableDate and kept as nullable
            // DateTime; the string columns are read with GetString.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }
    }
}
