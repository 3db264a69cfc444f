using System.Collections.Generic;


namespace Zenlavo.SmartSearch
{
    public class SmartSearchResults
    {

        /// <summary>
        /// Starts with no ids and zero milliseconds; the search fills these in afterwards.
        /// </summary>
        internal SmartSearchResults(DocumentType documentType, string queryString) {
            this.DocumentType = documentType;
            this.QueryString = queryString;
            this.Results = new List<int>();
            this.Milliseconds = 0;
        }

        /// <summary>
        /// The type of document to search on.
        /// </summary>
        public DocumentType DocumentType { get; private set; }

        /// <summary>
        /// The requested query string.
        /// </summary>
        public string QueryString { get; private set; }


        /// <summary>
        /// The array of object ids returned by the search.
        /// </summary>
        public List<int> Results { get; private set; }

        /// <summary>
        /// The count of documents returned by the search.
        /// </summary>
        public int Total {
            get {
                // Derived from the id list on each read, so it can never disagree with Results.
                return this.Results.Count;
            }
        }

        /// <summary>
        /// The number of milliseconds the search took once it reached the server.
        /// This does not include the time to request and return the data to the 
        /// caller.
        /// </summary>
        public long Milliseconds { get; internal set; }

        /// <summary>
        /// Returns the total number of search results.
        /// </summary>
        /// <returns>The total number of search results.</returns>
        public override string ToString() {
            // Gives just the count, so logging or binding the object shows how many documents
            // matched.
            return this.Total.ToString();
        }
    }
}
