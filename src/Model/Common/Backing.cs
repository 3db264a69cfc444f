/*
 * Maps rows of the dbo.Backing table to objects that are loaded, inserted, updated and deleted
 * through the database command, using the same pattern as Area. Public properties carry current
 * values, and underscore fields carry the values as last loaded. Save writes the description only
 * when the two differ, then reloads. Validation goes through BackingValidator, and a row can be
 * looked up by its text or an id turned into its text. A successful delete asks SupportTableHelper
 * to clear references to the removed id, and a set-based insert adds backing text found in
 * EC_832Product that the table lacks.
 */
using NLog;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public class Backing : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Backing).FullName);
        public static readonly string TABLE = "Backing";

        public static readonly string CN_SeqNum = "SeqNum";

        public static readonly string CN_Description = "Backing";

        public static readonly string CN_InsertedBy = "InsertedBy";

        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Character size of the VarChar parameter sent for Description on both insert and update.
        /// </summary>
        public static readonly int BACKING_SIZE = 48;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of the last loaded values. Save compares _description against Description, and
        /// ResetFromCached copies the whole snapshot back.
        /// </summary>
        private int _seqNum;
        private string _description;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region constructors

        public Backing()
        {
            // Setting property and snapshot to the same empty values means a fresh instance has no
            // pending change, and SeqNum 0 marks it unsaved.
            SeqNum = _seqNum = 0;
            Description = _description = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// The default clearPrimaryKey of true leaves SeqNum at 0, so saving the copy inserts a new
        /// row. Passing false keeps the source id, so saving updates that row. If backing is null,
        /// only this() runs and AddOnInit(false) is not called.
        /// </summary>
        public Backing(Backing backing, bool clearPrimaryKey = true)
            : this()
        {
            if (backing != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = backing.SeqNum;
                }

                Description = _description = backing.Description;
                InsertedBy = _insertedBy = backing.InsertedBy;
                InsertedDateTime = _insertedDateTime = backing.InsertedDateTime;
                LastChangedBy = _lastChangedBy = backing.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = backing.LastChangedDateTime;
                AddOnInit(false);

            }
        }

        /// <summary>
        /// Expects the reader to be positioned on a row whose columns follow BASE_QUERY.
        /// </summary>
        internal Backing(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 0 to 5 mirror the SELECT list of BASE_QUERY, so that list and these reads must
        /// change together. Writing both property and snapshot makes the object look unchanged
        /// right after loading or refreshing.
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
        /// Only the properties change, while SeqNum and the snapshot stay. An incoming Description
        /// that differs from the loaded one becomes a pending change that the next Save writes.
        /// AddOnInit(false) runs even for a null argument.
        /// </summary>
        public void Merge(Backing backing)
        {
            if (backing != null)
            {
                Description = backing.Description;
                InsertedBy = backing.InsertedBy;
                InsertedDateTime = backing.InsertedDateTime;
                LastChangedBy = backing.LastChangedBy;
                LastChangedDateTime = backing.LastChangedDateTime;
            }
            AddOnInit(false);
        }


        #endregion
        #region public properties

        public int SeqNum { get; internal set; }
        public string Description { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// Zero means unsaved: Save inserts in that state, and a successful Delete returns the
        /// object to it.
        /// </summary>
        public override bool ExistsInDatabase => SeqNum != 0;
        public override bool IsInsert => !ExistsInDatabase;
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName => TABLE;

        #endregion
        #region persistence methods

        /// <summary>
        /// Picks UPDATE when SeqNum is set and INSERT otherwise. PreSave and, unless skipped,
        /// GetDataValidator's check run first. The SQL and PostSave follow only if the response
        /// list holds no error, and database failures come back inside the list instead of as
        /// exceptions.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList mr = null;

            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        //UPDATE MODE ###################################################################################
                        mr = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(mr, skipValidation);
                        if (!skipValidation)
                        {
                            var dv = GetDataValidator();
                            mr.Validation = dv.Validate(ModelOperation.Update);
                        }
                        // Any error from PreSave or validation stops the update here: nothing is
                        // sent and PostSave does not run.
                        if (!mr.IsError)
                        {
                            var firstField = true;
                            var dirty = false;
                            cmd.CommandText = "UPDATE [dbo].[Backing] SET ";

                            // Description is the only column this UPDATE writes. Example: loaded
                            // as "Foam" and set to "Felt", this gives "UPDATE [dbo].[Backing] SET
                            // [Backing]=@Backing WHERE [SeqNum]=@SeqNum AND ...".
                            if (Description != _description)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[Backing]=@Backing";
                                SqlHelper.AddWithValue(cmd, "@Backing", System.Data.SqlDbType.VarChar, BACKING_SIZE,
                                    EvalSqlString(false, true, Description));
                                dirty = true;
                                firstField = false;
                            }


                            //always make sure we haven't changed since this instance was loaded
                            //no one else should make changes while this instance has been loaded
                            cmd.CommandText += " WHERE ";
                            cmd.CommandText += "[SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row must still carry the LastChangedDateTime this instance
                            // loaded, so a row changed elsewhere since then is not overwritten. A
                            // NULL value needs IS NULL because "= NULL" never matches.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed field, the statement is never executed and no "Save"
                            // result is added, yet PostSave still runs.
                            if (dirty)
                            {
                                var sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                mr.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Reloading resets both properties and snapshot to the stored
                                    // row, so the object again reports no pending change.
                                    Refresh();
                                }
                            }

                            PostSave(mr, skipValidation);
                        }
                    }
                    else
                    {
                        //SAVE MODE #####################################################################################
                        mr = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(mr, skipValidation);
                        if (!skipValidation)
                        {
                            var dv = GetDataValidator();
                            mr.Validation = dv.Validate(ModelOperation.Insert);
                        }
                        if (!mr.IsError)
                        {
                            // Only the description is supplied, and the remaining columns get
                            // whatever the database fills in, which Refresh then reads back.
                            cmd.CommandText = "INSERT INTO [dbo].[Backing] ([Backing]) VALUES (@Backing)";
                            SqlHelper.AddWithValue(cmd, "@Backing", System.Data.SqlDbType.VarChar, BACKING_SIZE,
                                EvalSqlString(false, true, Description));

                            var sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            mr.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // Storing the new identity makes ExistsInDatabase true and gives
                                // Refresh the key it reloads by.
                                SeqNum = sr.Identity;
                                Refresh();
                            }

                            PostSave(mr, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // mr is created here if the failure happened before the mode was chosen.
                if (mr == null)
                {
                    mr = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                mr.AddResult("Save", ex);
            }

            return mr;
        }

        /// <summary>
        /// Reloads this instance by SeqNum and returns true only if a row was found. A missing row
        /// leaves the values untouched. An exception is logged and turned into false.
        /// </summary>
        public override bool Refresh()
        {
            var retVal = false;
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Gives null for both a missing row and a failed query.
        /// </summary>
        public static Backing Get(int SeqNum)
        {
            Backing retVal = null;
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retVal = new Backing(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = null;
            }
            return retVal;
        }

        public static List<Backing> Get(List<int> SeqNum)
        {
            var retVal = new List<Backing>();
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new Backing(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = new List<Backing>();
            }
            return retVal;
        }

        /// <summary>
        /// Use only to reset object to previous state if changes can not be saved
        /// </summary>
        public void ResetFromCached()
        {
            // Discards values set by Merge or the setters since the last load. The snapshot itself
            // stays as it was.
            SeqNum = _seqNum;
            Description = _description;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {

            // Created before the try, so the catch below always has a list to report into.
            var mr = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        var dv = GetDataValidator();
                        mr.Validation = dv.Validate(ModelOperation.Delete);
                    }
                    if (!mr.IsError)
                    {
                        //we could allow transactions to determine if deletable, but with constant changes, it's
                        //simpler to just try to delete and report any FK errors to the user
                        cmd.CommandText = "DELETE FROM [dbo].[Backing] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        var sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        mr.AddResult("Delete", sr);
                        // PostDelete runs before the reset below, so SeqNum still holds the
                        // removed row's id when it runs.
                        PostDelete(mr);

                        if (!sr.IsError)
                        {
                            // The description survives while the key and audit values are cleared.
                            // The instance now counts as unsaved, and saving it again inserts a
                            // new row.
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
                mr.AddResult("Delete", ex);
            }

            return mr;
        }

        #endregion
        #region friendly methods

        public override string ToString()
        {
            // Same fixed text for every instance, not its description.
            return "Backing";
        }

        /// <summary>
        /// Equality rests only on SeqNum, so all unsaved instances (SeqNum 0) compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            //Only used for linqToDataComparisons
            return (
                (obj != null) &&(obj is Backing) && (((Backing)obj).SeqNum == SeqNum)
            );
        }

        /// <summary>
        /// Kept in line with Equals. Note that the hash changes when Save assigns a SeqNum or
        /// Delete clears it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion
        /// <summary>
        /// Supplies the validator that Save and Delete run unless skipValidation is true.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
             return new BackingValidator(this);
        }

        #region list methods

        /// <summary>
        /// Returns all rows sorted by description. There is no try/catch here, so a database error
        /// reaches the caller, unlike the Get methods, which log it and return an empty result.
        /// </summary>
        public static List<Backing> List()
        {
            var retVal = new List<Backing>();
            //Non-persistence version
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + " ORDER BY [Backing] ASC";
                using (var rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        retVal.Add(new Backing(rs));
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Exact match on the description column. When several rows match, only the first one read
        /// is returned, and without an ORDER BY which row comes first is not fixed. Returns null
        /// when nothing matches or the query fails.
        /// </summary>
        public static Backing Get(string desc)
        {
            Backing retVal = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Backing]=@Backing";
                    SqlHelper.AddWithValue(cmd, "@Backing", desc);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retVal = new Backing(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = null;
            }
            return retVal;
        }
        #endregion

        #region Post Save/Delete
        /// <summary>
        /// Does not call the base PostDelete. The reference cleanup runs only when the delete
        /// itself reported no error.
        /// </summary>
        protected override void PostDelete(OperationResponseList mr)
        {
            if (!mr.IsError)
            {
                SupportTableHelper.RemoveRefsToDeletedRecord(TABLE, "RollAdd", SeqNum);
            }
        }
        #endregion

        #region inLine Verbose processing methods
        /// <summary>
        /// Turns an id into its description text. The result is "" both when no row exists and when
        /// the lookup fails, since Get returns null in both cases.
        /// </summary>
        public static string Verbose(int SeqNum)
        {
            var retVal = "";
            var lu = Get(SeqNum);
            if (lu != null)
            {
                retVal = lu.Description;
            }

            return retVal;
        }
        #endregion


        #region For Product EC832
        /// <summary>
        /// Inserts additional records if needed.
        /// </summary>
        public static void InsertRecordsFromNewEC832ProductData()
        {
            // No try/catch here, so database errors reach the caller.
            using (var cmd = DbLogon.SqlCommand)
            {
                // DISTINCT keeps one new row per text. "<> ''" drops empty text and also NULL,
                // since a comparison with NULL is never true. NOT IN skips text already in the
                // table. Example: product values "Foam", "Foam" and "" with "Foam" not yet in
                // Backing add a single "Foam" row.
                cmd.CommandText = @"INSERT INTO Backing ([Backing]) SELECT DISTINCT([Backing]) FROM EC_832Product WITH (NOLOCK) WHERE [Backing] <> '' AND Backing NOT IN (SELECT [Backing] FROM Backing WITH (NOLOCK)) ";
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
        /// <summary>
        /// Ends with a space so WHERE or ORDER BY can be appended directly. WITH(NOLOCK) reads
        /// without shared locks, so uncommitted rows can appear. The column order here is the one
        /// Init reads by ordinal.
        /// </summary>
        internal static string BASE_QUERY =
        "SELECT " +
        "[Backing].[SeqNum]," +
        "[Backing].[Backing]," +
        "[Backing].[InsertedBy]," +
        "[Backing].[InsertedDateTime]," +
        "[Backing].[LastChangedBy]," +
        "[Backing].[LastChangedDateTime] " +
        "FROM [dbo].[Backing] WITH(NOLOCK) ";
    }
}
