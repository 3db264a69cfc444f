/*
 * Carries a RecurAP record to and from JSON: invoice number and amounts, discount figures,
 * recurrence counters, status, GST settings and audit fields. A RecurAP comes in through the
 * public constructor, or Newtonsoft.Json builds an instance through the private constructor and
 * sets the properties present in the JSON. Inv_Date and Trans_Date use the model's Date type and
 * pass through ZenlavoDateConverter. GenerateModel copies every field back onto the RecurAP that
 * RecurAP.Get returns for SeqNum, or onto a new one. Equals and GetHashCode compare SeqNum only,
 * and ToJsonModel maps lists with the same constructor.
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
  public class RecurAPJsonModel
  {
    /// <summary>
    /// Newtonsoft.Json uses this constructor when deserializing, so any field absent from the JSON
    /// keeps these values. Both Date fields and both audit timestamps start null, flags start
    /// false, amounts and Origin start at zero, and the counters held as strings start empty.
    /// </summary>
    [JsonConstructor]
    private RecurAPJsonModel()
    {
      SeqNum = 0;
      Tagged = false;
      Inv_Num = "";
      Inv_Date = null;
      Supplier = "";
      DayOfMonth = "";
      Disc_Rate = 0d;
      Discountable = 0d;
      Inv_Tot = 0d;
      Non_Disc = 0d;
      MaxRecurrance = "";
      TimesPosted = "";
      Status = "";
      NumberRemaining = "";
      Trans_Date = null;
      Source = false;
      ERRM = false;
      Origin = 0;
      EditedAfterCosting = false;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
      GSTIncluded = false;
      GSTTaxActCode = "";
      GSTTaxRate = 0d;
    }

    /// <summary>
    /// The this() call runs first, so a null RecurAP gives an instance holding only the defaults.
    /// Otherwise each field, including any nulls, is copied as it is.
    /// </summary>
    public RecurAPJsonModel(RecurAP recurap) : this()
    {
      if (recurap != null)
      {
        SeqNum = recurap.SeqNum;
        Tagged = recurap.Tagged;
        Inv_Num = recurap.Inv_Num;
        Inv_Date = recurap.Inv_Date;
        Supplier = recurap.Supplier;
        DayOfMonth = recurap.DayOfMonth;
        Disc_Rate = recurap.Disc_Rate;
        Discountable = recurap.Discountable;
        Inv_Tot = recurap.Inv_Tot;
        Non_Disc = recurap.Non_Disc;
        MaxRecurrance = recurap.MaxRecurrance;
        TimesPosted = recurap.TimesPosted;
        Status = recurap.Status;
        NumberRemaining = recurap.NumberRemaining;
        Trans_Date = recurap.Trans_Date;
        Source = recurap.Source;
        ERRM = recurap.ERRM;
        Origin = recurap.Origin;
        EditedAfterCosting = recurap.EditedAfterCosting;
        InsertedBy = recurap.InsertedBy;
        InsertedDateTime = recurap.InsertedDateTime;
        LastChangedBy = recurap.LastChangedBy;
        LastChangedDateTime = recurap.LastChangedDateTime;
        GSTIncluded = recurap.GSTIncluded;
        GSTTaxActCode = recurap.GSTTaxActCode;
        GSTTaxRate = recurap.GSTTaxRate;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }
    [JsonProperty]
    public bool Tagged { get; set; }
    [JsonProperty]
    public string Inv_Num { get; set; }
    /// <summary>
    /// Date fields go through ZenlavoDateConverter because they use the model's own Date type, not
    /// DateTime; the audit timestamps below are plain nullable DateTime and use the default
    /// handling.
    /// </summary>
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Zenlavo.Model.Types.Date Inv_Date { get; set; }
    [JsonProperty]
    public string Supplier { get; set; }
    [JsonProperty]
    public string DayOfMonth { get; set; }
    /// <summary>
    /// These four amounts are copied as doubles in both directions. Nothing in this class
    /// recomputes or cross-checks them, so Inv_Tot is not compared with Discountable plus Non_Disc.
    /// </summary>
    [JsonProperty]
    public double Disc_Rate { get; set; }
    [JsonProperty]
    public double Discountable { get; set; }
    [JsonProperty]
    public double Inv_Tot { get; set; }
    [JsonProperty]
    public double Non_Disc { get; set; }
    /// <summary>
    /// MaxRecurrance, TimesPosted and NumberRemaining are strings here, not numbers. They are
    /// copied without parsing, and this class does not check that they agree with one another.
    /// </summary>
    [JsonProperty]
    public string MaxRecurrance { get; set; }
    [JsonProperty]
    public string TimesPosted { get; set; }
    [JsonProperty]
    public string Status { get; set; }
    [JsonProperty]
    public string NumberRemaining { get; set; }
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Zenlavo.Model.Types.Date Trans_Date { get; set; }
    [JsonProperty]
    public bool Source { get; set; }
    [JsonProperty]
    public bool ERRM { get; set; }
    [JsonProperty]
    public int Origin { get; set; }
    [JsonProperty]
    public bool EditedAfterCosting { get; set; }
    [JsonProperty]
    public string InsertedBy { get; set; }
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }
    [JsonProperty]
    public bool GSTIncluded { get; set; }
    [JsonProperty]
    public string GSTTaxActCode { get; set; }
    [JsonProperty]
    public double GSTTaxRate { get; set; }

    /// <summary>
    /// All twenty-six properties are assigned, SeqNum, the audit fields and the GST fields
    /// included. An existing record has every value replaced, not merged; for example, a JSON
    /// payload without GSTTaxRate writes 0 over the stored rate.
    /// </summary>
    public RecurAP GenerateModel()
    {
      RecurAP model = RecurAP.Get(SeqNum);
      if (model == null)
      {
        model = new RecurAP();
      }

      model.SeqNum = SeqNum;
      model.Tagged = Tagged;
      model.Inv_Num = Inv_Num;
      model.Inv_Date = Inv_Date;
      model.Supplier = Supplier;
      model.DayOfMonth = DayOfMonth;
      model.Disc_Rate = Disc_Rate;
      model.Discountable = Discountable;
      model.Inv_Tot = Inv_Tot;
      model.Non_Disc = Non_Disc;
      model.MaxRecurrance = MaxRecurrance;
      model.TimesPosted = TimesPosted;
      model.Status = Status;
      model.NumberRemaining = NumberRemaining;
      model.Trans_Date = Trans_Date;
      model.Source = Source;
      model.ERRM = ERRM;
      model.Origin = Origin;
      model.EditedAfterCosting = EditedAfterCosting;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;
      model.GSTIncluded = GSTIncluded;
      model.GSTTaxActCode = GSTTaxActCode;
      model.GSTTaxRate = GSTTaxRate;

      return model;
    }

    public override string ToString()
    {
      return "RecurAPJsonModel";
    }

    /// <summary>
    /// Only SeqNum takes part, so two instances of one record with different amounts still count as
    /// equal. The hash uses the same key.
    /// </summary>
    public override bool Equals(object obj) => obj != null && obj is RecurAPJsonModel && ((RecurAPJsonModel)obj).SeqNum == SeqNum;

    public override int GetHashCode() => SeqNum.GetHashCode();

    /// <summary>
    /// A null input gives an empty list. A null element becomes an entry holding the defaults.
    /// </summary>
    public static List<RecurAPJsonModel> ToJsonModel(List<RecurAP> models)
    {
      List<RecurAPJsonModel> jsonmodels = new List<RecurAPJsonModel>();
      if (models != null)
      {
        foreach (RecurAP model in models)
        {
          jsonmodels.Add(new RecurAPJsonModel(model));
        }
      }
      return jsonmodels;
    }

  }
}
