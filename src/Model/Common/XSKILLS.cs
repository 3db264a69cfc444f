/*
 * Maps rows of the XSKILLS table to objects and back. Each column value is held twice: the private
 * fields keep the values last loaded from the database, and the properties hold the current,
 * editable values. Save compares the two so that an UPDATE only touches changed columns. Rows are
 * read through BASE_QUERY and the reader constructor, written by Save as an INSERT when SeqNum is
 * 0 or an UPDATE otherwise, and reloaded by Refresh after each successful write so fields and
 * properties agree again. Each database method catches exceptions and returns a result object,
 * null or an empty list instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public class XSKILLS : AbstractModel
    {
        // data members
        private string _skillLevel;
        private string _unused;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Cached key value; ResetFromCached copies it back into SeqNum, while Save, Refresh,
        /// Delete and Equals all read the SeqNum property.
        /// </summary>
        private int _seqNum;
        // field definitions
        public static readonly string TABLE = "XSKILLS";
        /// <summary>
        /// Column names as they appear in the table, matching the names used in BASE_QUERY and the
        /// INSERT and UPDATE statements.
        /// </summary>
        public static readonly string CN_SkillLevel = "SkillLevel";
        public static readonly string CN_Unused = "Unused";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_SeqNum = "SeqNum";
        // column sizes
        public static readonly int UNUSED_SIZE = 19;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(XSKILLS).FullName);

        // constructors
        public XSKILLS()
            : base()
        {
            // Fields and properties get the same defaults, so a new object shows no pending
            // changes, and SeqNum 0 makes it count as not yet in the database.
            _skillLevel = SkillLevel = string.Empty;
            _unused = Unused = string.Empty;
            _insertedBy = InsertedBy = string.Empty;
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = string.Empty;
            _lastChangedDateTime = LastChangedDateTime = null;
            _seqNum = SeqNum = 0;
            AddOnInit(true);
        }

        // constructor with an instance of this class for cloning
        public XSKILLS(XSKILLS xskills
                   , bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults from this() in place and skips the
            // AddOnInit(false) call below.
            if (xskills != null)
            {
                _skillLevel =   SkillLevel =   xskills.SkillLevel;
                _unused =   Unused =   xskills.Unused;
                _insertedBy =   InsertedBy =   xskills.InsertedBy;
                _insertedDateTime =   InsertedDateTime =   xskills.InsertedDateTime;
                _lastChangedBy =   LastChangedBy =   xskills.LastChangedBy;
                _lastChangedDateTime =   LastChangedDateTime =   xskills.LastChangedDateTime;
                // With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy
                // inserts a new row; passing false makes Save update the source's row and makes
                // Equals treat both objects as equal.
                if (!clearPrimaryKey)
                {
                    _seqNum =   SeqNum =   xskills.SeqNum;
                }
                AddOnInit(false);
            }
        }

        // base select query
        internal static string BASE_QUERY = "SELECT [XSKILLS].[SkillLevel],[XSKILLS].[Unused],[XSKILLS].[InsertedBy],[XSKILLS].[InsertedDateTime],[XSKILLS].[LastChangedBy],[XSKILLS].[LastChangedDateTime],[XSKILLS].[SeqNum] FROM [dbo].[XSKILLS] WITH(NOLOCK) ";

        // constructor with datareader
        internal XSKILLS(SqlDataReader rs)
            : this()
        {
            // The reader must already be positioned on a row whose columns follow BASE_QUERY's
            // order.
            this.Init(rs);
            AddOnInit(false);
        }

        // initialize members
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 6 follow the column order of BASE_QUERY, so reordering that SELECT
            // changes which value lands in which member.
            _skillLevel =   SkillLevel =   Utilities.EvalStringIgnoreTab(rs.GetString(0));
            _unused =   Unused =   Utilities.EvalStringIgnoreTab(rs.GetString(1));
            _insertedBy =   InsertedBy =   Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // Date columns go through SqlHelper.GetNullableDate, so these members are DateTime?
            // rather than DateTime.
            _insertedDateTime =   InsertedDateTime =   SqlHelper.GetNullableDate(rs, 3);
            _lastChangedBy =   LastChangedBy =   Utilities.EvalStringIgnoreTab(rs.GetString(4));
            _lastChangedDateTime =   LastChangedDateTime =   SqlHelper.GetNullableDate(rs, 5);
            _seqNum =   SeqNum =   rs.GetInt32(6);
        }

        /// <summary>
        /// Copies only the property values, leaving the cached fields and SeqNum untouched, so a
        /// later Save on an existing row sends any values that now differ from the loaded ones.
        /// </summary>
        public void Merge(XSKILLS xskills)
        {
            if (xskills != null)
            {
                SkillLevel =   xskills.SkillLevel;
                Unused =   xskills.Unused;
                InsertedBy =   xskills.InsertedBy;
                InsertedDateTime =   xskills.InsertedDateTime;
                LastChangedBy =   xskills.LastChangedBy;
                LastChangedDateTime =   xskills.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        // properties
        public string SkillLevel { get; set; }
        public string Unused { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        // primary key properties
        public int SeqNum { get; internal set; }

        // return true if row exists in database, false if new
        public override bool ExistsInDatabase
        {
            get
            {
                // The identity column is never 0 for a stored row, so 0 marks an object that was
                // never inserted or was deleted.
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

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Unsaved objects report "0".
                return this.SeqNum.ToString();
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
        /// Chooses UPDATE or INSERT from ExistsInDatabase. PreSave runs first, then validation
        /// unless skipped. SQL runs only if the response list holds no error, and PostSave follows
        /// the write.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator validator = null;

            try
            {
                // The command is disposed when the using block ends, on success or on an
                // exception.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(orl, skipValidation);
                        // validation
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!orl.IsError)
                        {
                            // firstFld decides whether a comma comes before the next SET item, and
                            // didWork records whether any column changed at all.
                            bool firstFld = true;
                            bool didWork = false;
                            cmd.CommandText = "UPDATE [dbo].[XSKILLS] SET ";
                            // A column is written only when its property differs from the cached
                            // field. For example, if only Unused changed, the text becomes "UPDATE
                            // [dbo].[XSKILLS] SET [Unused]=@Unused WHERE ...".
                            if (this.SkillLevel != _skillLevel)
                            {
                                cmd.CommandText += (firstFld ? "" : ",") + "[SkillLevel]=@SkillLevel";
                                // SkillLevel is sent as fixed-length char(30); there is no size
                                // constant for it, unlike Unused.
                                SqlHelper.AddWithValue(cmd, "@SkillLevel", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.SkillLevel));
                                didWork = true;
                                firstFld = false;
                            }
                            if (this.Unused != _unused)
                            {
                                cmd.CommandText += (firstFld ? "" : ",") + "[Unused]=@Unused";
                                SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Unused));
                                didWork = true;
                                firstFld = false;
                            }

                            // setup where
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The WHERE clause also matches the LastChangedDateTime value that was
                            // loaded. If the row was changed in the meantime and that column no
                            // longer matches, the UPDATE finds no row.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            if (this.LastChangedDateTime == null)
                            {
                                // A null value cannot match with "=", so the unchanged-since-load
                                // case for a never-changed row needs IS NULL.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // if one or more fields changed - execute sql
                            if (didWork)
                            {
                                // Runs only when at least one column changed. Otherwise no SQL
                                // runs, no "Save" result is added, and PostSave still runs.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", sr);
                                // if no errors - read back table values
                                if (!sr.IsError)
                                {
                                    // Reloads cached fields and properties, including audit
                                    // columns that this class never writes.
                                    Refresh();
                                }
                            }

                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        // validation
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!orl.IsError)
                        {
                            // Only SkillLevel and Unused are inserted; SeqNum comes from the
                            // identity column.
                            cmd.CommandText = "INSERT INTO [dbo].[XSKILLS] ([SkillLevel],[Unused]) VALUES (@SkillLevel,@Unused)";
                            SqlHelper.AddWithValue(cmd, "@SkillLevel", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.SkillLevel));
                            SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Unused));

                            // execute the sql insert
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", sr);
                            // if no errors - fill identity field and read back table values
                            if (!sr.IsError)
                            {
                                // Storing the new identity lets Refresh find the row and makes
                                // ExistsInDatabase true for later calls.
                                this.SeqNum = sr.Identity;
                                Refresh();
                            }
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // The list may still be null if the exception came before it was created, for
                // example while getting the command, so one is created here to carry the error.
                if (orl == null) orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", e);
            }
            return orl;
        }

        public override bool Refresh()
        {
            bool foundIt = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE text can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Overwrites both fields and properties, so any unsaved edits are
                            // lost. If no row matches, the object is left unchanged and false is
                            // returned.
                            this.Init(rs);
                            foundIt = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                foundIt = false;
            }

            return foundIt;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query throws.
        /// </summary>
        public static XSKILLS Get(int SeqNum)
        {
            XSKILLS xskills = null;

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
                            xskills = new XSKILLS(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                xskills = null;
            }

            return xskills;
        }

        public static List<XSKILLS> Get(List<int> SeqNum)
        {
            List<XSKILLS> xskills_list = new List<XSKILLS>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause appends the [SeqNum] condition built from the given
                    // list. Rows come back in no guaranteed order, and keys with no row are simply
                    // absent.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            xskills_list.Add(new XSKILLS(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On any error the caller gets an empty list, even if some rows had already been
                // read.
                xskills_list = new List<XSKILLS>();
            }

            return xskills_list;
        }

        /// <summary>
        /// Discards unsaved edits without a database call by copying each cached field back into
        /// its property; the field assignments keep their own values.
        /// </summary>
        public void ResetFromCached()
        {
            _skillLevel =   SkillLevel =   _skillLevel;
            _unused =   Unused =   _unused;
            _insertedBy =   InsertedBy =   _insertedBy;
            _insertedDateTime =   InsertedDateTime =   _insertedDateTime;
            _lastChangedBy =   LastChangedBy =   _lastChangedBy;
            _lastChangedDateTime =   LastChangedDateTime =   _lastChangedDateTime;
            _seqNum =   SeqNum =   _seqNum;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // validation
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        // Validation for Delete runs before any SQL, and a validation error stops
                        // the DELETE.
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!orl.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[XSKILLS] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", sr);
                        // PostDelete runs whether or not the DELETE reported an error.
                        PostDelete(orl);
                        // if no errors - set pk and audit fields to defaults
                        if (!sr.IsError)
                        {
                            // After a successful delete, SeqNum 0 makes the object count as new,
                            // so saving it again inserts a fresh row with the same SkillLevel and
                            // Unused.
                            _seqNum = SeqNum = 0;
                            _insertedBy = InsertedBy = string.Empty;
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = string.Empty;
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                orl.AddResult("Delete", e);
            }

            return orl;
        }

        public override string ToString()
        {
            return "XSKILLS";
        }

        public override bool Equals(object obj)
        {
            // Equality depends only on SeqNum, so every unsaved instance (SeqNum 0) equals every
            // other one, whatever its other values.
            return (obj != null && obj is XSKILLS && (((XSKILLS)obj).SeqNum ==   SeqNum));
        }

        public override int GetHashCode()
        {
            // The hash changes when an insert assigns SeqNum or a delete clears it, so an object
            // stored in a hash-based collection before such a change may no longer be found there.
            return SeqNum.GetHashCode();
        }

        public static List<XSKILLS> List()
        {
            List<XSKILLS> xskills_list = new List<XSKILLS>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Returns every row, sorted by SkillLevel.
                    cmd.CommandText = BASE_QUERY + " ORDER BY [SkillLevel] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            xskills_list.Add(new XSKILLS(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // On any error an empty list is returned, and the exception is not logged here.
                xskills_list = new List<XSKILLS>();
            }

            return xskills_list;
        }

    }
}
