using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Class for ECMaster_ECShip JSON data model.
    /// </summary>
    [JsonObject]
    public class ECMaster_ECShipJsonModel
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        [JsonConstructor]
        private ECMaster_ECShipJsonModel()
        {
            // Strings default to empty and timestamps to null, so fields absent from the JSON keep
            // these values.
            SQLSeqNum = 0;
            FileCode = 0;
            ShipToName = "";
            ShipToAddress1 = "";
            ShipToAddress2 = "";
            ShipToCity = "";
            ShipToState = "";
            ShipToZip = "";
            ShipToCounty = "";
            ShipToContact = "";
            ShipToTelephone = "";
            ShipToFax = "";
            ShipToModem = "";
            ShipToEmail = "";
            ShipToEmail2 = "";
            ShipToComments = "";
            Xtra1 = "";
            // ClientPhone and the audit fields follow the same layout as in the EComm model.
            ClientPhone = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Constructor with Model.
        /// </summary>
        /// <param name="ecmaster_ecship">The ecmaster_ecship.</param>
        public ECMaster_ECShipJsonModel(Zenlavo.Model.Common.ECMaster_ECShip ecmaster_ecship) : this()
        {
            // With a null record the object keeps its defaults, including SQLSeqNum 0.
            if (ecmaster_ecship != null)
            {
                SQLSeqNum = ecmaster_ecship.SQL_SeqNum;
                // FileCode is a byte, so it holds 0 to 255; JSON that gives a number outside this
                // range fails to deserialize.
                FileCode = ecmaster_ecship.FileCode;
                ShipToName = ecmaster_ecship.ShipToName;
                // The JSON names spell out Address1 and Address2, while the record uses
                // ShipToAddr1 and ShipToAddr2; GenerateModel maps them back the same way.
                ShipToAddress1 = ecmaster_ecship.ShipToAddr1;
                ShipToAddress2 = ecmaster_ecship.ShipToAddr2;
                ShipToCity = ecmaster_ecship.ShipToCity;
                ShipToState = ecmaster_ecship.ShipToState;
                ShipToZip = ecmaster_ecship.ShipToZip;
                ShipToCounty = ecmaster_ecship.ShipToCounty;
                ShipToContact = ecmaster_ecship.ShipToContact;
                ShipToTelephone = ecmaster_ecship.ShipToTelephone;
                ShipToFax = ecmaster_ecship.ShipToFax;
                ShipToModem = ecmaster_ecship.ShipToModem;
                ShipToEmail = ecmaster_ecship.ShipToEmail;
                ShipToEmail2 = ecmaster_ecship.ShipToEmail2;
                ShipToComments = ecmaster_ecship.ShipToComments;
                Xtra1 = ecmaster_ecship.Xtra1;
                ClientPhone = ecmaster_ecship.ClientPhone;
                InsertedBy = ecmaster_ecship.InsertedBy;
                InsertedDateTime = ecmaster_ecship.InsertedDateTime;
                LastChangedBy = ecmaster_ecship.LastChangedBy;
                LastChangedDateTime = ecmaster_ecship.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Gets or sets the SQL seq num.
        /// </summary>
        /// <value>The sql seq num.</value>
        [JsonProperty]
        public int SQLSeqNum { get; set; }

        /// <summary>
        /// Gets or sets the file code.
        /// </summary>
        /// <value>The file code.</value>
        [JsonProperty]
        public byte FileCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the ship to.
        /// </summary>
        /// <value>The name of the ship to.</value>
        [JsonProperty]
        public string ShipToName { get; set; }

        /// <summary>
        /// Gets or sets the ship to address1.
        /// </summary>
        /// <value>The ship to address1.</value>
        [JsonProperty]
        public string ShipToAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the ship to address2.
        /// </summary>
        /// <value>The ship to address2.</value>
        [JsonProperty]
        public string ShipToAddress2 { get; set; }

        /// <summary>
        /// Gets or sets the ship to city.
        /// </summary>
        /// <value>The ship to city.</value>
        [JsonProperty]
        public string ShipToCity { get; set; }

        /// <summary>
        /// Gets or sets the ship to state.
        /// </summary>
        /// <value>The ship to state.</value>
        [JsonProperty]
        public string ShipToState { get; set; }

        /// <summary>
        /// Gets or sets the ship to zip.
        /// </summary>
        /// <value>The ship to zip.</value>
        [JsonProperty]
        public string ShipToZip { get; set; }

        /// <summary>
        /// Gets or sets the ship to county.
        /// </summary>
        /// <value>The ship to county.</value>
        [JsonProperty]
        public string ShipToCounty { get; set; }

        /// <summary>
        /// Gets or sets the ship to contact.
        /// </summary>
        /// <value>The ship to contact.</value>
        [JsonProperty]
        public string ShipToContact { get; set; }

        /// <summary>
        /// Gets or sets the ship to telephone.
        /// </summary>
        /// <value>The ship to telephone.</value>
        [JsonProperty]
        public string ShipToTelephone { get; set; }

        /// <summary>
        /// Gets or sets the ship to fax.
        /// </summary>
        /// <value>The ship to fax.</value>
        [JsonProperty]
        public string ShipToFax { get; set; }

        /// <summary>
        /// Gets or sets the ship to modem.
        /// </summary>
        /// <value>The ship to modem.</value>
        [JsonProperty]
        public string ShipToModem { get; set; }

        /// <summary>
        /// Gets or sets the ship to email.
        /// </summary>
        /// <value>The ship to email.</value>
        [JsonProperty]
        public string ShipToEmail { get; set; }

        /// <summary>
        /// Gets or sets the ship to email2.
        /// </summary>
        /// <value>The ship to email2.</value>
        [JsonProperty]
        public string ShipToEmail2 { get; set; }

        /// <summary>
        /// Gets or sets the ship to comments.
        /// </summary>
        /// <value>The ship to comments.</value>
        [JsonProperty]
        public string ShipToComments { get; set; }

        /// <summary>
        /// Gets or sets the xtra1.
        /// </summary>
        /// <value>The xtra1.</value>
        [JsonProperty]
        public string Xtra1 { get; set; }

        /// <summary>
        /// Gets or sets the client phone.
        /// </summary>
        /// <value>The client phone.</value>
        [JsonProperty]
        public string ClientPhone { get; set; }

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
        /// <returns>ECMaster_ECShip.</returns>
        public Zenlavo.Model.Common.ECMaster_ECShip GenerateModel()
        {
            // The existing record is loaded by SQLSeqNum and updated in place; a new record is
            // created only when the lookup returns null.
            Zenlavo.Model.Common.ECMaster_ECShip ret = Zenlavo.Model.Common.ECMaster_ECShip.Get(SQLSeqNum);
            if (ret == null)
            {
                ret = new Zenlavo.Model.Common.ECMaster_ECShip();
            }

            // Every field is overwritten, so a partial JSON update clears the fields it leaves out
            // to their defaults.
            ret.SQL_SeqNum = SQLSeqNum;
            ret.FileCode = FileCode;
            ret.ShipToName = ShipToName;
            ret.ShipToAddr1 = ShipToAddress1;
            ret.ShipToAddr2 = ShipToAddress2;
            ret.ShipToCity = ShipToCity;
            ret.ShipToState = ShipToState;
            ret.ShipToZip = ShipToZip;
            ret.ShipToCounty = ShipToCounty;
            ret.ShipToContact = ShipToContact;
            ret.ShipToTelephone = ShipToTelephone;
            ret.ShipToFax = ShipToFax;
            ret.ShipToModem = ShipToModem;
            ret.ShipToEmail = ShipToEmail;
            ret.ShipToEmail2 = ShipToEmail2;
            ret.ShipToComments = ShipToComments;
            ret.Xtra1 = Xtra1;
            ret.ClientPhone = ClientPhone;
            // The audit fields come straight from the incoming values and are not stamped here.
            ret.InsertedBy = InsertedBy;
            ret.InsertedDateTime = InsertedDateTime;
            ret.LastChangedBy = LastChangedBy;
            ret.LastChangedDateTime = LastChangedDateTime;
            return ret;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // This returns a fixed type name and no field data.
            return "ECMaster_ECShipJsonModel";
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Equality and the hash code use only SQLSeqNum, so they must change together.
            return (obj != null && obj is ECMaster_ECShipJsonModel && ((ECMaster_ECShipJsonModel)obj).SQLSeqNum == SQLSeqNum);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return SQLSeqNum.GetHashCode();
        }
    }
}
