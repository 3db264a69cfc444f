using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  /// <summary>
  /// Model representing the EC_850List database table class in json format
  /// Pass this model around in your applications - it is safer than passing the db table class around.
  /// </summary>
  [JsonObject(MemberSerialization.OptIn)]
  public class EC_850ListJsonModel
  {
    #region Constructors

    /// <summary>
    /// Json.NET uses this private constructor when deserializing. Properties missing from the JSON
    /// keep the defaults set here.
    /// </summary>
    [JsonConstructor]
    private EC_850ListJsonModel()
    {
      SeqNum = 0;
      // UploadString alone defaults to null, while the other strings default to empty. A new or
      // default model therefore serializes a null upload body.
      UploadString = null;
      Vendor = "";
      UploadName = "";
      InsertDateTime = null;
      ComputerName = "";
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// This chains to the private constructor, so a null record gives a model with SeqNum 0 and
    /// default values.
    /// </summary>
    public EC_850ListJsonModel(Zenlavo.Model.Common.EC_850List ec_850list)
      : this()
    {
      if (ec_850list != null)
      {
        SeqNum = ec_850list.SeqNum;
        UploadString = ec_850list.UploadString;
        Vendor = ec_850list.Vendor;
        UploadName = ec_850list.UploadName;
        InsertDateTime = ec_850list.InsertDateTime;
        ComputerName = ec_850list.ComputerName;
        InsertedBy = ec_850list.InsertedBy;
        InsertedDateTime = ec_850list.InsertedDateTime;
        LastChangedBy = ec_850list.LastChangedBy;
        LastChangedDateTime = ec_850list.LastChangedDateTime;
      }
    }
    #endregion //Constructors
    #region Json Properties

    [JsonProperty]
    public int SeqNum { get; set; }
    [JsonProperty]
    public string UploadString { get; set; }
    [JsonProperty]
    public string Vendor { get; set; }
    [JsonProperty]
    public string UploadName { get; set; }
    [JsonProperty]
    public DateTime? InsertDateTime { get; set; }
    [JsonProperty]
    public string ComputerName { get; set; }
    [JsonProperty]
    public string InsertedBy { get; set; }
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }
    #endregion //Json Properties

    /// <summary>
    /// Sync this data model to the database table class with the same SeqNum (or a new one).
    /// - can be used as a helper method to generate the table class to put back into the database.
    /// </summary>
    public Zenlavo.Model.Common.EC_850List GenerateModel()
    {
      // This updates the stored record with this SeqNum when one exists and otherwise builds a new
      // one. Every field is overwritten, and nothing is saved here.
      var ec_850list = Model.Common.EC_850List.Get(SeqNum);
      if (ec_850list == null)
      {
        ec_850list = new Model.Common.EC_850List();
      }

      ec_850list.SeqNum = this.SeqNum;
      ec_850list.UploadString = this.UploadString;
      ec_850list.Vendor = this.Vendor;
      ec_850list.UploadName = this.UploadName;
      ec_850list.InsertDateTime = this.InsertDateTime;
      ec_850list.ComputerName = this.ComputerName;
      ec_850list.InsertedBy = this.InsertedBy;
      ec_850list.InsertedDateTime = this.InsertedDateTime;
      ec_850list.LastChangedBy = this.LastChangedBy;
      ec_850list.LastChangedDateTime = this.LastChangedDateTime;
      return ec_850list;
    }

    #region Helper Methods
    /// <summary>
    /// The to string method.
    /// </summary>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    public override string ToString()
    {
      return "EC_850ListJsonModel";
    }
    /// <summary>
    /// The equals.
    /// </summary>
    /// <param name="obj">
    /// The obj.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public override bool Equals(object obj)
    {
      // Equality uses SeqNum alone, so all unsaved models with SeqNum 0 compare as equal.
      return obj != null && obj is EC_850ListJsonModel && ((EC_850ListJsonModel)obj).SeqNum == SeqNum;
    }
    /// <summary>
    /// The get hash code.
    /// </summary>
    /// <returns>
    /// The <see cref="int"/>.
    /// </returns>
    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }
    /// <summary>
    /// The to json model.
    /// </summary>
    /// <param name="models">
    /// The models.
    /// </param>
    /// <returns>
    /// The <see cref="List"/>.
    /// </returns>
    public static List<EC_850ListJsonModel> ToJsonModel(List<Model.Common.EC_850List> models)
    {
      // A null input gives an empty list, and each null entry becomes a default model.
      List<EC_850ListJsonModel> result = new List<EC_850ListJsonModel>();
      if (models != null)
      {
        foreach (Model.Common.EC_850List model in models)
        {
          result.Add(new EC_850ListJsonModel(model));
        }
      }
      return result;
    }
    #endregion //Helper Methods
  }
}
