/*
 * Binds the production-log filter, an action list plus a date range, to JSON and builds a
 * ProdLogFind from it.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class ProdLogFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// Starts with an empty action list and a default ValueRange instead of nulls.
        /// </summary>
        [JsonConstructor]
        private ProdLogFindJsonModel()
        {
            ActionList = new List<ProdLogActFlag>();
            DateRange = new ValueRange<Date>();
        }

        /// <summary>
        /// A null prodlogFind keeps those defaults; otherwise both members are taken from it.
        /// </summary>
        private ProdLogFindJsonModel(ProdLogFind prodlogFind)
            : this()
        {
            if (prodlogFind != null)
            {
                ActionList = prodlogFind.ActionList;
                DateRange = prodlogFind.DateRange;
            }
        }

        [JsonProperty]
        public List<ProdLogActFlag> ActionList { get; set; }

        [JsonProperty]
        public ValueRange<Date> DateRange { get; set; }

        public ProdLogFind GetModel()
        {
            return new ProdLogFind()
            {
                ActionList = this.ActionList,
                DateRange = this.DateRange
            };
        }
    }
}
