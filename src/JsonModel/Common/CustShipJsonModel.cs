/*
 * Converts customer ship-to addresses between CustShip, CustShipComposite and JSON. The properties
 * have private setters, so values enter only through the constructors or through Newtonsoft.Json,
 * which can set them because each one carries [JsonProperty]. The single stored ship name is split
 * into first and last name for JSON and joined again by GenerateModel. SeqNum alone decides
 * equality and which record is looked up for update.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CustShipJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing, so any property missing from
        /// the payload keeps the default set here.
        /// </summary>
        [JsonConstructor]
        private CustShipJsonModel()
        {
            this.SeqNum = 0;
            this.Customer = 0;
            this.Salutation = "";
            this.ShipToFirstName = "";
            this.ShipToLastName = "";
            this.BusinessName = "";
            this.Address1 = "";
            this.Address2 = "";
            this.City = "";
            this.State = "";
            this.Zip = "";
            this.County = "";
            this.ShipVia = "";
            this.InsertedBy = "";
            this.InsertedByDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the private constructor, so a null CustShip gives SeqNum 0 and empty strings.
        /// </summary>
        public CustShipJsonModel(CustShip custShip)
            : this()
        {
            if (custShip != null)
            {
                this.SeqNum = custShip.SeqNum;
                this.Customer = custShip.CustID;
                this.Salutation = custShip.Sal;

                // Ship_Name is a single field in the domain model. Customer.Split turns it into an
                // array, and the first two entries are read as the first and last name.
                // GenerateModel rebuilds the field with Customer.Format.
                string[] names = Zenlavo.Model.Common.Customer.Split(custShip.Ship_Name);
                this.ShipToFirstName = names[0];
                this.ShipToLastName = names[1];

                this.BusinessName = custShip.Bus_Name;
                this.Address1 = custShip.Addr1;
                this.Address2 = custShip.Addr2;
                this.City = custShip.City;
                this.State = custShip.State;
                this.Zip = custShip.Zip;
                this.County = custShip.County;
                this.ShipVia = custShip.ShipVia;
                this.InsertedBy = custShip.InsertedBy;
                this.InsertedByDateTime = custShip.InsertedDateTime;
                this.LastChangedBy = custShip.LastChangedBy;
                this.LastChangedDateTime = custShip.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Fills the model from the composite form, whose names are already separate, so no split
        /// is needed. This constructor does not chain to the private one, so with a null argument
        /// the strings stay null and the numbers stay 0.
        /// </summary>
        public CustShipJsonModel(CustShipComposite custShip)
        {
            if (custShip != null)
            {
                this.SeqNum = custShip.SeqNum;
                this.Customer = custShip.CustomerSeqNum;
                this.Salutation = custShip.Salutation;
                this.ShipToFirstName = custShip.ShipFirstname;
                this.ShipToLastName = custShip.ShipLastname;
                this.BusinessName = custShip.BusinessName;
                this.Address1 = custShip.Address1;
                this.Address2 = custShip.Address2;
                this.City = custShip.City;
                this.State = custShip.State;
                this.Zip = custShip.Zip;
                this.County = custShip.County;
                this.ShipVia = custShip.ShipVia;
                this.InsertedBy = custShip.InsertedBy;
                this.InsertedByDateTime = custShip.InsertedDateTime;
                this.LastChangedBy = custShip.LastChangedBy;
                this.LastChangedDateTime = custShip.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public int Customer { get; private set; }

        [JsonProperty]
        public string Salutation { get; private set; }

        [JsonProperty]
        public string ShipToFirstName { get; private set; }

        [JsonProperty]
        public string ShipToLastName { get; private set; }

        [JsonProperty]
        public string BusinessName { get; private set; }

        [JsonProperty]
        public string Address1 { get; private set; }

        [JsonProperty]
        public string Address2 { get; private set; }

        [JsonProperty]
        public string City { get; private set; }

        [JsonProperty]
        public string State { get; private set; }

        [JsonProperty]
        public string Zip { get; private set; }

        [JsonProperty]
        public string County { get; private set; }

        [JsonProperty]
        public string ShipVia { get; private set; }

        [JsonProperty]
        public string InsertedBy { get; private set; }

        [JsonProperty]
        public DateTime? InsertedByDateTime { get; private set; }

        [JsonProperty]
        public string LastChangedBy { get; private set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; private set; }

        /// <summary>
        /// Loads the record by SeqNum through CustShip.Get and creates a new CustShip only when Get
        /// returns null. It then copies the key, name and address fields onto that record and
        /// returns it without saving.
        /// </summary>
        public CustShip GenerateModel()
        {
            CustShip custShip = CustShip.Get(this.SeqNum);

            if (custShip == null)
            {
                custShip = new CustShip();
            }

            custShip.SeqNum = this.SeqNum;
            custShip.CustID = this.Customer;
            custShip.Sal = this.Salutation;
            // Joins the first and last name back into the single stored name field.
            custShip.Ship_Name = Zenlavo.Model.Common.Customer.Format(this.ShipToFirstName, this.ShipToLastName);
            custShip.Bus_Name = this.BusinessName;
            custShip.Addr1 = this.Address1;
            custShip.Addr2 = this.Address2;
            custShip.City = this.City;
            custShip.State = this.State;
            custShip.Zip = this.Zip;
            custShip.County = this.County;
            custShip.ShipVia = this.ShipVia;
            this.InsertedBy = custShip.InsertedBy;
            this.InsertedByDateTime = custShip.InsertedDateTime;
            this.LastChangedBy = custShip.LastChangedBy;
            this.LastChangedDateTime = custShip.LastChangedDateTime;

            return custShip;
        }

        public override string ToString()
        {
            return "CustShipJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match. Null, or an object of another
        /// type, is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var result = false;

            if (obj != null && obj is CustShipJsonModel)
            {
                result = ((CustShipJsonModel)obj).SeqNum == this.SeqNum;
            }

            return result;
        }

        /// <summary>
        /// The hash comes from SeqNum only, matching Equals, so two models with equal SeqNum land
        /// in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts each CustShip in order. A null list yields an empty list.
        /// </summary>
        public static List<CustShipJsonModel> ToJsonModel(List<CustShip> models)
        {
            List<CustShipJsonModel> result = new List<CustShipJsonModel>();

            if (models != null)
            {
                foreach (CustShip cp in models)
                {
                    result.Add(new CustShipJsonModel(cp));
                }
            }

            return result;
        }
    }
}
