/*
 * Converts provider-rate grid rows from the model layer into JSON-serializable objects, one
 * property per source column, renaming many columns on the way: Type becomes RateType, ProvSeqNum
 * becomes ProviderSequenceNumber, JobType becomes CustomerType and Base becomes BaseUnitRate. The
 * public parameterless constructor fills defaults and is also the one Newtonsoft uses when reading
 * JSON. The row constructor chains to it and then copies fields, so a null row leaves every
 * default in place. ToList maps a whole list through the row constructor. Because JsonProperty
 * carries no names, the JSON keys are these property names, not the source row's.
 */
using System.Collections.Generic;
using Zenlavo.Model.GridDataSources;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.GridDataSources
{
    [JsonObject]
    public class ProviderRatesDataRowJsonModel
    {
        #region Constructors

        /// <summary>
        /// Sets zeros, false and nulls, with only the two store captions set to empty strings;
        /// JobState is not listed, so it keeps the CLR default of null.
        /// </summary>
        [JsonConstructor]
        public ProviderRatesDataRowJsonModel()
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
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }

        /// <summary>
        /// Chaining to this() first means a null row yields the all-default object instead of
        /// throwing.
        /// </summary>
        public ProviderRatesDataRowJsonModel(ProviderRatesDataRow row)
            : this()
        {
            if (row != null)
            {
                SeqNum = row.SeqNum;
                Active = row.Active;
                RateType = row.Type;
                SkillLevelSequenceNumber = row.SkillSeqNum;
                SkillLevel = row.SkillLevel;
                Seniority = row.Seniority;
                WDSeqNum = row.WDSeqNum;
                ProviderSequenceNumber = row.ProvSeqNum;
                ProviderName = row.ProviderName;
                ProviderFrom = row.ProviderFrom;
                Store = row.StoreCode;
                ProductCode = row.PrCode;
                ServiceSequenceNumber = row.ServiceSeqNum;
                ServiceName = row.ServiceName;
                JobCity = row.JobCity;
                JobState = row.JobState;
                JobZipCode = row.JobZipCode;
                CustomerType = row.JobType;
                // The pay amounts and multipliers are doubles copied unchanged; no rounding
                // happens here, unlike the statement model.
                BaseUnitRate = row.Base;
                FringeUnitRate = row.Fringe;
                MiscellaneousEarnings = row.Misc;
                Deduction = row.Deduction;
                OverTimeMultipler = row.OTMult;
                DoubleTimeMultiplier = row.DTMult;
                OverTimeFringeMultiplier = row.OTonFringe;
                DoubleTimeFringeMultiplier = row.DTonFringe;
                FringePayType = row.FringePayType;
                RateUnit = row.RateUnit;
                PostDifference = row.PostDifference;
                RateDescription = row.Description;
                CustomerName = row.Cust_Name;
                MatrixLoad = row.MatrixLoad;
                CMMProjectSeqNum = row.CMMProjectSeqNum;
                BillingGroupSeqNum = row.BillingGroupSeqNum;
                StoreCaptionLong = row.StoreCaptionLong;
                StoreCaptionShort = row.StoreCaptionShort;
            }

        }


        #endregion


        #region Properties

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        /// <summary>
        /// A byte, so a JSON number outside 0 to 255 cannot be read back into this property;
        /// FringePayType has the same range.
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

        /// <summary>
        /// Filled from the row's StoreCode, alongside StoreCaptionLong and StoreCaptionShort, which
        /// come from the same row.
        /// </summary>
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

        /// <summary>
        /// Despite the Multiplier names, these two are bool flags copied from OTonFringe and
        /// DTonFringe, not numeric factors.
        /// </summary>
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

        [JsonProperty]
        public string StoreCaptionLong { get; set; }

        [JsonProperty]
        public string StoreCaptionShort { get; set; }
        #endregion

        #region Casting/Instantiation

        /// <summary>
        /// Returns an empty list, not null, when rows is null, so callers can serialize or iterate
        /// the result without a check. A null element inside the list still produces an entry
        /// holding the constructor defaults, so a non-null input always gives the same count: three
        /// rows with the middle one null give three models, the middle one with SeqNum 0 and Active
        /// false.
        /// </summary>
        public static List<ProviderRatesDataRowJsonModel> ToList(List<ProviderRatesDataRow> rows)
        {
            var toReturn = new List<ProviderRatesDataRowJsonModel>();
            if (rows != null)
                foreach (ProviderRatesDataRow row in rows)
                {
                    toReturn.Add(new ProviderRatesDataRowJsonModel(row));
                }
            return toReturn;
        }

        #endregion
    }
}
