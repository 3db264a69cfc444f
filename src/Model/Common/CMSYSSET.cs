/*
 * Maps one row of the dbo.CMSYSSET table to an object and carries it through load, edit, save and
 * delete. Each column has a public property holding the current value and a private underscore
 * field holding the value last loaded or saved; Init fills both from a SqlDataReader whose column
 * order is fixed by BASE_QUERY. Save compares each property with its underscore field and builds
 * an UPDATE that names only the changed columns, guarded by the row's LastChangedDateTime. When
 * SystemID is 0 it runs a full INSERT instead, and either way it then calls Refresh so both copies
 * match the database again. PreSave stamps the editor and edit date before every save,
 * ResetFromCached discards unsaved edits, and Get, Refresh and Delete all address the row by
 * SystemID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Derives from AbstractModel and overrides its ExistsInDatabase, IsInsert,
    /// DefaultFriendlyIdentity, DefaultFriendlyName, Save, Refresh, Delete and PreSave members,
    /// along with ToString, Equals and GetHashCode from Object.
    /// </summary>
    public class CMSYSSET : AbstractModel
    {
        #region NLog static logger
        /// <summary>
        /// One NLog logger shared by every instance, named after the full type name. Each catch
        /// block in Save, Refresh, Get and Delete writes the exception here before turning it into
        /// a return value, so failures that callers only see as false, null, an empty list or an
        /// error entry can still be traced in the log.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMSYSSET).FullName);
        #endregion NLog static logger

        /// <summary>
        /// _systemID and the other underscore fields below hold the row as last read from or
        /// written to the database, while the matching properties hold what the caller has set
        /// since. Save's update path compares each pair and writes only the columns whose property
        /// differs, and ResetFromCached copies these fields back over the properties. Assigning an
        /// underscore field directly therefore changes what Save treats as unchanged.
        /// </summary>
        private int _systemID;
        private Date _dateCreated;
        private String _createdBy;
        private Date _dateEdited;
        private String _editedBy;
        private int _sQLConvert;
        private Date _date1Prompt;
        private Date _date2Prompt;
        private Date _date3Prompt;
        private Date _date4Prompt;
        private Date _date5Prompt;
        private Date _date6Prompt;
        private String _user1Prompt;
        private String _user2Prompt;
        private String _user3Prompt;
        private String _user4Prompt;
        private String _customerAffiliationPrompt;
        private String _customerUser1Prompt;
        private String _customerUser2Prompt;
        /// <summary>
        /// _checkListPrompt down to _cLStatus5PromptCon are 32 text fields in four blocks of eight.
        /// Every one starts as an empty string and goes through the same compare-and-write handling
        /// in Save, so a change to how one of them is saved usually has to be repeated for all of
        /// them.
        /// </summary>
        private String _checkListPrompt;
        private String _cLItemPrompt;
        private String _cLStatus0Prompt;
        private String _cLStatus1Prompt;
        private String _cLStatus2Prompt;
        private String _cLStatus3Prompt;
        private String _cLStatus4Prompt;
        private String _cLStatus5Prompt;
        private String _checkListPromptUps;
        private String _cLItemPromptUps;
        private String _cLStatus0PromptUps;
        private String _cLStatus1PromptUps;
        private String _cLStatus2PromptUps;
        private String _cLStatus3PromptUps;
        private String _cLStatus4PromptUps;
        private String _cLStatus5PromptUps;
        private String _checkListPromptPrj;
        private String _cLItemPromptPrj;
        private String _cLStatus0PromptPrj;
        private String _cLStatus1PromptPrj;
        private String _cLStatus2PromptPrj;
        private String _cLStatus3PromptPrj;
        private String _cLStatus4PromptPrj;
        private String _cLStatus5PromptPrj;
        private String _checkListPromptCon;
        private String _cLItemPromptCon;
        private String _cLStatus0PromptCon;
        private String _cLStatus1PromptCon;
        private String _cLStatus2PromptCon;
        private String _cLStatus3PromptCon;
        private String _cLStatus4PromptCon;
        private String _cLStatus5PromptCon;
        private int _upLostDays;
        /// <summary>
        /// The three flag fields map to single-byte columns: Init reads them with GetByte and
        /// converts them to bool, while Save sends the bool values back as parameters.
        /// </summary>
        private bool _editRemarkTypes;
        private bool _webLeads;
        private bool _webLeadsPhone;
        private Date _wFUpdateDate;
        private Date _wFUpdateTime;
        /// <summary>
        /// _insertedBy through _lastChangedDateTime mirror audit columns that this class reads but
        /// never puts into its INSERT or UPDATE text. They change only through Init on load or
        /// Refresh, through Delete, which clears them, and on the property side through Merge and
        /// ResetFromCached.
        /// </summary>
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Starts a record that does not exist in the database: SystemID 0 makes ExistsInDatabase
        /// false, so the first Save takes the INSERT path. Strings start as empty strings rather
        /// than null, dates as null, and numbers and flags as zero and false. Each value is written
        /// to both the property and its underscore field, so a fresh object has no pending
        /// differences. The copy constructor and the reader constructor both chain to this one.
        /// </summary>
        public CMSYSSET()
        {
            // The chained assignment stores 0 in _systemID and then the same value in the
            // property. The same pattern on every line below keeps each pair equal, which is
            // exactly the state Save treats as unchanged.
            SystemID = _systemID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = null;
            EditedBy = _editedBy = "";
            SQLConvert = _sQLConvert = 0;
            Date1Prompt = _date1Prompt = null;
            Date2Prompt = _date2Prompt = null;
            Date3Prompt = _date3Prompt = null;
            Date4Prompt = _date4Prompt = null;
            Date5Prompt = _date5Prompt = null;
            Date6Prompt = _date6Prompt = null;
            User1Prompt = _user1Prompt = "";
            User2Prompt = _user2Prompt = "";
            User3Prompt = _user3Prompt = "";
            User4Prompt = _user4Prompt = "";
            CustomerAffiliationPrompt = _customerAffiliationPrompt = "";
            CustomerUser1Prompt = _customerUser1Prompt = "";
            CustomerUser2Prompt = _customerUser2Prompt = "";
            CheckListPrompt = _checkListPrompt = "";
            CLItemPrompt = _cLItemPrompt = "";
            CLStatus0Prompt = _cLStatus0Prompt = "";
            CLStatus1Prompt = _cLStatus1Prompt = "";
            CLStatus2Prompt = _cLStatus2Prompt = "";
            CLStatus3Prompt = _cLStatus3Prompt = "";
            CLStatus4Prompt = _cLStatus4Prompt = "";
            CLStatus5Prompt = _cLStatus5Prompt = "";
            CheckListPromptUps = _checkListPromptUps = "";
            CLItemPromptUps = _cLItemPromptUps = "";
            CLStatus0PromptUps = _cLStatus0PromptUps = "";
            CLStatus1PromptUps = _cLStatus1PromptUps = "";
            CLStatus2PromptUps = _cLStatus2PromptUps = "";
            CLStatus3PromptUps = _cLStatus3PromptUps = "";
            CLStatus4PromptUps = _cLStatus4PromptUps = "";
            CLStatus5PromptUps = _cLStatus5PromptUps = "";
            CheckListPromptPrj = _checkListPromptPrj = "";
            CLItemPromptPrj = _cLItemPromptPrj = "";
            CLStatus0PromptPrj = _cLStatus0PromptPrj = "";
            CLStatus1PromptPrj = _cLStatus1PromptPrj = "";
            CLStatus2PromptPrj = _cLStatus2PromptPrj = "";
            CLStatus3PromptPrj = _cLStatus3PromptPrj = "";
            CLStatus4PromptPrj = _cLStatus4PromptPrj = "";
            CLStatus5PromptPrj = _cLStatus5PromptPrj = "";
            CheckListPromptCon = _checkListPromptCon = "";
            CLItemPromptCon = _cLItemPromptCon = "";
            CLStatus0PromptCon = _cLStatus0PromptCon = "";
            CLStatus1PromptCon = _cLStatus1PromptCon = "";
            CLStatus2PromptCon = _cLStatus2PromptCon = "";
            CLStatus3PromptCon = _cLStatus3PromptCon = "";
            CLStatus4PromptCon = _cLStatus4PromptCon = "";
            CLStatus5PromptCon = _cLStatus5PromptCon = "";
            UpLostDays = _upLostDays = 0;
            EditRemarkTypes = _editRemarkTypes = false;
            WebLeads = _webLeads = false;
            WebLeadsPhone = _webLeadsPhone = false;
            WFUpdateDate = _wFUpdateDate = null;
            WFUpdateTime = _wFUpdateTime = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // The parameterless constructor is the only place that passes true to AddOnInit; the
            // other constructors and Merge pass false. Because those constructors chain here with
            // : this(), an object built from a reader, or from a non-null source, gets
            // AddOnInit(true) first and then AddOnInit(false).
            AddOnInit(true);
        }

        /// <summary>
        /// Builds a copy of another instance. With the default clearPrimaryKey of true, SystemID
        /// stays 0 from the chained constructor, so saving the copy inserts a new row instead of
        /// updating the source's row. Passing false copies the key as well, and the copy then
        /// updates the same row. A null source leaves the defaults of the parameterless constructor
        /// and skips AddOnInit(false).
        /// </summary>
        public CMSYSSET(CMSYSSET cmsysset, bool clearPrimaryKey = true) : this()
        {
            if (cmsysset != null)
            {
                if (!clearPrimaryKey)
                {
                    SystemID = _systemID = cmsysset.SystemID;
                }
                // Both the property and the underscore field take the source's current property
                // value, not its underscore field. The copy therefore starts with no pending
                // differences even when the source had unsaved edits; those edits simply become
                // the copy's baseline. Example: a source loaded with User1Prompt "A" and then set
                // to "B" gives a copy whose User1Prompt and _user1Prompt are both "B".
                DateCreated = _dateCreated = cmsysset.DateCreated;
                CreatedBy = _createdBy = cmsysset.CreatedBy;
                DateEdited = _dateEdited = cmsysset.DateEdited;
                EditedBy = _editedBy = cmsysset.EditedBy;
                SQLConvert = _sQLConvert = cmsysset.SQLConvert;
                Date1Prompt = _date1Prompt = cmsysset.Date1Prompt;
                Date2Prompt = _date2Prompt = cmsysset.Date2Prompt;
                Date3Prompt = _date3Prompt = cmsysset.Date3Prompt;
                Date4Prompt = _date4Prompt = cmsysset.Date4Prompt;
                Date5Prompt = _date5Prompt = cmsysset.Date5Prompt;
                Date6Prompt = _date6Prompt = cmsysset.Date6Prompt;
                User1Prompt = _user1Prompt = cmsysset.User1Prompt;
                User2Prompt = _user2Prompt = cmsysset.User2Prompt;
                User3Prompt = _user3Prompt = cmsysset.User3Prompt;
                User4Prompt = _user4Prompt = cmsysset.User4Prompt;
                CustomerAffiliationPrompt = _customerAffiliationPrompt = cmsysset.CustomerAffiliationPrompt;
                CustomerUser1Prompt = _customerUser1Prompt = cmsysset.CustomerUser1Prompt;
                CustomerUser2Prompt = _customerUser2Prompt = cmsysset.CustomerUser2Prompt;
                CheckListPrompt = _checkListPrompt = cmsysset.CheckListPrompt;
                CLItemPrompt = _cLItemPrompt = cmsysset.CLItemPrompt;
                CLStatus0Prompt = _cLStatus0Prompt = cmsysset.CLStatus0Prompt;
                CLStatus1Prompt = _cLStatus1Prompt = cmsysset.CLStatus1Prompt;
                CLStatus2Prompt = _cLStatus2Prompt = cmsysset.CLStatus2Prompt;
                CLStatus3Prompt = _cLStatus3Prompt = cmsysset.CLStatus3Prompt;
                CLStatus4Prompt = _cLStatus4Prompt = cmsysset.CLStatus4Prompt;
                CLStatus5Prompt = _cLStatus5Prompt = cmsysset.CLStatus5Prompt;
                CheckListPromptUps = _checkListPromptUps = cmsysset.CheckListPromptUps;
                CLItemPromptUps = _cLItemPromptUps = cmsysset.CLItemPromptUps;
                CLStatus0PromptUps = _cLStatus0PromptUps = cmsysset.CLStatus0PromptUps;
                CLStatus1PromptUps = _cLStatus1PromptUps = cmsysset.CLStatus1PromptUps;
                CLStatus2PromptUps = _cLStatus2PromptUps = cmsysset.CLStatus2PromptUps;
                CLStatus3PromptUps = _cLStatus3PromptUps = cmsysset.CLStatus3PromptUps;
                CLStatus4PromptUps = _cLStatus4PromptUps = cmsysset.CLStatus4PromptUps;
                CLStatus5PromptUps = _cLStatus5PromptUps = cmsysset.CLStatus5PromptUps;
                CheckListPromptPrj = _checkListPromptPrj = cmsysset.CheckListPromptPrj;
                CLItemPromptPrj = _cLItemPromptPrj = cmsysset.CLItemPromptPrj;
                CLStatus0PromptPrj = _cLStatus0PromptPrj = cmsysset.CLStatus0PromptPrj;
                CLStatus1PromptPrj = _cLStatus1PromptPrj = cmsysset.CLStatus1PromptPrj;
                CLStatus2PromptPrj = _cLStatus2PromptPrj = cmsysset.CLStatus2PromptPrj;
                CLStatus3PromptPrj = _cLStatus3PromptPrj = cmsysset.CLStatus3PromptPrj;
                CLStatus4PromptPrj = _cLStatus4PromptPrj = cmsysset.CLStatus4PromptPrj;
                CLStatus5PromptPrj = _cLStatus5PromptPrj = cmsysset.CLStatus5PromptPrj;
                CheckListPromptCon = _checkListPromptCon = cmsysset.CheckListPromptCon;
                CLItemPromptCon = _cLItemPromptCon = cmsysset.CLItemPromptCon;
                CLStatus0PromptCon = _cLStatus0PromptCon = cmsysset.CLStatus0PromptCon;
                CLStatus1PromptCon = _cLStatus1PromptCon = cmsysset.CLStatus1PromptCon;
                CLStatus2PromptCon = _cLStatus2PromptCon = cmsysset.CLStatus2PromptCon;
                CLStatus3PromptCon = _cLStatus3PromptCon = cmsysset.CLStatus3PromptCon;
                CLStatus4PromptCon = _cLStatus4PromptCon = cmsysset.CLStatus4PromptCon;
                CLStatus5PromptCon = _cLStatus5PromptCon = cmsysset.CLStatus5PromptCon;
                UpLostDays = _upLostDays = cmsysset.UpLostDays;
                EditRemarkTypes = _editRemarkTypes = cmsysset.EditRemarkTypes;
                WebLeads = _webLeads = cmsysset.WebLeads;
                WebLeadsPhone = _webLeadsPhone = cmsysset.WebLeadsPhone;
                WFUpdateDate = _wFUpdateDate = cmsysset.WFUpdateDate;
                WFUpdateTime = _wFUpdateTime = cmsysset.WFUpdateTime;
                // The audit values are copied as well, including LastChangedDateTime. For a copy
                // made with clearPrimaryKey false, this is the value its UPDATE will test in the
                // WHERE clause.
                InsertedBy = _insertedBy = cmsysset.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmsysset.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmsysset.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmsysset.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        #region Constructor from SqlDataReader
        /// <summary>
        /// Used by both Get overloads to turn the reader's current row into an object. The reader
        /// must be positioned on a row produced by BASE_QUERY, because Init reads by column ordinal
        /// rather than by name.
        /// </summary>
        internal CMSYSSET(SqlDataReader rs) : this()
        {
            // Init runs after the chained constructor, so the database values overwrite the
            // defaults in both the properties and the underscore fields and leave no pending
            // differences.
            Init(rs);
            // AddOnInit(false) runs after Init, so it sees the loaded values rather than the
            // defaults.
            AddOnInit(false);
        }
        /// <summary>
        /// Fills every property and its underscore field from ordinals 0 to 60, which follow the
        /// column order of BASE_QUERY one for one. Ordinal 0 is SystemID, 1 to 56 are the columns
        /// the INSERT writes in the same order, and 57 to 60 are the audit columns. Adding,
        /// removing or reordering a column means changing BASE_QUERY, this method and the INSERT
        /// text together. Refresh also calls it, so this is where a loaded row resets the
        /// comparison baseline.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // SqlDataReader's GetInt32, GetString and GetByte throw when the column holds NULL.
            // This method therefore expects non-null values in every column except ordinals 58 and
            // 60, which go through SqlHelper.GetNullableDate. A throw here surfaces as a logged
            // error and a false, null or empty result from Refresh or Get.
            SystemID = _systemID = rs.GetInt32(0);
            // Date-typed columns, including Date1Prompt to Date6Prompt, WFUpdateDate and
            // WFUpdateTime, arrive as strings and are parsed by Date.DateFromString before being
            // stored.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            // Text columns pass through Utilities.EvalStringIgnoreTab before being stored. The
            // value Save later compares for changes is this processed one, not the raw column
            // text, and on the way back it goes through EvalSqlString.
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            SQLConvert = _sQLConvert = rs.GetInt32(5);
            Date1Prompt = _date1Prompt = Date.DateFromString(rs.GetString(6));
            Date2Prompt = _date2Prompt = Date.DateFromString(rs.GetString(7));
            Date3Prompt = _date3Prompt = Date.DateFromString(rs.GetString(8));
            Date4Prompt = _date4Prompt = Date.DateFromString(rs.GetString(9));
            Date5Prompt = _date5Prompt = Date.DateFromString(rs.GetString(10));
            Date6Prompt = _date6Prompt = Date.DateFromString(rs.GetString(11));
            User1Prompt = _user1Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            User2Prompt = _user2Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            User3Prompt = _user3Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            User4Prompt = _user4Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            CustomerAffiliationPrompt = _customerAffiliationPrompt = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            CustomerUser1Prompt = _customerUser1Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            CustomerUser2Prompt = _customerUser2Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            // Ordinals 19 to 26 hold the first block of eight checklist prompts. The Ups, Prj and
            // Con blocks follow at 27 to 34, 35 to 42 and 43 to 50.
            CheckListPrompt = _checkListPrompt = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            CLItemPrompt = _cLItemPrompt = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            CLStatus0Prompt = _cLStatus0Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            CLStatus1Prompt = _cLStatus1Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            CLStatus2Prompt = _cLStatus2Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            CLStatus3Prompt = _cLStatus3Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            CLStatus4Prompt = _cLStatus4Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            CLStatus5Prompt = _cLStatus5Prompt = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            CheckListPromptUps = _checkListPromptUps = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            CLItemPromptUps = _cLItemPromptUps = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            CLStatus0PromptUps = _cLStatus0PromptUps = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            CLStatus1PromptUps = _cLStatus1PromptUps = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            CLStatus2PromptUps = _cLStatus2PromptUps = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            CLStatus3PromptUps = _cLStatus3PromptUps = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            CLStatus4PromptUps = _cLStatus4PromptUps = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            CLStatus5PromptUps = _cLStatus5PromptUps = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            CheckListPromptPrj = _checkListPromptPrj = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            CLItemPromptPrj = _cLItemPromptPrj = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            CLStatus0PromptPrj = _cLStatus0PromptPrj = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            CLStatus1PromptPrj = _cLStatus1PromptPrj = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            CLStatus2PromptPrj = _cLStatus2PromptPrj = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            CLStatus3PromptPrj = _cLStatus3PromptPrj = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            CLStatus4PromptPrj = _cLStatus4PromptPrj = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            CLStatus5PromptPrj = _cLStatus5PromptPrj = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            CheckListPromptCon = _checkListPromptCon = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            CLItemPromptCon = _cLItemPromptCon = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            CLStatus0PromptCon = _cLStatus0PromptCon = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            CLStatus1PromptCon = _cLStatus1PromptCon = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            CLStatus2PromptCon = _cLStatus2PromptCon = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            CLStatus3PromptCon = _cLStatus3PromptCon = Utilities.EvalStringIgnoreTab(rs.GetString(48));
            CLStatus4PromptCon = _cLStatus4PromptCon = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            CLStatus5PromptCon = _cLStatus5PromptCon = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            UpLostDays = _upLostDays = rs.GetInt32(51);
            // EditRemarkTypes, WebLeads and WebLeadsPhone are read as single bytes and turned into
            // bool by ConvertType<bool>, with false passed as its second argument.
            EditRemarkTypes = _editRemarkTypes = Utilities.ConvertType<bool>(rs.GetByte(52), false);
            WebLeads = _webLeads = Utilities.ConvertType<bool>(rs.GetByte(53), false);
            WebLeadsPhone = _webLeadsPhone = Utilities.ConvertType<bool>(rs.GetByte(54), false);
            WFUpdateDate = _wFUpdateDate = Date.DateFromString(rs.GetString(55));
            WFUpdateTime = _wFUpdateTime = Date.DateFromString(rs.GetString(56));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(57));
            // InsertedDateTime and LastChangedDateTime are the only columns read through a
            // nullable helper. A NULL LastChangedDateTime later makes Save's UPDATE match the row
            // with IS NULL instead of an equality test.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 58);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(59));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 60);
        }
        #endregion Constructor from SqlDataReader

        #region merge
        /// <summary>
        /// Copies every value except SystemID from another instance into this one's properties
        /// only, leaving the underscore fields alone. The copied values therefore show up as
        /// differences on the next Save, which updates this object's own row. A null argument
        /// changes nothing, but AddOnInit(false) still runs because the call sits outside the null
        /// check.
        /// </summary>
        public void Merge(CMSYSSET cmsysset)
        {
            if (cmsysset != null)
            {
                DateCreated = cmsysset.DateCreated;
                CreatedBy = cmsysset.CreatedBy;
                DateEdited = cmsysset.DateEdited;
                EditedBy = cmsysset.EditedBy;
                SQLConvert = cmsysset.SQLConvert;
                Date1Prompt = cmsysset.Date1Prompt;
                Date2Prompt = cmsysset.Date2Prompt;
                Date3Prompt = cmsysset.Date3Prompt;
                Date4Prompt = cmsysset.Date4Prompt;
                Date5Prompt = cmsysset.Date5Prompt;
                Date6Prompt = cmsysset.Date6Prompt;
                User1Prompt = cmsysset.User1Prompt;
                User2Prompt = cmsysset.User2Prompt;
                User3Prompt = cmsysset.User3Prompt;
                User4Prompt = cmsysset.User4Prompt;
                CustomerAffiliationPrompt = cmsysset.CustomerAffiliationPrompt;
                CustomerUser1Prompt = cmsysset.CustomerUser1Prompt;
                CustomerUser2Prompt = cmsysset.CustomerUser2Prompt;
                CheckListPrompt = cmsysset.CheckListPrompt;
                CLItemPrompt = cmsysset.CLItemPrompt;
                CLStatus0Prompt = cmsysset.CLStatus0Prompt;
                CLStatus1Prompt = cmsysset.CLStatus1Prompt;
                CLStatus2Prompt = cmsysset.CLStatus2Prompt;
                CLStatus3Prompt = cmsysset.CLStatus3Prompt;
                CLStatus4Prompt = cmsysset.CLStatus4Prompt;
                CLStatus5Prompt = cmsysset.CLStatus5Prompt;
                CheckListPromptUps = cmsysset.CheckListPromptUps;
                CLItemPromptUps = cmsysset.CLItemPromptUps;
                CLStatus0PromptUps = cmsysset.CLStatus0PromptUps;
                CLStatus1PromptUps = cmsysset.CLStatus1PromptUps;
                CLStatus2PromptUps = cmsysset.CLStatus2PromptUps;
                CLStatus3PromptUps = cmsysset.CLStatus3PromptUps;
                CLStatus4PromptUps = cmsysset.CLStatus4PromptUps;
                CLStatus5PromptUps = cmsysset.CLStatus5PromptUps;
                CheckListPromptPrj = cmsysset.CheckListPromptPrj;
                CLItemPromptPrj = cmsysset.CLItemPromptPrj;
                CLStatus0PromptPrj = cmsysset.CLStatus0PromptPrj;
                CLStatus1PromptPrj = cmsysset.CLStatus1PromptPrj;
                CLStatus2PromptPrj = cmsysset.CLStatus2PromptPrj;
                CLStatus3PromptPrj = cmsysset.CLStatus3PromptPrj;
                CLStatus4PromptPrj = cmsysset.CLStatus4PromptPrj;
                CLStatus5PromptPrj = cmsysset.CLStatus5PromptPrj;
                CheckListPromptCon = cmsysset.CheckListPromptCon;
                CLItemPromptCon = cmsysset.CLItemPromptCon;
                CLStatus0PromptCon = cmsysset.CLStatus0PromptCon;
                CLStatus1PromptCon = cmsysset.CLStatus1PromptCon;
                CLStatus2PromptCon = cmsysset.CLStatus2PromptCon;
                CLStatus3PromptCon = cmsysset.CLStatus3PromptCon;
                CLStatus4PromptCon = cmsysset.CLStatus4PromptCon;
                CLStatus5PromptCon = cmsysset.CLStatus5PromptCon;
                UpLostDays = cmsysset.UpLostDays;
                EditRemarkTypes = cmsysset.EditRemarkTypes;
                WebLeads = cmsysset.WebLeads;
                WebLeadsPhone = cmsysset.WebLeadsPhone;
                WFUpdateDate = cmsysset.WFUpdateDate;
                WFUpdateTime = cmsysset.WFUpdateTime;
                InsertedBy = cmsysset.InsertedBy;
                InsertedDateTime = cmsysset.InsertedDateTime;
                LastChangedBy = cmsysset.LastChangedBy;
                // LastChangedDateTime is merged too, so the next Save's WHERE clause tests the
                // source's timestamp rather than the one this object loaded. The UPDATE only finds
                // the row if its stored LastChangedDateTime equals the merged value.
                LastChangedDateTime = cmsysset.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion merge

        #region direct access getters/setters
        /// <summary>
        /// DefaultFriendlyName returns this constant, but ToString and every SQL string in this
        /// class spell the table name out literally. A rename must touch all of them.
        /// </summary>
        public static readonly String TABLE = "CMSYSSET";

        /// <summary>
        /// Each CN_ constant holds a column name exactly as it appears in the SQL text of this
        /// class. The SQL strings here write the names literally rather than reading these
        /// constants, so the two must be kept in step by hand.
        /// </summary>
        public static readonly String CN_SystemID = "SystemID";
        /// <summary>
        /// The key column value. Its setter is internal, so code outside the assembly can change it
        /// only through members of this class. Save stores the new identity here after an insert,
        /// Delete resets it to 0, and ResetFromCached restores it from _systemID. ExistsInDatabase
        /// reads a value of 0 as not yet stored.
        /// </summary>
        public int SystemID { get; internal set; }

        public static readonly String CN_DateCreated = "DateCreated";
        /// <summary>
        /// Sizes given here are the column lengths used for the matching parameters. For example,
        /// the prompt strings are sent as VarChar(20) below.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        public Date DateCreated { get; set; }

        public static readonly String CN_CreatedBy = "CreatedBy";
        /// <summary>
        /// CreatedBy, EditedBy, InsertedBy and LastChangedBy share the 100 length. Save sends
        /// CreatedBy and EditedBy as VarChar parameters of that size.
        /// </summary>
        public static readonly int CREATEDBY_SIZE = 100;
        public String CreatedBy { get; set; }

        public static readonly String CN_DateEdited = "DateEdited";
        public static readonly int DATEEDITED_SIZE = 8;
        public Date DateEdited { get; set; }

        public static readonly String CN_EditedBy = "EditedBy";
        public static readonly int EDITEDBY_SIZE = 100;
        public String EditedBy { get; set; }

        public static readonly String CN_SQLConvert = "SQLConvert";
        public int SQLConvert { get; set; }

        public static readonly String CN_Date1Prompt = "Date1Prompt";
        public static readonly int DATE1PROMPT_SIZE = 20;
        public Date Date1Prompt { get; set; }

        public static readonly String CN_Date2Prompt = "Date2Prompt";
        public static readonly int DATE2PROMPT_SIZE = 20;
        public Date Date2Prompt { get; set; }

        public static readonly String CN_Date3Prompt = "Date3Prompt";
        public static readonly int DATE3PROMPT_SIZE = 20;
        public Date Date3Prompt { get; set; }

        public static readonly String CN_Date4Prompt = "Date4Prompt";
        public static readonly int DATE4PROMPT_SIZE = 20;
        public Date Date4Prompt { get; set; }

        public static readonly String CN_Date5Prompt = "Date5Prompt";
        public static readonly int DATE5PROMPT_SIZE = 20;
        public Date Date5Prompt { get; set; }

        public static readonly String CN_Date6Prompt = "Date6Prompt";
        public static readonly int DATE6PROMPT_SIZE = 20;
        public Date Date6Prompt { get; set; }

        public static readonly String CN_User1Prompt = "User1Prompt";
        /// <summary>
        /// The string prompt columns from here on are sent as VarChar parameters, with their _SIZE
        /// constant as the length, in both the UPDATE and the INSERT. Changing a column's width in
        /// the database therefore means changing its constant here.
        /// </summary>
        public static readonly int USER1PROMPT_SIZE = 20;
        public String User1Prompt { get; set; }

        public static readonly String CN_User2Prompt = "User2Prompt";
        public static readonly int USER2PROMPT_SIZE = 20;
        public String User2Prompt { get; set; }

        public static readonly String CN_User3Prompt = "User3Prompt";
        public static readonly int USER3PROMPT_SIZE = 20;
        public String User3Prompt { get; set; }

        public static readonly String CN_User4Prompt = "User4Prompt";
        public static readonly int USER4PROMPT_SIZE = 20;
        public String User4Prompt { get; set; }

        public static readonly String CN_CustomerAffiliationPrompt = "CustomerAffiliationPrompt";
        public static readonly int CUSTOMERAFFILIATIONPROMPT_SIZE = 20;
        public String CustomerAffiliationPrompt { get; set; }

        public static readonly String CN_CustomerUser1Prompt = "CustomerUser1Prompt";
        public static readonly int CUSTOMERUSER1PROMPT_SIZE = 20;
        public String CustomerUser1Prompt { get; set; }

        public static readonly String CN_CustomerUser2Prompt = "CustomerUser2Prompt";
        public static readonly int CUSTOMERUSER2PROMPT_SIZE = 20;
        public String CustomerUser2Prompt { get; set; }

        /// <summary>
        /// CheckListPrompt, CLItemPrompt and CLStatus0Prompt to CLStatus5Prompt form a block of
        /// eight prompts. The block repeats below with the suffixes Ups, Prj and Con, giving 32
        /// columns in all, each a 20-length text value handled identically by Init, Merge, Save and
        /// ResetFromCached.
        /// </summary>
        public static readonly String CN_CheckListPrompt = "CheckListPrompt";
        public static readonly int CHECKLISTPROMPT_SIZE = 20;
        public String CheckListPrompt { get; set; }

        public static readonly String CN_CLItemPrompt = "CLItemPrompt";
        public static readonly int CLITEMPROMPT_SIZE = 20;
        public String CLItemPrompt { get; set; }

        public static readonly String CN_CLStatus0Prompt = "CLStatus0Prompt";
        public static readonly int CLSTATUS0PROMPT_SIZE = 20;
        public String CLStatus0Prompt { get; set; }

        public static readonly String CN_CLStatus1Prompt = "CLStatus1Prompt";
        public static readonly int CLSTATUS1PROMPT_SIZE = 20;
        public String CLStatus1Prompt { get; set; }

        public static readonly String CN_CLStatus2Prompt = "CLStatus2Prompt";
        public static readonly int CLSTATUS2PROMPT_SIZE = 20;
        public String CLStatus2Prompt { get; set; }

        public static readonly String CN_CLStatus3Prompt = "CLStatus3Prompt";
        public static readonly int CLSTATUS3PROMPT_SIZE = 20;
        public String CLStatus3Prompt { get; set; }

        public static readonly String CN_CLStatus4Prompt = "CLStatus4Prompt";
        public static readonly int CLSTATUS4PROMPT_SIZE = 20;
        public String CLStatus4Prompt { get; set; }

        public static readonly String CN_CLStatus5Prompt = "CLStatus5Prompt";
        public static readonly int CLSTATUS5PROMPT_SIZE = 20;
        public String CLStatus5Prompt { get; set; }

        /// <summary>
        /// Second block of eight, with the Ups suffix, read from ordinals 27 to 34.
        /// </summary>
        public static readonly String CN_CheckListPromptUps = "CheckListPromptUps";
        public static readonly int CHECKLISTPROMPTUPS_SIZE = 20;
        public String CheckListPromptUps { get; set; }

        public static readonly String CN_CLItemPromptUps = "CLItemPromptUps";
        public static readonly int CLITEMPROMPTUPS_SIZE = 20;
        public String CLItemPromptUps { get; set; }

        public static readonly String CN_CLStatus0PromptUps = "CLStatus0PromptUps";
        public static readonly int CLSTATUS0PROMPTUPS_SIZE = 20;
        public String CLStatus0PromptUps { get; set; }

        public static readonly String CN_CLStatus1PromptUps = "CLStatus1PromptUps";
        public static readonly int CLSTATUS1PROMPTUPS_SIZE = 20;
        public String CLStatus1PromptUps { get; set; }

        public static readonly String CN_CLStatus2PromptUps = "CLStatus2PromptUps";
        public static readonly int CLSTATUS2PROMPTUPS_SIZE = 20;
        public String CLStatus2PromptUps { get; set; }

        public static readonly String CN_CLStatus3PromptUps = "CLStatus3PromptUps";
        public static readonly int CLSTATUS3PROMPTUPS_SIZE = 20;
        public String CLStatus3PromptUps { get; set; }

        public static readonly String CN_CLStatus4PromptUps = "CLStatus4PromptUps";
        public static readonly int CLSTATUS4PROMPTUPS_SIZE = 20;
        public String CLStatus4PromptUps { get; set; }

        public static readonly String CN_CLStatus5PromptUps = "CLStatus5PromptUps";
        public static readonly int CLSTATUS5PROMPTUPS_SIZE = 20;
        public String CLStatus5PromptUps { get; set; }

        /// <summary>
        /// Third block of eight, with the Prj suffix, read from ordinals 35 to 42.
        /// </summary>
        public static readonly String CN_CheckListPromptPrj = "CheckListPromptPrj";
        public static readonly int CHECKLISTPROMPTPRJ_SIZE = 20;
        public String CheckListPromptPrj { get; set; }

        public static readonly String CN_CLItemPromptPrj = "CLItemPromptPrj";
        public static readonly int CLITEMPROMPTPRJ_SIZE = 20;
        public String CLItemPromptPrj { get; set; }

        public static readonly String CN_CLStatus0PromptPrj = "CLStatus0PromptPrj";
        public static readonly int CLSTATUS0PROMPTPRJ_SIZE = 20;
        public String CLStatus0PromptPrj { get; set; }

        public static readonly String CN_CLStatus1PromptPrj = "CLStatus1PromptPrj";
        public static readonly int CLSTATUS1PROMPTPRJ_SIZE = 20;
        public String CLStatus1PromptPrj { get; set; }

        public static readonly String CN_CLStatus2PromptPrj = "CLStatus2PromptPrj";
        public static readonly int CLSTATUS2PROMPTPRJ_SIZE = 20;
        public String CLStatus2PromptPrj { get; set; }

        public static readonly String CN_CLStatus3PromptPrj = "CLStatus3PromptPrj";
        public static readonly int CLSTATUS3PROMPTPRJ_SIZE = 20;
        public String CLStatus3PromptPrj { get; set; }

        public static readonly String CN_CLStatus4PromptPrj = "CLStatus4PromptPrj";
        public static readonly int CLSTATUS4PROMPTPRJ_SIZE = 20;
        public String CLStatus4PromptPrj { get; set; }

        public static readonly String CN_CLStatus5PromptPrj = "CLStatus5PromptPrj";
        public static readonly int CLSTATUS5PROMPTPRJ_SIZE = 20;
        public String CLStatus5PromptPrj { get; set; }

        /// <summary>
        /// Fourth block of eight, with the Con suffix, read from ordinals 43 to 50.
        /// </summary>
        public static readonly String CN_CheckListPromptCon = "CheckListPromptCon";
        public static readonly int CHECKLISTPROMPTCON_SIZE = 20;
        public String CheckListPromptCon { get; set; }

        public static readonly String CN_CLItemPromptCon = "CLItemPromptCon";
        public static readonly int CLITEMPROMPTCON_SIZE = 20;
        public String CLItemPromptCon { get; set; }

        public static readonly String CN_CLStatus0PromptCon = "CLStatus0PromptCon";
        public static readonly int CLSTATUS0PROMPTCON_SIZE = 20;
        public String CLStatus0PromptCon { get; set; }

        public static readonly String CN_CLStatus1PromptCon = "CLStatus1PromptCon";
        public static readonly int CLSTATUS1PROMPTCON_SIZE = 20;
        public String CLStatus1PromptCon { get; set; }

        public static readonly String CN_CLStatus2PromptCon = "CLStatus2PromptCon";
        public static readonly int CLSTATUS2PROMPTCON_SIZE = 20;
        public String CLStatus2PromptCon { get; set; }

        public static readonly String CN_CLStatus3PromptCon = "CLStatus3PromptCon";
        public static readonly int CLSTATUS3PROMPTCON_SIZE = 20;
        public String CLStatus3PromptCon { get; set; }

        public static readonly String CN_CLStatus4PromptCon = "CLStatus4PromptCon";
        public static readonly int CLSTATUS4PROMPTCON_SIZE = 20;
        public String CLStatus4PromptCon { get; set; }

        public static readonly String CN_CLStatus5PromptCon = "CLStatus5PromptCon";
        public static readonly int CLSTATUS5PROMPTCON_SIZE = 20;
        public String CLStatus5PromptCon { get; set; }

        public static readonly String CN_UpLostDays = "UpLostDays";
        /// <summary>
        /// Integer read from ordinal 51. No range is enforced in this class, so any int, including
        /// 0 and negatives, is saved as given unless the data validator rejects it.
        /// </summary>
        public int UpLostDays { get; set; }

        public static readonly String CN_EditRemarkTypes = "EditRemarkTypes";
        public bool EditRemarkTypes { get; set; }

        public static readonly String CN_WebLeads = "WebLeads";
        public bool WebLeads { get; set; }

        public static readonly String CN_WebLeadsPhone = "WebLeadsPhone";
        public bool WebLeadsPhone { get; set; }

        public static readonly String CN_WFUpdateDate = "WFUpdateDate";
        public static readonly int WFUPDATEDATE_SIZE = 8;
        /// <summary>
        /// WFUpdateDate and WFUpdateTime are both held as Date and parsed the same way in Init,
        /// from ordinals 55 and 56.
        /// </summary>
        public Date WFUpdateDate { get; set; }

        public static readonly String CN_WFUpdateTime = "WFUpdateTime";
        public static readonly int WFUPDATETIME_SIZE = 8;
        public Date WFUpdateTime { get; set; }

        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// InsertedBy and the three members after it have internal setters and are never sent in
        /// Save's INSERT or UPDATE. Within this class they are values that Init fills from ordinals
        /// 57 to 60 and that Delete clears.
        /// </summary>
        public String InsertedBy { get; internal set; }

        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public DateTime? InsertedDateTime { get; internal set; }

        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public String LastChangedBy { get; internal set; }

        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Save uses this value as an optimistic-concurrency check: the UPDATE's WHERE clause
        /// requires the stored LastChangedDateTime to equal it, or to be NULL when it has no value.
        /// After a successful update Refresh reloads it, so the next Save checks against the newly
        /// stored value.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion direct access getters/setters

        #region indirect access
        /// <summary>
        /// A record counts as stored exactly when SystemID is non-zero. Save uses this to choose
        /// between UPDATE and INSERT, and its catch block uses it to label the operation. Example:
        /// a copy made with clearPrimaryKey true has SystemID 0, so this is false and Save inserts.
        /// </summary>
        public override bool ExistsInDatabase => SystemID != 0;

        /// <summary>
        /// The negation of ExistsInDatabase, so a record with SystemID 0 reports true.
        /// </summary>
        public override bool IsInsert => !ExistsInDatabase;

        /// <summary>
        /// Returns the key as text, for example "42" for SystemID 42 and "0" for a record not yet
        /// saved.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SystemID.ToString();
            }
        }

        /// <summary>
        /// Every instance reports the same name, the TABLE constant, whatever its values.
        /// </summary>
        public override string DefaultFriendlyName => TABLE;

        /// <summary>
        /// Writes this object to the database and returns a list of results rather than throwing.
        /// In either branch the sequence is: create the response list, call PreSave to stamp editor
        /// and dates, validate unless skipValidation is true, then build and run the SQL only if
        /// nothing so far reported an error, Refresh on success, and finally PostSave. When
        /// validation reports an error, neither the SQL nor PostSave runs.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator validator = null;
            try
            {
                // The command is disposed at the end of the using block whether the save succeeds
                // or throws. Each branch fills in its own text and parameters before running it.
                using (SqlCommand sql_command = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees the new EditedBy
                        // and DateEdited values. Any difference those stamps make from the loaded
                        // values is then written by the UPDATE like any other change.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // A validation error skips the SQL and PostSave; the method then returns
                        // the list carrying the validation result.
                        if (!operationResponseList.IsError)
                        {
                            // first decides whether a comma precedes the next assignment, and
                            // other_changes records whether any column was added at all. Both
                            // start fresh on each call.
                            bool first = true;
                            bool other_changes = false;

                            // The SET list is built only from columns whose property differs from
                            // its underscore field. Example: if only User1Prompt and WebLeads
                            // changed, the finished text is UPDATE [dbo].[CMSYSSET] SET
                            // [User1Prompt]=@User1Prompt,[WebLeads]=@WebLeads WHERE
                            // [SystemID]=@SystemID AND [LastChangedDateTime]=@LastChangedDateTime,
                            // carrying four parameters.
                            sql_command.CommandText = "UPDATE [dbo].[CMSYSSET] SET ";
                            // Date values are compared with the Date type's own != operator and
                            // passed without an explicit SQL type or size.
                            if (DateCreated != _dateCreated)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(sql_command, "@DateCreated", DateCreated);
                                other_changes = true;
                                first = false;
                            }
                            // String columns compare by content, since C# string != compares
                            // values. Changed text goes through EvalSqlString and is sent as
                            // VarChar with the column's size constant.
                            if (CreatedBy != _createdBy)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(sql_command, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                                other_changes = true;
                                first = false;
                            }
                            if (DateEdited != _dateEdited)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(sql_command, "@DateEdited", DateEdited);
                                other_changes = true;
                                first = false;
                            }
                            if (EditedBy != _editedBy)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(sql_command, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                                other_changes = true;
                                first = false;
                            }
                            if (SQLConvert != _sQLConvert)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[SQLConvert]=@SQLConvert";
                                SqlHelper.AddWithValue(sql_command, "@SQLConvert", SQLConvert);
                                other_changes = true;
                                first = false;
                            }
                            if (Date1Prompt != _date1Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[Date1Prompt]=@Date1Prompt";
                                SqlHelper.AddWithValue(sql_command, "@Date1Prompt", Date1Prompt);
                                other_changes = true;
                                first = false;
                            }
                            if (Date2Prompt != _date2Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[Date2Prompt]=@Date2Prompt";
                                SqlHelper.AddWithValue(sql_command, "@Date2Prompt", Date2Prompt);
                                other_changes = true;
                                first = false;
                            }
                            if (Date3Prompt != _date3Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[Date3Prompt]=@Date3Prompt";
                                SqlHelper.AddWithValue(sql_command, "@Date3Prompt", Date3Prompt);
                                other_changes = true;
                                first = false;
                            }
                            if (Date4Prompt != _date4Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[Date4Prompt]=@Date4Prompt";
                                SqlHelper.AddWithValue(sql_command, "@Date4Prompt", Date4Prompt);
                                other_changes = true;
                                first = false;
                            }
                            if (Date5Prompt != _date5Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[Date5Prompt]=@Date5Prompt";
                                SqlHelper.AddWithValue(sql_command, "@Date5Prompt", Date5Prompt);
                                other_changes = true;
                                first = false;
                            }
                            if (Date6Prompt != _date6Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[Date6Prompt]=@Date6Prompt";
                                SqlHelper.AddWithValue(sql_command, "@Date6Prompt", Date6Prompt);
                                other_changes = true;
                                first = false;
                            }
                            if (User1Prompt != _user1Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[User1Prompt]=@User1Prompt";
                                SqlHelper.AddWithValue(sql_command, "@User1Prompt", SqlDbType.VarChar, USER1PROMPT_SIZE, EvalSqlString(false, true, User1Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (User2Prompt != _user2Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[User2Prompt]=@User2Prompt";
                                SqlHelper.AddWithValue(sql_command, "@User2Prompt", SqlDbType.VarChar, USER2PROMPT_SIZE, EvalSqlString(false, true, User2Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (User3Prompt != _user3Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[User3Prompt]=@User3Prompt";
                                SqlHelper.AddWithValue(sql_command, "@User3Prompt", SqlDbType.VarChar, USER3PROMPT_SIZE, EvalSqlString(false, true, User3Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (User4Prompt != _user4Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[User4Prompt]=@User4Prompt";
                                SqlHelper.AddWithValue(sql_command, "@User4Prompt", SqlDbType.VarChar, USER4PROMPT_SIZE, EvalSqlString(false, true, User4Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CustomerAffiliationPrompt != _customerAffiliationPrompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CustomerAffiliationPrompt]=@CustomerAffiliationPrompt";
                                SqlHelper.AddWithValue(sql_command, "@CustomerAffiliationPrompt", SqlDbType.VarChar, CUSTOMERAFFILIATIONPROMPT_SIZE, EvalSqlString(false, true, CustomerAffiliationPrompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CustomerUser1Prompt != _customerUser1Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CustomerUser1Prompt]=@CustomerUser1Prompt";
                                SqlHelper.AddWithValue(sql_command, "@CustomerUser1Prompt", SqlDbType.VarChar, CUSTOMERUSER1PROMPT_SIZE, EvalSqlString(false, true, CustomerUser1Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CustomerUser2Prompt != _customerUser2Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CustomerUser2Prompt]=@CustomerUser2Prompt";
                                SqlHelper.AddWithValue(sql_command, "@CustomerUser2Prompt", SqlDbType.VarChar, CUSTOMERUSER2PROMPT_SIZE, EvalSqlString(false, true, CustomerUser2Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CheckListPrompt != _checkListPrompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CheckListPrompt]=@CheckListPrompt";
                                SqlHelper.AddWithValue(sql_command, "@CheckListPrompt", SqlDbType.VarChar, CHECKLISTPROMPT_SIZE, EvalSqlString(false, true, CheckListPrompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CLItemPrompt != _cLItemPrompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLItemPrompt]=@CLItemPrompt";
                                SqlHelper.AddWithValue(sql_command, "@CLItemPrompt", SqlDbType.VarChar, CLITEMPROMPT_SIZE, EvalSqlString(false, true, CLItemPrompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus0Prompt != _cLStatus0Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus0Prompt]=@CLStatus0Prompt";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus0Prompt", SqlDbType.VarChar, CLSTATUS0PROMPT_SIZE, EvalSqlString(false, true, CLStatus0Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus1Prompt != _cLStatus1Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus1Prompt]=@CLStatus1Prompt";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus1Prompt", SqlDbType.VarChar, CLSTATUS1PROMPT_SIZE, EvalSqlString(false, true, CLStatus1Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus2Prompt != _cLStatus2Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus2Prompt]=@CLStatus2Prompt";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus2Prompt", SqlDbType.VarChar, CLSTATUS2PROMPT_SIZE, EvalSqlString(false, true, CLStatus2Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus3Prompt != _cLStatus3Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus3Prompt]=@CLStatus3Prompt";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus3Prompt", SqlDbType.VarChar, CLSTATUS3PROMPT_SIZE, EvalSqlString(false, true, CLStatus3Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus4Prompt != _cLStatus4Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus4Prompt]=@CLStatus4Prompt";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus4Prompt", SqlDbType.VarChar, CLSTATUS4PROMPT_SIZE, EvalSqlString(false, true, CLStatus4Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus5Prompt != _cLStatus5Prompt)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus5Prompt]=@CLStatus5Prompt";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus5Prompt", SqlDbType.VarChar, CLSTATUS5PROMPT_SIZE, EvalSqlString(false, true, CLStatus5Prompt));
                                other_changes = true;
                                first = false;
                            }
                            if (CheckListPromptUps != _checkListPromptUps)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CheckListPromptUps]=@CheckListPromptUps";
                                SqlHelper.AddWithValue(sql_command, "@CheckListPromptUps", SqlDbType.VarChar, CHECKLISTPROMPTUPS_SIZE, EvalSqlString(false, true, CheckListPromptUps));
                                other_changes = true;
                                first = false;
                            }
                            if (CLItemPromptUps != _cLItemPromptUps)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLItemPromptUps]=@CLItemPromptUps";
                                SqlHelper.AddWithValue(sql_command, "@CLItemPromptUps", SqlDbType.VarChar, CLITEMPROMPTUPS_SIZE, EvalSqlString(false, true, CLItemPromptUps));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus0PromptUps != _cLStatus0PromptUps)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus0PromptUps]=@CLStatus0PromptUps";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus0PromptUps", SqlDbType.VarChar, CLSTATUS0PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus0PromptUps));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus1PromptUps != _cLStatus1PromptUps)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus1PromptUps]=@CLStatus1PromptUps";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus1PromptUps", SqlDbType.VarChar, CLSTATUS1PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus1PromptUps));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus2PromptUps != _cLStatus2PromptUps)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus2PromptUps]=@CLStatus2PromptUps";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus2PromptUps", SqlDbType.VarChar, CLSTATUS2PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus2PromptUps));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus3PromptUps != _cLStatus3PromptUps)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus3PromptUps]=@CLStatus3PromptUps";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus3PromptUps", SqlDbType.VarChar, CLSTATUS3PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus3PromptUps));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus4PromptUps != _cLStatus4PromptUps)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus4PromptUps]=@CLStatus4PromptUps";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus4PromptUps", SqlDbType.VarChar, CLSTATUS4PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus4PromptUps));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus5PromptUps != _cLStatus5PromptUps)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus5PromptUps]=@CLStatus5PromptUps";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus5PromptUps", SqlDbType.VarChar, CLSTATUS5PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus5PromptUps));
                                other_changes = true;
                                first = false;
                            }
                            if (CheckListPromptPrj != _checkListPromptPrj)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CheckListPromptPrj]=@CheckListPromptPrj";
                                SqlHelper.AddWithValue(sql_command, "@CheckListPromptPrj", SqlDbType.VarChar, CHECKLISTPROMPTPRJ_SIZE, EvalSqlString(false, true, CheckListPromptPrj));
                                other_changes = true;
                                first = false;
                            }
                            if (CLItemPromptPrj != _cLItemPromptPrj)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLItemPromptPrj]=@CLItemPromptPrj";
                                SqlHelper.AddWithValue(sql_command, "@CLItemPromptPrj", SqlDbType.VarChar, CLITEMPROMPTPRJ_SIZE, EvalSqlString(false, true, CLItemPromptPrj));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus0PromptPrj != _cLStatus0PromptPrj)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus0PromptPrj]=@CLStatus0PromptPrj";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus0PromptPrj", SqlDbType.VarChar, CLSTATUS0PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus0PromptPrj));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus1PromptPrj != _cLStatus1PromptPrj)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus1PromptPrj]=@CLStatus1PromptPrj";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus1PromptPrj", SqlDbType.VarChar, CLSTATUS1PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus1PromptPrj));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus2PromptPrj != _cLStatus2PromptPrj)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus2PromptPrj]=@CLStatus2PromptPrj";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus2PromptPrj", SqlDbType.VarChar, CLSTATUS2PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus2PromptPrj));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus3PromptPrj != _cLStatus3PromptPrj)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus3PromptPrj]=@CLStatus3PromptPrj";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus3PromptPrj", SqlDbType.VarChar, CLSTATUS3PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus3PromptPrj));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus4PromptPrj != _cLStatus4PromptPrj)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus4PromptPrj]=@CLStatus4PromptPrj";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus4PromptPrj", SqlDbType.VarChar, CLSTATUS4PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus4PromptPrj));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus5PromptPrj != _cLStatus5PromptPrj)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus5PromptPrj]=@CLStatus5PromptPrj";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus5PromptPrj", SqlDbType.VarChar, CLSTATUS5PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus5PromptPrj));
                                other_changes = true;
                                first = false;
                            }
                            if (CheckListPromptCon != _checkListPromptCon)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CheckListPromptCon]=@CheckListPromptCon";
                                SqlHelper.AddWithValue(sql_command, "@CheckListPromptCon", SqlDbType.VarChar, CHECKLISTPROMPTCON_SIZE, EvalSqlString(false, true, CheckListPromptCon));
                                other_changes = true;
                                first = false;
                            }
                            if (CLItemPromptCon != _cLItemPromptCon)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLItemPromptCon]=@CLItemPromptCon";
                                SqlHelper.AddWithValue(sql_command, "@CLItemPromptCon", SqlDbType.VarChar, CLITEMPROMPTCON_SIZE, EvalSqlString(false, true, CLItemPromptCon));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus0PromptCon != _cLStatus0PromptCon)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus0PromptCon]=@CLStatus0PromptCon";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus0PromptCon", SqlDbType.VarChar, CLSTATUS0PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus0PromptCon));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus1PromptCon != _cLStatus1PromptCon)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus1PromptCon]=@CLStatus1PromptCon";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus1PromptCon", SqlDbType.VarChar, CLSTATUS1PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus1PromptCon));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus2PromptCon != _cLStatus2PromptCon)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus2PromptCon]=@CLStatus2PromptCon";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus2PromptCon", SqlDbType.VarChar, CLSTATUS2PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus2PromptCon));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus3PromptCon != _cLStatus3PromptCon)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus3PromptCon]=@CLStatus3PromptCon";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus3PromptCon", SqlDbType.VarChar, CLSTATUS3PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus3PromptCon));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus4PromptCon != _cLStatus4PromptCon)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus4PromptCon]=@CLStatus4PromptCon";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus4PromptCon", SqlDbType.VarChar, CLSTATUS4PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus4PromptCon));
                                other_changes = true;
                                first = false;
                            }
                            if (CLStatus5PromptCon != _cLStatus5PromptCon)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[CLStatus5PromptCon]=@CLStatus5PromptCon";
                                SqlHelper.AddWithValue(sql_command, "@CLStatus5PromptCon", SqlDbType.VarChar, CLSTATUS5PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus5PromptCon));
                                other_changes = true;
                                first = false;
                            }
                            if (UpLostDays != _upLostDays)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[UpLostDays]=@UpLostDays";
                                SqlHelper.AddWithValue(sql_command, "@UpLostDays", UpLostDays);
                                other_changes = true;
                                first = false;
                            }
                            // The flags are sent as bool values, while Init reads the same columns
                            // as bytes; AddWithValue and ConvertType handle the conversion in each
                            // direction.
                            if (EditRemarkTypes != _editRemarkTypes)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[EditRemarkTypes]=@EditRemarkTypes";
                                SqlHelper.AddWithValue(sql_command, "@EditRemarkTypes", EditRemarkTypes);
                                other_changes = true;
                                first = false;
                            }
                            if (WebLeads != _webLeads)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[WebLeads]=@WebLeads";
                                SqlHelper.AddWithValue(sql_command, "@WebLeads", WebLeads);
                                other_changes = true;
                                first = false;
                            }
                            if (WebLeadsPhone != _webLeadsPhone)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[WebLeadsPhone]=@WebLeadsPhone";
                                SqlHelper.AddWithValue(sql_command, "@WebLeadsPhone", WebLeadsPhone);
                                other_changes = true;
                                first = false;
                            }
                            if (WFUpdateDate != _wFUpdateDate)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[WFUpdateDate]=@WFUpdateDate";
                                SqlHelper.AddWithValue(sql_command, "@WFUpdateDate", WFUpdateDate);
                                other_changes = true;
                                first = false;
                            }
                            if (WFUpdateTime != _wFUpdateTime)
                            {
                                sql_command.CommandText += (first ? "" : ",") + "[WFUpdateTime]=@WFUpdateTime";
                                SqlHelper.AddWithValue(sql_command, "@WFUpdateTime", WFUpdateTime);
                                other_changes = true;
                                first = false;
                            }

                            // The WHERE clause is appended even when no column changed, but the
                            // command only runs when other_changes is true. An unchanged object
                            // therefore causes no database round trip and still reaches PostSave.
                            sql_command.CommandText += " WHERE [SystemID]=@SystemID ";
                            // The key goes only into the WHERE clause, never the SET list, because
                            // Save never updates SystemID.
                            SqlHelper.AddWithValue(sql_command, "@SystemID", SystemID);
                            // The row is updated only if its LastChangedDateTime still equals the
                            // value this object holds. SQL's = never matches NULL, so a missing
                            // value needs the IS NULL form instead of a parameter. If another
                            // writer has changed the timestamp since this object loaded it, the
                            // WHERE matches no row and nothing is written.
                            if (!LastChangedDateTime.HasValue)
                            {
                                sql_command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sql_command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sql_command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (other_changes)
                            {
                                // The response is recorded under "Save" whether or not it is an
                                // error; only a successful response leads to Refresh.
                                SqlResponse saveResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sql_command, 1);
                                operationResponseList.AddResult("Save", saveResponse);
                                if (!saveResponse.IsError)
                                {
                                    // Refresh reloads the row through Init, which resets every
                                    // underscore field to the stored values. Without it the next
                                    // Save would resend the same columns and test the old
                                    // LastChangedDateTime. Its boolean result is not checked here.
                                    Refresh();
                                }
                            }
                            // PostSave runs after any SQL attempt, including a failed one, and
                            // also when no column changed.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path: the same PreSave and validation steps as the update path.
                        // Here PreSave also copies EditedBy and DateEdited into CreatedBy and
                        // DateCreated, because ExistsInDatabase is false.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            // The validator is asked for the Insert rules here and the Update
                            // rules in the other branch, matching the SQL about to run.
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // The INSERT always writes all 56 data columns, changed or not, and
                            // leaves out SystemID and the four audit columns, whose values come
                            // back only through Refresh. Its column list follows the same order as
                            // Init's ordinals 1 to 56.
                            sql_command.CommandText = "INSERT INTO [dbo].[CMSYSSET] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[SQLConvert],[Date1Prompt],[Date2Prompt],[Date3Prompt],[Date4Prompt],[Date5Prompt],[Date6Prompt],[User1Prompt],[User2Prompt],[User3Prompt],[User4Prompt],[CustomerAffiliationPrompt],[CustomerUser1Prompt],[CustomerUser2Prompt],[CheckListPrompt],[CLItemPrompt],[CLStatus0Prompt],[CLStatus1Prompt],[CLStatus2Prompt],[CLStatus3Prompt],[CLStatus4Prompt],[CLStatus5Prompt],[CheckListPromptUps],[CLItemPromptUps],[CLStatus0PromptUps],[CLStatus1PromptUps],[CLStatus2PromptUps],[CLStatus3PromptUps],[CLStatus4PromptUps],[CLStatus5PromptUps],[CheckListPromptPrj],[CLItemPromptPrj],[CLStatus0PromptPrj],[CLStatus1PromptPrj],[CLStatus2PromptPrj],[CLStatus3PromptPrj],[CLStatus4PromptPrj],[CLStatus5PromptPrj],[CheckListPromptCon],[CLItemPromptCon],[CLStatus0PromptCon],[CLStatus1PromptCon],[CLStatus2PromptCon],[CLStatus3PromptCon],[CLStatus4PromptCon],[CLStatus5PromptCon],[UpLostDays],[EditRemarkTypes],[WebLeads],[WebLeadsPhone],[WFUpdateDate],[WFUpdateTime]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@SQLConvert,@Date1Prompt,@Date2Prompt,@Date3Prompt,@Date4Prompt,@Date5Prompt,@Date6Prompt,@User1Prompt,@User2Prompt,@User3Prompt,@User4Prompt,@CustomerAffiliationPrompt,@CustomerUser1Prompt,@CustomerUser2Prompt,@CheckListPrompt,@CLItemPrompt,@CLStatus0Prompt,@CLStatus1Prompt,@CLStatus2Prompt,@CLStatus3Prompt,@CLStatus4Prompt,@CLStatus5Prompt,@CheckListPromptUps,@CLItemPromptUps,@CLStatus0PromptUps,@CLStatus1PromptUps,@CLStatus2PromptUps,@CLStatus3PromptUps,@CLStatus4PromptUps,@CLStatus5PromptUps,@CheckListPromptPrj,@CLItemPromptPrj,@CLStatus0PromptPrj,@CLStatus1PromptPrj,@CLStatus2PromptPrj,@CLStatus3PromptPrj,@CLStatus4PromptPrj,@CLStatus5PromptPrj,@CheckListPromptCon,@CLItemPromptCon,@CLStatus0PromptCon,@CLStatus1PromptCon,@CLStatus2PromptCon,@CLStatus3PromptCon,@CLStatus4PromptCon,@CLStatus5PromptCon,@UpLostDays,@EditRemarkTypes,@WebLeads,@WebLeadsPhone,@WFUpdateDate,@WFUpdateTime)";
                            SqlHelper.AddWithValue(sql_command, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(sql_command, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(sql_command, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(sql_command, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(sql_command, "@SQLConvert", SQLConvert);
                            SqlHelper.AddWithValue(sql_command, "@Date1Prompt", Date1Prompt);
                            SqlHelper.AddWithValue(sql_command, "@Date2Prompt", Date2Prompt);
                            SqlHelper.AddWithValue(sql_command, "@Date3Prompt", Date3Prompt);
                            SqlHelper.AddWithValue(sql_command, "@Date4Prompt", Date4Prompt);
                            SqlHelper.AddWithValue(sql_command, "@Date5Prompt", Date5Prompt);
                            SqlHelper.AddWithValue(sql_command, "@Date6Prompt", Date6Prompt);
                            SqlHelper.AddWithValue(sql_command, "@User1Prompt", SqlDbType.VarChar, USER1PROMPT_SIZE, EvalSqlString(false, true, User1Prompt));
                            SqlHelper.AddWithValue(sql_command, "@User2Prompt", SqlDbType.VarChar, USER2PROMPT_SIZE, EvalSqlString(false, true, User2Prompt));
                            SqlHelper.AddWithValue(sql_command, "@User3Prompt", SqlDbType.VarChar, USER3PROMPT_SIZE, EvalSqlString(false, true, User3Prompt));
                            SqlHelper.AddWithValue(sql_command, "@User4Prompt", SqlDbType.VarChar, USER4PROMPT_SIZE, EvalSqlString(false, true, User4Prompt));
                            SqlHelper.AddWithValue(sql_command, "@CustomerAffiliationPrompt", SqlDbType.VarChar, CUSTOMERAFFILIATIONPROMPT_SIZE, EvalSqlString(false, true, CustomerAffiliationPrompt));
                            SqlHelper.AddWithValue(sql_command, "@CustomerUser1Prompt", SqlDbType.VarChar, CUSTOMERUSER1PROMPT_SIZE, EvalSqlString(false, true, CustomerUser1Prompt));
                            SqlHelper.AddWithValue(sql_command, "@CustomerUser2Prompt", SqlDbType.VarChar, CUSTOMERUSER2PROMPT_SIZE, EvalSqlString(false, true, CustomerUser2Prompt));
                            SqlHelper.AddWithValue(sql_command, "@CheckListPrompt", SqlDbType.VarChar, CHECKLISTPROMPT_SIZE, EvalSqlString(false, true, CheckListPrompt));
                            SqlHelper.AddWithValue(sql_command, "@CLItemPrompt", SqlDbType.VarChar, CLITEMPROMPT_SIZE, EvalSqlString(false, true, CLItemPrompt));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus0Prompt", SqlDbType.VarChar, CLSTATUS0PROMPT_SIZE, EvalSqlString(false, true, CLStatus0Prompt));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus1Prompt", SqlDbType.VarChar, CLSTATUS1PROMPT_SIZE, EvalSqlString(false, true, CLStatus1Prompt));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus2Prompt", SqlDbType.VarChar, CLSTATUS2PROMPT_SIZE, EvalSqlString(false, true, CLStatus2Prompt));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus3Prompt", SqlDbType.VarChar, CLSTATUS3PROMPT_SIZE, EvalSqlString(false, true, CLStatus3Prompt));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus4Prompt", SqlDbType.VarChar, CLSTATUS4PROMPT_SIZE, EvalSqlString(false, true, CLStatus4Prompt));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus5Prompt", SqlDbType.VarChar, CLSTATUS5PROMPT_SIZE, EvalSqlString(false, true, CLStatus5Prompt));
                            SqlHelper.AddWithValue(sql_command, "@CheckListPromptUps", SqlDbType.VarChar, CHECKLISTPROMPTUPS_SIZE, EvalSqlString(false, true, CheckListPromptUps));
                            SqlHelper.AddWithValue(sql_command, "@CLItemPromptUps", SqlDbType.VarChar, CLITEMPROMPTUPS_SIZE, EvalSqlString(false, true, CLItemPromptUps));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus0PromptUps", SqlDbType.VarChar, CLSTATUS0PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus0PromptUps));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus1PromptUps", SqlDbType.VarChar, CLSTATUS1PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus1PromptUps));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus2PromptUps", SqlDbType.VarChar, CLSTATUS2PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus2PromptUps));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus3PromptUps", SqlDbType.VarChar, CLSTATUS3PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus3PromptUps));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus4PromptUps", SqlDbType.VarChar, CLSTATUS4PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus4PromptUps));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus5PromptUps", SqlDbType.VarChar, CLSTATUS5PROMPTUPS_SIZE, EvalSqlString(false, true, CLStatus5PromptUps));
                            SqlHelper.AddWithValue(sql_command, "@CheckListPromptPrj", SqlDbType.VarChar, CHECKLISTPROMPTPRJ_SIZE, EvalSqlString(false, true, CheckListPromptPrj));
                            SqlHelper.AddWithValue(sql_command, "@CLItemPromptPrj", SqlDbType.VarChar, CLITEMPROMPTPRJ_SIZE, EvalSqlString(false, true, CLItemPromptPrj));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus0PromptPrj", SqlDbType.VarChar, CLSTATUS0PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus0PromptPrj));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus1PromptPrj", SqlDbType.VarChar, CLSTATUS1PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus1PromptPrj));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus2PromptPrj", SqlDbType.VarChar, CLSTATUS2PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus2PromptPrj));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus3PromptPrj", SqlDbType.VarChar, CLSTATUS3PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus3PromptPrj));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus4PromptPrj", SqlDbType.VarChar, CLSTATUS4PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus4PromptPrj));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus5PromptPrj", SqlDbType.VarChar, CLSTATUS5PROMPTPRJ_SIZE, EvalSqlString(false, true, CLStatus5PromptPrj));
                            SqlHelper.AddWithValue(sql_command, "@CheckListPromptCon", SqlDbType.VarChar, CHECKLISTPROMPTCON_SIZE, EvalSqlString(false, true, CheckListPromptCon));
                            SqlHelper.AddWithValue(sql_command, "@CLItemPromptCon", SqlDbType.VarChar, CLITEMPROMPTCON_SIZE, EvalSqlString(false, true, CLItemPromptCon));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus0PromptCon", SqlDbType.VarChar, CLSTATUS0PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus0PromptCon));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus1PromptCon", SqlDbType.VarChar, CLSTATUS1PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus1PromptCon));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus2PromptCon", SqlDbType.VarChar, CLSTATUS2PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus2PromptCon));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus3PromptCon", SqlDbType.VarChar, CLSTATUS3PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus3PromptCon));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus4PromptCon", SqlDbType.VarChar, CLSTATUS4PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus4PromptCon));
                            SqlHelper.AddWithValue(sql_command, "@CLStatus5PromptCon", SqlDbType.VarChar, CLSTATUS5PROMPTCON_SIZE, EvalSqlString(false, true, CLStatus5PromptCon));
                            SqlHelper.AddWithValue(sql_command, "@UpLostDays", UpLostDays);
                            SqlHelper.AddWithValue(sql_command, "@EditRemarkTypes", EditRemarkTypes);
                            SqlHelper.AddWithValue(sql_command, "@WebLeads", WebLeads);
                            SqlHelper.AddWithValue(sql_command, "@WebLeadsPhone", WebLeadsPhone);
                            SqlHelper.AddWithValue(sql_command, "@WFUpdateDate", WFUpdateDate);
                            SqlHelper.AddWithValue(sql_command, "@WFUpdateTime", WFUpdateTime);

                            // The helper returns the new identity, which becomes SystemID only
                            // when the insert succeeded. From then on ExistsInDatabase is true,
                            // and a later Save updates this row.
                            SqlResponse insertSaveResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sql_command);
                            operationResponseList.AddResult("Save", insertSaveResponse);
                            if (!insertSaveResponse.IsError)
                            {
                                SystemID = insertSaveResponse.Identity;
                                // Refresh loads the new row back, including the audit columns, so
                                // the underscore fields match what was stored. If Refresh returns
                                // false, SystemID holds the new key while the underscore fields
                                // keep their pre-insert values.
                                Refresh();
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from obtaining the command, PreSave, validation or the SQL lands
                // here. If it happened before the response list existed, a list is created now,
                // with the operation chosen from ExistsInDatabase, so the caller always receives a
                // non-null result carrying the exception under "Save".
                LOG.Error(ex);
                if (operationResponseList == null)
                {
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponseList.AddResult("Save", ex);
            }
            return operationResponseList;
        }

        /// <summary>
        /// Reloads this object's row by SystemID and overwrites both properties and underscore
        /// fields through Init, discarding any unsaved edits. It returns true only when a row was
        /// found and read. A missing row leaves the object unchanged and returns false, and an
        /// exception is logged and also gives false. Unlike the reader constructor, it does not
        /// call AddOnInit.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (SqlCommand sql_command = Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE can be appended directly. On an
                    // unsaved object the query looks for key 0.
                    sql_command.CommandText = BASE_QUERY + "WHERE [SystemID]=@SystemID";
                    SqlHelper.AddWithValue(sql_command, "@SystemID", SystemID);

                    using (SqlDataReader rs = sql_command.ExecuteReader())
                    {
                        // Only the first row returned is read into this object.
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
        /// Loads one record by key. It returns null both when no row has that SystemID and when the
        /// query throws, the latter logged, so callers must check for null before use.
        /// </summary>
        public static CMSYSSET Get(int SystemID)
        {
            CMSYSSET item = null;
            try
            {
                using (SqlCommand sql_command = Database.DbLogon.SqlCommand)
                {
                    sql_command.CommandText = BASE_QUERY + "WHERE [SystemID]=@SystemID";
                    SqlHelper.AddWithValue(sql_command, "@SystemID", SystemID);

                    using (SqlDataReader rs = sql_command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs Init on the current row, so the returned
                            // object starts with no pending differences, and Save on it updates
                            // this row.
                            item = new CMSYSSET(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                item = null;
            }
            return item;
        }

        public static List<CMSYSSET> Get(List<int> SystemID)
        {
            List<CMSYSSET> items = new List<CMSYSSET>();
            try
            {
                using (SqlCommand sql_command = Database.DbLogon.SqlCommand)
                {
                    sql_command.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(sql_command, "@Param", "[SystemID]", SystemID, false, false);

                    using (SqlDataReader rs = sql_command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row gets its own object through the reader constructor, so
                            // every item starts with no pending differences.
                            items.Add(new CMSYSSET(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception the partly filled list is replaced by an empty one, so an empty
                // result can mean either no matches or a logged failure.
                LOG.Error(ex);
                items = new List<CMSYSSET>();
            }
            return items;
        }

        /// <summary>
        /// Throws away unsaved edits by copying each underscore field back to its property,
        /// including SystemID and the audit values; nothing is read from the database. Example:
        /// load with User1Prompt "A", set it to "B", call this, and User1Prompt is "A" again.
        /// Afterwards every property equals its field, so a following Save writes at most what
        /// PreSave stamps.
        /// </summary>
        public void ResetFromCached()
        {
            SystemID = _systemID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            SQLConvert = _sQLConvert;
            Date1Prompt = _date1Prompt;
            Date2Prompt = _date2Prompt;
            Date3Prompt = _date3Prompt;
            Date4Prompt = _date4Prompt;
            Date5Prompt = _date5Prompt;
            Date6Prompt = _date6Prompt;
            User1Prompt = _user1Prompt;
            User2Prompt = _user2Prompt;
            User3Prompt = _user3Prompt;
            User4Prompt = _user4Prompt;
            CustomerAffiliationPrompt = _customerAffiliationPrompt;
            CustomerUser1Prompt = _customerUser1Prompt;
            CustomerUser2Prompt = _customerUser2Prompt;
            CheckListPrompt = _checkListPrompt;
            CLItemPrompt = _cLItemPrompt;
            CLStatus0Prompt = _cLStatus0Prompt;
            CLStatus1Prompt = _cLStatus1Prompt;
            CLStatus2Prompt = _cLStatus2Prompt;
            CLStatus3Prompt = _cLStatus3Prompt;
            CLStatus4Prompt = _cLStatus4Prompt;
            CLStatus5Prompt = _cLStatus5Prompt;
            CheckListPromptUps = _checkListPromptUps;
            CLItemPromptUps = _cLItemPromptUps;
            CLStatus0PromptUps = _cLStatus0PromptUps;
            CLStatus1PromptUps = _cLStatus1PromptUps;
            CLStatus2PromptUps = _cLStatus2PromptUps;
            CLStatus3PromptUps = _cLStatus3PromptUps;
            CLStatus4PromptUps = _cLStatus4PromptUps;
            CLStatus5PromptUps = _cLStatus5PromptUps;
            CheckListPromptPrj = _checkListPromptPrj;
            CLItemPromptPrj = _cLItemPromptPrj;
            CLStatus0PromptPrj = _cLStatus0PromptPrj;
            CLStatus1PromptPrj = _cLStatus1PromptPrj;
            CLStatus2PromptPrj = _cLStatus2PromptPrj;
            CLStatus3PromptPrj = _cLStatus3PromptPrj;
            CLStatus4PromptPrj = _cLStatus4PromptPrj;
            CLStatus5PromptPrj = _cLStatus5PromptPrj;
            CheckListPromptCon = _checkListPromptCon;
            CLItemPromptCon = _cLItemPromptCon;
            CLStatus0PromptCon = _cLStatus0PromptCon;
            CLStatus1PromptCon = _cLStatus1PromptCon;
            CLStatus2PromptCon = _cLStatus2PromptCon;
            CLStatus3PromptCon = _cLStatus3PromptCon;
            CLStatus4PromptCon = _cLStatus4PromptCon;
            CLStatus5PromptCon = _cLStatus5PromptCon;
            UpLostDays = _upLostDays;
            EditRemarkTypes = _editRemarkTypes;
            WebLeads = _webLeads;
            WebLeadsPhone = _webLeadsPhone;
            WFUpdateDate = _wFUpdateDate;
            WFUpdateTime = _wFUpdateTime;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this object's row by SystemID, after validation unless skipValidation is true.
        /// Unlike Save, it has no LastChangedDateTime check, so it removes the row regardless of
        /// changes made by others since loading. Exceptions are logged and added to the result
        /// under "Delete", and the method always returns the list it created at the start.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand sql_command = Database.DbLogon.SqlCommand)
                {
                    // Validation runs before any SQL. A validation error returns the list without
                    // deleting and without calling PostDelete.
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError)
                    {
                        sql_command.CommandText = "DELETE FROM [dbo].[CMSYSSET] WHERE [SystemID]=@SystemID";
                        SqlHelper.AddWithValue(sql_command, "@SystemID", SystemID);

                        SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sql_command);
                        operationResponseList.AddResult("Delete", deleteResponse);
                        // PostDelete is called before the success check. It sees the delete
                        // result, but it runs before the key and audit values are cleared, and it
                        // runs even when the delete failed.
                        PostDelete(operationResponseList);
                        if (!deleteResponse.IsError)
                        {
                            // On success the key and audit values are cleared in both the property
                            // and the underscore field, so ExistsInDatabase turns false. The other
                            // columns keep their values, so a later Save inserts them as a new row
                            // with a new SystemID.
                            SystemID = _systemID = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                operationResponseList.AddResult("Delete", ex);
            }
            return operationResponseList;
        }
        #endregion indirect access

        #region queries
        /// <summary>
        /// Column list shared by Refresh and both Get overloads, in exactly the ordinal order Init
        /// expects: SystemID at 0, data columns at 1 to 56, audit columns at 57 to 60. It ends with
        /// a space so callers can append WHERE directly. WITH(NOLOCK) reads without taking shared
        /// locks and can return another session's uncommitted changes.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [CMSYSSET].[SystemID],[CMSYSSET].[DateCreated],[CMSYSSET].[CreatedBy],[CMSYSSET].[DateEdited],[CMSYSSET].[EditedBy],[CMSYSSET].[SQLConvert],[CMSYSSET].[Date1Prompt],[CMSYSSET].[Date2Prompt],[CMSYSSET].[Date3Prompt],[CMSYSSET].[Date4Prompt],[CMSYSSET].[Date5Prompt],[CMSYSSET].[Date6Prompt],[CMSYSSET].[User1Prompt],[CMSYSSET].[User2Prompt],[CMSYSSET].[User3Prompt],[CMSYSSET].[User4Prompt],[CMSYSSET].[CustomerAffiliationPrompt],[CMSYSSET].[CustomerUser1Prompt],[CMSYSSET].[CustomerUser2Prompt],[CMSYSSET].[CheckListPrompt],[CMSYSSET].[CLItemPrompt],[CMSYSSET].[CLStatus0Prompt],[CMSYSSET].[CLStatus1Prompt],[CMSYSSET].[CLStatus2Prompt],[CMSYSSET].[CLStatus3Prompt],[CMSYSSET].[CLStatus4Prompt],[CMSYSSET].[CLStatus5Prompt],[CMSYSSET].[CheckListPromptUps],[CMSYSSET].[CLItemPromptUps],[CMSYSSET].[CLStatus0PromptUps],[CMSYSSET].[CLStatus1PromptUps],[CMSYSSET].[CLStatus2PromptUps],[CMSYSSET].[CLStatus3PromptUps],[CMSYSSET].[CLStatus4PromptUps],[CMSYSSET].[CLStatus5PromptUps],[CMSYSSET].[CheckListPromptPrj],[CMSYSSET].[CLItemPromptPrj],[CMSYSSET].[CLStatus0PromptPrj],[CMSYSSET].[CLStatus1PromptPrj],[CMSYSSET].[CLStatus2PromptPrj],[CMSYSSET].[CLStatus3PromptPrj],[CMSYSSET].[CLStatus4PromptPrj],[CMSYSSET].[CLStatus5PromptPrj],[CMSYSSET].[CheckListPromptCon],[CMSYSSET].[CLItemPromptCon],[CMSYSSET].[CLStatus0PromptCon],[CMSYSSET].[CLStatus1PromptCon],[CMSYSSET].[CLStatus2PromptCon],[CMSYSSET].[CLStatus3PromptCon],[CMSYSSET].[CLStatus4PromptCon],[CMSYSSET].[CLStatus5PromptCon],[CMSYSSET].[UpLostDays],[CMSYSSET].[EditRemarkTypes],[CMSYSSET].[WebLeads],[CMSYSSET].[WebLeadsPhone],[CMSYSSET].[WFUpdateDate],[CMSYSSET].[WFUpdateTime],[CMSYSSET].[InsertedBy],[CMSYSSET].[InsertedDateTime],[CMSYSSET].[LastChangedBy],[CMSYSSET].[LastChangedDateTime] FROM [dbo].[CMSYSSET] WITH(NOLOCK) ";
        #endregion queries

        #region override functions
        /// <summary>
        /// Returns the table name only, not any field values, so every instance prints the same
        /// text.
        /// </summary>
        public override string ToString()
        {
            return "CMSYSSET";
        }

        /// <summary>
        /// Two instances are equal when both are CMSYSSET and share the same SystemID, regardless
        /// of their other values. Every unsaved instance has SystemID 0, so any two unsaved
        /// instances compare equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && obj is CMSYSSET && ((CMSYSSET)obj).SystemID == SystemID);
        }

        /// <summary>
        /// Matches Equals by hashing only SystemID. Save changes SystemID after an insert and
        /// Delete resets it to 0, so the hash of an instance changes across those calls; an
        /// instance held as a key in a hash-based set or dictionary can no longer be found there
        /// after either call.
        /// </summary>
        public override int GetHashCode()
        {
            return SystemID.GetHashCode();
        }
        #endregion override functions
        /// <summary>
        /// Stamps the current user from Database.DbLogon.Username and Date.Now into EditedBy and
        /// DateEdited before every save. On the insert path, where SystemID is still 0, it also
        /// copies them into CreatedBy and DateCreated, so a new row gets identical created and
        /// edited stamps. It adds nothing to the response list.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // These are property assignments only. They reach the database through the change
            // comparison on update, or through the full column list on insert.
            EditedBy = Database.DbLogon.Username;
            DateEdited = Date.Now;
            if (!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }
	}
}
