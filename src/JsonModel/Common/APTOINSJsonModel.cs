/*
 * Converts APTOINS records to JSON models and back. The public constructor, or ToJsonModel for a
 * whole list, copies the ten fields from a record. GenerateModel writes them onto the record that
 * APTOINS.Get finds for SeqNum, or onto a new one when Get returns null.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
  /// <summary>
  /// Serializable copy of an APTOINS record, keyed by SeqNum; InstallDate is written and read
  /// through ZenlavoDateConverter.
  /// </summary>
  [Newtonsoft.Json.JsonObject]
  public class APTOINSJsonModel
  {
    /// <summary>
    /// Json.NET uses this private constructor when deserializing, so properties missing from the
    /// JSON keep these defaults. Strings become empty, the numbers become 0, and InstallDate and
    /// both timestamps become null.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    private APTOINSJsonModel()
    {
      SeqNum = 0;
      APInv_Num = "";
      Supplier = "";
      OEInv_Num = "";
      Rate_SeqNum = 0;
      InstallDate = null;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// Chaining to the private constructor first means a null aptoins yields the defaults instead
    /// of an exception.
    /// </summary>
    public APTOINSJsonModel(APTOINS aptoins): this()
    {
      if (aptoins != null)
      {
        SeqNum = aptoins.SeqNum;
        APInv_Num = aptoins.APInv_Num;
        Supplier = aptoins.Supplier;
        OEInv_Num = aptoins.OEInv_Num;
        Rate_SeqNum = aptoins.Rate_SeqNum;
        InstallDate = aptoins.InstallDate;
        InsertedBy = aptoins.InsertedBy;
        InsertedDateTime = aptoins.InsertedDateTime;
        LastChangedBy = aptoins.LastChangedBy;
        LastChangedDateTime = aptoins.LastChangedDateTime;
      }
    }

    [Newtonsoft.Json.JsonProperty]
    public Int32 SeqNum { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String APInv_Num { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String Supplier { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String OEInv_Num { get; set; }

    /// <summary>
    /// Rate_SeqNum is copied as a plain integer in both directions; it is not checked against any
    /// other record here.
    /// </summary>
    [Newtonsoft.Json.JsonProperty]
    public Int32 Rate_SeqNum { get; set; }

    [Newtonsoft.Json.JsonProperty]
    [Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
    public Zenlavo.Model.Types.Date InstallDate { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String InsertedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String LastChangedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }


    public Zenlavo.Model.Common.APTOINS GenerateModel()
    {
      // When no existing record is returned, a new APTOINS is created; either way all fields are
      // then assigned from this object.
      var model = Zenlavo.Model.Common.APTOINS.Get(SeqNum);
      if (model == null)
      {
        model = new Zenlavo.Model.Common.APTOINS();
      }
      model.SeqNum = SeqNum;
      model.APInv_Num = APInv_Num;
      model.Supplier = Supplier;
      model.OEInv_Num = OEInv_Num;
      model.Rate_SeqNum = Rate_SeqNum;
      // The Date object is assigned by reference, so the model and this JSON object share one
      // InstallDate instance after this call.
      model.InstallDate = InstallDate;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "APTOINSJsonModel";
    }

    /// <summary>
    /// Only SeqNum is compared: two objects with SeqNum 3 and different Supplier values count as
    /// equal. GetHashCode hashes that same key, so a hash set keeps one of them.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null
          && obj is APTOINSJsonModel
          && ((APTOINSJsonModel)obj).SeqNum == this.SeqNum;
    }

    public override int GetHashCode()
    {
      return this.SeqNum.GetHashCode();
    }

    public static List<APTOINSJsonModel> ToJsonModel(List<APTOINS> models)
    {
      var ret = new List<APTOINSJsonModel>();
      // A null input list yields an empty list; a null entry becomes a default object with SeqNum
      // 0.
      if (models != null)
      {
        foreach (var model in models)
        {
          ret.Add(new APTOINSJsonModel(model));
        }
      }
      return ret;
    }
  }
}
