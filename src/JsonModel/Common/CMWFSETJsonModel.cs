/*
 * Converts a CMWFSET domain record to and from a Json.NET shape. The public constructor copies
 * every field of a record over the private constructor's defaults, and ToJsonModel applies it to
 * each element of a list. GenerateModel loads the stored record with the same WFSetID, or makes a
 * new one, and writes every field back. Unlike the other two models in this document, Status
 * passes through unchanged and there is no viewing-rights field. Equals and GetHashCode use
 * WFSetID alone.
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
  public class CMWFSETJsonModel
  {
    /// <summary>
    /// Json.NET calls this constructor and then sets only the properties found in the JSON, so
    /// absent ones keep these defaults: empty strings, zeros, false and null dates, times and
    /// timestamps.
    /// </summary>
    [JsonConstructor]
    private CMWFSETJsonModel()
    {
      this.WFSetID = 0;
      this.DateCreated = null;
      this.TimeCreated = null;
      this.CreatedBy = "";
      this.DateEdited = null;
      this.TimeEdited = null;
      this.EditedBy = "";
      this.Status = false;
      this.RelatedTable = false;
      this.RelatedTableType = "";
      this.RecordSpecificTable = false;
      this.RecordSpecificID = 0;
      this.State = "";
      this.ActionType = "";
      this.Action = "";
      this.ReportID = 0;
      this.LeadDateToUse = false;
      this.LeadDays = 0;
      this.AssignedTo = "";
      this.AttachFile = "";
      this.Details = "";
      this.OutcomeRecordType = "";
      this.AutoGenerate = false;
      this.InsertedBy = "";
      this.InsertedDateTime = null;
      this.LastChangedBy = "";
      this.LastChangedDateTime = null;
    }

    /// <summary>
    /// A null record leaves the instance holding only the defaults above, which is what a null
    /// element in ToJsonModel's input turns into.
    /// </summary>
    public CMWFSETJsonModel(ZENLAVO_Model.CMWFSET cmwfset)
      : this()
    {
      if(cmwfset != null)
      {
        this.WFSetID = cmwfset.WFSetID;
        this.DateCreated = cmwfset.DateCreated;
        this.TimeCreated = cmwfset.TimeCreated;
        this.CreatedBy = cmwfset.CreatedBy;
        this.DateEdited = cmwfset.DateEdited;
        this.TimeEdited = cmwfset.TimeEdited;
        this.EditedBy = cmwfset.EditedBy;
        // Status is copied as is in both directions; nothing in this class inverts it into an
        // Active flag.
        this.Status = cmwfset.Status;
        this.RelatedTable = cmwfset.RelatedTable;
        this.RelatedTableType = cmwfset.RelatedTableType;
        this.RecordSpecificTable = cmwfset.RecordSpecificTable;
        this.RecordSpecificID = cmwfset.RecordSpecificID;
        this.State = cmwfset.State;
        this.ActionType = cmwfset.ActionType;
        this.Action = cmwfset.Action;
        this.ReportID = cmwfset.ReportID;
        this.LeadDateToUse = cmwfset.LeadDateToUse;
        this.LeadDays = cmwfset.LeadDays;
        this.AssignedTo = cmwfset.AssignedTo;
        this.AttachFile = cmwfset.AttachFile;
        this.Details = cmwfset.Details;
        this.OutcomeRecordType = cmwfset.OutcomeRecordType;
        this.AutoGenerate = cmwfset.AutoGenerate;
        this.InsertedBy = cmwfset.InsertedBy;
        this.InsertedDateTime = cmwfset.InsertedDateTime;
        this.LastChangedBy = cmwfset.LastChangedBy;
        this.LastChangedDateTime = cmwfset.LastChangedDateTime;
      }
    }

    /// <summary>
    /// WFSetID is both the identity compared by Equals and the key that GenerateModel passes to
    /// CMWFSET.Get.
    /// </summary>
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

    [JsonProperty]
    public bool Status { get; set; }

    [JsonProperty]
    public bool RelatedTable { get; set; }

    [JsonProperty]
    public string RelatedTableType { get; set; }

    [JsonProperty]
    public bool RecordSpecificTable { get; set; }

    [JsonProperty]
    public int RecordSpecificID { get; set; }

    [JsonProperty]
    public string State { get; set; }

    [JsonProperty]
    public string ActionType { get; set; }

    [JsonProperty]
    public string Action { get; set; }

    [JsonProperty]
    public int ReportID { get; set; }

    [JsonProperty]
    public bool LeadDateToUse { get; set; }

    [JsonProperty]
    public int LeadDays { get; set; }

    [JsonProperty]
    public string AssignedTo { get; set; }

    [JsonProperty]
    public string AttachFile { get; set; }

    [JsonProperty]
    public string Details { get; set; }

    [JsonProperty]
    public string OutcomeRecordType { get; set; }

    [JsonProperty]
    public bool AutoGenerate { get; set; }

    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// When CMWFSET.Get finds a record for WFSetID, that record is updated; otherwise a new CMWFSET
    /// is filled. Every property, including the created and edited dates, times and names, is
    /// written from the JSON. A JSON body that omits one of them therefore writes the private
    /// constructor's default, such as null or an empty string, over the stored value.
    /// </summary>
    public ZENLAVO_Model.CMWFSET GenerateModel()
    {
      var model = ZENLAVO_Model.CMWFSET.Get(this.WFSetID) ?? new ZENLAVO_Model.CMWFSET();

      model.WFSetID = this.WFSetID;
      model.DateCreated = this.DateCreated;
      model.TimeCreated = this.TimeCreated;
      model.CreatedBy = this.CreatedBy;
      model.DateEdited = this.DateEdited;
      model.TimeEdited = this.TimeEdited;
      model.EditedBy = this.EditedBy;
      model.Status = this.Status;
      model.RelatedTable = this.RelatedTable;
      model.RelatedTableType = this.RelatedTableType;
      model.RecordSpecificTable = this.RecordSpecificTable;
      model.RecordSpecificID = this.RecordSpecificID;
      model.State = this.State;
      model.ActionType = this.ActionType;
      model.Action = this.Action;
      model.ReportID = this.ReportID;
      model.LeadDateToUse = this.LeadDateToUse;
      model.LeadDays = this.LeadDays;
      model.AssignedTo = this.AssignedTo;
      model.AttachFile = this.AttachFile;
      model.Details = this.Details;
      model.OutcomeRecordType = this.OutcomeRecordType;
      model.AutoGenerate = this.AutoGenerate;
      model.InsertedBy = this.InsertedBy;
      model.InsertedDateTime = this.InsertedDateTime;
      model.LastChangedBy = this.LastChangedBy;
      model.LastChangedDateTime = this.LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "CMWFSETJsonModel";
    }

    /// <summary>
    /// Only WFSetID is compared, so two instances that differ in every other field are still equal
    /// when their WFSetID matches, for example both 0.
    /// </summary>
    public override bool Equals(object obj)
    {
      return (obj != null && obj is CMWFSETJsonModel && ((CMWFSETJsonModel)obj).WFSetID == this.WFSetID);
    }

    /// <summary>
    /// Uses the same key as Equals so that equal instances hash alike.
    /// </summary>
    public override int GetHashCode()
    {
      return this.WFSetID.GetHashCode();
    }

    /// <summary>
    /// Returns an empty list, not null, when the input is null; each element, null ones included,
    /// becomes one instance in the same order.
    /// </summary>
    public static List<CMWFSETJsonModel> ToJsonModel(List<ZENLAVO_Model.CMWFSET> models)
    {
      var list = new List<CMWFSETJsonModel>();

      if(models != null)
        foreach(var model in models)
          list.Add(new CMWFSETJsonModel(model));

      return list;
    }
  }
}
