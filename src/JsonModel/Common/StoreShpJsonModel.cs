/*
 * Moves one StoreShp ship-to record between the domain model and JSON. The public constructor and
 * ToJsonModel copy fields out of StoreShp. GenerateModel writes them back onto whatever
 * StoreShp.Get returns for SeqNum, or onto a new StoreShp. The private constructor supplies the
 * defaults that both paths and the deserializer begin from. Telephone and fax are the only fields
 * converted on the way, through JsonHelper in both directions, and SeqNum alone decides lookup,
 * Equals and GetHashCode.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class StoreShpJsonModel
    {
        /// <summary>
        /// Deserialization enters here, so a field absent from the JSON stays an empty string,
        /// Store_Code and SeqNum stay 0, and the timestamps stay null.
        /// </summary>
        [JsonConstructor]
        private StoreShpJsonModel()
        {
            ShipToName = "";
            ShipToAddr1 = "";
            ShipToAddr2 = "";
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
            StoreEmail = "";
            StoreEmail2 = "";
            ShipToComments = "";
            StoreDUNS = "";
            Xtra1 = "";
            Store_Code = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SeqNum = 0;
        }
        /// <summary>
        /// Chains to the defaults first, so with a null storeshp the instance keeps all of them.
        /// Otherwise fields are copied straight across, except telephone and fax.
        /// </summary>
        public StoreShpJsonModel(Zenlavo.Model.Common.StoreShp storeshp) : this()
        {
            if (storeshp != null)
            {
                ShipToName = storeshp.ShipToName;
                ShipToAddr1 = storeshp.ShipToAddr1;
                ShipToAddr2 = storeshp.ShipToAddr2;
                ShipToCity = storeshp.ShipToCity;
                ShipToState = storeshp.ShipToState;
                ShipToZip = storeshp.ShipToZip;
                ShipToCounty = storeshp.ShipToCounty;
                ShipToContact = storeshp.ShipToContact;
                // ShipToTelephone and ShipToFax hold whatever JsonHelper.TelephoneToJson produces,
                // not the model's raw value. GenerateModel passes them back through
                // TelephoneFromJson, so the two helpers together define what a client sends for
                // these fields.
                ShipToTelephone = JsonHelper.TelephoneToJson(storeshp.ShipToTelephone);
                ShipToFax = JsonHelper.TelephoneToJson(storeshp.ShipToFax);
                // ShipToModem is copied unconverted in both directions, unlike telephone and fax.
                ShipToModem = storeshp.ShipToModem;
                ShipToEmail = storeshp.ShipToEmail;
                ShipToEmail2 = storeshp.ShipToEmail2;
                StoreEmail = storeshp.StoreEmail;
                StoreEmail2 = storeshp.StoreEmail2;
                ShipToComments = storeshp.ShipToComments;
                StoreDUNS = storeshp.StoreDUNS;
                Xtra1 = storeshp.Xtra1;
                Store_Code = storeshp.Store_Code;
                InsertedBy = storeshp.InsertedBy;
                InsertedDateTime = storeshp.InsertedDateTime;
                LastChangedBy = storeshp.LastChangedBy;
                LastChangedDateTime = storeshp.LastChangedDateTime;
                SeqNum = storeshp.SeqNum;
            }
        }

        #region Properties

        [JsonProperty]
        public String ShipToName { get; set; }

        [JsonProperty]
        public String ShipToAddr1 { get; set; }

        [JsonProperty]
        public String ShipToAddr2 { get; set; }

        [JsonProperty]
        public String ShipToCity { get; set; }

        [JsonProperty]
        public String ShipToState { get; set; }

        [JsonProperty]
        public String ShipToZip { get; set; }

        [JsonProperty]
        public String ShipToCounty { get; set; }

        [JsonProperty]
        public String ShipToContact { get; set; }

        [JsonProperty]
        public String ShipToTelephone { get; set; }

        [JsonProperty]
        public String ShipToFax { get; set; }

        [JsonProperty]
        public String ShipToModem { get; set; }

        [JsonProperty]
        public String ShipToEmail { get; set; }

        [JsonProperty]
        public String ShipToEmail2 { get; set; }

        [JsonProperty]
        public String StoreEmail { get; set; }

        [JsonProperty]
        public String StoreEmail2 { get; set; }

        [JsonProperty]
        public String ShipToComments { get; set; }

        [JsonProperty]
        public String StoreDUNS { get; set; }

        [JsonProperty]
        public String Xtra1 { get; set; }

        [JsonProperty]
        public int Store_Code { get; set; }

        [JsonProperty]
        public String InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public String LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the StoreShp that Get returns for SeqNum, or a new one when Get gives null, so the
        /// result is never null. Every property is overwritten, so a field left out of the JSON
        /// replaces the stored value with its default, such as an empty ShipToCity. Nothing is
        /// saved here.
        /// </summary>
        public Zenlavo.Model.Common.StoreShp GenerateModel()
        {
            Zenlavo.Model.Common.StoreShp model = Zenlavo.Model.Common.StoreShp.Get(SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.StoreShp();
            }

            model.ShipToName = ShipToName;
            model.ShipToAddr1 = ShipToAddr1;
            model.ShipToAddr2 = ShipToAddr2;
            model.ShipToCity = ShipToCity;
            model.ShipToState = ShipToState;
            model.ShipToZip = ShipToZip;
            model.ShipToCounty = ShipToCounty;
            model.ShipToContact = ShipToContact;
            model.ShipToTelephone = JsonHelper.TelephoneFromJson(ShipToTelephone);
            model.ShipToFax = JsonHelper.TelephoneFromJson(ShipToFax);
            model.ShipToModem = ShipToModem;
            model.ShipToEmail = ShipToEmail;
            model.ShipToEmail2 = ShipToEmail2;
            model.StoreEmail = StoreEmail;
            model.StoreEmail2 = StoreEmail2;
            model.ShipToComments = ShipToComments;
            model.StoreDUNS = StoreDUNS;
            model.Xtra1 = Xtra1;
            model.Store_Code = Store_Code;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            model.SeqNum = SeqNum;
            return model;
        }

        #endregion

        #region Override Methods

        public override string ToString()
        {
            return "StoreShpJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Compares SeqNum only, so two instances with different addresses but the same SeqNum
            // are equal. GetHashCode hashes the same field, which keeps the two methods
            // consistent.
            return obj != null && obj is StoreShpJsonModel && (((StoreShpJsonModel)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// A null list yields an empty list. A null element yields a default instance, so the
        /// output count always equals the input count.
        /// </summary>
        public static List<StoreShpJsonModel> ToJsonModel(List<Zenlavo.Model.Common.StoreShp> models)
        {
            var retVal = new List<StoreShpJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    retVal.Add(new StoreShpJsonModel(model));
                }
            }
            return retVal;
        }

        #endregion

    }
}
