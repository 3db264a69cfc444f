/*
 * Maps rows of the XMATTYPE table to objects and writes them back through SqlCommand objects taken
 * from DbLogon. Each instance holds two copies of every column: public properties that callers
 * edit, and private cached fields holding the values last read from the database. Init fills both
 * copies, and Save compares them so that an UPDATE names only the changed columns. SeqNum is the
 * identity key; zero means the row is not stored, so Save issues an INSERT instead. After a
 * successful write Save calls Refresh, which re-reads the row so that the properties and the cache
 * agree again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Zenlavo.Utility;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
    public class XMATTYPE : AbstractModel
    {
        #region Static Variables

        /// <summary>
        /// Logger named after the full type name; the catch blocks in Save, Refresh, Delete and the
        /// SeqNum lookups write to it before they return a fallback result.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(XMATTYPE).FullName);

        /// <summary>
        /// Table name without schema; DefaultFriendlyName returns it.
        /// </summary>
        public static readonly String TABLE = "XMATTYPE";

        /// <summary>
        /// Column names, listed in the same order as the SELECT list in BASE_QUERY.
        /// </summary>
        public static readonly String CN_MaterialType = "MaterialType";
        public static readonly String CN_UnitCode = "UnitCode";
        public static readonly String CN_TabPosition = "TabPosition";
        public static readonly String CN_DisplayColor = "DisplayColor";
        public static readonly String CN_Unused = "Unused";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly String CN_SeqNum = "SeqNum";

        /// <summary>
        /// Maximum lengths of the varchar columns; Save passes UNUSED_SIZE as the parameter length
        /// for the Unused column.
        /// </summary>
        public static readonly int UNUSED_SIZE = 200;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The SELECT list order fixes the ordinals Init reads (MaterialType is 0, SeqNum is 9), so
        /// reordering it breaks Init. The query ends in a space so that WHERE or ORDER BY can be
        /// appended directly. WITH(NOLOCK) is the SQL Server hint for reading without shared locks,
        /// so reads can see uncommitted rows.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [XMATTYPE].[MaterialType],[XMATTYPE].[UnitCode],[XMATTYPE].[TabPosition],[XMATTYPE].[DisplayColor],[XMATTYPE].[Unused],[XMATTYPE].[InsertedBy],[XMATTYPE].[InsertedDateTime],[XMATTYPE].[LastChangedBy],[XMATTYPE].[LastChangedDateTime],[XMATTYPE].[SeqNum] FROM [dbo].[XMATTYPE] WITH(NOLOCK) ";

        #endregion

        #region Cached Values

        /// <summary>
        /// Snapshot of the values as last loaded from the database or set by a constructor. Save
        /// compares the properties against these fields to detect changes, and ResetFromCached
        /// copies them back to undo edits.
        /// </summary>
        private String _materialType;
        private String _unitCode;
        private byte _tabPosition;
        private int _displayColor;
        private String _unused;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private int _seqNum;

        #endregion

        #region Static Public Methods

		/// <summary>
		/// Looks up a row by MaterialType and returns the first match, or null when nothing
		/// matches. A null, empty or whitespace key returns null without querying. Unlike Get(int),
		/// this method has no try block, so database exceptions reach the caller.
		/// </summary>
		public static XMATTYPE Get(String inMaterialType)
		{
            XMATTYPE ret = null;           
            if (!string.IsNullOrWhiteSpace(inMaterialType))
            {
                using (var command = DbLogon.SqlCommand)
                {
                    // Only the first row read is used, even if several rows share the
                    // MaterialType.
                    command.CommandText = BASE_QUERY + " WHERE [MaterialType] = @MaterialType";
                    SqlHelper.AddWithValue(command, "@MaterialType", inMaterialType);
                    using (var rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                            ret = new XMATTYPE(rs);
                    }
                }
            }
			return ret;
		}

        public static XMATTYPE GetMatchingMaterialTypeString(String inMaterialType)
        {
            XMATTYPE ret = null;
            if (!string.IsNullOrWhiteSpace(inMaterialType))
            {
                using (var command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + " WHERE [MaterialType] = @MT";
                    SqlHelper.AddWithValue(command, "@MT", inMaterialType);
                    using (var rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                            ret = new XMATTYPE(rs);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns every row ordered by SeqNum ascending, or an empty list when the table is empty.
        /// Exceptions propagate to the caller.
        /// </summary>
        public static List<XMATTYPE> List()
        {
            List<XMATTYPE> ret = new List<XMATTYPE>();            
            using (var command = DbLogon.SqlCommand)
            {
                command.CommandText = BASE_QUERY + " ORDER BY [SeqNum] ASC";
                using (var rs = command.ExecuteReader())
                {
                    while (rs.Read())
                        ret.Add(new XMATTYPE(rs));
                }
            }
            return ret;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Sets each property and its cached field to the same default, so a new object reports no
        /// changes. Its SeqNum of 0 makes it a pending insert.
        /// </summary>
        public XMATTYPE()
        {
            this.MaterialType = this._materialType = "";
            this.UnitCode = this._unitCode = "";
            this.TabPosition = this._tabPosition = 0;
            this.DisplayColor = this._displayColor = 0;
            this.Unused = this._unused = "";
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            this.SeqNum = this._seqNum = 0;
            AddOnInit(true);
        }

        /// <summary>
        /// Creates a new XMATTYPE object in memory that equals the XMATTYPE object given
        /// </summary>
        /// <param name="xmattype">Reference to the XMATTYPE model to clone</param>
        /// <param name="clearPrimaryKey">Set to <c>false</c> if the primary key from the argument should be used</param>
        public XMATTYPE(XMATTYPE xmattype, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place, and AddOnInit(false) is not
            // called.
            if (xmattype != null)
            {
                this.MaterialType = this._materialType = xmattype.MaterialType;
                this.UnitCode = this._unitCode = xmattype.UnitCode;
                this.TabPosition = this._tabPosition = xmattype.TabPosition;
                this.DisplayColor = this._displayColor = xmattype.DisplayColor;
                this.Unused = this._unused = xmattype.Unused;
                this.InsertedBy = this._insertedBy = xmattype.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = xmattype.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = xmattype.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = xmattype.LastChangedDateTime;
                // With the default clearPrimaryKey of true, SeqNum stays 0, so Save inserts the
                // copy as a new row. With false, the copy points at the source's row, and because
                // its cache equals the copied values, only later edits are written.
                if (!clearPrimaryKey)
                    this.SeqNum = this._seqNum = xmattype.SeqNum;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Creates a new XMATTYPE object and fills it in using the current record a DataReader is pointed at
        /// </summary>
        /// <param name="rs">An active SqlDataReader</param>
        internal XMATTYPE(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Fills both the properties and the cache from the current reader row by ordinal.
        /// GetString throws on a database NULL, so the string columns must be non-null; the two
        /// date columns go through GetNullableDate instead. Refresh also calls this method, so any
        /// unsaved property edits are overwritten.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.MaterialType = this._materialType = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            this.UnitCode = this._unitCode = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.TabPosition = this._tabPosition = rs.GetByte(2);
            this.DisplayColor = this._displayColor = rs.GetInt32(3);
            this.Unused = this._unused = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
            this.SeqNum = this._seqNum = rs.GetInt32(9);
        }

        /// <summary>
        /// Copies the source's values into the properties only, leaving the cached fields
        /// unchanged, so the copied values count as pending changes for the next Save. SeqNum is
        /// not copied, so the row this object targets stays the same. AddOnInit(false) runs even
        /// when the source is null.
        /// </summary>
        public void Merge(XMATTYPE xmattype)
        {
            if (xmattype != null)
            {
                this.MaterialType = xmattype.MaterialType;
                this.UnitCode = xmattype.UnitCode;
                this.TabPosition = xmattype.TabPosition;
                this.DisplayColor = xmattype.DisplayColor;
                this.Unused = xmattype.Unused;
                this.InsertedBy = xmattype.InsertedBy;
                this.InsertedDateTime = xmattype.InsertedDateTime;
                this.LastChangedBy = xmattype.LastChangedBy;
                this.LastChangedDateTime = xmattype.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region Non Database Backed Properties

        public override bool ExistsInDatabase
        {
            // SeqNum is set only from the database (Init, or the identity returned by an insert)
            // and reset to 0 by Delete, so a non-zero value marks a stored row.
            get { return this.SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }  // Override this if necessary
        }

        #endregion

        #region Description Properties
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Returns "0" for an object that has not been inserted yet.
                return SeqNum.ToString();
            }
        }

        public override String DefaultFriendlyName
        {
            get { return XMATTYPE.TABLE; }
        }
        #endregion

        #region Database Backed Properties
        /// <summary>
        ///  Database Column : [MaterialType]   Type: char        Nullable:False
        /// </summary>
        public String MaterialType { get; set; }

        /// <summary>
        ///  Database Column : [UnitCode]   Type: char        Nullable:False
        /// </summary>
        public String UnitCode { get; set; }

        /// <summary>
        ///  Database Column : [TabPosition]   Type: tinyint       Nullable:False
        /// </summary>
        public byte TabPosition { get; set; }

        /// <summary>
        ///  Database Column : [DisplayColor]   Type: int           Nullable:False
        /// </summary>
        public int DisplayColor { get; set; }

        /// <summary>
        ///  Database Column : [Unused]   Type: varchar       Nullable:False
        /// </summary>
        public String Unused { get; set; }

        /// <summary>
        ///  Database Column : [InsertedBy]   Type: varchar       Nullable:False
        /// </summary>
        public String InsertedBy { get; internal set; }

        /// <summary>
        ///  Database Column : [InsertedDateTime]   Type: datetime      Nullable:True
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        ///  Database Column : [LastChangedBy]   Type: varchar       Nullable:False
        /// </summary>
        public String LastChangedBy { get; internal set; }

        /// <summary>
        ///  Database Column : [LastChangedDateTime]   Type: datetime      Nullable:True
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        ///  Database Column : [SeqNum]   Type: int           Nullable:False
        /// </summary>
        public int SeqNum { get; internal set; }

        #endregion

        #region Database Update

        /// <summary>
        /// Inserts or updates depending on ExistsInDatabase and returns an OperationResponseList
        /// that gathers the validation results and the SQL result. The order on both paths is
        /// PreSave, then validation unless it is skipped, then the SQL statement, then Refresh on
        /// success, then PostSave. Validation errors stop the statement, and PostSave is skipped as
        /// well. Exceptions are logged and added to the response rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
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
                            bool first = true;
                            bool includeChanges = false;
                            command.CommandText = "UPDATE [dbo].[XMATTYPE] SET ";
                            // Each changed column appends its own assignment, and first controls
                            // the comma. For example, if only UnitCode and DisplayColor differ
                            // from the cache, the statement becomes SET
                            // [UnitCode]=@UnitCode,[DisplayColor]=@DisplayColor.
                            if (MaterialType != _materialType)
                            {
                                command.CommandText += (first ? "" : ",") + "[MaterialType]=@MaterialType";
                                // Lengths 30 and 6 are passed as the sizes of the fixed-width char
                                // parameters for MaterialType and UnitCode.
                                SqlHelper.AddWithValue(command, "@MaterialType", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, MaterialType));
                                includeChanges = true;
                                first = false;
                            }
                            if (UnitCode != _unitCode)
                            {
                                command.CommandText += (first ? "" : ",") + "[UnitCode]=@UnitCode";
                                SqlHelper.AddWithValue(command, "@UnitCode", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, UnitCode));
                                includeChanges = true;
                                first = false;
                            }
                            if (TabPosition != _tabPosition)
                            {
                                command.CommandText += (first ? "" : ",") + "[TabPosition]=@TabPosition";
                                SqlHelper.AddWithValue(command, "@TabPosition", TabPosition);
                                includeChanges = true;
                                first = false;
                            }
                            if (DisplayColor != _displayColor)
                            {
                                command.CommandText += (first ? "" : ",") + "[DisplayColor]=@DisplayColor";
                                SqlHelper.AddWithValue(command, "@DisplayColor", DisplayColor);
                                includeChanges = true;
                                first = false;
                            }
                            if (Unused != _unused)
                            {
                                command.CommandText += (first ? "" : ",") + "[Unused]=@Unused";
                                SqlHelper.AddWithValue(command, "@Unused", System.Data.SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
                                includeChanges = true;
                                first = false;
                            }
                            // The audit columns and SeqNum are never written by an update, which
                            // sets only the five editable columns.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                            // The WHERE clause also matches on the LastChangedDateTime that was
                            // loaded, so if the row has been changed since it was read, no row
                            // matches. A null value has to be tested with IS NULL, because = NULL
                            // never matches in SQL.
                            if (!LastChangedDateTime.HasValue)
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no column differs from the cache, no SQL runs and no Save
                            // result is added, but PostSave still runs.
                            if (includeChanges)
                            {
                                SqlResponse rt = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                response.AddResult("Save", rt);
                                if (!rt.IsError)
                                    Refresh();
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
                            // The insert writes all five editable columns without comparing them
                            // to the cache; SeqNum and the audit columns are left to the database.
                            command.CommandText = "INSERT INTO [dbo].[XMATTYPE] ([MaterialType],[UnitCode],[TabPosition],[DisplayColor],[Unused]) VALUES (@MaterialType,@UnitCode,@TabPosition,@DisplayColor,@Unused)";
                            SqlHelper.AddWithValue(command, "@MaterialType", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, MaterialType));
                            SqlHelper.AddWithValue(command, "@UnitCode", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, UnitCode));
                            SqlHelper.AddWithValue(command, "@TabPosition", TabPosition);
                            SqlHelper.AddWithValue(command, "@DisplayColor", DisplayColor);
                            SqlHelper.AddWithValue(command, "@Unused", System.Data.SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
                            SqlResponse rt = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            response.AddResult("Save", rt);
                            if (!rt.IsError)
                            {
                                // The identity value returned by the insert becomes SeqNum, which
                                // makes ExistsInDatabase true. Refresh then loads the row as
                                // stored and fills the cache.
                                this.SeqNum = rt.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the failure happened before response was created, one is created here
                // to carry it.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // ExistsInDatabase is evaluated when the exception is caught, so a failure after a
                // successful insert has assigned SeqNum is labelled as an Update.
                response.AddResult("Save", e);
            }
            return response;
        }

        #endregion

        #region Database Select (Refresh)

        /// <summary>
        /// Re-reads the row whose key is the current SeqNum and overwrites both the properties and
        /// the cache, discarding unsaved edits. Returns false if no row matches (including SeqNum 0
        /// for an unsaved object) or if the query throws, in which case the object keeps its
        /// values.
        /// </summary>
        public override bool Refresh()
        {
            bool retVal = false;
            try
            {
                using (var command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                        if (rs.Read())
                        {
                            Init(rs);
                            retVal = true;
                        }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                retVal = false;
            }
            return retVal;
        }

        #endregion

        #region Static Database Retrievals

        /// <summary>
        /// Returns the row with this SeqNum, or null when none exists. A database error is logged
        /// and also returns null, so the caller cannot tell the two cases apart.
        /// </summary>
        public static XMATTYPE Get(int SeqNum)
        {
            XMATTYPE ret = null;
            try
            {                
                using (var command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                        if (rs.Read())
                            ret = new XMATTYPE(rs);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Fetches every row whose SeqNum is in the list, using the IN clause that AddSqlInClause
        /// appends after WHERE. There is no ORDER BY, so the result order is not tied to the input
        /// order, and keys with no row are simply absent. On any exception the method logs it and
        /// returns an empty list.
        /// </summary>
        public static List<XMATTYPE> Get(List<int> SeqNum)
        {
            List<XMATTYPE> retList = new List<XMATTYPE>();
            try
            {
                using (var command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = command.ExecuteReader())
                        while (rs.Read())
                            retList.Add(new XMATTYPE(rs));
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                retList = new List<XMATTYPE>();
            }
            return retList;
        }

        #endregion

        #region Refresh From Cached

        /// <summary>
        /// Undoes edits by copying the cached values back into every property, including SeqNum and
        /// the audit columns. The database is not contacted.
        /// </summary>
        public void ResetFromCached()
        {
            this.MaterialType = this._materialType;
            this.UnitCode = this._unitCode;
            this.TabPosition = this._tabPosition;
            this.DisplayColor = this._displayColor;
            this.Unused = this._unused;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
            this.SeqNum = this._seqNum;
        }

        #endregion

        #region Database Delete

        /// <summary>
        /// Deletes the row by SeqNum after optional validation and reports the outcome in the
        /// returned response. Validation errors prevent the DELETE, and exceptions are logged and
        /// added to the response rather than thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[XMATTYPE] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                        SqlResponse rt = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        response.AddResult("Delete", rt);
                        // PostDelete runs before the local fields are cleared, and it runs whether
                        // or not the delete reported an error.
                        PostDelete(response);
                        if (!rt.IsError)
                        {
                            // After a successful delete, only the key and the audit columns are
                            // cleared, in both properties and cache; the editable values remain.
                            // With SeqNum back to 0, a later Save inserts those values as a new
                            // row with a new identity.
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                response.AddResult("Delete", e);
            }
            return response;
        }

        #endregion

        public override String ToString()
        {
            // Returns the fixed text "XMATTYPE" whatever the object holds.
            return "XMATTYPE";
        }

        #region Equals/GetHashCode

        /// <summary>
        /// Equality depends only on SeqNum, so any two objects not yet inserted (both with SeqNum
        /// 0) compare equal, while two objects with identical column values but different keys do
        /// not.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && obj is XMATTYPE && ((XMATTYPE)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            // The hash follows SeqNum, matching Equals. It changes when Save assigns an identity
            // or Delete clears the key, so an object kept in a hashed collection across those
            // calls stays filed under its old hash.
            return SeqNum.GetHashCode();
        }

        #endregion
    }
}
