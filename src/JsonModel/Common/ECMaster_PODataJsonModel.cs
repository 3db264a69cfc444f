using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Class for ECMaster_POData JSON data model.
    /// </summary>
    [JsonObject]
    public class ECMaster_PODataJsonModel
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        [JsonConstructor]
        private ECMaster_PODataJsonModel()
        {
            // The numbers default to 0 and the strings to empty; both InsertDT and
            // InsertedDateTime start as null.
            SeqNum = 0;
            SenderID = "";
            ReceiverID = "";
            AcctNum = "";
            PONum = "";
            PoLine = 0;
            // QtyOrdered and UnitPrice are carried as double here, although GenerateModel casts
            // them to float.
            QtyOrdered = 0D;
            Unit = "";
            UnitPrice = 0D;
            SKU = "";
            ProdType = "";
            InsertDT = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Constructor with Model.
        /// </summary>
        /// <param name="ecmaster_podata">The ecmaster_podata.</param>
        public ECMaster_PODataJsonModel(Zenlavo.Model.Common.ECMaster_POData ecmaster_podata) : this()
        {
            // A null record leaves every field at its default, including SeqNum 0.
            if (ecmaster_podata != null)
            {
                // This type's key is SeqNum and there is no SQLSeqNum; the lookup, Equals and
                // GetHashCode all use it.
                SeqNum = ecmaster_podata.SeqNum;
                SenderID = ecmaster_podata.SenderID;
                ReceiverID = ecmaster_podata.ReceiverID;
                AcctNum = ecmaster_podata.AcctNum;
                PONum = ecmaster_podata.PONum;
                PoLine = ecmaster_podata.PoLine;
                QtyOrdered = ecmaster_podata.QtyOrdered;
                Unit = ecmaster_podata.Unit;
                UnitPrice = ecmaster_podata.UnitPrice;
                SKU = ecmaster_podata.SKU;
                ProdType = ecmaster_podata.ProdType;
                // InsertDT is a separate timestamp from InsertedDateTime, and each is copied in
                // both directions.
                InsertDT = ecmaster_podata.InsertDT;
                InsertedBy = ecmaster_podata.InsertedBy;
                InsertedDateTime = ecmaster_podata.InsertedDateTime;
                LastChangedBy = ecmaster_podata.LastChangedBy;
                LastChangedDateTime = ecmaster_podata.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Gets or sets the seq num.
        /// </summary>
        /// <value>The seq num.</value>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Gets or sets the sender identifier.
        /// </summary>
        /// <value>The sender identifier.</value>
        [JsonProperty]
        public string SenderID { get; set; }

        /// <summary>
        /// Gets or sets the receiver identifier.
        /// </summary>
        /// <value>The receiver identifier.</value>
        [JsonProperty]
        public string ReceiverID { get; set; }

        /// <summary>
        /// Gets or sets the acct number.
        /// </summary>
        /// <value>The acct number.</value>
        [JsonProperty]
        public string AcctNum { get; set; }

        /// <summary>
        /// Gets or sets the PO number.
        /// </summary>
        /// <value>The PO number.</value>
        [JsonProperty]
        public string PONum { get; set; }

        /// <summary>
        /// Gets or sets the po line.
        /// </summary>
        /// <value>The po line.</value>
        [JsonProperty]
        public int PoLine { get; set; }

        /// <summary>
        /// Gets or sets the qty ordered.
        /// </summary>
        /// <value>The qty ordered.</value>
        [JsonProperty]
        public double QtyOrdered { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        [JsonProperty]
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the unit price.
        /// </summary>
        /// <value>The unit price.</value>
        [JsonProperty]
        public double UnitPrice { get; set; }

        /// <summary>
        /// Gets or sets the sku.
        /// </summary>
        /// <value>The sku.</value>
        [JsonProperty]
        public string SKU { get; set; }

        /// <summary>
        /// Gets or sets the type of the prod.
        /// </summary>
        /// <value>The type of the prod.</value>
        [JsonProperty]
        public string ProdType { get; set; }

        /// <summary>
        /// Gets or sets the insert dt.
        /// </summary>
        /// <value>The insert dt.</value>
        [JsonProperty]
        public System.DateTime? InsertDT { get; set; }

        /// <summary>
        /// Gets or sets the inserted by.
        /// </summary>
        /// <value>The inserted by.</value>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Gets or sets the inserted date time.
        /// </summary>
        /// <value>The inserted date time.</value>
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the last changed by.
        /// </summary>
        /// <value>The last changed by.</value>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// Gets or sets the last changed date time.
        /// </summary>
        /// <value>The last changed date time.</value>
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Generates the model.
        /// </summary>
        /// <returns>ECMaster_POData.</returns>
        public Zenlavo.Model.Common.ECMaster_POData GenerateModel()
        {
            // The existing line is loaded by SeqNum and updated in place, or a new one is created
            // when none is found.
            Zenlavo.Model.Common.ECMaster_POData ret = Zenlavo.Model.Common.ECMaster_POData.Get(SeqNum);
            if (ret == null)
            {
                ret = new Zenlavo.Model.Common.ECMaster_POData();
            }

            ret.SeqNum = SeqNum;
            ret.SenderID = SenderID;
            ret.ReceiverID = ReceiverID;
            ret.AcctNum = AcctNum;
            ret.PONum = PONum;
            ret.PoLine = PoLine;
            // The cast to float narrows to about seven significant digits, so 1234567.89 becomes
            // 1234567.875; a double above float's range becomes infinity.
            ret.QtyOrdered = (float)QtyOrdered;
            ret.Unit = Unit;
            // UnitPrice is narrowed in the same way, so a price read back may differ slightly from
            // the one sent.
            ret.UnitPrice = (float)UnitPrice;
            ret.SKU = SKU;
            ret.ProdType = ProdType;
            ret.InsertDT = InsertDT;
            ret.InsertedBy = InsertedBy;
            ret.InsertedDateTime = InsertedDateTime;
            ret.LastChangedBy = LastChangedBy;
            ret.LastChangedDateTime = LastChangedDateTime;
            return ret;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // This returns only the type name.
            return "ECMaster_PODataJsonModel";
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Lines are equal when their SeqNum matches; PONum and PoLine are ignored.
            return (obj != null && obj is ECMaster_PODataJsonModel && ((ECMaster_PODataJsonModel)obj).SeqNum == SeqNum);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
