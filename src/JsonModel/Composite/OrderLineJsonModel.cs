using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>
    /// Model class for ZENLAVO JSON API Order Lines
    /// </summary>
    [JsonObject]
    public class OrderLineJsonModel : IPartialJsonMergeable
    {
        #region Constructor Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderLineJsonModel"/> class.  
        /// </summary>
        [JsonConstructor]
        internal OrderLineJsonModel()
        {
            // Json.NET uses this constructor, so a line that is deserialized, or built from a null
            // order line, starts with empty notes, empty lists and an empty reason map. The loops
            // in GetMergedModel and PrepareForInsertAsNew rely on these lists not being null.
            IsQuoteLine = false;
            Delete = false;
            LineExtra = null;
            InternalNote = "";
            CustomNote = "";
            Attachments = new List<AttachmentJsonModel>();
            WorkOrderLines = new List<WorkOrderLineJsonModel>();
            ShipTo = null;
            UnReferenceReason = new Dictionary<string, string>();
            LoadPercent = 0;

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderLineJsonModel" /> class.
        /// </summary>
        /// <param name="orderLine">The order line.</param>
        public OrderLineJsonModel(OrderLine orderLine) : this()
        {
            // When orderLine is null, every value stays at the default set by the parameterless
            // constructor.
            if (orderLine != null)
            {
                if (orderLine.IsQuoteLine)
                {
                    IsQuoteLine = true;
                }
                else
                {
                    IsQuoteLine = false;
                }

                Status = orderLine.StatusFlag;
                ProductCode = orderLine.Pr_Code;
                // Units, quantities, costs and prices are converted per product code for display.
                // GetMergedModel and GetModel reverse this with the matching FromDisplay helpers,
                // so each To/From pair must change together or values will drift on a round trip.
                Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(orderLine.Pr_Code, orderLine.Units);
                InvoiceType = InvoiceTypeMethods.GetInvoiceType(orderLine.Inv_Type);
                OrderNumber = orderLine.Inv_Num;
                RollItemNumber = orderLine.Roll_Item_Num;
                Style = orderLine.Style;
                Color = orderLine.Color;
                LineNumber = orderLine.Line_Num;
                Quantity = UnitQuantityConversionHelper.AdjustQuantityToDisplay(orderLine.Pr_Code, orderLine.Qty);
                NetCost = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Net_Cost);
                GrossCost = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Grs_Cost);
                Freight = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Freight);
                Price = UnitQuantityConversionHelper.AdjustPriceToDisplay(orderLine.Pr_Code, orderLine.Price);
                LineTotal = orderLine.Line_Tot;

                // Roll goods take their width from the line itself. Lines in "LM" units instead
                // look the width up from style and color, passing the stored width to the helper.
                if (UnitQuantityConversionHelper.IsRollGoods(orderLine.Pr_Code))
                {
                    if (orderLine.Units == "LM")
                    {
                        Width = UnitQuantityConversionHelper.FindLinearMeterWidth(orderLine.Style, orderLine.Color, orderLine.Width);
                    }
                    else
                    {
                        Width = orderLine.Width;
                    }
                }
                else
                {
                    // For goods that are not roll goods, the width comes from product info first,
                    // then inventory info, then the line's own width. A value that cannot be
                    // converted becomes 0.
                    if (orderLine.LineProductInfo != null)
                    {
                        Width = Utilities.ConvertType<double>(orderLine.LineProductInfo.ItemWidth, 0d);
                    }
                    else if (orderLine.LineInvInfo != null)
                    {
                        Width = Utilities.ConvertType<double>(orderLine.LineInvInfo.ItemInvWidth, 0d);
                    }
                    else
                    {
                        Width = orderLine.Width;
                    }
                }

                // This must run after Width is set, because roll-goods length is derived from the
                // quantity and the width just computed.
                if (UnitQuantityConversionHelper.IsRollGoods(orderLine.Pr_Code))
                {
                    Length = UnitQuantityConversionHelper.GetLength(
                        orderLine.Pr_Code, orderLine.Qty, Width);
                }
                else
                {
                    // This follows the same source order as the width. When there is neither
                    // product nor inventory info, the length is 0, because the line carries no
                    // length of its own.
                    if (orderLine.LineProductInfo != null)
                    {
                        Length = Utilities.ConvertType<double>(orderLine.LineProductInfo.ItemLength, 0d);
                    }
                    else if (orderLine.LineInvInfo != null)
                    {
                        Length = Utilities.ConvertType<double>(orderLine.LineInvInfo.ItemInvLength, 0d);
                    }
                    else
                    {
                        Length = 0;
                    }
                }

                ProfitPercent = orderLine.Prof_Perc;
                CommissionPercent = orderLine.Commission_Perc;
                PartialBillSeqNum = orderLine.PBSeqNum;
                ItemSeqNum = orderLine.ItemSeqNum;
                JobCostDate = orderLine.JobCostDate;
                CutDate = orderLine.CutDate;
                Supplier = orderLine.Supplier;
                SerialNumber = orderLine.SerialNo;
                UseTaxLine = orderLine.UseTaxLine;
                Change = orderLine.Change;
                InstallDate = orderLine.InstallDate;
                // Load, POCost, Overhead and SpecialPOCost are costs, so they go through the same
                // per-product display conversion as NetCost.
                Load = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Load);
                SeqNum = orderLine.SeqNum;
                POCost = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.POCost);
                GST = orderLine.GST;
                DeliveryTicketDate = orderLine.DelTktDate;
                LineGroup = orderLine.LineGroup;
                Overhead = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Overhead);
                InsertedBy = orderLine.InsertedBy;
                InsertedDateTime = orderLine.InsertedDateTime;
                LastChangedBy = orderLine.LastChangedBy;
                LastChangedDateTime = orderLine.LastChangedDateTime;
                UserReal1 = orderLine.UserReal1;
                OverheadMarginPercent = orderLine.OverheadMarginPercent;
                PriceLevel = orderLine.PriceLevel;
                InTransit = orderLine.InTransit;
                Notified = orderLine.Notified;
                SkillSeqNum = orderLine.SkillSeqNum;
                ProviderRateDifference = orderLine.ProvRateDiff;
                ToBeDeterminedColor = orderLine.TBD_Color;
                SpecialPOCost = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Special_POCost);
                SpecialPOCostReference = orderLine.Special_POCost_Ref;
                InvSysRefNumQuote = orderLine.Inv_SysRefNum_Quote;
                ExistsInDatabase = orderLine.ExistsInDatabase;
                // ProductCode is assigned above and passed in here, so this line must stay after
                // that assignment. On this path LineExtra is always non-null.
                LineExtra = new LineExtraJsonModel(orderLine.LineExtra, ProductCode);
                UnReferenceReason = orderLine.UnReferenceReason;

                // Only the HTML form of each note is carried into JSON.
                InternalNote = orderLine.InternalNote.Html;
                CustomNote = orderLine.CustomNote.Html;

                // Attachments and work order lines are wrapped one by one and keep the order of
                // the source lists.
                foreach (Attachment attachment in orderLine.Attachments)
                {
                    Attachments.Add(new AttachmentJsonModel(attachment));
                }

                foreach (var wol in orderLine.WorkOrderLines)
                {
                    WorkOrderLines.Add(new WorkOrderLineJsonModel(wol));
                }

                // ShipTo stays null when the line has no ship-to, and consumers test for null.
                if (orderLine.ShipTo != null)
                {
                    ShipTo = new LineShipJsonModel(orderLine.ShipTo);
                }

                LineLockFlag = orderLine.LineLockFlag;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the is quote line.
        /// </summary>
        /// <value>
        /// The is quote line.
        /// </value>
        [JsonProperty]
        public bool IsQuoteLine { get; internal set; }

        /// <summary>
        /// Gets the delete.
        /// </summary>
        /// <value>
        /// The delete.
        /// </value>
        [JsonProperty]
        public bool Delete { get; internal set; }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), OrderLineStatus.Unknown)]
        public OrderLineStatus Status { get; internal set; }

        /// <summary>
        /// Gets the product code.
        /// </summary>
        /// <value>
        /// The product code.
        /// </value>
        [JsonProperty]
        public string ProductCode { get; internal set; }

        /// <summary>
        /// Gets the units.
        /// </summary>
        /// <value>
        /// The units.
        /// </value>
        [JsonProperty]
        public string Units { get; internal set; }

        /// <summary>
        /// Gets the type of the invoice.
        /// </summary>
        /// <value>
        /// The type of the invoice.
        /// </value>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
        public InvoiceType InvoiceType { get; internal set; }

        /// <summary>
        /// Gets the order number.
        /// </summary>
        /// <value>
        /// The order number.
        /// </value>
        [JsonProperty]
        public string OrderNumber { get; internal set; }

        /// <summary>
        /// Gets the roll item number.
        /// </summary>
        /// <value>
        /// The roll item number.
        /// </value>
        [JsonProperty]
        public string RollItemNumber { get; internal set; }

        /// <summary>
        /// Gets the style.
        /// </summary>
        /// <value>
        /// The style.
        /// </value>
        [JsonProperty]
        public string Style { get; internal set; }

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        [JsonProperty]
        public string Color { get; internal set; }

        /// <summary>
        /// Gets the line number.
        /// </summary>
        /// <value>
        /// The line number.
        /// </value>
        [JsonProperty]
        public short LineNumber { get; internal set; }

        /// <summary>
        /// Gets the quantity.
        /// </summary>
        /// <value>
        /// The quantity.
        /// </value>
        [JsonProperty]
        public double Quantity { get; internal set; }

        /// <summary>
        /// Gets the net cost.
        /// </summary>
        /// <value>
        /// The net cost.
        /// </value>
        [JsonProperty]
        public double NetCost { get; internal set; }

        /// <summary>
        /// Gets the gross cost.
        /// </summary>
        /// <value>
        /// The gross cost.
        /// </value>
        [JsonProperty]
        public double GrossCost { get; internal set; }

        /// <summary>
        /// Gets the freight.
        /// </summary>
        /// <value>
        /// The freight.
        /// </value>
        [JsonProperty]
        public double Freight { get; internal set; }

        /// <summary>
        /// Gets the price.
        /// </summary>
        /// <value>
        /// The price.
        /// </value>
        [JsonProperty]
        public double Price { get; internal set; }

        /// <summary>
        /// Gets the line total.
        /// </summary>
        /// <value>
        /// The line total.
        /// </value>
        [JsonProperty]
        public double LineTotal { get; internal set; }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        [JsonProperty]
        public double Length { get; internal set; }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        [JsonProperty]
        public double Width { get; internal set; }

        /// <summary>
        /// Gets the profit percent.
        /// </summary>
        /// <value>
        /// The profit percent.
        /// </value>
        [JsonProperty]
        public double ProfitPercent { get; internal set; }

        /// <summary>
        /// Gets the commission percent.
        /// </summary>
        /// <value>
        /// The commission percent.
        /// </value>
        [JsonProperty]
        public double CommissionPercent { get; internal set; }

        /// <summary>
        /// Gets the partial bill sequence number.
        /// </summary>
        /// <value>
        /// The partial bill sequence number.
        /// </value>
        [JsonProperty]
        public Int32 PartialBillSeqNum { get; internal set; }

        /// <summary>
        /// Gets the item sequence number.
        /// </summary>
        /// <value>
        /// The item sequence number.
        /// </value>
        [JsonProperty]
        public Int32 ItemSeqNum { get; internal set; }

        /// <summary>
        /// Gets the job cost date.
        /// </summary>
        /// <value>
        /// The job cost date.
        /// </value>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date JobCostDate { get; internal set; }

        /// <summary>
        /// Gets the cut date.
        /// </summary>
        /// <value>
        /// The cut date.
        /// </value>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date CutDate { get; internal set; }

        /// <summary>
        /// Gets the supplier.
        /// </summary>
        /// <value>
        /// The supplier.
        /// </value>
        [JsonProperty]
        public string Supplier { get; internal set; }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        [JsonProperty]
        public string SerialNumber { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether [use tax line].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use tax line]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty]
        public bool UseTaxLine { get; internal set; }

        /// <summary>
        /// Gets the change.
        /// </summary>
        /// <value>
        /// The change.
        /// </value>
        [JsonProperty]
        public Double Change { get; internal set; }

        /// <summary>
        /// Gets the install date.
        /// </summary>
        /// <value>
        /// The install date.
        /// </value>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InstallDate { get; internal set; }

        /// <summary>
        /// Gets the load.
        /// </summary>
        /// <value>
        /// The load.
        /// </value>
        [JsonProperty]
        public double Load { get; internal set; }

        /// <summary>
        /// Gets the sequence number.
        /// </summary>
        /// <value>
        /// The sequence number.
        /// </value>
        [JsonProperty]
        public Int32 SeqNum { get; internal set; }

        /// <summary>
        /// Gets the po cost.
        /// </summary>
        /// <value>
        /// The po cost.
        /// </value>
        [JsonProperty]
        public Double POCost { get; internal set; }

        /// <summary>
        /// Gets the goods sold tax.
        /// </summary>
        /// <value>
        /// The goods sold tax.
        /// </value>
        [JsonProperty]
        public double GST { get; internal set; }

        /// <summary>
        /// Gets the delivery ticket date.
        /// </summary>
        /// <value>
        /// The delivery ticket date.
        /// </value>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeliveryTicketDate { get; internal set; }

        /// <summary>
        /// Gets the line group.
        /// </summary>
        /// <value>
        /// The line group.
        /// </value>
        [JsonProperty]
        public int LineGroup { get; internal set; }

        /// <summary>
        /// Gets the overhead.
        /// </summary>
        /// <value>
        /// The overhead.
        /// </value>
        [JsonProperty]
        public double Overhead { get; internal set; }

        /// <summary>
        /// Gets the inserted by.
        /// </summary>
        /// <value>
        /// The inserted by.
        /// </value>
        [JsonProperty]
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Gets the inserted date time.
        /// </summary>
        /// <value>
        /// The inserted date time.
        /// </value>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Gets the last changed by.
        /// </summary>
        /// <value>
        /// The last changed by.
        /// </value>
        [JsonProperty]
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Gets the last changed date time.
        /// </summary>
        /// <value>
        /// The last changed date time.
        /// </value>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Gets the user real1.
        /// </summary>
        /// <value>
        /// The user real1.
        /// </value>
        [JsonProperty]
        public double UserReal1 { get; internal set; }

        /// <summary>
        /// Gets the overhead margin percent.
        /// </summary>
        /// <value>
        /// The overhead margin percent.
        /// </value>
        [JsonProperty]
        public double OverheadMarginPercent { get; internal set; }

        /// <summary>
        /// Gets the price level.
        /// </summary>
        /// <value>
        /// The price level.
        /// </value>
        [JsonProperty]
        public Byte PriceLevel { get; internal set; }

        /// <summary>
        /// Gets the in transit.
        /// </summary>
        /// <value>
        /// The in transit.
        /// </value>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InTransit.Reserved)]
        public InTransit InTransit { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="OrderLineJsonModel"/> is notified.
        /// </summary>
        /// <value>
        ///   <c>true</c> if notified; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty]
        public Boolean Notified { get; internal set; }

        /// <summary>
        /// Gets the skill sequence number.
        /// </summary>
        /// <value>
        /// The skill sequence number.
        /// </value>
        [JsonProperty]
        public Int32 SkillSeqNum { get; internal set; }

        /// <summary>
        /// Gets the provider rate difference.
        /// </summary>
        /// <value>
        /// The provider rate difference.
        /// </value>
        [JsonProperty]
        public double ProviderRateDifference { get; internal set; }

        /// <summary>
        /// Gets the color to be determined.
        /// </summary>
        /// <value>
        /// The color to be determined.
        /// </value>
        [JsonProperty]
        public Boolean ToBeDeterminedColor { get; internal set; }

        /// <summary>
        /// Gets the special PO cost.
        /// </summary>
        /// <value>
        /// The special PO cost.
        /// </value>
        [JsonProperty]
        public double SpecialPOCost { get; internal set; }

        /// <summary>
        /// Gets the special PO cost reference.
        /// </summary>
        /// <value>
        /// The special PO cost reference.
        /// </value>
        [JsonProperty]
        public String SpecialPOCostReference { get; internal set; }

        /// <summary>
        /// Gets the inv sys reference number quote.
        /// </summary>
        /// <value>
        /// The inv sys reference number quote.
        /// </value>
        [JsonProperty]
        public Int32 InvSysRefNumQuote { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether [exists in database].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [exists in database]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty]
        public Boolean ExistsInDatabase { get; internal set; }

        /// <summary>
        /// Gets the line extra.
        /// </summary>
        /// <value>
        /// The line extra.
        /// </value>
        [JsonProperty]
        public LineExtraJsonModel LineExtra { get; internal set; }

        /// <summary>
        /// Gets the internal note.
        /// </summary>
        /// <value>
        /// The internal note.
        /// </value>
        [JsonProperty]
        public String InternalNote { get; internal set; }

        /// <summary>
        /// Gets the custom note.
        /// </summary>
        /// <value>
        /// The custom note.
        /// </value>
        [JsonProperty]
        public String CustomNote { get; internal set; }

        /// <summary>
        /// Gets the attachments.
        /// </summary>
        /// <value>
        /// The attachments.
        /// </value>
        [JsonProperty]
        public List<AttachmentJsonModel> Attachments { get; internal set; }

        /// <summary>
        /// Gets the WO lines.
        /// </summary>
        /// <value>
        /// The WO lines.
        /// </value>
        [JsonProperty]
        public List<WorkOrderLineJsonModel> WorkOrderLines { get; internal set; }

        /// <summary>
        /// Gets the ship to.
        /// </summary>
        /// <value>
        /// The ship to.
        /// </value>
        [JsonProperty]
        public LineShipJsonModel ShipTo { get; internal set; }

        /// <summary>
        /// Gets the un reference reason.
        /// </summary>
        /// <value>
        /// The un reference reason.
        /// </value>
        [JsonProperty]
        public Dictionary<String, String> UnReferenceReason { get; internal set; }

        /// <summary>
        /// Gets the load percent.
        /// </summary>
        /// <value>
        /// The load percent.
        /// </value>
        [JsonProperty]
        public double LoadPercent { get; set; }

        /// <summary>
        /// The private setter is still filled by Json.NET because of JsonProperty. In code it is
        /// set only in the constructor.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), OrderLineLocked.Unlocked)]
        public OrderLineLocked LineLockFlag { get; private set; }

        #endregion

        #region IPartialJsonMergeable Implementation
        /// <inheritdoc/>
        [JsonIgnore]
        public string MergeIdentityName => "SeqNum";

        /// <inheritdoc/>
        [JsonIgnore]
        public object MergeIdentityValue => this.SeqNum;

        /// <inheritdoc/>
        public object GetJsonModelInstance(JObject mergeData)
        {
            // This finds the stored line that the merge data refers to. It needs both the SeqNum
            // and InvoiceType keys. When either is missing, or the line or its order is not found,
            // an empty model is returned instead of null.
            OrderLineJsonModel orderLineModel = null;
            if (mergeData != null)
            {
                JToken token = JsonHelper.GetToken(mergeData, this.MergeIdentityName);
                JToken invoiceToken = JsonHelper.GetToken(mergeData, "InvoiceType");
                if (token != null && invoiceToken != null)
                {
                    // Value<int> throws if the SeqNum token cannot be converted to an integer.
                    int identity = token.Value<int>();
                    InvoiceType type = InvoiceTypeMethods.GetInvoiceType(invoiceToken.Value<string>());

                    // The order type is derived from the invoice type. Quotes are read from the
                    // estimate lines and every other type from the customer lines.
                    OrderTypeFlag orderType = OrderTypeFlagHelper.GetOrderType(type);
                    if (type == InvoiceType.Quote)
                    {
                        var model = Zenlavo.Model.Common.EstLine.Get(identity);
                        if (model != null)
                        {
                            // The parent order is loaded by the invoice number of the stored line,
                            // not by anything in the merge data.
                            var order = Model.Composite.Order.Get(orderType, model.Inv_Num, false, false);
                            if (order != null)
                            {
                                orderLineModel = new OrderLineJsonModel(new OrderLine(order, model, false, false, false));
                            }
                        }
                    }
                    else
                    {

                        var model = CustLine.Get(identity);
                        if (model != null)
                        {
                            var order = Model.Composite.Order.Get(orderType, model.Inv_Num, false, false);
                            if (order != null)
                            {
                                orderLineModel = new OrderLineJsonModel(new OrderLine(order, model, false, false, false));
                            }
                        }
                    }
                }
            }

            if (orderLineModel == null)
            {
                orderLineModel = new OrderLineJsonModel();
            }

            return orderLineModel;
        }

        /// <inheritdoc/>
        public object GetMergedModel(object extraData = null)
        {
            // The result is null when extraData is null. Any non-null extraData must be an Order,
            // because order is dereferenced without a check.
            Model.Composite.OrderLine returnModel = null;

            Order order = extraData as Order;

            if (extraData != null)
            {
                // create a new model with values from it
                if (order.IsQuote)
                {
                    // This starts from a blank estimate or customer line, so fields not copied
                    // below keep the blank record's defaults rather than the stored values.
                    returnModel = new OrderLine(order, new EstLine());
                }
                else
                {
                    returnModel = new OrderLine(order, new CustLine());
                }

                returnModel.SeqNum = this.SeqNum;
                returnModel.DeleteLine = this.Delete;
                returnModel.StatusFlag = this.Status;
                returnModel.Pr_Code = this.ProductCode;
                returnModel.Units = UnitQuantityConversionHelper.AdjustUnitsFromDisplay(this.ProductCode, this.Units);
                // The invoice type comes from the order, not from this model's InvoiceType.
                returnModel.Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(order.Inv_Type);
                returnModel.Inv_Num = this.OrderNumber;
                returnModel.Roll_Item_Num = this.RollItemNumber;
                returnModel.Style = this.Style;
                returnModel.Color = this.Color;
                returnModel.Line_Num = this.LineNumber;
                returnModel.Qty = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(this.ProductCode, this.Quantity);
                returnModel.Net_Cost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.NetCost);
                returnModel.Grs_Cost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.GrossCost);
                returnModel.Freight = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Freight);
                // The price is rounded to 2 decimals before conversion, for example 12.3456
                // becomes 12.35. Small floating errors from the display conversion are therefore
                // not written back.
                returnModel.Price = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, Math.Round(this.Price, 2));
                returnModel.Line_Tot = this.LineTotal;
                returnModel.Width = this.Width; // Invoice Item Width
                returnModel.Prof_Perc = this.ProfitPercent;
                returnModel.Commission_Perc = this.CommissionPercent;
                returnModel.PBSeqNum = this.PartialBillSeqNum;
                returnModel.ItemSeqNum = this.ItemSeqNum;
                returnModel.CutDate = this.CutDate;
                returnModel.Supplier = this.Supplier;
                returnModel.SerialNo = this.SerialNumber;
                returnModel.UseTaxLine = this.UseTaxLine;
                returnModel.InstallDate = this.InstallDate;
                returnModel.Load = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Load);
                returnModel.SeqNum = this.SeqNum;
                returnModel.POCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.POCost);
                returnModel.DelTktDate = this.DeliveryTicketDate;
                returnModel.LineGroup = this.LineGroup;
                returnModel.Overhead = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Overhead);
                returnModel.InsertedBy = this.InsertedBy;
                returnModel.InsertedDateTime = this.InsertedDateTime;
                returnModel.LastChangedBy = this.LastChangedBy;
                returnModel.LastChangedDateTime = this.LastChangedDateTime;
                returnModel.UserReal1 = this.UserReal1;
                returnModel.OverheadMarginPercent = this.OverheadMarginPercent;
                returnModel.PriceLevel = this.PriceLevel;
                returnModel.TBD_Color = this.ToBeDeterminedColor;
                returnModel.Special_POCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.SpecialPOCost);
                returnModel.Special_POCost_Ref = this.SpecialPOCostReference;
                returnModel.Inv_SysRefNum_Quote = this.InvSysRefNumQuote;
                returnModel.LoadPercent = this.LoadPercent;
                returnModel.LineLockFlag = this.LineLockFlag;
                returnModel.UnReferenceReason = this.UnReferenceReason;

                // A line not yet in the database takes the configured default line status instead
                // of the status sent in JSON.
                if (!this.ExistsInDatabase)
                {
                    if (returnModel.StatusFlag != OrderLineStatus.None || returnModel.StatusFlag != OrderLineStatus.GeneratePurchaseOrder)
                    {
                        returnModel.StatusFlag = Database.DbLogon.SystemConfiguration.OrderEntry.DefaultLineStatus;
                    }
                }

                if (this.LineExtra != null)
                {
                    returnModel.LineExtra = (LineExtra) this.LineExtra.GetMergedModel();
                }

                // Ship-to details are applied only to lines on an order that is not a quote.
                if (!order.IsQuote && this.ShipTo != null)
                {
                    returnModel.ShipTo = (LineShip) this.ShipTo.GetMergedModel();
                }

                foreach (var wol in this.WorkOrderLines)
                {
                    // The order is passed on so that each work order line is merged against the
                    // same parent.
                    returnModel.WorkOrderLines.Add((WorkOrderLine) wol.GetMergedModel(order));
                }

                // This runs last so that the order's invoice number overrides any OrderNumber sent
                // in JSON.
                returnModel.Inv_Num = order.Inv_Num;
                returnModel.Line_Num = this.LineNumber;
            }

            return returnModel;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Prepares for insert as new.
        /// </summary>
        /// <param name="invoiceNumber">The invoice number.</param>
        /// <param name="asQuote">if set to <c>true</c> the line is prepared as a quote line.</param>
        public void PrepareForInsertAsNew(string invoiceNumber, bool asQuote)
        {
            // A SeqNum of 0 marks the line, and its ship-to, as new records. The caller supplies
            // the invoice number that the copy is attached to.
            this.IsQuoteLine = asQuote;
            this.Delete = false;
            this.SeqNum = 0;
            this.OrderNumber = invoiceNumber;

            // LineExtra must not be null here, because it is called without a check. Lines built
            // from an OrderLine always have one.
            this.LineExtra.PrepareForInsertAsNew(invoiceNumber);

            // Each work order line is reset with the same invoice number and quote flag, so
            // children match their parent.
            foreach (var wol in this.WorkOrderLines)
            {
                wol.PrepareForInsertAsNew(invoiceNumber, asQuote);
            }

            if (this.ShipTo != null)
            {
                this.ShipTo.SeqNum = 0;
            }
        }

        #endregion

        #region Reflection Methods
        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <param name="order">The order the line belongs to.</param>
        /// <returns>The order line built from this model.</returns>
        public OrderLine GetModel(Order order)
        {
            // EstLine and CustLine are separate types that share member names, so dynamic lets one
            // block fill either. A renamed member fails only at run time.
            dynamic returnLine;

            // Line must load or be created before we can turn it into their version of the line
            if (this.IsQuoteLine)
            {
                // When the SeqNum is 0 or no record is found, a new blank record is used.
                // Otherwise the stored record is updated in place, and fields not set below keep
                // their stored values.
                returnLine = EstLine.Get(this.SeqNum);

                if (returnLine == null)
                {
                    returnLine = new EstLine();
                }
            }
            else
            {
                returnLine = CustLine.Get(this.SeqNum);

                if (returnLine == null)
                {
                    returnLine = new CustLine();
                }
            }

            // The status is assigned before the new-line check below, which may replace it with
            // the configured default.
            returnLine.StatusFlag = this.Status;

            if (this.ExistsInDatabase == false)
            {
                if ((returnLine.StatusFlag != OrderLineStatus.None) || (returnLine.StatusFlag != OrderLineStatus.GeneratePurchaseOrder))
                {
                    returnLine.StatusFlag = Database.DbLogon.SystemConfiguration.OrderEntry.DefaultLineStatus;
                }
            }

            // Unlike GetMergedModel, this copies GST and keeps OrderNumber as the invoice number.
            // It does not copy insert or change audit fields.
            returnLine.Pr_Code = this.ProductCode;
            returnLine.Units = UnitQuantityConversionHelper.AdjustUnitsFromDisplay(this.ProductCode, this.Units);
            returnLine.Inv_Num = this.OrderNumber;
            returnLine.Roll_Item_Num = this.RollItemNumber;
            returnLine.Style = this.Style;
            returnLine.Color = this.Color;
            returnLine.Line_Num = this.LineNumber;
            returnLine.Qty = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(this.ProductCode, this.Quantity);
            returnLine.Net_Cost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.NetCost);
            returnLine.Grs_Cost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.GrossCost);
            returnLine.Freight = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Freight);
            // This uses the same 2-decimal rounding of the price as GetMergedModel.
            returnLine.Price = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, Math.Round(this.Price, 2));
            returnLine.Line_Tot = this.LineTotal;
            returnLine.Width = this.Width; // Invoice Item Width
            returnLine.Prof_Perc = this.ProfitPercent;
            returnLine.Commission_Perc = this.CommissionPercent;
            returnLine.PBSeqNum = this.PartialBillSeqNum;
            returnLine.ItemSeqNum = this.ItemSeqNum;
            returnLine.CutDate = this.CutDate;
            returnLine.Supplier = this.Supplier;
            returnLine.SerialNo = this.SerialNumber;
            returnLine.UseTaxLine = this.UseTaxLine;
            returnLine.InstallDate = this.InstallDate;
            returnLine.Load = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Load);
            returnLine.SeqNum = this.SeqNum;
            returnLine.POCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.POCost);
            returnLine.GST = this.GST;
            returnLine.DelTktDate = this.DeliveryTicketDate;
            returnLine.LineGroup = this.LineGroup;
            returnLine.Overhead = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Overhead);
            returnLine.OverheadMarginPercent = this.OverheadMarginPercent;
            returnLine.PriceLevel = this.PriceLevel;
            returnLine.TBD_Color = this.ToBeDeterminedColor;
            returnLine.Special_POCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.SpecialPOCost);
            returnLine.Special_POCost_Ref = this.SpecialPOCostReference;
            returnLine.Inv_SysRefNum_Quote = this.InvSysRefNumQuote;

            // The OrderLine is built only after every field of the record has been set.
            OrderLine theReturn = new OrderLine(order, returnLine, false, true, true);
            theReturn.DeleteLine = this.Delete;

            // add extras
            if (this.LineExtra != null)
            {
                theReturn.LineExtra = this.LineExtra.GenerateModel();
            }
            else
            {
                // The resulting line always has a LineExtra, even when the JSON had none.
                theReturn.LineExtra = new LineExtra();
            }

            if (this.ShipTo != null)
            {
                theReturn.ShipTo = this.ShipTo.GenerateModel();
            }

            theReturn.LineLockFlag = this.LineLockFlag;
            theReturn.UnReferenceReason = this.UnReferenceReason;

            // Notes are written only when the built OrderLine provides note objects. Otherwise the
            // JSON note text is dropped.
            if (theReturn.InternalNote != null)
            {
                theReturn.InternalNote.Html = this.InternalNote;
            }

            if (theReturn.CustomNote != null)
            {
                theReturn.CustomNote.Html = this.CustomNote;
            }

            theReturn.LoadPercent = this.LoadPercent;

            return theReturn;
            
        }


        #endregion
    }
}
