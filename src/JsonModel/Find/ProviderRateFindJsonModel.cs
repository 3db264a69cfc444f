/*
 * Binds the provider rate search filter to JSON and converts it to and from ProviderRateFind.
 * Several JSON names differ from the domain names. ProviderSequenceNumber,
 * SkillLevelSequenceNumber, ServiceSequenceNumber, ProductCode and CustomerType map to ProvSeqNum,
 * SkillSeqNum, ServiceSeqNum, PrCode and JobType, and both the copying constructor and GetModel
 * must keep that pairing. The nullable ids mean no condition when null, while the five flags are
 * plain bool and default to false.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class ProviderRateFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// Only Stores is set explicitly; the nullable ids and strings stay null and the flags stay
        /// false by their type defaults.
        /// </summary>
        [JsonConstructor]
        private ProviderRateFindJsonModel()
        {
            Stores = null;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so a null providerRateFind yields those
        /// defaults.
        /// </summary>
        private ProviderRateFindJsonModel(ProviderRateFind providerRateFind)
            : this()
        {
            if (providerRateFind != null)
            {
                Stores = providerRateFind.Stores;
                ProviderSequenceNumber = providerRateFind.ProvSeqNum;
                SkillLevelSequenceNumber = providerRateFind.SkillSeqNum;
                ServiceSequenceNumber = providerRateFind.ServiceSeqNum;
                ProductCode = providerRateFind.PrCode;
                // CustomerType takes its value from JobType, a renaming that GetModel reverses.
                CustomerType = providerRateFind.JobType;
                JobCity = providerRateFind.JobCity;
                JobState = providerRateFind.JobState;
                JobZip = providerRateFind.JobZip;
                General = providerRateFind.General;
                Certified = providerRateFind.Certified;
                Union = providerRateFind.Union;
                Active = providerRateFind.Active;
                Exact = providerRateFind.Exact;
            }
        }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public int? ProviderSequenceNumber { get; set; }

        [JsonProperty]
        public int? SkillLevelSequenceNumber { get; set; }

        [JsonProperty]
        public int? ServiceSequenceNumber { get; set; }

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        public int? CustomerType { get; set; }

        [JsonProperty]
        public string JobCity { get; set; }

        [JsonProperty]
        public string JobState { get; set; }

        [JsonProperty]
        public string JobZip { get; set; }

        [JsonProperty]
        public bool General { get; set; }

        [JsonProperty]
        public bool Certified { get; set; }

        [JsonProperty]
        public bool Union { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        public bool Exact { get; set; }

        public ProviderRateFind GetModel()
        {
            return new ProviderRateFind()
            {
                Stores = Stores,
                ProvSeqNum = ProviderSequenceNumber,
                SkillSeqNum = SkillLevelSequenceNumber,
                ServiceSeqNum = ServiceSequenceNumber,
                PrCode = ProductCode,
                JobType = CustomerType,
                JobCity = JobCity,
                JobState = JobState,
                JobZip = JobZip,
                General = General,
                Certified = Certified,
                Union = Union,
                Active = Active,
                Exact = Exact
            };
        }
    }
}
