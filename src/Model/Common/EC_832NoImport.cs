using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static Zenlavo.Utility.SqlHelper;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Entity for one row of the EC_832NoImport table. Each property has a cached twin holding the
    /// last loaded or saved value, and Save compares the two so that only changed columns are
    /// written.
    /// </summary>
    public class EC_832NoImport : AbstractModel
    {
        // ----- Static variables and constants. -----
        // the Log for this class. This is a recommended setup pattern.
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_832NoImport).FullName);

        // Table literal
        public static readonly string TABLE = "EC_832NoImport";
        private const string EMPTY = "";

        // Column literals.
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_AcctNum = "AcctNum";
        public static readonly string CN_ECUX = "ECUX";
        public static readonly string CN_SKU = "SKU";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        // Sizing constant (for CntChar field proper accounting)
        public static readonly int SENDERID_SIZE = 15;
        public static readonly int ACCTNUM_SIZE = 30;
        public static readonly int ECUX_SIZE = 48;
        public static readonly int SKU_SIZE = 48;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // Base query for internal query.
        internal static string BASE_QUERY = "SELECT [EC_832NoImport].[SeqNum],[EC_832NoImport].[SenderID],[EC_832NoImport].[AcctNum],[EC_832NoImport].[ECUX],[EC_832NoImport].[SKU],[EC_832NoImport].[InsertedBy],[EC_832NoImport].[InsertedDateTime],[EC_832NoImport].[LastChangedBy],[EC_832NoImport].[LastChangedDateTime] FROM [dbo].[EC_832NoImport] WITH(NOLOCK) ";

        // ----- Cached values. -----
        private int _seqNum;
        private string _senderID;
        private string _acctNum;
        private string _eCUX;
        private string _sKU;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Default constructor for creating an instance representing a new record.
        /// </summary>
        public EC_832NoImport()
        {
            // Properties and cached values start equal, so a new instance has no pending changes.
            // It counts as unsaved because SeqNum is 0.
            SeqNum = 0;
            // Initialize our cached values.
            _seqNum = 0;
            _senderID = SenderID = EMPTY;
            _acctNum = AcctNum = EMPTY;
            _eCUX = ECUX = EMPTY;
            _sKU = SKU = EMPTY;
            _insertedBy = InsertedBy = EMPTY;
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = EMPTY;
            _lastChangedDateTime = LastChangedDateTime = null;

            // Call the begin edit routine.
            AddOnInit(true);
        }

        /// <summary>
        /// Clone (or copy) constructor. This method allows you to
        /// explicitly set whether is clears the primary key (which is typically
        /// what you want).
        /// </summary>
        /// <param name="ec_832noimport">The EC_832NoImport to clone from.</param>
        /// <param name="clearPrimaryKey">Pass false to set the primary key from the ec_832noimport; true to not set it.</param>
        public EC_832NoImport(EC_832NoImport ec_832noimport, bool clearPrimaryKey = true) : this()
        {
            // With a null source the instance stays as the default constructor left it. With
            // clearPrimaryKey true SeqNum stays 0, so saving the copy inserts a new row.
            if (ec_832noimport != null)
            {
                // Always clear the primary key if the ec_832noimport is null or the flag is true.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ec_832noimport.SeqNum;
                }
                // The cache is filled from the source's current properties, not its cached values.
                // Any unsaved edits on the source therefore become the clone's baseline, and an
                // update from the clone will not write them.
                SenderID = _senderID = ec_832noimport.SenderID;
                AcctNum = _acctNum = ec_832noimport.AcctNum;
                ECUX = _eCUX = ec_832noimport.ECUX;
                SKU = _sKU = ec_832noimport.SKU;
                InsertedBy = _insertedBy = ec_832noimport.InsertedBy;
                InsertedDateTime = _insertedDateTime = ec_832noimport.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ec_832noimport.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ec_832noimport.LastChangedDateTime;

                // Call the begin edit routine.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Database constructor for creating an instance from a database record.
        /// </summary>
        /// <param name="rs">The data reader to populate from.</param>
        internal EC_832NoImport(SqlDataReader rs) : this()
        {
            Init(rs);

            // Call the begin edit routine.
            AddOnInit(false);
        }

        /// <summary>
        /// Core fill logic routine (does not honor override from subclass).
        /// </summary>
        /// <param name="rs">The data reader to use for fill.</param>
        private void Init(SqlDataReader rs)
        {
            // Properties
            SeqNum = _seqNum = rs.GetInt32(0);
            // Ordinals 0 to 8 follow the column order of BASE_QUERY, so reorder both together.
            // GetString throws on a NULL value, so the string columns must not hold NULL; only the
            // two date columns are read as nullable.
            SenderID = _senderID = rs.GetString(1).EvalStringIgnoreTab();
            AcctNum = _acctNum = rs.GetString(2).EvalStringIgnoreTab();
            ECUX = _eCUX = rs.GetString(3).EvalStringIgnoreTab();
            SKU = _sKU = rs.GetString(4).EvalStringIgnoreTab();
            InsertedBy = _insertedBy = rs.GetString(5).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(6);
            LastChangedBy = _lastChangedBy = rs.GetString(7).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(8);
        }

        /// <summary>
        /// Core merge logic routine.
        /// </summary>
        /// <param name="ec_832noimport">The ec_832noimport to merge.</param>
        public void Merge(EC_832NoImport ec_832noimport)
        {
            // Merge sets only the properties, not the cached values, so the merged fields become
            // pending changes for the next Save. It also takes LastChangedDateTime from the
            // source, and that becomes the value the update's concurrency check expects. SeqNum is
            // not merged.
            if (ec_832noimport != null)
            {
                SenderID = ec_832noimport.SenderID;
                AcctNum = ec_832noimport.AcctNum;
                ECUX = ec_832noimport.ECUX;
                SKU = ec_832noimport.SKU;
                InsertedBy = ec_832noimport.InsertedBy;
                InsertedDateTime = ec_832noimport.InsertedDateTime;
                LastChangedBy = ec_832noimport.LastChangedBy;
                LastChangedDateTime = ec_832noimport.LastChangedDateTime;
            }
            // Initialize the edit logic.
            AddOnInit(false);
        }

        // ----- Class properties. -----
        public int SeqNum { get; internal set; }

        public string SenderID { get; set; }

        public string AcctNum { get; set; }

        public string ECUX { get; set; }

        public string SKU { get; set; }

        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Flag indicating whether this instance exists in the database. A true value
        /// means that the instance does, otherwise not.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // SeqNum 0 marks an unsaved entry, so Save inserts; any non-zero value makes Save
            // update the row with that key.
            get { return (SeqNum != 0); }
        }

        /// <summary>
        /// A convenience method that returns the opposite of ExistsInDatabase.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
        /// <summary>
        /// Override the normal friendly identity. As a general rule, this would return
        /// the alternate identity (the business id). In this case though, we return
        /// the primary key simply because the alternate identity is not guaranteed
        /// to be unique.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved entry gives "0".
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Overrides the DefaultFriendlyIdentity and returns the table name instead.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// This method is the core Save logic for this entity object. It determines
        /// whether this object should be saved (updated) or inserted based on the
        /// existence of a primary key identity or not (respectively). The timestamp
        /// is checked for optomistic concurrency failures.
        /// </summary>
        /// <param name="skipValidation">true of the entity validation is to be skipped; false otherwise.</param>
        /// <returns>The save result as an OperationResponseList structure.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator validator = null;

            // Update the update and insert all fields and parameters.
            try
            {
                // It really only makes sense to declare and open one
                // connection and then chain the SqlCommand object in
                // order to have just one connection to the database.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        // Instantiate the response
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // Call pre-save method.
                        PreSave(orl, skipValidation);

                        // Call the validation code. This needs to occur after
                        // the PreSave call. If it doesn't, data will not have been
                        // cleaned before validation, which may produce different results.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(
                                ModelOperation.Update);
                        }

                        // Call our internal save
                        if (!orl.IsError)
                        {
                            // appendComma puts a comma before every item but the first. If only
                            // AcctNum and SKU changed, the text becomes "SET
                            // [AcctNum]=@AcctNum,[SKU]=@SKU".
                            bool appendComma = false;
                            bool changes = false;
                            cmd.CommandText = "UPDATE [dbo].[EC_832NoImport] SET ";
                            // Iterate the properties and build out the SQL...
                            // SenderID; VARCHAR(15)
                            if (SenderID != _senderID)
                            {
                                cmd.CommandText += (appendComma ? "," : "") + "[SenderID]=@SenderID";
                                // The sizes 15, 30, 48 and 48 here and in the insert repeat the
                                // SIZE constants and the column types, so change them together.
                                cmd.AddWithValue("@SenderID", SqlDbType.VarChar, 15, EvalSqlString(false, true, SenderID));
                                changes = true;
                                appendComma = true;
                            }
                            // AcctNum; VARCHAR(30)
                            if (AcctNum != _acctNum)
                            {
                                cmd.CommandText += (appendComma ? "," : "") + "[AcctNum]=@AcctNum";
                                cmd.AddWithValue("@AcctNum", SqlDbType.VarChar, 30, EvalSqlString(false, true, AcctNum));
                                changes = true;
                                appendComma = true;
                            }
                            // ECUX; VARCHAR(48)
                            if (ECUX != _eCUX)
                            {
                                cmd.CommandText += (appendComma ? "," : "") + "[ECUX]=@ECUX";
                                cmd.AddWithValue("@ECUX", SqlDbType.VarChar, 48, EvalSqlString(false, true, ECUX));
                                changes = true;
                                appendComma = true;
                            }
                            // SKU; VARCHAR(48)
                            if (SKU != _sKU)
                            {
                                cmd.CommandText += (appendComma ? "," : "") + "[SKU]=@SKU";
                                cmd.AddWithValue("@SKU", SqlDbType.VarChar, 48, EvalSqlString(false, true, SKU));
                                changes = true;
                                appendComma = true;
                            }

                            // Finally the where clause and original timstamp.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            cmd.AddWithValue("@SeqNum", SeqNum);
                            // The row matches only if its LastChangedDateTime still equals the
                            // value this instance holds. If another edit changed it since load, no
                            // row is updated, which is how a conflicting concurrent edit shows up.
                            // NULL needs its own IS NULL branch because "= NULL" never matches in
                            // SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // Only save when there are changes.
                            if (changes)
                            {
                                // With no changed column the text would read "SET  WHERE", which
                                // is not valid SQL. The command runs only when changes is true;
                                // otherwise nothing is sent and Refresh is skipped.
                                SqlResponse upr = cmd.ExecuteUpdateWithErrorReporting(1);
                                orl.AddResult("Save", upr);
                                if (!upr.IsError)
                                {
                                    // Refresh reloads every column and resets the cached values
                                    // through Init. The next Save then compares against what was
                                    // just written, and the instance also picks up the audit
                                    // columns, which this class never writes itself.
                                    Refresh();
                                }
                            }

                            // Call post-save method.
                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        // Instantiate the response
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // Call pre-save method.
                        PreSave(orl, skipValidation);

                        // Call the validation code. This needs to occur after
                        // the PreSave call. If it doesn't, data will not have been
                        // cleaned before validation, which may produce different results.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(
                                ModelOperation.Insert);
                        }

                        // Call our internal save
                        if (!orl.IsError)
                        {
                            // Only the four business columns are inserted. SeqNum and the audit
                            // columns are left to the database and read back by the Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[EC_832NoImport] " +
                                                "([SenderID],[AcctNum],[ECUX],[SKU]) " +
                                                "VALUES (@SenderID,@AcctNum,@ECUX,@SKU)";
                            cmd.AddWithValue("@SenderID", SqlDbType.VarChar, 15, EvalSqlString(false, true, SenderID));
                            cmd.AddWithValue("@AcctNum", SqlDbType.VarChar, 30, EvalSqlString(false, true, AcctNum));
                            cmd.AddWithValue("@ECUX", SqlDbType.VarChar, 48, EvalSqlString(false, true, ECUX));
                            cmd.AddWithValue("@SKU", SqlDbType.VarChar, 48, EvalSqlString(false, true, SKU));

                            // Execute and save the identity.
                            SqlResponse spr = cmd.ExecuteInsertWithIdentityWithErrorReporting();
                            orl.AddResult("Save", spr);
                            if (!spr.IsError)
                            {
                                // SeqNum must be set from the new identity before Refresh, because
                                // Refresh selects by SeqNum. With SeqNum still 0 it would find no
                                // row, and the cache would keep the pre-insert values.
                                SeqNum = spr.Identity;
                                Refresh();
                            }

                            // Call post-save method.
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                if (orl == null)
                {
                    orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                orl.AddResult("Save", e);
            }

            return orl;
        }

        /// <summary>
        /// This method refreshes the entity from the database (e.g. the database
        /// values override all instance values).
        /// </summary>
        /// <returns>true if the refresh succeeded; false otherwise.</returns>
        public override bool Refresh()
        {
            bool rv = false;

            try
            {
                // Build the Command
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY reads WITH(NOLOCK), so the loaded values can include uncommitted
                    // changes of other sessions. If no row matches, the instance is left as it was
                    // and false is returned.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);

                    // Source the data reader
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Fill this instance.
                        if (rs.Read())
                        {
                            Init(rs);
                            rv = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                rv = false;
            }

            return rv;
        }

        /// <summary>
        /// Database fetch model. Returns the EC_832NoImport instance associated with the 
        /// criteria; or null if the criteria is not matched.
        /// </summary>
        /// <param name="SeqNum">The primary key value.</param>
        /// <returns>The EC_832NoImport instnace associated with the primary key; or null if
        /// the criteria is not matched.</returns>
        public static EC_832NoImport Get(int SeqNum)
        {
            EC_832NoImport rv = null;

            try
            {
                // Build the Command
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);

                    // Source the data reader
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Fill this instance.
                        if (rs.Read())
                        {
                            rv = new EC_832NoImport(rs);
                        }
                        // else No matching records.
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Null is returned both when no row matches and when the query fails; the failure
                // is only logged.
                rv = null;
            }
            return rv;
        }

        /// <summary>
        /// Database fetch model. Returns a List of EC_832NoImport instances associated with the 
        /// criteria; or an empty List if the criteria does not match an record or an
        /// error occurs.
        /// </summary>
        /// <param name="SeqNum">The primary key integer list.</param>
        /// <returns>The List of EC_832NoImport instances associated with the primary key; otherwise
        /// an empty List if the criteria not matched or an error occurs.</returns>
        public static List<EC_832NoImport> Get(List<int> SeqNum)
        {
            List<EC_832NoImport> rv = new List<EC_832NoImport>();

            try
            {
                // Build the Command
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum, false, false);

                    // Source the data reader
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Fill this instance.
                        while (rs.Read())
                        {
                            rv.Add(new EC_832NoImport(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On an error the list is replaced, so rows read before the failure are dropped.
                // The caller then gets an empty list, the same as when nothing matches.
                rv = new List<EC_832NoImport>();
            }
            return rv;
        }

        /// <summary>
        /// This routine will reset instance values from a cached copy. It is directly
        /// used for returning a model to unedited state.
        /// </summary>
        public void ResetFromCached()
        {
            // Restores every property, including SeqNum, to the values last loaded, saved or set
            // by a constructor. Edits made since then are lost.
            SeqNum = _seqNum;
            SenderID = _senderID;
            AcctNum = _acctNum;
            ECUX = _eCUX;
            SKU = _sKU;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// This method deletes the current entity instance from the database. 
        /// 
        /// CAUTION: This method is permanently destructive and cannot be undone.
        /// If there are associated child records, database restrictions will prevent
        /// you from deleting the master instance. Where possible, entities can be
        /// collected an removed one at a time. The database will then cascade the delete.
        /// </summary>
        /// <returns>The delete result as an OperationResponse instance.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, 
                skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Call validation (honor the skip.)
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    // Make the delete SQL.
                    if (!orl.IsError)
                    {
                        // The delete matches on SeqNum alone, with no LastChangedDateTime check,
                        // so it removes the row even if it changed since load.
                        cmd.CommandText = "DELETE FROM [dbo].[EC_832NoImport] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", SeqNum);

                        SqlResponse dpr = cmd.ExecuteDeleteWithErrorReporting();
                        orl.AddResult("Delete", dpr);

                        // PostDelete runs whether or not the delete succeeded.
                        PostDelete(orl);

                        // Only the key and audit values are cleared. SenderID, AcctNum, ECUX and
                        // SKU stay, so a later Save inserts them again as a new row with a new
                        // SeqNum.
                        if (!dpr.IsError)
                        {
                            // SINCE we go OK, just reset the whole thing to a new instance.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = EMPTY;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = EMPTY;
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                orl.AddResult("Delete", e);
            }

            return orl;
        }

        /// <summary>
        /// Overrides the ToString method to provide some identifying characteristics.
        /// </summary>
        /// <returns>The name of the EC_832NoImport table.</returns>
        public override string ToString()
        {
            return "EC_832NoImport";
        }

        /// <summary>
        /// Override of the equals comparison tests for equaility based on the primary key.
        /// </summary>
        /// <param name="obj">The EC_832NoImport object to compare to.</param>
        /// <returns>True if the object is equal (SeqNum); otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Equality uses SeqNum only, so any two unsaved instances (both 0) are equal. The hash
            // code changes when an insert assigns SeqNum, so an instance kept in a hashed
            // collection across an insert will not be found again.
            return ((obj != null) && (obj is EC_832NoImport) &&
                    (((EC_832NoImport)obj).SeqNum == this.SeqNum));
        }

        /// <summary>
        /// Overrides the default hashcode logic to support the Equals override.
        /// </summary>
        /// <returns>The hashcode for the primary key attribute.</returns>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
