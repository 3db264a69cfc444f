/*
 * Converts between NewCoPayTransaction and a JSON shape with the same field names, Id and Data
 * included. The public constructor copies from a domain object, and Json.NET creates instances
 * through the private constructor. GenerateModel writes the values back onto the
 * NewCoPayTransaction found by SeqNum, or onto a new one. Equality and hashing depend on SeqNum
 * alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class NewCoPayTransactionJsonModel
  {
    /// <summary>
    /// Json.NET calls this constructor first, so fields absent from the JSON stay empty strings,
    /// null, or 0.
    /// </summary>
    [JsonConstructor]
    private NewCoPayTransactionJsonModel() 
    {
      SeqNum = 0;
      Id = "";
      Data = "";
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    public NewCoPayTransactionJsonModel(NewCoPayTransaction newcopaytransaction): this()
    {
      // A null transaction yields a model with only the defaults.
      if (newcopaytransaction != null)
      {
        SeqNum = newcopaytransaction.SeqNum;
        Id = newcopaytransaction.Id;
        Data = newcopaytransaction.Data;
        InsertedBy = newcopaytransaction.InsertedBy;
        InsertedDateTime = newcopaytransaction.InsertedDateTime;
        LastChangedBy = newcopaytransaction.LastChangedBy;
        LastChangedDateTime = newcopaytransaction.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }

    [JsonProperty]
    public string Id { get; set; }

    [JsonProperty]
    public string Data { get; set; }

    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    public NewCoPayTransaction GenerateModel()
    {
      // Looks up the transaction by SeqNum. A new instance is made when the lookup returns null,
      // and then every field, including the audit fields, is replaced.
      NewCoPayTransaction newcopaytransaction = NewCoPayTransaction.Get(SeqNum);

      if (newcopaytransaction == null)
      {
        newcopaytransaction = new NewCoPayTransaction();
      }

      newcopaytransaction.SeqNum = SeqNum;
      newcopaytransaction.Id = Id;
      newcopaytransaction.Data = Data;
      newcopaytransaction.InsertedBy = InsertedBy;
      newcopaytransaction.InsertedDateTime = InsertedDateTime;
      newcopaytransaction.LastChangedBy = LastChangedBy;
      newcopaytransaction.LastChangedDateTime = LastChangedDateTime;

      return newcopaytransaction;
    }

    public override string ToString()
    {
      return "NewCoPayTransactionJsonModel";
    }

    public override bool Equals(object obj)
    {
      // Equal whenever SeqNum matches, even if Id or Data differ. This keeps Equals in line with
      // GetHashCode.
      return obj != null && obj is NewCoPayTransactionJsonModel && ((NewCoPayTransactionJsonModel)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    public static List<NewCoPayTransactionJsonModel> ToJsonModel(List<NewCoPayTransaction> models)
    {
      List<NewCoPayTransactionJsonModel> jsonModels = new List<NewCoPayTransactionJsonModel>();

      // A null list returns an empty list.
      if (models != null)
      {
        foreach (NewCoPayTransaction model in models)
        {
          jsonModels.Add(new NewCoPayTransactionJsonModel(model));
        }
      }

      return jsonModels;
    }
  }
}
