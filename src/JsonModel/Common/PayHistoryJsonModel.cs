/*
 * Carries one pay history record between the Zenlavo.Model.Common.PayHistory domain object and
 * JSON, copying every field one to one in both directions. Data comes in through the public
 * constructor, which copies from a domain object, or through Json.NET, which calls the private
 * parameterless constructor and then sets whatever properties the JSON supplies. GenerateModel
 * goes the other way: it loads the stored record with the same SysID, or starts a new one, and
 * overwrites all mapped fields with this object's values. ToJsonModel converts whole lists, and
 * Equals and GetHashCode treat SysID as the only identity.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// The attribute gives no arguments and each property below carries a nameless [JsonProperty],
    /// so every listed property is both written and read under its own name as the serializer's
    /// naming rules apply it; renaming a property here changes the key that JSON producers and
    /// consumers must use.
    /// </summary>
    [JsonObject]
    public class PayHistoryJsonModel
    {
        /// <summary>
        /// Builds the JSON form from a domain record. The chained this() call runs first, so every
        /// property already holds its default before any copying starts. When payhistory is null
        /// nothing else happens and the result is an all-default object with SysID 0, which is also
        /// what ToJsonModel yields for a null list entry.
        /// </summary>
        public PayHistoryJsonModel(Zenlavo.Model.Common.PayHistory payhistory) 
            : this()
        {
            // Only the record as a whole is null-checked; single values are copied as they are, so
            // a null string on the model replaces the empty-string default and the JSON then
            // carries null rather than "" for that key.
            if (payhistory != null)
            {
                // SysID is the identity that Equals, GetHashCode and the lookup in GenerateModel
                // all key on, so it must match the stored record for a later GenerateModel call to
                // find and reuse that record.
                this.SysID = payhistory.SysID;
                this.SeqNum = payhistory.SeqNum;
                this.FirstName = payhistory.FirstName;
                this.LastName = payhistory.LastName;
                this.SS_Number = payhistory.SS_Number;
                this.Tax_Type = payhistory.Tax_Type;
                // PayDate is copied as the model's own Date value; turning it into JSON text
                // happens only later, in ZenlavoDateConverter during serialization, not in this
                // constructor.
                this.PayDate = payhistory.PayDate;
                this.Chk_Num = payhistory.Chk_Num;
                this.Pay_Type = payhistory.Pay_Type;
                // Earnings1 to Earnings10, and the Earnings_Sub, EarningsDesc, EarningsAct,
                // Earnings_Type and Earnings_Store families further down, are copied index for
                // index: slot 3 of a family only ever goes to slot 3 of the same family. Adding an
                // eleventh slot means touching this constructor, the defaults, the property list
                // and GenerateModel together.
                this.Earnings1 = payhistory.Earnings1;
                this.Earnings2 = payhistory.Earnings2;
                this.Earnings3 = payhistory.Earnings3;
                this.Earnings4 = payhistory.Earnings4;
                this.Earnings5 = payhistory.Earnings5;
                this.Earnings6 = payhistory.Earnings6;
                this.Earnings7 = payhistory.Earnings7;
                this.Earnings8 = payhistory.Earnings8;
                this.Earnings9 = payhistory.Earnings9;
                this.Earnings10 = payhistory.Earnings10;
                // The Earnings_Sub values are short on both sides, so no narrowing happens here;
                // the short range only comes into play when JSON is read back.
                this.Earnings_Sub1 = payhistory.Earnings_Sub1;
                this.Earnings_Sub2 = payhistory.Earnings_Sub2;
                this.Earnings_Sub3 = payhistory.Earnings_Sub3;
                this.Earnings_Sub4 = payhistory.Earnings_Sub4;
                this.Earnings_Sub5 = payhistory.Earnings_Sub5;
                this.Earnings_Sub6 = payhistory.Earnings_Sub6;
                this.Earnings_Sub7 = payhistory.Earnings_Sub7;
                this.Earnings_Sub8 = payhistory.Earnings_Sub8;
                this.Earnings_Sub9 = payhistory.Earnings_Sub9;
                this.Earnings_Sub10 = payhistory.Earnings_Sub10;
                this.EarningsDesc1 = payhistory.EarningsDesc1;
                this.EarningsDesc2 = payhistory.EarningsDesc2;
                this.EarningsDesc3 = payhistory.EarningsDesc3;
                this.EarningsDesc4 = payhistory.EarningsDesc4;
                this.EarningsDesc5 = payhistory.EarningsDesc5;
                this.EarningsDesc6 = payhistory.EarningsDesc6;
                this.EarningsDesc7 = payhistory.EarningsDesc7;
                this.EarningsDesc8 = payhistory.EarningsDesc8;
                this.EarningsDesc9 = payhistory.EarningsDesc9;
                this.EarningsDesc10 = payhistory.EarningsDesc10;
                // EarningsAct, Earnings_Type and the other text families are plain strings, and no
                // format or allowed set of values is checked on the way in.
                this.EarningsAct1 = payhistory.EarningsAct1;
                this.EarningsAct2 = payhistory.EarningsAct2;
                this.EarningsAct3 = payhistory.EarningsAct3;
                this.EarningsAct4 = payhistory.EarningsAct4;
                this.EarningsAct5 = payhistory.EarningsAct5;
                this.EarningsAct6 = payhistory.EarningsAct6;
                this.EarningsAct7 = payhistory.EarningsAct7;
                this.EarningsAct8 = payhistory.EarningsAct8;
                this.EarningsAct9 = payhistory.EarningsAct9;
                this.EarningsAct10 = payhistory.EarningsAct10;
                this.Earnings_Type1 = payhistory.Earnings_Type1;
                this.Earnings_Type2 = payhistory.Earnings_Type2;
                this.Earnings_Type3 = payhistory.Earnings_Type3;
                this.Earnings_Type4 = payhistory.Earnings_Type4;
                this.Earnings_Type5 = payhistory.Earnings_Type5;
                this.Earnings_Type6 = payhistory.Earnings_Type6;
                this.Earnings_Type7 = payhistory.Earnings_Type7;
                this.Earnings_Type8 = payhistory.Earnings_Type8;
                this.Earnings_Type9 = payhistory.Earnings_Type9;
                this.Earnings_Type10 = payhistory.Earnings_Type10;
                // Hour_Rate and the gross and net amounts are doubles copied as stored; nothing
                // here recomputes or checks a total against its parts, so Gross_Amt and the
                // Earnings slots reach the JSON exactly as the model held them, even if they
                // disagree.
                this.Hour_Rate = payhistory.Hour_Rate;
                this.Gross_Amt = payhistory.Gross_Amt;
                this.Fed_Gross = payhistory.Fed_Gross;
                this.TotalStateGross = payhistory.TotalStateGross;
                this.PayHistMultSeqNum = payhistory.PayHistMultSeqNum;
                this.UnUsed1 = payhistory.UnUsed1;
                this.Fica_Gross = payhistory.Fica_Gross;
                this.Local_Gross = payhistory.Local_Gross;
                this.Net_Act = payhistory.Net_Act;
                this.Net_Amt = payhistory.Net_Amt;
                this.Comp_Amt = payhistory.Comp_Amt;
                this.Comp_Code = payhistory.Comp_Code;
                // The Misc families (amounts, descriptions, codes, subs and stores) have the same
                // shape as the Earnings families and are copied the same index-for-index way.
                this.Misc1 = payhistory.Misc1;
                this.Misc2 = payhistory.Misc2;
                this.Misc3 = payhistory.Misc3;
                this.Misc4 = payhistory.Misc4;
                this.Misc5 = payhistory.Misc5;
                this.Misc6 = payhistory.Misc6;
                this.Misc7 = payhistory.Misc7;
                this.Misc8 = payhistory.Misc8;
                this.Misc9 = payhistory.Misc9;
                this.Misc10 = payhistory.Misc10;
                this.Misc_Desc1 = payhistory.Misc_Desc1;
                this.Misc_Desc2 = payhistory.Misc_Desc2;
                this.Misc_Desc3 = payhistory.Misc_Desc3;
                this.Misc_Desc4 = payhistory.Misc_Desc4;
                this.Misc_Desc5 = payhistory.Misc_Desc5;
                this.Misc_Desc6 = payhistory.Misc_Desc6;
                this.Misc_Desc7 = payhistory.Misc_Desc7;
                this.Misc_Desc8 = payhistory.Misc_Desc8;
                this.Misc_Desc9 = payhistory.Misc_Desc9;
                this.Misc_Desc10 = payhistory.Misc_Desc10;
                this.Misc_Code1 = payhistory.Misc_Code1;
                this.Misc_Code2 = payhistory.Misc_Code2;
                this.Misc_Code3 = payhistory.Misc_Code3;
                this.Misc_Code4 = payhistory.Misc_Code4;
                this.Misc_Code5 = payhistory.Misc_Code5;
                this.Misc_Code6 = payhistory.Misc_Code6;
                this.Misc_Code7 = payhistory.Misc_Code7;
                this.Misc_Code8 = payhistory.Misc_Code8;
                this.Misc_Code9 = payhistory.Misc_Code9;
                this.Misc_Code10 = payhistory.Misc_Code10;
                this.Misc_Sub1 = payhistory.Misc_Sub1;
                this.Misc_Sub2 = payhistory.Misc_Sub2;
                this.Misc_Sub3 = payhistory.Misc_Sub3;
                this.Misc_Sub4 = payhistory.Misc_Sub4;
                this.Misc_Sub5 = payhistory.Misc_Sub5;
                this.Misc_Sub6 = payhistory.Misc_Sub6;
                this.Misc_Sub7 = payhistory.Misc_Sub7;
                this.Misc_Sub8 = payhistory.Misc_Sub8;
                this.Misc_Sub9 = payhistory.Misc_Sub9;
                this.Misc_Sub10 = payhistory.Misc_Sub10;
                // Tax totals are copied, not derived: TotalSWH, for example, is not summed from
                // SWH_Tax1 and SWH_Tax2 here, so whatever the model held is what the JSON shows.
                this.FWH_Tax = payhistory.FWH_Tax;
                this.TotalSWH = payhistory.TotalSWH;
                this.EthnicitySeqNum = payhistory.EthnicitySeqNum;
                // JobCatSeqNum is the one nullable integer, so a null on the model stays null in
                // the JSON instead of turning into 0.
                this.JobCatSeqNum = payhistory.JobCatSeqNum;
                this.LWH_Tax = payhistory.LWH_Tax;
                // PercAct1 to PercAct10 and PercTaxes1 to PercTaxes10 are paired only by their
                // shared index; this constructor copies each slot on its own.
                this.PercAct1 = payhistory.PercAct1;
                this.PercAct2 = payhistory.PercAct2;
                this.PercAct3 = payhistory.PercAct3;
                this.PercAct4 = payhistory.PercAct4;
                this.PercAct5 = payhistory.PercAct5;
                this.PercAct6 = payhistory.PercAct6;
                this.PercAct7 = payhistory.PercAct7;
                this.PercAct8 = payhistory.PercAct8;
                this.PercAct9 = payhistory.PercAct9;
                this.PercAct10 = payhistory.PercAct10;
                this.PercTaxes1 = payhistory.PercTaxes1;
                this.PercTaxes2 = payhistory.PercTaxes2;
                this.PercTaxes3 = payhistory.PercTaxes3;
                this.PercTaxes4 = payhistory.PercTaxes4;
                this.PercTaxes5 = payhistory.PercTaxes5;
                this.PercTaxes6 = payhistory.PercTaxes6;
                this.PercTaxes7 = payhistory.PercTaxes7;
                this.PercTaxes8 = payhistory.PercTaxes8;
                this.PercTaxes9 = payhistory.PercTaxes9;
                this.PercTaxes10 = payhistory.PercTaxes10;
                this.Description = payhistory.Description;
                // The leave amounts here and the Rem_ leave amounts further down are copied
                // independently; no remaining balance is computed from the used time.
                this.SickTime = payhistory.SickTime;
                this.Vacation_Time = payhistory.Vacation_Time;
                this.Holiday_Time = payhistory.Holiday_Time;
                this.Other_Leave = payhistory.Other_Leave;
                this.Union_ = payhistory.Union_;
                this.Earnings_Store1 = payhistory.Earnings_Store1;
                this.Earnings_Store2 = payhistory.Earnings_Store2;
                this.Earnings_Store3 = payhistory.Earnings_Store3;
                this.Earnings_Store4 = payhistory.Earnings_Store4;
                this.Earnings_Store5 = payhistory.Earnings_Store5;
                this.Earnings_Store6 = payhistory.Earnings_Store6;
                this.Earnings_Store7 = payhistory.Earnings_Store7;
                this.Earnings_Store8 = payhistory.Earnings_Store8;
                this.Earnings_Store9 = payhistory.Earnings_Store9;
                this.Earnings_Store10 = payhistory.Earnings_Store10;
                this.Misc_Store1 = payhistory.Misc_Store1;
                this.Misc_Store2 = payhistory.Misc_Store2;
                this.Misc_Store3 = payhistory.Misc_Store3;
                this.Misc_Store4 = payhistory.Misc_Store4;
                this.Misc_Store5 = payhistory.Misc_Store5;
                this.Misc_Store6 = payhistory.Misc_Store6;
                this.Misc_Store7 = payhistory.Misc_Store7;
                this.Misc_Store8 = payhistory.Misc_Store8;
                this.Misc_Store9 = payhistory.Misc_Store9;
                this.Misc_Store10 = payhistory.Misc_Store10;
                this.Sta_Gross1 = payhistory.Sta_Gross1;
                this.Sta_Gross2 = payhistory.Sta_Gross2;
                this.SWH_Tax1 = payhistory.SWH_Tax1;
                this.SWH_Tax2 = payhistory.SWH_Tax2;
                this.LWH_Act = payhistory.LWH_Act;
                this.BatchNo = payhistory.BatchNo;
                this.ContributionPercent = payhistory.ContributionPercent;
                this.EmployerContribution = payhistory.EmployerContribution;
                this.EmployerVoluntary = payhistory.EmployerVoluntary;
                this.ESCTRate = payhistory.ESCTRate;
                this.ESCTTax = payhistory.ESCTTax;
                this.SavingsAmount = payhistory.SavingsAmount;
                this.SupplSeqNum = payhistory.SupplSeqNum;
                // The audit fields are copied as stored and are not stamped here, so they describe
                // the record's last save, not the moment of conversion.
                this.InsertedBy = payhistory.InsertedBy;
                this.InsertedDateTime = payhistory.InsertedDateTime;
                this.LastChangedBy = payhistory.LastChangedBy;
                this.LastChangedDateTime = payhistory.LastChangedDateTime;
                this.SalaryHours = payhistory.SalaryHours;
                this.PayCycle = payhistory.PayCycle;
                this.Rem_Sick_Time = payhistory.Rem_Sick_Time;
                this.Rem_Vacation_Time = payhistory.Rem_Vacation_Time;
                this.Rem_Holiday_Time = payhistory.Rem_Holiday_Time;
                this.Rem_Other_Leave = payhistory.Rem_Other_Leave;
                // The period dates are copied as Date values; a null on the model stays null and
                // is handed to ZenlavoDateConverter only when the object is serialized.
                this.PeriodBeginDate = payhistory.PeriodBeginDate;
                this.PeriodEndDate = payhistory.PeriodEndDate;
            }
        }

        /// <summary>
        /// Json.NET uses this private constructor because of [JsonConstructor]. Having no
        /// parameters, it creates the object with the defaults below and then sets each property
        /// found in the JSON, so any key the JSON leaves out keeps the value given here. The public
        /// constructor also runs it first through this().
        /// </summary>
        [JsonConstructor]
        private PayHistoryJsonModel()
        {
            // Set defaults...
            this.SysID = 0;
            this.SeqNum = 0;
            this.FirstName = "";
            this.LastName = "";
            this.SS_Number = "";
            this.Tax_Type = "";
            // PayDate starts null rather than at some default date, so JSON without the key leaves
            // the record with no pay date; the converter is called only when the key is present.
            this.PayDate = null;
            this.Chk_Num = "";
            this.Pay_Type = "";
            // Earnings slots default to 0.0. They are plain doubles, so an absent key leaves 0.0,
            // while an explicit JSON null cannot be stored in them and makes Json.NET's read fail.
            this.Earnings1 = 0.0;
            this.Earnings2 = 0.0;
            this.Earnings3 = 0.0;
            this.Earnings4 = 0.0;
            this.Earnings5 = 0.0;
            this.Earnings6 = 0.0;
            this.Earnings7 = 0.0;
            this.Earnings8 = 0.0;
            this.Earnings9 = 0.0;
            this.Earnings10 = 0.0;
            // These short defaults are 0; the range limit for incoming values is described at the
            // property declarations.
            this.Earnings_Sub1 = 0;
            this.Earnings_Sub2 = 0;
            this.Earnings_Sub3 = 0;
            this.Earnings_Sub4 = 0;
            this.Earnings_Sub5 = 0;
            this.Earnings_Sub6 = 0;
            this.Earnings_Sub7 = 0;
            this.Earnings_Sub8 = 0;
            this.Earnings_Sub9 = 0;
            this.Earnings_Sub10 = 0;
            // Descriptions default to empty strings, so a round trip of an object built from
            // sparse JSON writes "" rather than null for every description left out.
            this.EarningsDesc1 = "";
            this.EarningsDesc2 = "";
            this.EarningsDesc3 = "";
            this.EarningsDesc4 = "";
            this.EarningsDesc5 = "";
            this.EarningsDesc6 = "";
            this.EarningsDesc7 = "";
            this.EarningsDesc8 = "";
            this.EarningsDesc9 = "";
            this.EarningsDesc10 = "";
            this.EarningsAct1 = "";
            this.EarningsAct2 = "";
            this.EarningsAct3 = "";
            this.EarningsAct4 = "";
            this.EarningsAct5 = "";
            this.EarningsAct6 = "";
            this.EarningsAct7 = "";
            this.EarningsAct8 = "";
            this.EarningsAct9 = "";
            this.EarningsAct10 = "";
            this.Earnings_Type1 = "";
            this.Earnings_Type2 = "";
            this.Earnings_Type3 = "";
            this.Earnings_Type4 = "";
            this.Earnings_Type5 = "";
            this.Earnings_Type6 = "";
            this.Earnings_Type7 = "";
            this.Earnings_Type8 = "";
            this.Earnings_Type9 = "";
            this.Earnings_Type10 = "";
            this.Hour_Rate = 0.0;
            this.Gross_Amt = 0.0;
            this.Fed_Gross = 0.0;
            this.TotalStateGross = 0.0;
            this.PayHistMultSeqNum = 0;
            this.UnUsed1 = "";
            this.Fica_Gross = 0.0;
            this.Local_Gross = 0.0;
            this.Net_Act = "";
            this.Net_Amt = 0.0;
            this.Comp_Amt = 0.0;
            this.Comp_Code = "";
            this.Misc1 = 0.0;
            this.Misc2 = 0.0;
            this.Misc3 = 0.0;
            this.Misc4 = 0.0;
            this.Misc5 = 0.0;
            this.Misc6 = 0.0;
            this.Misc7 = 0.0;
            this.Misc8 = 0.0;
            this.Misc9 = 0.0;
            this.Misc10 = 0.0;
            this.Misc_Desc1 = "";
            this.Misc_Desc2 = "";
            this.Misc_Desc3 = "";
            this.Misc_Desc4 = "";
            this.Misc_Desc5 = "";
            this.Misc_Desc6 = "";
            this.Misc_Desc7 = "";
            this.Misc_Desc8 = "";
            this.Misc_Desc9 = "";
            this.Misc_Desc10 = "";
            this.Misc_Code1 = "";
            this.Misc_Code2 = "";
            this.Misc_Code3 = "";
            this.Misc_Code4 = "";
            this.Misc_Code5 = "";
            this.Misc_Code6 = "";
            this.Misc_Code7 = "";
            this.Misc_Code8 = "";
            this.Misc_Code9 = "";
            this.Misc_Code10 = "";
            this.Misc_Sub1 = 0;
            this.Misc_Sub2 = 0;
            this.Misc_Sub3 = 0;
            this.Misc_Sub4 = 0;
            this.Misc_Sub5 = 0;
            this.Misc_Sub6 = 0;
            this.Misc_Sub7 = 0;
            this.Misc_Sub8 = 0;
            this.Misc_Sub9 = 0;
            this.Misc_Sub10 = 0;
            this.FWH_Tax = 0.0;
            this.TotalSWH = 0.0;
            this.EthnicitySeqNum = 0;
            // JobCatSeqNum defaults to null while EthnicitySeqNum above defaults to 0, so JSON
            // missing both keys gives null for one and 0 for the other; GenerateModel passes both
            // on unchanged.
            this.JobCatSeqNum = null;
            this.LWH_Tax = 0.0;
            this.PercAct1 = "";
            this.PercAct2 = "";
            this.PercAct3 = "";
            this.PercAct4 = "";
            this.PercAct5 = "";
            this.PercAct6 = "";
            this.PercAct7 = "";
            this.PercAct8 = "";
            this.PercAct9 = "";
            this.PercAct10 = "";
            this.PercTaxes1 = 0.0;
            this.PercTaxes2 = 0.0;
            this.PercTaxes3 = 0.0;
            this.PercTaxes4 = 0.0;
            this.PercTaxes5 = 0.0;
            this.PercTaxes6 = 0.0;
            this.PercTaxes7 = 0.0;
            this.PercTaxes8 = 0.0;
            this.PercTaxes9 = 0.0;
            this.PercTaxes10 = 0.0;
            this.Description = "";
            this.SickTime = 0.0;
            this.Vacation_Time = 0.0;
            this.Holiday_Time = 0.0;
            this.Other_Leave = 0.0;
            // Union_ defaults to false, so a missing key reads the same as an explicit false.
            this.Union_ = false;
            this.Earnings_Store1 = 0;
            this.Earnings_Store2 = 0;
            this.Earnings_Store3 = 0;
            this.Earnings_Store4 = 0;
            this.Earnings_Store5 = 0;
            this.Earnings_Store6 = 0;
            this.Earnings_Store7 = 0;
            this.Earnings_Store8 = 0;
            this.Earnings_Store9 = 0;
            this.Earnings_Store10 = 0;
            this.Misc_Store1 = 0;
            this.Misc_Store2 = 0;
            this.Misc_Store3 = 0;
            this.Misc_Store4 = 0;
            this.Misc_Store5 = 0;
            this.Misc_Store6 = 0;
            this.Misc_Store7 = 0;
            this.Misc_Store8 = 0;
            this.Misc_Store9 = 0;
            this.Misc_Store10 = 0;
            this.Sta_Gross1 = 0.0;
            this.Sta_Gross2 = 0.0;
            this.SWH_Tax1 = 0.0;
            this.SWH_Tax2 = 0.0;
            this.LWH_Act = "";
            this.BatchNo = 0;
            this.ContributionPercent = 0.0;
            this.EmployerContribution = 0.0;
            this.EmployerVoluntary = 0.0;
            this.ESCTRate = 0.0;
            this.ESCTTax = 0.0;
            this.SavingsAmount = 0.0;
            this.SupplSeqNum = 0;
            this.InsertedBy = "";
            // The audit stamps start null and are not filled with the current time, so an object
            // read from JSON that leaves them out carries nulls into GenerateModel.
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.SalaryHours = 0.0;
            this.PayCycle = "";
            this.Rem_Sick_Time = 0.0;
            this.Rem_Vacation_Time = 0.0;
            this.Rem_Holiday_Time = 0.0;
            this.Rem_Other_Leave = 0.0;
            // Both period dates start null, so JSON that gives only one of them leaves the other
            // null; nothing requires them to come as a pair.
            this.PeriodBeginDate = null;
            this.PeriodEndDate = null;
        }
        
        /// <summary>
        /// SysID is an int that defaults to 0 when the JSON omits it, and an explicit JSON null for
        /// it cannot be stored and fails the read.
        /// </summary>
        [JsonProperty]
        public int SysID { get; set; }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string FirstName { get; set; }
        [JsonProperty]
        public string LastName { get; set; }
        [JsonProperty]
        public string SS_Number { get; set; }
        [JsonProperty]
        public string Tax_Type { get; set; }
        /// <summary>
        /// PayDate, PeriodBeginDate and PeriodEndDate use ZenlavoDateConverter for both reading
        /// and writing, because they are of the model's own Date type rather than DateTime.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date PayDate { get; set; }
        /// <summary>
        /// Chk_Num is text, so a value such as 000123 keeps its leading zeros in the JSON.
        /// </summary>
        [JsonProperty]
        public string Chk_Num { get; set; }
        [JsonProperty]
        public string Pay_Type { get; set; }
        /// <summary>
        /// Earnings1 to Earnings10 are doubles; a JSON integer such as 1500 is accepted and becomes
        /// 1500.0.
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
        /// Earnings_Sub slots are short, so an incoming JSON number must lie between -32768 and
        /// 32767; 40000, for instance, cannot be stored and the read fails instead of wrapping
        /// around.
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
        /// <summary>
        /// Earnings_Type values are free text here; this class enforces no set of allowed values.
        /// </summary>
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
        [JsonProperty]
        public double Hour_Rate { get; set; }
        [JsonProperty]
        public double Gross_Amt { get; set; }
        [JsonProperty]
        public double Fed_Gross { get; set; }
        [JsonProperty]
        public double TotalStateGross { get; set; }
        [JsonProperty]
        public int PayHistMultSeqNum { get; set; }
        [JsonProperty]
        public string UnUsed1 { get; set; }
        [JsonProperty]
        public double Fica_Gross { get; set; }
        [JsonProperty]
        public double Local_Gross { get; set; }
        /// <summary>
        /// Net_Act is a string while Net_Amt below is a double; the two are carried separately and
        /// never combined here.
        /// </summary>
        [JsonProperty]
        public string Net_Act { get; set; }
        [JsonProperty]
        public double Net_Amt { get; set; }
        [JsonProperty]
        public double Comp_Amt { get; set; }
        [JsonProperty]
        public string Comp_Code { get; set; }
        /// <summary>
        /// Misc1 to Misc10 are doubles with the same JSON rules as the Earnings amounts: integers
        /// are accepted, and a JSON null cannot be stored.
        /// </summary>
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
        /// <summary>
        /// Misc_Sub slots are short and have the same -32768 to 32767 limit on reading as the
        /// Earnings_Sub slots.
        /// </summary>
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
        public double FWH_Tax { get; set; }
        [JsonProperty]
        public double TotalSWH { get; set; }
        /// <summary>
        /// EthnicitySeqNum is a non-nullable int, so a JSON null for it fails the read, unlike
        /// JobCatSeqNum just below.
        /// </summary>
        [JsonProperty]
        public int EthnicitySeqNum { get; set; }
        /// <summary>
        /// Being int?, JobCatSeqNum accepts an explicit JSON null as well as a missing key, and
        /// both leave it null.
        /// </summary>
        [JsonProperty]
        public int? JobCatSeqNum { get; set; }
        [JsonProperty]
        public double LWH_Tax { get; set; }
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
        /// <summary>
        /// PercTaxes values are doubles with no range check, so 150 or -5 passes through this class
        /// unchanged.
        /// </summary>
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
        public string Description { get; set; }
        /// <summary>
        /// The leave amounts are doubles, so fractional values such as 7.5 are kept as given.
        /// </summary>
        [JsonProperty]
        public double SickTime { get; set; }
        [JsonProperty]
        public double Vacation_Time { get; set; }
        [JsonProperty]
        public double Holiday_Time { get; set; }
        [JsonProperty]
        public double Other_Leave { get; set; }
        /// <summary>
        /// Union_ is a bool, so only JSON true or false fit; an omitted key falls back to the false
        /// default.
        /// </summary>
        [JsonProperty]
        public bool Union_ { get; set; }
        /// <summary>
        /// The Store slots are int, unlike the short Sub slots, so they accept the full int range.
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
        /// <summary>
        /// There are only two Sta_Gross and two SWH_Tax slots, not ten; the index-for-index rule
        /// still applies to them.
        /// </summary>
        [JsonProperty]
        public double Sta_Gross1 { get; set; }
        [JsonProperty]
        public double Sta_Gross2 { get; set; }
        [JsonProperty]
        public double SWH_Tax1 { get; set; }
        [JsonProperty]
        public double SWH_Tax2 { get; set; }
        [JsonProperty]
        public string LWH_Act { get; set; }
        /// <summary>
        /// BatchNo is an int with default 0, so a record read from JSON without it carries batch 0
        /// into GenerateModel.
        /// </summary>
        [JsonProperty]
        public int BatchNo { get; set; }
        [JsonProperty]
        public double ContributionPercent { get; set; }
        [JsonProperty]
        public double EmployerContribution { get; set; }
        [JsonProperty]
        public double EmployerVoluntary { get; set; }
        /// <summary>
        /// ESCTRate and ESCTTax are carried separately; no tax is computed from the rate here.
        /// </summary>
        [JsonProperty]
        public double ESCTRate { get; set; }
        [JsonProperty]
        public double ESCTTax { get; set; }
        [JsonProperty]
        public double SavingsAmount { get; set; }
        [JsonProperty]
        public int SupplSeqNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// InsertedDateTime and LastChangedDateTime are DateTime? without a converter, so they use
        /// the serializer's default date handling rather than ZenlavoDateConverter.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        public double SalaryHours { get; set; }
        [JsonProperty]
        public string PayCycle { get; set; }
        /// <summary>
        /// The Rem_ values are doubles stored alongside the used leave amounts, with no link
        /// between them enforced here.
        /// </summary>
        [JsonProperty]
        public double Rem_Sick_Time { get; set; }
        [JsonProperty]
        public double Rem_Vacation_Time { get; set; }
        [JsonProperty]
        public double Rem_Holiday_Time { get; set; }
        [JsonProperty]
        public double Rem_Other_Leave { get; set; }
        /// <summary>
        /// PeriodBeginDate and PeriodEndDate are read independently; nothing here checks that the
        /// begin date comes before the end date.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date PeriodBeginDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date PeriodEndDate { get; set; }

        /// <summary>
        /// Turns this JSON form back into a domain record, and nothing in this method saves it.
        /// Every mapped field is overwritten from this object, so keys missing from the incoming
        /// JSON do not keep their stored values: JSON {"SysID":5,"Net_Amt":100} yields record 5
        /// with Net_Amt 100.0 but FirstName "", Earnings1 0.0 and PayDate null.
        /// </summary>
        public Zenlavo.Model.Common.PayHistory GenerateModel()
        {
            // The lookup runs before any copying so that the returned object is the stored
            // instance when one exists. With SysID 0, the default for JSON lacking the key, the
            // lookup is made for 0, and its result decides between reuse and a new object.
            Zenlavo.Model.Common.PayHistory payhistory = Zenlavo.Model.Common.PayHistory.Get(this.SysID); // SysID does not change across Idenitical records.
            if (payhistory == null)
            {
                // When no record is found a fresh PayHistory is created, and the next line gives
                // it this object's SysID, so the result carries the requested SysID even though
                // nothing was found under it.
                payhistory = new Zenlavo.Model.Common.PayHistory();
            }

            // On a fetched record this writes back the same SysID it was looked up by; on a new
            // one it sets the identity.
            payhistory.SysID = this.SysID;
            payhistory.SeqNum = this.SeqNum;
            payhistory.FirstName = this.FirstName;
            payhistory.LastName = this.LastName;
            payhistory.SS_Number = this.SS_Number;
            payhistory.Tax_Type = this.Tax_Type;
            // The Date values are handed over directly, with no conversion at this stage.
            payhistory.PayDate = this.PayDate;
            payhistory.Chk_Num = this.Chk_Num;
            payhistory.Pay_Type = this.Pay_Type;
            // As in the constructor, each numbered family is copied slot for slot into the same
            // index on the model.
            payhistory.Earnings1 = this.Earnings1;
            payhistory.Earnings2 = this.Earnings2;
            payhistory.Earnings3 = this.Earnings3;
            payhistory.Earnings4 = this.Earnings4;
            payhistory.Earnings5 = this.Earnings5;
            payhistory.Earnings6 = this.Earnings6;
            payhistory.Earnings7 = this.Earnings7;
            payhistory.Earnings8 = this.Earnings8;
            payhistory.Earnings9 = this.Earnings9;
            payhistory.Earnings10 = this.Earnings10;
            payhistory.Earnings_Sub1 = this.Earnings_Sub1;
            payhistory.Earnings_Sub2 = this.Earnings_Sub2;
            payhistory.Earnings_Sub3 = this.Earnings_Sub3;
            payhistory.Earnings_Sub4 = this.Earnings_Sub4;
            payhistory.Earnings_Sub5 = this.Earnings_Sub5;
            payhistory.Earnings_Sub6 = this.Earnings_Sub6;
            payhistory.Earnings_Sub7 = this.Earnings_Sub7;
            payhistory.Earnings_Sub8 = this.Earnings_Sub8;
            payhistory.Earnings_Sub9 = this.Earnings_Sub9;
            payhistory.Earnings_Sub10 = this.Earnings_Sub10;
            payhistory.EarningsDesc1 = this.EarningsDesc1;
            payhistory.EarningsDesc2 = this.EarningsDesc2;
            payhistory.EarningsDesc3 = this.EarningsDesc3;
            payhistory.EarningsDesc4 = this.EarningsDesc4;
            payhistory.EarningsDesc5 = this.EarningsDesc5;
            payhistory.EarningsDesc6 = this.EarningsDesc6;
            payhistory.EarningsDesc7 = this.EarningsDesc7;
            payhistory.EarningsDesc8 = this.EarningsDesc8;
            payhistory.EarningsDesc9 = this.EarningsDesc9;
            payhistory.EarningsDesc10 = this.EarningsDesc10;
            payhistory.EarningsAct1 = this.EarningsAct1;
            payhistory.EarningsAct2 = this.EarningsAct2;
            payhistory.EarningsAct3 = this.EarningsAct3;
            payhistory.EarningsAct4 = this.EarningsAct4;
            payhistory.EarningsAct5 = this.EarningsAct5;
            payhistory.EarningsAct6 = this.EarningsAct6;
            payhistory.EarningsAct7 = this.EarningsAct7;
            payhistory.EarningsAct8 = this.EarningsAct8;
            payhistory.EarningsAct9 = this.EarningsAct9;
            payhistory.EarningsAct10 = this.EarningsAct10;
            payhistory.Earnings_Type1 = this.Earnings_Type1;
            payhistory.Earnings_Type2 = this.Earnings_Type2;
            payhistory.Earnings_Type3 = this.Earnings_Type3;
            payhistory.Earnings_Type4 = this.Earnings_Type4;
            payhistory.Earnings_Type5 = this.Earnings_Type5;
            payhistory.Earnings_Type6 = this.Earnings_Type6;
            payhistory.Earnings_Type7 = this.Earnings_Type7;
            payhistory.Earnings_Type8 = this.Earnings_Type8;
            payhistory.Earnings_Type9 = this.Earnings_Type9;
            payhistory.Earnings_Type10 = this.Earnings_Type10;
            payhistory.Hour_Rate = this.Hour_Rate;
            payhistory.Gross_Amt = this.Gross_Amt;
            payhistory.Fed_Gross = this.Fed_Gross;
            payhistory.TotalStateGross = this.TotalStateGross;
            payhistory.PayHistMultSeqNum = this.PayHistMultSeqNum;
            payhistory.UnUsed1 = this.UnUsed1;
            payhistory.Fica_Gross = this.Fica_Gross;
            payhistory.Local_Gross = this.Local_Gross;
            payhistory.Net_Act = this.Net_Act;
            payhistory.Net_Amt = this.Net_Amt;
            payhistory.Comp_Amt = this.Comp_Amt;
            payhistory.Comp_Code = this.Comp_Code;
            payhistory.Misc1 = this.Misc1;
            payhistory.Misc2 = this.Misc2;
            payhistory.Misc3 = this.Misc3;
            payhistory.Misc4 = this.Misc4;
            payhistory.Misc5 = this.Misc5;
            payhistory.Misc6 = this.Misc6;
            payhistory.Misc7 = this.Misc7;
            payhistory.Misc8 = this.Misc8;
            payhistory.Misc9 = this.Misc9;
            payhistory.Misc10 = this.Misc10;
            payhistory.Misc_Desc1 = this.Misc_Desc1;
            payhistory.Misc_Desc2 = this.Misc_Desc2;
            payhistory.Misc_Desc3 = this.Misc_Desc3;
            payhistory.Misc_Desc4 = this.Misc_Desc4;
            payhistory.Misc_Desc5 = this.Misc_Desc5;
            payhistory.Misc_Desc6 = this.Misc_Desc6;
            payhistory.Misc_Desc7 = this.Misc_Desc7;
            payhistory.Misc_Desc8 = this.Misc_Desc8;
            payhistory.Misc_Desc9 = this.Misc_Desc9;
            payhistory.Misc_Desc10 = this.Misc_Desc10;
            payhistory.Misc_Code1 = this.Misc_Code1;
            payhistory.Misc_Code2 = this.Misc_Code2;
            payhistory.Misc_Code3 = this.Misc_Code3;
            payhistory.Misc_Code4 = this.Misc_Code4;
            payhistory.Misc_Code5 = this.Misc_Code5;
            payhistory.Misc_Code6 = this.Misc_Code6;
            payhistory.Misc_Code7 = this.Misc_Code7;
            payhistory.Misc_Code8 = this.Misc_Code8;
            payhistory.Misc_Code9 = this.Misc_Code9;
            payhistory.Misc_Code10 = this.Misc_Code10;
            payhistory.Misc_Sub1 = this.Misc_Sub1;
            payhistory.Misc_Sub2 = this.Misc_Sub2;
            payhistory.Misc_Sub3 = this.Misc_Sub3;
            payhistory.Misc_Sub4 = this.Misc_Sub4;
            payhistory.Misc_Sub5 = this.Misc_Sub5;
            payhistory.Misc_Sub6 = this.Misc_Sub6;
            payhistory.Misc_Sub7 = this.Misc_Sub7;
            payhistory.Misc_Sub8 = this.Misc_Sub8;
            payhistory.Misc_Sub9 = this.Misc_Sub9;
            payhistory.Misc_Sub10 = this.Misc_Sub10;
            payhistory.FWH_Tax = this.FWH_Tax;
            payhistory.TotalSWH = this.TotalSWH;
            payhistory.EthnicitySeqNum = this.EthnicitySeqNum;
            // A null JobCatSeqNum goes onto the model as null, not as 0.
            payhistory.JobCatSeqNum = this.JobCatSeqNum;
            payhistory.LWH_Tax = this.LWH_Tax;
            payhistory.PercAct1 = this.PercAct1;
            payhistory.PercAct2 = this.PercAct2;
            payhistory.PercAct3 = this.PercAct3;
            payhistory.PercAct4 = this.PercAct4;
            payhistory.PercAct5 = this.PercAct5;
            payhistory.PercAct6 = this.PercAct6;
            payhistory.PercAct7 = this.PercAct7;
            payhistory.PercAct8 = this.PercAct8;
            payhistory.PercAct9 = this.PercAct9;
            payhistory.PercAct10 = this.PercAct10;
            payhistory.PercTaxes1 = this.PercTaxes1;
            payhistory.PercTaxes2 = this.PercTaxes2;
            payhistory.PercTaxes3 = this.PercTaxes3;
            payhistory.PercTaxes4 = this.PercTaxes4;
            payhistory.PercTaxes5 = this.PercTaxes5;
            payhistory.PercTaxes6 = this.PercTaxes6;
            payhistory.PercTaxes7 = this.PercTaxes7;
            payhistory.PercTaxes8 = this.PercTaxes8;
            payhistory.PercTaxes9 = this.PercTaxes9;
            payhistory.PercTaxes10 = this.PercTaxes10;
            payhistory.Description = this.Description;
            payhistory.SickTime = this.SickTime;
            payhistory.Vacation_Time = this.Vacation_Time;
            payhistory.Holiday_Time = this.Holiday_Time;
            payhistory.Other_Leave = this.Other_Leave;
            payhistory.Union_ = this.Union_;
            payhistory.Earnings_Store1 = this.Earnings_Store1;
            payhistory.Earnings_Store2 = this.Earnings_Store2;
            payhistory.Earnings_Store3 = this.Earnings_Store3;
            payhistory.Earnings_Store4 = this.Earnings_Store4;
            payhistory.Earnings_Store5 = this.Earnings_Store5;
            payhistory.Earnings_Store6 = this.Earnings_Store6;
            payhistory.Earnings_Store7 = this.Earnings_Store7;
            payhistory.Earnings_Store8 = this.Earnings_Store8;
            payhistory.Earnings_Store9 = this.Earnings_Store9;
            payhistory.Earnings_Store10 = this.Earnings_Store10;
            payhistory.Misc_Store1 = this.Misc_Store1;
            payhistory.Misc_Store2 = this.Misc_Store2;
            payhistory.Misc_Store3 = this.Misc_Store3;
            payhistory.Misc_Store4 = this.Misc_Store4;
            payhistory.Misc_Store5 = this.Misc_Store5;
            payhistory.Misc_Store6 = this.Misc_Store6;
            payhistory.Misc_Store7 = this.Misc_Store7;
            payhistory.Misc_Store8 = this.Misc_Store8;
            payhistory.Misc_Store9 = this.Misc_Store9;
            payhistory.Misc_Store10 = this.Misc_Store10;
            payhistory.Sta_Gross1 = this.Sta_Gross1;
            payhistory.Sta_Gross2 = this.Sta_Gross2;
            payhistory.SWH_Tax1 = this.SWH_Tax1;
            payhistory.SWH_Tax2 = this.SWH_Tax2;
            payhistory.LWH_Act = this.LWH_Act;
            payhistory.BatchNo = this.BatchNo;
            payhistory.ContributionPercent = this.ContributionPercent;
            payhistory.EmployerContribution = this.EmployerContribution;
            payhistory.EmployerVoluntary = this.EmployerVoluntary;
            payhistory.ESCTRate = this.ESCTRate;
            payhistory.ESCTTax = this.ESCTTax;
            payhistory.SavingsAmount = this.SavingsAmount;
            payhistory.SupplSeqNum = this.SupplSeqNum;
            // The audit fields are taken from the JSON like any other value, so this method
            // neither stamps the current user or time nor keeps the stored stamps; a payload
            // lacking them writes empty strings and nulls over them.
            payhistory.InsertedBy = this.InsertedBy;
            payhistory.InsertedDateTime = this.InsertedDateTime;
            payhistory.LastChangedBy = this.LastChangedBy;
            payhistory.LastChangedDateTime = this.LastChangedDateTime;
            payhistory.SalaryHours = this.SalaryHours;
            payhistory.PayCycle = this.PayCycle;
            payhistory.Rem_Sick_Time = this.Rem_Sick_Time;
            payhistory.Rem_Vacation_Time = this.Rem_Vacation_Time;
            payhistory.Rem_Holiday_Time = this.Rem_Holiday_Time;
            payhistory.Rem_Other_Leave = this.Rem_Other_Leave;
            payhistory.PeriodBeginDate = this.PeriodBeginDate;
            payhistory.PeriodEndDate = this.PeriodEndDate;
            // When a record was found, the object returned is that fetched instance, so later
            // changes the caller makes act on it.
            return payhistory;
        }

        /// <summary>
        /// Returns a fixed label rather than any field values, so every instance prints the same
        /// text and logs show none of the record's data.
        /// </summary>
        public override string ToString()
        {
            return "PayHistoryJsonModel";
        }

        /// <summary>
        /// Identity is SysID alone: two instances with SysID 12 are equal even if every other field
        /// differs, and all default-built objects share SysID 0, so they are equal to each other.
        /// Null or an object of another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is PayHistoryJsonModel && ((PayHistoryJsonModel)obj).SysID == this.SysID;
        }

        /// <summary>
        /// Hashes only SysID to stay consistent with Equals; if SysID changes while an instance
        /// sits in a HashSet or serves as a Dictionary key, it stays under its old hash and lookups
        /// no longer find it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SysID.GetHashCode();
        }

        /// <summary>
        /// Converts a list of domain records in order, one JSON object per entry. A null list gives
        /// an empty list rather than null, and a null entry still produces an element, an
        /// all-default object with SysID 0, so the output length always matches the input length.
        /// </summary>
        public static List<PayHistoryJsonModel> ToJsonModel(List<Zenlavo.Model.Common.PayHistory> models)
        {
            // A new list is created on every call, so the caller owns the result and changing it
            // does not affect the input list.
            List<PayHistoryJsonModel> jsonModels = new List<PayHistoryJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.PayHistory model in models)
                {
                    // Each entry goes through the public constructor, so the null handling and
                    // defaults described there apply to every element.
                    jsonModels.Add(new PayHistoryJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
