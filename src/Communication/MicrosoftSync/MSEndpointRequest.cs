/*
 * Wraps one authenticated Microsoft Graph call around RestRequest. The constructor fixes the
 * method, URL, body and bearer header. Callers may then adjust ExtraHeaders, ContentType, Accept
 * and FullOData before Send builds and sends the request. Send never throws: any exception is
 * logged and null is returned, and MicrosoftResponse.Create turns that null into an error
 * response.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Http.Rest;

namespace Zenlavo.Communication.MicrosoftSync
{
    public class MSEndpointRequest
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(MSEndpointRequest).FullName);

        private Zenlavo.Http.Rest.HttpMethod _method;
        private string _url;

        private string _authenticationString;

        private Dictionary<string, string> _extraHeaders;

        string _contentType;
        string _accept;
        bool _fullOdata;

        private object _body;
        private bool _bodyIsSerialized;

        private MSEndpointRequest()
        {
            _method = Zenlavo.Http.Rest.HttpMethod.GET;
            _url = "";

            _authenticationString = "";

            _extraHeaders = new Dictionary<string, string>();

            _contentType = null;
            _accept = null;
            _fullOdata = false;

            _body = null;
            _bodyIsSerialized = false;
        }

        public MSEndpointRequest( MSOauthToken authenticationResult, HttpMethod method, string url,
            object body, bool bodyIsSerialized ) : this()
        {
            _method = method;
            _url = url;

            // The token and its AuthenticationResult must be non-null here. The access token is
            // copied into the header text once, so replacing the token object's result later does
            // not change this request.
            _authenticationString = "Bearer " + authenticationResult.AuthenticationResult.AccessToken;

            _body = body;
            _bodyIsSerialized = bodyIsSerialized;
        }

        public Dictionary<string, string> ExtraHeaders { get { return _extraHeaders; } }

        public string ContentType { get { return _contentType; } set { _contentType = value; } }

        public string Accept { get { return _accept; } set { _accept = value; } }

        public bool FullOData { get { return _fullOdata; } set { _fullOdata = value; } }

        public RestResponse Send()
        {
            RestResponse v_return = null;

            try
            {
                RestRequest request = new RestRequest( _method, _url, _body, _bodyIsSerialized );

                request.Accept = "application/json";
                // Defaults are set first so that the caller's ContentType and Accept, when set,
                // overwrite them below; FullOData picks odata.metadata=full, otherwise minimal.
                request.ContentType = "application/json;odata.metadata=" + ( _fullOdata ? "full" : "minimal" );

                // Asks Graph to express dates in this machine's time zone id, for example Eastern
                // Standard Time on Windows.
                request.ExtraHeaders.Add( "Prefer", "outlook.timezone=\"" + System.TimeZoneInfo.Local.Id + "\"" );
                
                if( _contentType != null ) 
                {
                    request.ContentType = _contentType;
                }

                if ( _accept != null )
                {
                    request.Accept = _accept;
                }

                foreach( KeyValuePair<string,string> extraHeader in _extraHeaders )
                {
                    // A header already present is extended, not replaced: a caller's Prefer of
                    // odata.maxpagesize=50 becomes outlook.timezone="…", odata.maxpagesize=50, so
                    // the time-zone preference is kept.
                    if ( request.ExtraHeaders.ContainsKey( extraHeader.Key ) )
                    {
                        request.ExtraHeaders[ extraHeader.Key ] = request.ExtraHeaders[ extraHeader.Key ] + ", " + extraHeader.Value;
                    }
                    else
                    {
                        request.ExtraHeaders.Add( extraHeader.Key, extraHeader.Value );
                    }
                }

                v_return = request.Send( _authenticationString );
            }
            catch( Exception ex )
            {
                LOG.Error( ex, "Error sending request" );
                v_return = null;
            }
            return v_return;
        }
    }
}
