/*
 * Carries a color-add record between the domain model and JSON, with the same shape as the other
 * models in this folder. Json.NET builds it through the private constructor and then sets the
 * properties it finds. The public constructor copies each field from a model, and ToJsonModel does
 * the same for a whole list. GenerateModel looks up the stored record by SeqNum, creates one when
 * the lookup returns null, and writes every property onto it, so the JSON values win over the
 * stored ones field by field.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  /// <summary>
  /// JSON form of an added color. Its dates go through ZenlavoDateConverter.
  /// </summary>
  [JsonObject]
  public class ColorAddJsonModel
  {
    /// <summary>
    /// These are the defaults for properties absent from incoming JSON: zero keys, empty strings,
    /// false flags and null dates.
    /// </summary>
    [JsonConstructor]
    private ColorAddJsonModel()
    {
      SeqNum = 0;
      PriceListSeqNum = 0;
      ColorSeqNum = 0;
      ColorNum = "";
      PrivColorNum = "";
      ColorType = 0;
      Status = false;
      InActiveDate = null;
      TransDate = null;
      GWPrivColorNum = false;
      // From the Model
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// With a null model the object keeps those defaults instead of throwing.
    /// </summary>
    public ColorAddJsonModel(Zenlavo.Model.Common.ColorAdd coloradd) : this()
    {
      if (coloradd != null)
      {
        SeqNum = coloradd.SeqNum;
        PriceListSeqNum = coloradd.PriceListSeqNum;
        ColorSeqNum = coloradd.ColorSeqNum;
        ColorNum = coloradd.ColorNum;
        PrivColorNum = coloradd.PrivColorNum;
        ColorType = coloradd.ColorType;
        Status = coloradd.Status;
        InActiveDate = coloradd.InActiveDate;
        TransDate = coloradd.TransDate;
        GWPrivColorNum = coloradd.GWPrivColorNum;
        // From the Model
        InsertedBy = coloradd.InsertedBy;
        InsertedDateTime = coloradd.InsertedDateTime;
        LastChangedBy = coloradd.LastChangedBy;
        LastChangedDateTime = coloradd.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }

    [JsonProperty]
    public int PriceListSeqNum { get; set; }

    [JsonProperty]
    public int ColorSeqNum { get; set; }

    [JsonProperty]
    public string ColorNum { get; set; }

    [JsonProperty]
    public string PrivColorNum { get; set; }

    [JsonProperty]
    public int ColorType { get; set; }

    [JsonProperty]
    public bool Status { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date InActiveDate { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date TransDate { get; set; }

    [JsonProperty]
    public bool GWPrivColorNum { get; set; }


    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// Every field is assigned, the audit fields too, so a property left out of the incoming JSON
    /// replaces the stored value with the constructor default, for example an empty ColorNum or a
    /// null TransDate.
    /// </summary>
    public Zenlavo.Model.Common.ColorAdd GenerateModel()
    {
      //if existing, pull it
      Zenlavo.Model.Common.ColorAdd model = Zenlavo.Model.Common.ColorAdd.Get(SeqNum);
      //otherwise create new
      if (model == null) { model = new Zenlavo.Model.Common.ColorAdd(); }

      model.SeqNum = SeqNum;
      model.PriceListSeqNum = PriceListSeqNum;
      model.ColorSeqNum = ColorSeqNum;
      model.ColorNum = ColorNum;
      model.PrivColorNum = PrivColorNum;
      model.ColorType = ColorType;
      model.Status = Status;
      model.InActiveDate = InActiveDate;
      model.TransDate = TransDate;
      model.GWPrivColorNum = GWPrivColorNum;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;
      return model;
    }

    public override string ToString() { return "ColorAddJsonModel"; }
    /// <summary>
    /// Only SeqNum decides equality, matching GetHashCode, so records that differ in every other
    /// field are still equal when their SeqNum matches.
    /// </summary>
    public override bool Equals(object obj) { return obj != null && obj is ColorAddJsonModel && ((ColorAddJsonModel)obj).SeqNum == SeqNum; }
    public override int GetHashCode() { return SeqNum.GetHashCode(); }

    public static List<ColorAddJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ColorAdd> models)
    {
      // A null list yields an empty list, not null, so callers can enumerate the result without a
      // check.
      List<ColorAddJsonModel> json = new List<ColorAddJsonModel>();
      if (models != null)
      {
        foreach (Zenlavo.Model.Common.ColorAdd coloradd in models)
        {
          json.Add(new ColorAddJsonModel(coloradd));
        }
      }
      return json;
    }
  }
}
