/*
 * Moves one invoice detail line between the domain object Zenlavo.Model.Common.ECInvoiceD and a
 * flat shape that Newtonsoft.Json can read and write. The copy constructor and ToJsonModel go from
 * domain objects to this shape, and GenerateModel goes back by copying every property onto an
 * object from ECInvoiceD.Get or a fresh one. Equality and hashing use only Seq_Num, so that number
 * is what identifies a line in sets, dictionaries and comparisons.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  #region JSON Data Model -ECINVOICED-
  /// <summary>
  /// JsonObject together with JsonProperty on each property makes the serializer map exactly these
  /// public properties, named as written.
  /// </summary>
  [JsonObject]
  public class ECInvoiceDJsonModel
  {
    /// <summary>
    /// Newtonsoft.Json calls this private constructor when it deserializes and then sets only the
    /// properties present in the JSON, so any property missing from the input keeps the default
    /// given here.
    /// </summary>
    [JsonConstructor]
    private ECInvoiceDJsonModel()
    {
      // Text properties start as "" rather than null, so a line read from JSON that omits, say,
      // SKU still yields an empty string.
      Detail = "";
      POLine_Num = "";
      Qty = 0;
      UOM = "";
      Unit_Price = 0;
      SuppStyleNum = "";
      SuppStyleName = "";
      SuppColorNum = "";
      SuppColorName = "";
      Store_ItemNum = "";
      Length = 0;
      Width = 0;
      UOM_Roll = "";
      UPC = "";
      Rebate_Amt = 0;
      Rebate_Perc = 0;
      Margin_Amt = 0;
      Margin_Perc = 0;
      Sales_Rep = "";
      Resv_Num = "";
      SideMark = "";
      Manf = "";
      SuppRoll_Num = "";
      Dye_Lot = "";
      Prod_Type = "";
      Item_Desc = "";
      SCAC = "";
      Carrier_Name = "";
      BOL_Num = "";
      Add_Item_Info = "";
      Ship_Charge = 0;
      Delivery_Charge = 0;
      Sales_Material = 0;
      Cutting_Charge = 0;
      Material_Charge = 0;
      Labor_Charge = 0;
      Pallet_Charge = 0;
      Discount = 0;
      Misc_Charge = 0;
      Header_Seq_Num = 0;
      Seq_Num = 0;
      Status = "";
      Matched_PO_Num = "";
      Matched_PO_Line = 0;
      Paid_Unit_Price = 0;
      Paid_Qty = 0;
      Detail_Note = "";
      SKU = "";
      Filler = "";
      Add_SideMark = "";
      InsertedBy = "";
      // Both timestamps are nullable and start as null, so a line with no insert or change time
      // serializes them as null rather than a made-up date.
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
      Recycle_Charge = 0;
    }

    /// <summary>
    /// Chaining to this() sets every default first, so passing null gives a line with empty
    /// strings, zero numbers and null dates instead of throwing.
    /// </summary>
    public ECInvoiceDJsonModel(Zenlavo.Model.Common.ECInvoiceD ecinvoiced) : this()
    {
      if (ecinvoiced != null)
      {
        // Each value is assigned directly, so a null string on the domain object replaces the ""
        // default with null.
        Detail = ecinvoiced.Detail;
        POLine_Num = ecinvoiced.POLine_Num;
        Qty = ecinvoiced.Qty; 
        UOM = ecinvoiced.UOM;
        Unit_Price = ecinvoiced.Unit_Price;
        SuppStyleNum = ecinvoiced.SuppStyleNum;
        SuppStyleName = ecinvoiced.SuppStyleName;
        SuppColorNum = ecinvoiced.SuppColorNum;
        SuppColorName = ecinvoiced.SuppColorName;
        Store_ItemNum = ecinvoiced.Store_ItemNum;
        Length = ecinvoiced.Length; 
        Width = ecinvoiced.Width; 
        UOM_Roll = ecinvoiced.UOM_Roll;
        UPC = ecinvoiced.UPC;
        Rebate_Amt = ecinvoiced.Rebate_Amt; 
        Rebate_Perc = ecinvoiced.Rebate_Perc; 
        Margin_Amt = ecinvoiced.Margin_Amt; 
        Margin_Perc = ecinvoiced.Margin_Perc; 
        Sales_Rep = ecinvoiced.Sales_Rep;
        Resv_Num = ecinvoiced.Resv_Num;
        SideMark = ecinvoiced.SideMark;
        Manf = ecinvoiced.Manf;
        SuppRoll_Num = ecinvoiced.SuppRoll_Num;
        Dye_Lot = ecinvoiced.Dye_Lot;
        Prod_Type = ecinvoiced.Prod_Type;
        Item_Desc = ecinvoiced.Item_Desc;
        SCAC = ecinvoiced.SCAC;
        Carrier_Name = ecinvoiced.Carrier_Name;
        BOL_Num = ecinvoiced.BOL_Num;
        Add_Item_Info = ecinvoiced.Add_Item_Info;
        Ship_Charge = ecinvoiced.Ship_Charge; 
        Delivery_Charge = ecinvoiced.Delivery_Charge; 
        Sales_Material = ecinvoiced.Sales_Material; 
        Cutting_Charge = ecinvoiced.Cutting_Charge; 
        Material_Charge = ecinvoiced.Material_Charge; 
        Labor_Charge = ecinvoiced.Labor_Charge; 
        Pallet_Charge = ecinvoiced.Pallet_Charge; 
        Discount = ecinvoiced.Discount; 
        Misc_Charge = ecinvoiced.Misc_Charge; 
        Header_Seq_Num = ecinvoiced.Header_Seq_Num;
        Seq_Num = ecinvoiced.Seq_Num;
        Status = ecinvoiced.Status;
        Matched_PO_Num = ecinvoiced.Matched_PO_Num;
        Matched_PO_Line = ecinvoiced.Matched_PO_Line; 
        Paid_Unit_Price = ecinvoiced.Paid_Unit_Price; 
        Paid_Qty = ecinvoiced.Paid_Qty; 
        Detail_Note = ecinvoiced.Detail_Note;
        SKU = ecinvoiced.SKU;
        Filler = ecinvoiced.Filler;
        Add_SideMark = ecinvoiced.Add_SideMark;
        InsertedBy = ecinvoiced.InsertedBy;
        InsertedDateTime = ecinvoiced.InsertedDateTime; 
        LastChangedBy = ecinvoiced.LastChangedBy;
        LastChangedDateTime = ecinvoiced.LastChangedDateTime; 
        Recycle_Charge = ecinvoiced.Recycle_Charge; 
      }
    }

    [JsonProperty]
    public string Detail { get; set; }
    [JsonProperty]
    public string POLine_Num { get; set; }
    [JsonProperty]
    public double Qty { get; set; }
    [JsonProperty]
    public string UOM { get; set; }
    [JsonProperty]
    public double Unit_Price { get; set; }
    [JsonProperty]
    public string SuppStyleNum { get; set; }
    [JsonProperty]
    public string SuppStyleName { get; set; }
    [JsonProperty]
    public string SuppColorNum { get; set; }
    [JsonProperty]
    public string SuppColorName { get; set; }
    [JsonProperty]
    public string Store_ItemNum { get; set; }
    [JsonProperty]
    public double Length { get; set; }
    [JsonProperty]
    public double Width { get; set; }
    [JsonProperty]
    public string UOM_Roll { get; set; }
    [JsonProperty]
    public string UPC { get; set; }
    [JsonProperty]
    public double Rebate_Amt { get; set; }
    [JsonProperty]
    public double Rebate_Perc { get; set; }
    [JsonProperty]
    public double Margin_Amt { get; set; }
    [JsonProperty]
    public double Margin_Perc { get; set; }
    [JsonProperty]
    public string Sales_Rep { get; set; }
    [JsonProperty]
    public string Resv_Num { get; set; }
    [JsonProperty]
    public string SideMark { get; set; }
    [JsonProperty]
    public string Manf { get; set; }
    [JsonProperty]
    public string SuppRoll_Num { get; set; }
    [JsonProperty]
    public string Dye_Lot { get; set; }
    [JsonProperty]
    public string Prod_Type { get; set; }
    [JsonProperty]
    public string Item_Desc { get; set; }
    [JsonProperty]
    public string SCAC { get; set; }
    [JsonProperty]
    public string Carrier_Name { get; set; }
    [JsonProperty]
    public string BOL_Num { get; set; }
    [JsonProperty]
    public string Add_Item_Info { get; set; }
    [JsonProperty]
    public double Ship_Charge { get; set; }
    [JsonProperty]
    public double Delivery_Charge { get; set; }
    [JsonProperty]
    public double Sales_Material { get; set; }
    [JsonProperty]
    public double Cutting_Charge { get; set; }
    [JsonProperty]
    public double Material_Charge { get; set; }
    [JsonProperty]
    public double Labor_Charge { get; set; }
    [JsonProperty]
    public double Pallet_Charge { get; set; }
    [JsonProperty]
    public double Discount { get; set; }
    [JsonProperty]
    public double Misc_Charge { get; set; }
    /// <summary>
    /// Header_Seq_Num, Seq_Num and Matched_PO_Line are the only integer properties; quantities,
    /// prices, charges and percentages are doubles.
    /// </summary>
    [JsonProperty]
    public int Header_Seq_Num { get; set; }
    [JsonProperty]
    public int Seq_Num { get; set; }
    [JsonProperty]
    public string Status { get; set; }
    [JsonProperty]
    public string Matched_PO_Num { get; set; }
    [JsonProperty]
    public int Matched_PO_Line { get; set; }
    [JsonProperty]
    public double Paid_Unit_Price { get; set; }
    [JsonProperty]
    public double Paid_Qty { get; set; }
    [JsonProperty]
    public string Detail_Note { get; set; }
    [JsonProperty]
    public string SKU { get; set; }
    [JsonProperty]
    public string Filler { get; set; }
    [JsonProperty]
    public string Add_SideMark { get; set; }
    [JsonProperty]
    public string InsertedBy { get; set; }
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }
    [JsonProperty]
    public double Recycle_Charge { get; set; }

    /// <summary>
    /// GenerateModel writes this line's values onto a domain object, reusing the one ECInvoiceD.Get
    /// returns for Seq_Num when there is one.
    /// </summary>
    public Zenlavo.Model.Common.ECInvoiceD GenerateModel()
    {
      // When Seq_Num was never set in the JSON it is still 0 from the private constructor, and 0
      // is what is passed to Get.
      var model = Zenlavo.Model.Common.ECInvoiceD.Get(Seq_Num);

      // Only a null result from Get leads to a new, empty domain object; any other result is
      // updated in place and returned.
      if (model == null)
      {
        model = new Zenlavo.Model.Common.ECInvoiceD();
      }

    // Every property is overwritten, including ones whose JSON was absent, so a missing Detail
    // turns an existing model's Detail into "".
    model.Detail = this.Detail; 
    model.POLine_Num = this.POLine_Num;
    model.Qty = this.Qty; 
    model.UOM = this.UOM;
    model.Unit_Price = this.Unit_Price; 
    model.SuppStyleNum = this.SuppStyleNum;
    model.SuppStyleName = this.SuppStyleName;
    model.SuppColorNum = this.SuppColorNum;
    model.SuppColorName = this.SuppColorName;
    model.Store_ItemNum = this.Store_ItemNum;
    model.Length = this.Length; 
    model.Width = this.Width; 
    model.UOM_Roll = this.UOM_Roll;
    model.UPC = this.UPC;
    model.Rebate_Amt = this.Rebate_Amt; 
    model.Rebate_Perc = this.Rebate_Perc; 
    model.Margin_Amt = this.Margin_Amt; 
    model.Margin_Perc = this.Margin_Perc; 
    model.Sales_Rep = this.Sales_Rep;
    model.Resv_Num = this.Resv_Num;
    model.SideMark = this.SideMark;
    model.Manf = this.Manf;
    model.SuppRoll_Num = this.SuppRoll_Num;
    model.Dye_Lot = this.Dye_Lot;
    model.Prod_Type = this.Prod_Type;
    model.Item_Desc = this.Item_Desc;
    model.SCAC = this.SCAC;
    model.Carrier_Name = this.Carrier_Name;
    model.BOL_Num = this.BOL_Num;
    model.Add_Item_Info = this.Add_Item_Info;
    model.Ship_Charge = this.Ship_Charge; 
    model.Delivery_Charge = this.Delivery_Charge; 
    model.Sales_Material = this.Sales_Material; 
    model.Cutting_Charge = this.Cutting_Charge; 
    model.Material_Charge = this.Material_Charge; 
    model.Labor_Charge = this.Labor_Charge; 
    model.Pallet_Charge = this.Pallet_Charge; 
    model.Discount = this.Discount; 
    model.Misc_Charge = this.Misc_Charge; 
    model.Header_Seq_Num = this.Header_Seq_Num;
    // Seq_Num is written back as well, so the returned object carries the same number that was
    // used to look it up.
    model.Seq_Num = this.Seq_Num;
    model.Status = this.Status;
    model.Matched_PO_Num = this.Matched_PO_Num;
    model.Matched_PO_Line = this.Matched_PO_Line; 
    model.Paid_Unit_Price = this.Paid_Unit_Price; 
    model.Paid_Qty = this.Paid_Qty; 
    model.Detail_Note = this.Detail_Note;
    model.SKU = this.SKU;
    model.Filler = this.Filler;
    model.Add_SideMark = this.Add_SideMark;
    // The insert and change stamps also come from this object, so a client that omits them clears
    // them on an existing model; they are not filled in here.
    model.InsertedBy = this.InsertedBy;
    model.InsertedDateTime = this.InsertedDateTime; 
    model.LastChangedBy = this.LastChangedBy;
    model.LastChangedDateTime = this.LastChangedDateTime; 
    model.Recycle_Charge = this.Recycle_Charge; 
    
      return model;
    }

    /// <summary>
    /// Returns the same fixed text for every instance, so it cannot tell one line from another in
    /// logs.
    /// </summary>
    public override string ToString()
    {
      return string.Format("ECInvoiceDJsonModel");
    }

    /// <summary>
    /// Two instances are equal whenever their Seq_Num values match, even if every other property
    /// differs; for example two lines with Seq_Num 7 but quantities 2 and 5 compare equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      // The is check also rejects the domain ECInvoiceD type, so a JSON model never equals a
      // domain object with the same Seq_Num.
      return obj != null
        && obj is ECInvoiceDJsonModel
        && ((ECInvoiceDJsonModel)obj).Seq_Num == Seq_Num;
    }

    /// <summary>
    /// Hashing on Seq_Num alone keeps this consistent with Equals: equal lines always share a hash.
    /// </summary>
    public override int GetHashCode()
    {
      return Seq_Num.GetHashCode();
    }

    /// <summary>
    /// Converts a list of domain lines into JSON models one to one, keeping their order.
    /// </summary>
    public static List<ECInvoiceDJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ECInvoiceD> models)
    {
      List <ECInvoiceDJsonModel> jsonModels = new List<ECInvoiceDJsonModel>();
      // A null list yields an empty list rather than null, so callers can serialize the result
      // without checking.
      if (models != null)
      {
        foreach (Zenlavo.Model.Common.ECInvoiceD model in models)
        {
          // A null element in the list still adds an entry, built by the copy constructor as an
          // all-default line, so the output count always equals the input count; for example three
          // domain lines with the middle one null give three models, the middle one empty.
          jsonModels.Add(new ECInvoiceDJsonModel(model));
        }
      }
      return jsonModels;
    }
  }
  #endregion
}
