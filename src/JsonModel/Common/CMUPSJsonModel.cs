/*
 * Converts a CMUPS domain record to and from a shape that Json.NET can serialize. The public
 * constructor starts from the private constructor's defaults, then copies each field from a
 * record. On the way it flips Status into Active and maps the stored viewing-rights value to the
 * ViewingRights enum; ToJsonModel does the same for a whole list. On the way back, GenerateModel
 * loads the stored record with the same SeqNum, or starts a new one, and writes the JSON values
 * over it. Equals and GetHashCode rest on SeqNum alone.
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
  public class CMUPSJsonModel
  {
    /// <summary>
    /// Json.NET calls this parameterless constructor when deserializing and then sets only the
    /// properties present in the JSON. Any property the JSON omits keeps the default set here:
    /// empty strings, zeros, false, null dates and times, and Public viewing rights.
    /// </summary>
    [JsonConstructor]
    private CMUPSJsonModel()
    {
      this.SeqNum = 0;
      this.DateCreated = null;
      this.CreatedBy = "";
      this.DateEdited = null;
      this.EditedBy = "";
      this.ViewingRights = ViewingRights.Public;
      this.CusSeqNum = 0;
      this.Active = false;
      this.Details = "";
      this.Salesperson = "";
      this.Completed = false;
      this.PotentialSale = 0;
      this.TimeCreated = null;
      this.TimeEdited = null;
      this.UpType = 0;
      this.ReturnVisit = false;
      this.FollowUp = false;
      this.FollowUpDate = null;
      this.FollowUpTime = null;
      this.InterestLevel = false;
      this.LocationID = 0;
      this.AdSourceID = 0;
      this.PromoID = 0;
      this.Lost = false;
      this.AssignedToStatus = false;
      this.DueDate = null;
      this.LMSID = "";
      this.LeadDetails = "";
      this.InsertedBy = "";
      this.InsertedDateTime = null;
      this.LastChangedBy = "";
      this.LastChangedDateTime = null;
    }

    /// <summary>
    /// A null record is accepted and yields an instance that holds only the private constructor's
    /// defaults, which is what ToJsonModel produces for a null list element.
    /// </summary>
    public CMUPSJsonModel(ZENLAVO_Model.CMUPS cmups)
      : this()
    {
      if(cmups != null)
      {
        // SeqNum carries the record's UpID; GenerateModel writes it back to UpID and also uses it
        // as the lookup key.
        this.SeqNum = cmups.UpID;
        this.DateCreated = cmups.DateCreated;
        this.CreatedBy = cmups.CreatedBy;
        this.DateEdited = cmups.DateEdited;
        this.EditedBy = cmups.EditedBy;
        // The record stores viewing rights as a raw value that the helper maps to the enum, and
        // GenerateModel maps it back with GetViewingRightsByte, so the two helper calls must stay
        // inverses of each other.
        this.ViewingRights = ViewingRightsHelper.GetViewingRights(cmups.ViewingRights);
        this.CusSeqNum = cmups.CusSeqNum;
        // Active is the negation of Status, so a record with Status false is sent as Active true.
        // GenerateModel negates it again, so a round trip leaves Status unchanged.
        this.Active = !cmups.Status;
        this.Details = cmups.Details;
        this.Salesperson = cmups.Salesperson;
        this.Completed = cmups.Completed;
        this.PotentialSale = cmups.PotentialSale;
        this.TimeCreated = cmups.TimeCreated;
        this.TimeEdited = cmups.TimeEdited;
        this.UpType = cmups.UpType;
        this.ReturnVisit = cmups.ReturnVisit;
        this.FollowUp = cmups.FollowUp;
        this.FollowUpDate = cmups.FollowUpDate;
        this.FollowUpTime = cmups.FollowUpTime;
        this.InterestLevel = cmups.InterestLevel;
        this.LocationID = cmups.LocationID;
        this.AdSourceID = cmups.AdSourceID;
        this.PromoID = cmups.PromoID;
        this.Lost = cmups.Lost;
        this.AssignedToStatus = cmups.AssignedToStatus;
        this.DueDate = cmups.DueDate;
        this.LMSID = cmups.LMSID;
        this.LeadDetails = cmups.LeadDetails;
        this.InsertedBy = cmups.InsertedBy;
        this.InsertedDateTime = cmups.InsertedDateTime;
        this.LastChangedBy = cmups.LastChangedBy;
        this.LastChangedDateTime = cmups.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DateCreated { get; set; }

    [JsonProperty]
    public string CreatedBy { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DateEdited { get; set; }

    [JsonProperty]
    public string EditedBy { get; set; }

    /// <summary>
    /// The enum converter is given Public, the same value the private constructor uses as the
    /// default.
    /// </summary>
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Public)]
    public ViewingRights ViewingRights { get; set; }

    [JsonProperty]
    public int CusSeqNum { get; set; }

    [JsonProperty]
    public bool Active { get; set; }

    [JsonProperty]
    public string Details { get; set; }

    [JsonProperty]
    public string Salesperson { get; set; }

    [JsonProperty]
    public bool Completed { get; set; }

    [JsonProperty]
    public double PotentialSale { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time TimeCreated { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time TimeEdited { get; set; }

    [JsonProperty]
    public int UpType { get; set; }

    [JsonProperty]
    public bool ReturnVisit { get; set; }

    [JsonProperty]
    public bool FollowUp { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date FollowUpDate { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time FollowUpTime { get; set; }

    [JsonProperty]
    public bool InterestLevel { get; set; }

    [JsonProperty]
    public int LocationID { get; set; }

    [JsonProperty]
    public int AdSourceID { get; set; }

    [JsonProperty]
    public int PromoID { get; set; }

    [JsonProperty]
    public bool Lost { get; set; }

    [JsonProperty]
    public bool AssignedToStatus { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DueDate { get; set; }

    [JsonProperty]
    public string LMSID { get; set; }

    [JsonProperty]
    public string LeadDetails { get; set; }

    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// CMUPS.Get is tried first with SeqNum, so an existing record is updated in place. If Get
    /// returns null, a new CMUPS is filled instead, and UpID is set to SeqNum either way.
    /// </summary>
    public ZENLAVO_Model.CMUPS GenerateModel()
    {
      var model = ZENLAVO_Model.CMUPS.Get(this.SeqNum) ?? new ZENLAVO_Model.CMUPS();

      // DateCreated, CreatedBy, DateEdited, EditedBy, TimeCreated and TimeEdited are not assigned
      // here. A loaded record therefore keeps its stored values for them, and a new record keeps
      // whatever CMUPS starts with, regardless of what the JSON carried.
      model.UpID = this.SeqNum;
      model.ViewingRights = ViewingRightsHelper.GetViewingRightsByte(this.ViewingRights);
      model.CusSeqNum = this.CusSeqNum;
      model.Status = !this.Active;
      model.Details = this.Details;
      model.Salesperson = this.Salesperson;
      model.Completed = this.Completed;
      model.PotentialSale = this.PotentialSale;
      model.UpType = this.UpType;
      model.ReturnVisit = this.ReturnVisit;
      model.FollowUp = this.FollowUp;
      model.FollowUpDate = this.FollowUpDate;
      model.FollowUpTime = this.FollowUpTime;
      model.InterestLevel = this.InterestLevel;
      model.LocationID = this.LocationID;
      model.AdSourceID = this.AdSourceID;
      model.PromoID = this.PromoID;
      model.Lost = this.Lost;
      model.AssignedToStatus = this.AssignedToStatus;
      model.DueDate = this.DueDate;
      model.LMSID = this.LMSID;
      model.LeadDetails = this.LeadDetails;
      model.InsertedBy = this.InsertedBy;
      model.InsertedDateTime = this.InsertedDateTime;
      model.LastChangedBy = this.LastChangedBy;
      model.LastChangedDateTime = this.LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "CMUPSJsonModel";
    }

    /// <summary>
    /// Only SeqNum is compared, so two instances with different fields but the same SeqNum are
    /// equal, and so are two instances both left at SeqNum 0.
    /// </summary>
    public override bool Equals(object obj)
    {
      return (obj != null && obj is CMUPSJsonModel && ((CMUPSJsonModel)obj).SeqNum == this.SeqNum);
    }

    /// <summary>
    /// Hashes the same single key that Equals compares, keeping equal instances on equal hash
    /// codes.
    /// </summary>
    public override int GetHashCode()
    {
      return this.SeqNum.GetHashCode();
    }

    /// <summary>
    /// Elements are converted in order. A null list gives an empty list rather than null, and null
    /// elements become default instances.
    /// </summary>
    public static List<CMUPSJsonModel> ToJsonModel(List<ZENLAVO_Model.CMUPS> models)
    {
      var list = new List<CMUPSJsonModel>();

      if(models != null)
        foreach(var model in models)
          list.Add(new CMUPSJsonModel(model));

      return list;
    }
  }
}
