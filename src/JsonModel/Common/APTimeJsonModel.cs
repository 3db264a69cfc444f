/*
 * Converts APTime records to JSON models and back. The public constructor, or ToJsonModel for a
 * whole list, copies the eight fields from a record. GenerateModel writes them onto the model that
 * APTime.Get finds for SeqNum, or onto a new APTime when none is found. Equality and hashing use
 * SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
  [Newtonsoft.Json.JsonObject]
  public class APTimeJsonModel
  {
    /// <summary>
    /// This is the constructor Json.NET calls when deserializing, so fields missing from the JSON
    /// keep these values. Strings are empty, SeqNum and ClockTick are 0, and both timestamps are
    /// null.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    private APTimeJsonModel()
    {
      SeqNum = 0;
      ID = "";
      TheUser = "";
      ClockTick = 0;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// A null aptime leaves every field at the defaults above.
    /// </summary>
    public APTimeJsonModel(APTime aptime): this()
    {
      if (aptime != null)
      {
        SeqNum = aptime.SeqNum;
        ID = aptime.ID;
        TheUser = aptime.TheUser;
        ClockTick = aptime.ClockTick;
        InsertedBy = aptime.InsertedBy;
        InsertedDateTime = aptime.InsertedDateTime;
        LastChangedBy = aptime.LastChangedBy;
        LastChangedDateTime = aptime.LastChangedDateTime;
      }
    }

    [Newtonsoft.Json.JsonProperty]
    public Int32 SeqNum { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String ID { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String TheUser { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public Int32 ClockTick { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String InsertedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String LastChangedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }


    public Zenlavo.Model.Common.APTime GenerateModel()
    {
      // Every field below is overwritten, including the timestamps, so null values in the JSON
      // clear those on the returned model.
      var model = Zenlavo.Model.Common.APTime.Get(SeqNum);
      if (model == null)
      {
        model = new Zenlavo.Model.Common.APTime();
      }
      model.SeqNum = SeqNum;
      model.ID = ID;
      model.TheUser = TheUser;
      model.ClockTick = ClockTick;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "APTimeJsonModel";
    }

    /// <summary>
    /// Objects with the same SeqNum are equal whatever their ID, TheUser or ClockTick values, and
    /// they hash alike.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null
          && obj is APTimeJsonModel
          && ((APTimeJsonModel)obj).SeqNum == this.SeqNum;
    }

    public override int GetHashCode()
    {
      return this.SeqNum.GetHashCode();
    }

    public static List<APTimeJsonModel> ToJsonModel(List<APTime> models)
    {
      var ret = new List<APTimeJsonModel>();
      // A null list gives back an empty list, never null.
      if (models != null)
      {
        foreach (var model in models)
        {
          ret.Add(new APTimeJsonModel(model));
        }
      }
      return ret;
    }
  }
}
