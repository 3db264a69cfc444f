/*
 * Maps one row of the Ethnicity table to an object and reads and writes it against SQL Server; the
 * row holds a key, one description and four audit columns. Loading sets each property together
 * with a private cached copy. Save sends an UPDATE of the description only when it differs from
 * its cache, guarded by the row's LastChangedDateTime, or an INSERT when SeqNum is 0, and then
 * Refresh reloads the row. GetAll and the Get overloads return loaded instances, and validation
 * for Save and Delete comes from EthnicityValidator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public class Ethnicity : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Ethnicity).FullName);

        public static readonly string TABLE = "Ethnicity";
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// The Description property maps to the column named ETHNICITY, the name used in BASE_QUERY
        /// and in Save's SQL.
        /// </summary>
        public static readonly string CN_Description = "ETHNICITY";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here is the ordinal order Init reads (0 = SeqNum, 1 = ETHNICITY,
        /// through 5 = LastChangedDateTime). The trailing space lets WHERE be appended directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Ethnicity].[SeqNum],[Ethnicity].[ETHNICITY],[Ethnicity].[InsertedBy],[Ethnicity].[InsertedDateTime],[Ethnicity].[LastChangedBy],[Ethnicity].[LastChangedDateTime] FROM [dbo].[Ethnicity] WITH(NOLOCK) ";

        /// <summary>
        /// Save and Delete call this when validation is not skipped, so the rules for every
        /// operation on this type come from EthnicityValidator.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new EthnicityValidator(this);
        }

        /// <summary>
        /// Reads the whole table with no WHERE or ORDER BY, so row order is up to the database. On
        /// any error the partial list is dropped and an empty list is returned.
        /// </summary>
        public static List<Ethnicity> GetAll()
        {
            List<Ethnicity> result = new List<Ethnicity>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            result.Add(new Ethnicity(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<Ethnicity>();
            }
            return result;
        }

        // -- Instance Variables --
        private int _seqNum;
        /// <summary>
        /// Cached values, as last loaded or as set by a constructor. Save compares Description
        /// against _description to decide whether to send an UPDATE.
        /// </summary>
        private string _description;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// The defaults give SeqNum 0, marking the object as unsaved, and empty strings rather than
        /// null for the text fields.
        /// </summary>
        public Ethnicity()
        { 
            SeqNum = _seqNum = 0; 
            Description = _description = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left true, the copy keeps SeqNum 0 and its Save inserts a new row.
        /// With false, the copy targets the source's row and equals the source.
        /// </summary>
        public Ethnicity(Ethnicity ethnicity, bool clearPrimaryKey=true) : this()
        {
            if (ethnicity != null)
            {
                if (!clearPrimaryKey)
                    SeqNum = _seqNum = ethnicity.SeqNum;
                Description = _description = ethnicity.Description;
                InsertedBy = _insertedBy = ethnicity.InsertedBy;
                InsertedDateTime = _insertedDateTime = ethnicity.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ethnicity.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ethnicity.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Expects the reader to be positioned on a row shaped by BASE_QUERY.
        /// </summary>
        internal Ethnicity(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Sets property and cache together, so a freshly loaded instance has nothing to update.
        /// GetString throws on NULL in these columns; the datetimes go through the nullable helper.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Description = _description = rs.GetString(1).EvalStringIgnoreTab();
            InsertedBy = _insertedBy = rs.GetString(2).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = rs.GetString(4).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }

        /// <summary>
        /// Copies all fields from the passed ethnicity, EXCEPT the key field(s)!
        /// </summary>
        /// <param name="ethnicity">The ethnicity to copy fields from</param>
        public void Merge(Ethnicity ethnicity)
        {
            // Only properties change here, not caches. A merged Description that differs from the
            // loaded one is written by the next Save, and the merged LastChangedDateTime becomes
            // the value Save's guard compares against.
            if (ethnicity != null)
            {
                Description = ethnicity.Description;
                InsertedBy = ethnicity.InsertedBy;
                InsertedDateTime = ethnicity.InsertedDateTime;
                LastChangedBy = ethnicity.LastChangedBy;
                LastChangedDateTime = ethnicity.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        // -- Instance Properties -- 
        public int SeqNum { get; internal set; }
        public string Description { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        // -- Instance Calculated Properties --
        public override bool ExistsInDatabase
        {
            // SeqNum 0 means the row is not yet inserted, and Save branches on this.
            get { return SeqNum != 0; }
        }
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        // -- Instance Methods --

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList errorList = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // UPDATE
                        errorList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(errorList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            errorList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        // When PreSave or validation has left errorList in error, nothing below
                        // runs, including PostSave.
                        if (!errorList.IsError)
                        {
                            bool first = true;
                            bool needUpdate = false;
                            // Description is the only column this UPDATE can set. If it is
                            // unchanged, needUpdate stays false and no SQL is executed, though
                            // PostSave still runs.
                            cmd.CommandText = "UPDATE [dbo].[Ethnicity] SET ";
                            if (Description != _description)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ETHNICITY]=@ETHNICITY";
                                // Char is a fixed-width type, so SQL Server pads values shorter
                                // than 50 characters with spaces when storing them.
                                SqlHelper.AddWithValue(cmd, "@ETHNICITY", SqlDbType.Char, 50, EvalSqlString(false, true, Description));
                                needUpdate = true;
                                first = false;
                            }
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row matches only if its LastChangedDateTime still equals the
                            // value this object loaded, using IS NULL when that value is null. A
                            // change by another writer since then leaves no row to update.
                            if (!LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            if (needUpdate)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                errorList.AddResult("Save", response);

                                // Do a refresh
                                if (!response.IsError)
                                {
                                    // Refresh reloads the caches and audit columns, so the next
                                    // Save compares against the stored row and the updated
                                    // LastChangedDateTime.
                                    Refresh();
                                }
                            }
                            PostSave(errorList, skipValidation);
                        }
                    }
                    else
                    {
                        // INSERT
                        errorList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(errorList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            errorList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!errorList.IsError)
                        {
                            // Only the description is inserted. SeqNum comes from
                            // response.Identity, and the audit columns are read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[Ethnicity] ([ETHNICITY]) VALUES (@ETHNICITY)";
                            SqlHelper.AddWithValue(cmd, "@ETHNICITY", SqlDbType.Char, 50, EvalSqlString(false, true, Description));

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            errorList.AddResult("Save", response);
                            // Do a refresh
                            if (!response.IsError)
                            {
                                // Setting the key before Refresh lets Refresh find the new row and
                                // turns later Saves into updates.
                                this.SeqNum = response.Identity;

                                Refresh();
                            }
                            PostSave(errorList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // An exception thrown before errorList is assigned leaves it null; a list
                // is created here to carry it.
                if (errorList == null) errorList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                errorList.AddResult("Save", ex);
            }
            return errorList;
        }

        /// <summary>
        /// Overwrites properties and caches from the stored row. Returns false when no row has this
        /// SeqNum or the query throws; the exception is only logged.
        /// </summary>
        public override bool Refresh()
        {
            bool ok = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ok = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ok = false;
            }
            return ok;
        }

        // -- Static methods --

        public static Ethnicity Get(int SeqNum)
        {
            // A null result means either no such row or a failed query.
            Ethnicity result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                            result = new Ethnicity(rs);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        }
        /// <summary>
        /// One IN clause, appended after WHERE by SqlHelper.AddSqlInClause, fetches all listed
        /// keys. Result order is the database's, and a failure returns an empty list.
        /// </summary>
        public static List<Ethnicity> Get(List<int> SeqNum)
        {
            List<Ethnicity> result = new List<Ethnicity>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            result.Add(new Ethnicity(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<Ethnicity>();
            }
            return result;
        }
        /// <summary>
        /// Discards edits and merges by restoring the cached values, which Save also uses as its
        /// baseline.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Description = _description;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }


        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList errorList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // A validation failure stops the delete before any SQL, and PostDelete is then
                    // not called.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        errorList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!errorList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Ethnicity] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        errorList.AddResult("Delete", response);

                        // Runs whether or not the DELETE reported an error.
                        PostDelete(errorList);

                        // Destroy the values, if necessary
                        if (!response.IsError)
                        {
                            // With SeqNum back to 0 the object counts as unsaved, so the next Save
                            // would insert the kept Description as a new row.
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
                errorList.AddResult("Delete", ex);
            }
            return errorList;
        }

        public override string ToString()
        {
            return "Ethnicity";
        }

        public override bool Equals(Object obj)
        {
            // Equality is by SeqNum only, so all unsaved instances compare equal to one another.
            return ((obj != null) && (obj is Ethnicity) && (((Ethnicity)obj).SeqNum == SeqNum));

        }

        /// <summary>
        /// The hash follows SeqNum, so it changes when Save assigns a new key or Delete resets it
        /// to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
