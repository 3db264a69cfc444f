/*
 * Translates SampCustomer between the model and a Newtonsoft.Json object. Phone passes through
 * JsonHelper in both directions, while every other field is copied unchanged. The public
 * constructor fills this object from a model for output. JSON input arrives through the private
 * constructor, and GenerateModel applies it to the SampCustomer found by SeqNum or to a new one.
 * Lists go through ToJsonModel, and equality and hashing depend only on SeqNum.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SampCustomerJsonModel
    {
        #region Constructors
        /// <summary>
        /// Fields absent from incoming JSON keep these defaults, which differ by field: Name, State
        /// and Salesman become empty strings, while Address, Addr2, City, Zip and Phone stay null.
        /// </summary>
        [JsonConstructor]
        private SampCustomerJsonModel() { 
            SeqNum = 0;
            CustSeqNum = 0;
            Name = "";
            Address = null;
            Addr2 = null;
            City = null;
            State = "";
            Zip = null;
            Phone = null;
            Salesman = "";
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }

        public SampCustomerJsonModel(SampCustomer sampcustomer) : this()
        {
            if (sampcustomer != null)
            {
                SeqNum = sampcustomer.SeqNum;
                CustSeqNum = sampcustomer.CustSeqNum;
                Name = sampcustomer.Name;
                Address = sampcustomer.Address;
                Addr2 = sampcustomer.Addr2;
                City = sampcustomer.City;
                State = sampcustomer.State;
                Zip = sampcustomer.Zip;
                // Phone is the only field converted rather than copied. TelephoneFromJson in
                // GenerateModel is the matching reverse step, and changing one without the other
                // alters the value across a round trip.
                Phone = JsonHelper.TelephoneToJson(sampcustomer.Phone);
                Salesman = sampcustomer.Salesman;
                InsertedBy = sampcustomer.InsertedBy;
                InsertedDateTime = sampcustomer.InsertedDateTime;
                LastChangedBy = sampcustomer.LastChangedBy;
                LastChangedDateTime = sampcustomer.LastChangedDateTime;
            }
        }
        #endregion
        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int CustSeqNum { get; set; }

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public string Address { get; set; }

        [JsonProperty]
        public string Addr2 { get; set; }

        [JsonProperty]
        public string City { get; set; }

        [JsonProperty]
        public string State { get; set; }

        [JsonProperty]
        public string Zip { get; set; }

        [JsonProperty]
        public string Phone { get; set; }

        [JsonProperty]
        public string Salesman { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion
        #region Functions
        /// <summary>
        /// Fetches by SeqNum and creates a new SampCustomer when Get returns null, then overwrites
        /// every field. An omitted Address, for instance, stays null here and clears the stored
        /// address.
        /// </summary>
        public SampCustomer GenerateModel()
        {
		    SampCustomer model = SampCustomer.Get(SeqNum);
		    if (model == null)
		    {
			    model = new SampCustomer();
		    }
		    model.SeqNum = SeqNum;
		    model.CustSeqNum = CustSeqNum;
		    model.Name = Name;
		    model.Address = Address;
		    model.Addr2 = Addr2;
		    model.City = City;
		    model.State = State;
		    model.Zip = Zip;
		    model.Phone = JsonHelper.TelephoneFromJson(Phone);
		    model.Salesman = Salesman;
		    model.InsertedBy = InsertedBy;
		    model.InsertedDateTime = InsertedDateTime;
		    model.LastChangedBy = LastChangedBy;
		    model.LastChangedDateTime = LastChangedDateTime;
		    return model;
        }

        public override string ToString()
        {
            return "SampCustomerJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equal when the other object is a SampCustomerJsonModel with the same SeqNum;
            // CustSeqNum and the remaining fields play no part.
            return (obj != null) && obj is SampCustomerJsonModel && ((SampCustomerJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion
        #region Lists
        /// <summary>
        /// Never returns null: a null list gives an empty one, and each element, null or not,
        /// produces one entry in order.
        /// </summary>
        public static List<SampCustomerJsonModel> ToJsonModel(List<SampCustomer> models)
        {
            List<SampCustomerJsonModel> jsonModels = new List<SampCustomerJsonModel>();
            if (models != null)
            {
                foreach (SampCustomer model in models)
                {
                    jsonModels.Add(new SampCustomerJsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
