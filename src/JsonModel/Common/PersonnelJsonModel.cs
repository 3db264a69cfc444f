/*
 * Maps a Personnel record to and from a flat JSON shape for Json.NET. The public constructor
 * copies each Personnel property into a property of the same name, and GenerateModel goes the
 * other way: it loads the stored record by SeqNum and then overwrites every field this class maps.
 * Deserialization goes through the private constructor, which seeds every property with a default
 * before Json.NET assigns the keys the payload carries. Telephone and MobileTele are the only
 * values reshaped on the way, through JsonHelper, and the four Date properties go through
 * ZenlavoDateConverter. Equality and hashing rest on SeqNum alone, and ToJsonModel converts whole
 * lists.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JsonObject with no arguments selects Json.NET's opt-out member mode, so every public
    /// property would be serialized even without its own attribute. Each property carries an
    /// explicit JsonProperty with no name, so every JSON key matches its C# property name exactly.
    /// Renaming a property therefore renames the key that clients send and receive.
    /// </summary>
    [JsonObject]
    public class PersonnelJsonModel
    {
        /// <summary>
        /// Json.NET can call this constructor even though it is private, because of the
        /// JsonConstructor mark. It takes no arguments, so the serializer builds the object here
        /// and then assigns each key found in the payload through the property setters. Any key the
        /// payload leaves out keeps the value set below, which is why every property gets an
        /// explicit starting value. Outside code cannot call it; the public overload reaches it
        /// through this().
        /// </summary>
        [JsonConstructor]
        private PersonnelJsonModel()
        {
            //Initialize with default values
            SeqNum = 0;
            // Text properties start as empty strings rather than null. A deserialized object that
            // lacks a name or address key therefore hands an empty string to GenerateModel, and
            // that empty string replaces whatever the stored record held for the field.
            FirstName = "";
            LastName = "";
            Address1 = "";
            Address2 = "";
            City = "";
            State = "";
            Zip = "";
            // SS_Number starts empty like the other text fields. Nothing in this class checks its
            // format or length in either direction.
            SS_Number = "";
            // Dependents is a short, so the constant 0 fits without a cast. It stays 0 for any
            // payload that omits the key, and GenerateModel then writes that 0 onto the record.
            Dependents = 0;
            Marital = "";
            // Active starts false. A payload with no Active key therefore carries false into
            // GenerateModel, which writes false onto the loaded record.
            Active = false;
            Pay_Type = "";
            Tax_Type = "";
            Pay_Cycle = "";
            TaxOnPayToDate = false;
            // The earnings fields come in parallel groups of ten numbered 1 to 10: amount, Sub,
            // Desc, Act, Type, Exempt and, further down, Store. Every slot starts at zero or an
            // empty string. Both copy paths move each slot by name only, so slot 3 of one group is
            // never checked against slot 3 of another.
            Earnings1 = 0;
            Earnings2 = 0;
            Earnings3 = 0;
            Earnings4 = 0;
            Earnings5 = 0;
            Earnings6 = 0;
            Earnings7 = 0;
            Earnings8 = 0;
            Earnings9 = 0;
            Earnings10 = 0;
            // The Sub slots are shorts, so the constant 0 needs no cast. A payload can only set
            // them within the short range.
            Earnings_Sub1 = 0;
            Earnings_Sub2 = 0;
            Earnings_Sub3 = 0;
            Earnings_Sub4 = 0;
            Earnings_Sub5 = 0;
            Earnings_Sub6 = 0;
            Earnings_Sub7 = 0;
            Earnings_Sub8 = 0;
            Earnings_Sub9 = 0;
            Earnings_Sub10 = 0;
            // Description, Act and Type slots all start as empty strings, so slots a payload does
            // not mention come through as empty text.
            EarningsDesc1 = "";
            EarningsDesc2 = "";
            EarningsDesc3 = "";
            EarningsDesc4 = "";
            EarningsDesc5 = "";
            EarningsDesc6 = "";
            EarningsDesc7 = "";
            EarningsDesc8 = "";
            EarningsDesc9 = "";
            EarningsDesc10 = "";
            EarningsAct1 = "";
            EarningsAct2 = "";
            EarningsAct3 = "";
            EarningsAct4 = "";
            EarningsAct5 = "";
            EarningsAct6 = "";
            EarningsAct7 = "";
            EarningsAct8 = "";
            EarningsAct9 = "";
            EarningsAct10 = "";
            Earnings_Type1 = "";
            Earnings_Type2 = "";
            Earnings_Type3 = "";
            Earnings_Type4 = "";
            Earnings_Type5 = "";
            Earnings_Type6 = "";
            Earnings_Type7 = "";
            Earnings_Type8 = "";
            Earnings_Type9 = "";
            Earnings_Type10 = "";
            // The Exempt slots are bytes rather than bools, so they start at numeric 0 and accept
            // any whole number from 0 to 255.
            Earnings_Exempt1 = 0;
            Earnings_Exempt2 = 0;
            Earnings_Exempt3 = 0;
            Earnings_Exempt4 = 0;
            Earnings_Exempt5 = 0;
            Earnings_Exempt6 = 0;
            Earnings_Exempt7 = 0;
            Earnings_Exempt8 = 0;
            Earnings_Exempt9 = 0;
            Earnings_Exempt10 = 0;
            // Hour_Rate and the gross and net totals that follow are plain doubles starting at 0.
            // Nothing here derives one total from another; each is carried as given.
            Hour_Rate = 0;
            EarnInState1 = false;
            EarnInState2 = false;
            Gross_Amt = 0;
            Fed_Gross = 0;
            Fica_Gross = 0;
            TotalStateGross = 0;
            // Unused1 starts as an empty string, while Unused2 further down starts as null. Left
            // untouched, the first serializes as an empty JSON string and the second as JSON null
            // under Json.NET's default null handling.
            Unused1 = "";
            Local_Gross = 0;
            Net_Amt = 0;
            // The Misc fields mirror the earnings layout: ten slots each of amount, Desc, Code,
            // Sub, Type, Exempt and, later, Store, all starting at zero or empty.
            Misc1 = 0;
            Misc2 = 0;
            Misc3 = 0;
            Misc4 = 0;
            Misc5 = 0;
            Misc6 = 0;
            Misc7 = 0;
            Misc8 = 0;
            Misc9 = 0;
            Misc10 = 0;
            Misc_Desc1 = "";
            Misc_Desc2 = "";
            Misc_Desc3 = "";
            Misc_Desc4 = "";
            Misc_Desc5 = "";
            Misc_Desc6 = "";
            Misc_Desc7 = "";
            Misc_Desc8 = "";
            Misc_Desc9 = "";
            Misc_Desc10 = "";
            Misc_Code1 = "";
            Misc_Code2 = "";
            Misc_Code3 = "";
            Misc_Code4 = "";
            Misc_Code5 = "";
            Misc_Code6 = "";
            Misc_Code7 = "";
            Misc_Code8 = "";
            Misc_Code9 = "";
            Misc_Code10 = "";
            Misc_Sub1 = 0;
            Misc_Sub2 = 0;
            Misc_Sub3 = 0;
            Misc_Sub4 = 0;
            Misc_Sub5 = 0;
            Misc_Sub6 = 0;
            Misc_Sub7 = 0;
            Misc_Sub8 = 0;
            Misc_Sub9 = 0;
            Misc_Sub10 = 0;
            Misc_Type1 = "";
            Misc_Type2 = "";
            Misc_Type3 = "";
            Misc_Type4 = "";
            Misc_Type5 = "";
            Misc_Type6 = "";
            Misc_Type7 = "";
            Misc_Type8 = "";
            Misc_Type9 = "";
            Misc_Type10 = "";
            Misc_Exempt1 = 0;
            Misc_Exempt2 = 0;
            Misc_Exempt3 = 0;
            Misc_Exempt4 = 0;
            Misc_Exempt5 = 0;
            Misc_Exempt6 = 0;
            Misc_Exempt7 = 0;
            Misc_Exempt8 = 0;
            Misc_Exempt9 = 0;
            Misc_Exempt10 = 0;
            // Comp_Code and Local_Tax start empty and false, the same pattern as the other text
            // and flag fields.
            Comp_Code = "";
            Local_Tax = false;
            // default(double?) is null, which makes TotalSWH the only numeric property here that
            // starts with no value; every other number starts at 0.
            TotalSWH = default(double?);
            Unused2 = null;
            // The year-to-date and per-period withholding figures below all start at 0 and are
            // carried through both copy paths unchanged.
            YTD_SWH1 = 0;
            YTD_SWH2 = 0;
            FWH_Tax = 0;
            LWH_Tax = 0;
            YTD_FWH = 0;
            YTD_LWH = 0;
            YTD_Net = 0;
            YTD_Sta_Gross1 = 0;
            YTD_Sta_Gross2 = 0;
            YTD_Gross = 0;
            YTD_Fed_Gross = 0;
            YTD_Fica_Gross = 0;
            YTD_Local_Gross = 0;
            Local_Rate = 0;
            // The Perc fields form three parallel groups of ten: an Act string, a current amount
            // and a year-to-date amount. All start empty or 0.
            PercAct1 = "";
            PercAct2 = "";
            PercAct3 = "";
            PercAct4 = "";
            PercAct5 = "";
            PercAct6 = "";
            PercAct7 = "";
            PercAct8 = "";
            PercAct9 = "";
            PercAct10 = "";
            PercTaxes1 = 0;
            PercTaxes2 = 0;
            PercTaxes3 = 0;
            PercTaxes4 = 0;
            PercTaxes5 = 0;
            PercTaxes6 = 0;
            PercTaxes7 = 0;
            PercTaxes8 = 0;
            PercTaxes9 = 0;
            PercTaxes10 = 0;
            YTD_PercTaxes1 = 0;
            YTD_PercTaxes2 = 0;
            YTD_PercTaxes3 = 0;
            YTD_PercTaxes4 = 0;
            YTD_PercTaxes5 = 0;
            YTD_PercTaxes6 = 0;
            YTD_PercTaxes7 = 0;
            YTD_PercTaxes8 = 0;
            YTD_PercTaxes9 = 0;
            YTD_PercTaxes10 = 0;
            // The four dates start as null. When present they go through ZenlavoDateConverter
            // during serialization.
            PayDate = null;
            LastPayDate = null;
            LastPayRaise = null;
            HireDate = null;
            // StateHire1 and StateHire2 are a pair of independent text slots, matching the other
            // numbered 1-and-2 state fields.
            StateHire1 = "";
            StateHire2 = "";
            Chk_Num = "";
            // Telephone starts empty, while MobileTele below starts null. GenerateModel passes
            // each through JsonHelper.TelephoneFromJson, so that helper receives an empty string
            // or a null depending on which phone key the payload left out.
            Telephone = "";
            // The leave totals and the Rem balances are doubles starting at 0. Nothing here keeps
            // a Rem value at or below its matching total.
            Sick_Time = 0;
            Vacation_Time = 0;
            Holiday_Time = 0;
            Other_Leave = 0;
            Rem_Sick_Time = 0;
            Rem_Vacation_Tim = 0;
            Rem_Holiday_Time = 0;
            Rem_Other_Leave = 0;
            // The State fields form two parallel slots, 1 and 2: substitute text, a rate and flags
            // for method, dependents and exemption. All start empty, 0 or false.
            State_Subst1 = "";
            State_Subst2 = "";
            State_Rate1 = 0;
            State_Rate2 = 0;
            State_Method1 = false;
            State_Method2 = false;
            State_Dependents1 = false;
            Sta_Exempt1 = false;
            State_Dependents2 = false;
            Sta_Exempt2 = false;
            // The PD fields are a second pair of slots: description, rate, limit, cycle, account,
            // gross-to-use text and an exempt flag. Nothing here checks a rate against its limit.
            PD_Desc1 = "";
            PD_Desc2 = "";
            PD_Rate1 = 0;
            PD_Rate2 = 0;
            PD_Limit1 = 0;
            PD_Limit2 = 0;
            PD_Cycle1 = "";
            PD_Cycle2 = "";
            PD_Act1 = "";
            PD_Act2 = "";
            PD_GrossToUse1 = "";
            PD_GrossToUse2 = "";
            PD_Exempt1 = false;
            PD_Exempt2 = false;
            // The role and feature flags below start false. A payload that omits one clears that
            // flag on the stored record when GenerateModel runs.
            Union_ = false;
            ShowInstaller = false;
            ShowScheduler = false;
            Cleaning = false;
            Apprentice = false;
            CommissionPerc = 0;
            EquipRentalPerc = 0;
            Provider2HR = false;
            // Mp2_UserName and Mp2_Password start empty and are copied both ways like any other
            // text field.
            Mp2_UserName = "";
            Mp2_Password = "";
            AutoPay = false;
            Sex = "";
            // EthnicitySeqNum and JobCatSeqNum are integer keys starting at 0. Nothing in this
            // class looks them up or checks that they exist.
            EthnicitySeqNum = 0;
            JobCatSeqNum = 0;
            // The Store slots are ints, unlike the double amount slots they sit beside, so a JSON
            // value for them must be a whole number.
            Earnings_Store1 = 0;
            Earnings_Store2 = 0;
            Earnings_Store3 = 0;
            Earnings_Store4 = 0;
            Earnings_Store5 = 0;
            Earnings_Store6 = 0;
            Earnings_Store7 = 0;
            Earnings_Store8 = 0;
            Earnings_Store9 = 0;
            Earnings_Store10 = 0;
            Misc_Store1 = 0;
            Misc_Store2 = 0;
            Misc_Store3 = 0;
            Misc_Store4 = 0;
            Misc_Store5 = 0;
            Misc_Store6 = 0;
            Misc_Store7 = 0;
            Misc_Store8 = 0;
            Misc_Store9 = 0;
            Misc_Store10 = 0;
            // WorkerID starts at 0. The per-state gross and tax pairs after it start at 0 as well.
            WorkerID = 0;
            Sta_Gross1 = 0;
            Sta_Gross2 = 0;
            SWH_Tax1 = 0;
            SWH_Tax2 = 0;
            // DoNotPay is a byte while DoNotAccrue beside it is a bool, so the two must be sent as
            // a number and as true or false respectively.
            DoNotPay = 0;
            DoNotAccrue = false;
            // The contribution, ESCT and savings figures are doubles starting at 0. None is
            // computed here from another; each is carried as given.
            ContributionPercent = 0;
            EmployerContribution = 0;
            EmployerVoluntary = 0;
            ESCTRate = 0;
            ESCTTax = 0;
            SavingsAmount = 0;
            SupplSeqNum = 0;
            // EMail starts empty and EmailStub starts false. They are independent fields, and
            // neither is validated here.
            EMail = "";
            EmailStub = false;
            EmployeeType = "";
            // The PTO batch flag, PTO_Year and the four Updated flags start false or 0. A payload
            // must send them explicitly to keep a stored true.
            BatchPTOUpdate = false;
            PTO_Year = 0;
            SickUpdated = false;
            VacationUpdated = false;
            HolidayUpdated = false;
            OtherUpdated = false;
            // ACA_All and the twelve monthly ACA flags are stored separately. Nothing in this
            // class derives one from the others, so a payload can set ACA_All true with every
            // month false.
            ACA_All = false;
            ACA_Jan = false;
            ACA_Feb = false;
            ACA_Mar = false;
            ACA_Apr = false;
            ACA_May = false;
            ACA_Jun = false;
            ACA_Jul = false;
            ACA_Aug = false;
            ACA_Sept = false;
            ACA_Oct = false;
            ACA_Nov = false;
            ACA_Dec = false;
            // The four accrual values are ints, while the matching PostCount flags that follow are
            // bools; all start at 0 or false.
            SickAccrual = 0;
            VacationAccrual = 0;
            HolidayAccrual = 0;
            OtherAccrual = 0;
            OtherPostCount = false;
            SickPostCount = false;
            VacationPostCount = false;
            HolidayPostCount = false;
            // InsertedBy starts empty and its timestamp starts null, and the LastChanged pair does
            // the same. Whatever the payload supplies for these audit fields is written onto the
            // record by GenerateModel.
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
            GSTCalc = false;
            // MobileTele starts null instead of an empty string, which is the case GenerateModel's
            // TelephoneFromJson call receives when a payload has no MobileTele key.
            MobileTele = null;
            SalaryHours = 0;
            // BusinessName also starts null, so it serializes as JSON null when the source
            // Personnel has none.
            BusinessName = null;
            // The W4 fields mix types: Allowances and W4Year are ints, W4Step2C is a bool, and the
            // other amounts are doubles. All start at 0 or false.
            Allowances = 0;
            W4Step2C = false;
            W4OtherIncome = 0;
            W4Deductions = 0;
            W4Year = 0;
            W4ClaimDependents = 0;
        }

        /// <summary>
        /// Chaining to this() first runs every default above, and the copy below then overwrites
        /// them. A null argument therefore yields a fully defaulted model whose SeqNum is 0.
        /// </summary>
        public PersonnelJsonModel(Personnel personnel)
            : this()
        {
            // A null Personnel skips the whole copy rather than throwing, which is what lets
            // ToJsonModel pass null list entries through without special handling.
            if (personnel != null)
            {
                //Copy the values to the JSON model
                SeqNum = personnel.SeqNum;
                // A null on the Personnel side replaces the empty-string default from this(), so
                // the JSON model can still hold null text after this copy.
                FirstName = personnel.FirstName;
                LastName = personnel.LastName;
                Address1 = personnel.Address1;
                Address2 = personnel.Address2;
                City = personnel.City;
                State = personnel.State;
                Zip = personnel.Zip;
                SS_Number = personnel.SS_Number;
                // The value is assigned straight into a short property, so it must convert to
                // short without an explicit cast.
                Dependents = personnel.Dependents;
                Marital = personnel.Marital;
                Active = personnel.Active;
                Pay_Type = personnel.Pay_Type;
                Tax_Type = personnel.Tax_Type;
                Pay_Cycle = personnel.Pay_Cycle;
                TaxOnPayToDate = personnel.TaxOnPayToDate;
                // Each numbered slot maps to the slot with the same name and number on Personnel;
                // no slot is shifted or merged.
                Earnings1 = personnel.Earnings1;
                Earnings2 = personnel.Earnings2;
                Earnings3 = personnel.Earnings3;
                Earnings4 = personnel.Earnings4;
                Earnings5 = personnel.Earnings5;
                Earnings6 = personnel.Earnings6;
                Earnings7 = personnel.Earnings7;
                Earnings8 = personnel.Earnings8;
                Earnings9 = personnel.Earnings9;
                Earnings10 = personnel.Earnings10;
                Earnings_Sub1 = personnel.Earnings_Sub1;
                Earnings_Sub2 = personnel.Earnings_Sub2;
                Earnings_Sub3 = personnel.Earnings_Sub3;
                Earnings_Sub4 = personnel.Earnings_Sub4;
                Earnings_Sub5 = personnel.Earnings_Sub5;
                Earnings_Sub6 = personnel.Earnings_Sub6;
                Earnings_Sub7 = personnel.Earnings_Sub7;
                Earnings_Sub8 = personnel.Earnings_Sub8;
                Earnings_Sub9 = personnel.Earnings_Sub9;
                Earnings_Sub10 = personnel.Earnings_Sub10;
                EarningsDesc1 = personnel.EarningsDesc1;
                EarningsDesc2 = personnel.EarningsDesc2;
                EarningsDesc3 = personnel.EarningsDesc3;
                EarningsDesc4 = personnel.EarningsDesc4;
                EarningsDesc5 = personnel.EarningsDesc5;
                EarningsDesc6 = personnel.EarningsDesc6;
                EarningsDesc7 = personnel.EarningsDesc7;
                EarningsDesc8 = personnel.EarningsDesc8;
                EarningsDesc9 = personnel.EarningsDesc9;
                EarningsDesc10 = personnel.EarningsDesc10;
                EarningsAct1 = personnel.EarningsAct1;
                EarningsAct2 = personnel.EarningsAct2;
                EarningsAct3 = personnel.EarningsAct3;
                EarningsAct4 = personnel.EarningsAct4;
                EarningsAct5 = personnel.EarningsAct5;
                EarningsAct6 = personnel.EarningsAct6;
                EarningsAct7 = personnel.EarningsAct7;
                EarningsAct8 = personnel.EarningsAct8;
                EarningsAct9 = personnel.EarningsAct9;
                EarningsAct10 = personnel.EarningsAct10;
                Earnings_Type1 = personnel.Earnings_Type1;
                Earnings_Type2 = personnel.Earnings_Type2;
                Earnings_Type3 = personnel.Earnings_Type3;
                Earnings_Type4 = personnel.Earnings_Type4;
                Earnings_Type5 = personnel.Earnings_Type5;
                Earnings_Type6 = personnel.Earnings_Type6;
                Earnings_Type7 = personnel.Earnings_Type7;
                Earnings_Type8 = personnel.Earnings_Type8;
                Earnings_Type9 = personnel.Earnings_Type9;
                Earnings_Type10 = personnel.Earnings_Type10;
                // The Exempt values keep their numeric byte form here rather than being turned
                // into bools.
                Earnings_Exempt1 = personnel.Earnings_Exempt1;
                Earnings_Exempt2 = personnel.Earnings_Exempt2;
                Earnings_Exempt3 = personnel.Earnings_Exempt3;
                Earnings_Exempt4 = personnel.Earnings_Exempt4;
                Earnings_Exempt5 = personnel.Earnings_Exempt5;
                Earnings_Exempt6 = personnel.Earnings_Exempt6;
                Earnings_Exempt7 = personnel.Earnings_Exempt7;
                Earnings_Exempt8 = personnel.Earnings_Exempt8;
                Earnings_Exempt9 = personnel.Earnings_Exempt9;
                Earnings_Exempt10 = personnel.Earnings_Exempt10;
                // The gross and net totals are copied as stored; the model does not recalculate
                // them from the earnings slots.
                Hour_Rate = personnel.Hour_Rate;
                EarnInState1 = personnel.EarnInState1;
                EarnInState2 = personnel.EarnInState2;
                Gross_Amt = personnel.Gross_Amt;
                Fed_Gross = personnel.Fed_Gross;
                Fica_Gross = personnel.Fica_Gross;
                TotalStateGross = personnel.TotalStateGross;
                // Unused1 is copied like any other field, so a value on the record still reaches
                // the JSON output.
                Unused1 = personnel.Unused1;
                Local_Gross = personnel.Local_Gross;
                Net_Amt = personnel.Net_Amt;
                // The Misc amounts and their parallel Desc, Code, Sub, Type and Exempt slots are
                // copied one for one by number.
                Misc1 = personnel.Misc1;
                Misc2 = personnel.Misc2;
                Misc3 = personnel.Misc3;
                Misc4 = personnel.Misc4;
                Misc5 = personnel.Misc5;
                Misc6 = personnel.Misc6;
                Misc7 = personnel.Misc7;
                Misc8 = personnel.Misc8;
                Misc9 = personnel.Misc9;
                Misc10 = personnel.Misc10;
                Misc_Desc1 = personnel.Misc_Desc1;
                Misc_Desc2 = personnel.Misc_Desc2;
                Misc_Desc3 = personnel.Misc_Desc3;
                Misc_Desc4 = personnel.Misc_Desc4;
                Misc_Desc5 = personnel.Misc_Desc5;
                Misc_Desc6 = personnel.Misc_Desc6;
                Misc_Desc7 = personnel.Misc_Desc7;
                Misc_Desc8 = personnel.Misc_Desc8;
                Misc_Desc9 = personnel.Misc_Desc9;
                Misc_Desc10 = personnel.Misc_Desc10;
                Misc_Code1 = personnel.Misc_Code1;
                Misc_Code2 = personnel.Misc_Code2;
                Misc_Code3 = personnel.Misc_Code3;
                Misc_Code4 = personnel.Misc_Code4;
                Misc_Code5 = personnel.Misc_Code5;
                Misc_Code6 = personnel.Misc_Code6;
                Misc_Code7 = personnel.Misc_Code7;
                Misc_Code8 = personnel.Misc_Code8;
                Misc_Code9 = personnel.Misc_Code9;
                Misc_Code10 = personnel.Misc_Code10;
                Misc_Sub1 = personnel.Misc_Sub1;
                Misc_Sub2 = personnel.Misc_Sub2;
                Misc_Sub3 = personnel.Misc_Sub3;
                Misc_Sub4 = personnel.Misc_Sub4;
                Misc_Sub5 = personnel.Misc_Sub5;
                Misc_Sub6 = personnel.Misc_Sub6;
                Misc_Sub7 = personnel.Misc_Sub7;
                Misc_Sub8 = personnel.Misc_Sub8;
                Misc_Sub9 = personnel.Misc_Sub9;
                Misc_Sub10 = personnel.Misc_Sub10;
                Misc_Type1 = personnel.Misc_Type1;
                Misc_Type2 = personnel.Misc_Type2;
                Misc_Type3 = personnel.Misc_Type3;
                Misc_Type4 = personnel.Misc_Type4;
                Misc_Type5 = personnel.Misc_Type5;
                Misc_Type6 = personnel.Misc_Type6;
                Misc_Type7 = personnel.Misc_Type7;
                Misc_Type8 = personnel.Misc_Type8;
                Misc_Type9 = personnel.Misc_Type9;
                Misc_Type10 = personnel.Misc_Type10;
                Misc_Exempt1 = personnel.Misc_Exempt1;
                Misc_Exempt2 = personnel.Misc_Exempt2;
                Misc_Exempt3 = personnel.Misc_Exempt3;
                Misc_Exempt4 = personnel.Misc_Exempt4;
                Misc_Exempt5 = personnel.Misc_Exempt5;
                Misc_Exempt6 = personnel.Misc_Exempt6;
                Misc_Exempt7 = personnel.Misc_Exempt7;
                Misc_Exempt8 = personnel.Misc_Exempt8;
                Misc_Exempt9 = personnel.Misc_Exempt9;
                Misc_Exempt10 = personnel.Misc_Exempt10;
                // Comp_Code and Local_Tax are copied unchanged. The Local_Rate and Local_Gross
                // values carried elsewhere are not checked against the flag.
                Comp_Code = personnel.Comp_Code;
                Local_Tax = personnel.Local_Tax;
                // TotalSWH is nullable, so a null on the record survives into the JSON model
                // instead of becoming 0.
                TotalSWH = personnel.TotalSWH;
                Unused2 = personnel.Unused2;
                // The year-to-date totals are copied as stored, with no check that they are at
                // least the current-period figures.
                YTD_SWH1 = personnel.YTD_SWH1;
                YTD_SWH2 = personnel.YTD_SWH2;
                FWH_Tax = personnel.FWH_Tax;
                LWH_Tax = personnel.LWH_Tax;
                YTD_FWH = personnel.YTD_FWH;
                YTD_LWH = personnel.YTD_LWH;
                YTD_Net = personnel.YTD_Net;
                YTD_Sta_Gross1 = personnel.YTD_Sta_Gross1;
                YTD_Sta_Gross2 = personnel.YTD_Sta_Gross2;
                YTD_Gross = personnel.YTD_Gross;
                YTD_Fed_Gross = personnel.YTD_Fed_Gross;
                YTD_Fica_Gross = personnel.YTD_Fica_Gross;
                YTD_Local_Gross = personnel.YTD_Local_Gross;
                Local_Rate = personnel.Local_Rate;
                // The three Perc groups are copied slot by slot, keeping each Act text aligned
                // with its amounts only by number.
                PercAct1 = personnel.PercAct1;
                PercAct2 = personnel.PercAct2;
                PercAct3 = personnel.PercAct3;
                PercAct4 = personnel.PercAct4;
                PercAct5 = personnel.PercAct5;
                PercAct6 = personnel.PercAct6;
                PercAct7 = personnel.PercAct7;
                PercAct8 = personnel.PercAct8;
                PercAct9 = personnel.PercAct9;
                PercAct10 = personnel.PercAct10;
                PercTaxes1 = personnel.PercTaxes1;
                PercTaxes2 = personnel.PercTaxes2;
                PercTaxes3 = personnel.PercTaxes3;
                PercTaxes4 = personnel.PercTaxes4;
                PercTaxes5 = personnel.PercTaxes5;
                PercTaxes6 = personnel.PercTaxes6;
                PercTaxes7 = personnel.PercTaxes7;
                PercTaxes8 = personnel.PercTaxes8;
                PercTaxes9 = personnel.PercTaxes9;
                PercTaxes10 = personnel.PercTaxes10;
                YTD_PercTaxes1 = personnel.YTD_PercTaxes1;
                YTD_PercTaxes2 = personnel.YTD_PercTaxes2;
                YTD_PercTaxes3 = personnel.YTD_PercTaxes3;
                YTD_PercTaxes4 = personnel.YTD_PercTaxes4;
                YTD_PercTaxes5 = personnel.YTD_PercTaxes5;
                YTD_PercTaxes6 = personnel.YTD_PercTaxes6;
                YTD_PercTaxes7 = personnel.YTD_PercTaxes7;
                YTD_PercTaxes8 = personnel.YTD_PercTaxes8;
                YTD_PercTaxes9 = personnel.YTD_PercTaxes9;
                YTD_PercTaxes10 = personnel.YTD_PercTaxes10;
                // A null date on the record stays null here. ZenlavoDateConverter only comes into
                // play when the model is written or read as JSON.
                PayDate = personnel.PayDate;
                LastPayDate = personnel.LastPayDate;
                LastPayRaise = personnel.LastPayRaise;
                HireDate = personnel.HireDate;
                StateHire1 = personnel.StateHire1;
                StateHire2 = personnel.StateHire2;
                Chk_Num = personnel.Chk_Num;
                // Telephone is one of only two values that do not copy straight across; it passes
                // through JsonHelper.TelephoneToJson. GenerateModel feeds the JSON value back
                // through TelephoneFromJson, so any change to one conversion has to keep that
                // round trip matching.
                Telephone = JsonHelper.TelephoneToJson(personnel.Telephone);
                // The leave totals and remaining balances are copied as stored, with no
                // recalculation of what remains.
                Sick_Time = personnel.Sick_Time;
                Vacation_Time = personnel.Vacation_Time;
                Holiday_Time = personnel.Holiday_Time;
                Other_Leave = personnel.Other_Leave;
                Rem_Sick_Time = personnel.Rem_Sick_Time;
                Rem_Vacation_Tim = personnel.Rem_Vacation_Tim;
                Rem_Holiday_Time = personnel.Rem_Holiday_Time;
                Rem_Other_Leave = personnel.Rem_Other_Leave;
                // The two State slots are copied independently, so slot 1 and slot 2 never
                // exchange values.
                State_Subst1 = personnel.State_Subst1;
                State_Subst2 = personnel.State_Subst2;
                State_Rate1 = personnel.State_Rate1;
                State_Rate2 = personnel.State_Rate2;
                State_Method1 = personnel.State_Method1;
                State_Method2 = personnel.State_Method2;
                State_Dependents1 = personnel.State_Dependents1;
                Sta_Exempt1 = personnel.Sta_Exempt1;
                State_Dependents2 = personnel.State_Dependents2;
                Sta_Exempt2 = personnel.Sta_Exempt2;
                // Both PD slots are copied field by field, including the gross-to-use text and the
                // exempt flag.
                PD_Desc1 = personnel.PD_Desc1;
                PD_Desc2 = personnel.PD_Desc2;
                PD_Rate1 = personnel.PD_Rate1;
                PD_Rate2 = personnel.PD_Rate2;
                PD_Limit1 = personnel.PD_Limit1;
                PD_Limit2 = personnel.PD_Limit2;
                PD_Cycle1 = personnel.PD_Cycle1;
                PD_Cycle2 = personnel.PD_Cycle2;
                PD_Act1 = personnel.PD_Act1;
                PD_Act2 = personnel.PD_Act2;
                PD_GrossToUse1 = personnel.PD_GrossToUse1;
                PD_GrossToUse2 = personnel.PD_GrossToUse2;
                PD_Exempt1 = personnel.PD_Exempt1;
                PD_Exempt2 = personnel.PD_Exempt2;
                // The role and feature flags are copied unchanged.
                Union_ = personnel.Union_;
                ShowInstaller = personnel.ShowInstaller;
                ShowScheduler = personnel.ShowScheduler;
                Cleaning = personnel.Cleaning;
                Apprentice = personnel.Apprentice;
                CommissionPerc = personnel.CommissionPerc;
                EquipRentalPerc = personnel.EquipRentalPerc;
                Provider2HR = personnel.Provider2HR;
                // The Mp2 text fields are copied like any other string.
                Mp2_UserName = personnel.Mp2_UserName;
                Mp2_Password = personnel.Mp2_Password;
                AutoPay = personnel.AutoPay;
                Sex = personnel.Sex;
                // The reference keys are copied as plain ints; nothing here resolves them to the
                // records they refer to.
                EthnicitySeqNum = personnel.EthnicitySeqNum;
                JobCatSeqNum = personnel.JobCatSeqNum;
                // The Store slots for earnings and Misc are ints and are copied slot by slot.
                Earnings_Store1 = personnel.Earnings_Store1;
                Earnings_Store2 = personnel.Earnings_Store2;
                Earnings_Store3 = personnel.Earnings_Store3;
                Earnings_Store4 = personnel.Earnings_Store4;
                Earnings_Store5 = personnel.Earnings_Store5;
                Earnings_Store6 = personnel.Earnings_Store6;
                Earnings_Store7 = personnel.Earnings_Store7;
                Earnings_Store8 = personnel.Earnings_Store8;
                Earnings_Store9 = personnel.Earnings_Store9;
                Earnings_Store10 = personnel.Earnings_Store10;
                Misc_Store1 = personnel.Misc_Store1;
                Misc_Store2 = personnel.Misc_Store2;
                Misc_Store3 = personnel.Misc_Store3;
                Misc_Store4 = personnel.Misc_Store4;
                Misc_Store5 = personnel.Misc_Store5;
                Misc_Store6 = personnel.Misc_Store6;
                Misc_Store7 = personnel.Misc_Store7;
                Misc_Store8 = personnel.Misc_Store8;
                Misc_Store9 = personnel.Misc_Store9;
                Misc_Store10 = personnel.Misc_Store10;
                // WorkerID and the per-state gross and withholding pairs are copied unchanged.
                WorkerID = personnel.WorkerID;
                Sta_Gross1 = personnel.Sta_Gross1;
                Sta_Gross2 = personnel.Sta_Gross2;
                SWH_Tax1 = personnel.SWH_Tax1;
                SWH_Tax2 = personnel.SWH_Tax2;
                // DoNotPay keeps its byte value instead of being reduced to a flag.
                DoNotPay = personnel.DoNotPay;
                DoNotAccrue = personnel.DoNotAccrue;
                ContributionPercent = personnel.ContributionPercent;
                EmployerContribution = personnel.EmployerContribution;
                EmployerVoluntary = personnel.EmployerVoluntary;
                ESCTRate = personnel.ESCTRate;
                ESCTTax = personnel.ESCTTax;
                SavingsAmount = personnel.SavingsAmount;
                SupplSeqNum = personnel.SupplSeqNum;
                // The contact and type fields are copied as stored, with no formatting applied,
                // unlike the phone numbers.
                EMail = personnel.EMail;
                EmailStub = personnel.EmailStub;
                EmployeeType = personnel.EmployeeType;
                // The PTO flags and year are copied unchanged.
                BatchPTOUpdate = personnel.BatchPTOUpdate;
                PTO_Year = personnel.PTO_Year;
                SickUpdated = personnel.SickUpdated;
                VacationUpdated = personnel.VacationUpdated;
                HolidayUpdated = personnel.HolidayUpdated;
                OtherUpdated = personnel.OtherUpdated;
                // All thirteen ACA flags are copied individually, so whatever mix the record holds
                // is reproduced exactly.
                ACA_All = personnel.ACA_All;
                ACA_Jan = personnel.ACA_Jan;
                ACA_Feb = personnel.ACA_Feb;
                ACA_Mar = personnel.ACA_Mar;
                ACA_Apr = personnel.ACA_Apr;
                ACA_May = personnel.ACA_May;
                ACA_Jun = personnel.ACA_Jun;
                ACA_Jul = personnel.ACA_Jul;
                ACA_Aug = personnel.ACA_Aug;
                ACA_Sept = personnel.ACA_Sept;
                ACA_Oct = personnel.ACA_Oct;
                ACA_Nov = personnel.ACA_Nov;
                ACA_Dec = personnel.ACA_Dec;
                // The accrual amounts and the PostCount flags are copied as stored.
                SickAccrual = personnel.SickAccrual;
                VacationAccrual = personnel.VacationAccrual;
                HolidayAccrual = personnel.HolidayAccrual;
                OtherAccrual = personnel.OtherAccrual;
                OtherPostCount = personnel.OtherPostCount;
                SickPostCount = personnel.SickPostCount;
                VacationPostCount = personnel.VacationPostCount;
                HolidayPostCount = personnel.HolidayPostCount;
                // The audit fields come from the record unchanged, so the JSON shows who inserted
                // and last changed it and when.
                InsertedBy = personnel.InsertedBy;
                InsertedDateTime = personnel.InsertedDateTime;
                LastChangedBy = personnel.LastChangedBy;
                LastChangedDateTime = personnel.LastChangedDateTime;
                GSTCalc = personnel.GSTCalc;
                // MobileTele takes the same TelephoneToJson step as Telephone and so shares its
                // round-trip rule with GenerateModel.
                MobileTele = JsonHelper.TelephoneToJson(personnel.MobileTele);
                // The salary hours, business name and W4 values that follow are copied straight
                // across.
                SalaryHours = personnel.SalaryHours;
                BusinessName = personnel.BusinessName;
                Allowances = personnel.Allowances;
                W4Step2C = personnel.W4Step2C;
                W4OtherIncome = personnel.W4OtherIncome;
                W4Deductions = personnel.W4Deductions;
                W4Year = personnel.W4Year;
                W4ClaimDependents = personnel.W4ClaimDependents;
            }
        }

        #region Properties
        /// <summary>
        /// Every property in this region is a public get/set auto-property with JsonProperty, so
        /// Json.NET reads and writes each one under its own name. Adding a property means touching
        /// four places: this region, both constructors and GenerateModel.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string FirstName { get; set; }
        [JsonProperty]
        public string LastName { get; set; }
        [JsonProperty]
        public string Address1 { get; set; }
        [JsonProperty]
        public string Address2 { get; set; }
        [JsonProperty]
        public string City { get; set; }
        [JsonProperty]
        public string State { get; set; }
        [JsonProperty]
        public string Zip { get; set; }
        [JsonProperty]
        public string SS_Number { get; set; }
        /// <summary>
        /// short holds -32768 to 32767. A JSON value for Dependents outside that range cannot be
        /// stored in this property.
        /// </summary>
        [JsonProperty]
        public short Dependents { get; set; }
        [JsonProperty]
        public string Marital { get; set; }
        [JsonProperty]
        public bool Active { get; set; }
        [JsonProperty]
        public string Pay_Type { get; set; }
        [JsonProperty]
        public string Tax_Type { get; set; }
        [JsonProperty]
        public string Pay_Cycle { get; set; }
        [JsonProperty]
        public bool TaxOnPayToDate { get; set; }
        /// <summary>
        /// The earnings amounts are doubles, so JSON decimals such as 1234.56 come through as
        /// binary floating-point values.
        /// </summary>
        [JsonProperty]
        public double Earnings1 { get; set; }
        [JsonProperty]
        public double Earnings2 { get; set; }
        [JsonProperty]
        public double Earnings3 { get; set; }
        [JsonProperty]
        public double Earnings4 { get; set; }
        [JsonProperty]
        public double Earnings5 { get; set; }
        [JsonProperty]
        public double Earnings6 { get; set; }
        [JsonProperty]
        public double Earnings7 { get; set; }
        [JsonProperty]
        public double Earnings8 { get; set; }
        [JsonProperty]
        public double Earnings9 { get; set; }
        [JsonProperty]
        public double Earnings10 { get; set; }
        /// <summary>
        /// Earnings_Sub values are shorts. A JSON value such as 3.5 or 40000 does not fit this
        /// type.
        /// </summary>
        [JsonProperty]
        public short Earnings_Sub1 { get; set; }
        [JsonProperty]
        public short Earnings_Sub2 { get; set; }
        [JsonProperty]
        public short Earnings_Sub3 { get; set; }
        [JsonProperty]
        public short Earnings_Sub4 { get; set; }
        [JsonProperty]
        public short Earnings_Sub5 { get; set; }
        [JsonProperty]
        public short Earnings_Sub6 { get; set; }
        [JsonProperty]
        public short Earnings_Sub7 { get; set; }
        [JsonProperty]
        public short Earnings_Sub8 { get; set; }
        [JsonProperty]
        public short Earnings_Sub9 { get; set; }
        [JsonProperty]
        public short Earnings_Sub10 { get; set; }
        /// <summary>
        /// The description, Act and Type slots are free text. This class gives none of their
        /// contents any meaning.
        /// </summary>
        [JsonProperty]
        public string EarningsDesc1 { get; set; }
        [JsonProperty]
        public string EarningsDesc2 { get; set; }
        [JsonProperty]
        public string EarningsDesc3 { get; set; }
        [JsonProperty]
        public string EarningsDesc4 { get; set; }
        [JsonProperty]
        public string EarningsDesc5 { get; set; }
        [JsonProperty]
        public string EarningsDesc6 { get; set; }
        [JsonProperty]
        public string EarningsDesc7 { get; set; }
        [JsonProperty]
        public string EarningsDesc8 { get; set; }
        [JsonProperty]
        public string EarningsDesc9 { get; set; }
        [JsonProperty]
        public string EarningsDesc10 { get; set; }
        [JsonProperty]
        public string EarningsAct1 { get; set; }
        [JsonProperty]
        public string EarningsAct2 { get; set; }
        [JsonProperty]
        public string EarningsAct3 { get; set; }
        [JsonProperty]
        public string EarningsAct4 { get; set; }
        [JsonProperty]
        public string EarningsAct5 { get; set; }
        [JsonProperty]
        public string EarningsAct6 { get; set; }
        [JsonProperty]
        public string EarningsAct7 { get; set; }
        [JsonProperty]
        public string EarningsAct8 { get; set; }
        [JsonProperty]
        public string EarningsAct9 { get; set; }
        [JsonProperty]
        public string EarningsAct10 { get; set; }
        [JsonProperty]
        public string Earnings_Type1 { get; set; }
        [JsonProperty]
        public string Earnings_Type2 { get; set; }
        [JsonProperty]
        public string Earnings_Type3 { get; set; }
        [JsonProperty]
        public string Earnings_Type4 { get; set; }
        [JsonProperty]
        public string Earnings_Type5 { get; set; }
        [JsonProperty]
        public string Earnings_Type6 { get; set; }
        [JsonProperty]
        public string Earnings_Type7 { get; set; }
        [JsonProperty]
        public string Earnings_Type8 { get; set; }
        [JsonProperty]
        public string Earnings_Type9 { get; set; }
        [JsonProperty]
        public string Earnings_Type10 { get; set; }
        /// <summary>
        /// Earnings_Exempt is a byte and accepts only 0 through 255. A JSON true or false is not
        /// the numeric form these slots hold.
        /// </summary>
        [JsonProperty]
        public byte Earnings_Exempt1 { get; set; }
        [JsonProperty]
        public byte Earnings_Exempt2 { get; set; }
        [JsonProperty]
        public byte Earnings_Exempt3 { get; set; }
        [JsonProperty]
        public byte Earnings_Exempt4 { get; set; }
        [JsonProperty]
        public byte Earnings_Exempt5 { get; set; }
        [JsonProperty]
        public byte Earnings_Exempt6 { get; set; }
        [JsonProperty]
        public byte Earnings_Exempt7 { get; set; }
        [JsonProperty]
        public byte Earnings_Exempt8 { get; set; }
        [JsonProperty]
        public byte Earnings_Exempt9 { get; set; }
        [JsonProperty]
        public byte Earnings_Exempt10 { get; set; }
        [JsonProperty]
        public double Hour_Rate { get; set; }
        [JsonProperty]
        public bool EarnInState1 { get; set; }
        [JsonProperty]
        public bool EarnInState2 { get; set; }
        [JsonProperty]
        public double Gross_Amt { get; set; }
        [JsonProperty]
        public double Fed_Gross { get; set; }
        [JsonProperty]
        public double Fica_Gross { get; set; }
        [JsonProperty]
        public double TotalStateGross { get; set; }
        /// <summary>
        /// Unused1 is a string, while its partner Unused2 further down is also a string but starts
        /// as null.
        /// </summary>
        [JsonProperty]
        public string Unused1 { get; set; }
        [JsonProperty]
        public double Local_Gross { get; set; }
        [JsonProperty]
        public double Net_Amt { get; set; }
        [JsonProperty]
        public double Misc1 { get; set; }
        [JsonProperty]
        public double Misc2 { get; set; }
        [JsonProperty]
        public double Misc3 { get; set; }
        [JsonProperty]
        public double Misc4 { get; set; }
        [JsonProperty]
        public double Misc5 { get; set; }
        [JsonProperty]
        public double Misc6 { get; set; }
        [JsonProperty]
        public double Misc7 { get; set; }
        [JsonProperty]
        public double Misc8 { get; set; }
        [JsonProperty]
        public double Misc9 { get; set; }
        [JsonProperty]
        public double Misc10 { get; set; }
        [JsonProperty]
        public string Misc_Desc1 { get; set; }
        [JsonProperty]
        public string Misc_Desc2 { get; set; }
        [JsonProperty]
        public string Misc_Desc3 { get; set; }
        [JsonProperty]
        public string Misc_Desc4 { get; set; }
        [JsonProperty]
        public string Misc_Desc5 { get; set; }
        [JsonProperty]
        public string Misc_Desc6 { get; set; }
        [JsonProperty]
        public string Misc_Desc7 { get; set; }
        [JsonProperty]
        public string Misc_Desc8 { get; set; }
        [JsonProperty]
        public string Misc_Desc9 { get; set; }
        [JsonProperty]
        public string Misc_Desc10 { get; set; }
        [JsonProperty]
        public string Misc_Code1 { get; set; }
        [JsonProperty]
        public string Misc_Code2 { get; set; }
        [JsonProperty]
        public string Misc_Code3 { get; set; }
        [JsonProperty]
        public string Misc_Code4 { get; set; }
        [JsonProperty]
        public string Misc_Code5 { get; set; }
        [JsonProperty]
        public string Misc_Code6 { get; set; }
        [JsonProperty]
        public string Misc_Code7 { get; set; }
        [JsonProperty]
        public string Misc_Code8 { get; set; }
        [JsonProperty]
        public string Misc_Code9 { get; set; }
        [JsonProperty]
        public string Misc_Code10 { get; set; }
        [JsonProperty]
        public short Misc_Sub1 { get; set; }
        [JsonProperty]
        public short Misc_Sub2 { get; set; }
        [JsonProperty]
        public short Misc_Sub3 { get; set; }
        [JsonProperty]
        public short Misc_Sub4 { get; set; }
        [JsonProperty]
        public short Misc_Sub5 { get; set; }
        [JsonProperty]
        public short Misc_Sub6 { get; set; }
        [JsonProperty]
        public short Misc_Sub7 { get; set; }
        [JsonProperty]
        public short Misc_Sub8 { get; set; }
        [JsonProperty]
        public short Misc_Sub9 { get; set; }
        [JsonProperty]
        public short Misc_Sub10 { get; set; }
        [JsonProperty]
        public string Misc_Type1 { get; set; }
        [JsonProperty]
        public string Misc_Type2 { get; set; }
        [JsonProperty]
        public string Misc_Type3 { get; set; }
        [JsonProperty]
        public string Misc_Type4 { get; set; }
        [JsonProperty]
        public string Misc_Type5 { get; set; }
        [JsonProperty]
        public string Misc_Type6 { get; set; }
        [JsonProperty]
        public string Misc_Type7 { get; set; }
        [JsonProperty]
        public string Misc_Type8 { get; set; }
        [JsonProperty]
        public string Misc_Type9 { get; set; }
        [JsonProperty]
        public string Misc_Type10 { get; set; }
        /// <summary>
        /// The Misc_Exempt slots are bytes, with the same 0 to 255 range as the earnings Exempt
        /// slots.
        /// </summary>
        [JsonProperty]
        public byte Misc_Exempt1 { get; set; }
        [JsonProperty]
        public byte Misc_Exempt2 { get; set; }
        [JsonProperty]
        public byte Misc_Exempt3 { get; set; }
        [JsonProperty]
        public byte Misc_Exempt4 { get; set; }
        [JsonProperty]
        public byte Misc_Exempt5 { get; set; }
        [JsonProperty]
        public byte Misc_Exempt6 { get; set; }
        [JsonProperty]
        public byte Misc_Exempt7 { get; set; }
        [JsonProperty]
        public byte Misc_Exempt8 { get; set; }
        [JsonProperty]
        public byte Misc_Exempt9 { get; set; }
        [JsonProperty]
        public byte Misc_Exempt10 { get; set; }
        [JsonProperty]
        public string Comp_Code { get; set; }
        [JsonProperty]
        public bool Local_Tax { get; set; }
        /// <summary>
        /// TotalSWH is double?, so JSON null is accepted here, while the plain double fields around
        /// it expect a number.
        /// </summary>
        [JsonProperty]
        public double? TotalSWH { get; set; }
        /// <summary>
        /// Unused2 starts null, unlike the empty-string default of most text properties.
        /// </summary>
        [JsonProperty]
        public string Unused2 { get; set; }
        [JsonProperty]
        public double YTD_SWH1 { get; set; }
        [JsonProperty]
        public double YTD_SWH2 { get; set; }
        [JsonProperty]
        public double FWH_Tax { get; set; }
        [JsonProperty]
        public double LWH_Tax { get; set; }
        [JsonProperty]
        public double YTD_FWH { get; set; }
        [JsonProperty]
        public double YTD_LWH { get; set; }
        [JsonProperty]
        public double YTD_Net { get; set; }
        [JsonProperty]
        public double YTD_Sta_Gross1 { get; set; }
        [JsonProperty]
        public double YTD_Sta_Gross2 { get; set; }
        [JsonProperty]
        public double YTD_Gross { get; set; }
        [JsonProperty]
        public double YTD_Fed_Gross { get; set; }
        [JsonProperty]
        public double YTD_Fica_Gross { get; set; }
        [JsonProperty]
        public double YTD_Local_Gross { get; set; }
        [JsonProperty]
        public double Local_Rate { get; set; }
        [JsonProperty]
        public string PercAct1 { get; set; }
        [JsonProperty]
        public string PercAct2 { get; set; }
        [JsonProperty]
        public string PercAct3 { get; set; }
        [JsonProperty]
        public string PercAct4 { get; set; }
        [JsonProperty]
        public string PercAct5 { get; set; }
        [JsonProperty]
        public string PercAct6 { get; set; }
        [JsonProperty]
        public string PercAct7 { get; set; }
        [JsonProperty]
        public string PercAct8 { get; set; }
        [JsonProperty]
        public string PercAct9 { get; set; }
        [JsonProperty]
        public string PercAct10 { get; set; }
        [JsonProperty]
        public double PercTaxes1 { get; set; }
        [JsonProperty]
        public double PercTaxes2 { get; set; }
        [JsonProperty]
        public double PercTaxes3 { get; set; }
        [JsonProperty]
        public double PercTaxes4 { get; set; }
        [JsonProperty]
        public double PercTaxes5 { get; set; }
        [JsonProperty]
        public double PercTaxes6 { get; set; }
        [JsonProperty]
        public double PercTaxes7 { get; set; }
        [JsonProperty]
        public double PercTaxes8 { get; set; }
        [JsonProperty]
        public double PercTaxes9 { get; set; }
        [JsonProperty]
        public double PercTaxes10 { get; set; }
        [JsonProperty]
        public double YTD_PercTaxes1 { get; set; }
        [JsonProperty]
        public double YTD_PercTaxes2 { get; set; }
        [JsonProperty]
        public double YTD_PercTaxes3 { get; set; }
        [JsonProperty]
        public double YTD_PercTaxes4 { get; set; }
        [JsonProperty]
        public double YTD_PercTaxes5 { get; set; }
        [JsonProperty]
        public double YTD_PercTaxes6 { get; set; }
        [JsonProperty]
        public double YTD_PercTaxes7 { get; set; }
        [JsonProperty]
        public double YTD_PercTaxes8 { get; set; }
        [JsonProperty]
        public double YTD_PercTaxes9 { get; set; }
        [JsonProperty]
        public double YTD_PercTaxes10 { get; set; }
        /// <summary>
        /// Needs the custom converter because Zenlavo.Model.Types.Date is not a type Json.NET
        /// handles by itself.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date PayDate { get; set; }
        /// <summary>
        /// Converter attributes apply to a single member, so each of the four Date properties
        /// repeats the ZenlavoDateConverter mark. A new Date property left without the mark would
        /// not get the custom conversion.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date LastPayDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date LastPayRaise { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date HireDate { get; set; }
        [JsonProperty]
        public string StateHire1 { get; set; }
        [JsonProperty]
        public string StateHire2 { get; set; }
        [JsonProperty]
        public string Chk_Num { get; set; }
        /// <summary>
        /// This holds the form produced by JsonHelper.TelephoneToJson, not necessarily the record's
        /// raw Telephone value.
        /// </summary>
        [JsonProperty]
        public string Telephone { get; set; }
        [JsonProperty]
        public double Sick_Time { get; set; }
        [JsonProperty]
        public double Vacation_Time { get; set; }
        [JsonProperty]
        public double Holiday_Time { get; set; }
        [JsonProperty]
        public double Other_Leave { get; set; }
        [JsonProperty]
        public double Rem_Sick_Time { get; set; }
        /// <summary>
        /// The JSON key is exactly Rem_Vacation_Tim, as spelled, and clients must use that spelling
        /// for the value to bind.
        /// </summary>
        [JsonProperty]
        public double Rem_Vacation_Tim { get; set; }
        [JsonProperty]
        public double Rem_Holiday_Time { get; set; }
        [JsonProperty]
        public double Rem_Other_Leave { get; set; }
        [JsonProperty]
        public string State_Subst1 { get; set; }
        [JsonProperty]
        public string State_Subst2 { get; set; }
        [JsonProperty]
        public double State_Rate1 { get; set; }
        [JsonProperty]
        public double State_Rate2 { get; set; }
        [JsonProperty]
        public bool State_Method1 { get; set; }
        [JsonProperty]
        public bool State_Method2 { get; set; }
        [JsonProperty]
        public bool State_Dependents1 { get; set; }
        [JsonProperty]
        public bool Sta_Exempt1 { get; set; }
        [JsonProperty]
        public bool State_Dependents2 { get; set; }
        [JsonProperty]
        public bool Sta_Exempt2 { get; set; }
        [JsonProperty]
        public string PD_Desc1 { get; set; }
        [JsonProperty]
        public string PD_Desc2 { get; set; }
        [JsonProperty]
        public double PD_Rate1 { get; set; }
        [JsonProperty]
        public double PD_Rate2 { get; set; }
        [JsonProperty]
        public double PD_Limit1 { get; set; }
        [JsonProperty]
        public double PD_Limit2 { get; set; }
        [JsonProperty]
        public string PD_Cycle1 { get; set; }
        [JsonProperty]
        public string PD_Cycle2 { get; set; }
        [JsonProperty]
        public string PD_Act1 { get; set; }
        [JsonProperty]
        public string PD_Act2 { get; set; }
        [JsonProperty]
        public string PD_GrossToUse1 { get; set; }
        [JsonProperty]
        public string PD_GrossToUse2 { get; set; }
        [JsonProperty]
        public bool PD_Exempt1 { get; set; }
        [JsonProperty]
        public bool PD_Exempt2 { get; set; }
        /// <summary>
        /// The trailing underscore is part of the key, so clients must send Union_ with the
        /// underscore.
        /// </summary>
        [JsonProperty]
        public bool Union_ { get; set; }
        [JsonProperty]
        public bool ShowInstaller { get; set; }
        [JsonProperty]
        public bool ShowScheduler { get; set; }
        [JsonProperty]
        public bool Cleaning { get; set; }
        [JsonProperty]
        public bool Apprentice { get; set; }
        [JsonProperty]
        public double CommissionPerc { get; set; }
        [JsonProperty]
        public double EquipRentalPerc { get; set; }
        [JsonProperty]
        public bool Provider2HR { get; set; }
        [JsonProperty]
        public string Mp2_UserName { get; set; }
        [JsonProperty]
        public string Mp2_Password { get; set; }
        [JsonProperty]
        public bool AutoPay { get; set; }
        [JsonProperty]
        public string Sex { get; set; }
        [JsonProperty]
        public int EthnicitySeqNum { get; set; }
        [JsonProperty]
        public int JobCatSeqNum { get; set; }
        /// <summary>
        /// The Store slots are ints, so a fractional JSON number does not fit them.
        /// </summary>
        [JsonProperty]
        public int Earnings_Store1 { get; set; }
        [JsonProperty]
        public int Earnings_Store2 { get; set; }
        [JsonProperty]
        public int Earnings_Store3 { get; set; }
        [JsonProperty]
        public int Earnings_Store4 { get; set; }
        [JsonProperty]
        public int Earnings_Store5 { get; set; }
        [JsonProperty]
        public int Earnings_Store6 { get; set; }
        [JsonProperty]
        public int Earnings_Store7 { get; set; }
        [JsonProperty]
        public int Earnings_Store8 { get; set; }
        [JsonProperty]
        public int Earnings_Store9 { get; set; }
        [JsonProperty]
        public int Earnings_Store10 { get; set; }
        [JsonProperty]
        public int Misc_Store1 { get; set; }
        [JsonProperty]
        public int Misc_Store2 { get; set; }
        [JsonProperty]
        public int Misc_Store3 { get; set; }
        [JsonProperty]
        public int Misc_Store4 { get; set; }
        [JsonProperty]
        public int Misc_Store5 { get; set; }
        [JsonProperty]
        public int Misc_Store6 { get; set; }
        [JsonProperty]
        public int Misc_Store7 { get; set; }
        [JsonProperty]
        public int Misc_Store8 { get; set; }
        [JsonProperty]
        public int Misc_Store9 { get; set; }
        [JsonProperty]
        public int Misc_Store10 { get; set; }
        [JsonProperty]
        public int WorkerID { get; set; }
        [JsonProperty]
        public double Sta_Gross1 { get; set; }
        [JsonProperty]
        public double Sta_Gross2 { get; set; }
        [JsonProperty]
        public double SWH_Tax1 { get; set; }
        [JsonProperty]
        public double SWH_Tax2 { get; set; }
        /// <summary>
        /// DoNotPay is a byte, so clients send a number from 0 to 255 rather than true or false.
        /// </summary>
        [JsonProperty]
        public byte DoNotPay { get; set; }
        [JsonProperty]
        public bool DoNotAccrue { get; set; }
        [JsonProperty]
        public double ContributionPercent { get; set; }
        [JsonProperty]
        public double EmployerContribution { get; set; }
        [JsonProperty]
        public double EmployerVoluntary { get; set; }
        [JsonProperty]
        public double ESCTRate { get; set; }
        [JsonProperty]
        public double ESCTTax { get; set; }
        [JsonProperty]
        public double SavingsAmount { get; set; }
        [JsonProperty]
        public int SupplSeqNum { get; set; }
        [JsonProperty]
        public string EMail { get; set; }
        [JsonProperty]
        public bool EmailStub { get; set; }
        [JsonProperty]
        public string EmployeeType { get; set; }
        [JsonProperty]
        public bool BatchPTOUpdate { get; set; }
        [JsonProperty]
        public int PTO_Year { get; set; }
        [JsonProperty]
        public bool SickUpdated { get; set; }
        [JsonProperty]
        public bool VacationUpdated { get; set; }
        [JsonProperty]
        public bool HolidayUpdated { get; set; }
        [JsonProperty]
        public bool OtherUpdated { get; set; }
        /// <summary>
        /// ACA_All and the monthly flags are independent booleans with no consistency enforced
        /// between them.
        /// </summary>
        [JsonProperty]
        public bool ACA_All { get; set; }
        [JsonProperty]
        public bool ACA_Jan { get; set; }
        [JsonProperty]
        public bool ACA_Feb { get; set; }
        [JsonProperty]
        public bool ACA_Mar { get; set; }
        [JsonProperty]
        public bool ACA_Apr { get; set; }
        [JsonProperty]
        public bool ACA_May { get; set; }
        [JsonProperty]
        public bool ACA_Jun { get; set; }
        [JsonProperty]
        public bool ACA_Jul { get; set; }
        [JsonProperty]
        public bool ACA_Aug { get; set; }
        [JsonProperty]
        public bool ACA_Sept { get; set; }
        [JsonProperty]
        public bool ACA_Oct { get; set; }
        [JsonProperty]
        public bool ACA_Nov { get; set; }
        [JsonProperty]
        public bool ACA_Dec { get; set; }
        [JsonProperty]
        public int SickAccrual { get; set; }
        [JsonProperty]
        public int VacationAccrual { get; set; }
        [JsonProperty]
        public int HolidayAccrual { get; set; }
        [JsonProperty]
        public int OtherAccrual { get; set; }
        [JsonProperty]
        public bool OtherPostCount { get; set; }
        [JsonProperty]
        public bool SickPostCount { get; set; }
        [JsonProperty]
        public bool VacationPostCount { get; set; }
        [JsonProperty]
        public bool HolidayPostCount { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// InsertedDateTime has no custom converter, unlike the four Date properties, so it uses
        /// the serializer's normal DateTime handling and may be null.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        public bool GSTCalc { get; set; }
        /// <summary>
        /// This holds the TelephoneToJson form of the mobile number, or null when the record has
        /// none or the payload omits it.
        /// </summary>
        [JsonProperty]
        public string MobileTele { get; set; }
        [JsonProperty]
        public double SalaryHours { get; set; }
        [JsonProperty]
        public string BusinessName { get; set; }
        [JsonProperty]
        public int Allowances { get; set; }
        [JsonProperty]
        public bool W4Step2C { get; set; }
        [JsonProperty]
        public double W4OtherIncome { get; set; }
        [JsonProperty]
        public double W4Deductions { get; set; }
        [JsonProperty]
        public int W4Year { get; set; }
        /// <summary>
        /// W4ClaimDependents is a double although W4Year next to it is an int, so it accepts
        /// fractional amounts.
        /// </summary>
        [JsonProperty]
        public double W4ClaimDependents { get; set; }
        #endregion

        /// <summary>
        /// Builds the Personnel to persist from this model. The stored record is looked up first so
        /// that any Personnel members this class does not map keep their stored values. Every
        /// member this class does map is overwritten, so a payload that omits a key still replaces
        /// the stored value with the constructor default.
        /// </summary>
        public Personnel GenerateModel()
        {
            // The lookup uses SeqNum as the payload sent it. A deserialized model without a SeqNum
            // key looks up 0, and a null result falls through to a new record.
            Personnel personnel = Personnel.Get(SeqNum);
            // When no record comes back, a fresh Personnel receives every mapped value below, so
            // the outcome is the same object shape either way.
            if (personnel == null)
            {
                personnel = new Personnel();
            }

            // Assigning SeqNum even on a loaded record makes the returned object carry the model's
            // SeqNum in every case, including the newly created one.
            personnel.SeqNum = SeqNum;
            // The values are copied as they stand. For example, a payload that sends only SeqNum 7
            // and FirstName leaves LastName at the empty-string default, and that empty string
            // replaces record 7's stored last name.
            personnel.FirstName = FirstName;
            personnel.LastName = LastName;
            personnel.Address1 = Address1;
            personnel.Address2 = Address2;
            personnel.City = City;
            personnel.State = State;
            personnel.Zip = Zip;
            personnel.SS_Number = SS_Number;
            // Dependents is a short here, so the record receives a value already limited to the
            // short range.
            personnel.Dependents = Dependents;
            personnel.Marital = Marital;
            personnel.Active = Active;
            personnel.Pay_Type = Pay_Type;
            personnel.Tax_Type = Tax_Type;
            personnel.Pay_Cycle = Pay_Cycle;
            personnel.TaxOnPayToDate = TaxOnPayToDate;
            personnel.Earnings1 = Earnings1;
            personnel.Earnings2 = Earnings2;
            personnel.Earnings3 = Earnings3;
            personnel.Earnings4 = Earnings4;
            personnel.Earnings5 = Earnings5;
            personnel.Earnings6 = Earnings6;
            personnel.Earnings7 = Earnings7;
            personnel.Earnings8 = Earnings8;
            personnel.Earnings9 = Earnings9;
            personnel.Earnings10 = Earnings10;
            personnel.Earnings_Sub1 = Earnings_Sub1;
            personnel.Earnings_Sub2 = Earnings_Sub2;
            personnel.Earnings_Sub3 = Earnings_Sub3;
            personnel.Earnings_Sub4 = Earnings_Sub4;
            personnel.Earnings_Sub5 = Earnings_Sub5;
            personnel.Earnings_Sub6 = Earnings_Sub6;
            personnel.Earnings_Sub7 = Earnings_Sub7;
            personnel.Earnings_Sub8 = Earnings_Sub8;
            personnel.Earnings_Sub9 = Earnings_Sub9;
            personnel.Earnings_Sub10 = Earnings_Sub10;
            personnel.EarningsDesc1 = EarningsDesc1;
            personnel.EarningsDesc2 = EarningsDesc2;
            personnel.EarningsDesc3 = EarningsDesc3;
            personnel.EarningsDesc4 = EarningsDesc4;
            personnel.EarningsDesc5 = EarningsDesc5;
            personnel.EarningsDesc6 = EarningsDesc6;
            personnel.EarningsDesc7 = EarningsDesc7;
            personnel.EarningsDesc8 = EarningsDesc8;
            personnel.EarningsDesc9 = EarningsDesc9;
            personnel.EarningsDesc10 = EarningsDesc10;
            personnel.EarningsAct1 = EarningsAct1;
            personnel.EarningsAct2 = EarningsAct2;
            personnel.EarningsAct3 = EarningsAct3;
            personnel.EarningsAct4 = EarningsAct4;
            personnel.EarningsAct5 = EarningsAct5;
            personnel.EarningsAct6 = EarningsAct6;
            personnel.EarningsAct7 = EarningsAct7;
            personnel.EarningsAct8 = EarningsAct8;
            personnel.EarningsAct9 = EarningsAct9;
            personnel.EarningsAct10 = EarningsAct10;
            personnel.Earnings_Type1 = Earnings_Type1;
            personnel.Earnings_Type2 = Earnings_Type2;
            personnel.Earnings_Type3 = Earnings_Type3;
            personnel.Earnings_Type4 = Earnings_Type4;
            personnel.Earnings_Type5 = Earnings_Type5;
            personnel.Earnings_Type6 = Earnings_Type6;
            personnel.Earnings_Type7 = Earnings_Type7;
            personnel.Earnings_Type8 = Earnings_Type8;
            personnel.Earnings_Type9 = Earnings_Type9;
            personnel.Earnings_Type10 = Earnings_Type10;
            // The Exempt bytes go back to the record in the same numeric form in which they
            // arrived.
            personnel.Earnings_Exempt1 = Earnings_Exempt1;
            personnel.Earnings_Exempt2 = Earnings_Exempt2;
            personnel.Earnings_Exempt3 = Earnings_Exempt3;
            personnel.Earnings_Exempt4 = Earnings_Exempt4;
            personnel.Earnings_Exempt5 = Earnings_Exempt5;
            personnel.Earnings_Exempt6 = Earnings_Exempt6;
            personnel.Earnings_Exempt7 = Earnings_Exempt7;
            personnel.Earnings_Exempt8 = Earnings_Exempt8;
            personnel.Earnings_Exempt9 = Earnings_Exempt9;
            personnel.Earnings_Exempt10 = Earnings_Exempt10;
            personnel.Hour_Rate = Hour_Rate;
            personnel.EarnInState1 = EarnInState1;
            personnel.EarnInState2 = EarnInState2;
            personnel.Gross_Amt = Gross_Amt;
            personnel.Fed_Gross = Fed_Gross;
            personnel.Fica_Gross = Fica_Gross;
            personnel.TotalStateGross = TotalStateGross;
            // Unused1 flows back like every other field, so a payload value overwrites the stored
            // one.
            personnel.Unused1 = Unused1;
            personnel.Local_Gross = Local_Gross;
            personnel.Net_Amt = Net_Amt;
            personnel.Misc1 = Misc1;
            personnel.Misc2 = Misc2;
            personnel.Misc3 = Misc3;
            personnel.Misc4 = Misc4;
            personnel.Misc5 = Misc5;
            personnel.Misc6 = Misc6;
            personnel.Misc7 = Misc7;
            personnel.Misc8 = Misc8;
            personnel.Misc9 = Misc9;
            personnel.Misc10 = Misc10;
            personnel.Misc_Desc1 = Misc_Desc1;
            personnel.Misc_Desc2 = Misc_Desc2;
            personnel.Misc_Desc3 = Misc_Desc3;
            personnel.Misc_Desc4 = Misc_Desc4;
            personnel.Misc_Desc5 = Misc_Desc5;
            personnel.Misc_Desc6 = Misc_Desc6;
            personnel.Misc_Desc7 = Misc_Desc7;
            personnel.Misc_Desc8 = Misc_Desc8;
            personnel.Misc_Desc9 = Misc_Desc9;
            personnel.Misc_Desc10 = Misc_Desc10;
            personnel.Misc_Code1 = Misc_Code1;
            personnel.Misc_Code2 = Misc_Code2;
            personnel.Misc_Code3 = Misc_Code3;
            personnel.Misc_Code4 = Misc_Code4;
            personnel.Misc_Code5 = Misc_Code5;
            personnel.Misc_Code6 = Misc_Code6;
            personnel.Misc_Code7 = Misc_Code7;
            personnel.Misc_Code8 = Misc_Code8;
            personnel.Misc_Code9 = Misc_Code9;
            personnel.Misc_Code10 = Misc_Code10;
            personnel.Misc_Sub1 = Misc_Sub1;
            personnel.Misc_Sub2 = Misc_Sub2;
            personnel.Misc_Sub3 = Misc_Sub3;
            personnel.Misc_Sub4 = Misc_Sub4;
            personnel.Misc_Sub5 = Misc_Sub5;
            personnel.Misc_Sub6 = Misc_Sub6;
            personnel.Misc_Sub7 = Misc_Sub7;
            personnel.Misc_Sub8 = Misc_Sub8;
            personnel.Misc_Sub9 = Misc_Sub9;
            personnel.Misc_Sub10 = Misc_Sub10;
            personnel.Misc_Type1 = Misc_Type1;
            personnel.Misc_Type2 = Misc_Type2;
            personnel.Misc_Type3 = Misc_Type3;
            personnel.Misc_Type4 = Misc_Type4;
            personnel.Misc_Type5 = Misc_Type5;
            personnel.Misc_Type6 = Misc_Type6;
            personnel.Misc_Type7 = Misc_Type7;
            personnel.Misc_Type8 = Misc_Type8;
            personnel.Misc_Type9 = Misc_Type9;
            personnel.Misc_Type10 = Misc_Type10;
            personnel.Misc_Exempt1 = Misc_Exempt1;
            personnel.Misc_Exempt2 = Misc_Exempt2;
            personnel.Misc_Exempt3 = Misc_Exempt3;
            personnel.Misc_Exempt4 = Misc_Exempt4;
            personnel.Misc_Exempt5 = Misc_Exempt5;
            personnel.Misc_Exempt6 = Misc_Exempt6;
            personnel.Misc_Exempt7 = Misc_Exempt7;
            personnel.Misc_Exempt8 = Misc_Exempt8;
            personnel.Misc_Exempt9 = Misc_Exempt9;
            personnel.Misc_Exempt10 = Misc_Exempt10;
            personnel.Comp_Code = Comp_Code;
            personnel.Local_Tax = Local_Tax;
            // A null TotalSWH from the payload is written to the record as null, not as 0.
            personnel.TotalSWH = TotalSWH;
            personnel.Unused2 = Unused2;
            personnel.YTD_SWH1 = YTD_SWH1;
            personnel.YTD_SWH2 = YTD_SWH2;
            personnel.FWH_Tax = FWH_Tax;
            personnel.LWH_Tax = LWH_Tax;
            personnel.YTD_FWH = YTD_FWH;
            personnel.YTD_LWH = YTD_LWH;
            personnel.YTD_Net = YTD_Net;
            personnel.YTD_Sta_Gross1 = YTD_Sta_Gross1;
            personnel.YTD_Sta_Gross2 = YTD_Sta_Gross2;
            personnel.YTD_Gross = YTD_Gross;
            personnel.YTD_Fed_Gross = YTD_Fed_Gross;
            personnel.YTD_Fica_Gross = YTD_Fica_Gross;
            personnel.YTD_Local_Gross = YTD_Local_Gross;
            personnel.Local_Rate = Local_Rate;
            personnel.PercAct1 = PercAct1;
            personnel.PercAct2 = PercAct2;
            personnel.PercAct3 = PercAct3;
            personnel.PercAct4 = PercAct4;
            personnel.PercAct5 = PercAct5;
            personnel.PercAct6 = PercAct6;
            personnel.PercAct7 = PercAct7;
            personnel.PercAct8 = PercAct8;
            personnel.PercAct9 = PercAct9;
            personnel.PercAct10 = PercAct10;
            personnel.PercTaxes1 = PercTaxes1;
            personnel.PercTaxes2 = PercTaxes2;
            personnel.PercTaxes3 = PercTaxes3;
            personnel.PercTaxes4 = PercTaxes4;
            personnel.PercTaxes5 = PercTaxes5;
            personnel.PercTaxes6 = PercTaxes6;
            personnel.PercTaxes7 = PercTaxes7;
            personnel.PercTaxes8 = PercTaxes8;
            personnel.PercTaxes9 = PercTaxes9;
            personnel.PercTaxes10 = PercTaxes10;
            personnel.YTD_PercTaxes1 = YTD_PercTaxes1;
            personnel.YTD_PercTaxes2 = YTD_PercTaxes2;
            personnel.YTD_PercTaxes3 = YTD_PercTaxes3;
            personnel.YTD_PercTaxes4 = YTD_PercTaxes4;
            personnel.YTD_PercTaxes5 = YTD_PercTaxes5;
            personnel.YTD_PercTaxes6 = YTD_PercTaxes6;
            personnel.YTD_PercTaxes7 = YTD_PercTaxes7;
            personnel.YTD_PercTaxes8 = YTD_PercTaxes8;
            personnel.YTD_PercTaxes9 = YTD_PercTaxes9;
            personnel.YTD_PercTaxes10 = YTD_PercTaxes10;
            // Dates absent from the payload stay null from the constructor, so GenerateModel
            // writes null over any stored date. ZenlavoDateConverter has already turned any JSON
            // date into a Date during deserialization.
            personnel.PayDate = PayDate;
            personnel.LastPayDate = LastPayDate;
            personnel.LastPayRaise = LastPayRaise;
            personnel.HireDate = HireDate;
            personnel.StateHire1 = StateHire1;
            personnel.StateHire2 = StateHire2;
            personnel.Chk_Num = Chk_Num;
            // The JSON phone value passes through TelephoneFromJson before it reaches the record.
            // This is the counterpart of the TelephoneToJson step in the copy constructor.
            personnel.Telephone = JsonHelper.TelephoneFromJson(Telephone);
            personnel.Sick_Time = Sick_Time;
            personnel.Vacation_Time = Vacation_Time;
            personnel.Holiday_Time = Holiday_Time;
            personnel.Other_Leave = Other_Leave;
            personnel.Rem_Sick_Time = Rem_Sick_Time;
            personnel.Rem_Vacation_Tim = Rem_Vacation_Tim;
            personnel.Rem_Holiday_Time = Rem_Holiday_Time;
            personnel.Rem_Other_Leave = Rem_Other_Leave;
            personnel.State_Subst1 = State_Subst1;
            personnel.State_Subst2 = State_Subst2;
            personnel.State_Rate1 = State_Rate1;
            personnel.State_Rate2 = State_Rate2;
            personnel.State_Method1 = State_Method1;
            personnel.State_Method2 = State_Method2;
            personnel.State_Dependents1 = State_Dependents1;
            personnel.Sta_Exempt1 = Sta_Exempt1;
            personnel.State_Dependents2 = State_Dependents2;
            personnel.Sta_Exempt2 = Sta_Exempt2;
            personnel.PD_Desc1 = PD_Desc1;
            personnel.PD_Desc2 = PD_Desc2;
            personnel.PD_Rate1 = PD_Rate1;
            personnel.PD_Rate2 = PD_Rate2;
            personnel.PD_Limit1 = PD_Limit1;
            personnel.PD_Limit2 = PD_Limit2;
            personnel.PD_Cycle1 = PD_Cycle1;
            personnel.PD_Cycle2 = PD_Cycle2;
            personnel.PD_Act1 = PD_Act1;
            personnel.PD_Act2 = PD_Act2;
            personnel.PD_GrossToUse1 = PD_GrossToUse1;
            personnel.PD_GrossToUse2 = PD_GrossToUse2;
            personnel.PD_Exempt1 = PD_Exempt1;
            personnel.PD_Exempt2 = PD_Exempt2;
            personnel.Union_ = Union_;
            personnel.ShowInstaller = ShowInstaller;
            personnel.ShowScheduler = ShowScheduler;
            personnel.Cleaning = Cleaning;
            personnel.Apprentice = Apprentice;
            personnel.CommissionPerc = CommissionPerc;
            personnel.EquipRentalPerc = EquipRentalPerc;
            personnel.Provider2HR = Provider2HR;
            personnel.Mp2_UserName = Mp2_UserName;
            personnel.Mp2_Password = Mp2_Password;
            personnel.AutoPay = AutoPay;
            personnel.Sex = Sex;
            personnel.EthnicitySeqNum = EthnicitySeqNum;
            personnel.JobCatSeqNum = JobCatSeqNum;
            personnel.Earnings_Store1 = Earnings_Store1;
            personnel.Earnings_Store2 = Earnings_Store2;
            personnel.Earnings_Store3 = Earnings_Store3;
            personnel.Earnings_Store4 = Earnings_Store4;
            personnel.Earnings_Store5 = Earnings_Store5;
            personnel.Earnings_Store6 = Earnings_Store6;
            personnel.Earnings_Store7 = Earnings_Store7;
            personnel.Earnings_Store8 = Earnings_Store8;
            personnel.Earnings_Store9 = Earnings_Store9;
            personnel.Earnings_Store10 = Earnings_Store10;
            personnel.Misc_Store1 = Misc_Store1;
            personnel.Misc_Store2 = Misc_Store2;
            personnel.Misc_Store3 = Misc_Store3;
            personnel.Misc_Store4 = Misc_Store4;
            personnel.Misc_Store5 = Misc_Store5;
            personnel.Misc_Store6 = Misc_Store6;
            personnel.Misc_Store7 = Misc_Store7;
            personnel.Misc_Store8 = Misc_Store8;
            personnel.Misc_Store9 = Misc_Store9;
            personnel.Misc_Store10 = Misc_Store10;
            personnel.WorkerID = WorkerID;
            personnel.Sta_Gross1 = Sta_Gross1;
            personnel.Sta_Gross2 = Sta_Gross2;
            personnel.SWH_Tax1 = SWH_Tax1;
            personnel.SWH_Tax2 = SWH_Tax2;
            personnel.DoNotPay = DoNotPay;
            personnel.DoNotAccrue = DoNotAccrue;
            personnel.ContributionPercent = ContributionPercent;
            personnel.EmployerContribution = EmployerContribution;
            personnel.EmployerVoluntary = EmployerVoluntary;
            personnel.ESCTRate = ESCTRate;
            personnel.ESCTTax = ESCTTax;
            personnel.SavingsAmount = SavingsAmount;
            personnel.SupplSeqNum = SupplSeqNum;
            personnel.EMail = EMail;
            personnel.EmailStub = EmailStub;
            personnel.EmployeeType = EmployeeType;
            personnel.BatchPTOUpdate = BatchPTOUpdate;
            personnel.PTO_Year = PTO_Year;
            personnel.SickUpdated = SickUpdated;
            personnel.VacationUpdated = VacationUpdated;
            personnel.HolidayUpdated = HolidayUpdated;
            personnel.OtherUpdated = OtherUpdated;
            personnel.ACA_All = ACA_All;
            personnel.ACA_Jan = ACA_Jan;
            personnel.ACA_Feb = ACA_Feb;
            personnel.ACA_Mar = ACA_Mar;
            personnel.ACA_Apr = ACA_Apr;
            personnel.ACA_May = ACA_May;
            personnel.ACA_Jun = ACA_Jun;
            personnel.ACA_Jul = ACA_Jul;
            personnel.ACA_Aug = ACA_Aug;
            personnel.ACA_Sept = ACA_Sept;
            personnel.ACA_Oct = ACA_Oct;
            personnel.ACA_Nov = ACA_Nov;
            personnel.ACA_Dec = ACA_Dec;
            personnel.SickAccrual = SickAccrual;
            personnel.VacationAccrual = VacationAccrual;
            personnel.HolidayAccrual = HolidayAccrual;
            personnel.OtherAccrual = OtherAccrual;
            personnel.OtherPostCount = OtherPostCount;
            personnel.SickPostCount = SickPostCount;
            personnel.VacationPostCount = VacationPostCount;
            personnel.HolidayPostCount = HolidayPostCount;
            // The audit fields are taken from the model like any other value, so the payload's
            // InsertedBy and timestamps replace those on the loaded record.
            personnel.InsertedBy = InsertedBy;
            personnel.InsertedDateTime = InsertedDateTime;
            personnel.LastChangedBy = LastChangedBy;
            personnel.LastChangedDateTime = LastChangedDateTime;
            personnel.GSTCalc = GSTCalc;
            // MobileTele is null when the payload omits it, so TelephoneFromJson receives null in
            // that case, while Telephone would be an empty string.
            personnel.MobileTele = JsonHelper.TelephoneFromJson(MobileTele);
            personnel.SalaryHours = SalaryHours;
            personnel.BusinessName = BusinessName;
            personnel.Allowances = Allowances;
            personnel.W4Step2C = W4Step2C;
            personnel.W4OtherIncome = W4OtherIncome;
            personnel.W4Deductions = W4Deductions;
            personnel.W4Year = W4Year;
            personnel.W4ClaimDependents = W4ClaimDependents;

            // The record is returned to the caller without being saved here.
            return personnel;
        }

        /// <summary>
        /// Returns the same fixed text for every instance, so logs and debugger views show no field
        /// values.
        /// </summary>
        public override string ToString()
        {
            return "PersonnelJsonModel";
        }

        /// <summary>
        /// Two models are equal when their SeqNum values match, whatever their other fields. For
        /// example, models with SeqNum 12 named "A" and "B" compare equal, and every defaulted
        /// model with SeqNum 0 equals every other one, which matters for Contains, Distinct and
        /// dictionary keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is PersonnelJsonModel && ((PersonnelJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// The hash uses SeqNum alone, which keeps it consistent with Equals. Because SeqNum has a
        /// public setter, changing it after the object goes into a hash-based collection moves it
        /// to a different bucket, and lookups will no longer find it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts each Personnel in order into a model. The result always has one entry per input
        /// entry and is never null.
        /// </summary>
        public static List<PersonnelJsonModel> ToJsonModel(List<Personnel> models)
        {
            List<PersonnelJsonModel> JsonModels = new List<PersonnelJsonModel>();

            // A null input list gives an empty list rather than null, so callers can enumerate the
            // result without checking it.
            if(models != null)
            {
                foreach(Personnel model in models)
                {
                    // A null element still produces an entry, because the constructor skips
                    // copying for null. For example, a list of three with a null in the middle
                    // yields three models, the middle one fully defaulted with SeqNum 0.
                    JsonModels.Add(new PersonnelJsonModel(model));
                }
            }

            // The returned list is newly built on every call, so adding or removing entries does
            // not affect the input list.
            return JsonModels;
        }
    }
}
