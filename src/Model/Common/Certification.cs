/*
 * Maps one row of the dbo Certification table to an object that keeps a current value and a
 * remembered original value for each column, and saves, reloads and deletes that row. Rows are
 * read through BASE_QUERY, whose column order the private Init method depends on. Init fills both
 * sets of values, so nothing counts as changed after a load or Refresh. Save compares current
 * against original values to build an UPDATE of only the changed columns, guarded by the
 * last-changed timestamp, or an INSERT that takes the new identity, and then reloads the row. A
 * static dictionary keyed by SeqNum and guarded by one lock caches every row for List and Get;
 * Delete and ClearCachedData drop it so the next read rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// This class provides access to the record in the database
    /// </summary>
    public class Certification : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Certification).FullName);
        /// <summary>
        /// Passed to NeedToRefreshStaticList so the base class can decide whether the cached rows
        /// for this table are out of date.
        /// </summary>
        public static readonly string TABLE                 = "Certification";
        public static readonly string CN_SeqNum             = "SeqNum";
        
        public static readonly string CN_CertificationType  = "CertificationType";
        public static readonly string CN_FileCode  = "FileCode";
        public static readonly string CN_ExpirationDate  = "ExpirationDate";
        public static readonly string CN_CertificateNumber  = "CertificateNumber";
        public static readonly string CN_CustomerSeqNum  = "CustomerSeqNum";
        public static readonly string CN_InsertedBy         = "InsertedBy";
        public static readonly string CN_InsertedDateTime   = "InsertedDateTime";
        public static readonly string CN_LastChangedBy      = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly string CN_CustShipSeqNum  = "CustShipSeqNum";
        /// <summary>
        /// Guards CACHE_TABLE. C# locks are re-entrant, so both Get overloads can hold this lock
        /// and still call List, which takes it again on the same thread.
        /// </summary>
        private static         object LOCK                  = new object();
        /// <summary>
        /// Null means the cache has not been loaded or was dropped by Delete or ClearCachedData.
        /// Otherwise it maps SeqNum to the shared instance built from that row.
        /// </summary>
        private static         Dictionary<int, Certification> CACHE_TABLE  = null;

        // Store the original values so we can check the optimistic lock and
        // flag a conflict
        private int _seqNum             = 0;
        private int _certificationType     = 0;
        private int _fileCode     = 0;
        private Date _expirationDate = null;
        private string _certificateNumber = "";
        private int _customerSeqNum     = 0;
        private string   _insertedBy       = "";
        private DateTime? _insertedDateTime = null;
        private string   _lastChangedBy    = "";
        private DateTime? _lastChangedDateTime = null;
        private int _custShipSeqNum     = 0;

        // Sizes for the text fields
        public static readonly int EXPIRATIONDATE_SIZE = 8;
        /// <summary>
        /// Used as the VarChar parameter length when CertificateNumber is written in Save, for both
        /// the update and the insert.
        /// </summary>
        public static readonly int CERTIFICATENUMBER_SIZE = 60;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Create a new object
        /// </summary>
        public Certification()
        {
            // Each line sets the property and its remembered original to the same value, so a new
            // object has no pending differences. SeqNum 0 makes ExistsInDatabase false, so the
            // first Save inserts.
            this.SeqNum = this._seqNum = 0;
            this.CertificationType = this._certificationType = 0;
            this.FileCode = this._fileCode = 0;
            this.ExpirationDate = this._expirationDate = null;
            this.CertificateNumber = this._certificateNumber = "";
            this.CustomerSeqNum = this._customerSeqNum = 0;
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            this.CustShipSeqNum = this._custShipSeqNum = 0;

            // Init the mod code
            this.AddOnInit(true);
        }

        /// <summary>
        /// Creates a copy of another object
        /// </summary>
        /// <param name="certification"></param>
        public Certification(Certification certification, bool clearPrimaryKey = true)
            : this()
        {
            // With a null source the object stays as this() left it, and AddOnInit has already run
            // once with true.
            if (certification != null)
            {
                // Standard Fields
                if (!clearPrimaryKey)
                    this.SeqNum = this._seqNum = certification.SeqNum;
                // Audit fields are copied too. With the default clearPrimaryKey true, SeqNum stays
                // 0, so saving the copy inserts a new row instead of updating the source's row.
                this.CertificationType = this._certificationType = certification.CertificationType;
                this.FileCode = this._fileCode = certification.FileCode;
                this.ExpirationDate = this._expirationDate = certification.ExpirationDate;
                this.CertificateNumber = this._certificateNumber = certification.CertificateNumber;
                this.CustomerSeqNum = this._customerSeqNum = certification.CustomerSeqNum;
                this.InsertedBy = this._insertedBy = certification.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = certification.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = certification.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = certification.LastChangedDateTime;
                this.CustShipSeqNum = this._custShipSeqNum = certification.CustShipSeqNum;

                // Init the mod code
                this.AddOnInit(false);
            }
        }
        
        /// <summary>
        /// Creates an instance based on a row from the reader
        /// </summary>
        /// <param name="rs"></param>
        internal Certification(SqlDataReader rs)
            : this()
        {
            // The reader must already be positioned on a row (Read returned true) and must return
            // columns in BASE_QUERY order.
            Init(rs);
            // Init the mod code
            this.AddOnInit(false);
        }

        /// <summary>
        /// Loads the fields and the original values from the current row of the reader
        /// </summary>
        /// <param name="rs"></param>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 10 follow the column order of BASE_QUERY, so adding or moving a column
            // there means changing these indexes. Columns 3, 4, 6 and 8 use GetString, which
            // throws on a database NULL. The two timestamps at 7 and 9 go through the nullable
            // helper instead.
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.CertificationType = this._certificationType = rs.GetInt32(1);
            this.FileCode = this._fileCode = rs.GetInt32(2);
            // ExpirationDate is stored as a string column and converted to a Date here.
            this.ExpirationDate = this._expirationDate = Date.DateFromString(rs.GetString(3));
            this.CertificateNumber = this._certificateNumber = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.CustomerSeqNum = this._customerSeqNum = rs.GetInt32(5);
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
            this.CustShipSeqNum = this._custShipSeqNum = rs.GetInt32(10);
        }

        /// <summary>
        /// Copies the values of another object into this one, keeping the original values
        /// </summary>
        /// <param name="certification"></param>
        public void Merge(Certification certification)
        {
            if (certification != null)
            {
                // Only the current values are copied, not the originals, so whatever differs from
                // the values last read becomes the change set of the next update. SeqNum is not
                // copied, so the row being updated stays this object's own row.
                this.CertificationType = certification.CertificationType;
                this.FileCode = certification.FileCode;
                this.ExpirationDate = certification.ExpirationDate;
                this.CertificateNumber = certification.CertificateNumber;
                this.CustomerSeqNum = certification.CustomerSeqNum;
                this.InsertedBy = certification.InsertedBy;
                this.InsertedDateTime = certification.InsertedDateTime;
                this.LastChangedBy = certification.LastChangedBy;
                // Copying LastChangedDateTime also changes the timestamp that Save puts in its
                // WHERE clause. Merging from a copy read later therefore lets the update match a
                // row that has changed since this object was loaded.
                this.LastChangedDateTime = certification.LastChangedDateTime;
                this.CustShipSeqNum = certification.CustShipSeqNum;
            }
            // Init the mod code
            this.AddOnInit(false);
        }

        // PROPERTIES (FIELDS) =======================================================================================
          
        /// <summary>
        /// SeqNum characteristic.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// CertificationType characteristic.
        /// </summary>
        public int CertificationType { get; set; }

        /// <summary>
        /// FileCode characteristic.
        /// </summary>
        public int FileCode { get; set; }

        /// <summary>
        /// ExpirationDate characteristic.
        /// </summary>
        public Date ExpirationDate { get; set; }

        /// <summary>
        /// CertificateNumber characteristic.
        /// </summary>
        public string CertificateNumber { get; set; }

        /// <summary>
        /// CustomerSeqNum characteristic.
        /// </summary>
        public int CustomerSeqNum { get; set; }

        /// <summary>
        /// InsertedBy characteristic.
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// InsertedDateTime characteristic.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// LastChangedBy characteristic.
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// LastChangedDateTime characteristic.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary></summary>
        public int CustShipSeqNum { get; set; }

        // MODEL ABSTRACT METHODS implementations =======================================================================================

        /// <summary>
        /// This returns true in the case that this instance refers to a database item.  Insert will
        /// become Update when the save happens.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A SeqNum of 0 marks an object that has never been saved or whose row was deleted;
            // Save then inserts. Any other value is treated as the key of an existing row.
            get { return this.SeqNum!=0; }
        }

        public override bool IsInsert
        {
            // The catch block in Save uses this to choose the operation type when it has to create
            // the response list itself.
            get { return !this.ExistsInDatabase; }
        }

        /// <summary>
        /// Preferred key for logging
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // For an unsaved object this gives "0".
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Preferred name for logging
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return "Certification"; }
        }

        /// <summary>
        /// Updates the database table with the contents of this object or inserts a new row
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responses = null;
            IDataValidator validator = null;
            try
            {
                // One command serves the whole save. Its text and parameters are built up step by
                // step below and executed at most once.
                using (var cmd = DbLogon.SqlCommand)
                {
                    // The update branch runs whenever SeqNum is non-zero, whether or not the row
                    // still exists. If it is gone, the WHERE below matches nothing.
                    if (this.ExistsInDatabase)
                    {
                        // Do an update
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation,this);
                        //
                        // Check to see if anything changed
                        PreSave(responses, skipValidation);

                        //
                        // Validate
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }
                        //
                        // Make sure no errors before updating db
                        if (!responses.IsError)
                        {
                            // isFirst decides whether a comma goes before the next assignment.
                            // doSave records whether any column differs at all.
                            bool isFirst = true;
                            bool doSave = false;
                            
                            cmd.CommandText = "UPDATE [dbo].[Certification] SET ";

                            // Each check adds a column only if its current value differs from the
                            // value last read. Changing only FileCode from 5 to 7 produces "UPDATE
                            // [dbo].[Certification] SET [FileCode]=@FileCode WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
                            // The audit fields are never written here; Refresh reloads them after
                            // the save.
                            if (this.CertificationType != this._certificationType)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[CertificationType]=@CertificationType";
                                SqlHelper.AddWithValue(cmd, "@CertificationType", this.CertificationType);
                                doSave = true;
                                isFirst = false;
                            }
                            if (this.FileCode != this._fileCode)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[FileCode]=@FileCode";
                                SqlHelper.AddWithValue(cmd, "@FileCode", this.FileCode);
                                doSave = true;
                                isFirst = false;
                            }
                            // The two Date values are compared with the != operator of the Date
                            // type.
                            if (this.ExpirationDate != this._expirationDate)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[ExpirationDate]=@ExpirationDate";
                                SqlHelper.AddWithValue(cmd, "@ExpirationDate", this.ExpirationDate);
                                doSave = true;
                                isFirst = false;
                            }
                            if (this.CertificateNumber != this._certificateNumber)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") +"[CertificateNumber]=@CertificateNumber";
                                // The string goes through EvalSqlString and is sent as a VarChar
                                // of CERTIFICATENUMBER_SIZE.
                                SqlHelper.AddWithValue(cmd, "@CertificateNumber", SqlDbType.VarChar, CERTIFICATENUMBER_SIZE, EvalSqlString(false,true,this.CertificateNumber));
                                doSave = true;
                                isFirst = false;
                            }
                            if (this.CustomerSeqNum != this._customerSeqNum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[CustomerSeqNum]=@CustomerSeqNum";
                                SqlHelper.AddWithValue(cmd, "@CustomerSeqNum", this.CustomerSeqNum);
                                doSave = true;
                                isFirst = false;
                            }
                            if (this.CustShipSeqNum != this._custShipSeqNum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[CustShipSeqNum]=@CustShipSeqNum";
                                SqlHelper.AddWithValue(cmd, "@CustShipSeqNum", this.CustShipSeqNum);
                                doSave = true;
                                isFirst = false;
                            }
                            

                            //
                            // Here is the WHERE

                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The WHERE is added even when nothing changed, but the command is
                            // then never executed.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                            // Optimistic lock: the update only matches if the row's timestamp
                            // still equals this object's LastChangedDateTime. A NULL timestamp has
                            // to be matched with IS NULL, because "= NULL" is never true in SQL.
                            // If another writer changed the row first, no row matches and the
                            // helper receives 1 as its second argument.
                            if(!this.LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            
                            //
                            // Execute if diffs found
                            if (doSave)
                            {
                                // A failed update leaves the object's values as they were, so the
                                // caller can inspect them or call ResetFromCached.
                                SqlResponse saveResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responses.AddResult("Save", saveResponse);
                                if(!saveResponse.IsError)
                                {
                                    // Refresh rereads the row through Init, which resets the
                                    // originals and loads the new timestamp. A second Save without
                                    // further changes then finds no differences.
                                    this.Refresh();
                                }
                            }
                            // PostSave runs whether or not anything was written, as long as
                            // validation passed.
                            PostSave(responses, skipValidation);
                        }
                    }
                    else
                    {
                        // Do an insert
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);
                        //
                        // Validate
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        //
                        if (!responses.IsError)
                        {
                            // SeqNum and the audit columns are left out of the INSERT. The helper
                            // returns the new row's identity instead.
                            cmd.CommandText = "INSERT INTO [dbo].[Certification] ([CertificationType],[FileCode],[ExpirationDate],[CertificateNumber],[CustomerSeqNum],[CustShipSeqNum]) VALUES (@CertificationType,@FileCode,@ExpirationDate,@CertificateNumber,@CustomerSeqNum,@CustShipSeqNum)";
                            SqlHelper.AddWithValue(cmd, "@CertificationType", this.CertificationType);
                            SqlHelper.AddWithValue(cmd, "@FileCode", this.FileCode);
                            SqlHelper.AddWithValue(cmd, "@ExpirationDate", this.ExpirationDate);
                            SqlHelper.AddWithValue(cmd, "@CertificateNumber", SqlDbType.VarChar, CERTIFICATENUMBER_SIZE, EvalSqlString(false,true,this.CertificateNumber));
                            SqlHelper.AddWithValue(cmd, "@CustomerSeqNum", this.CustomerSeqNum);
                            SqlHelper.AddWithValue(cmd, "@CustShipSeqNum", this.CustShipSeqNum);
                            SqlResponse saveResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responses.AddResult("Save", saveResponse);
                            if(!saveResponse.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by SeqNum. Afterwards ExistsInDatabase is true and later
                                // saves update.
                                this.SeqNum  = saveResponse.Identity;
                                this.Refresh();
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and returned in the response list, never rethrown, so callers
                // must check the list rather than catch.
                LOG.Error(ex);
                // If the exception is thrown before responses is assigned, the list is created
                // here.
                if (responses == null)
                    responses = new OperationResponseList(this.IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this);
                responses.AddResult("Save", ex);
            }
            return responses;
        }

        /// <summary>
        /// Reloads current and original values from the row with this SeqNum. It returns false when
        /// no row matches or the query throws; in both cases the fields are left unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool found = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so "WHERE" can be appended directly.
                    cmd.CommandText = Certification.BASE_QUERY + "WHERE " + "[SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd,"@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            this.Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                found = false;
            }
            return found;
        }
        /// <summary>
        /// Returns every cached row, rebuilding the cache when it is null or when
        /// NeedToRefreshStaticList reports a change. The returned list is new on each call, but its
        /// elements are the shared cached instances, so changing one changes what every later
        /// caller of List or Get sees.
        /// </summary>
        public static List<Certification> List()
        {
            lock (LOCK)
            {

                // The LastChangedDateTime of every cached row is collected and handed to the base
                // class together with the table name to decide whether to reload.
                List<DateTime?> cacheTimeStamps = new List<DateTime?>();
                if (CACHE_TABLE != null)
                {
                    foreach (KeyValuePair<int,Certification> pair in Certification.CACHE_TABLE)
                    {
                        cacheTimeStamps.Add(pair.Value.LastChangedDateTime);
                    }
                }
                //
                // If the list is not already built, build it
                if(CACHE_TABLE == null || NeedToRefreshStaticList(TABLE, cacheTimeStamps))
                {
                    // The new dictionary is assigned before the query runs. If reading fails part
                    // way, the cache keeps whatever rows were read, possibly none, and stays
                    // non-null until the next refresh check.
                    Certification.CACHE_TABLE = new Dictionary<int,Certification>();
                    try
                    {
                        using (var cmd = DbLogon.SqlCommand)
                        {
                            // Rows come in SeqNum order, and the list below follows the
                            // dictionary's enumeration.
                            cmd.CommandText = Certification.BASE_QUERY + " ORDER BY [SeqNum] ASC";
                            using (var rs = cmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    Certification newInstance = new Certification(rs);
                                    // SeqNum is the primary key, so Add should not meet a
                                    // duplicate key. If it did, the exception would be caught and
                                    // logged below, leaving a partial cache.
                                    Certification.CACHE_TABLE.Add(newInstance.SeqNum, newInstance);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                    }
                }
                //
                // Return the list (copied into a new array)
                List<Certification> list = new List<Certification>();
                foreach (KeyValuePair<int, Certification> pair in Certification.CACHE_TABLE)
                    list.Add(pair.Value);
                return list;
            }
        }

        /// <summary>
        /// Returns the shared cached instance for seqNum, or null when no such row exists. It may
        /// first rebuild the cache through List.
        /// </summary>
        public static Certification Get(int seqNum)
        {
            Certification result = null;
            lock (LOCK)
            {
                // List is called only for its side effect of loading or refreshing CACHE_TABLE;
                // its returned list is discarded.
                List();
                if (Certification.CACHE_TABLE.ContainsKey(seqNum))
                    result = Certification.CACHE_TABLE[seqNum];
            }
            return result;
        }

        /// <summary>
        /// Gets a list of objects in the same order as the seqNums
        /// </summary>
        /// <param name="seqNums"></param>
        /// <returns></returns>
        public static List<Certification> Get(List<int> seqNums)
        {
            List<Certification> result = new List<Certification>();
            lock (LOCK)
            {
                List();
                // Keys with no cached row are skipped, so the result can be shorter than seqNums.
                // A key that appears twice yields the same instance twice. A null list makes
                // foreach throw.
                foreach (var key in seqNums)
                {
                    if (Certification.CACHE_TABLE.ContainsKey(key))
                        result.Add(Certification.CACHE_TABLE[key]);
                }
            }
            return result;
        }

        /// <summary>
        /// Reverts the data to the values it had when it was read
        /// </summary>
        public void ResetFromCached()
        {
            // Puts back the values from the last load, Refresh or successful delete, discarding
            // unsaved edits, so Save will find no differences afterwards.
            this.SeqNum = this._seqNum;
            this.CertificationType = this._certificationType;
            this.FileCode = this._fileCode;
            this.ExpirationDate = this._expirationDate;
            this.CertificateNumber = this._certificateNumber;
            this.CustomerSeqNum = this._customerSeqNum;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
            this.CustShipSeqNum = this._custShipSeqNum;
        }

        /// <summary>
        /// This method call will clear the cached data, a future attempt to read
        /// data from this class will trigger a re-read from the db
        /// </summary>
        public static void ClearCachedData()
        {
            lock (LOCK)
            {
                CACHE_TABLE = null;
            }
        }

        /// <summary>
        /// Deletes itself from the database
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response list is created first, so the catch below can always add to it.
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation,this);
            IDataValidator validator = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    //
                    // Validate
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    //
                    // Process
                    if (!responses.IsError)
                    {
                        // The delete is keyed only by SeqNum, without the timestamp check that
                        // Save uses.
                        cmd.CommandText = "DELETE FROM [dbo].[Certification] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responses.AddResult("Delete",deleteResponse);
                        // PostDelete runs whether or not the delete failed.
                        PostDelete(responses);
                        if(!deleteResponse.IsError)
                        {
                            // Only the key and audit fields are cleared. The data fields remain,
                            // so saving this object again inserts a new row with the same data.
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                            lock (LOCK)
                            {
                                // The cache is dropped rather than edited, so the next List or Get
                                // reloads all rows.
                                CACHE_TABLE = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                responses.AddResult("Delete", ex);
            }
            return responses;
        }

        #region Standard Method Block
        public override string ToString()
        {
            return "Certification";
        }

        /// <summary>
        /// Identity depends only on SeqNum, so any two unsaved instances (both SeqNum 0) compare
        /// equal. GetHashCode below uses the same key to stay consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is Certification &&
                   ((Certification) obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion

        #region Mod Block
        /// <summary>
        /// The column order here fixes the ordinals used in Init. The trailing space lets callers
        /// append WHERE or ORDER BY directly. WITH(NOLOCK) reads without shared locks, so rows
        /// another transaction has not yet committed can be returned.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Certification].[SeqNum],[Certification].[CertificationType],[Certification].[FileCode],[Certification].[ExpirationDate],[Certification].[CertificateNumber],[Certification].[CustomerSeqNum],[Certification].[InsertedBy],[Certification].[InsertedDateTime],[Certification].[LastChangedBy],[Certification].[LastChangedDateTime],[Certification].[CustShipSeqNum] FROM [dbo].[Certification] WITH(NOLOCK) ";


        /// <summary>
        /// Save and Delete call this whenever validation is not skipped, and give a new validator
        /// the current object each time.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new CertificationValidator(this);
        }
        #endregion

        /// <summary>CertificationType data helper property.</summary>
        public CertificationType CertificationTypeObject
        {
            // Looks up the related type by its stored key on every read. Setting null stores 0.
            get { return Zenlavo.Model.Common.CertificationType.Get(this.CertificationType); }
            set { this.CertificationType = (null == value ? 0 : value.SeqNum); }
        }

        public bool DeleteFlag { get; set; }

        public static List<Certification> Get(CustomerComposite inCustomerComposite)
        {
            // A null composite gives an empty list instead of a query. Otherwise the composite's
            // SeqNum is used as the customer key.
            return (inCustomerComposite == null ? new List<Certification>() : GetForCustomer(inCustomerComposite.SeqNum));
        }

        /// <summary>
        /// Queries the database directly on every call and bypasses CACHE_TABLE, so the instances
        /// returned are new objects, not the shared cached ones.
        /// </summary>
        public static List<Certification> GetForCustomer(int customerSeqNum)
        {
            List<Certification> certList = new List<Certification>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Certification].[CustomerSeqNum]=@Customer";
                    SqlHelper.AddWithValue(cmd, "@Customer", customerSeqNum);
                    SqlHelper.DumpSqlCommand(cmd);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            certList.Add(new Certification(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure returns an empty list without logging, so callers cannot tell an
                // error from a customer with no certifications.
                certList = new List<Certification>();
            }
            return certList;
        }

    }
}
