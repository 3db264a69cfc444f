/*
 * Maps rows of the dbo.CertificationType table to objects, keeps a process-wide cache of every row
 * keyed by SeqNum, and writes edits back with INSERT, UPDATE and DELETE. The static List reloads
 * the cache under LOCK when it is empty or when NeedToRefreshStaticList reports a change, and both
 * Get overloads call List(false) first so they read a current cache. Each instance pairs a private
 * backing field holding the last loaded value with a public property holding the current value.
 * Save compares the two to update only changed columns, and Refresh reloads both after a write.
 * Delete drops the cache so the next List call rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Common;
using Zenlavo.Database;
using Zenlavo.Utility;
using NLog;
using System.Linq;
using System.ComponentModel.DataAnnotations;
namespace Zenlavo.Model.Common
{
    public class CertificationType : AbstractModel
    {
        #region Static Data & Methods
        /// <summary>
        /// Save, Refresh, Delete and List log exceptions here instead of letting them reach the
        /// caller.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CertificationType).FullName);
        public static readonly string TABLE = "CertificationType";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_Inactive = "Inactive";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Guards CACHE_TABLE; C# locks are re-entrant, so Get can hold LOCK while calling List,
        /// which locks it again.
        /// </summary>
        private static object LOCK = new object();
        /// <summary>
        /// Null means not loaded; List fills it, and ClearCachedData and a successful Delete set it
        /// back to null to force a reload.
        /// </summary>
        private static Dictionary<int, CertificationType> CACHE_TABLE = null;

        public static readonly int DESCRIPTION_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Init reads columns by ordinal 0 to 6 in this SELECT order, so reordering or inserting
        /// columns here shifts every value Init reads. The trailing space after NOLOCK is needed
        /// because Refresh appends "WHERE" with no leading space. WITH(NOLOCK) lets reads see
        /// uncommitted rows.
        /// </summary>
        internal static string BASE_QUERY =
 "SELECT " +
 "[CertificationType].[SeqNum]," +
 "[CertificationType].[Description]," +
 "[CertificationType].[Inactive]," +
 "[CertificationType].[InsertedBy]," +
 "[CertificationType].[InsertedDateTime]," +
 "[CertificationType].[LastChangedBy]," +
 "[CertificationType].[LastChangedDateTime] " +
 "FROM [dbo].[CertificationType] WITH(NOLOCK) ";

        /// <summary>
        /// Returns every cached row when activeOnly is false, or only rows whose Inactive is false
        /// when it is true; the whole check, reload and filter runs under LOCK.
        /// </summary>
        public static List<CertificationType> List(bool activeOnly = true)
        {
            lock (LOCK)
            {
                // Verify cached data is up-to-date
                List<DateTime?> cachedChanged = new List<DateTime?>();
                // Collects the LastChangedDateTime of each cached row so the base class can
                // compare them with the table and decide whether the cache is stale.
                if (CACHE_TABLE != null)
                {
                    foreach (var keyValue in CACHE_TABLE)
                    {
                        cachedChanged.Add(keyValue.Value.LastChangedDateTime);
                    }
                }

                if (CACHE_TABLE == null || NeedToRefreshStaticList(TABLE, cachedChanged))
                {
                    // The dictionary is replaced before the query runs, so a failed load leaves
                    // only the rows read before the error and List returns that partial or empty
                    // set instead of throwing.
                    CACHE_TABLE = new Dictionary<int, CertificationType>();

                    try
                    {
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            cmd.CommandText = BASE_QUERY + " ORDER BY [Description] ASC";

                            using (SqlDataReader rs = cmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    CertificationType obj = new CertificationType(rs);
                                    // Dictionary.Add throws on a repeated SeqNum; the catch below
                                    // would log it and stop loading further rows.
                                    CACHE_TABLE.Add(obj.SeqNum, obj);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Swallowed after logging; callers cannot tell a failed load from an empty
                        // table.
                        LOG.Error(e);
                    }
                }

                List<CertificationType> list = new List<CertificationType>();
                foreach (var keyValue in CACHE_TABLE)
                {
                    if (activeOnly)
                    {
                        if (!keyValue.Value.Inactive)
                        {
                            list.Add(keyValue.Value);
                        }
                    }
                    else
                    {
                        list.Add(keyValue.Value);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Returns null when no row with seqNum is cached, including inactive rows, which
        /// List(false) keeps.
        /// </summary>
        public static CertificationType Get(int seqNum)
        {
            CertificationType obj = null;
            lock (LOCK)
            {
                // Called only for its side effect of loading or refreshing CACHE_TABLE; the
                // returned list is ignored.
                List(false);
                if (CACHE_TABLE.ContainsKey(seqNum))
                {
                    obj = CACHE_TABLE[seqNum];
                }
            }
            return obj;
        }

        /// <summary>
        /// Keeps the order of seqNums, skips numbers not in the cache, and returns a repeated
        /// number as many times as it appears; a null list throws inside the lock.
        /// </summary>
        public static List<CertificationType> Get(List<int> seqNums)
        {
            List<CertificationType> list = new List<CertificationType>();
            lock (LOCK)
            {
                List(false);
                foreach (var num in seqNums)
                {
                    if (CACHE_TABLE.ContainsKey(num))
                    {
                        list.Add(CACHE_TABLE[num]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The next List, Get or Get(List) call reloads every row from the database.
        /// </summary>
        public static void ClearCachedData()
        {
            lock (LOCK)
            {
                CACHE_TABLE = null;
            }
        }

        #endregion

        /// <summary>
        /// Sets each backing field and its property to the same default so a new instance shows no
        /// pending changes to Save; SeqNum 0 marks it as not yet in the database.
        /// </summary>
        public CertificationType()
        {
            _seqNum = 0;
            SeqNum = _seqNum;
            _description = "";
            Description = _description;
            _inactive = false;
            Inactive = _inactive;
            _insertedBy = "";
            InsertedBy = _insertedBy;
            _insertedDateTime = null;
            InsertedDateTime = _insertedDateTime;
            _lastChangedBy = "";
            LastChangedBy = _lastChangedBy;
            _lastChangedDateTime = null;
            LastChangedDateTime = _lastChangedDateTime;
            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey true the copy keeps SeqNum 0, so ExistsInDatabase is false and Save
        /// inserts it as a new row. Backing fields are copied too, so the copy starts with no
        /// pending changes. A null source leaves the defaults from this().
        /// </summary>
        public CertificationType(CertificationType certificationtype, bool clearPrimaryKey = true) : this()
        {
            if (certificationtype != null)
            {
                if (!clearPrimaryKey)
                {
                    _seqNum = certificationtype.SeqNum;
                    SeqNum = _seqNum;
                }
                _description = certificationtype.Description;
                Description = _description;
                _inactive = certificationtype.Inactive;
                Inactive = _inactive;
                _insertedBy = certificationtype.InsertedBy;
                InsertedBy = _insertedBy;
                _insertedDateTime = certificationtype.InsertedDateTime;
                InsertedDateTime = _insertedDateTime;
                _lastChangedBy = certificationtype.LastChangedBy;
                LastChangedBy = _lastChangedBy;
                _lastChangedDateTime = certificationtype.LastChangedDateTime;
                LastChangedDateTime = _lastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by List, Refresh and GetMatch on a reader already positioned on a row by Read().
        /// </summary>
        internal CertificationType(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Sets each backing field and property together, so after this call Save sees no changed
        /// columns. For example, after Refresh, Save issues no UPDATE until Description or Inactive
        /// is edited again.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            _seqNum = rs.GetInt32(0);
            SeqNum = _seqNum;
            _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Description = _description;
            // Inactive is read as a byte and converted to bool, falling back to false.
            _inactive = Utilities.ConvertType<bool>(rs.GetByte(2), false);
            Inactive = _inactive;
            _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedBy = _insertedBy;
            _insertedDateTime = rs.GetNullableDate(4);
            InsertedDateTime = _insertedDateTime;
            _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedBy = _lastChangedBy;
            _lastChangedDateTime = rs.GetNullableDate(6);
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Copies values into properties only, leaving backing fields as they were, so a later Save
        /// on an existing row writes any Description or Inactive that differs. SeqNum is not
        /// copied.
        /// </summary>
        public void Merge(CertificationType certificationtype)
        {
            if (certificationtype != null)
            {
                Description = certificationtype.Description;
                Inactive = certificationtype.Inactive;
                InsertedBy = certificationtype.InsertedBy;
                InsertedDateTime = certificationtype.InsertedDateTime;
                LastChangedBy = certificationtype.LastChangedBy;
                LastChangedDateTime = certificationtype.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #region Properties
        /// <summary>
        /// Each private field below holds the value as last loaded, copied or saved, while its
        /// property holds the current value; Save and ResetFromCached depend on this pairing.
        /// </summary>
        private int _seqNum;

        [Editable(false)]
        public int SeqNum { get; internal set; }

        private string _description;

        [Searchable(Searchable.PartialMatch.End)]
        public string Description { get; set; }

        private bool _inactive;

        [Editable(false)]
        public bool Inactive { get; set; }

        private string _insertedBy;

        [Editable(false)]
        [Searchable(Searchable.PartialMatch.End, true)]
        public string InsertedBy { get; internal set; }

        private DateTime? _insertedDateTime;

        [Editable(false)]
        [Searchable]
        public DateTime? InsertedDateTime { get; internal set; }

        private string _lastChangedBy;

        [Editable(false)]
        [Searchable(Searchable.PartialMatch.End, true)]
        public string LastChangedBy { get; internal set; }

        private DateTime? _lastChangedDateTime;

        [Editable(false)]
        [Searchable]
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region Database Operations

        /// <summary>
        /// Relies on the identity column never producing 0, so 0 alone marks an unsaved object.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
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
        /// Gives "0" for an object not yet saved.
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
        /// Validation errors stop the write but still return the response. Exceptions are logged
        /// and added to the response, creating one if the failure came before it existed.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // The SET list is built from columns whose property differs from its
                        // backing field; isFirst controls the comma. For example, if only
                        // Description changed from "A" to "B", the text becomes SET
                        // [Description]=@Description WHERE [SeqNum]=@SeqNum AND
                        // [LastChangedDateTime]=@LastChangedDateTime.
                        if (!response.IsError)
                        {
                            bool isFirst = true;
                            bool hasColumnsToUpdate = false;
                            cmd.CommandText = "UPDATE [dbo].[CertificationType] SET ";

                            if (Description != _description)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Description]=@Description";
                                cmd.AddWithValue("@Description", SqlDbType.VarChar, 30, EvalSqlString(false, true, Description));
                                hasColumnsToUpdate = true;
                                isFirst = false;
                            }
                            if (Inactive != _inactive)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Inactive]=@Inactive";
                                cmd.AddWithValue("@Inactive", Inactive);
                                hasColumnsToUpdate = true;
                                isFirst = false;
                            }

                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            cmd.AddWithValue("@SeqNum", SeqNum);
                            // The UPDATE only matches when the row still has the
                            // LastChangedDateTime this object loaded, so a row changed elsewhere
                            // since then is not overwritten. SQL equality never matches NULL,
                            // hence the IS NULL form.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns the command, though its text already has a
                            // WHERE clause, is not run and no Refresh happens, but PostSave still
                            // runs.
                            if (hasColumnsToUpdate)
                            {
                                SqlResponse r = cmd.ExecuteUpdateWithErrorReporting(1);
                                response.AddResult("Save", r);
                                if (!r.IsError)
                                {
                                    // Reloads the row so backing fields match the database and the
                                    // audit columns filled by the database are picked up.
                                    Refresh();
                                }
                            }
                            PostSave(response, skipValidation);
                        }
                    } // ExistsInDatabase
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
                            // Only Description and Inactive are written; SeqNum and the audit
                            // columns come from the database and are read back by Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[CertificationType] ([Description],[Inactive]) VALUES (@Description,@Inactive)";
                            cmd.AddWithValue("@Description", SqlDbType.VarChar, 30, EvalSqlString(false, true, Description));
                            cmd.AddWithValue("@Inactive", Inactive);
                            SqlResponse r = cmd.ExecuteInsertWithIdentityWithErrorReporting();
                            response.AddResult("Save", r);
                            if (!r.IsError)
                            {
                                // SeqNum must be set before Refresh, which looks the row up by
                                // SeqNum.
                                SeqNum = r.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    } // !ExistsInDatabase
                } // USING SqlCommand
            }
            catch (Exception e)
            {
                LOG.Error(e);
                if (response == null)
                {
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                response.AddResult("Save", e);
            }
            return response;
        }

        /// <summary>
        /// Returns false when no row has the current SeqNum, such as 0 for an unsaved object, or
        /// when the query fails; the object is left unchanged in both cases.
        /// </summary>
        public override bool Refresh()
        {
            bool found = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                found = false;
            }
            return found;
        }

        /// <summary>
        /// Discards unsaved edits by copying every backing field back into its property.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Description = _description;
            Inactive = _inactive;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// PostDelete runs whether or not the DELETE reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[CertificationType] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", SeqNum);
                        SqlResponse r = cmd.ExecuteDeleteWithErrorReporting();
                        response.AddResult("Delete", r);
                        PostDelete(response);

                        // On success the key and audit fields are cleared but Description and
                        // Inactive stay, so a later Save on this object inserts it as a new row.
                        if (!r.IsError)
                        {
                            _seqNum = 0;
                            SeqNum = _seqNum;
                            _insertedBy = "";
                            InsertedBy = _insertedBy;
                            _insertedDateTime = null;
                            InsertedDateTime = _insertedDateTime;
                            _lastChangedBy = "";
                            LastChangedBy = _lastChangedBy;
                            _lastChangedDateTime = null;
                            LastChangedDateTime = _lastChangedDateTime;

                            // Forces the next List or Get call to reload so the deleted row drops
                            // out of the cache.
                            lock (LOCK)
                            {
                                CACHE_TABLE = null;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                response.AddResult("Delete", e);
            }
            return response;
        }

        public override string ToString()
        {
            return "CertificationType";
        }

        /// <summary>
        /// Equality uses only SeqNum, so two unsaved objects, both with SeqNum 0, compare equal
        /// whatever their Description.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is CertificationType && ((CertificationType)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Consistent with Equals, since both depend only on SeqNum.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

        #region Extension Methods

        /// <summary>
        /// Gives the description under a second name; writes go straight to Description and are
        /// saved like any other edit.
        /// </summary>
        public string EditorData
        {
            get
            {
                return Description;
            }
            set
            {
                Description = value;
            }
        }

        /// <summary>
        /// Gives Inactive under a second name, so setting it changes what Save compares.
        /// </summary>
        public bool EditorInActive
        {
            get
            {
                return Inactive;
            }
            set
            {
                Inactive = value;
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Save and Delete call this for a fresh validator each time unless skipValidation is true.
        /// </summary>
        public override Validation.IDataValidator GetDataValidator()
        {
            return new Validation.Common.CertificationTypeValidator(this);
        }
        #endregion

        #region Converted from CF

        /// <summary>
        /// Queries the database directly rather than the cache, using an exact match on Description
        /// that includes inactive rows. It returns only the first row read when several match. It
        /// returns null for null, empty or whitespace input, or when nothing matches. Unlike the
        /// other queries, errors here are not caught.
        /// </summary>
        public static CertificationType GetMatch(string inCertificationType)
        {
            CertificationType certType = null;
            if (!string.IsNullOrWhiteSpace(inCertificationType))
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + " WHERE [Description] = @CertificationType";
                    cmd.AddWithValue("@CertificationType", inCertificationType);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            certType = new CertificationType(rs);
                        }
                    }
                }
            }
            return certType;
        }
        #endregion
    }
}
