/*
 * JSON filter holding a single Seqnum that converts to and from a StateTaxRateFind.
 */
namespace Zenlavo.JsonModel.Find
{
    using Newtonsoft.Json;
    using Zenlavo.Model.Find;

    [JsonObject]
    public class StateTaxRateFindJsonModel : AbstractFindFilterJsonModel
    {
        [JsonProperty()]
        public int Seqnum { get; set; }

        /// <summary>
        /// sf must be non-null, because its Seqnum is read directly.
        /// </summary>
        public StateTaxRateFindJsonModel(StateTaxRateFind sf) 
        {
            Seqnum = sf.Seqnum;
        }

        [JsonConstructorAttribute]
        public StateTaxRateFindJsonModel() 
        {
            Seqnum = 0;
        }

        public StateTaxRateFind GetModel()
        {
            return new StateTaxRateFind()
            {
                Seqnum = Seqnum
            };
        }
    }
}
