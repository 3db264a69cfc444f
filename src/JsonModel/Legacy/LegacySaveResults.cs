/*
 * Turns the OperationResponseList from a customer insert or update into a JSON result with a
 * status flag, a message and extra data. The flag starts as Fail, and only a response with no
 * error sets Ok. A customer validation result carrying an existing sequence number sets
 * FailRecordExists and copies that number into ExtraData.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy
{
    [JsonObject]
    public class LegacySaveResults
    {
        [JsonConstructor]
        internal LegacySaveResults()
        {
            // A null response keeps these defaults: Fail with an empty message and no extra data.
            SaveResultsFlag = LegacySaveResultFlag.Fail;
            Message = "";
            ExtraData = new Dictionary<string, object>();
        }

        internal LegacySaveResults(bool isInsert, OperationResponseList mor)
            : this()
        {
            if (mor != null)
            {
                // Any error first takes the combined messages; the branches below may change the
                // flag or fill a blank message.
                if (mor.IsError)
                {
                    SaveResultsFlag = LegacySaveResultFlag.Fail;
                    Message = mor.AllMessages;
                }

                // For validation errors only the customer key is checked. Each result overwrites
                // the flag, so the last result decides, and a later existing sequence number
                // replaces an earlier one.
                if (mor.IsValidationError)
                {
                    foreach (KeyValuePair<string, List<ValidationResult>> kvp in mor.Validation.Results)
                    {
                        // When no result uses this key, the flag stays at Fail.
                        if (kvp.Key == "Customer._customer")
                        {
                            foreach (ValidationResult result in kvp.Value)
                            {
                                if (result.Data.ContainsKey("ExistingSeqNum"))
                                {
                                    SaveResultsFlag = LegacySaveResultFlag.FailRecordExists;
                                    // The same value is stored under both the ExistingSeqNum and
                                    // SeqNum keys.
                                    ExtraData["ExistingSeqNum"] = result.Data["ExistingSeqNum"];
                                    ExtraData["SeqNum"] = result.Data["ExistingSeqNum"];
                                }
                                else
                                {
                                    SaveResultsFlag = LegacySaveResultFlag.Fail;
                                }
                            }
                        }
                    }
                }
                else if (mor.IsOperationError)
                {
                    // A fixed message is used only when AllMessages was blank; since Message is
                    // empty here, Trim removes the leading newline and the message is just the
                    // fixed text.
                    if (string.IsNullOrWhiteSpace(Message))
                    {
                        if (isInsert)
                        {
                            Message += (Environment.NewLine + "Could not create new customer (Possible duplicate name, phone number)").Trim();
                        }
                        else
                        {
                            Message += (Environment.NewLine + "Could not update customer").Trim();
                        }
                    }
                }
                else if (!mor.IsError)
                {
                    // Ok is set only in this branch, for a response that is not an error.
                    SaveResultsFlag = LegacySaveResultFlag.Ok;
                    if (isInsert)
                    {
                        Message = "New customer created";
                    }
                    else
                    {
                        Message = "Customer updated";
                    }
                }
            }
        }

        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), LegacySaveResultFlag.Fail)]
        public LegacySaveResultFlag SaveResultsFlag { get; private set; }
        [JsonProperty]
        public string Message { get; private set; }
        [JsonProperty]
        public Dictionary<string, object> ExtraData { get; private set; }

        public override string ToString()
        {
            return Utilities.EnumToString<LegacySaveResultFlag>(SaveResultsFlag);
        }

    }
}
