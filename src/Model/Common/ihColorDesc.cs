using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A row in the table ihColorDesc.
    /// </summary>
    public class ihColorDesc : AbstractModel
    {
        #region Private Class Members

        private int _cOLORSEQNUM;
        private int _sEQNUM;
        private string _pRIVATECOLOR;
        private string _cOLORDESC;
        private int? _rEORDERLEVEL;
        private int? _rEORDERQTY;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ihColorDesc).FullName);

        #endregion Private Class Members

        #region Constructor(s)

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ihColorDesc() : base()
        {
            // Every property and its cached field start with the same value. An update writes only
            // the properties that differ from their cached field.
            COLORSEQNUM = _cOLORSEQNUM = 0;
            SEQNUM = _sEQNUM = 0;
            PRIVATECOLOR = _pRIVATECOLOR = String.Empty;
            COLORDESC = _cOLORDESC = null;
            REORDERLEVEL = _rEORDERLEVEL = null;
            REORDERQTY = _rEORDERQTY = null;
            InsertedBy = _insertedBy = String.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = String.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor. "Clones" the entire instance of 'ihColorDesc'.
        /// </summary>
        /// <param name="ihcolordesc">A instance of ihColorDesc</param>
        /// <param name="clearPrimaryKey">If TRUE, all values will be copied except the primary key, and 'ExistsInDatabase' will
        ///									return FALSE. If false, all values are copied and ExistsInDatabase will equal the value in 'ihcolordesc'.</param>
        public ihColorDesc(ihColorDesc ihcolordesc, bool clearPrimaryKey = true) : this()
        {
            if (ihcolordesc != null)
            {
                if (!clearPrimaryKey)
                {
                    // With clearPrimaryKey left true, COLORSEQNUM stays 0, so ExistsInDatabase is
                    // false and Save inserts a new row.
                    COLORSEQNUM = _cOLORSEQNUM = ihcolordesc.COLORSEQNUM;
                }
                // The cached fields are copied along with the properties, so the copy counts as
                // unchanged against the source's values.
                SEQNUM = _sEQNUM = ihcolordesc.SEQNUM;
                PRIVATECOLOR = _pRIVATECOLOR = ihcolordesc.PRIVATECOLOR;
                COLORDESC = _cOLORDESC = ihcolordesc.COLORDESC;
                REORDERLEVEL = _rEORDERLEVEL = ihcolordesc.REORDERLEVEL;
                REORDERQTY = _rEORDERQTY = ihcolordesc.REORDERQTY;
                InsertedBy = _insertedBy = ihcolordesc.InsertedBy;
                InsertedDateTime = _insertedDateTime = ihcolordesc.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ihcolordesc.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ihcolordesc.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor, copies the non-composite primary key values from the SqlDataReader to the object.
        /// </summary>
        /// <param name="rs">A SqlDataReader containing the non-composite primary key values.</param>
        internal ihColorDesc(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        #region Initialization via SqlDataReader

        /// <summary>
        /// Initializes this object's members from a SqlDataReader.
        /// </summary>
        /// <param name="rs">SqlDataReader containing values to initialize this object with.</param>
        private void Init(SqlDataReader rs)
        {
            // The ordinals 0 to 9 follow the column order in BASE_QUERY. Reordering that select
            // list without changing these indexes would read the wrong columns.
            COLORSEQNUM = _cOLORSEQNUM = rs.GetInt32(0);
            SEQNUM = _sEQNUM = rs.GetInt32(1);
            // PRIVATECOLOR, InsertedBy and LastChangedBy are read with GetString, which throws on
            // a database NULL. The other columns go through the nullable helpers.
            PRIVATECOLOR = _pRIVATECOLOR = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            COLORDESC = _cOLORDESC = SqlHelper.GetNullableString(rs, 3);
            REORDERLEVEL = _rEORDERLEVEL = SqlHelper.GetNullableInt(rs, 4);
            REORDERQTY = _rEORDERQTY = SqlHelper.GetNullableInt(rs, 5);
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        #endregion Initialization via SqlDataReader

        /// <summary>
        /// Only the properties are copied, not the cached fields or the key. The merged values
        /// therefore show up as changes on the next update. The audit values are copied too, but an
        /// update never writes them.
        /// </summary>
        public void Merge(ihColorDesc ihcolordesc)
        {
            if (ihcolordesc != null)
            {
                SEQNUM = ihcolordesc.SEQNUM;
                PRIVATECOLOR = ihcolordesc.PRIVATECOLOR;
                COLORDESC = ihcolordesc.COLORDESC;
                REORDERLEVEL = ihcolordesc.REORDERLEVEL;
                REORDERQTY = ihcolordesc.REORDERQTY;
                InsertedBy = ihcolordesc.InsertedBy;
                InsertedDateTime = ihcolordesc.InsertedDateTime;
                LastChangedBy = ihcolordesc.LastChangedBy;
                LastChangedDateTime = ihcolordesc.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion Constructor(s)

        #region Public Properties

        #region Database Table Column Properties

        /// <summary>
        /// Gets and sets the value of 'COLORSEQNUM'.
        /// </summary>
        public int COLORSEQNUM { get; internal set; }

        /// <summary>
        /// Gets and sets the value of 'SEQNUM'.
        /// </summary>
        public int SEQNUM { get; set; }

        /// <summary>
        /// Gets and sets the value of 'PRIVATECOLOR'.
        /// </summary>
        public string PRIVATECOLOR { get; set; }

        /// <summary>
        /// Gets and sets the value of 'COLORDESC'.
        /// </summary>
        public string COLORDESC { get; set; }

        /// <summary>
        /// Gets and sets the value of 'REORDERLEVEL'.
        /// </summary>
        public int? REORDERLEVEL { get; set; }

        /// <summary>
        /// Gets and sets the value of 'REORDERQTY'.
        /// </summary>
        public int? REORDERQTY { get; set; }

        /// <summary>
        /// Gets and sets the value of 'InsertedBy'.
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Gets and sets the value of 'InsertedDateTime'.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Gets and sets the value of 'LastChangedBy'.
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Gets and sets the value of 'LastChangedDateTime'.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion Database Table Column Properties

        #region Other Public Properties

        /// <summary>
        /// Gets whether or not this object will insert a new row, or update an existing row, if 'Save()' is called.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // This depends only on the key being nonzero. For example, an object whose key was
                // cleared by Delete reports true here.
                return !ExistsInDatabase;
            }
        }

        #endregion Other Public Properties

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns a User Friendly identity for the object instance.
        /// </summary>
        /// <returns>The the object instance identity in the form of a string.</returns>
        [JsonIgnore, IgnoreDataMember()]
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The identity is just the key, so every unsaved instance shows "0".
                return COLORSEQNUM.ToString();
            }
        }

        /// <summary>
        /// Provides a very user friendly name for this class (e.g., Known By, Address, Center Contact). Used when throwing errors.
        /// </summary>
        [JsonIgnore, IgnoreDataMember()]
        public override string DefaultFriendlyName
        {
            get
            {
                return ihColorDesc.TABLE;
            }
        }

        /// <summary>
        /// Saves this instance of the object regardless of whether it 'ExistsInDatabase'.
        /// If the primary key is 0, an insert is performed. If the primary key is greater than
        /// 0, an update is performed.
        ///
        /// In either event, this object is validated prior to executing.
        /// </summary>
        /// <returns>An OperationResponseList describing the result of the operation.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator valid = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        #region UPDATE

                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // Both the update and insert branches create the response list before
                        // validating, so any validation errors and SQL results end up in the one
                        // list returned to the caller.
                        PreSave(orl, skipValidation);   // Note, this must be done before object is Validated.

                        if (!skipValidation)
                        {
                            valid = GetDataValidator();
                            orl.Validation = valid.Validate(ModelOperation.Update);
                        }
                        if (!orl.IsError)
                        {
                            // commaFlag stays true until the first changed column is appended, so
                            // only the first column goes in without a leading comma. For example,
                            // changing SEQNUM and REORDERQTY gives "SET
                            // [SEQNUM]=@SEQNUM,[REORDERQTY]=@REORDERQTY".
                            bool commaFlag = true;
                            bool anyChanged = false;

                            // If no column changed, this text is never run, because execution is
                            // gated on anyChanged further down.
                            cmd.CommandText = "UPDATE [dbo].[ihColorDesc] SET ";

                            // Each column is compared with the cached value from the last load or
                            // refresh, and only differing columns are written. The cached fields
                            // must therefore keep the database values until Refresh replaces them.
                            if (SEQNUM != _sEQNUM)
                            {
                                cmd.CommandText += (commaFlag ? "" : ",") + "[SEQNUM]=@SEQNUM";
                                SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                                anyChanged = true;
                                commaFlag = false;
                            }
                            if (PRIVATECOLOR != _pRIVATECOLOR)
                            {
                                cmd.CommandText += (commaFlag ? "" : ",") + "[PRIVATECOLOR]=@PRIVATECOLOR";
                                SqlHelper.AddWithValue(cmd, "@PRIVATECOLOR", SqlDbType.VarChar, PRIVATECOLOR_SIZE, EvalSqlString(false, true, PRIVATECOLOR));
                                anyChanged = true;
                                commaFlag = false;
                            }
                            if (COLORDESC != _cOLORDESC)
                            {
                                cmd.CommandText += (commaFlag ? "" : ",") + "[COLORDESC]=@COLORDESC";
                                SqlHelper.AddWithValue(cmd, "@COLORDESC", SqlDbType.VarChar, COLORDESC_SIZE, EvalSqlString(true, true, COLORDESC));
                                anyChanged = true;
                                commaFlag = false;
                            }
                            if (REORDERLEVEL != _rEORDERLEVEL)
                            {
                                cmd.CommandText += (commaFlag ? "" : ",") + "[REORDERLEVEL]=@REORDERLEVEL";
                                SqlHelper.AddWithValue(cmd, "@REORDERLEVEL", REORDERLEVEL);
                                anyChanged = true;
                                commaFlag = false;
                            }
                            if (REORDERQTY != _rEORDERQTY)
                            {
                                cmd.CommandText += (commaFlag ? "" : ",") + "[REORDERQTY]=@REORDERQTY";
                                SqlHelper.AddWithValue(cmd, "@REORDERQTY", REORDERQTY);
                                anyChanged = true;
                                commaFlag = false;
                            }

                            // The row is matched on both the key and the LastChangedDateTime this
                            // object last read. If another save has changed that timestamp, no row
                            // matches and this update is refused.
                            cmd.CommandText += " WHERE [COLORSEQNUM]=@COLORSEQNUM ";
                            SqlHelper.AddWithValue(cmd, "@COLORSEQNUM", COLORSEQNUM);
                            // SQL NULL never equals a parameter, so a record that has never been
                            // changed has to be matched with IS NULL instead.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing changed, there is no database round trip and no
                            // refresh, but PostSave still runs.
                            if (anyChanged)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Refresh reloads the cached fields and the new
                                    // LastChangedDateTime. Without it, the next save would compare
                                    // against stale values and fail the concurrency check.
                                    Refresh();
                                }
                            }

                            PostSave(orl, skipValidation);
                        }

                        #endregion UPDATE
                    }
                    else
                    {
                        #region INSERT

                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);   // Note, this must be done before object is Validated.

                        if (!skipValidation)
                        {
                            valid = GetDataValidator();
                            orl.Validation = valid.Validate(ModelOperation.Insert);
                        }

                        if (!orl.IsError)
                        {
                            // The audit columns are not in this list. Their values reach this
                            // object only through the Refresh after a successful insert.
                            cmd.CommandText = "INSERT INTO [dbo].[ihColorDesc] ([COLORSEQNUM],[SEQNUM],[PRIVATECOLOR],[COLORDESC],[REORDERLEVEL],[REORDERQTY]) VALUES (@COLORSEQNUM,@SEQNUM,@PRIVATECOLOR,@COLORDESC,@REORDERLEVEL,@REORDERQTY)";

                            // The key is taken before the insert and becomes part of this object.
                            // Refresh then reads the new row back by this key.
                            COLORSEQNUM = (int)GetNextIdentity();
                            SqlHelper.AddWithValue(cmd, "@COLORSEQNUM", COLORSEQNUM);
                            SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                            SqlHelper.AddWithValue(cmd, "@PRIVATECOLOR", SqlDbType.VarChar, PRIVATECOLOR_SIZE, EvalSqlString(false, true, PRIVATECOLOR));
                            SqlHelper.AddWithValue(cmd, "@COLORDESC", SqlDbType.VarChar, COLORDESC_SIZE, EvalSqlString(true, true, COLORDESC));
                            SqlHelper.AddWithValue(cmd, "@REORDERLEVEL", REORDERLEVEL);
                            SqlHelper.AddWithValue(cmd, "@REORDERQTY", REORDERQTY);

                            SqlResponse sr = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                            orl.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // Now read data from the database to 'this' object.
                                Refresh();
                            }
                            else
                            {
                                COLORSEQNUM = 0;
                            }
                            PostSave(orl, skipValidation);
                        }

                        #endregion INSERT
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", ex);
            }

            return orl;
        }

        /// <summary>
        /// Refreshes the data in this object with what is currently in the database.
        /// </summary>
        /// <returns>True on success, False if the record wasn't found in database or there was an error, check Log for error.</returns>
        public override bool Refresh()
        {
            bool retVal = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // If the row is not found, the object is left as it was and false is returned.
                    cmd.CommandText = BASE_QUERY +
                                        "WHERE [COLORSEQNUM]=@COLORSEQNUM";
                    SqlHelper.AddWithValue(cmd, "@COLORSEQNUM", COLORSEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Retrieves a single row from the database using the non-composite primary key, and creates and returns a instance of the class if a row was returned.
        /// Returns null if the row wasn't found in the database or on error.
        /// </summary>
        /// <param name="COLORSEQNUM">A int containing a value corresponding to the primary key to the table.</param>
        /// <returns>A single instance of the class or NULL if the value was not found (or error).</returns>
        public static ihColorDesc Get(int COLORSEQNUM)
        {
            ihColorDesc retVal = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                                    "WHERE [COLORSEQNUM]=@COLORSEQNUM";
                    SqlHelper.AddWithValue(cmd, "@COLORSEQNUM", COLORSEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retVal = new ihColorDesc(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Returns a List of instances of the class populated using the COLORSEQNUM values provided.
        /// </summary>
        /// <param name="COLORSEQNUM">A List of int containing non-composite primary key values determining the rows to retrieve into an instance of this class.</param>
        /// <returns>A  List containing instances of the class or empty if there were no rows for the criteria (or error).</returns>
        public static List<ihColorDesc> Get(List<int> COLORSEQNUM)
        {
            List<ihColorDesc> retVal = new List<ihColorDesc>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                                    "WHERE ";
                    // Keys that appear more than once in the list still return each matching row
                    // only once, and the order of rows is not tied to the order of the list.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[COLORSEQNUM]", COLORSEQNUM, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retVal.Add(new ihColorDesc(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                retVal = new List<ihColorDesc>();
            }

            return retVal;
        }

        /// <summary>
        /// Resets all data in the object back to the initial values, even if you've changed and saved.
        /// </summary>
        public void ResetFromCached()
        {
            // This restores the values from the last load or refresh. Changes merged or set since
            // then are discarded, including the key.
            COLORSEQNUM = _cOLORSEQNUM;
            SEQNUM = _sEQNUM;
            PRIVATECOLOR = _pRIVATECOLOR;
            COLORDESC = _cOLORDESC;
            REORDERLEVEL = _rEORDERLEVEL;
            REORDERQTY = _rEORDERQTY;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the information represented by this instance of the object from the database.
        /// </summary>
        /// <param name="skipValidation">Set to TRUE to skip the Validator validation</param>
        /// <returns>An OperationResponseList describing the result of the operation.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response list is created before the try so the catch block always has a list to
            // add the exception to.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator valid = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        valid = GetDataValidator();
                        orl.Validation = valid.Validate(ModelOperation.Delete);
                    }
                    if (!orl.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ihColorDesc] WHERE [COLORSEQNUM]=@COLORSEQNUM";
                        SqlHelper.AddWithValue(cmd, "@COLORSEQNUM", COLORSEQNUM);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", sr);
                        // PostDelete runs whether or not the delete reported an error.
                        PostDelete(orl);

                        if (!sr.IsError)
                        {
                            // Clearing the key makes ExistsInDatabase false, so a later Save
                            // inserts the remaining values as a new row. SEQNUM, the colors and
                            // the reorder values are kept.
                            COLORSEQNUM = _cOLORSEQNUM = 0;
                            InsertedBy = _insertedBy = String.Empty;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = String.Empty;
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                orl.AddResult("Delete", exc);
            }

            return orl;
        }

        /// <summary>
        /// Returns a string representation of the data in this instance of the object.
        /// </summary>
        /// <returns>A string containing the name of the object.</returns>
        /// <remarks>
        /// This method is generally used for debugging. Changes to the return value for this method can impact normal application functionality.
        /// </remarks>
        public override string ToString()
        {
            return string.Format("ihColorDesc");
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object based on the primary key of this instance and the object to compare to.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>True if these instances match, false if not.</returns>
        public override bool Equals(object obj)
        {
            // Equality uses only the key, so any two unsaved instances, both with key 0, are
            // equal.
            return (obj != null && obj is ihColorDesc && ((ihColorDesc)obj).COLORSEQNUM == COLORSEQNUM);
        }

        /// <summary>
        /// Returns a value based on the primary keys of this instance.
        /// </summary>
        /// <returns>A hash code on the primary keys for this instance object.</returns>
        public override int GetHashCode()
        {
            // The hash uses the same key as Equals, which keeps the two consistent.
            return this.COLORSEQNUM.GetHashCode();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Gets whether or not this object exists in the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Zero is reserved for rows that have not been saved. It is the value the
                // constructors and Delete use.
                return (COLORSEQNUM != 0);
            }
        }

        /// <summary>
        /// Gets the next identity value used when inserting a new row in database.
        /// </summary>
        /// <returns>A object containing the next value.</returns>
        protected override object GetNextIdentity()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The next key is one above the current maximum. For example, if the maximum is
                // 41, the new row gets 42.
                cmd.CommandText = "SELECT MAX([COLORSEQNUM])+1 FROM [dbo].[ihColorDesc] WITH(NOLOCK)";
                return SqlHelper.ExecuteScalar<int>(cmd, 1);
            }
        }

        #endregion Private Methods

        #region Database Table Const Strings

        /// <summary>
        /// Const value containing the database table name for the class.
        /// </summary>
        public static readonly string TABLE = "ihColorDesc";
        /// <summary>
        /// Const value containing the column name in the table for the class.
        /// </summary>
        public static readonly string CN_COLORSEQNUM = "COLORSEQNUM";
        /// <summary>
        /// Const value containing the column name in the table for the class.
        /// </summary>
        public static readonly string CN_SEQNUM = "SEQNUM";
        /// <summary>
        /// Const value containing the column name in the table for the class.
        /// </summary>
        public static readonly string CN_PRIVATECOLOR = "PRIVATECOLOR";
        /// <summary>
        /// Const value containing the column name in the table for the class.
        /// </summary>
        public static readonly string CN_COLORDESC = "COLORDESC";
        /// <summary>
        /// Const value containing the column name in the table for the class.
        /// </summary>
        public static readonly string CN_REORDERLEVEL = "REORDERLEVEL";
        /// <summary>
        /// Const value containing the column name in the table for the class.
        /// </summary>
        public static readonly string CN_REORDERQTY = "REORDERQTY";
        /// <summary>
        /// Const value containing the column name in the table for the class.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// Const value containing the column name in the table for the class.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// Const value containing the column name in the table for the class.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// Const value containing the column name in the table for the class.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        #endregion Database Table Const Strings

        #region Column Size Const Strings

        /// <summary>
        /// Passed as the length of the PRIVATECOLOR parameter in Save.
        /// </summary>
        public static readonly int PRIVATECOLOR_SIZE = 80;

        /// <summary>
        /// Passed as the length of the COLORDESC parameter in Save.
        /// </summary>
        public static readonly int COLORDESC_SIZE = 80;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion Column Size Const Strings

        /// <summary>
        /// The select statement used to read rows of the table.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ihColorDesc].[COLORSEQNUM],[ihColorDesc].[SEQNUM],[ihColorDesc].[PRIVATECOLOR],[ihColorDesc].[COLORDESC],[ihColorDesc].[REORDERLEVEL],[ihColorDesc].[REORDERQTY],[ihColorDesc].[InsertedBy],[ihColorDesc].[InsertedDateTime],[ihColorDesc].[LastChangedBy],[ihColorDesc].[LastChangedDateTime] FROM [dbo].[ihColorDesc] WITH(NOLOCK) ";
    }
}
