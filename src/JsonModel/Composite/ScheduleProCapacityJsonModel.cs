/*
 * Carries one capacity row, a crew, depot, material and install date with available and used
 * quantities and percentages, between ScheduleProCapacity and JSON. The copying constructor and
 * GenerateModel move the same eight values in opposite directions, and GenerateModel builds a
 * fresh object with no stored lookup. The two ShouldSerialize methods follow Json.NET's naming
 * convention, so blank crew and depot names are left out of the output.
 */
using Newtonsoft.Json;
using Zenlavo.Model.BusinessLogic.SchedulePro;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class ScheduleProCapacityJsonModel
    {
        [JsonProperty]
        public string CrewName { get; set; }

        [JsonProperty]
        public string DepotName { get; set; }

        [JsonProperty]
        public string MaterialType { get; set; }

        [JsonProperty]
        public Date InstallDate { get; set; }

        [JsonProperty]
        public double QuantityAvailable { get; set; }

        [JsonProperty]
        public double PercentAvailable { get; set; }

        [JsonProperty]
        public double QuantityUsed { get; set; }

        [JsonProperty]
        public double PercentUsed { get; set; }

        /// <summary>
        /// Internal but marked JsonConstructor, which lets Json.NET use it; properties absent from
        /// the JSON keep these defaults.
        /// </summary>
        [JsonConstructor]
        internal ScheduleProCapacityJsonModel()
        {
            CrewName = null;
            DepotName = null;
            MaterialType = null;
            InstallDate = null;
            QuantityAvailable = 0;
            PercentAvailable = 0;
            QuantityUsed = 0;
            PercentUsed = 0;
        }

        public ScheduleProCapacityJsonModel(ScheduleProCapacity inCapacity)
        : this()
        {
            if (inCapacity != null)
            {
                CrewName = inCapacity.CrewName;
                DepotName = inCapacity.DepotName;
                MaterialType = inCapacity.MaterialType;
                InstallDate = inCapacity.InstallDate;
                QuantityAvailable = inCapacity.QuantityAvailable;
                PercentAvailable = inCapacity.PercentAvailable;
                QuantityUsed = inCapacity.QuantityUsed;
                PercentUsed = inCapacity.PercentUsed;
            }
        }

        public ScheduleProCapacity GenerateModel()
        {
            return new ScheduleProCapacity()
            {
                CrewName = CrewName,
                DepotName = DepotName,
                MaterialType = MaterialType,
                InstallDate = InstallDate,
                QuantityAvailable = QuantityAvailable,
                PercentAvailable = PercentAvailable,
                QuantityUsed = QuantityUsed,
                PercentUsed = PercentUsed
            };
        }

        /// <summary>
        /// Null, empty or whitespace names are omitted; when read back, the missing property stays
        /// null from the constructor, so a whitespace-only name returns as null.
        /// </summary>
        public bool ShouldSerializeCrewName() { return !string.IsNullOrWhiteSpace(CrewName); }
        public bool ShouldSerializeDepotName() { return !string.IsNullOrWhiteSpace(DepotName); }
    }
}
