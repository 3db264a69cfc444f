/*
 * Maps one row of the dbo.ReferalAudit table onto an object that can be loaded, inserted, updated
 * and deleted through SqlCommand objects taken from DbLogon. Each column is held twice: in a
 * public property the caller edits, and in a private underscore field holding the value last read
 * from or written to the database. Save compares the two sets to build an UPDATE that touches only
 * the edited columns, and ResetFromCached copies the fields back over the properties. After a
 * successful insert or update, Refresh re-reads the row through Init, which sets both sets again
 * so they agree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using static Zenlavo.Utility.Utilities;

namespace Zenlavo.Model.Common
{
    public class ReferalAudit : AbstractModel
    {
        /// <summary>
        /// The underscore fields are the snapshot of the last loaded or saved state; only the
        /// constructors, Init and Delete write them, so edits made through the properties or Merge
        /// stay pending until a save and refresh.
        /// </summary>
        private int _seqNum;
        private int _personID;
        private string _pInv_Num;
        private string _relatedInv_Num;
        private int _relatedID;
        private bool _action;
        private Date _date_Created;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Each property is set together with its snapshot field, so a new object starts with no
        /// pending differences and SeqNum 0, which makes it an insert candidate.
        /// </summary>
        public ReferalAudit()
        {
            SeqNum = _seqNum = 0;
            PersonID = _personID = 0;
            PInv_Num = _pInv_Num = "";
            RelatedInv_Num = _relatedInv_Num = "";
            RelatedID = _relatedID = 0;
            Action = _action = false;
            Date_Created = _date_Created = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left at true, SeqNum stays 0 from this(), so saving the copy
        /// inserts a new row instead of updating the source row.
        /// </summary>
        public ReferalAudit(ReferalAudit referalaudit, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() and skips the extra AddOnInit call.
            if (referalaudit != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = referalaudit.SeqNum;
                }
                PersonID = _personID = referalaudit.PersonID;
                PInv_Num = _pInv_Num = referalaudit.PInv_Num;
                RelatedInv_Num = _relatedInv_Num = referalaudit.RelatedInv_Num;
                RelatedID = _relatedID = referalaudit.RelatedID;
                Action = _action = referalaudit.Action;
                Date_Created = _date_Created = referalaudit.Date_Created;
                InsertedBy = _insertedBy = referalaudit.InsertedBy;
                InsertedDateTime = _insertedDateTime = referalaudit.InsertedDateTime;
                LastChangedBy = _lastChangedBy = referalaudit.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = referalaudit.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by both Get overloads; the reader must already be positioned on a row and must have
        /// the column layout of BASE_QUERY.
        /// </summary>
        internal ReferalAudit(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 0 to 10 follow the column order of BASE_QUERY, so adding or reordering a column
        /// there needs the same change here.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            PersonID = _personID = rs.GetInt32(1);
            PInv_Num = _pInv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            RelatedInv_Num = _relatedInv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            RelatedID = _relatedID = rs.GetInt32(4);
            // Action is read as a byte and converted to bool, with false as the value used if the
            // conversion does not succeed.
            Action = _action = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            Date_Created = _date_Created = Date.DateFromString(rs.GetString(6));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>
        /// Only the properties are copied, not the snapshot fields or SeqNum, so this object keeps
        /// its own row identity and the next Save writes every merged value that differs from the
        /// snapshot.
        /// </summary>
        public void Merge(ReferalAudit referalaudit)
        {
            if (referalaudit != null)
            {
                PersonID = referalaudit.PersonID;
                PInv_Num = referalaudit.PInv_Num;
                RelatedInv_Num = referalaudit.RelatedInv_Num;
                RelatedID = referalaudit.RelatedID;
                Action = referalaudit.Action;
                Date_Created = referalaudit.Date_Created;
                InsertedBy = referalaudit.InsertedBy;
                InsertedDateTime = referalaudit.InsertedDateTime;
                LastChangedBy = referalaudit.LastChangedBy;
                LastChangedDateTime = referalaudit.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// Setters marked internal here are filled only from the database or by this class; Save
        /// never writes SeqNum or the four audit columns.
        /// </summary>
        public int SeqNum { get; internal set; }

        public int PersonID { get; set; }

        public string PInv_Num { get; set; }

        public string RelatedInv_Num { get; set; }

        public int RelatedID { get; set; }

        public bool Action { get; set; }

        public Date Date_Created { get; set; }

        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// SeqNum 0 is the marker for a row that has not been stored yet; Delete sets it back to 0
        /// after removing the row.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum.ToString(); }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase; validation errors recorded in the
        /// response stop the SQL from running, and PostSave then does not run either.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator validator = null;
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
                        if (!response.IsError)
                        {
                            // first decides whether a comma goes before each assignment, and
                            // changed records whether any column differs from its snapshot value.
                            bool first = true;
                            bool changed = false;
                            // For example, if only PersonID and Action differ and
                            // LastChangedDateTime is null, the text becomes "UPDATE
                            // [dbo].[ReferalAudit] SET [PersonID]=@PersonID,[Action]=@Action WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime] IS NULL".
                            cmd.CommandText = "UPDATE [dbo].[ReferalAudit] SET ";
                            if (PersonID != _personID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PersonID]=@PersonID";
                                SqlHelper.AddWithValue(cmd, "@PersonID", PersonID);
                                changed = true;
                                first = false;
                            }
                            if (PInv_Num != _pInv_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PInv_Num]=@PInv_Num";
                                SqlHelper.AddWithValue(cmd, "@PInv_Num", SqlDbType.VarChar, PINV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PInv_Num));
                                changed = true;
                                first = false;
                            }
                            if (RelatedInv_Num != _relatedInv_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RelatedInv_Num]=@RelatedInv_Num";
                                SqlHelper.AddWithValue(cmd, "@RelatedInv_Num", SqlDbType.VarChar, RELATEDINV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, RelatedInv_Num));
                                changed = true;
                                first = false;
                            }
                            if (RelatedID != _relatedID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RelatedID]=@RelatedID";
                                SqlHelper.AddWithValue(cmd, "@RelatedID", RelatedID);
                                changed = true;
                                first = false;
                            }
                            if (Action != _action)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Action]=@Action";
                                SqlHelper.AddWithValue(cmd, "@Action", Action);
                                changed = true;
                                first = false;
                            }
                            if (Date_Created != _date_Created)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Date_Created]=@Date_Created";
                                SqlHelper.AddWithValue(cmd, "@Date_Created", Date_Created);
                                changed = true;
                                first = false;
                            }
                            // The WHERE matches the row only while its LastChangedDateTime still
                            // equals the value this object last read, so a row changed elsewhere
                            // since then is not overwritten.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // SQL equality never matches NULL, so a null timestamp needs IS NULL
                            // instead of a parameter.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no column differs, no SQL runs and no refresh happens, but
                            // PostSave is still called.
                            if (changed)
                            {
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Refresh reloads the row through Init, which also resets the
                                    // snapshot so the saved values no longer count as changes.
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
                            // SeqNum and the audit columns are left out of the INSERT; the new
                            // SeqNum comes back as the identity value from the helper.
                            cmd.CommandText = "INSERT INTO [dbo].[ReferalAudit] ([PersonID],[PInv_Num],[RelatedInv_Num],[RelatedID],[Action],[Date_Created]) VALUES (@PersonID,@PInv_Num,@RelatedInv_Num,@RelatedID,@Action,@Date_Created)";
                            SqlHelper.AddWithValue(cmd, "@PersonID", PersonID);
                            SqlHelper.AddWithValue(cmd, "@PInv_Num", SqlDbType.VarChar, PINV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PInv_Num));
                            SqlHelper.AddWithValue(cmd, "@RelatedInv_Num", SqlDbType.VarChar, RELATEDINV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, RelatedInv_Num));
                            SqlHelper.AddWithValue(cmd, "@RelatedID", RelatedID);
                            SqlHelper.AddWithValue(cmd, "@Action", Action);
                            SqlHelper.AddWithValue(cmd, "@Date_Created", Date_Created);
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // SeqNum has to be set before Refresh, because Refresh looks the
                                // row up by SeqNum.
                                SeqNum = result.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If the failure came before a response was built, one is created here so the
                // caller always gets a response carrying the exception.
                LOG.Error<Exception>(ex);
                if (response == null)
                {
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                response.AddResult("Save", ex);
            }
            return response;
        }

        /// <summary>
        /// Returns false and leaves every value unchanged when no row has this SeqNum or when the
        /// query throws; the exception is only logged.
        /// </summary>
        public override bool Refresh()
        {
            bool found = false;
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
                            Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error<Exception>(ex);
                found = false;
            }
            return found;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query throws.
        /// </summary>
        public static ReferalAudit Get(int SeqNum)
        {
            ReferalAudit item = null;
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
                            item = new ReferalAudit(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error<Exception>(ex);
                item = null;
            }
            return item;
        }

        /// <summary>
        /// The IN clause over the given keys is appended by SqlHelper after "WHERE "; the query has
        /// no ORDER BY, so rows come back in whatever order the server returns them, and keys with
        /// no row are left out.
        /// </summary>
        public static List<ReferalAudit> Get(List<int> SeqNum)
        {
            List<ReferalAudit> items = new List<ReferalAudit>();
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
                            items.Add(new ReferalAudit(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error<Exception>(ex);
                // On any error the list is replaced with an empty one, so rows read before the
                // failure are not returned.
                items = new List<ReferalAudit>();
            }
            return items;
        }

        /// <summary>
        /// Discards pending edits, including SeqNum and the audit values, by copying the snapshot
        /// fields back over the properties.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            PersonID = _personID;
            PInv_Num = _pInv_Num;
            RelatedInv_Num = _relatedInv_Num;
            RelatedID = _relatedID;
            Action = _action;
            Date_Created = _date_Created;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes by SeqNum only, without the LastChangedDateTime check that Save applies to
        /// updates.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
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
                        cmd.CommandText = "DELETE FROM [dbo].[ReferalAudit] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", result);
                        // PostDelete is called with the response whether or not the delete itself
                        // reported an error.
                        PostDelete(response);
                        if (!result.IsError)
                        {
                            // Clearing SeqNum makes ExistsInDatabase false, so a later Save
                            // inserts the remaining values as a new row; the other editable
                            // properties are kept.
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
                LOG.Error<Exception>(ex);
                response.AddResult("Delete", ex);
            }
            return response;
        }

        public override string ToString()
        {
            return "ReferalAudit";
        }

        /// <summary>
        /// Equality and the hash code both rest on SeqNum alone, so two different unsaved objects,
        /// both with SeqNum 0, compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ReferalAudit && ((ReferalAudit)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ReferalAudit).FullName);

        /// <summary>
        /// Column name constants for callers that build SQL or refer to columns by name.
        /// </summary>
        public static readonly string TABLE = "ReferalAudit";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PersonID = "PersonID";
        public static readonly string CN_PInv_Num = "PInv_Num";
        public static readonly string CN_RelatedInv_Num = "RelatedInv_Num";
        public static readonly string CN_RelatedID = "RelatedID";
        public static readonly string CN_Action = "Action";
        public static readonly string CN_Date_Created = "Date_Created";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// PINV_NUM_SIZE and RELATEDINV_NUM_SIZE give the VarChar length used when Save binds those
        /// two parameters.
        /// </summary>
        public static readonly int PINV_NUM_SIZE = 8;
        public static readonly int RELATEDINV_NUM_SIZE = 8;
        public static readonly int DATE_CREATED_SIZE = 9;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The trailing space lets callers append a WHERE clause directly; WITH(NOLOCK) reads
        /// without taking shared locks, so a read may see data from transactions that have not
        /// committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ReferalAudit].[SeqNum],[ReferalAudit].[PersonID],[ReferalAudit].[PInv_Num],[ReferalAudit].[RelatedInv_Num],[ReferalAudit].[RelatedID],[ReferalAudit].[Action],[ReferalAudit].[Date_Created],[ReferalAudit].[InsertedBy],[ReferalAudit].[InsertedDateTime],[ReferalAudit].[LastChangedBy],[ReferalAudit].[LastChangedDateTime] FROM [dbo].[ReferalAudit] WITH(NOLOCK) ";
    }
}
