/*
 * Carries one JeHdrWin record to and from JSON through Newtonsoft.Json, as a flat set of
 * properties with the same names as the record's. The constructor that takes a JeHdrWin copies
 * every listed value into the model. GenerateModel copies them back onto a JeHdrWin looked up by
 * SeqNum. Along both paths the seven phone and fax fields pass through the JsonHelper telephone
 * pair, and the six Date fields use ZenlavoDateConverter. Equality and hashing use only SeqNum.
 * ToJsonModel converts a whole list in one call.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every property is marked JsonProperty, so each one is written and read under its own C#
    /// name. Renaming a property changes the JSON key, and older payloads with the old key would no
    /// longer bind to it.
    /// </summary>
    [JsonObject]
    public class JeHdrWinJsonModel
    {

        /// <summary>
        /// Newtonsoft calls this private constructor when it deserializes. It runs before any JSON
        /// value is applied, so a property missing from the payload keeps the default set here
        /// rather than the CLR default. For example, an absent CustName stays "" instead of null.
        /// </summary>
        [JsonConstructor]
        private JeHdrWinJsonModel()
        {
            // Strings start empty, numbers start at zero, and flags start false. Date fields start
            // null, so an estimate without a date is written with whatever ZenlavoDateConverter
            // emits for null.
            EstNum = "";
            SubNum = 0;
            EstDate = null;
            CustName = "";
            CustAddr1 = "";
            CustAddr2 = "";
            CustCity = "";
            CustState = "";
            CustZip = "";
            CustCnty = "";
            ProjName = "";
            ProjAddr1 = "";
            ProjAddr2 = "";
            ProjCity = "";
            ProjSt = "";
            ProjZip = "";
            ProjCnty = "";
            Model = "";
            Telephone = "";
            SalesPer1 = "";
            SalesPer2 = "";
            JobNumber = "";
            Material = 0.0;
            InstService = 0.0;
            SalesTax = 0.0;
            EstTotal = 0.0;
            EstGp = 0.0;
            GrsProfitPct1 = 0.0;
            GrsProfitPct2 = 0.0;
            GrsProfitPct3 = 0.0;
            GrsProfitSelFlag = 0;
            MiscCharge = 0.0;
            MiscTax = 0.0;
            ChangeFlag = false;
            Template = false;
            HeaSeqNum = 0;
            DateExp = null;
            EstCost = 0.0;
            EstStartDate = null;
            EstCompDate = null;
            JobSuper = "";
            SuperPhone = "";
            Locked = false;
            TemplateNum = "";
            TemplateSubNum = 0;
            Date_Entered = null;
            Cust_Fax = "";
            Cust_Email_Address = "";
            Cust_Tax_Exempt = false;
            Cust_SeqNumber = 0;
            Cust_Terms = "";
            Cust_Tax_Status = "";
            Cust_Disc_Rate = 0.0;
            Cust_Disc_Amt = 0.0;
            Job_Telephone1 = "";
            Job_Fax = "";
            Job_Email_Address = "";
            CustShipSeqNum = 0;
            Job_Super_Fax = "";
            Job_Super_Email_Address = "";
            Job_Type = 0;
            MeasureDate = null;
            LongPONum = "";
            Is_Being_Tracked = false;
            Number_Times_Exported = 0;
            Estimate_Sequence_Number = 0;
            PostedByProgram = "";
            User1 = "";
            User2 = "";
            Version_Number = "";
            OverageName = "";
            OverageAddr1 = "";
            OverageAddr2 = "";
            OverageCity = "";
            OverageState = "";
            OverageZip = "";
            OverageCounty = "";
            Terms = "";
            Reserved = "";
            // For the nullable doubles, default is null, not 0.0. An object built without a source
            // serializes these two as null, while the non-nullable OverheadPercent serializes as
            // 0.
            OverheadMarginPercent = default;
            OverheadMargin = default;
            // OverheadMarginType is the only string set to null instead of "". A maintainer who
            // normalizes the other strings should decide separately whether this one should change
            // too.
            OverheadMarginType = null;
            Store_Loc = 0;
            SeqNum = 0;
            CutsAllowed = 0;
            OverheadFixed = false;
            OverheadPercent = 0.0;
            CustTelephone2 = "";
            WebPublished = false;
            MiscGSTIncl = 0.0;
            EstTotalGSTIncl = 0.0;
            LMSID = "";
            InsertedBy = "";
            // DateTime? defaults to null here. These two audit timestamps have no custom
            // converter, so Newtonsoft's own DateTime format applies to them, unlike the Date
            // fields.
            InsertedDateTime = default;
            LastChangedBy = "";
            LastChangedDateTime = default;
            OverheadByLine = false;
            AdSource = 0;
            OrderType = 0;
            ServiceType = 0;
            ContractType = 0;
            ApplyCARecycleFee = false;
            CARecycleFee = 0.0;
            APILock = "";
            CustOvrgSeqNum = 0;
            HoldTypeSeqNum = 0;
            CommSplitPerc = 0.0;
            Occupied = 0;
            // TaxInclusive is a bool? with null as its default. JSON can therefore hold true,
            // false or null for it, and the null is kept when it is copied back onto the JeHdrWin.
            TaxInclusive = default;
            TaxCertSeqNum = 0;
        }

        /// <summary>
        /// Chains to the private constructor first, so every property has a default before any
        /// copy. Passing null is allowed and yields a model holding only those defaults, with
        /// SeqNum 0.
        /// </summary>
        public JeHdrWinJsonModel(JeHdrWin jehdrwin) : this()
        {
            // The null check guards the whole block. There is no per-field guard, so a null string
            // on the source record replaces the "" default with null in the model.
            if (jehdrwin != null)
            {
                // Values are copied one by one and almost all unchanged. The seven phone and fax
                // fields are the exception: they go through JsonHelper.TelephoneToJson.
                // GenerateModel reverses these with TelephoneFromJson, so each field added here
                // needs a matching line there to round-trip.
                EstNum = jehdrwin.EstNum;
                SubNum = jehdrwin.SubNum;
                EstDate = jehdrwin.EstDate;
                CustName = jehdrwin.CustName;
                CustAddr1 = jehdrwin.CustAddr1;
                CustAddr2 = jehdrwin.CustAddr2;
                CustCity = jehdrwin.CustCity;
                CustState = jehdrwin.CustState;
                CustZip = jehdrwin.CustZip;
                CustCnty = jehdrwin.CustCnty;
                ProjName = jehdrwin.ProjName;
                ProjAddr1 = jehdrwin.ProjAddr1;
                ProjAddr2 = jehdrwin.ProjAddr2;
                ProjCity = jehdrwin.ProjCity;
                ProjSt = jehdrwin.ProjSt;
                ProjZip = jehdrwin.ProjZip;
                ProjCnty = jehdrwin.ProjCnty;
                Model = jehdrwin.Model;
                // The first of the seven telephone conversions. The others are SuperPhone,
                // Cust_Fax, Job_Telephone1, Job_Fax, Job_Super_Fax and CustTelephone2. A new
                // phone-like field should use the same helper pair so its JSON form matches these.
                Telephone = JsonHelper.TelephoneToJson(jehdrwin.Telephone);
                SalesPer1 = jehdrwin.SalesPer1;
                SalesPer2 = jehdrwin.SalesPer2;
                JobNumber = jehdrwin.JobNumber;
                Material = jehdrwin.Material;
                InstService = jehdrwin.InstService;
                SalesTax = jehdrwin.SalesTax;
                EstTotal = jehdrwin.EstTotal;
                EstGp = jehdrwin.EstGp;
                GrsProfitPct1 = jehdrwin.GrsProfitPct1;
                GrsProfitPct2 = jehdrwin.GrsProfitPct2;
                GrsProfitPct3 = jehdrwin.GrsProfitPct3;
                GrsProfitSelFlag = jehdrwin.GrsProfitSelFlag;
                MiscCharge = jehdrwin.MiscCharge;
                MiscTax = jehdrwin.MiscTax;
                ChangeFlag = jehdrwin.ChangeFlag;
                Template = jehdrwin.Template;
                HeaSeqNum = jehdrwin.HeaSeqNum;
                DateExp = jehdrwin.DateExp;
                EstCost = jehdrwin.EstCost;
                EstStartDate = jehdrwin.EstStartDate;
                EstCompDate = jehdrwin.EstCompDate;
                JobSuper = jehdrwin.JobSuper;
                SuperPhone = JsonHelper.TelephoneToJson(jehdrwin.SuperPhone);
                Locked = jehdrwin.Locked;
                TemplateNum = jehdrwin.TemplateNum;
                TemplateSubNum = jehdrwin.TemplateSubNum;
                Date_Entered = jehdrwin.Date_Entered;
                Cust_Fax = JsonHelper.TelephoneToJson(jehdrwin.Cust_Fax);
                Cust_Email_Address = jehdrwin.Cust_Email_Address;
                Cust_Tax_Exempt = jehdrwin.Cust_Tax_Exempt;
                Cust_SeqNumber = jehdrwin.Cust_SeqNumber;
                Cust_Terms = jehdrwin.Cust_Terms;
                Cust_Tax_Status = jehdrwin.Cust_Tax_Status;
                Cust_Disc_Rate = jehdrwin.Cust_Disc_Rate;
                Cust_Disc_Amt = jehdrwin.Cust_Disc_Amt;
                Job_Telephone1 = JsonHelper.TelephoneToJson(jehdrwin.Job_Telephone1);
                Job_Fax = JsonHelper.TelephoneToJson(jehdrwin.Job_Fax);
                Job_Email_Address = jehdrwin.Job_Email_Address;
                CustShipSeqNum = jehdrwin.CustShipSeqNum;
                Job_Super_Fax = JsonHelper.TelephoneToJson(jehdrwin.Job_Super_Fax);
                Job_Super_Email_Address = jehdrwin.Job_Super_Email_Address;
                Job_Type = jehdrwin.Job_Type;
                MeasureDate = jehdrwin.MeasureDate;
                LongPONum = jehdrwin.LongPONum;
                Is_Being_Tracked = jehdrwin.Is_Being_Tracked;
                Number_Times_Exported = jehdrwin.Number_Times_Exported;
                Estimate_Sequence_Number = jehdrwin.Estimate_Sequence_Number;
                PostedByProgram = jehdrwin.PostedByProgram;
                User1 = jehdrwin.User1;
                User2 = jehdrwin.User2;
                Version_Number = jehdrwin.Version_Number;
                OverageName = jehdrwin.OverageName;
                OverageAddr1 = jehdrwin.OverageAddr1;
                OverageAddr2 = jehdrwin.OverageAddr2;
                OverageCity = jehdrwin.OverageCity;
                OverageState = jehdrwin.OverageState;
                OverageZip = jehdrwin.OverageZip;
                OverageCounty = jehdrwin.OverageCounty;
                Terms = jehdrwin.Terms;
                Reserved = jehdrwin.Reserved;
                // The three overhead-margin values are copied as they are, nulls included. A
                // record without an overhead margin carries null through to JSON rather than zero.
                OverheadMarginPercent = jehdrwin.OverheadMarginPercent;
                OverheadMargin = jehdrwin.OverheadMargin;
                OverheadMarginType = jehdrwin.OverheadMarginType;
                Store_Loc = jehdrwin.Store_Loc;
                SeqNum = jehdrwin.SeqNum;
                CutsAllowed = jehdrwin.CutsAllowed;
                OverheadFixed = jehdrwin.OverheadFixed;
                OverheadPercent = jehdrwin.OverheadPercent;
                CustTelephone2 = JsonHelper.TelephoneToJson(jehdrwin.CustTelephone2);
                WebPublished = jehdrwin.WebPublished;
                MiscGSTIncl = jehdrwin.MiscGSTIncl;
                EstTotalGSTIncl = jehdrwin.EstTotalGSTIncl;
                LMSID = jehdrwin.LMSID;
                InsertedBy = jehdrwin.InsertedBy;
                InsertedDateTime = jehdrwin.InsertedDateTime;
                LastChangedBy = jehdrwin.LastChangedBy;
                LastChangedDateTime = jehdrwin.LastChangedDateTime;
                OverheadByLine = jehdrwin.OverheadByLine;
                AdSource = jehdrwin.AdSource;
                OrderType = jehdrwin.OrderType;
                ServiceType = jehdrwin.ServiceType;
                ContractType = jehdrwin.ContractType;
                ApplyCARecycleFee = jehdrwin.ApplyCARecycleFee;
                CARecycleFee = jehdrwin.CARecycleFee;
                APILock = jehdrwin.APILock;
                CustOvrgSeqNum = jehdrwin.CustOvrgSeqNum;
                HoldTypeSeqNum = jehdrwin.HoldTypeSeqNum;
                CommSplitPerc = jehdrwin.CommSplitPerc;
                Occupied = jehdrwin.Occupied;
                TaxInclusive = jehdrwin.TaxInclusive;
                TaxCertSeqNum = jehdrwin.TaxCertSeqNum;
            }
        }

        [JsonProperty]
        public string EstNum { get; set; }

        /// <summary>
        /// SubNum, GrsProfitSelFlag, TemplateSubNum and Occupied are bytes. A JSON value outside 0
        /// to 255, or one that is not an integer, fails deserialization instead of being clamped.
        /// </summary>
        [JsonProperty]
        public byte SubNum { get; set; }

        /// <summary>
        /// Every Date-typed property carries ZenlavoDateConverter. A new Date property needs the
        /// same attribute for its JSON form to match the others.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EstDate { get; set; }

        [JsonProperty]
        public string CustName { get; set; }

        [JsonProperty]
        public string CustAddr1 { get; set; }

        [JsonProperty]
        public string CustAddr2 { get; set; }

        [JsonProperty]
        public string CustCity { get; set; }

        [JsonProperty]
        public string CustState { get; set; }

        [JsonProperty]
        public string CustZip { get; set; }

        [JsonProperty]
        public string CustCnty { get; set; }

        [JsonProperty]
        public string ProjName { get; set; }

        [JsonProperty]
        public string ProjAddr1 { get; set; }

        [JsonProperty]
        public string ProjAddr2 { get; set; }

        [JsonProperty]
        public string ProjCity { get; set; }

        [JsonProperty]
        public string ProjSt { get; set; }

        [JsonProperty]
        public string ProjZip { get; set; }

        [JsonProperty]
        public string ProjCnty { get; set; }

        [JsonProperty]
        public string Model { get; set; }

        /// <summary>
        /// The JSON text of this field is whatever TelephoneToJson produced, not the stored value.
        /// Clients send back the same form, and GenerateModel converts it with TelephoneFromJson.
        /// </summary>
        [JsonProperty]
        public string Telephone { get; set; }

        [JsonProperty]
        public string SalesPer1 { get; set; }

        [JsonProperty]
        public string SalesPer2 { get; set; }

        [JsonProperty]
        public string JobNumber { get; set; }

        [JsonProperty]
        public double Material { get; set; }

        [JsonProperty]
        public double InstService { get; set; }

        [JsonProperty]
        public double SalesTax { get; set; }

        [JsonProperty]
        public double EstTotal { get; set; }

        [JsonProperty]
        public double EstGp { get; set; }

        [JsonProperty]
        public double GrsProfitPct1 { get; set; }

        [JsonProperty]
        public double GrsProfitPct2 { get; set; }

        [JsonProperty]
        public double GrsProfitPct3 { get; set; }

        /// <summary>
        /// The byte type holds the selector that is copied alongside the three GrsProfitPct values.
        /// The copy code never checks its range against them.
        /// </summary>
        [JsonProperty]
        public byte GrsProfitSelFlag { get; set; }

        [JsonProperty]
        public double MiscCharge { get; set; }

        [JsonProperty]
        public double MiscTax { get; set; }

        [JsonProperty]
        public bool ChangeFlag { get; set; }

        [JsonProperty]
        public bool Template { get; set; }

        [JsonProperty]
        public int HeaSeqNum { get; set; }

        /// <summary>
        /// Like EstDate, this uses ZenlavoDateConverter; the other four Date fields below follow
        /// the same pattern.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateExp { get; set; }

        [JsonProperty]
        public double EstCost { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EstStartDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EstCompDate { get; set; }

        [JsonProperty]
        public string JobSuper { get; set; }

        [JsonProperty]
        public string SuperPhone { get; set; }

        [JsonProperty]
        public bool Locked { get; set; }

        [JsonProperty]
        public string TemplateNum { get; set; }

        [JsonProperty]
        public byte TemplateSubNum { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date_Entered { get; set; }

        [JsonProperty]
        public string Cust_Fax { get; set; }

        [JsonProperty]
        public string Cust_Email_Address { get; set; }

        [JsonProperty]
        public bool Cust_Tax_Exempt { get; set; }

        [JsonProperty]
        public int Cust_SeqNumber { get; set; }

        [JsonProperty]
        public string Cust_Terms { get; set; }

        [JsonProperty]
        public string Cust_Tax_Status { get; set; }

        [JsonProperty]
        public double Cust_Disc_Rate { get; set; }

        [JsonProperty]
        public double Cust_Disc_Amt { get; set; }

        [JsonProperty]
        public string Job_Telephone1 { get; set; }

        [JsonProperty]
        public string Job_Fax { get; set; }

        [JsonProperty]
        public string Job_Email_Address { get; set; }

        [JsonProperty]
        public int CustShipSeqNum { get; set; }

        [JsonProperty]
        public string Job_Super_Fax { get; set; }

        [JsonProperty]
        public string Job_Super_Email_Address { get; set; }

        [JsonProperty]
        public int Job_Type { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date MeasureDate { get; set; }

        [JsonProperty]
        public string LongPONum { get; set; }

        [JsonProperty]
        public bool Is_Being_Tracked { get; set; }

        [JsonProperty]
        public int Number_Times_Exported { get; set; }

        [JsonProperty]
        public int Estimate_Sequence_Number { get; set; }

        [JsonProperty]
        public string PostedByProgram { get; set; }

        [JsonProperty]
        public string User1 { get; set; }

        [JsonProperty]
        public string User2 { get; set; }

        [JsonProperty]
        public string Version_Number { get; set; }

        [JsonProperty]
        public string OverageName { get; set; }

        [JsonProperty]
        public string OverageAddr1 { get; set; }

        [JsonProperty]
        public string OverageAddr2 { get; set; }

        [JsonProperty]
        public string OverageCity { get; set; }

        [JsonProperty]
        public string OverageState { get; set; }

        [JsonProperty]
        public string OverageZip { get; set; }

        [JsonProperty]
        public string OverageCounty { get; set; }

        [JsonProperty]
        public string Terms { get; set; }

        [JsonProperty]
        public string Reserved { get; set; }

        /// <summary>
        /// Nullable so that an unset overhead margin percent can be told apart from an explicit 0.0
        /// in both directions of the copy.
        /// </summary>
        [JsonProperty]
        public double? OverheadMarginPercent { get; set; }

        [JsonProperty]
        public double? OverheadMargin { get; set; }

        [JsonProperty]
        public string OverheadMarginType { get; set; }

        [JsonProperty]
        public int Store_Loc { get; set; }

        /// <summary>
        /// SeqNum is the key of this type. GenerateModel looks the record up by it, and Equals and
        /// GetHashCode compare only it. Changing it on a live object changes which record
        /// GenerateModel loads and which hash bucket the object belongs in.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int CutsAllowed { get; set; }

        [JsonProperty]
        public bool OverheadFixed { get; set; }

        [JsonProperty]
        public double OverheadPercent { get; set; }

        [JsonProperty]
        public string CustTelephone2 { get; set; }

        [JsonProperty]
        public bool WebPublished { get; set; }

        [JsonProperty]
        public double MiscGSTIncl { get; set; }

        [JsonProperty]
        public double EstTotalGSTIncl { get; set; }

        [JsonProperty]
        public string LMSID { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// A plain DateTime? without a converter, so its JSON shape differs from the Date
        /// properties above.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public bool OverheadByLine { get; set; }

        [JsonProperty]
        public int AdSource { get; set; }

        [JsonProperty]
        public int OrderType { get; set; }

        [JsonProperty]
        public int ServiceType { get; set; }

        [JsonProperty]
        public int ContractType { get; set; }

        [JsonProperty]
        public bool ApplyCARecycleFee { get; set; }

        [JsonProperty]
        public double CARecycleFee { get; set; }

        [JsonProperty]
        public string APILock { get; set; }

        [JsonProperty]
        public int CustOvrgSeqNum { get; set; }

        [JsonProperty]
        public int HoldTypeSeqNum { get; set; }

        [JsonProperty]
        public double CommSplitPerc { get; set; }

        [JsonProperty]
        public byte Occupied { get; set; }

        /// <summary>
        /// Of the three states, only null can come from the parameterless constructor, and that
        /// null is written to the record as is.
        /// </summary>
        [JsonProperty]
        public bool? TaxInclusive { get; set; }

        [JsonProperty]
        public int TaxCertSeqNum { get; set; }
        
        /// <summary>
        /// Rebuilds a JeHdrWin from the JSON values. It starts from the record found for SeqNum, if
        /// there is one, and then overwrites each listed property. A JeHdrWin member that is not
        /// mapped here keeps its loaded value, or its new-object default when nothing was found.
        /// </summary>
        public JeHdrWin GenerateModel()
        {
            // Get is called with SeqNum before any assignment. When it returns null, for example
            // for a SeqNum of 0 that matches nothing, a fresh JeHdrWin is used. The result
            // therefore carries the incoming values but is not tied to a stored record.
            JeHdrWin jehdrwin = JeHdrWin.Get(SeqNum) ?? new JeHdrWin();
            // Every assignment is unconditional. A property left at its default because the JSON
            // omitted it, such as EstNum "", overwrites the loaded value instead of leaving it
            // alone. Callers wanting partial updates must send the full object.
            jehdrwin.EstNum = EstNum;
            jehdrwin.SubNum = SubNum;
            jehdrwin.EstDate = EstDate;
            jehdrwin.CustName = CustName;
            jehdrwin.CustAddr1 = CustAddr1;
            jehdrwin.CustAddr2 = CustAddr2;
            jehdrwin.CustCity = CustCity;
            jehdrwin.CustState = CustState;
            jehdrwin.CustZip = CustZip;
            jehdrwin.CustCnty = CustCnty;
            jehdrwin.ProjName = ProjName;
            jehdrwin.ProjAddr1 = ProjAddr1;
            jehdrwin.ProjAddr2 = ProjAddr2;
            jehdrwin.ProjCity = ProjCity;
            jehdrwin.ProjSt = ProjSt;
            jehdrwin.ProjZip = ProjZip;
            jehdrwin.ProjCnty = ProjCnty;
            jehdrwin.Model = Model;
            // The inverse of the TelephoneToJson call in the copying constructor. Each of the
            // seven phone and fax fields is converted back here before it reaches the record.
            jehdrwin.Telephone = JsonHelper.TelephoneFromJson(Telephone);
            jehdrwin.SalesPer1 = SalesPer1;
            jehdrwin.SalesPer2 = SalesPer2;
            jehdrwin.JobNumber = JobNumber;
            jehdrwin.Material = Material;
            jehdrwin.InstService = InstService;
            jehdrwin.SalesTax = SalesTax;
            jehdrwin.EstTotal = EstTotal;
            jehdrwin.EstGp = EstGp;
            jehdrwin.GrsProfitPct1 = GrsProfitPct1;
            jehdrwin.GrsProfitPct2 = GrsProfitPct2;
            jehdrwin.GrsProfitPct3 = GrsProfitPct3;
            jehdrwin.GrsProfitSelFlag = GrsProfitSelFlag;
            jehdrwin.MiscCharge = MiscCharge;
            jehdrwin.MiscTax = MiscTax;
            jehdrwin.ChangeFlag = ChangeFlag;
            jehdrwin.Template = Template;
            jehdrwin.HeaSeqNum = HeaSeqNum;
            jehdrwin.DateExp = DateExp;
            jehdrwin.EstCost = EstCost;
            jehdrwin.EstStartDate = EstStartDate;
            jehdrwin.EstCompDate = EstCompDate;
            jehdrwin.JobSuper = JobSuper;
            jehdrwin.SuperPhone = JsonHelper.TelephoneFromJson(SuperPhone);
            jehdrwin.Locked = Locked;
            jehdrwin.TemplateNum = TemplateNum;
            jehdrwin.TemplateSubNum = TemplateSubNum;
            jehdrwin.Date_Entered = Date_Entered;
            jehdrwin.Cust_Fax = JsonHelper.TelephoneFromJson(Cust_Fax);
            jehdrwin.Cust_Email_Address = Cust_Email_Address;
            jehdrwin.Cust_Tax_Exempt = Cust_Tax_Exempt;
            jehdrwin.Cust_SeqNumber = Cust_SeqNumber;
            jehdrwin.Cust_Terms = Cust_Terms;
            jehdrwin.Cust_Tax_Status = Cust_Tax_Status;
            jehdrwin.Cust_Disc_Rate = Cust_Disc_Rate;
            jehdrwin.Cust_Disc_Amt = Cust_Disc_Amt;
            jehdrwin.Job_Telephone1 = JsonHelper.TelephoneFromJson(Job_Telephone1);
            jehdrwin.Job_Fax = JsonHelper.TelephoneFromJson(Job_Fax);
            jehdrwin.Job_Email_Address = Job_Email_Address;
            jehdrwin.CustShipSeqNum = CustShipSeqNum;
            jehdrwin.Job_Super_Fax = JsonHelper.TelephoneFromJson(Job_Super_Fax);
            jehdrwin.Job_Super_Email_Address = Job_Super_Email_Address;
            jehdrwin.Job_Type = Job_Type;
            jehdrwin.MeasureDate = MeasureDate;
            jehdrwin.LongPONum = LongPONum;
            jehdrwin.Is_Being_Tracked = Is_Being_Tracked;
            jehdrwin.Number_Times_Exported = Number_Times_Exported;
            jehdrwin.Estimate_Sequence_Number = Estimate_Sequence_Number;
            jehdrwin.PostedByProgram = PostedByProgram;
            jehdrwin.User1 = User1;
            jehdrwin.User2 = User2;
            jehdrwin.Version_Number = Version_Number;
            jehdrwin.OverageName = OverageName;
            jehdrwin.OverageAddr1 = OverageAddr1;
            jehdrwin.OverageAddr2 = OverageAddr2;
            jehdrwin.OverageCity = OverageCity;
            jehdrwin.OverageState = OverageState;
            jehdrwin.OverageZip = OverageZip;
            jehdrwin.OverageCounty = OverageCounty;
            jehdrwin.Terms = Terms;
            jehdrwin.Reserved = Reserved;
            // Nullable values pass straight through. A JSON null for OverheadMarginPercent sets
            // the loaded record's value to null.
            jehdrwin.OverheadMarginPercent = OverheadMarginPercent;
            jehdrwin.OverheadMargin = OverheadMargin;
            jehdrwin.OverheadMarginType = OverheadMarginType;
            jehdrwin.Store_Loc = Store_Loc;
            // Reassigning SeqNum after the lookup keeps the two in line. On a newly created
            // JeHdrWin it carries the requested SeqNum, even though no record with that key was
            // found.
            jehdrwin.SeqNum = SeqNum;
            jehdrwin.CutsAllowed = CutsAllowed;
            jehdrwin.OverheadFixed = OverheadFixed;
            jehdrwin.OverheadPercent = OverheadPercent;
            jehdrwin.CustTelephone2 = JsonHelper.TelephoneFromJson(CustTelephone2);
            jehdrwin.WebPublished = WebPublished;
            jehdrwin.MiscGSTIncl = MiscGSTIncl;
            jehdrwin.EstTotalGSTIncl = EstTotalGSTIncl;
            jehdrwin.LMSID = LMSID;
            jehdrwin.InsertedBy = InsertedBy;
            // The audit fields InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime
            // are taken from the JSON like any other property. Nothing here stamps them with the
            // current user or time.
            jehdrwin.InsertedDateTime = InsertedDateTime;
            jehdrwin.LastChangedBy = LastChangedBy;
            jehdrwin.LastChangedDateTime = LastChangedDateTime;
            jehdrwin.OverheadByLine = OverheadByLine;
            jehdrwin.AdSource = AdSource;
            jehdrwin.OrderType = OrderType;
            jehdrwin.ServiceType = ServiceType;
            jehdrwin.ContractType = ContractType;
            jehdrwin.ApplyCARecycleFee = ApplyCARecycleFee;
            jehdrwin.CARecycleFee = CARecycleFee;
            jehdrwin.APILock = APILock;
            jehdrwin.CustOvrgSeqNum = CustOvrgSeqNum;
            jehdrwin.HoldTypeSeqNum = HoldTypeSeqNum;
            jehdrwin.CommSplitPerc = CommSplitPerc;
            jehdrwin.Occupied = Occupied;
            // The null state of TaxInclusive survives the round trip because both sides are bool?.
            jehdrwin.TaxInclusive = TaxInclusive;
            jehdrwin.TaxCertSeqNum = TaxCertSeqNum;
            return jehdrwin;
        }

        /// <summary>
        /// Returns a fixed string. No property value, not even SeqNum, appears in logs or debugger
        /// views that call ToString.
        /// </summary>
        public override string ToString()
        {
            return "JeHdrWinJsonModel";
        }

        /// <summary>
        /// Identity rests only on SeqNum. Two models with different contents but the same SeqNum
        /// are equal, and so are any two models built from null, which both have SeqNum 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The is check also rejects null, and it accepts instances of derived types. The cast
            // then reads their SeqNum.
            return obj != null && 
                obj is JeHdrWinJsonModel && 
                ((JeHdrWinJsonModel)obj).SeqNum == this.SeqNum;
        }
        
        /// <summary>
        /// Hashing the same single field that Equals compares keeps the two consistent. Equal
        /// models give equal hash codes in dictionaries and hash sets, as long as SeqNum is not
        /// changed while the object is stored there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        
        /// <summary>
        /// Builds a new list with one model per input element, in the same order. Duplicate records
        /// give duplicate models, and those compare equal by SeqNum.
        /// </summary>
        public static List<JeHdrWinJsonModel> ToJsonModel(List<JeHdrWin> models)
        {
            var result = new List<JeHdrWinJsonModel>();
            // A null input list returns an empty list, not null, so callers can serialize or
            // enumerate the result directly.
            if (models != null)
            {
                foreach (var model in models)
                {
                    // Null elements are not skipped. Each one becomes a model filled with the
                    // constructor defaults, so the output has the same count as the input.
                    result.Add(new JeHdrWinJsonModel(model));
                }
            }
            return result;
        }
    }
}
