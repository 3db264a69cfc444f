using System.Data.SqlClient;
using NLog;
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Slots for post earnings
    /// </summary>
    public class PostProvider : AbstractModel
    {
        /// <summary>
        /// The Slot Seq Numbers
        /// </summary>
        private int _sEQNUM;
        /// <summary>
        /// The Installer seq number
        /// </summary>
        private int _iNS_SEQNUM;
        /// <summary>
        /// First Name from installer
        /// </summary>
        private string _fIRSTNAME;
        /// <summary>
        /// Last Name from installer
        /// </summary>
        private string _lASTNAME;
        /// <summary>
        /// Tax type S or M
        /// </summary>
        private string _tAXTYPE;
        /// <summary>
        /// Invoice number
        /// </summary>
        private string _iNV_NUM;
        /// <summary>
        /// install date of job
        /// </summary>
        private int _iNSTALL_DATE;
        /// <summary>
        /// Pay rate desciption
        /// </summary>
        private string _pRCODEDESC;
        /// <summary>
        /// type of earnings provider or owner
        /// </summary>
        private string _eARNINGS_TYPE;
        /// <summary>
        /// The amount
        /// </summary>
        private double _eARNINGS;
        /// <summary>
        /// Customer Name
        /// </summary>
        private string _cUSTNAME;
        /// <summary>
        /// Work Order Number
        /// </summary>
        private string _wONUMBER;
        /// <summary>
        /// Who enter the paycheck
        /// </summary>
        private string _uSERNAME;
        /// <summary>
        /// Department Seq Num
        /// </summary>
        private int _dEPTSEQNUM;
        /// <summary>
        /// Paid off or not
        /// </summary>
        private bool _pAID;
        /// <summary>
        /// Sotre_Loc for future 
        /// </summary>
        private int _store_Loc;
        /// <summary>
        /// The user who created this record
        /// </summary>
        private string _insertedBy;
        /// <summary>
        /// Date if when the record was first created
        /// </summary>
        private System.DateTime? _insertedDateTime;
        /// <summary>
        /// The user who made the last update to this record
        /// </summary>
        private string _lastChangedBy;
        /// <summary>
        /// Date and time when the last update occurred
        /// </summary>
        private System.DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets UserName on every PostProvider row whose installer has the given worker number;
        /// returns false when the update reports failure or any exception is thrown, and exceptions
        /// are not logged.
        /// </summary>
        public static bool Save(int workerId, string termName)
        {
            bool resOk = false;

            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    // The text is appended with += to whatever CommandText the shared command
                    // already holds.
                    cmd.CommandText += @"Update PostProvider Set UserName = @V1 From PostProvider A Join Installer B On A.Ins_SeqNum = B.SeqNum Where B.WorkerNumber = @P1";

                    Utility.SqlHelper.AddWithValue(cmd, "@V1", termName);
                    Utility.SqlHelper.AddWithValue(cmd, "@P1", workerId);

                    // The result of ExecuteInsert is used as the success flag for this update
                    // statement.
                    resOk = Utility.SqlHelper.ExecuteInsert(cmd);
                }
            }
            catch (Exception)
            {

            }

            return resOk;
        }

        /// <summary>
        /// Loads all rows of the PostProvider table; on any error the
        /// error is logged and an empty list is returned, so an empty list may mean either no rows
        /// or a failure.
        /// </summary>
        public static List<PostProvider> Get()
        {
            #region base variables...
            List<PostProvider> slots = new List<PostProvider>();

            #endregion
            try
            {
                #region non-zero constructor

                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    #region command
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            slots.Add(new PostProvider(rs));
                        }
                    } // using rs
                    #endregion command
                } // using cmd

                #endregion //non-zero constructor
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // A fresh list replaces any rows read before the failure, so callers never get a
                // partial result.
                slots = new List<PostProvider>();
            }

            return slots;
        }

        internal static void PostProviderEarnings(List<Personnel> personnel, Flags.PreparePayProviderPostOrder order)
        {
            foreach (var tempPersonel in personnel)
            {
                if (!tempPersonel.Provider2HR)
                {
                    // Entries are deleted for every personnel record whose Provider2HR flag is
                    // false, whatever the order value, before any earnings lines are cleared.
                    Delete(tempPersonel.SeqNum);

                    // Earnings lines are only reset for the BottomSlots and TopSlots orders.
                    if (order == Flags.PreparePayProviderPostOrder.BottomSlots || order == Flags.PreparePayProviderPostOrder.TopSlots)
                    {
                        // The earnings lines are reset when any description of the person
                        // contains -PROV.
                        if (Array.Exists(tempPersonel.GetEarningsDescriptions(), d => d.Contains("-PROV")))
                        {
                            // Every earnings line of the person is reset: amount 0, empty account
                            // code, sub account 0, no exemption, and the single store from the
                            // system configuration.
                            for (int j = 0; j < tempPersonel.GetEarningsDescriptions().Length; j++)
                            {
                                tempPersonel.GetEarningsAmounts()[j] = 0;
                                tempPersonel.GetEarningsAccountCodes()[j] = "";
                                tempPersonel.GetEarningsSubAccountCodes()[j] = 0;
                                tempPersonel.GetEarningsExemptions()[j] = Flags.PayrollExemptions.None;
                                tempPersonel.GetEarningsStores()[j] = Database.DbLogon.SystemConfiguration.OrderEntry.SingleStore;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Delete Post Provider Co
        /// </summary>
        /// <param name="seqNum">Sequence number for delete</param>
        /// <returns></returns>
        private static Utility.SqlResponse Delete(int seqNum)
        {
            Utility.SqlResponse res = null;
            try
            {

                #region command
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    #region set query info
                    // The personnel SeqNum is mapped through WorkerID to Installer.WorkerNumber,
                    // and all entries for those installers are deleted, not a single row.
                    cmd.CommandText = @" DELETE FROM PostProvider WHERE INS_SEQNUM IN (SELECT I.SeqNum FROM Installer I JOIN Personnel P ON (P.WorkerID = I.WorkerNumber) WHERE P.SeqNum = @SeqNum) ";

                    Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", seqNum);

                    #endregion set query info

                    res = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                } // using cmd
                #endregion command
            }
            catch( Exception ex)
            {
                LOG.Error(ex);
                res = null;
            }

            return res;
        } //Delete
        
        
        /// <summary>
        /// Empty PostProvider constructor 
        /// </summary>
        public PostProvider()
        {
            // Each property and its cached field are set together so a new model starts with no
            // pending changes.
            SEQNUM = _sEQNUM = 0;
            INS_SEQNUM = _iNS_SEQNUM = 0;
            FIRSTNAME = _fIRSTNAME = "";
            LASTNAME = _lASTNAME = "";
            TAXTYPE = _tAXTYPE = "";
            INV_NUM = _iNV_NUM = "";
            INSTALL_DATE = _iNSTALL_DATE = 0;
            PRCODEDESC = _pRCODEDESC = "";
            EARNINGS_TYPE = _eARNINGS_TYPE = "";
            EARNINGS = _eARNINGS = 0;
            CUSTNAME = _cUSTNAME = "";
            WONUMBER = _wONUMBER = "";
            USERNAME = _uSERNAME = "";
            DEPTSEQNUM = _dEPTSEQNUM = 0;
            PAID = _pAID = false;
            Store_Loc = _store_Loc = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // true marks this as a fresh, empty model; the other constructors and Merge pass
            // false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor from given PostProvider
        /// </summary>
        /// <param name="postprovider">the PostProvider to replicate</param>
        /// <param name="clearPrimaryKey">indicates whether the primary key should be cleared. Default: true</param>
        public PostProvider(PostProvider postprovider, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults set by the empty constructor and skips
            // AddOnInit(false).
            if (postprovider != null)
            {
                // Both the property and the cached field are copied, so the copy reports no
                // pending changes against its own values even if the source had unsaved edits.
                SEQNUM = _sEQNUM = postprovider.SEQNUM;
                INS_SEQNUM = _iNS_SEQNUM = postprovider.INS_SEQNUM;
                FIRSTNAME = _fIRSTNAME = postprovider.FIRSTNAME;
                LASTNAME = _lASTNAME = postprovider.LASTNAME;
                TAXTYPE = _tAXTYPE = postprovider.TAXTYPE;
                INV_NUM = _iNV_NUM = postprovider.INV_NUM;
                INSTALL_DATE = _iNSTALL_DATE = postprovider.INSTALL_DATE;
                PRCODEDESC = _pRCODEDESC = postprovider.PRCODEDESC;
                EARNINGS_TYPE = _eARNINGS_TYPE = postprovider.EARNINGS_TYPE;
                EARNINGS = _eARNINGS = postprovider.EARNINGS;
                CUSTNAME = _cUSTNAME = postprovider.CUSTNAME;
                WONUMBER = _wONUMBER = postprovider.WONUMBER;
                USERNAME = _uSERNAME = postprovider.USERNAME;
                DEPTSEQNUM = _dEPTSEQNUM = postprovider.DEPTSEQNUM;
                PAID = _pAID = postprovider.PAID;
                Store_Loc = _store_Loc = postprovider.Store_Loc;
                InsertedBy = _insertedBy = postprovider.InsertedBy;
                InsertedDateTime = _insertedDateTime = postprovider.InsertedDateTime;
                LastChangedBy = _lastChangedBy = postprovider.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = postprovider.LastChangedDateTime;

                AddOnInit(false);
            }
        }


        /// <summary>
        /// Constructor from open SqlDataReader-->PostProvider
        /// The SqlDataReader must be open and positioned on the row to retrieve
        /// </summary>
        /// <param name="rs">Open SqlDataReader positioned at row with valid data</param>
        internal PostProvider(SqlDataReader rs)
            : this()
        {
            // Init requires the reader to be positioned on a row with columns in the order of
            // BASE_QUERY.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initializes all internal class variables based upon a open SqlDataReader positioned on a valid row.
        /// </summary>
        /// <param name="rs">open SqlDataReader positioned on a valid row</param>
        private void Init(SqlDataReader rs)
        {
            SEQNUM = _sEQNUM = rs.GetInt32(0);
            INS_SEQNUM = _iNS_SEQNUM = rs.GetInt32(1);
            FIRSTNAME = _fIRSTNAME = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            LASTNAME = _lASTNAME = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            TAXTYPE = _tAXTYPE = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            INV_NUM = _iNV_NUM = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            INSTALL_DATE = _iNSTALL_DATE = rs.GetInt32(6);
            PRCODEDESC = _pRCODEDESC = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            EARNINGS_TYPE = _eARNINGS_TYPE = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
            EARNINGS = _eARNINGS = rs.GetDouble(9);
            CUSTNAME = _cUSTNAME = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
            WONUMBER = _wONUMBER = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(11));
            USERNAME = _uSERNAME = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
            DEPTSEQNUM = _dEPTSEQNUM = rs.GetInt32(13);
            // PAID is stored as a byte and converted to bool, defaulting to false when conversion
            // fails.
            PAID = _pAID = Utility.Utilities.ConvertType<bool>(rs.GetByte(14),false);
            Store_Loc = _store_Loc = rs.GetInt32(15);
            InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));
            InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 17);
            LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(18));
            LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 19);
        }

        /// <summary>
        /// Merges another given PostProvider into this PostProvider
        /// </summary>
        /// <param name="postprovider">PostProvider to merge into this</param>
        public void Merge(PostProvider postprovider)
        {
            #region merge
            if (postprovider != null)
            {
                SEQNUM = postprovider.SEQNUM;
                INS_SEQNUM = postprovider.INS_SEQNUM;
                FIRSTNAME = postprovider.FIRSTNAME;
                LASTNAME = postprovider.LASTNAME;
                TAXTYPE = postprovider.TAXTYPE;
                INV_NUM = postprovider.INV_NUM;
                INSTALL_DATE = postprovider.INSTALL_DATE;
                PRCODEDESC = postprovider.PRCODEDESC;
                EARNINGS_TYPE = postprovider.EARNINGS_TYPE;
                EARNINGS = postprovider.EARNINGS;
                CUSTNAME = postprovider.CUSTNAME;
                WONUMBER = postprovider.WONUMBER;
                USERNAME = postprovider.USERNAME;
                DEPTSEQNUM = postprovider.DEPTSEQNUM;
                PAID = postprovider.PAID;
                Store_Loc = postprovider.Store_Loc;
                InsertedBy = postprovider.InsertedBy;
                InsertedDateTime = postprovider.InsertedDateTime;
                LastChangedBy = postprovider.LastChangedBy;
                LastChangedDateTime = postprovider.LastChangedDateTime;
            }
            #endregion merge

            // AddOnInit runs even when the source is null and nothing was merged.
            AddOnInit(false);
        }

        #region properties...
        
        /// <summary>
        /// The Slot Seq Numbers
        /// </summary>
        public int SEQNUM { get; set; }
        /// <summary>
        /// The Installer seq number
        /// </summary>
        public int INS_SEQNUM { get; set; }
        /// <summary>
        /// First Name from installer
        /// </summary>
        public string FIRSTNAME { get; set; }
        /// <summary>
        /// Last Name from installer
        /// </summary>
        public string LASTNAME { get; set; }
        /// <summary>
        /// Tax type S or M
        /// </summary>
        public string TAXTYPE { get; set; }
        /// <summary>
        /// Invoice number
        /// </summary>
        public string INV_NUM { get; set; }
        /// <summary>
        /// install date of job
        /// </summary>
        public int INSTALL_DATE { get; set; }
        /// <summary>
        /// Pay rate desciption
        /// </summary>
        public string PRCODEDESC { get; set; }
        /// <summary>
        /// type of earnings provider or owner
        /// </summary>
        public string EARNINGS_TYPE { get; set; }
        /// <summary>
        /// The amount
        /// </summary>
        public double EARNINGS { get; set; }
        /// <summary>
        /// Customer Name
        /// </summary>
        public string CUSTNAME { get; set; }
        /// <summary>
        /// Work Order Number
        /// </summary>
        public string WONUMBER { get; set; }
        /// <summary>
        /// Who enter the paycheck
        /// </summary>
        public string USERNAME { get; set; }
        /// <summary>
        /// Department Seq Num
        /// </summary>
        public int DEPTSEQNUM { get; set; }
        /// <summary>
        /// Paid off or not
        /// </summary>
        public bool PAID { get; set; }
        /// <summary>
        /// Sotre_Loc for future 
        /// </summary>
        public int Store_Loc { get; set; }
        /// <summary>
        /// The user who created this record
        /// </summary>
        public string InsertedBy { get; internal set; }
        /// <summary>
        /// Date if when the record was first created
        /// </summary>
        public System.DateTime? InsertedDateTime { get; internal set; }
        /// <summary>
        /// The user who made the last update to this record
        /// </summary>
        public string LastChangedBy { get; internal set; }
        /// <summary>
        /// Date and time when the last update occurred
        /// </summary>
        public System.DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Indicates this model exists in the database
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A record read from the database carries its InsertedDateTime; a new model has none.
            get { return InsertedDateTime.HasValue; }
        }

        /// <summary>
        /// Indicates this model will be written to database as an insert on Save()
        /// </summary>
        public override bool IsInsert
        {
            // True when the model has not been read from the database.
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The default friendly identity of the model
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return ""; }
        }

        /// <summary>
        /// The default friendly name of the model
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
        #endregion properties...

        #region ModelCore
        /// <summary>
        /// Saves the data model into the database.
        /// Use ExistsInDatabase to determine if data model will be inserted or updated.
        /// Use IsInsert to determine if data model will be inserted or updated. IsInsert == !ExistsInDatabase.
        /// On insert, the data model is refreshed from the database to make sure all database generated values are in the class.
        /// </summary>
        /// <param name="skipValidation">true = skip validation checks</param>
        /// <returns>OperationResponseList of operations performed. Use .IsError to determine if an error occurred.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList saveResult = null;
            Validation.IDataValidator validator = null;
            try
            {
                #region command
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        #region update
                        saveResult = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(saveResult, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            saveResult.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!saveResult.IsError)
                        {
                            // first controls the comma separator between SET items; changed
                            // records whether any column was added at all.
                            var first = true;
                            var changed = false;

                            cmd.CommandText = "UPDATE [dbo].[PostProvider] SET ";
                            // Each property is compared with its cached field from the last load,
                            // and only differing columns are added to the SET list, so columns
                            // nobody touched are never overwritten.
                            if (SEQNUM != this._sEQNUM)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SEQNUM]=@SEQNUM";
                                Utility.SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                                changed = true;
                                first = false;
                            }
                            if (INS_SEQNUM != this._iNS_SEQNUM)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[INS_SEQNUM]=@INS_SEQNUM";
                                Utility.SqlHelper.AddWithValue(cmd, "@INS_SEQNUM", INS_SEQNUM);
                                changed = true;
                                first = false;
                            }
                            if (FIRSTNAME != this._fIRSTNAME)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FIRSTNAME]=@FIRSTNAME";
                                // Char parameters carry the column width (25 here), matching the
                                // sizes used by the insert statement.
                                Utility.SqlHelper.AddWithValue(cmd, "@FIRSTNAME", System.Data.SqlDbType.Char, 25, EvalSqlString(false, true, FIRSTNAME));
                                changed = true;
                                first = false;
                            }
                            if (LASTNAME != this._lASTNAME)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LASTNAME]=@LASTNAME";
                                Utility.SqlHelper.AddWithValue(cmd, "@LASTNAME", System.Data.SqlDbType.Char, 25, EvalSqlString(false, true, LASTNAME));
                                changed = true;
                                first = false;
                            }
                            if (TAXTYPE != this._tAXTYPE)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TAXTYPE]=@TAXTYPE";
                                Utility.SqlHelper.AddWithValue(cmd, "@TAXTYPE", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, TAXTYPE));
                                changed = true;
                                first = false;
                            }
                            if (INV_NUM != this._iNV_NUM)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[INV_NUM]=@INV_NUM";
                                Utility.SqlHelper.AddWithValue(cmd, "@INV_NUM", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, INV_NUM));
                                changed = true;
                                first = false;
                            }
                            if (INSTALL_DATE != this._iNSTALL_DATE)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[INSTALL_DATE]=@INSTALL_DATE";
                                Utility.SqlHelper.AddWithValue(cmd, "@INSTALL_DATE", INSTALL_DATE);
                                changed = true;
                                first = false;
                            }
                            if (PRCODEDESC != this._pRCODEDESC)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PRCODEDESC]=@PRCODEDESC";
                                Utility.SqlHelper.AddWithValue(cmd, "@PRCODEDESC", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, PRCODEDESC));
                                changed = true;
                                first = false;
                            }
                            if (EARNINGS_TYPE != this._eARNINGS_TYPE)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EARNINGS_TYPE]=@EARNINGS_TYPE";
                                Utility.SqlHelper.AddWithValue(cmd, "@EARNINGS_TYPE", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, EARNINGS_TYPE));
                                changed = true;
                                first = false;
                            }
                            if (EARNINGS != this._eARNINGS)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EARNINGS]=@EARNINGS";
                                Utility.SqlHelper.AddWithValue(cmd, "@EARNINGS", EARNINGS);
                                changed = true;
                                first = false;
                            }
                            if (CUSTNAME != this._cUSTNAME)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CUSTNAME]=@CUSTNAME";
                                Utility.SqlHelper.AddWithValue(cmd, "@CUSTNAME", System.Data.SqlDbType.VarChar, CUSTNAME_SIZE, EvalSqlString(false, true, CUSTNAME));
                                changed = true;
                                first = false;
                            }
                            if (WONUMBER != this._wONUMBER)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WONUMBER]=@WONUMBER";
                                Utility.SqlHelper.AddWithValue(cmd, "@WONUMBER", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, WONUMBER));
                                changed = true;
                                first = false;
                            }
                            if (USERNAME != this._uSERNAME)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[USERNAME]=@USERNAME";
                                Utility.SqlHelper.AddWithValue(cmd, "@USERNAME", System.Data.SqlDbType.Char, 32, EvalSqlString(false, true, USERNAME));
                                changed = true;
                                first = false;
                            }
                            if (DEPTSEQNUM != this._dEPTSEQNUM)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DEPTSEQNUM]=@DEPTSEQNUM";
                                Utility.SqlHelper.AddWithValue(cmd, "@DEPTSEQNUM", DEPTSEQNUM);
                                changed = true;
                                first = false;
                            }
                            if (PAID != this._pAID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PAID]=@PAID";
                                Utility.SqlHelper.AddWithValue(cmd, "@PAID", PAID);
                                changed = true;
                                first = false;
                            }
                            if (Store_Loc != this._store_Loc)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Store_Loc]=@Store_Loc";
                                Utility.SqlHelper.AddWithValue(cmd, "@Store_Loc", Store_Loc);
                                changed = true;
                                first = false;
                            }
                            // The WHERE clause is appended after the SET list, so when no field
                            // changed the text ends in "SET  WHERE"; the command is only run when
                            // changed is true, which keeps that text from ever reaching the
                            // server.
                            cmd.CommandText += " WHERE [SEQNUM]=@pk_SEQNUM ";
                            Utility.SqlHelper.AddWithValue(cmd, "@pk_SEQNUM", this._sEQNUM);
                            // Optimistic concurrency check: the update only matches the row if its
                            // LastChangedDateTime still equals the value this model last read,
                            // with a null value matched by IS NULL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                Utility.SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (changed)
                            {
                                // The expected row count of 1 ties success to exactly one row; a
                                // row changed by someone else since the last read fails the
                                // LastChangedDateTime match and affects zero rows.
                                var response = Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                saveResult.AddResult("Save", response);

                                if (!response.IsError)
                                {
                                    // Refresh reloads every field and the cached copies, so after
                                    // a successful update the model compares as unchanged until it
                                    // is edited again.
                                    Refresh();
                                }
                            }

                            PostSave(saveResult, skipValidation);
                        }
                        #endregion update
                    }
                    else //inserting...
                    {
                        #region insert...
                        saveResult = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(saveResult, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            saveResult.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!saveResult.IsError)
                        {
                            cmd.CommandText = @"INSERT INTO [dbo].[PostProvider] ([SEQNUM],[INS_SEQNUM],[FIRSTNAME],[LASTNAME],[TAXTYPE],[INV_NUM],[INSTALL_DATE],[PRCODEDESC],[EARNINGS_TYPE],[EARNINGS],[CUSTNAME],[WONUMBER],[USERNAME],[DEPTSEQNUM],[PAID],[Store_Loc]) VALUES (@SEQNUM,@INS_SEQNUM,@FIRSTNAME,@LASTNAME,@TAXTYPE,@INV_NUM,@INSTALL_DATE,@PRCODEDESC,@EARNINGS_TYPE,@EARNINGS,@CUSTNAME,@WONUMBER,@USERNAME,@DEPTSEQNUM,@PAID,@Store_Loc)";
                            Utility.SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                            Utility.SqlHelper.AddWithValue(cmd, "@INS_SEQNUM", INS_SEQNUM);
                            Utility.SqlHelper.AddWithValue(cmd, "@FIRSTNAME", System.Data.SqlDbType.Char, 25, EvalSqlString(false, true, FIRSTNAME));
                            Utility.SqlHelper.AddWithValue(cmd, "@LASTNAME", System.Data.SqlDbType.Char, 25, EvalSqlString(false, true, LASTNAME));
                            Utility.SqlHelper.AddWithValue(cmd, "@TAXTYPE", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, TAXTYPE));
                            Utility.SqlHelper.AddWithValue(cmd, "@INV_NUM", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, INV_NUM));
                            Utility.SqlHelper.AddWithValue(cmd, "@INSTALL_DATE", INSTALL_DATE);
                            Utility.SqlHelper.AddWithValue(cmd, "@PRCODEDESC", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, PRCODEDESC));
                            Utility.SqlHelper.AddWithValue(cmd, "@EARNINGS_TYPE", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, EARNINGS_TYPE));
                            Utility.SqlHelper.AddWithValue(cmd, "@EARNINGS", EARNINGS);
                            Utility.SqlHelper.AddWithValue(cmd, "@CUSTNAME", System.Data.SqlDbType.VarChar, CUSTNAME_SIZE, EvalSqlString(false, true, CUSTNAME));
                            Utility.SqlHelper.AddWithValue(cmd, "@WONUMBER", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, WONUMBER));
                            Utility.SqlHelper.AddWithValue(cmd, "@USERNAME", System.Data.SqlDbType.Char, 32, EvalSqlString(false, true, USERNAME));
                            Utility.SqlHelper.AddWithValue(cmd, "@DEPTSEQNUM", DEPTSEQNUM);
                            Utility.SqlHelper.AddWithValue(cmd, "@PAID", PAID);
                            Utility.SqlHelper.AddWithValue(cmd, "@Store_Loc", Store_Loc);
                            #region int seqnum based
                            // The insert reads back the identity value; on success Refresh reloads
                            // the row so database generated values land in the model.
                            var response = Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            saveResult.AddResult("Save", response);
                            if (!response.IsError)
                                Refresh();
                            #endregion int seqnum based

                            PostSave(saveResult, skipValidation);
                        }
                        #endregion insert...
                    }
                } // using cmd
                #endregion command
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception is thrown before saveResult is assigned, a list is created
                // here to carry it.
                if (saveResult == null) saveResult = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                saveResult.AddResult("Save", ex);
            }

            return saveResult;
        } //Save

       
       
        #endregion ModelCore

        #region AbstractModel
        /// <summary>
        /// Refreshes/updates the data model from the database.
        /// </summary>
        /// <returns>true = refreshed successfully; false= record/row does not exist in database</returns>
        public override bool Refresh()
        {
            var refreshed = false;

            try
            {
                #region refresh
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Refresh returns false both when no row is found and when an exception is
                    // logged.
                    cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    Utility.SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;

                        }
                    } // using rs
                }
                #endregion refresh
            }
            catch (Exception ex)
            {
                LOG.Error(ex); ;
                refreshed = false;
            }

            return refreshed;
        }//Refresh()

        /// <summary>
        /// Gets a single instance of PostProvider from the database given the seqnum
        /// </summary>
        /// <param name="seqnum">The seqnum of the record.</param>
        /// <returns>
        /// PostProvider fetched from database. If not found, null returned.
        /// </returns>
        public static PostProvider Get(int seqnum)
        {
            PostProvider postprovider = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Returns null both when the row is missing and when an exception is logged.
                    cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    Utility.SqlHelper.AddWithValue(cmd, "@SEQNUM", seqnum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            postprovider = new PostProvider(rs);
                        }
                    } // using rs
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                postprovider = null;
            }

            return postprovider;
        } //Get(seqnum)

        /// <summary>
        /// Gets a list of PostProvider objects from the database given list of seqnum.
        /// </summary>
        /// <param name="seqNums">The seqnum for the rows to fetch.</param>
        /// <returns>List of PostProvider. If none found, will return empty list.</returns>
        public static List<PostProvider> Get(List<int> seqNums)
        {
            #region base variables...
            List<PostProvider> postproviders = new List<PostProvider>();
            #endregion
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Each seqnum is bound as its own parameter in the IN list.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    Utility.SqlHelper.AddSqlInClause(cmd, "@Param", "[SEQNUM]", seqNums, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            postproviders.Add(new PostProvider(rs));
                        }
                    } // using rs
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // An empty list is returned on error as well as when nothing matched.
                postproviders = new List<PostProvider>();
            }

            return postproviders;
        }//Get(seqNums)


        /// <summary>
        /// Resets the data model (not the 'database' data) back to a pristine state. As if class read in data from database but did not change any data.
        /// </summary>
        public void ResetFromCached()
        {
            SEQNUM = this._sEQNUM;
            INS_SEQNUM = this._iNS_SEQNUM;
            FIRSTNAME = this._fIRSTNAME;
            LASTNAME = this._lASTNAME;
            TAXTYPE = this._tAXTYPE;
            INV_NUM = this._iNV_NUM;
            INSTALL_DATE = this._iNSTALL_DATE;
            PRCODEDESC = this._pRCODEDESC;
            EARNINGS_TYPE = this._eARNINGS_TYPE;
            EARNINGS = this._eARNINGS;
            CUSTNAME = this._cUSTNAME;
            WONUMBER = this._wONUMBER;
            USERNAME = this._uSERNAME;
            DEPTSEQNUM = this._dEPTSEQNUM;
            PAID = this._pAID;
            Store_Loc = this._store_Loc;
            InsertedBy = this._insertedBy;
            InsertedDateTime = this._insertedDateTime;
            LastChangedBy = this._lastChangedBy;
            LastChangedDateTime = this._lastChangedDateTime;
            }

        /// <summary>
        /// Deletes the current record from the database based upon the primary key.
        /// </summary>
        /// <param name="skipValidation">true to skip data validation checks</param>
        /// <returns>OperationResponseList of operations performed. Use .IsError to determine if an error occurred.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The result list is created before the try block, so the catch can always add the
            // exception to it.
            var deleteResult = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                #region command
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        deleteResult.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!deleteResult.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[PostProvider] WHERE [SEQNUM]=@SEQNUM";
                        Utility.SqlHelper.AddWithValue(cmd, "@SEQNUM", this._sEQNUM);

                        var response = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        deleteResult.AddResult("Delete", response);

                        // PostDelete runs whether or not the delete statement succeeded.
                        PostDelete(deleteResult);

                        if (!response.IsError)
                        {
                            #region reset primary key to default
                            // Only the audit fields are cleared after a successful delete; the key
                            // and data fields keep their values.
                            this._insertedBy = InsertedBy = "";
                            this._insertedDateTime = InsertedDateTime = null;
                            this._lastChangedBy = LastChangedBy = "";
                            this._lastChangedDateTime = LastChangedDateTime = null;
                            #endregion reset primary key to default
                        }
                    }
                } // using cmd
                #endregion command
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                deleteResult.AddResult("Delete", ex);
            }

            return deleteResult;
        }//Delete()


        /// <summary>
        /// Returns a string that represents the data in the data model.
        /// </summary>
        /// <returns>A string that represents the data in the data model.</returns>
        public override string ToString()
        {
            // Returns the table name only, not any field values.
            return "PostProvider";
        } //PostProvider


        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Two instances are equal only when they are the same object.
            return ReferenceEquals(this, obj);
        }//Equals()


        /// <summary>
        /// Returns the hash code for this data model. See  Object.GetHashCode() for more info.
        /// </summary>
        /// <returns>A hash code for the current data model.</returns>
        public override int GetHashCode()
        {
            // A constant hash code is consistent with reference Equals, but
            // every instance falls in the same hash bucket.
            return 0; // as long as two Equals() return 0, this is OK
        }//GetHashCode()


        #endregion AbstractModel

        #region constants...
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PostProvider).FullName);

        /// <summary>
        /// The database table name
        /// </summary>
        public static readonly string TABLE = "PostProvider";

        /// <summary>
        /// Column names
        /// </summary>
        public static readonly string CN_SEQNUM = "SEQNUM";
        public static readonly string CN_INS_SEQNUM = "INS_SEQNUM";
        public static readonly string CN_FIRSTNAME = "FIRSTNAME";
        public static readonly string CN_LASTNAME = "LASTNAME";
        public static readonly string CN_TAXTYPE = "TAXTYPE";
        public static readonly string CN_INV_NUM = "INV_NUM";
        public static readonly string CN_INSTALL_DATE = "INSTALL_DATE";
        public static readonly string CN_PRCODEDESC = "PRCODEDESC";
        public static readonly string CN_EARNINGS_TYPE = "EARNINGS_TYPE";
        public static readonly string CN_EARNINGS = "EARNINGS";
        public static readonly string CN_CUSTNAME = "CUSTNAME";
        public static readonly string CN_WONUMBER = "WONUMBER";
        public static readonly string CN_USERNAME = "USERNAME";
        public static readonly string CN_DEPTSEQNUM = "DEPTSEQNUM";
        public static readonly string CN_PAID = "PAID";
        public static readonly string CN_Store_Loc = "Store_Loc";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Column sizes
        /// </summary>
        public static readonly int CUSTNAME_SIZE = 80;
        /// <summary>
        /// Sizes for the audit columns; these columns are never written by Save.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Base select query for all columns
        /// </summary>
        internal static string BASE_QUERY = "SELECT [PostProvider].[SEQNUM],[PostProvider].[INS_SEQNUM],[PostProvider].[FIRSTNAME],[PostProvider].[LASTNAME],[PostProvider].[TAXTYPE],[PostProvider].[INV_NUM],[PostProvider].[INSTALL_DATE],[PostProvider].[PRCODEDESC],[PostProvider].[EARNINGS_TYPE],[PostProvider].[EARNINGS],[PostProvider].[CUSTNAME],[PostProvider].[WONUMBER],[PostProvider].[USERNAME],[PostProvider].[DEPTSEQNUM],[PostProvider].[PAID],[PostProvider].[Store_Loc],[PostProvider].[InsertedBy],[PostProvider].[InsertedDateTime],[PostProvider].[LastChangedBy],[PostProvider].[LastChangedDateTime] FROM [dbo].[PostProvider] WITH(NOLOCK) ";
        #endregion constants...
    }//end of data entry class PostProvider
}
