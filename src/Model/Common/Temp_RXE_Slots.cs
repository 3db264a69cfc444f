using Zenlavo.Model;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{

    /// <summary>
    /// Temp_RXE_Slots object for table 'Temp_RXE_Slots'.
    /// </summary>
    public class Temp_RXE_Slots : AbstractModel
    {
        #region Constants
        /// <summary>
        /// A <see cref="NLog.Logger"/> instance.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Temp_RXE_Slots).FullName);

        /// <summary>
        /// The table name.
        /// </summary>
        public static readonly string TABLE = "Temp_RXE_Slots";

        /// <summary>
        /// The primary key column name.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// The column name for the RXE_DisplaySeqNum field.
        /// </summary>
        public static readonly string CN_RXE_DisplaySeqNum = "RXE_DisplaySeqNum";

        /// <summary>
        /// The column name for the SlotName field.
        /// </summary>
        public static readonly string CN_SlotName = "SlotName";

        /// <summary>
        /// The column name for the CCA field.
        /// </summary>
        public static readonly string CN_CCA = "CCA";

        /// <summary>
        /// The column name for the DisplayID field.
        /// </summary>
        public static readonly string CN_DisplayID = "DisplayID";

        /// <summary>
        /// The column name for the SlotID field.
        /// </summary>
        public static readonly string CN_SlotID = "SlotID";

        /// <summary>
        /// The column name for the InsertedBy field.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// The column name for the InsertedDateTime field.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// The column name for the LastChangedBy field.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// The column name for the LastChangedDateTime field.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Maximum size of the field.
        /// </summary>
        public static readonly int SLOTNAME_SIZE = 50;

        /// <summary>
        /// Maximum size of the field.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// Maximum size of the field.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Every reader of a row depends on this column order: Init reads the columns by position 0
        /// to 9, so adding, removing or reordering a column here means changing the matching index
        /// in Init. The query is read WITH(NOLOCK), so it may see rows from other transactions that
        /// have not been committed yet.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Temp_RXE_Slots].[SeqNum],[Temp_RXE_Slots].[RXE_DisplaySeqNum],[Temp_RXE_Slots].[SlotName],[Temp_RXE_Slots].[CCA],[Temp_RXE_Slots].[DisplayID],[Temp_RXE_Slots].[SlotID],[Temp_RXE_Slots].[InsertedBy],[Temp_RXE_Slots].[InsertedDateTime],[Temp_RXE_Slots].[LastChangedBy],[Temp_RXE_Slots].[LastChangedDateTime] FROM [dbo].[Temp_RXE_Slots] WITH(NOLOCK) ";
        #endregion

        #region Variables
        /// <summary>
        /// These fields keep the values last loaded or saved. Save compares each property against
        /// its field to decide which columns go into the UPDATE, and ResetFromCached copies the
        /// fields back into the properties.
        /// </summary>
        private int _seqNum;
        private int _rXE_DisplaySeqNum;
        private string _slotName;
        private int _cCA;
        private int _displayID;
        private int _slotID;
        private string _insertedBy;
        private Nullable<DateTime> _insertedDateTime;
        private string _lastChangedBy;
        private Nullable<DateTime> _lastChangedDateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// A constructor with default values.
        /// </summary>
        public Temp_RXE_Slots() :
            base()
        {
            // Each line sets the property and its cached field together, so a new instance starts
            // with no pending changes. A SeqNum of 0 marks the record as not yet in the database,
            // which sends the next Save down the insert path.
            this.SeqNum = _seqNum = 0;
            this.RXE_DisplaySeqNum = _rXE_DisplaySeqNum = 0;
            this.SlotName = _slotName = "";
            this.CCA = _cCA = 0;
            this.DisplayID = _displayID = 0;
            this.SlotID = _slotID = 0;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            // true is passed only here, for a fresh default instance; the copy, reader and merge
            // paths all pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// A constructor that clones an instance of an existing one.
        /// </summary>
        /// <param name="temp_rxe_slots">The model to clone.</param>
        /// <param name="clearPrimaryKey">Whether or not to clear the primary key.</param>
        public Temp_RXE_Slots(Temp_RXE_Slots temp_rxe_slots, bool clearPrimaryKey = true) :
            this()
        {
            // A null source leaves the default values in place, and AddOnInit(false) is then not
            // called.
            if (temp_rxe_slots != null)
            {
                // The primary key is cleared by default, so the copy has SeqNum 0 and saving it
                // inserts a new row instead of updating the source row.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = temp_rxe_slots.SeqNum;
                }

                // Both the property and its cached field take the source's current property
                // values. Unsaved edits on the source therefore count as the copy's baseline and
                // will not show up as changes when the copy is saved.
                this.RXE_DisplaySeqNum = _rXE_DisplaySeqNum = temp_rxe_slots.RXE_DisplaySeqNum;
                this.SlotName = _slotName = temp_rxe_slots.SlotName;
                this.CCA = _cCA = temp_rxe_slots.CCA;
                this.DisplayID = _displayID = temp_rxe_slots.DisplayID;
                this.SlotID = _slotID = temp_rxe_slots.SlotID;
                this.InsertedBy = _insertedBy = temp_rxe_slots.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = temp_rxe_slots.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = temp_rxe_slots.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = temp_rxe_slots.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// A constructor that populates this object from a database <see cref="SqlDataReader"/>.
        /// </summary>
        /// <param name="rs">An ADO.NET <see cref="SqlDataReader"/> that contains our field values.</param>
        internal Temp_RXE_Slots(SqlDataReader rs) :
            this()
        {
            // The this() call sets defaults first, and Init then overwrites every value from the
            // current row. The caller must already have moved the reader onto a row with Read().
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Loads both the properties and the cached fields from the current row, so afterwards
        /// nothing counts as changed. The column indexes must match the order in BASE_QUERY.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.RXE_DisplaySeqNum = _rXE_DisplaySeqNum = rs.GetInt32(1);
            // GetString throws on a database NULL, so SlotName, InsertedBy and LastChangedBy must
            // be non-null in every row read. The two dates, by contrast, go through a helper that
            // yields a nullable value.
            this.SlotName = _slotName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.CCA = _cCA = rs.GetInt32(3);
            this.DisplayID = _displayID = rs.GetInt32(4);
            this.SlotID = _slotID = rs.GetInt32(5);
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            // InsertedDateTime and LastChangedDateTime may be NULL in the row.
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        /// Merge another <see cref="Temp_RXE_Slots"/> into this object.
        /// </summary>
        /// <param name="temp_rxe_slots">The other <see cref="Temp_RXE_Slots"/> to merge.</param>
        public void Merge(Temp_RXE_Slots temp_rxe_slots)
        {
            // Only the properties are overwritten; the cached fields keep the values last loaded.
            // Merged values that differ from them are therefore written by the next Save on an
            // existing row. SeqNum is never merged, so the target row stays the same.
            if (temp_rxe_slots != null)
            {
                this.RXE_DisplaySeqNum = temp_rxe_slots.RXE_DisplaySeqNum;
                this.SlotName = temp_rxe_slots.SlotName;
                this.CCA = temp_rxe_slots.CCA;
                this.DisplayID = temp_rxe_slots.DisplayID;
                this.SlotID = temp_rxe_slots.SlotID;
                this.InsertedBy = temp_rxe_slots.InsertedBy;
                this.InsertedDateTime = temp_rxe_slots.InsertedDateTime;
                this.LastChangedBy = temp_rxe_slots.LastChangedBy;
                this.LastChangedDateTime = temp_rxe_slots.LastChangedDateTime;
            }

            // This runs even when the argument is null.
            AddOnInit(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The primary key.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Each of these five settable columns is the only data that Save ever writes. The audit
        /// columns are read-only here and are only ever loaded from the database.
        /// </summary>
        public int RXE_DisplaySeqNum { get; set; }

        public string SlotName { get; set; }

        public int CCA { get; set; }

        public int DisplayID { get; set; }

        public int SlotID { get; set; }

        /// <summary>
        /// The users name that inserted this record.
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// The date and time this this record was created.
        /// </summary>
        public Nullable<DateTime> InsertedDateTime { get; internal set; }

        /// <summary>
        /// The users name that changed this record last.
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// The date and time this record was last updated.
        /// </summary>
        public Nullable<DateTime> LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Does this object exist in the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A key of 0 is treated as "not saved". This relies on the identity column never
            // producing 0.
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// Is this going to be an insert operation.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// A friendly identity for this table (mostly used for cached data sources).
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Example: a record with SeqNum 42 yields "42"; an unsaved record yields "0".
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// A friendly name for this table and possibly it's primary key(s) (mostly used for cached data sources).
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Saves this object to the database using default validation.
        /// </summary>
        /// <param name="skipValidation">Whether or not to skip validation upon save.</param>
        /// <returns>An <see cref="OperationResponseList"/> instance.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The response is created lazily, so the catch block builds one if an exception
            // happens before the insert or update branch has made it.
            OperationResponseList response = null;
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation and before the SQL is built, so changes
                        // it makes to properties are picked up by the change comparison below.
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // When validation is skipped, only errors already added to the response,
                        // for example by PreSave, can stop the save.
                        if (!response.IsError)
                        {
                            // The SET list holds only columns whose property differs from the
                            // cached field. first decides whether a comma is needed before the
                            // next assignment. Example: if only CCA and SlotID changed, the text
                            // becomes "SET [CCA]=@CCA,[SlotID]=@SlotID".
                            bool first = true;
                            bool changes = false;

                            cmd.CommandText = "UPDATE [dbo].[Temp_RXE_Slots] SET ";
                            if (this.RXE_DisplaySeqNum != _rXE_DisplaySeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RXE_DisplaySeqNum]=@RXE_DisplaySeqNum";
                                SqlHelper.AddWithValue(cmd, "@RXE_DisplaySeqNum", this.RXE_DisplaySeqNum);
                                changes = true;
                                first = false;
                            }
                            if (this.SlotName != _slotName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SlotName]=@SlotName";
                                // The same settings are used in the insert, so both paths send the
                                // name the same way.
                                SqlHelper.AddWithValue(cmd, "@SlotName", System.Data.SqlDbType.VarChar, SLOTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SlotName));
                                changes = true;
                                first = false;
                            }
                            if (this.CCA != _cCA)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CCA]=@CCA";
                                SqlHelper.AddWithValue(cmd, "@CCA", this.CCA);
                                changes = true;
                                first = false;
                            }
                            if (this.DisplayID != _displayID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DisplayID]=@DisplayID";
                                SqlHelper.AddWithValue(cmd, "@DisplayID", this.DisplayID);
                                changes = true;
                                first = false;
                            }
                            if (this.SlotID != _slotID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SlotID]=@SlotID";
                                SqlHelper.AddWithValue(cmd, "@SlotID", this.SlotID);
                                changes = true;
                                first = false;
                            }

                            // The WHERE clause is always appended, even when there are no changes,
                            // because the command only runs when changes is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                            // Optimistic concurrency: the row matches only if its
                            // LastChangedDateTime still equals the loaded value. If another writer
                            // has changed the row since it was read, no row matches. A NULL value
                            // needs IS NULL, because "= NULL" never matches.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns, no UPDATE is sent and no "Save" result is
                            // added, but PostSave still runs.
                            if (changes)
                            {
                                // The 1 passed here is the number of affected rows expected from
                                // the update.
                                var updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

                                response.AddResult("Save", updateResponse);

                                if (!updateResponse.IsError)
                                {
                                    // Reloading brings in values set on the database side, such as
                                    // the audit columns, and resets the cached fields. This way a
                                    // second Save without edits sends nothing, and the next
                                    // concurrency check uses the new LastChangedDateTime.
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
                            // Only the five data columns are inserted; SeqNum and the audit
                            // columns are left to the database.
                            cmd.CommandText = "INSERT INTO [dbo].[Temp_RXE_Slots] ([RXE_DisplaySeqNum],[SlotName],[CCA],[DisplayID],[SlotID]) VALUES (@RXE_DisplaySeqNum,@SlotName,@CCA,@DisplayID,@SlotID)";
                            SqlHelper.AddWithValue(cmd, "@RXE_DisplaySeqNum", this.RXE_DisplaySeqNum);
                            SqlHelper.AddWithValue(cmd, "@SlotName", System.Data.SqlDbType.VarChar, SLOTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SlotName));
                            SqlHelper.AddWithValue(cmd, "@CCA", this.CCA);
                            SqlHelper.AddWithValue(cmd, "@DisplayID", this.DisplayID);
                            SqlHelper.AddWithValue(cmd, "@SlotID", this.SlotID);

                            var insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

                            response.AddResult("Save", insertResponse);

                            if (!insertResponse.IsError)
                            {
                                // The identity must be set before Refresh, because Refresh looks
                                // the row up by SeqNum. This also makes ExistsInDatabase true, so
                                // later Saves go down the update path.
                                this.SeqNum = insertResponse.Identity;
                                Refresh();
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // ExistsInDatabase is checked again here. After a successful insert it is already
                // true, but in that case a response always exists, so this branch is not reached.
                if (response == null)
                {
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                response.AddResult("Save", ex);
            }

            return response;
        }

        /// <summary>
        /// Refresh this object with data from the database.
        /// </summary>
        /// <returns>A boolean value indicating success or failure.</returns>
        public override Boolean Refresh()
        {
            // Returns false, and leaves the instance unchanged, when no row has this SeqNum (for
            // example after a delete) or when the query throws. Errors are only logged.
            Boolean ret = false;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                    // Init runs only when a row is found, so the cached fields stay as they were
                    // on a miss.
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
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Loads a <see cref="Temp_RXE_Slots"/> instance from the database.
        /// </summary>
        /// <param name="SeqNum">The value for this table's PrimaryKey column.</param>
        /// <returns>A <see cref="Temp_RXE_Slots"/> instance.</returns>
        public static Temp_RXE_Slots Get(int SeqNum)
        {
            // Returns null both when no row matches and when the query fails; the caller cannot
            // tell these apart.
            Temp_RXE_Slots ret = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new Temp_RXE_Slots(rs);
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
        /// Gets a <see cref="List<T>"/> of <see cref="Temp_RXE_Slots"/> from the database for a given where clause.
        /// </summary>
        /// <returns>A <see cref="List<T>"/> of <see cref="Temp_RXE_Slots"/> instances.</returns>
        public static List<Temp_RXE_Slots> Get(List<int> SeqNum)
        {
            // Any failure yields an empty list, the same as no matches. Keys with no row are
            // simply left out, and the order follows the database, not the input list.
            List<Temp_RXE_Slots> ret = new List<Temp_RXE_Slots>();

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    // The helper adds the "[SeqNum] IN (...)" condition after the "WHERE " above,
                    // binding each key as its own parameter built from the "@Param" prefix.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Temp_RXE_Slots(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = new List<Temp_RXE_Slots>();
            }

            return ret;
        }

        /// <summary>
        /// Resets this instances' field values from the cached field values.
        /// </summary>
        public void ResetFromCached()
        {
            // This restores every property, SeqNum and the audit columns included, to the values
            // last loaded or saved, which discards unsaved edits. After this, Save finds nothing
            // to update.
            this.SeqNum = _seqNum;
            this.RXE_DisplaySeqNum = _rXE_DisplaySeqNum;
            this.SlotName = _slotName;
            this.CCA = _cCA;
            this.DisplayID = _displayID;
            this.SlotID = _slotID;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;        
        }

        /// <summary>
        /// Deletes this object from the database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, the response is built up front, and there is no PreDelete hook, only
            // PostDelete. The delete has no concurrency check on LastChangedDateTime.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Temp_RXE_Slots] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                        var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

                        response.AddResult("Delete", sqlResponse);

                        // PostDelete runs before the key is cleared, so it still sees the deleted
                        // record's SeqNum, whether or not the delete succeeded.
                        PostDelete(response);

                        if (!sqlResponse.IsError)
                        {
                            // Clearing the key makes the instance count as new. The data columns
                            // are kept, so a later Save re-inserts the same values as a new row
                            // with a new key.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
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
        /// Returns a readable string for this instance.
        /// </summary>
        /// <returns>A string with the class name.</returns>
        public override String ToString()
        {
            return "Temp_RXE_Slots";
        }

        /// <summary>
        /// Returns whether this instance is equal to another.
        /// </summary>
        /// <param name="obj">The other object to compare to this.</param>
        /// <returns>A boolean value indicating equality.</returns>
        public override Boolean Equals(object obj)
        {
            // Equality is by key alone, so two different unsaved instances (both SeqNum 0) compare
            // equal. Because SeqNum changes on insert and delete, an instance stored in a hash set
            // or dictionary can end up in the wrong bucket once its key changes.
            return ((obj is Temp_RXE_Slots) &&
                (obj != null) && (((Temp_RXE_Slots)obj).SeqNum == this.SeqNum));
        }

        /// <summary>
        /// Returns this objects' hash code value.
        /// </summary>
        /// <returns>An integer.</returns>
        public override Int32 GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion
    }
}
