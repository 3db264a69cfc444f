/*
 * Pairs the two payables of a void, VoidAP and NegativeAP, each converted through the
 * PayableJsonModel(Payable) constructor; the parameterless constructor leaves both null.
 */
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class VoidedPayableJsonModel
    {
        [JsonProperty]
        public PayableJsonModel VoidAP { set; get; }

        [JsonProperty] //Negative AP
        public PayableJsonModel NegativeAP { set; get; }
        
        public VoidedPayableJsonModel()
        {
            VoidAP = null;
            NegativeAP = null;
        }

        public VoidedPayableJsonModel(Zenlavo.BusinessLogic.Accounting.VoidedPayable inVP)
        {            
            VoidAP = new PayableJsonModel(inVP.VoidAP);
            NegativeAP = new PayableJsonModel(inVP.NegativeAP);
        }
    }
}
