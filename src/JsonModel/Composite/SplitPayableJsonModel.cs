using Newtonsoft.Json;
using Zenlavo.Model.Composite;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>Defines a JSON model for a payable split into an original and a new payable</summary>
    [JsonObject]
    public class SplitPayableJsonModel
    {
        /// <summary>
        /// Newtonsoft fills these parameters by matching the JSON names OriginalPayable and
        /// NewPayable, then each is wrapped in a PayableJsonModel.
        /// </summary>
        [JsonConstructor]
        public SplitPayableJsonModel(Payable originalPayable, Payable newPayable)
        {
            this.OriginalPayable = new PayableJsonModel(originalPayable);
            this.NewPayable = new PayableJsonModel(newPayable);
        }

        /// <summary>
        /// The properties are private, but JsonProperty still makes Newtonsoft write them.
        /// </summary>
        [JsonProperty]
        private PayableJsonModel OriginalPayable { get; set; }

        [JsonProperty]
        private PayableJsonModel NewPayable { get; set; }
    }

}
