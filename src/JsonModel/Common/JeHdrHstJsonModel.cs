/*
 * Carries a JeHdrHst record across JSON in both directions with Newtonsoft.Json. The public
 * constructor copies a Model.Common.JeHdrHst into flat properties, and ToJsonModel does the same
 * for a list. When reading JSON, Newtonsoft fills an instance through the private parameterless
 * constructor. GenerateModel goes the other way: it takes an existing model found by SEQNUM, or
 * starts a new one, and copies every property back onto it. Seven telephone and fax fields pass
 * through JsonHelper in both directions, six Date properties go through ZenlavoDateConverter, and
 * Equals and GetHashCode use SEQNUM alone.
 */
using System;

using System.Collections.Generic;

using Newtonsoft.Json;

using Zenlavo.JsonModel.Converters;

using Zenlavo.Model.Types;

#pragma warning disable 0162 // unreachable code warnings

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JsonObject with no arguments keeps Newtonsoft's opt-out member handling, so every public
    /// property here is read and written; the JsonProperty marks on each property make that
    /// explicit rather than change it.
    /// </summary>
    [JsonObject]
    public class JeHdrHstJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this when reading JSON and then sets only the keys present in the
        /// input, so these assignments become the result for every omitted key. The split matters:
        /// ESTNUM, CUSTNAME, CUSTSTATE and the other fields set to "" come back as empty strings
        /// when absent, while CUSTADDR1 and its like come back null. GenerateModel copies every
        /// property, so an omitted key overwrites the stored value with this default; for example,
        /// an existing CUSTADDR1 becomes null.
        /// </summary>
        [JsonConstructor]
        private JeHdrHstJsonModel()
        {
            // SEQNUM starts at 0. JSON without that key therefore makes GenerateModel look up
            // record 0, and it makes all such instances equal to each other under Equals.
            SEQNUM = 0;
            ESTNUM = "";
            SUBNUM = false;
            ESTDATE = null;
            CUSTNAME = "";
            CUSTADDR1 = null;
            CUSTADDR2 = null;
            CUSTCITY = null;
            CUSTSTATE = "";
            CUSTZIP = null;
            CUSTCNTY = null;
            PROJNAME = "";
            PROJADDR1 = null;
            PROJADDR2 = null;
            PROJCITY = null;
            PROJST = null;
            PROJZIP = null;
            PROJCNTY = null;
            MODEL = "";
            TELEPHONE = "";
            SALESPER1 = null;
            SALESPER2 = null;
            JOBNUMBER = "";
            MATERIAL = null;
            INSTSERVICE = null;
            SALESTAX = null;
            ESTTOTAL = null;
            ESTGP = null;
            GRSPROFITPCT1 = null;
            GRSPROFITPCT2 = null;
            GRSPROFITPCT3 = null;
            GRSPROFITSELFLAG = null;
            MISCCHARGE = null;
            MISCTAX = null;
            CHANGEFLAG = null;
            TEMPLATE = null;
            HEASEQNUM = null;
            DATEEXP = null;
            ESTCOST = null;
            ESTSTARTDATE = null;
            ESTCOMPDATE = null;
            JOBSUPER = null;
            SUPERPHONE = null;
            LOCKED = null;
            TEMPLATENUM = "";
            TEMPLATESUBNUM = false;
            DATE_ENTERED = null;
            CUST_FAX = null;
            CUST_EMAIL_ADDRESS = "";
            CUST_TAX_EXEMPT = null;
            CUST_SEQNUMBER = null;
            CUST_TERMS = null;
            CUST_TAX_STATUS = null;
            CUST_DISC_RATE = null;
            CUST_DISC_AMT = null;
            JOB_TELEPHONE1 = null;
            JOB_FAX = null;
            JOB_EMAIL_ADDRESS = "";
            CUSTSHIPSEQNUM = null;
            JOB_SUPER_FAX = null;
            JOB_SUPER_EMAIL_ADDRESS = "";
            JOB_TYPE = null;
            MEASUREDATE = null;
            LONGPONUM = null;
            IS_BEING_TRACKED = null;
            NUMBER_TIMES_EXPORTED = null;
            ESTIMATE_SEQUENCE_NUMBER = null;
            POSTEDBYPROGRAM = null;
            USER1 = "";
            USER2 = "";
            VERSION_NUMBER = null;
            OVERAGENAME = "";
            OVERAGEADDR1 = null;
            OVERAGEADDR2 = null;
            OVERAGECITY = null;
            OVERAGESTATE = "";
            OVERAGEZIP = null;
            OVERAGECOUNTY = null;
            TERMS = null;
            OVERHEADMARGINPERCENT = null;
            OVERHEADMARGIN = null;
            OVERHEADMARGINTYPE = null;
            RESERVED = null;
            INVOICENUMBER = null;
            EXPORTEDMATERIALTOTAL = null;
            EXPORTEDLABORTOTAL = null;
            EXPORTEDOVGMATERIALTOTAL = null;
            EXPORTEDOVGLABORTOTAL = null;
            EXPORTEDPRIMATLINETAX = null;
            EXPORTEDOVRMATLINETAX = null;
            // From here the block mixes non-nullable values (Store_Loc, Tracked, MiscGSTIncl,
            // CustSeqNum, Occupied and others) set to 0, 0.0 or false, which match the C#
            // defaults, with strings set to "" and nullable values set to null.
            Store_Loc = 0;
            Tracked = 0;
            OverageInvoiceNumber = "";
            AppendedToExistingOrder = 0;
            AppendedToExistingOverage = 0;
            MiscGSTIncl = 0.0;
            EstTotalGSTIncl = 0.0;
            CustSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            CustOvrgSeqNum = 0;
            HoldTypeSeqNum = 0;
            Occupied = false;
            TaxInclusive = null;
            CARecycleFee = null;
            CutsAllowed = null;
            OverheadFixed = null;
            OverheadPercent = null;
            CustTelephone2 = "";
            WebPublished = null;
            LMSID = "";
            OverheadByLine = null;
            AdSource = null;
            OrderType = null;
            ServiceType = null;
            ContractType = null;
            ApplyCARecycleFee = null;
            APILock = "";
            CommSplitPerc = null;
        }

        /// <summary>
        /// Builds the JSON shape from a domain model. It chains to the private constructor first,
        /// so a null argument gives an instance that holds only the defaults (SEQNUM 0, empty
        /// ESTNUM and so on) instead of throwing. ToJsonModel sends null list entries down this
        /// path.
        /// </summary>
        public JeHdrHstJsonModel(Model.Common.JeHdrHst jehdrhst)
            : this()
        {
            if (jehdrhst != null)
            {
                // Each assignment mirrors one in GenerateModel. A property added to the class
                // needs a line here, a line there and a default in the private constructor, or it
                // will be dropped in one direction.
                SEQNUM = jehdrhst.SEQNUM;
                ESTNUM = jehdrhst.ESTNUM;
                SUBNUM = jehdrhst.SUBNUM;
                ESTDATE = jehdrhst.ESTDATE;
                CUSTNAME = jehdrhst.CUSTNAME;
                CUSTADDR1 = jehdrhst.CUSTADDR1;
                CUSTADDR2 = jehdrhst.CUSTADDR2;
                CUSTCITY = jehdrhst.CUSTCITY;
                CUSTSTATE = jehdrhst.CUSTSTATE;
                CUSTZIP = jehdrhst.CUSTZIP;
                CUSTCNTY = jehdrhst.CUSTCNTY;
                PROJNAME = jehdrhst.PROJNAME;
                PROJADDR1 = jehdrhst.PROJADDR1;
                PROJADDR2 = jehdrhst.PROJADDR2;
                PROJCITY = jehdrhst.PROJCITY;
                PROJST = jehdrhst.PROJST;
                PROJZIP = jehdrhst.PROJZIP;
                PROJCNTY = jehdrhst.PROJCNTY;
                MODEL = jehdrhst.MODEL;
                // TELEPHONE is one of seven fields, with SUPERPHONE, CUST_FAX, JOB_TELEPHONE1,
                // JOB_FAX, JOB_SUPER_FAX and CustTelephone2, that pass through
                // JsonHelper.TelephoneToJson instead of being copied. Each one is paired with
                // TelephoneFromJson in GenerateModel, so a change to one side needs the matching
                // change on the other.
                TELEPHONE = JsonHelper.TelephoneToJson(jehdrhst.TELEPHONE);
                SALESPER1 = jehdrhst.SALESPER1;
                SALESPER2 = jehdrhst.SALESPER2;
                JOBNUMBER = jehdrhst.JOBNUMBER;
                MATERIAL = jehdrhst.MATERIAL;
                INSTSERVICE = jehdrhst.INSTSERVICE;
                SALESTAX = jehdrhst.SALESTAX;
                ESTTOTAL = jehdrhst.ESTTOTAL;
                ESTGP = jehdrhst.ESTGP;
                GRSPROFITPCT1 = jehdrhst.GRSPROFITPCT1;
                GRSPROFITPCT2 = jehdrhst.GRSPROFITPCT2;
                GRSPROFITPCT3 = jehdrhst.GRSPROFITPCT3;
                GRSPROFITSELFLAG = jehdrhst.GRSPROFITSELFLAG;
                MISCCHARGE = jehdrhst.MISCCHARGE;
                MISCTAX = jehdrhst.MISCTAX;
                CHANGEFLAG = jehdrhst.CHANGEFLAG;
                TEMPLATE = jehdrhst.TEMPLATE;
                HEASEQNUM = jehdrhst.HEASEQNUM;
                DATEEXP = jehdrhst.DATEEXP;
                ESTCOST = jehdrhst.ESTCOST;
                ESTSTARTDATE = jehdrhst.ESTSTARTDATE;
                ESTCOMPDATE = jehdrhst.ESTCOMPDATE;
                JOBSUPER = jehdrhst.JOBSUPER;
                SUPERPHONE = JsonHelper.TelephoneToJson(jehdrhst.SUPERPHONE);
                LOCKED = jehdrhst.LOCKED;
                TEMPLATENUM = jehdrhst.TEMPLATENUM;
                TEMPLATESUBNUM = jehdrhst.TEMPLATESUBNUM;
                DATE_ENTERED = jehdrhst.DATE_ENTERED;
                CUST_FAX = JsonHelper.TelephoneToJson(jehdrhst.CUST_FAX);
                CUST_EMAIL_ADDRESS = jehdrhst.CUST_EMAIL_ADDRESS;
                CUST_TAX_EXEMPT = jehdrhst.CUST_TAX_EXEMPT;
                CUST_SEQNUMBER = jehdrhst.CUST_SEQNUMBER;
                CUST_TERMS = jehdrhst.CUST_TERMS;
                CUST_TAX_STATUS = jehdrhst.CUST_TAX_STATUS;
                CUST_DISC_RATE = jehdrhst.CUST_DISC_RATE;
                CUST_DISC_AMT = jehdrhst.CUST_DISC_AMT;
                JOB_TELEPHONE1 = JsonHelper.TelephoneToJson(jehdrhst.JOB_TELEPHONE1);
                JOB_FAX = JsonHelper.TelephoneToJson(jehdrhst.JOB_FAX);
                JOB_EMAIL_ADDRESS = jehdrhst.JOB_EMAIL_ADDRESS;
                CUSTSHIPSEQNUM = jehdrhst.CUSTSHIPSEQNUM;
                JOB_SUPER_FAX = JsonHelper.TelephoneToJson(jehdrhst.JOB_SUPER_FAX);
                JOB_SUPER_EMAIL_ADDRESS = jehdrhst.JOB_SUPER_EMAIL_ADDRESS;
                JOB_TYPE = jehdrhst.JOB_TYPE;
                MEASUREDATE = jehdrhst.MEASUREDATE;
                LONGPONUM = jehdrhst.LONGPONUM;
                IS_BEING_TRACKED = jehdrhst.IS_BEING_TRACKED;
                NUMBER_TIMES_EXPORTED = jehdrhst.NUMBER_TIMES_EXPORTED;
                ESTIMATE_SEQUENCE_NUMBER = jehdrhst.ESTIMATE_SEQUENCE_NUMBER;
                POSTEDBYPROGRAM = jehdrhst.POSTEDBYPROGRAM;
                USER1 = jehdrhst.USER1;
                USER2 = jehdrhst.USER2;
                VERSION_NUMBER = jehdrhst.VERSION_NUMBER;
                OVERAGENAME = jehdrhst.OVERAGENAME;
                OVERAGEADDR1 = jehdrhst.OVERAGEADDR1;
                OVERAGEADDR2 = jehdrhst.OVERAGEADDR2;
                OVERAGECITY = jehdrhst.OVERAGECITY;
                OVERAGESTATE = jehdrhst.OVERAGESTATE;
                OVERAGEZIP = jehdrhst.OVERAGEZIP;
                OVERAGECOUNTY = jehdrhst.OVERAGECOUNTY;
                TERMS = jehdrhst.TERMS;
                OVERHEADMARGINPERCENT = jehdrhst.OVERHEADMARGINPERCENT;
                OVERHEADMARGIN = jehdrhst.OVERHEADMARGIN;
                OVERHEADMARGINTYPE = jehdrhst.OVERHEADMARGINTYPE;
                RESERVED = jehdrhst.RESERVED;
                INVOICENUMBER = jehdrhst.INVOICENUMBER;
                EXPORTEDMATERIALTOTAL = jehdrhst.EXPORTEDMATERIALTOTAL;
                EXPORTEDLABORTOTAL = jehdrhst.EXPORTEDLABORTOTAL;
                EXPORTEDOVGMATERIALTOTAL = jehdrhst.EXPORTEDOVGMATERIALTOTAL;
                EXPORTEDOVGLABORTOTAL = jehdrhst.EXPORTEDOVGLABORTOTAL;
                EXPORTEDPRIMATLINETAX = jehdrhst.EXPORTEDPRIMATLINETAX;
                EXPORTEDOVRMATLINETAX = jehdrhst.EXPORTEDOVRMATLINETAX;
                // From Store_Loc on, the property names are mixed case. They must match the
                // model's members exactly, and the JSON keys follow these property names because
                // no JsonProperty here gives a different name.
                Store_Loc = jehdrhst.Store_Loc;
                Tracked = jehdrhst.Tracked;
                OverageInvoiceNumber = jehdrhst.OverageInvoiceNumber;
                AppendedToExistingOrder = jehdrhst.AppendedToExistingOrder;
                AppendedToExistingOverage = jehdrhst.AppendedToExistingOverage;
                MiscGSTIncl = jehdrhst.MiscGSTIncl;
                EstTotalGSTIncl = jehdrhst.EstTotalGSTIncl;
                CustSeqNum = jehdrhst.CustSeqNum;
                InsertedBy = jehdrhst.InsertedBy;
                InsertedDateTime = jehdrhst.InsertedDateTime;
                LastChangedBy = jehdrhst.LastChangedBy;
                LastChangedDateTime = jehdrhst.LastChangedDateTime;
                CustOvrgSeqNum = jehdrhst.CustOvrgSeqNum;
                HoldTypeSeqNum = jehdrhst.HoldTypeSeqNum;
                Occupied = jehdrhst.Occupied;
                TaxInclusive = jehdrhst.TaxInclusive;
                CARecycleFee = jehdrhst.CARecycleFee;
                CutsAllowed = jehdrhst.CutsAllowed;
                OverheadFixed = jehdrhst.OverheadFixed;
                OverheadPercent = jehdrhst.OverheadPercent;
                CustTelephone2 = JsonHelper.TelephoneToJson(jehdrhst.CustTelephone2);
                WebPublished = jehdrhst.WebPublished;
                LMSID = jehdrhst.LMSID;
                OverheadByLine = jehdrhst.OverheadByLine;
                AdSource = jehdrhst.AdSource;
                OrderType = jehdrhst.OrderType;
                ServiceType = jehdrhst.ServiceType;
                ContractType = jehdrhst.ContractType;
                ApplyCARecycleFee = jehdrhst.ApplyCARecycleFee;
                APILock = jehdrhst.APILock;
                CommSplitPerc = jehdrhst.CommSplitPerc;
            }
        }

        /// <summary>
        /// SEQNUM is the record's identity. GenerateModel passes it to JeHdrHst.Get to choose
        /// between updating and creating, and Equals and GetHashCode compare nothing else. Because
        /// it is a non-nullable int, a missing key leaves 0, and a JSON null makes Newtonsoft.Json
        /// throw under default settings.
        /// </summary>
        [JsonProperty]
        public int SEQNUM { get; set; }

        [JsonProperty]
        public string ESTNUM { get; set; }

        /// <summary>
        /// SUBNUM and TEMPLATESUBNUM are plain bools, so JSON must give true or false or omit them,
        /// which leaves false. Unlike the bool? flags further down, they have no null state.
        /// </summary>
        [JsonProperty]
        public bool SUBNUM { get; set; }

        /// <summary>
        /// Date fields go through ZenlavoDateConverter in both directions. Their JSON shape is
        /// whatever that converter writes, not the default Newtonsoft.Json date format.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date ESTDATE { get; set; }

        [JsonProperty]
        public string CUSTNAME { get; set; }

        [JsonProperty]
        public string CUSTADDR1 { get; set; }

        [JsonProperty]
        public string CUSTADDR2 { get; set; }

        [JsonProperty]
        public string CUSTCITY { get; set; }

        [JsonProperty]
        public string CUSTSTATE { get; set; }

        [JsonProperty]
        public string CUSTZIP { get; set; }

        [JsonProperty]
        public string CUSTCNTY { get; set; }

        [JsonProperty]
        public string PROJNAME { get; set; }

        [JsonProperty]
        public string PROJADDR1 { get; set; }

        [JsonProperty]
        public string PROJADDR2 { get; set; }

        [JsonProperty]
        public string PROJCITY { get; set; }

        [JsonProperty]
        public string PROJST { get; set; }

        [JsonProperty]
        public string PROJZIP { get; set; }

        [JsonProperty]
        public string PROJCNTY { get; set; }

        [JsonProperty]
        public string MODEL { get; set; }

        /// <summary>
        /// Holds the text produced by JsonHelper.TelephoneToJson, not the model's value as stored.
        /// JSON writers must supply it in the form that TelephoneFromJson accepts.
        /// </summary>
        [JsonProperty]
        public string TELEPHONE { get; set; }

        [JsonProperty]
        public string SALESPER1 { get; set; }

        [JsonProperty]
        public string SALESPER2 { get; set; }

        [JsonProperty]
        public string JOBNUMBER { get; set; }

        /// <summary>
        /// The money and percentage fields from MATERIAL to MISCTAX are double?. JSON null and a
        /// missing key both give null, and GenerateModel copies that null onto the model.
        /// </summary>
        [JsonProperty]
        public double? MATERIAL { get; set; }

        [JsonProperty]
        public double? INSTSERVICE { get; set; }

        [JsonProperty]
        public double? SALESTAX { get; set; }

        [JsonProperty]
        public double? ESTTOTAL { get; set; }

        [JsonProperty]
        public double? ESTGP { get; set; }

        [JsonProperty]
        public double? GRSPROFITPCT1 { get; set; }

        [JsonProperty]
        public double? GRSPROFITPCT2 { get; set; }

        [JsonProperty]
        public double? GRSPROFITPCT3 { get; set; }

        /// <summary>
        /// Nullable flags like this one keep three states (true, false and null), and a null read
        /// from JSON is written onto the model unchanged.
        /// </summary>
        [JsonProperty]
        public bool? GRSPROFITSELFLAG { get; set; }

        [JsonProperty]
        public double? MISCCHARGE { get; set; }

        [JsonProperty]
        public double? MISCTAX { get; set; }

        [JsonProperty]
        public bool? CHANGEFLAG { get; set; }

        [JsonProperty]
        public bool? TEMPLATE { get; set; }

        [JsonProperty]
        public int? HEASEQNUM { get; set; }

        /// <summary>
        /// Uses the same converter as ESTDATE. The converter is not reached for an omitted key,
        /// which keeps the null set in the private constructor.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date DATEEXP { get; set; }

        [JsonProperty]
        public double? ESTCOST { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date ESTSTARTDATE { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date ESTCOMPDATE { get; set; }

        [JsonProperty]
        public string JOBSUPER { get; set; }

        [JsonProperty]
        public string SUPERPHONE { get; set; }

        [JsonProperty]
        public bool? LOCKED { get; set; }

        [JsonProperty]
        public string TEMPLATENUM { get; set; }

        [JsonProperty]
        public bool TEMPLATESUBNUM { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date DATE_ENTERED { get; set; }

        /// <summary>
        /// Fax and phone strings like this one hold converted text; see TELEPHONE.
        /// </summary>
        [JsonProperty]
        public string CUST_FAX { get; set; }

        [JsonProperty]
        public string CUST_EMAIL_ADDRESS { get; set; }

        [JsonProperty]
        public bool? CUST_TAX_EXEMPT { get; set; }

        [JsonProperty]
        public int? CUST_SEQNUMBER { get; set; }

        [JsonProperty]
        public string CUST_TERMS { get; set; }

        [JsonProperty]
        public string CUST_TAX_STATUS { get; set; }

        [JsonProperty]
        public double? CUST_DISC_RATE { get; set; }

        [JsonProperty]
        public double? CUST_DISC_AMT { get; set; }

        [JsonProperty]
        public string JOB_TELEPHONE1 { get; set; }

        [JsonProperty]
        public string JOB_FAX { get; set; }

        [JsonProperty]
        public string JOB_EMAIL_ADDRESS { get; set; }

        [JsonProperty]
        public int? CUSTSHIPSEQNUM { get; set; }

        [JsonProperty]
        public string JOB_SUPER_FAX { get; set; }

        [JsonProperty]
        public string JOB_SUPER_EMAIL_ADDRESS { get; set; }

        [JsonProperty]
        public int? JOB_TYPE { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date MEASUREDATE { get; set; }

        [JsonProperty]
        public string LONGPONUM { get; set; }

        [JsonProperty]
        public bool? IS_BEING_TRACKED { get; set; }

        [JsonProperty]
        public int? NUMBER_TIMES_EXPORTED { get; set; }

        [JsonProperty]
        public int? ESTIMATE_SEQUENCE_NUMBER { get; set; }

        [JsonProperty]
        public string POSTEDBYPROGRAM { get; set; }

        [JsonProperty]
        public string USER1 { get; set; }

        [JsonProperty]
        public string USER2 { get; set; }

        [JsonProperty]
        public string VERSION_NUMBER { get; set; }

        [JsonProperty]
        public string OVERAGENAME { get; set; }

        [JsonProperty]
        public string OVERAGEADDR1 { get; set; }

        [JsonProperty]
        public string OVERAGEADDR2 { get; set; }

        [JsonProperty]
        public string OVERAGECITY { get; set; }

        [JsonProperty]
        public string OVERAGESTATE { get; set; }

        [JsonProperty]
        public string OVERAGEZIP { get; set; }

        [JsonProperty]
        public string OVERAGECOUNTY { get; set; }

        [JsonProperty]
        public string TERMS { get; set; }

        [JsonProperty]
        public double? OVERHEADMARGINPERCENT { get; set; }

        [JsonProperty]
        public double? OVERHEADMARGIN { get; set; }

        [JsonProperty]
        public string OVERHEADMARGINTYPE { get; set; }

        [JsonProperty]
        public string RESERVED { get; set; }

        [JsonProperty]
        public string INVOICENUMBER { get; set; }

        [JsonProperty]
        public double? EXPORTEDMATERIALTOTAL { get; set; }

        [JsonProperty]
        public double? EXPORTEDLABORTOTAL { get; set; }

        [JsonProperty]
        public double? EXPORTEDOVGMATERIALTOTAL { get; set; }

        [JsonProperty]
        public double? EXPORTEDOVGLABORTOTAL { get; set; }

        [JsonProperty]
        public double? EXPORTEDPRIMATLINETAX { get; set; }

        [JsonProperty]
        public double? EXPORTEDOVRMATLINETAX { get; set; }

        /// <summary>
        /// Store_Loc, Tracked, AppendedToExistingOrder, AppendedToExistingOverage, CustSeqNum,
        /// CustOvrgSeqNum and HoldTypeSeqNum are non-nullable ints. A missing key gives 0, and a
        /// JSON null makes Newtonsoft.Json throw under default settings, so it never reaches
        /// GenerateModel.
        /// </summary>
        [JsonProperty]
        public int Store_Loc { get; set; }

        [JsonProperty]
        public int Tracked { get; set; }

        [JsonProperty]
        public string OverageInvoiceNumber { get; set; }

        [JsonProperty]
        public int AppendedToExistingOrder { get; set; }

        [JsonProperty]
        public int AppendedToExistingOverage { get; set; }

        /// <summary>
        /// Non-nullable like the ints around it, so an omitted key sends 0.0 to the model through
        /// GenerateModel.
        /// </summary>
        [JsonProperty]
        public double MiscGSTIncl { get; set; }

        [JsonProperty]
        public double EstTotalGSTIncl { get; set; }

        [JsonProperty]
        public int CustSeqNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Unlike the Date properties, the two audit timestamps are DateTime? with no converter
        /// attribute, so they use Newtonsoft.Json's own date handling and format.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int CustOvrgSeqNum { get; set; }

        [JsonProperty]
        public int HoldTypeSeqNum { get; set; }

        [JsonProperty]
        public bool Occupied { get; set; }

        [JsonProperty]
        public bool? TaxInclusive { get; set; }

        /// <summary>
        /// The only float in the class. A value such as 0.1 read from JSON is held as the nearest
        /// float, not as the double precision used by the neighbouring fee and percentage fields.
        /// </summary>
        [JsonProperty]
        public float? CARecycleFee { get; set; }

        [JsonProperty]
        public int? CutsAllowed { get; set; }

        [JsonProperty]
        public bool? OverheadFixed { get; set; }

        [JsonProperty]
        public double? OverheadPercent { get; set; }

        [JsonProperty]
        public string CustTelephone2 { get; set; }

        [JsonProperty]
        public bool? WebPublished { get; set; }

        [JsonProperty]
        public string LMSID { get; set; }

        [JsonProperty]
        public bool? OverheadByLine { get; set; }

        [JsonProperty]
        public int? AdSource { get; set; }

        [JsonProperty]
        public int? OrderType { get; set; }

        [JsonProperty]
        public int? ServiceType { get; set; }

        [JsonProperty]
        public int? ContractType { get; set; }

        [JsonProperty]
        public bool? ApplyCARecycleFee { get; set; }

        /// <summary>
        /// APILock defaults to "" rather than null, so JSON that omits it sends an empty string to
        /// the model in GenerateModel.
        /// </summary>
        [JsonProperty]
        public string APILock { get; set; }

        [JsonProperty]
        public double? CommSplitPerc { get; set; }

        /// <summary>
        /// Generates the JeHdrHst model for the current object. If there is an existing model, 
        /// the parameters for that model are updated and that model is returned. Otherwise a new 
        /// model is returned.
        /// </summary>
        /// <returns></returns>
        public Model.Common.JeHdrHst GenerateModel()
        {
            // The lookup runs before any assignment, so the existing record is chosen by the
            // incoming SEQNUM; if Get returns null, the ?? falls back to a fresh instance. For
            // example, SEQNUM 42 with no record from Get gives a new model that the next line sets
            // to 42. Every later line overwrites, so no value on a found model survives unless
            // this object carries the same value.
            var jehdrhst = Model.Common.JeHdrHst.Get(this.SEQNUM) ?? new Model.Common.JeHdrHst();

            // Assigning SEQNUM is needed for the new-instance branch. For a found record, it
            // writes back the value that was passed to Get.
            jehdrhst.SEQNUM = this.SEQNUM;
            jehdrhst.ESTNUM = this.ESTNUM;
            jehdrhst.SUBNUM = this.SUBNUM;
            jehdrhst.ESTDATE = this.ESTDATE;
            jehdrhst.CUSTNAME = this.CUSTNAME;
            jehdrhst.CUSTADDR1 = this.CUSTADDR1;
            jehdrhst.CUSTADDR2 = this.CUSTADDR2;
            jehdrhst.CUSTCITY = this.CUSTCITY;
            jehdrhst.CUSTSTATE = this.CUSTSTATE;
            jehdrhst.CUSTZIP = this.CUSTZIP;
            jehdrhst.CUSTCNTY = this.CUSTCNTY;
            jehdrhst.PROJNAME = this.PROJNAME;
            jehdrhst.PROJADDR1 = this.PROJADDR1;
            jehdrhst.PROJADDR2 = this.PROJADDR2;
            jehdrhst.PROJCITY = this.PROJCITY;
            jehdrhst.PROJST = this.PROJST;
            jehdrhst.PROJZIP = this.PROJZIP;
            jehdrhst.PROJCNTY = this.PROJCNTY;
            jehdrhst.MODEL = this.MODEL;
            // The seven converted fields go back through TelephoneFromJson here, the counterpart
            // of TelephoneToJson in the copying constructor.
            jehdrhst.TELEPHONE = JsonHelper.TelephoneFromJson(this.TELEPHONE);
            jehdrhst.SALESPER1 = this.SALESPER1;
            jehdrhst.SALESPER2 = this.SALESPER2;
            jehdrhst.JOBNUMBER = this.JOBNUMBER;
            jehdrhst.MATERIAL = this.MATERIAL;
            jehdrhst.INSTSERVICE = this.INSTSERVICE;
            jehdrhst.SALESTAX = this.SALESTAX;
            jehdrhst.ESTTOTAL = this.ESTTOTAL;
            jehdrhst.ESTGP = this.ESTGP;
            jehdrhst.GRSPROFITPCT1 = this.GRSPROFITPCT1;
            jehdrhst.GRSPROFITPCT2 = this.GRSPROFITPCT2;
            jehdrhst.GRSPROFITPCT3 = this.GRSPROFITPCT3;
            jehdrhst.GRSPROFITSELFLAG = this.GRSPROFITSELFLAG;
            jehdrhst.MISCCHARGE = this.MISCCHARGE;
            jehdrhst.MISCTAX = this.MISCTAX;
            jehdrhst.CHANGEFLAG = this.CHANGEFLAG;
            jehdrhst.TEMPLATE = this.TEMPLATE;
            jehdrhst.HEASEQNUM = this.HEASEQNUM;
            jehdrhst.DATEEXP = this.DATEEXP;
            jehdrhst.ESTCOST = this.ESTCOST;
            jehdrhst.ESTSTARTDATE = this.ESTSTARTDATE;
            jehdrhst.ESTCOMPDATE = this.ESTCOMPDATE;
            jehdrhst.JOBSUPER = this.JOBSUPER;
            jehdrhst.SUPERPHONE = JsonHelper.TelephoneFromJson(this.SUPERPHONE);
            jehdrhst.LOCKED = this.LOCKED;
            jehdrhst.TEMPLATENUM = this.TEMPLATENUM;
            jehdrhst.TEMPLATESUBNUM = this.TEMPLATESUBNUM;
            jehdrhst.DATE_ENTERED = this.DATE_ENTERED;
            jehdrhst.CUST_FAX = JsonHelper.TelephoneFromJson(this.CUST_FAX);
            jehdrhst.CUST_EMAIL_ADDRESS = this.CUST_EMAIL_ADDRESS;
            jehdrhst.CUST_TAX_EXEMPT = this.CUST_TAX_EXEMPT;
            jehdrhst.CUST_SEQNUMBER = this.CUST_SEQNUMBER;
            jehdrhst.CUST_TERMS = this.CUST_TERMS;
            jehdrhst.CUST_TAX_STATUS = this.CUST_TAX_STATUS;
            jehdrhst.CUST_DISC_RATE = this.CUST_DISC_RATE;
            jehdrhst.CUST_DISC_AMT = this.CUST_DISC_AMT;
            jehdrhst.JOB_TELEPHONE1 = JsonHelper.TelephoneFromJson(this.JOB_TELEPHONE1);
            jehdrhst.JOB_FAX = JsonHelper.TelephoneFromJson(this.JOB_FAX);
            jehdrhst.JOB_EMAIL_ADDRESS = this.JOB_EMAIL_ADDRESS;
            jehdrhst.CUSTSHIPSEQNUM = this.CUSTSHIPSEQNUM;
            jehdrhst.JOB_SUPER_FAX = JsonHelper.TelephoneFromJson(this.JOB_SUPER_FAX);
            jehdrhst.JOB_SUPER_EMAIL_ADDRESS = this.JOB_SUPER_EMAIL_ADDRESS;
            jehdrhst.JOB_TYPE = this.JOB_TYPE;
            jehdrhst.MEASUREDATE = this.MEASUREDATE;
            jehdrhst.LONGPONUM = this.LONGPONUM;
            jehdrhst.IS_BEING_TRACKED = this.IS_BEING_TRACKED;
            jehdrhst.NUMBER_TIMES_EXPORTED = this.NUMBER_TIMES_EXPORTED;
            jehdrhst.ESTIMATE_SEQUENCE_NUMBER = this.ESTIMATE_SEQUENCE_NUMBER;
            jehdrhst.POSTEDBYPROGRAM = this.POSTEDBYPROGRAM;
            jehdrhst.USER1 = this.USER1;
            jehdrhst.USER2 = this.USER2;
            jehdrhst.VERSION_NUMBER = this.VERSION_NUMBER;
            jehdrhst.OVERAGENAME = this.OVERAGENAME;
            jehdrhst.OVERAGEADDR1 = this.OVERAGEADDR1;
            jehdrhst.OVERAGEADDR2 = this.OVERAGEADDR2;
            jehdrhst.OVERAGECITY = this.OVERAGECITY;
            jehdrhst.OVERAGESTATE = this.OVERAGESTATE;
            jehdrhst.OVERAGEZIP = this.OVERAGEZIP;
            jehdrhst.OVERAGECOUNTY = this.OVERAGECOUNTY;
            jehdrhst.TERMS = this.TERMS;
            jehdrhst.OVERHEADMARGINPERCENT = this.OVERHEADMARGINPERCENT;
            jehdrhst.OVERHEADMARGIN = this.OVERHEADMARGIN;
            jehdrhst.OVERHEADMARGINTYPE = this.OVERHEADMARGINTYPE;
            jehdrhst.RESERVED = this.RESERVED;
            jehdrhst.INVOICENUMBER = this.INVOICENUMBER;
            jehdrhst.EXPORTEDMATERIALTOTAL = this.EXPORTEDMATERIALTOTAL;
            jehdrhst.EXPORTEDLABORTOTAL = this.EXPORTEDLABORTOTAL;
            jehdrhst.EXPORTEDOVGMATERIALTOTAL = this.EXPORTEDOVGMATERIALTOTAL;
            jehdrhst.EXPORTEDOVGLABORTOTAL = this.EXPORTEDOVGLABORTOTAL;
            jehdrhst.EXPORTEDPRIMATLINETAX = this.EXPORTEDPRIMATLINETAX;
            jehdrhst.EXPORTEDOVRMATLINETAX = this.EXPORTEDOVRMATLINETAX;
            jehdrhst.Store_Loc = this.Store_Loc;
            jehdrhst.Tracked = this.Tracked;
            jehdrhst.OverageInvoiceNumber = this.OverageInvoiceNumber;
            jehdrhst.AppendedToExistingOrder = this.AppendedToExistingOrder;
            jehdrhst.AppendedToExistingOverage = this.AppendedToExistingOverage;
            jehdrhst.MiscGSTIncl = this.MiscGSTIncl;
            jehdrhst.EstTotalGSTIncl = this.EstTotalGSTIncl;
            jehdrhst.CustSeqNum = this.CustSeqNum;
            jehdrhst.InsertedBy = this.InsertedBy;
            jehdrhst.InsertedDateTime = this.InsertedDateTime;
            jehdrhst.LastChangedBy = this.LastChangedBy;
            jehdrhst.LastChangedDateTime = this.LastChangedDateTime;
            jehdrhst.CustOvrgSeqNum = this.CustOvrgSeqNum;
            jehdrhst.HoldTypeSeqNum = this.HoldTypeSeqNum;
            jehdrhst.Occupied = this.Occupied;
            jehdrhst.TaxInclusive = this.TaxInclusive;
            jehdrhst.CARecycleFee = this.CARecycleFee;
            jehdrhst.CutsAllowed = this.CutsAllowed;
            jehdrhst.OverheadFixed = this.OverheadFixed;
            jehdrhst.OverheadPercent = this.OverheadPercent;
            jehdrhst.CustTelephone2 = JsonHelper.TelephoneFromJson(this.CustTelephone2);
            jehdrhst.WebPublished = this.WebPublished;
            jehdrhst.LMSID = this.LMSID;
            jehdrhst.OverheadByLine = this.OverheadByLine;
            jehdrhst.AdSource = this.AdSource;
            jehdrhst.OrderType = this.OrderType;
            jehdrhst.ServiceType = this.ServiceType;
            jehdrhst.ContractType = this.ContractType;
            jehdrhst.ApplyCARecycleFee = this.ApplyCARecycleFee;
            jehdrhst.APILock = this.APILock;
            jehdrhst.CommSplitPerc = this.CommSplitPerc;

            // The returned object may be the one Get supplied, changed in place. Nothing in this
            // method persists it, so saving is left to the caller.
            return jehdrhst;
        }

        /// <summary>
        /// Returns fixed text with no field values, so log lines and debugger views don't tell
        /// instances apart; use SEQNUM for that.
        /// </summary>
        public override string ToString()
        {
            return "JeHdrHstJsonModel";
        }

        /// <summary>
        /// Equality is by SEQNUM alone. Two instances with SEQNUM 7 are equal even if every other
        /// field differs, and so are two instances read from JSON that omitted SEQNUM, because both
        /// hold 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is JeHdrHstJsonModel && ((JeHdrHstJsonModel)obj).SEQNUM == this.SEQNUM;
        }

        /// <summary>
        /// Hashing SEQNUM keeps GetHashCode consistent with Equals. SEQNUM has a public setter, so
        /// changing it after an instance is stored in a HashSet or used as a Dictionary key moves
        /// its hash, and later lookups miss it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SEQNUM.GetHashCode();
        }

        /// <summary>
        /// Maps a list of models one by one and keeps their order. A null list gives an empty list,
        /// never null. A null entry is not skipped but becomes an instance holding the private
        /// constructor's defaults, so the output has the same count as any non-null input.
        /// </summary>
        public static List<JeHdrHstJsonModel> ToJsonModel(List<Model.Common.JeHdrHst> models)
        {
            var jsonModels = new List<JeHdrHstJsonModel>();

            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new JeHdrHstJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
