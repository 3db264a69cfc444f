/*
 * Maps rows of the GSTCodes table to objects: it loads them by sequence number, by a list of
 * numbers or all at once, and writes changes back with insert, update and delete statements. Each
 * instance keeps two copies of its columns: public properties that callers edit, and private
 * cached fields holding the last values read from the database. Save compares the code column
 * against its cached value to build an update, and matches LastChangedDateTime in the WHERE clause
 * as an optimistic concurrency check. After a successful write, Refresh reloads the row so both
 * copies agree again. Static helpers return country-dependent lists and lazily build dictionaries
 * that translate between sequence numbers and code strings.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Identity is the SeqNum column alone: Equals, GetHashCode and ExistsInDatabase all look only
    /// at it, and 0 means the row has not been saved yet.
    /// </summary>
    public class GSTCodes : AbstractModel
    {
        //Logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(GSTCodes).FullName);

        // Setup for database queries to read/write this model
        public static readonly string TABLE = "GSTCodes";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_GSTCode = "GSTCode";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Passed as the VarChar parameter length when GSTCode is written.
        /// </summary>
        public static readonly int GSTCODE_SIZE = 5;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// The column order here must match the ordinals Init reads (0 to 5). The trailing space
        /// lets callers append a WHERE clause directly, and WITH(NOLOCK) makes the reads take no
        /// shared locks.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [GSTCodes].[SeqNum],[GSTCodes].[GSTCode],[GSTCodes].[InsertedBy],[GSTCodes].[InsertedDateTime],[GSTCodes].[LastChangedBy],[GSTCodes].[LastChangedDateTime] FROM [dbo].[GSTCodes] WITH(NOLOCK) ";

        // Cached Database Results
        private int _seqNum;
        /// <summary>
        /// These hold the values as last loaded or saved. Save compares GSTCode against _gSTCode to
        /// decide whether an update is needed, and ResetFromCached copies them back over the
        /// properties.
        /// </summary>
        private string _gSTCode;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Constructors

        /// <summary>
        /// Starts with SeqNum 0, so a new instance reports IsInsert and its first Save runs an
        /// INSERT.
        /// </summary>
        public GSTCodes()
        {
            this.SeqNum = this._seqNum = 0;
            this.GSTCode = this._gSTCode = "";
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            this.AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true the copy keeps SeqNum 0, so saving it inserts a
        /// new row instead of updating the source's row; pass false to get a second handle on the
        /// same row.
        /// </summary>
        public GSTCodes(GSTCodes gstcodes, bool clearPrimaryKey = true) : this()
        {
            if (gstcodes != null)
            {
                if (!clearPrimaryKey)
                {
                    this.SeqNum = this._seqNum = gstcodes.SeqNum;
                }
                this.GSTCode = this._gSTCode = gstcodes.GSTCode;
                this.InsertedBy = this._insertedBy = gstcodes.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = gstcodes.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = gstcodes.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = gstcodes.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal GSTCodes(SqlDataReader rs) : this()
        {
            this.Init(rs);
            this.AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // GetString on a SQL NULL throws, so the GSTCode, InsertedBy and LastChangedBy columns
            // must be non-null for a row to load; only the two date columns go through the
            // nullable helper.
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.GSTCode = this._gSTCode = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }

        /// <summary>
        /// Only the public properties are copied; the cached fields and SeqNum stay as they were. A
        /// later Save therefore compares the merged GSTCode against this object's cached value and
        /// checks concurrency against the merged LastChangedDateTime.
        /// </summary>
        public void Merge(GSTCodes gstcodes)
        {
            if (gstcodes != null)
            {
                this.GSTCode = gstcodes.GSTCode;
                this.InsertedBy = gstcodes.InsertedBy;
                this.InsertedDateTime = gstcodes.InsertedDateTime;
                this.LastChangedBy = gstcodes.LastChangedBy;
                this.LastChangedDateTime = gstcodes.LastChangedDateTime;
            }
            this.AddOnInit(false);
        }

        #endregion

        #region Properties

        // Columns
        public int SeqNum { get; internal set; }
        /// <summary>
        /// GSTCode is the only column with a public setter and the only one Save ever writes; the
        /// audit columns change only when they are loaded from the database.
        /// </summary>
        public string GSTCode { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        // Status
        public override bool ExistsInDatabase
        {
            // Relies on identity values never being 0.
            get { return (this.SeqNum != 0); }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase and runs PreSave, then optional
        /// validation, then the SQL, then PostSave. Failures are reported in the returned list
        /// rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so anything it records into the response can
                    // stop the save through response.IsError.
                    if (this.ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        this.PreSave(response, skipValidation);

                        #region Data Validation

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        #endregion

                        #region Apply SQL Update

                        // Validation or PreSave errors skip the SQL and PostSave entirely.
                        if (!(response.IsError))
                        {
                            // firstModifiedCol decides whether a comma goes before each SET entry;
                            // with a single candidate column it only ever yields
                            // "[GSTCode]=@GSTCode".
                            bool firstModifiedCol = true;

                            bool ctrlModified = false;
                            cmd.CommandText = "UPDATE [dbo].[GSTCodes] SET ";

                            // The property is compared with the cached field. For example, loading
                            // "GST" and then setting GSTCode to "FRE" builds "UPDATE
                            // [dbo].[GSTCodes] SET [GSTCode]=@GSTCode WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            if (this.GSTCode != _gSTCode)
                            {
                                cmd.CommandText += (firstModifiedCol ? "" : ",") + "[GSTCode]=@GSTCode";
                                SqlHelper.AddWithValue(cmd, "@GSTCode", SqlDbType.VarChar, GSTCODE_SIZE, EvalSqlString(false, true, this.GSTCode));
                                ctrlModified = true;
                                firstModifiedCol = false;
                            }

                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                            // If another save changed the row's LastChangedDateTime since this
                            // object loaded it, the WHERE clause matches no row. A NULL timestamp
                            // needs IS NULL because "= NULL" never matches in SQL.
                            if (!LastChangedDateTime.HasValue) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // When nothing changed, no statement runs and no refresh happens, but
                            // PostSave is still called below.
                            if (ctrlModified)
                            {
                                SqlResponse response2 = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", response2);
                                if (!(response2.IsError))
                                {
                                    // Reloading makes the cached fields match the stored row, so
                                    // the next update's timestamp check uses the value now in the
                                    // table.
                                    this.Refresh();
                                }
                            }

                            this.PostSave(response, skipValidation);
                        }

                        #endregion
                    }
                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(response, skipValidation);

                        #region Data Validation

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        #endregion

                        #region Apply SQL Insert

                        if (!(response.IsError))
                        {
                            // Only GSTCode is supplied; the audit columns get whatever the table
                            // provides, and Refresh reads them back.
                            cmd.CommandText = "INSERT INTO [dbo].[GSTCodes] ([GSTCode]) VALUES (@GSTCode)";
                            SqlHelper.AddWithValue(cmd, "@GSTCode", SqlDbType.VarChar, GSTCODE_SIZE, EvalSqlString(false, true, this.GSTCode));

                            // Get inserted IDENTITY / auto_increment
                            SqlResponse response2 = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", response2);

                            if (!(response2.IsError))
                            {
                                // Setting SeqNum from the returned identity makes ExistsInDatabase
                                // true, which Refresh needs to find the new row.
                                this.SeqNum = response2.Identity;

                                this.Refresh();
                            }

                            this.PostSave(response, skipValidation);
                        }

                        #endregion
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Covers failures that happen before the response exists, such as while getting
                // the command, so callers always receive a non-null list.
                if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", e);
            }

            return response;
        }

        /// <summary>
        /// Refreshes this object's values from the current database
        /// values loaded for this object's primary key.
        /// </summary>
        public override bool Refresh()
        {
            // Returns false both when no row has this SeqNum and when the query throws. In either
            // case the current values are left unchanged.
            bool foundInDatabase = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            this.Init(rs);
                            foundInDatabase = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                foundInDatabase = false;
            }

            return foundInDatabase;
        }

        /// <summary>
        /// Returns null when the number matches no row or the query fails, so callers must check
        /// for null.
        /// </summary>
        public static GSTCodes Get(int SeqNum)
        {
            GSTCodes g = null;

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
                            g = new GSTCodes(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                g = null;
            }

            return g;
        }

		/// <summary>
		/// The result can be in any order and holds only the numbers that match a row. Any error
		/// discards rows already read and returns an empty list.
		/// </summary>
		public static List<GSTCodes> Get(List<int> SeqNum)
        {
			List<GSTCodes> _list = new List<GSTCodes>();

			try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // Append SQL, Parameter
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
							_list.Add(new GSTCodes(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
				_list = new List<GSTCodes>();
            }

			return _list;
        }

        /// <summary>
        /// Discards unsaved edits by copying the cached values back over every property, including
        /// SeqNum.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.GSTCode = _gSTCode;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        #region See AbstractModel

        /// <summary>
        /// Validation failure skips the DELETE. When the DELETE does run, PostDelete is called
        /// whether or not it succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    #region Data Validation

                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    #endregion

                    #region Delete SQL Statement

                    if (!(response.IsError))
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[GSTCodes] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        SqlResponse response2 = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", response2);

                        this.PostDelete(response);

                        // After a successful delete the key and audit fields are cleared, but
                        // GSTCode is kept, so saving this object again inserts a new row with the
                        // same code.
                        if (!(response2.IsError))
                        {
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }

                    #endregion
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                response.AddResult("Delete", e);
            }

            return response;
        }

        public override string ToString()
        {
            return "GSTCodes";
        }
 
        /// <summary>
        /// Two unsaved instances both have SeqNum 0 and so compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null)
                && (obj is GSTCodes)
                && (((GSTCodes)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #endregion

        #region Static

        // Static Lists 

        // returns list of gstcodes
        public static List<GSTCodes> GetAll()
        {
            // On error the exception is logged and the rows read before the failure are returned,
            // so the list may be partial rather than empty.
            List<GSTCodes> _list = new List<GSTCodes>();
            
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            GSTCodes g = new GSTCodes(rs);
                            _list.Add(g);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }

            return _list;
        }

        /// <summary>
        /// Used for consistency when handling gst codes.
        /// </summary>
        /// <returns></returns>
        public static List<GSTCodes> ListFiltered()
        {
            // Unlike the other loaders this method has no try/catch, so database errors reach the
            // caller. New Zealand gets three fixed codes, the United States an empty list, and
            // every other country all rows.
            List<GSTCodes> l = new List<GSTCodes>();

            // for nz, only use these three codes
            if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.NewZealand)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Codes missing from the table are simply absent from the result, so it can
                    // hold fewer than three entries.
                    cmd.CommandText = BASE_QUERY + " Where [GSTCode] in ('GST','FRE','TAXPD')";
                    
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            l.Add(new GSTCodes(rs));
                        }
                    }
                }
            }

            // for us, return an empty list, because we have no gst codes
            else if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
            {
                l = new List<GSTCodes>();
            }

            else
            {

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            l.Add(new GSTCodes(rs));
                        }
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Each dictionary is filled from the whole table on the first call to the matching
        /// ResolveGSTCode and then reused for the life of the process. Rows added or changed later
        /// are not seen.
        /// </summary>
        private static Dictionary<int, string> _gstCodesDct = null;
        private static Dictionary<string, int> _gstStringDct = null;

        /// <summary>
        /// Resolves a GST Sequence Number to a GST Code string
        /// </summary>
        /// <param name="inGSTSeqNum"></param>
        /// <returns></returns>
        public static string ResolveGSTCode(int inGSTSeqNum) {

            string gstCode = "";
            if (_gstCodesDct == null)
            {
                // The map is built in a local and assigned only after the read completes, so an
                // exception leaves the static null and the next call tries again.
                var gstCodesDct = new Dictionary<int, string>();
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)

                {
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            var gst = new GSTCodes(rs);
                            gstCodesDct.Add(gst.SeqNum, gst.GSTCode);
                        }
                    }
                }
                _gstCodesDct = gstCodesDct;
            }
            // An unknown sequence number, including 0, resolves to "".
            if (!_gstCodesDct.TryGetValue(inGSTSeqNum, out gstCode))
            {
                gstCode = "";
            }
            return gstCode;
        }

        /// <summary>
        /// Resolves a GST Code to the sequence number in GST codes table
        /// </summary>
        /// <param name="inGSTCode"></param>
        /// <returns></returns>
        public static int ResolveGSTCode(string inGSTCode)
        {

            int result = 0;
            if (_gstStringDct == null)
            {
                // Building works as in the numeric overload, but keys are code strings, so two
                // rows with the same GSTCode make Add throw and the cache stays unbuilt.
                var gstStringDct = new Dictionary<string, int>();
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)

                {
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            var gst = new GSTCodes(rs);
                            gstStringDct.Add(gst.GSTCode, gst.SeqNum);
                        }
                    }
                }
                _gstStringDct = gstStringDct;
            }
            // Lookup uses the default case-sensitive string comparer, so "gst" does not match
            // "GST". A miss returns 0, the same value an unsaved row has for SeqNum.
            if (!_gstStringDct.TryGetValue(inGSTCode, out result))
            {
                result = 0;
            }
            return result;
        }

        #endregion
    }
}
