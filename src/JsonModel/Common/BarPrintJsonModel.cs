/*
 * Converts BarPrint records to JSON models and back. The public constructor, or ToJsonModel for a
 * whole list, copies all fifteen fields from a record. GenerateModel assigns them to the model
 * that BarPrint.Get returns for SeqNum, or to a new BarPrint when Get returns null. Equality and
 * hashing depend only on SeqNum.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
  [Newtonsoft.Json.JsonObject]
  public class BarPrintJsonModel
  {
    /// <summary>
    /// Json.NET uses this private constructor when reading JSON, so missing properties keep these
    /// defaults. Strings are empty, PR_Code is false, the numbers are 0 and the timestamps are
    /// null.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    private BarPrintJsonModel()
    {
      Origin = "";
      PR_Code = false;
      BarCode = "";
      Style = "";
      Color = "";
      Width = 0;
      NoOfCopies = 0;
      Price = 0;
      Roll_Num = "";
      Store = 0;
      SeqNum = 0;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// Chaining to the defaults means a null barprint yields PR_Code false and SeqNum 0 rather than
    /// an exception.
    /// </summary>
    public BarPrintJsonModel(BarPrint barprint): this()
    {
      if (barprint != null)
      {
        Origin = barprint.Origin;
        PR_Code = barprint.PR_Code;
        BarCode = barprint.BarCode;
        Style = barprint.Style;
        Color = barprint.Color;
        Width = barprint.Width;
        NoOfCopies = barprint.NoOfCopies;
        Price = barprint.Price;
        Roll_Num = barprint.Roll_Num;
        Store = barprint.Store;
        SeqNum = barprint.SeqNum;
        InsertedBy = barprint.InsertedBy;
        InsertedDateTime = barprint.InsertedDateTime;
        LastChangedBy = barprint.LastChangedBy;
        LastChangedDateTime = barprint.LastChangedDateTime;
      }
    }

    [Newtonsoft.Json.JsonProperty]
    public String Origin { get; set; }

    /// <summary>
    /// PR_Code is a Boolean here, so JSON for this type carries true or false.
    /// </summary>
    [Newtonsoft.Json.JsonProperty]
    public Boolean PR_Code { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String BarCode { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String Style { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String Color { get; set; }

    /// <summary>
    /// Width and Price are doubles and NoOfCopies is a 16-bit integer (at most 32767). Each passes
    /// through unchanged in both directions.
    /// </summary>
    [Newtonsoft.Json.JsonProperty]
    public Double Width { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public Int16 NoOfCopies { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public Double Price { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String Roll_Num { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public Int32 Store { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public Int32 SeqNum { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String InsertedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String LastChangedBy { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }


    public Zenlavo.Model.Common.BarPrint GenerateModel()
    {
      // A null result from Get leads to a new BarPrint; every field below is then overwritten, so
      // JSON values fully replace the model's values.
      var model = Zenlavo.Model.Common.BarPrint.Get(SeqNum);
      if (model == null)
      {
        model = new Zenlavo.Model.Common.BarPrint();
      }
      model.Origin = Origin;
      model.PR_Code = PR_Code;
      model.BarCode = BarCode;
      model.Style = Style;
      model.Color = Color;
      model.Width = Width;
      model.NoOfCopies = NoOfCopies;
      model.Price = Price;
      model.Roll_Num = Roll_Num;
      model.Store = Store;
      model.SeqNum = SeqNum;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "BarPrintJsonModel";
    }

    /// <summary>
    /// Two objects with SeqNum 9 are equal even if Price, Store or NoOfCopies differ, and
    /// GetHashCode hashes the same SeqNum.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null
          && obj is BarPrintJsonModel
          && ((BarPrintJsonModel)obj).SeqNum == this.SeqNum;
    }

    public override int GetHashCode()
    {
      return this.SeqNum.GetHashCode();
    }

    public static List<BarPrintJsonModel> ToJsonModel(List<BarPrint> models)
    {
      var ret = new List<BarPrintJsonModel>();
      // A null list returns an empty list; a null entry becomes a default object with SeqNum 0.
      if (models != null)
      {
        foreach (var model in models)
        {
          ret.Add(new BarPrintJsonModel(model));
        }
      }
      return ret;
    }
  }
}
