/*
 * Converts domain records for line groups, ad sources, areas and counties into flat shapes that
 * Newtonsoft.Json serializes. Each type has a private parameterless constructor, marked for
 * Json.NET, that sets defaults. A public constructor chains to it and then copies fields from a
 * domain object, keeping the defaults when that object is null. A static ToJsonModel on each type
 * maps a list element by element and returns an empty list for a null input. A null element inside
 * the list becomes a default-valued model rather than being skipped.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Services;
using System.Web;

namespace Zenlavo.JsonModel.Legacy
{
    [JsonObject]
    public class LegacyLineGroupJsonModel
    {
        /// <summary>
        /// Json.NET uses this on deserialization, and the public constructor chains to it, so every
        /// property starts non-null: zero, empty strings, false and an empty code list.
        /// </summary>
        [JsonConstructor]
        private LegacyLineGroupJsonModel()
        {
            this.SeqNum = 0;
            this.GroupNumber = 0;
            this.Description = "";
            this.Color = "";
            this.Active = false;
            this.ProductCodes = new List<string>();
        }
        public LegacyLineGroupJsonModel(Model.Common.LineGroup lineGroup) : this()
        {
            if (lineGroup != null)
            {
                this.SeqNum = lineGroup.SeqNum;
                this.GroupNumber = lineGroup.GroupNo;
                this.Description = lineGroup.Description;
                // The domain stores the color as an int, and ColorHelper turns it into a hex
                // string; the exact text format comes from that helper.
                this.Color = ColorHelper.IntToHexString(lineGroup.Color);
                // The flag is inverted, so Inactive true gives Active false.
                this.Active = !lineGroup.Inactive;
                // An empty or null Pr_Codes string leaves the code list empty.
                if (!string.IsNullOrEmpty(lineGroup.Pr_Codes))
                {
                    // Codes are comma-separated and each piece is trimmed, so "A1, B2 ,C3" yields
                    // A1, B2 and C3. Empty pieces from ",," or a trailing comma are kept as empty
                    // strings.
                    foreach (string prodCode in lineGroup.Pr_Codes.Split(','))
                    {
                        this.ProductCodes.Add(prodCode.Trim());
                    }
                }
            }
        }
        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public int GroupNumber { get; private set; }
        [JsonProperty]
        public string Description { get; private set; }
        [JsonProperty]
        public string Color { get; private set; }
        [JsonProperty]
        public bool Active { get; private set; }
        [JsonProperty]
        public List<string> ProductCodes { get; private set; }
        /// <summary>
        /// A null list gives an empty result, and a null element gives a model with default values.
        /// </summary>
        public static List<LegacyLineGroupJsonModel> ToJsonModel(List<Model.Common.LineGroup> lineGroups)
        {
            List<LegacyLineGroupJsonModel> result = new List<LegacyLineGroupJsonModel>();
            if(lineGroups != null)
            {
                foreach(Model.Common.LineGroup lineGroup in lineGroups)
                {
                    result.Add(new LegacyLineGroupJsonModel(lineGroup));
                }
            }
            return result;
        }
    }
    public class LegacyAdSource
    {
        [JsonConstructor]
        private LegacyAdSource()
        {
            this.SeqNum = 0;
            this.Name = "";
        }
        public LegacyAdSource(Model.Common.AdSource adSource) : this()
        {
            if (adSource != null)
            {
                this.SeqNum = adSource.SeqNum;
                // The JSON Name is taken from the domain Source field.
                this.Name = adSource.Source;
            }
        }
        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public string Name { get; private set; }
        public static List<LegacyAdSource> ToJsonModel(List<Model.Common.AdSource> adSources)
        {
            List<LegacyAdSource> result = new List<LegacyAdSource>();
            if(adSources != null)
            {
                foreach(Model.Common.AdSource adSource in adSources)
                {
                    result.Add(new LegacyAdSource(adSource));
                }
            }
            return result;
        }
    }
    [JsonObject]
    public class LegacyArea
    {
        [JsonConstructor]
        private LegacyArea()
        {
            this.SeqNum = 0;
            this.Name = "";
        }
        public LegacyArea(Model.Common.Area area) : this()
        {
            if (area != null)
            {
                this.SeqNum = area.SeqNum;
                // The JSON Name is taken from the area Description.
                this.Name = area.Description;
            }
        }
        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public string Name { get; private set; }
        public static List<LegacyArea> ToJsonModel(List<Model.Common.Area> areas)
        {
            List<LegacyArea> result = new List<LegacyArea>();
            // A null or empty list gives an empty result.
            if(areas != null && areas.Count > 0)
            {
                foreach (Model.Common.Area area in areas)
                {
                    result.Add(new LegacyArea(area));
                }
            }
            return result;
        }
    }
    [JsonObject]
    public class LegacyCity
    {
        [JsonConstructor]
        private LegacyCity()
        {
            this.SeqNum = 0;
            this.State = "";
            this.County = "";
            this.Name = "";
            this.Zip = "";
            this.TaxMethod = Model.Flags.TaxMethod.SalesTax;
        }
        /// <summary>
        /// One city entry is built from a County record, with the city name from Job_City. When
        /// county is null, every field keeps its default and TaxMethod stays SalesTax.
        /// </summary>
        public LegacyCity(Model.Common.County county) : this()
        {
            if(county != null)
            {
                this.SeqNum = county.SeqNum;
                this.State = county.Job_State;
                this.County = county.Job_County;
                this.Name = county.Job_City;
                this.Zip = county.ZipCode;
                this.TaxMethod = county.TaxMethodFlag;
            }
        }
        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public string State { get; private set; }
        [JsonProperty]
        public string County { get; private set; }
        [JsonProperty]
        public string Name { get; private set; }
        [JsonProperty]
        public string Zip { get; private set; }
        /// <summary>
        /// TaxMethod is written through ZenlavoEnumConverter, which gets SalesTax as its argument,
        /// the same value as the constructor default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.TaxMethod.SalesTax)]
        public Model.Flags.TaxMethod TaxMethod { get; private set; }
        public static List<LegacyCity> ToJsonModel(List<Model.Common.County> countys)
        {
            List<LegacyCity> result = new List<LegacyCity>();
            if(countys != null)
            {
                foreach(Model.Common.County county in countys)
                {
                    result.Add(new LegacyCity(county));
                }
            }
            return result;
        }
    }
}
