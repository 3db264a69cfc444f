/*
 * Converts between ContractType and a JSON shape that exposes an Active flag where the domain
 * object stores Inactive. The public constructor copies from a ContractType, and Json.NET uses the
 * private constructor when reading JSON. GenerateModel inverts the flag again as it writes onto
 * the ContractType found by SeqNum, or onto a new one. Equality and hashing use SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class ContractTypeJsonModel
  {
    /// <summary>
    /// Active defaults to false. JSON that omits Active therefore produces a ContractType with
    /// Inactive set to true once GenerateModel runs.
    /// </summary>
    [JsonConstructor]
    private ContractTypeJsonModel() 
    {
      SeqNum = 0;
      Description = "";
      Active = false;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    public ContractTypeJsonModel(ContractType contracttype): this()
    {
      if (contracttype != null)
      {
        SeqNum = contracttype.SeqNum;
        Description = contracttype.Description;
        // The flag is inverted, so Inactive true is serialized as Active false.
        Active = !contracttype.Inactive;
        InsertedBy = contracttype.InsertedBy;
        InsertedDateTime = contracttype.InsertedDateTime;
        LastChangedBy = contracttype.LastChangedBy;
        LastChangedDateTime = contracttype.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }

    [JsonProperty]
    public string Description { get; set; }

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

    public ContractType GenerateModel()
    {
      // Reuses the ContractType returned for SeqNum if there is one; otherwise a new ContractType
      // is made, and every field is then overwritten.
      ContractType contracttype = ContractType.Get(SeqNum);

      if (contracttype == null)
      {
        contracttype = new ContractType();
      }

      contracttype.SeqNum = SeqNum;
      contracttype.Description = Description;
      // This inversion undoes the one in the constructor, so a round trip keeps the original
      // Inactive value.
      contracttype.Inactive = !Active;
      contracttype.InsertedBy = InsertedBy;
      contracttype.InsertedDateTime = InsertedDateTime;
      contracttype.LastChangedBy = LastChangedBy;
      contracttype.LastChangedDateTime = LastChangedDateTime;

      return contracttype;
    }

    public override string ToString()
    {
      return "ContractTypeJsonModel";
    }

    public override bool Equals(object obj)
    {
      // Equality compares SeqNum only, matching GetHashCode.
      return obj != null && obj is ContractTypeJsonModel && ((ContractTypeJsonModel)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    public static List<ContractTypeJsonModel> ToJsonModel(List<ContractType> models)
    {
      List<ContractTypeJsonModel> jsonModels = new List<ContractTypeJsonModel>();

      // A null list returns an empty list. Null elements become default-valued models.
      if (models != null)
      {
        foreach (ContractType model in models)
        {
          jsonModels.Add(new ContractTypeJsonModel(model));
        }
      }

      return jsonModels;
    }
  }
}
