using Newtonsoft.Json;
using NLog;

namespace Zenlavo.Http.Rest
{
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// Rest Request Class
    /// </summary>
    public class RestRequest
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(RestRequest).FullName);

        #region Constants and Fields

        /// <summary>
        /// Holds the http method of the request.
        /// </summary>
        private HttpMethod _method;

        /// <summary>
        /// Holds the URL of the request.
        /// </summary>
        private string _url;

        /// <summary>
        /// Holds extra headers (name, value).
        /// </summary>
        private Dictionary<string, string> _extraHeaders;

        /// <summary>
        /// Holds content type of the data.
        /// </summary>
        private string _contentType;

        /// <summary>
        /// Holds the data type accepted of the response.
        /// </summary>
        private string _accept;

        /// <summary>
        /// Holds the data set.
        /// </summary>
        private object _data;

        /// <summary>
        /// Holds the flag that indicated the Data has been pre-serialized and dont call the Json.
        /// </summary>
        private bool _bodyIsSerialized;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        private RestRequest()
        {
            // Null is valid
            _method = HttpMethod.GET;
            _url = null;
            _extraHeaders = new Dictionary<string, string>();

            // Default, can be changed at time of sending
            _data = "";
            _contentType = "text/json";
            _accept = "text/json";
            _bodyIsSerialized = false;
        }

        /// <summary>
        /// Constructs a new Rest Request
        /// </summary>
        /// <param name="url">
        /// The url.
        /// </param>
        public RestRequest(string url)
            : this()
        {
            _url = url;
        }

        /// <summary>
        /// Constructs a new Rest Request
        /// </summary>
        /// <param name="method">
        /// The HTTP Method.
        /// </param>
        /// <param name="url">
        /// The Url.
        /// </param>
        public RestRequest(HttpMethod method, string url)
            : this(url)
        {
            _method = method;
        }

        /// <summary>
        /// Constructs a new Rest Request
        /// </summary>
        /// <param name="method">
        /// The HTTP Method.
        /// </param>
        /// <param name="url">
        /// The Url.
        /// </param>
        /// <param name="data">
        /// The Data.
        /// </param>
        /// <param name="bodyIsSerialized">
        /// True if the body is a serialized object vs an Object
        /// to be serialized by the JSON interface.
        /// </param>
        public RestRequest(HttpMethod method, string url, object data, bool bodyIsSerialized)
            : this(method, url)
        {
            _data = data;
            _bodyIsSerialized = bodyIsSerialized;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets content type of the body.
        /// </summary>
        public string ContentType
        {
            get
            {
                return _contentType;
            }

            set
            {
                _contentType = value;
            }
        }

        /// <summary>
        /// Gets or sets content type of the response.
        /// </summary>
        public string Accept
        {
            get
            {
                return _accept;
            }

            set
            {
                _accept = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a value indicating whether the Data contained in the request has already been serialized ready to be sent over the Interent, or whether it needs to be serialized on the fly.
        /// </summary>
        public bool BodyIsSerialized
        {
            get
            {
                return _bodyIsSerialized;
            }

            set
            {
                _bodyIsSerialized = value;
            }
        }

        /// <summary>
        /// Gets or sets the data to be sent to the server.
        /// </summary>
        public object Data
        {
            get
            {
                return _data;
            }

            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// Gets or sets the addition headers on the request.
        /// </summary>
        public Dictionary<string, string> ExtraHeaders
        {
            get
            {
                return _extraHeaders;
            }

            set
            {
                _extraHeaders = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Builds the necessary connection then sends the information to the server.
        /// </summary>
        /// <param name="authenticationString">
        /// Optional Custom authentication string can be passed in here.
        /// </param>
        /// <returns>
        /// The response from the server.
        /// </returns>
        public RestResponse Send(string authenticationString)
        {
            RestResponse result = null;
            try
            {
                HttpWebRequest request = BuildRequest(authenticationString);
                try
                {
                    using (var response = request.GetResponse() as HttpWebResponse)
                    {
                        result = new RestResponse(response);
                    }
                } // try
                catch (WebException webEx)
                {
                    LOG.Error(webEx, "WebException in request");

                    // The response on the WebException is null for timeouts and connection
                    // failures. RestResponse handles null by keeping its defaults.
                    using (HttpWebResponse response = webEx.Response as HttpWebResponse)
                    {
                        result = new RestResponse(response);
                    }
                }
            }
            catch (System.Exception e)
            {
                LOG.Error(e, "General exception in request");
                result = new RestResponse(e);
            }

            return result;
        }

        /// <summary>
        /// Builds the necessary connection then sends the information to the server asynchronously.
        /// </summary>
        /// <param name="authenticationString">
        /// Optional Custom authentication string can be passed in here.
        /// </param>
        /// <returns>
        /// The response from the server.
        /// </returns>
        public async Task<RestResponse> SendAsync(string authenticationString)
        {
            RestResponse result = null;
            try
            {
                HttpWebRequest request = BuildRequest(authenticationString);
                try
                {
                    using (var response = (await request.GetResponseAsync()) as HttpWebResponse)
                    {
                        result = new RestResponse(response);
                    }
                } // try
                catch (WebException webEx)
                {
                    LOG.Error(webEx, "WebException in request");

                    using (HttpWebResponse response = webEx.Response as HttpWebResponse)
                    {
                        result = new RestResponse(response);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LOG.Error(ex, "General exception in request");
                result = new RestResponse(ex);
            }

            return result;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the http web request from this object.
        /// </summary>
        /// <param name="authenticationString">
        /// Optional Custom authentication string can be passed in here.
        /// </param>
        /// <returns>
        /// An http web request that can be sent with all parameters set.
        /// </returns>
        private HttpWebRequest BuildRequest(
            string authenticationString)
        {
            var request = WebRequest.Create(_url) as HttpWebRequest;
            request.ContentType = _contentType;
            if (authenticationString != null)
            {
                request.Headers["Authorization"] = authenticationString;
                // PreAuthenticate has the header sent with the first request instead of waiting
                // for a challenge.
                request.PreAuthenticate = true;
            }

            // extras.
            foreach (var header in _extraHeaders)
            {
                request.Headers.Add(header.Key, header.Value);
            }

            request.Method = _method.AsString();
            request.Accept = _accept;

            // Always do this, so they are in sync
            request.ContentLength = 0;

            byte[] buffer = null;
            // When the body is pre-serialized, only a string or a byte array is accepted. Any
            // other type leaves temp null, and then the GetBytes call below throws.
            if (_method.AllowsBody() && _data != null)
            {
                string temp = null;
                if (_bodyIsSerialized)
                {
                    if (_data is string)
                    {
                        temp = (string)_data;
                    }
                    else if (_data is byte[])
                    {
                        buffer = (byte[])_data;
                    }
                }
                else
                {
                    // Objects that are not pre-serialized are sent as JSON, so a string body is
                    // sent as a quoted JSON string.
                    temp = JsonConvert.SerializeObject(_data);
                }

                // serialize the request
                if (buffer == null)
                {
                    buffer = Encoding.UTF8.GetBytes(temp);
                }

                // ContentLength must equal the bytes written. For example, "é" is one character
                // but two UTF-8 bytes.
                request.ContentLength = buffer.Length;

                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(buffer, 0, buffer.Length);
                }
            }

            return request;
        }

        #endregion
    }
}
