/*
 * Maps one row of the CMUPS table, joined to its type, location, ad source, promotion and customer
 * rows, to a JSON-serializable object, and writes it back. Query and Get build their SQL on
 * BASE_QUERY and turn each reader row into an Up through the private reader constructor, which
 * reads columns by position and then loads remarks, attachments and related quotes or orders only
 * for the extended-data flags passed in. Save inserts when UpId is zero or below and updates
 * otherwise, then reloads the row through Get so the caller receives the joined display fields.
 * The ShouldSerialize methods check the same flags to leave unrequested lists out of the JSON.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Core.Api;
using Zenlavo.Core.Api.Products;
using Zenlavo.JsonModel.Converters;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Database;

namespace Zenlavo.Core.Api.CMM {

  [JsonObject]
  public class Up : ExtendedData {

    /// <summary>
    /// Json.NET calls this private constructor when deserializing, so every field starts from these
    /// defaults and only properties present in the JSON and having a setter overwrite them;
    /// getter-only properties such as CustomerName, UpType or Location keep their empty defaults on
    /// a deserialized object.
    /// </summary>
    [JsonConstructor]
    private Up() {
      _upId = 0;
      _dateCreated = null;
      _createdBy = "";
      _dateEdited = null;
      _editedBy = "";
      _viewingRights = ViewingRights.Public;
      _customerSeqNum = 0;
      _active = true;
      _details = "";
      _salesperson = "";
      _completed = UpCompleted.New;
      _potentialSale = 0;
      _timeCreated = null;
      _timeEdited = null;
      _upTypeId = 0;
      _upType = "";
      _returnVisit = false;
      _followUp = false;
      _followUpDate = null;
      _followUpTime = null;
      _interestLevel = InterestLevel.Medium;
      _locationId = 0;
      _location = "";
      _adSourceId = 0;
      _adSource = "";
      _promotionId = 0;
      _promotion = "";
      _lost = false;
      _assignedToStatus = Status.ToBeAssigned;
      _dueDate = null;
      _lmsid = "";
      _leadDetails = "";

      _customerName = "";
      _customerAddress1 = "";
      _customerAddress2 = "";
      _customerCity = "";
      _customerState = "";
      _customerZip = "";
      _customerCountry = "";
      _shipName = "";
      _shipAddress1 = "";
      _shipAddress2 = "";
      _shipCity = "";
      _shipState = "";
      _shipZip = "";
      _shipCountry = "";
      _telephone1 = "";
      _telephone2 = "";
      _email = "";

      // Extended Data
      _remarks = new List<Remark>();
      // The extended lists start empty rather than null, so an instance built without a flag still
      // exposes empty lists to code that reads them directly.
      _attachments = new List<LegacyAttachmentDescriptor>();
      _relatedQuotes = new List<OrderTrackingHistory>();
      _relatedOrders = new List<OrderTrackingHistory>();
    }

    /// <summary>
    /// Column ordinals 0 to 48 must stay in step with the column order of BASE_QUERY; adding or
    /// moving a column there shifts every GetX call below. The chained this() call sets the
    /// defaults first, so the extended lists are empty unless a flag replaces them.
    /// </summary>
    private Up(SqlDataReader rs, List<ExtendedDataFlags> extendedDataFlags) : this() {
      ExtendedDataFlags = extendedDataFlags;
      _upId = rs.GetInt32(0);
      // Dates and times come back as strings and are parsed here; the same pattern applies to the
      // edited, follow-up and due date columns.
      _dateCreated = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(1));
      _createdBy = rs.GetString(2);
      _dateEdited = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(3));
      _editedBy = rs.GetString(4);
      // The stored byte is converted to the enum with Public passed as the fallback, so a byte
      // that does not map to a member should fall back to Public instead of throwing.
      _viewingRights = rs.GetByte(5).ConvertType(ViewingRights.Public);
      _customerSeqNum = rs.GetInt32(6);
      // The Status column holds the inverse of Active: Save writes !_active to it and Query
      // matches it against !active, so this negation is what keeps a read-then-save round trip
      // unchanged.
      _active = (!rs.GetByte(7).ToString().ConvertType(false));
      _details = rs.GetString(8);
      _salesperson = rs.GetString(9);
      _completed = rs.GetByte(10).ConvertType(UpCompleted.New);
      _potentialSale = rs.GetDouble(11);
      _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(12));
      _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(13));
      _upTypeId = rs.GetInt32(14);
      // Column 15 is the type name from the CMUPTYPE join, COALESCEd to an empty string when no
      // type row matches, while column 14 is the raw id stored on the row.
      _upType = rs.GetString(15);
      _returnVisit = rs.GetByte(16).ConvertType(false);
      _followUp = rs.GetByte(17).ConvertType(false);
      _followUpDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(18));
      _followUpTime = Time.TimeOrNullFromDatabase(rs.GetString(19));
      _interestLevel = rs.GetByte(20).ConvertType(InterestLevel.Medium);
      _locationId = rs.GetInt32(21);
      _location = rs.GetString(22);
      _adSourceId = rs.GetInt32(23);
      _adSource = rs.GetString(24);
      _promotionId = rs.GetInt32(25);
      _promotion = rs.GetString(26);
      _lost = rs.GetByte(27).ConvertType(false);
      _assignedToStatus = rs.GetByte(28).ConvertType(Status.ToBeAssigned);
      _dueDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(29));
      _lmsid = rs.GetString(30);
      _leadDetails = rs.GetString(31);

      // Columns 32 to 48 come from the left-joined Customer row, each wrapped in COALESCE, so they
      // read as empty strings rather than DBNull.
      _customerName = rs.GetString(32);
      _customerAddress1 = rs.GetString(33);
      _customerAddress2 = rs.GetString(34);
      _customerCity = rs.GetString(35);
      _customerState = rs.GetString(36);
      _customerZip = rs.GetString(37);
      _customerCountry = rs.GetString(38);
      _shipName = rs.GetString(39);
      _shipAddress1 = rs.GetString(40);
      _shipAddress2 = rs.GetString(41);
      _shipCity = rs.GetString(42);
      _shipState = rs.GetString(43);
      _shipZip = rs.GetString(44);
      _shipCountry = rs.GetString(45);
      _telephone1 = rs.GetString(46);
      _telephone2 = rs.GetString(47);
      _email = rs.GetString(48);

      // Remarks combine two sources: those filed against this row in CMUPS and, when a customer is
      // linked, those filed against the customer, appended after the first set.
      if (HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.Remarks)) {
        _remarks = Remark.GetRemarks(Zenlavo.Model.Flags.SourceDestinationTable.CMMUps, _upId);
        if (_customerSeqNum > 0) {
          _remarks.AddRange(Remark.GetRemarks(Zenlavo.Model.Flags.SourceDestinationTable.Customer, _customerSeqNum));
        }
      }

      // Attachments come only from the linked customer, so with no customer (sequence number 0)
      // the list stays empty even when the flag is set.
      if (HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.Attachments) && _customerSeqNum > 0) {
        var customerAttachments = Attachment.GetCustomerAttachementDescriptors(_customerSeqNum);
        foreach (var attachment in customerAttachments) {
          _attachments.Add(new LegacyAttachmentDescriptor(attachment));
        }
      }

      // Each flagged list costs a further lookup for every row read, so a Query over many rows
      // with all four flags set issues up to four extra calls per row.
      if (HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.RelatedQuotes)) {
        _relatedQuotes = OrderTrackingHistory.GetRelatedQuotesForUp(_upId);
      }
      if (HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.RelatedOrders)) {
        _relatedOrders = OrderTrackingHistory.GetRelatedOrdersForUp(_upId);
      }
    }

    #region Up Fields & Properties

    /// <summary>
    /// Zero or below marks an instance that has not been stored yet; Save uses this to choose
    /// INSERT over UPDATE.
    /// </summary>
    private int _upId;

    /// <summary>
    /// The private setter still lets Json.NET fill UpId from JSON because the property carries
    /// JsonProperty, so a deserialized instance with an id updates the existing row when saved.
    /// </summary>
    [JsonProperty]
    public int UpId {
      get {
        return _upId;
      }
      private set {
        _upId = value;
      }
    }

    private Date _dateCreated;

    private string _createdBy;

    private Date _dateEdited;

    private string _editedBy;

    private ViewingRights _viewingRights;

    /// <summary>
    /// The converter is given Public as its default, matching the fallback used when reading the
    /// byte from the database.
    /// </summary>
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Public)]
    public ViewingRights ViewingRights {
      get {
        return _viewingRights;
      }
      set {
        _viewingRights = value;
      }
    }

    /// <summary>
    /// Save does nothing and returns null unless this is above zero.
    /// </summary>
    private int _customerSeqNum;

    [JsonProperty]
    public int CustomerSeqNum {
      get {
        return _customerSeqNum;
      }
      set {
        _customerSeqNum = value;
      }
    }

    private bool _active;

    [JsonProperty]
    public bool Active {
      get {
        return _active;
      }
      set {
        _active = value;
      }
    }

    private string _details;

    [JsonProperty]
    public string Details {
      get {
        return _details;
      }
      set {
        _details = value;
      }
    }

    private string _salesperson;

    [JsonProperty]
    public string Salesperson {
      get {
        return _salesperson;
      }
      set {
        _salesperson = value;
      }
    }

    private UpCompleted _completed;

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), UpCompleted.New)]
    public UpCompleted Completed {
      get {
        return _completed;
      }
      set {
        _completed = value;
      }
    }

    /// <summary>
    /// Save writes this stored value only when neither an order nor a product list is passed;
    /// otherwise it writes a value recomputed by GetPotentialSale.
    /// </summary>
    private double _potentialSale;

    [JsonProperty]
    public double PotentialSale {
      get {
        return _potentialSale;
      }
      set {
        _potentialSale = value;
      }
    }

    private Time _timeCreated;

    private Time _timeEdited;

    private int _upTypeId;

    [JsonProperty]
    public int UpTypeId {
      get {
        return _upTypeId;
      }
      set {
        _upTypeId = value;
      }
    }

    /// <summary>
    /// Filled only from the join in BASE_QUERY and never written by Save, which stores UpTypeId;
    /// changing the id leaves this name stale until the row is reloaded.
    /// </summary>
    private string _upType;

    [JsonProperty]
    public string UpType {
      get {
        return _upType;
      }
    }

    private bool _returnVisit;

    [JsonProperty]
    public bool ReturnVisit {
      get {
        return _returnVisit;
      }
      set {
        _returnVisit = value;
      }
    }

    private bool _followUp;

    [JsonProperty]
    public bool FollowUp {
      get {
        return _followUp;
      }
      set {
        _followUp = value;
      }
    }

    private Date _followUpDate;

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date FollowUpDate {
      get {
        return _followUpDate;
      }
      set {
        _followUpDate = value;
      }
    }

    private Time _followUpTime;

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time FollowUpTime {
      get {
        return _followUpTime;
      }
      set {
        _followUpTime = value;
      }
    }

    private InterestLevel _interestLevel;

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), InterestLevel.Medium)]
    public InterestLevel InterestLevel {
      get {
        return _interestLevel;
      }
      set {
        _interestLevel = value;
      }
    }

    private int _locationId;

    [JsonProperty]
    public int LocationId {
      get {
        return _locationId;
      }
      set {
        _locationId = value;
      }
    }

    /// <summary>
    /// Like UpType, this name and AdSource and Promotion below are read-only join results; Save
    /// writes only the matching id fields.
    /// </summary>
    private string _location;

    [JsonProperty]
    public string Location {
      get {
        return _location;
      }
    }

    private int _adSourceId;

    [JsonProperty]
    public int AdSourceId {
      get {
        return _adSourceId;
      }
      set {
        _adSourceId = value;
      }
    }

    private string _adSource;

    [JsonProperty]
    public string AdSource {
      get {
        return _adSource;
      }
    }

    private int _promotionId;

    [JsonProperty]
    public int PromotionId {
      get {
        return _promotionId;
      }
      set {
        _promotionId = value;
      }
    }

    private string _promotion;

    [JsonProperty]
    public string Promotion {
      get {
        return _promotion;
      }
    }

    private bool _lost;

    [JsonProperty]
    public bool Lost {
      get {
        return _lost;
      }
      set {
        _lost = value;
      }
    }

    private Status _assignedToStatus;

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), Status.ToBeAssigned)]
    public Status AssignedToStatus {
      get {
        return _assignedToStatus;
      }
      set {
        _assignedToStatus = value;
      }
    }

    private Date _dueDate;

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DueDate {
      get {
        return _dueDate;
      }
      set {
        _dueDate = value;
      }
    }

    /// <summary>
    /// The setter is private, yet Save writes this value to the LMSID column on both insert and
    /// update.
    /// </summary>
    private string _lmsid;

    [JsonProperty]
    public string Lmsid {
      get {
        return _lmsid;
      }
      private set {
        _lmsid = value;
      }
    }

    private string _leadDetails;

    [JsonProperty]
    public string LeadDetails {
      get {
        return _leadDetails;
      }
      set {
        _leadDetails = value;
      }
    }

    /// <summary>
    /// This and the other customer and shipping fields through Email are display values read from
    /// the Customer join; Save never writes them back.
    /// </summary>
    private string _customerName;

    [JsonProperty]
    public string CustomerName {
      get {
        return _customerName;
      }
    }

    private string _customerAddress1;

    [JsonProperty]
    public string CustomerAddress1 {
      get {
        return _customerAddress1;
      }
    }

    private string _customerAddress2;

    [JsonProperty]
    public string CustomerAddress2 {
      get {
        return _customerAddress2;
      }
    }

    private string _customerCity;

    [JsonProperty]
    public string CustomerCity {
      get {
        return _customerCity;
      }
    }

    private string _customerState;

    [JsonProperty]
    public string CustomerState {
      get {
        return _customerState;
      }
    }

    private string _customerZip;

    [JsonProperty]
    public string CustomerZip {
      get {
        return _customerZip;
      }
    }

    private string _customerCountry;

    [JsonProperty]
    public string CustomerCountry {
      get {
        return _customerCountry;
      }
    }

    private string _shipName;

    [JsonProperty]
    public string ShipName {
      get {
        return _shipName;
      }
    }

    private string _shipAddress1;

    [JsonProperty]
    public string ShipAddress1 {
      get {
        return _shipAddress1;
      }
    }

    private string _shipAddress2;

    [JsonProperty]
    public string ShipAddress2 {
      get {
        return _shipAddress2;
      }
    }

    private string _shipCity;

    [JsonProperty]
    public string ShipCity {
      get {
        return _shipCity;
      }
    }

    private string _shipState;

    [JsonProperty]
    public string ShipState {
      get {
        return _shipState;
      }
    }

    private string _shipZip;

    [JsonProperty]
    public string ShipZip {
      get {
        return _shipZip;
      }
    }

    private string _shipCountry;

    [JsonProperty]
    public string ShipCountry {
      get {
        return _shipCountry;
      }
    }

    private string _telephone1;

    [JsonProperty]
    public string Telephone1 {
      get {
        return _telephone1;
      }
    }

    private string _telephone2;

    [JsonProperty]
    public string Telephone2 {
      get {
        return _telephone2;
      }
    }

    private string _email;

    [JsonProperty]
    public string Email {
      get {
        return _email;
      }
    }

    [JsonProperty]
    public string CreatedBy {
      get {
        return _createdBy;
      }
    }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DateCreated {
      get {
        return _dateCreated;
      }
    }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time TimeCreated {
      get {
        return _timeCreated;
      }
    }

    [JsonProperty]
    public string EditedBy {
      get {
        return _editedBy;
      }
    }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DateEdited {
      get {
        return _dateEdited;
      }
    }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time TimeEdited {
      get {
        return _timeEdited;
      }
    }

    #endregion Up Fields & Properties

    #region Extended Up Fields & Properties
    /// <summary>
    /// Returns a new list on each access naming the four flags this class acts on in its reader
    /// constructor and ShouldSerialize methods.
    /// </summary>
    protected override List<ExtendedDataFlags> AllowedFlags {
      get {
        return new List<ExtendedDataFlags>() {
          Zenlavo.Core.Api.ExtendedDataFlags.Remarks,
          Zenlavo.Core.Api.ExtendedDataFlags.Attachments,
          Zenlavo.Core.Api.ExtendedDataFlags.RelatedQuotes,
          Zenlavo.Core.Api.ExtendedDataFlags.RelatedOrders
        };
      }
    }

    // Remarks
    private List<Remark> _remarks;

    [JsonProperty]
    public List<Remark> Remarks {
      get {
        return _remarks;
      }
    }

    /// <summary>
    /// Json.NET calls a public ShouldSerializeX method to decide whether to write property X, so
    /// Remarks appears in the output only when its flag was requested.
    /// </summary>
    public bool ShouldSerializeRemarks() {
      return HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.Remarks);
    }

    // Attachments
    private List<LegacyAttachmentDescriptor> _attachments;

    [JsonProperty]
    public List<LegacyAttachmentDescriptor> Attachments {
      get {
        return _attachments;
      }
    }

    /// <summary>
    /// Attachments are written only when the Attachments flag was set, even though the list exists,
    /// empty, on every instance.
    /// </summary>
    public bool ShouldSerializeAttachments() {
      return HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.Attachments);
    }

    // Related Quotes
    private List<OrderTrackingHistory> _relatedQuotes;

    /// <summary>
    /// Json.NET serializes this private property because it carries JsonProperty; its
    /// ShouldSerialize method still gates whether it is written.
    /// </summary>
    [JsonProperty]
    private List<OrderTrackingHistory> RelatedQuotes {
      get {
        return _relatedQuotes;
      }
    }

    public bool ShouldSerializeRelatedQuotes() {
      return HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.RelatedQuotes);
    }

    // Related Orders
    private List<OrderTrackingHistory> _relatedOrders;

    [JsonProperty]
    private List<OrderTrackingHistory> RelatedOrders {
      get {
        return _relatedOrders;
      }
    }

    public bool ShouldSerializeRelatedOrders() {
      return HasExtendedDataFlag(Zenlavo.Core.Api.ExtendedDataFlags.RelatedOrders);
    }

    #endregion Extended Up Fields & Properties

    #region Object Methods

    /// <summary>
    /// Returns only the id, so an unsaved instance prints as "0".
    /// </summary>
    public override string ToString() {
      return _upId.ToString();
    }

    /// <summary>
    /// Identity rests on UpId alone, so any two unsaved instances, both with id 0, compare equal
    /// however their other fields differ.
    /// </summary>
    public override bool Equals(object obj) {
      return obj != null && obj is Up && ((Up)obj).UpId == _upId;
    }

    /// <summary>
    /// Kept consistent with Equals by hashing the same id.
    /// </summary>
    public override int GetHashCode() {
      return _upId.GetHashCode();
    }

    #endregion Object Methods

    #region Object Persistance Methods

    /// <summary>
    /// Takes one timestamp for the date and time columns, fills a single parameter set shared by
    /// both statements (each statement uses only the names its text references), and executes
    /// either the insert or the update. On success it returns a fresh copy from Get, loaded without
    /// extended data; it returns null when no customer is linked, when the statement reports no
    /// success, or when anything throws. After a successful insert this instance's id is already
    /// set even if the reload then fails.
    /// </summary>
    public Up Save(Order order = null,
                   List<Zenlavo.Core.Api.Products.Product> products = null) {
      Up up = null;
      if (_customerSeqNum > 0) {

        DateTime dt = DateTime.Now;
        Date date = new Date(dt);
        Time time = new Time(dt);

        // Any exception, including one from the reload, is absorbed and turned into a null result,
        // so the caller sees failure only as null.
        try {
          using (SqlCommand sql = DbLogon.SqlCommand) {
            if (_upId <= 0) {
              // The insert stamps DateCreated, CreatedBy, TimeCreated and the edited columns from
              // the same moment and the current logon user; the update text leaves the created
              // columns untouched.
              sql.CommandText = @"INSERT INTO [dbo].[CMUPS]([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[CusSeqNum],[Status],[Details],[Salesperson],[Completed],[PotentialSale],[TimeCreated],[TimeEdited],[UpType],[ReturnVisit],[FollowUp],[FollowUpDate],[FollowUpTime],[InterestLevel],[LocationID],[AdSourceID],[PromoID],[Lost],[AssignedToStatus],[DueDate],[LMSID],[LeadDetails])
                                  VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@CusSeqNum,@Status,@Details,@Salesperson,@Completed,@PotentialSale,@TimeCreated,@TimeEdited,@UpType,@ReturnVisit,@FollowUp,@FollowUpDate,@FollowUpTime,@InterestLevel,@LocationID,@AdSourceID,@PromoID,@Lost,@AssignedToStatus,@DueDate,@LMSID,@LeadDetails)";
            } else {
              sql.CommandText = @"UPDATE [dbo].[CMUPS] SET [DateEdited]=@DateEdited,[EditedBy]=@EditedBy,[ViewingRights]=@ViewingRights,[CusSeqNum]=@CusSeqNum,[Status]=@Status,[Details]=@Details,[Salesperson]=@Salesperson,[Completed]=@Completed,[PotentialSale]=@PotentialSale,[TimeEdited]=@TimeEdited,[UpType]=@UpType,[ReturnVisit]=@ReturnVisit,[FollowUp]=@FollowUp,[FollowUpDate]=@FollowUpDate,[FollowUpTime]=@FollowUpTime,[InterestLevel]=@InterestLevel,[LocationID]=@LocationID,[AdSourceID]=@AdSourceID,[PromoID]=@PromoID,[Lost]=@Lost,[AssignedToStatus]=@AssignedToStatus,[DueDate]=@DueDate,[LMSID]=@LMSID,[LeadDetails]=@LeadDetails WHERE [UpID]=@UpID";
            }

            sql.AddWithValue("@UpID", _upId);
            sql.AddWithValue("@DateCreated", date);
            sql.AddWithValue("@CreatedBy", DbLogon.Username);
            sql.AddWithValue("@DateEdited", date);
            sql.AddWithValue("@EditedBy", DbLogon.Username);
            sql.AddWithValue("@ViewingRights", (byte)_viewingRights);
            sql.AddWithValue("@CusSeqNum", _customerSeqNum);
            sql.AddWithValue("@Status", !_active);
            sql.AddWithValue("@Details", _details);
            // The salesperson written may differ from _salesperson when that field is blank; see
            // GetSalesPerson for the order of fallbacks.
            sql.AddWithValue("@Salesperson", GetSalesPerson(order));
            sql.AddWithValue("@Completed", (byte)_completed);
            // The branch is chosen by non-null arguments, not by their contents, so passing an
            // order with no lines and no products writes 0 over the stored potential sale.
            if(order != null || products != null) { 
              sql.AddWithValue("@PotentialSale",  GetPotentialSale(order, products));
            } else { 
              sql.AddWithValue("@PotentialSale", _potentialSale);
            }
            sql.AddWithValue("@TimeCreated", time);
            sql.AddWithValue("@TimeEdited", time);
            sql.AddWithValue("@UpType", _upTypeId);
            sql.AddWithValue("@ReturnVisit", _returnVisit);
            sql.AddWithValue("@FollowUp", _followUp);
            sql.AddWithValue("@FollowUpDate", _followUpDate);
            sql.AddWithValue("@FollowUpTime", _followUpTime);
            sql.AddWithValue("@InterestLevel", (byte)_interestLevel);
            sql.AddWithValue("@LocationID", _locationId);
            sql.AddWithValue("@AdSourceID", _adSourceId);
            sql.AddWithValue("@PromoID", _promotionId);
            sql.AddWithValue("@Lost", _lost);
            sql.AddWithValue("@AssignedToStatus", (byte)_assignedToStatus);
            sql.AddWithValue("@DueDate", _dueDate);
            sql.AddWithValue("@LMSID", _lmsid);
            sql.AddWithValue("@LeadDetails", _leadDetails);

            // The same _upId test as above keeps the executed call matched to the command text
            // chosen earlier.
            if (_upId <= 0) {
              _upId = SqlHelper.ExecuteInsertWithIdentity(sql);
              if (_upId > 0) {
                up = Get(_upId);
              }
            } else {
              if (SqlHelper.ExecuteUpdate(sql)) {
                up = Get(_upId);
              }
            }
          }
        } catch (Exception) {
          up = null;
        }
      }
      return up;
    }

    /// <summary>
    /// Adds gross cost times quantity for each order line, then each product's own potential sale.
    /// Example: lines with cost 10 by quantity 3 and cost 5 by quantity 2 give 30 + 10 = 40, and
    /// one product reporting 15 makes 55. Either argument may be null and then adds nothing.
    /// </summary>
    private double GetPotentialSale(Order order, 
                                    List<Zenlavo.Core.Api.Products.Product> products) {
      double sell = 0;
      if (order != null) {
        foreach (OrderLine ol in order.Lines) {
          sell += ol.Grs_Cost * ol.Qty;
        }
      }
      if(products != null) {
        foreach (Zenlavo.Core.Api.Products.Product product in products) {
          sell += product.GetPotentialSale();
        }
      }
      return sell;
    }

    /// <summary>
    /// Falls through three sources in order: this row's own salesperson when it has any non-blank
    /// text, then the order's first salesman when present and non-blank, then the user name from
    /// the system configuration.
    /// </summary>
    private string GetSalesPerson(Order order) {
      if (_salesperson != null && _salesperson.Trim().Length > 0) {
        return _salesperson;
      }
      if (order != null && !string.IsNullOrWhiteSpace(order.Salesman1)) {
        return order.Salesman1;
      }
      return DbLogon.SystemConfiguration.ZenlavoUser.ZENLAVOName;
    }
    #endregion Object Persistance Methods

    #region Object Query Methods

    /// <summary>
    /// The column order here fixes the ordinals read in the reader constructor. The customer
    /// columns are left joined but then inner joined to rf_fv_Customer on the customer's sequence
    /// number, so a row comes back only when a matching customer has a row in that view; a row with
    /// no customer is excluded from both Query and Get.
    /// </summary>
    private static string BASE_QUERY = "SELECT U.[UpID],U.[DateCreated],U.[CreatedBy],U.[DateEdited],U.[EditedBy],U.[ViewingRights],U.[CusSeqNum], U.[Status], U.[Details],U.[Salesperson],U.[Completed],U.[PotentialSale],U.[TimeCreated],U.[TimeEdited],U.[UpType],COALESCE(T.[UpType],'') AS [UpType],U.[ReturnVisit],U.[FollowUp],U.[FollowUpDate],U.[FollowUpTime],U.[InterestLevel],U.[LocationID],COALESCE(L.[Location],'') AS [Location],U.[AdSourceID],COALESCE(A.[Source],'') AS [AdSource],U.[PromoID],COALESCE(P.[Description],'') AS [Promotion], U.[Lost],U.[AssignedToStatus],U.[DueDate],U.[LMSID],U.[LeadDetails],COALESCE(C.[Cust_Name],''),COALESCE(C.[Cust_Addr1],''),COALESCE(C.[Cust_Addr2],''),COALESCE(C.[City],''),COALESCE(C.[State],''),COALESCE(C.[Zip],''),COALESCE(C.[Country],''),COALESCE(C.[Ship_Name],''),COALESCE(C.[Ship_Addr1],''),COALESCE(C.[Ship_Addr2],''),COALESCE(C.[Ship_City],''),COALESCE(C.[Ship_State],''),COALESCE(C.[Ship_Zip],''),COALESCE(C.[Ship_Country],''),COALESCE(C.[Telephone1],''),COALESCE(C.[Telephone2],''),COALESCE(C.[EMail],'') FROM [dbo].[CMUPS] U WITH(NOLOCK) LEFT OUTER JOIN [dbo].[CMUPTYPE] T WITH(NOLOCK) ON U.[UpType]=T.[TypeId] LEFT OUTER JOIN [dbo].[AdSource] A WITH(NOLOCK) ON U.[AdSourceID]=A.[SeqNum] LEFT OUTER JOIN [dbo].[CMLocs] L WITH(NOLOCK) ON U.[LocationID]=L.[LocationID] LEFT OUTER JOIN [dbo].[CMPROMO] P WITH(NOLOCK) ON U.[PromoID]=P.[PromoID] LEFT OUTER JOIN [dbo].[Customer] C WITH(NOLOCK) ON U.[CusSeqNum]=C.[SeqNum] JOIN [dbo].[rf_fv_Customer] V WITH(NOLOCK) ON V.[SeqNum]=C.[SeqNum] ";

    /// <summary>
    /// Query
    /// </summary>
    /// <param name="queryParameters">Search Criteria</param>
    /// <param name="extendedDataFlags">Extended data to fetch</param>
    /// <returns>Up list</returns>
    public static List<Up> Query(QueryParameters queryParameters, List<ExtendedDataFlags> extendedDataFlags = null) {
      // Starts from the base query filtered on the Status column and appends one condition for
      // each filter that differs from its sentinel: a blank or missing assigned-to,
      // Status.Unknown, UpCompleted.Unknown or a null date adds nothing. With no parameters given,
      // active defaults to true, so only active rows are returned.
      List<Up> upList = new List<Up>();
      try {
        using (SqlCommand sql = DbLogon.SqlCommand) {
          string assignedTo = queryParameters.GetParameter<string>(ParameterNames.ASSIGNED_TO, null);
          bool active = queryParameters.GetParameter<bool>(ParameterNames.ACTIVE, true);
          Status status = queryParameters.GetParameter<Status>(ParameterNames.ASSIGNED_TO_STATUS, Status.Unknown);
          UpCompleted completed = queryParameters.GetParameter<UpCompleted>(ParameterNames.COMPLETED, UpCompleted.Unknown);
          Date dateFrom = queryParameters.GetParameter<Date>(ParameterNames.DATE_FROM, null);
          Date dateTo = queryParameters.GetParameter<Date>(ParameterNames.DATE_TO, null);

          // Every appended fragment begins and ends with a space because the final ORDER BY is
          // concatenated without a leading one.
          sql.CommandText = BASE_QUERY + " WHERE U.[Status]=@Status ";
          sql.AddWithValue("@Status", !active);
          if (!string.IsNullOrWhiteSpace(assignedTo)) {
            sql.CommandText += " AND U.[Salesperson]=@AssignedTo ";
            sql.AddWithValue("@AssignedTo", assignedTo);
          }
          if (status != Status.Unknown) {
            sql.CommandText += " AND U.[AssignedToStatus]=@AssignedToStatus ";
            sql.AddWithValue("@AssignedToStatus", (byte)status);
          }
          if (completed != UpCompleted.Unknown) {
            sql.CommandText += " AND U.[Completed]=@Completed ";
            sql.AddWithValue("@Completed", (byte)completed);
          }
          if (dateFrom != null) {
            // The date bounds are bound as strings from Date.ToString, and both are inclusive, so
            // a from and to of the same day keep rows created on that day.
            sql.CommandText += " AND U.[DateCreated]>=@DateFrom ";
            sql.AddWithValue("@DateFrom", dateFrom.ToString());
          }
          if (dateTo != null) {
            sql.CommandText += " AND U.[DateCreated]<=@DateTo ";
            sql.AddWithValue("@DateTo", dateTo.ToString());
          }
          // The view's FindCol column and the @ST prefix are handed to the query parameters, which
          // may append their own search conditions before the ordering clause.
          queryParameters.AddParametersToSql(sql, "V.[FindCol]", "@ST", true);
          sql.CommandText += "ORDER BY U.[DateCreated] ASC";

          using (SqlDataReader rs = sql.ExecuteReader()) {
            while (rs.Read()) {
              upList.Add(new Up(rs, extendedDataFlags));
            }
          }
        }
      } catch (Exception) {
        upList = new List<Up>();
      }
      return upList;
    }

    /// <summary>
    /// Get
    /// </summary>
    /// <param name="upId">Up ID</param>
    /// <param name="extendedDataFlags">Extended data to fetch</param>
    /// <returns>Up Returned</returns>
    public static Up Get(int upId,
                         List<ExtendedDataFlags> extendedDataFlags = null) {
      // Reads at most one row by id and returns null both when no row matches (including a row
      // excluded by the customer view join) and when the query throws.
      Up up = null;
      try {
        using (SqlCommand sql = DbLogon.SqlCommand) {
          sql.CommandText = BASE_QUERY + " WHERE U.[UpID]=@UpId";
          sql.Parameters.AddWithValue("@UpId", upId);
          using (SqlDataReader rs = sql.ExecuteReader()) {
            if (rs.Read()) {
              up = new Up(rs, extendedDataFlags);
            }
          }
        }
      } catch (Exception) {
        up = null;
      }
      return up;
    }

    #endregion Object Query Methods
  }
}
