/*
 * Flattens an OperationResponseList, a plain message, or an exception into flags and message
 * strings for JSON output. Each public constructor first runs the private one, which starts with
 * IsNull and the three error flags true and every message empty. The public constructor then
 * overwrites only the fields its case knows about.
 */
using Newtonsoft.Json;
using Zenlavo.Model;
using System;

namespace Zenlavo.JsonModel
{
    [JsonObject]
    public class OperationResponseListJsonModel
    {
        /// <summary>
        /// Json.NET can still fill these private setters when deserializing, because each property
        /// carries JsonProperty.
        /// </summary>
        [JsonProperty]
        public bool IsNull
        {
            get;
            private set;
        }

        [JsonProperty]
        public bool IsError
        {
            get;
            private set;
        }

        [JsonProperty]
        public bool IsValidationError
        {
            get;
            private set;
        }

        [JsonProperty]
        public bool IsModelError
        {
            get;
            private set;
        }

        [JsonProperty]
        public bool IsException
        {
            get;
            private set;
        }

        [JsonProperty]
        public string Messages
        {
            get;
            private set;
        }

        [JsonProperty]
        public string ValidationMessages
        {
            get;
            private set;
        }

        [JsonProperty]
        public string ExceptionMessage
        {
            get;
            private set;
        }


        [JsonConstructor]
        private OperationResponseListJsonModel()
        {
            // Json.NET also uses this constructor, so a JSON document missing a field leaves that
            // field at the value set here.
            this.IsNull = true;

            
            this.IsError = true;
            
            this.IsValidationError = true;
            
            this.IsModelError = true;
            this.IsException = false;

            this.Messages = "";
            this.ValidationMessages = "";
            this.ExceptionMessage = "";
        }


        public OperationResponseListJsonModel(OperationResponseList OperationResponseList) : this()
        {
            if (OperationResponseList != null)
            {
                this.IsNull = false;
                this.IsError = OperationResponseList.IsError;
                this.IsValidationError = OperationResponseList.IsValidationError;
                this.IsModelError = OperationResponseList.IsOperationError;
                this.Messages = OperationResponseList.AllMessages;

                // When Validation is null, ValidationMessages stays the empty string from the
                // private constructor rather than null.
                if (OperationResponseList.Validation != null)
                {
                    this.ValidationMessages = OperationResponseList.Validation.Messages;
                }

                this.IsException = OperationResponseList.IsException;
                this.ExceptionMessage = OperationResponseList.ExceptionMessages;
            }
            else
            {
                // A null input keeps every default, so it reads as an error with IsError,
                // IsValidationError and IsModelError true and all messages empty.
                this.IsNull = true;
            }
        }

        public OperationResponseListJsonModel(bool isError, string message) : this()
        {
            this.IsNull = false;
            this.IsError = isError;
            this.IsValidationError = false;
            // IsModelError follows isError, while IsException and ExceptionMessage keep their
            // defaults of false and empty.
            this.IsModelError = isError;

            this.Messages = message;
        }

        public OperationResponseListJsonModel(Exception exception, string message) : this()
        {
            this.IsNull = false;
            this.IsError = true;
            this.IsValidationError = false;
            this.IsException = true;

            this.Messages = message;
            // IsModelError is not set here and keeps its default of true. A null exception throws
            // NullReferenceException on this line.
            this.ExceptionMessage = exception.Message;
        }
    }
}
