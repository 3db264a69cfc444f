/*
 * Maps one row of the dbo.RXE_LoadLabels table (an identity SeqNum, five label strings and four
 * audit columns) to an object that can be loaded, inserted, updated and deleted. Each column lives
 * twice: in a public property the caller edits, and in a private cached field holding the last
 * loaded or saved value. Save compares the two to write only changed labels. Refresh, run after
 * each successful write, reloads both copies from the row through Init. The reader constructor,
 * Init, Refresh and both Get overloads all depend on BASE_QUERY's column order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
    public class RXE_LoadLabels : AbstractModel
    {
        /// <summary>
        /// Shared by all instances; every catch block in the class logs through it before turning
        /// the exception into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(RXE_LoadLabels).FullName);
        #region Table column and size information

        //NOTE: IF METADATA CHANGES THEN THIS NEEDS TO BE UPDATED!
        public static readonly string TABLE = "RXE_LoadLabels";
        /// <summary>
        /// Column names as they appear in the table; the SQL strings below spell the same names out
        /// literally rather than using these constants.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Label1 = "Label1";
        public static readonly string CN_Label2 = "Label2";
        public static readonly string CN_Label3 = "Label3";
        public static readonly string CN_Label4 = "Label4";
        public static readonly string CN_Label5 = "Label5";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Maximum lengths passed as the VarChar parameter size when labels are written, so each
        /// label parameter is declared as VarChar(20).
        /// </summary>
        public static readonly int LABEL1_SIZE = 20;
        public static readonly int LABEL2_SIZE = 20;
        public static readonly int LABEL3_SIZE = 20;
        public static readonly int LABEL4_SIZE = 20;
        public static readonly int LABEL5_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        //NOTE: IF QUERY CHANGES THEN THIS NEEDS TO BE UPDATED
        internal static string BASE_QUERY = "SELECT [RXE_LoadLabels].[SeqNum],[RXE_LoadLabels].[Label1],[RXE_LoadLabels].[Label2],[RXE_LoadLabels].[Label3],"
            + "[RXE_LoadLabels].[Label4],[RXE_LoadLabels].[Label5],[RXE_LoadLabels].[InsertedBy],[RXE_LoadLabels].[InsertedDateTime],"
            + "[RXE_LoadLabels].[LastChangedBy],[RXE_LoadLabels].[LastChangedDateTime] "
            + "FROM [dbo].[RXE_LoadLabels] WITH(NOLOCK) ";

        #endregion
        // ---------------------------------------------------
        // Cached values
        // ---------------------------------------------------
        #region Cached values

        private int _seqNum;
        /// <summary>
        /// Snapshot of the values last read from or written to the database. Save's change tests,
        /// ResetFromCached and the after-delete reset all read or write these, so any code that
        /// loads a row must set both the property and its field.
        /// </summary>
        private string _label1;
        private string _label2;
        private string _label3;
        private string _label4;
        private string _label5;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion
        // ---------------------------------------------------
        // Constructor
        // ---------------------------------------------------
        #region Constructor

        public RXE_LoadLabels()
        {
            // Defaults for an unsaved record: SeqNum 0 makes ExistsInDatabase false, so a Save on
            // a new instance inserts.
            SeqNum = _seqNum = 0;
            Label1 = _label1 = "";
            Label2 = _label2 = "";
            Label3 = _label3 = "";
            Label4 = _label4 = "";
            Label5 = _label5 = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // The default constructor passes true here, while the copy, reader and Merge paths
            // pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left at true the copy keeps SeqNum 0, so saving it inserts a new
        /// row instead of updating the source's row; passing false copies the key so the copy
        /// updates the same row.
        /// </summary>
        public RXE_LoadLabels(RXE_LoadLabels rxe_loadlabels, bool clearPrimaryKey = true)
        : this()
        {
            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (rxe_loadlabels != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = rxe_loadlabels.SeqNum;
                }
                Label1 = _label1 = rxe_loadlabels.Label1;
                Label2 = _label2 = rxe_loadlabels.Label2;
                Label3 = _label3 = rxe_loadlabels.Label3;
                Label4 = _label4 = rxe_loadlabels.Label4;
                Label5 = _label5 = rxe_loadlabels.Label5;
                InsertedBy = _insertedBy = rxe_loadlabels.InsertedBy;
                InsertedDateTime = _insertedDateTime = rxe_loadlabels.InsertedDateTime;
                LastChangedBy = _lastChangedBy = rxe_loadlabels.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = rxe_loadlabels.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Reached only from Get, on a reader already advanced to a row produced by BASE_QUERY.
        /// </summary>
        internal RXE_LoadLabels(SqlDataReader rs)
        : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so positions 0 to 9 must match the column order in BASE_QUERY.
        /// GetString throws on a database NULL in ordinals 1 to 6 and 8, while the two dates go
        /// through GetNullableDate into DateTime? fields. Setting the cached fields as well marks
        /// the loaded values as unchanged for the next Save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Label1 = _label1 = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Label2 = _label2 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Label3 = _label3 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Label4 = _label4 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Label5 = _label5 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(7);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(9);
        }

        #endregion
        // ---------------------------------------------------
        // Methods
        // ---------------------------------------------------
        #region Methods

        public void Merge(RXE_LoadLabels rxe_loadlabels)
        {
            // Only the properties are overwritten; the cached fields keep their old values, so
            // labels that differ from the last loaded ones are written by the next Save. SeqNum is
            // never taken from the argument, so the merge always targets this instance's own row.
            if (rxe_loadlabels != null)
            {
                Label1 = rxe_loadlabels.Label1;
                Label2 = rxe_loadlabels.Label2;
                Label3 = rxe_loadlabels.Label3;
                Label4 = rxe_loadlabels.Label4;
                Label5 = rxe_loadlabels.Label5;
                InsertedBy = rxe_loadlabels.InsertedBy;
                InsertedDateTime = rxe_loadlabels.InsertedDateTime;
                LastChangedBy = rxe_loadlabels.LastChangedBy;
                LastChangedDateTime = rxe_loadlabels.LastChangedDateTime;
            }

            // Runs even when the argument is null.
            AddOnInit(false);
        }

        // ---------------------------------------------------
        // Properties
        // ---------------------------------------------------
        #region Properties
        public int SeqNum
        {
            get;
            // Internal setter: outside the assembly the key changes only through Save, Delete or
            // the constructors.
            internal set;
        }
        public string Label1
        {
            get;
            // Label1 to Label5 are the only columns Save ever writes; values longer than
            // LABEL1_SIZE to LABEL5_SIZE go through a VarChar parameter of that size.
            set;
        }
        public string Label2
        {
            get;
            set;
        }
        public string Label3
        {
            get;
            set;
        }
        public string Label4
        {
            get;
            set;
        }
        public string Label5
        {
            get;
            set;
        }
        public string InsertedBy
        {
            get;
            // The audit columns have internal setters and are never sent in an INSERT or UPDATE;
            // they get their values only from rows read back by Init.
            internal set;
        }
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }
        public string LastChangedBy
        {
            get;
            internal set;
        }
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }
        #endregion
        // ---------------------------------------------------
        // Boilerplate
        // ---------------------------------------------------
        #region Boilerplate
        public override bool ExistsInDatabase
        {
            // A zero key means the object has no row yet; every routine that clears the key uses 0
            // to mean unsaved.
            get
            {
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                // Always the opposite of ExistsInDatabase, so Save's branch choice can be read
                // from either.
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved record reports "0".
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
        /// Returns the response list instead of throwing; validation failures, SQL errors and
        /// exceptions all appear inside it.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            IDataValidator dataValidator = null;
            try
            {
                // One command object is built per call and disposed at the end, on both the update
                // and insert paths.
                using (var sql = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            // Validation runs after PreSave, so PreSave can change values before
                            // they are checked; skipValidation leaves ret.Validation unset.
                            dataValidator = GetDataValidator();
                            ret.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // When ret reports an error, neither the SQL nor PostSave runs and ret
                        // goes back with the validation result.
                        if (!ret.IsError)
                        {
                            bool first = true;
                            bool needsUpdate = false;
                            sql.CommandText = "UPDATE [dbo].[RXE_LoadLabels] SET ";
                            // String inequality against the cached value: a label set back to its
                            // loaded value counts as unchanged, while a null compared with ""
                            // counts as changed.
                            if (Label1 != _label1)
                            {
                                // first starts true and turns false after the first column,
                                // so only later columns get a leading comma. For example, if
                                // Label2 and Label4 changed, the text becomes "SET
                                // [Label2]=@Label2,[Label4]=@Label4".
                                sql.CommandText += (first ? "" : ",") + "[Label1]=@Label1";
                                SqlHelper.AddWithValue(sql, "@Label1", System.Data.SqlDbType.VarChar, LABEL1_SIZE, EvalSqlString(false, true, Label1));
                                needsUpdate = true;
                                first = false;
                            }
                            if (Label2 != _label2)
                            {
                                sql.CommandText += (first ? "" : ",") + "[Label2]=@Label2";
                                SqlHelper.AddWithValue(sql, "@Label2", System.Data.SqlDbType.VarChar, LABEL2_SIZE, EvalSqlString(false, true, Label2));
                                needsUpdate = true;
                                first = false;
                            }
                            if (Label3 != _label3)
                            {
                                sql.CommandText += (first ? "" : ",") + "[Label3]=@Label3";
                                SqlHelper.AddWithValue(sql, "@Label3", System.Data.SqlDbType.VarChar, LABEL3_SIZE, EvalSqlString(false, true, Label3));
                                needsUpdate = true;
                                first = false;
                            }
                            if (Label4 != _label4)
                            {
                                sql.CommandText += (first ? "" : ",") + "[Label4]=@Label4";
                                SqlHelper.AddWithValue(sql, "@Label4", System.Data.SqlDbType.VarChar, LABEL4_SIZE, EvalSqlString(false, true, Label4));
                                needsUpdate = true;
                                first = false;
                            }
                            if (Label5 != _label5)
                            {
                                sql.CommandText += (first ? "" : ",") + "[Label5]=@Label5";
                                SqlHelper.AddWithValue(sql, "@Label5", System.Data.SqlDbType.VarChar, LABEL5_SIZE, EvalSqlString(false, true, Label5));
                                needsUpdate = true;
                                first = false;
                            }

                            // The WHERE clause is appended even when no label changed; in that
                            // case the command text is built but never run.
                            sql.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sql, "@SeqNum", SeqNum);

                            // Optimistic concurrency: the row matches only if its
                            // LastChangedDateTime still equals the value this object loaded. If
                            // another writer changed the row since then, the WHERE matches
                            // nothing. A record loaded with a NULL timestamp needs the IS NULL
                            // form, because "= NULL" never matches in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                sql.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sql.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sql, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed label, no command is sent, no "Save" result is added
                            // and no refresh happens, but PostSave still runs below.
                            if (needsUpdate)
                            {
                                //Run update
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sql, 1);
                                // The result is recorded before it is checked, so callers see
                                // failed updates in ret as well.
                                ret.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Reloads every column, including the audit values and the new
                                    // LastChangedDateTime, and resets the cached fields. The next
                                    // Save then sees no changes and carries the fresh timestamp in
                                    // its WHERE clause. Refresh's false return is not checked
                                    // here.
                                    Refresh();
                                }
                            }

                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path: only the five labels are supplied; SeqNum and the audit
                        // columns are left to the database.
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            ret.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!ret.IsError)
                        {
                            // All five labels are always sent, including empty strings, unlike the
                            // update path which sends only changed ones.
                            sql.CommandText = "INSERT INTO [dbo].[RXE_LoadLabels] "
                            + "([Label1],[Label2],[Label3],[Label4],[Label5]) "
                            + "VALUES (@Label1,@Label2,@Label3,@Label4,@Label5)";
                            SqlHelper.AddWithValue(sql, "@Label1", System.Data.SqlDbType.VarChar, LABEL1_SIZE, EvalSqlString(false, true, Label1));
                            SqlHelper.AddWithValue(sql, "@Label2", System.Data.SqlDbType.VarChar, LABEL2_SIZE, EvalSqlString(false, true, Label2));
                            SqlHelper.AddWithValue(sql, "@Label3", System.Data.SqlDbType.VarChar, LABEL3_SIZE, EvalSqlString(false, true, Label3));
                            SqlHelper.AddWithValue(sql, "@Label4", System.Data.SqlDbType.VarChar, LABEL4_SIZE, EvalSqlString(false, true, Label4));
                            SqlHelper.AddWithValue(sql, "@Label5", System.Data.SqlDbType.VarChar, LABEL5_SIZE, EvalSqlString(false, true, Label5));
                            
                            //Run insert with identity
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sql);
                            ret.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The new identity becomes the key before Refresh, since Refresh
                                // looks the row up by SeqNum. Once set, ExistsInDatabase turns
                                // true and a later Save takes the update path.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }

                            // Runs after a failed insert as well as a successful one, as long as
                            // validation passed.
                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // ret is still null only if the exception came before either branch created it,
                // for example while getting the command.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", ex);
            }

            return ret;
        }

        /// <summary>
        /// Returns true only if a row with the current SeqNum was found and loaded. A missing row
        /// or an exception returns false and leaves every property and cached field as it was.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space so the WHERE clause can be appended directly.
                    // Its NOLOCK hint lets the read see rows that other transactions have not yet
                    // committed.
                    sql.CommandText = BASE_QUERY
                    + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sql, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = sql.ExecuteReader())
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
        /// Returns null both when no row has this key and when the query throws, so callers cannot
        /// tell the two apart from the result.
        /// </summary>
        public static RXE_LoadLabels Get(int SeqNum)
        {
            RXE_LoadLabels ret = null;
            try
            {
                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    sql.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sql, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = sql.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Only the first row is read; SeqNum is matched exactly, so at most
                            // one row is expected.
                            ret = new RXE_LoadLabels(rs);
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

        public static List<RXE_LoadLabels> Get(List<int> SeqNum)
        {
            List<RXE_LoadLabels> ret = new List<RXE_LoadLabels>();
            try
            {
                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    sql.CommandText = BASE_QUERY+"WHERE ";
                    sql.AddSqlInClause<int>("@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = sql.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes its own object through the reader constructor, with
                            // its cached fields set from the row.
                            ret.Add(new RXE_LoadLabels(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On an exception any rows read so far are discarded, so an error looks like an
                // empty result.
                ret = new List<RXE_LoadLabels>();
            }

            return ret;
        }

        /// <summary>
        /// Discards unsaved edits by copying the last loaded or saved values back into the
        /// properties, including SeqNum and the audit columns; nothing is read from the database.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Label1 = _label1;
            Label2 = _label2;
            Label3 = _label3;
            Label4 = _label4;
            Label5 = _label5;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, ret is created before the try block, so the catch never needs a null check.
        /// PreSave-style hooks are not called on this path.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    // Validation runs before any SQL, and an error result skips the delete and
                    // PostDelete alike.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        ret.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!ret.IsError)
                    {
                        sql.CommandText = "DELETE FROM [dbo].[RXE_LoadLabels] "
                        + "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(sql, "@SeqNum", SeqNum);
                        //Run delete
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sql);
                        ret.AddResult("Delete", sqlResponse);

                        // Runs whether or not the DELETE succeeded, after its result was added to
                        // ret.
                        PostDelete(ret);

                        //Reset the database references
                        if (!sqlResponse.IsError)
                        {
                            // After a successful delete the key and audit values are cleared, but
                            // the labels stay. A later Save therefore inserts a new row with the
                            // same labels and gets a new SeqNum.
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

        public override string ToString()
        {
            // Always the table name and never row data, so log output built from ToString does not
            // tell records apart.
            return "RXE_LoadLabels";
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj is RXE_LoadLabels)
            {
                // Equality is by key only: two unsaved records (both SeqNum 0) are equal even if
                // their labels differ, and loaded copies of one row are equal.
                return ((RXE_LoadLabels)obj).SeqNum == SeqNum;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // Follows SeqNum, so the hash changes when an insert assigns the identity or a delete
            // clears it; an object kept in a hash set across those calls can no longer be found
            // there.
            return SeqNum.GetHashCode();
        }
        #endregion
        #endregion
    }
}
