/*
 * Carries one Installer record across the JSON boundary with Json.NET and maps it back to the
 * domain Installer. Going out, the public constructor copies each field from an Installer and
 * turns its string Pay_Type and Pay_Cycle into enums. ToJsonModel does the same for a whole list.
 * Date fields pass through ZenlavoDateConverter and the two enums through ZenlavoEnumConverter.
 * Coming in, Json.NET builds an instance through the private constructor and fills the properties
 * it finds. GenerateModel then writes every property onto the Installer that Installer.Get returns
 * for SeqNum, or onto a new one. Equals and GetHashCode treat SeqNum alone as identity.
 */
namespace Zenlavo.JsonModel.Common
{
    #region Using Directives

    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    using Zenlavo.Model.Common;
    using Zenlavo.Model.Flags;
    using Zenlavo.Model.Types;
    using Zenlavo.JsonModel.Converters;

    #endregion

    /// <summary>
    /// Every public property carries JsonProperty, so the JSON exchanged is exactly this property
    /// list. The names keep their underscores and mixed styles, and clients must match them.
    /// </summary>
    [JsonObject]
    public class InstallerJsonModel
    {
        #region Properties

        /// <summary>
        /// SeqNum is the key. GenerateModel passes it to Installer.Get, and Equals and GetHashCode
        /// compare only it. A model built from a null Installer, or from JSON without SeqNum, holds
        /// 0.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Inv_Num { get; set; }

        /// <summary>
        /// Del_Date and every other Date property here go through ZenlavoDateConverter rather than
        /// Json.NET's own date handling. Each one defaults to null.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Del_Date { get; set; }

        [JsonProperty]
        public string FirstName { get; set; }

        [JsonProperty]
        public string LastName { get; set; }

        /// <summary>
        /// Held here as an enum but on Installer as a string. The constructor and GenerateModel
        /// convert in each direction through EmployeePayTypeMethods. Unknown is both the value
        /// handed to the converter and the constructor default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), EmployeePayType.Unknown)]
        public EmployeePayType Pay_Type { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Inv_Date { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Install_Date { get; set; }

        [JsonProperty]
        public string WorkOrderNum { get; set; }

        [JsonProperty]
        public string Pr_Code { get; set; }

        [JsonProperty]
        public double RegHours { get; set; }

        [JsonProperty]
        public double OvrHours { get; set; }

        [JsonProperty]
        public double DoubHours { get; set; }

        [JsonProperty]
        public double MiscEarn { get; set; }

        /// <summary>
        /// Same arrangement as Pay_Type: an enum here and a string on Installer, converted through
        /// PayCycleMethods in both directions, with Unknown as the default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayCycle.Unknown)]
        public PayCycle Pay_Cycle { get; set; }

        [JsonProperty]
        public double Rate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date_Paid { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date HR_PayDate { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string StyleNum { get; set; }

        [JsonProperty]
        public int Store_Loc { get; set; }

        [JsonProperty]
        public int WorkerNumber { get; set; }

        [JsonProperty]
        public bool SpecialPeriod { get; set; }

        /// <summary>
        /// DoNotPay is a byte, not a bool like the neighbouring flags. Its numeric value is copied
        /// unchanged in both directions.
        /// </summary>
        [JsonProperty]
        public byte DoNotPay { get; set; }

        [JsonProperty]
        public double Load { get; set; }

        /// <summary>
        /// CertPayroll and the Cert-prefixed rates, hours and CertTotal are separate stored values.
        /// Nothing in this class derives CertTotal or any rate from the others; each is copied
        /// exactly as given.
        /// </summary>
        [JsonProperty]
        public bool CertPayroll { get; set; }

        [JsonProperty]
        public double CertRate { get; set; }

        [JsonProperty]
        public double CertRegHours { get; set; }

        [JsonProperty]
        public double CertOvrHours { get; set; }

        [JsonProperty]
        public double CertDoubHours { get; set; }

        [JsonProperty]
        public double CertTotal { get; set; }

        [JsonProperty]
        public bool DoNotAccrue { get; set; }

        [JsonProperty]
        public bool IsReferral { get; set; }

        [JsonProperty]
        public string HR_ChkNum { get; set; }

        [JsonProperty]
        public int SkillSeqNum { get; set; }

        [JsonProperty]
        public int ProvRateSeqNum { get; set; }

        [JsonProperty]
        public double Base { get; set; }

        [JsonProperty]
        public double Fringe { get; set; }

        [JsonProperty]
        public double Misc { get; set; }

        [JsonProperty]
        public double Deduction { get; set; }

        [JsonProperty]
        public double OTRate { get; set; }

        [JsonProperty]
        public double DTRate { get; set; }

        [JsonProperty]
        public double QtyInstalled { get; set; }

        [JsonProperty]
        public int CertProvRateSeqNum { get; set; }

        [JsonProperty]
        public double CertBase { get; set; }

        [JsonProperty]
        public double CertFringe { get; set; }

        [JsonProperty]
        public double CertOTRate { get; set; }

        [JsonProperty]
        public double CertDTRate { get; set; }

        [JsonProperty]
        public bool CalculateByPieceWork { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// The audit timestamps are nullable DateTime with no custom converter, so Json.NET's
        /// default date handling applies to them, unlike the Date properties. GenerateModel copies
        /// them back as well, so whatever the JSON holds replaces the fetched Installer's audit
        /// values.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public string ProviderInvNum { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ProviderInvDate { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Json.NET uses this private constructor because of JsonConstructor, then assigns only the
        /// properties present in the payload. Any property the JSON leaves out keeps the default
        /// set here: empty strings, zero numbers, false flags, null dates and Unknown for both
        /// enums.
        /// </summary>
        [JsonConstructor]
        private InstallerJsonModel()
        {
            SeqNum = 0;
            Inv_Num = "";
            Del_Date = null;
            FirstName = "";
            LastName = "";
            Pay_Type = EmployeePayType.Unknown;
            Inv_Date = null;
            Install_Date = null;
            WorkOrderNum = "";
            Pr_Code = "";
            RegHours = 0;
            OvrHours = 0;
            DoubHours = 0;
            MiscEarn = 0;
            Pay_Cycle = PayCycle.Unknown;
            Rate = 0;
            Date_Paid = null;
            HR_PayDate = null;
            Style = "";
            StyleNum = "";
            Store_Loc = 0;
            WorkerNumber = 0;
            SpecialPeriod = false;
            DoNotPay = 0;
            Load = 0;
            CertPayroll = false;
            CertRate = 0;
            CertRegHours = 0;
            CertOvrHours = 0;
            CertDoubHours = 0;
            CertTotal = 0;
            DoNotAccrue = false;
            IsReferral = false;
            HR_ChkNum = "";
            SkillSeqNum = 0;
            ProvRateSeqNum = 0;
            Base = 0;
            Fringe = 0;
            Misc = 0;
            Deduction = 0;
            OTRate = 0;
            DTRate = 0;
            QtyInstalled = 0;
            CertProvRateSeqNum = 0;
            CertBase = 0;
            CertFringe = 0;
            CertOTRate = 0;
            CertDTRate = 0;
            CalculateByPieceWork = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            ProviderInvNum = "";
            ProviderInvDate = null;
        }

        /// <summary>
        /// Chains to the private constructor first, so every property starts at its default. A null
        /// installer therefore yields an all-default model with SeqNum 0 instead of throwing.
        /// </summary>
        public InstallerJsonModel(Installer installer)
            : this()
        {
            if (installer != null)
            {
                SeqNum = installer.SeqNum;
                Inv_Num = installer.Inv_Num;
                Del_Date = installer.Del_Date;
                FirstName = installer.FirstName;
                LastName = installer.LastName;
                // Turns Installer's string into the enum. How an unrecognised string maps is
                // decided inside StringToEmployeePayType, not here.
                Pay_Type = EmployeePayTypeMethods.StringToEmployeePayType(installer.Pay_Type);
                Inv_Date = installer.Inv_Date;
                Install_Date = installer.Install_Date;
                WorkOrderNum = installer.WorkOrderNum;
                Pr_Code = installer.Pr_Code;
                RegHours = installer.RegHours;
                OvrHours = installer.OvrHours;
                DoubHours = installer.DoubHours;
                MiscEarn = installer.MiscEarn;
                // Pay_Cycle gets the same string-to-enum conversion, through PayCycleMethods.
                Pay_Cycle = PayCycleMethods.StringToPayCycle(installer.Pay_Cycle);
                Rate = installer.Rate;
                Date_Paid = installer.Date_Paid;
                HR_PayDate = installer.HR_PayDate;
                Style = installer.Style;
                StyleNum = installer.StyleNum;
                Store_Loc = installer.Store_Loc;
                WorkerNumber = installer.WorkerNumber;
                SpecialPeriod = installer.SpecialPeriod;
                DoNotPay = installer.DoNotPay;
                Load = installer.Load;
                CertPayroll = installer.CertPayroll;
                CertRate = installer.CertRate;
                CertRegHours = installer.CertRegHours;
                CertOvrHours = installer.CertOvrHours;
                CertDoubHours = installer.CertDoubHours;
                CertTotal = installer.CertTotal;
                DoNotAccrue = installer.DoNotAccrue;
                IsReferral = installer.IsReferral;
                HR_ChkNum = installer.HR_ChkNum;
                SkillSeqNum = installer.SkillSeqNum;
                ProvRateSeqNum = installer.ProvRateSeqNum;
                Base = installer.Base;
                Fringe = installer.Fringe;
                Misc = installer.Misc;
                Deduction = installer.Deduction;
                OTRate = installer.OTRate;
                DTRate = installer.DTRate;
                QtyInstalled = installer.QtyInstalled;
                CertProvRateSeqNum = installer.CertProvRateSeqNum;
                CertBase = installer.CertBase;
                CertFringe = installer.CertFringe;
                CertOTRate = installer.CertOTRate;
                CertDTRate = installer.CertDTRate;
                CalculateByPieceWork = installer.CalculateByPieceWork;
                InsertedBy = installer.InsertedBy;
                InsertedDateTime = installer.InsertedDateTime;
                LastChangedBy = installer.LastChangedBy;
                LastChangedDateTime = installer.LastChangedDateTime;
                ProviderInvNum = installer.ProviderInvNum;
                ProviderInvDate = installer.ProviderInvDate;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts from the Installer that Installer.Get returns for SeqNum, or from a new Installer
        /// when that is null, then overwrites every property with this model's value. Nothing is
        /// skipped, so a field the client omitted writes its constructor default over the fetched
        /// value. For example, JSON holding only SeqNum 5 and Rate 12.5 yields the Installer for 5
        /// with Rate 12.5, empty names and zero hours. Nothing here saves the result.
        /// </summary>
        public Installer GenerateModel()
        {
            Installer model = Installer.Get(SeqNum);
            if (model == null)
                model = new Installer();
            // SeqNum is written back even though Get already used it. This way a new Installer,
            // created when Get returned null, still carries the requested key.
            model.SeqNum = SeqNum;
            model.Inv_Num = Inv_Num;
            model.Del_Date = Del_Date;
            model.FirstName = FirstName;
            model.LastName = LastName;
            // Converts the enum back to a string with EmployeePayTypeToString, reversing the
            // constructor's StringToEmployeePayType step.
            model.Pay_Type = EmployeePayTypeMethods.EmployeePayTypeToString(Pay_Type);
            model.Inv_Date = Inv_Date;
            model.Install_Date = Install_Date;
            model.WorkOrderNum = WorkOrderNum;
            model.Pr_Code = Pr_Code;
            model.RegHours = RegHours;
            model.OvrHours = OvrHours;
            model.DoubHours = DoubHours;
            model.MiscEarn = MiscEarn;
            model.Pay_Cycle = PayCycleMethods.PayCycleToString(Pay_Cycle);
            model.Rate = Rate;
            model.Date_Paid = Date_Paid;
            model.HR_PayDate = HR_PayDate;
            model.Style = Style;
            model.StyleNum = StyleNum;
            model.Store_Loc = Store_Loc;
            model.WorkerNumber = WorkerNumber;
            model.SpecialPeriod = SpecialPeriod;
            model.DoNotPay = DoNotPay;
            model.Load = Load;
            model.CertPayroll = CertPayroll;
            model.CertRate = CertRate;
            model.CertRegHours = CertRegHours;
            model.CertOvrHours = CertOvrHours;
            model.CertDoubHours = CertDoubHours;
            model.CertTotal = CertTotal;
            model.DoNotAccrue = DoNotAccrue;
            model.IsReferral = IsReferral;
            model.HR_ChkNum = HR_ChkNum;
            model.SkillSeqNum = SkillSeqNum;
            model.ProvRateSeqNum = ProvRateSeqNum;
            model.Base = Base;
            model.Fringe = Fringe;
            model.Misc = Misc;
            model.Deduction = Deduction;
            model.OTRate = OTRate;
            model.DTRate = DTRate;
            model.QtyInstalled = QtyInstalled;
            model.CertProvRateSeqNum = CertProvRateSeqNum;
            model.CertBase = CertBase;
            model.CertFringe = CertFringe;
            model.CertOTRate = CertOTRate;
            model.CertDTRate = CertDTRate;
            model.CalculateByPieceWork = CalculateByPieceWork;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            model.ProviderInvNum = ProviderInvNum;
            model.ProviderInvDate = ProviderInvDate;
            return model;
        }

        /// <summary>
        /// Returns a fixed type name and no field data, so log lines built from it cannot tell two
        /// records apart.
        /// </summary>
        public override string ToString()
        {
            return "InstallerJsonModel";
        }

        /// <summary>
        /// Two models are equal when their SeqNum matches, whatever their other fields hold. So
        /// every unkeyed model with SeqNum 0 equals every other. GetHashCode uses the same key,
        /// which keeps the two consistent inside sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is InstallerJsonModel && ((InstallerJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// A null list gives an empty list, never null. Order is kept, and a null element becomes
        /// an all-default model through the constructor's null check rather than being skipped.
        /// </summary>
        public static List<InstallerJsonModel> ToJsonModel(List<Installer> models)
        {
            List<InstallerJsonModel> result = new List<InstallerJsonModel>();
            if (models != null)
            {
                foreach (Installer model in models)
                    result.Add(new InstallerJsonModel(model));
            }
            return result;
        }

        #endregion
    }
}
