/*
 * Holds the per-payable results returned for a payable batch. Each LegacyPayableResponse copies
 * the error flag and combined messages from an OperationResponseList and names the payable by
 * supplier and invoice number.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Validation;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy
{
    [JsonObject]
    public class LegacyPayableResponseList
    {
        [JsonConstructor]
        internal LegacyPayableResponseList()
        {
            Responses = new List<LegacyPayableResponse>();
        }
        /// <summary>
        /// The exception is not read; the result is an empty response list.
        /// </summary>
        internal LegacyPayableResponseList(Exception e)
            : this()
        {
        }
        [JsonProperty]
        public List<LegacyPayableResponse> Responses { get; private set; }
    }

    [JsonObject]
    public class LegacyPayableResponse
    {
        #region constructor

        /// <summary>
        /// IsError starts true, so a response built without an operation result reads as an error.
        /// </summary>
        [JsonConstructor]
        public LegacyPayableResponse()
        {
            IsError = true;
            InvoiceNumber = "";
            Supplier = "";
            Message = "";
        }

        public LegacyPayableResponse(OperationResponseList response, Payable payable)
            : this()
        {
            Message = response.AllMessages;
            IsError = response.IsError;

            // Supplier and invoice are copied inside a catch-all, so a null payable or a throwing
            // property leaves them as empty strings while the message and error flag are kept.
            try
            {
                Supplier = payable.Supplier;
                InvoiceNumber = payable.InvoiceNumber;
            }
            catch (Exception) { }
        }

        #endregion

        #region props

        [JsonProperty]
        public bool IsError { get; private set; }
        [JsonProperty]
        public string InvoiceNumber { get; private set; }
        [JsonProperty]
        public string Supplier { get; private set; }
        [JsonProperty]
        public string Message { get; private set; }

        #endregion
    }
}
