/*
 * Carries a PO EDI setup record across the JSON boundary in both directions. The public
 * constructor flattens a model-layer ECMaster_PO_EDI_Setup into JSON-named properties. Json.NET
 * rebuilds an instance through the private constructor when a payload arrives, and GenerateModel
 * turns that instance back into a model record. The properties in between are plain mutable state
 * with no checks, so payload values reach the record unchanged. The one exception is the insert
 * audit fields, which GenerateModel takes from a stored row with the same SQLSeqNum. Equality and
 * hashing rest on SQLSeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ECMaster_PO_EDI_SetupJsonModel
    {
        /// <summary>
        /// Json.NET calls this parameterless constructor first and then sets only the properties
        /// present in the payload. A property missing from the JSON therefore keeps the value set
        /// here: empty string for text, zero for numbers and null for the two audit timestamps. The
        /// public constructor chains here as well, which gives it the same defaults when it is
        /// passed null.
        /// </summary>
        [JsonConstructor]
        private ECMaster_PO_EDI_SetupJsonModel()
        {
            SQLSeqNum = 0;
            Store = 0;
            StoreName = "";
            StoreAddress1 = "";
            StoreAddress2 = "";
            StoreCity = "";
            StoreState = "";
            Store_Zip = "";
            Store_Telephone = "";
            StoreFax = "";
            BillToName = "";
            BillToAddress1 = "";
            BillToAddress2 = "";
            BillToCity = "";
            BillToState = "";
            BillToZip = "";
            ClassOfContract = "";
            SCACCodeDefault = "";
            ShipViaDefault = "";
            ShipToName = "";
            ShipToAddress1 = "";
            ShipToAddress2 = "";
            ShipToCity = "";
            ShipToState = "";
            ShipToZip = "";
            FOBShipPoint = "";
            MinLength = "";
            MaxLength = "";
            SCACCode = "";
            ShipLineVia = "";
            // ShipDateReq through CancelDate are ints, not DateTime values. Nothing in this class
            // checks or converts them; they are copied through as given in both directions.
            ShipDateReq = 0;
            ShipDateMand = 0;
            ShipNotBefore = 0;
            DeliveryDate = 0;
            CancelDate = 0;
            DunsNumber = "";
            IDQualifier = "";
            SenderID = "";
            ShipTo_FileCode = 0;
            Extra = "";
            ClientPhone = "";
            InsertedBy = "";
            // The audit timestamps start as null rather than a default DateTime. A payload that
            // omits them yields a record with no timestamp, unless GenerateModel finds a stored
            // row to supply the insert time.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null; 
        }

        /// <summary>
        /// Copies every field of the given record one for one, translating the model's underscore
        /// names to the JSON names. On null, the chained constructor has already set the defaults,
        /// so the result is an empty model with SQLSeqNum 0 rather than an exception.
        /// </summary>
        public ECMaster_PO_EDI_SetupJsonModel(ECMaster_PO_EDI_Setup ecmaster_po_edi_setup)
            : this()
        {
            if (ecmaster_po_edi_setup != null)
            {
                SQLSeqNum = ecmaster_po_edi_setup.SQL_SeqNum;
                Store = ecmaster_po_edi_setup.Store;
                StoreName = ecmaster_po_edi_setup.Store_Name;
                StoreAddress1 = ecmaster_po_edi_setup.Store_Address_1;
                StoreAddress2 = ecmaster_po_edi_setup.Store_Address_2;
                StoreCity = ecmaster_po_edi_setup.Store_City;
                StoreState = ecmaster_po_edi_setup.Store_State;
                // Store_Zip and Store_Telephone keep their underscores as JSON names, unlike the
                // other store fields, because [JsonProperty] without a name uses the property name
                // as written. Clients must send those two spelled that way.
                Store_Zip = ecmaster_po_edi_setup.Store_Zip;
                Store_Telephone = ecmaster_po_edi_setup.Store_Telephone;
                StoreFax = ecmaster_po_edi_setup.Store_Fax;
                BillToName = ecmaster_po_edi_setup.BillTo_Name;
                BillToAddress1 = ecmaster_po_edi_setup.BillTo_Address_1;
                BillToAddress2 = ecmaster_po_edi_setup.BillTo_Address_2;
                BillToCity = ecmaster_po_edi_setup.BillTo_City;
                BillToState = ecmaster_po_edi_setup.BillTo_State;
                BillToZip = ecmaster_po_edi_setup.BillTo_Zip;
                ClassOfContract = ecmaster_po_edi_setup.Class_of_Contract;
                SCACCodeDefault = ecmaster_po_edi_setup.SCAC_Code_Default;
                ShipViaDefault = ecmaster_po_edi_setup.Ship_Via_Default;
                ShipToName = ecmaster_po_edi_setup.ShipTo_Name;
                ShipToAddress1 = ecmaster_po_edi_setup.ShipTo_Address_1;
                ShipToAddress2 = ecmaster_po_edi_setup.ShipTo_Address_2;
                ShipToCity = ecmaster_po_edi_setup.ShipTo_City;
                ShipToState = ecmaster_po_edi_setup.ShipTo_State;
                ShipToZip = ecmaster_po_edi_setup.ShipTo_Zip;
                FOBShipPoint = ecmaster_po_edi_setup.FOB_Ship_Point;
                MinLength = ecmaster_po_edi_setup.Min_Length;
                MaxLength = ecmaster_po_edi_setup.Max_Length;
                SCACCode = ecmaster_po_edi_setup.SCAC_Code;
                ShipLineVia = ecmaster_po_edi_setup.Ship_Line_Via;
                ShipDateReq = ecmaster_po_edi_setup.Ship_Date_Req;
                ShipDateMand = ecmaster_po_edi_setup.Ship_Date_Mand;
                ShipNotBefore = ecmaster_po_edi_setup.Ship_Not_Before;
                DeliveryDate = ecmaster_po_edi_setup.Delivery_Date;
                CancelDate = ecmaster_po_edi_setup.Cancel_Date;
                DunsNumber = ecmaster_po_edi_setup.Duns_Number;
                IDQualifier = ecmaster_po_edi_setup.ID_Qualifier;
                SenderID = ecmaster_po_edi_setup.Sender_ID;
                ShipTo_FileCode = ecmaster_po_edi_setup.ShipTo_FileCode;
                Extra = ecmaster_po_edi_setup.Extra;
                ClientPhone = ecmaster_po_edi_setup.ClientPhone;
                InsertedBy = ecmaster_po_edi_setup.InsertedBy;
                // Audit fields travel with the payload and are written back by GenerateModel.
                // Whatever the client sends here is what the returned record carries, except the
                // insert fields of a row that is already stored.
                InsertedDateTime = ecmaster_po_edi_setup.InsertedDateTime;
                LastChangedBy = ecmaster_po_edi_setup.LastChangedBy;
                LastChangedDateTime = ecmaster_po_edi_setup.LastChangedDateTime;
            }
        }

        #region ECMaster_PO_EDI_Setup properties.
        /// <summary>
        /// SQLSeqNum is the record key. GenerateModel looks up the stored row by it, and Equals and
        /// GetHashCode use nothing else. A payload that omits it, or a model built from null,
        /// carries 0.
        /// </summary>
        [JsonProperty]
        public int SQLSeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public int Store
        {
            get;
            set;
        }

        [JsonProperty]
        public String StoreName
        {
            get;
            set;
        }

        [JsonProperty]
        public String StoreAddress1
        {
            get;
            set;
        }

        [JsonProperty]
        public String StoreAddress2
        {
            get;
            set;
        }

        [JsonProperty]
        public String StoreCity
        {
            get;
            set;
        }

        [JsonProperty]
        public String StoreState
        {
            get;
            set;
        }

        [JsonProperty]
        public String Store_Zip
        {
            get;
            set;
        }

        [JsonProperty]
        public String Store_Telephone
        {
            get;
            set;
        }

        [JsonProperty]
        public String StoreFax
        {
            get;
            set;
        }

        [JsonProperty]
        public String BillToName
        {
            get;
            set;
        }

        [JsonProperty]
        public String BillToAddress1
        {
            get;
            set;
        }

        [JsonProperty]
        public String BillToAddress2
        {
            get;
            set;
        }

        [JsonProperty]
        public String BillToCity
        {
            get;
            set;
        }

        [JsonProperty]
        public String BillToState
        {
            get;
            set;
        }

        [JsonProperty]
        public String BillToZip
        {
            get;
            set;
        }

        [JsonProperty]
        public String ClassOfContract
        {
            get;
            set;
        }


        [JsonProperty]
        public String SCACCodeDefault
        {
            get;
            set;
        }

        [JsonProperty]
        public String ShipViaDefault
        {
            get;
            set;
        }

        [JsonProperty]
        public String ShipToName
        {
            get;
            set;
        }

        [JsonProperty]
        public String ShipToAddress1
        {
            get;
            set;
        }

        [JsonProperty]
        public String ShipToAddress2
        {
            get;
            set;
        }

        [JsonProperty]
        public String ShipToCity
        {
            get;
            set;
        }

        [JsonProperty]
        public String ShipToState
        {
            get;
            set;
        }

        [JsonProperty]
        public String ShipToZip
        {
            get;
            set;
        }

        [JsonProperty]
        public String FOBShipPoint
        {
            get;
            set;
        }

        /// <summary>
        /// MinLength and MaxLength are strings, not numbers. No comparison between them is made
        /// here, and any text, including empty, passes through.
        /// </summary>
        [JsonProperty]
        public String MinLength
        {
            get;
            set;
        }

        [JsonProperty]
        public String MaxLength
        {
            get;
            set;
        }

        [JsonProperty]
        public String SCACCode
        {
            get;
            set;
        }

        [JsonProperty]
        public String ShipLineVia
        {
            get;
            set;
        }

        [JsonProperty]
        public int ShipDateReq
        {
            get;
            set;
        }

       [JsonProperty]
        public int ShipDateMand
        {
            get;
            set;
        }

       [JsonProperty]
        public int ShipNotBefore
        {
            get;
            set;
        }

       [JsonProperty]
        public int DeliveryDate
        {
            get;
            set;
        }

       [JsonProperty]
        public int CancelDate
        {
            get;
            set;
        }

        [JsonProperty]
        public String DunsNumber
        {
            get;
            set;
        }

        [JsonProperty]
        public String IDQualifier
        {
            get;
            set;
        }

        [JsonProperty]
        public String SenderID
        {
            get;
            set;
        }

        /// <summary>
        /// ShipTo_FileCode is a byte on both sides, so the constructor and GenerateModel copy it
        /// without conversion. A JSON number outside 0 to 255 cannot be converted to this property,
        /// and deserialization fails.
        /// </summary>
        [JsonProperty]
        public byte ShipTo_FileCode
        {
            get;
            set;
        }

        [JsonProperty]
        public String Extra
        {
            get;
            set;
        }

        [JsonProperty]
        public String ClientPhone
        {
            get;
            set;
        }
        #endregion

        #region Base object fields for POEDISetup not part of schema

        /// <summary>
        /// Like every property here, these carry [JsonProperty], so they are both sent to clients
        /// and accepted from them.
        /// </summary>
        [JsonProperty]
        public String InsertedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public DateTime? InsertedDateTime
        {
            get;
            set;
        }

        [JsonProperty]
        public String LastChangedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public DateTime? LastChangedDateTime
        {
            get;
            set;
        }
        #endregion
        

        /// <summary>
        /// Builds a setup record from this model. Unlike the supplier and store models, the record
        /// returned here is always a fresh instance filled from this model's values, except that
        /// the insert audit fields of a stored row with the same SQLSeqNum are carried over.
        /// </summary>
        public ECMaster_PO_EDI_Setup GenerateModel()
        {
            // The lookup runs before the new record is built, and its result is used only for
            // InsertedBy and InsertedDateTime; the stored row is neither returned nor changed. For
            // example, if the stored row has InsertedBy A and the payload sends B, the result
            // carries A; with no stored row it carries B. A payload that omitted SQLSeqNum still
            // looks up 0.
            ECMaster_PO_EDI_Setup existRecord = ECMaster_PO_EDI_Setup.Get(this.SQLSeqNum);

            // Builds a new instance, so any member of ECMaster_PO_EDI_Setup not listed in this
            // initializer has the type's own default, not the stored value. LastChangedBy and
            // LastChangedDateTime come from this model even when a stored row exists.
            ECMaster_PO_EDI_Setup ecmaster_po_edi_setup = new ECMaster_PO_EDI_Setup()
            {
                SQL_SeqNum = this.SQLSeqNum,
                Store = this.Store,
                Store_Name = this.StoreName,
                Store_Address_1 = this.StoreAddress1,
                Store_Address_2 = this.StoreAddress2,
                Store_City = this.StoreCity,
                Store_State = this.StoreState,
                Store_Zip = this.Store_Zip,
                Store_Telephone = this.Store_Telephone,
                Store_Fax = this.StoreFax,
                BillTo_Name = this.BillToName,
                BillTo_Address_1 = this.BillToAddress1,
                BillTo_Address_2 = this.BillToAddress2,
                BillTo_City = this.BillToCity,
                BillTo_State = this.BillToState,
                BillTo_Zip = this.BillToZip,
                Class_of_Contract = this.ClassOfContract,
                SCAC_Code_Default = this.SCACCodeDefault,
                Ship_Via_Default = this.ShipViaDefault,
                ShipTo_Name=this.ShipToName,
                ShipTo_Address_1 = this.ShipToAddress1,
                ShipTo_Address_2 = this.ShipToAddress2,
                ShipTo_City = this.ShipToCity,
                ShipTo_State = this.ShipToState,
                ShipTo_Zip = this.ShipToZip,
                FOB_Ship_Point = this.FOBShipPoint,
                Min_Length = this.MinLength,
                Max_Length = this.MaxLength,
                SCAC_Code = this.SCACCode,
                Ship_Line_Via = this.ShipLineVia,
                Ship_Date_Req = this.ShipDateReq,
                Ship_Date_Mand = this.ShipDateMand,
                Ship_Not_Before = this.ShipNotBefore,
                Delivery_Date = this.DeliveryDate,
                Cancel_Date = this.CancelDate,
                Duns_Number = this.DunsNumber,
                ID_Qualifier = this.IDQualifier,
                Sender_ID = this.SenderID,
                ShipTo_FileCode = this.ShipTo_FileCode,
                Extra = this.Extra,
                ClientPhone = this.ClientPhone,

                InsertedBy = existRecord != null ? existRecord.InsertedBy : this.InsertedBy,
                InsertedDateTime = existRecord != null ? existRecord.InsertedDateTime : this.InsertedDateTime,
                LastChangedBy = this.LastChangedBy,
                LastChangedDateTime = this.LastChangedDateTime,
            };

            // Nothing in this method writes the record anywhere; it is handed back for the caller
            // to use.
            return ecmaster_po_edi_setup;
        }

        public override String ToString()
        {
            // Returns the fixed type name rather than field values, so output shows which kind of
            // model it is but not which record.
            return "ECMaster_PO_EDI_SetupJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two models are equal whenever their SQLSeqNum values match, whatever else they hold.
            // For example, two models with SQLSeqNum 0 and different store names compare equal.
            // The is test also yields false for other types.
            return obj != null && obj is ECMaster_PO_EDI_SetupJsonModel && ((ECMaster_PO_EDI_SetupJsonModel)obj).SQLSeqNum == this.SQLSeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same single key that Equals compares, keeping the two consistent. If
            // SQLSeqNum changes while the model sits in a hashed collection, the model stays filed
            // under its old hash.
            return this.SQLSeqNum.GetHashCode();
        }
    }
}
