/*
 * Maps one row of the EC_IMP_ColorDesc SQL Server table to an object and back, and adds static
 * helpers that create the table, drop it and fill it in bulk. Each column has a public property
 * and a private cached copy that holds the value last loaded or saved. Save compares the two so
 * that an update writes only changed columns, and Refresh reloads both through Init. SeqNum, the
 * identity column, picks the path: zero means Save inserts and stores the new identity, and
 * nonzero means it updates the row, guarded by LastChangedDateTime. The instance and lookup
 * methods log failures and return null, false, an empty list or an error entry in the response
 * instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Collections.Generic;
using System.Net.Mail;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Derives from AbstractModel, whose AddOnInit, PreSave, PostSave, PostDelete and
    /// GetDataValidator hooks are called at fixed points in the constructors, Save and Delete
    /// below.
    /// </summary>
    public class EC_IMP_ColorDesc : AbstractModel
    {
        /// <summary>
        /// Logger named after this class's full name; each catch block below writes its exception
        /// here before turning it into a return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_IMP_ColorDesc).FullName);
        
        /// <summary>
        /// DropTable and DefaultFriendlyName use this name, but the other SQL strings spell the
        /// table name out literally, so a rename has to touch them too.
        /// </summary>
        public static readonly string TABLE = "EC_IMP_ColorDesc";
        /// <summary>
        /// The SQL in this class writes column names inline rather than through these constants, so
        /// they must be kept matching by hand.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PID_ColorName = "PID_ColorName";
        public static readonly string CN_ColorDesc = "ColorDesc";
        public static readonly string CN_EC832ColorSeqNum = "EC832ColorSeqNum";
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
        public static readonly string CN_RecoveryFee = "RecoveryFee";
        public static readonly string CN_SellingUnitQty = "SellingUnitQty";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// The two 80 values size the VarChar parameters in Save; all four match the VARCHAR widths
        /// in CreateTable and have to change together with them.
        /// </summary>
        public static readonly int PID_COLORNAME_SIZE = 80;
        public static readonly int COLORDESC_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #region SQL

        /// <summary>
        /// SeqNum is an identity that starts numbering at 1, which is what lets ExistsInDatabase
        /// treat 0 as unsaved. The audit columns get their values only from the '' and GETUTCDATE()
        /// defaults, because Save never writes them. There is no existence check, so the call
        /// throws to the caller if the table is already there.
        /// </summary>
        public static void CreateTable()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "" +
                    "CREATE TABLE EC_IMP_ColorDesc (" +
                      " [SeqNum] INT NOT NULL IDENTITY(1,1)" +
                      ", [PID_ColorName] VARCHAR(80) NOT NULL" +
                      ", [ColorDesc] VARCHAR(80) NOT NULL DEFAULT('')" +
                      ", [EC832ColorSeqNum] INT NOT NULL" +
                      ", [ColorSeqNum] INT NOT NULL DEFAULT(0)" +
                      ", [RecoveryFee] FLOAT NOT NULL" +
                      ", [SellingUnitQty] FLOAT NOT NULL" +
                      ", [InsertedBy] VARCHAR(100) NOT NULL DEFAULT('')" +
                      ", [InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE())" +
                      ", [LastChangedBy] VARCHAR(100) NOT NULL DEFAULT('')" +
                      ", [LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE())" +
                    " );";
                cmd.ExecuteNonQuery();
            }
        }

        public static void DropTable()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // OBJECT_ID yields NULL for a missing table, so the drop is skipped and a second
                // call does nothing.
                cmd.CommandText = "IF OBJECT_ID('" + TABLE + "') IS NOT NULL DROP TABLE " + TABLE + ";";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Copies rows from EC_832Color into this table in a single INSERT ... SELECT, reaching
        /// ColorDesc through Sku by SKU and then by ColorSeqNum. dlSeqNum filters
        /// EC_832Color.ProdSeqNum and prdSeqNum filters ColorDesc.SeqNum. Nothing is caught here,
        /// so SQL errors reach the caller.
        /// </summary>
        public static void GenerateRecords(int dlSeqNum, int prdSeqNum)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // A row is copied only when its name, recovery fee or selling-unit quantity
                // differs from the ColorDesc row. For example, 'Red' with RecoveryFee 1.5 against
                // 'Red' with 2.0 is copied, but a row equal in all three is not. Because the WHERE
                // tests B's columns, source rows whose joins find no Sku or ColorDesc row are not
                // copied. The audit columns take the table defaults.
                cmd.CommandText = "INSERT INTO "
                                + "	dbo.EC_IMP_COLORDESC ([PID_ColorName],[ColorDesc],[EC832ColorSeqNum],[ColorSeqNum],[RecoveryFee],[SellingUnitQty]) "
                                + "	 "
                                + "	SELECT "
                                + "		A.[Pid_ColorName] "
                                + "		, B.[ColorDesc] "
                                + "		, A.[SeqNum] "
                                + "		, B.[ColorSeqNum] "
                                + "		, A.[RecoveryFee] "
                                + "		, A.[SellingUnit_Qty] "
                                + "	FROM "
                                + "		EC_832Color A WITH (NOLOCK) "
                                + "		LEFT OUTER JOIN Sku C WITH (NOLOCK) ON (C.[SKU] = A.[SKU]) "
                                + "		LEFT OUTER JOIN ColorDesc B WITH (NOLOCK) ON (B.[ColorSeqNum] = C.[ColorSeqNum]) "
                                + "	WHERE "
                                + "		A.[ProdSeqNum] = @DlSeqNum "
                                + "		AND B.[SeqNum] = @PrdSeqNum "
                                + "		AND (A.[Pid_ColorName] <> B.[ColorDesc] OR A.[RecoveryFee] <> B.[RecoveryFee] OR A.[SellingUnit_Qty] <> B.[SellConversion]) "
                                + "";

                SqlHelper.AddWithValue(cmd, "@DlSeqNum", dlSeqNum);
                SqlHelper.AddWithValue(cmd, "@PrdSeqNum", prdSeqNum);

                // The affected-row count that ExecuteNonQuery returns is discarded, so callers
                // cannot tell how many rows were generated.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The column order here fixes the ordinals Init reads, from 0 for SeqNum to 10 for
        /// LastChangedDateTime, so adding or moving a column means changing Init to match. The
        /// trailing space lets callers append WHERE directly. NOLOCK lets these reads see
        /// uncommitted changes, and because there is no ORDER BY, multi-row results come back in no
        /// guaranteed order.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT " +
                 "[EC_IMP_ColorDesc].[SeqNum]" +
                ",[EC_IMP_ColorDesc].[PID_ColorName]" +
                ",[EC_IMP_ColorDesc].[ColorDesc]" +
                ",[EC_IMP_ColorDesc].[EC832ColorSeqNum]" +
                ",[EC_IMP_ColorDesc].[ColorSeqNum]" +
                ",[EC_IMP_ColorDesc].[RecoveryFee]" +
                ",[EC_IMP_ColorDesc].[SellingUnitQty]" +
                ",[EC_IMP_ColorDesc].[InsertedBy]" +
                ",[EC_IMP_ColorDesc].[InsertedDateTime]" +
                ",[EC_IMP_ColorDesc].[LastChangedBy]" +
                ",[EC_IMP_ColorDesc].[LastChangedDateTime]" +
            " FROM [dbo].[EC_IMP_ColorDesc] WITH(NOLOCK) ";

        #endregion SQL

        #region Constructors

        /// <summary>
        /// Sets every property and its cache to the same default, so a fresh object has no pending
        /// differences and has SeqNum 0, which sends Save down the insert path. The dates start
        /// null, matching the nullable columns.
        /// </summary>
        public EC_IMP_ColorDesc()
            : base()
        {
            _seqNum = 0;
            SeqNum = _seqNum;
            _pID_ColorName = "";
            PID_ColorName = _pID_ColorName;
            _colorDesc = "";
            ColorDesc = _colorDesc;
            _eC832ColorSeqNum = 0;
            EC832ColorSeqNum = _eC832ColorSeqNum;
            _colorSeqNum = 0;
            ColorSeqNum = _colorSeqNum;
            _recoveryFee = 0;
            RecoveryFee = _recoveryFee;
            _sellingUnitQty = 0;
            SellingUnitQty = _sellingUnitQty;
            _insertedBy = "";
            InsertedBy = _insertedBy;
            _insertedDateTime = null;
            InsertedDateTime = _insertedDateTime;
            _lastChangedBy = "";
            LastChangedBy = _lastChangedBy;
            _lastChangedDateTime = null;
            LastChangedDateTime = _lastChangedDateTime;
            // Only this constructor passes true. The copy constructor, the reader constructor and
            // Merge pass false, and the two constructors do so after this call has already run
            // through this().
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another object's current property values into both the properties and the caches,
        /// so the copy starts with no pending changes. With clearPrimaryKey true, the default,
        /// SeqNum stays 0 and saving the copy inserts a new row. With false, the copy keeps the
        /// source's SeqNum and saving it updates that row.
        /// </summary>
        public EC_IMP_ColorDesc(EC_IMP_ColorDesc ec_imp_colordesc, bool clearPrimaryKey = true)
            : this()
        {
            if (ec_imp_colordesc != null)
            {
                if (!clearPrimaryKey)
                    _seqNum = ec_imp_colordesc.SeqNum;
                // Runs in both cases, so the property equals the cache: 0 when the key is cleared,
                // the source's SeqNum otherwise.
                SeqNum = _seqNum;

                _pID_ColorName = ec_imp_colordesc.PID_ColorName;
                PID_ColorName = _pID_ColorName;
                _colorDesc = ec_imp_colordesc.ColorDesc;
                ColorDesc = _colorDesc;
                _eC832ColorSeqNum = ec_imp_colordesc.EC832ColorSeqNum;
                EC832ColorSeqNum = _eC832ColorSeqNum;
                _colorSeqNum = ec_imp_colordesc.ColorSeqNum;
                ColorSeqNum = _colorSeqNum;
                _recoveryFee = ec_imp_colordesc.RecoveryFee;
                RecoveryFee = _recoveryFee;
                _sellingUnitQty = ec_imp_colordesc.SellingUnitQty;
                SellingUnitQty = _sellingUnitQty;
                _insertedBy = ec_imp_colordesc.InsertedBy;
                InsertedBy = _insertedBy;
                _insertedDateTime = ec_imp_colordesc.InsertedDateTime;
                InsertedDateTime = _insertedDateTime;
                _lastChangedBy = ec_imp_colordesc.LastChangedBy;
                LastChangedBy = _lastChangedBy;
                _lastChangedDateTime = ec_imp_colordesc.LastChangedDateTime;
                LastChangedDateTime = _lastChangedDateTime;
                // Reached only for a non-null source; a null source keeps the defaults and only
                // the AddOnInit(true) call from this().
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The caller must already have called Read() on a row that has BASE_QUERY's columns in
        /// BASE_QUERY's order.
        /// </summary>
        internal EC_IMP_ColorDesc(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        // Loads the object from a SqlDataReader
        private void Init(SqlDataReader rs)
        {
            // GetString throws on a database NULL, which the string columns avoid because
            // CreateTable declares them NOT NULL. The two date columns allow NULL and are read
            // with GetNullableDate instead. Every field goes into both its cache and its property,
            // so after a load or Refresh, Save finds nothing to write.
            _seqNum = rs.GetInt32(0);
            SeqNum = _seqNum;
            _pID_ColorName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            PID_ColorName = _pID_ColorName;
            _colorDesc = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ColorDesc = _colorDesc;
            _eC832ColorSeqNum = rs.GetInt32(3);
            EC832ColorSeqNum = _eC832ColorSeqNum;
            _colorSeqNum = rs.GetInt32(4);
            ColorSeqNum = _colorSeqNum;
            _recoveryFee = rs.GetDouble(5);
            RecoveryFee = _recoveryFee;
            _sellingUnitQty = rs.GetDouble(6);
            SellingUnitQty = _sellingUnitQty;
            _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedBy = _insertedBy;
            _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            InsertedDateTime = _insertedDateTime;
            _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedBy = _lastChangedBy;
            _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
            LastChangedDateTime = _lastChangedDateTime;
        }

        public void Merge(EC_IMP_ColorDesc ec_imp_colordesc)
        {
            if (ec_imp_colordesc != null)
            {
                PID_ColorName = ec_imp_colordesc.PID_ColorName;
                ColorDesc = ec_imp_colordesc.ColorDesc;
                EC832ColorSeqNum = ec_imp_colordesc.EC832ColorSeqNum;
                ColorSeqNum = ec_imp_colordesc.ColorSeqNum;
                RecoveryFee = ec_imp_colordesc.RecoveryFee;
                SellingUnitQty = ec_imp_colordesc.SellingUnitQty;
                // The audit values are copied, but Save never writes them. LastChangedDateTime is
                // the exception in effect: it becomes the value Save's WHERE tests, so the update
                // matches the row only if the source's timestamp equals the stored one.
                InsertedBy = ec_imp_colordesc.InsertedBy;
                InsertedDateTime = ec_imp_colordesc.InsertedDateTime;
                LastChangedBy = ec_imp_colordesc.LastChangedBy;
                LastChangedDateTime = ec_imp_colordesc.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }

        #endregion Constructors

        #region Properties

        // WARNING! 'SeqNum' is a primary key value that is automatically generated by the database. When resetting the value to '0' make sure you also reset '_seqNum' to its default value. This is necessary for the 'Refresh()' method.
        private int _seqNum;
        /// <summary>
        /// The setter is internal, so outside code cannot change the key. A value of 0 means the
        /// object is not saved yet; see ExistsInDatabase.
        /// </summary>
        public int SeqNum { get; internal set; }

        // Default Value: ""
        // Props: notNull, autoTrim
        private string _pID_ColorName;
        /// <summary>
        /// Save compares this with _pID_ColorName using ordinal string equality, so a change of
        /// case alone counts as a change and is written.
        /// </summary>
        public string PID_ColorName { get; set; }
        // Default Value: ""
        // Props: notNull, autoTrim
        private string _colorDesc;
        public string ColorDesc { get; set; }
        // Default Value: 0
        // DataType: Int
        // Props: notNull
        private int _eC832ColorSeqNum;
        /// <summary>
        /// For rows made by GenerateRecords, this holds the SeqNum of the EC_832Color row they were
        /// copied from.
        /// </summary>
        public int EC832ColorSeqNum { get; set; }
        // Default Value: 0
        // DataType: Int
        // Props: notNull
        private int _colorSeqNum;
        /// <summary>
        /// For rows made by GenerateRecords, this is copied from the matched ColorDesc row.
        /// </summary>
        public int ColorSeqNum { get; set; }
        // Default Value: 0
        // DataType: Double
        // Props: notNull
        private double _recoveryFee;
        /// <summary>
        /// Save compares the doubles with exact !=, so any change in the stored bits, even one
        /// caused by arithmetic rounding, counts as a change and is written.
        /// </summary>
        public double RecoveryFee { get; set; }
        // Default Value: 0
        // DataType: Double
        // Props: notNull
        private double _sellingUnitQty;
        public double SellingUnitQty { get; set; }
        // Default Value: ""
        // Props: notNull, autoTrim
        private string _insertedBy;
        /// <summary>
        /// Has an internal setter and no place in Save's INSERT or UPDATE. Its value comes only
        /// from the database, where CreateTable defaults it to ''.
        /// </summary>
        public string InsertedBy { get; internal set; }
        // Default Value: null
        // DataType: System.DateTime?
        private DateTime? _insertedDateTime;
        /// <summary>
        /// Filled from the GETUTCDATE() default when Save's Refresh reloads a newly inserted row,
        /// so the value is in UTC.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        // Default Value: ""
        // Props: notNull, autoTrim
        private string _lastChangedBy;
        public string LastChangedBy { get; internal set; }
        // Default Value: null
        // DataType: System.DateTime?
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Save's UPDATE matches the row on this value, so it must hold what was last read from the
        /// row. Save itself never changes the column.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        // Returns true if this object has been saved to the database
        public override bool ExistsInDatabase
        {
            // Relies on the identity numbering from 1. Delete sets SeqNum back to 0, so a deleted
            // object reports false again.
            get { return (SeqNum != 0); }
        }

        // Returns true if this object will be inserted when Save() is called
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Returns "0" for an object that has not been saved yet.
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        #endregion Properties

        #region Methods
        
        // Inserts or Updates database with this object's values
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // If an exception occurs before this is assigned, the catch block creates it.
            OperationResponseList response = null;
            Model.Validation.IDataValidator dataValidator = null;

            try
            {
                // One command serves whichever path runs; parameters accumulate on it while the
                // SQL text is built.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // Perform the UPDATE

                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // Called before validation and before any SQL text exists.
                        PreSave(response, skipValidation);

                        // Data Validation
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            // The validation result is stored on the response, and the write below
                            // runs only while response.IsError is false.
                            response.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // Perform the Update
                        if (!response.IsError)
                        {
                            // commaFlag stays true until the first column is added, so only later
                            // columns get a leading comma. thingsChanged records whether any
                            // column was added at all. For example, if only ColorDesc and
                            // RecoveryFee changed, the text becomes SET
                            // [ColorDesc]=@ColorDesc,[RecoveryFee]=@RecoveryFee.
                            bool commaFlag = true;
                            bool thingsChanged = false;
                            cmd.CommandText = "UPDATE [dbo].[EC_IMP_ColorDesc] SET ";

                            // Each of these six columns goes into the SET list only when its
                            // property differs from its cache; the audit columns are never part of
                            // it.
                            if (PID_ColorName != _pID_ColorName)
                            {
                                cmd.CommandText += ((commaFlag) ? "" : ",") + "[PID_ColorName]=@PID_ColorName";
                                SqlHelper.AddWithValue(cmd, "@PID_ColorName", SqlDbType.VarChar, PID_COLORNAME_SIZE, EvalSqlString(false, true, PID_ColorName));
                                thingsChanged = true;
                                commaFlag = false;
                            }
                            if (ColorDesc != _colorDesc)
                            {
                                cmd.CommandText += ((commaFlag) ? "" : ",") + "[ColorDesc]=@ColorDesc";
                                SqlHelper.AddWithValue(cmd, "@ColorDesc", SqlDbType.VarChar, COLORDESC_SIZE, EvalSqlString(false, true, ColorDesc));
                                thingsChanged = true;
                                commaFlag = false;
                            }
                            if (EC832ColorSeqNum != _eC832ColorSeqNum)
                            {
                                cmd.CommandText += ((commaFlag) ? "" : ",") + "[EC832ColorSeqNum]=@EC832ColorSeqNum";
                                SqlHelper.AddWithValue(cmd, "@EC832ColorSeqNum", EC832ColorSeqNum);
                                thingsChanged = true;
                                commaFlag = false;
                            }
                            if (ColorSeqNum != _colorSeqNum)
                            {
                                cmd.CommandText += ((commaFlag) ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                                thingsChanged = true;
                                commaFlag = false;
                            }
                            if (RecoveryFee != _recoveryFee)
                            {
                                cmd.CommandText += ((commaFlag) ? "" : ",") + "[RecoveryFee]=@RecoveryFee";
                                SqlHelper.AddWithValue(cmd, "@RecoveryFee", RecoveryFee);
                                thingsChanged = true;
                                commaFlag = false;
                            }
                            if (SellingUnitQty != _sellingUnitQty)
                            {
                                cmd.CommandText += ((commaFlag) ? "" : ",") + "[SellingUnitQty]=@SellingUnitQty";
                                SqlHelper.AddWithValue(cmd, "@SellingUnitQty", SellingUnitQty);
                                thingsChanged = true;
                                commaFlag = false;
                            }
                            
                            // The WHERE is appended even when no column was added. In that case
                            // the SET list is empty, which is why the statement runs only when
                            // thingsChanged is true below.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // LastChangedDateTime must be used as a mutex
                            if (!LastChangedDateTime.HasValue)
                            {
                                // SQL's = never matches NULL, so a null timestamp needs IS NULL to
                                // find a row whose column is NULL.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // If another writer has changed the row's timestamp since this
                                // object loaded it, the row no longer matches and the update
                                // changes nothing.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing differs, no SQL is sent and Refresh is skipped, so an
                            // unchanged Save leaves the object exactly as it was.
                            if (thingsChanged)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sqlResponse);

                                // Refresh reloads the row by SeqNum so that the properties and
                                // caches match again, which clears the differences just written.
                                if (!sqlResponse.IsError)
                                {
                                    // Refresh the data and cached values
                                    Refresh();
                                }
                            }

                            // Runs whenever validation passed, whether or not any column changed
                            // and whether or not the statement succeeded.
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // Perform an INSERT
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // As on the update path, this runs before validation.
                        PreSave(response, skipValidation);

                        // Data Validation
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        // Perform the Insert
                        if (!response.IsError)
                        {
                            // SeqNum and the audit columns are left out, so the database fills
                            // them from the identity and from the defaults in CreateTable.
                            cmd.CommandText = "INSERT INTO [dbo].[EC_IMP_ColorDesc] ("
                                + "[PID_ColorName],[ColorDesc],[EC832ColorSeqNum],[ColorSeqNum],[RecoveryFee],[SellingUnitQty]"
                                + ") VALUES ("
                                + "@PID_ColorName,@ColorDesc,@EC832ColorSeqNum,@ColorSeqNum,@RecoveryFee,@SellingUnitQty"
                                + ")";
                            // Every writable column is sent on insert, unlike the update, which
                            // sends only the changed ones.
                            SqlHelper.AddWithValue(cmd, "@PID_ColorName", SqlDbType.VarChar, PID_COLORNAME_SIZE, EvalSqlString(false, true, PID_ColorName));
                            SqlHelper.AddWithValue(cmd, "@ColorDesc", SqlDbType.VarChar, COLORDESC_SIZE, EvalSqlString(false, true, ColorDesc));
                            SqlHelper.AddWithValue(cmd, "@EC832ColorSeqNum", EC832ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@RecoveryFee", RecoveryFee);
                            SqlHelper.AddWithValue(cmd, "@SellingUnitQty", SellingUnitQty);

                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sqlResponse);

                            // SeqNum must be set from the returned identity before Refresh,
                            // because Refresh looks the row up by SeqNum. Refresh then also loads
                            // the defaulted InsertedDateTime and the other audit values.
                            if (!sqlResponse.IsError)
                            {
                                // Load the new SeqNum
                                SeqNum = sqlResponse.Identity;
                                // Refresh the data and cached values
                                Refresh();
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // ExistsInDatabase chooses Update or Insert the same way the try block does.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }

            // Exceptions inside the try are not rethrown; they reach the caller only as results in
            // this response.
            return response;
        }
        
        // Returns true if the object was successfully refreshed
        public override bool Refresh()
        {
            // Returns false both when an exception was logged and when no row has this SeqNum.
            // When no row matches, Init is not called and the object keeps its values.
            bool success = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Uses the current SeqNum property rather than _seqNum, so it follows a key
                    // that Save has just assigned.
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
        
        // Returns a new object that represents the selected record
        public static EC_IMP_ColorDesc Get(int SeqNum)
        {
            // Returns null both when no row has this SeqNum and when the query failed, and the
            // caller cannot tell these two cases apart.
            EC_IMP_ColorDesc ec_imp_colordesc = null;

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
                            ec_imp_colordesc = new EC_IMP_ColorDesc(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ec_imp_colordesc = null;
            }

            return ec_imp_colordesc;
        }

        // Returns a list of objects that matches the list of 'SeqNum'
        public static List<EC_IMP_ColorDesc> Get(List<int> SeqNum)
        {
            // On an exception, the partly filled list is discarded and an empty one is returned,
            // so the result holds either all the rows read or none. Ids with no row are simply
            // absent from the result.
            List<EC_IMP_ColorDesc> ec_imp_colordescs = new List<EC_IMP_ColorDesc>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The condition on [SeqNum] that follows this WHERE comes from
                    // SqlHelper.AddSqlInClause, which is given the list and the '@Param' name.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ec_imp_colordescs.Add(new EC_IMP_ColorDesc(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ec_imp_colordescs = new List<EC_IMP_ColorDesc>();
            }

            return ec_imp_colordescs;
        }

        // Resets the object to its last saved value
        public void ResetFromCached()
        {
            // Copies each cache back into its property and discards unsaved edits, so the next
            // Save finds no differences and sends no UPDATE. For example, if ColorDesc was set to
            // 'Blue' on an object loaded as 'Red', this puts 'Red' back.
            SeqNum = _seqNum;
            PID_ColorName = _pID_ColorName;
            ColorDesc = _colorDesc;
            EC832ColorSeqNum = _eC832ColorSeqNum;
            ColorSeqNum = _colorSeqNum;
            RecoveryFee = _recoveryFee;
            SellingUnitQty = _sellingUnitQty;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        // Deletes the selected record from the table
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike in Save, the response is built before the try, so the catch block can always
            // add to it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Model.Validation.IDataValidator dataValidator = null;
            
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Data Validation
                    if (!skipValidation)
                    {
                        // Validation is the only check before the DELETE. PreSave is not called
                        // here; only PostDelete runs, afterwards.
                        dataValidator = GetDataValidator();
                        response.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    // Perform the Delete
                    if (!response.IsError)
                    {
                        // Deletes by SeqNum alone, without the LastChangedDateTime test that Save
                        // uses. With SeqNum 0 it matches no identity-numbered row.
                        cmd.CommandText = "DELETE FROM [dbo].[EC_IMP_ColorDesc] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sqlResponse);

                        // Runs before the result is checked, so it also sees failed deletes.
                        PostDelete(response);
                        if (!sqlResponse.IsError)
                        {
                            // Clearing SeqNum and the audit caches together makes ExistsInDatabase
                            // false, so a later Save inserts a fresh row. The data columns keep
                            // their values in both property and cache, so that insert carries them
                            // again.
                            SeqNum = 0; _seqNum = 0;
                            _insertedBy = "";
                            InsertedBy = _insertedBy;
                            _insertedDateTime = null;
                            InsertedDateTime = _insertedDateTime;
                            _lastChangedBy = "";
                            LastChangedBy = _lastChangedBy;
                            _lastChangedDateTime = null;
                            LastChangedDateTime = _lastChangedDateTime;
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

        public override string ToString()
        {
            // Returns the class name for every instance, with no row data in it.
            return "EC_IMP_ColorDesc";
        }

        public override bool Equals(Object obj)
        {
            // Equality depends on SeqNum only, so two unsaved objects (both 0) are equal even when
            // their values differ, and an object equals a fresh Get of its own row.
            return obj != null && obj is EC_IMP_ColorDesc && ((EC_IMP_ColorDesc)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum. The hash changes when Save assigns a SeqNum,
            // so an unsaved object used as a dictionary or set key cannot be found there after it
            // is saved.
            return SeqNum.GetHashCode();
        }
        
        #endregion Methods
    }
}
