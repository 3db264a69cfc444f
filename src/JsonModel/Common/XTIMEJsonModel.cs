/*
 * Converts between XTIME and a JSON shape in which XTIME's TimeID key appears as SeqNum. StartTime
 * and EndTime pass through ZenlavoTimeConverter during serialization. Json.NET builds instances
 * through the private constructor, and GenerateModel writes the fields onto the XTIME found by
 * that key, or onto a new one. Equality and hashing use the key alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class XTIMEJsonModel
  {
    /// <summary>
    /// The defaults leave StartTime and EndTime null, so JSON without them produces an XTIME with
    /// null times.
    /// </summary>
    [JsonConstructor]
    private XTIMEJsonModel() 
    {
      SeqNum = 0;
      Slot = "";
      StartTime = null;
      EndTime = null;
      Unused = "";
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    public XTIMEJsonModel(XTIME xtime): this()
    {
      if (xtime != null)
      {
        // SeqNum takes its value from TimeID, and GenerateModel writes it back to TimeID.
        SeqNum = xtime.TimeID;
        Slot = xtime.Slot;
        StartTime = xtime.StartTime;
        EndTime = xtime.EndTime;
        Unused = xtime.Unused;
        InsertedBy = xtime.InsertedBy;
        InsertedDateTime = xtime.InsertedDateTime;
        LastChangedBy = xtime.LastChangedBy;
        LastChangedDateTime = xtime.LastChangedDateTime;
      }
    }

    /// <summary>
    /// The key is a byte, matching TimeID, and it is passed to XTIME.Get as a byte.
    /// </summary>
    [JsonProperty]
    public byte SeqNum { get; set; }

    [JsonProperty]
    public string Slot { get; set; }

    /// <summary>
    /// Both time properties are read and written through ZenlavoTimeConverter rather than
    /// Json.NET's default handling.
    /// </summary>
    [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time StartTime { get; set; }

    [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
    public Time EndTime { get; set; }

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

    public XTIME GenerateModel()
    {
      // Reuses the XTIME returned for the key if there is one, or else creates a new XTIME. All
      // nine fields are then overwritten.
      XTIME xtime = XTIME.Get(SeqNum);

      if (xtime == null)
      {
        xtime = new XTIME();
      }
      
      xtime.TimeID = SeqNum;
      xtime.Slot = Slot;
      xtime.StartTime = StartTime;
      xtime.EndTime = EndTime;
      xtime.Unused = Unused;
      xtime.InsertedBy = InsertedBy;
      xtime.InsertedDateTime = InsertedDateTime;
      xtime.LastChangedBy = LastChangedBy;
      xtime.LastChangedDateTime = LastChangedDateTime;

      return xtime;
    }

    public override string ToString()
    {
      return "XTIMEJsonModel";
    }

    public override bool Equals(object obj)
    {
      // Two models are equal when their byte keys match. GetHashCode hashes the same key.
      return obj != null && obj is XTIMEJsonModel && ((XTIMEJsonModel)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    public static List<XTIMEJsonModel> ToJsonModel(List<XTIME> models)
    {
      List<XTIMEJsonModel> jsonModels = new List<XTIMEJsonModel>();

      // A null list yields an empty list.
      if (models != null)
      {
        foreach (XTIME model in models)
        {
          jsonModels.Add(new XTIMEJsonModel(model));
        }
      }

      return jsonModels;
    }
  }
}
