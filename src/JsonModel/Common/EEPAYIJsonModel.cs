/*
 * Converts between EEPAYI and a JSON shape that renames several of its fields: PERSeqNum becomes
 * PersonnelSeqNum, ActNum becomes AccountNumber, TRNumber becomes RoutingNumber, and Amount
 * becomes SplitAmount. The deposit type is translated by
 * DirectDepositDepositTypeHelper.GetDepositType in both directions, once in the constructor and
 * once in GenerateModel, using overloads with different argument types. Json.NET builds instances
 * through the private constructor, and GenerateModel writes onto the EEPAYI found by SeqNum or
 * onto a new one. Equality and hashing use SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class EEPAYIJsonModel
  {
    /// <summary>
    /// Fields missing from incoming JSON keep these values, for example a split amount of 0.
    /// </summary>
    [JsonConstructor]
    private EEPAYIJsonModel()
    {
      SeqNum = 0;
      PersonnelSeqNum = 0;
      SSNumber = "";
      AccountNumber = "";
      RoutingNumber = "";
      DirectDepositType = DirectDepositDepositType.Checking;
      SplitAmount = 0;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    public EEPAYIJsonModel(EEPAYI eepayi): this()
    {
      if (eepayi != null)
      {
        SeqNum = eepayi.SeqNum;
        // Each renamed property takes its value from the differently named EEPAYI member.
        // GenerateModel reverses the same pairs.
        PersonnelSeqNum = eepayi.PERSeqNum;
        SSNumber = eepayi.SSNumber;
        AccountNumber = eepayi.ActNum;
        RoutingNumber = eepayi.TRNumber;
        // The helper turns the EEPAYI's DepositType into the enum used here. GenerateModel calls
        // the opposite overload to convert it back.
        DirectDepositType = DirectDepositDepositTypeHelper.GetDepositType(eepayi.DepositType);
        SplitAmount = eepayi.Amount;
        InsertedBy = eepayi.InsertedBy;
        InsertedDateTime = eepayi.InsertedDateTime;
        LastChangedBy = eepayi.LastChangedBy;
        LastChangedDateTime = eepayi.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }

    [JsonProperty]
    public int PersonnelSeqNum { get; set; }

    [JsonProperty]
    public string SSNumber { get; set; }

    [JsonProperty]
    public string AccountNumber { get; set; }

    [JsonProperty]
    public string RoutingNumber { get; set; }

    /// <summary>
    /// ZenlavoEnumConverter is given Checking as its argument; Checking is also the constructor
    /// default.
    /// </summary>
    [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), DirectDepositDepositType.Checking)]
    public DirectDepositDepositType DirectDepositType { get; set; }

    /// <summary>
    /// SplitAmount is copied straight from Amount as a double, with no rounding in either
    /// direction.
    /// </summary>
    [JsonProperty]
    public double SplitAmount { get; set; }

    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    public EEPAYI GenerateModel()
    {
      // Reuses the EEPAYI returned for SeqNum when there is one, otherwise creates a new EEPAYI.
      // All eleven fields are then overwritten from this model.
      EEPAYI eepayi = EEPAYI.Get(SeqNum);

      if (eepayi == null)
      {
        eepayi = new EEPAYI();
      }

      eepayi.SeqNum = SeqNum;
      eepayi.PERSeqNum = PersonnelSeqNum;
      eepayi.SSNumber = SSNumber;
      eepayi.ActNum = AccountNumber;
      eepayi.TRNumber = RoutingNumber;
      eepayi.DepositType = DirectDepositDepositTypeHelper.GetDepositType(DirectDepositType);
      eepayi.Amount = SplitAmount;
      eepayi.InsertedBy = InsertedBy;
      eepayi.InsertedDateTime = InsertedDateTime;
      eepayi.LastChangedBy = LastChangedBy;
      eepayi.LastChangedDateTime = LastChangedDateTime;

      return eepayi;
    }

    public override string ToString()
    {
      return "EEPAYIJsonModel";
    }

    public override bool Equals(object obj)
    {
      // Models that share a SeqNum are equal whatever their account or routing values.
      return obj != null && obj is EEPAYIJsonModel && ((EEPAYIJsonModel)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    public static List<EEPAYIJsonModel> ToJsonModel(List<EEPAYI> models)
    {
      List<EEPAYIJsonModel> jsonModels = new List<EEPAYIJsonModel>();

      // A null list gives an empty list. A null element adds a model holding the defaults.
      if (models != null)
      {
        foreach (EEPAYI model in models)
        {
          jsonModels.Add(new EEPAYIJsonModel(model));
        }
      }

      return jsonModels;
    }
  }
}
