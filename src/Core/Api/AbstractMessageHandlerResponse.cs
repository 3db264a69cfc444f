/*
 * Wraps a handler's result in a JSON envelope that holds a cleaned method name, the payload, an
 * error flag and paging metadata. Every public constructor chains to the private parameterless
 * one, which sets defaults. Most then pass through a private constructor that normalizes the
 * method name and copies the Zip and Lightweight options from QueryParameters. When the main
 * constructor gets an IList or IDictionary, PaginateList or PaginateDictionary cuts out a single
 * page, fills the counts, and calls MakeNextPreviousUri and MakeUri to build next/previous query
 * text. The other constructors store an AbstractResponse message, an exception message or an
 * operation response list as-is, without paging.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.Core.Api.Response;
using Zenlavo.Model.Find;
using Zenlavo.Model.Query;

namespace Zenlavo.Core.Api {
    [JsonObject]
    public class AbstractMessageHandlerResponse {

        /// <summary>
        /// Sets a default for every property. IsError starts true, so any path that never assigns
        /// it reports an error. Page and count fields start at 1, ItemsPerPage starts at
        /// QueryParameters.DEFAULT_ITEMS_PER_PAGE, and the link strings start as "".
        /// </summary>
        [JsonConstructor]
        private AbstractMessageHandlerResponse() {
            this.MethodName = "";
            this.Results = null;
            this.Paged = false;
            this.CurrentPage = 1;
            this.ItemsPerPage = QueryParameters.DEFAULT_ITEMS_PER_PAGE;
            this.TotalPages = 1;
            this.ItemCount = 1;
            this.TotalItemCount = 1;
            this.IsError = true;
            this.FilterDenied = false;
            this.ExceptionThrown = null;
            this.Zip = false;
            this.LightWeight = false;
            this.NextPage = "";
            this.PrevPage = "";
            this.SkipJsonSerialize = false;
        }

        private AbstractMessageHandlerResponse(string methodName, QueryParameters queryParameters) : this() {
            // Leading underscores are dropped and the rest become dots. For example,
            // "__Order_Save" becomes "Order_Save" and then "Order.Save".
            this.MethodName = (methodName.TrimStart('_')).Replace('_', '.');
            // With null query parameters, Zip and LightWeight keep their false defaults.
            if (queryParameters != null) {
                this.Zip = queryParameters.Zip;
                this.LightWeight = queryParameters.Lightweight;
            }
        }

        /// <summary>
        /// Lists are checked before dictionaries, and any other object is stored unchanged. Arrays
        /// implement IList, so they are paged too. Both paging helpers set Results themselves.
        /// </summary>
        public AbstractMessageHandlerResponse(string methodName, bool isError, object results, QueryParameters queryParameters) : this(methodName, queryParameters) {
            this.IsError = isError;
            // A null payload stays null, and ItemCount, TotalItemCount and TotalPages keep their
            // default of 1.
            if (results == null) {
                this.Results = results;
            }
            else if (results is System.Collections.IList) {
                PaginateList((System.Collections.IList)results, queryParameters);
            }
            else if (results is System.Collections.IDictionary) {
                PaginateDictionary((System.Collections.IDictionary)results, queryParameters);
            }
            else {
                this.Results = results;
            }
        }

        public AbstractMessageHandlerResponse(string methodName, bool isError, object results) : this(methodName, isError, results, null) { }

        /// <summary>
        /// Takes IsError and Message from the wrapped response, with no paging even if Message is a
        /// list. A null response leaves IsError true and Results null.
        /// </summary>
        public AbstractMessageHandlerResponse(string methodName, AbstractResponse response, QueryParameters queryParameters) : this(methodName, queryParameters) {
            if (response != null) {
                this.IsError = response.IsError;
                this.Results = response.Message;
            }
        }

        public AbstractMessageHandlerResponse(string methodName, AbstractResponse response) : this(methodName, response, null) { }

        /// <summary>
        /// Chains only to the parameterless constructor. MethodName therefore only loses its
        /// leading underscores and keeps inner ones, and Zip and LightWeight stay false. Results
        /// carries the exception's message, or fixed fallback text when the exception is null.
        /// </summary>
        public AbstractMessageHandlerResponse(string methodName, Exception exception) : this() {
            this.MethodName = methodName.TrimStart('_');
            this.IsError = true;
            this.ExceptionThrown = exception;
            if (this.ExceptionThrown != null) {
                this.Results = this.ExceptionThrown.Message;
            }
            else {
                this.Results = "Exception with no message";
            }
        }

        /// <summary>
        /// A non-null message replaces the exception's text in Results. When both the message and
        /// the exception are null, the fixed fallback text is used.
        /// </summary>
        public AbstractMessageHandlerResponse(string methodName, string message, Exception exception, QueryParameters queryParameters) : this(methodName, exception) {
            this.ExceptionThrown = exception;
            if (message != null) {
                this.Results = message;
            }
            else if (this.ExceptionThrown != null) {
                this.Results = this.ExceptionThrown.Message;
            }
            else {
                this.Results = "Exception with no message";
            }
        }

        public AbstractMessageHandlerResponse(string methodName, string message, Exception exception) : this(methodName, message, exception, null) { }

        /// <summary>
        /// Stores the model itself as Results and takes IsError from it. A null model leaves
        /// IsError true. As in the exception constructor, only leading underscores are trimmed.
        /// </summary>
        public AbstractMessageHandlerResponse(string methodName, JsonModel.OperationResponseListJsonModel OperationResponseListJsonModel) : this() {
            this.MethodName = methodName.TrimStart('_');
            this.Results = OperationResponseListJsonModel;
            if (OperationResponseListJsonModel != null) {
                this.IsError = OperationResponseListJsonModel.IsError;
            }
        }

        /// <summary>
        /// Links are built only when paging is on and a base URI is known. NextPage is set only
        /// when CurrentPage &lt; TotalPages, and PrevPage only when CurrentPage &gt; 1. On page 1
        /// of 3 only NextPage is filled, and on page 3 of 3 only PrevPage; the other link stays "".
        /// </summary>
        private void MakeNextPreviousUri(QueryParameters queryParameters) {
            if (this.Paged) {
                if (queryParameters != null && queryParameters.NewRequestBaseUri != null) {
                    if (this.CurrentPage < this.TotalPages) {
                        this.NextPage = MakeUri(queryParameters, true);
                    }
                    if (this.CurrentPage > 1) {
                        this.PrevPage = MakeUri(queryParameters, false);
                    }
                }
            }
        }

        /// <summary>
        /// The result is the base URI plus "?query=", the query string and each parameter term,
        /// separated by spaces, followed by "page: N". N is queryParameters.Page plus or minus one,
        /// so page 2 gives "page: 3" for next and "page: 1" for previous.
        /// </summary>
        private string MakeUri(QueryParameters queryParameters, bool next) {
            StringBuilder sb = new StringBuilder();
            int targetPage;
            if (next) {
                targetPage = queryParameters.Page + 1;
            }
            else {
                targetPage = queryParameters.Page - 1;
            }
            sb.Append(queryParameters.NewRequestBaseUri + "?query=" + queryParameters.QueryString + " ");
            foreach (KeyValuePair<string, QueryTerm> param in queryParameters.Parameters) {
                sb.Append(param.Value.ToQueryString() + " ");
            }
            sb.Append("page: " + targetPage.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Ceiling division: 25 items at 10 per page gives 3 pages, and 0 items gives 0 pages.
        /// </summary>
        private int GetTotalPages(int count, int itemsPerPage) {
            return (int)Math.Ceiling((double)count/(double)itemsPerPage);
        }

        /// <summary>
        /// TotalItemCount always holds the full list size. CurrentPage and ItemsPerPage are copied
        /// even when paging is off. When paging, the method copies up to ItemsPerPage items
        /// starting at ResultIndex. For example, 25 items with ResultIndex 20 and ItemsPerPage 10
        /// copy indexes 20 to 24, giving ItemCount 5 and TotalPages 3.
        /// </summary>
        private void PaginateList(System.Collections.IList results, QueryParameters queryParameters) {
            this.TotalItemCount = results.Count;
            if (queryParameters != null) {
                this.CurrentPage = queryParameters.Page;
                this.ItemsPerPage = queryParameters.ItemsPerPage;
                if (queryParameters.PaginateResposne) {
                    this.Paged = true;
                    this.TotalPages = GetTotalPages(results.Count, queryParameters.ItemsPerPage);
                    try {
                        int resultIndex = queryParameters.ResultIndex;
                        int remainingItemsPer = queryParameters.ItemsPerPage;
                        // Links are built inside the try block, so a failure there also ends in
                        // the empty error result below.
                        MakeNextPreviousUri(queryParameters);
                        // A start index past the end, or a page size of 0 or less, yields an empty
                        // list with ItemCount 0 and IsError unchanged.
                        if ((resultIndex < results.Count) && (remainingItemsPer > 0)) {
                            System.Collections.IList paginatedResults = new List<object>();
                            for (int index = resultIndex; (index < (resultIndex + remainingItemsPer)) && (index < results.Count); ++index) {
                                paginatedResults.Add(results[index]);
                            }
                            this.Results = paginatedResults;
                            this.ItemCount = paginatedResults.Count;
                        }
                        else {
                            this.Results = new List<object>();
                            this.ItemCount = 0;
                        }
                    }
                    catch (Exception ex) {
                        // The counts and links set before the failure are kept; only the payload
                        // is emptied and the exception recorded.
                        this.IsError = true;
                        this.ExceptionThrown = ex;
                        this.Results = new List<object>();
                        this.ItemCount = 0;
                    }
                }
                else {
                    this.Results = results;
                    this.ItemCount = results.Count;
                }
            }
            else {
                this.Results = results;
                this.ItemCount = results.Count;
            }
        }

        /// <summary>
        /// An IDictionary has no positional index, so the method walks Keys in enumeration order
        /// and copies entries from position ResultIndex until ItemsPerPage entries are taken. For
        /// example, 5 keys with ResultIndex 2 and ItemsPerPage 2 copy the keys at positions 2 and
        /// 3. Which entries land on a page depends on the source dictionary's key order.
        /// </summary>
        private void PaginateDictionary(System.Collections.IDictionary results, QueryParameters queryParameters) {
            this.TotalItemCount = results.Count;
            if (queryParameters != null) {
                this.CurrentPage = queryParameters.Page;
                this.ItemsPerPage = queryParameters.ItemsPerPage;
                if (queryParameters.PaginateResposne) {
                    this.Paged = true;
                    this.TotalPages = GetTotalPages(results.Count, queryParameters.ItemsPerPage);
                    try {
                        int resultIndex = queryParameters.ResultIndex;
                        int remainingItemsPer = queryParameters.ItemsPerPage;
                        MakeNextPreviousUri(queryParameters);
                        if ((resultIndex < results.Count) && (remainingItemsPer > 0)) {
                            System.Collections.IDictionary paginatedResults = new Dictionary<object, object>();
                            int index = 0;
                            foreach (object key in results.Keys) {
                                // Keys before resultIndex only advance the position counter. Once
                                // the page is full the loop stops, without walking the remaining
                                // keys.
                                if (index >= resultIndex) {
                                    paginatedResults.Add(key, results[key]);
                                    --remainingItemsPer;
                                    if (remainingItemsPer <= 0) {
                                        break;
                                    }
                                }
                                ++index;
                            }
                            this.Results = paginatedResults;
                            this.ItemCount = paginatedResults.Count;
                        }
                        else {
                            this.Results = new Dictionary<object, object>();
                            this.ItemCount = 0;
                        }
                    }
                    catch (Exception ex) {
                        this.IsError = true;
                        this.ExceptionThrown = ex;
                        this.Results = new Dictionary<object, object>();
                        this.ItemCount = 0;
                    }
                }
                else {
                    this.Results = results;
                    this.ItemCount = results.Count;
                }
            }
            else {
                this.Results = results;
                this.ItemCount = results.Count;
            }
        }

        [JsonProperty]
        public string MethodName { get; set; }

        [JsonProperty]
        public object Results { get; set;  }

        /// <summary>
        /// True only when a list or dictionary payload was sliced because PaginateResposne was set.
        /// </summary>
        [JsonProperty]
        public bool Paged { get; private set; }

        [JsonProperty]
        public int CurrentPage { get; private set; }

        [JsonProperty]
        public int ItemsPerPage { get; private set; }

        [JsonProperty]
        public int TotalPages { get; private set; }

        /// <summary>
        /// Number of items in the returned page, while TotalItemCount is the size before slicing.
        /// </summary>
        [JsonProperty]
        public int ItemCount { get; private set; }

        [JsonProperty]
        public int TotalItemCount { get; private set; }

        [JsonProperty]
        public bool IsError { get; private set; }

        /// <summary>
        /// Starts false and is set only by AddFilter.
        /// </summary>
        [JsonProperty]
        public bool FilterDenied { get; private set; }

        [JsonProperty]
        public string NextPage { get; private set; }

        [JsonProperty]
        public string PrevPage { get; private set; }

        [JsonProperty]
        public bool Zip { get; private set; }

        [JsonProperty]
        public bool LightWeight { get; private set; }

        /// <summary>
        /// Not serialized by either JSON serializer. It returns false when Results is null.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public bool ResultIsList {
            get {
                if (this.Results == null) {
                    return false;
                }
                return (this.Results is System.Collections.IList);
            }
        }

        [System.Web.Script.Serialization.ScriptIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public bool ResultIsDictionary {
            get {
                if (this.Results == null) {
                    return false;
                }
                return (this.Results is System.Collections.IDictionary);
            }
        }

        [JsonProperty]
        public Exception ExceptionThrown { get; private set; }

        /// <summary>
        /// Always serializes as "" whatever ExceptionThrown holds. The exception itself is
        /// serialized through ExceptionThrown.
        /// </summary>
        [JsonProperty]
        public string ErrorMessage {
            get {
                return "";
            }
        }

        [JsonProperty]
        public string StackTrace {
            get {
                return "";
            }
        }

        /// <summary>
        /// Excluded from both serializers. Nothing in this class reads it.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public bool SkipJsonSerialize { get; set; }

        /// <summary>
        /// FilterDenied is only ever set, never cleared, so one inactive filter among several is
        /// enough to mark the response.
        /// </summary>
        public void AddFilter(AbstractFindFilter inFilter) {
            if(!inFilter.FilterActive) {
                this.FilterDenied = true;
            }
        }

        /// <summary>
        /// Returns "" for a null payload; otherwise it returns the payload's own ToString.
        /// </summary>
        public override string ToString() {
            if (this.Results != null) {
                return this.Results.ToString();
            }
            return "";
        }
    }
}
