/*
 * Receives order search criteria as JSON and turns them into an OrderFind filter. Json.NET first
 * runs the private constructor marked JsonConstructor, which sets every criterion to a neutral
 * default. It then overwrites only the properties present in the payload, so omitted fields keep
 * those defaults. GetModel copies each value onto a new OrderFind, renaming some date ranges and
 * upper-casing material types on the way. SmartSearchString and RefreshList come from the base
 * AbstractFindFilterJsonModel and are copied along with the rest.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Find.Order
{
    [JsonObject]
    public class OrderFindJsonModel : Zenlavo.JsonModel.Find.AbstractFindFilterJsonModel
    {
        /// <summary>
        /// Private, so outside code cannot create an instance directly; Json.NET reaches it through
        /// the attribute. Defaults are empty strings, zero ints, null nullable bools and lists,
        /// enum options set to Order, All or Both, and a new ValueRange for each range.
        /// </summary>
        [JsonConstructor]
        private OrderFindJsonModel()
        {
            SmartSearchString = "";

            OrderSearchType = OrderSearchType.Order;
            InvoiceNumber = "";
            CustomerName = "";
            CustomerAddress1 = "";
            CustomerAddress2 = "";
            CustomerCity = "";
            CustomerState = "";
            CustomerZip = "";
            CustomerCounty = "";
            // These int criteria are not nullable, so 0 is what they hold whenever the JSON leaves
            // them out.
            CustomerNumber = 0;

            JobName = "";
            JobAddress1 = "";
            JobAddress2 = "";
            JobCity = "";
            JobState = "";
            JobZip = "";
            JobCounty = "";
            JobNumber = "";
            PONumber = "";
            JobType = 0;

            SalesPerson1 = "";
            SalesPerson2 = "";
            Telephone1 = "";
            Telephone2 = "";

            DeliveredOption = DeliveredOption.All;

            // Nullable bools start as null rather than false, so an omitted flag stays
            // distinguishable from an explicit false.
            RelatedOnly = null;

            CommissonPaid = null;

            RemarkType = "";

            AdSource = 0;

            OrderType = 0;
            ContractType = 0;
            ServiceType = 0;

            Phase = "";
            Tract = "";
            Block = "";
            Lot = "";

            Model = "";
            Unit = "";

            AllLinesDelivered = null;

            // Ranges start from a new ValueRange rather than null, so GetModel passes a null range
            // only when the JSON explicitly sets one to null.
            OrderDate = new ValueRange<Zenlavo.Model.Types.Date>();
            EstimateDeliveryDate = new ValueRange<Zenlavo.Model.Types.Date>();
            MeasureDate = new ValueRange<Zenlavo.Model.Types.Date>();
            DeliveryDate = new ValueRange<Zenlavo.Model.Types.Date>();
            ClosedDate = new ValueRange<Zenlavo.Model.Types.Date>();
            InvoicedBilledDate = new ValueRange<Zenlavo.Model.Types.Date>();

            Exported = Zenlavo.Model.Flags.Exported.Both;
            Billed = Zenlavo.Model.Flags.Billed.Both;

            ExcludeVoids = null;

            // Null lists stand for no list sent; GetModel rebuilds MaterialTypes, while Stores and
            // OrderLineStatuses pass through as they are.
            Stores = null;

            JobCostTransDate = new ValueRange<Zenlavo.Model.Types.Date>();

            DateEntered = new ValueRange<Zenlavo.Model.Types.Date>();

            BalanceOption = BalanceOption.All;

            // Balance bounds are double? values, unlike the Date bounds of the other ranges.
            Balance = new ValueRange<double?>();

            OnHold = null;

            ProvidersBalance = null;

            ScheduleProStatus = 0;

            MaterialTypes = null;

            UnscheduledOption = UnscheduledOption.All;

            LineStatusOption = LineStatusOption.All;

            OrderLineStatuses = null;

            ExcludeMaterialOnly = null;

            ReadyToPick = null;
            OrderOrLinesChangedSinceDateTime = null;
        }

        /// <summary>
        /// ZenlavoEnumConverter is given OrderSearchType.Order, the same value the constructor
        /// assigns; each converter-backed enum below follows this pairing.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), OrderSearchType.Order)]
        public OrderSearchType OrderSearchType { get; set; }
        [JsonProperty]
        public string InvoiceNumber { get; set; }
        [JsonProperty]
        public string CustomerName { get; set; }
        [JsonProperty]
        public string CustomerAddress1 { get; set; }
        [JsonProperty]
        public string CustomerAddress2 { get; set; }
        [JsonProperty]
        public string CustomerCity { get; set; }
        [JsonProperty]
        public string CustomerState { get; set; }
        [JsonProperty]
        public string CustomerZip { get; set; }
        [JsonProperty]
        public string CustomerCounty { get; set; }
        [JsonProperty]
        public int CustomerNumber { get; set; }

        // project info
        [JsonProperty]
        public string JobName { get; set; }
        [JsonProperty]
        public string JobAddress1 { get; set; }
        [JsonProperty]
        public string JobAddress2 { get; set; }
        [JsonProperty]
        public string JobCity { get; set; }
        [JsonProperty]
        public string JobState { get; set; }
        [JsonProperty]
        public string JobZip { get; set; }
        [JsonProperty]
        public string JobCounty { get; set; }
        [JsonProperty]
        public string JobNumber { get; set; }
        [JsonProperty]
        public string PONumber { get; set; }
        [JsonProperty]
        public int JobType { get; set; }

        // Sales
        [JsonProperty]
        public string SalesPerson1 { get; set; }
        [JsonProperty]
        public string SalesPerson2 { get; set; }
        [JsonProperty]
        public string Telephone1 { get; set; }
        [JsonProperty]
        public string Telephone2 { get; set; }


        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), DeliveredOption.All)]
        public DeliveredOption DeliveredOption { get; set; }

        [JsonProperty]
        public bool? RelatedOnly { get; set; }

        /// <summary>
        /// The JSON name defaults to the property name, so this spelling is part of the payload
        /// contract, and OrderFind uses the same spelling.
        /// </summary>
        [JsonProperty]
        public bool? CommissonPaid { get; set; }

        [JsonProperty]
        public string RemarkType { get; set; }

        [JsonProperty]
        public int AdSource { get; set; }

        // project categories
        [JsonProperty]
        public int OrderType { get; set; }
        [JsonProperty]
        public int ContractType { get; set; }
        [JsonProperty]
        public int ServiceType { get; set; }

        [JsonProperty]
        public string Phase { get; set; }
        [JsonProperty]
        public string Tract { get; set; }
        [JsonProperty]
        public string Block { get; set; }
        [JsonProperty]
        public string Lot { get; set; }

        [JsonProperty]
        public string Model { get; set; }
        [JsonProperty]
        public string Unit { get; set; }

        [JsonProperty]
        public bool? AllLinesDelivered { get; set; }

        // Dates
        [JsonProperty]
        public ValueRange<Zenlavo.Model.Types.Date> OrderDate { get; set; }
        [JsonProperty]
        public ValueRange<Zenlavo.Model.Types.Date> EstimateDeliveryDate { get; set; }
        [JsonProperty]
        public ValueRange<Zenlavo.Model.Types.Date> MeasureDate { get; set; }
        [JsonProperty]
        public ValueRange<Zenlavo.Model.Types.Date> DeliveryDate { get; set; }
        [JsonProperty]
        public ValueRange<Zenlavo.Model.Types.Date> ClosedDate { get; set; }
        [JsonProperty]
        public ValueRange<Zenlavo.Model.Types.Date> InvoicedBilledDate { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.Exported.Both)]
        public Zenlavo.Model.Flags.Exported Exported { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.Billed.Both)]
        public Zenlavo.Model.Flags.Billed Billed { get; set; }

        [JsonProperty]
        public bool? ExcludeVoids { get; set; }

        /// <summary>
        /// Store numbers as ints; GetModel hands this list to OrderFind by reference.
        /// </summary>
        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public ValueRange<Zenlavo.Model.Types.Date> JobCostTransDate { get; set; }

        [JsonProperty]
        public ValueRange<Zenlavo.Model.Types.Date> DateEntered { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), BalanceOption.All)]
        public BalanceOption BalanceOption { get; set; }

        [JsonProperty]
        public ValueRange<double?> Balance { get; set; }

        [JsonProperty]
        public bool? OnHold { get; set; }

        [JsonProperty]
        public bool? ProvidersBalance { get; set; }

        [JsonProperty]
        public int ScheduleProStatus { get; set; }

        [JsonProperty]
        public List<string> MaterialTypes { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), UnscheduledOption.All)]
        public UnscheduledOption UnscheduledOption { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), LineStatusOption.All)]
        public LineStatusOption LineStatusOption { get; set; }

        [JsonProperty]
        public List<Zenlavo.Model.Flags.OrderLineStatus> OrderLineStatuses { get; set; }

        [JsonProperty]
        public bool? ExcludeMaterialOnly { get; set; }

        [JsonProperty]
        public bool? ReadyToPick { get; set; }

        [JsonProperty]
        public DateTime? OrderOrLinesChangedSinceDateTime { get; set; }


        /// <summary>
        /// Creates a new OrderFind on every call; most properties keep their names, but lists other
        /// than MaterialTypes are shared with this model rather than copied.
        /// </summary>
        public OrderFind GetModel()
        {
            OrderFind filter = new OrderFind();

            // SmartSearchString is inherited from the base model, not declared in this class.
            filter.SmartSearchString = this.SmartSearchString;

            filter.OrderSearchType = this.OrderSearchType;

            filter.InvoiceNumber = this.InvoiceNumber;
            filter.CustomerName = this.CustomerName;
            filter.CustomerAddress1 = this.CustomerAddress1;
            filter.CustomerAddress2 = this.CustomerAddress2;
            filter.CustomerCity = this.CustomerCity;
            filter.CustomerState = this.CustomerState;
            filter.CustomerZip = this.CustomerZip;
            filter.CustomerCounty = this.CustomerCounty;
            filter.CustomerNumber = CustomerNumber;

            filter.JobName = JobName;
            filter.JobAddress1 = JobAddress1;
            filter.JobAddress2 = JobAddress2;
            filter.JobCity = JobCity;
            filter.JobState = JobState;
            filter.JobZip = JobZip;
            filter.JobCounty = JobCounty;
            filter.JobNumber = JobNumber;
            filter.PONumber = PONumber;
            filter.JobType = JobType;

            filter.SalesPerson1 = SalesPerson1;
            filter.SalesPerson2 = SalesPerson2;
            filter.Telephone1 = Telephone1;
            filter.Telephone2 = Telephone2;

            filter.DeliveredOption = DeliveredOption;

            filter.RelatedOnly = RelatedOnly;
            filter.CommissonPaid = CommissonPaid;

            filter.RemarkType = RemarkType;
            filter.AdSource = AdSource;

            filter.OrderType = OrderType;
            filter.ContractType = ContractType;
            filter.ServiceType = ServiceType;

            filter.Phase = Phase;
            filter.Tract = Tract;
            filter.Block = Block;
            filter.Lot = Lot;

            filter.Model = Model;
            filter.Unit = Unit;

            filter.AllLinesDelivered = AllLinesDelivered;

            // The names change here: OrderDate becomes InvoiceDate and EstimateDeliveryDate
            // becomes PromiseDate. Below, InvoicedBilledDate becomes BilledDate, so JSON names and
            // OrderFind names differ for these ranges.
            filter.InvoiceDate = OrderDate;
            filter.PromiseDate = EstimateDeliveryDate;
            filter.MeasureDate = MeasureDate;
            filter.DeliveryDate = DeliveryDate;
            filter.ClosedDate = ClosedDate;
            filter.BilledDate = InvoicedBilledDate;

            filter.Exported = Exported;
            filter.Billed = Billed;
            filter.ExcludeVoids = ExcludeVoids;

            // Stores and OrderLineStatuses are assigned by reference, so a later change to either
            // list on one object shows up on the other.
            filter.Stores = Stores;

            filter.JobCostTransDate = JobCostTransDate;

            filter.DateEntered = DateEntered;

            filter.BalanceOption = BalanceOption;
            filter.Balance = Balance;
            filter.OnHold = OnHold;
            filter.ProvidersBalance = ProvidersBalance;

            filter.ScheduleProStatus = ScheduleProStatus;
            // Only a non-empty list is copied; when MaterialTypes is null or empty,
            // filter.MaterialTypes keeps whatever a new OrderFind holds.
            if (MaterialTypes != null && MaterialTypes.Count > 0)
            {
                filter.MaterialTypes = new List<string>();
                foreach (string materialType in MaterialTypes)
                {
                    // ToUpper uses the current culture, so ["tile", "Wood"] becomes ["TILE",
                    // "WOOD"]; a null entry in the list throws NullReferenceException here.
                    filter.MaterialTypes.Add(materialType.ToUpper());
                }
            }

            filter.UnscheduledOption = UnscheduledOption;
            filter.LineStatusOption = LineStatusOption;
            filter.OrderLineStatuses = OrderLineStatuses;
            filter.ExcludeMaterialOnly = ExcludeMaterialOnly;
            filter.ReadyToPick = ReadyToPick;
            // RefreshList is inherited from the base model and is not set by this class's
            // constructor.
            filter.RefreshList = RefreshList;
            filter.OrderOrLinesChangedSinceDateTime = OrderOrLinesChangedSinceDateTime;
            return filter;
        }
    }
}
