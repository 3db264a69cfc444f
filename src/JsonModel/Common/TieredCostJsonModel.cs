/*
 * Carries a tiered cost between the domain model and JSON, and which fields are written depends on
 * the cost type. IsNotToExceed is true for the three Gateway not-to-exceed flags. Json.NET calls
 * the ShouldSerialize methods by naming convention, and they read IsNotToExceed: MinimumQuantity
 * is written only for those types, and the package type, unit and quantity only for the others.
 * GenerateModel mirrors that split when it updates a stored record, so a field left out for the
 * record's type is kept. The copying constructor and ToJsonModel fill every property from the
 * model.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class TieredCostJsonModel
  {
    [JsonConstructor]
    private TieredCostJsonModel()
    {
      SeqNum = 0;
      // The defaults are Manual and Carton, the same values the enum converters below receive as
      // their argument.
      TieredCostTypeFlag = TieredCostTypeFlag.Manual;
      TieredCostPackageTypeFlag = TieredCostPackageTypeFlag.Carton;
      PriceListSeqNum = 0;
      ColorSeqNum = 0;
      CostType = 0;
      Cost = 0;
      MinimumQuantity = 0;
      DateFrom = null;
      DateTo = null;
      PackageUOM = "";
      Store = 0;
      Active = false;
      Comment = "";
      InsertDateTime = null;
      ModifyDateTime = null;
      PackageQuantity = 0;
      // From the Model
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    public TieredCostJsonModel(Zenlavo.Model.Common.TieredCost tieredcost) : this()
    {
      if (tieredcost != null)
      {
        SeqNum = tieredcost.SeqNum;
        TieredCostTypeFlag = tieredcost.TieredCostTypeFlag;
        TieredCostPackageTypeFlag = tieredcost.TieredCostPackageTypeFlag;
        PriceListSeqNum = tieredcost.PriceListSeqNum;
        ColorSeqNum = tieredcost.ColorSeqNum;
        CostType = tieredcost.CostType;
        Cost = tieredcost.Cost;
        MinimumQuantity = tieredcost.MinQty;
        DateFrom = tieredcost.DateFrom;
        DateTo = tieredcost.DateTo;
        PackageUOM = tieredcost.PackageUOM;
        Store = tieredcost.StoreCode;
        Active = tieredcost.Active;
        Comment = tieredcost.Comment;
        InsertDateTime = tieredcost.InsertDateTime;
        ModifyDateTime = tieredcost.ModifyDateTime;
        PackageQuantity = tieredcost.PackageQTY;
        // From the Model
        InsertedBy = tieredcost.InsertedBy;
        InsertedDateTime = tieredcost.InsertedDateTime;
        LastChangedBy = tieredcost.LastChangedBy;
        LastChangedDateTime = tieredcost.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }

    /// <summary>
    /// The second attribute argument goes to the ZenlavoEnumConverter constructor; here it is the
    /// same Manual value the private constructor starts from.
    /// </summary>
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), TieredCostTypeFlag.Manual)]
    public TieredCostTypeFlag TieredCostTypeFlag { get; set; }
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), TieredCostPackageTypeFlag.Carton)]
    public TieredCostPackageTypeFlag TieredCostPackageTypeFlag { get; set; }
    /// <summary>
    /// Example: with TieredCostTypeFlag set to GatewayNTERoll this returns false and the package
    /// type is left out of the JSON; with Manual it is written.
    /// </summary>
    public bool ShouldSerializeTieredCostPackageTypeFlag()
    {
      if (IsNotToExceed)
      {
        return false;
      }
      return true;
    }

    [JsonProperty]
    public int PriceListSeqNum { get; set; }
    /// <summary>
    /// These are still written without JsonProperty, because JsonObject defaults to opt-out member
    /// serialization, which includes every public property.
    /// </summary>
    public int ColorSeqNum { get; set; }
    public byte CostType { get; set; }
    [JsonProperty]
    public double Cost { get; set; }
    [JsonProperty]
    public double MinimumQuantity { get; set; }
    /// <summary>
    /// This is the reverse of the other ShouldSerialize methods: the minimum quantity is written
    /// only for not-to-exceed types.
    /// </summary>
    public bool ShouldSerializeMinimumQuantity()
    {
      if (IsNotToExceed)
      {
        return true;
      }
      return false;
    }
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DateFrom { get; set; }
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date DateTo { get; set; }
    [JsonProperty]
    public string PackageUOM { get; set; }
       
    public bool ShouldSerializePackageUOM()
    {
      if (IsNotToExceed)
      {
        return false;
      }
      return true;
    }
    public int Store { get; set; }
    public bool Active { get; set; }
    [JsonProperty]
    public string Comment { get; set; }
    /// <summary>
    /// Read-only and computed from TieredCostTypeFlag, so it follows that flag whenever it is set;
    /// every ShouldSerialize method and GenerateModel read it after the flag is in place.
    /// </summary>
    public bool IsNotToExceed {
      get {
        if (TieredCostTypeFlag == TieredCostTypeFlag.GatewayNTERoll 
          || TieredCostTypeFlag == TieredCostTypeFlag.GatewayNTECut
          || TieredCostTypeFlag == TieredCostTypeFlag.GatewayNTEItem)
        {
          return true;
        }
        return false;
      } 
    }

    [JsonProperty]
    public DateTime? InsertDateTime { get; set; }
    [JsonProperty]
    public DateTime? ModifyDateTime { get; set; }
    [JsonProperty]
    public double PackageQuantity { get; set; }
    public bool ShouldSerializePackageQuantity()
    {
      if (IsNotToExceed)
      {
        return false;
      }
      return true;
    }

    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// Fields a ShouldSerialize method leaves out of the JSON keep their stored values on an
    /// existing record: the minimum quantity for types that do not write it, and the package type,
    /// unit and quantity for not-to-exceed types. A new record takes their defaults.
    /// </summary>
    public Zenlavo.Model.Common.TieredCost GenerateModel()
    {
      //if existing, pull it
      Zenlavo.Model.Common.TieredCost model = Zenlavo.Model.Common.TieredCost.Get(SeqNum);
      // Taken before the null case is replaced, because afterwards model is never null and a new
      // record could no longer be told apart from a loaded one.
      bool existing = model != null;
      //otherwise create new
      if (model == null) { model = new Zenlavo.Model.Common.TieredCost(); }

      model.SeqNum = SeqNum;
      model.TieredCostTypeFlag = TieredCostTypeFlag;
      // Example: an existing GatewayNTECut record keeps its stored package type, while a Manual
      // record, or any new record, takes this object's value.
      if (!IsNotToExceed || !existing) { model.TieredCostPackageTypeFlag = TieredCostPackageTypeFlag; }
      model.PriceListSeqNum = PriceListSeqNum;
      model.ColorSeqNum = ColorSeqNum;
      model.CostType = CostType;
      model.Cost = Cost;
      // The test is the opposite one: an existing Manual record keeps its stored MinQty, and an
      // existing not-to-exceed record takes MinimumQuantity.
      if (IsNotToExceed || !existing) { model.MinQty = MinimumQuantity; }
      model.DateFrom = DateFrom;
      model.DateTo = DateTo;
      if (!IsNotToExceed || !existing) { model.PackageUOM = PackageUOM; }
      model.StoreCode = Store;
      model.Active = Active;
      model.Comment = Comment;
      model.InsertDateTime = InsertDateTime;
      model.ModifyDateTime = ModifyDateTime;
      if (!IsNotToExceed || !existing) { model.PackageQTY = PackageQuantity; }
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;
      return model;
    }

    public override string ToString() { return "TieredCostJsonModel"; }
    /// <summary>
    /// Equality and hashing look at SeqNum only.
    /// </summary>
    public override bool Equals(object obj) { return obj != null && obj is TieredCostJsonModel && ((TieredCostJsonModel)obj).SeqNum == SeqNum; }
    public override int GetHashCode() { return SeqNum.GetHashCode(); }

    public static List<TieredCostJsonModel> ToJsonModel(List<Zenlavo.Model.Common.TieredCost> models)
    {
      // Null input gives an empty list rather than null.
      List<TieredCostJsonModel> json = new List<TieredCostJsonModel>();
      if (models != null)
      {
        foreach (Zenlavo.Model.Common.TieredCost tieredcost in models)
        {
          json.Add(new TieredCostJsonModel(tieredcost));
        }
      }
      return json;
    }
  }
}
