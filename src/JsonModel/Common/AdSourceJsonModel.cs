/*
 * Carries an ad source between the domain model and JSON. The private constructor sets the
 * defaults that Json.NET starts from before it fills in the properties found in the JSON. The
 * public constructor copies a model, and ToJsonModel maps a whole list through it. GenerateModel
 * works the other way: it loads the stored record by SeqNum, or makes a new one, and then
 * overwrites that record's fields from this object.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class AdSourceJsonModel
  {
    [JsonConstructor]
    private AdSourceJsonModel()
    {
      SeqNum = 0;
      Source = "";
      Active = true;
      // From the Model
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// A null model keeps the defaults from the private constructor, so the result has SeqNum 0, an
    /// empty source and Active true.
    /// </summary>
    public AdSourceJsonModel(Zenlavo.Model.Common.AdSource adsource) : this()
    {
      if (adsource != null)
      {
        SeqNum = adsource.SeqNum;
        Source = adsource.Source;
        // The model stores the opposite flag, so Inactive true becomes Active false here, and
        // GenerateModel inverts it back.
        Active = !adsource.Inactive;
        InsertedBy = adsource.InsertedBy;
        InsertedDateTime = adsource.InsertedDateTime;
        LastChangedBy = adsource.LastChangedBy;
        LastChangedDateTime = adsource.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }

    [JsonProperty]
    public string Source { get; set; }

    [JsonProperty]
    public bool Active { get; set; }


    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    public Zenlavo.Model.Common.AdSource GenerateModel()
    {
      //if existing, pull it
      Zenlavo.Model.Common.AdSource model = Zenlavo.Model.Common.AdSource.Get(SeqNum);
      //otherwise create new
      if (model == null) { model = new Zenlavo.Model.Common.AdSource(); }

      model.SeqNum = SeqNum;
      model.Source = Source;
      model.Inactive = !Active;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;
      return model;
    }

    public override string ToString() { return "AdSourceJsonModel"; }
    /// <summary>
    /// Equality and the hash use SeqNum alone, so two unsaved objects that both hold 0 count as
    /// equal, for example inside a HashSet.
    /// </summary>
    public override bool Equals(object obj) { return obj != null && obj is AdSourceJsonModel && ((AdSourceJsonModel)obj).SeqNum == SeqNum; }
    public override int GetHashCode() { return SeqNum.GetHashCode(); }

    public static List<AdSourceJsonModel> ToJsonModel(List<Zenlavo.Model.Common.AdSource> models)
    {
      List<AdSourceJsonModel> json = new List<AdSourceJsonModel>();
      if (models != null)
      {
        foreach (Zenlavo.Model.Common.AdSource adsource in models)
        {
          json.Add(new AdSourceJsonModel(adsource));
        }
      }
      return json;
    }
  }
}
