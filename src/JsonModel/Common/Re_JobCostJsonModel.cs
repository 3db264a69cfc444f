/*
 * Carries a Re_JobCost record to and from JSON as a flat set of fields, holding old and new gross
 * cost, net cost and freight side by side for one line. A Re_JobCost comes in through the public
 * constructor, or Newtonsoft.Json builds an instance through the private constructor and fills the
 * properties it finds in the JSON. GenerateModel then writes every field onto the Re_JobCost that
 * Re_JobCost.Get returns for SeqNum, or onto a new one. Equality and hashing rest on SeqNum alone,
 * and ToJsonModel converts whole lists.
 */
using System;
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class Re_JobCostJsonModel
  {
    /// <summary>
    /// Newtonsoft.Json calls this private constructor during deserialization. Any property missing
    /// from the JSON keeps the value set here, so strings start empty, numbers start at zero and
    /// the audit timestamps start as null.
    /// </summary>
    [JsonConstructor]
    private Re_JobCostJsonModel()
    {
      SeqNum = 0;
      Inv_Num = "";
      Line_Num = 0;
      Status = "";
      Pr_Code = "";
      Roll_Item_Num = "";
      Style = "";
      Color = "";
      Supplier = "";
      ItemSeqNumber = 0;
      Old_Gross_Cost = 0d;
      Old_Net_Cost = 0d;
      Old_Freight = 0d;
      New_Gross_Cost = 0d;
      New_Net_Cost = 0d;
      New_Freight = 0d;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// The this() call sets the defaults first, so a null source gives an instance of empty strings
    /// and zeros rather than nulls. A non-null source overwrites every field, and any null strings
    /// it holds are copied as null.
    /// </summary>
    public Re_JobCostJsonModel(Re_JobCost re_jobcost) : this()
    {
      if (re_jobcost != null)
      {
        SeqNum = re_jobcost.SeqNum;
        Inv_Num = re_jobcost.Inv_Num;
        Line_Num = re_jobcost.Line_Num;
        Status = re_jobcost.Status;
        Pr_Code = re_jobcost.Pr_Code;
        Roll_Item_Num = re_jobcost.Roll_Item_Num;
        Style = re_jobcost.Style;
        Color = re_jobcost.Color;
        Supplier = re_jobcost.Supplier;
        ItemSeqNumber = re_jobcost.ItemSeqNumber;
        Old_Gross_Cost = re_jobcost.Old_Gross_Cost;
        Old_Net_Cost = re_jobcost.Old_Net_Cost;
        Old_Freight = re_jobcost.Old_Freight;
        New_Gross_Cost = re_jobcost.New_Gross_Cost;
        New_Net_Cost = re_jobcost.New_Net_Cost;
        New_Freight = re_jobcost.New_Freight;
        InsertedBy = re_jobcost.InsertedBy;
        InsertedDateTime = re_jobcost.InsertedDateTime;
        LastChangedBy = re_jobcost.LastChangedBy;
        LastChangedDateTime = re_jobcost.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }
    [JsonProperty]
    public string Inv_Num { get; set; }
    [JsonProperty]
    public int Line_Num { get; set; }
    [JsonProperty]
    public string Status { get; set; }
    [JsonProperty]
    public string Pr_Code { get; set; }
    [JsonProperty]
    public string Roll_Item_Num { get; set; }
    [JsonProperty]
    public string Style { get; set; }
    [JsonProperty]
    public string Color { get; set; }
    [JsonProperty]
    public string Supplier { get; set; }
    [JsonProperty]
    public int ItemSeqNumber { get; set; }
    [JsonProperty]
    public double Old_Gross_Cost { get; set; }
    [JsonProperty]
    public double Old_Net_Cost { get; set; }
    [JsonProperty]
    public double Old_Freight { get; set; }
    [JsonProperty]
    public double New_Gross_Cost { get; set; }
    [JsonProperty]
    public double New_Net_Cost { get; set; }
    [JsonProperty]
    public double New_Freight { get; set; }
    [JsonProperty]
    public string InsertedBy { get; set; }
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// Every property is assigned, SeqNum and the audit fields included. A record found by Get
    /// therefore has all its values replaced by this instance's values, and when Get returns null
    /// the caller gets a new object holding them.
    /// </summary>
    public Re_JobCost GenerateModel()
    {
      Re_JobCost model = Re_JobCost.Get(SeqNum);
      if (model == null)
      {
        model = new Re_JobCost();
      }

      model.SeqNum = SeqNum;
      model.Inv_Num = Inv_Num;
      model.Line_Num = Line_Num;
      model.Status = Status;
      model.Pr_Code = Pr_Code;
      model.Roll_Item_Num = Roll_Item_Num;
      model.Style = Style;
      model.Color = Color;
      model.Supplier = Supplier;
      model.ItemSeqNumber = ItemSeqNumber;
      model.Old_Gross_Cost = Old_Gross_Cost;
      model.Old_Net_Cost = Old_Net_Cost;
      model.Old_Freight = Old_Freight;
      model.New_Gross_Cost = New_Gross_Cost;
      model.New_Net_Cost = New_Net_Cost;
      model.New_Freight = New_Freight;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "Re_JobCostJsonModel";
    }

    /// <summary>
    /// Two instances with the same SeqNum are equal whatever their other fields hold, so a set or
    /// dictionary treats a second copy of a key as a duplicate. GetHashCode uses the same key so
    /// the two stay consistent.
    /// </summary>
    public override bool Equals(object obj) => obj != null && obj is Re_JobCostJsonModel && ((Re_JobCostJsonModel)obj).SeqNum == SeqNum;

    public override int GetHashCode() => SeqNum.GetHashCode();

    /// <summary>
    /// A null list gives an empty list, not null. A null element still adds an entry, and that
    /// entry holds the constructor defaults.
    /// </summary>
    public static List<Re_JobCostJsonModel> ToJsonModel(List<Re_JobCost> models)
    {
      List<Re_JobCostJsonModel> jsonmodels = new List<Re_JobCostJsonModel>();
      if (models != null)
      {
        foreach (Re_JobCost model in models)
        {
          jsonmodels.Add(new Re_JobCostJsonModel(model));
        }
      }
      return jsonmodels;
    }

  }
}
