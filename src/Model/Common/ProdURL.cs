using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Provides data and methods for working with the [ProdURL] table.
    /// </summary>
    public class ProdURL : AbstractModel
    {
        #region Static Fields

        static readonly NLog.Logger LOG = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Indicates the name of the database table that this class operates on.
        /// </summary>
        public static readonly string TABLE = "ProdURL";
        /// <summary>
        /// Indicates the database column named [SeqNum].
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Indicates the database column named [ColorSeqNum].
        /// </summary>
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
        /// <summary>
        /// Indicates the database column named [Description].
        /// </summary>
        public static readonly string CN_Description = "Description";
        /// <summary>
        /// Indicates the database column named [URL].
        /// </summary>
        public static readonly string CN_URL = "URL";
        /// <summary>
        /// Indicates the database column named [Custom].
        /// </summary>
        public static readonly string CN_Custom = "Custom";
        /// <summary>
        /// Indicates the database column named [InsertedBy].
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// Indicates the database column named [InsertedDateTime].
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// Indicates the database column named [LastChangedBy].
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// Indicates the database column named [LastChangedDateTime].
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Indicates the size in database of the Description field.
        /// </summary>
        public static readonly int DESCRIPTION_SIZE = 160;
        /// <summary>
        /// Indicates the size in database of the URL field.
        /// </summary>
        public static readonly int URL_SIZE = 500;
        /// <summary>
        /// Indicates the size in database of the InsertedBy field.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// Indicates the size in database of the LastChangedBy field.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        internal static string BASE_QUERY = "SELECT [ProdURL].[SeqNum],[ProdURL].[ColorSeqNum],[ProdURL].[Description],[ProdURL].[URL],[ProdURL].[Custom],[ProdURL].[InsertedBy],[ProdURL].[InsertedDateTime],[ProdURL].[LastChangedBy],[ProdURL].[LastChangedDateTime] FROM [dbo].[ProdURL] WITH(NOLOCK) ";



        #endregion

        #region Cached Values

        /// <summary>
        /// Shadow copies of the last loaded or saved column values. Save compares each property
        /// against its shadow, so only columns that differ go into the UPDATE statement.
        /// </summary>
        private int _seqNum;
        private int _colorSeqNum;
        private string _description;
        private string _uRL;
        private bool _custom;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Construct, initialization and save/delete/refresh lifecycle

        /// <summary>
        /// Initializes a new instance of the <see cref="ProdURL"/> class.
        /// </summary>
        public ProdURL()
        {
            // Each property and its shadow are set together, so a fresh instance has no pending
            // changes. SeqNum 0 marks the row as not yet in the database.
            SeqNum = _seqNum = 0;
            ColorSeqNum = _colorSeqNum = 0;
            Description = _description = "";
            URL = _uRL = "";
            Custom = _custom = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ProdURL"/> class.
        /// </summary>
        /// <param name="produrl">A ProdURL class instance containing default values to copy.</param>
        /// <param name="clearPrimaryKey">Indicates if the new ProdURL instance should have the primary key values cleared.</param>
        public ProdURL(ProdURL produrl, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from the parameterless constructor in place, and
            // AddOnInit(false) is not called.
            if (produrl == null) return;

            // By default SeqNum stays 0, so saving the copy inserts a new row instead of updating
            // the source row.
            if (!clearPrimaryKey)
            {
                SeqNum = _seqNum = produrl.SeqNum;
            }
            ColorSeqNum = _colorSeqNum = produrl.ColorSeqNum;
            Description = _description = produrl.Description;
            URL = _uRL = produrl.URL;
            Custom = _custom = produrl.Custom;
            InsertedBy = _insertedBy = produrl.InsertedBy;
            InsertedDateTime = _insertedDateTime = produrl.InsertedDateTime;
            LastChangedBy = _lastChangedBy = produrl.LastChangedBy;
            LastChangedDateTime = _lastChangedDateTime = produrl.LastChangedDateTime;

            AddOnInit(false);
        }


        /// <summary>
        /// The reader must be positioned on a row whose columns are in BASE_QUERY order.
        /// </summary>
        internal ProdURL(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }


        /// <summary>
        /// Ordinals 0 to 8 follow the column order in BASE_QUERY. Reordering that SELECT breaks
        /// every read here. GetString and GetInt32 on ordinals 0 to 5 and 7 throw on DBNull, so
        /// those columns are read as if non-nullable. Only the two date columns go through a
        /// nullable reader.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            ColorSeqNum = _colorSeqNum = rs.GetInt32(1);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            URL = _uRL = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            // Custom is read as a byte and converted to bool, with false as the fallback value.
            Custom = _custom = Utilities.ConvertType(rs.GetByte(4), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }


        /// <summary>
        /// Updates the values in this instance.
        /// </summary>
        /// <param name="produrl">An ProdURL class instance containing new values to be merged over the old.</param>
        public void Merge(ProdURL produrl)
        {
            // Only the properties are overwritten, not the shadows. The merged values therefore
            // show up as changes on the next Save. SeqNum is kept, so the merge targets the same
            // row.
            if (produrl != null)
            {
                ColorSeqNum = produrl.ColorSeqNum;
                Description = produrl.Description;
                URL = produrl.URL;
                Custom = produrl.Custom;
                InsertedBy = produrl.InsertedBy;
                InsertedDateTime = produrl.InsertedDateTime;
                LastChangedBy = produrl.LastChangedBy;
                LastChangedDateTime = produrl.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        #endregion

        #region Model Properties

        /// <summary>
        /// Gets the value for [SeqNum] column in this instance.
        /// </summary>
        public int SeqNum { get; internal set; }


        /// <summary>
        /// Gets or sets the value for [ColorSeqNum] column in this instance.
        /// </summary>
        public int ColorSeqNum { get; set; }


        /// <summary>
        /// Gets or sets the value for [Description] column in this instance.
        /// </summary>
        public string Description { get; set; }


        /// <summary>
        /// Gets or sets the value for [URL] column in this instance.
        /// </summary>
        public string URL { get; set; }


        /// <summary>
        /// Gets or sets the value for [Custom] column in this instance.
        /// </summary>
        public bool Custom { get; set; }


        /// <summary>
        /// Gets the value for [InsertedBy] column in this instance.
        /// </summary>
        public string InsertedBy { get; internal set; }


        /// <summary>
        /// Gets the value for [InsertedDateTime] column in this instance.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }


        /// <summary>
        /// Gets the value for [LastChangedBy] column in this instance.
        /// </summary>
        public string LastChangedBy { get; internal set; }


        /// <summary>
        /// Gets the value for [LastChangedDateTime] column in this instance.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        #region Model Methods

        /// <summary>
        /// Indicates if this instance exists in the database.
        /// </summary>
        /// <returns>True if the record exists, else False.</returns>
        public override bool ExistsInDatabase
        {
            // 0 is the "not saved" sentinel. Any nonzero SeqNum is treated as a stored row, and
            // Save issues an UPDATE for it.
            get
            {
                return SeqNum != 0;
            }
        }

        /// <summary>
        /// Indicates if this instance represents a new database record to be inserted.
        /// </summary>
        /// <returns>True if the record exists and should be inserted into the database, else False.</returns>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Saves the data in this instance into the database.
        /// </summary>
        /// <param name="skipValidation">Indicates if the standard data validation should be skipped in lieu of custom processing.  Defaults to false.</param>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator validator = null;

            // response is assigned as soon as the using block is entered. If obtaining the command
            // throws first, the catch block creates response to carry the error.
            try
            {
                using (var sqlCmd = Database.DbLogon.SqlCommand)
                {
                    // Update?
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // Validation errors skip the SQL and PostSave, and the response is
                        // returned with its errors.
                        if (!response.IsError)
                        {
                            bool firstUpdateCol = true, needsUpdate = false;
                            sqlCmd.CommandText = "UPDATE [dbo].[ProdURL] SET ";

                            // Each clause is added only when the property differs from its shadow.
                            // firstUpdateCol decides whether a comma is needed. Example: if only
                            // URL and Custom changed, the text becomes "SET
                            // [URL]=@URL,[Custom]=@Custom".
                            if (ColorSeqNum != _colorSeqNum) { sqlCmd.CommandText += (firstUpdateCol ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum"; SqlHelper.AddWithValue(sqlCmd, "@ColorSeqNum", ColorSeqNum); needsUpdate = true; firstUpdateCol = false;  }
                            if (Description != _description) { sqlCmd.CommandText += (firstUpdateCol ? "" : ",") + "[Description]=@Description"; SqlHelper.AddWithValue(sqlCmd, "@Description", SqlDbType.VarChar, ProdURL.DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, false, Description)); needsUpdate = true; firstUpdateCol = false;  }
                            if (URL != _uRL) { sqlCmd.CommandText += (firstUpdateCol ? "" : ",") + "[URL]=@URL"; SqlHelper.AddWithValue(sqlCmd, "@URL", SqlDbType.VarChar, ProdURL.URL_SIZE, AbstractBaseModel.EvalSqlString(false, false, URL)); needsUpdate = true; firstUpdateCol = false;  }
                            if (Custom != _custom) { sqlCmd.CommandText += (firstUpdateCol ? "" : ",") + "[Custom]=@Custom"; SqlHelper.AddWithValue(sqlCmd, "@Custom", Custom); needsUpdate = true; firstUpdateCol = false;  }

                            // The WHERE clause is appended even when no column changed.
                            // needsUpdate then stops the incomplete "SET  WHERE" statement from
                            // being executed.
                            sqlCmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sqlCmd, "@SeqNum", SeqNum);

                            // Optimistic concurrency - code originally written LastChangedDateTime as "smalldatetime" not "datetime".
                            if (!LastChangedDateTime.HasValue) {sqlCmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else {sqlCmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(sqlCmd, "@LastChangedDateTime", LastChangedDateTime.Value); }

                            // When nothing changed, no SQL runs and no Refresh happens, but
                            // PostSave still runs.
                            if (needsUpdate)
                            {
                                // The 1 is passed as the expected row count. If the concurrency
                                // check on LastChangedDateTime matches no row, the update affects
                                // 0 rows.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCmd, 1);
                                response.AddResult("Save", sr);

                                if (!sr.IsError)
                                {
                                    // Refresh reloads the row, including the server-maintained
                                    // audit columns, and resets the shadows to match.
                                    Refresh();
                                }
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                    // Or Insert?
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
                            // Only the four user columns are inserted. The identity SeqNum and the
                            // audit columns are left to the database.
                            sqlCmd.CommandText = "INSERT INTO [dbo].[ProdURL] ([ColorSeqNum],[Description],[URL],[Custom]) "
                                + "VALUES (@ColorSeqNum,@Description,@URL,@Custom)";
                            SqlHelper.AddWithValue(sqlCmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(sqlCmd, "@Description", SqlDbType.VarChar, ProdURL.DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, false, Description));
                            SqlHelper.AddWithValue(sqlCmd, "@URL", SqlDbType.VarChar, ProdURL.URL_SIZE, AbstractBaseModel.EvalSqlString(false, false, URL));
                            SqlHelper.AddWithValue(sqlCmd, "@Custom", Custom);

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCmd);
                            response.AddResult("Save", sr);

                            if (!sr.IsError)
                            {
                                // Setting SeqNum from the new identity must come before Refresh,
                                // because Refresh selects by SeqNum.
                                SeqNum = sr.Identity;	// Make this instance represent the new record.
                                Refresh();		// Get other metadata (updated date, etc.).
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }
            return response;
        }

        /// <summary>
        /// Reloads the data in this instance from the database.
        /// </summary>
        /// <returns>True if the REfresh was successful.</returns>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (var sqlCmd = Database.DbLogon.SqlCommand)
                {
                    // The lookup uses the current SeqNum. If no row matches, the instance keeps
                    // its values and the method returns false.
                    sqlCmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCmd, "@SeqNum", SeqNum);

                    // The reader is read with NOLOCK from BASE_QUERY, so a refresh may see
                    // uncommitted data.
                    using (var rs = sqlCmd.ExecuteReader())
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

        /// <summary>
        /// Gets a specific object for the specified key values.
        /// </summary>
        /// <param name="SeqNum">The [SeqNum] value of the database object to Get.</param>
        /// <returns>A fully populated instance of this class.</returns>
        public static ProdURL Get(int SeqNum)
        {
            ProdURL produrl = null;
            try
            {
                using (var sqlCmd = Database.DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCmd, "@SeqNum", SeqNum);

                    using (var rs = sqlCmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            produrl = new ProdURL(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any database error is logged and reported as null, the same result as a missing
                // row.
                LOG.Error(ex);
                produrl = null;
            }
            return produrl;
        }

        /// <summary>
        /// Gets multiple instances of this class for the specified key values.
        /// </summary>
        /// <param name="SeqNum">The [SeqNum] values of the database object instances to Get.</param>
        /// <returns>A list of the request instances of this class.</returns>
        public static List<ProdURL> Get(List<int> SeqNum)
        {
            List<ProdURL> produrlList = new List<ProdURL>();
            try
            {
                using (var sqlCmd = Database.DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = BASE_QUERY + "WHERE ";
                    // The IN list is built from the given SeqNum values. Missing keys produce no
                    // entry, and errors produce an empty list.
                    SqlHelper.AddSqlInClause(sqlCmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (var rs = sqlCmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            produrlList.Add(new ProdURL(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                produrlList = new List<ProdURL>();
            }
            return produrlList;
        }

        /// <summary>
        /// Discards pending edits by copying the shadows back onto the properties. After this, Save
        /// sees no changes.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            ColorSeqNum = _colorSeqNum;
            Description =
            _description;
            URL =
            _uRL;
            Custom = _custom;
            InsertedBy =
            _insertedBy;
            InsertedDateTime =
            _insertedDateTime;
            LastChangedBy =
            _lastChangedBy;
            LastChangedDateTime =
            _lastChangedDateTime;
        }

        /// <summary>
        /// Indicates the default friendly identity value for this instance, based on the primary key
        /// or other most relevant and available field(s) in this instance.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Indicates the default friendly name for this model, which is the table name.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return ProdURL.TABLE;
            }
        }

        /// <summary>
        /// Deletes this instance from the database.
        /// </summary>
        /// <param name="skipValidation">Indicates if the standard data validation should be skipped in lieu of custom processing.  Defaults to false.</param>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Delete runs even for an unsaved instance. In that case it targets SeqNum 0.
            var response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (var sqlCmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        sqlCmd.CommandText = "DELETE FROM [dbo].[ProdURL] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(sqlCmd, "@SeqNum", SeqNum);

                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCmd);
                        response.AddResult("Delete", sr);

                        // PostDelete runs whether or not the DELETE succeeded.
                        PostDelete(response);

                        // After a successful delete, only the key and audit fields are cleared.
                        // The user columns stay, so a later Save inserts them as a new row.
                        if (!sr.IsError)
                        {
                            // Clear the now-deleted record from memory.
                            SeqNum = _seqNum = 0;
                            InsertedBy =
                            _insertedBy = "";
                            InsertedDateTime =
                            _insertedDateTime = null;
                            LastChangedBy =
                            _lastChangedBy = "";
                            LastChangedDateTime =
                            _lastChangedDateTime = null;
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
        /// Overridden ToString method.
        /// </summary>
        public override string ToString()
        {
            return "ProdURL";
        }


        /// <summary>
        /// Overridden Equals method.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality and the hash are based only on SeqNum. All unsaved instances (SeqNum 0)
            // therefore compare equal to each other.
            if (obj == null || !(obj is ProdURL))
                return false;

            return ((ProdURL)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Overridden GetHashCode method.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

        #region Other Stuff

        /// <summary>
        /// Returns every link for one colour. No rows gives an empty list. A database error is
        /// logged and returns null.
        /// </summary>
        public static List<ProdURL> GetFromColorSeqNum(int seqNum)
        {
            List<ProdURL> different = null;
            try
            {
                using (var sqlCmd = Database.DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = BASE_QUERY + "WHERE [ColorSeqNum]=@ColorSeqNum";
                    SqlHelper.AddWithValue(sqlCmd, "@ColorSeqNum", seqNum);

                    using (var rs = sqlCmd.ExecuteReader())
                    {
                        // The list is created only when rows exist. Without rows, the null check
                        // below supplies an empty list instead.
                        if (rs.HasRows) different = new List<ProdURL>();
                        while (rs.Read())
                        {
                            different.Add(new ProdURL(rs));
                        }
                    }
                    if (different == null)
                    {
                        different = new List<ProdURL>();
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return different;
        }

        /// <summary>
        /// Returns the links for all the given colours in one query. An empty input list returns an
        /// empty list without querying. A null input throws before the try block.
        /// </summary>
        public static List<ProdURL> GetFromColorSeqNumList(List<int> SeqNums)
        {
            List<ProdURL> urls = new List<ProdURL>();

            if (SeqNums.Count > 0)
            {
                try
                {
                    using (var sqlCmd = Database.DbLogon.SqlCommand)
                    {
                        sqlCmd.CommandText = BASE_QUERY + "WHERE ";

                        SqlHelper.AddSqlInClause(sqlCmd, "@Param", "[ColorSeqNum]", SeqNums, false, false);

                        using (var rs = sqlCmd.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                urls.Add(new ProdURL(rs));
                            }
                        }

                        // A colour can have many links, so the result count does not correspond
                        // one-to-one with SeqNums.
                        if (SeqNums.Count > urls.Count)
                        {
                            foreach (int c in SeqNums)
                            {
                                foreach (ProdURL d in urls)
                                {
                                    if (c == d.ColorSeqNum)
                                        break;
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                }
            }

            return urls;
        }
        #endregion
    }
}
