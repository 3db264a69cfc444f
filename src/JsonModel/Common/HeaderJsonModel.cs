/*
 * Converts a header record between the application's Header model and a flat object that
 * Newtonsoft.Json reads and writes. Outbound, the public constructor copies each Header value onto
 * a property of the same name, and ToJsonModel does this for a whole list. Inbound, Newtonsoft
 * builds an instance through the private constructor and fills the properties from JSON.
 * GenerateModel then copies them back onto a Header that is either loaded by SeqNum or newly made.
 * SeqNum is the shared key: it picks the stored record in GenerateModel and alone decides equality
 * and hashing. The two telephone fields pass through JsonHelper in both directions, and the Date
 * fields pass through ZenlavoDateConverter.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JsonObject is given no member-serialization argument, and each JsonProperty is given no
    /// name, so every JSON key is exactly the property name. Renaming a property therefore renames
    /// the key that clients send and receive.
    /// </summary>
    [JsonObject]
    public class HeaderJsonModel
    {
        //Default constructor.  Initializes fields to their default ZENLAVO values.
        [JsonConstructor]
        private HeaderJsonModel()
        {
            // JsonConstructor lets Newtonsoft call this private constructor, after which it sets
            // only the properties present in the JSON. A property left out of the input keeps the
            // value set here: an empty string, zero, false or a null Date. A string sent as JSON
            // null is set to null instead. The public constructor runs this first too, so every
            // path starts from these values.
            SeqNum = 0;
            Inv_Num = "";
            Inv_Type = "";
            // Date properties start as null rather than any default Date, so a header with no date
            // of a given kind carries null through both directions.
            Inv_Date = null;
            Del_Date = null;
            Prom_Date = null;
            Due_Date = null;
            Date_Paid = null;
            DateEntered = null;
            Cust_Name = "";
            Cust_Addr1 = "";
            Cust_Addr2 = "";
            Cust_City = "";
            Cust_State = "";
            Cust_Zip = "";
            Cust_County = "";
            CustPONum = "";
            Telephone1 = "";
            Job_Name = "";
            JobAddr1 = "";
            JobAddr2 = "";
            Job_City = "";
            Job_State = "";
            Job_Zip = "";
            Job_County = "";
            Telephone2 = "";
            JobNumber = "";
            Job_Type = 0;
            Mat_Only = 0;
            Labor = 0;
            MiscCharge = 0;
            CC_Tax = 0;
            MiscTax = 0;
            Inv_Total = 0;
            Grand_Inv_Total = 0;
            Disc_Rate = 0;
            Disc_Amt = 0;
            Tot_FC_Charge = 0;
            FC_Current = 0;
            Tot_Pay = 0;
            Balance = 0;
            Control_Num = "";
            Orig_Inv_Type = "";
            PrevHead = 0;
            NextHead = 0;
            Incl_CM = 0;
            Incl_Add_On = 0;
            Terms = "";
            Tax_Status = "";
            PartialBill = 0;
            OrigPBDate = null;
            PBDate = null;
            PBSeqNum = 0;
            PerRetainage = 0;
            RetainageTerms = 0;
            RetainageBilled = 0;
            InvPrtDate = null;
            TimesInvPrinted = 0;
            Salesman1 = "";
            Salesman2 = "";
            Hold = 0;
            MeasureDate = null;
            LongPONum = "";
            TimeID = 0;
            Occupied = 0;
            SignatureLast = "";
            Store = 0;
            Map = "";
            Zone = "";
            SalesRepLocked = false;
            Phase = "";
            Tract = "";
            Block = "";
            Lot = "";
            Email = "";
            AdSource = 0;
            TaxStatusLocked = false;
            OrderType = 0;
            ServiceType = 0;
            ContractType = 0;
            ERRM = false;
            Closed = null;
            AgeFrom = null;
            Completed = "";
            DispMatOnly = 0;
            DispLabor = 0;
            DispMiscCharge = 0;
            BidProHeaderSeqNum = 0;
            OverHeadMarginPercent = 0;
            OverHeadMarginBase = "";
            InsertedBy = "";
            // The two audit timestamps are nullable DateTime, so they also start empty rather than
            // at DateTime.MinValue.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            TaxCode = "";
            CommSplitPerc = 0;
            ShipToLocked = false;
            Origin = 0;
            SubQuote = false;
            Voided = false;
            Model = "";
            OrigQuoteNum = "";
            CA_RecycleFee = 0;
            SqYdCarpet = 0;
            ApplyCARecycleFee = false;
            Unit = "";
            Exported = false;
            LMSID = "";
            LockTax = false;
            PriceLevel = 0;
            Contact = "";
            TaxInclusive = false;
            InstallStore = 0;
            InstallStoreLocked = false;
            APILock = "";
            CustSeqNum = 0;
            HoldTypeSeqNum = 0;
            TaxCertSeqNum = 0;
        }

        //Initializer constructor.  Copies field values from a Model instance.
        public HeaderJsonModel(Zenlavo.Model.Common.Header header) : this()
        {
            // A null header skips all copying and leaves the defaults from this(). A Header whose
            // own strings are null overwrites the empty-string defaults with null, so those
            // defaults hold only for a null header or for properties missing from incoming JSON.
            if (header != null)
            {
                SeqNum = header.SeqNum;
                Inv_Num = header.Inv_Num;
                Inv_Type = header.Inv_Type;
                Inv_Date = header.Inv_Date;
                Del_Date = header.Del_Date;
                Prom_Date = header.Prom_Date;
                Due_Date = header.Due_Date;
                Date_Paid = header.Date_Paid;
                DateEntered = header.DateEntered;
                Cust_Name = header.Cust_Name;
                Cust_Addr1 = header.Cust_Addr1;
                Cust_Addr2 = header.Cust_Addr2;
                Cust_City = header.Cust_City;
                Cust_State = header.Cust_State;
                Cust_Zip = header.Cust_Zip;
                Cust_County = header.Cust_County;
                CustPONum = header.CustPONum;
                // The telephone values are not copied as they are but converted by
                // JsonHelper.TelephoneToJson. GenerateModel reverses this with TelephoneFromJson,
                // so any change to the JSON form in one must be matched in the other for a header
                // to read back what it wrote.
                Telephone1 = JsonHelper.TelephoneToJson(header.Telephone1);
                Job_Name = header.Job_Name;
                JobAddr1 = header.JobAddr1;
                JobAddr2 = header.JobAddr2;
                Job_City = header.Job_City;
                Job_State = header.Job_State;
                Job_Zip = header.Job_Zip;
                Job_County = header.Job_County;
                // Telephone1 and Telephone2 are the only values in this constructor that are
                // transformed; every other property is copied directly.
                Telephone2 = JsonHelper.TelephoneToJson(header.Telephone2);
                JobNumber = header.JobNumber;
                Job_Type = header.Job_Type;
                Mat_Only = header.Mat_Only;
                Labor = header.Labor;
                MiscCharge = header.MiscCharge;
                CC_Tax = header.CC_Tax;
                MiscTax = header.MiscTax;
                Inv_Total = header.Inv_Total;
                Grand_Inv_Total = header.Grand_Inv_Total;
                Disc_Rate = header.Disc_Rate;
                Disc_Amt = header.Disc_Amt;
                Tot_FC_Charge = header.Tot_FC_Charge;
                FC_Current = header.FC_Current;
                Tot_Pay = header.Tot_Pay;
                Balance = header.Balance;
                Control_Num = header.Control_Num;
                Orig_Inv_Type = header.Orig_Inv_Type;
                PrevHead = header.PrevHead;
                NextHead = header.NextHead;
                Incl_CM = header.Incl_CM;
                Incl_Add_On = header.Incl_Add_On;
                Terms = header.Terms;
                Tax_Status = header.Tax_Status;
                PartialBill = header.PartialBill;
                OrigPBDate = header.OrigPBDate;
                PBDate = header.PBDate;
                PBSeqNum = header.PBSeqNum;
                PerRetainage = header.PerRetainage;
                RetainageTerms = header.RetainageTerms;
                RetainageBilled = header.RetainageBilled;
                InvPrtDate = header.InvPrtDate;
                TimesInvPrinted = header.TimesInvPrinted;
                Salesman1 = header.Salesman1;
                Salesman2 = header.Salesman2;
                Hold = header.Hold;
                MeasureDate = header.MeasureDate;
                LongPONum = header.LongPONum;
                TimeID = header.TimeID;
                Occupied = header.Occupied;
                SignatureLast = header.SignatureLast;
                Store = header.Store;
                Map = header.Map;
                Zone = header.Zone;
                SalesRepLocked = header.SalesRepLocked;
                Phase = header.Phase;
                Tract = header.Tract;
                Block = header.Block;
                Lot = header.Lot;
                Email = header.Email;
                AdSource = header.AdSource;
                TaxStatusLocked = header.TaxStatusLocked;
                OrderType = header.OrderType;
                ServiceType = header.ServiceType;
                ContractType = header.ContractType;
                ERRM = header.ERRM;
                Closed = header.Closed;
                AgeFrom = header.AgeFrom;
                Completed = header.Completed;
                DispMatOnly = header.DispMatOnly;
                DispLabor = header.DispLabor;
                DispMiscCharge = header.DispMiscCharge;
                BidProHeaderSeqNum = header.BidProHeaderSeqNum;
                OverHeadMarginPercent = header.OverHeadMarginPercent;
                OverHeadMarginBase = header.OverHeadMarginBase;
                InsertedBy = header.InsertedBy;
                InsertedDateTime = header.InsertedDateTime;
                LastChangedBy = header.LastChangedBy;
                LastChangedDateTime = header.LastChangedDateTime;
                TaxCode = header.TaxCode;
                CommSplitPerc = header.CommSplitPerc;
                ShipToLocked = header.ShipToLocked;
                Origin = header.Origin;
                SubQuote = header.SubQuote;
                Voided = header.Voided;
                Model = header.Model;
                OrigQuoteNum = header.OrigQuoteNum;
                CA_RecycleFee = header.CA_RecycleFee;
                SqYdCarpet = header.SqYdCarpet;
                ApplyCARecycleFee = header.ApplyCARecycleFee;
                Unit = header.Unit;
                Exported = header.Exported;
                LMSID = header.LMSID;
                LockTax = header.LockTax;
                PriceLevel = header.PriceLevel;
                Contact = header.Contact;
                TaxInclusive = header.TaxInclusive;
                InstallStore = header.InstallStore;
                InstallStoreLocked = header.InstallStoreLocked;
                APILock = header.APILock;
                CustSeqNum = header.CustSeqNum;
                HoldTypeSeqNum = header.HoldTypeSeqNum;
                TaxCertSeqNum = header.TaxCertSeqNum;
            }
        }

        /// <summary>
        /// SeqNum is the identity that Equals, GetHashCode and the lookup in GenerateModel all rely
        /// on. Its default of 0 is what an instance carries when neither the JSON nor a Header
        /// supplied one.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Inv_Num { get; set; }

        [JsonProperty]
        public string Inv_Type { get; set; }

        /// <summary>
        /// Header dates use the application's Date type and need ZenlavoDateConverter to read and
        /// write them; removing the converter changes the JSON shape of every date field that
        /// carries it.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Inv_Date { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Del_Date { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Prom_Date { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Due_Date { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date_Paid { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEntered { get; set; }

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

        [JsonProperty]
        public string Telephone2 { get; set; }

        [JsonProperty]
        public string JobNumber { get; set; }

        [JsonProperty]
        public int Job_Type { get; set; }

        /// <summary>
        /// The monetary values from Mat_Only through Balance are doubles copied with no rounding.
        /// The JSON therefore carries whatever binary value the model holds; for example, a model
        /// sum of 0.1 + 0.2 is written as 0.30000000000000004.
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

        /// <summary>
        /// No code here ties Disc_Amt to Disc_Rate, or Balance to the totals and payments. Each
        /// value is copied on its own, so JSON can supply any combination and GenerateModel passes
        /// it on unchanged.
        /// </summary>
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
        /// PrevHead and NextHead are plain integers copied both ways with no check that a header
        /// with that number exists.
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

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrigPBDate { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PBDate { get; set; }

        [JsonProperty]
        public int PBSeqNum { get; set; }

        [JsonProperty]
        public double PerRetainage { get; set; }

        [JsonProperty]
        public int RetainageTerms { get; set; }

        [JsonProperty]
        public int RetainageBilled { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvPrtDate { get; set; }

        [JsonProperty]
        public int TimesInvPrinted { get; set; }

        [JsonProperty]
        public string Salesman1 { get; set; }

        [JsonProperty]
        public string Salesman2 { get; set; }

        [JsonProperty]
        public int Hold { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date MeasureDate { get; set; }

        [JsonProperty]
        public string LongPONum { get; set; }

        /// <summary>
        /// TimeID is a byte, so an incoming JSON number must lie between 0 and 255. A value such as
        /// 300 makes deserialization fail rather than being clipped.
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
        public string Email{ get; set; }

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

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Closed { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date AgeFrom { get; set; }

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

        /// <summary>
        /// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime are assigned from
        /// JSON in GenerateModel like any other field. Whatever the client sends therefore replaces
        /// the loaded record's values, and nothing in this class stamps them.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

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
        public bool LockTax { get; set; }

        /// <summary>
        /// PriceLevel is a byte and has the same 0 to 255 limit on input as TimeID and Occupied.
        /// </summary>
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

        /// <summary>
        /// APILock is copied as a plain string in both directions, and this class applies no lock
        /// logic of its own.
        /// </summary>
        [JsonProperty]
        public string APILock { get; set; }

        [JsonProperty]
        public int CustSeqNum { get; set; }

        [JsonProperty]
        public int HoldTypeSeqNum { get; set; }

        [JsonProperty]
        public int TaxCertSeqNum { get; set; }

        //Creates a Model instance, starting from the existing record in the database if there is one.
        public Zenlavo.Model.Common.Header GenerateModel()
        {
            // GenerateModel must call Get before the assignments below, so that they land on the
            // stored record when one exists. The method only builds and returns the Header; it
            // saves nothing itself.
            Zenlavo.Model.Common.Header header;

            // The lookup uses whatever SeqNum the JSON supplied, or 0 if the JSON omitted it.
            header = Zenlavo.Model.Common.Header.Get(SeqNum);
            // When Get returns null, a fresh Header is made and then filled with the same
            // assignments below.
            if (header == null)
            {
                header = new Zenlavo.Model.Common.Header();
            }

            // Every property listed here is overwritten, including with the constructor defaults
            // when the JSON omitted it. For example, JSON holding only SeqNum 42 and Inv_Num
            // yields record 42 with Cust_Name set to "" and Labor set to 0. Assigning SeqNum makes
            // a newly created Header carry the requested number.
            header.SeqNum = SeqNum;
            header.Inv_Num = Inv_Num;
            header.Inv_Type = Inv_Type;
            header.Inv_Date = Inv_Date;
            header.Del_Date = Del_Date;
            header.Prom_Date = Prom_Date;
            header.Due_Date = Due_Date;
            header.Date_Paid = Date_Paid;
            header.DateEntered = DateEntered;
            header.Cust_Name = Cust_Name;
            header.Cust_Addr1 = Cust_Addr1;
            header.Cust_Addr2 = Cust_Addr2;
            header.Cust_City = Cust_City;
            header.Cust_State = Cust_State;
            header.Cust_Zip = Cust_Zip;
            header.Cust_County = Cust_County;
            header.CustPONum = CustPONum;
            // TelephoneFromJson reverses the TelephoneToJson conversion used in the constructor.
            header.Telephone1 = JsonHelper.TelephoneFromJson(Telephone1);
            header.Job_Name = Job_Name;
            header.JobAddr1 = JobAddr1;
            header.JobAddr2 = JobAddr2;
            header.Job_City = Job_City;
            header.Job_State = Job_State;
            header.Job_Zip = Job_Zip;
            header.Job_County = Job_County;
            header.Telephone2 = JsonHelper.TelephoneFromJson(Telephone2);
            header.JobNumber = JobNumber;
            header.Job_Type = Job_Type;
            header.Mat_Only = Mat_Only;
            header.Labor = Labor;
            header.MiscCharge = MiscCharge;
            header.CC_Tax = CC_Tax;
            header.MiscTax = MiscTax;
            header.Inv_Total = Inv_Total;
            header.Grand_Inv_Total = Grand_Inv_Total;
            header.Disc_Rate = Disc_Rate;
            header.Disc_Amt = Disc_Amt;
            header.Tot_FC_Charge = Tot_FC_Charge;
            header.FC_Current = FC_Current;
            header.Tot_Pay = Tot_Pay;
            header.Balance = Balance;
            header.Control_Num = Control_Num;
            header.Orig_Inv_Type = Orig_Inv_Type;
            header.PrevHead = PrevHead;
            header.NextHead = NextHead;
            header.Incl_CM = Incl_CM;
            header.Incl_Add_On = Incl_Add_On;
            header.Terms = Terms;
            header.Tax_Status = Tax_Status;
            header.PartialBill = PartialBill;
            header.OrigPBDate = OrigPBDate;
            header.PBDate = PBDate;
            header.PBSeqNum = PBSeqNum;
            header.PerRetainage = PerRetainage;
            header.RetainageTerms = RetainageTerms;
            header.RetainageBilled = RetainageBilled;
            header.InvPrtDate = InvPrtDate;
            header.TimesInvPrinted = TimesInvPrinted;
            header.Salesman1 = Salesman1;
            header.Salesman2 = Salesman2;
            header.Hold = Hold;
            header.MeasureDate = MeasureDate;
            header.LongPONum = LongPONum;
            header.TimeID = TimeID;
            header.Occupied = Occupied;
            header.SignatureLast = SignatureLast;
            header.Store = Store;
            header.Map = Map;
            header.Zone = Zone;
            header.SalesRepLocked = SalesRepLocked;
            header.Phase = Phase;
            header.Tract = Tract;
            header.Block = Block;
            header.Lot = Lot;
            header.Email = Email;
            header.AdSource = AdSource;
            header.TaxStatusLocked = TaxStatusLocked;
            header.OrderType = OrderType;
            header.ServiceType = ServiceType;
            header.ContractType = ContractType;
            header.ERRM = ERRM;
            header.Closed = Closed;
            header.AgeFrom = AgeFrom;
            header.Completed = Completed;
            header.DispMatOnly = DispMatOnly;
            header.DispLabor = DispLabor;
            header.DispMiscCharge = DispMiscCharge;
            header.BidProHeaderSeqNum = BidProHeaderSeqNum;
            header.OverHeadMarginPercent = OverHeadMarginPercent;
            header.OverHeadMarginBase = OverHeadMarginBase;
            header.InsertedBy = InsertedBy;
            // InsertedDateTime and LastChangedDateTime are plain nullable DateTime values, not
            // Date, so they are serialized by Newtonsoft's own date handling rather than
            // ZenlavoDateConverter.
            header.InsertedDateTime = InsertedDateTime;
            header.LastChangedBy = LastChangedBy;
            header.LastChangedDateTime = LastChangedDateTime;
            header.TaxCode = TaxCode;
            header.CommSplitPerc = CommSplitPerc;
            header.ShipToLocked = ShipToLocked;
            header.Origin = Origin;
            header.SubQuote = SubQuote;
            header.Voided = Voided;
            header.Model = Model;
            header.OrigQuoteNum = OrigQuoteNum;
            header.CA_RecycleFee = CA_RecycleFee;
            header.SqYdCarpet = SqYdCarpet;
            header.ApplyCARecycleFee = ApplyCARecycleFee;
            header.Unit = Unit;
            header.Exported = Exported;
            header.LMSID = LMSID;
            header.LockTax = LockTax;
            header.PriceLevel = PriceLevel;
            header.Contact = Contact;
            header.TaxInclusive = TaxInclusive;
            header.InstallStore = InstallStore;
            header.InstallStoreLocked = InstallStoreLocked;
            header.APILock = APILock;
            header.CustSeqNum = CustSeqNum;
            header.HoldTypeSeqNum = HoldTypeSeqNum;
            header.TaxCertSeqNum = TaxCertSeqNum;

            // When a record was found, this is the same object Get returned, now changed. Any
            // Header member not assigned above keeps its loaded value.
            return header;
        }

        //Application-defined display string representation of this object.
        public override string ToString()
        {
            // The string is a constant with no field values, so every instance prints the same;
            // use SeqNum to tell instances apart in logs.
            return "HeaderJsonModel";
        }

        //Test two objects for equality
        public override bool Equals(object obj)
        {
            // Equality depends on SeqNum alone, and null or any other type compares false. Two
            // instances with SeqNum 42 but different Cust_Name values are equal. Two freshly
            // deserialized instances that both omitted SeqNum are also equal, since both hold 0.
            return ((obj != null) && (obj is HeaderJsonModel) && (((HeaderJsonModel)obj).SeqNum == this.SeqNum));
        }

        //Returns the hash code.
        public override int GetHashCode()
        {
            // The hash comes from SeqNum to match Equals. Changing SeqNum while an instance is a
            // key in a Dictionary or a member of a HashSet leaves it stored under its old hash, so
            // lookups for it then miss.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts a list of Header models to JSON models. A null list gives an empty list rather
        /// than null, and the order of the input is kept.
        /// </summary>
        public static List<HeaderJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Header> models)
        {
            List<HeaderJsonModel> jsonModels = new List<HeaderJsonModel>();

            if(models != null)
            {
                foreach(Zenlavo.Model.Common.Header m in models)
                {
                    // Each element goes through the public constructor, so a null element becomes
                    // a default instance rather than throwing. For example, a list holding a
                    // Header with SeqNum 5 followed by null yields two models, the second with
                    // SeqNum 0 and empty strings.
                    jsonModels.Add(new HeaderJsonModel(m));
                }
            }

            return jsonModels;
        }
    }
}
