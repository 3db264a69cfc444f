/*
 * Maps one row of the dbo.Area table to an object that can be read, inserted, updated and deleted
 * through the command from Database.DbLogon. Each column has a public property holding the current
 * value and a private underscore field holding the value as last loaded or constructed. Init, the
 * constructors and a successful Delete set both copies, while Merge and outside property setters
 * change only the properties. Save compares the two copies to decide whether an UPDATE is needed,
 * then calls Refresh so both match the stored row again. A SeqNum of 0 marks an object not yet
 * stored, which steers Save to INSERT.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Utility;

#endregion

namespace Zenlavo.Model.Common
{
    public class Area : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Area).FullName);
        public static readonly string TABLE = "Area";

        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// The description text lives in a column that shares the table's name, so the column, the
        /// SQL parameter and the sort key below are all called Area.
        /// </summary>
        public static readonly string CN_Description = "Area";

        public static readonly string CN_InsertedBy = "InsertedBy";

        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Size in characters given to the VarChar parameter that carries Description in both the
        /// INSERT and the UPDATE.
        /// </summary>
        public static readonly int AREA_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Cached copies of the loaded values: ResetFromCached restores from them, and Save's
        /// change check reads _description.
        /// </summary>
        private int _seqNum;
        private string _description;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region constructors

        public Area()
        {
            // Properties and cache start out equal and empty, so a new instance has no pending
            // change, and a SeqNum of 0 makes ExistsInDatabase false.
            SeqNum = _seqNum = 0;
            Description = _description = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left true, SeqNum stays 0 from this(), so the copy is new and its
        /// first Save inserts a row. Passing false keeps the source's SeqNum, so Save updates that
        /// row instead. A null source leaves the defaults from this() and skips the
        /// AddOnInit(false) call.
        /// </summary>
        public Area(Area area, bool clearPrimaryKey = true)
            : this()
        {
            if (area != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = area.SeqNum;
                }

                Description = _description = area.Description;
                InsertedBy = _insertedBy = area.InsertedBy;
                InsertedDateTime = _insertedDateTime = area.InsertedDateTime;
                LastChangedBy = _lastChangedBy = area.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = area.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the reader's current row, so the caller must already have called
        /// Read, and the row must follow BASE_QUERY's column order.
        /// </summary>
        internal Area(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so ordinals 0 to 5 must stay in step with the column list in
        /// BASE_QUERY. Setting both the property and the cache here is what makes a freshly loaded
        /// or refreshed object look unchanged to Save.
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
        /// Copies values into the properties only and leaves the cache and SeqNum alone. If the
        /// incoming Description differs from the loaded one, the next Save therefore issues an
        /// UPDATE for it. AddOnInit(false) runs even when area is null.
        /// </summary>
        public void Merge(Area area)
        {
            if (area != null)
            {
                Description = area.Description;
                InsertedBy = area.InsertedBy;
                InsertedDateTime = area.InsertedDateTime;
                LastChangedBy = area.LastChangedBy;
                LastChangedDateTime = area.LastChangedDateTime;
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
        /// 0 is the unsaved marker: Save inserts when it is 0, and a successful Delete sets it back
        /// to 0.
        /// </summary>
        public override bool ExistsInDatabase => SeqNum != 0;
        public override bool IsInsert => !ExistsInDatabase;
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved instance reports "0".
                return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName => TABLE;

        #endregion
        #region persistence methods

        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase. In both modes PreSave runs first, then
        /// validation unless skipValidation is true. The SQL and PostSave run only when the
        /// response list holds no error by then. Failures are reported in the returned list, not
        /// thrown.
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
                        // A validation or PreSave error ends the update here: no SQL runs and
                        // PostSave is skipped.
                        if (!mr.IsError)
                        {
                            var firstField = true;
                            var dirty = false;
                            cmd.CommandText = "UPDATE [dbo].[Area] SET ";

                            // Description is the only column this UPDATE can set. Example: loaded
                            // as "North" and changed to "South", this gives "UPDATE [dbo].[Area]
                            // SET [Area]=@Area WHERE [SeqNum]=@SeqNum AND ..." with @Area taken
                            // from "South".
                            if (Description != _description)
                            {
                                // The comma prefix lets further SET clauses be chained after the
                                // first one without a leading comma.
                                cmd.CommandText += (!firstField ? "," : "") + "[Area]=@Area";
                                SqlHelper.AddWithValue(cmd, "@Area", System.Data.SqlDbType.VarChar, AREA_SIZE,
                                    EvalSqlString(false, true, Description));
                                dirty = true;
                                firstField = false;
                            }


                            //always make sure we haven't changed since this instance was loaded
                            //no one else should make changes while this instance has been loaded
                            cmd.CommandText += " WHERE ";
                            cmd.CommandText += "[SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // SQL equality with NULL is never true, so a row whose
                            // LastChangedDateTime was never set must be matched with IS NULL
                            // instead of a parameter.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When Description still equals the cached value, the command text is
                            // built but never run. In that case no "Save" result is added, and
                            // PostSave still runs.
                            if (dirty)
                            {
                                var sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                mr.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Reloading copies the stored values, audit columns included,
                                    // into both properties and cache, so a second Save straight
                                    // after finds nothing to write.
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
                            // Only the description is written. The other columns are left to the
                            // database, and Refresh below reads back whatever they received.
                            cmd.CommandText = "INSERT INTO [dbo].[Area] ([Area]) VALUES (@Area)";
                            SqlHelper.AddWithValue(cmd, "@Area", System.Data.SqlDbType.VarChar, AREA_SIZE,
                                EvalSqlString(false, true, Description));

                            var sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            mr.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // The identity returned by the insert becomes SeqNum. This flips
                                // ExistsInDatabase to true and gives Refresh the key to reload by.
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
                // mr can still be null here if the exception came before the response list was
                // created, for example while getting the command; it is then created here.
                mr = mr ?? new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                mr.AddResult("Save", ex);
            }

            return mr;
        }

        /// <summary>
        /// Reloads this instance by its SeqNum and returns true only when a row was read. When no
        /// row matches, for example after another user deleted it, every value stays as it was.
        /// When the query throws, the exception is logged, not rethrown, and the result is false.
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
        /// Returns null both when no row has this SeqNum and when the query fails, so callers
        /// cannot tell the two cases apart from the result.
        /// </summary>
        public static Area Get(int SeqNum)
        {
            Area retVal = null;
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
                            retVal = new Area(rs);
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

        public static List<Area> Get(List<int> SeqNum)
        {
            var retVal = new List<Area>();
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
                            retVal.Add(new Area(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = new List<Area>();
            }
            return retVal;
        }

        /// <summary>
        /// Use only to reset object to previous state if changes can not be saved
        /// </summary>
        public void ResetFromCached()
        {
            // Values set through Merge or the property setters since the last load are discarded.
            // The cache itself is left unchanged.
            SeqNum = _seqNum;
            Description = _description;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {

            // Unlike in Save, the response list is created before the try, so the catch always has
            // a list to add to.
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
                        cmd.CommandText = "DELETE FROM [dbo].[Area] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        var sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        mr.AddResult("Delete", sr);
                        // PostDelete runs after the result is added but before the reset below. It
                        // therefore still sees the deleted row's SeqNum and can read the outcome
                        // from mr.
                        PostDelete(mr);

                        if (!sr.IsError)
                        {
                            // Description is kept while the key and audit values are cleared. The
                            // instance now counts as new, so a later Save would insert a fresh row
                            // with the same text.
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
            // Returns the fixed table word for every instance, not its description.
            return "Area";
        }

        /// <summary>
        /// Equality rests on SeqNum alone, so any two unsaved instances (both 0) compare equal
        /// whatever their descriptions.
        /// </summary>
        public override bool Equals(object obj)
        {
            //Only used for linqToDataComparisons
            return (
                (obj != null) &&(obj is Area) && (((Area)obj).SeqNum == SeqNum)
            );
        }

        /// <summary>
        /// Matches Equals. The hash changes when Save assigns a SeqNum or Delete resets it to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

        #region list methods

        /// <summary>
        /// Returns all rows sorted by description. Errors are swallowed without being logged and
        /// give an empty list.
        /// </summary>
        public static List<Area> List()
        {
            var retVal = new List<Area>();
            try //non persistence version
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + " ORDER BY [Area] ASC";
                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new Area(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                retVal = new List<Area>();
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// The trailing space after the table hint lets callers append WHERE or ORDER BY directly.
        /// WITH(NOLOCK) reads without taking shared locks, so rows from uncommitted transactions
        /// can be returned. The column order here fixes the ordinals that Init reads.
        /// </summary>
        internal static string BASE_QUERY =
        "SELECT " +
        "[Area].[SeqNum]," +
        "[Area].[Area]," +
        "[Area].[InsertedBy]," +
        "[Area].[InsertedDateTime]," +
        "[Area].[LastChangedBy]," +
        "[Area].[LastChangedDateTime] " +
        "FROM [dbo].[Area] WITH(NOLOCK) ";
    }
}
