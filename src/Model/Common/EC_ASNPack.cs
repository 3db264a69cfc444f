/*
 * Maps one row of the EC_ASNPack table onto an object and keeps two copies of every column: the
 * public properties the caller edits, and private fields holding the values last loaded or saved.
 * Init reads a row by column position into both copies; the reader constructor, Refresh and the
 * Get methods use it. Save compares the properties with the private fields so an UPDATE writes
 * only changed columns, and it updates only while the row's LastChangedDateTime still matches. A
 * row with no SeqNum is INSERTed instead, and its new identity becomes SeqNum. After a successful
 * write, Refresh reloads the row so both copies agree again, and Delete removes the row by SeqNum
 * and returns the object to the unsaved state.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public class EC_ASNPack : AbstractModel
    {
        /// <summary>
        /// Exceptions caught in Save, Refresh, Get and Delete are logged here and not rethrown, so
        /// callers see failures only through return values or response results.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_ASNPack).FullName);

        #region [ Constants ]

        /// <summary>
        /// Returned by ToString and DefaultFriendlyName; the SQL text below writes the table name
        /// out literally, so renaming the table means editing those strings too.
        /// </summary>
        public static readonly string TABLE = "EC_ASNPack";

        public static readonly string CN_SeqNum = "SeqNum";

        public static readonly string CN_HeaderSeqNum = "HeaderSeqNum";

        public static readonly string CN_OrderSeqNum = "OrderSeqNum";

        public static readonly string CN_HL_IDNum = "HL_IDNum";

        public static readonly string CN_HL_ParentNum = "HL_ParentNum";

        public static readonly string CN_Barcode = "Barcode";

        public static readonly string CN_InsertedBy = "InsertedBy";

        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        public static readonly string CN_LastChangedBy = "LastChangedBy";

        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Passed as the VarChar parameter length when HL_IDNum is written in Save, for both the
        /// UPDATE and the INSERT paths.
        /// </summary>
        public static readonly int HL_IDNUM_SIZE = 12;

        public static readonly int HL_PARENTNUM_SIZE = 12;

        public static readonly int BARCODE_SIZE = 48;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion [ Constants ]

        #region [ Current (Private) Values ]

        /// <summary>
        /// These fields hold the values last read from or written to the database. Save treats any
        /// property that differs from its field as a changed column, and ResetFromCached copies
        /// them back. Every load assigns the property and its field together so a freshly loaded
        /// object has no changes.
        /// </summary>
        private int _seqNum;

        private int _headerSeqNum;

        private int _orderSeqNum;

        private string _hL_IDNum;

        private string _hL_ParentNum;

        private string _barcode;

        private string _insertedBy;

        private DateTime? _insertedDateTime;

        private string _lastChangedBy;

        private DateTime? _lastChangedDateTime;

        #endregion [ Current (Private) Values ]

        #region [ Constructors ]

        /// <summary>
        /// SeqNum 0 marks the object as not yet stored, so Save on a new instance takes the INSERT
        /// path. Strings start empty and dates start null.
        /// </summary>
        public EC_ASNPack()
        {
            SeqNum = _seqNum = 0;
            HeaderSeqNum = _headerSeqNum = 0;
            OrderSeqNum = _orderSeqNum = 0;
            HL_IDNum = _hL_IDNum = "";
            HL_ParentNum = _hL_ParentNum = "";
            Barcode = _barcode = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
        /// new row and leaves the source row alone. A null source leaves the defaults from this()
        /// in place and skips the AddOnInit(false) call.
        /// </summary>
        public EC_ASNPack(EC_ASNPack ec_asnpack, bool clearPrimaryKey = true)
            : this()
        {
            if (ec_asnpack != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ec_asnpack.SeqNum;
                }
                HeaderSeqNum = _headerSeqNum = ec_asnpack.HeaderSeqNum;
                OrderSeqNum = _orderSeqNum = ec_asnpack.OrderSeqNum;
                HL_IDNum = _hL_IDNum = ec_asnpack.HL_IDNum;
                HL_ParentNum = _hL_ParentNum = ec_asnpack.HL_ParentNum;
                Barcode = _barcode = ec_asnpack.Barcode;
                InsertedBy = _insertedBy = ec_asnpack.InsertedBy;
                InsertedDateTime = _insertedDateTime = ec_asnpack.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ec_asnpack.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ec_asnpack.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns are in BASE_QUERY order, as
        /// Get does after rs.Read() returns true.
        /// </summary>
        internal EC_ASNPack(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 0 to 9 follow the column list in BASE_QUERY, so reordering that SELECT changes
        /// which value lands in which property. String columns are read with GetString, which
        /// throws on a database NULL, while the two date columns go through GetNullableDate and may
        /// be null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            HeaderSeqNum = _headerSeqNum = rs.GetInt32(1);
            OrderSeqNum = _orderSeqNum = rs.GetInt32(2);
            HL_IDNum = _hL_IDNum = rs.GetString(3).EvalStringIgnoreTab();
            HL_ParentNum = _hL_ParentNum = rs.GetString(4).EvalStringIgnoreTab();
            Barcode = _barcode = rs.GetString(5).EvalStringIgnoreTab();
            InsertedBy = _insertedBy = rs.GetString(6).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(7);
            LastChangedBy = _lastChangedBy = rs.GetString(8).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(9);
        }

        #endregion [ Constructors ]

        /// <summary>
        /// Only the public properties are copied and the private fields are left as they were, so
        /// every merged value that differs shows up as a changed column on the next Save. SeqNum is
        /// not copied, so the target keeps pointing at its own row.
        /// </summary>
        public void Merge(EC_ASNPack ec_asnpack)
        {
            if (ec_asnpack != null)
            {
                HeaderSeqNum = ec_asnpack.HeaderSeqNum;
                OrderSeqNum = ec_asnpack.OrderSeqNum;
                HL_IDNum = ec_asnpack.HL_IDNum;
                HL_ParentNum = ec_asnpack.HL_ParentNum;
                Barcode = ec_asnpack.Barcode;
                InsertedBy = ec_asnpack.InsertedBy;
                InsertedDateTime = ec_asnpack.InsertedDateTime;
                LastChangedBy = ec_asnpack.LastChangedBy;
                LastChangedDateTime = ec_asnpack.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #region [ Properties ]

        /// <summary>
        /// The identity key; only code in this assembly can set it, as Save does with the identity
        /// returned by an insert.
        /// </summary>
        public int SeqNum { get; internal set; }

        public int HeaderSeqNum { get; set; }

        public int OrderSeqNum { get; set; }

        public string HL_IDNum { get; set; }

        public string HL_ParentNum { get; set; }

        public string Barcode { get; set; }

        /// <summary>
        /// These audit values come only from the database through Init. Save never writes them, so
        /// changing them in memory has no effect on the row.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// SeqNum 0 is the "not stored" marker that Save, and the catch block that builds a
        /// fallback response, use to choose between update and insert.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        public override bool IsInsert { get { return !ExistsInDatabase; } }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName { get { return TABLE; } }

        #endregion [ Properties ]

        #region [ Database Operations ]

        #region [ Save ]

        /// <summary>
        /// Follows the same sequence on both branches: create the response, call PreSave, validate
        /// unless skipped, and run SQL only if the response has no error yet. PostSave runs after
        /// the write, or without one when the UPDATE found nothing to change.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            var validator = null as IDataValidator;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    #region [ UPDATE ]

                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);

                        //Validate
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!response.IsError)
                        {
                            // first decides whether a comma goes before the next assignment, and
                            // dirty decides whether the command runs at all. For example, if only
                            // Barcode changed, the text becomes "UPDATE [dbo].[EC_ASNPack] SET
                            // [Barcode]=@Barcode WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            var first = true;
                            var dirty = false;

                            cmd.CommandText = "UPDATE [dbo].[EC_ASNPack] SET ";
                            if (HeaderSeqNum != _headerSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HeaderSeqNum]=@HeaderSeqNum";
                                SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", HeaderSeqNum);
                                dirty = true;
                                first = false;
                            }

                            if (OrderSeqNum != _orderSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OrderSeqNum]=@OrderSeqNum";
                                SqlHelper.AddWithValue(cmd, "@OrderSeqNum", OrderSeqNum);
                                dirty = true;
                                first = false;
                            }

                            // String != in C# compares contents, so assigning an equal string does
                            // not make the column dirty.
                            if (HL_IDNum != _hL_IDNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HL_IDNum]=@HL_IDNum";
                                SqlHelper.AddWithValue(cmd, "@HL_IDNum", System.Data.SqlDbType.VarChar, HL_IDNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, HL_IDNum));
                                dirty = true;
                                first = false;
                            }

                            if (HL_ParentNum != _hL_ParentNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HL_ParentNum]=@HL_ParentNum";
                                SqlHelper.AddWithValue(cmd, "@HL_ParentNum", System.Data.SqlDbType.VarChar, HL_PARENTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, HL_ParentNum));
                                dirty = true;
                                first = false;
                            }

                            if (Barcode != _barcode)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Barcode]=@Barcode";
                                SqlHelper.AddWithValue(cmd, "@Barcode", System.Data.SqlDbType.VarChar, BARCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Barcode));
                                dirty = true;
                                first = false;
                            }


                            // The WHERE clause is added even when nothing is dirty; the command
                            // text is then never executed.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // The row is updated only while its LastChangedDateTime still equals
                            // the value this object loaded. If another writer changed the row
                            // since, no row matches. A null value needs IS NULL because "= NULL"
                            // never matches in SQL.
                            if (LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, no SQL runs and no "Save" result is added,
                            // but PostSave is still called.
                            if (dirty)
                            {
                                var result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", result);

                                if (!result.IsError)
                                {
                                    // Reloading overwrites both the properties and the private
                                    // fields, so the object is clean again and holds the row's new
                                    // LastChangedDateTime for the next concurrency check.
                                    // Refresh's return value is not checked here.
                                    Refresh(); //get the lastchangeddatetime
                                }
                            }
                            PostSave(response, skipValidation);
                        }
                    }

                    #endregion [ UPDATE ]

                    #region [ INSERT ]

                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);

                        //Validate
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // Only the five data columns are supplied. SeqNum and the audit
                            // columns are not set here, and the Refresh after the insert reads
                            // back whatever the row holds for them.
                            cmd.CommandText = @"INSERT INTO [dbo].[EC_ASNPack] ([HeaderSeqNum],[OrderSeqNum],[HL_IDNum],[HL_ParentNum],[Barcode]) VALUES (@HeaderSeqNum,@OrderSeqNum,@HL_IDNum,@HL_ParentNum,@Barcode)";

                            SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", HeaderSeqNum);
                            SqlHelper.AddWithValue(cmd, "@OrderSeqNum", OrderSeqNum);
                            SqlHelper.AddWithValue(cmd, "@HL_IDNum", System.Data.SqlDbType.VarChar, HL_IDNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, HL_IDNum));
                            SqlHelper.AddWithValue(cmd, "@HL_ParentNum", System.Data.SqlDbType.VarChar, HL_PARENTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, HL_ParentNum));
                            SqlHelper.AddWithValue(cmd, "@Barcode", System.Data.SqlDbType.VarChar, BARCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Barcode));


                            var result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", result);

                            if (!result.IsError)
                            {
                                // SeqNum has to be set before Refresh, because Refresh selects by
                                // SeqNum and would find nothing with 0.
                                SeqNum = result.Identity;
                                Refresh(); //get the lastchangeddatetime
                            }
                            PostSave(response, skipValidation);
                        }
                    }

                    #endregion [ INSERT ]
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception is thrown before response is assigned, a response is created
                // here.
                if (response == null)
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is recorded as the "Save" result, so the caller gets an error
                // response instead of an exception.
                response.AddResult("Save", ex);
            }

            return response;
        }

        #endregion [ Save ]

        #region [ Refresh ]

        /// <summary>
        /// Returns false, leaving the object unchanged, when no row has this SeqNum (for instance 0
        /// or a deleted row) or when the query throws.
        /// </summary>
        public override bool Refresh()
        {
            var success = false;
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
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                success = false;
            }
            return success;
        }

        #endregion [ Refresh ]

        #region [ Get ]

        /// <summary>
        /// Returns null both when no row matches and when the query fails, so a null result does
        /// not tell the two apart.
        /// </summary>
        public static EC_ASNPack Get(int SeqNum)
        {
            var page = null as EC_ASNPack;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                        if (rs.Read())
                            page = new EC_ASNPack(rs);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                page = null;
            }
            return page;
        }

        /// <summary>
        /// The list of keys becomes an IN condition on SeqNum through AddSqlInClause. Any exception
        /// discards rows already read and returns an empty list. Without an ORDER BY, rows need not
        /// come back in the order of the keys.
        /// </summary>
        public static List<EC_ASNPack> Get(List<int> SeqNum)
        {
            var list = new List<EC_ASNPack>();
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
                            list.Add(new EC_ASNPack(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = new List<EC_ASNPack>();
            }
            return list;
        }

        #endregion [ Get ]

        #region [ ResetFromCached ]

        /// <summary>
        /// Discards unsaved edits by restoring every property, including SeqNum, to the values last
        /// loaded or saved.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            HeaderSeqNum = _headerSeqNum;
            OrderSeqNum = _orderSeqNum;
            HL_IDNum = _hL_IDNum;
            HL_ParentNum = _hL_ParentNum;
            Barcode = _barcode;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        #endregion [ ResetFromCached ]

        #region [ Delete ]

        /// <summary>
        /// The column order here must match the ordinals read in Init. The trailing space lets
        /// callers append a WHERE clause directly, and WITH(NOLOCK) lets SQL Server return rows
        /// from transactions that have not committed yet.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [EC_ASNPack].[SeqNum],[EC_ASNPack].[HeaderSeqNum],[EC_ASNPack].[OrderSeqNum],[EC_ASNPack].[HL_IDNum],[EC_ASNPack].[HL_ParentNum],[EC_ASNPack].[Barcode],[EC_ASNPack].[InsertedBy],[EC_ASNPack].[InsertedDateTime],[EC_ASNPack].[LastChangedBy],[EC_ASNPack].[LastChangedDateTime] FROM [dbo].[EC_ASNPack] WITH(NOLOCK) ";

        /// <summary>
        /// Validation can stop the delete before any SQL runs. PostDelete is called before the key
        /// is cleared, so it still sees the deleted row's SeqNum.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            var response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            var validator = null as IDataValidator;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    //Validate
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[EC_ASNPack] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        var result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

                        response.AddResult("Delete", result);

                        PostDelete(response);

                        if (!result.IsError)
                        {
                            // After a successful delete the key and audit values are reset, so
                            // ExistsInDatabase becomes false. The data columns are kept, so a
                            // later Save inserts them as a new row.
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
                response.AddResult("Delete", ex);
            }
            return response;
        }

        #endregion [ Delete ]

        #endregion [ Database Operations ]

        #region [ Miscellaneous ]

        /// <summary>
        /// Returns the table name for every instance, not anything that identifies the row.
        /// </summary>
        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Equality depends only on SeqNum, so two unsaved objects, both with SeqNum 0, compare
        /// equal whatever their other values. GetHashCode uses the same key, so the two methods
        /// stay consistent.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            return obj != null && obj is EC_ASNPack && ((EC_ASNPack)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion [ Miscellaneous ]
    }
}
