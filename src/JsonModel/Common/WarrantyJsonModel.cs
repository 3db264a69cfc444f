/*
 * Carries a warranty, meaning a key, a description and audit fields, between the domain model and
 * JSON. Json.NET builds it through the private constructor with empty defaults, and the public
 * constructor and ToJsonModel copy from models. GenerateModel loads the stored record by SeqNum,
 * or makes a new one when none is returned, before copying every property onto it.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class WarrantyJsonModel
  {
    [JsonConstructor]
    private WarrantyJsonModel()
    {
      SeqNum = 0;
      Description = "";
      // From the Model
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// A null warranty leaves SeqNum 0 and an empty description from the private constructor.
    /// </summary>
    public WarrantyJsonModel(Zenlavo.Model.Common.Warranty warranty) : this()
    {
      if (warranty != null)
      {
        SeqNum = warranty.SeqNum;
        Description = warranty.Description;
        InsertedBy = warranty.InsertedBy;
        InsertedDateTime = warranty.InsertedDateTime;
        LastChangedBy = warranty.LastChangedBy;
        LastChangedDateTime = warranty.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }

    [JsonProperty]
    public string Description { get; set; }


    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// The audit fields are copied from the JSON as well, so values missing there become an empty
    /// string or null on the stored record.
    /// </summary>
    public Zenlavo.Model.Common.Warranty GenerateModel()
    {
      //if existing, pull it
      Zenlavo.Model.Common.Warranty model = Zenlavo.Model.Common.Warranty.Get(SeqNum);
      //otherwise create new
      if (model == null) { model = new Zenlavo.Model.Common.Warranty(); }

      model.SeqNum = SeqNum;
      model.Description = Description;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;
      return model;
    }

    public override string ToString() { return "WarrantyJsonModel"; }
    /// <summary>
    /// Two objects are equal when their SeqNum matches, whatever their descriptions.
    /// </summary>
    public override bool Equals(object obj) { return obj != null && obj is WarrantyJsonModel && ((WarrantyJsonModel)obj).SeqNum == SeqNum; }
    public override int GetHashCode() { return SeqNum.GetHashCode(); }

    public static List<WarrantyJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Warranty> models)
    {
      // A null list gives back an empty list.
      List<WarrantyJsonModel> json = new List<WarrantyJsonModel>();
      if (models != null)
      {
        foreach (Zenlavo.Model.Common.Warranty warranty in models)
        {
          json.Add(new WarrantyJsonModel(warranty));
        }
      }
      return json;
    }
  }
}
