/*
 * Converts between XTRACK1 and a JSON shape with identical field names. The public constructor
 * copies from an XTRACK1, and Json.NET uses the private constructor when reading JSON.
 * GenerateModel writes every field back onto the XTRACK1 found by SeqNum, or onto a new one.
 * Equality and hashing rely on SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class XTRACK1JsonModel
  {
    /// <summary>
    /// Status defaults to false, so JSON that omits it produces an XTRACK1 with Status false.
    /// </summary>
    [JsonConstructor]
    private XTRACK1JsonModel() 
    {
      Description = "";
      Status = false;
      Unused = "";
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
      SeqNum = 0;
    }

    public XTRACK1JsonModel(XTRACK1 xtrack1): this()
    {
      // A null source keeps every default, including SeqNum 0.
      if (xtrack1 != null)
      {
        Description = xtrack1.Description;
        Status = xtrack1.Status;
        Unused = xtrack1.Unused;
        InsertedBy = xtrack1.InsertedBy;
        InsertedDateTime = xtrack1.InsertedDateTime;
        LastChangedBy = xtrack1.LastChangedBy;
        LastChangedDateTime = xtrack1.LastChangedDateTime;
        SeqNum = xtrack1.SeqNum;
      }
    }

    [JsonProperty]
    public string Description { get; set; }

    [JsonProperty]
    public bool Status { get; set; }

    [JsonProperty]
    public string Unused { get; set; }

    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    [JsonProperty]
    public int SeqNum { get; set; }

    public XTRACK1 GenerateModel()
    {
      // Reuses the XTRACK1 returned for SeqNum, or creates a new one when the lookup returns null.
      // SeqNum is assigned last, after the other fields.
      XTRACK1 xtrack1 = XTRACK1.Get(SeqNum);

      if (xtrack1 == null)
      {
        xtrack1 = new XTRACK1();
      }

      xtrack1.Description = Description;
      xtrack1.Status = Status;
      xtrack1.Unused = Unused;
      xtrack1.InsertedBy = InsertedBy;
      xtrack1.InsertedDateTime = InsertedDateTime;
      xtrack1.LastChangedBy = LastChangedBy;
      xtrack1.LastChangedDateTime = LastChangedDateTime;
      xtrack1.SeqNum = SeqNum;

      return xtrack1;
    }

    public override string ToString()
    {
      return "XTRACK1JsonModel";
    }

    public override bool Equals(object obj)
    {
      // Equality compares SeqNum alone, so differing descriptions or statuses do not matter.
      // GetHashCode hashes the same value.
      return obj != null && obj is XTRACK1JsonModel && ((XTRACK1JsonModel)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    public static List<XTRACK1JsonModel> ToJsonModel(List<XTRACK1> models)
    {
      List<XTRACK1JsonModel> jsonModels = new List<XTRACK1JsonModel>();

      // A null list returns an empty list, and null elements become default-valued models.
      if (models != null)
      {
        foreach (XTRACK1 model in models)
        {
          jsonModels.Add(new XTRACK1JsonModel(model));
        }
      }

      return jsonModels;
    }
  }
}
