/*
 * Converts between the Area domain object and a JSON-serializable shape in both directions. The
 * public constructor copies an Area into this model, and Json.NET builds instances through the
 * private constructor when it reads JSON. GenerateModel writes the fields back onto the Area found
 * by SeqNum, or onto a new Area if none is found. Equality and hashing look only at SeqNum.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class AreaJsonModel
  {
    /// <summary>
    /// Json.NET calls this constructor before it fills properties, so any field missing from the
    /// JSON keeps these defaults, for example an empty Description.
    /// </summary>
    [JsonConstructor]
    private AreaJsonModel() 
    {
      SeqNum = 0;
      Description = "";
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    public AreaJsonModel(Area area): this()
    {
      // A null Area leaves every field at the private constructor's defaults, including SeqNum 0.
      if (area != null)
      {
        SeqNum = area.SeqNum;
        Description = area.Description;
        InsertedBy = area.InsertedBy;
        InsertedDateTime = area.InsertedDateTime;
        LastChangedBy = area.LastChangedBy;
        LastChangedDateTime = area.LastChangedDateTime;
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

    public Area GenerateModel()
    {
      // Looks up an existing Area by SeqNum and creates a new one when the lookup returns null.
      // Either way, all six fields, audit fields included, are overwritten from this model.
      Area area = Area.Get(SeqNum);

      if (area == null)
      {
        area = new Area();
      }

      area.SeqNum = SeqNum;
      area.Description = Description;
      area.InsertedBy = InsertedBy;
      area.InsertedDateTime = InsertedDateTime;
      area.LastChangedBy = LastChangedBy;
      area.LastChangedDateTime = LastChangedDateTime;

      return area;
    }

    public override string ToString()
    {
      return "AreaJsonModel";
    }

    public override bool Equals(object obj)
    {
      // Two models with the same SeqNum are equal even when their other fields differ. GetHashCode
      // also uses only SeqNum, so the two stay consistent in hash-based collections.
      return obj != null && obj is AreaJsonModel && ((AreaJsonModel)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    public static List<AreaJsonModel> ToJsonModel(List<Area> models)
    {
      List<AreaJsonModel> jsonModels = new List<AreaJsonModel>();

      // A null list gives an empty list, not null. A null element still adds a model that holds
      // the defaults, with SeqNum 0.
      if (models != null)
      {
        foreach (Area model in models)
        {
          jsonModels.Add(new AreaJsonModel(model));
        }
      }

      return jsonModels;
    }
  }
}
