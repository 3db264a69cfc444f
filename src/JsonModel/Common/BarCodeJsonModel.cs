/*
 * Converts BarCode records to JSON models and back. The public constructor, or ToJsonModel for a
 * list, copies all eight fields. GenerateModel writes them onto the model that BarCode.Get returns
 * for SeqNum, or onto a new BarCode. SeqNum alone decides equality and hashing.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
  [Newtonsoft.Json.JsonObject]
  public class BarCodeJsonModel
  {
    /// <summary>
    /// Json.NET calls this private constructor when deserializing, so absent properties keep these
    /// defaults. BarCodeEntry, Roll_Num, InsertedBy and LastChangedBy are empty, PR_Code and SeqNum
    /// are 0, and both timestamps are null.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    private BarCodeJsonModel()
    {
      BarCodeEntry = "";
      PR_Code = 0;
      Roll_Num = "";
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
      SeqNum = 0;
    }

    /// <summary>
    /// A null barcode keeps the defaults set by the chained constructor.
    /// </summary>
    public BarCodeJsonModel(BarCode barcode): this()
    {
      if (barcode != null)
      {
        BarCodeEntry = barcode.BarCodeEntry;
        PR_Code = barcode.PR_Code;
        Roll_Num = barcode.Roll_Num;
        InsertedBy = barcode.InsertedBy;
        InsertedDateTime = barcode.InsertedDateTime;
        LastChangedBy = barcode.LastChangedBy;
        LastChangedDateTime = barcode.LastChangedDateTime;
        SeqNum = barcode.SeqNum;
      }
    }

    [Newtonsoft.Json.JsonProperty]
    public String BarCodeEntry { get; set; }

    /// <summary>
    /// PR_Code is a Byte here, so it only holds 0 to 255.
    /// </summary>
    [Newtonsoft.Json.JsonProperty]
    public Byte PR_Code { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String Roll_Num { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String InsertedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String LastChangedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public Int32 SeqNum { get; set; }


    public Zenlavo.Model.Common.BarCode GenerateModel()
    {
      // Whether found or new, the model has every field overwritten below, SeqNum last.
      var model = Zenlavo.Model.Common.BarCode.Get(SeqNum);
      if (model == null)
      {
        model = new Zenlavo.Model.Common.BarCode();
      }
      model.BarCodeEntry = BarCodeEntry;
      model.PR_Code = PR_Code;
      model.Roll_Num = Roll_Num;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;
      model.SeqNum = SeqNum;

      return model;
    }

    public override string ToString()
    {
      return "BarCodeJsonModel";
    }

    /// <summary>
    /// Objects with equal SeqNum compare equal even when BarCodeEntry differs, and they share a
    /// hash code.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null
          && obj is BarCodeJsonModel
          && ((BarCodeJsonModel)obj).SeqNum == this.SeqNum;
    }

    public override int GetHashCode()
    {
      return this.SeqNum.GetHashCode();
    }

    public static List<BarCodeJsonModel> ToJsonModel(List<BarCode> models)
    {
      var ret = new List<BarCodeJsonModel>();
      // A null list produces an empty list.
      if (models != null)
      {
        foreach (var model in models)
        {
          ret.Add(new BarCodeJsonModel(model));
        }
      }
      return ret;
    }
  }
}
