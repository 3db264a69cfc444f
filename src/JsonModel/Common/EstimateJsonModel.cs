/*
 * Converts between the Estimate domain object and a flat JSON shape that Json.NET reads and
 * writes. Outbound, the public constructor copies each Estimate property onto a matching property
 * here, and turns the two telephone values into strings with JsonHelper.TelephoneToJson;
 * ToJsonModel does the same for a whole list. Inbound, Json.NET builds the object through the
 * private constructor, which seeds every property with an empty, zero, false or null default, and
 * then fills in whatever the JSON supplies. GenerateModel then loads the Estimate by SeqNum, or
 * makes a new one, and overwrites all of its properties from this object. SeqNum is also the only
 * basis for equality and hashing.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// With this attribute and a JsonProperty on each property, every property below appears in the
    /// JSON under its exact C# name, underscores and casing included, so renaming a property
    /// changes the wire format.
    /// </summary>
    [JsonObject]
    public class EstimateJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor when it deserializes, because of the attribute, even
        /// though the constructor is private. Each property starts here at an empty string, zero,
        /// false or null. Any property the incoming JSON omits keeps that default rather than the
        /// type's own default, which for strings would be null. The public constructor runs this
        /// first too, so a null estimate gets the same all-default state.
        /// </summary>
        [JsonConstructor]
        private EstimateJsonModel()
        {
            this.SeqNum = 0;
            this.Inv_Num = "";
            this.Inv_Type = "";
            // Date properties start as null rather than a placeholder date, so a payload with no
            // date leaves them null, and GenerateModel passes that null on to the Estimate.
            this.Inv_Date = null;
            this.Del_Date = null;
            this.Prom_Date = null;
            this.Due_Date = null;
            this.Date_Paid = null;
            this.DateEntered = null;
            this.Cust_Name = "";
            this.Cust_Addr1 = "";
            this.Cust_Addr2 = "";
            this.Cust_City = "";
            this.Cust_State = "";
            this.Cust_Zip = "";
            this.Cust_County = "";
            this.CustPONum = "";
            this.Telephone1 = "";
            this.Job_Name = "";
            this.JobAddr1 = "";
            this.JobAddr2 = "";
            this.Job_City = "";
            this.Job_State = "";
            this.Job_Zip = "";
            this.Job_County = "";
            this.Telephone2 = "";
            this.JobNumber = "";
            this.Job_Type = 0;
            this.Mat_Only = 0;
            this.Labor = 0;
            this.MiscCharge = 0;
            this.CC_Tax = 0;
            this.MiscTax = 0;
            this.Inv_Total = 0;
            this.Grand_Inv_Total = 0;
            this.Disc_Rate = 0;
            this.Disc_Amt = 0;
            this.Tot_FC_Charge = 0;
            this.FC_Current = 0;
            this.Tot_Pay = 0;
            this.Balance = 0;
            this.Control_Num = "";
            this.Orig_Inv_Type = "";
            this.PrevHead = 0;
            this.NextHead = 0;
            this.Incl_CM = 0;
            this.Incl_Add_On = 0;
            this.Terms = "";
            this.Tax_Status = "";
            this.PartialBill = 0;
            this.OrigPBDate = null;
            this.PBDate = null;
            this.PBSeqNum = 0;
            this.PerRetainage = 0;
            this.RetainageTerms = 0;
            this.RetainageBilled = 0;
            this.InvPrtDate = null;
            this.TimesInvPrinted = 0;
            this.Salesman1 = "";
            this.Salesman2 = "";
            this.Hold = 0;
            this.MeasureDate = null;
            this.LongPONum = "";
            this.TimeID = 0;
            this.Occupied = 0;
            this.SignatureLast = "";
            this.Store = 0;
            this.Map = "";
            this.Zone = "";
            // Flags start false, so a payload that omits a lock flag such as LockTax ends up
            // clearing that flag on the Estimate when GenerateModel runs.
            this.SalesRepLocked = false;
            this.Phase = "";
            this.Tract = "";
            this.Block = "";
            this.Lot = "";
            this.Email = "";
            this.AdSource = 0;
            this.TaxStatusLocked = false;
            this.OrderType = 0;
            this.ServiceType = 0;
            this.ContractType = 0;
            this.ERRM = false;
            this.Closed = null;
            this.AgeFrom = null;
            this.Completed = "";
            this.DispMatOnly = 0;
            this.DispLabor = 0;
            this.DispMiscCharge = 0;
            this.BidProHeaderSeqNum = 0;
            this.OverHeadMarginPercent = 0;
            this.OverHeadMarginBase = "";
            this.TaxCode = "";
            this.CommSplitPerc = 0;
            this.ShipToLocked = false;
            this.Origin = 0;
            this.SubQuote = false;
            this.Voided = false;
            this.Model = "";
            this.OrigQuoteNum = "";
            this.CA_RecycleFee = 0;
            this.SqYdCarpet = 0;
            this.ApplyCARecycleFee = false;
            this.Unit = "";
            this.Exported = false;
            this.LMSID = "";
            this.InsertedBy = "";
            // The two audit timestamps also start as null; they are DateTime? rather than the
            // project's Date type.
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.LockTax = false;
            this.PriceLevel = 0;
            this.Contact = "";
            this.TaxInclusive = false;
            this.InstallStore = 0;
            this.InstallStoreLocked = false;
            this.APILock = "";
            this.CustSeqNum = 0;
            this.HoldTypeSeqNum = 0;
            this.TaxCertSeqNum = 0;
        }

        /// <summary>
        /// Builds the JSON form of an existing Estimate by copying each of its properties one to
        /// one. Because it chains to the private constructor first, a null argument gives a valid
        /// all-default object with SeqNum 0 instead of throwing, and that is what ToJsonModel gets
        /// for a null entry in its list.
        /// </summary>
        public EstimateJsonModel(Zenlavo.Model.Common.Estimate estimate)
            :this()
        {
            // Values are copied as they are, so a null string on the estimate replaces the empty
            // default set by the private constructor, and the JSON then carries that null.
            if (estimate != null)
            {
                // SeqNum is the value GenerateModel later uses to find the stored Estimate, and
                // the only value Equals compares.
                this.SeqNum = estimate.SeqNum;
                this.Inv_Num = estimate.Inv_Num;
                this.Inv_Type = estimate.Inv_Type;
                this.Inv_Date = estimate.Inv_Date;
                this.Del_Date = estimate.Del_Date;
                this.Prom_Date = estimate.Prom_Date;
                this.Due_Date = estimate.Due_Date;
                this.Date_Paid = estimate.Date_Paid;
                this.DateEntered = estimate.DateEntered;
                this.Cust_Name = estimate.Cust_Name;
                this.Cust_Addr1 = estimate.Cust_Addr1;
                this.Cust_Addr2 = estimate.Cust_Addr2;
                this.Cust_City = estimate.Cust_City;
                this.Cust_State = estimate.Cust_State;
                this.Cust_Zip = estimate.Cust_Zip;
                this.Cust_County = estimate.Cust_County;
                this.CustPONum = estimate.CustPONum;
                // The telephone fields are the only ones converted on the way out. GenerateModel
                // reverses this step with TelephoneFromJson, so the two helpers must stay a
                // matching pair for a number to survive a round trip.
                this.Telephone1 = JsonHelper.TelephoneToJson(estimate.Telephone1);
                this.Job_Name = estimate.Job_Name;
                this.JobAddr1 = estimate.JobAddr1;
                this.JobAddr2 = estimate.JobAddr2;
                this.Job_City = estimate.Job_City;
                this.Job_State = estimate.Job_State;
                this.Job_Zip = estimate.Job_Zip;
                this.Job_County = estimate.Job_County;
                // Same conversion as Telephone1, applied to the second number.
                this.Telephone2 = JsonHelper.TelephoneToJson(estimate.Telephone2);
                this.JobNumber = estimate.JobNumber;
                this.Job_Type = estimate.Job_Type;
                this.Mat_Only = estimate.Mat_Only;
                this.Labor = estimate.Labor;
                this.MiscCharge = estimate.MiscCharge;
                this.CC_Tax = estimate.CC_Tax;
                this.MiscTax = estimate.MiscTax;
                this.Inv_Total = estimate.Inv_Total;
                this.Grand_Inv_Total = estimate.Grand_Inv_Total;

                this.Disc_Rate = estimate.Disc_Rate;
                this.Disc_Amt = estimate.Disc_Amt;
                this.Tot_FC_Charge = estimate.Tot_FC_Charge;
                this.FC_Current = estimate.FC_Current;
                this.Tot_Pay = estimate.Tot_Pay;
                this.Balance = estimate.Balance;
                this.Control_Num = estimate.Control_Num;
                this.Orig_Inv_Type = estimate.Orig_Inv_Type;
                this.PrevHead = estimate.PrevHead;
                this.NextHead = estimate.NextHead;
                this.Incl_CM = estimate.Incl_CM;
                this.Incl_Add_On = estimate.Incl_Add_On;
                this.Terms = estimate.Terms;
                this.Tax_Status = estimate.Tax_Status;
                this.PartialBill = estimate.PartialBill;
                this.OrigPBDate = estimate.OrigPBDate;
                this.PBDate = estimate.PBDate;
                this.PBSeqNum = estimate.PBSeqNum;
                this.PerRetainage = estimate.PerRetainage;
                this.RetainageTerms = estimate.RetainageTerms;
                this.RetainageBilled = estimate.RetainageBilled;
                this.InvPrtDate = estimate.InvPrtDate;
                this.TimesInvPrinted = estimate.TimesInvPrinted;
                this.Salesman1 = estimate.Salesman1;
                this.Salesman2 = estimate.Salesman2;
                this.Hold = estimate.Hold;
                this.MeasureDate = estimate.MeasureDate;
                this.LongPONum = estimate.LongPONum;
                this.TimeID = estimate.TimeID;
                this.Occupied = estimate.Occupied;
                this.SignatureLast = estimate.SignatureLast;
                this.Store = estimate.Store;
                this.Map = estimate.Map;
                this.Zone = estimate.Zone;
                this.SalesRepLocked = estimate.SalesRepLocked;
                this.Phase = estimate.Phase;
                this.Tract = estimate.Tract;
                this.Block = estimate.Block;
                this.Lot = estimate.Lot;
                this.Email = estimate.Email;
                this.AdSource = estimate.AdSource;
                this.TaxStatusLocked = estimate.TaxStatusLocked;
                this.OrderType = estimate.OrderType;
                this.ServiceType = estimate.ServiceType;
                this.ContractType = estimate.ContractType;
                this.ERRM = estimate.ERRM;
                this.Closed = estimate.Closed;
                this.AgeFrom = estimate.AgeFrom;
                this.Completed = estimate.Completed;
                this.DispMatOnly = estimate.DispMatOnly;
                this.DispLabor = estimate.DispLabor;
                this.DispMiscCharge = estimate.DispMiscCharge;
                this.BidProHeaderSeqNum = estimate.BidProHeaderSeqNum;
                this.OverHeadMarginPercent = estimate.OverHeadMarginPercent;
                this.OverHeadMarginBase = estimate.OverHeadMarginBase;
                this.TaxCode = estimate.TaxCode;
                this.CommSplitPerc = estimate.CommSplitPerc;
                this.ShipToLocked = estimate.ShipToLocked;
                this.Origin = estimate.Origin;
                this.SubQuote = estimate.SubQuote;
                this.Voided = estimate.Voided;
                this.Model = estimate.Model;
                this.OrigQuoteNum = estimate.OrigQuoteNum;
                this.CA_RecycleFee = estimate.CA_RecycleFee;
                this.SqYdCarpet = estimate.SqYdCarpet;
                this.ApplyCARecycleFee = estimate.ApplyCARecycleFee;
                this.Unit = estimate.Unit;
                this.Exported = estimate.Exported;
                this.LMSID = estimate.LMSID;
                this.InsertedBy = estimate.InsertedBy;
                // Audit fields are carried across like the rest, so JSON produced here includes
                // who inserted and who last changed the record, with their timestamps.
                this.InsertedDateTime = estimate.InsertedDateTime;
                this.LastChangedBy = estimate.LastChangedBy;
                this.LastChangedDateTime = estimate.LastChangedDateTime;
                this.LockTax = estimate.LockTax;
                this.PriceLevel = estimate.PriceLevel;
                this.Contact = estimate.Contact;
                this.TaxInclusive = estimate.TaxInclusive;
                this.InstallStore = estimate.InstallStore;
                this.InstallStoreLocked = estimate.InstallStoreLocked;
                this.APILock = estimate.APILock;
                this.CustSeqNum = estimate.CustSeqNum;
                this.HoldTypeSeqNum = estimate.HoldTypeSeqNum;
                this.TaxCertSeqNum = estimate.TaxCertSeqNum;
            }
        }

        /// <summary>
        /// Record key for the estimate. Json.NET sets it like any other property; a payload without
        /// it leaves 0, and GenerateModel then calls Estimate.Get(0).
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Inv_Num { get; set; }
        [JsonProperty]
        public string Inv_Type { get; set; }
        /// <summary>
        /// Date properties use the project's own Date type and are written and read through
        /// ZenlavoDateConverter, not Json.NET's default date handling. All ten Date fields must
        /// keep this converter so their JSON format matches.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Inv_Date { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Del_Date { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Prom_Date { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Due_Date { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Date_Paid { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DateEntered { get; set; }
        [JsonProperty]
        public string Cust_Name { get; set; }
        [JsonProperty]
        public string Cust_Addr1 { get; set; }
        [JsonProperty]
        public string Cust_Addr2 { get; set; }
        [JsonProperty]
        public string Cust_City { get; set; }
        [JsonProperty]
        public string Cust_State { get; set; }
        [JsonProperty]
        public string Cust_Zip { get; set; }
        [JsonProperty]
        public string Cust_County { get; set; }
        [JsonProperty]
        public string CustPONum { get; set; }
        /// <summary>
        /// Holds the string produced by JsonHelper.TelephoneToJson. GenerateModel passes it back
        /// through TelephoneFromJson, so clients should send it in that same form.
        /// </summary>
        [JsonProperty]
        public string Telephone1 { get; set; }
        [JsonProperty]
        public string Job_Name { get; set; }
        [JsonProperty]
        public string JobAddr1 { get; set; }
        [JsonProperty]
        public string JobAddr2 { get; set; }
        [JsonProperty]
        public string Job_City { get; set; }
        [JsonProperty]
        public string Job_State { get; set; }
        [JsonProperty]
        public string Job_Zip { get; set; }
        [JsonProperty]
        public string Job_County { get; set; }
        /// <summary>
        /// Second phone number, in the same string form as Telephone1.
        /// </summary>
        [JsonProperty]
        public string Telephone2 { get; set; }
        [JsonProperty]
        public string JobNumber { get; set; }
        [JsonProperty]
        public int Job_Type { get; set; }
        /// <summary>
        /// Amounts here and below are doubles, so a JSON value such as 19.99 is held as the nearest
        /// binary floating-point value rather than an exact decimal.
        /// </summary>
        [JsonProperty]
        public double Mat_Only { get; set; }
        [JsonProperty]
        public double Labor { get; set; }
        [JsonProperty]
        public double MiscCharge { get; set; }
        [JsonProperty]
        public double CC_Tax { get; set; }
        [JsonProperty]
        public double MiscTax { get; set; }
        [JsonProperty]
        public double Inv_Total { get; set; }
        [JsonProperty]
        public double Grand_Inv_Total { get; set; }
        [JsonProperty]
        public double Disc_Rate { get; set; }
        [JsonProperty]
        public double Disc_Amt { get; set; }
        [JsonProperty]
        public double Tot_FC_Charge { get; set; }
        [JsonProperty]
        public double FC_Current { get; set; }
        [JsonProperty]
        public double Tot_Pay { get; set; }
        [JsonProperty]
        public double Balance { get; set; }
        [JsonProperty]
        public string Control_Num { get; set; }
        [JsonProperty]
        public string Orig_Inv_Type { get; set; }
        /// <summary>
        /// PrevHead and NextHead are plain ints passed through unchanged; nothing in this class
        /// checks that they refer to existing records.
        /// </summary>
        [JsonProperty]
        public int PrevHead { get; set; }
        [JsonProperty]
        public int NextHead { get; set; }
        [JsonProperty]
        public int Incl_CM { get; set; }
        [JsonProperty]
        public int Incl_Add_On { get; set; }
        [JsonProperty]
        public string Terms { get; set; }
        [JsonProperty]
        public string Tax_Status { get; set; }
        [JsonProperty]
        public int PartialBill { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date OrigPBDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date PBDate { get; set; }
        [JsonProperty]
        public int PBSeqNum { get; set; }
        [JsonProperty]
        public double PerRetainage { get; set; }
        [JsonProperty]
        public int RetainageTerms { get; set; }
        [JsonProperty]
        public int RetainageBilled { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date InvPrtDate { get; set; }
        [JsonProperty]
        public int TimesInvPrinted { get; set; }
        [JsonProperty]
        public string Salesman1 { get; set; }
        [JsonProperty]
        public string Salesman2 { get; set; }
        [JsonProperty]
        public int Hold { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date MeasureDate { get; set; }
        [JsonProperty]
        public string LongPONum { get; set; }
        /// <summary>
        /// TimeID, Occupied and PriceLevel are bytes, so a JSON value must be a whole number from 0
        /// to 255 for Json.NET to read it into them.
        /// </summary>
        [JsonProperty]
        public byte TimeID { get; set; }
        [JsonProperty]
        public byte Occupied { get; set; }
        [JsonProperty]
        public string SignatureLast { get; set; }
        [JsonProperty]
        public int Store { get; set; }
        [JsonProperty]
        public string Map { get; set; }
        [JsonProperty]
        public string Zone { get; set; }
        [JsonProperty]
        public bool SalesRepLocked { get; set; }
        [JsonProperty]
        public string Phase { get; set; }
        [JsonProperty]
        public string Tract { get; set; }
        [JsonProperty]
        public string Block { get; set; }
        [JsonProperty]
        public string Lot { get; set; }
        [JsonProperty]
        public string Email { get; set; }
        [JsonProperty]
        public int AdSource { get; set; }
        [JsonProperty]
        public bool TaxStatusLocked { get; set; }
        [JsonProperty]
        public int OrderType { get; set; }
        [JsonProperty]
        public int ServiceType { get; set; }
        [JsonProperty]
        public int ContractType { get; set; }
        [JsonProperty]
        public bool ERRM { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Closed { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date AgeFrom { get; set; }
        /// <summary>
        /// Completed is a string, unlike the Date-typed Closed above, and is copied as text with no
        /// conversion in both directions.
        /// </summary>
        [JsonProperty]
        public string Completed { get; set; }
        [JsonProperty]
        public double DispMatOnly { get; set; }
        [JsonProperty]
        public double DispLabor { get; set; }
        [JsonProperty]
        public double DispMiscCharge { get; set; }
        [JsonProperty]
        public int BidProHeaderSeqNum { get; set; }
        [JsonProperty]
        public double OverHeadMarginPercent { get; set; }
        [JsonProperty]
        public string OverHeadMarginBase { get; set; }
        [JsonProperty]
        public string TaxCode { get; set; }
        [JsonProperty]
        public double CommSplitPerc { get; set; }
        [JsonProperty]
        public bool ShipToLocked { get; set; }
        [JsonProperty]
        public int Origin { get; set; }
        [JsonProperty]
        public bool SubQuote { get; set; }
        [JsonProperty]
        public bool Voided { get; set; }
        /// <summary>
        /// This string property shares its name with nothing in GenerateModel's logic; it is copied
        /// both ways like any other text field.
        /// </summary>
        [JsonProperty]
        public string Model { get; set; }
        [JsonProperty]
        public string OrigQuoteNum { get; set; }
        [JsonProperty]
        public double CA_RecycleFee { get; set; }
        [JsonProperty]
        public double SqYdCarpet { get; set; }
        [JsonProperty]
        public bool ApplyCARecycleFee { get; set; }
        [JsonProperty]
        public string Unit { get; set; }
        [JsonProperty]
        public bool Exported { get; set; }
        [JsonProperty]
        public string LMSID { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// This is a plain DateTime? with no converter, so Json.NET's default date format applies
        /// here. It can differ from the format ZenlavoDateConverter produces for the Date fields.
        /// </summary>
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// Like InsertedDateTime, this is a plain nullable DateTime left to Json.NET's default date
        /// handling; a null in the JSON keeps it null.
        /// </summary>
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        public bool LockTax { get; set; }
        [JsonProperty]
        public byte PriceLevel { get; set; }
        [JsonProperty]
        public string Contact { get; set; }
        [JsonProperty]
        public bool TaxInclusive { get; set; }
        [JsonProperty]
        public int InstallStore { get; set; }
        [JsonProperty]
        public bool InstallStoreLocked { get; set; }
        [JsonProperty]
        public string APILock { get; set; }
        /// <summary>
        /// CustSeqNum, HoldTypeSeqNum and TaxCertSeqNum are ints copied as given; 0 is both their
        /// default and the value a payload that omits them passes on to the Estimate.
        /// </summary>
        [JsonProperty]
        public int CustSeqNum { get; set; }
        [JsonProperty]
        public int HoldTypeSeqNum { get; set; }
        [JsonProperty]
        public int TaxCertSeqNum { get; set; }

        /// <summary>
        /// Turns this JSON object back into an Estimate. It first asks Estimate.Get for the record
        /// with this SeqNum and reuses it when found, otherwise it starts from a new Estimate.
        /// Every property is then overwritten, not merged. A property missing from the JSON still
        /// holds its constructor default, so a payload holding only SeqNum 42 and Cust_Name would
        /// set Inv_Num, the other strings and all amounts on estimate 42 to empty or zero.
        /// </summary>
        public Zenlavo.Model.Common.Estimate GenerateModel()
        {
            // A null result from Get is the only signal for a new record. The new Estimate still
            // gets this SeqNum assigned below, so a client-supplied number that matches no record
            // is carried onto the new object.
            Zenlavo.Model.Common.Estimate model = Zenlavo.Model.Common.Estimate.Get(this.SeqNum); if (model == null) { model = new Zenlavo.Model.Common.Estimate(); }

            {
                // Assigning SeqNum leaves a loaded record's key unchanged but sets the key on a
                // newly created one.
                model.SeqNum = this.SeqNum;
                model.Inv_Num = this.Inv_Num;
                model.Inv_Type = this.Inv_Type;
                model.Inv_Date = this.Inv_Date;
                model.Del_Date = this.Del_Date;
                model.Prom_Date = this.Prom_Date;
                model.Due_Date = this.Due_Date;
                model.Date_Paid = this.Date_Paid;
                model.DateEntered = this.DateEntered;
                model.Cust_Name = this.Cust_Name;
                model.Cust_Addr1 = this.Cust_Addr1;
                model.Cust_Addr2 = this.Cust_Addr2;
                model.Cust_City = this.Cust_City;
                model.Cust_State = this.Cust_State;
                model.Cust_Zip = this.Cust_Zip;
                model.Cust_County = this.Cust_County;
                model.CustPONum = this.CustPONum;
                // Inverse of the TelephoneToJson call in the constructor.
                model.Telephone1 = JsonHelper.TelephoneFromJson(this.Telephone1);
                model.Job_Name = this.Job_Name;
                model.JobAddr1 = this.JobAddr1;
                model.JobAddr2 = this.JobAddr2;
                model.Job_City = this.Job_City;
                model.Job_State = this.Job_State;
                model.Job_Zip = this.Job_Zip;
                model.Job_County = this.Job_County;
                model.Telephone2 = JsonHelper.TelephoneFromJson(this.Telephone2);
                model.JobNumber = this.JobNumber;
                model.Job_Type = this.Job_Type;
                model.Mat_Only = this.Mat_Only;
                model.Labor = this.Labor;
                model.MiscCharge = this.MiscCharge;
                model.CC_Tax = this.CC_Tax;
                model.MiscTax = this.MiscTax;
                model.Inv_Total = this.Inv_Total;
                model.Grand_Inv_Total = this.Grand_Inv_Total;

                model.Disc_Rate = this.Disc_Rate;
                model.Disc_Amt = this.Disc_Amt;
                model.Tot_FC_Charge = this.Tot_FC_Charge;
                model.FC_Current = this.FC_Current;
                model.Tot_Pay = this.Tot_Pay;
                model.Balance = this.Balance;
                model.Control_Num = this.Control_Num;
                model.Orig_Inv_Type = this.Orig_Inv_Type;
                model.PrevHead = this.PrevHead;
                model.NextHead = this.NextHead;
                model.Incl_CM = this.Incl_CM;
                model.Incl_Add_On = this.Incl_Add_On;
                model.Terms = this.Terms;
                model.Tax_Status = this.Tax_Status;
                model.PartialBill = this.PartialBill;
                model.OrigPBDate = this.OrigPBDate;
                model.PBDate = this.PBDate;
                model.PBSeqNum = this.PBSeqNum;
                model.PerRetainage = this.PerRetainage;
                model.RetainageTerms = this.RetainageTerms;
                model.RetainageBilled = this.RetainageBilled;
                model.InvPrtDate = this.InvPrtDate;
                model.TimesInvPrinted = this.TimesInvPrinted;
                model.Salesman1 = this.Salesman1;
                model.Salesman2 = this.Salesman2;
                model.Hold = this.Hold;
                model.MeasureDate = this.MeasureDate;
                model.LongPONum = this.LongPONum;
                model.TimeID = this.TimeID;
                model.Occupied = this.Occupied;
                model.SignatureLast = this.SignatureLast;
                model.Store = this.Store;
                model.Map = this.Map;
                model.Zone = this.Zone;
                model.SalesRepLocked = this.SalesRepLocked;
                model.Phase = this.Phase;
                model.Tract = this.Tract;
                model.Block = this.Block;
                model.Lot = this.Lot;
                model.Email = this.Email;
                model.AdSource = this.AdSource;
                model.TaxStatusLocked = this.TaxStatusLocked;
                model.OrderType = this.OrderType;
                model.ServiceType = this.ServiceType;
                model.ContractType = this.ContractType;
                model.ERRM = this.ERRM;
                model.Closed = this.Closed;
                model.AgeFrom = this.AgeFrom;
                model.Completed = this.Completed;
                model.DispMatOnly = this.DispMatOnly;
                model.DispLabor = this.DispLabor;
                model.DispMiscCharge = this.DispMiscCharge;
                model.BidProHeaderSeqNum = this.BidProHeaderSeqNum;
                model.OverHeadMarginPercent = this.OverHeadMarginPercent;
                model.OverHeadMarginBase = this.OverHeadMarginBase;
                model.TaxCode = this.TaxCode;
                model.CommSplitPerc = this.CommSplitPerc;
                model.ShipToLocked = this.ShipToLocked;
                model.Origin = this.Origin;
                model.SubQuote = this.SubQuote;
                model.Voided = this.Voided;
                model.Model = this.Model;
                model.OrigQuoteNum = this.OrigQuoteNum;
                model.CA_RecycleFee = this.CA_RecycleFee;
                model.SqYdCarpet = this.SqYdCarpet;
                model.ApplyCARecycleFee = this.ApplyCARecycleFee;
                model.Unit = this.Unit;
                model.Exported = this.Exported;
                model.LMSID = this.LMSID;
                model.InsertedBy = this.InsertedBy;
                // Audit values come from the JSON like any other field. Whatever names and
                // timestamps the payload holds are written onto the Estimate, or null when the
                // payload omits them.
                model.InsertedDateTime = this.InsertedDateTime;
                model.LastChangedBy = this.LastChangedBy;
                model.LastChangedDateTime = this.LastChangedDateTime;
                model.LockTax = this.LockTax;
                model.PriceLevel = this.PriceLevel;
                model.Contact = this.Contact;
                model.TaxInclusive = this.TaxInclusive;
                model.InstallStore = this.InstallStore;
                model.InstallStoreLocked = this.InstallStoreLocked;
                model.APILock = this.APILock;
                model.CustSeqNum = this.CustSeqNum;
                model.HoldTypeSeqNum = this.HoldTypeSeqNum;
                model.TaxCertSeqNum = this.TaxCertSeqNum;
            }

            // Nothing is saved in this method; the caller receives the loaded or new Estimate with
            // every property applied.
            return model;
        }


        /// <summary>
        /// Returns a fixed type name rather than any field values, so logging an instance shows no
        /// record detail.
        /// </summary>
        public override string ToString()
        {
            return "EstimateJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match, whatever their other properties
        /// hold. Two objects built from a null estimate or from JSON without a SeqNum both have 0,
        /// so they compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EstimateJsonModel && ((EstimateJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone, so objects that Equals treats as equal share a hash code; a HashSet
        /// or Dictionary of these objects keeps one entry per SeqNum.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Maps a list of Estimates to JSON models, keeping their order. A null list yields an
        /// empty list, never null.
        /// </summary>
        public static List<EstimateJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Estimate> models)
        {
            List<EstimateJsonModel> jsonModels = new List<EstimateJsonModel>();
            if (models != null)
            {
                foreach (var dbModel in models)
                {
                    // A null entry is not skipped; the constructor turns it into a default object
                    // with SeqNum 0, so the output has as many items as the input.
                    jsonModels.Add(new EstimateJsonModel(dbModel));
                }
            }
            return jsonModels;
        }
    }
}
