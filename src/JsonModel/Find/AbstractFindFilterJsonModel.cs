/*
 * Base for JSON find-filter models, holding a free-text search string and an integer list that
 * some subclasses copy into their find models.
 */
namespace Zenlavo.JsonModel.Find
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    [JsonObject]
    public abstract class AbstractFindFilterJsonModel
    {
        [JsonConstructorAttribute]
        protected AbstractFindFilterJsonModel()
        {
            this.SmartSearchString = null;
        }

        [JsonProperty()]
        public string SmartSearchString { get; set; }

        [JsonProperty()]
        public List<int> RefreshList { get; set; }
    }
}
