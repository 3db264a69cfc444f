/*
 * Carries one load placement record between the domain model and JSON through Json.NET. A record
 * enters in one of two ways: deserialisation runs the private constructor and then sets each
 * property found in the JSON, while the public constructor copies a domain object field by field.
 * ToJsonModel applies that copy to a whole list. GenerateModel goes the other way: it looks up the
 * stored record by SeqNum and writes every property back onto it. Equality and hashing use SeqNum
 * alone, so two instances with the same SeqNum count as one record whatever their other values.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class RXE_Load_PlacementJsonModel
  {
    /// <summary>
    /// The attribute lets Json.NET call this non-public constructor, and it then assigns only the
    /// properties present in the JSON. Any key left out keeps the default set here: 0 for numbers,
    /// false for flags, an empty string for the user names and null for the timestamps.
    /// </summary>
    [JsonConstructor]
    private RXE_Load_PlacementJsonModel()
    {
      SeqNum = 0;
      XE_ProductType_SeqNum = 0;
      Store = 0;
      Frt = 0;
      FrtType = 0;
      FrtMatOnly = false;
      OverHead = 0;
      OverHeadType = 0;
      OverHeadMatOnly = false;
      EverGuard = 0;
      EverGuardType = 0;
      EverGuardMatOnly = false;
      Pad = 0;
      PadType = 0;
      PadMatOnly = false;
      Labor = 0;
      LaborType = 0;
      LaborMatOnly = false;
      User1 = 0;
      User1Type = 0;
      User1MatOnly = false;
      User2 = 0;
      User2Type = 0;
      User2MatOnly = false;
      User3 = 0;
      User3Type = 0;
      User3MatOnly = false;
      User4 = 0;
      User4Type = 0;
      User4MatOnly = false;
      User5 = 0;
      User5Type = 0;
      User5MatOnly = false;
      User6 = 0;
      User6Type = 0;
      User6MatOnly = false;
      InsertedBy = "";
      InsertedDateTime = default(DateTime?);
      LastChangedBy = "";
      LastChangedDateTime = default(DateTime?);
    }

    /// <summary>
    /// Runs the private constructor first, so a null argument yields an instance holding only those
    /// defaults instead of throwing. ToJsonModel relies on this for null list entries.
    /// </summary>
    public RXE_Load_PlacementJsonModel(Zenlavo.Model.Common.RXE_Load_Placement rxe_load_placement)
      : this()
    {
      if (rxe_load_placement != null)
      {
        // Every field is copied, SeqNum included, so the result identifies the same record as its
        // source and compares equal to any other copy of it.
        SeqNum = rxe_load_placement.SeqNum;
        XE_ProductType_SeqNum = rxe_load_placement.XE_ProductType_SeqNum;
        Store = rxe_load_placement.Store;
        Frt = rxe_load_placement.Frt;
        FrtType = rxe_load_placement.FrtType;
        FrtMatOnly = rxe_load_placement.FrtMatOnly;
        OverHead = rxe_load_placement.OverHead;
        OverHeadType = rxe_load_placement.OverHeadType;
        OverHeadMatOnly = rxe_load_placement.OverHeadMatOnly;
        EverGuard = rxe_load_placement.EverGuard;
        EverGuardType = rxe_load_placement.EverGuardType;
        EverGuardMatOnly = rxe_load_placement.EverGuardMatOnly;
        Pad = rxe_load_placement.Pad;
        PadType = rxe_load_placement.PadType;
        PadMatOnly = rxe_load_placement.PadMatOnly;
        Labor = rxe_load_placement.Labor;
        LaborType = rxe_load_placement.LaborType;
        LaborMatOnly = rxe_load_placement.LaborMatOnly;
        User1 = rxe_load_placement.User1;
        User1Type = rxe_load_placement.User1Type;
        User1MatOnly = rxe_load_placement.User1MatOnly;
        User2 = rxe_load_placement.User2;
        User2Type = rxe_load_placement.User2Type;
        User2MatOnly = rxe_load_placement.User2MatOnly;
        User3 = rxe_load_placement.User3;
        User3Type = rxe_load_placement.User3Type;
        User3MatOnly = rxe_load_placement.User3MatOnly;
        User4 = rxe_load_placement.User4;
        User4Type = rxe_load_placement.User4Type;
        User4MatOnly = rxe_load_placement.User4MatOnly;
        User5 = rxe_load_placement.User5;
        User5Type = rxe_load_placement.User5Type;
        User5MatOnly = rxe_load_placement.User5MatOnly;
        User6 = rxe_load_placement.User6;
        User6Type = rxe_load_placement.User6Type;
        User6MatOnly = rxe_load_placement.User6MatOnly;
        InsertedBy = rxe_load_placement.InsertedBy;
        InsertedDateTime = rxe_load_placement.InsertedDateTime;
        LastChangedBy = rxe_load_placement.LastChangedBy;
        LastChangedDateTime = rxe_load_placement.LastChangedDateTime;
      }
    }

    /// <summary>
    /// No JsonProperty attribute here gives a name, so each JSON key is the property name exactly
    /// as spelled. Renaming a property changes its key, and JSON still using the old key leaves
    /// that property at its default.
    /// </summary>
    [JsonProperty]
    public int SeqNum { get; set; }
    [JsonProperty]
    public int XE_ProductType_SeqNum { get; set; }
    [JsonProperty]
    public int Store { get; set; }
    /// <summary>
    /// From Frt onward the fields come in triples of an int value, an int Type and a bool MatOnly.
    /// A new field has to be added in four places: the private constructor, the copying
    /// constructor, this property list and GenerateModel. Otherwise it stays at its default on one
    /// side without any error.
    /// </summary>
    [JsonProperty]
    public int Frt { get; set; }
    [JsonProperty]
    public int FrtType { get; set; }
    [JsonProperty]
    public bool FrtMatOnly { get; set; }
    [JsonProperty]
    public int OverHead { get; set; }
    [JsonProperty]
    public int OverHeadType { get; set; }
    [JsonProperty]
    public bool OverHeadMatOnly { get; set; }
    [JsonProperty]
    public int EverGuard { get; set; }
    [JsonProperty]
    public int EverGuardType { get; set; }
    [JsonProperty]
    public bool EverGuardMatOnly { get; set; }
    [JsonProperty]
    public int Pad { get; set; }
    [JsonProperty]
    public int PadType { get; set; }
    [JsonProperty]
    public bool PadMatOnly { get; set; }
    [JsonProperty]
    public int Labor { get; set; }
    [JsonProperty]
    public int LaborType { get; set; }
    [JsonProperty]
    public bool LaborMatOnly { get; set; }
    [JsonProperty]
    public int User1 { get; set; }
    [JsonProperty]
    public int User1Type { get; set; }
    [JsonProperty]
    public bool User1MatOnly { get; set; }
    [JsonProperty]
    public int User2 { get; set; }
    [JsonProperty]
    public int User2Type { get; set; }
    [JsonProperty]
    public bool User2MatOnly { get; set; }
    [JsonProperty]
    public int User3 { get; set; }
    [JsonProperty]
    public int User3Type { get; set; }
    [JsonProperty]
    public bool User3MatOnly { get; set; }
    [JsonProperty]
    public int User4 { get; set; }
    [JsonProperty]
    public int User4Type { get; set; }
    [JsonProperty]
    public bool User4MatOnly { get; set; }
    [JsonProperty]
    public int User5 { get; set; }
    [JsonProperty]
    public int User5Type { get; set; }
    [JsonProperty]
    public bool User5MatOnly { get; set; }
    [JsonProperty]
    public int User6 { get; set; }
    [JsonProperty]
    public int User6Type { get; set; }
    [JsonProperty]
    public bool User6MatOnly { get; set; }
    /// <summary>
    /// The audit names and times travel both ways like data fields. Nothing in this class stamps
    /// them, so whatever the JSON carries, an empty string or null included, ends up on the model.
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
    /// Fetches the existing record for SeqNum through the model's Get and, when that returns null,
    /// starts a fresh one, then overwrites every field. The update is whole, not partial, so a
    /// property missing from the incoming JSON resets the model's value to the private constructor
    /// default. For example, JSON holding only SeqNum 12 and Labor 5 sets every other int on record
    /// 12 to 0, every flag to false and both user names to an empty string.
    /// </summary>
    public Zenlavo.Model.Common.RXE_Load_Placement GenerateModel()
    {
      Zenlavo.Model.Common.RXE_Load_Placement rxe_load_placement = Zenlavo.Model.Common.RXE_Load_Placement.Get(this.SeqNum);
      if (rxe_load_placement == null)
      {
        rxe_load_placement = new Zenlavo.Model.Common.RXE_Load_Placement();
      }

      rxe_load_placement.SeqNum = this.SeqNum;
      rxe_load_placement.XE_ProductType_SeqNum = this.XE_ProductType_SeqNum;
      rxe_load_placement.Store = this.Store;
      rxe_load_placement.Frt = this.Frt;
      rxe_load_placement.FrtType = this.FrtType;
      rxe_load_placement.FrtMatOnly = this.FrtMatOnly;
      rxe_load_placement.OverHead = this.OverHead;
      rxe_load_placement.OverHeadType = this.OverHeadType;
      rxe_load_placement.OverHeadMatOnly = this.OverHeadMatOnly;
      rxe_load_placement.EverGuard = this.EverGuard;
      rxe_load_placement.EverGuardType = this.EverGuardType;
      rxe_load_placement.EverGuardMatOnly = this.EverGuardMatOnly;
      rxe_load_placement.Pad = this.Pad;
      rxe_load_placement.PadType = this.PadType;
      rxe_load_placement.PadMatOnly = this.PadMatOnly;
      rxe_load_placement.Labor = this.Labor;
      rxe_load_placement.LaborType = this.LaborType;
      rxe_load_placement.LaborMatOnly = this.LaborMatOnly;
      rxe_load_placement.User1 = this.User1;
      rxe_load_placement.User1Type = this.User1Type;
      rxe_load_placement.User1MatOnly = this.User1MatOnly;
      rxe_load_placement.User2 = this.User2;
      rxe_load_placement.User2Type = this.User2Type;
      rxe_load_placement.User2MatOnly = this.User2MatOnly;
      rxe_load_placement.User3 = this.User3;
      rxe_load_placement.User3Type = this.User3Type;
      rxe_load_placement.User3MatOnly = this.User3MatOnly;
      rxe_load_placement.User4 = this.User4;
      rxe_load_placement.User4Type = this.User4Type;
      rxe_load_placement.User4MatOnly = this.User4MatOnly;
      rxe_load_placement.User5 = this.User5;
      rxe_load_placement.User5Type = this.User5Type;
      rxe_load_placement.User5MatOnly = this.User5MatOnly;
      rxe_load_placement.User6 = this.User6;
      rxe_load_placement.User6Type = this.User6Type;
      rxe_load_placement.User6MatOnly = this.User6MatOnly;
      rxe_load_placement.InsertedBy = this.InsertedBy;
      rxe_load_placement.InsertedDateTime = this.InsertedDateTime;
      rxe_load_placement.LastChangedBy = this.LastChangedBy;
      rxe_load_placement.LastChangedDateTime = this.LastChangedDateTime;
      return rxe_load_placement;
    }

    /// <summary>
    /// Returns a fixed type name with no field values, so a log line shows which type was involved
    /// but not which record.
    /// </summary>
    public override string ToString()
    {
      return "RXE_Load_PlacementJsonModel";
    }

    /// <summary>
    /// Equality ignores every field but SeqNum: record 7 with Pad 3 equals record 7 with Pad 9, so
    /// adding both to a HashSet keeps only the first. New instances left at SeqNum 0 all compare
    /// equal as well.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null && obj is RXE_Load_PlacementJsonModel && ((RXE_Load_PlacementJsonModel)obj).SeqNum == SeqNum;
    }

    /// <summary>
    /// Hashes only SeqNum to stay consistent with Equals. Int32.GetHashCode returns the value
    /// itself, so record 7 hashes to 7.
    /// </summary>
    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    /// <summary>
    /// Maps a list of domain objects, in order, to new JSON models. A null list gives an empty list
    /// rather than null, and each null entry becomes a default-filled model because the copying
    /// constructor accepts null.
    /// </summary>
    public static List<RXE_Load_PlacementJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_Load_Placement> models)
    {
      List<RXE_Load_PlacementJsonModel> list = new List<RXE_Load_PlacementJsonModel>();

      if (models != null)
      {
        foreach (Zenlavo.Model.Common.RXE_Load_Placement model in models)
        {
          list.Add(new RXE_Load_PlacementJsonModel(model));
        }
      }

      return list;
    }
  }
}
