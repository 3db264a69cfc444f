/*
 * Carries a provider rate and its fringe child records between the ProviderRates composite and a
 * flat JSON shape whose property names differ from the model's. The constructor copies each mapped
 * scalar out of a composite and wraps each child in a ProvRatesChildJsonModel. GenerateModel runs
 * the other way: it loads the stored rate for SeqNum, or starts a blank ProviderRates when none is
 * found, writes the JSON scalars back onto it, then reconciles FringeRecords with the composite's
 * children by child SeqNum, updating matches in place and appending the rest. Children missing
 * from the JSON are left in the composite, not removed.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class ProviderRatesJsonModel
    {
        /// <summary>
        /// Json.NET builds instances through this constructor and then fills properties, so values
        /// start at zero, false or null, and FringeRecords at an empty list the copying constructor
        /// can append to.
        /// </summary>
        [JsonConstructor]
        private ProviderRatesJsonModel()
        {
            SeqNum = 0;
            Active = false;
            RateType = 0;
            SkillLevelSequenceNumber = 0;
            SkillLevel = null;
            Seniority = null;
            WDSeqNum = 0;
            ProviderSequenceNumber = 0;
            ProviderName = null;
            ProviderFrom = false;
            Store = 0;
            ProductCode = null;
            ServiceSequenceNumber = 0;
            ServiceName = null;
            JobCity = null;
            JobZipCode = null;
            CustomerType = 0;
            BaseUnitRate = 0;
            FringeUnitRate = 0;
            MiscellaneousEarnings = 0;
            Deduction = 0;
            OverTimeMultipler = 0;
            DoubleTimeMultiplier = 0;
            OverTimeFringeMultiplier = false;
            DoubleTimeFringeMultiplier = false;
            FringePayType = 0;
            RateUnit = null;
            PostDifference = false;
            RateDescription = null;
            CustomerName = null;
            MatrixLoad = 0;
            CMMProjectSeqNum = 0;
            BillingGroupSeqNum = 0;
            FringeRecords = new List<ProvRatesChildJsonModel>();
        }

        /// <summary>
        /// A null composite yields the default model from the private constructor.
        /// </summary>
        public ProviderRatesJsonModel(ProviderRates providerRateComposite) : this()
        {
            if (providerRateComposite != null)
            {
                // Names map across as Type to RateType, StoreCode to Store, PrCode to ProductCode,
                // JobType to CustomerType, Base, Fringe and Misc to the unit-rate and earnings
                // names, OTMult and DTMult to the multipliers, OTonFringe and DTonFringe to the
                // fringe flags, Description to RateDescription and Cust_Name to CustomerName;
                // GenerateModel applies the same map in reverse.
                SeqNum = providerRateComposite.SeqNum;
                Active = providerRateComposite.Active;
                RateType = providerRateComposite.Type;
                SkillLevelSequenceNumber = providerRateComposite.SkillSeqNum;
                SkillLevel = providerRateComposite.SkillLevel;
                Seniority = providerRateComposite.Seniority;
                WDSeqNum = providerRateComposite.WDSeqNum;
                ProviderSequenceNumber = providerRateComposite.ProvSeqNum;
                ProviderName = providerRateComposite.ProviderName;
                ProviderFrom = providerRateComposite.ProviderFrom;
                Store = providerRateComposite.StoreCode;
                ProductCode = providerRateComposite.PrCode;
                ServiceSequenceNumber = providerRateComposite.ServiceSeqNum;
                ServiceName = providerRateComposite.ServiceName;
                JobCity = providerRateComposite.JobCity;
                JobState = providerRateComposite.JobState;
                JobZipCode = providerRateComposite.JobZipCode;
                CustomerType = providerRateComposite.JobType;
                BaseUnitRate = providerRateComposite.Base;
                FringeUnitRate = providerRateComposite.Fringe;
                MiscellaneousEarnings = providerRateComposite.Misc;
                Deduction = providerRateComposite.Deduction;
                OverTimeMultipler = providerRateComposite.OTMult;
                DoubleTimeMultiplier = providerRateComposite.DTMult;
                OverTimeFringeMultiplier = providerRateComposite.OTonFringe;
                DoubleTimeFringeMultiplier = providerRateComposite.DTonFringe;
                FringePayType = providerRateComposite.FringePayType;
                RateUnit = providerRateComposite.RateUnit;
                PostDifference = providerRateComposite.PostDifference;
                RateDescription = providerRateComposite.Description;
                CustomerName = providerRateComposite.Cust_Name;
                MatrixLoad = providerRateComposite.MatrixLoad;
                CMMProjectSeqNum = providerRateComposite.CMMProjectSeqNum;
                BillingGroupSeqNum = providerRateComposite.BillingGroupSeqNum;
                // A null child list is skipped, leaving FringeRecords as the empty list.
                if (providerRateComposite.RatesChildren != null)
                {
                    foreach (ProvRatesChild childRecord in providerRateComposite.RatesChildren)
                    {
                        FringeRecords.Add(new ProvRatesChildJsonModel(childRecord));
                    }
                }
            }
        }

        /// <summary>
        /// Identifies the stored rate; GenerateModel uses it only as the lookup key for
        /// ProvRates.Get.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        /// <summary>
        /// Byte-typed here and on the model, so the value must fit in 0 to 255.
        /// </summary>
        [JsonProperty]
        public byte RateType { get; set; }

        [JsonProperty]
        public int SkillLevelSequenceNumber { get; set; }

        [JsonProperty]
        public string SkillLevel { get; set; }

        [JsonProperty]
        public string Seniority { get; set; }

        [JsonProperty]
        public int WDSeqNum { get; set; }

        [JsonProperty]
        public int ProviderSequenceNumber { get; set; }

        [JsonProperty]
        public string ProviderName { get; set; }

        [JsonProperty]
        public bool ProviderFrom { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        public int ServiceSequenceNumber { get; set; }

        [JsonProperty]
        public string ServiceName { get; set; }

        [JsonProperty]
        public string JobCity { get; set; }

        [JsonProperty]
        public string JobZipCode { get; set; }

        [JsonProperty]
        public string JobState { get; set; }

        [JsonProperty]
        public int CustomerType { get; set; }

        /// <summary>
        /// Doubles are copied as-is in both directions; this class does no rounding or unit
        /// conversion.
        /// </summary>
        [JsonProperty]
        public double BaseUnitRate { get; set; }

        [JsonProperty]
        public double FringeUnitRate { get; set; }

        [JsonProperty]
        public double MiscellaneousEarnings { get; set; }

        [JsonProperty]
        public double Deduction { get; set; }

        [JsonProperty]
        public double OverTimeMultipler { get; set; }

        [JsonProperty]
        public double DoubleTimeMultiplier { get; set; }

        [JsonProperty]
        public bool OverTimeFringeMultiplier { get; set; }

        [JsonProperty]
        public bool DoubleTimeFringeMultiplier { get; set; }

        [JsonProperty]
        public byte FringePayType { get; set; }

        [JsonProperty]
        public string RateUnit { get; set; }

        [JsonProperty]
        public bool PostDifference { get; set; }

        [JsonProperty]
        public string RateDescription { get; set; }

        [JsonProperty]
        public string CustomerName { get; set; }

        [JsonProperty]
        public double MatrixLoad { get; set; }

        [JsonProperty]
        public int CMMProjectSeqNum { get; set; }

        [JsonProperty]
        public int BillingGroupSeqNum { get; set; }

        /// <summary>
        /// Has a public setter, so JSON can replace the list wholesale, including with null.
        /// </summary>
        [JsonProperty]
        public List<ProvRatesChildJsonModel> FringeRecords { get; set; }

        /// <summary>
        /// Returns the composite to persist: the stored rate with this model's values layered on,
        /// or a new one when the lookup finds nothing. Anything on the composite this model does
        /// not map, including children absent from FringeRecords, keeps its stored value.
        /// </summary>
        public ProviderRates GenerateModel()
        {
            ProviderRates providerRateComposite;
            // Looked up before any field is written, so SeqNum decides which stored rate is
            // edited; a SeqNum with no stored rate produces a new composite rather than an error.
            ProvRates model = Zenlavo.Model.Common.ProvRates.Get(SeqNum);
            if (model != null)
            {
                providerRateComposite = new ProviderRates(model, false);
            }
            else
            {
                providerRateComposite = new ProviderRates();
            }

            // Indexes the composite's existing children by SeqNum so each incoming fringe record
            // can find its counterpart in one lookup.
            System.Collections.Generic.Dictionary<int, ProvRatesChild> pdProvRateChildren = new System.Collections.Generic.Dictionary<int, ProvRatesChild>();

            // Any exception inside this block, including a duplicate key or a null list, is passed
            // on to the caller rather than returning a blank ProviderRates.
            try
            {
                // Every mapped scalar is overwritten from JSON, so a property absent from the
                // request body arrives here as the private constructor's default; for example an
                // omitted BaseUnitRate writes 0 over the stored Base.
                providerRateComposite.Active = this.Active;
                providerRateComposite.Type = this.RateType;
                providerRateComposite.SkillSeqNum = this.SkillLevelSequenceNumber;
                providerRateComposite.SkillLevel = this.SkillLevel;
                providerRateComposite.Seniority = this.Seniority;
                providerRateComposite.WDSeqNum = this.WDSeqNum;
                providerRateComposite.ProvSeqNum = this.ProviderSequenceNumber;
                providerRateComposite.ProviderName = this.ProviderName;
                providerRateComposite.ProviderFrom = this.ProviderFrom;
                providerRateComposite.StoreCode = this.Store;
                providerRateComposite.PrCode = this.ProductCode;
                providerRateComposite.ServiceSeqNum = this.ServiceSequenceNumber;
                providerRateComposite.ServiceName = this.ServiceName;
                providerRateComposite.JobCity = this.JobCity;
                providerRateComposite.JobState = this.JobState;
                providerRateComposite.JobZipCode = this.JobZipCode;
                providerRateComposite.JobType = this.CustomerType;
                providerRateComposite.Base = this.BaseUnitRate;
                providerRateComposite.Fringe = this.FringeUnitRate;
                providerRateComposite.Misc = this.MiscellaneousEarnings;
                providerRateComposite.Deduction = this.Deduction;
                providerRateComposite.OTMult = this.OverTimeMultipler;
                providerRateComposite.DTMult = this.DoubleTimeMultiplier;
                providerRateComposite.OTonFringe = this.OverTimeFringeMultiplier;
                providerRateComposite.DTonFringe = this.DoubleTimeFringeMultiplier;
                providerRateComposite.FringePayType = this.FringePayType;
                providerRateComposite.RateUnit = this.RateUnit;
                providerRateComposite.PostDifference = this.PostDifference;
                providerRateComposite.Description = this.RateDescription;
                providerRateComposite.Cust_Name = this.CustomerName;
                providerRateComposite.MatrixLoad = this.MatrixLoad;
                providerRateComposite.CMMProjectSeqNum = this.CMMProjectSeqNum;
                providerRateComposite.BillingGroupSeqNum = this.BillingGroupSeqNum;

                // Dictionary.Add throws on a repeated SeqNum, which is passed on to the caller.
                foreach (ProvRatesChild rc in providerRateComposite.RatesChildren)
                {
                    pdProvRateChildren.Add(rc.SeqNum, rc);
                }

                // A null FringeRecords, possible after deserializing an explicit null, throws here
                // and is also passed on.
                foreach (ProvRatesChildJsonModel rj in FringeRecords)
                {
                    // Example: stored children SeqNum 5 and 7, incoming records SeqNum 7 and 0.
                    // Record 7 finds child 7 and overwrites its fields in place; record 0 has no
                    // match, so a new child is filled and appended; child 5 is untouched.
                    ProvRatesChild child = null;
                    if (pdProvRateChildren.ContainsKey(rj.SeqNum))
                    {
                        child = pdProvRateChildren[rj.SeqNum];
                    }
                    else
                    {
                        child = new ProvRatesChild();
                    }
                    // Parent link, type, description, amount and audit stamps come straight from
                    // JSON for both matched and new children.
                    child.ProvRateSeqNum = rj.ProvRateSeqNum;
                    child.Type = rj.Type;
                    child.Description = rj.Description;
                    child.Amount = rj.Amount;
                    child.InsertedBy = rj.InsertedBy;
                    child.InsertedDateTime = rj.InsertedDateTime;
                    child.LastChangedBy = rj.LastChangedBy;
                    child.LastChangedDateTime = rj.LastChangedDateTime;

                    // Only unmatched children are added to the list. A matched child was already
                    // in the list, so its edits stand.
                    if (!pdProvRateChildren.ContainsKey(rj.SeqNum))
                    {
                        providerRateComposite.RatesChildren.Add(child);
                    }
                }
            }
            catch (Exception)
            {
                // Passed on, so callers no longer receive a blank rate with SeqNum left at its
                // default as if it were the edited one.
                throw;
            }
            // Reached only when the whole copy succeeded.
            return providerRateComposite;
        }
    }
}
