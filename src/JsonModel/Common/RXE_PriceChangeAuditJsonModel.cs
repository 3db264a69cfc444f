/*
 * Carries one price change audit record between the domain model and JSON through Json.NET.
 * Deserialisation runs the private constructor and then sets the properties found in the JSON. The
 * public constructor copies a domain object field by field, and ToJsonModel does that for a whole
 * list. GenerateModel reverses the copy onto the stored record fetched by SeqNum, or onto a new
 * one. The Amt, Margin and CostUsed fields are doubles, the Placement, Type, rounding and Cents
 * fields are ints, and equality and hashing use SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class RXE_PriceChangeAuditJsonModel
  {
    /// <summary>
    /// The attribute lets Json.NET use this non-public constructor, after which it assigns only the
    /// keys present in the JSON, so an absent key keeps the default set here. PriceDate and
    /// CostDate are of a reference type, so they default to null rather than to any date value.
    /// </summary>
    [JsonConstructor]
    private RXE_PriceChangeAuditJsonModel()
    {
      SeqNum = 0;
      PriceListSeqNum = 0;
      PricelevelMapSeqNum = 0;
      PriceDate = null;
      Margin = 0;
      FrtAmt = 0;
      FtrPlacement = 0;
      FtrType = 0;
      OverHeadAmt = 0;
      OverHeadPlacement = 0;
      OverHeadType = 0;
      EverGuardAmt = 0;
      EverGuardPlacement = 0;
      EverGuardType = 0;
      PadAmt = 0;
      PadPlacement = 0;
      PadType = 0;
      LaborAmt = 0;
      LaborPlacement = 0;
      LaborType = 0;
      User1Amt = 0;
      User1Placement = 0;
      User1Type = 0;
      User2Amt = 0;
      User2Placement = 0;
      User2Type = 0;
      User3Amt = 0;
      User3Placement = 0;
      User3Type = 0;
      User4Amt = 0;
      User4Placement = 0;
      User4Type = 0;
      User5Amt = 0;
      User5Placement = 0;
      User5Type = 0;
      User6Amt = 0;
      User6Placement = 0;
      User6Type = 0;
      RoundMethod = 0;
      DollarHigh = 0;
      DollarLow = 0;
      CentsHight = 0;
      CentsLow = 0;
      CostUsed = 0;
      CostDate = null;
      Cents3 = 0;
      Cents4 = 0;
      InsertedBy = "";
      InsertedDateTime = default(DateTime?);
      LastChangedBy = "";
      LastChangedDateTime = default(DateTime?);
    }

    /// <summary>
    /// Calls the private constructor first, so a null argument gives a default-filled instance
    /// rather than an exception. ToJsonModel relies on that for null entries.
    /// </summary>
    public RXE_PriceChangeAuditJsonModel(Zenlavo.Model.Common.RXE_PriceChangeAudit rxe_pricechangeaudit)
      : this()
    {
      if (rxe_pricechangeaudit != null)
      {
        SeqNum = rxe_pricechangeaudit.SeqNum;
        PriceListSeqNum = rxe_pricechangeaudit.PriceListSeqNum;
        PricelevelMapSeqNum = rxe_pricechangeaudit.PricelevelMapSeqNum;
        PriceDate = rxe_pricechangeaudit.PriceDate;
        Margin = rxe_pricechangeaudit.Margin;
        FrtAmt = rxe_pricechangeaudit.FrtAmt;
        FtrPlacement = rxe_pricechangeaudit.FtrPlacement;
        FtrType = rxe_pricechangeaudit.FtrType;
        OverHeadAmt = rxe_pricechangeaudit.OverHeadAmt;
        OverHeadPlacement = rxe_pricechangeaudit.OverHeadPlacement;
        OverHeadType = rxe_pricechangeaudit.OverHeadType;
        EverGuardAmt = rxe_pricechangeaudit.EverGuardAmt;
        EverGuardPlacement = rxe_pricechangeaudit.EverGuardPlacement;
        EverGuardType = rxe_pricechangeaudit.EverGuardType;
        PadAmt = rxe_pricechangeaudit.PadAmt;
        PadPlacement = rxe_pricechangeaudit.PadPlacement;
        PadType = rxe_pricechangeaudit.PadType;
        LaborAmt = rxe_pricechangeaudit.LaborAmt;
        LaborPlacement = rxe_pricechangeaudit.LaborPlacement;
        LaborType = rxe_pricechangeaudit.LaborType;
        User1Amt = rxe_pricechangeaudit.User1Amt;
        User1Placement = rxe_pricechangeaudit.User1Placement;
        User1Type = rxe_pricechangeaudit.User1Type;
        User2Amt = rxe_pricechangeaudit.User2Amt;
        User2Placement = rxe_pricechangeaudit.User2Placement;
        User2Type = rxe_pricechangeaudit.User2Type;
        User3Amt = rxe_pricechangeaudit.User3Amt;
        User3Placement = rxe_pricechangeaudit.User3Placement;
        User3Type = rxe_pricechangeaudit.User3Type;
        User4Amt = rxe_pricechangeaudit.User4Amt;
        User4Placement = rxe_pricechangeaudit.User4Placement;
        User4Type = rxe_pricechangeaudit.User4Type;
        User5Amt = rxe_pricechangeaudit.User5Amt;
        User5Placement = rxe_pricechangeaudit.User5Placement;
        User5Type = rxe_pricechangeaudit.User5Type;
        User6Amt = rxe_pricechangeaudit.User6Amt;
        User6Placement = rxe_pricechangeaudit.User6Placement;
        User6Type = rxe_pricechangeaudit.User6Type;
        RoundMethod = rxe_pricechangeaudit.RoundMethod;
        DollarHigh = rxe_pricechangeaudit.DollarHigh;
        DollarLow = rxe_pricechangeaudit.DollarLow;
        CentsHight = rxe_pricechangeaudit.CentsHight;
        CentsLow = rxe_pricechangeaudit.CentsLow;
        CostUsed = rxe_pricechangeaudit.CostUsed;
        CostDate = rxe_pricechangeaudit.CostDate;
        Cents3 = rxe_pricechangeaudit.Cents3;
        Cents4 = rxe_pricechangeaudit.Cents4;
        InsertedBy = rxe_pricechangeaudit.InsertedBy;
        InsertedDateTime = rxe_pricechangeaudit.InsertedDateTime;
        LastChangedBy = rxe_pricechangeaudit.LastChangedBy;
        LastChangedDateTime = rxe_pricechangeaudit.LastChangedDateTime;
      }
    }

    /// <summary>
    /// JSON keys are the property names as spelled, FtrPlacement, FtrType and CentsHight included.
    /// Renaming any property changes its key, and JSON that still uses the old key would leave the
    /// property at its default.
    /// </summary>
    [JsonProperty]
    public int SeqNum { get; set; }
    [JsonProperty]
    public int PriceListSeqNum { get; set; }
    [JsonProperty]
    public int PricelevelMapSeqNum { get; set; }
    /// <summary>
    /// These dates go through ZenlavoDateConverter instead of the default Json.NET handling, so
    /// the JSON date text is whatever that converter writes and reads. The DateTime? audit stamps
    /// below use standard Json.NET formatting instead.
    /// </summary>
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date PriceDate { get; set; }
    [JsonProperty]
    public double Margin { get; set; }
    /// <summary>
    /// From FrtAmt to User6Type the fields come in triples of a double Amt, an int Placement and an
    /// int Type; in the Frt triple the last two members are spelled Ftr. Adding a field means
    /// editing four places: the private constructor, the copying constructor, this property list
    /// and GenerateModel.
    /// </summary>
    [JsonProperty]
    public double FrtAmt { get; set; }
    [JsonProperty]
    public int FtrPlacement { get; set; }
    [JsonProperty]
    public int FtrType { get; set; }
    [JsonProperty]
    public double OverHeadAmt { get; set; }
    [JsonProperty]
    public int OverHeadPlacement { get; set; }
    [JsonProperty]
    public int OverHeadType { get; set; }
    [JsonProperty]
    public double EverGuardAmt { get; set; }
    [JsonProperty]
    public int EverGuardPlacement { get; set; }
    [JsonProperty]
    public int EverGuardType { get; set; }
    [JsonProperty]
    public double PadAmt { get; set; }
    [JsonProperty]
    public int PadPlacement { get; set; }
    [JsonProperty]
    public int PadType { get; set; }
    [JsonProperty]
    public double LaborAmt { get; set; }
    [JsonProperty]
    public int LaborPlacement { get; set; }
    [JsonProperty]
    public int LaborType { get; set; }
    [JsonProperty]
    public double User1Amt { get; set; }
    [JsonProperty]
    public int User1Placement { get; set; }
    [JsonProperty]
    public int User1Type { get; set; }
    [JsonProperty]
    public double User2Amt { get; set; }
    [JsonProperty]
    public int User2Placement { get; set; }
    [JsonProperty]
    public int User2Type { get; set; }
    [JsonProperty]
    public double User3Amt { get; set; }
    [JsonProperty]
    public int User3Placement { get; set; }
    [JsonProperty]
    public int User3Type { get; set; }
    [JsonProperty]
    public double User4Amt { get; set; }
    [JsonProperty]
    public int User4Placement { get; set; }
    [JsonProperty]
    public int User4Type { get; set; }
    [JsonProperty]
    public double User5Amt { get; set; }
    [JsonProperty]
    public int User5Placement { get; set; }
    [JsonProperty]
    public int User5Type { get; set; }
    [JsonProperty]
    public double User6Amt { get; set; }
    [JsonProperty]
    public int User6Placement { get; set; }
    [JsonProperty]
    public int User6Type { get; set; }
    /// <summary>
    /// RoundMethod, the Dollar and Cents limits, Cents3 and Cents4 are plain ints with no range
    /// check anywhere in this class. Any integer in the JSON, negative included, passes through to
    /// the model unchanged.
    /// </summary>
    [JsonProperty]
    public int RoundMethod { get; set; }
    [JsonProperty]
    public int DollarHigh { get; set; }
    [JsonProperty]
    public int DollarLow { get; set; }
    [JsonProperty]
    public int CentsHight { get; set; }
    [JsonProperty]
    public int CentsLow { get; set; }
    /// <summary>
    /// CostUsed, like the other double fields, holds JSON numbers as binary floating point, so a
    /// value such as 0.1 is kept as the nearest double rather than exactly.
    /// </summary>
    [JsonProperty]
    public double CostUsed { get; set; }
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date CostDate { get; set; }
    [JsonProperty]
    public int Cents3 { get; set; }
    [JsonProperty]
    public int Cents4 { get; set; }
    /// <summary>
    /// The audit names and times are ordinary data here. Nothing in this class sets them from a
    /// clock or a current user, so they round-trip exactly as sent.
    /// </summary>
    [JsonProperty]
    public string InsertedBy { get; set; }
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// Looks up the stored audit row by SeqNum through the model's Get and, if that returns null,
    /// starts a new object, then assigns every field from this instance. Nothing is merged, so a
    /// key absent from the JSON overwrites the stored value with the constructor default. For
    /// example, JSON carrying only SeqNum 40 and Margin 0.25 leaves record 40 with every other
    /// amount at 0, both dates null and both user names empty.
    /// </summary>
    public Zenlavo.Model.Common.RXE_PriceChangeAudit GenerateModel()
    {
      Zenlavo.Model.Common.RXE_PriceChangeAudit rxe_pricechangeaudit = Zenlavo.Model.Common.RXE_PriceChangeAudit.Get(this.SeqNum);
      if (rxe_pricechangeaudit == null)
      {
        rxe_pricechangeaudit = new Zenlavo.Model.Common.RXE_PriceChangeAudit();
      }

      // SeqNum is written even onto a newly created object, so its key matches the one that was
      // looked up.
      rxe_pricechangeaudit.SeqNum = this.SeqNum;
      rxe_pricechangeaudit.PriceListSeqNum = this.PriceListSeqNum;
      rxe_pricechangeaudit.PricelevelMapSeqNum = this.PricelevelMapSeqNum;
      rxe_pricechangeaudit.PriceDate = this.PriceDate;
      rxe_pricechangeaudit.Margin = this.Margin;
      rxe_pricechangeaudit.FrtAmt = this.FrtAmt;
      rxe_pricechangeaudit.FtrPlacement = this.FtrPlacement;
      rxe_pricechangeaudit.FtrType = this.FtrType;
      rxe_pricechangeaudit.OverHeadAmt = this.OverHeadAmt;
      rxe_pricechangeaudit.OverHeadPlacement = this.OverHeadPlacement;
      rxe_pricechangeaudit.OverHeadType = this.OverHeadType;
      rxe_pricechangeaudit.EverGuardAmt = this.EverGuardAmt;
      rxe_pricechangeaudit.EverGuardPlacement = this.EverGuardPlacement;
      rxe_pricechangeaudit.EverGuardType = this.EverGuardType;
      rxe_pricechangeaudit.PadAmt = this.PadAmt;
      rxe_pricechangeaudit.PadPlacement = this.PadPlacement;
      rxe_pricechangeaudit.PadType = this.PadType;
      rxe_pricechangeaudit.LaborAmt = this.LaborAmt;
      rxe_pricechangeaudit.LaborPlacement = this.LaborPlacement;
      rxe_pricechangeaudit.LaborType = this.LaborType;
      rxe_pricechangeaudit.User1Amt = this.User1Amt;
      rxe_pricechangeaudit.User1Placement = this.User1Placement;
      rxe_pricechangeaudit.User1Type = this.User1Type;
      rxe_pricechangeaudit.User2Amt = this.User2Amt;
      rxe_pricechangeaudit.User2Placement = this.User2Placement;
      rxe_pricechangeaudit.User2Type = this.User2Type;
      rxe_pricechangeaudit.User3Amt = this.User3Amt;
      rxe_pricechangeaudit.User3Placement = this.User3Placement;
      rxe_pricechangeaudit.User3Type = this.User3Type;
      rxe_pricechangeaudit.User4Amt = this.User4Amt;
      rxe_pricechangeaudit.User4Placement = this.User4Placement;
      rxe_pricechangeaudit.User4Type = this.User4Type;
      rxe_pricechangeaudit.User5Amt = this.User5Amt;
      rxe_pricechangeaudit.User5Placement = this.User5Placement;
      rxe_pricechangeaudit.User5Type = this.User5Type;
      rxe_pricechangeaudit.User6Amt = this.User6Amt;
      rxe_pricechangeaudit.User6Placement = this.User6Placement;
      rxe_pricechangeaudit.User6Type = this.User6Type;
      rxe_pricechangeaudit.RoundMethod = this.RoundMethod;
      rxe_pricechangeaudit.DollarHigh = this.DollarHigh;
      rxe_pricechangeaudit.DollarLow = this.DollarLow;
      rxe_pricechangeaudit.CentsHight = this.CentsHight;
      rxe_pricechangeaudit.CentsLow = this.CentsLow;
      rxe_pricechangeaudit.CostUsed = this.CostUsed;
      rxe_pricechangeaudit.CostDate = this.CostDate;
      rxe_pricechangeaudit.Cents3 = this.Cents3;
      rxe_pricechangeaudit.Cents4 = this.Cents4;
      rxe_pricechangeaudit.InsertedBy = this.InsertedBy;
      rxe_pricechangeaudit.InsertedDateTime = this.InsertedDateTime;
      rxe_pricechangeaudit.LastChangedBy = this.LastChangedBy;
      rxe_pricechangeaudit.LastChangedDateTime = this.LastChangedDateTime;
      return rxe_pricechangeaudit;
    }

    /// <summary>
    /// Returns only the fixed type name, with no SeqNum or amounts, so it cannot tell two records
    /// apart in a log.
    /// </summary>
    public override string ToString()
    {
      return "RXE_PriceChangeAuditJsonModel";
    }

    /// <summary>
    /// Two audit models are equal when their SeqNum values match, whatever their amounts or dates:
    /// SeqNum 40 with Margin 0.25 equals SeqNum 40 with Margin 0.5. Unsaved instances left at the
    /// default SeqNum 0 therefore all compare equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null && obj is RXE_PriceChangeAuditJsonModel && ((RXE_PriceChangeAuditJsonModel)obj).SeqNum == SeqNum;
    }

    /// <summary>
    /// Hashes SeqNum alone so that equal instances share a hash; record 40 hashes to 40.
    /// </summary>
    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    /// <summary>
    /// Converts the list in order. A null list returns an empty list, never null, and a null
    /// element becomes a model holding only the constructor defaults rather than being skipped.
    /// </summary>
    public static List<RXE_PriceChangeAuditJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_PriceChangeAudit> models)
    {
      List<RXE_PriceChangeAuditJsonModel> list = new List<RXE_PriceChangeAuditJsonModel>();

      if (models != null)
      {
        foreach (Zenlavo.Model.Common.RXE_PriceChangeAudit model in models)
        {
          list.Add(new RXE_PriceChangeAuditJsonModel(model));
        }
      }

      return list;
    }
  }
}
