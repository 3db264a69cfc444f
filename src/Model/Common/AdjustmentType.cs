#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

#endregion

namespace Zenlavo.Model.Common
{
    public class AdjustmentType : AbstractModel
    {
        #region Reflection

        private static readonly Logger LOG = LogManager.GetLogger(typeof (AdjustmentType).FullName);

        #endregion

        #region Variables

        public static readonly String TABLE = @"AdjustmentType";
        public static readonly String CN_SeqNum = @"SeqNum";
        public static readonly String CN_AdjDesc = @"AdjDesc";
        public static readonly String CN_AdjType = @"AdjType";
        public static readonly String CN_Reserved = @"Reserved";
        public static readonly String CN_Inactive = @"Inactive";
        public static readonly String CN_InsertedBy = @"InsertedBy";
        public static readonly String CN_InsertedDateTime = @"InsertedDateTime";
        public static readonly String CN_LastChangedBy = @"LastChangedBy";
        public static readonly String CN_LastChangedDateTime = @"LastChangedDateTime";


        public static readonly int ADJDESC_SIZE = 30;
        public static readonly int ADJTYPE_SIZE = 1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region Instance Variables

        private Int32 _seqNum;
        private String _adjDesc;
        private String _adjType;
        private Boolean _reserved;
        private Boolean _inactive;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Each property is set together with its cached backing field; the cached fields hold the
        /// last loaded values and are what Save compares against to find changed columns.
        /// </summary>
        public AdjustmentType()
            : base()
        {
            // default constructor
            SeqNum = _seqNum = 0;
            AdjDesc = _adjDesc = @"";
            AdjType = _adjType = @"";
            Reserved = _reserved = false;
            Inactive = _inactive = false;
            InsertedBy = _insertedBy = @"";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = @"";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        //Copy Constructor
        public AdjustmentType(AdjustmentType adjustmenttype, Boolean clearPrimaryKey = true)
            : this()
        {
            if (adjustmenttype != null)
            {
                // By default the key is left at zero so the copy saves as a new row rather than
                // updating the source row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = adjustmenttype.SeqNum;
                }
                AdjDesc = _adjDesc = adjustmenttype.AdjDesc;
                AdjType = _adjType = adjustmenttype.AdjType;
                Reserved = _reserved = adjustmenttype.Reserved;
                Inactive = _inactive = adjustmenttype.Inactive;
                InsertedBy = _insertedBy = adjustmenttype.InsertedBy;
                InsertedDateTime = _insertedDateTime = adjustmenttype.InsertedDateTime;
                LastChangedBy = _lastChangedBy = adjustmenttype.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = adjustmenttype.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Reads a row shaped by BASE_QUERY; Init reads columns by position, so the column order in
        /// BASE_QUERY must match the ordinals used there.
        /// </summary>
        internal AdjustmentType(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = (Int32)rs.GetInt32(0);
            AdjDesc = _adjDesc = rs.GetString(1).EvalStringIgnoreTab();
            AdjType = _adjType = rs.GetString(2).EvalStringIgnoreTab();
            // Reserved and Inactive are bit columns and are read as bool.
            Reserved = _reserved = rs.GetBoolean(3);
            Inactive = _inactive = rs.GetBoolean(4);
            InsertedBy = _insertedBy = rs.GetString(5).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = rs.GetString(7).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Use this function to overlay the current in memory object with the contents of another without the need to build a new instance.
        /// This will in effect wipe out everything you currently have and replace it with the data from the merge object
        /// </summary>
        /// <param name="adjustmenttype"></param>
        public void Merge(AdjustmentType adjustmenttype)
        {
            // Merge sets only the public properties and not the cached fields, so the merged
            // values count as changes on the next Save.
            if (adjustmenttype != null)
            {
                //Do not merge the Primary Key! This will result in data corruption!
                AdjDesc = adjustmenttype.AdjDesc;
                AdjType = adjustmenttype.AdjType;
                Reserved = adjustmenttype.Reserved;
                Inactive = adjustmenttype.Inactive;
                InsertedBy = adjustmenttype.InsertedBy;
                InsertedDateTime = adjustmenttype.InsertedDateTime;
                LastChangedBy = adjustmenttype.LastChangedBy;
                LastChangedDateTime = adjustmenttype.LastChangedDateTime;
            }
            // AddOnInit runs even when the argument is null.
            AddOnInit(false);
        }

        #endregion

        #region Properties

        ///<summary>
        /// Gets or sets the SeqNum
        ///<para>Property relates to database column: AdjustmentType.SeqNum</para>
        ///<para>Database Column Comments: </para>
        ///<para>Database Column Remarks: </para>
        ///<para>ColumnType: int Length:11</para>
        ///<para>[Sequence Number][int][Identity][Primary Key][Not Null]</para>
        ///</summary>
        public Int32 SeqNum { get; internal set; }

        ///<summary>
        /// Gets or sets the AdjDesc
        ///<para>Property relates to database column: AdjustmentType.AdjDesc</para>
        ///<para>Database Column Comments: Credit Amount Adjustment, Due Date Adjustment, Skip Payment, Payment Amount Adjustment, Skip Due Date Adjustment, Received Date Adjustment, Payment Credit Amount, Finance Charge Adjustment</para>
        ///<para>Database Column Remarks: </para>
        ///<para>ColumnType: varchar Length:30</para>
        ///<para>[Adjustment Type][varchar(30)][Y][ ][Credit Amount Adjustment, Due Date Adjustment, Skip Payment, Payment Amount Adjustment, Skip Due Date Adjustment, Received Date Adjustment, Payment Credit Amount, Finance Charge Adjustment]</para>
        ///</summary>
        public String AdjDesc { get; set; }

        ///<summary>
        /// Gets or sets the AdjType
        ///<para>Property relates to database column: AdjustmentType.AdjType</para>
        ///<para>Database Column Comments: D= Item Adjustment, T= Transaction History Adjustment.  H= History Adjustment (affects the item totals)  B= Both (Item and Transaction History).  A= Adjustment, P= Payment, R= Refund, D= Deferment, F= Financial Charge, V= Tax, L= Late Charge, C= Credit, T= Inventory Adjustment</para>
        ///<para>Database Column Remarks: </para>
        ///<para>ColumnType: varchar Length:1</para>
        ///<para>[Adjustment Type][varchar(1)][Y][ ][D= Item Adjustment, T= Transaction History Adjustment.  H= History Adjustment (affects the item totals)  B= Both (Item and Transaction History).  A= Adjustment, P= Payment, R= Refund, D= Deferment, F= Financial Charge, V= Tax, L= Late Charge, C= Credit, T= Inventory Adjustment]</para>
        ///</summary>
        public String AdjType { get; set; }

        ///<summary>
        /// Gets or sets the Reserved
        ///<para>Property relates to database column: AdjustmentType.Reserved</para>
        ///<para>Database Column Comments: </para>
        ///<para>Database Column Remarks: </para>
        ///<para>ColumnType: bit Length:1</para>
        ///<para>[Reserved][bit][Default: ('False') ][ ]</para>
        ///</summary>
        public Boolean Reserved { get; set; }

        ///<summary>
        /// Gets or sets the Inactive
        ///<para>Property relates to database column: AdjustmentType.Inactive</para>
        ///<para>Database Column Comments: </para>
        ///<para>Database Column Remarks: </para>
        ///<para>ColumnType: bit Length:1</para>
        ///<para>[Inactive][bit][Default: ('False') ][ ]</para>
        ///</summary>
        public Boolean Inactive { get; set; }

        ///<summary>
        /// Gets or sets the InsertedBy
        ///<para>Property relates to database column: AdjustmentType.InsertedBy</para>
        ///<para>Database Column Comments: </para>
        ///<para>Database Column Remarks: </para>
        ///<para>ColumnType: varchar Length:100</para>
        ///<para>[Inserted By][varchar(100)][N][''][ ]</para>
        ///</summary>
        public String InsertedBy { get; internal set; }

        ///<summary>
        /// Gets or sets the InsertedDateTime
        ///<para>Property relates to database column: AdjustmentType.InsertedDateTime</para>
        ///<para>Database Column Comments: </para>
        ///<para>Database Column Remarks: </para>
        ///<para>ColumnType: datetime Length:16</para>
        ///<para>[Inserted Date Time][datetime][N][ ][ ]</para>
        ///</summary>
        public DateTime? InsertedDateTime { get; internal set; }

        ///<summary>
        /// Gets or sets the LastChangedBy
        ///<para>Property relates to database column: AdjustmentType.LastChangedBy</para>
        ///<para>Database Column Comments: </para>
        ///<para>Database Column Remarks: </para>
        ///<para>ColumnType: varchar Length:100</para>
        ///<para>[Last Changed By][varchar(100)][N][ ][ ]</para>
        ///</summary>
        public String LastChangedBy { get; internal set; }

        ///<summary>
        /// Gets or sets the LastChangedDateTime
        ///<para>Property relates to database column: AdjustmentType.LastChangedDateTime</para>
        ///<para>Database Column Comments: </para>
        ///<para>Database Column Remarks: </para>
        ///<para>ColumnType: datetime Length:16</para>
        ///<para>[Last Changed Date Time][datetime][N][ ][ ]</para>
        ///</summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        #region AbstractModel Implementation

        internal static String BASE_QUERY = @"SELECT [AdjustmentType].[SeqNum],[AdjustmentType].[AdjDesc],[AdjustmentType].[AdjType],[AdjustmentType].[Reserved],[AdjustmentType].[Inactive],[AdjustmentType].[InsertedBy],[AdjustmentType].[InsertedDateTime],[AdjustmentType].[LastChangedBy],[AdjustmentType].[LastChangedDateTime] FROM [dbo].[AdjustmentType] WITH(NOLOCK) ";

        public override Boolean ExistsInDatabase
        {
            // A SeqNum of zero marks an object not yet stored, so Save inserts it; any other value
            // makes Save update the row with that key.
            get { return SeqNum != 0; }
        }

        public override Boolean IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override String DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override String DefaultFriendlyName
        {
            get { return TABLE; }
        }

        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator validator = null;
            try
            {
                using (var sqlcmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!orl.IsError)
                        {
                            // firstColumn decides whether a comma separates SET items, e.g.
                            // changing AdjDesc and Inactive gives
                            // "[AdjDesc]=@AdjDesc,[Inactive]=@Inactive".
                            var firstColumn = true;
                            var colsToSave = false;
                            sqlcmd.CommandText = @"UPDATE [dbo].[AdjustmentType] SET ";
                            // Only columns whose value differs from the cached copy taken at load
                            // are added to the SET list, so untouched columns are never rewritten.
                            // Audit columns are not written here at all; they are left to the
                            // database.
                            if (AdjDesc != _adjDesc)
                            {
                                sqlcmd.CommandText += ((!firstColumn) ? "," : "") + @"[AdjDesc]=@AdjDesc";
                                sqlcmd.AddWithValue(@"@AdjDesc", SqlDbType.VarChar, 30, AbstractBaseModel.EvalSqlString(false, true, AdjDesc));
                                colsToSave = true;
                                firstColumn = false;
                            }
                            if (AdjType != _adjType)
                            {
                                sqlcmd.CommandText += ((!firstColumn) ? "," : "") + @"[AdjType]=@AdjType";
                                sqlcmd.AddWithValue(@"@AdjType", SqlDbType.VarChar, 1, AbstractBaseModel.EvalSqlString(false, true, AdjType));
                                colsToSave = true;
                                firstColumn = false;
                            }
                            if (!Reserved.Equals(_reserved))
                            {
                                sqlcmd.CommandText += ((!firstColumn) ? "," : "") + @"[Reserved]=@Reserved";
                                sqlcmd.AddWithValue(@"@Reserved", Reserved);
                                colsToSave = true;
                                firstColumn = false;
                            }
                            if (!Inactive.Equals(_inactive))
                            {
                                sqlcmd.CommandText += ((!firstColumn) ? "," : "") + @"[Inactive]=@Inactive";
                                sqlcmd.AddWithValue(@"@Inactive", Inactive);
                                colsToSave = true;
                                firstColumn = false;
                            }
                            sqlcmd.CommandText += @" WHERE [SeqNum]=@SeqNum ";
                            sqlcmd.AddWithValue(@"@SeqNum", SeqNum);
                            // The UPDATE matches on SeqNum and the LastChangedDateTime this object
                            // last read, so if another writer changed the row since then, zero
                            // rows match and the save reports an error rather than overwriting
                            // their change. A null stamp must be matched with IS NULL because "=
                            // NULL" never matches a row.
                            if (!LastChangedDateTime.HasValue)
                            {
                                sqlcmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sqlcmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
                                sqlcmd.AddWithValue(@"@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no tracked column differs from its cached value, no statement
                            // is sent and no refresh happens, but PostSave still runs so callers
                            // see a consistent response list.
                            if (colsToSave)
                            {
                                // The argument 1 is the expected number of affected rows; a stale
                                // LastChangedDateTime or a deleted row yields zero and is reported
                                // as an error.
                                var sqlr = sqlcmd.ExecuteUpdateWithErrorReporting(1);
                                orl.AddResult(@"Save", sqlr);
                                if (!sqlr.IsError) {
                                    // Refresh reloads the row, which resets the cached fields and
                                    // picks up audit columns set on the server, so the next save
                                    // compares against what is now stored.
                                    Refresh();
                                }
                            }
                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!orl.IsError)
                        {
                            sqlcmd.CommandText =
                                @"INSERT INTO [dbo].[AdjustmentType] ([AdjDesc],[AdjType],[Reserved],[Inactive]) VALUES (@AdjDesc,@AdjType,@Reserved,@Inactive)";
                            sqlcmd.AddWithValue(@"@AdjDesc", SqlDbType.VarChar, 30, AbstractBaseModel.EvalSqlString(false, true, AdjDesc));
                            sqlcmd.AddWithValue(@"@AdjType", SqlDbType.VarChar, 1, AbstractBaseModel.EvalSqlString(false, true, AdjType));
                            sqlcmd.AddWithValue(@"@Reserved", Reserved);
                            sqlcmd.AddWithValue(@"@Inactive", Inactive);
                            // SeqNum is an identity column, so it is left out of the INSERT and
                            // read back from the result instead.
                            var sqlr = sqlcmd.ExecuteInsertWithIdentityWithErrorReporting();
                            orl.AddResult(@"Save", sqlr);
                            if (!sqlr.IsError)
                            {
                                // Setting SeqNum before Refresh is required: Refresh selects by
                                // SeqNum, and a zero value would match no row.
                                SeqNum = sqlr.Identity;
                                Refresh();
                            }
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the exception is thrown before orl is assigned, a response list is created here.
                if (orl == null)
                {
                    orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                orl.AddResult(@"Save", e);
            }
            return orl;
        }

        public override Boolean Refresh()
        {
            var refreshed = false;
            try
            {
                using (var sqlcmd = DbLogon.SqlCommand)
                {
                    // If no row matches, the object is left unchanged and false is returned;
                    // exceptions are logged and also give false.
                    sqlcmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                    sqlcmd.AddWithValue(@"@SeqNum", SeqNum);
                    using (var rs = sqlcmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                refreshed = false;
            }
            return refreshed;
        }

        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query fails.
        /// </summary>
        public static AdjustmentType Get(Int32 SeqNum)
        {
            AdjustmentType adjustmenttype = null;
            try
            {
                using (var sqlcmd = DbLogon.SqlCommand)
                {
                    sqlcmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                    sqlcmd.AddWithValue(@"@SeqNum", SeqNum);
                    using (var rs = sqlcmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            adjustmenttype = new AdjustmentType(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                adjustmenttype = null;
            }
            return adjustmenttype;
        }

        /// <summary>
        /// On failure the list is returned empty rather than partially filled.
        /// </summary>
        public static List<AdjustmentType> Get(List<Int32> SeqNum)
        {
            var objs = new List<AdjustmentType>();
            try
            {
                using (var sqlcmd = DbLogon.SqlCommand)
                {
                    sqlcmd.CommandText = BASE_QUERY + @"WHERE ";
                    sqlcmd.AddSqlInClause(@"@Param", @"[SeqNum]", SeqNum, false, false);
                    using (var rs = sqlcmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objs.Add(new AdjustmentType(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                objs = new List<AdjustmentType>();
            }
            return objs;
        }

        /// <summary>
        /// Restores every property from the cached values, discarding unsaved edits; after a save
        /// those are the values loaded by Refresh.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            AdjDesc = _adjDesc;
            AdjType = _adjType;
            Reserved = _reserved;
            Inactive = _inactive;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            var orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (var sqlcmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!orl.IsError)
                    {
                        sqlcmd.CommandText = "DELETE FROM [dbo].[AdjustmentType] WHERE [SeqNum]=@SeqNum";
                        sqlcmd.AddWithValue(@"@SeqNum", SeqNum);
                        var sqlr = sqlcmd.ExecuteDeleteWithErrorReporting();
                        orl.AddResult(@"Delete", sqlr);
                        // PostDelete runs whether or not the delete succeeded; only on success are
                        // the key and audit fields cleared, which makes the object count as
                        // unsaved again.
                        PostDelete(orl);
                        if (!sqlr.IsError)
                        {
                            // Descriptive fields such as AdjDesc and AdjType are kept, so saving
                            // the object again inserts a new row with a new SeqNum.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = String.Empty;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = String.Empty;
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                orl.AddResult(@"Delete", e);
            }
            return orl;
        }

        public override String ToString()
        {
            return "AdjustmentType";
        }

        /// <summary>
        /// Equality and hash code use SeqNum alone, so every unsaved instance (SeqNum 0) equals
        /// every other.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            return obj != null && obj is AdjustmentType && ((AdjustmentType) obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

        #region Custom Static Functions

        public static List<AdjustmentType> List(Boolean activeOnly)
        {
            var objs = new List<AdjustmentType>();
            try
            {
                using (var sqlcmd = DbLogon.SqlCommand)
                {
                    // The optional filter sits before ORDER BY; results are always sorted by
                    // SeqNum ascending. Errors give an empty list and are not logged.
                    sqlcmd.CommandText = BASE_QUERY + ((activeOnly) ? @"WHERE [Inactive]=0" : "") + " ORDER BY [SeqNum] ASC";
                    using (var rs = sqlcmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objs.Add(new AdjustmentType(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                objs = new List<AdjustmentType>();
            }
            return objs;
        }

		/// <summary>
		/// Returns use with caution, may change SeqNum (Unique Identifier)
		/// </summary>
		public static int GetAdjustmentID(String InAdjDesc, String InAdjType)
        {
            // Returns 0 when no row has this description and type, which matches the "not saved"
            // key value. If several rows match, ExecuteScalar takes the first.
            int TempSeqNum = 0;
            using (var scmd = DbLogon.SqlCommand)
            {
                scmd.CommandText = @"Select SeqNum FROM dbo.AdjustmentType with (NOLOCK) Where AdjDesc = @P1 AND AdjType = @P2";
                scmd.AddWithValue(@"@P1", InAdjDesc);
                scmd.AddWithValue(@"@P2", InAdjType);
                TempSeqNum = scmd.ExecuteScalar<Int32>(0);
            }
            return TempSeqNum;
        }

        public static Int32 GetAdjustmentID(AdjustmentDescriptionDefault InAdjDesc, AdjustmentTypeFlag InAdjType)
        {
            // Converts the enum values to the stored description and single-character type, then
            // looks them up as strings.
            return GetAdjustmentID(AdjustmentDescriptionDefaultHelper.Get(InAdjDesc), AdjustmentTypeFlagHelper.GetDatabaseFlag(InAdjType));
        }

        #endregion
    }
}
