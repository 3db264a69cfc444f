/*
 * Maps one row of the dbo.SPMaintenance table to an object and back through ADO.NET. Rows are read
 * with BASE_QUERY and turned into objects by the reader constructor and Init, which set each
 * public property together with a private cached copy of its value. Save inserts when SeqNum is 0
 * and otherwise updates, writing only the columns whose properties differ from those cached copies
 * and matching the row's LastChangedDateTime in the WHERE clause; after a successful write it
 * calls Refresh, which reloads properties and cached copies from the row. Delete removes the row
 * by SeqNum and zeroes the key, so the object counts as new again.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    [Serializable()]
    public class SPMaintenance : AbstractModel
    {
        /// <summary>
        /// Shared logger; every database method in this class catches its exceptions, writes them
        /// here and reports failure through its return value instead of rethrowing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SPMaintenance).FullName);

        public static readonly string TABLE = "SPMaintenance";

        /// <summary>
        /// Column names of the table for callers that address columns by name; the SQL text in this
        /// class spells the names out itself.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Name = "Name";
        public static readonly string CN_LastVersion = "LastVersion";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int NAME_SIZE = 200;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here fixes the ordinals Init reads, 0 for SeqNum through 6 for
        /// LastChangedDateTime; callers append a WHERE clause to it. NOLOCK reads without taking
        /// shared locks, so results can include rows from transactions that have not committed.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT [SPMaintenance].[SeqNum],[SPMaintenance].[Name],[SPMaintenance].[LastVersion],[SPMaintenance].[InsertedBy],[SPMaintenance].[InsertedDateTime],[SPMaintenance].[LastChangedBy],[SPMaintenance].[LastChangedDateTime] " +
            "FROM [dbo].[SPMaintenance] WITH(NOLOCK) ";

        /// <summary>
        /// Cached copies of the values last loaded from or written to the row. Save compares the
        /// public properties against them to decide which columns to put in the UPDATE, and
        /// ResetFromCached copies them back into the properties.
        /// </summary>
        private int _seqNum;
        private string _name;
        private int _lastVersion;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Starts a new, unsaved object; SeqNum 0 makes ExistsInDatabase false, so the first Save
        /// inserts.
        /// </summary>
        public SPMaintenance()
            : base()
        {
            SeqNum = _seqNum = 0;
            Name = _name = "";
            LastVersion = _lastVersion = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            this.AddOnInit(true);
        }

        /// <summary>
        /// Copies another object's values into both the properties and the cached copies, so the
        /// copy starts with no pending changes. With clearPrimaryKey left true SeqNum stays 0 and
        /// saving the copy inserts a new row; passing false keeps the key, so Save updates the
        /// source's row instead. A null source leaves the default new object.
        /// </summary>
        public SPMaintenance(SPMaintenance spmaintenance, bool clearPrimaryKey = true)
            : this()
        {
            if (spmaintenance != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = spmaintenance.SeqNum;
                }

                Name = _name = spmaintenance.Name;
                LastVersion = _lastVersion = spmaintenance.LastVersion;
                InsertedBy = _insertedBy = spmaintenance.InsertedBy;
                InsertedDateTime = _insertedDateTime = spmaintenance.InsertedDateTime;
                LastChangedBy = _lastChangedBy = spmaintenance.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = spmaintenance.LastChangedDateTime;

                this.AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row; the reader must already be positioned on
        /// a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal SPMaintenance(SqlDataReader rs)
            : this()
        {
            Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Sets every property and its cached copy from the current row, so right after Init the
        /// object has no pending changes. The ordinals must stay in step with BASE_QUERY; the two
        /// DateTime columns are read through SqlHelper.GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Name = _name = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            LastVersion = _lastVersion = rs.GetInt32(2);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Copies values into the public properties only, leaving SeqNum and the cached copies as
        /// they are, so the next Save treats any differing Name or LastVersion as a column to
        /// update. With a null argument nothing is copied, but AddOnInit(false) is still called.
        /// </summary>
        public void Merge(SPMaintenance spmaintenance)
        {
            if (spmaintenance != null)
            {
                this.Name = spmaintenance.Name;
                this.LastVersion = spmaintenance.LastVersion;
                this.InsertedBy = spmaintenance.InsertedBy;
                this.InsertedDateTime = spmaintenance.InsertedDateTime;
                this.LastChangedBy = spmaintenance.LastChangedBy;
                this.LastChangedDateTime = spmaintenance.LastChangedDateTime;
            }

            this.AddOnInit(false);
        }

        /// <summary>
        /// InsertedBy and the two timestamps have internal setters and are filled only from the
        /// database or by copying; Save never writes them. LastChangedDateTime also serves as the
        /// concurrency check in Save's UPDATE.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string Name { get; set; }
        public int LastVersion { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A SeqNum of 0 marks an object that has not been inserted; any other value is taken as
        /// the row's identity.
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
                return SPMaintenance.TABLE;
            }
        }

        /// <summary>
        /// Runs PreSave, then validation unless skipValidation is true, then the insert or update
        /// chosen by ExistsInDatabase; PostSave runs only when validation reported no error.
        /// Exceptions are logged and added to the returned list rather than thrown, so callers must
        /// inspect the result to learn whether the save worked.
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
                            // The SET clause lists only changed columns and first decides whether
                            // a comma is needed. Example: Name changed from "a" to "b" and
                            // LastVersion unchanged gives SET [Name]=@Name with one parameter;
                            // both changed gives [Name]=@Name,[LastVersion]=@LastVersion.
                            bool first = true;
                            bool executeUpdate = false;

                            cmd.CommandText = "UPDATE [dbo].[SPMaintenance] SET ";

                            if (Name != _name)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Name]=@Name";
                                SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, SPMaintenance.NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Name));
                                executeUpdate = true;
                                first = false;
                            }
                            if (LastVersion != _lastVersion)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LastVersion]=@LastVersion";
                                SqlHelper.AddWithValue(cmd, "@LastVersion", LastVersion);
                                executeUpdate = true;
                                first = false;
                            }

                            // The update only matches while the row's LastChangedDateTime still
                            // equals the value this object holds, so a row changed elsewhere since
                            // it was loaded is not overwritten. A null value needs IS NULL because
                            // a comparison with NULL never matches in SQL.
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

                            // Nothing is sent when no tracked column changed, yet PostSave still
                            // runs. After a successful update Refresh reloads the row and replaces
                            // the cached copies, so the same edits are not seen as pending on the
                            // next Save.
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
                            // Only Name and LastVersion are supplied; SeqNum is taken from
                            // resp.Identity, and Refresh then reads back the stored row, including
                            // the audit columns this command does not set.
                            cmd.CommandText = "INSERT INTO [dbo].[SPMaintenance] ([Name],[LastVersion]) VALUES (@Name,@LastVersion)";

                            SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, SPMaintenance.NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Name));
                            SqlHelper.AddWithValue(cmd, "@LastVersion", LastVersion);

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
                // If the exception occurs before ret is assigned, a list is created here to
                // carry it.
                if (ret == null) ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", ex);
            }

            return ret;
        }

        /// <summary>
        /// Reloads this object from its row by SeqNum, replacing properties and cached copies.
        /// Returns false when no row matches, for example SeqNum 0 on an unsaved object, in which
        /// case the object is left as it was, and also returns false when the query throws.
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
        /// Returns the row with that SeqNum, or null both when no row matches and when the query
        /// fails; the caller cannot tell the two apart.
        /// </summary>
        public static SPMaintenance Get(int SeqNum)
        {
            SPMaintenance ret = null;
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
                            ret = new SPMaintenance(rs);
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
        /// Loads each row whose SeqNum is in the list, with SqlHelper.AddSqlInClause supplying the
        /// condition after WHERE. Rows come back in the database's order, not the list's, and ids
        /// with no row are simply absent. Any failure yields an empty list rather than the rows
        /// read so far.
        /// </summary>
        public static List<SPMaintenance> Get(List<int> SeqNum)
        {
            List<SPMaintenance> ret = new List<SPMaintenance>();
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
                            ret.Add(new SPMaintenance(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = new List<SPMaintenance>();
            }

            return ret;
        }

        /// <summary>
        /// Discards unsaved edits by copying the cached copies back into the properties; the
        /// database is not touched.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Name = _name;
            LastVersion = _lastVersion;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validates unless skipValidation is true, deletes the row by SeqNum and calls PostDelete
        /// whether or not the delete reported an error. Because PostDelete runs before the key is
        /// cleared, it still sees the deleted SeqNum.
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
                        cmd.CommandText = "DELETE FROM [dbo].[SPMaintenance] WHERE [SeqNum]=@SeqNum";

                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", resp);

                        this.PostDelete(ret);

                        // On success the key and audit values are cleared but Name and LastVersion
                        // are kept, so a later Save inserts them as a new row.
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
            return "SPMaintenance";
        }

        /// <summary>
        /// Equality rests on the key alone: two unsaved objects both have SeqNum 0 and compare
        /// equal whatever their other values. GetHashCode uses the same key so equal objects hash
        /// alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is SPMaintenance && ((SPMaintenance)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
