/*
 * Converts customer grid rows from the model into Json.NET-serializable rows for a grid data
 * source. The private constructor sets a default for every property, and the row constructor
 * chains to it before overwriting the defaults from a non-null row. Most text fields pass through
 * Utilities.EvalStringIgnoreTab, and the telephones also pass through Customer.UnFormatTelephone.
 * Get applies the row constructor to each element of a list. The two enum properties are written
 * and read through ZenlavoEnumConverter.
 */
using Newtonsoft.Json;
using Zenlavo.Communication.Center;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.GridDataSources
{
    /// <summary>
    /// Once an instance is built, only the constructors, Json.NET or code inside this class can
    /// change its values, because every setter is private except those of StoreCaptionLong and
    /// StoreCaptionShort, which any caller can set. The class also implements
    /// ICommunicationsCounts.
    /// </summary>
    [JsonObject]
    public class CustomerDataRowJsonModel: ICommunicationsCounts
    {
        /// <summary>
        /// Json.NET invokes this and then fills only the keys found in the JSON, so any absent key
        /// keeps the value set here. The row constructor runs this first, so a null row yields an
        /// object made entirely of these defaults.
        /// </summary>
        [JsonConstructor]
        private CustomerDataRowJsonModel() 
        {
            SeqNum = 0;
            Firstname = "";
            Lastname = "";
            BusinessName = "";
            Address1 = "";
            Address2 = "";
            City = "";
            State = "";
            Zip = "";
            County = "";
            ShipFirstname = "";
            ShipLastname = "";
            ShipBusinessName = "";
            ShipAddress1 = "";
            ShipAddress2 = "";
            ShipCity = "";
            ShipState = "";
            ShipZip = "";
            ShipCounty = "";
            Telephone1 = "";
            Telephone2 = "";
            Telephone3 = "";
            Email = "";
            Contact1 = "";
            Contact2 = "";
            CustomerType = "";
            // These enum defaults are the same values passed to ZenlavoEnumConverter on the
            // Prospect and MemberType properties.
            Prospect = ProspectFlag.Customer;
            MemberType = MemberType.Main;
            Store = 0;
            Salesperson1 = "";
            Salesperson2 = "";
            Active = false;
            // The seven Has* values start at -1 rather than 0. A row built from null, or
            // deserialized without these keys, therefore reports -1, which differs from a zero
            // copied from a model row.
            HasAttachments = -1;
            HasNotes = -1;
            HasRemarks = -1;
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            HasInterofficeMail = -1;
            // Both timestamps start null rather than at a DateTime value, so an unset time stays
            // distinguishable in the JSON.
            InsertedDateTime = null;
            InsertedBy = "";
            LastChangedDateTime = null;
            LastChangedBy = "";
            HoldTypeSeqNum = 0;
            HoldTypeName = "";
            MemberClientCredit = false;
            ReferringMember = 0;
            ReferringMemberName = "";
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }

        /// <summary>
        /// When dr is null the defaults from the private constructor stand and no exception is
        /// raised. Otherwise each property is overwritten once: name, address, contact, type and
        /// salesperson text goes through EvalStringIgnoreTab, while ids, flags, enums, the Has*
        /// counters, dates, audit names, the hold type and the store captions are copied unchanged.
        /// </summary>
        public CustomerDataRowJsonModel(Zenlavo.Model.GridDataSources.CustomerDataRow dr) : this()
        {
            if (dr != null)
            {
                this.SeqNum = dr.SeqNum;
                this.Firstname = Utilities.EvalStringIgnoreTab(dr.Firstname);
                this.Lastname = Utilities.EvalStringIgnoreTab(dr.Lastname);
                this.BusinessName = Utilities.EvalStringIgnoreTab(dr.BusinessName);
                this.Address1 = Utilities.EvalStringIgnoreTab(dr.Address1);
                this.Address2 = Utilities.EvalStringIgnoreTab(dr.Address2);
                this.City = Utilities.EvalStringIgnoreTab(dr.City);
                this.State = Utilities.EvalStringIgnoreTab(dr.State);
                this.Zip = Utilities.EvalStringIgnoreTab(dr.Zip);
                this.County = Utilities.EvalStringIgnoreTab(dr.County);
                this.ShipFirstname = Utilities.EvalStringIgnoreTab(dr.ShipFirstname);
                this.ShipLastname = Utilities.EvalStringIgnoreTab(dr.ShipLastname);
                this.ShipBusinessName = Utilities.EvalStringIgnoreTab(dr.ShipBusinessName);
                this.ShipAddress1 = Utilities.EvalStringIgnoreTab(dr.ShipAddress1);
                this.ShipAddress2 = Utilities.EvalStringIgnoreTab(dr.ShipAddress2);
                this.ShipCity = Utilities.EvalStringIgnoreTab(dr.ShipCity);
                this.ShipState = Utilities.EvalStringIgnoreTab(dr.ShipState);
                this.ShipZip = Utilities.EvalStringIgnoreTab(dr.ShipZip);
                this.ShipCounty = Utilities.EvalStringIgnoreTab(dr.ShipCounty);
                // For each telephone, EvalStringIgnoreTab runs first and its result is what
                // UnFormatTelephone receives. Reordering the two calls would change which text the
                // unformatting step sees.
                this.Telephone1 = Customer.UnFormatTelephone(Utilities.EvalStringIgnoreTab(dr.Telephone1));
                this.Telephone2 = Customer.UnFormatTelephone(Utilities.EvalStringIgnoreTab(dr.Telephone2));
                this.Telephone3 = Customer.UnFormatTelephone(Utilities.EvalStringIgnoreTab(dr.Telephone3));
                this.Email = Utilities.EvalStringIgnoreTab(dr.Email);
                this.Contact1 = Utilities.EvalStringIgnoreTab(dr.Contact1);
                this.Contact2 = Utilities.EvalStringIgnoreTab(dr.Contact2);
                this.CustomerType = Utilities.EvalStringIgnoreTab(dr.CustomerType);
                this.Prospect = dr.Prospect;
                this.MemberType = dr.MemberType;
                this.Store = dr.Store;
                this.Salesperson1 = Utilities.EvalStringIgnoreTab(dr.Salesperson1);
                this.Salesperson2 = Utilities.EvalStringIgnoreTab(dr.Salesperson2);
                this.Active = dr.Active;
                this.HasAttachments = dr.HasAttachments;
                this.HasNotes = dr.HasNotes;
                this.HasRemarks = dr.HasRemarks;
                this.HasContacts = dr.HasContacts;
                this.HasPDFHistory = dr.HasPDFHistory;
                this.HasOrderTracking = dr.HasOrderTracking;
                this.HasInterofficeMail = dr.HasInterofficeMail;
                // The audit names, HoldTypeName and the store captions are assigned without
                // EvalStringIgnoreTab, so whatever the model row holds for them, null included,
                // replaces the empty-string default.
                this.InsertedDateTime = dr.InsertedDateTime;
                this.InsertedBy = dr.InsertedBy;
                this.LastChangedDateTime = dr.LastChangedDateTime;
                this.LastChangedBy = dr.LastChangedBy;
                this.HoldTypeSeqNum = dr.HoldTypeSeqNum;
                this.HoldTypeName = dr.HoldTypeName;
                this.MemberClientCredit = dr.MemberClientCredit;
                this.ReferringMember = dr.ReferringMember;
                // ReferringMemberName goes through the same EvalStringIgnoreTab step as the other
                // name fields, whereas HoldTypeName above is copied unchanged.
                this.ReferringMemberName = Utilities.EvalStringIgnoreTab(dr.ReferringMemberName);
                this.StoreCaptionLong = dr.StoreCaptionLong;
                this.StoreCaptionShort = dr.StoreCaptionShort;
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public string Firstname { get; private set; }

        [JsonProperty]
        public string Lastname { get; private set; }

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
        public string ShipFirstname { get; private set; }

        [JsonProperty]
        public string ShipLastname { get; private set; }

        [JsonProperty]
        public string ShipBusinessName { get; private set; }

        [JsonProperty]
        public string ShipAddress1 { get; private set; }

        [JsonProperty]
        public string ShipAddress2 { get; private set; }

        [JsonProperty]
        public string ShipCity { get; private set; }

        [JsonProperty]
        public string ShipState { get; private set; }

        [JsonProperty]
        public string ShipZip { get; private set; }

        [JsonProperty]
        public string ShipCounty { get; private set; }

        [JsonProperty]
        public string Telephone1 { get; private set; }

        [JsonProperty]
        public string Telephone2 { get; private set; }

        [JsonProperty]
        public string Telephone3 { get; private set; }

        [JsonProperty]
        public string Email { get; private set; }

        [JsonProperty]
        public string Contact1 { get; private set; }

        [JsonProperty]
        public string Contact2 { get; private set; }

        [JsonProperty]
        public string CustomerType { get; private set; }

        /// <summary>
        /// The attribute passes ProspectFlag.Customer to the ZenlavoEnumConverter constructor as an
        /// argument. Serializing and reading this property therefore depend on that converter
        /// rather than Json.NET's built-in enum handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ProspectFlag.Customer)]
        public ProspectFlag Prospect { get; private set; }

        /// <summary>
        /// MemberType is handled the same way, with MemberType.Main given to the converter. The
        /// property and its enum type share a name, so inside this class MemberType.Main refers to
        /// the enum member.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), MemberType.Main)]
        public MemberType MemberType { get; private set; }

        [JsonProperty]
        public int Store { get; private set; }

        [JsonProperty]
        public string Salesperson1 { get; private set; }

        [JsonProperty]
        public string Salesperson2 { get; private set; }

        [JsonProperty]
        public bool Active { get; private set; }

        /// <summary>
        /// The Has* values are plain ints copied from the model row without conversion or range
        /// checks. They hold -1 whenever they were not set from a row or from JSON.
        /// </summary>
        [JsonProperty]
        public int HasAttachments { get; private set; }

        [JsonProperty]
        public int HasNotes { get; private set; }

        [JsonProperty]
        public int HasRemarks { get; private set; }

        [JsonProperty]
        public int HasContacts { get; private set; }

        [JsonProperty]
        public int HasPDFHistory { get; private set; }

        [JsonProperty]
        public int HasOrderTracking { get; private set; }

        [JsonProperty]
        public int HasInterofficeMail { get; private set; }

        /// <summary>
        /// This is nullable and null by default, so it is written as JSON null when the model row
        /// has no value.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; private set; }

        [JsonProperty]
        public string InsertedBy { get; private set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; private set; }

        [JsonProperty]
        public string LastChangedBy { get; private set; }

        [JsonProperty]
        public int HoldTypeSeqNum { get; private set; }

        [JsonProperty]
        public string HoldTypeName { get; private set; }

        [JsonProperty]
        public bool MemberClientCredit { get; private set; }

        [JsonProperty]
        public int ReferringMember { get; private set; }

        [JsonProperty]
        public string ReferringMemberName { get; private set; }
        /// <summary>
        /// Unlike the other properties, the two store captions have public setters, so callers can
        /// replace them after construction without building a new row.
        /// </summary>
        [JsonProperty]
        public string StoreCaptionLong { get; set; }
        [JsonProperty]
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// A null list returns an empty list, never null. A null element still produces an entry
        /// holding only the defaults, so the result always has exactly as many items as the input.
        /// </summary>
        public static List<CustomerDataRowJsonModel> Get(List<Zenlavo.Model.GridDataSources.CustomerDataRow> rows)
        {
            List<CustomerDataRowJsonModel> rtn = new List<CustomerDataRowJsonModel>();

            if (rows != null)
            {
                foreach (var row in rows)
                {
                    rtn.Add(new CustomerDataRowJsonModel(row));
                }
            }

            return rtn;
        }
    }
}
