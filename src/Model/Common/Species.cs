/*
 * Maps rows of the dbo.Species table, whose text column is named Species, to objects that expose
 * that text as Description. The reader constructor and Init fill the properties and their cached
 * copies in BASE_QUERY's column order; Save inserts when SeqNum is 0 and otherwise updates
 * Description only if it differs from its cached copy, matching LastChangedDateTime, and then
 * refreshes from the row. Delete removes the row by SeqNum, calls PostDelete, which here passes
 * the deleted key to SupportTableHelper.RemoveRefsToDeletedRecord, and then zeroes the key. The
 * class also supplies a SpeciesValidator, lookups by key, key list or description text, and a
 * listing of every row.
 */
using NLog;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    [Serializable()]
    public class Species : AbstractModel
    {
        /// <summary>
        /// Logger for caught exceptions; List is the one database method here without a catch, so
        /// its failures reach the caller.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Species).FullName);

        public static readonly string TABLE = "Species";

        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Holds "Species" because the table's text column is named Species while the property is
        /// Description.
        /// </summary>
        public static readonly string CN_Description = "Species";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int SPECIES_SIZE = 254;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order fixes the ordinals Init reads, 0 for SeqNum through 5 for
        /// LastChangedDateTime. List uses this text with no WHERE at all; the other lookups append
        /// one. NOLOCK reads without shared locks, so uncommitted rows can appear.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT [Species].[SeqNum],[Species].[Species],[Species].[InsertedBy],[Species].[InsertedDateTime],[Species].[LastChangedBy],[Species].[LastChangedDateTime] " +
            "FROM [dbo].[Species] WITH(NOLOCK) ";

        /// <summary>
        /// Cached copies of the values last loaded or written; Save compares Description against
        /// _description to decide whether to update, and ResetFromCached restores all of them.
        /// </summary>
        private int _seqNum;
        private string _description;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Starts a new, unsaved object; SeqNum 0 makes the first Save an insert.
        /// </summary>
        public Species()
            : base()
        {
            SeqNum = _seqNum = 0;
            Description = _description = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            this.AddOnInit(true);
        }

        /// <summary>
        /// Copies another object's values into properties and cached copies, so nothing is pending
        /// on the copy. With clearPrimaryKey left true SeqNum stays 0 and a Save inserts a new row;
        /// false keeps the key so a Save updates the source's row. A null source leaves the default
        /// object.
        /// </summary>
        public Species(Species species, bool clearPrimaryKey = true)
            : this()
        {
            if (species != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = species.SeqNum;
                }

                Description = _description = species.Description;
                InsertedBy = _insertedBy = species.InsertedBy;
                InsertedDateTime = _insertedDateTime = species.InsertedDateTime;
                LastChangedBy = _lastChangedBy = species.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = species.LastChangedDateTime;

                this.AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row, which must follow BASE_QUERY's column
        /// order.
        /// </summary>
        internal Species(SqlDataReader rs)
            : this()
        {
            Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Sets every property and its cached copy from the current row, so after Init no change is
        /// pending; ordinals must stay in step with BASE_QUERY.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }

        /// <summary>
        /// Writes into the properties only, so a differing Description becomes a pending change for
        /// the next Save while SeqNum and the cached copies stay put. A null argument copies
        /// nothing but AddOnInit(false) still runs.
        /// </summary>
        public void Merge(Species species)
        {
            if (species != null)
            {
                this.Description = species.Description;
                this.InsertedBy = species.InsertedBy;
                this.InsertedDateTime = species.InsertedDateTime;
                this.LastChangedBy = species.LastChangedBy;
                this.LastChangedDateTime = species.LastChangedDateTime;
            }

            this.AddOnInit(false);
        }

        /// <summary>
        /// InsertedBy and the timestamps have internal setters and are never written by Save;
        /// LastChangedDateTime is the value the UPDATE matches against.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string Description { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A SeqNum of 0 marks an object not yet inserted.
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
                return (!this.ExistsInDatabase);
            }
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
            get
            {
                return Species.TABLE;
            }
        }

        /// <summary>
        /// Runs PreSave, validation through GetDataValidator unless skipValidation is true, and
        /// then an update or insert chosen by ExistsInDatabase; PostSave runs only if validation
        /// reported no error. Exceptions are logged and added to the returned list, not thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            IDataValidator dataValidation = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        this.PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidation = GetDataValidator();
                            ret.Validation = dataValidation.Validate(ModelOperation.Update);
                        }
                        if (!ret.IsError)
                        {
                            // Description is the only column this update can write, so when it
                            // equals _description executeUpdate stays false and no statement is
                            // sent.
                            bool first = true;
                            bool executeUpdate = false;

                            cmd.CommandText = "UPDATE [dbo].[Species] SET ";

                            if (Description != _description)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Species]=@Species";
                                SqlHelper.AddWithValue(cmd, "@Species", SqlDbType.VarChar, Species.SPECIES_SIZE, AbstractBaseModel.EvalSqlString(false, true, Description));
                                executeUpdate = true;
                                first = false;
                            }

                            // The row is updated only while its LastChangedDateTime still equals
                            // this object's value, so edits made elsewhere after loading are not
                            // overwritten; null needs IS NULL because a comparison with NULL never
                            // matches.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";

                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // PostSave runs even when nothing was sent. After a successful update
                            // Refresh reloads the row and resets the cached copies, so the edit is
                            // not pending again.
                            if (executeUpdate)
                            {
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", resp);
                                if (!resp.IsError)
                                {
                                    this.Refresh();
                                }
                            }

                            this.PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidation = GetDataValidator();
                            ret.Validation = dataValidation.Validate(ModelOperation.Insert);
                        }
                        if (!ret.IsError)
                        {
                            // Only the Species text is supplied; SeqNum comes back as
                            // resp.Identity and Refresh then reads the stored row, audit columns
                            // included.
                            cmd.CommandText = "INSERT INTO [dbo].[Species] ([Species]) VALUES (@Species)";

                            SqlHelper.AddWithValue(cmd, "@Species", SqlDbType.VarChar, Species.SPECIES_SIZE, AbstractBaseModel.EvalSqlString(false, true, Description));

                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", resp);
                            if (!resp.IsError)
                            {
                                SeqNum = resp.Identity;
                                this.Refresh();
                            }

                            this.PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the failure happens before ret is created, a list is created here
                // to carry it.
                if (ret == null) ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", ex);
            }

            return ret;
        }

        /// <summary>
        /// Reloads properties and cached copies from the row with this SeqNum. Returns false when
        /// no row matches, leaving the object as it was, or when the query throws.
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
                            this.Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns the row for that key, or null both when none matches and when the query fails.
        /// </summary>
        public static Species Get(int SeqNum)
        {
            Species ret = null;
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
                            ret = new Species(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Loads each row whose SeqNum is in the list via SqlHelper.AddSqlInClause; order follows
        /// the database, missing ids are simply absent, and any failure returns an empty list
        /// instead of the rows read so far.
        /// </summary>
        public static List<Species> Get(List<int> SeqNum)
        {
            List<Species> ret = new List<Species>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Species(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = new List<Species>();
            }

            return ret;
        }

        /// <summary>
        /// Discards unsaved edits by copying the cached copies back; no database call is made.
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

        /// <summary>
        /// Validates unless skipValidation is true, deletes by SeqNum and then calls PostDelete,
        /// whose override in this class acts only when the returned list has no error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidation = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidation = GetDataValidator();
                        ret.Validation = dataValidation.Validate(ModelOperation.Delete);
                    }
                    if (!ret.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Species] WHERE [SeqNum]=@SeqNum";

                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", resp);

                        // PostDelete runs before the key is zeroed below, so the override still
                        // passes the deleted row's SeqNum on.
                        this.PostDelete(ret);

                        // On success the key and audit values are cleared while Description is
                        // kept, so a later Save inserts it as a new row.
                        if (!resp.IsError)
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
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret.AddResult("Delete", ex);
            }

            return ret;
        }

        public override String ToString()
        {
            return "Species";
        }

        /// <summary>
        /// Equality rests on SeqNum alone, so two unsaved objects, both 0, compare equal;
        /// GetHashCode uses the same key to match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Species && ((Species)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Supplies the validator that Save and Delete run unless they are called with
        /// skipValidation true.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new SpeciesValidator(this);
        }

        /// <summary>
        /// Returns every row in whatever order the database yields, as BASE_QUERY has no ORDER BY.
        /// </summary>
        public static List<Species> List()
        {
            List<Species> ret = new List<Species>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY;
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        ret.Add(new Species(rs));
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Matches the Species column against the given text and returns the first row read, or
        /// null when none matches or the query fails; if several rows share the text, which comes
        /// first is up to the database.
        /// </summary>
        public static Species Get(string desc)
        {
            Species ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Species]=@Species";
                    SqlHelper.AddWithValue(cmd, "@Species", desc);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new Species(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Turns a SeqNum into its description text. For a key with no row, or when the lookup
        /// fails, Get returns null and the result is the empty string.
        /// </summary>
        public static string Verbose(int value)
        {
            string ret = "";

            Species species = Get(value);
            if (species != null)
            {
                ret = species.Description;
            }

            return ret;
        }

        /// <summary>
        /// Acts only when the delete list carries no error, calling
        /// SupportTableHelper.RemoveRefsToDeletedRecord with this table's name, "ProdAdd" and the
        /// deleted SeqNum, which Delete has not yet reset to 0.
        /// </summary>
        protected override void PostDelete(OperationResponseList mr)
        {
            if (!mr.IsError)
            {
                SupportTableHelper.RemoveRefsToDeletedRecord(Species.TABLE, "ProdAdd", this.SeqNum);
            }
        }
    }
}
