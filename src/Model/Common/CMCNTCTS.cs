/*
 * Maps rows of the CMCNTCTS table to objects and writes them back. Each mapped column is held
 * twice: a public property that callers edit, and a private underscore field that holds the value
 * as last loaded or defaulted. The constructors and Init always set the two together. Save
 * compares each property with its field and builds an UPDATE of only the changed columns, or it
 * inserts every editable column for a new object. After a successful write it calls Refresh, whose
 * Init resets both copies from the stored row. Reads go through BASE_QUERY, whose column order
 * must match the ordinals in Init, and Get and Query build objects through the internal reader
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one contact-management contact: a person tied to a record of another table
    /// (RelatedTable/RelatedTableID), with addresses, phones and the notices the person receives.
    /// Status set means inactive.
    /// </summary>
    public class CMCNTCTS : AbstractModel, Zenlavo.Model.Common.Attachments.IAttachmentParameterProvider
    {
        /// <summary>
        /// Save, Refresh, Query and Delete catch exceptions and log them through this logger
        /// instead of throwing them. Callers therefore learn of a failure only from the returned
        /// response, from a false result, or from a list that is shorter than expected or empty.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMCNTCTS).FullName);

        /// <summary>
        /// TABLE only feeds DefaultFriendlyName. The SQL text in Save, Delete and BASE_QUERY writes
        /// the table name out literally, so renaming the table means editing those strings as well
        /// as this constant.
        /// </summary>
        public static readonly string TABLE = "CMCNTCTS";
        /// <summary>
        /// None of the SQL statements in this class uses these CN_ names; they all spell the
        /// bracketed column names literally. A renamed or added column must therefore be changed by
        /// hand in the CN_ list, BASE_QUERY, Init and both branches of Save.
        /// </summary>
        public static readonly string CN_ContactID = "ContactID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_ViewingRights = "ViewingRights";
        public static readonly string CN_RelatedTable = "RelatedTable";
        public static readonly string CN_RelatedTableID = "RelatedTableID";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_FirstName = "FirstName";
        public static readonly string CN_LastName = "LastName";
        public static readonly string CN_JobTitle = "JobTitle";
        public static readonly string CN_CompanyName = "CompanyName";
        public static readonly string CN_AddressType = "AddressType";
        public static readonly string CN_Address1 = "Address1";
        public static readonly string CN_Address2 = "Address2";
        public static readonly string CN_City = "City";
        public static readonly string CN_State = "State";
        public static readonly string CN_Zip = "Zip";
        public static readonly string CN_OtherAddressType = "OtherAddressType";
        public static readonly string CN_OtherAddress1 = "OtherAddress1";
        public static readonly string CN_OtherAddress2 = "OtherAddress2";
        public static readonly string CN_OtherCity = "OtherCity";
        public static readonly string CN_OtherState = "OtherState";
        public static readonly string CN_OtherZip = "OtherZip";
        public static readonly string CN_HomePhone = "HomePhone";
        public static readonly string CN_WorkPhone = "WorkPhone";
        public static readonly string CN_WorkExt = "WorkExt";
        public static readonly string CN_CellPhone = "CellPhone";
        public static readonly string CN_OtherPhone = "OtherPhone";
        public static readonly string CN_OtherDescription = "OtherDescription";
        public static readonly string CN_Email = "Email";
        public static readonly string CN_ContactMethod = "ContactMethod";
        public static readonly string CN_Nickname = "Nickname";
        public static readonly string CN_SpouseName = "SpouseName";
        public static readonly string CN_ChildrenNames = "ChildrenNames";
        public static readonly string CN_Comments = "Comments";
        public static readonly string CN_WebSite = "WebSite";
        public static readonly string CN_AdditionalShipTo = "AdditionalShipTo";
        public static readonly string CN_NotifyMarketing = "NotifyMarketing";
        public static readonly string CN_NotifyStatement = "NotifyStatement";
        public static readonly string CN_NotifyMaterials = "NotifyMaterials";
        public static readonly string CN_NotifyInvoice = "NotifyInvoice";
        public static readonly string CN_NotifyAcknowledgement = "NotifyAcknowledgement";
        public static readonly string CN_NotifyQuote = "NotifyQuote";
        public static readonly string CN_NotifyBidPro = "NotifyBidPro";
        public static readonly string CN_NotifyWorkOrder = "NotifyWorkOrder";
        public static readonly string CN_NotifySchedule = "NotifySchedule";
        public static readonly string CN_NotifyPO = "NotifyPO";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Each _SIZE value is the VarChar length given to the matching parameter in both the
        /// update and the insert branch of Save. For example, 5 goes with State and OtherState and
        /// 500 with Comments. A change to a column's width must change the constant, because the
        /// SQL statements carry no widths of their own.
        /// </summary>
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int FIRSTNAME_SIZE = 30;
        public static readonly int LASTNAME_SIZE = 30;
        public static readonly int JOBTITLE_SIZE = 30;
        public static readonly int COMPANYNAME_SIZE = 80;
        public static readonly int ADDRESSTYPE_SIZE = 20;
        public static readonly int ADDRESS1_SIZE = 30;
        public static readonly int ADDRESS2_SIZE = 30;
        public static readonly int CITY_SIZE = 30;
        public static readonly int STATE_SIZE = 5;
        public static readonly int ZIP_SIZE = 10;
        public static readonly int OTHERADDRESSTYPE_SIZE = 20;
        public static readonly int OTHERADDRESS1_SIZE = 30;
        public static readonly int OTHERADDRESS2_SIZE = 30;
        public static readonly int OTHERCITY_SIZE = 30;
        public static readonly int OTHERSTATE_SIZE = 5;
        public static readonly int OTHERZIP_SIZE = 10;
        public static readonly int HOMEPHONE_SIZE = 12;
        public static readonly int WORKPHONE_SIZE = 12;
        public static readonly int WORKEXT_SIZE = 6;
        public static readonly int CELLPHONE_SIZE = 12;
        public static readonly int OTHERPHONE_SIZE = 12;
        public static readonly int OTHERDESCRIPTION_SIZE = 30;
        public static readonly int EMAIL_SIZE = 100;
        public static readonly int CONTACTMETHOD_SIZE = 20;
        public static readonly int NICKNAME_SIZE = 30;
        public static readonly int SPOUSENAME_SIZE = 30;
        public static readonly int CHILDRENNAMES_SIZE = 100;
        public static readonly int COMMENTS_SIZE = 500;
        public static readonly int WEBSITE_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// These underscore fields are the snapshot of the values as loaded, or as defaulted for a
        /// new object. Save treats a column as changed only when its public property differs from
        /// this field. Code that edits a contact must therefore set the property: setting only the
        /// field would hide the change from the next update.
        /// </summary>
        private int _contactID;
        private Date _dateCreated;
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        private byte _viewingRights;
        private byte _relatedTable;
        private int _relatedTableID;
        private bool _status;
        private string _firstName;
        private string _lastName;
        private string _jobTitle;
        private string _companyName;
        private string _addressType;
        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _zip;
        private string _otherAddressType;
        private string _otherAddress1;
        private string _otherAddress2;
        private string _otherCity;
        private string _otherState;
        private string _otherZip;
        private string _homePhone;
        private string _workPhone;
        private string _workExt;
        private string _cellPhone;
        private string _otherPhone;
        private string _otherDescription;
        private string _email;
        private string _contactMethod;
        private string _nickname;
        private string _spouseName;
        private string _childrenNames;
        private string _comments;
        private string _webSite;
        private bool _additionalShipTo;
        private bool _notifyMarketing;
        private bool _notifyStatement;
        private bool _notifyMaterials;
        private bool _notifyInvoice;
        private bool _notifyAcknowledgement;
        private bool _notifyQuote;
        private bool _notifyBidPro;
        private bool _notifyWorkOrder;
        private bool _notifySchedule;
        private bool _notifyPO;
        private string _insertedBy;
        /// <summary>
        /// The audit timestamps are nullable because Init reads them with
        /// SqlHelper.GetNullableDate. A null LastChangedDateTime makes Save's update match the row
        /// with IS NULL instead of an equality test.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Save and Delete call this for every validation pass. Each call builds a new
        /// CMCNTCTSValidator around this object and is then given the operation being performed, so
        /// nothing is cached between calls.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new CMCNTCTSValidator(this);
        }

        /// <summary>
        /// Starts a new, unsaved contact. ContactID 0 makes ExistsInDatabase false, strings start
        /// empty, dates start null and every flag starts false. Each default goes into both the
        /// property and its field, so nothing counts as changed yet. AddOnInit(true) runs only
        /// after all defaults are in place. The reader constructor chains here first, so an object
        /// loaded from the database sees AddOnInit(true) and then AddOnInit(false).
        /// </summary>
        public CMCNTCTS()
        {
            ContactID = _contactID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = null;
            EditedBy = _editedBy = "";
            ViewingRights = _viewingRights = 0;
            RelatedTable = _relatedTable = 0;
            RelatedTableID = _relatedTableID = 0;
            Status = _status = false;
            FirstName = _firstName = "";
            LastName = _lastName = "";
            JobTitle = _jobTitle = "";
            CompanyName = _companyName = "";
            AddressType = _addressType = "";
            Address1 = _address1 = "";
            Address2 = _address2 = "";
            City = _city = "";
            State = _state = "";
            Zip = _zip = "";
            OtherAddressType = _otherAddressType = "";
            OtherAddress1 = _otherAddress1 = "";
            OtherAddress2 = _otherAddress2 = "";
            OtherCity = _otherCity = "";
            OtherState = _otherState = "";
            OtherZip = _otherZip = "";
            HomePhone = _homePhone = "";
            WorkPhone = _workPhone = "";
            WorkExt = _workExt = "";
            CellPhone = _cellPhone = "";
            OtherPhone = _otherPhone = "";
            OtherDescription = _otherDescription = "";
            Email = _email = "";
            ContactMethod = _contactMethod = "";
            Nickname = _nickname = "";
            SpouseName = _spouseName = "";
            ChildrenNames = _childrenNames = "";
            Comments = _comments = "";
            WebSite = _webSite = "";
            AdditionalShipTo = _additionalShipTo = false;
            NotifyMarketing = _notifyMarketing = false;
            NotifyStatement = _notifyStatement = false;
            NotifyMaterials = _notifyMaterials = false;
            NotifyInvoice = _notifyInvoice = false;
            NotifyAcknowledgement = _notifyAcknowledgement = false;
            NotifyQuote = _notifyQuote = false;
            NotifyBidPro = _notifyBidPro = false;
            NotifyWorkOrder = _notifyWorkOrder = false;
            NotifySchedule = _notifySchedule = false;
            NotifyPO = _notifyPO = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Builds an object from the reader's current row; the caller must already have called Read
        /// successfully. Chaining to this() first applies all defaults and AddOnInit(true), then
        /// Init overwrites every mapped value from the row. AddOnInit(false) runs last, once the
        /// loaded values are in place.
        /// </summary>
        internal CMCNTCTS(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies one result row into both the properties and the snapshot fields, which resets
        /// change tracking so that no column counts as edited. Columns are taken by ordinal in
        /// BASE_QUERY's order, so reordering BASE_QUERY without renumbering here would put values
        /// into the wrong members. Refresh reuses this method after a save to pick up the stored
        /// row.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32, GetString and GetByte are called without DBNull checks. If any of these
            // columns is NULL, SqlDataReader throws and the row does not load. Only ordinals 50
            // and 52 go through SqlHelper.GetNullableDate.
            ContactID = _contactID = rs.GetInt32(0);
            // DateCreated and DateEdited are read with GetString and parsed by
            // Date.DateFromString, so their columns hold text rather than a SQL date type. The
            // other string columns pass through Utilities.EvalStringIgnoreTab before they are
            // stored.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            ViewingRights = _viewingRights = rs.GetByte(5);
            RelatedTable = _relatedTable = rs.GetByte(6);
            RelatedTableID = _relatedTableID = rs.GetInt32(7);
            // Status and the flag columns at ordinals 38 to 48 are read as byte values with
            // GetByte. Utilities.ConvertType then turns each into a bool, with false passed as the
            // fallback.
            Status = _status = Utilities.ConvertType<bool>(rs.GetByte(8), false);
            FirstName = _firstName = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastName = _lastName = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            JobTitle = _jobTitle = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            CompanyName = _companyName = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            AddressType = _addressType = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Address1 = _address1 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            Address2 = _address2 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            Zip = _zip = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            OtherAddressType = _otherAddressType = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            OtherAddress1 = _otherAddress1 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            OtherAddress2 = _otherAddress2 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            OtherCity = _otherCity = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            OtherState = _otherState = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            OtherZip = _otherZip = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            HomePhone = _homePhone = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            WorkPhone = _workPhone = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            WorkExt = _workExt = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            CellPhone = _cellPhone = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            OtherPhone = _otherPhone = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            OtherDescription = _otherDescription = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            Email = _email = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            ContactMethod = _contactMethod = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            Nickname = _nickname = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            SpouseName = _spouseName = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            ChildrenNames = _childrenNames = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            Comments = _comments = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            WebSite = _webSite = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            AdditionalShipTo = _additionalShipTo = Utilities.ConvertType<bool>(rs.GetByte(38), false);
            NotifyMarketing = _notifyMarketing = Utilities.ConvertType<bool>(rs.GetByte(39), false);
            NotifyStatement = _notifyStatement = Utilities.ConvertType<bool>(rs.GetByte(40), false);
            NotifyMaterials = _notifyMaterials = Utilities.ConvertType<bool>(rs.GetByte(41), false);
            NotifyInvoice = _notifyInvoice = Utilities.ConvertType<bool>(rs.GetByte(42), false);
            NotifyAcknowledgement = _notifyAcknowledgement = Utilities.ConvertType<bool>(rs.GetByte(43), false);
            NotifyQuote = _notifyQuote = Utilities.ConvertType<bool>(rs.GetByte(44), false);
            NotifyBidPro = _notifyBidPro = Utilities.ConvertType<bool>(rs.GetByte(45), false);
            NotifyWorkOrder = _notifyWorkOrder = Utilities.ConvertType<bool>(rs.GetByte(46), false);
            NotifySchedule = _notifySchedule = Utilities.ConvertType<bool>(rs.GetByte(47), false);
            NotifyPO = _notifyPO = Utilities.ConvertType<bool>(rs.GetByte(48), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            // InsertedDateTime and LastChangedDateTime may be NULL in the row. The
            // LastChangedDateTime loaded here is the value that Save's UPDATE later requires the
            // stored row to still hold.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 50);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 52);
        }

        /// <summary>
        /// ContactID has an internal setter, so code outside this assembly can only read it. Inside
        /// this class it is set from the row in Init, from the identity returned by an insert in
        /// Save, and back to 0 by Delete.
        /// </summary>
        public int ContactID { get; internal set; }
        public Date DateCreated { get; set; }
        public string CreatedBy { get; set; }
        public Date DateEdited { get; set; }
        public string EditedBy { get; set; }
        /// <summary>
        /// ViewingRights and RelatedTable are bytes, read with GetByte and passed to SQL as they
        /// are. RelatedTableID is the int key that goes with RelatedTable.
        /// </summary>
        public byte ViewingRights { get; set; }
        public byte RelatedTable { get; set; }
        public int RelatedTableID { get; set; }
        public bool Status { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string JobTitle { get; set; }
        public string CompanyName { get; set; }
        public string AddressType { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string OtherAddressType { get; set; }
        public string OtherAddress1 { get; set; }
        public string OtherAddress2 { get; set; }
        public string OtherCity { get; set; }
        public string OtherState { get; set; }
        public string OtherZip { get; set; }
        public string HomePhone { get; set; }
        public string WorkPhone { get; set; }
        public string WorkExt { get; set; }
        public string CellPhone { get; set; }
        public string OtherPhone { get; set; }
        public string OtherDescription { get; set; }
        public string Email { get; set; }
        public string ContactMethod { get; set; }
        public string Nickname { get; set; }
        public string SpouseName { get; set; }
        public string ChildrenNames { get; set; }
        public string Comments { get; set; }
        public string WebSite { get; set; }
        public bool AdditionalShipTo { get; set; }
        public bool NotifyMarketing { get; set; }
        public bool NotifyStatement { get; set; }
        public bool NotifyMaterials { get; set; }
        public bool NotifyInvoice { get; set; }
        public bool NotifyAcknowledgement { get; set; }
        public bool NotifyQuote { get; set; }
        public bool NotifyBidPro { get; set; }
        public bool NotifyWorkOrder { get; set; }
        public bool NotifySchedule { get; set; }
        public bool NotifyPO { get; set; }
        /// <summary>
        /// The four audit properties can be set only inside this assembly, and neither the INSERT
        /// nor the UPDATE in Save writes their columns. On this object they change only through
        /// Init, on load or Refresh, and through Delete's reset to empty and null.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// An object counts as stored when its key is nonzero, so ContactID 0 stands for unsaved.
        /// Save uses this test to choose UPDATE or INSERT, and Delete returns an object to the
        /// unsaved state by setting the key back to 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return ContactID != 0; }
        }

        /// <summary>
        /// IsInsert is the exact inverse of ExistsInDatabase. It is true for a new object until an
        /// insert returns its identity, and true again after a successful Delete.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Gives the key as text. For example, ContactID 42 gives "42", and an unsaved object gives
        /// "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return ContactID + ""; }
        }

        /// <summary>
        /// Returns the table name held in TABLE, which is the same for every instance whatever its
        /// key or data.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed from ExistsInDatabase when the call starts, before PreSave
            // runs. The response therefore reports Insert or Update according to the state the
            // object had when Save was called.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // The command comes from DbLogon.SqlCommand. Parameters are added to it one by one
                // as Save goes along, and the using block disposes it when Save leaves the block,
                // whether the block ends normally or by an exception.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave receives ores and runs before validation. ores.IsError is checked
                    // only after both PreSave and validation have run, so anything either records
                    // there decides whether any SQL executes.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // With skipValidation true, no validator is built and ores.Validation
                        // keeps whatever the OperationResponseList constructor gave it.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // When an error is recorded, nothing below runs: no SQL is executed, no result
                    // is added and PostSave is skipped. ores is returned with only the validation
                    // outcome.
                    if (!ores.IsError)
                    {
                        // res stays null when an update finds no changed column. In that case no
                        // "Save" result is added and Refresh is skipped, and only PostSave runs.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" with its own leading comma
                            // and adds its parameter, so the command holds parameters only for
                            // columns that appear in SET. For example, if only FirstName and City
                            // changed, set becomes ",[FirstName]=@FirstName,[City]=@City", and
                            // Substring(1) below drops the first comma.
                            string set = "";
                            if (DateCreated != _dateCreated) { set += ",[DateCreated]=@DateCreated"; SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated); }
                            if (CreatedBy != _createdBy) { set += ",[CreatedBy]=@CreatedBy"; SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy)); }
                            if (DateEdited != _dateEdited) { set += ",[DateEdited]=@DateEdited"; SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited); }
                            if (EditedBy != _editedBy) { set += ",[EditedBy]=@EditedBy"; SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy)); }
                            if (ViewingRights != _viewingRights) { set += ",[ViewingRights]=@ViewingRights"; SqlHelper.AddWithValue(cmd, "@ViewingRights", ViewingRights); }
                            if (RelatedTable != _relatedTable) { set += ",[RelatedTable]=@RelatedTable"; SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable); }
                            if (RelatedTableID != _relatedTableID) { set += ",[RelatedTableID]=@RelatedTableID"; SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID); }
                            if (Status != _status) { set += ",[Status]=@Status"; SqlHelper.AddWithValue(cmd, "@Status", Status); }
                            if (FirstName != _firstName) { set += ",[FirstName]=@FirstName"; SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, FirstName)); }
                            if (LastName != _lastName) { set += ",[LastName]=@LastName"; SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, LastName)); }
                            if (JobTitle != _jobTitle) { set += ",[JobTitle]=@JobTitle"; SqlHelper.AddWithValue(cmd, "@JobTitle", SqlDbType.VarChar, JOBTITLE_SIZE, EvalSqlString(false, true, JobTitle)); }
                            if (CompanyName != _companyName) { set += ",[CompanyName]=@CompanyName"; SqlHelper.AddWithValue(cmd, "@CompanyName", SqlDbType.VarChar, COMPANYNAME_SIZE, EvalSqlString(false, true, CompanyName)); }
                            if (AddressType != _addressType) { set += ",[AddressType]=@AddressType"; SqlHelper.AddWithValue(cmd, "@AddressType", SqlDbType.VarChar, ADDRESSTYPE_SIZE, EvalSqlString(false, true, AddressType)); }
                            if (Address1 != _address1) { set += ",[Address1]=@Address1"; SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1)); }
                            if (Address2 != _address2) { set += ",[Address2]=@Address2"; SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2)); }
                            if (City != _city) { set += ",[City]=@City"; SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City)); }
                            if (State != _state) { set += ",[State]=@State"; SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State)); }
                            if (Zip != _zip) { set += ",[Zip]=@Zip"; SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip)); }
                            if (OtherAddressType != _otherAddressType) { set += ",[OtherAddressType]=@OtherAddressType"; SqlHelper.AddWithValue(cmd, "@OtherAddressType", SqlDbType.VarChar, OTHERADDRESSTYPE_SIZE, EvalSqlString(false, true, OtherAddressType)); }
                            if (OtherAddress1 != _otherAddress1) { set += ",[OtherAddress1]=@OtherAddress1"; SqlHelper.AddWithValue(cmd, "@OtherAddress1", SqlDbType.VarChar, OTHERADDRESS1_SIZE, EvalSqlString(false, true, OtherAddress1)); }
                            if (OtherAddress2 != _otherAddress2) { set += ",[OtherAddress2]=@OtherAddress2"; SqlHelper.AddWithValue(cmd, "@OtherAddress2", SqlDbType.VarChar, OTHERADDRESS2_SIZE, EvalSqlString(false, true, OtherAddress2)); }
                            if (OtherCity != _otherCity) { set += ",[OtherCity]=@OtherCity"; SqlHelper.AddWithValue(cmd, "@OtherCity", SqlDbType.VarChar, OTHERCITY_SIZE, EvalSqlString(false, true, OtherCity)); }
                            if (OtherState != _otherState) { set += ",[OtherState]=@OtherState"; SqlHelper.AddWithValue(cmd, "@OtherState", SqlDbType.VarChar, OTHERSTATE_SIZE, EvalSqlString(false, true, OtherState)); }
                            if (OtherZip != _otherZip) { set += ",[OtherZip]=@OtherZip"; SqlHelper.AddWithValue(cmd, "@OtherZip", SqlDbType.VarChar, OTHERZIP_SIZE, EvalSqlString(false, true, OtherZip)); }
                            if (HomePhone != _homePhone) { set += ",[HomePhone]=@HomePhone"; SqlHelper.AddWithValue(cmd, "@HomePhone", SqlDbType.VarChar, HOMEPHONE_SIZE, EvalSqlString(false, true, HomePhone)); }
                            if (WorkPhone != _workPhone) { set += ",[WorkPhone]=@WorkPhone"; SqlHelper.AddWithValue(cmd, "@WorkPhone", SqlDbType.VarChar, WORKPHONE_SIZE, EvalSqlString(false, true, WorkPhone)); }
                            if (WorkExt != _workExt) { set += ",[WorkExt]=@WorkExt"; SqlHelper.AddWithValue(cmd, "@WorkExt", SqlDbType.VarChar, WORKEXT_SIZE, EvalSqlString(false, true, WorkExt)); }
                            if (CellPhone != _cellPhone) { set += ",[CellPhone]=@CellPhone"; SqlHelper.AddWithValue(cmd, "@CellPhone", SqlDbType.VarChar, CELLPHONE_SIZE, EvalSqlString(false, true, CellPhone)); }
                            if (OtherPhone != _otherPhone) { set += ",[OtherPhone]=@OtherPhone"; SqlHelper.AddWithValue(cmd, "@OtherPhone", SqlDbType.VarChar, OTHERPHONE_SIZE, EvalSqlString(false, true, OtherPhone)); }
                            if (OtherDescription != _otherDescription) { set += ",[OtherDescription]=@OtherDescription"; SqlHelper.AddWithValue(cmd, "@OtherDescription", SqlDbType.VarChar, OTHERDESCRIPTION_SIZE, EvalSqlString(false, true, OtherDescription)); }
                            // Email, Comments and WebSite pass false as the second argument of
                            // EvalSqlString, where every other text column passes true. The insert
                            // branch uses the same split, so a new text column should get the same
                            // arguments in both branches.
                            if (Email != _email) { set += ",[Email]=@Email"; SqlHelper.AddWithValue(cmd, "@Email", SqlDbType.VarChar, EMAIL_SIZE, EvalSqlString(false, false, Email)); }
                            if (ContactMethod != _contactMethod) { set += ",[ContactMethod]=@ContactMethod"; SqlHelper.AddWithValue(cmd, "@ContactMethod", SqlDbType.VarChar, CONTACTMETHOD_SIZE, EvalSqlString(false, true, ContactMethod)); }
                            if (Nickname != _nickname) { set += ",[Nickname]=@Nickname"; SqlHelper.AddWithValue(cmd, "@Nickname", SqlDbType.VarChar, NICKNAME_SIZE, EvalSqlString(false, true, Nickname)); }
                            if (SpouseName != _spouseName) { set += ",[SpouseName]=@SpouseName"; SqlHelper.AddWithValue(cmd, "@SpouseName", SqlDbType.VarChar, SPOUSENAME_SIZE, EvalSqlString(false, true, SpouseName)); }
                            if (ChildrenNames != _childrenNames) { set += ",[ChildrenNames]=@ChildrenNames"; SqlHelper.AddWithValue(cmd, "@ChildrenNames", SqlDbType.VarChar, CHILDRENNAMES_SIZE, EvalSqlString(false, true, ChildrenNames)); }
                            if (Comments != _comments) { set += ",[Comments]=@Comments"; SqlHelper.AddWithValue(cmd, "@Comments", SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, false, Comments)); }
                            if (WebSite != _webSite) { set += ",[WebSite]=@WebSite"; SqlHelper.AddWithValue(cmd, "@WebSite", SqlDbType.VarChar, WEBSITE_SIZE, EvalSqlString(false, false, WebSite)); }
                            // Bool properties go to SqlHelper.AddWithValue without a type or size,
                            // unlike the text columns. Status, further up, is passed the same way.
                            if (AdditionalShipTo != _additionalShipTo) { set += ",[AdditionalShipTo]=@AdditionalShipTo"; SqlHelper.AddWithValue(cmd, "@AdditionalShipTo", AdditionalShipTo); }
                            if (NotifyMarketing != _notifyMarketing) { set += ",[NotifyMarketing]=@NotifyMarketing"; SqlHelper.AddWithValue(cmd, "@NotifyMarketing", NotifyMarketing); }
                            if (NotifyStatement != _notifyStatement) { set += ",[NotifyStatement]=@NotifyStatement"; SqlHelper.AddWithValue(cmd, "@NotifyStatement", NotifyStatement); }
                            if (NotifyMaterials != _notifyMaterials) { set += ",[NotifyMaterials]=@NotifyMaterials"; SqlHelper.AddWithValue(cmd, "@NotifyMaterials", NotifyMaterials); }
                            if (NotifyInvoice != _notifyInvoice) { set += ",[NotifyInvoice]=@NotifyInvoice"; SqlHelper.AddWithValue(cmd, "@NotifyInvoice", NotifyInvoice); }
                            if (NotifyAcknowledgement != _notifyAcknowledgement) { set += ",[NotifyAcknowledgement]=@NotifyAcknowledgement"; SqlHelper.AddWithValue(cmd, "@NotifyAcknowledgement", NotifyAcknowledgement); }
                            if (NotifyQuote != _notifyQuote) { set += ",[NotifyQuote]=@NotifyQuote"; SqlHelper.AddWithValue(cmd, "@NotifyQuote", NotifyQuote); }
                            if (NotifyBidPro != _notifyBidPro) { set += ",[NotifyBidPro]=@NotifyBidPro"; SqlHelper.AddWithValue(cmd, "@NotifyBidPro", NotifyBidPro); }
                            if (NotifyWorkOrder != _notifyWorkOrder) { set += ",[NotifyWorkOrder]=@NotifyWorkOrder"; SqlHelper.AddWithValue(cmd, "@NotifyWorkOrder", NotifyWorkOrder); }
                            if (NotifySchedule != _notifySchedule) { set += ",[NotifySchedule]=@NotifySchedule"; SqlHelper.AddWithValue(cmd, "@NotifySchedule", NotifySchedule); }
                            if (NotifyPO != _notifyPO) { set += ",[NotifyPO]=@NotifyPO"; SqlHelper.AddWithValue(cmd, "@NotifyPO", NotifyPO); }
                            // When nothing changed, no statement is built at all. An untouched
                            // object never sends an UPDATE, so the stored row and its
                            // LastChangedDateTime stay as they were.
                            if (set.Length > 0)
                            {
                                // The WHERE clause requires the stored LastChangedDateTime to
                                // still equal the value loaded with this object. A null value
                                // needs IS NULL, because an equality test against NULL in SQL is
                                // never true and would match no row. For example, with a loaded
                                // value the clause ends
                                // "[LastChangedDateTime]=@LastChangedDateTime", and without one it
                                // ends "[LastChangedDateTime] IS NULL".
                                cmd.CommandText = "UPDATE [dbo].[CMCNTCTS] SET " + set.Substring(1) + " WHERE [ContactID]=@ContactID AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // The key parameter is added after the SET parameters, so its name
                                // cannot clash with them: ContactID never appears in SET.
                                SqlHelper.AddWithValue(cmd, "@ContactID", ContactID);
                                // The timestamp parameter is added only when the clause above
                                // refers to it, which keeps the command's text and its parameter
                                // list in agreement.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // The value 1 is passed along with the command. The result goes
                                // into res, which is handled together with the insert result after
                                // the if/else.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The insert lists every editable column, the 48 at ordinals 1 to 48
                            // of BASE_QUERY, in one order that the VALUES list and the parameters
                            // below repeat. ContactID is not supplied because the database returns
                            // it as the identity, and the four audit columns are not supplied
                            // either.
                            cmd.CommandText = "INSERT INTO [dbo].[CMCNTCTS] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[FirstName],[LastName],[JobTitle],[CompanyName],[AddressType],[Address1],[Address2],[City],[State],[Zip],[OtherAddressType],[OtherAddress1],[OtherAddress2],[OtherCity],[OtherState],[OtherZip],[HomePhone],[WorkPhone],[WorkExt],[CellPhone],[OtherPhone],[OtherDescription],[Email],[ContactMethod],[Nickname],[SpouseName],[ChildrenNames],[Comments],[WebSite],[AdditionalShipTo],[NotifyMarketing],[NotifyStatement],[NotifyMaterials],[NotifyInvoice],[NotifyAcknowledgement],[NotifyQuote],[NotifyBidPro],[NotifyWorkOrder],[NotifySchedule],[NotifyPO]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@RelatedTable,@RelatedTableID,@Status,@FirstName,@LastName,@JobTitle,@CompanyName,@AddressType,@Address1,@Address2,@City,@State,@Zip,@OtherAddressType,@OtherAddress1,@OtherAddress2,@OtherCity,@OtherState,@OtherZip,@HomePhone,@WorkPhone,@WorkExt,@CellPhone,@OtherPhone,@OtherDescription,@Email,@ContactMethod,@Nickname,@SpouseName,@ChildrenNames,@Comments,@WebSite,@AdditionalShipTo,@NotifyMarketing,@NotifyStatement,@NotifyMaterials,@NotifyInvoice,@NotifyAcknowledgement,@NotifyQuote,@NotifyBidPro,@NotifyWorkOrder,@NotifySchedule,@NotifyPO)";
                            // Every parameter is added here, changed or not, because an insert has
                            // no earlier row to compare with. The snapshot fields play no part in
                            // this branch.
                            SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(cmd, "@ViewingRights", ViewingRights);
                            SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
                            SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
                            SqlHelper.AddWithValue(cmd, "@Status", Status);
                            SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, FirstName));
                            SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, LastName));
                            SqlHelper.AddWithValue(cmd, "@JobTitle", SqlDbType.VarChar, JOBTITLE_SIZE, EvalSqlString(false, true, JobTitle));
                            SqlHelper.AddWithValue(cmd, "@CompanyName", SqlDbType.VarChar, COMPANYNAME_SIZE, EvalSqlString(false, true, CompanyName));
                            SqlHelper.AddWithValue(cmd, "@AddressType", SqlDbType.VarChar, ADDRESSTYPE_SIZE, EvalSqlString(false, true, AddressType));
                            SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1));
                            SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2));
                            SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City));
                            SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip));
                            SqlHelper.AddWithValue(cmd, "@OtherAddressType", SqlDbType.VarChar, OTHERADDRESSTYPE_SIZE, EvalSqlString(false, true, OtherAddressType));
                            SqlHelper.AddWithValue(cmd, "@OtherAddress1", SqlDbType.VarChar, OTHERADDRESS1_SIZE, EvalSqlString(false, true, OtherAddress1));
                            SqlHelper.AddWithValue(cmd, "@OtherAddress2", SqlDbType.VarChar, OTHERADDRESS2_SIZE, EvalSqlString(false, true, OtherAddress2));
                            SqlHelper.AddWithValue(cmd, "@OtherCity", SqlDbType.VarChar, OTHERCITY_SIZE, EvalSqlString(false, true, OtherCity));
                            SqlHelper.AddWithValue(cmd, "@OtherState", SqlDbType.VarChar, OTHERSTATE_SIZE, EvalSqlString(false, true, OtherState));
                            SqlHelper.AddWithValue(cmd, "@OtherZip", SqlDbType.VarChar, OTHERZIP_SIZE, EvalSqlString(false, true, OtherZip));
                            SqlHelper.AddWithValue(cmd, "@HomePhone", SqlDbType.VarChar, HOMEPHONE_SIZE, EvalSqlString(false, true, HomePhone));
                            SqlHelper.AddWithValue(cmd, "@WorkPhone", SqlDbType.VarChar, WORKPHONE_SIZE, EvalSqlString(false, true, WorkPhone));
                            SqlHelper.AddWithValue(cmd, "@WorkExt", SqlDbType.VarChar, WORKEXT_SIZE, EvalSqlString(false, true, WorkExt));
                            SqlHelper.AddWithValue(cmd, "@CellPhone", SqlDbType.VarChar, CELLPHONE_SIZE, EvalSqlString(false, true, CellPhone));
                            SqlHelper.AddWithValue(cmd, "@OtherPhone", SqlDbType.VarChar, OTHERPHONE_SIZE, EvalSqlString(false, true, OtherPhone));
                            SqlHelper.AddWithValue(cmd, "@OtherDescription", SqlDbType.VarChar, OTHERDESCRIPTION_SIZE, EvalSqlString(false, true, OtherDescription));
                            // Email keeps the false second argument to EvalSqlString, as it has in
                            // the update branch, and so do Comments and WebSite below.
                            SqlHelper.AddWithValue(cmd, "@Email", SqlDbType.VarChar, EMAIL_SIZE, EvalSqlString(false, false, Email));
                            SqlHelper.AddWithValue(cmd, "@ContactMethod", SqlDbType.VarChar, CONTACTMETHOD_SIZE, EvalSqlString(false, true, ContactMethod));
                            SqlHelper.AddWithValue(cmd, "@Nickname", SqlDbType.VarChar, NICKNAME_SIZE, EvalSqlString(false, true, Nickname));
                            SqlHelper.AddWithValue(cmd, "@SpouseName", SqlDbType.VarChar, SPOUSENAME_SIZE, EvalSqlString(false, true, SpouseName));
                            SqlHelper.AddWithValue(cmd, "@ChildrenNames", SqlDbType.VarChar, CHILDRENNAMES_SIZE, EvalSqlString(false, true, ChildrenNames));
                            SqlHelper.AddWithValue(cmd, "@Comments", SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, false, Comments));
                            SqlHelper.AddWithValue(cmd, "@WebSite", SqlDbType.VarChar, WEBSITE_SIZE, EvalSqlString(false, false, WebSite));
                            SqlHelper.AddWithValue(cmd, "@AdditionalShipTo", AdditionalShipTo);
                            SqlHelper.AddWithValue(cmd, "@NotifyMarketing", NotifyMarketing);
                            SqlHelper.AddWithValue(cmd, "@NotifyStatement", NotifyStatement);
                            SqlHelper.AddWithValue(cmd, "@NotifyMaterials", NotifyMaterials);
                            SqlHelper.AddWithValue(cmd, "@NotifyInvoice", NotifyInvoice);
                            SqlHelper.AddWithValue(cmd, "@NotifyAcknowledgement", NotifyAcknowledgement);
                            SqlHelper.AddWithValue(cmd, "@NotifyQuote", NotifyQuote);
                            SqlHelper.AddWithValue(cmd, "@NotifyBidPro", NotifyBidPro);
                            SqlHelper.AddWithValue(cmd, "@NotifyWorkOrder", NotifyWorkOrder);
                            SqlHelper.AddWithValue(cmd, "@NotifySchedule", NotifySchedule);
                            SqlHelper.AddWithValue(cmd, "@NotifyPO", NotifyPO);
                            // This helper returns the new key in res.Identity, and the key is read
                            // only when the insert reports no error.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Only the property is set here, not _contactID. The Refresh that
                                // follows runs Init, which loads both copies of the key from the
                                // new row.
                                ContactID = (int)res.Identity;
                            }
                        }
                        // This handling is shared by both branches. The response is recorded under
                        // "Save", and after a successful write Refresh reloads the row. That
                        // reload makes the snapshot match the database and fills the audit values,
                        // including the LastChangedDateTime that the next update will be matched
                        // on.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Refresh returns false without throwing when the reload fails,
                                // and its result is not checked here. The outcome reported in ores
                                // therefore depends on res alone.
                                Refresh();
                            }
                        }
                        // PostSave runs after a statement succeeds or reports an error, and also
                        // when an update had nothing to write. It does not run when PreSave or
                        // validation recorded an error, or when an exception was thrown earlier in
                        // the block.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try block, whether from PreSave, validation, SQL, Refresh
                // or PostSave, is logged and added to ores under "Save" instead of being thrown to
                // the caller.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads this object's row by ContactID through Init, which resets the snapshot fields
        /// along with the properties. It returns true only when a row was read. If no row matches,
        /// the object is left unchanged and false is returned; if an exception occurs, it is logged
        /// and false is returned.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    // Its NOLOCK table hint means this read takes no shared locks and can see
                    // changes that other transactions have not yet committed.
                    cmd.CommandText = BASE_QUERY + "WHERE [ContactID]=@ContactID";
                    SqlHelper.AddWithValue(cmd, "@ContactID", ContactID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is used; since ContactID is the key used as the
                        // match, at most one row is expected.
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static CMCNTCTS Get(int contactID)
        {
            // For example, Get(42) runs BASE_QUERY plus "WHERE [ContactID]=@P0" with @P0 bound to
            // 42, and returns the first object read. It returns null when the list is empty,
            // including when Query caught an exception before reading any row.
            return Query(BASE_QUERY + "WHERE [ContactID]=@P0", contactID).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<CMCNTCTS> Query(string sql, params object[] values)
        {
            // Objects built from rows already read stay in the list if an exception happens
            // partway through. A failure after some rows therefore returns those rows, not only an
            // empty list.
            List<CMCNTCTS> list = new List<CMCNTCTS>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Parameter names come from position: values[0] binds @P0, values[1] binds
                    // @P1, and so on. The SQL must use exactly these names, one for each value
                    // passed.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the internal reader constructor, so every
                            // returned object has had its defaults applied, then Init, then
                            // AddOnInit(true) followed by AddOnInit(false).
                            list.Add(new CMCNTCTS(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Delete has no PreSave step, unlike Save. It validates, deletes, records the result,
            // calls PostDelete and then clears the key.
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                // When validation reports an error, no command is created and no DELETE runs. ores
                // is returned holding only the validation outcome.
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // The row is matched by key alone. There is no LastChangedDateTime
                        // condition like the one in Save's UPDATE, so the row is removed even if
                        // it was changed after this object loaded it.
                        cmd.CommandText = "DELETE FROM [dbo].[CMCNTCTS] WHERE [ContactID]=@ContactID";
                        SqlHelper.AddWithValue(cmd, "@ContactID", ContactID);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs after the result is recorded, whether or not the delete
                        // reported an error. It also runs before the key is cleared, so it still
                        // sees the old ContactID.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            ContactID = _contactID = 0;
                            // The audit values are cleared in both copies because they described
                            // the deleted row. The contact's other fields keep their values, so a
                            // later Save inserts them as a new row with a new key.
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
                // As in Save, an exception is logged and returned in ores, here under "Delete".
                // The key is not cleared in that case, so the object still counts as stored.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }

        public Zenlavo.Model.Common.Attachments.PictureGroups AttachmentPictureGroup
        {
            // Attachments for this model are filed under the Contact picture group, and
            // AttachmentParam1 gives the key within that group.
            get { return Zenlavo.Model.Common.Attachments.PictureGroups.Contact; }
        }

        /// <summary>
        /// Attachments need a saved key; an unsaved contact has none.
        /// </summary>
        public bool HasValidParams
        {
            // This is the same test as ExistsInDatabase, so an unsaved or deleted contact reports
            // no valid attachment parameters.
            get { return ContactID != 0; }
        }

        public string AttachmentParam1
        {
            // The key as text is the only attachment parameter that carries a value. For example,
            // ContactID 42 gives "42".
            get { return ContactID.ToString(); }
        }

        public string AttachmentParam2
        {
            // The second and third parameters are null because ContactID alone identifies a
            // contact.
            get { return null; }
        }

        public string AttachmentParam3
        {
            get { return null; }
        }

        public override string ToString()
        {
            // Returns the table name as a literal, the same for every instance, with no key or
            // field values in it.
            return "CMCNTCTS";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // object.Equals on the two boxed ints compares their values, so two objects with the
            // same ContactID are equal whatever their other fields hold, and any object that is
            // not a CMCNTCTS is unequal.
            return obj is CMCNTCTS && Equals(((CMCNTCTS)obj).ContactID, ContactID);
        }

        public override int GetHashCode()
        {
            // The hash uses only ContactID, so it stays consistent with Equals. Because Save and
            // Delete change the key, they also change the object's hash. An object kept in a
            // hash-based set or dictionary across those calls will not be found under its new
            // hash.
            return ContactID.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[CMCNTCTS].[ContactID]," + //0
            "[CMCNTCTS].[DateCreated]," + //1
            "[CMCNTCTS].[CreatedBy]," + //2
            "[CMCNTCTS].[DateEdited]," + //3
            "[CMCNTCTS].[EditedBy]," + //4
            "[CMCNTCTS].[ViewingRights]," + //5
            "[CMCNTCTS].[RelatedTable]," + //6
            "[CMCNTCTS].[RelatedTableID]," + //7
            "[CMCNTCTS].[Status]," + //8
            "[CMCNTCTS].[FirstName]," + //9
            "[CMCNTCTS].[LastName]," + //10
            "[CMCNTCTS].[JobTitle]," + //11
            "[CMCNTCTS].[CompanyName]," + //12
            "[CMCNTCTS].[AddressType]," + //13
            "[CMCNTCTS].[Address1]," + //14
            "[CMCNTCTS].[Address2]," + //15
            "[CMCNTCTS].[City]," + //16
            "[CMCNTCTS].[State]," + //17
            "[CMCNTCTS].[Zip]," + //18
            "[CMCNTCTS].[OtherAddressType]," + //19
            "[CMCNTCTS].[OtherAddress1]," + //20
            "[CMCNTCTS].[OtherAddress2]," + //21
            "[CMCNTCTS].[OtherCity]," + //22
            "[CMCNTCTS].[OtherState]," + //23
            "[CMCNTCTS].[OtherZip]," + //24
            "[CMCNTCTS].[HomePhone]," + //25
            "[CMCNTCTS].[WorkPhone]," + //26
            "[CMCNTCTS].[WorkExt]," + //27
            "[CMCNTCTS].[CellPhone]," + //28
            "[CMCNTCTS].[OtherPhone]," + //29
            "[CMCNTCTS].[OtherDescription]," + //30
            "[CMCNTCTS].[Email]," + //31
            "[CMCNTCTS].[ContactMethod]," + //32
            "[CMCNTCTS].[Nickname]," + //33
            "[CMCNTCTS].[SpouseName]," + //34
            "[CMCNTCTS].[ChildrenNames]," + //35
            "[CMCNTCTS].[Comments]," + //36
            "[CMCNTCTS].[WebSite]," + //37
            "[CMCNTCTS].[AdditionalShipTo]," + //38
            "[CMCNTCTS].[NotifyMarketing]," + //39
            "[CMCNTCTS].[NotifyStatement]," + //40
            "[CMCNTCTS].[NotifyMaterials]," + //41
            "[CMCNTCTS].[NotifyInvoice]," + //42
            "[CMCNTCTS].[NotifyAcknowledgement]," + //43
            "[CMCNTCTS].[NotifyQuote]," + //44
            "[CMCNTCTS].[NotifyBidPro]," + //45
            "[CMCNTCTS].[NotifyWorkOrder]," + //46
            "[CMCNTCTS].[NotifySchedule]," + //47
            "[CMCNTCTS].[NotifyPO]," + //48
            "[CMCNTCTS].[InsertedBy]," + //49
            "[CMCNTCTS].[InsertedDateTime]," + //50
            "[CMCNTCTS].[LastChangedBy]," + //51
            "[CMCNTCTS].[LastChangedDateTime] " + //52
            "FROM [dbo].[CMCNTCTS] WITH(NOLOCK) ";
    }
}
