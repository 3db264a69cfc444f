/*
 * Turns one order line and its merged picking-data row into a serialized picking-ticket line. The
 * constructor copies line fields, then derives width, length and displayed quantity in different
 * ways for roll goods and other products, preferring product info, then inventory info, then the
 * line itself. Shipping weight and its per-line total come only from product info, and dye lot,
 * location, PO data and the beginning amount only from inventory info. GetLineTotalWeight scales a
 * line's weight into a larger unit once it passes a threshold.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
  /// <summary>
  /// One picking-ticket line as serialized to JSON; the parent header class creates these and later
  /// overwrites ReferenceNumber from its PurOrder query.
  /// </summary>
  [JsonObject]
  public class PickingTicketLineJsonModel
  {
    #region Property
    [JsonProperty]
    public int LineSeqNum { get; set; }

    [JsonProperty]
    public int LineNumber { get; set; }

    [JsonProperty]
    public string ProductCode { get; set; }

    [JsonProperty]
    public string Roll_Item_Num { get; set; }

    [JsonProperty]
    public int ItemSeqNum { get; set; }

    [JsonProperty]
    public string Style { get; set; }

    [JsonProperty]
    public string Color { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), OrderLineStatus.Unknown)]
    public OrderLineStatus Status { get; internal set; }

    [JsonProperty]
    public string Supplier { get; set; }

    [JsonProperty]
    public string Units { get; set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date LineEstDeliveryDate { get; set; }

    [JsonProperty]
    public int LineGroup { get; set; }

    [JsonProperty]
    public double Width { get; set; }

    [JsonProperty]
    public double Length { get; set; }

    [JsonProperty]
    public double Quantity { get; set; }

    [JsonProperty]
    public string SerialNumber { get; internal set; }

    [JsonProperty]
    public string DyeLot { get; set; }

    [JsonProperty]
    public string Location { get; set; }

    [JsonProperty]
    public double ShipWeight { get; set; }

    [JsonProperty]
    public string ShipWeightUOM { get; set; }

    [JsonProperty]
    public double LineTotalShipWeight { get; set; }

    [JsonProperty]
    public string LineTotalShipWeightUOM { get; set; }

    [JsonProperty]
    public double SellQuantity { get; set; }

    [JsonProperty]
    public string SellUnit { get; set; }

    [JsonProperty]
    public double PickTicketBeginningAmount { get; set; }

    [JsonProperty]
    public string InternalNote { get; internal set; }

    [JsonProperty]
    public string CustomNote { get; internal set; }

    [JsonProperty]
    public List<WorkOrderLineJsonModel> WorkOrderLines { get; internal set; }

    [JsonProperty]
    public LineShipJsonModel ShipTo { get; internal set; }

    [JsonProperty]
    public string StyleNumber { get; internal set; }

    [JsonProperty]
    public string ColorNumber { get; internal set; }

    [JsonProperty]
    public string SKU { get; internal set; }

    [JsonProperty]
    public string ManufacturerSKU { get; internal set; }

    [JsonProperty]
    public int ItemSystemReferenceNumber { get; internal set; }

    [JsonProperty]
    public string PurchaseOrderNumber { get; internal set; }

    [JsonProperty]
    public string ReferenceNumber { get; internal set; }

    [JsonProperty]
    public string PurchaseOrderComment { get; internal set; }

    [JsonProperty]
    public string InventoryComment { get; internal set; }

    #endregion Property

    #region Constructor
    /// <summary>
    /// Defaults used by Newtonsoft and by the data constructor: strings empty, dates and ShipTo
    /// null, WorkOrderLines an empty list, and Status left at its type default.
    /// </summary>
    [JsonConstructor]
    internal PickingTicketLineJsonModel()
    {
      this.LineSeqNum = 0;
      this.LineNumber = 0;
      this.ProductCode = string.Empty;
      this.Roll_Item_Num = string.Empty;
      this.ItemSeqNum = 0;
      this.Style = string.Empty;
      this.Color = string.Empty;
      this.Supplier = string.Empty;
      this.Units = string.Empty;
      this.LineEstDeliveryDate = null;
      this.LineGroup = 0;
      this.Width = 0;
      this.Length = 0;
      this.Quantity = 0;
      this.SerialNumber = string.Empty;
      this.DyeLot = string.Empty;
      this.Location = string.Empty;
      this.ShipWeight = 0;
      this.ShipWeightUOM = string.Empty;
      this.LineTotalShipWeight = 0;
      this.LineTotalShipWeightUOM = string.Empty;
      this.SellQuantity = 0;
      this.SellUnit = string.Empty;
      this.PickTicketBeginningAmount = 0;
      this.InternalNote = string.Empty;
      this.CustomNote = string.Empty;
      this.WorkOrderLines = new List<WorkOrderLineJsonModel>();
      this.ShipTo = null;
      this.StyleNumber = string.Empty;
      this.ColorNumber = string.Empty;
      this.SKU = string.Empty;
      this.ManufacturerSKU = string.Empty;
      this.ItemSystemReferenceNumber = 0;
      this.PurchaseOrderNumber = string.Empty;
      this.ReferenceNumber = string.Empty;
      this.PurchaseOrderComment = string.Empty;
      this.InventoryComment = string.Empty;
    }

    /// <summary>
    /// A null orderLine leaves every default in place. pickingTickeData is read only when inventory
    /// info exists, so it must be non-null in that case.
    /// </summary>
    public PickingTicketLineJsonModel(OrderLine orderLine, PickingTicketDataRow pickingTickeData)
      : this()
    {
      double Adjusted_Available = 0;
      if (orderLine != null)
      {
        this.LineSeqNum = orderLine.SeqNum;
        this.LineNumber = orderLine.Line_Num;
        this.ProductCode = orderLine.Pr_Code;
        this.Roll_Item_Num = orderLine.Roll_Item_Num;
        this.ItemSeqNum = orderLine.ItemSeqNum;
        this.Style = orderLine.Style;
        this.Color = orderLine.Color;
        this.Status = orderLine.StatusFlag;
        this.Supplier = orderLine.Supplier;
        // Units are passed through the display conversion, so the value serialized may differ from
        // the line's stored unit code.
        this.Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(orderLine.Pr_Code, orderLine.Units);
        this.LineEstDeliveryDate = orderLine.InstallDate;
        this.LineGroup = orderLine.LineGroup;

        // ITEM ATTRIBUTES
        if (Model.Common.ProdCode.IsRollGoods(orderLine.Pr_Code))
        {
          // Roll goods sold by linear meter take their width from the style/color lookup; other
          // roll goods use the line's own width.
          if (orderLine.Units == "LM")
            this.Width = UnitQuantityConversionHelper.FindLinearMeterWidth(orderLine.Style, orderLine.Color, orderLine.Width);
          else
            this.Width = orderLine.Width;
        }
        else
        {
          // Non-roll widths come from product info, then inventory info, then the line;
          // unconvertible text becomes 0 through the ConvertType default.
          if (orderLine.LineProductInfo != null)
            this.Width = Utilities.ConvertType<double>(orderLine.LineProductInfo.ItemWidth, 0);
          else if (orderLine.LineInvInfo != null)
            this.Width = Utilities.ConvertType<double>(orderLine.LineInvInfo.ItemInvWidth, 0);
          else
            this.Width = orderLine.Width;
        }

        // ITEM LENGTH
        if (Model.Common.ProdCode.IsRollGoods(orderLine.Pr_Code))
        {
          // Roll-good length is derived from the raw quantity and the width chosen above, so the
          // width must be set first.
          this.Length = UnitQuantityConversionHelper.GetLength(orderLine.Pr_Code, orderLine.Qty, this.Width);
        }
        else
        {
          if (orderLine.LineProductInfo != null)
            this.Length = Utilities.ConvertType<double>(orderLine.LineProductInfo.ItemLength, 0);
          else if (orderLine.LineInvInfo != null)
            this.Length = Utilities.ConvertType<double>(orderLine.LineInvInfo.ItemInvLength, 0);
          else
            this.Length = 0;
        }

        // ITEM QUANTITY
        this.Quantity = UnitQuantityConversionHelper.AdjustQuantityToDisplay(orderLine.Pr_Code, orderLine.Qty);


        this.SerialNumber = orderLine.SerialNo;

        // Ship weight, sell data and the line total weight are filled only when product info
        // exists; otherwise weight stays 0 with an empty unit, which the parent's order total
        // treats as an unrecognized unit.
        if (orderLine.LineProductInfo != null)
        {
          this.ShipWeight = orderLine.LineProductInfo.ShipWeight;
          this.ShipWeightUOM = orderLine.LineProductInfo.ShipWeightUOM;
          this.SellQuantity = orderLine.LineProductInfo.SellConversion;
          this.SellUnit = orderLine.LineProductInfo.SellUnit;
          this.StyleNumber = orderLine.LineProductInfo.PrivStyleNum;
          this.ColorNumber = orderLine.LineProductInfo.PrivColorNum;
          this.SKU = orderLine.LineProductInfo.SKU;
          this.ManufacturerSKU = orderLine.LineProductInfo.ManufacturerSKU;

          //Calculate Line Item Total Weight
          Tuple<double, string> itemTotalWeight = this.GetLineTotalWeight(this.ShipWeight, this.Quantity, this.ShipWeightUOM);
          this.LineTotalShipWeight = itemTotalWeight.Item1;
          this.LineTotalShipWeightUOM = itemTotalWeight.Item2;
        }
        if (orderLine.LineInvInfo != null)
        {
          this.DyeLot = orderLine.LineInvInfo.Dye_Lot;
          this.Location = orderLine.LineInvInfo.Location;

          //Calculate Pickticket Beggining Amount "--> lineInv.Available+ line.Qty+ (pickAvail - line.Qty)
          if (Model.Common.ProdCode.IsRollGoods(orderLine.Pr_Code))
          {
            // Adjusted_Available is the picking amount beyond this line's own amount, so the sum
            // reduces to inventory available plus picking available. Example: inventory 10, length
            // 12, picking 15 gives 3, then 10 + 12 + 3 = 25.
            Adjusted_Available = pickingTickeData.Available - this.Length;
            this.PickTicketBeginningAmount = orderLine.LineInvInfo.Available + this.Length + Adjusted_Available;
          }
          else
          {
            Adjusted_Available = pickingTickeData.Available - this.Quantity;
            this.PickTicketBeginningAmount = orderLine.LineInvInfo.Available + this.Quantity + Adjusted_Available;
          }

          this.ItemSystemReferenceNumber = orderLine.LineInvInfo.SystemRefNum;
          this.PurchaseOrderNumber = orderLine.LineInvInfo.PONumber;
          // This value can be replaced by the parent when the PurOrder query returns a row for
          // this PO number.
          this.ReferenceNumber = orderLine.LineInvInfo.RefNum;
          this.PurchaseOrderComment = orderLine.LineInvInfo.POComment;
          this.InventoryComment = orderLine.LineInvInfo.InvComment;
        }

        this.InternalNote = orderLine.InternalNote.Html;
        this.CustomNote = orderLine.CustomNote.Html;
        foreach (WorkOrderLine workOrderLine in orderLine.WorkOrderLines)
        {
          this.WorkOrderLines.Add(new WorkOrderLineJsonModel(workOrderLine));
        }

        // ShipTo is always built when orderLine is non-null, from whatever orderLine.ShipTo holds.
        this.ShipTo = new LineShipJsonModel(orderLine.ShipTo);
      }
    }
    #endregion Constructor

    #region Calculate Line Item Total Weight
    /// <summary>
    /// Calculate value & UOM of weight
    /// </summary>
    /// <returns></returns>
    private Tuple<double, string> GetLineTotalWeight(double weight, double qty, string uom)
    {
      // Starts from the caller's unit text unchanged, so units with no conversion branch,
      // including the estimate codes, come back exactly as given.
      double retWeight;
      string retUom = uom;

      // The product is rounded before the thresholds are tested, so the comparisons use the
      // two-decimal value.
      retWeight = (weight * qty).Round(2);

      // Only one step up is taken: 20 oz becomes 1.25 lb, exactly 16 oz becomes 1 lb, 2500 LB
      // becomes 1.25 T, and over 1000 MG or G becomes g or kg; a result over 2000 lb that started
      // in ounces stays in pounds.
      switch (uom.Trim().ToUpper())
      {
        case "OZ":
          if (retWeight > 16.0)
          {
            retWeight /= 16.0;
            retUom = "lb";
          }
          else if (retWeight == 16.0)
          {
            retWeight = 1;
            retUom = "lb";
          }
          break;

        case "LB":
          if (retWeight > 2000.0)
          {
            retWeight /= 2000.0;
            retUom = "T";
          }
          break;

        // MT and KG are left unscaled, just like any code not listed.
        case "MT":
          break;

        case "MG":
          if (retWeight > 1000.0)
          {
            retWeight /= 1000.0;
            retUom = "g";
          }
          break;

        case "G":
          if (retWeight > 1000.0)
          {
            retWeight /= 1000.0;
            retUom = "kg";
          }
          break;

        case "KG":
          break;
      }

      // Rounds again because the divisions can add more than two decimal places, e.g. 20.01 oz /
      // 16 = 1.250625 lb becomes 1.25.
      return new Tuple<double, string>(retWeight.Round(2), retUom);
    }
    #endregion Calculate Line Item Total Weight
  }
}
