/*
 * Converts a CMWRKFLW domain record to and from a Json.NET shape. The public constructor copies a
 * record over the private constructor's defaults and reshapes three fields: WorkflowID becomes
 * SeqNum, Status is inverted into Active, and stored viewing rights and related table are mapped
 * to enums by helpers. ToJsonModel applies this to a list. GenerateModel loads the stored record
 * with the same SeqNum, or makes a new one, and reverses each mapping while writing the JSON
 * values back. Equality and hashing depend on SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using ZENLAVO_Model = Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class CMWRKFLWJsonModel
  {
    /// <summary>
    /// Json.NET calls this constructor before setting the properties present in the JSON, so
    /// omitted ones keep these defaults, including Public viewing rights and an Unknown related
    /// table.
    /// </summary>
    [JsonConstructor]
    private CMWRKFLWJsonModel()
    {
      this.SeqNum = 0;
      this.WFSetID = 0;
      this.DateCreated = null;
      this.TimeCreated = null;
      this.CreatedBy = "";
      this.DateEdited = null;
      this.TimeEdited = null;
      this.EditedBy = "";
      this.ViewingRights = ViewingRights.Public;
      this.Active = false;
      this.RelatedTable = SourceDestinationTable.Unknown;
      this.RelatedTableID = 0;
      this.ActionType = "";
      this.Action = "";
      this.ReportID = 0;
      this.LeadDateToUse = false;
      this.LeadDate = null;
      this.OutcomeTable = false;
      this.OutcomeTableID = 0;
      this.ActionDate = null;
      this.DueDate = null;
      this.Completed = false;
      this.Priority = false;
      this.AssignedTo = "";
      this.AssignedToStatus = false;
      this.Details = "";
      this.Reminder = false;
      this.ReminderDate = null;
      this.ReminderTime = null;
      this.AttachFile = "";
      this.OutcomeRecordType = "";
      this.SecondRelatedTable = false;
      this.SecondRelatedTableID = 0;
      this.InsertedBy = "";
      this.InsertedDateTime = null;
      this.LastChangedBy = "";
      this.LastChangedDateTime = null;
    }

    /// <summary>
    /// A null record is accepted and produces an instance holding only the defaults above;
    /// ToJsonModel relies on this for null list elements.
    /// </summary>
    public CMWRKFLWJsonModel(ZENLAVO_Model.CMWRKFLW cmwrkflw)
      : this()
    {
      if(cmwrkflw != null)
      {
        // SeqNum carries WorkflowID; GenerateModel writes it back to WorkflowID and also uses it
        // as the lookup key.
        this.SeqNum = cmwrkflw.WorkflowID;
        this.WFSetID = cmwrkflw.WFSetID;
        this.DateCreated = cmwrkflw.DateCreated;
        this.TimeCreated = cmwrkflw.TimeCreated;
        this.CreatedBy = cmwrkflw.CreatedBy;
        this.DateEdited = cmwrkflw.DateEdited;
        this.TimeEdited = cmwrkflw.TimeEdited;
        this.EditedBy = cmwrkflw.EditedBy;
        // Stored viewing rights are mapped to the enum here and back with GetViewingRightsByte in
        // GenerateModel, so the two helper calls must stay inverses.
        this.ViewingRights = ViewingRightsHelper.GetViewingRights(cmwrkflw.ViewingRights);
        // Active is the negation of Status: Status true arrives as Active false, and GenerateModel
        // negates again, so a round trip restores Status true.
        this.Active = !cmwrkflw.Status;
        // SourceDestinationHelper.Get maps the stored related-table value to
        // SourceDestinationTable. GenerateModel calls an overload of the same name, taking the
        // enum, to map it back.
        this.RelatedTable = SourceDestinationHelper.Get(cmwrkflw.RelatedTable);
        this.RelatedTableID = cmwrkflw.RelatedTableID;
        this.ActionType = cmwrkflw.ActionType;
        this.Action = cmwrkflw.Action;
        this.ReportID = cmwrkflw.ReportID;
        this.LeadDateToUse = cmwrkflw.LeadDateToUse;
        this.LeadDate = cmwrkflw.LeadDate;
        this.OutcomeTable = cmwrkflw.OutcomeTable;
        this.OutcomeTableID = cmwrkflw.OutcomeTableID;
        this.ActionDate = cmwrkflw.ActionDate;
        this.DueDate = cmwrkflw.DueDate;
        this.Completed = cmwrkflw.Completed;
        this.Priority = cmwrkflw.Priority;
        this.AssignedTo = cmwrkflw.AssignedTo;
        this.AssignedToStatus = cmwrkflw.AssignedToStatus;
        this.Details = cmwrkflw.Details;
        this.Reminder = cmwrkflw.Reminder;
        this.ReminderDate = cmwrkflw.ReminderDate;
        this.ReminderTime = cmwrkflw.ReminderTime;
        this.AttachFile = cmwrkflw.AttachFile;
        this.OutcomeRecordType = cmwrkflw.OutcomeRecordType;
        this.SecondRelatedTable = cmwrkflw.SecondRelatedTable;
        this.SecondRelatedTableID = cmwrkflw.SecondRelatedTableID;
        this.InsertedBy = cmwrkflw.InsertedBy;
        this.InsertedDateTime = cmwrkflw.InsertedDateTime;
        this.LastChangedBy = cmwrkflw.LastChangedBy;
        this.LastChangedDateTime = cmwrkflw.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }

    [JsonProperty]
    public int WFSetID { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DateCreated { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time TimeCreated { get; set; }

    [JsonProperty]
    public string CreatedBy { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DateEdited { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time TimeEdited { get; set; }

    [JsonProperty]
    public string EditedBy { get; set; }

    /// <summary>
    /// The converter is given Public, the same value the private constructor assigns as the
    /// default.
    /// </summary>
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Public)]
    public ViewingRights ViewingRights { get; set; }

    [JsonProperty]
    public bool Active { get; set; }

    /// <summary>
    /// The converter is given Unknown, matching the default that the private constructor assigns to
    /// RelatedTable.
    /// </summary>
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
    public SourceDestinationTable RelatedTable { get; set; }

    [JsonProperty]
    public int RelatedTableID { get; set; }

    [JsonProperty]
    public string ActionType { get; set; }

    [JsonProperty]
    public string Action { get; set; }

    [JsonProperty]
    public int ReportID { get; set; }

    [JsonProperty]
    public bool LeadDateToUse { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date LeadDate { get; set; }

    [JsonProperty]
    public bool OutcomeTable { get; set; }

    [JsonProperty]
    public int OutcomeTableID { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date ActionDate { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DueDate { get; set; }

    [JsonProperty]
    public bool Completed { get; set; }

    [JsonProperty]
    public bool Priority { get; set; }

    [JsonProperty]
    public string AssignedTo { get; set; }

    [JsonProperty]
    public bool AssignedToStatus { get; set; }

    [JsonProperty]
    public string Details { get; set; }

    [JsonProperty]
    public bool Reminder { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date ReminderDate { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time ReminderTime { get; set; }

    [JsonProperty]
    public string AttachFile { get; set; }

    [JsonProperty]
    public string OutcomeRecordType { get; set; }

    [JsonProperty]
    public bool SecondRelatedTable { get; set; }

    [JsonProperty]
    public int SecondRelatedTableID { get; set; }

    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// CMWRKFLW.Get is tried with SeqNum, so an existing record is updated in place; if Get returns
    /// null, a new CMWRKFLW is filled. DateCreated, TimeCreated, CreatedBy, DateEdited and
    /// TimeEdited are not assigned, so a loaded record keeps its stored values for them.
    /// </summary>
    public ZENLAVO_Model.CMWRKFLW GenerateModel()
    {
      var model = ZENLAVO_Model.CMWRKFLW.Get(this.SeqNum) ?? new ZENLAVO_Model.CMWRKFLW();

      model.WorkflowID = this.SeqNum;
      model.WFSetID = this.WFSetID;
      // EditedBy is taken from the JSON even though DateEdited and TimeEdited are left as stored,
      // so an update can change the editor's name without changing the edit date and time.
      model.EditedBy = this.EditedBy;
      model.ViewingRights = ViewingRightsHelper.GetViewingRightsByte(this.ViewingRights);
      model.Status = ! this.Active;
      // Reverses the constructor's mapping, turning the enum back into the value the domain record
      // stores.
      model.RelatedTable = SourceDestinationHelper.Get(this.RelatedTable);
      model.RelatedTableID = this.RelatedTableID;
      model.ActionType = this.ActionType;
      model.Action = this.Action;
      model.ReportID = this.ReportID;
      model.LeadDateToUse = this.LeadDateToUse;
      model.LeadDate = this.LeadDate;
      model.OutcomeTable = this.OutcomeTable;
      model.OutcomeTableID = this.OutcomeTableID;
      model.ActionDate = this.ActionDate;
      model.DueDate = this.DueDate;
      model.Completed = this.Completed;
      model.Priority = this.Priority;
      model.AssignedTo = this.AssignedTo;
      model.AssignedToStatus = this.AssignedToStatus;
      model.Details = this.Details;
      model.Reminder = this.Reminder;
      model.ReminderDate = this.ReminderDate;
      model.ReminderTime = this.ReminderTime;
      model.AttachFile = this.AttachFile;
      model.OutcomeRecordType = this.OutcomeRecordType;
      model.SecondRelatedTable = this.SecondRelatedTable;
      model.SecondRelatedTableID = this.SecondRelatedTableID;
      model.InsertedBy = this.InsertedBy;
      model.InsertedDateTime = this.InsertedDateTime;
      model.LastChangedBy = this.LastChangedBy;
      model.LastChangedDateTime = this.LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "CMWRKFLWJsonModel";
    }

    /// <summary>
    /// Only SeqNum is compared, so two unsaved instances both at SeqNum 0 are equal even when their
    /// other fields differ.
    /// </summary>
    public override bool Equals(object obj)
    {
      return (obj != null && obj is CMWRKFLWJsonModel && ((CMWRKFLWJsonModel)obj).SeqNum == this.SeqNum);
    }

    /// <summary>
    /// Hashes the same key that Equals compares, so equal instances always share a hash code.
    /// </summary>
    public override int GetHashCode()
    {
      return this.SeqNum.GetHashCode();
    }

    /// <summary>
    /// A null list gives an empty list rather than null; every element, null ones included, becomes
    /// one instance in input order.
    /// </summary>
    public static List<CMWRKFLWJsonModel> ToJsonModel(List<ZENLAVO_Model.CMWRKFLW> models)
    {
      var list = new List<CMWRKFLWJsonModel>();

      if(models != null)
        foreach(var model in models)
          list.Add(new CMWRKFLWJsonModel(model));

      return list;
    }
  }
}
