/*
 * Carries one price level map record between the domain model and JSON through Json.NET.
 * Deserialisation fills a default instance, and the public constructor and ToJsonModel copy from
 * domain objects. GenerateModel writes every field back onto the record fetched by SeqNum, or onto
 * a new one. Equality and hashing use SeqNum alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class RXE_PriceLevelMapJsonModel
  {
    /// <summary>
    /// These are the values kept for keys absent from the JSON; PriceName becomes an empty string
    /// and Monitor false.
    /// </summary>
    [JsonConstructor]
    private RXE_PriceLevelMapJsonModel()
    {
      SeqNum = 0;
      Store = 0;
      PriceName = "";
      ZenlavoPriceLevel = 0;
      Monitor = false;
      InsertedBy = "";
      InsertedDateTime = default(DateTime?);
      LastChangedBy = "";
      LastChangedDateTime = default(DateTime?);
    }

    /// <summary>
    /// A null argument leaves those defaults in place, which is what ToJsonModel produces for a
    /// null list entry.
    /// </summary>
    public RXE_PriceLevelMapJsonModel(Zenlavo.Model.Common.RXE_PriceLevelMap rxe_pricelevelmap)
      : this()
    {
      if (rxe_pricelevelmap != null)
      {
        SeqNum = rxe_pricelevelmap.SeqNum;
        Store = rxe_pricelevelmap.Store;
        PriceName = rxe_pricelevelmap.PriceName;
        ZenlavoPriceLevel = rxe_pricelevelmap.ZenlavoPriceLevel;
        Monitor = rxe_pricelevelmap.Monitor;
        InsertedBy = rxe_pricelevelmap.InsertedBy;
        InsertedDateTime = rxe_pricelevelmap.InsertedDateTime;
        LastChangedBy = rxe_pricelevelmap.LastChangedBy;
        LastChangedDateTime = rxe_pricelevelmap.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }
    [JsonProperty]
    public int Store { get; set; }
    /// <summary>
    /// A JSON null for PriceName sets it to null, replacing the empty-string default, and
    /// GenerateModel passes that null on.
    /// </summary>
    [JsonProperty]
    public string PriceName { get; set; }
    [JsonProperty]
    public int ZenlavoPriceLevel { get; set; }
    [JsonProperty]
    public bool Monitor { get; set; }
    [JsonProperty]
    public string InsertedBy { get; set; }
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// Overwrites all nine fields rather than merging. JSON with only SeqNum 3 and Monitor true
    /// sets record 3's PriceName to an empty string and Store and ZenlavoPriceLevel to 0.
    /// </summary>
    public Zenlavo.Model.Common.RXE_PriceLevelMap GenerateModel()
    {
      Zenlavo.Model.Common.RXE_PriceLevelMap rxe_pricelevelmap = Zenlavo.Model.Common.RXE_PriceLevelMap.Get(this.SeqNum);
      if (rxe_pricelevelmap == null)
      {
        rxe_pricelevelmap = new Zenlavo.Model.Common.RXE_PriceLevelMap();
      }

      rxe_pricelevelmap.SeqNum = this.SeqNum;
      rxe_pricelevelmap.Store = this.Store;
      rxe_pricelevelmap.PriceName = this.PriceName;
      rxe_pricelevelmap.ZenlavoPriceLevel = this.ZenlavoPriceLevel;
      rxe_pricelevelmap.Monitor = this.Monitor;
      rxe_pricelevelmap.InsertedBy = this.InsertedBy;
      rxe_pricelevelmap.InsertedDateTime = this.InsertedDateTime;
      rxe_pricelevelmap.LastChangedBy = this.LastChangedBy;
      rxe_pricelevelmap.LastChangedDateTime = this.LastChangedDateTime;
      return rxe_pricelevelmap;
    }

    public override string ToString()
    {
      return "RXE_PriceLevelMapJsonModel";
    }

    /// <summary>
    /// Matches on SeqNum only, so two maps with the same SeqNum but different PriceName values are
    /// equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null && obj is RXE_PriceLevelMapJsonModel && ((RXE_PriceLevelMapJsonModel)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    /// <summary>
    /// A null list returns an empty list, never null, and input order is kept.
    /// </summary>
    public static List<RXE_PriceLevelMapJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_PriceLevelMap> models)
    {
      List<RXE_PriceLevelMapJsonModel> list = new List<RXE_PriceLevelMapJsonModel>();

      if (models != null)
      {
        foreach (Zenlavo.Model.Common.RXE_PriceLevelMap model in models)
        {
          list.Add(new RXE_PriceLevelMapJsonModel(model));
        }
      }

      return list;
    }
  }
}
