/*
 * Carries a customer tag record, mostly plain strings, flags and numbers, between
 * Zenlavo.Model.Common.CustomerTag and JSON. The public constructor and ToJsonModel copy every
 * property off the model. Json.NET fills an instance through the private constructor, and
 * GenerateModel writes all values onto the model returned by CustomerTag.Get(TagSeqNum), or onto a
 * new one. TagSeqNum, not SeqNum, is the key for lookup, Equals and GetHashCode. SeqNum travels as
 * ordinary data. The five Date properties go through ZenlavoDateConverter; the rest use Json.NET's
 * default handling.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CustomerTagJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor through [JsonConstructor], and the public constructor
        /// chains to it. Every property starts at a known value: "" for strings, 0 for int and
        /// double, false for bool, null for Date and DateTime?. A property absent from the JSON
        /// keeps that value, so an omitted flag reads false, not missing.
        /// </summary>
        [JsonConstructor]
        private CustomerTagJsonModel()
        {
            this.Cust_Name = "";
            this.Cust_Addr1 = "";
            this.Cust_Addr2 = "";
            this.City = "";
            this.State = "";
            this.Zip = "";
            this.Country = "";
            this.Ship_Name = "";
            this.Ship_Addr1 = "";
            this.Ship_Addr2 = "";
            this.Ship_City = "";
            this.Ship_State = "";
            this.Ship_Zip = "";
            this.Ship_Country = "";
            this.Ship_Via = "";
            this.Telephone1 = "";
            this.Telephone2 = "";
            this.Telephone3 = "";
            this.Salesman1 = "";
            this.Salesman2 = "";
            this.Account_ID = "";
            this.Tax_ID = "";
            this.Contact1 = "";
            this.Contact2 = "";
            // Credit_Limit and Change are doubles, so they start at 0.0 and carry fractions
            // through JSON unchanged.
            this.Credit_Limit = 0;
            this.Cust_Type = 0;
            this.CustomerID = "";
            this.Terms = "";
            this.Change = 0;
            this.SeqNum = 0;
            this.RequirePO = false;
            this.TermDays = 0;
            this.Temp = false;
            this.Status = false;
            this.P_Type = "";
            this.Classification = "";
            this.Sal_Sold = "";
            this.Bus_Sold = "";
            this.Sal_Ship = "";
            this.Bus_Ship = "";
            this.EMail = "";
            this.Tele4 = "";
            this.Extension = "";
            this.Tele5 = "";
            this.ReferringMember = 0;
            this.PSMemberNumber = 0;
            // RenewalDate, DateEntered, DateEdited, LastOrderDate and LastDelDate start null.
            // ZenlavoDateConverter then decides how a null or absent value is read and written.
            this.RenewalDate = null;
            this.Source = "";
            this.SS_FEIN = "";
            this.DL = "";
            this.DL_State = "";
            // DOB is a string, not a Date, so it starts as "" and never passes through the date
            // converter.
            this.DOB = "";
            this.TaxType = "";
            this.TaxID = "";
            this.BusCard = false;
            this.AllowMail = false;
            this.PriceLevel = 0;
            this.Default_Installer = 0;
            this.DateEntered = null;
            this.DateEdited = null;
            this.Install_Status = "";
            this.Installer = false;
            this.Service1 = false;
            this.Service2 = false;
            this.Service3 = false;
            this.Service4 = false;
            this.Service5 = false;
            this.Service6 = false;
            this.Service7 = false;
            this.Service8 = false;
            this.Service9 = false;
            this.Service10 = false;
            // MemberSince is also a plain string and defaults to "", so it is not read or written
            // as a date.
            this.MemberSince = "";
            this.LastOrderDate = null;
            this.LastDelDate = null;
            this.User1 = "";
            this.User2 = "";
            // TagSeqNum defaults to 0, so an instance built from null, or from JSON without this
            // key, is looked up and compared as tag 0.
            this.TagSeqNum = 0;
            this.StoreCode = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// With a null customertag, the object keeps the defaults. Otherwise each of the model's
        /// values replaces its default one for one, nulls included. Adding a property means
        /// touching four places kept in step here: the defaults, this copy, the property list and
        /// GenerateModel. A property left out of one of them silently keeps its default in that
        /// direction.
        /// </summary>
        public CustomerTagJsonModel(Zenlavo.Model.Common.CustomerTag customertag): this()
        {
            if (customertag != null)
            {
                this.Cust_Name = customertag.Cust_Name;
                this.Cust_Addr1 = customertag.Cust_Addr1;
                this.Cust_Addr2 = customertag.Cust_Addr2;
                this.City = customertag.City;
                this.State = customertag.State;
                this.Zip = customertag.Zip;
                this.Country = customertag.Country;
                this.Ship_Name = customertag.Ship_Name;
                this.Ship_Addr1 = customertag.Ship_Addr1;
                this.Ship_Addr2 = customertag.Ship_Addr2;
                this.Ship_City = customertag.Ship_City;
                this.Ship_State = customertag.Ship_State;
                this.Ship_Zip = customertag.Ship_Zip;
                this.Ship_Country = customertag.Ship_Country;
                this.Ship_Via = customertag.Ship_Via;
                this.Telephone1 = customertag.Telephone1;
                this.Telephone2 = customertag.Telephone2;
                this.Telephone3 = customertag.Telephone3;
                this.Salesman1 = customertag.Salesman1;
                this.Salesman2 = customertag.Salesman2;
                this.Account_ID = customertag.Account_ID;
                this.Tax_ID = customertag.Tax_ID;
                this.Contact1 = customertag.Contact1;
                this.Contact2 = customertag.Contact2;
                this.Credit_Limit = customertag.Credit_Limit;
                this.Cust_Type = customertag.Cust_Type;
                this.CustomerID = customertag.CustomerID;
                this.Terms = customertag.Terms;
                this.Change = customertag.Change;
                // SeqNum is copied like any other field. It does not affect identity here, because
                // Equals and GenerateModel use TagSeqNum.
                this.SeqNum = customertag.SeqNum;
                this.RequirePO = customertag.RequirePO;
                this.TermDays = customertag.TermDays;
                this.Temp = customertag.Temp;
                this.Status = customertag.Status;
                this.P_Type = customertag.P_Type;
                this.Classification = customertag.Classification;
                this.Sal_Sold = customertag.Sal_Sold;
                this.Bus_Sold = customertag.Bus_Sold;
                this.Sal_Ship = customertag.Sal_Ship;
                this.Bus_Ship = customertag.Bus_Ship;
                this.EMail = customertag.EMail;
                this.Tele4 = customertag.Tele4;
                this.Extension = customertag.Extension;
                this.Tele5 = customertag.Tele5;
                this.ReferringMember = customertag.ReferringMember;
                this.PSMemberNumber = customertag.PSMemberNumber;
                // The Date values are assigned directly from the model with no conversion step;
                // the converter acts only during serialization.
                this.RenewalDate = customertag.RenewalDate;
                this.Source = customertag.Source;
                this.SS_FEIN = customertag.SS_FEIN;
                this.DL = customertag.DL;
                this.DL_State = customertag.DL_State;
                this.DOB = customertag.DOB;
                this.TaxType = customertag.TaxType;
                this.TaxID = customertag.TaxID;
                this.BusCard = customertag.BusCard;
                this.AllowMail = customertag.AllowMail;
                this.PriceLevel = customertag.PriceLevel;
                this.Default_Installer = customertag.Default_Installer;
                this.DateEntered = customertag.DateEntered;
                this.DateEdited = customertag.DateEdited;
                this.Install_Status = customertag.Install_Status;
                this.Installer = customertag.Installer;
                // Service1 to Service10 are separate flags copied one by one. A new ServiceN flag
                // needs its own line here and in GenerateModel.
                this.Service1 = customertag.Service1;
                this.Service2 = customertag.Service2;
                this.Service3 = customertag.Service3;
                this.Service4 = customertag.Service4;
                this.Service5 = customertag.Service5;
                this.Service6 = customertag.Service6;
                this.Service7 = customertag.Service7;
                this.Service8 = customertag.Service8;
                this.Service9 = customertag.Service9;
                this.Service10 = customertag.Service10;
                this.MemberSince = customertag.MemberSince;
                this.LastOrderDate = customertag.LastOrderDate;
                this.LastDelDate = customertag.LastDelDate;
                this.User1 = customertag.User1;
                this.User2 = customertag.User2;
                // TagSeqNum is what Equals, GetHashCode and GenerateModel key on. The value taken
                // from the model becomes this instance's identity.
                this.TagSeqNum = customertag.TagSeqNum;
                this.StoreCode = customertag.StoreCode;
                this.InsertedBy = customertag.InsertedBy;
                this.InsertedDateTime = customertag.InsertedDateTime;
                this.LastChangedBy = customertag.LastChangedBy;
                this.LastChangedDateTime = customertag.LastChangedDateTime;
            }
        }

        /// <summary>
        /// [JsonProperty] has no name argument, so by default each JSON key matches the C# property
        /// name exactly, e.g. "Cust_Name" or "Ship_Via". Renaming a property changes the JSON key.
        /// </summary>
        [JsonProperty]
        public string Cust_Name { get; set; }
        [JsonProperty]
        public string Cust_Addr1 { get; set; }
        [JsonProperty]
        public string Cust_Addr2 { get; set; }
        [JsonProperty]
        public string City { get; set; }
        [JsonProperty]
        public string State { get; set; }
        [JsonProperty]
        public string Zip { get; set; }
        [JsonProperty]
        public string Country { get; set; }
        [JsonProperty]
        public string Ship_Name { get; set; }
        [JsonProperty]
        public string Ship_Addr1 { get; set; }
        [JsonProperty]
        public string Ship_Addr2 { get; set; }
        [JsonProperty]
        public string Ship_City { get; set; }
        [JsonProperty]
        public string Ship_State { get; set; }
        [JsonProperty]
        public string Ship_Zip { get; set; }
        [JsonProperty]
        public string Ship_Country { get; set; }
        [JsonProperty]
        public string Ship_Via { get; set; }
        [JsonProperty]
        public string Telephone1 { get; set; }
        [JsonProperty]
        public string Telephone2 { get; set; }
        [JsonProperty]
        public string Telephone3 { get; set; }
        [JsonProperty]
        public string Salesman1 { get; set; }
        [JsonProperty]
        public string Salesman2 { get; set; }
        [JsonProperty]
        public string Account_ID { get; set; }
        [JsonProperty]
        public string Tax_ID { get; set; }
        [JsonProperty]
        public string Contact1 { get; set; }
        [JsonProperty]
        public string Contact2 { get; set; }
        [JsonProperty]
        public double Credit_Limit { get; set; }
        [JsonProperty]
        public int Cust_Type { get; set; }
        [JsonProperty]
        public string CustomerID { get; set; }
        [JsonProperty]
        public string Terms { get; set; }
        [JsonProperty]
        public double Change { get; set; }
        /// <summary>
        /// SeqNum serializes as ordinary data. Two instances that differ only in SeqNum still
        /// compare equal.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public bool RequirePO { get; set; }
        [JsonProperty]
        public int TermDays { get; set; }
        [JsonProperty]
        public bool Temp { get; set; }
        [JsonProperty]
        public bool Status { get; set; }
        [JsonProperty]
        public string P_Type { get; set; }
        [JsonProperty]
        public string Classification { get; set; }
        [JsonProperty]
        public string Sal_Sold { get; set; }
        [JsonProperty]
        public string Bus_Sold { get; set; }
        [JsonProperty]
        public string Sal_Ship { get; set; }
        [JsonProperty]
        public string Bus_Ship { get; set; }
        [JsonProperty]
        public string EMail { get; set; }
        [JsonProperty]
        public string Tele4 { get; set; }
        [JsonProperty]
        public string Extension { get; set; }
        [JsonProperty]
        public string Tele5 { get; set; }
        [JsonProperty]
        public int ReferringMember { get; set; }
        [JsonProperty]
        public int PSMemberNumber { get; set; }
        /// <summary>
        /// The converter attribute makes Json.NET use ZenlavoDateConverter for this property in
        /// both directions. The same attribute is repeated on each Date property below.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date RenewalDate { get; set; }
        [JsonProperty]
        public string Source { get; set; }
        [JsonProperty]
        public string SS_FEIN { get; set; }
        [JsonProperty]
        public string DL { get; set; }
        [JsonProperty]
        public string DL_State { get; set; }
        /// <summary>
        /// DOB stays a free-form string in JSON and in the model; no format is enforced here.
        /// </summary>
        [JsonProperty]
        public string DOB { get; set; }
        [JsonProperty]
        public string TaxType { get; set; }
        [JsonProperty]
        public string TaxID { get; set; }
        [JsonProperty]
        public bool BusCard { get; set; }
        [JsonProperty]
        public bool AllowMail { get; set; }
        [JsonProperty]
        public int PriceLevel { get; set; }
        [JsonProperty]
        public int Default_Installer { get; set; }
        /// <summary>
        /// DateEntered and DateEdited each carry their own converter attribute. A new Date property
        /// needs the attribute too, or Json.NET falls back to its default handling for that type.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEntered { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get; set; }
        [JsonProperty]
        public string Install_Status { get; set; }
        [JsonProperty]
        public bool Installer { get; set; }
        [JsonProperty]
        public bool Service1 { get; set; }
        [JsonProperty]
        public bool Service2 { get; set; }
        [JsonProperty]
        public bool Service3 { get; set; }
        [JsonProperty]
        public bool Service4 { get; set; }
        [JsonProperty]
        public bool Service5 { get; set; }
        [JsonProperty]
        public bool Service6 { get; set; }
        [JsonProperty]
        public bool Service7 { get; set; }
        [JsonProperty]
        public bool Service8 { get; set; }
        [JsonProperty]
        public bool Service9 { get; set; }
        [JsonProperty]
        public bool Service10 { get; set; }
        /// <summary>
        /// MemberSince is a string property with no converter, unlike the Date properties around
        /// it.
        /// </summary>
        [JsonProperty]
        public string MemberSince { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastOrderDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastDelDate { get; set; }
        [JsonProperty]
        public string User1 { get; set; }
        [JsonProperty]
        public string User2 { get; set; }
        /// <summary>
        /// TagSeqNum is the identity key for this class. Changing it on an instance already stored
        /// in a HashSet or a Dictionary key leaves that entry in the wrong hash bucket.
        /// </summary>
        [JsonProperty]
        public int TagSeqNum { get; set; }
        [JsonProperty]
        public int StoreCode { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// InsertedDateTime and LastChangedDateTime are DateTime? without a converter, so
        /// Json.NET's own date format and null handling apply to them.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// The model is looked up by TagSeqNum before any value is written, so an existing tag is
        /// updated in place. Only a failed lookup creates a new CustomerTag. Every listed property
        /// is then overwritten from this instance, so a property left at its default in the JSON
        /// overwrites the stored value with that default.
        /// </summary>
        public Zenlavo.Model.Common.CustomerTag GenerateModel()
        {
            Zenlavo.Model.Common.CustomerTag item = Zenlavo.Model.Common.CustomerTag.Get(this.TagSeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.CustomerTag();
            }

            item.Cust_Name = this.Cust_Name;
            item.Cust_Addr1 = this.Cust_Addr1;
            item.Cust_Addr2 = this.Cust_Addr2;
            item.City = this.City;
            item.State = this.State;
            item.Zip = this.Zip;
            item.Country = this.Country;
            item.Ship_Name = this.Ship_Name;
            item.Ship_Addr1 = this.Ship_Addr1;
            item.Ship_Addr2 = this.Ship_Addr2;
            item.Ship_City = this.Ship_City;
            item.Ship_State = this.Ship_State;
            item.Ship_Zip = this.Ship_Zip;
            item.Ship_Country = this.Ship_Country;
            item.Ship_Via = this.Ship_Via;
            item.Telephone1 = this.Telephone1;
            item.Telephone2 = this.Telephone2;
            item.Telephone3 = this.Telephone3;
            item.Salesman1 = this.Salesman1;
            item.Salesman2 = this.Salesman2;
            item.Account_ID = this.Account_ID;
            item.Tax_ID = this.Tax_ID;
            item.Contact1 = this.Contact1;
            item.Contact2 = this.Contact2;
            item.Credit_Limit = this.Credit_Limit;
            item.Cust_Type = this.Cust_Type;
            item.CustomerID = this.CustomerID;
            item.Terms = this.Terms;
            item.Change = this.Change;
            // SeqNum is overwritten regardless of the lookup key. Example: JSON with TagSeqNum 8
            // and SeqNum 3 updates whatever Get(8) returned and sets its SeqNum to 3.
            item.SeqNum = this.SeqNum;
            item.RequirePO = this.RequirePO;
            item.TermDays = this.TermDays;
            item.Temp = this.Temp;
            item.Status = this.Status;
            item.P_Type = this.P_Type;
            item.Classification = this.Classification;
            item.Sal_Sold = this.Sal_Sold;
            item.Bus_Sold = this.Bus_Sold;
            item.Sal_Ship = this.Sal_Ship;
            item.Bus_Ship = this.Bus_Ship;
            item.EMail = this.EMail;
            item.Tele4 = this.Tele4;
            item.Extension = this.Extension;
            item.Tele5 = this.Tele5;
            item.ReferringMember = this.ReferringMember;
            item.PSMemberNumber = this.PSMemberNumber;
            item.RenewalDate = this.RenewalDate;
            item.Source = this.Source;
            item.SS_FEIN = this.SS_FEIN;
            item.DL = this.DL;
            item.DL_State = this.DL_State;
            item.DOB = this.DOB;
            item.TaxType = this.TaxType;
            item.TaxID = this.TaxID;
            item.BusCard = this.BusCard;
            item.AllowMail = this.AllowMail;
            item.PriceLevel = this.PriceLevel;
            item.Default_Installer = this.Default_Installer;
            item.DateEntered = this.DateEntered;
            item.DateEdited = this.DateEdited;
            item.Install_Status = this.Install_Status;
            item.Installer = this.Installer;
            item.Service1 = this.Service1;
            item.Service2 = this.Service2;
            item.Service3 = this.Service3;
            item.Service4 = this.Service4;
            item.Service5 = this.Service5;
            item.Service6 = this.Service6;
            item.Service7 = this.Service7;
            item.Service8 = this.Service8;
            item.Service9 = this.Service9;
            item.Service10 = this.Service10;
            item.MemberSince = this.MemberSince;
            item.LastOrderDate = this.LastOrderDate;
            item.LastDelDate = this.LastDelDate;
            item.User1 = this.User1;
            item.User2 = this.User2;
            // TagSeqNum is written back as well. For a found model it is the value just used to
            // find it; for a new model it is how the new object receives its key.
            item.TagSeqNum = this.TagSeqNum;
            item.StoreCode = this.StoreCode;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        /// <summary>
        /// This returns only the type name, whatever the contents, so a logged instance gives no
        /// customer values.
        /// </summary>
        public override string ToString()
        {
            return "CustomerTagJsonModel";
        }

        /// <summary>
        /// Only TagSeqNum is compared. Tags with TagSeqNum 5 and SeqNum 1 and 2, or different
        /// names, are equal. Null or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is CustomerTagJsonModel && ((CustomerTagJsonModel)obj).TagSeqNum == this.TagSeqNum;
        }

        /// <summary>
        /// This hashes TagSeqNum, matching Equals, so instances that are equal by tag hash alike in
        /// sets and dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            return this.TagSeqNum.GetHashCode();
        }

        /// <summary>
        /// A null models list yields an empty list, never null. Each element, even a null one,
        /// gives one entry in input order, and a null element becomes an all-defaults tag with
        /// TagSeqNum 0.
        /// </summary>
        public static List<CustomerTagJsonModel> ToJsonModel(List<Zenlavo.Model.Common.CustomerTag> models)
        {
            List<CustomerTagJsonModel> ret = new List<CustomerTagJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.CustomerTag r in models)
                {
                    ret.Add(new CustomerTagJsonModel(r));
                }
            }
            return ret;
        }
    }
}
