/*
 * Carries one invoice detail line between the ECInvoiceDetail domain model and JSON, in both
 * directions. The mapping constructor copies a model's fields into JSON-facing properties with
 * fuller names and wraps each match and costing-match child in its own JSON model. GenerateModel
 * walks the same mapping back: it builds a new ECInvoiceDetail and asks each child JSON model for
 * its domain object. Json.NET creates instances through the parameterless constructor and then
 * fills the attributed properties, so any key missing from a payload keeps the default set there.
 * The two mappings have to be edited together whenever a field is added or renamed.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Composite;
using Zenlavo.Model.GridDataSources;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>
    /// JSON model for Zenlavo.Model.Composite.ECInvoiceDetail
    /// </summary>
    [JsonObject]
    public class ECInvoiceDetailJsonModel
    {
        #region Constructors

        /// <summary>
        /// Marked with JsonConstructor so Json.NET can use this non-public constructor when
        /// deserializing. It sets every string to empty, every number to zero and both timestamps
        /// to null, so a payload that omits a key yields these values, and omitted strings come
        /// through as empty rather than null. The mapping constructor also runs it first through
        /// this().
        /// </summary>
        [JsonConstructor]
        internal ECInvoiceDetailJsonModel() : base()
        {
            this.PurchaseOrderLineNumber = "";
            this.Quantity = 0;
            this.UnitOfMeasure = "";
            this.UnitPrice = 0;
            this.SupplierStyleNumber = "";
            this.SupplierStyleName = "";
            this.SupplierColorNumber = "";
            this.SupplierColorName = "";
            this.StoreItemNumber = "";
            this.Length = 0;
            this.Width = 0;
            this.UnitOfMeasureRoll = "";
            this.UPC = "";
            this.RebateAmount = 0;
            this.RebatePercent = 0;
            this.MarginAmount = 0;
            this.MarginPercent = 0;
            this.Salesperson = "";
            this.ReservationNumber = "";
            this.SideMark = "";
            this.Manufacturer = "";
            this.SupplierRollNumber = "";
            this.DyeLot = "";
            this.ProductType = "";
            this.ItemDescription = "";
            this.StandardCarrierAlphaCode = "";
            this.CarrierName = "";
            this.BillOfLading = "";
            this.AdditionalItemInformation = "";
            this.ShipCharge = 0;
            this.DeliveryCharge = 0;
            this.SalesMaterial = 0;
            this.CuttingCharge = 0;
            this.MaterialCharge = 0;
            this.LaborCharge = 0;
            this.PalletCharge = 0;
            this.Discount = 0;
            this.MiscellaneousCharge = 0;
            this.HeaderSeqNum = 0;
            this.SeqNum = 0;
            this.Status = "";
            this.MatchedPurchaseOrderNumber = "";
            this.MatchedPurchaseOrderLine = 0;
            this.PaidUnitPrice = 0;
            this.PaidQuantity = 0;
            this.InternalNote = "";
            this.SKU = "";
            this.AdditionalSideMark = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.RecycleCharge = 0;
            // Matches starts as an empty list, so the mapping constructor can append to it and
            // readers can iterate without a null check. CostingMatchs starts null and stays null
            // unless a non-empty source list is copied.
            this.Matches = new List<ECInvoiceMatchJsonModel>();
            this.CostingMatchs = null;
            this.CostingMatchTotal = 0;
            this.LineTotal = 0;
        }

        /// <summary>
        /// Builds the JSON form from a domain detail. A null detail is accepted and gives the
        /// all-default object from the parameterless constructor. Strings are copied as they stand,
        /// so a null field on the model replaces the empty-string default with null.
        /// </summary>
        public ECInvoiceDetailJsonModel(ECInvoiceDetail detail) : this()
        {
            if (detail != null)
            {
                this.PurchaseOrderLineNumber = detail.POLine_Num;
                this.Quantity = detail.Qty;
                this.UnitOfMeasure = detail.UOM;
                this.UnitPrice = detail.Unit_Price;
                this.SupplierStyleNumber = detail.SuppStyleNum;
                this.SupplierStyleName = detail.SuppStyleName;
                this.SupplierColorNumber = detail.SuppColorNum;
                this.SupplierColorName = detail.SuppColorName;
                this.StoreItemNumber = detail.Store_ItemNum;
                this.Length = detail.Length;
                this.Width = detail.Width;
                this.UnitOfMeasureRoll = detail.UOM_Roll;
                this.UPC = detail.UPC;
                this.RebateAmount = detail.Rebate_Amt;
                this.RebatePercent = detail.Rebate_Perc;
                this.MarginAmount = detail.Margin_Amt;
                this.MarginPercent = detail.Margin_Perc;
                this.Salesperson = detail.Sales_Rep;
                this.ReservationNumber = detail.Resv_Num;
                this.SideMark = detail.SideMark;
                this.Manufacturer = detail.Manf;
                this.SupplierRollNumber = detail.SuppRoll_Num;
                this.DyeLot = detail.Dye_Lot;
                this.ProductType = detail.Prod_Type;
                this.ItemDescription = detail.Item_Desc;
                this.StandardCarrierAlphaCode = detail.SCAC;
                this.CarrierName = detail.Carrier_Name;
                this.BillOfLading = detail.BOL_Num;
                this.AdditionalItemInformation = detail.Add_Item_Info;
                this.ShipCharge = detail.Ship_Charge;
                this.DeliveryCharge = detail.Delivery_Charge;
                this.SalesMaterial = detail.Sales_Material;
                this.CuttingCharge = detail.Cutting_Charge;
                this.MaterialCharge = detail.Material_Charge;
                this.LaborCharge = detail.Labor_Charge;
                this.PalletCharge = detail.Pallet_Charge;
                this.Discount = detail.Discount;
                this.MiscellaneousCharge = detail.Misc_Charge;
                this.HeaderSeqNum = detail.Header_Seq_Num;
                this.SeqNum = detail.Seq_Num;
                this.Status = detail.Status;
                this.MatchedPurchaseOrderNumber = detail.Matched_PO_Num;
                this.MatchedPurchaseOrderLine = detail.Matched_PO_Line;
                this.PaidUnitPrice = detail.Paid_Unit_Price;
                this.PaidQuantity = detail.Paid_Qty;
                this.InternalNote = detail.Detail_Note;
                this.SKU = detail.SKU;
                this.AdditionalSideMark = detail.Add_SideMark;
                this.InsertedBy = detail.InsertedBy;
                this.InsertedDateTime = detail.InsertedDateTime;
                this.LastChangedBy = detail.LastChangedBy;
                this.LastChangedDateTime = detail.LastChangedDateTime;
                this.RecycleCharge = detail.Recycle_Charge;
                // Each ECInvoice_Match is wrapped in its own JSON model and appended to the list
                // created by the parameterless constructor. A null or empty source leaves Matches
                // as an empty list, so it serializes as an empty array rather than null.
                if (detail.Matches != null && detail.Matches.Count > 0)
                {
                    foreach (Model.Common.ECInvoice_Match m in detail.Matches)
                    {
                        this.Matches.Add(new ECInvoiceMatchJsonModel(m));
                    }
                }

                // Unlike Matches, the costing list is allocated only when the source has at least
                // one row. For example, zero rows leaves CostingMatchs null in the JSON, while two
                // rows give a two-element list in the source order.
                if (detail.CostingMatches != null && detail.CostingMatches.Count > 0)
                {
                    this.CostingMatchs = new List<GridDataSources.InventoryDataRowJsonModel>();
                    foreach (InventoryDataRow m in detail.CostingMatches)
                    {
                        this.CostingMatchs.Add(new GridDataSources.InventoryDataRowJsonModel(m));
                    }
                }

                // Both totals are copied as plain values from the model, not recomputed from the
                // lists converted above.
                this.CostingMatchTotal = detail.CostingMatchTotal;
                this.LineTotal = detail.LineTotal;
            }
        }
        #endregion

        #region Instance Methods

        /// <summary>
        /// Builds a new ECInvoiceDetail around a fresh ECInvoiceD and copies each property back
        /// onto the model field it came from, the reverse of the mapping constructor. Each call
        /// returns a new object and leaves this JSON model unchanged.
        /// </summary>
        public ECInvoiceDetail GenerateModel()
        {
            ECInvoiceDetail detail = new ECInvoiceDetail(new Model.Common.ECInvoiceD());
            detail.POLine_Num = this.PurchaseOrderLineNumber;
            detail.Qty = this.Quantity;
            detail.UOM = this.UnitOfMeasure;
            detail.Unit_Price = this.UnitPrice;
            detail.SuppStyleNum = this.SupplierStyleNumber;
            detail.SuppStyleName = this.SupplierStyleName;
            detail.SuppColorNum = this.SupplierColorNumber;
            detail.SuppColorName = this.SupplierColorName;
            detail.Store_ItemNum = this.StoreItemNumber;
            detail.Length = this.Length;
            detail.Width = this.Width;
            detail.UOM_Roll = this.UnitOfMeasureRoll;
            detail.UPC = this.UPC;
            detail.Rebate_Amt = this.RebateAmount;
            detail.Rebate_Perc = this.RebatePercent;
            detail.Margin_Amt = this.MarginAmount;
            detail.Margin_Perc = this.MarginPercent;
            detail.Sales_Rep = this.Salesperson;
            detail.Resv_Num = this.ReservationNumber;
            detail.SideMark = this.SideMark;
            detail.Manf = this.Manufacturer;
            detail.SuppRoll_Num = this.SupplierRollNumber;
            detail.Dye_Lot = this.DyeLot;
            detail.Prod_Type = this.ProductType;
            detail.Item_Desc = this.ItemDescription;
            detail.SCAC = this.StandardCarrierAlphaCode;
            detail.Carrier_Name = this.CarrierName;
            detail.BOL_Num = this.BillOfLading;
            detail.Add_Item_Info = this.AdditionalItemInformation;
            detail.Ship_Charge = this.ShipCharge;
            detail.Delivery_Charge = this.DeliveryCharge;
            detail.Sales_Material = this.SalesMaterial;
            detail.Cutting_Charge = this.CuttingCharge;
            detail.Material_Charge = this.MaterialCharge;
            detail.Labor_Charge = this.LaborCharge;
            detail.Pallet_Charge = this.PalletCharge;
            detail.Discount = this.Discount;
            detail.Misc_Charge = this.MiscellaneousCharge;
            detail.Header_Seq_Num = this.HeaderSeqNum;
            detail.Seq_Num = this.SeqNum;
            detail.Status = this.Status;
            detail.Matched_PO_Num = this.MatchedPurchaseOrderNumber;
            detail.Matched_PO_Line = this.MatchedPurchaseOrderLine;
            detail.Paid_Unit_Price = this.PaidUnitPrice;
            detail.Paid_Qty = this.PaidQuantity;
            detail.Detail_Note = this.InternalNote;
            detail.SKU = this.SKU;
            detail.Add_SideMark = this.AdditionalSideMark;
            detail.InsertedBy = this.InsertedBy;
            detail.InsertedDateTime = this.InsertedDateTime;
            detail.LastChangedBy = this.LastChangedBy;
            detail.LastChangedDateTime = this.LastChangedDateTime;
            detail.Recycle_Charge = this.RecycleCharge;
            // Each child match is converted with ECInvoiceMatchJsonModel.GenerateModel and added
            // to the Matches collection the new detail already holds. With no matches, that
            // collection is left as the ECInvoiceDetail constructor set it.
            if (Matches != null && Matches.Count > 0)
            {
                foreach(ECInvoiceMatchJsonModel m in this.Matches)
                {
                    detail.Matches.Add(m.GenerateModel());
                }
            }

            // The model's costing list is replaced with a new list only when there are rows to
            // add, each converted with the row model's GetModel. Otherwise CostingMatches keeps
            // whatever the new detail was constructed with.
            if (this.CostingMatchs != null && this.CostingMatchs.Count > 0)
            {
                detail.CostingMatches = new List<InventoryDataRow>();
                foreach (GridDataSources.InventoryDataRowJsonModel m in this.CostingMatchs)
                {
                    detail.CostingMatches.Add(m.GetModel());
                }
            }

            // The costing total is taken from the JSON value as sent, not summed from the rows
            // just converted.
            detail.CostingMatchTotal = this.CostingMatchTotal;
            return detail;
        }

        #endregion

        /// <summary>
        /// JsonProperty gives no name override here, so each C# property name is the JSON key
        /// clients send and receive, including the spelling CostingMatchs. Renaming a property
        /// changes the wire format.
        /// </summary>
        [JsonProperty] public int SeqNum { get; set; }
        [JsonProperty] public int HeaderSeqNum { get; set; }
        [JsonProperty] public string PurchaseOrderLineNumber { get; set; }
        [JsonProperty] public double Quantity { get; set; }
        [JsonProperty] public string UnitOfMeasure { get; set; }
        [JsonProperty] public double UnitPrice { get; set; }
        [JsonProperty] public string SupplierStyleNumber { get; set; }
        [JsonProperty] public string SupplierStyleName { get; set; }
        [JsonProperty] public string SupplierColorNumber { get; set; }
        [JsonProperty] public string SupplierColorName { get; set; }
        [JsonProperty] public string StoreItemNumber { get; set; }
        [JsonProperty] public double Length { get; set; }
        [JsonProperty] public double Width { get; set; }
        [JsonProperty] public string UnitOfMeasureRoll { get; set; }
        [JsonProperty] public string UPC { get; set; }
        [JsonProperty] public double RebateAmount { get; set; }
        [JsonProperty] public double RebatePercent { get; set; }
        [JsonProperty] public double MarginAmount { get; set; }
        [JsonProperty] public double MarginPercent { get; set; }
        [JsonProperty] public string Salesperson { get; set; }
        [JsonProperty] public string ReservationNumber { get; set; }
        [JsonProperty] public string SideMark { get; set; }
        [JsonProperty] public string Manufacturer { get; set; }
        [JsonProperty] public string SupplierRollNumber { get; set; }
        [JsonProperty] public string DyeLot { get; set; }
        [JsonProperty] public string ProductType { get; set; }
        [JsonProperty] public string ItemDescription { get; set; }
        [JsonProperty] public string StandardCarrierAlphaCode { get; set; }
        [JsonProperty] public string CarrierName { get; set; }
        [JsonProperty] public string BillOfLading { get; set; }
        [JsonProperty] public string AdditionalItemInformation { get; set; }
        [JsonProperty] public double ShipCharge { get; set; }
        [JsonProperty] public double DeliveryCharge { get; set; }
        [JsonProperty] public double SalesMaterial { get; set; }
        [JsonProperty] public double CuttingCharge { get; set; }
        [JsonProperty] public double MaterialCharge { get; set; }
        [JsonProperty] public double LaborCharge { get; set; }
        [JsonProperty] public double PalletCharge { get; set; }
        [JsonProperty] public double Discount { get; set; }
        [JsonProperty] public double MiscellaneousCharge { get; set; }
        [JsonProperty] public string Status { get; set; }
        [JsonProperty] public string MatchedPurchaseOrderNumber { get; set; }
        [JsonProperty] public int MatchedPurchaseOrderLine { get; set; }
        [JsonProperty] public double PaidUnitPrice { get; set; }
        [JsonProperty] public double PaidQuantity { get; set; }
        [JsonProperty] public string InternalNote { get; set; }
        [JsonProperty] public string SKU { get; set; }
        [JsonProperty] public string AdditionalSideMark { get; set; }  
        [JsonProperty] public string InsertedBy { get; set; }
        /// <summary>
        /// Nullable timestamps default to null and are passed through unchanged in both directions.
        /// </summary>
        [JsonProperty] public DateTime? InsertedDateTime { get; set; }
        [JsonProperty] public string LastChangedBy { get; set; }
        [JsonProperty] public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty] public double RecycleCharge { get; set; }
        /// <summary>
        /// Filled from the model's matches in the mapping constructor and turned back into
        /// ECInvoice_Match objects by GenerateModel.
        /// </summary>
        [JsonProperty] public List<ECInvoiceMatchJsonModel> Matches { get; set; }
        /// <summary>
        /// Null when the model had no costing rows, otherwise one row model per InventoryDataRow,
        /// read back through GetModel.
        /// </summary>
        [JsonProperty] public List<Zenlavo.JsonModel.GridDataSources.InventoryDataRowJsonModel> CostingMatchs { get; set; }
        [JsonProperty] public double CostingMatchTotal { get; set; }
        [JsonProperty] public double LineTotal { get; set; }
    }
}
