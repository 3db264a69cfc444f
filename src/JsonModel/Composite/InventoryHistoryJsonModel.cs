/*
 * Flattens an InventoryHistory record into a JSON-shaped object. Every property has a private
 * setter except InventoryType, and the class has no method that turns it back into a record. The
 * constructor branches on IsRollGoods in three places: how the transaction type is mapped, which
 * name fills Description, and whether GrossCost is converted for display. It then derives
 * TransactionTypeDisplay from the transaction type and item keys it has already copied, so that
 * step has to stay last.
 */
using System;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using JsonConstructorAttribute = Newtonsoft.Json.JsonConstructorAttribute;
using JsonPropertyAttribute = Newtonsoft.Json.JsonPropertyAttribute;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class InventoryHistoryJsonModel
    {

        /// <summary>
        /// Sets empty strings, zeros, null dates and Unknown enums used when no source record is
        /// given; TransactionTypeDisplay isn't set here and keeps its type's default value.
        /// </summary>
        private InventoryHistoryJsonModel()
        {
            SeqNum = 0;
            TransactionType = RollItemHistoryTransactionType.Unknown;
            DeliveryDate = null;
            DateReceived = null;
            PONumber = "";
            BatchNumber = 0;
            InvoiceNumber = "";
            LineNumber = 0;
            Description = "";
            RollItemNumber = "";
            ItemSeqNum = 0;
            JobName = "";
            CustomerName = "";
            Supplier = "";
            AmountUsed = 0;
            AmountAvailable = 0;
            CustLineSeqNum = 0;
            DeliveryTicketDate = null;
            Remarks = "";
            TransactionDate = null;
            GrossCost = 0;
            CurrentValue = 0;
            AdjustmentId = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            InventoryType = InventoryType.Unknown;
            BeginningLength = 0;

         }

        /// <summary>
        /// A null record leaves every property at the private constructor's defaults.
        /// </summary>
        public InventoryHistoryJsonModel (InventoryHistory ih) : this ()
        {
            if (ih != null) {
                
                SeqNum = ih.SeqNum;

                // The raw TransactionType is read with RollHistoryStatusHelper for roll goods and
                // with ItemHistoryStatusHelper otherwise. Either result then passes through
                // RollItemHistoryTransactionTypeHelper.Get, so the property holds one enum type
                // for both kinds of item.
                if (ih.IsRollGoods) {
                    TransactionType = RollItemHistoryTransactionTypeHelper.Get(RollHistoryStatusHelper.GetRollHistoryStatus(ih.TransactionType));
                } else {
                    TransactionType = RollItemHistoryTransactionTypeHelper.Get(ItemHistoryStatusHelper.GetItemHistoryStatus(ih.TransactionType));
                }

                DeliveryDate = ih.DeliveryDate;
                DateReceived = ih.DateReceived;
                PONumber = ih.PONumber;
                BatchNumber = ih.BatchNumber;
                InvoiceNumber  = ih.InvoiceNumber;
                LineNumber = ih.LineNumber;

                // Description isn't copied from a source field of that name: it takes the customer
                // name for roll goods and the supplier for other items. CustomerName and Supplier
                // are also copied under their own names below.
                if (ih.IsRollGoods) {
                    Description = ih.CustomerName;
                } else {
                    Description = ih.Supplier;
                }

                RollItemNumber = ih.RollItemNumber;
                ItemSeqNum = ih.ItemSeqNum;
                JobName = ih.JobName;
                CustomerName = ih.CustomerName;
                Supplier = ih.Supplier;
                // The source's length fields fill the amount properties: AmountLength becomes
                // AmountUsed and AmountLengthAvailable becomes AmountAvailable.
                AmountUsed = ih.AmountLength;
                AmountAvailable = ih.AmountLengthAvailable;
                CustLineSeqNum = ih.CustLineSeqNum;
                DeliveryTicketDate = ih.DeliveryTicketDate;
                Remarks = ih.Remarks;
                TransactionDate = ih.TransactionDate;

                // Only roll-goods cost passes through AdjustCostToDisplay with the fixed unit code
                // shown; other items keep the stored GrossCost unchanged. CurrentValue is copied
                // as is in both cases.
                if (ih.IsRollGoods) {
                    GrossCost = UnitQuantityConversionHelper.AdjustCostToDisplay("01", ih.GrossCost);
                } else {
                    GrossCost = ih.GrossCost;
                }

                CurrentValue = ih.CurrentValue;

                AdjustmentId = ih.AdjustmentId;
                InsertedBy = ih.InsertedBy;
                InsertedDateTime = ih.InsertedDateTime;
                LastChangedBy = ih.LastChangedBy;
                LastChangedDateTime = ih.LastChangedDateTime;

                InventoryType = ih.InventoryType;
                BeginningLength = ih.BeginningLength;

                // Must run after TransactionType, RollItemNumber, ItemSeqNum and CustLineSeqNum
                // are assigned, because it reads this object's copies of them rather than the
                // source's. Moving it earlier would pass the constructor defaults instead.
                TransactionTypeDisplay = InventoryHistoryStatusDisplay.GetHistoryStatus(TransactionType, RollItemNumber, ItemSeqNum, CustLineSeqNum);
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), RollItemHistoryTransactionType.Unknown)]
        public RollItemHistoryTransactionType TransactionType { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeliveryDate { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateReceived { get; private set; }

        [JsonProperty]
        public string PONumber { get; private set; }

        [JsonProperty]
        public int BatchNumber { get; private set; }

        [JsonProperty]
        public string InvoiceNumber { get; private set; }

        [JsonProperty]
        public Int16 LineNumber { get; private set; }

        [JsonProperty]
        public string Description { get; private set; }

        [JsonProperty]
        public string RollItemNumber { get; private set; }

        [JsonProperty]
        public int ItemSeqNum { get; private set; }

        [JsonProperty]
        public string JobName { get; private set; }

        [JsonProperty]
        public string CustomerName { get; private set; }

        [JsonProperty]
        public string Supplier { get; private set; }

        [JsonProperty]
        public double AmountUsed { get; private set; }

        [JsonProperty]
        public double AmountAvailable { get; private set; }

        [JsonProperty]
        public int CustLineSeqNum { get; private set; }

        /// <summary>
        /// Unlike DeliveryDate and DateReceived, this Date property and TransactionDate carry no
        /// ZenlavoDateConverter attribute.
        /// </summary>
        [JsonProperty]
        public Date DeliveryTicketDate { get; private set; }

        [JsonProperty]
        public string Remarks { get; private set; }

        [JsonProperty]
        public Date TransactionDate { get; private set; }

        [JsonProperty]
        public double GrossCost { get; private set; }

        [JsonProperty]
        public double CurrentValue { get; private set; }

        [JsonProperty]
        public int AdjustmentId { get; private set; }

        [JsonProperty]
        public string InsertedBy { get; private set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; private set; }

        [JsonProperty]
        public string LastChangedBy { get; private set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; private set; }

        /// <summary>
        /// This is the only property here with a public setter, so callers can change InventoryType
        /// after construction.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InventoryType.Unknown)]
        public InventoryType InventoryType { get; set; }

        [JsonProperty]
        public double BeginningLength { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InventoryHistoryStatusFlag.Unknown)]
        public InventoryHistoryStatusFlag TransactionTypeDisplay { get; private set; }

    }

}
