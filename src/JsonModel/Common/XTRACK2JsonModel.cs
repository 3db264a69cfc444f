/*
 * Converts between XTRACK2 and a JSON shape with the same field names. Construction from an
 * XTRACK2 copies each value, and Json.NET instantiates the model through the private constructor.
 * GenerateModel copies the values onto the XTRACK2 that Get returns for SeqNum, or onto a new
 * XTRACK2. Equality and hashing use SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class XTRACK2JsonModel
  {
    /// <summary>
    /// Fields absent from the JSON stay at these defaults, for example Status false and SeqNum 0.
    /// </summary>
    [JsonConstructor]
    private XTRACK2JsonModel() 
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

    public XTRACK2JsonModel(XTRACK2 xtrack2): this()
    {
      // Passing null leaves the model at its defaults.
      if (xtrack2 != null)
      {
        Description = xtrack2.Description;
        Status = xtrack2.Status;
        Unused = xtrack2.Unused;
        InsertedBy = xtrack2.InsertedBy;
        InsertedDateTime = xtrack2.InsertedDateTime;
        LastChangedBy = xtrack2.LastChangedBy;
        LastChangedDateTime = xtrack2.LastChangedDateTime;
        SeqNum = xtrack2.SeqNum;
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

    public XTRACK2 GenerateModel()
    {
      // Looks up the existing XTRACK2 by SeqNum and creates a new one when none is returned. All
      // eight fields are then overwritten from this model.
      XTRACK2 xtrack2 = XTRACK2.Get(SeqNum);

      if (xtrack2 == null)
      {
        xtrack2 = new XTRACK2();
      }

      xtrack2.Description = Description;
      xtrack2.Status = Status;
      xtrack2.Unused = Unused;
      xtrack2.InsertedBy = InsertedBy;
      xtrack2.InsertedDateTime = InsertedDateTime;
      xtrack2.LastChangedBy = LastChangedBy;
      xtrack2.LastChangedDateTime = LastChangedDateTime;
      xtrack2.SeqNum = SeqNum;

      return xtrack2;
    }

    public override string ToString()
    {
      return "XTRACK2JsonModel";
    }

    public override bool Equals(object obj)
    {
      // Models with matching SeqNum compare equal regardless of their other fields, consistent
      // with GetHashCode.
      return obj != null && obj is XTRACK2JsonModel && ((XTRACK2JsonModel)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    public static List<XTRACK2JsonModel> ToJsonModel(List<XTRACK2> models)
    {
      List<XTRACK2JsonModel> jsonModels = new List<XTRACK2JsonModel>();

      // A null list gives an empty list rather than null.
      if (models != null)
      {
        foreach (XTRACK2 model in models)
        {
          jsonModels.Add(new XTRACK2JsonModel(model));
        }
      }

      return jsonModels;
    }
  }
}
