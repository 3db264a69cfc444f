/*
 * Converts Api_Login records to JSON models and back. The public constructor, or ToJsonModel for a
 * list, copies all ten fields, Password included, from a record. GenerateModel assigns them to the
 * model that Api_Login.Get returns for SeqNum, or to a new Api_Login when Get gives null.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
  [Newtonsoft.Json.JsonObject]
  public class Api_LoginJsonModel
  {
    /// <summary>
    /// Json.NET calls this private constructor when reading JSON, so missing properties keep these
    /// defaults. Password, DateCreated and both timestamps are null, while Email, Salesman,
    /// WindowsUsername, InsertedBy and LastChangedBy are empty strings.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    private Api_LoginJsonModel()
    {
      SeqNum = 0;
      Email = "";
      Password = null;
      Salesman = "";
      WindowsUsername = "";
      DateCreated = null;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// The defaults run first, so a null api_login produces an object with SeqNum 0 rather than
    /// throwing.
    /// </summary>
    public Api_LoginJsonModel(Api_Login api_login): this()
    {
      if (api_login != null)
      {
        SeqNum = api_login.SeqNum;
        Email = api_login.Email;
        Password = api_login.Password;
        Salesman = api_login.Salesman;
        WindowsUsername = api_login.WindowsUsername;
        DateCreated = api_login.DateCreated;
        InsertedBy = api_login.InsertedBy;
        InsertedDateTime = api_login.InsertedDateTime;
        LastChangedBy = api_login.LastChangedBy;
        LastChangedDateTime = api_login.LastChangedDateTime;
      }
    }

    [Newtonsoft.Json.JsonProperty]
    public Int32 SeqNum { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String Email { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String Password { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String Salesman { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String WindowsUsername { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? DateCreated { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String InsertedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String LastChangedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }


    public Zenlavo.Model.Common.Api_Login GenerateModel()
    {
      // A null from Get leads to a new Api_Login; in both cases every field is then overwritten. A
      // JSON object with a null Password therefore sets a null Password on the returned model.
      var model = Zenlavo.Model.Common.Api_Login.Get(SeqNum);
      if (model == null)
      {
        model = new Zenlavo.Model.Common.Api_Login();
      }
      model.SeqNum = SeqNum;
      model.Email = Email;
      model.Password = Password;
      model.Salesman = Salesman;
      model.WindowsUsername = WindowsUsername;
      model.DateCreated = DateCreated;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "Api_LoginJsonModel";
    }

    /// <summary>
    /// Equality ignores Email and every other field except SeqNum. Two objects with SeqNum 12
    /// compare equal, and GetHashCode hashes that same key.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null
          && obj is Api_LoginJsonModel
          && ((Api_LoginJsonModel)obj).SeqNum == this.SeqNum;
    }

    public override int GetHashCode()
    {
      return this.SeqNum.GetHashCode();
    }

    public static List<Api_LoginJsonModel> ToJsonModel(List<Api_Login> models)
    {
      var ret = new List<Api_LoginJsonModel>();
      // A null list yields an empty list, and each entry is wrapped through the copying
      // constructor.
      if (models != null)
      {
        foreach (var model in models)
        {
          ret.Add(new Api_LoginJsonModel(model));
        }
      }
      return ret;
    }
  }
}
