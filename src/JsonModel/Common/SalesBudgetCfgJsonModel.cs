/*
 * Converts a SalesBudgetCfg model to a Newtonsoft.Json object and back, copying the same nine
 * properties in both directions. GenerateModel reuses the stored model found by SEQNUM when the
 * lookup returns one. Equals and GetHashCode also compare SEQNUM alone, so SEQNUM identifies a
 * configuration throughout.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SalesBudgetCfgJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor on deserialization. JSON that omits a property
        /// leaves the default set here, so a missing STARTDATE stays null and both flags stay
        /// false.
        /// </summary>
        [JsonConstructor]
        private SalesBudgetCfgJsonModel()
        {
            SEQNUM = 0;
            DESCRIPTION = "";
            STARTDATE = null;
            INCLUDEJOBTYPES = false;
            DEFAULT = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the defaults first, so a null configuration produces an object with SEQNUM 0,
        /// an empty DESCRIPTION and no STARTDATE.
        /// </summary>
        public SalesBudgetCfgJsonModel(SalesBudgetCfg salesbudgetcfg) : this()
        {

            if (salesbudgetcfg != null)
            {
                SEQNUM = salesbudgetcfg.SEQNUM;
                DESCRIPTION = salesbudgetcfg.DESCRIPTION;
                STARTDATE = salesbudgetcfg.STARTDATE;
                INCLUDEJOBTYPES = salesbudgetcfg.INCLUDEJOBTYPES;
                DEFAULT = salesbudgetcfg.DEFAULT;
                InsertedBy = salesbudgetcfg.InsertedBy;
                InsertedDateTime = salesbudgetcfg.InsertedDateTime;
                LastChangedBy = salesbudgetcfg.LastChangedBy;
                LastChangedDateTime = salesbudgetcfg.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SEQNUM { get; set; }

        [JsonProperty]
        public string DESCRIPTION { get; set; }

        /// <summary>
        /// STARTDATE uses the project's own Date type, so it needs ZenlavoDateConverter to read
        /// and write JSON. Taking the attribute off breaks serialization of this field.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date STARTDATE { get; set; }

        [JsonProperty]
        public bool INCLUDEJOBTYPES { get; set; }

        [JsonProperty]
        public bool DEFAULT { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Returns the stored configuration with these values written over it when Get finds one
        /// for SEQNUM, and a new one otherwise. DEFAULT and INCLUDEJOBTYPES are taken as sent, so a
        /// JSON body that omits them sets both to false on the record.
        /// </summary>
        public SalesBudgetCfg GenerateModel()
        {
            var result = SalesBudgetCfg.Get(SEQNUM) ?? new SalesBudgetCfg();

            result.SEQNUM               = SEQNUM;
            result.DESCRIPTION          = DESCRIPTION;
            result.STARTDATE            = STARTDATE;
            result.INCLUDEJOBTYPES      = INCLUDEJOBTYPES;
            result.DEFAULT              = DEFAULT;
            result.InsertedBy           = InsertedBy;
            result.InsertedDateTime     = InsertedDateTime;
            result.LastChangedBy        = LastChangedBy;
            result.LastChangedDateTime  = LastChangedDateTime;
            return result;
        }

        public override string ToString()
        {
            return "SalesBudgetCfgJsonModel";
        }

        /// <summary>
        /// Equality uses SEQNUM only, so two configurations with the same SEQNUM but different
        /// DESCRIPTION values are equal. GetHashCode matches that rule.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is SalesBudgetCfgJsonModel && ((SalesBudgetCfgJsonModel)obj).SEQNUM == SEQNUM;
        }

        public override int GetHashCode()
        {
            return SEQNUM.GetHashCode();
        }

        /// <summary>
        /// Keeps the input order, and a null list returns an empty list.
        /// </summary>
        public static List<SalesBudgetCfgJsonModel> ToJsonModel(List<SalesBudgetCfg> models)
        {
            List<SalesBudgetCfgJsonModel> result = new List<SalesBudgetCfgJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new SalesBudgetCfgJsonModel(model));
                }
            }
            return result;
        }
    }
}
