/*
 * Turns Graph REST responses into typed results. MicrosoftResponse<T> carries the HTTP status plus
 * a value, OData paging links or an ErrorMessage. Its Create method picks how to read the body
 * from the status and from whether T is a list. A null response or any exception becomes an error
 * response, so callers check IsError instead of catching.
 */
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Http.Rest;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Net;

namespace Zenlavo.Communication.MicrosoftSync
{
    /// <summary>
    /// Holds the code and message of a Graph error object; it is also built locally for exceptions
    /// and missing responses, and ToString shows only the code.
    /// </summary>
    [JsonObject]
    public class ErrorMessage
    {
        private string _code;
        private string _message;

        [JsonConstructor]
        private ErrorMessage()
        {
            _code = "";
            _message = "";
        }

        internal ErrorMessage( string code, string message ) : this()
        {
            _code = code;
            _message = message;
        }

        [JsonProperty( "code", NullValueHandling = NullValueHandling.Ignore )]
        public string Code { get { return _code; } private set { _code = value; } }

        [JsonProperty( "message", NullValueHandling = NullValueHandling.Ignore )]
        public string Message { get { return _message; } private set { _message = value; } }

        public override string ToString()
        {
            return _code;
        }
    }

    [JsonObject]
    public class MicrosoftResponse<T> where T : class
    {
        private HttpStatusCode _statusCode;
        private ErrorMessage _error;
        private string _context;
        private string _nextLink;
        private T _value;

        /// <summary>
        /// NotAcceptable stays until Create copies in the real status, so every error built from an
        /// exception or a null response carries it.
        /// </summary>
        private MicrosoftResponse()
        {
            _statusCode = HttpStatusCode.NotAcceptable;
            _error = null;
            _context = null;
            _nextLink = null;
            _value = default(T);
        }

        internal MicrosoftResponse( Exception excepton ) : this()
        {
            _error = new ErrorMessage( "Exception", excepton.Message );
        }

        internal MicrosoftResponse( string code, string message ) : this()
        {
            _error = new ErrorMessage( code, message );
        }

        /// <summary>
        /// Derived only from Error, so it is true for a body holding an error object or for a
        /// locally built error; it is serialized for output but never read back.
        /// </summary>
        [JsonProperty]
        public bool IsError { get { return _error != null; } }

        /// <summary>
        /// The second attribute argument is passed to the ZenlavoEnumConverter constructor.
        /// </summary>
        [JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
        [JsonConverter( typeof( ZenlavoEnumConverter ), HttpStatusCode.NoContent )]
        public HttpStatusCode StatusCode { get { return _statusCode; } internal set { _statusCode = value; } }

        [JsonProperty( PropertyName = "error", NullValueHandling = NullValueHandling.Ignore )]
        public ErrorMessage Error { get { return _error; } private set { _error = value; } }

        [JsonProperty( PropertyName = "@odata.context", NullValueHandling = NullValueHandling.Ignore )]
        public string OdataContext { get { return _context; } private set { _context = value; } }

        [JsonProperty( PropertyName = "@odata.nextLink", NullValueHandling = NullValueHandling.Ignore )]
        public string OdataNextLink { get { return _nextLink; } private set { _nextLink = value; } }

        [JsonProperty( PropertyName = "value", NullValueHandling = NullValueHandling.Ignore )]
        public T Value { get { return _value; } private set { _value = value; } }

        public override string ToString()
        {
            return Utilities.EnumToString<HttpStatusCode>( _statusCode );
        }

        public static MicrosoftResponse<T> Create( RestResponse response, HttpStatusCode okStatusCode )
        {
            MicrosoftResponse<T> v_return = null;

            try
            {
                if ( response != null )
                {
                    if ( response.StatusCode == okStatusCode )
                    {
                        // List results arrive wrapped in an envelope with value and
                        // @odata.nextLink, so the whole body binds to this class; a single entity
                        // is the body itself, so it is wrapped here by hand.
                        if ( typeof( T ).IsGenericType && typeof( T ).GetGenericTypeDefinition() == typeof( List<> ) )
                        {
                            v_return = Newtonsoft.Json.JsonConvert.DeserializeObject<MicrosoftResponse<T>>( response.Content );
                        }
                        else
                        {
                            v_return = new MicrosoftResponse<T>();
                            v_return.Value = Newtonsoft.Json.JsonConvert.DeserializeObject<T>( response.Content );
                        }
                    }
                    else
                    {
                        // Any other status is read as an envelope whose error object fills Error;
                        // a body without one leaves IsError false.
                        v_return = Newtonsoft.Json.JsonConvert.DeserializeObject<MicrosoftResponse<T>>( response.Content );
                    }

                    // The real status overwrites the NotAcceptable default for every response that
                    // reaches this point.
                    v_return.StatusCode = response.StatusCode;
                }
                else
                {
                    v_return = new MicrosoftResponse<T>( "Response Error", "null RestResponseProvided" );
                }
            }
            catch ( Exception ex )
            {
                v_return = new MicrosoftResponse<T>( ex );
            }

            return v_return;
        }
    }
}
