/*
 * Pairs a legacy order-save result with a list of AssignResponse items so both serialize as one
 * JSON object. The public constructor keeps the caller's references without checking or copying
 * them. The private JSON constructor starts both at null.
 */
using Zenlavo.Core.Api.Response;
using System.Collections.Generic; 
using Zenlavo.JsonModel.Legacy.Measure;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy.Measure
{
    [JsonObject]
    public class AssignResponseWrapper
    {
        private LegacyOrderSaveResponse _orderSaveResponse;
        private List<AssignResponse> _cutResponses;
        
        [JsonConstructor]
        private AssignResponseWrapper()
        {
            _orderSaveResponse = null;
            _cutResponses = null;
        }

        public AssignResponseWrapper(LegacyOrderSaveResponse  orderSaveResponse,
                                     List<AssignResponse>     cutResponses       )
        {
            this._orderSaveResponse = orderSaveResponse;
            this._cutResponses      = cutResponses;
        }




        /// <summary>
        /// Either property may be null, whether it was passed in that way or left unset by
        /// deserialization.
        /// </summary>
        [JsonProperty]  public LegacyOrderSaveResponse OrderSaveResponse { get { return _orderSaveResponse; } }
        [JsonProperty]  public List<AssignResponse>    CutResponses      { get { return _cutResponses;      } }
        
    }
}
