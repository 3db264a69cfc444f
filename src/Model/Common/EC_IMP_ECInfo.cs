/*
 * Maps one row of the EC_IMP_ECInfo table, which ties a product and an EC_832Color row to a SKU,
 * FOB, account number and sender ID, and gives table setup plus single-row create, read, update
 * and delete. Static methods create or drop the table and bulk-fill it with one INSERT...SELECT
 * that joins color rows to FOB and product rows. Each instance keeps two copies of every column:
 * public properties that callers edit, and private fields holding the values last loaded or saved.
 * Save compares the two to send only changed columns in an UPDATE guarded by LastChangedDateTime,
 * or inserts when SeqNum is 0. It then calls Refresh, which reloads both copies through Init,
 * whose column ordinals follow BASE_QUERY.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>This represents the entity model object for table 'EC_IMP_ECInfo'.</summary>
    public class EC_IMP_ECInfo : AbstractModel
    {
        #region Members

        /// <summary>
        /// Cached copies of each column as last loaded from or written to the database. The
        /// constructors, Init and Delete set them together with the matching properties, while
        /// Merge and callers change only the properties, so Save can tell which columns differ and
        /// ResetFromCached can roll edits back.
        /// </summary>
        private int _seqNum;
        private int _prodSeqNum;
        private int _eC832ColorSeqNum;
        private string _sKU;
        private string _fOB;
        private string _accountNumber;
        private string _senderID;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion // Members

        #region Static methods

        /// <summary>Create table 'EC_IMP_ECInfo' in the database.</summary>
        public static void CreateTable()
        {
            using (SqlCommand COMMAND = DbLogon.SqlCommand)
            {
                // The VARCHAR widths here must stay in step with the *_SIZE constants and the
                // sizes passed to AddWithValue in Save. The two datetime columns get GETUTCDATE()
                // defaults, and InsertedBy and LastChangedBy default to '', because neither Save's
                // insert nor CreateRecords supplies them. CREATE TABLE raises a SQL error if the
                // table already exists.
                COMMAND.CommandText = 
                    "CREATE TABLE "+TABLE+" ( "+
                    "[SeqNum] INT NOT NULL IDENTITY(1,1), " +
                    "[ProdSeqNum] INT NOT NULL, " +
                    "[EC832ColorSeqNum] INT NOT NULL, " +
                    "[SKU] VARCHAR(48) NOT NULL DEFAULT(''), " +
                    "[FOB] VARCHAR(80) NOT NULL DEFAULT(''), " +
                    "[AccountNumber] VARCHAR(30) NOT NULL DEFAULT(''), " +
                    "[SenderID] VARCHAR(15) NOT NULL DEFAULT(''), " +
                    "[InsertedBy] VARCHAR(100) NOT NULL DEFAULT(''), " +
                    "[InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()), " +
                    "[LastChangedBy] VARCHAR(100) NOT NULL DEFAULT(''), " +
                    "[LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()) "+
                    "); ";
                COMMAND.ExecuteNonQuery();
            }
        }

        /// <summary>Drop table 'EC_IMP_ECInfo' from the database.</summary>
        public static void DropTable()
        {
            using (SqlCommand COMMAND = DbLogon.SqlCommand)
            {
                // The OBJECT_ID guard makes the drop a no-op when the table is absent, so
                // DropTable followed by CreateTable can rebuild the table any number of times.
                COMMAND.CommandText = "IF OBJECT_ID('" + TABLE + "') IS NOT NULL DROP TABLE " + TABLE + ";";
                COMMAND.ExecuteNonQuery();
            }
        }


        /// <summary>Creates a record for each valid product in the database</summary>
        public static void CreateRecords(bool ECDisableColorCost, bool isProcessingTaggedRecords)
        {
            // Fills the table with one set-based statement instead of saving model objects one by
            // one, so PreSave, validation and PostSave never run for these rows. Each color row A
            // that passes the filter yields one row for each matching EC_IMP_DistinctFOB row, or
            // one row with a blank FOB when none matches. Account number and sender ID come from
            // the product row C.
            using (SqlCommand COMMAND = DbLogon.SqlCommand)
            {
                // only collect product records that are in the correct version state
                string whereClause = "WHERE ([VersionType] = '0' OR [VersionType] = '')";

                if(isProcessingTaggedRecords)
                {
                    // Tagged mode keeps only products with Tag = 1 and a non-empty PrCode. Because
                    // these tests sit in the WHERE clause, a color row with no matching
                    // EC_832Product row has a NULL Tag and is dropped, so in this mode the outer
                    // join to C behaves as an inner join.
                    whereClause += " AND C.[Tag] = 1 AND C.[PrCode] <> '' ";
                }

                // handles all products in a single pass
                string insertSql = @"
        INSERT INTO EC_IMP_ECInfo ([ProdSeqNum],[EC832ColorSeqNum],[SKU],[FOB],[AccountNumber],[SenderID]) 
        SELECT A.[ProdSeqNum], A.[SeqNum], A.[Sku], COALESCE(B.[FOB], ''), C.[AccountNum], C.[SenderID]
        FROM EC_832Color A WITH (NOLOCK)
        LEFT OUTER JOIN EC_IMP_DistinctFOB B WITH (NOLOCK) ON (A.ProdSeqNum = B.ProdSeqNum)
        LEFT OUTER JOIN EC_832Product C WITH (NOLOCK) ON (A.ProdSeqNum = C.SeqNum)
        " + whereClause;

                // Only the six data columns are supplied here; SeqNum comes from the identity, and
                // the Inserted and LastChanged columns take their table defaults.
                COMMAND.CommandText = insertSql; 
                COMMAND.ExecuteNonQuery();
            }
        }
        #endregion // Static methods

        #region Constructor and Init

        /// <summary>Create a new instance and initialize with default values.</summary>
        public EC_IMP_ECInfo() : base()
        {
            // Each line sets the editable property and its cached field to the same value, so a
            // fresh object has no pending changes. SeqNum 0 marks the object as not yet in the
            // database, which makes ExistsInDatabase false and makes Save insert. This constructor
            // passes true to AddOnInit, and every other path passes false.
            this.SeqNum = this._seqNum = 0;
            this.ProdSeqNum = this._prodSeqNum = 0;
            this.EC832ColorSeqNum = this._eC832ColorSeqNum = 0;
            this.SKU = this._sKU = "";
            this.FOB = this._fOB = "";
            this.AccountNumber = this._accountNumber = "";
            this.SenderID = this._senderID = "";
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>Copy constructor. Create a new instance, initializing with the specified record.</summary>
        public EC_IMP_ECInfo(EC_IMP_ECInfo ec_imp_ecinfo, bool clearPrimaryKey = true)
            : this()
        {
            // With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts
            // a new row; passing false keeps the source key, so Save updates that same row. The
            // property and the cached field both take the source's current property values, so
            // unsaved edits on the source become the copy's baseline and Save does not see them as
            // changes. A null source leaves the defaults from this() in place and skips
            // AddOnInit(false).
            if (ec_imp_ecinfo != null)
            {
                if (!clearPrimaryKey)
                    this.SeqNum = this._seqNum = ec_imp_ecinfo.SeqNum;
                this.ProdSeqNum = this._prodSeqNum = ec_imp_ecinfo.ProdSeqNum;
                this.EC832ColorSeqNum = this._eC832ColorSeqNum = ec_imp_ecinfo.EC832ColorSeqNum;
                this.SKU = this._sKU = ec_imp_ecinfo.SKU;
                this.FOB = this._fOB = ec_imp_ecinfo.FOB;
                this.AccountNumber = this._accountNumber = ec_imp_ecinfo.AccountNumber;
                this.SenderID = this._senderID = ec_imp_ecinfo.SenderID;
                this.InsertedBy = this._insertedBy = ec_imp_ecinfo.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = ec_imp_ecinfo.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = ec_imp_ecinfo.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = ec_imp_ecinfo.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>Create a new instance and initialize from a data reader. It is assumed that the caller has read a row from
        /// the reader.</summary>
        internal EC_IMP_ECInfo(SqlDataReader rs)
            : this()
        {
            // The caller must already have positioned the reader with Read. Because this() runs
            // first, a loaded row gets AddOnInit(true) and then AddOnInit(false).
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>Initialize model from a database result set.</summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 10 follow the column order of BASE_QUERY, so adding or reordering a
            // column there needs a matching change here. Strings pass through
            // Utilities.EvalStringIgnoreTab. Only the two datetime columns are declared NULL, so
            // they are read through SqlHelper.GetNullableDate, while GetInt32 and GetString read
            // the NOT NULL columns. Setting the cached fields too makes the loaded row the new
            // baseline for change detection.
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.ProdSeqNum = this._prodSeqNum = rs.GetInt32(1);
            this.EC832ColorSeqNum = this._eC832ColorSeqNum = rs.GetInt32(2);
            this.SKU = this._sKU = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.FOB = this._fOB = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.AccountNumber = this._accountNumber = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.SenderID = this._senderID = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>Merge in the specified record.</summary>
        public void Merge(EC_IMP_ECInfo ec_imp_ecinfo)
        {
            // Copies the source's values into the properties only, leaving SeqNum and all cached
            // fields untouched. Every copied value that differs from this object's baseline
            // becomes a pending change, and the next Save writes it to this object's own row.
            // Save's UPDATE covers only the six data columns, so the copied audit values are not
            // written. AddOnInit(false) runs even when the source is null.
            if (ec_imp_ecinfo != null)
            {
                this.ProdSeqNum = ec_imp_ecinfo.ProdSeqNum;
                this.EC832ColorSeqNum = ec_imp_ecinfo.EC832ColorSeqNum;
                this.SKU = ec_imp_ecinfo.SKU;
                this.FOB = ec_imp_ecinfo.FOB;
                this.AccountNumber = ec_imp_ecinfo.AccountNumber;
                this.SenderID = ec_imp_ecinfo.SenderID;
                this.InsertedBy = ec_imp_ecinfo.InsertedBy;
                this.InsertedDateTime = ec_imp_ecinfo.InsertedDateTime;
                this.LastChangedBy = ec_imp_ecinfo.LastChangedBy;
                this.LastChangedDateTime = ec_imp_ecinfo.LastChangedDateTime;
            }
            AddOnInit(false);
        } 
        #endregion // Constructor and Init

        #region Properties

        /// <summary>[SeqNum] The sequence number (primary key).</summary>
        public int SeqNum { get; internal set; }

        /// <summary>[ProdSeqNum] None</summary>
        public int ProdSeqNum { get; set; }

        /// <summary>[EC832ColorSeqNum] None</summary>
        public int EC832ColorSeqNum { get; set; }

        /// <summary>[SKU] None</summary>
        public string SKU { get; set; }

        /// <summary>[FOB] None</summary>
        public string FOB { get; set; }

        /// <summary>[AccountNumber] None</summary>
        public string AccountNumber { get; set; }

        /// <summary>[SenderID] None</summary>
        public string SenderID { get; set; }

        /// <summary>[InsertedBy] None</summary>
        public string InsertedBy { get; internal set; }

        /// <summary>[InsertedDateTime] None</summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>[LastChangedBy] None</summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>[LastChangedDateTime] None</summary>
        public DateTime? LastChangedDateTime { get; internal set; } 
        #endregion // Properties

        #region Methods

        /// <summary>Whether this object exists in the database.</summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        /// <summary>Whether this commits as an insert. Inserts will overwrite primary keys, 
        /// updates will not (unless, of course, the primary key is a property).</summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>Get the friendly name for this type of model object.</summary>
        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>Get the object's main identifier.</summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The identity is the key as text, so an unsaved object reports "0".
                return SeqNum.ToString();
            }
        }

        /// <summary>Insert / Update the record in the database.</summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // response stays null until the insert or update branch creates it, which lets the
            // catch block know whether it must build one itself.
            OperationResponseList response = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand COMMAND = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // UPDATE
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);
                        // skipValidation bypasses the data validator entirely. Otherwise a failed
                        // validation makes response.IsError true and no SQL runs, although PreSave
                        // has already been called by then.
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!response.IsError)
                        {
                            // The SET list is built only from properties that differ from their
                            // cached fields. firstClause decides whether a comma is needed, and
                            // commit records that at least one column changed. For example, if
                            // only SKU and FOB were edited, the text becomes UPDATE
                            // [dbo].[EC_IMP_ECInfo] SET [SKU]=@SKU,[FOB]=@FOB followed by the
                            // WHERE clause.
                            bool firstClause = true;
                            bool commit = false;
                            COMMAND.CommandText = 
                            "UPDATE [dbo].["+TABLE+"] "+
                            "SET ";
                            if (ProdSeqNum != _prodSeqNum)
                            {
                                COMMAND.CommandText += (firstClause ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
                                COMMAND.AddWithValue("@ProdSeqNum", ProdSeqNum);
                                commit = true; firstClause = false;
                            }
                            if (EC832ColorSeqNum != _eC832ColorSeqNum)
                            {
                                COMMAND.CommandText += (firstClause ? "" : ",") + "[EC832ColorSeqNum]=@EC832ColorSeqNum";
                                COMMAND.AddWithValue("@EC832ColorSeqNum", EC832ColorSeqNum);
                                commit = true; firstClause = false;
                            }
                            if (SKU != _sKU)
                            {
                                COMMAND.CommandText += (firstClause ? "" : ",") + "[SKU]=@SKU";
                                // String parameters are typed VarChar with the column's width and
                                // passed through AbstractBaseModel.EvalSqlString before binding;
                                // the insert branch binds them the same way.
                                COMMAND.AddWithValue("@SKU", SqlDbType.VarChar, 48, AbstractBaseModel.EvalSqlString(false, true, SKU));
                                commit = true; firstClause = false;
                            }
                            if (FOB != _fOB)
                            {
                                COMMAND.CommandText += (firstClause ? "" : ",") + "[FOB]=@FOB";
                                COMMAND.AddWithValue("@FOB", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, FOB));
                                commit = true; firstClause = false;
                            }
                            if (AccountNumber != _accountNumber)
                            {
                                COMMAND.CommandText += (firstClause ? "" : ",") + "[AccountNumber]=@AccountNumber";
                                COMMAND.AddWithValue("@AccountNumber", SqlDbType.VarChar, 30, AbstractBaseModel.EvalSqlString(false, true, AccountNumber));
                                commit = true; firstClause = false;
                            }
                            if (SenderID != _senderID)
                            {
                                COMMAND.CommandText += (firstClause ? "" : ",") + "[SenderID]=@SenderID";
                                COMMAND.AddWithValue("@SenderID", SqlDbType.VarChar, 15, AbstractBaseModel.EvalSqlString(false, true, SenderID));
                                commit = true; firstClause = false;
                            }
                            COMMAND.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            COMMAND.AddWithValue("@SeqNum", SeqNum);
                            // LastChangedDateTime serves as an optimistic concurrency check: the
                            // row matches only if its stored timestamp still equals this object's
                            // value. A null value needs IS NULL because = NULL never matches in
                            // SQL. The WHERE text is appended even when nothing changed, but it is
                            // executed only when commit is true.
                            if (!LastChangedDateTime.HasValue)
                                COMMAND.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                COMMAND.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                COMMAND.AddWithValue("@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // When no column changed, nothing is sent to the database and Refresh
                            // is skipped, yet PostSave still runs. After a successful update,
                            // Refresh reloads the row so the cached fields match the stored values
                            // and the next Save starts with no pending changes.
                            if (commit)
                            {
                                SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(COMMAND);
                                response.AddResult("Save", updateResponse);
                                if (!updateResponse.IsError)
                                {
                                    Refresh();
                                }
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // INSERT
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError)
                        {
                            // Only the six data columns are sent; SeqNum comes from the identity
                            // and the audit columns from table defaults, which Refresh then reads
                            // back.
                            COMMAND.CommandText = 
                                "INSERT INTO [dbo].["+TABLE+"] "+
                                "([ProdSeqNum],[EC832ColorSeqNum],[SKU],[FOB],[AccountNumber],[SenderID]) " +
                                "VALUES " +
                                "(@ProdSeqNum,@EC832ColorSeqNum,@SKU,@FOB,@AccountNumber,@SenderID)";
                            COMMAND.AddWithValue("@ProdSeqNum", ProdSeqNum);
                            COMMAND.AddWithValue("@EC832ColorSeqNum", EC832ColorSeqNum);
                            COMMAND.AddWithValue("@SKU", SqlDbType.VarChar, 48, AbstractBaseModel.EvalSqlString(false, true, SKU));
                            COMMAND.AddWithValue("@FOB", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, FOB));
                            COMMAND.AddWithValue("@AccountNumber", SqlDbType.VarChar, 30, AbstractBaseModel.EvalSqlString(false, true, AccountNumber));
                            COMMAND.AddWithValue("@SenderID", SqlDbType.VarChar, 15, AbstractBaseModel.EvalSqlString(false, true, SenderID));

                            SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(COMMAND);
                            response.AddResult("Save", insertResponse);
                            if (!insertResponse.IsError)
                            {
                                // The new identity must be stored before Refresh, because Refresh
                                // does nothing while SeqNum is 0. Afterwards ExistsInDatabase is
                                // true, so later saves become updates.
                                SeqNum = insertResponse.Identity;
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
                // If the exception came before a response was built, one is created here, choosing
                // Update or Insert from ExistsInDatabase as it stands at that moment. The caller
                // therefore receives a response carrying the exception instead of null.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", e);
            }
            return response;
        }

        /// <summary>Refresh from the database. Use this method only when it is necessary to refresh ALL values.</summary>
        public override bool Refresh()
        {
            bool success = false;
            // An unsaved object (SeqNum 0 or less) is not queried and returns false. When the key
            // matches no row, success stays false and the object is left unchanged; on a database
            // error the exception is logged and false is returned.
            if (SeqNum > 0)
            {
                try
                {
                    using (SqlCommand COMMAND = DbLogon.SqlCommand)
                    {
                        COMMAND.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                        COMMAND.AddWithValue("@SeqNum", SeqNum);
                        using (SqlDataReader rs = COMMAND.ExecuteReader())
                        {
                            if (rs.Read())
                            {
                                // Init replaces both the properties and the cached fields, so any
                                // unsaved edits are discarded.
                                Init(rs);
                                success = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
                    success = false;
                }
            }
            return success;
        }

        /// <summary>Get an instance of this class using the specified primary key.</summary>
        public static EC_IMP_ECInfo Get(int SeqNum)
        {
            // Returns null both when no row has the given key and when the query throws; only the
            // log tells the two cases apart.
            EC_IMP_ECInfo ec_imp_ecinfo = null;
            try
            {
                using (SqlCommand COMMAND = DbLogon.SqlCommand)
                {
                    COMMAND.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    COMMAND.AddWithValue("@SeqNum", SeqNum);
                    using (SqlDataReader rs = COMMAND.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ec_imp_ecinfo = new EC_IMP_ECInfo(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ec_imp_ecinfo = null;
            }
            return ec_imp_ecinfo;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the list with a single query, with
        /// SqlHelper.AddSqlInClause appending the IN condition after WHERE. Keys with no row are
        /// simply absent from the result, and with no ORDER BY the rows come back in the database's
        /// order, not the list's.
        /// </summary>
        public static List<EC_IMP_ECInfo> Get(List<int> SeqNum)
        {
            List<EC_IMP_ECInfo> ec_imp_ecinfo = new List<EC_IMP_ECInfo>();
            try
            {
                using (SqlCommand COMMAND = DbLogon.SqlCommand)
                {
                    COMMAND.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(COMMAND, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = COMMAND.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ec_imp_ecinfo.Add(new EC_IMP_ECInfo(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Any failure, even after some rows were read, yields an empty list rather than a
                // partial one.
                ec_imp_ecinfo = new List<EC_IMP_ECInfo>();
            }
            return ec_imp_ecinfo;
        }
        
        /// <summary>Resets all properties back to cached values. If this object has not yet been refreshed, 
        /// this method will reset back to how the object was constructed.</summary>
        public void ResetFromCached()
        {
            // Restores every property, including SeqNum and the audit values, from the cached
            // fields. Those hold the values set by the last constructor, Init or successful
            // Delete, so after a Merge this undoes the merged values.
            this.SeqNum = this._seqNum;
            this.ProdSeqNum = this._prodSeqNum;
            this.EC832ColorSeqNum = this._eC832ColorSeqNum;
            this.SKU = this._sKU;
            this.FOB = this._fOB;
            this.AccountNumber = this._accountNumber;
            this.SenderID = this._senderID;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>Delete the record from the database.</summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            // An unsaved object (SeqNum 0) is not sent to the database, and the response is
            // returned with no Delete result added.
            if (SeqNum != 0)
            {
                try
                {
                    using (SqlCommand COMMAND = DbLogon.SqlCommand)
                    {
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Delete);
                        }
                        if (!response.IsError)
                        {
                            COMMAND.CommandText = 
                                "DELETE FROM [dbo].["+TABLE+"] WHERE [SeqNum]=@SeqNum";
                            COMMAND.AddWithValue("@SeqNum", SeqNum);

                            SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(COMMAND);
                            response.AddResult("Delete", sqlResponse);
                            // PostDelete receives the response whether or not the SQL succeeded.
                            PostDelete(response);
                            if (!sqlResponse.IsError)
                            {
                                // On success only the key and audit values are cleared, while the
                                // data properties keep their values. Calling Save afterwards would
                                // therefore insert them as a new row with a new SeqNum.
                                SeqNum = _seqNum = 0;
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
            }
            return response;
        }

        /// <summary>Override of ToString.</summary>
        public override string ToString()
        {
            // Returns the same text for every instance; DefaultFriendlyIdentity supplies the key.
            return "EC_IMP_ECInfo";
        }

        /// <summary>Standard overload of Equals function.</summary>
        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum alone, so two unsaved objects, both with SeqNum 0, compare
            // equal; GetHashCode uses the same key to stay consistent. Since SeqNum changes on
            // insert and on delete, the hash changes with it, which matters while the object is
            // held in a hash-based collection.
            return (obj != null && obj is EC_IMP_ECInfo && ((EC_IMP_ECInfo)obj).SeqNum == this.SeqNum);
        }

        /// <summary>Standard overload of GetHashCode function.</summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion // Methods

        #region Class data

        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(EC_IMP_ECInfo).FullName);
        /// <summary>
        /// Static initializers run in textual order, so TABLE must stay declared before BASE_QUERY,
        /// which concatenates it. If TABLE were moved below, BASE_QUERY would be built without the
        /// table name.
        /// </summary>
        public static readonly string TABLE = "EC_IMP_ECInfo";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ProdSeqNum = "ProdSeqNum";
        public static readonly string CN_EC832ColorSeqNum = "EC832ColorSeqNum";
        public static readonly string CN_SKU = "SKU";
        public static readonly string CN_FOB = "FOB";
        public static readonly string CN_AccountNumber = "AccountNumber";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These widths match the VARCHAR sizes in CreateTable and the sizes given to the string
        /// parameters in Save.
        /// </summary>
        public static readonly int SKU_SIZE = 48;
        public static readonly int FOB_SIZE = 80;
        public static readonly int ACCOUNTNUMBER_SIZE = 30;
        public static readonly int SENDERID_SIZE = 15;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The trailing space lets callers append WHERE directly. The column order fixes the
        /// ordinals Init reads, from 0 for SeqNum to 10 for LastChangedDateTime. WITH(NOLOCK) lets
        /// reads see uncommitted changes from other transactions.
        /// </summary>
        internal static string BASE_QUERY = 
            "SELECT "+
            "["+TABLE+"].[SeqNum],"+
            "["+TABLE+"].[ProdSeqNum],"+
            "["+TABLE+"].[EC832ColorSeqNum],"+
            "["+TABLE+"].[SKU],"+
            "["+TABLE+"].[FOB],"+
            "["+TABLE+"].[AccountNumber],"+
            "["+TABLE+"].[SenderID],"+
            "["+TABLE+"].[InsertedBy],"+
            "["+TABLE+"].[InsertedDateTime],"+
            "["+TABLE+"].[LastChangedBy],"+
            "["+TABLE+"].[LastChangedDateTime] FROM [dbo].["+TABLE+"] WITH(NOLOCK) ";

        #endregion // Class data
    }
}
