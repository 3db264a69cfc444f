/*
 * Carries the inventory details of an invoice line between the LineInvInfo domain object and JSON.
 * The public constructor copies each field from a LineInvInfo. GenerateModel builds a new
 * LineInvInfo from the current values, so a model read from JSON can be turned back into the
 * domain type. The three Date properties go through ZenlavoDateConverter, and the private
 * constructor supplies defaults for whatever a payload leaves out.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

namespace Zenlavo.JsonModel.Composite {
    [JsonObject]
    public class LineInvInfoJsonModel {

        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing. Dates start as null and
        /// strings as empty, so string members absent from the JSON end up empty rather than null.
        /// </summary>
        [JsonConstructor]
        private LineInvInfoJsonModel() {
            Line_Num = 0;
            Inv_Date = null;
            Inv_Type = "";
            Dye_Lot = "";
            Location = "";
            ItemInvWidth = "";
            ItemInvLength = "";
            Description = "";
            POStatus = "";
            TakenBy = "";
            PromDate = null;
            POCount = 0;
            BillShipCount = 0;
            PickTicketPrinted = false;
            InventoryStore = 0;
            Date_Rcvd = null;
        }

        /// <summary>
        /// A null lii leaves every property at the defaults from the private constructor.
        /// </summary>
        public LineInvInfoJsonModel(LineInvInfo lii) : this() {
            if (lii != null) {
                Line_Num = lii.Line_Num;
                Inv_Date = lii.Inv_Date;
                Inv_Type = lii.Inv_Type;
                Dye_Lot = lii.Dye_Lot;
                Location = lii.Location;
                ItemInvWidth = lii.ItemInvWidth;
                ItemInvLength = lii.ItemInvLength;
                Description = lii.Description;
                POStatus = lii.POStatus;
                TakenBy = lii.TakenBy;
                PromDate = lii.PromDate;
                POCount = lii.POCount;
                BillShipCount = lii.BillShipCount;
                PickTicketPrinted = lii.PickTicketPrinted;
                InventoryStore = lii.InventoryStore;
                Date_Rcvd = lii.Date_Rcvd;
            }
        }

        [JsonProperty]
        public int Line_Num { get; set; }

        /// <summary>
        /// Date values go through ZenlavoDateConverter in both directions.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Inv_Date { get; set; }

        [JsonProperty]
        public string Inv_Type { get; set; }

        [JsonProperty]
        public string Dye_Lot { get; set; }

        [JsonProperty]
        public string Location { get; set; }

        [JsonProperty]
        public string ItemInvWidth { get; set; }

        [JsonProperty]
        public string ItemInvLength { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string POStatus { get; set; }

        [JsonProperty]
        public string TakenBy { get; set; }

        /// <summary>
        /// PromDate and Date_Rcvd use the same converter as Inv_Date and may be null, which is also
        /// their default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PromDate { get; set; }

        [JsonProperty]
        public int POCount { get; set; }

        [JsonProperty]
        public int BillShipCount { get; set; }

        [JsonProperty]
        public bool PickTicketPrinted { get; set; }

        [JsonProperty]
        public int InventoryStore { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date_Rcvd { get; set; }

        /// <summary>
        /// Load is not assigned by either constructor, is not read from a LineInvInfo and is not
        /// passed on by GenerateModel. It therefore holds only what deserialization or a caller
        /// sets, starting at 0.
        /// </summary>
        [JsonProperty]
        public double Load { get; set; }

        /// <summary>
        /// Copies every property except Load into a new LineInvInfo. A round trip through the
        /// public constructor and this method keeps all sixteen mapped values.
        /// </summary>
        public LineInvInfo GenerateModel()
        {
            return new LineInvInfo
            {
                Line_Num = Line_Num,
                Inv_Date = Inv_Date,
                Inv_Type = Inv_Type,
                Dye_Lot = Dye_Lot,
                Location = Location,
                ItemInvWidth = ItemInvWidth,
                ItemInvLength = ItemInvLength,
                Description = Description,
                POStatus = POStatus,
                TakenBy = TakenBy,
                PromDate = PromDate,
                POCount = POCount,
                BillShipCount = BillShipCount,
                PickTicketPrinted = PickTicketPrinted,
                InventoryStore = InventoryStore,
                Date_Rcvd = Date_Rcvd
            };
        }
    }
}
