/*
 * Converts API_Log records to objects that Json.NET can write and read, and converts them back.
 * The public constructor, or ToJsonModel for a whole list, copies each field out of a record.
 * GenerateModel goes the other way: it takes the model that API_Log.Get returns for SeqNum, or a
 * new one, and overwrites all nine fields. SeqNum alone decides equality and hashing.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
  [Newtonsoft.Json.JsonObject]
  public class API_LogJsonModel
  {
    /// <summary>
    /// Json.NET calls this private constructor when reading JSON, so a property missing from the
    /// input keeps its default here. Token, LogType, LogMessage and the three DateTime values stay
    /// null, while InsertedBy and LastChangedBy become empty strings.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    private API_LogJsonModel()
    {
      SeqNum = 0;
      Token = null;
      LogDateTime = null;
      LogType = null;
      LogMessage = null;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// The defaults run first, so a null api_log does not throw; it gives SeqNum 0 and the values
    /// set above.
    /// </summary>
    public API_LogJsonModel(API_Log api_log): this()
    {
      if (api_log != null)
      {
        SeqNum = api_log.SeqNum;
        Token = api_log.Token;
        LogDateTime = api_log.LogDateTime;
        LogType = api_log.LogType;
        LogMessage = api_log.LogMessage;
        InsertedBy = api_log.InsertedBy;
        InsertedDateTime = api_log.InsertedDateTime;
        LastChangedBy = api_log.LastChangedBy;
        LastChangedDateTime = api_log.LastChangedDateTime;
      }
    }

    [Newtonsoft.Json.JsonProperty]
    public Int32 SeqNum { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String Token { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? LogDateTime { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String LogType { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String LogMessage { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String InsertedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String LastChangedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }


    public Zenlavo.Model.Common.API_Log GenerateModel()
    {
      // Whichever object is used, every field below is assigned, so a null in the JSON replaces
      // the value stored on the model.
      var model = Zenlavo.Model.Common.API_Log.Get(SeqNum);
      if (model == null)
      {
        model = new Zenlavo.Model.Common.API_Log();
      }
      model.SeqNum = SeqNum;
      model.Token = Token;
      model.LogDateTime = LogDateTime;
      model.LogType = LogType;
      model.LogMessage = LogMessage;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "API_LogJsonModel";
    }

    /// <summary>
    /// Two models with SeqNum 7 but different LogMessage values are equal, and GetHashCode uses the
    /// same key.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null
          && obj is API_LogJsonModel
          && ((API_LogJsonModel)obj).SeqNum == this.SeqNum;
    }

    public override int GetHashCode()
    {
      return this.SeqNum.GetHashCode();
    }

    public static List<API_LogJsonModel> ToJsonModel(List<API_Log> models)
    {
      var ret = new List<API_LogJsonModel>();
      // A null list gives an empty list rather than null.
      if (models != null)
      {
        foreach (var model in models)
        {
          ret.Add(new API_LogJsonModel(model));
        }
      }
      return ret;
    }
  }
}
