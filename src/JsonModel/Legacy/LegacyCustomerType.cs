/*
 * Wraps job types as simple SeqNum and Name pairs for JSON output, converting single items or a
 * whole list.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Legacy
{
    [JsonObject]
    public class LegacyCustomerType
    {
        [JsonConstructor] private LegacyCustomerType()
        {
            SeqNum = 0;
            Name = "";
        }

        public LegacyCustomerType(JobType jobType) : this()
        {
            // A null job type leaves SeqNum 0 and an empty name.
            if (jobType != null)
            {
                SeqNum = jobType.JobTypeId;
                Name = jobType.JobTypeFullName;
            }
        }

        [JsonProperty] public int SeqNum { get; private set; }
        [JsonProperty] public string Name { get; private set; }

        public static List<LegacyCustomerType> ToJsonModel(List<JobType> jobTypes)
        {
            List<LegacyCustomerType> legacyCustomers = new List<LegacyCustomerType>();

            // A null input list yields an empty list rather than null.
            if (jobTypes != null)
            {
                foreach (JobType jobType in jobTypes)
                {
                    legacyCustomers.Add(new LegacyCustomerType(jobType));
                }
            }

            return legacyCustomers;
        }
    }
}
