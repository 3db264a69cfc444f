/*
 * Maps one row of the dbo.NotificationSent table to an object that can be loaded, edited, saved
 * and deleted. Each column is held twice: as a public property with the current value, and as a
 * private field with the value last loaded or saved. Save compares the two to build an UPDATE of
 * only the changed columns. Init is the one place a row is read; Refresh and both Get overloads go
 * through it, and a successful Save calls Refresh, so the cached fields then match the stored row.
 * Updates match on LastChangedDateTime for concurrency, and each database method logs its
 * exceptions and reports them through its return value instead of throwing.
 */
using System;
using System.Collections.Generic;

using NLog;
using System.Data.SqlClient;

using Zenlavo.Utility;
using Zenlavo.Model.Validation;

using Zenlavo.Database;
using Zenlavo.Model;
using F = Zenlavo.Model.Common;

namespace Zenlavo.Model.Common {

  /// <summary>
  /// The overrides here (Save, Delete, Refresh, ExistsInDatabase, IsInsert and the friendly
  /// identity and name) set how this table's rows are persisted and identified; the hooks PreSave,
  /// PostSave, PostDelete, GetDataValidator and AddOnInit are called at fixed points in those
  /// methods.
  /// </summary>
  public class NotificationSent : Zenlavo.Model.AbstractModel {
    #region Static Members
    // Logging
    private static readonly Logger LOG = LogManager.GetLogger(typeof(NotificationSent).FullName);

    /// <summary>
    /// Table name, also returned by DefaultFriendlyName; the SQL strings below write the table name
    /// out literally, so renaming the table means changing them as well as this constant.
    /// </summary>
    public static readonly string TABLE = "NotificationSent";

    /// <summary>
    /// Sending progress codes written to the [Status] column by the message senders. Sent (5) and
    /// Responded (6) are final.
    /// </summary>
    public enum Statuses : byte {
      /// <summary>
      /// The values are explicit numbers because they are the codes stored in the Status column,
      /// which Init reads with GetByte; renumbering a member would change how existing rows are
      /// read.
      /// </summary>
      Started = 1,
      Sending = 2,
      SendingDelegate = 3,
      SendingOwner = 4,
      Sent = 5,
      Responded = 6,
      SendingLessor = 7,
      SendingProvider = 8,
      SendingRentalAgreementCustomer = 9,
      SendingReservationCustomer = 10,
      SendingDelegateCarrier = 11,
      SendingOwnerCarrier = 12,
    }
    /// <summary>
    /// Column-name constants; their spellings match the bracketed names written literally in
    /// BASE_QUERY and in Save's INSERT and UPDATE text.
    /// </summary>
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_NotificationSetUpSeqNum = "NotificationSetUpSeqNum";
    public static readonly string CN_SystemGenerated = "SystemGenerated";
    public static readonly string CN_Owner = "Owner";
    public static readonly string CN_RelatedTable = "RelatedTable";
    public static readonly string CN_RelatedTableID = "RelatedTableID";
    public static readonly string CN_SendMethod = "SendMethod";
    public static readonly string CN_SendDate = "SendDate";
    public static readonly string CN_SendTime = "SendTime";
    public static readonly string CN_SendRelatedTable = "SendRelatedTable";
    public static readonly string CN_SendRelatedTableID = "SendRelatedTableID";
    public static readonly string CN_SendAddress = "SendAddress";
    public static readonly string CN_SendTitle = "SendTitle";
    public static readonly string CN_SendMessage = "SendMessage";
    public static readonly string CN_ReplyAllowed = "ReplyAllowed";
    public static readonly string CN_ReplyDate = "ReplyDate";
    public static readonly string CN_ReplyTime = "ReplyTime";
    public static readonly string CN_ReplyText = "ReplyText";
    public static readonly string CN_Status = "Status";
    public static readonly string CN_Completed = "Completed";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    public static readonly string CN_TrackGatherSeqNum = "TrackGatherSeqNum";

    /// <summary>
    /// Column lengths; Save repeats 100 and 2 as literal parameter sizes, and -1 marks the two
    /// unbounded text columns, SendMessage and ReplyText, which are also the two passed -1 as their
    /// parameter size.
    /// </summary>
    public static readonly int OWNER_SIZE = 100;
    public static readonly int SENDMETHOD_SIZE = 2;
    public static readonly int SENDDATE_SIZE = 8;
    public static readonly int SENDTIME_SIZE = 8;
    public static readonly int SENDADDRESS_SIZE = 100;
    public static readonly int SENDTITLE_SIZE = 100;
    public static readonly int SENDMESSAGE_SIZE = -1;
    public static readonly int REPLYDATE_SIZE = 8;
    public static readonly int REPLYTIME_SIZE = 8;
    public static readonly int REPLYTEXT_SIZE = -1;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// Column order here fixes the ordinal Init reads each value from: SeqNum is 0, Status is 18
    /// and TrackGatherSeqNum is 24, so adding or moving a column means renumbering Init. The
    /// trailing space lets callers append WHERE directly, and the NOLOCK hint lets these reads see
    /// rows other transactions have not yet committed.
    /// </summary>
    internal static string BASE_QUERY = "SELECT "
                                      + "[NotificationSent].[SeqNum],[NotificationSent].[NotificationSetUpSeqNum],[NotificationSent].[SystemGenerated],[NotificationSent].[Owner],"
                                      + "[NotificationSent].[RelatedTable],[NotificationSent].[RelatedTableID],[NotificationSent].[SendMethod],[NotificationSent].[SendDate],"
                                      + "[NotificationSent].[SendTime],[NotificationSent].[SendRelatedTable],[NotificationSent].[SendRelatedTableID],[NotificationSent].[SendAddress],"
                                      + "[NotificationSent].[SendTitle],[NotificationSent].[SendMessage],[NotificationSent].[ReplyAllowed],[NotificationSent].[ReplyDate],"
                                      + "[NotificationSent].[ReplyTime],[NotificationSent].[ReplyText],[NotificationSent].[Status],[NotificationSent].[Completed],"
                                      + "[NotificationSent].[InsertedBy],[NotificationSent].[InsertedDateTime],[NotificationSent].[LastChangedBy],[NotificationSent].[LastChangedDateTime],"
                                      + "[NotificationSent].[TrackGatherSeqNum] "
                                      + "FROM [dbo].[NotificationSent] WITH(NOLOCK) ";
    #endregion Static Members

    #region Private Member Variables
    /// <summary>
    /// Cached copy of each column as last loaded, saved or copied in. Save compares each property
    /// with its field here to decide which columns go into an UPDATE, and ResetFromCached copies
    /// these back into the properties. Only the constructors, Init and Delete write these fields.
    /// </summary>
    private int                  _seqNum = 0;
    private int                  _notificationSetUpSeqNum = 0;
    private bool                 _systemGenerated = false;
    private string                _owner = "";
    private bool                 _relatedTable = false;
    private int                  _relatedTableID = 0;
    private string                _sendMethod = "";
    private Zenlavo.Model.Types.Date _sendDate = null;
    private Zenlavo.Model.Types.Time _sendTime = null;
    private bool                 _sendRelatedTable = false;
    private int                  _sendRelatedTableID = 0;
    private string                _sendAddress = "";
    private string                _sendTitle = "";
    /// <summary>
    /// _sendMessage and _replyText start as null rather than empty, matching the nullable reads of
    /// those columns in Init and the first EvalSqlString argument Save passes for them.
    /// </summary>
    private string                _sendMessage = null;
    private bool                 _replyAllowed = false;
    private Zenlavo.Model.Types.Date _replyDate = null;
    private Zenlavo.Model.Types.Time _replyTime = null;
    private string                _replyText = null;
    private bool                 _status = false;
    private bool                 _completed = false;
    private string                _insertedBy = "";
    private System.DateTime?     _insertedDateTime = null;
    private string                _lastChangedBy = "";
    private System.DateTime?     _lastChangedDateTime = null;
    private int                  _trackGatherSeqNum = 0;
    #endregion Private Member Variables

    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public NotificationSent()
      : base() {
      // Initialize member variables
      SeqNum = _seqNum = 0;
      NotificationSetUpSeqNum = _notificationSetUpSeqNum = 0;
      SystemGenerated = _systemGenerated = false;
      Owner = _owner = "";
      RelatedTable = _relatedTable = false;
      RelatedTableID = _relatedTableID = 0;
      SendMethod = _sendMethod = "";
      SendDate = _sendDate = null;
      SendTime = _sendTime = null;
      SendRelatedTable = _sendRelatedTable = false;
      SendRelatedTableID = _sendRelatedTableID = 0;
      SendAddress = _sendAddress = "";
      SendTitle = _sendTitle = "";
      SendMessage = _sendMessage = null;
      ReplyAllowed = _replyAllowed = false;
      ReplyDate = _replyDate = null;
      ReplyTime = _replyTime = null;
      ReplyText = _replyText = null;
      Status = _status = false;
      Completed = _completed = false;
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      TrackGatherSeqNum = _trackGatherSeqNum = 0;
      // AddOnInit gets true only here; since every other constructor chains to this one, each
      // object sees AddOnInit(true) first, and the copy and reader constructors and Merge then
      // call it again with false once their values are in place.
      AddOnInit(true);
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public NotificationSent(Zenlavo.Model.Common.NotificationSent notificationsent, bool clearPrimaryKey = true)
      : this() {
      // Properties and cache are both set from the source's current property values, so the copy
      // starts with nothing marked as changed; the source's own cache is not consulted. With the
      // default clearPrimaryKey true, SeqNum stays 0 and the first Save inserts a new row. With
      // false, the copy points at the same row, and an immediate Save finds no changed column and
      // writes nothing. A null source leaves the default object and skips AddOnInit(false).
      if (notificationsent != null) {                                                                // If the notificationsent passed in is not null, use its properties to populate this one
        if (!clearPrimaryKey) {
          SeqNum = _seqNum = notificationsent.SeqNum;
        }
        NotificationSetUpSeqNum = _notificationSetUpSeqNum = notificationsent.NotificationSetUpSeqNum;
        SystemGenerated = _systemGenerated = notificationsent.SystemGenerated;
        Owner = _owner = notificationsent.Owner;
        RelatedTable = _relatedTable = notificationsent.RelatedTable;
        RelatedTableID = _relatedTableID = notificationsent.RelatedTableID;
        SendMethod = _sendMethod = notificationsent.SendMethod;
        SendDate = _sendDate = notificationsent.SendDate;
        SendTime = _sendTime = notificationsent.SendTime;
        SendRelatedTable = _sendRelatedTable = notificationsent.SendRelatedTable;
        SendRelatedTableID = _sendRelatedTableID = notificationsent.SendRelatedTableID;
        SendAddress = _sendAddress = notificationsent.SendAddress;
        SendTitle = _sendTitle = notificationsent.SendTitle;
        SendMessage = _sendMessage = notificationsent.SendMessage;
        ReplyAllowed = _replyAllowed = notificationsent.ReplyAllowed;
        ReplyDate = _replyDate = notificationsent.ReplyDate;
        ReplyTime = _replyTime = notificationsent.ReplyTime;
        ReplyText = _replyText = notificationsent.ReplyText;
        Status = _status = notificationsent.Status;
        Completed = _completed = notificationsent.Completed;
        InsertedBy = _insertedBy = notificationsent.InsertedBy;
        InsertedDateTime = _insertedDateTime = notificationsent.InsertedDateTime;
        LastChangedBy = _lastChangedBy = notificationsent.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = notificationsent.LastChangedDateTime;
        TrackGatherSeqNum = _trackGatherSeqNum = notificationsent.TrackGatherSeqNum;
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Constructor that takes a SqlDataReader as an argument and populates values from that SqlDataReader.
    /// </summary>
    /// <param name="rs"></param>
    internal NotificationSent(SqlDataReader rs)
      : this() {
      // Init fills properties and cache alike from the current row, so the reader must already be
      // positioned by Read(), as Get does before calling this.
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Initialize this object from the results of a SqlDataReader
    /// </summary>
    /// <param name="rs"></param>
    private void Init(SqlDataReader rs) {
      // Values are read by ordinal and must line up with BASE_QUERY's column order. Flag columns
      // come back as bytes and are converted to bool. Text columns go through EvalStringIgnoreTab,
      // except SendMessage and ReplyText, which use GetNullableString and may end up null.
      SeqNum = _seqNum = rs.GetInt32(0);
      NotificationSetUpSeqNum = _notificationSetUpSeqNum = rs.GetInt32(1);
      SystemGenerated = _systemGenerated = rs.GetByte(2).ConvertType<bool>();
      Owner = _owner = rs.GetString(3).EvalStringIgnoreTab();
      RelatedTable = _relatedTable = rs.GetByte(4).ConvertType<bool>();
      RelatedTableID = _relatedTableID = rs.GetInt32(5);
      SendMethod = _sendMethod = rs.GetString(6).EvalStringIgnoreTab();
      // Dates and times are read as strings and parsed by the model types; SendTime and ReplyTime
      // go through TimeOrNullFromDatabase and so may end up null.
      SendDate = _sendDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(7));
      SendTime = _sendTime = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(8));
      SendRelatedTable = _sendRelatedTable = rs.GetByte(9).ConvertType<bool>();
      SendRelatedTableID = _sendRelatedTableID = rs.GetInt32(10);
      SendAddress = _sendAddress = rs.GetString(11).EvalStringIgnoreTab();
      SendTitle = _sendTitle = rs.GetString(12).EvalStringIgnoreTab();
      SendMessage = _sendMessage = rs.GetNullableString(13);
      ReplyAllowed = _replyAllowed = rs.GetByte(14).ConvertType<bool>();
      ReplyDate = _replyDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(15));
      ReplyTime = _replyTime = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(16));
      ReplyText = _replyText = rs.GetNullableString(17);
      Status = _status = rs.GetByte(18).ConvertType<bool>();
      Completed = _completed = rs.GetByte(19).ConvertType<bool>();
      InsertedBy = _insertedBy = rs.GetString(20).EvalStringIgnoreTab();
      // The audit timestamps are nullable; the LastChangedDateTime read here is the value Save's
      // UPDATE later requires the row to still hold.
      InsertedDateTime = _insertedDateTime = rs.GetNullableDate(21);
      LastChangedBy = _lastChangedBy = rs.GetString(22).EvalStringIgnoreTab();
      LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(23);
      TrackGatherSeqNum = _trackGatherSeqNum = rs.GetInt32(24);
    }

    /// <summary>
    /// Copy the property values of the specified object into this one, leaving the primary key and cached values untouched.
    /// </summary>
    /// <param name="notificationsent"></param>
    public void Merge(Zenlavo.Model.Common.NotificationSent notificationsent) {
      // Only the properties change, not the cached fields, so on an existing row the next Save
      // treats every differing value as a changed column and writes it. SeqNum is not copied.
      // Audit values are copied into the properties, but Save never writes those columns; a copied
      // LastChangedDateTime does change the value the UPDATE matches against. AddOnInit(false)
      // runs even when the source is null.
      if (notificationsent != null) {
        NotificationSetUpSeqNum = notificationsent.NotificationSetUpSeqNum;
        SystemGenerated = notificationsent.SystemGenerated;
        Owner = notificationsent.Owner;
        RelatedTable = notificationsent.RelatedTable;
        RelatedTableID = notificationsent.RelatedTableID;
        SendMethod = notificationsent.SendMethod;
        SendDate = notificationsent.SendDate;
        SendTime = notificationsent.SendTime;
        SendRelatedTable = notificationsent.SendRelatedTable;
        SendRelatedTableID = notificationsent.SendRelatedTableID;
        SendAddress = notificationsent.SendAddress;
        SendTitle = notificationsent.SendTitle;
        SendMessage = notificationsent.SendMessage;
        ReplyAllowed = notificationsent.ReplyAllowed;
        ReplyDate = notificationsent.ReplyDate;
        ReplyTime = notificationsent.ReplyTime;
        ReplyText = notificationsent.ReplyText;
        Status = notificationsent.Status;
        Completed = notificationsent.Completed;
        InsertedBy = notificationsent.InsertedBy;
        InsertedDateTime = notificationsent.InsertedDateTime;
        LastChangedBy = notificationsent.LastChangedBy;
        LastChangedDateTime = notificationsent.LastChangedDateTime;
        TrackGatherSeqNum = notificationsent.TrackGatherSeqNum;
      }
      AddOnInit(false);
    }

    #endregion Constructors

    #region Public Properties

    /// <summary>
    /// Identity key; the internal setter keeps outside code from pointing this object at another
    /// row, and 0 means not yet inserted (see ExistsInDatabase).
    /// </summary>
    public int SeqNum {
      get;
      internal set;
    }
    public int NotificationSetUpSeqNum {
      get;
      set;
    }
    public bool SystemGenerated {
      get;
      set;
    }
    public string Owner {
      get;
      set;
    }
    public bool RelatedTable {
      get;
      set;
    }
    public int RelatedTableID {
      get;
      set;
    }
    public string SendMethod {
      get;
      set;
    }
    public Zenlavo.Model.Types.Date SendDate {
      get;
      set;
    }
    public Zenlavo.Model.Types.Time SendTime {
      get;
      set;
    }
    public bool SendRelatedTable {
      get;
      set;
    }
    public int SendRelatedTableID {
      get;
      set;
    }
    public string SendAddress {
      get;
      set;
    }
    public string SendTitle {
      get;
      set;
    }
    public string SendMessage {
      get;
      set;
    }
    public bool ReplyAllowed {
      get;
      set;
    }
    public Zenlavo.Model.Types.Date ReplyDate {
      get;
      set;
    }
    public Zenlavo.Model.Types.Time ReplyTime {
      get;
      set;
    }
    public string ReplyText {
      get;
      set;
    }
    public bool Status {
      get;
      set;
    }
    public bool Completed {
      get;
      set;
    }
    /// <summary>
    /// The audit properties have internal setters and are never written by Save; their stored
    /// values reach this object only through Init, after a Refresh.
    /// </summary>
    public string InsertedBy {
      get;
      internal set;
    }
    public DateTime? InsertedDateTime {
      get;
      internal set;
    }
    public string LastChangedBy {
      get;
      internal set;
    }
    public DateTime? LastChangedDateTime {
      get;
      internal set;
    }
    public int TrackGatherSeqNum {
      get;
      set;
    }
    /// <summary>
    /// A zero key means the object has not been inserted, which makes Save choose INSERT over
    /// UPDATE; Delete resets the key to 0, so a deleted object reads as unsaved again.
    /// </summary>
    public override bool ExistsInDatabase {
      get {
        return SeqNum != 0;
      }
    }
    public override bool IsInsert{
      get {
        return !ExistsInDatabase;
      }
    }
    /// <summary>
    /// Yields "0" for an object not yet inserted.
    /// </summary>
    public override string DefaultFriendlyIdentity {
      get {
        return SeqNum.ToString();
      }
    }
    public override string DefaultFriendlyName {
      get {
        return TABLE;
      }
    }
    #endregion Public Properties

    #region Database Interactions

    #region Update
    /// <summary>
    /// Update the database with this structure
    /// </summary>
    /// <param name="skipValidation">Indicates we should bypass validation. USE WITH CAUTION! To be safe do _not_ use.</param>
    /// <returns></returns>
    public override OperationResponseList Save(bool skipValidation = false) {
      // ret stays null until a branch is chosen, which is why the catch block builds one when an
      // exception comes first, for example while the command is being obtained.
      OperationResponseList ret = null;
      IDataValidator        val = null;
      try {
        // One command object serves both branches and is disposed on leaving the using block,
        // whether or not it was executed.
        using (SqlCommand insert = Zenlavo.Database.DbLogon.SqlCommand) {
          if (ExistsInDatabase) {                                                                    // Do update
            ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            // PreSave runs before validation, and validation is skipped only when skipValidation
            // is true; if ret reports an error after these, neither the SQL nor PostSave runs.
            PreSave(ret, skipValidation);

            if (!skipValidation) {
              val = GetDataValidator();
              ret.Validation = val.Validate(ModelOperation.Update);
            }
            if (!ret.IsError) {
              // Build update statement
              Boolean firstColumn = true;
              Boolean foundChange = false;
              insert.CommandText = "UPDATE [dbo].[NotificationSent] SET ";
              // A column joins the SET list only when its property differs from the cached field.
              // For example, if only Owner and Status changed, the text becomes UPDATE
              // [dbo].[NotificationSent] SET [Owner]=@Owner,[Status]=@Status WHERE
              // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime, with IS NULL in
              // place of the last comparison when no timestamp is held.
              if (NotificationSetUpSeqNum != _notificationSetUpSeqNum) {
                insert.CommandText += (firstColumn ? "" : ",") + "[NotificationSetUpSeqNum]=@NotificationSetUpSeqNum";
                insert.AddWithValue("@NotificationSetUpSeqNum", NotificationSetUpSeqNum);
                foundChange = true;
                firstColumn = false;
              }
              if (SystemGenerated != _systemGenerated) {
                insert.CommandText += (firstColumn ? "" : ",") + "[SystemGenerated]=@SystemGenerated";
                insert.AddWithValue("@SystemGenerated", SystemGenerated);
                foundChange = true;
                firstColumn = false;
              }
              if (Owner != _owner) {
                insert.CommandText += (firstColumn ? "" : ",") + "[Owner]=@Owner";
                // String columns pass through EvalSqlString into a VarChar parameter sized like
                // the column, 100 here and 2 for SendMethod.
                insert.AddWithValue("@Owner", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, Owner));
                foundChange = true;
                firstColumn = false;
              }
              if (RelatedTable != _relatedTable) {
                insert.CommandText += (firstColumn ? "" : ",") + "[RelatedTable]=@RelatedTable";
                insert.AddWithValue("@RelatedTable", RelatedTable);
                foundChange = true;
                firstColumn = false;
              }
              if (RelatedTableID != _relatedTableID) {
                insert.CommandText += (firstColumn ? "" : ",") + "[RelatedTableID]=@RelatedTableID";
                insert.AddWithValue("@RelatedTableID", RelatedTableID);
                foundChange = true;
                firstColumn = false;
              }
              if (SendMethod != _sendMethod) {
                insert.CommandText += (firstColumn ? "" : ",") + "[SendMethod]=@SendMethod";
                insert.AddWithValue("@SendMethod", System.Data.SqlDbType.VarChar, 2, EvalSqlString(false, true, SendMethod));
                foundChange = true;
                firstColumn = false;
              }
              if (SendDate != _sendDate) {
                insert.CommandText += (firstColumn ? "" : ",") + "[SendDate]=@SendDate";
                insert.AddWithValue("@SendDate", SendDate);
                foundChange = true;
                firstColumn = false;
              }
              if (SendTime != _sendTime) {
                insert.CommandText += (firstColumn ? "" : ",") + "[SendTime]=@SendTime";
                insert.AddWithValue("@SendTime", SendTime);
                foundChange = true;
                firstColumn = false;
              }
              if (SendRelatedTable != _sendRelatedTable) {
                insert.CommandText += (firstColumn ? "" : ",") + "[SendRelatedTable]=@SendRelatedTable";
                insert.AddWithValue("@SendRelatedTable", SendRelatedTable);
                foundChange = true;
                firstColumn = false;
              }
              if (SendRelatedTableID != _sendRelatedTableID) {
                insert.CommandText += (firstColumn ? "" : ",") + "[SendRelatedTableID]=@SendRelatedTableID";
                insert.AddWithValue("@SendRelatedTableID", SendRelatedTableID);
                foundChange = true;
                firstColumn = false;
              }
              if (SendAddress != _sendAddress) {
                insert.CommandText += (firstColumn ? "" : ",") + "[SendAddress]=@SendAddress";
                insert.AddWithValue("@SendAddress", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, SendAddress));
                foundChange = true;
                firstColumn = false;
              }
              if (SendTitle != _sendTitle) {
                insert.CommandText += (firstColumn ? "" : ",") + "[SendTitle]=@SendTitle";
                insert.AddWithValue("@SendTitle", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, SendTitle));
                foundChange = true;
                firstColumn = false;
              }
              if (SendMessage != _sendMessage) {
                insert.CommandText += (firstColumn ? "" : ",") + "[SendMessage]=@SendMessage";
                // The first EvalSqlString argument is true only for SendMessage and ReplyText, the
                // two columns Init reads as nullable; -1 is their parameter size, matching
                // SENDMESSAGE_SIZE and REPLYTEXT_SIZE.
                insert.AddWithValue("@SendMessage", System.Data.SqlDbType.VarChar, -1, EvalSqlString(true, true, SendMessage));
                foundChange = true;
                firstColumn = false;
              }
              if (ReplyAllowed != _replyAllowed) {
                insert.CommandText += (firstColumn ? "" : ",") + "[ReplyAllowed]=@ReplyAllowed";
                insert.AddWithValue("@ReplyAllowed", ReplyAllowed);
                foundChange = true;
                firstColumn = false;
              }
              if (ReplyDate != _replyDate) {
                insert.CommandText += (firstColumn ? "" : ",") + "[ReplyDate]=@ReplyDate";
                insert.AddWithValue("@ReplyDate", ReplyDate);
                foundChange = true;
                firstColumn = false;
              }
              if (ReplyTime != _replyTime) {
                insert.CommandText += (firstColumn ? "" : ",") + "[ReplyTime]=@ReplyTime";
                insert.AddWithValue("@ReplyTime", ReplyTime);
                foundChange = true;
                firstColumn = false;
              }
              if (ReplyText != _replyText) {
                insert.CommandText += (firstColumn ? "" : ",") + "[ReplyText]=@ReplyText";
                insert.AddWithValue("@ReplyText", System.Data.SqlDbType.VarChar, -1, EvalSqlString(true, true, ReplyText));
                foundChange = true;
                firstColumn = false;
              }
              if (Status != _status) {
                insert.CommandText += (firstColumn ? "" : ",") + "[Status]=@Status";
                insert.AddWithValue("@Status", Status);
                foundChange = true;
                firstColumn = false;
              }
              if (Completed != _completed) {
                insert.CommandText += (firstColumn ? "" : ",") + "[Completed]=@Completed";
                insert.AddWithValue("@Completed", Completed);
                foundChange = true;
                firstColumn = false;
              }
              if (TrackGatherSeqNum != _trackGatherSeqNum) {
                insert.CommandText += (firstColumn ? "" : ",") + "[TrackGatherSeqNum]=@TrackGatherSeqNum";
                insert.AddWithValue("@TrackGatherSeqNum", TrackGatherSeqNum);
                foundChange = true;
                firstColumn = false;
              }

              // The key never appears in the SET list; it only selects the row.
              insert.CommandText += " WHERE [SeqNum]=@SeqNum ";
              insert.AddWithValue("@SeqNum", SeqNum);
              // Handle opportunistic concurrency checks
              if (!LastChangedDateTime.HasValue) {
                insert.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else {
                insert.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                insert.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // With no changed column the SET list would be empty and the statement invalid, so
              // nothing is executed; PostSave still runs and ret gets no Save result.
              if (foundChange) {                                                                // Only update database if a change was found
                SqlResponse update = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(insert, 1);
                ret.AddResult("Save", update);
                if (!update.IsError) {
                  // Refresh reloads the row through Init, which updates the cache so the values
                  // just written no longer count as changes and brings in the stored audit values;
                  // Refresh's boolean result is not added to ret.
                  Refresh();
                }
              }

              PostSave(ret, skipValidation);
            }
          }
          else {                                                                                    // Do insert
            // Same order as the update branch: PreSave, validation with ModelOperation.Insert
            // unless skipped, then the SQL and PostSave only if ret has no error.
            ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(ret, skipValidation);

            if (!skipValidation) {
              val = GetDataValidator();
              ret.Validation = val.Validate(ModelOperation.Insert);
            }
            if (!ret.IsError) {
              // Every column is listed except SeqNum and the four audit columns: SeqNum comes back
              // as the identity, and the audit values appear on this object only once Refresh
              // reads the row back.
              insert.CommandText = "INSERT INTO [dbo].[NotificationSent] ([NotificationSetUpSeqNum],[SystemGenerated],[Owner],[RelatedTable],[RelatedTableID],[SendMethod],[SendDate],[SendTime],[SendRelatedTable],[SendRelatedTableID],[SendAddress],[SendTitle],[SendMessage],[ReplyAllowed],[ReplyDate],[ReplyTime],[ReplyText],[Status],[Completed],[TrackGatherSeqNum]) VALUES (@NotificationSetUpSeqNum,@SystemGenerated,@Owner,@RelatedTable,@RelatedTableID,@SendMethod,@SendDate,@SendTime,@SendRelatedTable,@SendRelatedTableID,@SendAddress,@SendTitle,@SendMessage,@ReplyAllowed,@ReplyDate,@ReplyTime,@ReplyText,@Status,@Completed,@TrackGatherSeqNum)";
              insert.AddWithValue("@NotificationSetUpSeqNum", NotificationSetUpSeqNum);
              insert.AddWithValue("@SystemGenerated", SystemGenerated);
              insert.AddWithValue("@Owner", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, Owner));
              insert.AddWithValue("@RelatedTable", RelatedTable);
              insert.AddWithValue("@RelatedTableID", RelatedTableID);
              insert.AddWithValue("@SendMethod", System.Data.SqlDbType.VarChar, 2, EvalSqlString(false, true, SendMethod));
              insert.AddWithValue("@SendDate", SendDate);
              insert.AddWithValue("@SendTime", SendTime);
              insert.AddWithValue("@SendRelatedTable", SendRelatedTable);
              insert.AddWithValue("@SendRelatedTableID", SendRelatedTableID);
              insert.AddWithValue("@SendAddress", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, SendAddress));
              insert.AddWithValue("@SendTitle", System.Data.SqlDbType.VarChar, 100, EvalSqlString(false, true, SendTitle));
              insert.AddWithValue("@SendMessage", System.Data.SqlDbType.VarChar, -1, EvalSqlString(true, true, SendMessage));
              insert.AddWithValue("@ReplyAllowed", ReplyAllowed);
              insert.AddWithValue("@ReplyDate", ReplyDate);
              insert.AddWithValue("@ReplyTime", ReplyTime);
              insert.AddWithValue("@ReplyText", System.Data.SqlDbType.VarChar, -1, EvalSqlString(true, true, ReplyText));
              insert.AddWithValue("@Status", Status);
              insert.AddWithValue("@Completed", Completed);

              insert.AddWithValue("@TrackGatherSeqNum", TrackGatherSeqNum);
              SqlResponse insertIdentity = Zenlavo.Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(insert);
              ret.AddResult("Save", insertIdentity);
              if (!insertIdentity.IsError) {
                // SeqNum must be set before Refresh, because Refresh selects the row by it; from
                // here on ExistsInDatabase is true and the next Save updates instead of inserting.
                SeqNum = insertIdentity.Identity;
                Refresh();
              }

              PostSave(ret, skipValidation);
            }
          }
        }
      }
      catch (Exception e) {
        // Exceptions are logged and added to ret instead of propagating; if none was built yet,
        // the operation is chosen from ExistsInDatabase at the moment of failure.
        LOG.Error(e);
        if (ret == null) {
          ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        }
        ret.AddResult("Save", e);
      }
      return ret;
    }
    #endregion Update

    #region Refresh
    /// <summary>
    /// Refresh this object from the database. This assumes the Primary Key field has been set and calls Init(...) if the object has been read from the database.
    /// </summary>
    public override bool Refresh() {
      // Returns false both when no row has the key and when the query throws, and the object then
      // keeps its current values; on success Init overwrites properties and cache alike,
      // discarding any unsaved edits.
      bool ret = false;
      try {
        using (SqlCommand refresh = Zenlavo.Database.DbLogon.SqlCommand) {
          refresh.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          refresh.AddWithValue("@SeqNum", SeqNum);
          using (SqlDataReader rs = refresh.ExecuteReader()) {
            if (rs.Read()) {
              Init(rs);
              ret = true;
            }
          }
        }
      }
      catch (Exception e) {
        LOG.Error(e);
        ret = false;
      }
      return ret;
    }
    #endregion Refresh

    #region Get
    /// <summary>
    /// Get an object with the specified primary key
    /// </summary>
    /// <param name="SeqNum"></param>
    static public NotificationSent Get(int SeqNum) {
      // Returns null both for a missing key and for a failed query, the failure being logged, so
      // callers cannot tell the two apart from the result.
      NotificationSent ret = null;
      try {
        using (SqlCommand get = Zenlavo.Database.DbLogon.SqlCommand) {
          get.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          get.AddWithValue("@SeqNum", SeqNum);
          using (SqlDataReader rs = get.ExecuteReader()) {
            if (rs.Read()) {
              ret = new NotificationSent(rs);
            }
          }
        }
      }
      catch (Exception e) {
        LOG.Error(e);
        ret = null;
      }
      return ret;
    }

    /// <summary>
    /// Get a list of type NotificationSent for the specified primary keys. This is functionally very similar to simply doing a query.
    /// It is provided primarily for consistency with other code and standards.
    /// </summary>
    /// <param name="SeqNum"></param>
    static public List<F.NotificationSent> Get(List<int> SeqNum) {
      // Keys with no matching row are simply absent from the result. On any exception the partial
      // list is dropped and an empty one returned, so an empty result does not distinguish a
      // failure from no matches.
      List<F.NotificationSent> ret = new List<Zenlavo.Model.Common.NotificationSent>();
      try {
        using (SqlCommand get = Zenlavo.Database.DbLogon.SqlCommand) {
          // AddSqlInClause is relied on to complete this WHERE with a condition on [SeqNum] and
          // its parameters named from @Param.
          get.CommandText = BASE_QUERY + "WHERE ";

          Zenlavo.Utility.SqlHelper.AddSqlInClause(get, "@Param", "[SeqNum]", SeqNum, false);

          using (SqlDataReader rs = get.ExecuteReader()) {
            while (rs.Read()) {
              ret.Add(new F.NotificationSent(rs));
            }
          }
        }
      }
      catch (Exception e) {
        LOG.Error(e);
        ret = new List<Zenlavo.Model.Common.NotificationSent>();
      }
      return ret;
    }
    #endregion Get

    #region ResetFromCached
    /// <summary>
    /// Reset the internal state of the object to the last value read from the database.
    /// </summary>
    public void ResetFromCached() {
      // Copying the cached fields back makes the object report no changes to Save; this undoes
      // edits made through the properties, including a Merge, back to the last load, save or copy.
      SeqNum = _seqNum;
      NotificationSetUpSeqNum = _notificationSetUpSeqNum;
      SystemGenerated = _systemGenerated;
      Owner = _owner;
      RelatedTable = _relatedTable;
      RelatedTableID = _relatedTableID;
      SendMethod = _sendMethod;
      SendDate = _sendDate;
      SendTime = _sendTime;
      SendRelatedTable = _sendRelatedTable;
      SendRelatedTableID = _sendRelatedTableID;
      SendAddress = _sendAddress;
      SendTitle = _sendTitle;
      SendMessage = _sendMessage;
      ReplyAllowed = _replyAllowed;
      ReplyDate = _replyDate;
      ReplyTime = _replyTime;
      ReplyText = _replyText;
      Status = _status;
      Completed = _completed;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
      TrackGatherSeqNum = _trackGatherSeqNum;
    }
    #endregion ResetFromCached

    #region Delete
    /// <summary>
    /// Delete this object
    /// </summary>
    /// <param name="skipValidation">Indicates we should bypass validation. USE WITH CAUTION! To be safe do _not_ use.</param>
    public override OperationResponseList Delete(bool skipValidation = false) {
      // ret is created before the try, so it exists even if an exception occurs; validation runs
      // with ModelOperation.Delete unless skipped, and any error stops the delete.
      OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator        val = null;
      try {
        using (SqlCommand delete = Zenlavo.Database.DbLogon.SqlCommand) {
          // Do validation, if not skipping it
          if (!skipValidation) {
            val = GetDataValidator();
            ret.Validation = val.Validate(ModelOperation.Delete);
          }

          if (!ret.IsError) {
            // The row is deleted by key alone, with no LastChangedDateTime condition as Save uses.
            delete.CommandText = "DELETE FROM [dbo].[NotificationSent] WHERE [SeqNum]=@SeqNum";
            delete.AddWithValue("@SeqNum", SeqNum);
            SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting(delete);
            ret.AddResult("Delete", sqlResponse);

            // PostDelete runs once the statement has been attempted and before its outcome is
            // checked, so it is called for failed deletes too.
            PostDelete(ret);

            // On success only the key and the audit values are cleared, in property and cache; the
            // other fields keep their data, so a later Save would insert it as a new row.
            if (!sqlResponse.IsError) {                                                             // Successfully deleted, so reset local values
              // Reset this object
              SeqNum = _seqNum = 0;
              InsertedBy = _insertedBy = "";
              InsertedDateTime = _insertedDateTime = null;
              LastChangedBy = _lastChangedBy = "";
              LastChangedDateTime = _lastChangedDateTime = null;
            }
          }
        }
      }
      catch (Exception e) {
        LOG.Error(e);
        ret.AddResult("Delete", e);
      }

      return ret;
    }
    #endregion Delete
    #endregion Database Interactions

    #region Utility Functions
    /// <summary>
    /// Render this object to a string
    /// </summary>
    public override String ToString() {
      // Returns the type name only, with no key or field values.
      return "NotificationSent";
    }

    /// <summary>
    /// Indicates whether the specified object is equal to the current object
    /// </summary>
    /// <param name="obj"></param>
    public override bool Equals(Object obj) {
      // Equality rests on the key alone: objects with the same SeqNum are equal whatever their
      // other values, and any two unsaved objects, both with key 0, are equal too.
      return obj != null && obj is NotificationSent && ((NotificationSent)obj).SeqNum == SeqNum;
    }

    /// <summary>
    /// Returns a hash code that corresponds to the whole of this object
    /// </summary>
    public override int GetHashCode() {
      // Hashes only SeqNum, in step with Equals; because SeqNum changes on insert and on
      // successful delete, the hash changes at those points too, which matters for an object held
      // in a hash-based collection at the time.
      return SeqNum.GetHashCode();
    }
    #endregion Utility Functions
  }
}
