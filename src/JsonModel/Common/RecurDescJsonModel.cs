/*
 * Carries a RecurDesc record, a description with a Default flag plus audit fields, to and from
 * JSON. Instances come from the public constructor or from Newtonsoft.Json through the private
 * one, and GenerateModel copies them back onto the RecurDesc that RecurDesc.Get returns for
 * SeqNum, or onto a new one. Identity rests on SeqNum alone.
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
  public class RecurDescJsonModel
  {
    /// <summary>
    /// Newtonsoft.Json deserializes through this constructor, so an omitted Default stays false and
    /// an omitted Description stays empty.
    /// </summary>
    [JsonConstructor]
    private RecurDescJsonModel()
    {
      SeqNum = 0;
      Description = "";
      Default = false;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// The defaults run first, so a null source leaves them in place. A non-null source has every
    /// field copied over them.
    /// </summary>
    public RecurDescJsonModel(RecurDesc recurdesc) : this()
    {
      if (recurdesc != null)
      {
        SeqNum = recurdesc.SeqNum;
        Description = recurdesc.Description;
        Default = recurdesc.Default;
        InsertedBy = recurdesc.InsertedBy;
        InsertedDateTime = recurdesc.InsertedDateTime;
        LastChangedBy = recurdesc.LastChangedBy;
        LastChangedDateTime = recurdesc.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }
    [JsonProperty]
    public string Description { get; set; }
    [JsonProperty]
    public bool Default { get; set; }
    [JsonProperty]
    public string InsertedBy { get; set; }
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// All seven fields are overwritten, so the Default flag and the audit values from JSON replace
    /// whatever the found record held.
    /// </summary>
    public RecurDesc GenerateModel()
    {
      RecurDesc model = RecurDesc.Get(SeqNum);
      if (model == null)
      {
        model = new RecurDesc();
      }

      model.SeqNum = SeqNum;
      model.Description = Description;
      model.Default = Default;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "RecurDescJsonModel";
    }

    /// <summary>
    /// Equality and the hash compare SeqNum only, not Description.
    /// </summary>
    public override bool Equals(object obj) => obj != null && obj is RecurDescJsonModel && ((RecurDescJsonModel)obj).SeqNum == SeqNum;

    public override int GetHashCode() => SeqNum.GetHashCode();

    /// <summary>
    /// A null list gives an empty list, and a null element gives a default entry.
    /// </summary>
    public static List<RecurDescJsonModel> ToJsonModel(List<RecurDesc> models)
    {
      List<RecurDescJsonModel> jsonmodels = new List<RecurDescJsonModel>();
      if (models != null)
      {
        foreach (RecurDesc model in models)
        {
          jsonmodels.Add(new RecurDescJsonModel(model));
        }
      }
      return jsonmodels;
    }

  }
}
