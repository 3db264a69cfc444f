/*
 * Moves a PO_EDI_Data record to and from JSON through Newtonsoft.Json. On the way out, the public
 * constructor copies each field of a record into this object. ToJsonModel does the same for every
 * item of a list. The serializer then writes the properties, passing the Zenlavo date fields
 * through ZenlavoDateConverter. On the way in, the serializer builds the object with the private
 * constructor and sets whatever properties the JSON holds. GenerateModel then fetches the stored
 * record for SeqNum, or makes a new one, and copies every property onto it. Identity comparison
 * and hashing depend on SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using ZenlavoDateType = Zenlavo.Model.Types.Date;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// No property gives its own JSON name, so each JSON key is the C# property name as written;
    /// renaming a property changes the key on both the reading and the writing side.
    /// </summary>
    [JsonObject]
    public class PO_EDI_DataJsonModel
    {
        #region Constructors
        /// <summary>
        /// Standard Constructor:
        /// The Json constructor parameters must have the same name as their json property.
        /// </summary>
        [JsonConstructor]
        private PO_EDI_DataJsonModel()
        {
            // The serializer runs this before applying JSON values, so a property the JSON leaves
            // out keeps these values: an empty string for text, 0 for numbers, and null for dates
            // and stamps. A property sent explicitly as JSON null is still set to null.
            this.SeqNum = 0;
            this.PONum = "";
            this.POLine = 0;
            this.Control_Number = 0;
            this.Duns_Number = "";
            this.AcctNum_with_Vendor = "";
            this.Vendor_Num = "";
            this.Store_Name = "";
            this.Store_Address_1 = "";
            this.Store_Address_2 = "";
            this.Store_City = "";
            this.Store_State = "";
            this.Store_Zip = "";
            this.Store_Telephone = "";
            this.Store_Fax = "";
            this.BillTo_Name = "";
            this.BillTo_Address_1 = "";
            this.BillTo_Address_2 = "";
            this.BillTo_City = "";
            this.BillTo_State = "";
            this.BillTo_Zip = "";
            this.Supplier = "";
            this.Supplier_Add_1 = "";
            this.Supplier_Add_2 = "";
            this.Supplier_City = "";
            this.Supplier_State = "";
            this.Supplier_Zip = "";
            this.Supplier_Telephone = "";
            this.Supplier_Fax = "";
            this.Department_Number = "";
            // Creation_Date and the other Zenlavo dates default to null, so a missing date in the
            // JSON stays null instead of becoming a made-up value.
            this.Creation_Date = null;
            this.PO_Date = null;
            this.Class_of_Contract = "";
            this.Total_Lines_on_PO = 0;
            this.ShipTo_Name = "";
            this.ShipTo_Address_1 = "";
            this.ShipTo_Address_2 = "";
            this.ShipTo_City = "";
            this.ShipTo_State = "";
            this.ShipTo_Zip = "";
            this.FOB_Ship_Point = "";
            this.SupStyleItem = "";
            this.SupStyleItemNum = "";
            this.SuppColorDesc = "";
            this.SupColorDescNum = "";
            this.PrivStyleItem = "";
            this.PrivStyleItemNum = "";
            this.PrivColorDesc = "";
            this.PrivColorDescNum = "";
            this.RollNum = "";
            this.DyeLot = "";
            this.UPC = "";
            this.Manufacturer = "";
            this.Amt_Ordered = 0;
            this.Unit_Code = "";
            this.Width = 0;
            this.Min_Length = "";
            this.Max_Length = "";
            this.Material_Type = "";
            this.Ordered_By = "";
            this.Sidemark = "";
            this.Comments = "";
            this.Ship_Date_Req_Line = null;
            this.Ship_Date_Mand_Line = null;
            // Ship_Not_Before_Line is text, not a Zenlavo date, so it defaults to an empty string
            // rather than null like the date fields around it.
            this.Ship_Not_Before_Line = "";
            this.Delivery_Date_Line = null;
            this.Cancel_Date_Line = null;
            this.Ship_Line_Complete = "";
            this.SCAC_Code = "";
            this.Ship_Line_Via = "";
            this.Unit_Price = 0;
            this.Basis_of_Unit_Price = "";
            this.PO_Sent_Date = null;
            this.PO_Ack_Date = null;
            this.PO_Ship_Date = null;
            this.Status = "";
            this.Store_Code = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to the private constructor first means every property already has its default.
        /// A null record therefore gives a default-valued object with SeqNum 0 instead of throwing,
        /// and ToJsonModel relies on this for null list items.
        /// </summary>
        public PO_EDI_DataJsonModel(PO_EDI_Data po_edi_data)
            : this()
        {
            // With a null record nothing below runs, so the result still holds only the defaults
            // from the private constructor.
            if (po_edi_data != null)
            {
                this.SeqNum = po_edi_data.SeqNum;
                this.PONum = po_edi_data.PONum;
                this.POLine = po_edi_data.POLine;
                this.Control_Number = po_edi_data.Control_Number;
                this.Duns_Number = po_edi_data.Duns_Number;
                this.AcctNum_with_Vendor = po_edi_data.AcctNum_with_Vendor;
                this.Vendor_Num = po_edi_data.Vendor_Num;
                this.Store_Name = po_edi_data.Store_Name;
                this.Store_Address_1 = po_edi_data.Store_Address_1;
                this.Store_Address_2 = po_edi_data.Store_Address_2;
                this.Store_City = po_edi_data.Store_City;
                this.Store_State = po_edi_data.Store_State;
                this.Store_Zip = po_edi_data.Store_Zip;
                // The four telephone and fax fields go through JsonHelper.TelephoneToJson, while
                // GenerateModel reads the same four back with TelephoneFromJson. Changing the JSON
                // form on one side needs the matching change on the other.
                this.Store_Telephone = JsonHelper.TelephoneToJson(po_edi_data.Store_Telephone);
                this.Store_Fax = JsonHelper.TelephoneToJson(po_edi_data.Store_Fax);
                this.BillTo_Name = po_edi_data.BillTo_Name;
                this.BillTo_Address_1 = po_edi_data.BillTo_Address_1;
                this.BillTo_Address_2 = po_edi_data.BillTo_Address_2;
                this.BillTo_City = po_edi_data.BillTo_City;
                this.BillTo_State = po_edi_data.BillTo_State;
                this.BillTo_Zip = po_edi_data.BillTo_Zip;
                this.Supplier = po_edi_data.Supplier;
                this.Supplier_Add_1 = po_edi_data.Supplier_Add_1;
                this.Supplier_Add_2 = po_edi_data.Supplier_Add_2;
                this.Supplier_City = po_edi_data.Supplier_City;
                this.Supplier_State = po_edi_data.Supplier_State;
                this.Supplier_Zip = po_edi_data.Supplier_Zip;
                this.Supplier_Telephone = JsonHelper.TelephoneToJson(po_edi_data.Supplier_Telephone);
                this.Supplier_Fax = JsonHelper.TelephoneToJson(po_edi_data.Supplier_Fax);
                this.Department_Number = po_edi_data.Department_Number;
                // Dates are carried as the same Zenlavo date objects the record holds;
                // ZenlavoDateConverter turns them to and from JSON text.
                this.Creation_Date = po_edi_data.Creation_Date;
                this.PO_Date = po_edi_data.PO_Date;
                this.Class_of_Contract = po_edi_data.Class_of_Contract;
                this.Total_Lines_on_PO = po_edi_data.Total_Lines_on_PO;
                this.ShipTo_Name = po_edi_data.ShipTo_Name;
                this.ShipTo_Address_1 = po_edi_data.ShipTo_Address_1;
                this.ShipTo_Address_2 = po_edi_data.ShipTo_Address_2;
                this.ShipTo_City = po_edi_data.ShipTo_City;
                this.ShipTo_State = po_edi_data.ShipTo_State;
                this.ShipTo_Zip = po_edi_data.ShipTo_Zip;
                this.FOB_Ship_Point = po_edi_data.FOB_Ship_Point;
                this.SupStyleItem = po_edi_data.SupStyleItem;
                this.SupStyleItemNum = po_edi_data.SupStyleItemNum;
                this.SuppColorDesc = po_edi_data.SuppColorDesc;
                this.SupColorDescNum = po_edi_data.SupColorDescNum;
                this.PrivStyleItem = po_edi_data.PrivStyleItem;
                this.PrivStyleItemNum = po_edi_data.PrivStyleItemNum;
                this.PrivColorDesc = po_edi_data.PrivColorDesc;
                this.PrivColorDescNum = po_edi_data.PrivColorDescNum;
                this.RollNum = po_edi_data.RollNum;
                this.DyeLot = po_edi_data.DyeLot;
                this.UPC = po_edi_data.UPC;
                this.Manufacturer = po_edi_data.Manufacturer;
                // Amt_Ordered, Width and Unit_Price are copied into double properties here with no
                // rounding or unit change.
                this.Amt_Ordered = po_edi_data.Amt_Ordered;
                this.Unit_Code = po_edi_data.Unit_Code;
                this.Width = po_edi_data.Width;
                this.Min_Length = po_edi_data.Min_Length;
                this.Max_Length = po_edi_data.Max_Length;
                this.Material_Type = po_edi_data.Material_Type;
                this.Ordered_By = po_edi_data.Ordered_By;
                this.Sidemark = po_edi_data.Sidemark;
                this.Comments = po_edi_data.Comments;
                this.Ship_Date_Req_Line = po_edi_data.Ship_Date_Req_Line;
                this.Ship_Date_Mand_Line = po_edi_data.Ship_Date_Mand_Line;
                // Ship_Not_Before_Line is copied as plain text, with no date conversion.
                this.Ship_Not_Before_Line = po_edi_data.Ship_Not_Before_Line;
                this.Delivery_Date_Line = po_edi_data.Delivery_Date_Line;
                this.Cancel_Date_Line = po_edi_data.Cancel_Date_Line;
                this.Ship_Line_Complete = po_edi_data.Ship_Line_Complete;
                this.SCAC_Code = po_edi_data.SCAC_Code;
                this.Ship_Line_Via = po_edi_data.Ship_Line_Via;
                this.Unit_Price = po_edi_data.Unit_Price;
                this.Basis_of_Unit_Price = po_edi_data.Basis_of_Unit_Price;
                this.PO_Sent_Date = po_edi_data.PO_Sent_Date;
                this.PO_Ack_Date = po_edi_data.PO_Ack_Date;
                this.PO_Ship_Date = po_edi_data.PO_Ship_Date;
                this.Status = po_edi_data.Status;
                this.Store_Code = po_edi_data.Store_Code;
                this.InsertedBy = po_edi_data.InsertedBy;
                // The inserted and last-changed user names and stamps are copied as well, so the
                // JSON exposes the record's own audit values.
                this.InsertedDateTime = po_edi_data.InsertedDateTime;
                this.LastChangedBy = po_edi_data.LastChangedBy;
                this.LastChangedDateTime = po_edi_data.LastChangedDateTime;
            }
        }
        #endregion Constructors

        #region Json Properties

        /// <summary>
        /// SeqNum is the only field that identifies a row here: GenerateModel looks the stored
        /// record up by it, and Equals and GetHashCode compare nothing else.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string PONum { get; set; }

        [JsonProperty]
        public int POLine { get; set; }

        [JsonProperty]
        public int Control_Number { get; set; }

        [JsonProperty]
        public string Duns_Number { get; set; }

        [JsonProperty]
        public string AcctNum_with_Vendor { get; set; }

        [JsonProperty]
        public string Vendor_Num { get; set; }

        [JsonProperty]
        public string Store_Name { get; set; }

        [JsonProperty]
        public string Store_Address_1 { get; set; }

        [JsonProperty]
        public string Store_Address_2 { get; set; }

        [JsonProperty]
        public string Store_City { get; set; }

        [JsonProperty]
        public string Store_State { get; set; }

        [JsonProperty]
        public string Store_Zip { get; set; }

        /// <summary>
        /// The telephone and fax strings hold whatever text JsonHelper.TelephoneToJson produced,
        /// not the record's own telephone value.
        /// </summary>
        [JsonProperty]
        public string Store_Telephone { get; set; }

        [JsonProperty]
        public string Store_Fax { get; set; }

        [JsonProperty]
        public string BillTo_Name { get; set; }

        [JsonProperty]
        public string BillTo_Address_1 { get; set; }

        [JsonProperty]
        public string BillTo_Address_2 { get; set; }

        [JsonProperty]
        public string BillTo_City { get; set; }

        [JsonProperty]
        public string BillTo_State { get; set; }

        [JsonProperty]
        public string BillTo_Zip { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string Supplier_Add_1 { get; set; }

        [JsonProperty]
        public string Supplier_Add_2 { get; set; }

        [JsonProperty]
        public string Supplier_City { get; set; }

        [JsonProperty]
        public string Supplier_State { get; set; }

        [JsonProperty]
        public string Supplier_Zip { get; set; }

        [JsonProperty]
        public string Supplier_Telephone { get; set; }

        [JsonProperty]
        public string Supplier_Fax { get; set; }

        [JsonProperty]
        public string Department_Number { get; set; }

        /// <summary>
        /// Each Zenlavo date property needs this converter attribute. A new date property added
        /// without it is left to the serializer's default handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public ZenlavoDateType Creation_Date { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public ZenlavoDateType PO_Date { get; set; }

        [JsonProperty]
        public string Class_of_Contract { get; set; }

        [JsonProperty]
        public int Total_Lines_on_PO { get; set; }

        [JsonProperty]
        public string ShipTo_Name { get; set; }

        [JsonProperty]
        public string ShipTo_Address_1 { get; set; }

        [JsonProperty]
        public string ShipTo_Address_2 { get; set; }

        [JsonProperty]
        public string ShipTo_City { get; set; }

        [JsonProperty]
        public string ShipTo_State { get; set; }

        [JsonProperty]
        public string ShipTo_Zip { get; set; }

        [JsonProperty]
        public string FOB_Ship_Point { get; set; }

        [JsonProperty]
        public string SupStyleItem { get; set; }

        [JsonProperty]
        public string SupStyleItemNum { get; set; }

        [JsonProperty]
        public string SuppColorDesc { get; set; }

        [JsonProperty]
        public string SupColorDescNum { get; set; }

        [JsonProperty]
        public string PrivStyleItem { get; set; }

        [JsonProperty]
        public string PrivStyleItemNum { get; set; }

        [JsonProperty]
        public string PrivColorDesc { get; set; }

        [JsonProperty]
        public string PrivColorDescNum { get; set; }

        [JsonProperty]
        public string RollNum { get; set; }

        [JsonProperty]
        public string DyeLot { get; set; }

        [JsonProperty]
        public string UPC { get; set; }

        [JsonProperty]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Amt_Ordered, Width and Unit_Price are doubles, so they are written as JSON numbers; a
        /// fractional value such as 2.5 passes through unchanged.
        /// </summary>
        [JsonProperty]
        public double Amt_Ordered { get; set; }

        [JsonProperty]
        public string Unit_Code { get; set; }

        [JsonProperty]
        public double Width { get; set; }

        /// <summary>
        /// Min_Length and Max_Length are strings, not numbers, so they are written and read as JSON
        /// text.
        /// </summary>
        [JsonProperty]
        public string Min_Length { get; set; }

        [JsonProperty]
        public string Max_Length { get; set; }

        [JsonProperty]
        public string Material_Type { get; set; }

        [JsonProperty]
        public string Ordered_By { get; set; }

        [JsonProperty]
        public string Sidemark { get; set; }

        [JsonProperty]
        public string Comments { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public ZenlavoDateType Ship_Date_Req_Line { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public ZenlavoDateType Ship_Date_Mand_Line { get; set; }

        /// <summary>
        /// This field has no converter attribute because it is plain text; it only needs one if its
        /// type becomes a Zenlavo date.
        /// </summary>
        [JsonProperty]
        public string Ship_Not_Before_Line { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public ZenlavoDateType Delivery_Date_Line { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public ZenlavoDateType Cancel_Date_Line { get; set; }

        [JsonProperty]
        public string Ship_Line_Complete { get; set; }

        [JsonProperty]
        public string SCAC_Code { get; set; }

        [JsonProperty]
        public string Ship_Line_Via { get; set; }

        /// <summary>
        /// Unit_Price travels with Basis_of_Unit_Price, a separate free-text field; the two are
        /// never combined or checked against each other here.
        /// </summary>
        [JsonProperty]
        public double Unit_Price { get; set; }

        [JsonProperty]
        public string Basis_of_Unit_Price { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public ZenlavoDateType PO_Sent_Date { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public ZenlavoDateType PO_Ack_Date { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public ZenlavoDateType PO_Ship_Date { get; set; }

        [JsonProperty]
        public string Status { get; set; }

        /// <summary>
        /// Store_Code is an int, unlike the text Store_* address fields above it.
        /// </summary>
        [JsonProperty]
        public int Store_Code { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// The inserted and last-changed stamps are plain nullable DateTime values, so the
        /// serializer writes them itself without the Zenlavo converter.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion Json Properties

        #region ToModel Methods
        /// <summary>
        /// Gets the stored record for SeqNum, or a new one when there is none, then overwrites
        /// every field listed below with this object's value. A field the JSON left out still
        /// overwrites, using the constructor default. For example, JSON holding only SeqNum 7 and
        /// PONum finds record 7, but its addresses become empty strings, its amounts 0 and its
        /// dates null.
        /// </summary>
        public PO_EDI_Data GenerateModel()
        {
            PO_EDI_Data po_edi_data = PO_EDI_Data.Get(this.SeqNum);
            if (po_edi_data == null)
            {
                // A new record gets its SeqNum in the next step from whatever the JSON carried, or
                // 0 if the JSON left it out.
                po_edi_data = new PO_EDI_Data();
            }

            po_edi_data.SeqNum = this.SeqNum;
            po_edi_data.PONum = this.PONum;
            po_edi_data.POLine = this.POLine;
            po_edi_data.Control_Number = this.Control_Number;
            po_edi_data.Duns_Number = this.Duns_Number;
            po_edi_data.AcctNum_with_Vendor = this.AcctNum_with_Vendor;
            po_edi_data.Vendor_Num = this.Vendor_Num;
            po_edi_data.Store_Name = this.Store_Name;
            po_edi_data.Store_Address_1 = this.Store_Address_1;
            po_edi_data.Store_Address_2 = this.Store_Address_2;
            po_edi_data.Store_City = this.Store_City;
            po_edi_data.Store_State = this.Store_State;
            po_edi_data.Store_Zip = this.Store_Zip;
            // This is the reverse of TelephoneToJson in the public constructor, applied to the
            // same four telephone and fax fields.
            po_edi_data.Store_Telephone = JsonHelper.TelephoneFromJson(this.Store_Telephone);
            po_edi_data.Store_Fax = JsonHelper.TelephoneFromJson(this.Store_Fax);
            po_edi_data.BillTo_Name = this.BillTo_Name;
            po_edi_data.BillTo_Address_1 = this.BillTo_Address_1;
            po_edi_data.BillTo_Address_2 = this.BillTo_Address_2;
            po_edi_data.BillTo_City = this.BillTo_City;
            po_edi_data.BillTo_State = this.BillTo_State;
            po_edi_data.BillTo_Zip = this.BillTo_Zip;
            po_edi_data.Supplier = this.Supplier;
            po_edi_data.Supplier_Add_1 = this.Supplier_Add_1;
            po_edi_data.Supplier_Add_2 = this.Supplier_Add_2;
            po_edi_data.Supplier_City = this.Supplier_City;
            po_edi_data.Supplier_State = this.Supplier_State;
            po_edi_data.Supplier_Zip = this.Supplier_Zip;
            po_edi_data.Supplier_Telephone = JsonHelper.TelephoneFromJson(this.Supplier_Telephone);
            po_edi_data.Supplier_Fax = JsonHelper.TelephoneFromJson(this.Supplier_Fax);
            po_edi_data.Department_Number = this.Department_Number;
            // Dates are handed over as the same Zenlavo date objects the serializer produced, so a
            // null date here clears the record's date.
            po_edi_data.Creation_Date = this.Creation_Date;
            po_edi_data.PO_Date = this.PO_Date;
            po_edi_data.Class_of_Contract = this.Class_of_Contract;
            po_edi_data.Total_Lines_on_PO = this.Total_Lines_on_PO;
            po_edi_data.ShipTo_Name = this.ShipTo_Name;
            po_edi_data.ShipTo_Address_1 = this.ShipTo_Address_1;
            po_edi_data.ShipTo_Address_2 = this.ShipTo_Address_2;
            po_edi_data.ShipTo_City = this.ShipTo_City;
            po_edi_data.ShipTo_State = this.ShipTo_State;
            po_edi_data.ShipTo_Zip = this.ShipTo_Zip;
            po_edi_data.FOB_Ship_Point = this.FOB_Ship_Point;
            po_edi_data.SupStyleItem = this.SupStyleItem;
            po_edi_data.SupStyleItemNum = this.SupStyleItemNum;
            po_edi_data.SuppColorDesc = this.SuppColorDesc;
            po_edi_data.SupColorDescNum = this.SupColorDescNum;
            po_edi_data.PrivStyleItem = this.PrivStyleItem;
            po_edi_data.PrivStyleItemNum = this.PrivStyleItemNum;
            po_edi_data.PrivColorDesc = this.PrivColorDesc;
            po_edi_data.PrivColorDescNum = this.PrivColorDescNum;
            po_edi_data.RollNum = this.RollNum;
            po_edi_data.DyeLot = this.DyeLot;
            po_edi_data.UPC = this.UPC;
            po_edi_data.Manufacturer = this.Manufacturer;
            po_edi_data.Amt_Ordered = this.Amt_Ordered;
            po_edi_data.Unit_Code = this.Unit_Code;
            po_edi_data.Width = this.Width;
            po_edi_data.Min_Length = this.Min_Length;
            po_edi_data.Max_Length = this.Max_Length;
            po_edi_data.Material_Type = this.Material_Type;
            po_edi_data.Ordered_By = this.Ordered_By;
            po_edi_data.Sidemark = this.Sidemark;
            po_edi_data.Comments = this.Comments;
            po_edi_data.Ship_Date_Req_Line = this.Ship_Date_Req_Line;
            po_edi_data.Ship_Date_Mand_Line = this.Ship_Date_Mand_Line;
            po_edi_data.Ship_Not_Before_Line = this.Ship_Not_Before_Line;
            po_edi_data.Delivery_Date_Line = this.Delivery_Date_Line;
            po_edi_data.Cancel_Date_Line = this.Cancel_Date_Line;
            po_edi_data.Ship_Line_Complete = this.Ship_Line_Complete;
            po_edi_data.SCAC_Code = this.SCAC_Code;
            po_edi_data.Ship_Line_Via = this.Ship_Line_Via;
            po_edi_data.Unit_Price = this.Unit_Price;
            po_edi_data.Basis_of_Unit_Price = this.Basis_of_Unit_Price;
            po_edi_data.PO_Sent_Date = this.PO_Sent_Date;
            po_edi_data.PO_Ack_Date = this.PO_Ack_Date;
            po_edi_data.PO_Ship_Date = this.PO_Ship_Date;
            po_edi_data.Status = this.Status;
            po_edi_data.Store_Code = this.Store_Code;
            po_edi_data.InsertedBy = this.InsertedBy;
            // The audit stamps and user names also come from the JSON. This method does not fill
            // in the current time or user.
            po_edi_data.InsertedDateTime = this.InsertedDateTime;
            po_edi_data.LastChangedBy = this.LastChangedBy;
            po_edi_data.LastChangedDateTime = this.LastChangedDateTime;
            // Returns the found-or-created record with every field overwritten; this method does
            // not save it.
            return po_edi_data;
        }
        #endregion ToModel Methods

        #region Object Overrides
        /// <summary>
        /// Returns a fixed label with no SeqNum or field values, so log lines built from it cannot
        /// tell instances apart.
        /// </summary>
        public override string ToString()
        {
            return "PO_EDI_DataJsonModel";
        }
        /// <summary>
        /// Two models are equal when their SeqNum values match, whatever their other fields hold.
        /// Two models with SeqNum 5 and different PONum are equal, and so are any two
        /// default-valued models, since both have SeqNum 0.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null && obj is PO_EDI_DataJsonModel
                && (((PO_EDI_DataJsonModel)obj).SeqNum == this.SeqNum);
        }
        /// <summary>
        /// The hash uses SeqNum alone to stay consistent with Equals. Changing SeqNum after putting
        /// the object in a hash set or dictionary key means later lookups no longer find it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion Object Overrides

        #region Static Methods
        /// <summary>
        /// A null list gives an empty list, not null. Otherwise the result has one model per item,
        /// in the same order, and a null item becomes a default-valued model with SeqNum 0.
        /// </summary>
        public static List<PO_EDI_DataJsonModel> ToJsonModel(List<PO_EDI_Data> models)
        {
            List<PO_EDI_DataJsonModel> json = new List<PO_EDI_DataJsonModel>();
            if (models != null)
            {
                foreach (PO_EDI_Data model in models)
                {
                    json.Add(new PO_EDI_DataJsonModel(model));
                }
            }
            return json;
        }
        #endregion Static Methods
    }
}
