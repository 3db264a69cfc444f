/*
 * Carries one work order line between the server's WorkOrderLine model and the JSON exchanged with
 * the client. The constructor flattens a WorkOrderLine into public properties, passing quantity,
 * units and rate through UnitQuantityConversionHelper so the client receives display values;
 * GetModel and GetMergedModel apply the reverse conversions when building a WorkOrderLine again.
 * For partial merges, GetJsonModelInstance reads SeqNum and InvoiceType from incoming JSON and
 * loads the stored row from the quote or standard line table, with SeqNum as the merge identity.
 * PrepareForInsertAsNew clears SeqNum so the same data can be written as a new line on another
 * order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.Model;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Linq;

namespace Zenlavo.JsonModel.Composite
{
    using Common = Zenlavo.Model.Common;
    [JsonObject]
    public class WorkOrderLineJsonModel : IPartialJsonMergeable
    {
        /// <summary>
        /// Used by Json.NET when deserializing; it sets the defaults that a payload lacking these
        /// properties keeps: not a quote, not marked for deletion, zero length and width.
        /// </summary>
        [JsonConstructor]
        internal WorkOrderLineJsonModel()
        {
            IsQuoteWorkOrderLine = false;

            Delete = false;

            Length = 0;
            Width = 0;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so a null workOrderLine yields an object
        /// holding only those defaults.
        /// </summary>
        public WorkOrderLineJsonModel(WorkOrderLine workOrderLine)
            : this()
        {
            if (workOrderLine != null)
            {
                if (workOrderLine.IsQuoteWorkOrderLine)
                {
                    IsQuoteWorkOrderLine = true;
                }
                else
                {
                    IsQuoteWorkOrderLine = false;
                }

                OrderNumber = workOrderLine.Inv_Num;
                LineNumber = workOrderLine.Line_Num;
                Area = workOrderLine.Area;

                WorkOrderLineNumber = workOrderLine.WoLineNum;

                // Each conversion receives the product code alongside the stored value; GetModel
                // and GetMergedModel call the matching FromDisplay methods on the way back.
                Quantity = UnitQuantityConversionHelper.AdjustQuantityToDisplay(workOrderLine.Pr_Code, workOrderLine.Qty);

                Style = workOrderLine.Style;

                Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(workOrderLine.Pr_Code, workOrderLine.Units);
                ProductCode = workOrderLine.Pr_Code;
                Rate = UnitQuantityConversionHelper.AdjustCostToDisplay(workOrderLine.Pr_Code, workOrderLine.Rate);

                Color = workOrderLine.Color;
                InventoryNumber = workOrderLine.InventNum;
                SeqNum = workOrderLine.SeqNum;

                InsertedBy = workOrderLine.InsertedBy;
                InsertedDateTime = workOrderLine.InsertedDateTime;
                LastChangedBy = workOrderLine.LastChangedBy;
                LastChangedDateTime = workOrderLine.LastChangedDateTime;
                
                ExistsInDatabase = workOrderLine.ExistsInDatabase;

                // Only the HTML text of the note is carried, and GetModel writes it back into
                // model.Note.Html.
                Note = workOrderLine.Note.Html;

                Length = workOrderLine.Length;
                Width = workOrderLine.Width;
            }
        }

        /// <summary>
        /// Chooses which table GetModel reads: the quote line table when true, the standard line
        /// table otherwise.
        /// </summary>
        [JsonProperty]
        public bool IsQuoteWorkOrderLine { get; internal set; }

        /// <summary>
        /// When true, GetModel and GetMergedModel set DeleteLine on the WorkOrderLine they build.
        /// </summary>
        [JsonProperty]
        public bool Delete { get; internal set; }

        [JsonProperty]
        public string OrderNumber { get; internal set; }

        [JsonProperty]
        public short LineNumber { get; internal set; }

        [JsonProperty]
        public string Area { get; internal set; }

        [JsonProperty]
        public short WorkOrderLineNumber { get; internal set; }

        [JsonProperty]
        public double Quantity { get; internal set; }

        [JsonProperty]
        public string Style { get; internal set; }

        [JsonProperty]
        public string Units { get; internal set; }

        [JsonProperty]
        public string ProductCode { get; internal set; }

        [JsonProperty]
        public double Rate { get; internal set; }

        [JsonProperty]
        public string Color { get; internal set; }

        [JsonProperty]
        public string InventoryNumber { get; internal set; }

        /// <summary>
        /// Key used to load the stored line and the merge identity; PrepareForInsertAsNew sets it
        /// to zero for a line to be inserted.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; internal set; }

        [JsonProperty]
        public double Length { get; internal set; }

        [JsonProperty]
        public double Width { get; internal set; }

        [JsonProperty]
        public string InsertedBy { get; internal set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; internal set; }

        [JsonProperty]
        public string LastChangedBy { get; internal set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; internal set; }

        [JsonProperty]
        public bool ExistsInDatabase { get; internal set; }

        [JsonProperty]
        public string Note { get; internal set; }



        #region IPartialJsonMergeable
        /// <summary>
        /// Names the JSON property GetJsonModelInstance looks up to find the stored line, so it
        /// must match the serialized name of SeqNum.
        /// </summary>
        [JsonIgnore]
        public string MergeIdentityName { get { return "SeqNum"; } }

        [JsonIgnore]
        public object MergeIdentityValue { get { return SeqNum; } }


        /// <summary>
        /// Builds the starting instance that incoming partial JSON is merged onto. Returns null
        /// when mergeData is null or lacks SeqNum or InvoiceType; returns an all-default instance
        /// when no stored line has that SeqNum; otherwise returns a model filled from the stored
        /// row. Example: SeqNum 42 with a quote invoice type loads WOLineQ 42 and wraps it as a
        /// quote line.
        /// </summary>
        public object GetJsonModelInstance(JObject mergeData)
        {
            WorkOrderLineJsonModel result = null;

            if (mergeData != null)
            {
                // get the properties we will need from the json data that was sent
                JToken seqNumToken = JsonHelper.GetToken(mergeData, MergeIdentityName);
                JToken invoiceTypeToken = JsonHelper.GetToken(mergeData, "InvoiceType");

                if (seqNumToken != null && invoiceTypeToken != null)
                {
                    // get the raw token data that we need from the given json object data that was sent from the client
                    int seqNum = seqNumToken.Value<int>();
                    // Any invoice type other than Quote goes to the standard WoLine table.
                    InvoiceType invoiceType = InvoiceTypeMethods.GetInvoiceType(invoiceTypeToken.Value<string>());

                    // check to see if the order being edited is a quote or a standard WO
                    if (invoiceType == InvoiceType.Quote)
                    {
                        Common.WOLineQ wolQ = Common.WOLineQ.Get(seqNum);

                        if (wolQ != null)
                        {
                            // fill the json model with the database data and return it
                            result = new WorkOrderLineJsonModel(new WorkOrderLine(wolQ, true));
                        }
                        else
                        {
                            // return new an instance with out db data
                            result = new WorkOrderLineJsonModel();
                        }
                    }
                    else
                    {
                        Common.WoLine wol = Common.WoLine.Get(seqNum);

                        if (wol != null)
                        {
                            // fill the json model with the database data and return it
                            result = new WorkOrderLineJsonModel(new WorkOrderLine(wol, true));
                        }
                        else
                        {
                            // return new an instance with out db data
                            result = new WorkOrderLineJsonModel();
                        }
                    }

                }
            }

            return result;
        }



        /// <summary>
        /// Builds a new, unsaved WorkOrderLine from this model's values, with the record type
        /// chosen by the IsQuote flag of the Order passed as extraData. With no extraData the
        /// result is null. Unlike GetModel it starts from an empty record instead of loading the
        /// stored one.
        /// </summary>
        public object GetMergedModel(object extraData = null)
        {
            WorkOrderLine workOrderLine = null;

            Order order = (extraData as Order);

            // get our work order line
            if (extraData != null)
            {
                if (order.IsQuote)
                {
                    workOrderLine = new WorkOrderLine(new Common.WOLineQ(), false);
                }
                else
                {
                    workOrderLine = new WorkOrderLine(new Common.WoLine(), false);
                }


                // copy over the data to the model
                workOrderLine.SeqNum = SeqNum;
                workOrderLine.Inv_Num = OrderNumber;
                workOrderLine.Line_Num = LineNumber;
                workOrderLine.DeleteLine = Delete;
                workOrderLine.Area = Area;
                workOrderLine.WoLineNum = WorkOrderLineNumber;
                workOrderLine.Pr_Code = ProductCode;
                // Converts display values back to stored units for this product, reversing the
                // conversions done in the constructor.
                workOrderLine.Qty = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, Quantity);
                workOrderLine.Style = Style;
                workOrderLine.Units = UnitQuantityConversionHelper.AdjustUnitsFromDisplay(ProductCode, Units);
                workOrderLine.Rate = UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Rate);
                workOrderLine.Color = Color;
                workOrderLine.InventNum = InventoryNumber;
                workOrderLine.InsertedBy = InsertedBy;
                workOrderLine.InsertedDateTime = InsertedDateTime;
                workOrderLine.LastChangedBy = LastChangedBy;
                workOrderLine.LastChangedDateTime = LastChangedDateTime;
            }

            return workOrderLine;
        }


        // this is only used when merging work order lines between orders
        public void PrepareForInsertAsNew(string invoiceNumber, bool asQuote)
        {
            SeqNum = 0;
            OrderNumber = invoiceNumber;
            IsQuoteWorkOrderLine = asQuote;
            Delete = false;
        }
        #endregion



        /// <summary>
        /// Loads the stored line by SeqNum from the quote or standard table, per
        /// IsQuoteWorkOrderLine, or starts a new record when none exists, then overwrites its
        /// editable fields from this model and wraps it in a WorkOrderLine. The dynamic variable
        /// lets one block of assignments serve both record types, so a property name mismatch there
        /// surfaces only at run time.
        /// </summary>
        public WorkOrderLine GetModel()
        {
            dynamic workOrderLine;

            if (IsQuoteWorkOrderLine)
            {
                workOrderLine = Common.WOLineQ.Get(SeqNum);

                if (workOrderLine == null)
                {
                    workOrderLine = new Common.WOLineQ();
                }
            }
            else
            {
                workOrderLine = Common.WoLine.Get(SeqNum);

                if (workOrderLine == null)
                {
                    workOrderLine = new Common.WoLine();
                }
            }

            // Fields not assigned below, such as the audit fields, keep whatever the loaded record
            // held, so edits cannot change them through this path.
            workOrderLine.SeqNum = SeqNum;
            workOrderLine.Inv_Num = OrderNumber;
            workOrderLine.Line_Num = LineNumber;
            workOrderLine.Area = Area;
            workOrderLine.WoLineNum = WorkOrderLineNumber;
            workOrderLine.Pr_Code = ProductCode;
            workOrderLine.Qty = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, Quantity);
            workOrderLine.Style = Style;
            workOrderLine.Units = UnitQuantityConversionHelper.AdjustUnitsFromDisplay(ProductCode, Units);
            workOrderLine.Rate = UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Rate);
            workOrderLine.Color = Color;
            workOrderLine.InventNum = InventoryNumber;

            // build your work order line model based on what we were sent ...
            WorkOrderLine model = new WorkOrderLine(workOrderLine);

            // ... then apply any additional updates that were pending
            model.DeleteLine = Delete;
            // Delete and Note are applied to the wrapped model after construction instead of to
            // the underlying record.
            model.Note.Html = Note;

            return model;
        }
    }
}
