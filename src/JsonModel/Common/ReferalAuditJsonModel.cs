/*
 * Carries a ReferalAudit record to and from JSON: a person ID, two invoice numbers, a related ID,
 * an Action flag, a creation date and audit fields. A ReferalAudit comes in through the public
 * constructor, or Newtonsoft.Json builds an instance through the private constructor.
 * GenerateModel writes every field onto the ReferalAudit that ReferalAudit.Get returns for SeqNum,
 * or onto a new one. Equals and GetHashCode use SeqNum only, and ToJsonModel converts lists.
 */
using System;
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class ReferalAuditJsonModel
  {
    /// <summary>
    /// Newtonsoft.Json deserializes through this constructor, so missing fields keep these values.
    /// The IDs start at 0, Action starts false, and Date_Created and the audit timestamps start
    /// null.
    /// </summary>
    [JsonConstructor]
    private ReferalAuditJsonModel()
    {
      SeqNum = 0;
      PersonID = 0;
      PInv_Num = "";
      RelatedInv_Num = "";
      RelatedID = 0;
      Action = false;
      Date_Created = null;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// The this() call sets the defaults before the null check, so a null ReferalAudit yields a
    /// default instance rather than an exception.
    /// </summary>
    public ReferalAuditJsonModel(ReferalAudit referalaudit) : this()
    {
      if (referalaudit != null)
      {
        SeqNum = referalaudit.SeqNum;
        PersonID = referalaudit.PersonID;
        PInv_Num = referalaudit.PInv_Num;
        RelatedInv_Num = referalaudit.RelatedInv_Num;
        RelatedID = referalaudit.RelatedID;
        Action = referalaudit.Action;
        Date_Created = referalaudit.Date_Created;
        InsertedBy = referalaudit.InsertedBy;
        InsertedDateTime = referalaudit.InsertedDateTime;
        LastChangedBy = referalaudit.LastChangedBy;
        LastChangedDateTime = referalaudit.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }
    /// <summary>
    /// PersonID and RelatedID are plain ints copied both ways. This class does not check that
    /// either one refers to an existing record.
    /// </summary>
    [JsonProperty]
    public int PersonID { get; set; }
    [JsonProperty]
    public string PInv_Num { get; set; }
    [JsonProperty]
    public string RelatedInv_Num { get; set; }
    [JsonProperty]
    public int RelatedID { get; set; }
    [JsonProperty]
    public bool Action { get; set; }
    /// <summary>
    /// Date_Created uses the model's Date type, so it needs ZenlavoDateConverter.
    /// </summary>
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Zenlavo.Model.Types.Date Date_Created { get; set; }
    [JsonProperty]
    public string InsertedBy { get; set; }
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// Every field is assigned, Date_Created and the audit values included, so a found record takes
    /// all of this instance's values. When Get returns null, the caller gets a new object holding
    /// them.
    /// </summary>
    public ReferalAudit GenerateModel()
    {
      ReferalAudit model = ReferalAudit.Get(SeqNum);
      if (model == null)
      {
        model = new ReferalAudit();
      }

      model.SeqNum = SeqNum;
      model.PersonID = PersonID;
      model.PInv_Num = PInv_Num;
      model.RelatedInv_Num = RelatedInv_Num;
      model.RelatedID = RelatedID;
      model.Action = Action;
      model.Date_Created = Date_Created;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "ReferalAuditJsonModel";
    }

    /// <summary>
    /// Records with equal SeqNum compare equal even if PersonID or Action differ.
    /// </summary>
    public override bool Equals(object obj) => obj != null && obj is ReferalAuditJsonModel && ((ReferalAuditJsonModel)obj).SeqNum == SeqNum;

    public override int GetHashCode() => SeqNum.GetHashCode();

    /// <summary>
    /// A null list gives an empty list, and a null element gives an entry of defaults.
    /// </summary>
    public static List<ReferalAuditJsonModel> ToJsonModel(List<ReferalAudit> models)
    {
      List<ReferalAuditJsonModel> jsonmodels = new List<ReferalAuditJsonModel>();
      if (models != null)
      {
        foreach (ReferalAudit model in models)
        {
          jsonmodels.Add(new ReferalAuditJsonModel(model));
        }
      }
      return jsonmodels;
    }

  }
}
