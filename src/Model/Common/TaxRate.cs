/*
 * Maps one row of the TaxRate table to an object and back. Each column has a public property and a
 * private cached copy; the constructors and Init fill both, and Save compares the property against
 * the cache to see what changed. Save issues an UPDATE when LineNum is non-zero and an INSERT
 * otherwise, then calls Refresh so the properties and cache hold what the database now stores.
 * Failures are logged and reported through return values rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;


namespace Zenlavo.Model.Common
{
    public class TaxRate : AbstractModel
    {
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(TaxRate).FullName);

        public static readonly string TABLE = "TaxRate";


        /// <summary>
        /// Column names used to build BASE_QUERY.
        /// </summary>
        public static readonly string CN_LineNum = "LineNum";
        public static readonly string CN_Line = "Line";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int LINE_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;


        /// <summary>
        /// Last values read from or written to the row. The public properties may drift from these
        /// until the next Init, ResetFromCached or Delete, and Save detects an edit to Line by
        /// comparing against _line.
        /// </summary>
        private int _lineNum;
        private String _line;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;


        /// <summary>
        /// Every column starts empty (0, "" or null). LineNum 0 marks the object as not stored, so
        /// saving a fresh instance inserts.
        /// </summary>
        public TaxRate()
            : base()
        {
            LineNum = _lineNum = 0;
            Line = _line = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true the copy keeps LineNum 0, so saving it inserts
        /// a new row. Passing false keeps the source's key, so the copy updates that same row. A
        /// null source gives the same result as the default constructor.
        /// </summary>
        public TaxRate(TaxRate taxrate, bool clearPrimaryKey = true) : this()
        {
            if (taxrate != null)
            {
                if (!clearPrimaryKey)
                    LineNum = _lineNum = taxrate.LineNum;
                Line = _line = taxrate.Line;
                InsertedBy = _insertedBy = taxrate.InsertedBy;
                InsertedDateTime = _insertedDateTime = taxrate.InsertedDateTime;
                LastChangedBy = _lastChangedBy = taxrate.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = taxrate.LastChangedDateTime;
                AddOnInit(false);
            }

        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns are in BASE_QUERY order.
        /// </summary>
        internal TaxRate(SqlDataReader rs): this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Columns are read by position, so indexes 0 to 5 must match the SELECT list in
        /// BASE_QUERY. Setting both the property and the cache means a following Save sees no
        /// change until Line is edited. The date columns go through GetNullableDate so a database
        /// NULL becomes null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            LineNum = _lineNum = rs.GetInt32(0);
            Line = _line = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,3);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,5);
        }

        /// <summary>
        /// Copies everything except LineNum into the properties only and leaves the cache alone.
        /// For example, if the cache holds "A" and the merged Line is "B", the next Save on a
        /// stored row writes "B". The merged LastChangedDateTime becomes the value the UPDATE's
        /// WHERE clause must match.
        /// </summary>
        public void Merge(TaxRate taxrate)
        {
            if (taxrate != null)
            {
                Line = taxrate.Line;
                InsertedBy = taxrate.InsertedBy;
                InsertedDateTime = taxrate.InsertedDateTime;
                LastChangedBy = taxrate.LastChangedBy;
                LastChangedDateTime = taxrate.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// Identity key assigned by the database. Only Line can be set from outside this assembly.
        /// </summary>
        public int LineNum { get; internal set; }
        public String Line { get; set; }
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }


        /// <summary>
        /// Decided only from LineNum being non-zero; no query is made, so a row deleted elsewhere
        /// still reports true here.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return (LineNum == 0 ? false : true);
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
                return LineNum.ToString();
            }
        }

        public override String DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(ret, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!ret.IsError)
                        {
                            // first controls the comma between SET items. Line is the only item
                            // that can be added, so it is always true when used.
                            Boolean first = true;
                            Boolean anythingChanged = false;
                            cmd.CommandText = "UPDATE [dbo].[TaxRate] SET ";
                            // Compares against the value last loaded, not the value from the last
                            // Save call. With the cache at "A" and Line set to "B", the SET list
                            // becomes [Line]=@Line.
                            if (Line != _line)
                            {
                                cmd.CommandText += ((first) ? "" : ",") + "[Line]=@Line";
                                SqlHelper.AddWithValue(cmd, "@Line", System.Data.SqlDbType.VarChar, LINE_SIZE, EvalSqlString(false, true, Line));
                                anythingChanged = true;
                                first = false;
                            }

                            // The WHERE clause also requires LastChangedDateTime to equal the
                            // loaded value, so the UPDATE matches no row if that column has
                            // changed in the database since loading.
                            cmd.CommandText += " WHERE [LineNum]=@LineNum ";
                            SqlHelper.AddWithValue(cmd, "@LineNum", LineNum);
                            // SQL never matches "= NULL", so a null value needs IS NULL instead.
                            if (LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // When Line is unchanged no command runs and no "Save" result is
                            // added, but PostSave still runs below.
                            if (anythingChanged)
                            {
                                SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", res);
                                // Reloads every column, including those this UPDATE does not
                                // write, and resets the cache to match.
                                if (!res.IsError)
                                    Refresh();
                            }

                            PostSave(ret, skipValidation);

                        }
                    }
                    else
                    {

                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ret, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!ret.IsError)
                        {
                            // Only Line is sent. LineNum comes back as the identity, and the other
                            // columns are read afterwards by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[TaxRate] ([Line]) VALUES (@Line)";
                            SqlHelper.AddWithValue(cmd, "@Line", System.Data.SqlDbType.VarChar, LINE_SIZE, EvalSqlString(false, true, Line));
                            SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", res);

                            if (!res.IsError)
                            {
                                // LineNum must be set before Refresh, because Refresh looks the
                                // row up by it.
                                LineNum = res.Identity;
                                Refresh();
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception comes from before the OperationResponseList is created, for
                // example while getting the command, a list is created here to carry it.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", ex);
            }
            return ret;
        }

        /// <summary>
        /// Returns false both when no row has this LineNum and when the query throws. In either
        /// case the caller gets no exception.
        /// </summary>
        public override Boolean Refresh()
        {
            Boolean ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [LineNum]=@LineNum";
                    SqlHelper.AddWithValue(cmd, "@LineNum", LineNum);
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
        /// Returns null both for a missing row and for an error, which is only logged.
        /// </summary>
        public static TaxRate Get(int LineNum)
        {
            TaxRate ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [LineNum]=@LineNum";
                    SqlHelper.AddWithValue(cmd, "@LineNum", LineNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new TaxRate(rs);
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
        /// The helper appends the IN condition on [LineNum] after "WHERE ". Ids with no row are
        /// simply absent from the result. Any error yields an empty list, the same as no matches.
        /// </summary>
        public static List<TaxRate> Get(List<int> LineNum)
        {
            List<TaxRate> ret = new List<TaxRate>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd,"@Param","[LineNum]",LineNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new TaxRate(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = new List<TaxRate>();
            }
            return ret;
        }

        /// <summary>
        /// Discards unsaved edits by copying the cache back into the properties, restoring the
        /// values last loaded or saved.
        /// </summary>
        public void ResetFromCached()
        {
            LineNum = _lineNum;
            Line = _line;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validation runs unless skipped, and PostDelete runs whether or not the DELETE succeeded.
        /// On success LineNum returns to 0, so ExistsInDatabase becomes false. Line is kept, so a
        /// later Save inserts the same text as a new row with a new key.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;


            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!ret.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[TaxRate] WHERE [LineNum]=@LineNum";
                        SqlHelper.AddWithValue(cmd, "@LineNum", LineNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", res);
                        PostDelete(ret);
                        if (!res.IsError)
                        {
                            LineNum = _lineNum = 0;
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
            return "TaxRate";
        }


        /// <summary>
        /// Equality depends on LineNum alone. Two unsaved instances both have 0 and therefore
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is TaxRate && ((TaxRate)obj).LineNum == LineNum;
        }

        /// <summary>
        /// Hashes the same LineNum that Equals compares, so equal objects share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return LineNum.GetHashCode();
        }

        /// <summary>
        /// Static initializers run in textual order, and this one appears after the CN_ fields it
        /// reads. The column order here fixes the indexes Init uses. The trailing space lets
        /// callers append WHERE directly. WITH(NOLOCK) reads without taking shared locks, so
        /// results can include uncommitted changes.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [TaxRate]."
             + "[" + CN_LineNum + "]"
            + ",[TaxRate]." + "[" + CN_Line + "]"
            + ",[TaxRate]." + "[" + CN_InsertedBy + "]"
            + ",[TaxRate]." + "[" + CN_InsertedDateTime + "]"
            + ",[TaxRate]." + "[" + CN_LastChangedBy + "]"
            + ",[TaxRate]." + "[" + CN_LastChangedDateTime + "]"
            + " FROM [dbo].[TaxRate] WITH(NOLOCK) ";



    }
}
