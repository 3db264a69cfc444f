/*
 * Base class for API message handlers: it reads request parameters from a parsed query string and
 * a JSON body, then offers protected handler methods, each named with a leading double underscore,
 * that call model and business classes and wrap the outcome in an AbstractMessageHandlerResponse.
 * The parameter helpers give query-string values priority over JSON properties and fall back to a
 * default on any failure. GetQueryParameters builds the QueryParameters object most handlers take,
 * and as a side effect sets the shared DbLogon.Username that several handlers read later. Order,
 * quote, estimate and inventory handlers work through DbLogon.RecordLocking; a lock taken only for
 * one call is released after the work, while a lock supplied by the caller stays held.
 */
using Newtonsoft.Json.Linq;
using NLog;
using Zenlavo.BusinessLogic.Assign;
using Zenlavo.BusinessLogic.BidPro;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Core.Api.CMM;
using Zenlavo.Core.Api.LightWeight;
using Zenlavo.Core.Api.Products;
using Zenlavo.Core.Api.Response;
using Zenlavo.Core.Api.Rest;
using Zenlavo.Core.Api.SchedulePro;
using Zenlavo.Core.Api.SchedulePro.InstallerPro;
using Zenlavo.Database;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.JsonModel.Legacy.Measure;
using Zenlavo.Locking;
using Zenlavo.Model;
using Zenlavo.Model.BusinessLogic.Receiving;
using Zenlavo.Model.BusinessLogic.Receiving.JsonModel;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;
using Zenlavo.Settings.Legacy;
using Zenlavo.SMS;
using Zenlavo.Utility;
using SautinSoft.Document;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Zenlavo.Core.Api
{
    /// <summary>
    /// Holds no instance state: every handler takes its inputs as arguments and reaches data
    /// through static services such as DbLogon, so the protected handlers can be called from
    /// derived classes in any order.
    /// </summary>
    abstract public class AbstractMessageHandler
    {
        /// <summary>
        /// One logger shared by every handler instance; the handler catch blocks log the exception
        /// here before building an exception response.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(AbstractMessageHandler).FullName);

        protected AbstractMessageHandler()
        {
        }

        /// <summary>
        /// Fixed version text that __Version reports together with the service name and handler
        /// type.
        /// </summary>
        public String ApiVersion
        {
            get { return "3.0"; }
        }

        #region PROTECTED METHODS

        /// <summary>
        /// Reports whether the JSON object has a property named by paramName.Name(), matched
        /// ignoring case. A null object or any exception gives false, so callers can probe without
        /// guarding.
        /// </summary>
        protected Boolean HasProperty(ParameterNames paramName, JObject jObject)
        {
            Boolean result = false;
            try
            {
                if (jObject != null)
                {
                    JToken jt;
                    result = jObject.TryGetValue(paramName.Name(), StringComparison.InvariantCultureIgnoreCase, out jt);
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// True as soon as any one of the listed names is present; checking stops at the first hit.
        /// A null object or an empty list gives false.
        /// </summary>
        protected Boolean HasProperty(List<ParameterNames> paramNames, JObject jObject)
        {
            Boolean result = false;

            if (jObject != null)
            {
                foreach (ParameterNames paramName in paramNames)
                {
                    if (this.HasProperty(paramName, jObject))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Looks in the parsed query string first, then in the JSON body, and either source is
        /// enough. A null queryParameters just skips the first check instead of throwing.
        /// </summary>
        protected Boolean HasParameter(ParameterNames paramName, JObject jObject, QueryParameters queryParameters)
        {
            Boolean result = false;

            try
            {
                if ((queryParameters != null && queryParameters.HasParameter(paramName)) || (this.HasProperty(paramName, jObject)))
                {
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// True when any listed name is found in either source, stopping at the first. The loop
        /// only runs when jObject is non-null, so with a null body the result is false even if
        /// queryParameters holds one of the names.
        /// </summary>
        protected Boolean HasParameter(List<ParameterNames> paramNames, JObject jObject, QueryParameters queryParameters)
        {
            Boolean result = false;

            if (jObject != null)
            {
                foreach (ParameterNames paramName in paramNames)
                {
                    if (this.HasParameter(paramName, jObject, queryParameters))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Resolves one parameter with query-string precedence: a value in queryParameters wins
        /// over a JSON property of the same name. The JSON value goes through ToObject&lt;T&gt;, so
        /// a property of the wrong shape, such as text where an int is expected, throws and the
        /// catch returns defaultValue, just as a missing name does.
        /// </summary>
        protected T GetParameter<T>(ParameterNames paramName, JObject jObject, QueryParameters queryParameters, T defaultValue)
        {
            try
            {
                if (queryParameters != null && queryParameters.HasParameter(paramName))
                {
                    return queryParameters.GetParameter<T>(paramName, defaultValue);
                }
                else if (jObject != null && this.HasProperty(paramName, jObject))
                {
                    // The lookup here uses ordinal ignore-case while HasProperty used invariant
                    // ignore-case; both ignore case, so a name found by HasProperty is found again
                    // here for ordinary ASCII parameter names.
                    return jObject.GetValue(paramName.Name(), StringComparison.OrdinalIgnoreCase).ToObject<T>();
                }

                return defaultValue;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Walks the names in the given order and takes the first one found, checking the query
        /// string before the body for each name. For names [A, B], A in the body beats B in the
        /// query string. A conversion failure on the first found name returns defaultValue without
        /// trying later names.
        /// </summary>
        protected T GetParameter<T>(List<ParameterNames> paramNames, JObject jObject, QueryParameters queryParameters, T defaultValue)
        {
            T result = defaultValue;

            try
            {
                foreach (ParameterNames paramName in paramNames)
                {
                    if (queryParameters != null && queryParameters.HasParameter(paramName))
                    {
                        result = queryParameters.GetParameter<T>(paramName, defaultValue);
                        break;
                    }

                    // HasProperty tolerates a null jObject, so with only query parameters this
                    // check is false rather than throwing, and the loop moves on to the next name.
                    if (this.HasProperty(paramName, jObject))
                    {
                        result = jObject.GetValue(paramName.Name(), StringComparison.OrdinalIgnoreCase).ToObject<T>();
                        break;
                    }
                }
            }
            catch (Exception)
            {
                result = defaultValue;
            }

            return result;
        }

        /// <summary>
        /// Copies a JSON property into queryParameters only when the body has it. Because
        /// GetParameter looks in queryParameters first, the value handed to AddParameter comes from
        /// queryParameters when it already holds that name, not from the body. Any failure, a null
        /// queryParameters included, is swallowed and nothing is copied.
        /// </summary>
        protected void CopyToQueryParameters<T>(ParameterNames parameterName, JObject jObject, QueryParameters queryParameters, T defaultValue)
        {
            try
            {
                if (this.HasProperty(parameterName, jObject))
                {
                    T t = GetParameter(parameterName, jObject, queryParameters, defaultValue);
                    queryParameters.AddParameter(parameterName, t);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Copies only the first listed name the body contains, then stops; later names are not
        /// copied even when present. Errors are swallowed as in the single-name form.
        /// </summary>
        protected void CopyToQueryParameters<T>(List<ParameterNames> parameterNames, JObject jObject, QueryParameters queryParameters, T defaultValue)
        {
            try
            {
                foreach (ParameterNames parameterName in parameterNames)
                {
                    if (this.HasProperty(parameterName, jObject))
                    {
                        T t = GetParameter(parameterName, jObject, queryParameters, defaultValue);
                        queryParameters.AddParameter(parameterName, t);
                        break;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Resolves the username, falling back to defaultUsername, and stores it in the shared
        /// DbLogon.Username before loading that user's legacy parameters. Handlers such as
        /// __GetParameters, __GetJobCostValues and the warehouse receivers later read
        /// DbLogon.Username, so this assignment is what ties them to the caller.
        /// </summary>
        protected LegacyUserParameters GetUserParameters(String defaultUsername, JObject jObject, QueryParameters queryParameters)
        {
            String username = this.GetParameter<String>(ParameterNames.USERNAME, jObject, queryParameters, defaultUsername);
            DbLogon.Username = username;

            return LegacyUserParameters.Get(username);
        }

        /// <summary>
        /// Returns null when the body is null, the site user name is absent or empty, or the lookup
        /// throws; otherwise whatever SiteUser.GetUser returns for that name and posEqu.
        /// </summary>
        protected SiteUser GetSiteUser(JObject jObject, QueryParameters queryParameters, PosEqu posEqu)
        {
            SiteUser siteUser = null;

            try
            {
                if (jObject != null)
                {
                    String siteUsername = this.GetParameter<String>(ParameterNames.SITEUSER, jObject, queryParameters, "");

                    if (siteUsername != null && siteUsername.Length > 0)
                    {
                        siteUser = SiteUser.GetUser(siteUsername, posEqu);
                    }
                }
            }
            catch (Exception)
            {
                siteUser = null;
            }

            return siteUser;
        }

        /// <summary>
        /// Returns the crew name from the query string or body, or null when the body is null, the
        /// name is absent, or reading it throws.
        /// </summary>
        protected String GetCrewName(JObject jObject, QueryParameters queryParameters)
        {
            String crewName = null;

            try
            {
                if (jObject != null)
                {
                    return this.GetParameter<String>(ParameterNames.CREWNAME, jObject, queryParameters, null);
                }
            }
            catch (Exception)
            {
                crewName = null;
            }

            return crewName;
        }

        /// <summary>
        /// Builds the QueryParameters that most handlers receive, from the JSON body plus an
        /// optional search text override in queryString. Any exception is logged and an empty
        /// QueryParameters is returned, so callers never get null.
        /// </summary>
        protected QueryParameters GetQueryParameters(String defaultUsername, JObject jObject, String queryString)
        {
            QueryParameters queryParameters = null;

            try
            {
                // REQUEST_URI and REQUEST_HOST are read from the body only, with a null
                // queryParameters since it does not exist yet. When the URI is missing, a fixed
                // default URI keeps the Uri constructor from failing.
                Uri requestUri = new Uri(this.GetParameter<String>(ParameterNames.REQUEST_URI, jObject, null, "http://nouri.com"));
                String requestHost = this.GetParameter<String>(ParameterNames.REQUEST_HOST, jObject, null, null);
                String query = null;

                // Search text precedence: a non-empty queryString argument wins; otherwise QUERY,
                // then SEARCHTERM, then SEARCHVALUE from the body, each read only while the text
                // is still empty. Example: QUERY absent and SEARCHTERM "oak" gives "oak", and
                // SEARCHVALUE is never read.
                if (queryString != null && queryString.Length > 0)
                {
                    query = queryString;
                }
                else
                {
                    query = this.GetParameter<String>(ParameterNames.QUERY, jObject, null, "");

                    if (query == "")
                    {
                        query = this.GetParameter<String>(ParameterNames.SEARCHTERM, jObject, null, "");
                    }

                    if (query == "")
                    {
                        query = this.GetParameter<String>(ParameterNames.SEARCHVALUE, jObject, null, "");
                    }
                }

                // requestUri can never be null here because new Uri either returns an object or
                // throws, so the choice of constructor rests on whether REQUEST_HOST was supplied.
                if (requestUri != null && requestHost != null)
                {
                    queryParameters = new QueryParameters(requestHost, requestUri, query);
                }
                else
                {
                    queryParameters = new QueryParameters(query);
                }

                // Category is set only when supplied; otherwise the value the constructor produced
                // is left untouched.
                String category = this.GetParameter<String>(ParameterNames.CATEGORY, jObject, null, null);

                if (category != null)
                {
                    queryParameters.Category = category;
                }

                // -99 marks an integer setting as not supplied: only another value overwrites
                // Page, ItemsPerPage or MaxQueryRecords. A body value of 2 sets Page to 2, while
                // an absent or non-numeric PAGE reads as -99 and Page keeps its current value.
                int page = this.GetParameter<int>(ParameterNames.PAGE, jObject, null, -99);

                if (page != -99)
                {
                    queryParameters.Page = page;
                }

                // The Boolean flags are read from the body only while still false, so a flag
                // already true from the query string stays true; the body can switch a flag on but
                // never off.
                if (queryParameters.PaginateResposne == false)
                {
                    queryParameters.PaginateResposne = this.GetParameter<Boolean>(ParameterNames.PAGED, jObject, null, false);
                }

                // The page variable is reused as scratch space for the next two integer settings,
                // with the same -99 test.
                page = this.GetParameter<int>(ParameterNames.ITEMS_PER_PAGE, jObject, null, -99);

                if (page != -99)
                {
                    queryParameters.ItemsPerPage = page;
                }

                page = this.GetParameter<int>(ParameterNames.MAX_QUERY_RECORDS, jObject, null, -99);

                if (page != -99)
                {
                    queryParameters.MaxQueryRecords = page;
                }

                if (queryParameters.Zip == false)
                {
                    queryParameters.Zip = this.GetParameter<Boolean>(ParameterNames.ZIP, jObject, null, false);
                }

                if (queryParameters.Lightweight == false)
                {
                    queryParameters.Lightweight = this.GetParameter<Boolean>(ParameterNames.LIGHTWEIGHT, jObject, null, false);
                }

                if (queryParameters.UseMoeProductWithColors == false)
                {
                    queryParameters.UseMoeProductWithColors = this.GetParameter<Boolean>(ParameterNames.USE_MOE_PRODUCTWITHCOLORS, jObject, null, false);
                }

                // go ahead and set the username
                GetUserParameters(defaultUsername, jObject, null);

            }
            catch (Exception exc)
            {
                // If any step above throws, a malformed REQUEST_URI included, the result is an
                // empty QueryParameters and the username step may not have run, leaving
                // DbLogon.Username at its previous value.
                LOG.Error(exc, "failed to created QueryParameters");
                queryParameters = new QueryParameters();
            }

            return queryParameters;
        }

        /// <summary>
        /// Resolves the order type. When the request has IS_QUOTE but no ORDER_TYPE, IS_QUOTE true
        /// gives Quote and false gives OrderWebOrder; in every other case ORDER_TYPE is used,
        /// defaulting to Order. Example: a body of {IS_QUOTE: false} gives OrderWebOrder, while an
        /// empty body gives Order.
        /// </summary>
        protected OrderTypeFlag GetOrderType(JObject jObject, QueryParameters queryParameters)
        {
            OrderTypeFlag result = OrderTypeFlag.Order;

            try
            {
                if (HasParameter(ParameterNames.IS_QUOTE, jObject, queryParameters)
                    &&
                    HasParameter(ParameterNames.ORDER_TYPE, jObject, queryParameters) == false)
                {
                    // Based on whether IS_QUOTE is true or false set the order to be quote or order
                    if (GetParameter<Boolean>(ParameterNames.IS_QUOTE, jObject, queryParameters, false))
                    {
                        result = OrderTypeFlag.Quote;
                    }
                    else
                    {
                        result = OrderTypeFlag.OrderWebOrder;
                    }
                }
                else
                {
                    // Pass the order type from the parameter or passed to method
                    result = GetParameter<OrderTypeFlag>(ParameterNames.ORDER_TYPE, jObject, queryParameters, OrderTypeFlag.Order);
                }
            }
            catch (Exception)
            {
                result = OrderTypeFlag.Order;
            }

            return result;
        }

        /// <summary>
        /// Reads the "__RollBack__" body flag, matched ignoring case; absence, a null body or a
        /// value that is not a Boolean all give false. Being public and static, it can be checked
        /// without a handler instance.
        /// </summary>
        public static Boolean IsRollback(JObject jObject)
        {
            Boolean result = false;

            try
            {
                JToken jt;

                if (jObject != null && jObject.TryGetValue("__RollBack__", StringComparison.InvariantCultureIgnoreCase, out jt))
                {
                    result = jObject.GetValue("__RollBack__", StringComparison.OrdinalIgnoreCase).ToObject<Boolean>();
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        #endregion PROTECTED METHODS

        #region FILE HANDLERS

        /// <summary>
        /// Writes base64 data to a file in the directory DbLogon names, but only for the one file
        /// name accepted below, compared ignoring case; any other name gets a "not permitted"
        /// message. FileMode.Create replaces an existing file and FileShare.None keeps other
        /// handles out while writing. The reply payload is the full path written.
        /// </summary>
        protected AbstractMessageHandlerResponse __WriteFile(String filename, String base64EncodedData)
        {
            try
            {
                if (filename != null && base64EncodedData != null)
                {
                    // NOTE: For now we'll just limit this to a certain number of files
                    if (filename.Equals("ZenlavoDataEndpointSettings.xml", StringComparison.InvariantCultureIgnoreCase))
                    {
                        String filePath = System.IO.Path.Combine(DbLogon.ZenlavoDir, filename);
                        // Decoding happens before the file is opened, so invalid base64 throws
                        // FormatException into the catch without touching an existing file.
                        byte[] data = Convert.FromBase64String(base64EncodedData);

                        using (FileStream fileStream = new FileStream(System.IO.Path.Combine(DbLogon.ZenlavoDir, filename),
                                                                      FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            fileStream.Write(data, 0, data.Length);
                            fileStream.Flush();
                        }

                        return new AbstractMessageHandlerResponse("__WriteFile", false, filePath, null);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__WriteFile", false, "not permitted to write file '" + filename + "'", null);
                    }
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__WriteFile", false, "null filename or file data", null);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // The exception overload of the response is the common failure path across the
                // handlers: log first, then hand the exception back in a response instead of
                // letting it escape.
                return new AbstractMessageHandlerResponse("__WriteFile", e);
            }
        }

        #endregion FILE HANDLERS

        #region SESSION-LIKE HANDLES

        /**
         * Pings the server to ensure we can still communicate with it
         */
        protected AbstractMessageHandlerResponse __Ping(QueryParameters queryParameters)
        {
            // Returns "Ok" without touching the database, so success only shows that the request
            // reached a handler.
            return new AbstractMessageHandlerResponse("__Ping", false, "Ok", queryParameters);
        }

        /**
         * Authenticates username and password
         */
        protected AbstractMessageHandlerResponse __ValidateCredentials(QueryParameters queryParameters, String username,
                                                                       String password, Settings.SupportedApplication supportedApplication)
        {
            try
            {
                // The outcome of SiteUser.AuthenticateUser is the payload; the error flag is false
                // here, and only an exception produces an error response.
                return new AbstractMessageHandlerResponse("__ValidateCredentials", false,
                                                          SiteUser.AuthenticateUser(username, password, supportedApplication),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ValidateCredentials", e);
            }
        }

        /**
         * Gets the version of this api
         */
        protected AbstractMessageHandlerResponse __Version(QueryParameters queryParameters, String serviceName, Type thisType)
        {
            try
            {
                // Combines the caller's serviceName, the fixed ApiVersion and the Type the caller
                // passes in for itself.
                return new AbstractMessageHandlerResponse("__Version", false,
                                                          new LegacyServiceVersionInfo(serviceName, ApiVersion, thisType),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__Version", e);
            }
        }

        protected AbstractMessageHandlerResponse __ServerTime(QueryParameters queryParameters)
        {
            try
            {
                // DateTime.Now is the server's local time, and ToString uses the current culture's
                // format, so the text a client receives depends on server settings.
                return new AbstractMessageHandlerResponse("__ServerTime", false, DateTime.Now.ToString(), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ServerTime", e);
            }
        }

        /**
         * This is an ZENLAVO Central Server function to list windows terminal users 
         */
        protected AbstractMessageHandlerResponse __ListWindowsUsers(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListWindowsUsers", false, WindowsUser.List(), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListWindowsUsers", e);
            }
        }

        #endregion SESSION-LIKE HANDLES

        #region API LOG HANDLERS

        /**
         * Querie the API log for log entries
         */
        protected AbstractMessageHandlerResponse __QueryApiLogEntries(QueryParameters queryParameters, DateTime? startDate, DateTime? endDate)
        {
            // Log querying is not implemented: with a start date the reply is a non-error "Not
            // supported", without one it is an error asking for startdate, and endDate is never
            // read.
            try
            {
                if (startDate.HasValue)
                {
                    return new AbstractMessageHandlerResponse("__QueryApiLogEntries", false, "Not supported", queryParameters);
                }

                return new AbstractMessageHandlerResponse("__QueryApiLogEntries", true, "You must provide startdate parameter", queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryApiLogEntries", e);
            }
        }
        #endregion API LOG HANDLERS

        #region PARAMETER SETTING HANDLERS

        protected AbstractMessageHandlerResponse __GetParameters(QueryParameters queryParameters, String username)
        {
            try
            {
                // A null or empty username falls back to DbLogon.Username, the value
                // GetQueryParameters last stored.
                if (username != null && username.Length > 0)
                {
                    return new AbstractMessageHandlerResponse("__GetParameters", false, LegacyUserParameters.Get(username),
                                                              queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetParameters", false,
                                                              LegacyUserParameters.Get(DbLogon.Username), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetParameters", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetAllParameters(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetAllParameters", false,
                                                          LegacyUserParameters.GetParametersForAllUsers(), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetAllParameters", e);
            }
        }

        /// <summary>
        /// These two settings handlers have no try/catch, so an exception from AbstractSetting
        /// reaches the caller instead of becoming an exception response.
        /// </summary>
        protected AbstractMessageHandlerResponse __GetUserSettings(QueryParameters queryParameters,
            PosEqu posEqu, int apiLoginSeqNum)
        {
            return new AbstractMessageHandlerResponse("__GetUserSettings", false,
                AbstractSetting.GetSettings(posEqu, false, apiLoginSeqNum), queryParameters);
        }

        protected AbstractMessageHandlerResponse __GetGlobalSettings(QueryParameters queryParameters, PosEqu posEqu)
        {
            return new AbstractMessageHandlerResponse("__GetGlobalSettings", false,
                AbstractSetting.GetGlobalSettings(posEqu), queryParameters);
        }

        /**
         * This was included in husk in 13.50 - We can strill post it, but there is no functionality for it built into ZENLAVO any longer
         */
        protected AbstractMessageHandlerResponse __ClearParametersCache(QueryParameters queryParameters)
        {
            return new AbstractMessageHandlerResponse("__ClearParametersCache", false, "OK", queryParameters);
        }

        #endregion PARAMETER SETTING HANDLES

        #region MISC

        protected AbstractMessageHandlerResponse __ListAdSources(QueryParameters queryParameters)
        {
            try
            {
                //return response of (active) ad source records.
                return new AbstractMessageHandlerResponse("__ListAdSources", false, LegacyAdSource.ToJsonModel(AdSource.List(true)), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListAdSources", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListCustomerTypes(QueryParameters queryParameters)
        {
            try
            {
                //return response of (active) job types (aka customer types) records.
                return new AbstractMessageHandlerResponse("__ListCustomerTypes", false, LegacyCustomerType.ToJsonModel(JobType.List(true)), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListCustomerTypes", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListCities(QueryParameters queryParameters)
        {
            try
            {
                // Each County record becomes one LegacyCity, so the list has one entry per
                // County.List() row, in the same order.
                List<LegacyCity> cities = new List<LegacyCity>();

                foreach (County county in County.List())
                {
                    cities.Add(new LegacyCity(county));
                }

                return new AbstractMessageHandlerResponse("__ListCities", false, cities, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListCities", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryCities(QueryParameters queryParameters, SearchBy searchBy, String searchValue)
        {
            try
            {
                List<LegacyCity> cities = new List<LegacyCity>();

                // Same conversion as __ListCities, applied to County.Query with the given search
                // field and value.
                foreach (County county in County.Query(searchBy, searchValue))
                {
                    cities.Add(new LegacyCity(county));
                }

                return new AbstractMessageHandlerResponse("__QueryCities", false, cities, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryCities", e);
            }
        }

        #endregion MISC

        #region CUSTOMER HANDLERS

        protected AbstractMessageHandlerResponse __GetCustomer(QueryParameters queryParameters, int seqNum,
                                                               List<ExtendedDataFlags> extendedDataFlags)
        {
            try
            {
                // A missing customer is not an error: the reply carries a null payload with the
                // error flag false.
                LegacyCustomer customer = null;
                Customer model = Customer.Get(seqNum);

                if (model != null)
                {
                    customer = new LegacyCustomer(new CustomerComposite(model, true), extendedDataFlags, County.GetCountyDct());
                }

                return new AbstractMessageHandlerResponse("__GetCustomer", false, customer, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetCustomer", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryCustomers(QueryParameters queryParameters, List<ExtendedDataFlags> extendedDataFlags)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__QueryCustomers", false,
                                                          LegacyCustomer.Query(queryParameters, extendedDataFlags), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryCustomers", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetBranchesForMain(QueryParameters queryParameters, int mainSeqNum,
                                                                      Boolean activeOnly, List<ExtendedDataFlags> extendedDataFlags)
        {
            try
            {
                List<LegacyCustomer> branches = new List<LegacyCustomer>();
                // The county dictionary is loaded once and shared by every branch conversion
                // rather than fetched per customer.
                Dictionary<string, County> counties = County.GetCountyDct();

                foreach (Customer model in Customer.GetBranchesForMain(mainSeqNum, activeOnly))
                {
                    branches.Add(new LegacyCustomer(new CustomerComposite(model, true), extendedDataFlags, counties));
                }

                return new AbstractMessageHandlerResponse("__QueryCustomers", false, branches, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetBranchesForMain", e);
            }
        }

        /// <summary>
        /// Saves a customer built from the client's JSON model. On an Ok result the reply is a
        /// fresh LegacyCustomer built from the saved composite with the caller's extended-data
        /// flags; any other result returns the LegacySaveResults with the error flag set, and a
        /// null customer is an error.
        /// </summary>
        protected AbstractMessageHandlerResponse __SaveCustomer(QueryParameters queryParameters, LegacyCustomer customer)
        {
            try
            {
                AbstractMessageHandlerResponse response = null;

                if (customer != null)
                {
                    CustomerComposite customerComposite = customer.GetModel();
                    // ExistsInDatabase is captured before Save runs and handed to
                    // LegacySaveResults together with the save outcome.
                    Boolean wasNew = customerComposite.ExistsInDatabase;
                    OperationResponseList operationResponse = customerComposite.Save(false);
                    LegacySaveResults saveResults = new LegacySaveResults(wasNew, operationResponse);

                    // Only the Ok flag counts as success; every other LegacySaveResultFlag value
                    // sends the save results back as an error.
                    if (saveResults.SaveResultsFlag == LegacySaveResultFlag.Ok)
                    {
                        response = new AbstractMessageHandlerResponse("__SaveCustomer", false,
                                                                      new LegacyCustomer(customerComposite,
                                                                                         customer.ExtendedDataFlags, County.GetCountyDct()),
                                                                      queryParameters);
                    }
                    else
                    {
                        response = new AbstractMessageHandlerResponse("__SaveCustomer", true, saveResults, queryParameters);
                    }
                }
                else
                {
                    response = new AbstractMessageHandlerResponse("__SaveCustomer", true, "null customer", queryParameters);
                }

                return response;
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SaveCustomer", e);
            }
        }

        #endregion CUSTOMER HANDLERS

        #region CRM HANDLERS

        protected AbstractMessageHandlerResponse __ListLocations(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListLocations", false, Location.List(), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListLocations", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListPromotions(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListPromotions", false, Promotion.List(), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListPromotions", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListUpTypes(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListUpTypes", false,
                                                          LegacyUpType.ToJsonModel(Zenlavo.Model.Common.CMUPTYPE.List(activeOnly)),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListUpTypes", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetUp(QueryParameters queryParameters, int upId,
                                                         List<ExtendedDataFlags> extendedData)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetUp", false, Up.Get(upId, extendedData), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetUp", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryUps(QueryParameters queryParameters, List<ExtendedDataFlags> extendedData)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__QueryUps", false, Up.Query(queryParameters, extendedData),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryUps", e);
            }
        }

        /// <summary>
        /// Saves an Up, optionally with an order converted from its legacy form and a product list;
        /// a null Up is an error. The Up returned by Save replaces the local one, and a null return
        /// is reported as an error with a null payload.
        /// </summary>
        protected AbstractMessageHandlerResponse __SaveUp(QueryParameters queryParameters, Up up, LegacyOrder order, List<Zenlavo.Core.Api.Products.Product> products)
        {
            try
            {
                if (up != null)
                {
                    Zenlavo.Model.Composite.Order orderModel = null;

                    if (order != null)
                    {
                        // GetModel yields a pair of the order model and its lock entry; only the
                        // model is passed to Up.Save.
                        orderModel = order.GetModel().Item1;
                    }

                    up = up.Save(orderModel, products);

                    return new AbstractMessageHandlerResponse("__SaveUp", (up == null), up, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__SaveUp", true, "null Up provideded", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SaveUp", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListRemarkTypes(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListRemarkTypes", false,
                                                          RemarkType.List(activeOnly), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListRemarkTypes", e);
            }
        }

        /// <summary>
        /// Creates a remark on the record named by orderTrackingTable and seqnum; a null result
        /// from Remark.Create becomes an error reply instead of a null payload.
        /// </summary>
        protected AbstractMessageHandlerResponse __CreateRemark(QueryParameters queryParameters, ViewingRights viewingRights,
                                                                SourceDestinationTable orderTrackingTable, int seqnum, Boolean recurring,
                                                                String remarkType, Boolean active, String remark)
        {
            try
            {
                Remark remarkModel = Remark.Create(viewingRights, orderTrackingTable, seqnum, recurring, remarkType, active, remark);

                if (remarkModel != null)
                {
                    return new AbstractMessageHandlerResponse("__CreateRemark", false, remarkModel, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__CreateRemark", true, "Failed to create remark", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__CreateRemark", e);
            }
        }

        protected AbstractMessageHandlerResponse __UpdateRemark(QueryParameters queryParameters, Remark remark)
        {
            try
            {
                if (remark != null)
                {
                    // Update reports success as a Boolean: true becomes a non-error reply carrying
                    // true, false becomes an error message.
                    if (remark.Update())
                    {
                        return new AbstractMessageHandlerResponse("__UpdateRemark", false, true, queryParameters);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__UpdateRemark", true, "Failed to update remark", queryParameters);
                    }
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__UpdateRemark", true, "null remark provided", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__UpdateRemark", e);
            }
        }

        protected AbstractMessageHandlerResponse __DeleteRemark(QueryParameters queryParameters, int seqnum)
        {
            try
            {
                // The Boolean from DeleteRemark chooses between a true payload and an error
                // message; an unknown seqnum is reported the same way as any other failed delete.
                if (Remark.DeleteRemark(seqnum))
                {
                    return new AbstractMessageHandlerResponse("__DeleteRemark", false, true, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__DeleteRemark", true, "Failed to delete remark", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__DeleteRemark", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListAppointmentTypes(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListAppointmentTypes", false, AppointmentType.List(activeOnly), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListAppointmentTypes", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetAppointment(QueryParameters queryParameters, int appointmentId,
                                                                  List<ExtendedDataFlags> extendedData)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetAppointment", false, Appointment.Get(appointmentId, extendedData),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetAppointment", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetAppointmentsForCustomer(QueryParameters queryParameters,
                                                                              int customerSeqNum, Date dateFrom, Date dateTo,
                                                                              List<ExtendedDataFlags> extendedData)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetAppointmentsForCustomer", false,
                                                          Appointment.GetForCustomer(customerSeqNum, dateFrom, dateTo, extendedData),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetAppointmentsForCustomer", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryAppointments(QueryParameters queryParameters,
                                                                     List<ExtendedDataFlags> extendedData)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__QueryAppointments", false,
                                                          Appointment.Query(queryParameters, extendedData), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryAppointments", e);
            }
        }

        protected AbstractMessageHandlerResponse __SaveAppointment(QueryParameters queryParameters, Appointment appointment)
        {
            try
            {
                // The appointment returned by Save replaces the input, and a null return marks the
                // reply as an error with a null payload.
                if (appointment != null)
                {
                    appointment = appointment.Save();

                    return new AbstractMessageHandlerResponse("__SaveAppointment", (appointment == null), appointment, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__SaveAppointment", true, "null appointment provideded", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SaveAppointment", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListTaskTypes(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListTaskTypes", false, TaskType.List(activeOnly), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListTaskTypes", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetTask(QueryParameters queryParameters, int taskId,
                                                           List<ExtendedDataFlags> extendedData)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetTask", false, Task.Get(taskId, extendedData), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetTask", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetTasksForCustomer(QueryParameters queryParameters,
                                                                       int customerSeqNum, Date dateFrom, Date dateTo,
                                                                       List<ExtendedDataFlags> extendedData)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetTasksForCustomer", false,
                                                          Task.GetForCustomer(customerSeqNum, dateFrom, dateTo, extendedData),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetTasksForCustomer", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryTasks(QueryParameters queryParameters,
                                                              List<ExtendedDataFlags> extendedData)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__QueryTasks", false, Task.Query(queryParameters, extendedData),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryTasks", e);
            }
        }

        protected AbstractMessageHandlerResponse __SaveTask(QueryParameters queryParameters, Task task)
        {
            try
            {
                if (task != null)
                {
                    // Same pattern as __SaveAppointment: the returned task replaces the input and
                    // a null return is the error signal.
                    task = task.Save();

                    return new AbstractMessageHandlerResponse("__SaveTask", (task == null), task, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__SaveTask", true, "null task provideded", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SaveTask", e);
            }
        }

        #endregion CRM HANDLERS

        #region PRODUCT/INVENTORY HANDLERS

        /// <summary>
        /// Chooses the code list by product type: Service and Inventory have their own lists, while
        /// Product, ProductService and any other value all get the product codes.
        /// </summary>
        protected AbstractMessageHandlerResponse __ListProductCodes(QueryParameters queryParameters, ProductType which)
        {
            try
            {
                List<LegacyProductCode> jsonModels = new List<LegacyProductCode>();

                switch (which)
                {
                    case ProductType.Product:
                        jsonModels = LegacyProductCode.ListProductCodes();
                        break;
                    case ProductType.Service:
                        jsonModels = LegacyProductCode.ListServiceCodes();
                        break;
                    case ProductType.Inventory:
                        jsonModels = LegacyProductCode.ListInventoryCodes();
                        break;
                    case ProductType.ProductService:
                    default:
                        jsonModels = LegacyProductCode.ListProductCodes();
                        break;
                }

                return new AbstractMessageHandlerResponse("__ListProductCodes", false, jsonModels, queryParameters);
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                return new AbstractMessageHandlerResponse("__ListProductCodes", exc);
            }
        }

        protected AbstractMessageHandlerResponse __QueryProductsAndColors(QueryParameters queryParameters, Boolean flatten)
        {
            try
            {
                // With flatten, the grouped result from QueryProductsColors, a key-value
                // collection of product lists, is collapsed into one list in enumeration order and
                // the keys are dropped; without it the grouped structure is returned as is.
                if (flatten == true)
                {
                    List<Zenlavo.Core.Api.Products.Product> products = new List<Zenlavo.Core.Api.Products.Product>();

                    foreach (var kvp in Zenlavo.Core.Api.Products.Product.QueryProductsColors(queryParameters))
                    {
                        foreach (Zenlavo.Core.Api.Products.Product product in kvp.Value)
                        {
                            products.Add(product);
                        }
                    }

                    return new AbstractMessageHandlerResponse("__QueryProductsAndColors", false, products, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__QueryProductsAndColors", false,
                                                              Zenlavo.Core.Api.Products.Product.QueryProductsColors(queryParameters), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryProductsAndColors", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryProducts(QueryParameters queryParameters, Boolean excludeAttachments)
        {
            try
            {
                // Lightweight is checked before UseMoeProductWithColors, so with both set the
                // lightweight query wins; only when both are false is the full Product query used.
                // excludeAttachments matters only on the ProductWithColors path, where it is
                // inverted into an include flag.
                if (queryParameters.Lightweight == true)
                {
                    return new AbstractMessageHandlerResponse("__QueryProducts", false,
                                                              LightWeightProduct.Query(queryParameters), queryParameters);
                }
                else if (queryParameters.UseMoeProductWithColors == true)
                {
                    return new AbstractMessageHandlerResponse("__QueryProducts", false,
                                                              Zenlavo.JsonModel.Legacy.Measure.ProductWithColors.Query(queryParameters, !excludeAttachments), queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__QueryProducts", false,
                                                              Zenlavo.Core.Api.Products.Product.QueryProducts(queryParameters), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryProducts", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryColors(QueryParameters queryParameters, int priceListSeqnum)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__QueryColors", false,
                    Zenlavo.Core.Api.Products.Product.QueryColors(priceListSeqnum), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryColors", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetProductService(QueryParameters queryParameters, int seqNum,
                                                                     int colorSeqnum, Boolean excludeAttachments)
        {
            try
            {
                // Same choice as __QueryProducts without the lightweight case:
                // UseMoeProductWithColors picks the Measure model, which takes the inverted
                // attachment flag, otherwise the plain lookup by sequence and color.
                if (queryParameters.UseMoeProductWithColors == true)
                {
                    return new AbstractMessageHandlerResponse("__GetProductService", false,
                                                              Zenlavo.JsonModel.Legacy.Measure.ProductWithColors.GetProductService(seqNum, colorSeqnum, !excludeAttachments),
                                                              queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetProductService", false,
                                                              Zenlavo.Core.Api.Products.Product.GetProductService(seqNum, colorSeqnum), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetProductService", e);
            }
        }

        /// <summary>
        /// Identical routing to __GetProductsServices: UseMoeProductWithColors picks
        /// ProductWithColors.GetProducts, otherwise Product.GetProductsServices, for the same list
        /// of sequence numbers.
        /// </summary>
        protected AbstractMessageHandlerResponse __GetProducts(QueryParameters queryParameters, List<int> seqNums, Boolean excludeAttachments)
        {
            try
            {
                if (queryParameters.UseMoeProductWithColors == true)
                {
                    return new AbstractMessageHandlerResponse("__GetProducts", false,
                                                              Zenlavo.JsonModel.Legacy.Measure.ProductWithColors.GetProducts(seqNums, !excludeAttachments),
                                                              queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetProducts", false,
                                                              Zenlavo.Core.Api.Products.Product.GetProductsServices(seqNums), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetProducts", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetProductsServices(QueryParameters queryParameters, List<int> seqNums, Boolean excludeAttachments)
        {
            try
            {
                if (queryParameters.UseMoeProductWithColors == true)
                {
                    return new AbstractMessageHandlerResponse("__GetProductsServices", false,
                                                              Zenlavo.JsonModel.Legacy.Measure.ProductWithColors.GetProducts(seqNums, !excludeAttachments),
                                                              queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetProductsServices", false,
                                                              Zenlavo.Core.Api.Products.Product.GetProductsServices(seqNums), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetProductsServices", e);
            }
        }

        /// <summary>
        /// The model is chosen by queryParameters.UseMoeProductWithColors, as in the other product
        /// getters; both paths look the record up by seqnum and sysRefnum.
        /// </summary>
        protected AbstractMessageHandlerResponse __GetInventory(QueryParameters queryParameters, Boolean useMoeProduct, int seqnum, int sysRefnum, Boolean excludeAttachments)
        {
            try
            {
                if (queryParameters.UseMoeProductWithColors == true)
                {
                    return new AbstractMessageHandlerResponse("__GetInventory", false,
                                                              Zenlavo.JsonModel.Legacy.Measure.ProductWithColors.GetInventory(seqnum, sysRefnum, !excludeAttachments),
                                                              queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetInventory", false,
                                                              Zenlavo.Core.Api.Products.Product.GetInventory(seqnum, sysRefnum), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetInventory", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetReferralPrices(QueryParameters queryParameters, String username,
                                                                     int customer, List<ReferralPrice> prices)
        {
            try
            {
                // A null pricing result is reported as "no discounts found"; an empty list is not
                // null and goes back as a normal reply.
                List<ReferralPrice> rps = ReferralPrice.GetReferralPricing(username, customer, prices);

                if (rps != null)
                {
                    return new AbstractMessageHandlerResponse("__GetReferralPrices", false, rps, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetReferralPrices", true, "no discounts found", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetReferralPrices", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetProductPrices(QueryParameters queryParameters, int soldToSeqnum, int shipToSeqnum,
            Date date, List<int> priceListSeqNums)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetProductPrices", false,
                    ProductPricing.GetProductPrices(soldToSeqnum, shipToSeqnum, date, priceListSeqNums), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetProductPrices", e);
            }
        }

        protected AbstractMessageHandlerResponse __UpdateInventorySerialNumber(QueryParameters queryParameters, int sysRefnum, String serialNumber)
        {
            try
            {
                if (Zenlavo.Core.Api.Products.Product.UpdateInventorySerialNumber(sysRefnum, serialNumber))
                {
                    return new AbstractMessageHandlerResponse("__UpdateInventorySerialNumber", true, true, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__UpdateInventorySerialNumber", false, "Failed to update serial number", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__UpdateInventorySerialNumber", e);
            }
        }

        #endregion PRODUCT/INVENTORY HANDLERS

        #region AVAILABLE HANDLERS

        protected AbstractMessageHandlerResponse __QueryAvailable(QueryParameters queryParameters, string productCode, string style, string color, Double available)
        {
            try
            {
                // Available.Query takes style and color before productCode, so its argument order
                // differs from this method's own signature.
                return new AbstractMessageHandlerResponse("__QueryAvailable", false,
                                                          Available.Query(style, color, productCode, available),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryAvailable", e);
            }
        }

        #endregion AVAILABLE HANDLERS

        #region PRODUCTPRO HANDLERS

        protected AbstractMessageHandlerResponse __GetB2BSettings(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetB2BSettings", false, LegacyB2BSettings.Get(), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetB2BSettings", e);
            }
        }

        protected AbstractMessageHandlerResponse __SetClearMeasureProductFlag(QueryParameters queryParameters, Dictionary<int, Boolean> changes)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__SetClearMeasureProductFlag", false,
                                                          Zenlavo.Core.Api.Products.Product.SetClearMeasureProductFlag(changes), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SetClearMeasureProductFlag", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetProductBundles(QueryParameters queryParameters, int priceListSeqnum, int colorSeqnum)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetProductBundles", false,
                                                          ProductBundle.Get(priceListSeqnum, colorSeqnum), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetProductBundles", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetProductTemplates(QueryParameters queryParameters, int priceListSeqnum, int colorSeqnum)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetProductTemplates", false,
                                                          ProductTemplate.Get(priceListSeqnum, colorSeqnum), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetProductTemplates", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetProductTemplatesFromProductCode(QueryParameters queryParameters, String productCode)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetProductTemplatesFromProductCode", false,
                                                          ProductTemplate.FromProductCode(productCode), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetProductTemplatesFromProductCode", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryProductTemplatesByStyleColor(QueryParameters queryParameters, String style, String color)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__QueryProductTemplatesByStyleColor", false,
                                                          ProductTemplate.QueryByStyleColor(style, color), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryProductTemplatesByStyleColor", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryProductTemplatesByName(QueryParameters queryParameters, String name)
        {   
            try
            {
                return new AbstractMessageHandlerResponse("__QueryProductTemplatesByName", false,
                                                          ProductTemplate.QueryByName(name), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryProductTemplatesByName", e);
            }
        }        

        #endregion PRODUCTPRO HANDLERS

        #region ORDER/QUOTE/ESTIMATE UTILITIES

        /// <summary>
        /// Loads and locks an estimate for bid types, or an order or quote otherwise, and returns
        /// it with the new lock entry so later calls can present that lock. For estimates a missing
        /// record and a refused lock both give "could not obtain lock"; for orders a missing record
        /// has its own message.
        /// </summary>
        protected AbstractMessageHandlerResponse __LockOrderQuoteEstimate(QueryParameters queryParameters, OrderTypeFlag which,
                                                                          String number, byte subnumber)
        {
            AbstractMessageHandlerResponse result = null;

            try
            {
                if (OrderTypeFlagHelper.IsBid(which))
                {
                    LegacyEstimate estLockEntry = null;
                    BidProEstimate estimate = BidProEstimate.Get(number, subnumber, true, true);

                    if (estimate != null)
                    {
                        // Only OwnLock true counts as success; the lock entry is attached to the
                        // reply only then.
                        LockResults lockResults = DbLogon.RecordLocking.Lock(estimate, true);

                        if (lockResults.OwnLock == true)
                        {
                            estLockEntry = new LegacyEstimate(ActionFlag.None, estimate, lockResults.LockEntry);
                        }
                    }

                    if (estLockEntry != null)
                    {
                        result = new AbstractMessageHandlerResponse("__LockOrderQuoteEstimate", false, estLockEntry, queryParameters);
                    }
                    else
                    {
                        result = new AbstractMessageHandlerResponse("__LockOrderQuoteEstimate", true, "could not obtain lock", queryParameters);
                    }
                }
                else
                {
                    // Orders and quotes share this lookup because the type is passed through to
                    // Order.Get.
                    Zenlavo.Model.Composite.Order order = Zenlavo.Model.Composite.Order.Get(which, number, true, true);

                    if (order != null)
                    {
                        LockResults lockResults = DbLogon.RecordLocking.Lock(order, true);

                        if (lockResults.OwnLock == true)
                        {
                            result = new AbstractMessageHandlerResponse("__LockOrderQuoteEstimate", false, new LegacyOrder(order,
                                lockResults.LockEntry), queryParameters);
                        }
                        else
                        {
                            result = new AbstractMessageHandlerResponse("__LockOrderQuoteEstimate", true, "could not obtain lock", queryParameters);
                        }
                    }
                    else
                    {
                        result = new AbstractMessageHandlerResponse("__LockOrderQuoteEstimate", true, "could not find order", queryParameters);
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new AbstractMessageHandlerResponse("__LockOrderQuoteEstimate", e);
            }

            return result;
        }

        /// <summary>
        /// Releases the lock described by the client's lock info; the payload is whatever UnLock
        /// returns. A null lock info is an error.
        /// </summary>
        protected AbstractMessageHandlerResponse __UnlockOrderQuoteEstimate(QueryParameters queryParameters, LegacyLockInfo orderLockInfo)
        {
            AbstractMessageHandlerResponse result = null;

            try
            {
                if (orderLockInfo != null)
                {
                    result = new AbstractMessageHandlerResponse("__UnlockOrderQuoteEstimate", false, DbLogon.RecordLocking.UnLock(orderLockInfo.GetModel()),
                                                                queryParameters);
                }
                else
                {
                    result = new AbstractMessageHandlerResponse("__UnlockOrderQuoteEstimate", true, "null OrderLockInfo object",
                                                                queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new AbstractMessageHandlerResponse("__UnlockOrderQuoteEstimate", e);
            }

            return result;
        }

        /// <summary>
        /// Checks for an existing lock without taking one. Estimates are keyed by number plus the
        /// subnumber padded to three digits, so subnumber 7 becomes "007"; an Order uses the Header
        /// lock type and every other non-bid type uses the Quote lock type. A non-null result from
        /// IsLocked means locked.
        /// </summary>
        protected AbstractMessageHandlerResponse __IsLocked(QueryParameters queryParameters, OrderTypeFlag which, String number,
                                                            byte subnumber)
        {
            AbstractMessageHandlerResponse result = null;

            try
            {
                if (OrderTypeFlagHelper.IsBid(which))
                {
                    Boolean isLocked = (DbLogon.RecordLocking.IsLocked(LockType.Estimate, number, subnumber.ToString("D3")) != null);

                    result = new AbstractMessageHandlerResponse("__IsLocked", false, isLocked, queryParameters);
                }
                else
                {
                    Boolean isLocked = false;

                    if (which == OrderTypeFlag.Order)
                    {
                        isLocked = (DbLogon.RecordLocking.IsLocked(LockType.Header, number) != null);
                    }
                    else
                    {
                        isLocked = (DbLogon.RecordLocking.IsLocked(LockType.Quote, number) != null);
                    }

                    result = new AbstractMessageHandlerResponse("__IsLocked", isLocked, isLocked, queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new AbstractMessageHandlerResponse("__IsLocked", e);
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the lock entry sent by the client, loads the record it points to, and asks
        /// RecordLocking whether that entry still owns the lock; the OwnLockResults go back as the
        /// payload, with the error flag left false.
        /// </summary>
        protected AbstractMessageHandlerResponse __OwnLock(QueryParameters queryParameters, LegacyLockInfo orderLockInfo)
        {
            AbstractMessageHandlerResponse result = null;

            try
            {
                if (orderLockInfo != null)
                {
                    LockEntry lockEntry = orderLockInfo.GetModel();
                    // The as cast means a locked model that is not ILockable reaches OwnLock as
                    // null rather than throwing here.
                    ILockable lockable = lockEntry.GetLockedModel(false, false) as ILockable;
                    OwnLockResults olr = DbLogon.RecordLocking.OwnLock(lockEntry, lockable);

                    result = new AbstractMessageHandlerResponse("__OwnLock", false, olr, queryParameters);
                }
                else
                {
                    result = new AbstractMessageHandlerResponse("__OwnLock", true, "null OrderLockInfo object", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new AbstractMessageHandlerResponse("__OwnLock", e);
            }

            return result;
        }

        #endregion ORDER/QUOTE UTILITIES

        #region SALESPERSON HANDLERS

        protected AbstractMessageHandlerResponse __ListSalespersons(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListSalespersons", false, SalesPersons.List(activeOnly), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListSalespersons", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListSalespersonsOnly(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListSalespersonsOnly", false, SalesPersons.ListSalespersonsOnly(activeOnly), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListSalespersonsOnly", e);
            }
        }

        #endregion SALESPERSON HANDLERS

        #region ORDER/QUOTE HANDLERS

        protected AbstractMessageHandlerResponse __ListUserOrderTypes(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListUserOrderTypes", false,
                                                          LegacyOrderType.ToJsonModel(OrderType.List(activeOnly)),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListUserOrderTypes", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListContractTypes(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListContractTypes", false,
                    Zenlavo.JsonModel.Common.ContractTypeJsonModel.ToJsonModel(ContractType.List(activeOnly)),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListContractTypes", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListServiceTypes(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListServiceTypes", false,
                    Zenlavo.JsonModel.Common.ServiceTypeJsonModel.ToJsonModel(ServiceType.List(activeOnly)),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListServiceTypes", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListLineGroups(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListLineGroups", false,
                                                          LegacyLineGroupJsonModel.ToJsonModel(LineGroup.List(activeOnly)),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListLineGroups", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListAreas(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListAreas", false, LegacyArea.ToJsonModel(Area.List()), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListAreas", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetOrderTemplate(QueryParameters queryParameters, OrderTypeFlag orderType)
        {
            try
            {
                // Returns a LegacyOrder built from the order type alone, with no database record
                // behind it.
                return new AbstractMessageHandlerResponse("__GetOrderTemplate", false, new LegacyOrder(orderType), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetOrderTemplate", e);
            }
        }

        /// <summary>
        /// Loads an order by type and invoice number and, when lockOrder is true, locks it and
        /// attaches the lock entry to the reply; if the lock is refused no order data is returned.
        /// Without locking the order comes back with a null lock entry.
        /// </summary>
        protected AbstractMessageHandlerResponse __GetOrder(QueryParameters queryParameters, OrderTypeFlag which, String invoiceNumber,
                                                            Boolean lockOrder)
        {
            try
            {
                AbstractMessageHandlerResponse result = null;

                try
                {

                    Zenlavo.Model.Composite.Order order = Zenlavo.Model.Composite.Order.Get(which, invoiceNumber, true, true);

                    if (order != null)
                    {
                        if (lockOrder == true)
                        {
                            LockResults lockResults = DbLogon.RecordLocking.Lock(order, true);

                            if (lockResults.OwnLock == true)
                            {
                                result = new AbstractMessageHandlerResponse("__GetOrder", false,
                                                                            new LegacyOrder(order, lockResults.LockEntry),
                                                                            queryParameters);
                            }
                            else
                            {
                                result = new AbstractMessageHandlerResponse("__GetOrder", true,
                                                                        "could not obtain lock", queryParameters);
                            }
                        }
                        else
                        {
                            result = new AbstractMessageHandlerResponse("__GetOrder", false,
                                                                        new LegacyOrder(order, null),
                                                                        queryParameters);
                        }
                    }
                    else
                    {
                        result = new AbstractMessageHandlerResponse("__GetOrder", true, "failed to find order", queryParameters);
                    }
                }
                catch (Exception e)
                {
                    // Failures inside the inner block become a "failed to find order" reply
                    // carrying the exception and are not logged; the outer catch, which logs, only
                    // sees failures outside it.
                    result = new AbstractMessageHandlerResponse("__GetOrder", "failed to find order", e, queryParameters);
                }

                return result;
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetOrder", e);
            }
        }

        /// <summary>
        /// Saves an order sent as a LegacyOrder, then may attach it to a billing group. GetModel
        /// yields the order model and the client's lock entry. A new order is saved without a lock,
        /// while an existing one needs that lock to be owned still; otherwise the OwnLock error
        /// message is returned.
        /// </summary>
        protected AbstractMessageHandlerResponse __SaveOrder(String username, QueryParameters queryParameters, LegacyOrder legacyOrder, List<Zenlavo.Core.Api.Products.Product> products)
        {
            try
            {
                if (legacyOrder != null)
                {
                    var tuple = legacyOrder.GetModel();
                    OwnLockResults olr = DbLogon.RecordLocking.OwnLock(tuple.Item2, tuple.Item1);

                    // Example: a new order with no lock entry is saved; an existing order whose
                    // lock entry is not owned is refused before Save runs.
                    if (!tuple.Item1.ExistsInDatabase || (tuple.Item1.ExistsInDatabase && olr.OwnLock))
                    {
                        var operationResponse = tuple.Item1.Save(false);
                        var billingGroup = (Zenlavo.Model.Composite.BillingGroup)null;

                        // Billing group work runs only after a successful save of a record whose
                        // IsOrder is true and only when the client sent a BillingGroup. An order
                        // already in a billing group is left alone, and no billing group outcome
                        // changes the save result.
                        if (operationResponse.IsError == false && tuple.Item1.IsOrder == true)
                        {
                            if (legacyOrder.BillingGroup != null)
                            {
                                if (Zenlavo.Model.Composite.BillingGroup.IsInBillingGroup(tuple.Item1) == false)
                                {
                                    // A description not yet in use creates a new group headed by
                                    // this order, copying the description, the partial-bill
                                    // setting and all four contact slots; an existing description
                                    // adds this order to that group instead.
                                    if (Zenlavo.Model.Composite.BillingGroup.GroupDescriptionExists(legacyOrder.BillingGroup.Description) == false)
                                    {
                                        GroupHead head = new GroupHead(tuple.Item1.SeqNum, tuple.Item1.Inv_Num, "");
                                        head.Description = legacyOrder.BillingGroup.Description;
                                        head.PartialBillGroup = legacyOrder.BillingGroup.PartialBillGroup;
                                        head.ContactName1 = legacyOrder.BillingGroup.ContactName1;
                                        head.ContactPhone1 = legacyOrder.BillingGroup.ContactPhone1;
                                        head.ContactEmail1 = legacyOrder.BillingGroup.ContactEmail1;
                                        head.ContactOther1 = legacyOrder.BillingGroup.ContactOther1;
                                        head.ContactName2 = legacyOrder.BillingGroup.ContactName2;
                                        head.ContactPhone2 = legacyOrder.BillingGroup.ContactPhone2;
                                        head.ContactEmail2 = legacyOrder.BillingGroup.ContactEmail2;
                                        head.ContactOther2 = legacyOrder.BillingGroup.ContactOther2;
                                        head.ContactName3 = legacyOrder.BillingGroup.ContactName3;
                                        head.ContactPhone3 = legacyOrder.BillingGroup.ContactPhone3;
                                        head.ContactEmail3 = legacyOrder.BillingGroup.ContactEmail3;
                                        head.ContactOther3 = legacyOrder.BillingGroup.ContactOther3;
                                        head.ContactName4 = legacyOrder.BillingGroup.ContactName4;
                                        head.ContactPhone4 = legacyOrder.BillingGroup.ContactPhone4;
                                        head.ContactEmail4 = legacyOrder.BillingGroup.ContactEmail4;
                                        head.ContactOther4 = legacyOrder.BillingGroup.ContactOther4;
                                        billingGroup = Zenlavo.Model.Composite.BillingGroup.Create(tuple.Item1, head);
                                    }
                                    else
                                    {
                                        billingGroup = Zenlavo.Model.Composite.BillingGroup.Get(legacyOrder.BillingGroup.Description);

                                        if (billingGroup != null)
                                        {
                                            // Membership is added by saving a GroupDetail that
                                            // links the group head's SeqNum to this order's
                                            // SeqNum; if that save reports an error, billingGroup
                                            // is cleared so the reply carries no billing group.
                                            var operationResponse2 = new GroupDetail(billingGroup.GroupHead.SeqNum, tuple.Item1.SeqNum).Save(false);

                                            if (operationResponse2.IsError)
                                            {
                                                billingGroup = null;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The reply is rebuilt from the saved model and the original lock entry,
                        // so the client keeps holding the same lock.
                        var response = new LegacyOrder(tuple.Item1, tuple.Item2);

                        if (billingGroup != null)
                        {
                            response.BillingGroup = new LegacyBillingGroup(billingGroup.GroupHead);
                        }

                        var legacyOrderSaveResponse = new LegacyOrderSaveResponse(operationResponse, response);

                        // The error flag is the inverse of OrderSaved, so a save that reports
                        // problems goes back as an error with the full save response as payload.
                        return new AbstractMessageHandlerResponse("__SaveOrder", !legacyOrderSaveResponse.OrderSaved, legacyOrderSaveResponse,
                            queryParameters);
                    }
                    else
                    {
                        // Diagnostic logging for a refused save, wrapped in its own try so a
                        // failure while serializing the order cannot replace the lock error
                        // returned below.
                        try
                        {
                            LOG.Error("No or invalid lock: Item1 {Item1} null, Item2 {Item2} null",
                                (tuple.Item1 == null), (tuple.Item2 == null));
                            LOG.Error("No or invalid lock: {LegacyOrder}", Newtonsoft.Json.JsonConvert.SerializeObject(new LegacyOrder(tuple.Item1,
                                tuple.Item2)));
                        }
                        catch (Exception) { }

                        return new AbstractMessageHandlerResponse("__SaveOrder", true, olr.ErrorMessage, queryParameters);
                    }
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__SaveOrder", true, "null order", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SaveOrder", e);
            }
        }

        /// <summary>
        /// Saves only the note fields of an order. Unlike __SaveOrder it always requires the
        /// client's lock to be owned, with no exception for a record not yet in the database.
        /// </summary>
        protected AbstractMessageHandlerResponse __SaveNotesOnOrder(QueryParameters queryParameters, LegacyOrder legacyOrder)
        {
            try
            {
                if (legacyOrder != null)
                {
                    var tuple = legacyOrder.GetModel();
                    OwnLockResults olr = DbLogon.RecordLocking.OwnLock(tuple.Item2, tuple.Item1);

                    if (olr.OwnLock)
                    {
                        // Each note is saved on its own and the results are not inspected, so one
                        // failing note neither stops the others nor changes the reply.
                        tuple.Item1.InternalNote.Save(true);
                        tuple.Item1.CustomNote.Save(true);
                        tuple.Item1.WorkOrderNote.Save(true);

                        // Claims skip the picking ticket note, and a null picking ticket note is
                        // skipped for any invoice type.
                        if (tuple.Item1.Inv_Type != InvoiceType.Claim && tuple.Item1.PickingTicketNote != null)
                        {
                            tuple.Item1.PickingTicketNote.Save(true);
                        }

                        // Lines marked for deletion keep their notes unsaved, but their work order
                        // lines are still visited, each skipped only if it is itself marked for
                        // deletion.
                        foreach (var orderLine in tuple.Item1.Lines)
                        {
                            if (orderLine.DeleteLine == false)
                            {
                                orderLine.InternalNote.Save(true);
                                orderLine.CustomNote.Save(true);
                            }

                            foreach (var workOrderLine in orderLine.WorkOrderLines)
                            {
                                if (workOrderLine.DeleteLine == false)
                                {
                                    workOrderLine.Note.Save(true);
                                }
                            }
                        }

                        // No save result exists for notes, so the reply is built from a new Update
                        // OperationResponseList with the error flag false and the order as held in
                        // memory.
                        var legacyOrderSaveResponse = new LegacyOrderSaveResponse(new OperationResponseList(ModelOperation.Update, false, "Order"), new LegacyOrder(tuple.Item1, tuple.Item2));

                        return new AbstractMessageHandlerResponse("__SaveNotesOnOrder", !legacyOrderSaveResponse.OrderSaved, legacyOrderSaveResponse, queryParameters);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__SaveNotesOnOrder", true, olr.ErrorMessage, queryParameters);
                    }
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__SaveNotesOnOrder", true, "No order provided", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SaveNotesOnOrder", e);
            }
        }

        /// <summary>
        /// Creates an order from a quote. If the client supplied the quote's lock it is reused and
        /// stays held; otherwise this method loads and locks the quote and releases that lock once
        /// the order is created. Without a usable lock nothing is created.
        /// </summary>
        protected AbstractMessageHandlerResponse __ExportQuote(QueryParameters queryParameters, LegacyLockInfo quoteLock,
                                                               String quoteNumber, Boolean asWebOrder, OrderLineStatus orderLineStatus, Dictionary<int, Boolean> lockLineTotal, string orderNumber = null)
        {
            try
            {
                Boolean lockReleaseNeeded = false;
                LockEntry lockEntry = null;

                if (quoteLock == null)
                {
                    // The quote is loaded here only to lock it; LegacyCreateFromQuote later works
                    // from quoteNumber, not from this object.
                    Zenlavo.Model.Composite.Order quote = Zenlavo.Model.Composite.Order.Get(OrderTypeFlag.Quote, quoteNumber, true, true);

                    if (quote != null)
                    {
                        LockResults lockResults = DbLogon.RecordLocking.Lock(quote, true);

                        if (lockResults.OwnLock == true)
                        {
                            lockEntry = lockResults.LockEntry;
                        }
                    }

                    // Set even when locking failed; lockEntry then stays null, the "Could not lock
                    // quote" branch runs, and no release is attempted.
                    lockReleaseNeeded = true;
                }
                else
                {
                    lockEntry = quoteLock.GetModel();
                    lockReleaseNeeded = false;
                }

                if (lockEntry != null)
                {
                    // Only GeneratePurchaseOrder is translated, to PurchaseOrderNotEntered; every
                    // other requested status becomes the zero value of OrderLineStatus.
                    OrderLineStatus newStatus = (orderLineStatus == OrderLineStatus.GeneratePurchaseOrder) ? OrderLineStatus.PurchaseOrderNotEntered : 0;
                    var tuple = Zenlavo.Model.Composite.Order.LegacyCreateFromQuote(quoteNumber, null, asWebOrder, newStatus, lockLineTotal, orderNumber);

                    // A self-taken lock is released before the response is built and lockEntry is
                    // cleared, so the reply carries a lock only when the client supplied one.
                    if (lockReleaseNeeded)
                    {
                        DbLogon.RecordLocking.UnLock(lockEntry);
                        lockEntry = null;
                    }

                    LegacyOrderSaveResponse osr = null;

                    if (!tuple.Item1.IsError)
                    {
                        osr = new LegacyOrderSaveResponse(tuple.Item1, tuple.Item2, lockEntry);
                    }
                    else
                    {
                        // When creation reports an error the reply carries only the operation
                        // results, with no order.
                        osr = new LegacyOrderSaveResponse(tuple.Item1, (LegacyOrder)null);
                    }

                    if (osr != null)
                    {
                        return new AbstractMessageHandlerResponse("__ExportQuote", !osr.OrderSaved, osr,
                            queryParameters);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__ExportQuote", true, "Could not export the quote", queryParameters);
                    }
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__ExportQuote", true, "Could not lock quote", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ExportQuote", e);
            }
        }

        protected AbstractMessageHandlerResponse __AppendLinesToOrder(QueryParameters queryParameters, String existingOrderNumber,
                                                                      String quoteNumber, OrderLineStatus orderLineStatus)
        {
            try
            {
                // No lock is taken or checked in this method; the append and its results come
                // entirely from LegacyAppendLinesToOrder, and the error flag is the inverse of
                // OrderSaved.
                LegacyOrderSaveResponse osr = Zenlavo.Model.Composite.Order.LegacyAppendLinesToOrder(existingOrderNumber, quoteNumber,
                                                                                                  orderLineStatus);

                if (osr != null)
                {
                    return new AbstractMessageHandlerResponse("__AppendLinesToOrder", !osr.OrderSaved, osr,
                        queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__AppendLinesToOrder", true, "Could not export the quote", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__AppendLinesToOrder", e);
            }
        }

        /// <summary>
        /// Relates a child quote to a parent quote while both are locked. Each side uses the
        /// client's lock when given, otherwise a lock taken here; the relation runs only when both
        /// locks are held, and only the self-taken locks are released afterwards.
        /// </summary>
        protected AbstractMessageHandlerResponse __RelateQuotes(QueryParameters queryParameters, String parentInvoiceNumber,
                                                                String childInvoiceNumber, LegacyLockInfo parentLock,
                                                                LegacyLockInfo childLock)
        {
            AbstractMessageHandlerResponse result = null;

            try
            {
                Boolean parentReleaseLock = false;
                Boolean childReleaseLock = false;
                LockEntry parentLockEntry = null;
                LockEntry childLockEntry = null;

                // obtain parent lock

                if (parentLock != null)
                {
                    parentLockEntry = parentLock.GetModel();
                }
                else
                {
                    // Locking by LockType.Quote and invoice number works without loading the
                    // quote.
                    LockResults lockResults = DbLogon.RecordLocking.Lock(LockType.Quote, parentInvoiceNumber, null, null);

                    if (lockResults.OwnLock == true)
                    {
                        parentLockEntry = lockResults.LockEntry;
                    }

                    // Marked for release even if the lock was refused; the release step below also
                    // checks that a lock entry exists.
                    parentReleaseLock = true;
                }

                // obtain child lock

                if (childLock != null)
                {
                    childLockEntry = childLock.GetModel();
                }
                else
                {
                    LockResults lockResults = DbLogon.RecordLocking.Lock(LockType.Quote, childInvoiceNumber, null, null);

                    if (lockResults.OwnLock == true)
                    {
                        childLockEntry = lockResults.LockEntry;
                    }

                    childReleaseLock = true;
                }

                if (childLockEntry != null && parentLockEntry != null)
                {
                    // do the release

                    OperationResponseList responseList = Zenlavo.Model.Composite.Order.ReleateQuotes(parentInvoiceNumber, childInvoiceNumber);
                    // The payload is true on success and false on failure, with the error flag set
                    // to match.
                    result = new AbstractMessageHandlerResponse("__RelateQuotes", responseList.IsError, !responseList.IsError,
                                                                queryParameters);
                }
                else
                {
                    // If either lock was refused, a lock taken here for the other quote is still
                    // released below.
                    result = new AbstractMessageHandlerResponse("__RelateQuotes", true, "Invalid lock(s)", queryParameters);
                }

                // release parent lock

                if (parentReleaseLock && parentLockEntry != null)
                {
                    DbLogon.RecordLocking.UnLock(parentLockEntry);
                }

                // release child lock

                if (childReleaseLock && childLockEntry != null)
                {
                    DbLogon.RecordLocking.UnLock(childLockEntry);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new AbstractMessageHandlerResponse("__RelateQuotes", e);
            }

            return result;
        }

        protected AbstractMessageHandlerResponse __GetOrderQuoteBidHistory(QueryParameters queryParameters, OrderTypeFlag orderType, int seqNum)
        {
            try
            {
                // Non-positive sequence numbers are rejected before any lookup.
                if (seqNum > 0)
                {
                    return new AbstractMessageHandlerResponse("__GetOrderQuoteBidHistory", false,
                                                              OrderTrackingHistory.GetOrderQuoteBidHistory(orderType,
                                                                                                           seqNum),
                                                              queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetOrderQuoteBidHistory", true,
                                                              "invalid seqnum provided", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetOrderQuoteBidHistory", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetExportedOrderHistory(QueryParameters queryParameters, int seqNum)
        {
            try
            {
                if (seqNum > 0)
                {
                    return new AbstractMessageHandlerResponse("__GetExportedOrderHistory", false,
                                                              OrderTrackingHistory.GetExportedOrders(seqNum),
                                                              queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetExportedOrderHistory", true,
                                                              "invalid seqnum provided", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetExportedOrderHistory", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetOrderQuoteBidNumber(QueryParameters queryParameters, OrderTypeFlag orderType, int seqNum)
        {
            try
            {
                String result = "";

                if (seqNum > 0)
                {
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        // Table and column come from fixed strings chosen by order type, so only
                        // SeqNum is request data and it goes in as a SQL parameter. Bids read
                        // JeHdrWin and return EstNum and SubNum joined by a dot; quotes read
                        // Estimate and every other type reads Header, both returning Inv_Num.
                        var tableName = (OrderTypeFlagHelper.IsBid(orderType) ? "JeHdrWin" : (OrderTypeFlagHelper.IsQuote(orderType) ? "Estimate"
                            : "Header"));
                        var numberField = (OrderTypeFlagHelper.IsBid(orderType) ? "CONCAT([EstNum],'.',[SubNum])" : "[Inv_Num]");
                        // WITH(NOLOCK) lets the read go ahead without waiting on row locks, so it
                        // can return uncommitted data.
                        command.CommandText = "SELECT " + numberField + " FROM [dbo].[" + tableName + "] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                        command.Parameters.AddWithValue("@SeqNum", seqNum);

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // GetString requires a text column; CONCAT returns text in the bid
                                // case.
                                result = reader.GetString(0);
                            }
                            else
                            {
                                // No matching row gives null, reported as "no record found" rather
                                // than as an empty number.
                                result = null;
                            }
                        }

                        if (result == null)
                        {
                            return new AbstractMessageHandlerResponse("__GetOrderQuoteBidNumber", true, "no record found", queryParameters);
                        }
                        else
                        {
                            return new AbstractMessageHandlerResponse("__GetOrderQuoteBidNumber", false, result, queryParameters);
                        }
                    }
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetOrderQuoteBidNumber", true,
                                                              "invalid seqnum provided", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetOrderQuoteBidNumber", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryOrders(QueryParameters queryParameters)
        {
            AbstractMessageHandlerResponse result;

            try
            {
                // Lightweight mode returns summary objects straight from LightWeightOrder;
                // otherwise each full order model is wrapped with no lock entry.
                if (queryParameters.Lightweight == true)
                {
                    result = new AbstractMessageHandlerResponse("__QueryOrders", false, LightWeightOrder.Query(queryParameters),
                                                                queryParameters);
                }
                else
                {
                    List<LegacyOrder> orders = new List<LegacyOrder>();

                    foreach (Zenlavo.Model.Composite.Order order in Zenlavo.Model.Composite.Order.LegcyQuery(queryParameters))
                    {
                        orders.Add(new LegacyOrder(order, null));
                    }

                    result = new AbstractMessageHandlerResponse("__QueryOrders", false, orders, queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new AbstractMessageHandlerResponse("__QueryOrders", e);
            }

            return result;
        }

        protected AbstractMessageHandlerResponse __QueryOpenQuotes(QueryParameters queryParameters)
        {
            try
            {
                List<LegacyOrder> orders = new List<LegacyOrder>();

                // Open quotes are wrapped the same way as full orders, without lock entries.
                foreach (Zenlavo.Model.Composite.Order order in Zenlavo.Model.Composite.Order.LegacyQueryOpenQuotes(queryParameters))
                {
                    orders.Add(new LegacyOrder(order, null));
                }

                return new AbstractMessageHandlerResponse("__QueryOpenQuotes", false, orders, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryOpenQuotes", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryLightweightOrders(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__QueryLightweightOrders", false,
                                                          LightWeightOrder.Query(queryParameters), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryLightweightOrders", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetOpenLightweightOrdersByCustomerType(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetOpenLightweightOrdersByCustomerType", false,
                    LightWeightOrder.GetOpenOrdersByCustomerType(queryParameters), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetOpenLightweightOrdersByCustomerType", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetOpenLightweightOrdersBySalesman(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetOpenLightweightOrdersBySalesman", false,
                                                          LightWeightOrder.GetOpenOrdersBySalesman(), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetOpenLightweightOrdersBySalesman", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetLightweightQuotes(QueryParameters queryParameters, List<String> invoiceNumbers)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetLightweightQuotes", false, LightWeightOrder.GetQuotes(invoiceNumbers),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetLightweightQuotes", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetLightweightOrders(QueryParameters queryParameters, List<String> invoiceNumbers)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetLightweightOrders", false, LightWeightOrder.GetOrders(invoiceNumbers),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetLightweightOrders", e);
            }
        }

        /// <summary>
        /// Computes current totals for an order or quote while holding an owned lock. A lock
        /// supplied by the client is checked and kept; otherwise one is taken here and released
        /// after the totals are built.
        /// </summary>
        protected AbstractMessageHandlerResponse __TotalOrder(QueryParameters queryParameters, Boolean isQuote, String orderNumber, LegacyLockInfo orderLock)
        {
            AbstractMessageHandlerResponse result = null;

            try
            {
                LegacyTotal total = null;
                Boolean releaseLock = false;
                LockEntry lockEntry = null;
                OwnLockResults olr = new OwnLockResults();

                // isQuote picks Quote or Order; no other order type can be totalled through this
                // handler.
                Zenlavo.Model.Composite.Order order = Zenlavo.Model.Composite.Order.Get((isQuote == true) ? OrderTypeFlag.Quote : OrderTypeFlag.Order, orderNumber, false, false);


                if (order != null)
                {
                    if (orderLock == null)
                    {
                        LockResults lockResults = DbLogon.RecordLocking.Lock(order, true);

                        if (lockResults.OwnLock == true)
                        {
                            lockEntry = lockResults.LockEntry;
                        }

                        releaseLock = true;
                    }
                    else
                    {
                        lockEntry = orderLock.GetModel();
                    }

                    // OwnLock is consulted whether the lock came from the client or was just
                    // taken, and its error text goes into the failure reply.
                    olr = DbLogon.RecordLocking.OwnLock(lockEntry, order);

                    if (olr.OwnLock == true)
                    {
                        total = new LegacyTotal(order.GetCurrentTotal(), order);

                        result = new AbstractMessageHandlerResponse("__TotalOrder", false, total, queryParameters);
                    }
                    else
                    {
                        result = new AbstractMessageHandlerResponse("__TotalOrder", true,
                            "Could not lock " + (isQuote == true ? "quote" : "order") + ": " + olr.ErrorMessage, queryParameters);
                    }

                    // Only a lock taken in this method is released; the client's lock stays held.
                    if (releaseLock == true && lockEntry != null)
                    {
                        DbLogon.RecordLocking.UnLock(lockEntry);
                    }
                }
                else
                {
                    result = new AbstractMessageHandlerResponse("__TotalOrder", true, "could not find" + (isQuote == true ? "quote" : "order"), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new AbstractMessageHandlerResponse("__TotalOrder", e);
            }

            return result;
        }

        protected AbstractMessageHandlerResponse __GetJobCostValues(QueryParameters queryParameters, String invoiceNumber,
                                                                    OrderTypeFlag orderType)
        {
            try
            {
                // Job costs are computed for DbLogon.Username, the shared user set while building
                // query parameters, not for a user named in this call.
                return new AbstractMessageHandlerResponse("__GetJobCostValues", false,
                                                          LegacyJobCostValues.Get(DbLogon.Username, invoiceNumber, orderType), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetJobCostValues", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetTaxMethod(QueryParameters queryParameters, int storeCode, String city,
                                                                String state, String zip)
        {
            try
            {
                // The tax method is returned by its name through EnumToString rather than as a
                // number.
                return new AbstractMessageHandlerResponse("__GetTaxMethod", false,
                                                          TaxMethodHelper.GetTaxMethod(storeCode, city, state, zip).EnumToString(), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetTaxMethod", e);
            }
        }

        protected AbstractMessageHandlerResponse __CalculateTaxes(QueryParameters queryParameters, LegacyOrder order)
        {
            try
            {
                if (order != null)
                {
                    // Totals the order exactly as the client sent it; nothing is saved or locked,
                    // so the figures reflect any unsaved changes in the request.
                    OrderTotaler ot = new OrderTotaler(order.GetModel().Item1);
                    LegacyTax tax = new LegacyTax(ot.Total());

                    return new AbstractMessageHandlerResponse("__CalculateTaxes", false, tax, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__CalculateTaxes", true, "no order provided", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__CalculateTaxes", e);
            }
        }

        protected AbstractMessageHandlerResponse __CheckHoldStatus(QueryParameters queryParameters, int customerSeqNum)
        {
            try
            {
                // Every hold the HoldSystem reports for the customer is returned as its enum name;
                // an empty list means none.
                HoldSystem hs = new HoldSystem(customerSeqNum, 0);
                List<String> strHolds = new List<String>();

                foreach (HoldAction hold in hs.Holds)
                {
                    strHolds.Add(hold.EnumToString());
                }

                return new AbstractMessageHandlerResponse("__CheckHoldStatus", false, strHolds, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__CheckHoldStatus", e);
            }
        }

        /// <summary>
        /// Works on the order that the client's lock entry points to: GetLockedModel returns it,
        /// and a null result is reported as "You do not own the lock". A null orderLock throws
        /// inside the try and comes back as an exception reply. The legacy method already returns a
        /// response object, which is passed through.
        /// </summary>
        protected AbstractMessageHandlerResponse __SwitchNoneGenPo(QueryParameters queryParameters, NoneGenPo switchGenPo, LegacyLockInfo orderLock)
        {
            try
            {
                Zenlavo.Model.Composite.Order order = (Zenlavo.Model.Composite.Order)orderLock.GetModel().GetLockedModel(false, false);

                if (order != null)
                {
                    return new AbstractMessageHandlerResponse("__SwitchNoneGenPo", order.LegacySwitchNoneGenPo(switchGenPo.LineNumber, switchGenPo.SetToGenPo), queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__SwitchNoneGenPo", new AbstractResponse(new Exception("You do not own the lock")), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SwitchNoneGenPo", e);
            }
        }

        protected AbstractMessageHandlerResponse __ReserveInventory(QueryParameters queryParameters, ReserveInventory reserve, LegacyLockInfo orderLock)
        {
            try
            {
                // Same lock-derived lookup as __SwitchNoneGenPo; the reservation and its result
                // come from LegacyReserveInventory.
                Zenlavo.Model.Composite.Order order = (Zenlavo.Model.Composite.Order)orderLock.GetModel().GetLockedModel(false, false);

                if (order != null)
                {
                    return new AbstractMessageHandlerResponse("__ReserveInventory", order.LegacyReserveInventory(reserve), queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__ReserveInventory", new AbstractResponse(new Exception("You do not own the lock")), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ReserveInventory", e);
            }
        }

        protected AbstractMessageHandlerResponse __CutInventory(QueryParameters queryParameters, CutInventory cut, LegacyLockInfo orderLock)
        {
            try
            {
                // Same lock-derived lookup; the cut and its result come from LegacyCutInventory.
                Zenlavo.Model.Composite.Order order = (Zenlavo.Model.Composite.Order)orderLock.GetModel().GetLockedModel(false, false);

                if (order != null)
                {
                    return new AbstractMessageHandlerResponse("__CutInventory", order.LegacyCutInventory(cut), queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__CutInventory", new AbstractResponse(new Exception("You do not own the lock")), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__CutInventory", e);
            }
        }

        protected AbstractMessageHandlerResponse __DeliverLines(QueryParameters queryParameters, string invoiceNumber, LegacyLockInfo lockInfo)
        {
            try
            {
                // Only the lock info is handed to LegacyProcessDeliveryTicket, which returns the
                // response passed through here.
                return new AbstractMessageHandlerResponse("__DeliverLines", Zenlavo.Model.Composite.Order.LegacyProcessDeliveryTicket(lockInfo), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__DeliverLines", e);
            }
        }

        protected AbstractMessageHandlerResponse __UnReserveInventory(QueryParameters queryParameters, int line, LegacyLockInfo orderLock)
        {
            try
            {
                // Same lock-derived lookup; the line number selects which reservation
                // LegacyUnReserveInventory removes.
                Zenlavo.Model.Composite.Order order = (Zenlavo.Model.Composite.Order)orderLock.GetModel().GetLockedModel(false, false);

                if (order != null)
                {
                    return new AbstractMessageHandlerResponse("__UnReserveInventory", order.LegacyUnReserveInventory(line), queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__UnReserveInventory", new AbstractResponse(new Exception("You do not own the lock")), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__UnReserveInventory", e);
            }
        }

        protected AbstractMessageHandlerResponse __UnCutInventory(QueryParameters queryParameters, int line, LegacyLockInfo orderLock)
        {
            try
            {
                // Same lock-derived lookup; the line number selects which cut LegacyUnCutInventory
                // removes.
                Zenlavo.Model.Composite.Order order = (Zenlavo.Model.Composite.Order)orderLock.GetModel().GetLockedModel(false, false);

                if (order != null)
                {
                    return new AbstractMessageHandlerResponse("__UnCutInventory", order.LegacyUnCutInventory(line), queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__UnReserveInventory", new AbstractResponse(new Exception("You do not own the lock")), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__UnCutInventory", e);
            }
        }

        protected AbstractMessageHandlerResponse __UnDeliverLine(QueryParameters queryParameters, int line, LegacyLockInfo orderLock)
        {
            try
            {
                // Same lock-derived lookup; the line number selects the line LegacyUnDeliverLine
                // reverses.
                Zenlavo.Model.Composite.Order order = (Zenlavo.Model.Composite.Order)orderLock.GetModel().GetLockedModel(false, false);

                if (order != null)
                {
                    return new AbstractMessageHandlerResponse("__UnDeliverLine", order.LegacyUnDeliverLine(line), queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__UnDeliverLine", new AbstractResponse(new Exception("You do not own the lock")), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__UnDeliverLine", e);
            }
        }

        #endregion ORDER/QUOTE HANDLERS

        #region SAMPLE HANDLES

        protected AbstractMessageHandlerResponse __QuerySamples(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__QuerySamples", false, SampleInfo.Query(queryParameters), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QuerySamples", e);
            }
        }

        protected AbstractMessageHandlerResponse __ReturnSample(QueryParameters queryParameters, LegacyLockInfo lockInfo,
                                                                String invoiceNumber, List<int> lineNumbers, Date returnDate)
        {
            try
            {
                // A missing return date or the minimum Date value is replaced by today, so clients
                // can leave it out.
                if (returnDate == null || returnDate == Date.MinZenlavoDate)
                {
                    returnDate = Date.Now;
                }

                LockEntry lockEntry = null;

                // The lock is optional here; a null lockInfo passes a null lock entry to
                // SampleInfo.ReturnSample.
                if (lockInfo != null)
                {
                    lockEntry = lockInfo.GetModel();
                }

                return new AbstractMessageHandlerResponse("__ReturnSample", false,
                                                          SampleInfo.ReturnSample(lockEntry, invoiceNumber, lineNumbers, returnDate),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ReturnSample", e);
            }
        }

        #endregion SAMPLE HANDLES

        #region ESTIMATE HANDLERS

        /// <summary>
        /// Same shape as __GetOrder for estimates: with lockEstimate the reply includes the new
        /// lock entry, or an error if the lock is refused; without it the estimate comes back with
        /// no lock.
        /// </summary>
        protected AbstractMessageHandlerResponse __GetBidProEstimate(QueryParameters queryParameters, String estimateNumber,
                                                                     byte subNumber, Boolean lockEstimate)
        {
            try
            {
                AbstractMessageHandlerResponse mhr = null;
                LegacyEstimate est = null;
                BidProEstimate estimate = BidProEstimate.Get(estimateNumber, subNumber, true, true);

                if (estimate != null)
                {
                    if (lockEstimate)
                    {
                        LockResults lockResults = DbLogon.RecordLocking.Lock(estimate, true);

                        if (lockResults.OwnLock == true)
                        {
                            est = new LegacyEstimate(ActionFlag.None, estimate, lockResults.LockEntry);
                        }

                        if (est != null)
                        {
                            mhr = new AbstractMessageHandlerResponse("__GetBidProEstimate", false, est, queryParameters);
                        }
                        else
                        {
                            mhr = new AbstractMessageHandlerResponse("__GetBidProEstimate", true, "could not obtain lock", queryParameters);
                        }
                    }
                    else
                    {
                        mhr = new AbstractMessageHandlerResponse("__GetBidProEstimate", false, new LegacyEstimate(ActionFlag.None, estimate, null), queryParameters);
                    }
                }
                else
                {
                    mhr = new AbstractMessageHandlerResponse("__GetBidProEstimate", true, "failed to find estimate", queryParameters);
                }

                return mhr;
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetBidProEstimate", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryBidProEstimates(QueryParameters queryParameters)
        {
            AbstractMessageHandlerResponse result;

            try
            {
                // Lightweight mode returns summary estimates; otherwise each full estimate is
                // wrapped with ActionFlag.None and no lock entry.
                if (queryParameters.Lightweight == true)
                {
                    result = new AbstractMessageHandlerResponse("__QueryBidProEstimates", false, LightWeightEstimate.Query(queryParameters),
                                                                queryParameters);
                }
                else
                {
                    List<LegacyEstimate> ests = new List<LegacyEstimate>();

                    foreach (BidProEstimate model in BidProEstimate.LegacyQuery(queryParameters))
                    {
                        ests.Add(new LegacyEstimate(ActionFlag.None, model, null));
                    }

                    result = new AbstractMessageHandlerResponse("__QueryBidProEstimates", false, ests, queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new AbstractMessageHandlerResponse("__QueryBidProEstimates", e);
            }

            return result;
        }

        protected AbstractMessageHandlerResponse __QueryLightweightBidProEsitmates(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__QueryLightweightBidProEsitmates", false,
                                                          LightWeightEstimate.Query(queryParameters), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryLightweightBidProEsitmates", e);
            }
        }

        protected AbstractMessageHandlerResponse __SaveBidProEstimate(QueryParameters queryParameters, LegacyEstimate legacyEstimate)
        {
            try
            {
                // GetModel yields the estimate model and the client's lock entry; a null
                // legacyEstimate throws here and returns an exception reply.
                var tuple = legacyEstimate.GetModel();
                OwnLockResults olr = DbLogon.RecordLocking.OwnLock(tuple.Item2, tuple.Item1);

                // There can be a yes 'Error' state even if is:Error(false) due to a lock failure and such???
                // So we for now will check on lock status internally instead of relying on the is:Error flag.
                if (!tuple.Item1.ExistsInDatabase || (tuple.Item1.ExistsInDatabase && olr.OwnLock))
                {
                    // The action flag records whether the estimate was already stored before Save,
                    // so the save response reports Insert or Update.
                    var actionFlag = ActionFlag.Insert;

                    if (tuple.Item1.ExistsInDatabase)
                    {
                        actionFlag = ActionFlag.Update;
                    }

                    var operationResponse = tuple.Item1.Save(false);
                    var legacyEstimateSaveResponse = new LegacyEstimateSaveResponse(actionFlag, operationResponse, tuple.Item1);

                    return new AbstractMessageHandlerResponse("__SaveBidProEstimate", !legacyEstimateSaveResponse.Saved,
                        legacyEstimateSaveResponse, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__SaveBidProEstimate", true, olr.ErrorMessage, queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SaveBidProEstimate", e);
            }
        }

        /// <summary>
        /// Exports an estimate to a new order. The export takes every line, carries the internal
        /// header and line notes, dates the order today with no delivery date, and merges similar
        /// lines when combineLikeLines is set. The overage customer comes from the estimate's
        /// overage fields when an overage name exists, otherwise from the estimate's own customer.
        /// </summary>
        protected AbstractMessageHandlerResponse __CreateOrderFromBidProEstimate(QueryParameters queryParameters, Boolean asWebOrder,
                                                                                 Boolean combineLikeLines, String estimatenumber, byte subnumber)
        {
            try
            {
                BidProEstimate estimate = BidProEstimate.Get(estimatenumber, subnumber, true, true);

                if (estimate != null)
                {
                    ExportParameters ep = new ExportParameters(estimate);
                    ep.InvoiceNumber = "";
                    ep.CreateOverage = true;
                    ep.OverageCustomerSeqNum = estimate.CustomerSeqNum;

                    if (!string.IsNullOrWhiteSpace(estimate.OverageName))
                    {
                        // Customer.Split is indexed at 0 and 1 for first and last name, so it has
                        // to return at least two parts for any name, a single word included.
                        string[] splits = Zenlavo.Model.Common.Customer.Split(estimate.OverageName);
                        ep.OverageCustomerFirstName = splits[0];
                        ep.OverageCustomerLastName = splits[1];
                        ep.OverageCustomerAddress1 = estimate.OverageAddress1;
                        ep.OverageCustomerAddress2 = estimate.OverageAddress2;
                        ep.OverageCustomerCity = estimate.OverageCity;
                        ep.OverageCustomerState = estimate.OverageState;
                        ep.OverageCustomerZip = estimate.OverageZip;
                        // The overage branch leaves the email blank, while the customer branch
                        // copies the customer's email address.
                        ep.OverageCustomerEmail = "";
                    }
                    else
                    {
                        string[] splits = Zenlavo.Model.Common.Customer.Split(estimate.CustomerName);
                        ep.OverageCustomerFirstName = splits[0];
                        ep.OverageCustomerLastName = splits[1];
                        ep.OverageCustomerAddress1 = estimate.CustomerAddress1;
                        ep.OverageCustomerAddress2 = estimate.CustomerAddress2;
                        ep.OverageCustomerCity = estimate.CustomerCity;
                        ep.OverageCustomerState = estimate.CustomerState;
                        ep.OverageCustomerZip = estimate.CustomerZip;
                        ep.OverageCustomerEmail = estimate.CustomerEmailAddress;
                    }

                    ep.OrderDate = Date.Now;
                    ep.DeliverDate = null;
                    ep.AsWebOrder = asWebOrder;
                    ep.AllLines = true;

                    // Besides AllLines, every line number of the estimate is listed in ep.Lines.
                    foreach (BidProLine line in estimate.Lines)
                    {
                        ep.Lines.Add(line.LineNumber);
                    }

                    ep.AllLines = true;
                    ep.ExportInternalNoteToOrder = true;
                    ep.ExportInternalLineNotesToOrderLines = true;
                    ep.CombineAndAppendSimilarLines = combineLikeLines;

                    OperationResults<Tuple<Zenlavo.Model.Composite.Order, Zenlavo.Model.Common.Header>> results = estimate.CreateOrder(ep);

                    // A null ResultObject gives the save response a null order; OrderSaved then
                    // decides the error flag below.
                    LegacyOrderSaveResponse oer = new LegacyOrderSaveResponse(results.ResponseList,
                        (results.ResultObject != null) ? results.ResultObject.Item1 : null, null);

                    if (oer != null && oer.OrderSaved == true)
                    {
                        return new AbstractMessageHandlerResponse("__CreateOrderFromBidProEstimate", false, oer, queryParameters);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__CreateOrderFromBidProEstimate", true, oer, queryParameters);
                    }
                }
                else
                {
                    // A missing estimate returns its message inside an OrderSaveResponse with the
                    // error flag set.
                    return new AbstractMessageHandlerResponse("__CreateOrderFromBidProEstimate", true, new OrderSaveResponse("Could not find the BidPro estimate"),
                                                              queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__CreateOrderFromBidProEstimate", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListEstimatePrintGroups(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListEstimatePrintGroups", false, LegacyEstimatePrintGroup.List(),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListEstimatePrintGroups", e);
            }
        }

        #endregion ESTIMATE HANDLERS

        #region Schedule Pro

        protected AbstractMessageHandlerResponse __ListCrews(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListCrews", false, XCrew.List(activeOnly),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListCrews", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListPersonnel(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListPersonnel", false, SchedulePro.Personnel.List(activeOnly),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListPersonnel", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListTimeSlots(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListTimeSlots", false, XTime.List(activeOnly),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListTimeSlots", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListTracking1Values(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListTracking1Values", false, XTrack1.List(),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListTracking1Values", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListTracking2Values(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListTracking2Values", false, XTrack2.List(),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListTracking2Values", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListJobStatuses(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListJobStatuses", false, XStatus.List(),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListJobStatuses", e);
            }
        }

        protected AbstractMessageHandlerResponse __SetJobStatus(QueryParameters queryParameters, int jobId, string jobStatus)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__SetJobStatus", false, XStatus.SetJobStatus(jobId, jobStatus),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SetJobStatus", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetScheduleProJob(QueryParameters queryParameters, int jobid)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetScheduleProJob", false, XJob.Get(jobid),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetScheduleProJob", e);
            }
        }

        protected AbstractMessageHandlerResponse __SaveScheduleProJob(QueryParameters queryParameters, XJob job)
        {
            try
            {
                // After a successful save the job is read back by Id, so the reply reflects what
                // was stored rather than the client's copy.
                if (job.Save())
                {
                    return new AbstractMessageHandlerResponse("__SaveScheduleProJob", false, XJob.Get(job.Id), queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__SaveScheduleProJob", true, "Could not save job",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SaveScheduleProJob", e);
            }
        }

        protected AbstractMessageHandlerResponse __ScheduleJob(QueryParameters queryParameters, string invoiceNumber, string depot, string crewname, Date scheduledStartDate, int days, string track1, string track2)
        {
            try
            {
                // XJob.Create returns a response object whose error flag chooses between returning
                // the new job and returning its message.
                XJobCreateResponse response = XJob.Create(invoiceNumber, depot, crewname, scheduledStartDate, days, track1, track2);

                if (!response.IsError)
                {
                    return new AbstractMessageHandlerResponse("__ScheduleJob", false, response.XJob,
                                                          queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__ScheduleJob", true, response.Message,
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SaveScheduleProJob", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetScheduleProAlerts(QueryParameters queryParameters, string invoicenumber, int linenumber)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetScheduleProAlerts", false, Zenlavo.Core.Api.SchedulePro.XBCOE.List(invoicenumber, linenumber),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetScheduleProAlerts", e);
            }
        }

        protected AbstractMessageHandlerResponse __SaveScheduleProAlert(QueryParameters queryParameters, Zenlavo.Core.Api.SchedulePro.XBCOE xbcoe)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__SaveScheduleProAlert", false, xbcoe.Save(),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__SaveScheduleProAlert", e);
            }
        }

        #endregion

        #region ATTACHMENT HANDLERS

        /// <summary>
        /// Adds an attachment from either a URL or base64 data: a non-blank url is passed as both
        /// the data and the url arguments with the final flag true, otherwise base64FileData is
        /// passed with it false. Attachment.Add returns the created attachment and a message, and a
        /// null attachment turns that message into an error reply.
        /// </summary>
        protected AbstractMessageHandlerResponse __AddAttachment(QueryParameters queryParameters,
            IAttachmentParameterProvider ipp, int paperlessDocumentTypeId, string fileExtension, string description, string url, String base64FileData)
        {
            try
            {
                LegacyAttachmentDescriptor lad = null;
                // Starts as (null, "") so the message is defined even if Add throws before
                // assigning.
                ValueTuple<Zenlavo.Model.Common.Attachments.Attachment, string> tuple = new ValueTuple<Zenlavo.Model.Common.Attachments.Attachment, string>(null, "");

                if (!string.IsNullOrWhiteSpace(url))
                {
                    tuple = Zenlavo.Model.Common.Attachments.Attachment.Add(url, fileExtension, description, url, ipp, paperlessDocumentTypeId, true);
                }
                else
                {
                    tuple = Zenlavo.Model.Common.Attachments.Attachment.Add(base64FileData, fileExtension, description, url, ipp, paperlessDocumentTypeId, false);
                }

                if (tuple.Item1 != null)
                {
                    lad = new LegacyAttachmentDescriptor(tuple.Item1);
                }

                if (lad != null)
                {
                    return new AbstractMessageHandlerResponse("__AddAttachment", false, lad, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__AddAttachment", true, tuple.Item2, queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__AddAttachment", e);
            }
        }

        protected AbstractMessageHandlerResponse __UpdatePaperlessAttachmentLinking(QueryParameters queryParameters,
        IAttachmentParameterProvider ipp, int paperlessDocumentId)
        {
            try
            {
                LegacyAttachmentDescriptor lad = null;
                Zenlavo.Model.Common.Attachments.Attachment result = Zenlavo.Model.Common.Attachments.Attachment.UpdatePaperlessLinking(ipp, paperlessDocumentId);

                if (result != null)
                {
                    lad = new LegacyAttachmentDescriptor(result);
                }

                if (lad != null)
                {
                    return new AbstractMessageHandlerResponse("__UpdatePaperlessAttachmentLinking", false, lad, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__UpdatePaperlessAttachmentLinking", true, "Failed to update paperless attachment linking",
                        queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__UpdatePaperlessAttachmentLinking", e);
            }
        }

        protected AbstractMessageHandlerResponse __DeleteAttachment(QueryParameters queryParameters,
                                                                    LegacyAttachmentDescriptor attachmentDescriptor)
        {
            try
            {
                if (Zenlavo.Model.Common.Attachments.Attachment.Delete(attachmentDescriptor.SeqNum))
                {
                    return new AbstractMessageHandlerResponse("__DeleteAttachment", false, true, queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__DeleteAttachment", true, "failed to delete attachment", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__DeleteAttachment", e);
            }
        }

        /// <summary>
        /// Lists attachments for one picture group, where the meaning of paramOne to paramThree
        /// depends on the group. Values that arrive as the text "null", in any case, are first
        /// turned into real nulls.
        /// </summary>
        protected AbstractMessageHandlerResponse __ListAttachments(QueryParameters queryParameters,
                                                                   PictureGroups which, object paramOne, object paramTwo,
                                                                   object paramThree)
        {
            try
            {
                // Convert.ToInt32(null) and Convert.ToByte(null) return 0, so a numeric parameter
                // that is missing becomes 0 rather than an exception.
                if (paramOne == null || paramOne.ToString().Equals("null", StringComparison.InvariantCultureIgnoreCase))
                {
                    paramOne = null;
                }

                if (paramTwo == null || paramTwo.ToString().Equals("null", StringComparison.InvariantCultureIgnoreCase))
                {
                    paramTwo = null;
                }

                if (paramThree == null || paramThree.ToString().Equals("null", StringComparison.InvariantCultureIgnoreCase))
                {
                    paramThree = null;
                }

                List<Zenlavo.Model.Common.Attachments.Attachment> attachments = new List<Zenlavo.Model.Common.Attachments.Attachment>();

                // Product-color groups read paramThree; service, line and template groups read
                // paramOne with paramTwo, and template lines also paramThree; inventory and
                // product groups read paramOne.
                switch (which)
                {
                    case PictureGroups.RollProductColor:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetRollProductColorAttachementDescriptors(Convert.ToInt32(paramThree));
                        break;
                    case PictureGroups.ItemProductColor:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetItemProductColorAttachementDescriptors(Convert.ToInt32(paramThree));
                        break;
                    case PictureGroups.ServicePictures:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetServiceAttachementDescriptors(Convert.ToString(paramOne), Convert.ToString(paramTwo));
                        break;
                    case PictureGroups.HeaderPictures:
                        // A boxed int paramOne is used directly; anything else is treated as an
                        // invoice number and looked up through Order.GetInvoiceNumber first.
                        if (paramOne is int)
                        {
                            attachments = Zenlavo.Model.Common.Attachments.Attachment.GetInvoiceAttachements(Convert.ToInt32(paramOne));
                        }
                        else
                        {
                            attachments = Zenlavo.Model.Common.Attachments.Attachment.GetInvoiceAttachements(Zenlavo.Model.Composite.Order.GetInvoiceNumber(Convert.ToString(paramOne)));
                        }
                        break;
                    case PictureGroups.LinePictures:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetInvoiceLineAttachementDescriptors(Convert.ToString(paramOne), Convert.ToInt32(paramTwo));
                        break;
                    case PictureGroups.EstHeadPictures:
                        // Same rule as header pictures: an int is used directly, anything else
                        // goes through Order.GetQuoteNumber.
                        if (paramOne is int)
                        {
                            attachments = Zenlavo.Model.Common.Attachments.Attachment.GetEstimateAttachements(Convert.ToInt32(paramOne));
                        }
                        else
                        {
                            attachments = Zenlavo.Model.Common.Attachments.Attachment.GetEstimateAttachements(Zenlavo.Model.Composite.Order.GetQuoteNumber(Convert.ToString(paramOne)));
                        }
                        break;
                    case PictureGroups.EstLinePictures:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetEstimateLineAttachementDescriptors(Convert.ToString(paramOne), Convert.ToInt32(paramTwo));
                        break;
                    case PictureGroups.JeHeadPictures:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetTemplateAttachementDescriptors(Convert.ToString(paramOne), Convert.ToByte(paramTwo));
                        break;
                    case PictureGroups.JeLinePictures:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetTemplateLineAttachementDescriptors(Convert.ToString(paramOne), Convert.ToByte(paramTwo), Convert.ToInt32(paramThree));
                        break;
                    case PictureGroups.RollInventory:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetRollInventoryAttachementDescriptors(Convert.ToInt32(paramOne));
                        break;
                    case PictureGroups.ItemInventory:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetItemInventoryAttachementDescriptors(Convert.ToInt32(paramOne));
                        break;
                    case PictureGroups.RollProduct:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetRollProductAttachementDescriptors(Convert.ToInt32(paramOne));
                        break;
                    case PictureGroups.ItemProduct:
                        attachments = Zenlavo.Model.Common.Attachments.Attachment.GetItemProductAttachementDescriptors(Convert.ToInt32(paramOne));
                        break;
                }

                // Groups not named in the switch keep the empty list and return an empty
                // descriptor list, not an error.
                List<LegacyAttachmentDescriptor> descriptors = new List<LegacyAttachmentDescriptor>();

                foreach (Zenlavo.Model.Common.Attachments.Attachment model in attachments)
                {
                    descriptors.Add(new LegacyAttachmentDescriptor(model));
                }

                return new AbstractMessageHandlerResponse("__ListAttachments", false, descriptors, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListAttachments", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetAttachment(QueryParameters queryParameters, int seqnum)
        {
            AbstractMessageHandlerResponse result;

            try
            {
                string attachData = Zenlavo.Model.Common.Attachments.Attachment.GetAttachmentData(seqnum);

                if (attachData != null)
                {
                    result = new AbstractMessageHandlerResponse("__GetAttachment", false, attachData, queryParameters);
                    // SkipJsonSerialize is set only on this reply, whose payload is the raw
                    // attachment data string.
                    result.SkipJsonSerialize = true;
                }
                else
                {
                    result = new AbstractMessageHandlerResponse("__GetAttachment", true, "Failed to find image", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new AbstractMessageHandlerResponse("__GetAttachment", e);
            }

            return result;
        }

        protected AbstractMessageHandlerResponse __DefaultPaperlessDocumentType(QueryParameters queryParameters, PictureGroups pictureGroup)
        {
            try
            {
                // 0 is returned when paperless is disabled in the system configuration, without
                // calling the paperless wrapper.
                int defaultDocType = 0;

                if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                {
                    defaultDocType = PaperlessApiWrapper.GetPaperlessDefaultDocumentType(pictureGroup);
                }

                return new AbstractMessageHandlerResponse("__DefaultPaperlessDocumentType", false, defaultDocType, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__DefaultPaperlessDocumentType", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListPaperlessDocumentTypes(QueryParameters queryParameters, string username, Zenlavo.Model.Common.Attachments.PictureGroups pictureGroup)
        {
            try
            {
                List<PaperlessDocumentTypeJsonModel> jsonDocTypes = new List<PaperlessDocumentTypeJsonModel>();

                // When paperless is off the reply is an empty list, not an error.
                if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                {
                    List<Zenlavo.Model.Common.Attachments.PaperlessDocumentType> docTypes = Zenlavo.Model.Common.Attachments.PaperlessApiWrapper.ListPaperlessDocumentTypes(username, pictureGroup);

                    foreach (Zenlavo.Model.Common.Attachments.PaperlessDocumentType dt in docTypes)
                    {
                        jsonDocTypes.Add(new PaperlessDocumentTypeJsonModel(dt));
                    }
                }
                else
                {
                    jsonDocTypes = new List<PaperlessDocumentTypeJsonModel>();
                }

                return new AbstractMessageHandlerResponse("__ListPaperlessDocumentTypes", false, jsonDocTypes, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListPaperlessDocumentTypes", e);
            }
        }

        /// <summary>
        /// Downloads the URL's body as text and returns the part after the first comma, which drops
        /// a data-URI style prefix such as "data:image/png;base64,"; with a second comma only the
        /// text between the first two is kept. Returns null on any failure, including network
        /// errors and responses that fail the HttpWebResponse cast.
        /// </summary>
        protected string DownloadBase64Blob(string url)
        {
            string msg = null;

            try
            {
                using (Stream stream = ((HttpWebResponse)WebRequest.Create(url).GetResponse()).GetResponseStream())
                {
                    long prevPosition = 0;

                    // Position is saved and restored only for a seekable stream.
                    if (stream.CanSeek)
                    {
                        prevPosition = stream.Position;
                        stream.Position = 0;
                    }

                    try
                    {
                        // Reads into a buffer that starts at 4096 bytes and doubles when full.
                        // When it fills exactly, one extra byte is probed: if present, the buffer
                        // grows to 8192, the 4096 bytes are copied, the probed byte goes at index
                        // 4096 and reading resumes at 4097; if the stream has ended, the buffer
                        // already holds exactly what was read.
                        byte[] buffer = new byte[4096];
                        int index = 0;
                        int bytesRead;

                        while ((bytesRead = stream.Read(buffer, index, buffer.Length - index)) > 0)
                        {
                            index += bytesRead;

                            if (index == buffer.Length)
                            {
                                int b = stream.ReadByte();

                                if (b != -1)
                                {
                                    byte[] newBuffer = new byte[buffer.Length * 2];
                                    Buffer.BlockCopy(buffer, 0, newBuffer, 0, buffer.Length);
                                    Buffer.SetByte(newBuffer, index, unchecked((byte)b));
                                    buffer = newBuffer;
                                    index++;
                                }
                            }
                        }

                        byte[] rbuffer = buffer;

                        // Trims to the bytes actually read: a 10-byte body leaves a 4096-byte
                        // buffer that is copied down to 10 bytes.
                        if (buffer.Length != index)
                        {
                            rbuffer = new byte[index];
                            Buffer.BlockCopy(buffer, 0, rbuffer, 0, index);
                        }

                        // Base64 text uses only ASCII characters, so it decodes to the same text
                        // under the usual Default encodings.
                        msg = Encoding.Default.GetString(rbuffer);

                        if (msg.Contains(","))
                        {
                            msg = msg.Split(',')[1];
                        }
                    }
                    finally
                    {
                        if (stream.CanSeek)
                        {
                            stream.Position = prevPosition;
                        }
                    }
                }
            }
            catch (Exception)
            {
                msg = null;
            }

            return msg;
        }

        #endregion ATTACHMENT HANDLERS

        #region WAREHOUSE HANDLERS

        /// <summary>
        /// Unlike the other product getters, this one picks the model from the useMoeProduct
        /// argument, not from queryParameters.
        /// </summary>
        protected AbstractMessageHandlerResponse __GetProductFromBarcode(QueryParameters queryParameters, Boolean useMoeProduct, String barcode, Boolean excludeAttachments)
        {
            try
            {
                if (useMoeProduct == true)
                {
                    return new AbstractMessageHandlerResponse("__GetProductFromBarcode", false,
                                                              Zenlavo.JsonModel.Legacy.Measure.ProductWithColors.GetProductForBarcode(barcode, !excludeAttachments),
                                                              queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetProductFromBarcode", false,
                                                              Zenlavo.Core.Api.Products.Product.GetProductForBarcode(barcode), queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetProductFromBarcode", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetInventoryFromBarcode(QueryParameters queryParameters, String barcode, Boolean availableOnly)
        {
            try
            {
                // Each FoundInventory record becomes a LegacyFoundInventory in the same order;
                // availableOnly is passed through to the lookup.
                var foundInventory = FoundInventory.GetInventoryFromBarcode(barcode, availableOnly);
                List<LegacyFoundInventory> foundJsonModels = new List<LegacyFoundInventory>();

                foreach (FoundInventory fi in foundInventory)
                {
                    foundJsonModels.Add(new LegacyFoundInventory(fi));
                }

                return new AbstractMessageHandlerResponse("__GetInventoryFromBarcode", false, foundJsonModels, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetInventoryFromBarcode", e);
            }
        }

        #endregion WAREHOUSE HANDLERS

        #region INVOICE HANDLERS

        protected AbstractMessageHandlerResponse __GetRecurringNote(QueryParameters queryParameters, int seqnum)
        {
            try
            {
                // A missing recurring note is an error reply, unlike __GetCustomer, which returns
                // a null payload.
                StandardNote model = StandardNote.Get(seqnum);

                if (model != null)
                {
                    return new AbstractMessageHandlerResponse("__GetRecurringNote", false, new LegacyRecurringNote(model), queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetRecurringNote", true, "recurring note not found", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetRecurringNote", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListRecurringNotes(QueryParameters queryParameters)
        {
            try
            {
                List<LegacyRecurringNote> notes = new List<LegacyRecurringNote>();

                foreach (StandardNote model in StandardNote.List())
                {
                    notes.Add(new LegacyRecurringNote(model));
                }

                return new AbstractMessageHandlerResponse("__ListRecurringNotes", false, notes, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListRecurringNotes", e);
            }
        }

        protected AbstractMessageHandlerResponse __QueryRecurringNotes(QueryParameters queryParameters, String description)
        {
            try
            {
                List<LegacyRecurringNote> notes = new List<LegacyRecurringNote>();

                // Same conversion as __ListRecurringNotes, over the notes that StandardNote.Query
                // returns for the description.
                foreach (StandardNote model in StandardNote.Query(description))
                {
                    notes.Add(new LegacyRecurringNote(model));
                }

                return new AbstractMessageHandlerResponse("__QueryRecurringNotes", false, notes, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QueryRecurringNotes", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetProductServiceNote(QueryParameters queryParameters, int priceListSeqnum, Boolean asHtml)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetProductServiceNote", false, CommentsBuffer.GetProductServiceNote(priceListSeqnum, asHtml),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetProductServiceNote", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetRollInventoryNote(QueryParameters queryParameters, int seqNum, Boolean asHtml)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetRollInventoryNote", false, CommentsBuffer.GetRollInventoryNote(seqNum, asHtml),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetRollInventoryNote", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetItemInventroyNote(QueryParameters queryParameters, int sysRefNum, Boolean asHtml)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetItemInventroyNote", false, CommentsBuffer.GetItemInventroyNote(sysRefNum, asHtml),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetItemInventroyNote", e);
            }
        }

        #endregion INVOICE HANDLERS

        #region RECEIPT HANDLERS

        protected AbstractMessageHandlerResponse __ListReceiptConfigs(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListReceiptConfigs", false, LegacyReceiptConfig.ToJsonModel(ReceiptConfig.List(activeOnly)),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListReceiptConfigs", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListCreditCardConfigs(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListCreditCardConfigs", false,
                    CreditCardConfJsonModel.ToJsonModel(CreditCardConf.List()), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListCreditCardConfigs", e);
            }
        }

        /// <summary>
        /// Posts a payment against an order or overage invoice: IsAOverage on the invoice number
        /// selects the Overage type, otherwise Order. A lock supplied by the client is checked and
        /// kept; otherwise one is taken here and released in the finally block, even when applying
        /// the payment fails.
        /// </summary>
        protected AbstractMessageHandlerResponse __PostPayment(QueryParameters queryParameters, Payment payment, LegacyLockInfo orderLock)
        {
            try
            {
                AbstractMessageHandlerResponse result = null;

                // Both a payment and a non-blank invoice number are required before any lookup.
                if (payment != null && !string.IsNullOrWhiteSpace(payment.InvoiceNumber))
                {
                    Boolean releaseLock = false;

                    Zenlavo.Model.Composite.Order order = null;

                    if (Zenlavo.Model.Composite.Order.IsAOverage(payment.InvoiceNumber) == true)
                    {
                        order = Zenlavo.Model.Composite.Order.Get(OrderTypeFlag.Overage, payment.InvoiceNumber, true, true);
                    }
                    else
                    {
                        order = Zenlavo.Model.Composite.Order.Get(OrderTypeFlag.Order, payment.InvoiceNumber, true, true);
                    }

                    LockEntry lockEntry = null;
                    OwnLockResults olr = new OwnLockResults();

                    try
                    {
                        if (order != null)
                        {
                            if (orderLock == null)
                            {
                                LockResults lockResults = DbLogon.RecordLocking.Lock(order, true);

                                if (lockResults.OwnLock == true)
                                {
                                    lockEntry = lockResults.LockEntry;
                                }

                                releaseLock = true;
                            }
                            else
                            {
                                lockEntry = orderLock.GetModel();
                            }

                            // Ownership is re-checked after locking, so one test covers a client
                            // lock that is no longer valid and a lock this method could not take.
                            olr = DbLogon.RecordLocking.OwnLock(lockEntry, order);

                            if (olr.OwnLock == true)
                            {
                                LegacyPaymentResponse lpr = ZenlavoApi.ApplyPayment(lockEntry, order, payment);

                                if (lpr != null && !lpr.IsError)
                                {
                                    result = new AbstractMessageHandlerResponse("__PostPayment", false, lpr, queryParameters);
                                }
                                else
                                {
                                    // A null payment response is reported with the fixed lock
                                    // message; otherwise the response's own message is returned.
                                    result = new AbstractMessageHandlerResponse("__PostPayment", true, lpr == null ? "Could not obtain a valid lock" : lpr.Message,
                                     queryParameters);
                                }
                            }
                            else
                            {
                                result = new AbstractMessageHandlerResponse("__PostPayment", true, olr.ErrorMessage,
                                    queryParameters);
                            }
                        }
                        else
                        {
                            result = new AbstractMessageHandlerResponse("__PostPayment", true, "Could not find order '" + payment.InvoiceNumber + "'",
                                queryParameters);
                        }
                    }
                    finally
                    {
                        // The finally runs on success, error replies and exceptions alike, so a
                        // self-taken lock is not left behind; the client's lock is never released
                        // here.
                        if (releaseLock == true && lockEntry != null)
                        {
                            DbLogon.RecordLocking.UnLock(lockEntry);
                        }
                    }

                    return result;
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__PostPayment", true, "no payment (or payment invoice number) provided", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__PostPayment", e);
            }
        }

        #endregion RECEIPT HANDLERS

        #region BILLING HANDLERS

        /// <summary>
        /// Adds new order lines from found inventory records and cuts the inventory for them. The
        /// client's order lock must be present and marked locked, and each inventory record is then
        /// locked too; all of those locks must succeed before the order changes, and every
        /// inventory lock taken is released in finally. The order lock itself stays with the
        /// client.
        /// </summary>
        protected AbstractMessageHandlerResponse __CreateSalesLines(QueryParameters queryParameters, LegacyLockInfo orderLock,
                                                                    List<LegacyFoundInventory> foundInventory)
        {
            AbstractMessageHandlerResponse result = null;
            Zenlavo.Model.Composite.Order order = null;
            LegacyOrderSaveResponse lor = null;
            List<LockResults> lockResults = new List<LockResults>();

            try
            {
                if (orderLock != null && orderLock.IsLocked && foundInventory != null && foundInventory.Count > 0)
                {
                    order = (Zenlavo.Model.Composite.Order)orderLock.GetModel().GetLockedModel(false, false);

                    if (order != null)
                    {
                        int orderLineNumber = order.GetMaxOrderLineNumber() + 1;
                        Dictionary<int, FoundInventory> invToOrder = new Dictionary<int, FoundInventory>();

                        foreach (LegacyFoundInventory lfi in foundInventory)
                        {
                            FoundInventory fi = lfi.GetModel();

                            invToOrder.Add(orderLineNumber, fi);

                            orderLineNumber++;
                        }

                        foreach (var kvp in invToOrder)
                        {
                            // Every lock result is kept in lockResults, including refusals, so the
                            // finally block can release exactly the locks that were obtained.
                            lockResults.Add(DbLogon.RecordLocking.Lock(kvp.Value, true));
                        }

                        // A single refused lock cancels the whole operation before the order is
                        // touched; the locks that were obtained are still released in finally.
                        Boolean allLocksObtained = true;

                        foreach (LockResults lr in lockResults)
                        {
                            if (lr.OwnLock == false)
                            {
                                allLocksObtained = false;
                            }
                        }

                        if (allLocksObtained == true)
                        {
                            foreach (var kvp in invToOrder)
                            {
                                // Each inventory record fills its assigned line number on the
                                // in-memory order before the single save.
                                kvp.Value.PopulateOrderLine(order, kvp.Key);
                            }

                            // The order is saved once with all new lines, and cuts happen only
                            // after that save succeeds.
                            lor = new LegacyOrderSaveResponse(order.Save(false), order, null);

                            if (lor != null && lor.OrderSaved)
                            {
                                List<CutInventory> cutInvs = new List<CutInventory>();

                                // Only lines whose numbers were assigned above get a cut; existing
                                // lines are skipped by the dictionary lookup.
                                foreach (var loline in lor.Order.Lines)
                                {
                                    if (invToOrder.ContainsKey((int)loline.LineNumber))
                                    {
                                        cutInvs.Add(invToOrder[(int)loline.LineNumber].CreateCut(loline.LineNumber));
                                    }
                                }

                                List<Zenlavo.JsonModel.Legacy.Measure.AssignResponse> cutresults = new List<JsonModel.Legacy.Measure.AssignResponse>();

                                // Each cut result is wrapped as an AssignResponse and returned
                                // beside the save response; a failed cut does not turn the reply
                                // into an error.
                                foreach (var cir in order.LegacyCutInventory(cutInvs))
                                {
                                    cutresults.Add(new JsonModel.Legacy.Measure.AssignResponse(cir));
                                }

                                // The order is reloaded from the database so the reply shows the
                                // state after the cuts, not the copy saved before them.
                                lor.Order = new LegacyOrder(Zenlavo.Model.Composite.Order.Get(OrderTypeFlag.Order, lor.Order.InvoiceNumber, true, true),
                                    null);

                                result = new AbstractMessageHandlerResponse("__CreateSalesLines", false, new Zenlavo.JsonModel.Legacy.Measure.AssignResponseWrapper(lor, cutresults), queryParameters);
                            }
                            else
                            {
                                result = new AbstractMessageHandlerResponse("__CreateSalesLines", true, lor, queryParameters);
                            }
                        }
                        else
                        {
                            result = new AbstractMessageHandlerResponse("__CreateSalesLines", true, "Could not lock all inventory records",
                                                                    queryParameters);
                        }
                    }
                    else
                    {
                        LOG.Error("Expected parameters missing");
                        result = new AbstractMessageHandlerResponse("__CreateSalesLines", true, "Could not find order for lock string",
                                                                    queryParameters);
                    }
                }
                else
                {
                    LOG.Error("Expected parameters missing");
                    result = new AbstractMessageHandlerResponse("__CreateSalesLines", true, "Expected parameters missing",
                                                                queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new AbstractMessageHandlerResponse("__CreateSalesLines", e);
            }
            finally
            {
                // Unlock failures are swallowed so one bad release neither stops the rest nor
                // replaces the result.
                foreach (LockResults lr in lockResults)
                {
                    if (lr.OwnLock)
                    {
                        try
                        {
                            DbLogon.RecordLocking.UnLock(lr.LockEntry);
                        }
                        catch (Exception) { }
                    }
                }
            }

            return result;
        }

        #endregion BILLING HANDLERS

        #region ACCOUNTING HANDLERS

        protected AbstractMessageHandlerResponse __ListAccounts(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListAccounts", false, LegacyAccount.List(activeOnly), queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListAccounts", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListSuppliers(QueryParameters queryParameters, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListSuppliers", false, LegacySupplier.ToJsonModel(Supplier.List(activeOnly)),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListSuppliers", e);
            }
        }

        protected AbstractMessageHandlerResponse __QuerySuppliers(QueryParameters queryParameters, String name, Boolean activeOnly)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__QuerySuppliers", false, LegacySupplier.ToJsonModel(Supplier.LegacyQuery(name, activeOnly)),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__QuerySuppliers", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListGstCodes(QueryParameters queryParameters)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListGstCodes", false, LegacyGstCode.ToJsonModel(GSTCodes.GetAll()),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListGstCodes", e);
            }
        }

        protected AbstractMessageHandlerResponse __PostPayable(QueryParameters queryParameters, LegacyPayableList payables)
        {
            try
            {
                if (payables != null)
                {
                    // A null list is an error; otherwise the result of AddPayables is the payload
                    // with the error flag false.
                    return new AbstractMessageHandlerResponse("__PostPayable", false, ZenlavoApi.AddPayables(payables), queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__PostPayable", true, "no payables provided", queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__PostPayable", e);
            }
        }

        protected AbstractMessageHandlerResponse __ListReceipts(QueryParameters queryParameters, String invoiceNumber)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__ListReceipts", false, LegacyReceipt.ToJsonModel(Zenlavo.Model.Common.Receipt.GetReceipts(invoiceNumber)),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__ListReceipts", e);
            }
        }

        #endregion ACCOUNTING HANDLERS

        #region Installer Pro
        /// <summary>
        /// The third GetAllJobs argument is retrieveAll when that is true and includeTempLines
        /// otherwise, so it works out to retrieveAll or includeTempLines: retrieveAll true passes
        /// true, and retrieveAll false with includeTempLines true also passes true. A null job map
        /// is reported as an error.
        /// </summary>
        protected AbstractMessageHandlerResponse __GetAllInstallerJobsForDay(QueryParameters queryParameters, Date searchDate, InstallerNotes installerNoteReadLocation, Boolean retrieveAll, Boolean includeTempLines)
        {
            try
            {
                Dictionary<String, SchedulePro.InstallerPro.ScheduledJobList> allInstallerScheduledJobs = null;
                if (retrieveAll)
                {
                    allInstallerScheduledJobs = SchedulePro.InstallerPro.ScheduledJobList.GetAllJobs(searchDate, installerNoteReadLocation, retrieveAll);
                }
                else
                {
                    allInstallerScheduledJobs = SchedulePro.InstallerPro.ScheduledJobList.GetAllJobs(searchDate, installerNoteReadLocation, includeTempLines);
                }
                if (allInstallerScheduledJobs != null)
                {
                    return new AbstractMessageHandlerResponse("__GetAllInstallerJobsForDay", false, allInstallerScheduledJobs,
                                                          queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetAllInstallerJobsForDay", true, "Failed to retrieve job list for all installers",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetAllInstallerJobsForDay", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetInstallerJobsForDay(QueryParameters queryParameters, String crewname, Date date, InstallerNotes notes, Boolean includeTempLines)
        {
            try
            {
                SchedulePro.InstallerPro.ScheduledJobList installerScheduledJobs = new SchedulePro.InstallerPro.ScheduledJobList(crewname, date, notes, includeTempLines);
                if (installerScheduledJobs != null)
                {
                    return new AbstractMessageHandlerResponse("__GetInstallerJobsForDay", false, installerScheduledJobs,
                                                          queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__GetInstallerJobsForDay", true, "Failed to retrieve installer job list",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetInstallerJobsForDay", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetJobAcrossDaysForDate(QueryParameters queryParameters, String crewname, String followUpCrew, Date date, Boolean includeDeclinedJobs, InstallerNotes installerNotes, Boolean includeTempLines)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetJobAcrossDaysForDate", false, SchedulePro.InstallerPro.ScheduledJobList.GetJobAcrossDays(crewname, followUpCrew, date, includeDeclinedJobs, installerNotes, includeTempLines),
                    queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetJobAcrossDaysForDate", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetJobAcrossDaysForInvoice(QueryParameters queryParameters, String crewname, String invoiceNumber, Boolean includeDeclinedJobs, InstallerNotes installerNotes, Boolean includeTempLines)
        {
            try
            {
                return new AbstractMessageHandlerResponse("__GetJobAcrossDaysForInvoice", false, SchedulePro.InstallerPro.ScheduledJobList.GetJobAcrossDays(crewname, invoiceNumber, includeDeclinedJobs, installerNotes, includeTempLines),
                    queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetJobAcrossDaysForInvoice", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetLightweightJobs(
            QueryParameters queryParameters,
            List<String> crews,
            List<string> secondaryCrews,
            string followupCrew,
            Date startDate,
            Date endDate
        )
        {
            try
            {
                return new AbstractMessageHandlerResponse(
                    "__GetLightweightJobs",
                    false,
                    Zenlavo.Core.Api.LightWeight.LightweightScheduledJob.Query(
                        crews,
                        secondaryCrews,
                        followupCrew,
                        startDate,
                        endDate
                    ),
                    queryParameters
                );
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetLightweightJobs", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetUnassignedLightweightJobs(
            QueryParameters queryParameters,
            Boolean includeSecondaryUnassigned,
            Boolean includeFollowUpCrewDateUnassigned,
            Date startDate,
            Date endDate
        )
        {
            try
            {
                return new AbstractMessageHandlerResponse(
                    "__GetUnassignedLightweightJobs",
                    false,
                    Zenlavo.Core.Api.LightWeight.LightweightScheduledJob.QueryUnassignedJobs(
                        includeSecondaryUnassigned,
                        includeFollowUpCrewDateUnassigned,
                        startDate,
                        endDate
                    ),
                    queryParameters
                );
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetUnassignedLightweightJobs", e);
            }
        }

        protected AbstractMessageHandlerResponse __PostInstallerWorkTime(QueryParameters queryParameters, int jobid, SchedulePro.InstallerPro.WorkTime.JobTimeType jobstatus, Date date, Time time, String crewname, InstallerNotes notes, Boolean includeTempLines)
        {
            try
            {
                // GetJob's result is used without a null check; a null job makes PostTime throw,
                // and the catch turns that into an exception reply.
                SchedulePro.InstallerPro.WorkTime.Hours workTimeHours = SchedulePro.InstallerPro.ScheduledJobList.GetJob(crewname, jobid, notes, includeTempLines).PostTime(jobstatus, date, time);
                if (workTimeHours != null)
                {
                    return new AbstractMessageHandlerResponse("__PostInstallerWorkTime", false, workTimeHours,
                                                          queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__PostInstallerWorkTime", true, "Failed to post installer's time.",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__PostInstallerWorkTime", e);
            }
        }

        protected AbstractMessageHandlerResponse __PostInstallerReconciledWorkTime(QueryParameters queryParameters, int jobid, SchedulePro.InstallerPro.WorkTime.JobTimeType jobstatus, Time worktime, Time offtime, String crewname, InstallerNotes notes, Boolean includeTempLines)
        {
            try
            {
                var job = SchedulePro.InstallerPro.ScheduledJobList.GetJob(crewname, jobid, notes, includeTempLines);
                List<SchedulePro.InstallerPro.WorkTime.Hours> interval = null;
                // Reconcile posts a single work time, while ReconcileBreak and ReconcileLunch also
                // post the off time. Any other job time type leaves interval null and is reported
                // as a failed post.
                if (jobstatus == SchedulePro.InstallerPro.WorkTime.JobTimeType.Reconcile)
                {
                    interval = job.PostReconciledTime(worktime);
                }
                else if (jobstatus == SchedulePro.InstallerPro.WorkTime.JobTimeType.ReconcileBreak || jobstatus == SchedulePro.InstallerPro.WorkTime.JobTimeType.ReconcileLunch)
                {
                    interval = job.PostReconciledTime(jobstatus, offtime, worktime);
                }
                if (interval != null)
                {
                    return new AbstractMessageHandlerResponse("__PostInstallerReconciledWorkTime", false, interval,
                                                          queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__PostInstallerReconciledWorkTime", true, "Failed to post installer's reconciled time.",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__PostInstallerReconciledWorkTime", e);
            }
        }

        protected AbstractMessageHandlerResponse __PostInstallerTime(QueryParameters queryParameters, int jobid, String crewname, SchedulePro.InstallerPro.WorkTime.Hours postedTime)
        {
            try
            {
                // The time entry is added as the client sent it; a null result is the only failure
                // signal.
                SchedulePro.InstallerPro.WorkTime.Hours workTimeHours = SchedulePro.InstallerPro.WorkTime.Hours.AddTime(crewname, jobid, postedTime);
                if (workTimeHours != null)
                {
                    return new AbstractMessageHandlerResponse("__PostInstallerTime", false, workTimeHours,
                                                          queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__PostInstallerTime", true, "Failed to post installer's time.",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__PostInstallerTime", e);
            }
        }

        protected AbstractMessageHandlerResponse __UpdateInstallerTime(QueryParameters queryParameters, SchedulePro.InstallerPro.WorkTime.Hours postedTime)
        {
            try
            {
                // The Boolean result is both the payload and, inverted, the error flag.
                Boolean successful = SchedulePro.InstallerPro.WorkTime.Hours.UpdateTime(postedTime);
                if (successful)
                {
                    return new AbstractMessageHandlerResponse("__UpdateInstallerTime", false, successful,
                                                          queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__UpdateInstallerTime", true, "Failed to update installer's time.",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__UpdateInstallerTime", e);
            }
        }

        protected AbstractMessageHandlerResponse __DeleteInstallerTime(QueryParameters queryParameters, int seqNum, String crewname)
        {
            try
            {
                // Deletion is keyed by crew name and time entry sequence number; false is reported
                // as a failed delete.
                Boolean successful = SchedulePro.InstallerPro.WorkTime.Hours.DeleteTime(crewname, seqNum);
                if (successful)
                {
                    return new AbstractMessageHandlerResponse("__DeleteInstallerTime", false, successful,
                                                          queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__DeleteInstallerTime", true, "Failed to delete installer's time.",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__DeleteInstallerTime", e);
            }
        }

        /// <summary>
        /// Writes a job note to the order's work order note, the job's work ticket note, or both,
        /// as installernotes selects, and sends back what is stored. The reply dictionary always
        /// holds both keys, with an empty string for a note not written.
        /// </summary>
        protected AbstractMessageHandlerResponse __PostJobNote(QueryParameters queryParameters, int jobid, String workordernote, String workticketnote, InstallerNotes installernotes)
        {
            try
            {
                Dictionary<String, String> notes = new Dictionary<String, String>();
                notes.Add("WorkOrderNote", "");
                notes.Add("WorkTicketNote", "");
                if (installernotes == InstallerNotes.WorkOrder)
                {
                    // The order is found from the job id because the work order note is stored
                    // against the invoice sequence number.
                    int invoiceSeqNum = SchedulePro.InstallerPro.ScheduledJob.InvSeqNumForJobId(jobid);
                    if (CommentsBuffer.LegacySetOrderWorkOrderCustomNote(invoiceSeqNum, workordernote, true))
                    {
                        notes["WorkOrderNote"] = CommentsBuffer.GetOrderWorkOrderCustomNote(invoiceSeqNum, true);
                        return new AbstractMessageHandlerResponse("__PostJobNote", false, notes,
                                                          queryParameters);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__PostJobNote", true, "Work Order Note - unsuccessful add",
                                                          queryParameters);
                    }
                }
                else if (installernotes == InstallerNotes.AcuTrac)
                {
                    if (CommentsBuffer.LegacyAddScheduleProNote(jobid, workticketnote, true))
                    {
                        // The note is read back after writing, so the reply shows the stored text.
                        notes["WorkTicketNote"] = CommentsBuffer.GetScheduleProNote(jobid, true);
                        return new AbstractMessageHandlerResponse("__PostJobNote", false, notes,
                                                          queryParameters);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__PostJobNote", true, "Work Ticket Note - unsuccessful add",
                                                          queryParameters);
                    }
                }
                else if (installernotes == InstallerNotes.Both)
                {
                    int invoiceSeqNum = SchedulePro.InstallerPro.ScheduledJob.InvSeqNumForJobId(jobid);
                    // With &&, a failed work order note skips the work ticket note, while a failed
                    // work ticket note after a successful work order note leaves the first one
                    // written even though the reply is an error.
                    if (CommentsBuffer.LegacySetOrderWorkOrderCustomNote(invoiceSeqNum, workordernote, true) && CommentsBuffer.LegacyAddScheduleProNote(jobid, workticketnote, true))
                    {
                        notes["WorkOrderNote"] = CommentsBuffer.GetOrderWorkOrderCustomNote(invoiceSeqNum, true);
                        notes["WorkTicketNote"] = CommentsBuffer.GetScheduleProNote(jobid, true);
                        return new AbstractMessageHandlerResponse("__PostJobNote", false, notes,
                                                          queryParameters);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__PostJobNote", true, "Both Note - unsuccessful add",
                                                          queryParameters);
                    }
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__PostJobNote", true, "Couldn't determine Installer Note Type",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__PostJobNote", e);
            }
        }

        /// <summary>
        /// Line-level counterpart of __PostJobNote: the work order note is keyed by workOrderLineId
        /// and the work ticket note by joblineid, and the reply also carries JobLineId as text.
        /// </summary>
        protected AbstractMessageHandlerResponse __PostJobLineNote(QueryParameters queryParameters, int joblineid, int workOrderLineId, String workordernote, String workticketnote, InstallerNotes installernotes)
        {
            try
            {
                Dictionary<String, String> notes = new Dictionary<String, String>();
                notes.Add("WorkOrderNote", "");
                notes.Add("WorkTicketNote", "");
                notes.Add("JobLineId", joblineid.ToString());
                if (installernotes == InstallerNotes.WorkOrder)
                {
                    if (CommentsBuffer.LegacySetOrderWorkOrderLineNote(workOrderLineId, workordernote, true))
                    {
                        notes["WorkOrderNote"] = CommentsBuffer.GetOrderWorkOrderLineNote(workOrderLineId, true);
                        return new AbstractMessageHandlerResponse("__PostJobLineNote", false, notes,
                                                          queryParameters);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__PostJobLineNote", true, "Work Order Line Note - unsuccessful add",
                                                          queryParameters);
                    }
                }
                else if (installernotes == InstallerNotes.AcuTrac)
                {
                    if (CommentsBuffer.LegacyAddScheduleProLineNote(joblineid, workticketnote, true))
                    {
                        notes["WorkTicketNote"] = CommentsBuffer.GetScheduleProLineNote(joblineid, true);
                        return new AbstractMessageHandlerResponse("__PostJobLineNote", false, notes,
                                                          queryParameters);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__PostJobLineNote", true, "Work Ticket Line Note - unsuccessful add",
                                                          queryParameters);
                    }
                }
                else if (installernotes == InstallerNotes.Both)
                {
                    // Same short-circuit as the job-level Both case: a failed work order line note
                    // prevents the work ticket line note, and a later failure leaves the first
                    // note written.
                    if (CommentsBuffer.LegacySetOrderWorkOrderLineNote(workOrderLineId, workordernote, true) && 
                        CommentsBuffer.LegacyAddScheduleProLineNote(joblineid, workticketnote, true))
                    {
                        notes["WorkOrderNote"] = CommentsBuffer.GetOrderWorkOrderLineNote(workOrderLineId, true);
                        notes["WorkTicketNote"] = CommentsBuffer.GetScheduleProLineNote(joblineid, true);
                        return new AbstractMessageHandlerResponse("__PostJobLineNote", false, notes,
                                                          queryParameters);
                    }
                    else
                    {
                        return new AbstractMessageHandlerResponse("__PostJobLineNote", true, "Both Line Note - unsuccessful add",
                                                          queryParameters);
                    }
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__PostJobLineNote", true, "Couldn't determine Installer Line Note Type",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__PostJobLineNote", e);
            }
        }

        protected AbstractMessageHandlerResponse __PostJobLineHourList(QueryParameters queryParameters, int jobid, Dictionary<int, double> lineList)
        {
            try
            {
                // The posted hours come back as a dictionary from PostServiceLineHoursWorked; null
                // is the failure signal.
                Dictionary<int, double> result = SchedulePro.InstallerPro.ScheduledJobLine.PostServiceLineHoursWorked(jobid, lineList);
                if (result != null)
                {
                    return new AbstractMessageHandlerResponse("__PostJobLineHourList", false, result,
                                                          queryParameters);
                }
                else
                {
                    return new AbstractMessageHandlerResponse("__PostJobLineHourList", true, "Posting of Service Line Hours returned a null value",
                                                          queryParameters);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__PostJobLineHourList", e);
            }
        }

        protected AbstractMessageHandlerResponse __DeclineJob(QueryParameters queryParameters, int jobid, String crewname)
        {
            try
            {
                // The job id is passed to DeclineJob as text, and its result is the payload.
                return new AbstractMessageHandlerResponse("__DeclineJob", false, SchedulePro.InstallerPro.ScheduledJob.DeclineJob(jobid.ToString(), crewname),
                                                          queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__DeclineJob", e);
            }
        }

        #endregion Installer Pro

        #region Batch

        /// <summary>
        /// Runs a batch query and takes the error flag from the batch results; a null parameter set
        /// is an error and exceptions produce an exception reply.
        /// </summary>
        protected AbstractMessageHandlerResponse __BatchQuery(QueryParameters queryParameters, Zenlavo.Batch.BatchParameters batchParameters)
        {
            AbstractMessageHandlerResponse result = null;

            try
            {
                if (batchParameters != null)
                {
                    Zenlavo.Batch.BatchQuery batchQuery = new Zenlavo.Batch.BatchQuery(batchParameters);
                    Zenlavo.Batch.BatchResults batchResults = batchQuery.Execute();
                    result = new AbstractMessageHandlerResponse("__BatchQuery", batchResults.IsError, batchResults, queryParameters);
                }
                else
                {
                    result = new AbstractMessageHandlerResponse("__BatchQuery", true, "null batch parameters", queryParameters);
                }
            }
            catch (Exception e)
            {
                result = new AbstractMessageHandlerResponse("__BatchQuery", e);
            }

            return result;
        }

        #endregion Batch

        #region SMS

        /// <summary>
        /// Handles an SMS callback of type "Response", "Outcome" or "Reply", compared
        /// case-sensitively, against the sent notification found from recordSeqNum. Each database
        /// step catches and logs its own exception and sets success to false, and later steps in a
        /// chain run only while success is true. There is no outer try, so an exception from
        /// GetNotificationSentSeqNum reaches the caller.
        /// </summary>
        protected AbstractMessageHandlerResponse __ProccessSMSResponse(QueryParameters queryParameters, SmsMessage smsMessage, int recordSeqNum, string smsType)
        {
            LOG.Info("smsType = {0}", smsType);

            if (smsMessage != null)
            {
                Boolean success = false;
                int notificationSentSeqNum = 0;
                byte status = 0;

                notificationSentSeqNum = SmsMessage.GetNotificationSentSeqNum(recordSeqNum);

                // A sequence number of 0 means no matching sent notification and is reported as an
                // error before any update.
                if (notificationSentSeqNum != 0)
                {
                    // A Response updates the queue row with an empty status text, then sets the
                    // sent status to 11.
                    if (smsType == "Response")
                    {
                        try
                        {
                            success = smsMessage.UpdateNotification_SMSQueueByResponseType(recordSeqNum, smsType, "");
                        }
                        catch (Exception e)
                        {
                            LOG.Error(e, "Insert Error");
                            success = false;
                        }

                        if (success)
                        {
                            try
                            {
                                success = SmsMessage.UpdateNotificationSentStatus(notificationSentSeqNum, 11);
                            }
                            catch (Exception e)
                            {
                                LOG.Error(e, "Insert Error");
                                success = false;
                            }
                        }
                    }
                    else if (smsType == "Outcome")
                    {
                        try
                        {
                            success = smsMessage.UpdateNotification_SMSQueueByResponseType(recordSeqNum, smsType, smsMessage.SMSStatus);
                        }
                        catch (Exception e)
                        {
                            LOG.Error(e, "Insert Error");
                            success = false;
                        }

                        // Outcome maps the SMSStatus text to a status code: accepted 12, queued
                        // 13, sending 14, sent 15, failed 16, delivered 17, undelivered 18. Any
                        // other text leaves 0, which is logged and treated as failure with no
                        // status update.
                        if (success)
                        {
                            if (smsMessage.SMSStatus == "accepted")
                            {
                                status = 12;
                            }
                            else if (smsMessage.SMSStatus == "queued")
                            {
                                status = 13;
                            }
                            else if (smsMessage.SMSStatus == "sending")
                            {
                                status = 14;
                            }
                            else if (smsMessage.SMSStatus == "sent")
                            {
                                status = 15;
                            }
                            else if (smsMessage.SMSStatus == "failed")
                            {
                                status = 16;
                            }
                            else if (smsMessage.SMSStatus == "delivered")
                            {
                                status = 17;
                            }
                            else if (smsMessage.SMSStatus == "undelivered")
                            {
                                status = 18;
                            }
                            else
                            {
                                status = 0;
                            }

                            if (status != 0)
                            {
                                try
                                {
                                    success = SmsMessage.UpdateNotificationSentStatus(notificationSentSeqNum, status);
                                }
                                catch (Exception e)
                                {
                                    LOG.Error(e, "Insert Error");
                                    success = false;
                                }
                            }
                            else
                            {
                                LOG.Error("Status Required for Update");
                                success = false;
                            }
                        }
                        
                        // Only a successful update for status "sent" also records the sent date
                        // and time.
                        if (success && smsMessage.SMSStatus == "sent")
                        {
                            try
                            {
                                success = smsMessage.UpdateNotificationSentDateTime(notificationSentSeqNum);
                            }
                            catch (Exception e)
                            {
                                LOG.Error(e, "Update Error");
                                success = false;
                            }
                        }
                    }
                    else if (smsType == "Reply")
                    {
                        // A Reply is inserted against the sent notification, then that
                        // notification is updated for the reply.
                        try
                        {
                            success = smsMessage.InsertReply(notificationSentSeqNum);
                        }
                        catch (Exception e)
                        {
                            LOG.Error(e, "Insert Error");
                            success = false;
                        }

                        if (success)
                        {
                            try
                            {
                                success = smsMessage.UpdateNotificationSentForReply(notificationSentSeqNum);
                            }
                            catch (Exception e)
                            {
                                LOG.Error(e, "Update Error");
                                success = false;
                            }
                        }
                    }

                    // An smsType matching none of the three leaves success false, so the reply is
                    // an error that still carries the message.
                    return new AbstractMessageHandlerResponse("__ProccessSMSResponse", !success, smsMessage, queryParameters);
                }

                return new AbstractMessageHandlerResponse("__ProccessSMSResponse", true, "NotificationSent SeqNum = 0", queryParameters);
            }
            else
            {
                return new AbstractMessageHandlerResponse("__ProccessSMSResponse", true, "null sms message", queryParameters);
            }
        }
        #endregion SMS

        #region PURCHASE ORDER HANDLERS

        protected AbstractMessageHandlerResponse __GetPurchaseOrderFromNumber(QueryParameters queryParameters, String poNumber)
        {
            try
            {
                // A purchase order number can match several records, so the reply is a list.
                List<LegacyPurchaseOrder> pos = LegacyPurchaseOrder.GetFromPONumber(poNumber, false);

                return new AbstractMessageHandlerResponse("__GetPurchaseOrderFromNumber", false, pos, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetPurchaseOrderFromNumber", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetPurchaseOrderFromNumberAndLine(QueryParameters queryParameters, String poNumber, int lineNumber)
        {
            try
            {
                LegacyPurchaseOrder po = LegacyPurchaseOrder.GetFromPONumberLine(poNumber, lineNumber);

                return new AbstractMessageHandlerResponse("__GetPurchaseOrderFromNumberAndLine", false, po, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetPurchaseOrderFromNumberAndLine", e);
            }
        }

        protected AbstractMessageHandlerResponse __GetPurchaseOrderFromInvoiceNumberAndLine(QueryParameters queryParameters, String invoiceNumber, int lineNumber)
        {
            try
            {
                LegacyPurchaseOrder po = LegacyPurchaseOrder.GetForInvoiceLine(invoiceNumber, lineNumber);

                return new AbstractMessageHandlerResponse("__GetPurchaseOrderFromInvoiceNumberAndLine", false, po, queryParameters);
            }
            catch (Exception e)
            {
                LOG.Error(e);
                return new AbstractMessageHandlerResponse("__GetPurchaseOrderFromInvoiceNumberAndLine", e);
            }
        }

        /// <summary>
        /// This handler and every one after it in the class have no try/catch, so exceptions from
        /// their lookups reach the caller.
        /// </summary>
        protected AbstractMessageHandlerResponse __GetOpenPurchaseOrdersBySupplier(QueryParameters queryParameters, Date startDate, Date endDate, int store)
        {
            return new AbstractMessageHandlerResponse("__GetOpenPurchaseOrdersBySupplier", false, LegacyOpenPoSupplier.Get(startDate, endDate, store),
                                                          queryParameters);
        }

        protected AbstractMessageHandlerResponse __GetOpenPurchaseOrders(QueryParameters queryParameters, String supplier, Date startDate, Date endDate, List<int> stores)
        {
            return new AbstractMessageHandlerResponse("__GetOpenPurchaseOrders", false, LegacyPurchaseOrderDescriptor.GetOpenForSupplier(supplier, startDate, endDate, stores),
                                                          queryParameters);
        }

        #endregion PURCHASE ORDER HANDLERS

        #region ASN HANDLERS

        protected AbstractMessageHandlerResponse __HasASNInfo(QueryParameters queryParameters, LegacyASNSearchType searchType, string param1, string param2)
        {
            return new AbstractMessageHandlerResponse("__HasASNInfo", false, LegacyASNItemInfo.HasASNInfo(searchType, param1, param2),
                                                          queryParameters);
        }

        protected AbstractMessageHandlerResponse __GetASNInfo(QueryParameters queryParameters, LegacyASNSearchType searchType, string param1, string param2)
        {
            return new AbstractMessageHandlerResponse("__GetASNInfo", false, LegacyASNItemInfo.Get(searchType, param1, param2),
                                                          queryParameters);
        }

        #endregion ASN HANDLERS

        #region INVENTORY HANDLERS

        protected AbstractMessageHandlerResponse __GetInventoryInfo(QueryParameters queryParameters, string location, int store, Date dateReceived)
        {
            return new AbstractMessageHandlerResponse("__GetInventoryInfo", false, LegacyInventoryInfo.GetForLocation(location, store, dateReceived),
                                                          queryParameters);
        }

        /// <summary>
        /// The product code decides between RollInventory and ItemInventory; the Boolean result is
        /// the payload and its inverse the error flag.
        /// </summary>
        protected AbstractMessageHandlerResponse __SetLocation(QueryParameters queryParameters, string productCode, int recordId, string location)
        {
            Boolean result = false;

            if (UnitQuantityConversionHelper.IsRollGoods(productCode))
            {
                result = RollInventory.SetLocation(recordId, location);
            }
            else
            {
                result = ItemInventory.SetLocation(recordId, location);
            }

            return new AbstractMessageHandlerResponse("__SetLocation", !result, result, queryParameters);
        }

        #endregion INVENTORY HANDLERS

        #region WAREHOUSE HANDLERS
        protected AbstractMessageHandlerResponse __WarehouseReceive(QueryParameters queryParameters, WarehouseReceiveParameters wrp)
        {
            // Receives under DbLogon.Username, the shared user set while building query
            // parameters, and passes the results' error flag through.
            ReceivingResults results = wrp.Receive(DbLogon.Username);

            return new AbstractMessageHandlerResponse("__WarehouseReceive", results.IsError, results, queryParameters);
        }

        /// <summary>
        /// Receives each entry in order and keeps going after a failure, so the reply holds one
        /// result per entry keyed by its Id and the error flag is true if any entry failed. A
        /// duplicate Id makes Dictionary.Add throw after that entry's Receive has already run, and
        /// with no catch here the exception reaches the caller. A null or empty list is an error.
        /// </summary>
        protected AbstractMessageHandlerResponse __BulkWarehouseReceive(QueryParameters queryParameters, List<WarehouseReceiveParameters> receiveParams)
        {
            Dictionary<string, ReceivingResults> results = new Dictionary<string, ReceivingResults>();
            ReceivingResults tmpResult = null;
            bool isError = false;

            if (receiveParams != null && receiveParams.Count > 0)
            {
                foreach (WarehouseReceiveParameters p in receiveParams)
                {
                    tmpResult = p.Receive(DbLogon.Username);

                    if (tmpResult.IsError)
                    {
                        isError = true;
                    }

                    results.Add(p.Id, tmpResult);
                }

                return new AbstractMessageHandlerResponse("__BulkWarehouseReceive", isError, results, queryParameters);
            }
            else
            {
                return new AbstractMessageHandlerResponse("__BulkWarehouseReceive", true, "Nothing to receive", queryParameters);
            }
        }
        #endregion WAREHOUSE HANDLERS
    }
}
