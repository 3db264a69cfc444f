namespace Zenlavo.Http.Rest
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;

    /// <summary>
    /// The rest response.
    /// </summary>
    public class RestResponse
    {
        #region Constants and Fields

        /// <summary>
        /// Holds the status code.
        /// </summary>
        private HttpStatusCode _statusCode;

        /// <summary>
        /// Holds the headers. (name/value)s
        /// </summary>
        private Dictionary<string, string> _headers;

        /// <summary>
        /// Holds the cookies on the response. Name / Value
        /// </summary>
        private Dictionary<string, Cookie> _cookies;

        /// <summary>
        /// Holds the body of the response
        /// </summary>
        private string _content;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructs a new Rest Response.
        /// </summary>
        private RestResponse()
        {
            // default to service unavailable.
            _statusCode = HttpStatusCode.ServiceUnavailable;
            _headers = new Dictionary<string, string>();
            _cookies = new Dictionary<string, Cookie>();
            _content = "";
        }

        /// <summary>
        /// Constructs a new Rest Response from an open web response.
        /// </summary>
        /// <param name="webResponse">
        /// The web Response.
        /// </param>
        public RestResponse(HttpWebResponse webResponse)
            : this()
        {
            try
            {
                // some time out errors generate no webresponse, just handle the exception.
                if (webResponse != null)
                {
                    _statusCode = webResponse.StatusCode;
                    using (var reader = new StreamReader(webResponse.GetResponseStream()))
                    {
                        _content = reader.ReadToEnd();
                    }

                    foreach (var key in webResponse.Headers.AllKeys)
                    {
                        // A repeated header name from the response throws on Add, and the catch
                        // then clears the headers.
                        _headers.Add(key, webResponse.Headers[key]);
                    }

                    foreach (Cookie cookie in webResponse.Cookies)
                    {
                        // A later cookie with the same name replaces the earlier one.
                        _cookies[cookie.Name] = cookie;
                    }
                }
            }
            catch (Exception)
            {
                _statusCode = HttpStatusCode.ServiceUnavailable;
                _headers = new Dictionary<string, string>();
                _cookies = new Dictionary<string, Cookie>();
                _content = "";
            }
        }

        /// <summary>
        /// Constructs a new Rest Response from an exception.
        /// </summary>
        /// <param name="exception">
        /// The exception.
        /// </param>
        internal RestResponse(Exception exception)
            : this()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets StatusCode.
        /// </summary>
        public HttpStatusCode StatusCode
        {
            get
            {
                return _statusCode;
            }
        }

        /// <summary>
        /// Gets Header.
        /// </summary>
        public Dictionary<string, string> Header
        {
            get
            {
                return _headers;
            }
        }

        /// <summary>
        /// Gets Cookies.
        /// </summary>
        public Dictionary<string, Cookie> Cookies
        {
            get
            {
                return _cookies;
            }
        }

        /// <summary>
        /// Gets the Content.
        /// </summary>
        public string Content
        {
            get
            {
                return _content;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// To String, for debugger purposes
        /// </summary>
        /// <returns>
        /// The string.
        /// </returns>
        public override string ToString()
        {
            return _statusCode.ToString();
        }

        #endregion
    }
}
