/*
 * Converts an ECWebServiceSetup model to and from a JSON shape for Json.Net. The model constructor
 * copies each field and wraps every ECWebDiscovers child in an EC_WebDiscoverJsonModel.
 * GenerateModel builds a new ECWebServiceSetup from the JSON values and turns the children back
 * through the EC_WebDiscover constructor. Json.Net builds objects through the parameterless
 * constructor, so a field left out of the JSON keeps the empty string, null or zero set there.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Composite;
using System;
using System.Collections.Generic;


namespace Zenlavo.JsonModel.Composite
{
    public class ECWebServiceSetupJsonModel
    {
        /// <summary>
        /// A default constructor is required for Json.Net to deserialize our object.
        /// </summary>
        [JsonConstructor]
        internal ECWebServiceSetupJsonModel()
        {
            // Fields.
            SeqNum = 0;
            // Active starts as null rather than false, so JSON written from a default object
            // carries null for it.
            Active = null;
            Supplier = "";
            SenderID = "";
            AccountNumber = "";
            ClientID = "";
            APIKEY = "";
            SecretKey = "";
            WebAddress = "";

            InsertedBy = "";
            LastChangedBy = "";
            LastChangedDateTime = null;
            ECWebDiscovers = new List<EC_WebDiscoverJsonModel>();
        }

        /// <summary>
        /// Chaining to this() first creates the empty ECWebDiscovers list that the loop adds to. A
        /// null model leaves every property at those defaults.
        /// </summary>
        public ECWebServiceSetupJsonModel(ECWebServiceSetup ecWebServiceSetup) : this()
        {
            if (ecWebServiceSetup != null)
            {
                SeqNum = ecWebServiceSetup.SeqNum;
                Supplier = ecWebServiceSetup.Supplier;
                SenderID = ecWebServiceSetup.SenderID;
                AccountNumber = ecWebServiceSetup.AccountNum;
                ClientID = ecWebServiceSetup.ClientID;
                APIKEY = ecWebServiceSetup.API_KEY;
                SecretKey = ecWebServiceSetup.Secret_Key;
                WebAddress = ecWebServiceSetup.WebAddress;
                Active = ecWebServiceSetup.Active;

                InsertedBy = ecWebServiceSetup.InsertedBy;
                LastChangedBy = ecWebServiceSetup.LastChangedBy;
                LastChangedDateTime = ecWebServiceSetup.LastChangedDateTime;

                foreach (var discover in ecWebServiceSetup.ECWebDiscovers)
                    ECWebDiscovers.Add(new EC_WebDiscoverJsonModel(discover));
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string SenderID { get; set; }

        [JsonProperty]
        public string AccountNumber { get; set; }

        [JsonProperty]
        public string ClientID { get; set; }

        [JsonProperty]
        public string APIKEY { get; set; }

        [JsonProperty]
        public string SecretKey { get; set; }

        [JsonProperty]
        public string WebAddress { get; set; }

        [JsonProperty]
        public bool? Active { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public List<EC_WebDiscoverJsonModel> ECWebDiscovers { get; set; }

        /// <summary>
        /// InsertedBy and LastChangedDateTime travel in JSON but are not written back here. The
        /// returned model keeps whatever its own constructor gives them.
        /// </summary>
        public ECWebServiceSetup GenerateModel()
        {
            ECWebServiceSetup retVal = new ECWebServiceSetup(SeqNum);

            retVal.SeqNum = SeqNum;
            retVal.Supplier = Supplier;
            retVal.SenderID = SenderID;
            retVal.AccountNum = AccountNumber;
            retVal.ClientID = ClientID;
            retVal.API_KEY = APIKEY;
            retVal.Secret_Key = SecretKey;
            retVal.WebAddress = WebAddress;
            retVal.Active = Active;
            retVal.LastChangedBy = LastChangedBy;


            // Each child becomes a new EC_WebDiscover built from its JSON model and is appended to
            // retVal's existing ECWebDiscovers list. An empty list gives a setup with no
            // discovers.
            foreach (var ecWebDiscover in ECWebDiscovers)
            {
                retVal.ECWebDiscovers.Add(new Model.Common.EC_WebDiscover(ecWebDiscover));
            }

            return retVal;
        }
    }
}
