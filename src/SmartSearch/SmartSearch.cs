/*
 * Keeps one Lucene full-text index per DocumentType under BaseIndexPath and searches them by
 * record number. LoadIndex runs one loader per type. Each loader reads rows from SQL Server, turns
 * their text columns into uppercase words in a single SearchField, and stores the row's SeqNum
 * beside them. It then removes records listed in DeletedRecords and writes a build-timestamp
 * document before it commits. On the next load that timestamp limits the SQL query to rows changed
 * since, and makes the loader replace documents by SeqNum instead of adding them. The Update
 * methods write a single record into an existing index, the Delete methods remove a record or
 * empty an index, and Query turns typed words into required prefix clauses and returns the
 * distinct SeqNums that match.
 */
using Lucene.Net.Codecs.Lucene46;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace Zenlavo.SmartSearch
{
    /// <summary>
    /// Holds no state beyond the static configuration fields. Every call opens and disposes its own
    /// directory, analyzer and reader or writer, so no Lucene object outlives a call.
    /// </summary>
    public static class SmartSearch
    {
        /// <summary>
        /// Used by Query, the loaders and the delete methods; the Update methods catch their errors
        /// without logging them.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SmartSearch).FullName);
        /// <summary>
        /// Match version given to the analyzer, the writer config and the query parser, so text is
        /// tokenized the same way when it is indexed and when it is searched; changing it affects
        /// both sides at once.
        /// </summary>
        public static Lucene.Net.Util.LuceneVersion LuceneVersion { get { return Lucene.Net.Util.LuceneVersion.LUCENE_48; } }
        /// <summary>
        /// Folder name appended to the base directory; only the static constructor reads it, so
        /// changing it later does not move BaseIndexPath.
        /// </summary>
        private static string BASE_INDEX = "smart_search_index";
        /// <summary>
        /// Root folder of all the indexes. GetIndexDirectory reads it on every call, so a new value
        /// applies from the next call, and indexes under the old root are left where they are.
        /// </summary>
        public static string BaseIndexPath { get; set; }
        /// <summary>
        /// Page size for Query's SearchAfter loop and the hit limit of the timestamp search; it
        /// does not cap how many results Query returns in total.
        /// </summary>
        private static int RESULT_LIMIT = 2000;
        /// <summary>
        /// Used both as the field name of the build-timestamp document and as the prefix of its
        /// value (prefix, colon, time), so a wildcard on the known prefix finds that document.
        /// </summary>
        public static string INDEX_BUILD_TIMESTAMP = "indexTimestamp";
        /// <summary>
        /// Fixed width and free of colons, so splitting the stored value on ':' yields exactly the
        /// prefix and the time, and the same string can be rebuilt from a parsed DateTime to
        /// address the old document.
        /// </summary>
        public static string TIMESTAMP_FORMAT = "yyyy-MM-dd-HH-mm-ss-fff";
        /// <summary>
        /// Tokenized field that holds all the searchable words of a record; it is the parser's
        /// default field and the only field user queries search.
        /// </summary>
        public static string SEARCH_FIELD = "SearchField";
        /// <summary>
        /// Untokenized key field that holds the record number as decimal text; replacements and
        /// deletions match the exact term, for example "42".
        /// </summary>
        public static string SEQNUM_FIELD = "SeqNum";

        static SmartSearch()
        {
            // The index root lives under DbLogon.ZenlavoDir and is set once when the class is
            // first used. It can be reassigned later through the public setter.
            BaseIndexPath = Path.Combine(DbLogon.ZenlavoDir, BASE_INDEX);
        }

        /// <summary>
        /// Returns the distinct SeqNums whose SearchField has, for every space-separated typed
        /// word, some token starting with that word. They come in score order of each record's
        /// first matching document. Blank input and any exception are logged, the results gathered
        /// so far are kept, and Milliseconds is set in every case.
        /// </summary>
        public static SmartSearchResults Query(DocumentType documentType, string queryString)
        {
            SmartSearchResults results = new SmartSearchResults(documentType, queryString);
            Stopwatch sw = new Stopwatch();

            try
            {
                // Timing starts before the blank check, so Milliseconds covers the whole call,
                // failures included.
                sw.Start();

                // Null, empty or whitespace-only input never opens an index and returns an empty
                // result list.
                if(!string.IsNullOrWhiteSpace(queryString))
                {
                    // Opens only this type's folder. If no index has ever been committed there,
                    // DirectoryReader.Open throws and the catch below logs the error.
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(documentType))
                    {
                        // The reader sees the index as of its last commit when it opens; later
                        // commits need a new Query call to be seen.
                        using (Lucene.Net.Index.IndexReader reader = Lucene.Net.Index.DirectoryReader.Open(indexDir))
                        {
                            // The searcher only wraps the reader and is not disposed itself;
                            // disposing the reader ends its use.
                            Lucene.Net.Search.IndexSearcher searcher = new Lucene.Net.Search.IndexSearcher(reader);
                            // The same StandardAnalyzer type and version used for indexing, so
                            // query text is treated like the stored text.
                            using (Lucene.Net.Analysis.Analyzer analyzer = BuildAnalyzer())
                            {
                                // SEARCH_FIELD is the default field, although each clause built
                                // below also names it.
                                Lucene.Net.QueryParsers.Classic.QueryParser qp = new Lucene.Net.QueryParsers.Classic.QueryParser(LuceneVersion, SEARCH_FIELD, analyzer);
                                // Allows a wildcard at the start of a term. After escaping, a
                                // typed * or ? is literal, so the trailing star added below is the
                                // wildcard each clause relies on.
                                qp.AllowLeadingWildcard = true;

                                List<string> queryPartials = new List<string>();
                                // Splits on plain spaces only and drops empty pieces, so repeated
                                // spaces add no empty clause.
                                foreach(string part in queryString.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    // Each word becomes a required prefix clause. For example,
                                    // "smith 12" becomes "(+SearchField:SMITH* +SearchField:12*)",
                                    // so a record matches only when every typed word starts some
                                    // token in its text. Query syntax characters in a word are
                                    // escaped, so they are searched for as typed.
                                    queryPartials.Add("+" + SEARCH_FIELD + ":" + Lucene.Net.QueryParsers.Classic.QueryParserBase.Escape(part.Trim().ToUpper()) + "*");
                                }

                                // The clauses are grouped and each is marked required, so the
                                // parser's default OR operator does not loosen the match; a single
                                // word gives a single required clause.
                                string queryExpression = "(" + string.Join(" ", queryPartials) + ")";
                                // By default the classic parser lowercases wildcard terms, and
                                // StandardAnalyzer lowercased the indexed tokens, so uppercasing
                                // the words above does not prevent matches. A typed colon is
                                // escaped and searched as text, not read as a field name.
                                Lucene.Net.Search.Query query = qp.Parse(queryExpression);
                                // The product index writes one document per colour under the same
                                // SeqNum, and other indexes can also hold repeats. A SeqNum already
                                // taken from an earlier hit is skipped, so each record number is
                                // returned once, whichever of its documents matched.
                                HashSet<int> found = new HashSet<int>();

                                // First page of at most RESULT_LIMIT hits, highest score first.
                                Lucene.Net.Search.TopDocs docs = searcher.Search(query, RESULT_LIMIT);

                                // Pages through every hit. With 4500 hits the pages hold 2000,
                                // 2000 and 500; the next SearchAfter returns none and the loop
                                // ends.
                                while(docs.ScoreDocs.Length != 0)
                                {
                                    foreach (Lucene.Net.Search.ScoreDoc sd in docs.ScoreDocs)
                                    {
                                        // Loads the stored fields of each hit to read its key;
                                        // this also happens for repeat hits of a SeqNum already
                                        // found.
                                        Lucene.Net.Documents.Document doc = searcher.Doc(sd.Doc);
                                        int seqnum = Utilities.ConvertType<int>(doc.Get(SEQNUM_FIELD), 0);
                                        // Add returns false for a repeat, so a record enters the
                                        // results only through its first and highest-scoring
                                        // document.
                                        if (found.Add(seqnum))
                                        {
                                            results.Results.Add(seqnum);
                                        }
                                    }

                                    // Continues after the last hit of this page with the same
                                    // query and page size, so the pages follow one order.
                                    docs = searcher.SearchAfter(docs.ScoreDocs[docs.ScoreDocs.Length - 1], query, RESULT_LIMIT);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Logged as an error, but the call still returns normally with an empty result
                    // and the elapsed time.
                    LOG.Error("Missing search parameters");
                }
            }
            catch(Exception ex)
            {
                // Hits collected on earlier pages stay in results, so a failure during paging
                // returns a partial list.
                LOG.Error(ex, "Error running query");
            }
            finally
            {
                sw.Stop();
                // Set in finally so the time is recorded after success, blank input or failure
                // alike.
                results.Milliseconds = sw.ElapsedMilliseconds;
            }

            return results;
        }

        /// <summary>
        /// Each DocumentType has its own folder under BaseIndexPath, named by DocumentTypeHelper;
        /// the caller owns and disposes the directory returned.
        /// </summary>
        private static Lucene.Net.Store.Directory GetIndexDirectory(DocumentType docType)
        {
            return Lucene.Net.Store.FSDirectory.Open(Path.Combine(SmartSearch.BaseIndexPath, DocumentTypeHelper.GetDirectoryName(docType)));
        }

        /// <summary>
        /// True when the directory holds a committed Lucene index, which the APPEND-mode writers
        /// below depend on.
        /// </summary>
        private static bool IndexExists(Lucene.Net.Store.Directory indexDir)
        {
            return Lucene.Net.Index.DirectoryReader.IndexExists(indexDir);
        }

        /// <summary>
        /// Every writer uses the Lucene46 codec and the open mode given: CREATE_OR_APPEND for
        /// loads, APPEND for single-record updates and deletes, CREATE to empty an index. Only one
        /// writer can hold a directory's write lock, so a second writer on the same folder fails to
        /// open.
        /// </summary>
        private static Lucene.Net.Index.IndexWriter BuildIndexWriter(Lucene.Net.Store.Directory indexDir, Lucene.Net.Analysis.Analyzer standardAnalyzer, Lucene.Net.Index.OpenMode openMode)
        {
            Lucene.Net.Index.IndexWriterConfig indexConfig = new Lucene.Net.Index.IndexWriterConfig(LuceneVersion, standardAnalyzer);
            indexConfig.Codec = new Lucene46Codec();
            indexConfig.OpenMode = openMode;

            return new Lucene.Net.Index.IndexWriter(indexDir, indexConfig);
        }

        /// <summary>
        /// Each caller gets a new StandardAnalyzer and disposes it. Writing and querying with the
        /// same analyzer type and version keeps their tokens consistent.
        /// </summary>
        private static Lucene.Net.Analysis.Analyzer BuildAnalyzer()
        {
            return new Lucene.Net.Analysis.Standard.StandardAnalyzer(LuceneVersion);
        }

        /// <summary>
        /// Starts a record's document with only its key. WriteDocument adds the text later, so each
        /// document goes through WriteDocument exactly once; a second pass would add a second text
        /// field.
        /// </summary>
        private static Lucene.Net.Documents.Document CreateDocument(int seqnum)
        {
            // Document holds searchable text.
            Lucene.Net.Documents.Document newDoc = new Lucene.Net.Documents.Document();

            // StringField (Lucene) is indexed as-is, without any analyzers / tokenizers / filters.
            newDoc.Add(new Lucene.Net.Documents.StringField(SEQNUM_FIELD, seqnum.ToString(), Lucene.Net.Documents.Field.Store.YES));

            return newDoc;
        }

        /// <summary>
        /// Joins the words with single spaces into one stored, analyzed field. For parts ["A100",
        /// "SMITH"] the text is "A100 SMITH", which the analyzer indexes as the tokens a100 and
        /// smith.
        /// </summary>
        private static void WriteDocument(Lucene.Net.Index.IndexWriter writer, bool isInsert, Lucene.Net.Documents.Document newDoc, List<string> parts, int seqnum)
        {
            // TextField (Lucene) is analyzed & tokenized.
            newDoc.Add(new Lucene.Net.Documents.TextField(SEARCH_FIELD, string.Join(" ", parts), Lucene.Net.Documents.Field.Store.YES));

            // An insert does not look for an existing document with this key, so inserting a
            // record that is already indexed leaves two documents, which Query reports once. An
            // update removes the old documents and adds this one in a single step.
            if(isInsert)
            {
                writer.AddDocument(newDoc);
            }
            else
            {
                // Deletes by the exact key term, so every earlier document of the record,
                // including each colour document of a product, goes before the new one is added.
                writer.UpdateDocument(new Lucene.Net.Index.Term(SEQNUM_FIELD, seqnum.ToString()), newDoc);
            }
        }

        /// <summary>
        /// Keeps the build stamp in its own document. When a previous stamp was read, the document
        /// holding exactly that old value is replaced; otherwise a new document is added.
        /// </summary>
        private static void WriteTimestamp(Lucene.Net.Index.IndexWriter writer, DateTime timestamp, DateTime? lastIndexBuild)
        {
            Lucene.Net.Documents.Document newDoc = new Lucene.Net.Documents.Document();
            // Stored untokenized as prefix, colon and formatted local time, so
            // GetIndexBuildTimestamp can find it by wildcard and split it back into its parts.
            newDoc.Add(new Lucene.Net.Documents.StringField(INDEX_BUILD_TIMESTAMP, INDEX_BUILD_TIMESTAMP + ":" + timestamp.ToString(TIMESTAMP_FORMAT), Lucene.Net.Documents.Field.Store.YES));

            if(lastIndexBuild.HasValue)
            {
                // The old value is rebuilt with the same format. It matches the stored term
                // because that DateTime was parsed from this very format.
                writer.UpdateDocument(new Lucene.Net.Index.Term(INDEX_BUILD_TIMESTAMP, INDEX_BUILD_TIMESTAMP + ":" + lastIndexBuild.Value.ToString(TIMESTAMP_FORMAT)), newDoc);
            }
            else
            {
                 // Runs when lastIndexBuild is null, which the loaders pass on a first build or
                 // when no single readable stamp was found.
                 writer.AddDocument(newDoc);
            }
        }

        /// <summary>
        /// Removes every record that DeletedRecords lists for this type's file code with a deletion
        /// time after the last build. When lastIndexBuild is null nothing is queried or deleted.
        /// </summary>
        public static void DeleteDocuments(Lucene.Net.Index.IndexWriter writer, DocumentType docType, DateTime? lastIndexBuild)
        {
            if(lastIndexBuild.HasValue)
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The deletion time must be strictly later than the last build time, the same
                    // test the loaders apply to LastChangedDateTime.
                    cmd.CommandText = "SELECT [RecSeqnum] FROM [dbo].[DeletedRecords] WITH(NOLOCK) WHERE [DeletedDateTime]>@DeletedDateTime AND [FileCode]=@FileCode";
                    SqlHelper.AddWithValue(cmd, "@DeletedDateTime", lastIndexBuild.Value);
                    // FileCode limits the rows to this document type; DocumentTypeHelper supplies
                    // the code.
                    SqlHelper.AddWithValue(cmd, "@FileCode", DocumentTypeHelper.ToFileCode(docType));
                    using(SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while(reader.Read())
                        {
                            int seqnum = reader.GetInt32(0);
                            // Each number deletes all documents with that key. A number with
                            // nothing indexed, or a number listed twice, has no further effect.
                            writer.DeleteDocuments(new Lucene.Net.Index.Term(SEQNUM_FIELD, seqnum.ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens its own reader, looks for stamp documents by wildcard, and returns the parsed time
        /// only when exactly one exists and it parses. Any failure, such as a folder with no
        /// committed index, is logged and gives null, which the loaders treat as a first build.
        /// </summary>
        public static DateTime? GetIndexBuildTimestamp(Lucene.Net.Store.Directory indexDir)
        {
            DateTime? timestamp = null;

            try
            {
                // A reader can be open on a directory at the same time as the loader's writer; it
                // sees the last commit.
                using (Lucene.Net.Index.IndexReader reader = Lucene.Net.Index.DirectoryReader.Open(indexDir))
                {
                    Lucene.Net.Search.IndexSearcher searcher = new Lucene.Net.Search.IndexSearcher(reader);
                    // Matches every untokenized stamp value that begins with the prefix. Record
                    // documents have no such field, so they never match.
                    Lucene.Net.Search.WildcardQuery wildcardQuery = new Lucene.Net.Search.WildcardQuery(new Lucene.Net.Index.Term(INDEX_BUILD_TIMESTAMP, INDEX_BUILD_TIMESTAMP + "*"));
                    Lucene.Net.Search.TopDocs searchResults = searcher.Search(wildcardQuery, RESULT_LIMIT);

                    // Zero stamp documents and several stamp documents both give null.
                    if (searchResults.TotalHits == 1)
                    {
                        // A well-formed value splits into two pieces, the prefix and the time.
                        // RemoveEmptyEntries drops an empty side, so a value with nothing after
                        // the colon gives one piece and fails the check below.
                        string[] pieces = searcher.Doc(searchResults.ScoreDocs[0].Doc).Get(INDEX_BUILD_TIMESTAMP).Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                        DateTime temp;
                        // A null provider means the current culture. The format holds only digits
                        // and dashes in fixed positions, and a value that does not fit it leaves
                        // the result null.
                        if (pieces.Length == 2 && DateTime.TryParseExact(pieces[1], TIMESTAMP_FORMAT, null, DateTimeStyles.None, out temp))
                        {
                            timestamp = temp;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex, "Could not read last index build timestamp");
            }

            return timestamp;
        }

        /// <summary>
        /// Splits a column value on spaces, drops empty pieces, and trims and uppercases each one,
        /// so " 12  oak st" gives ["12", "OAK", "ST"]. Null, empty or blank input gives an empty
        /// list.
        /// </summary>
        private static List<string> Explode(string fieldData)
        {
            List<string> parts = new List<string>();
            if(!string.IsNullOrWhiteSpace(fieldData))
            {
                foreach (string part in fieldData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Trim also strips tabs or other whitespace at either end of a piece; ToUpper
                    // uses the current culture.
                    parts.Add(part.Trim().ToUpper());
                }
            }
            return parts;
        }

        /// <summary>
        /// Passes the value through Customer.Split and keeps its first and last parts, trimmed and
        /// uppercased, skipping blank ones. The list has zero to two entries, and each may still
        /// contain spaces that the analyzer splits later.
        /// </summary>
        private static List<string> ExplodeName(string zenlavoName)
        {
            List<string> parts = new List<string>();
            string firstName = "";
            string lastName = "";

            // Customer.Split decides where the name divides; only its two outputs are used.
            Zenlavo.Model.Common.Customer.Split(zenlavoName, out firstName, out lastName);

            if (!string.IsNullOrWhiteSpace(firstName))
            {
                parts.Add(firstName.Trim().ToUpper());
            }

            if (!string.IsNullOrWhiteSpace(lastName))
            {
                parts.Add(lastName.Trim().ToUpper());
            }

            return parts;
        }

        // explodes the product code for fulltext searching, also inserts the product code with a prefix to do exact matches
        private static List<string> ExplodeProductCode(string productCode)
        {
            List<string> parts = new List<string>();
            // A blank code adds nothing, not even the prefixed form.
            if (!string.IsNullOrWhiteSpace(productCode))
            {
                // Neither entry is trimmed or uppercased here; the analyzer lowercases them when
                // the document is indexed.
                parts.Add("PC:" + productCode);
                parts.Add(productCode);
            }

            return parts;
        }

        /// <summary>
        /// Runs every loader one after another on the calling thread and records each (count,
        /// milliseconds) pair under its type. Each loader catches its own errors, so a failing type
        /// does not stop the later ones, and it reports the count it had reached.
        /// </summary>
        public static IndexBuildResults LoadIndex()
        {
            IndexBuildResults results = new IndexBuildResults();
            Stopwatch sw = new Stopwatch();

            sw.Start();

            // Each call opens, fills and commits one index before the next loader starts.
            results.AddResult(DocumentType.Header, LoadOrders());
            results.AddResult(DocumentType.Quote, LoadQuotes());
            results.AddResult(DocumentType.Estimate, LoadEstimates());
            results.AddResult(DocumentType.Customer, LoadCustomers());
            results.AddResult(DocumentType.Product, LoadProducts());
            results.AddResult(DocumentType.ActsPay, LoadActsPay());
            results.AddResult(DocumentType.CutMachine, LoadCutMachine());
            results.AddResult(DocumentType.ECInvoice, LoadECInvoice());
            results.AddResult(DocumentType.ItemInventory, LoadItemInventory());
            results.AddResult(DocumentType.RollInventory, LoadRollInventory());
            results.AddResult(DocumentType.Journal, LoadJournal());
            results.AddResult(DocumentType.PurchaseOrder, LoadPurchaseOrder());
            results.AddResult(DocumentType.Supplier, LoadSupplier());

            sw.Stop();
            // Wall time of all the loaders together.
            results.TotalTime = sw.ElapsedMilliseconds;

            return results;
        }

        /// <summary>
        /// Brings the order index up to date from dbo.Header. With no readable stamp every row is
        /// read and added; otherwise only rows whose LastChangedDateTime is later than the stamp
        /// are read, and each replaces its older document. Returns the number of rows written and
        /// the elapsed milliseconds, even when the load fails part way.
        /// </summary>
        private static Tuple<int, long> LoadOrders()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            // Taken before the query runs, so a row changed while this load is reading has a later
            // LastChangedDateTime than the new stamp and is picked up again next time.
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Header))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        // CREATE_OR_APPEND keeps the existing documents and creates the index the
                        // first time.
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            // Read after the writer has opened. A reader sees only committed data,
                            // so this is the stamp written by the previous successful commit.
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText =
                                    "SELECT [SeqNum]" +
                                    ",[Inv_Num]" +
                                    ",[Cust_Name]" +
                                    ",[Job_Name]" +
                                    ",[JobNumber]" +
                                    ",[LongPONum]" +
                                    ",[Telephone1]" +
                                    ",[Cust_Addr1]" +
                                    ",[JobAddr1]" +
                                    ",[Cust_City]" +
                                    ",[Cust_Addr2]" +
                                    ",[JobAddr2]" +
                                    " FROM [dbo].[Header] WITH(NOLOCK) ";

                                // The query text ends with a space, so WHERE can be appended
                                // without one; the time is passed as a parameter, not written into
                                // the SQL.
                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += "WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // The int read here becomes the document key, and any
                                        // later replacement or deletion of this record must use
                                        // the same number.
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        // Ordinals follow the SELECT: Inv_Num, then the customer
                                        // and job names through ExplodeName, then the job number,
                                        // PO, phone and address columns through Explode. GetString
                                        // throws on a NULL column, which ends the whole load in
                                        // the catch below.
                                        fieldData.AddRange(Explode(reader.GetString(1)));
                                        fieldData.AddRange(ExplodeName(reader.GetString(2)));
                                        fieldData.AddRange(ExplodeName(reader.GetString(3)));
                                        fieldData.AddRange(Explode(reader.GetString(4)));
                                        fieldData.AddRange(Explode(reader.GetString(5)));
                                        fieldData.AddRange(Explode(reader.GetString(6)));
                                        fieldData.AddRange(Explode(reader.GetString(7)));
                                        fieldData.AddRange(Explode(reader.GetString(8)));
                                        fieldData.AddRange(Explode(reader.GetString(9)));
                                        fieldData.AddRange(Explode(reader.GetString(10)));
                                        fieldData.AddRange(Explode(reader.GetString(11)));

                                        // lastbuildtime == null chooses plain adds on a first
                                        // build and keyed replacement afterwards; for order 42
                                        // changed since the last build, the old document keyed 42
                                        // is replaced.
                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        // Counts rows written, not distinct records.
                                        numdocs++;
                                    }

                                    // Runs after the rows are written. A record changed and then
                                    // deleted since the last build is first rewritten above and
                                    // then removed here, because a delete-by-term also applies to
                                    // documents the same writer added earlier.
                                    DeleteDocuments(writer, DocumentType.Header, lastbuildtime);
                                    // Written just before the commit, so the stamp moves forward
                                    // only together with the rows and deletions it covers.
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    // A single commit makes the rows, the deletions and the new
                                    // stamp visible to readers at the same time.
                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; the tuple below still reports the rows counted before
                // the failure.
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            // Item1 is the row count and Item2 the elapsed milliseconds.
            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work as LoadOrders for the Quote index, reading the same column list from
        /// dbo.Estimate.
        /// </summary>
        private static Tuple<int, long> LoadQuotes()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Quote))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            // This stamp belongs to the Quote folder and is separate from the
                            // order index's stamp, so each type moves forward on its own.
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText =
                                    "SELECT [SeqNum]" +
                                    ",[Inv_Num]" +
                                    ",[Cust_Name]" +
                                    ",[Job_Name]" +
                                    ",[JobNumber]" +
                                    ",[LongPONum]" +
                                    ",[Telephone1]" +
                                    ",[Cust_Addr1]" +
                                    ",[JobAddr1]" +
                                    ",[Cust_City]" +
                                    ",[Cust_Addr2]" +
                                    ",[JobAddr2]" +
                                    " FROM [dbo].[Estimate] WITH(NOLOCK) ";

                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += "WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        // The fields are the same ones UpdateQuote indexes, so a
                                        // quote looks the same in the index whichever path wrote
                                        // it.
                                        fieldData.AddRange(Explode(reader.GetString(1)));
                                        fieldData.AddRange(ExplodeName(reader.GetString(2)));
                                        fieldData.AddRange(ExplodeName(reader.GetString(3)));
                                        fieldData.AddRange(Explode(reader.GetString(4)));
                                        fieldData.AddRange(Explode(reader.GetString(5)));
                                        fieldData.AddRange(Explode(reader.GetString(6)));
                                        fieldData.AddRange(Explode(reader.GetString(7)));
                                        fieldData.AddRange(Explode(reader.GetString(8)));
                                        fieldData.AddRange(Explode(reader.GetString(9)));
                                        fieldData.AddRange(Explode(reader.GetString(10)));
                                        fieldData.AddRange(Explode(reader.GetString(11)));

                                        // The key is unique only within this folder; the same
                                        // SeqNum in the order index does not interfere.
                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    // Deletions are looked up under the Quote file code,
                                    // separately from orders.
                                    DeleteDocuments(writer, DocumentType.Quote, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work for the Estimate index, reading the estimate number, customer and
        /// project names, model and two sales-person columns from dbo.JeHdrWin.
        /// </summary>
        private static Tuple<int, long> LoadEstimates()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Estimate))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText =
                                    "SELECT [SeqNum]" +
                                    ",[EstNum]" +
                                    ",[CustName]" +
                                    ",[ProjName]" +
                                    ",[Model]" +
                                    ",[SalesPer1]" +
                                    ",[SalesPer2]" +
                                    " FROM [dbo].[JeHdrWin] WITH(NOLOCK) ";

                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += "WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        // Customer and project names go through ExplodeName and
                                        // the other columns through Explode, in the same way
                                        // UpdateEstimate treats them.
                                        fieldData.AddRange(Explode(reader.GetString(1)));
                                        fieldData.AddRange(ExplodeName(reader.GetString(2)));
                                        fieldData.AddRange(ExplodeName(reader.GetString(3)));
                                        fieldData.AddRange(Explode(reader.GetString(4)));
                                        fieldData.AddRange(Explode(reader.GetString(5)));
                                        fieldData.AddRange(Explode(reader.GetString(6)));

                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    DeleteDocuments(writer, DocumentType.Estimate, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work for the Customer index from dbo.Customer; besides the text columns it
        /// indexes the record's own number as a searchable word.
        /// </summary>
        private static Tuple<int, long> LoadCustomers()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Customer))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText =
                                    "SELECT [SeqNum]" +
                                    ",[Cust_Name]" +
                                    ",[Cust_Addr1]" +
                                    ",[Ship_Name]" +
                                    ",[Ship_Addr1]" +
                                    ",[P_Type]" +
                                    ",[Bus_Sold]" +
                                    ",[Bus_Ship]" +
                                    ",[EMail]" +
                                    ",[Telephone1]" +
                                    ",[City]" +
                                    " FROM [dbo].[Customer] WITH(NOLOCK)";

                                // This query text has no trailing space, so the WHERE clause
                                // carries its own leading space.
                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += " WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        // Sold-to and ship-to names go through ExplodeName;
                                        // addresses, type, business, e-mail, phone and city go
                                        // through Explode.
                                        fieldData.AddRange(ExplodeName(reader.GetString(1)));
                                        fieldData.AddRange(Explode(reader.GetString(2)));
                                        fieldData.AddRange(ExplodeName(reader.GetString(3)));
                                        fieldData.AddRange(Explode(reader.GetString(4)));
                                        fieldData.AddRange(Explode(reader.GetString(5)));
                                        fieldData.AddRange(Explode(reader.GetString(6)));
                                        fieldData.AddRange(Explode(reader.GetString(7)));
                                        fieldData.AddRange(Explode(reader.GetString(8)));
                                        fieldData.AddRange(Explode(reader.GetString(9)));
                                        fieldData.AddRange(Explode(reader.GetString(10)));
                                        // Indexes the key itself as text, so typing customer
                                        // number 1520 finds the record through the prefix query
                                        // 1520*, which also matches 15200.
                                        fieldData.Add(seqnum.ToString());

                                        // A replacement rewrites the whole document, so after the
                                        // next load a cleared column no longer matches.
                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    DeleteDocuments(writer, DocumentType.Customer, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Loads the Product index from dbo.PriceList joined to the colour, colour-number and SKU
        /// tables. It writes one document per joined row under the product's SeqNum, so a product
        /// with three colours has three documents, and numdocs counts rows, not products.
        /// </summary>
        private static Tuple<int, long> LoadProducts()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Product))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                // LEFT joins keep a product with no colour as one row, and
                                // COALESCE turns the missing columns into empty strings, which
                                // GetString reads without throwing and Explode turns into no
                                // words.
                                cmd.CommandText =
                                    "SELECT" +
                                        " A.[SeqNum]" +
                                        ",A.[Pr_Code]" +
                                        ",A.[Private_Style]" +
                                        ",A.[PrivStyleNum]" +
                                        ",COALESCE(B.[PrivateColor], '')" +
                                        ",COALESCE(C.[PrivColorNum], '')" +
                                        ",COALESCE(D.[SKU], '')" +
                                    " FROM [dbo].[PriceList] AS A WITH(NOLOCK)" +
                                    " LEFT OUTER JOIN [dbo].[ColorDesc] AS B WITH(NOLOCK) ON A.[SeqNum] = B.[SeqNum]" +
                                    " LEFT OUTER JOIN [dbo].[ColorAdd] AS C WITH(NOLOCK) ON C.[ColorSeqNum] = B.[ColorSeqNum]" +
                                    " LEFT OUTER JOIN [dbo].[SKU] AS D WITH(NOLOCK) ON D.[ColorSeqNum] = B.[ColorSeqNum]";

                                if (lastbuildtime.HasValue)
                                {
                                    // Qualified with A. so the change time tested is the PriceList
                                    // row's.
                                    cmd.CommandText += " WHERE A.[LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    // Only a product's first row replaces its old documents; its
                                    // other colour rows are added beside it.
                                    HashSet<int> replaced = new HashSet<int>();
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        // explodes the product code for fulltext searching, also inserts the product code with a prefix to do exact matches
                                        fieldData.AddRange(ExplodeProductCode(reader.GetString(1)));
                                        fieldData.AddRange(Explode(reader.GetString(2)));
                                        fieldData.AddRange(Explode(reader.GetString(3)));
                                        fieldData.AddRange(Explode(reader.GetString(4)));
                                        fieldData.AddRange(Explode(reader.GetString(5)));
                                        fieldData.AddRange(Explode(reader.GetString(6)));

                                        // On a first build the || short-circuits and the set stays
                                        // empty. Later, replaced.Add is true only for a product's
                                        // first row, which makes that row an update; the rows
                                        // after it are inserts. For product 7 with RED and BLUE
                                        // rows, RED deletes every old document of 7 and adds
                                        // itself, then BLUE is added beside it. A set is used
                                        // instead of the previous row's number, so rows need not
                                        // arrive grouped by product.
                                        WriteDocument(writer, lastbuildtime == null || !replaced.Add(seqnum), newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    DeleteDocuments(writer, DocumentType.Product, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }

                sw.Stop();
                // On success the tuple is returned here; the finally block still runs, and Stop on
                // a stopped Stopwatch has no effect.
                return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work for the ActsPay index, with only the supplier and invoice-number
        /// columns as text.
        /// </summary>
        private static Tuple<int, long> LoadActsPay()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.ActsPay))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText =
                                    "SELECT [SeqNum]" +
                                    ",[Supplier]" +
                                    ",[Inv_Num]" +
                                    " FROM [dbo].[ActsPay] WITH(NOLOCK)";

                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += " WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        // Supplier comes first and invoice number second, the same
                                        // order UpdateActsPay uses.
                                        fieldData.AddRange(Explode(reader.GetString(1)));
                                        fieldData.AddRange(Explode(reader.GetString(2)));

                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    DeleteDocuments(writer, DocumentType.ActsPay, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work for the CutMachine index from dbo.Cut_Machine: invoice, roll, style,
        /// colour and location through Explode, and the customer name through ExplodeName.
        /// </summary>
        private static Tuple<int, long> LoadCutMachine()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.CutMachine))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText =
                                    "SELECT [SeqNum]" +
                                    ",[Inv_Num]" +
                                    ",[Roll_Num]" +
                                    ",[Style]" +
                                    ",[Color]" +
                                    ",[Location]" +
                                    ",[CustomerName]" +
                                    " FROM [dbo].[Cut_Machine] WITH(NOLOCK)";

                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += " WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        fieldData.AddRange(Explode(reader.GetString(1)));
                                        fieldData.AddRange(Explode(reader.GetString(2)));
                                        fieldData.AddRange(Explode(reader.GetString(3)));
                                        fieldData.AddRange(Explode(reader.GetString(4)));
                                        fieldData.AddRange(Explode(reader.GetString(5)));
                                        // ExplodeName keeps at most the first and last parts of
                                        // the customer name.
                                        fieldData.AddRange(ExplodeName(reader.GetString(6)));

                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    DeleteDocuments(writer, DocumentType.CutMachine, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work for the ECInvoice index. The key column here is Seq_Num, and the
        /// three text columns are right-trimmed in SQL before Explode sees them.
        /// </summary>
        private static Tuple<int, long> LoadECInvoice()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.ECInvoice))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText =
                                    "SELECT [Seq_Num],RTRIM([Invoice_Num]),RTRIM([PurOrder_Num]),RTRIM([Supp_Name])" +
                                    " FROM [dbo].[ECInvoiceH] WITH(NOLOCK)";

                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += " WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // Seq_Num, read as int at ordinal 0, becomes the document
                                        // key.
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        fieldData.AddRange(Explode(reader.GetString(1)));
                                        fieldData.AddRange(Explode(reader.GetString(2)));
                                        fieldData.AddRange(Explode(reader.GetString(3)));

                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    DeleteDocuments(writer, DocumentType.ECInvoice, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work for the ItemInventory index, keyed by SystemRefNum. That column is
        /// selected twice: once at ordinal 0 as the key, and once at ordinal 12 to be indexed as
        /// text, so the reference number itself can be searched.
        /// </summary>
        private static Tuple<int, long> LoadItemInventory()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.ItemInventory))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText =
                                    "SELECT [SystemRefNum]" +
                                    ",[Pr_Code]" +
                                    ",[Style]" +
                                    ",[Color]" +
                                    ",[Item_Num]" +
                                    ",[Supplier]" +
                                    ",[Inv_Num]" +
                                    ",[PONumber]" +
                                    ",[Sidemark]" +
                                    ",[Comments]" +
                                    ",[SerialNo]" +
                                    ",[LadingNum]" +
                                    ",[SystemRefNum]" +
                                    " FROM [dbo].[ItemInventory] WITH(NOLOCK)";

                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += " WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        // explodes the product code for fulltext searching, also inserts the product code with a prefix to do exact matches
                                        fieldData.AddRange(ExplodeProductCode(reader.GetString(1)));
                                        fieldData.AddRange(Explode(reader.GetString(2)));
                                        fieldData.AddRange(Explode(reader.GetString(3)));
                                        fieldData.AddRange(Explode(reader.GetString(4)));
                                        fieldData.AddRange(Explode(reader.GetString(5)));
                                        fieldData.AddRange(Explode(reader.GetString(6)));
                                        fieldData.AddRange(Explode(reader.GetString(7)));
                                        fieldData.AddRange(Explode(reader.GetString(8)));
                                        fieldData.AddRange(Explode(reader.GetString(9)));
                                        fieldData.AddRange(Explode(reader.GetString(10)));
                                        fieldData.AddRange(Explode(reader.GetString(11)));
                                        // Ordinal 12 is an int column, so it is read with GetInt32
                                        // and turned into text; GetString would throw on it.
                                        fieldData.AddRange(Explode(reader.GetInt32(12).ToString()));

                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    // In this index the SeqNum field holds SystemRefNum, so the
                                    // RecSeqnum values listed under this type's file code are
                                    // matched against it.
                                    DeleteDocuments(writer, DocumentType.ItemInventory, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work for the RollInventory index. The product code also gets its PC: form,
        /// and the style, colour, roll, supplier, invoice, PO, sidemark, comment, colour-number and
        /// style-number columns are split into words.
        /// </summary>
        private static Tuple<int, long> LoadRollInventory()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.RollInventory))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText =
                                    "SELECT [SeqNum]" +
                                    ",[Pr_Code]" +
                                    ",[Style]" +
                                    ",[Color]" +
                                    ",[Roll_Num]" +
                                    ",[Supplier]" +
                                    ",[Inv_Num]" +
                                    ",[PONumber]" +
                                    ",[Sidemark]" +
                                    ",[Comments]" +
                                    ",[ColorNum]" +
                                    ",[Style_Num]" +
                                    " FROM [dbo].[RollInventory] WITH(NOLOCK) ";

                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += " WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        // explodes the product code for fulltext searching, also inserts the product code with a prefix to do exact matches
                                        fieldData.AddRange(ExplodeProductCode(reader.GetString(1)));

                                        fieldData.AddRange(Explode(reader.GetString(2)));
                                        fieldData.AddRange(Explode(reader.GetString(3)));
                                        fieldData.AddRange(Explode(reader.GetString(4)));
                                        fieldData.AddRange(Explode(reader.GetString(5)));
                                        fieldData.AddRange(Explode(reader.GetString(6)));
                                        fieldData.AddRange(Explode(reader.GetString(7)));
                                        fieldData.AddRange(Explode(reader.GetString(8)));
                                        fieldData.AddRange(Explode(reader.GetString(9)));
                                        fieldData.AddRange(Explode(reader.GetString(10)));
                                        fieldData.AddRange(Explode(reader.GetString(11)));

                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    DeleteDocuments(writer, DocumentType.RollInventory, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work for the Journal index over fifteen text columns; the last three are
        /// two-character slices of Trans_Date.
        /// </summary>
        private static Tuple<int, long> LoadJournal()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Journal))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                // PONumber is selected at ordinals 6 and 11, and the reads below
                                // depend on every ordinal, so removing one column shifts all the
                                // later ones.
                                cmd.CommandText =
                                    "SELECT [SeqNum]" +
                                    ",[Act_Code]" +
                                    ",[Description]" +
                                    ",[Chk_Num]" +
                                    ",[OEInv_Num]" +
                                    ",[Comment]" +
                                    ",[PONumber]" +
                                    ",[Supplier]" +
                                    ",[Inv_Num]" +
                                    ",[RollItem_Num]" +
                                    ",[Provider]" +
                                    ",[PONumber]" +
                                    ",[JobNumber]" +
                                    ",SUBSTRING([Trans_Date],5, 2)" +
                                    ",SUBSTRING([Trans_Date], 7, 2)" +
                                    ",SUBSTRING([Trans_Date], 3, 2)" +
                                    " FROM [dbo].[Journal] WITH(NOLOCK)";

                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += " WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        fieldData.AddRange(Explode(reader.GetString(1)));
                                        fieldData.AddRange(Explode(reader.GetString(2)));
                                        fieldData.AddRange(Explode(reader.GetString(3)));
                                        fieldData.AddRange(Explode(reader.GetString(4)));
                                        fieldData.AddRange(Explode(reader.GetString(5)));
                                        fieldData.AddRange(Explode(reader.GetString(6)));
                                        fieldData.AddRange(Explode(reader.GetString(7)));
                                        fieldData.AddRange(Explode(reader.GetString(8)));
                                        fieldData.AddRange(Explode(reader.GetString(9)));
                                        fieldData.AddRange(Explode(reader.GetString(10)));
                                        fieldData.AddRange(Explode(reader.GetString(11)));
                                        fieldData.AddRange(Explode(reader.GetString(12)));
                                        // Ordinals 13 to 15 are characters 5–6, 7–8 and 3–4 of
                                        // Trans_Date, each indexed as a separate word, so an entry
                                        // can be found by those two-digit pieces.
                                        fieldData.AddRange(Explode(reader.GetString(13)));
                                        fieldData.AddRange(Explode(reader.GetString(14)));
                                        fieldData.AddRange(Explode(reader.GetString(15)));

                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    DeleteDocuments(writer, DocumentType.Journal, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work for the PurchaseOrder index from dbo.PurOrder, adding computed forms
        /// of the order date and of the PO number joined with its line.
        /// </summary>
        private static Tuple<int, long> LoadPurchaseOrder()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.PurchaseOrder))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                // The computed columns are OrderDate's characters 5–6, 7–8 and 3–4
                                // joined by slashes; PoNum, a dash and PoLine padded with zeros to
                                // four digits; and the same without the dash. PoNum A100 with
                                // PoLine 7 gives A100-0007 and A1000007.
                                cmd.CommandText =
                                    "SELECT [SeqNum]" +
                                    ",[PoNum]" +
                                    ",[PoLine]" +
                                    ",[Supplier]" +
                                    ",[StyleItem]" +
                                    ",[ColorDesc]" +
                                    ",[SideMark]" +
                                     ",SUBSTRING([OrderDate], 5, 2)  +'/' + SUBSTRING([OrderDate], 7, 2) +'/' + SUBSTRING([OrderDate], 3, 2)" +
                                    ",[PoNum] +'-' + RIGHT('0000' + CAST([PoLine] AS VarChar(4)), 4)" +
                                    ",[PoNum] +RIGHT('0000' + CAST(PoLine AS VarChar(4)), 4)" +
                                    ",[RefNum]" +
                                    " FROM [dbo].[PurOrder] WITH(NOLOCK)";

                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += " WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        fieldData.AddRange(Explode(reader.GetString(1)));
                                        // PoLine is an int column, read with GetInt32 and indexed
                                        // as plain digits, for example 7.
                                        fieldData.AddRange(Explode(reader.GetInt32(2).ToString()));
                                        fieldData.AddRange(Explode(reader.GetString(3)));
                                        fieldData.AddRange(Explode(reader.GetString(4)));
                                        fieldData.AddRange(Explode(reader.GetString(5)));
                                        fieldData.AddRange(Explode(reader.GetString(6)));

                                        // Ordinals 7 to 9 are the computed columns and ordinal 10
                                        // is RefNum.
                                        fieldData.AddRange(Explode(reader.GetString(7)));
                                        fieldData.AddRange(Explode(reader.GetString(8)));
                                        fieldData.AddRange(Explode(reader.GetString(9)));
                                        fieldData.AddRange(Explode(reader.GetString(10)));

                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    DeleteDocuments(writer, DocumentType.PurchaseOrder, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Does the same work for the Supplier index, with the Supplier and Pay_To columns as text.
        /// </summary>
        private static Tuple<int, long> LoadSupplier()
        {
            int numdocs = 0;
            DateTime? lastbuildtime = null;
            DateTime newbuildtime = DateTime.Now;
            Stopwatch sw = new Stopwatch();

            sw.Start();

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Supplier))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE_OR_APPEND))
                        {
                            lastbuildtime = GetIndexBuildTimestamp(indexDir);

                            using (SqlCommand cmd = DbLogon.SqlCommand)
                            {
                                cmd.CommandText =
                                    "SELECT [SeqNum]" +
                                    ",[Supplier]" +
                                    ",[Pay_To]" +
                                    " FROM [dbo].[Supplier] WITH(NOLOCK)";

                                if (lastbuildtime.HasValue)
                                {
                                    cmd.CommandText += " WHERE [LastChangedDateTime]>@LastChanged";
                                    SqlHelper.AddWithValue(cmd, "@LastChanged", lastbuildtime.Value);
                                }

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        int seqnum = reader.GetInt32(0);
                                        Lucene.Net.Documents.Document newDoc = CreateDocument(seqnum);
                                        List<string> fieldData = new List<string>();

                                        // Ordinal 1 is the Supplier column and ordinal 2 is
                                        // Pay_To.
                                        fieldData.AddRange(Explode(reader.GetString(1)));
                                        fieldData.AddRange(Explode(reader.GetString(2)));

                                        WriteDocument(writer, lastbuildtime == null, newDoc, fieldData, seqnum);
                                        numdocs++;
                                    }

                                    DeleteDocuments(writer, DocumentType.Supplier, lastbuildtime);
                                    WriteTimestamp(writer, newbuildtime, lastbuildtime);

                                    writer.Commit();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error building index");
            }
            finally
            {
                sw.Stop();
            }

            return new Tuple<int, long>(numdocs, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Writes one order into the existing Header index. With isInsert true a document is added;
        /// with false every document with the order's SeqNum is replaced. The change is committed
        /// when the writer is disposed at the end of its using block. Returns false for a null
        /// order or any exception, which is not logged; it also fails when the index does not exist
        /// yet or another writer holds its lock.
        /// </summary>
        public static bool UpdateOrder(Zenlavo.Model.Composite.Order order, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (order != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Header))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                // Indexes the same fields LoadOrders reads, taken here from the
                                // model, so an order looks the same in the index whichever path
                                // wrote it.
                                Lucene.Net.Documents.Document newDoc = CreateDocument(order.SeqNum);
                                List<string> fieldData = new List<string>();

                                fieldData.AddRange(Explode(order.Inv_Num));
                                fieldData.AddRange(ExplodeName(order.Cust_Name));
                                fieldData.AddRange(ExplodeName(order.Job_Name));
                                fieldData.AddRange(Explode(order.JobNumber));
                                fieldData.AddRange(Explode(order.LongPONum));
                                fieldData.AddRange(Explode(order.Telephone1));
                                fieldData.AddRange(Explode(order.Cust_Addr1));
                                fieldData.AddRange(Explode(order.JobAddr1));
                                fieldData.AddRange(Explode(order.Cust_City));
                                fieldData.AddRange(Explode(order.Cust_Addr2));
                                fieldData.AddRange(Explode(order.JobAddr2));

                                // isInsert comes from the caller. Passing true for an order that
                                // is already indexed leaves two documents with the same key, which
                                // Query reports once.
                                WriteDocument(writer, isInsert, newDoc, fieldData, order.SeqNum);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Works like UpdateOrder but on the Quote index, and only when order.IsQuote is true; any
        /// other order returns false without touching an index.
        /// </summary>
        public static bool UpdateQuote(Zenlavo.Model.Composite.Order order, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (order != null && order.IsQuote)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Quote))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(order.SeqNum);
                                List<string> fieldData = new List<string>();

                                fieldData.AddRange(Explode(order.Inv_Num));
                                fieldData.AddRange(ExplodeName(order.Cust_Name));
                                fieldData.AddRange(ExplodeName(order.Job_Name));
                                fieldData.AddRange(Explode(order.JobNumber));
                                fieldData.AddRange(Explode(order.LongPONum));
                                fieldData.AddRange(Explode(order.Telephone1));
                                fieldData.AddRange(Explode(order.Cust_Addr1));
                                fieldData.AddRange(Explode(order.JobAddr1));
                                fieldData.AddRange(Explode(order.Cust_City));
                                fieldData.AddRange(Explode(order.Cust_Addr2));
                                fieldData.AddRange(Explode(order.JobAddr2));

                                WriteDocument(writer, isInsert, newDoc, fieldData, order.SeqNum);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one BidProEstimate into the Estimate index with the fields LoadEstimates reads,
        /// and commits when the writer is disposed. Null input or any exception returns false.
        /// </summary>
        public static bool UpdateEstimate(Zenlavo.Model.Composite.BidProEstimate estimate, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (estimate != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Estimate))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(estimate.SeqNum);
                                List<string> fieldData = new List<string>();

                                fieldData.AddRange(Explode(estimate.EstimateNumber));
                                fieldData.AddRange(ExplodeName(estimate.CustomerName));
                                fieldData.AddRange(ExplodeName(estimate.ProjectName));
                                fieldData.AddRange(Explode(estimate.Model));
                                fieldData.AddRange(Explode(estimate.SalesPerson1));
                                fieldData.AddRange(Explode(estimate.SalesPerson2));

                                WriteDocument(writer, isInsert, newDoc, fieldData, estimate.SeqNum);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one customer into the Customer index with the same words as LoadCustomers,
        /// including its SeqNum as text. Null input or any error returns false.
        /// </summary>
        public static bool UpdateCustomer(Zenlavo.Model.Common.Customer customer, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (customer != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Customer))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(customer.SeqNum);
                                List<string> fieldData = new List<string>();

                                fieldData.AddRange(ExplodeName(customer.Cust_Name));
                                fieldData.AddRange(Explode(customer.Cust_Addr1));
                                fieldData.AddRange(ExplodeName(customer.Ship_Name));
                                fieldData.AddRange(Explode(customer.Ship_Addr1));
                                fieldData.AddRange(Explode(customer.P_Type));
                                fieldData.AddRange(Explode(customer.Bus_Sold));
                                fieldData.AddRange(Explode(customer.Bus_Ship));
                                fieldData.AddRange(Explode(customer.EMail));
                                fieldData.AddRange(Explode(customer.Telephone1));
                                fieldData.AddRange(Explode(customer.City));
                                fieldData.Add(customer.SeqNum.ToString());

                                WriteDocument(writer, isInsert, newDoc, fieldData, customer.SeqNum);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one product into the Product index as one document per colour. Each document
        /// holds the product's code, style and style number plus that colour's name, number and
        /// SKU. Null input or any exception returns false.
        /// </summary>
        public static bool UpdateProduct(Zenlavo.Model.Composite.Product product, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (product != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Product))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                // One document is written per colour, all sharing the product's
                                // SeqNum, like the rows of the product query. An empty Colors list
                                // writes nothing but still returns true. On update only the first
                                // colour replaces the old documents; the others are added.
                                bool replace = !isInsert;
                                // With isInsert false and colours RED and BLUE, RED is written as
                                // an update that deletes every old document of the SeqNum, replace
                                // then turns false, and BLUE is added. If Colors is null, the
                                // foreach throws and false is returned.
                                foreach(Zenlavo.Model.Composite.Color color in product.Colors)
                                {
                                    Lucene.Net.Documents.Document newDoc = CreateDocument(product.SeqNum);
                                    List<string> fieldData = new List<string>();

                                    fieldData.AddRange(ExplodeProductCode(product.Pr_Code));
                                    fieldData.AddRange(Explode(product.Private_Style));
                                    fieldData.AddRange(Explode(product.PrivStyleNum));
                                    fieldData.AddRange(Explode(color.PrivateColor));
                                    fieldData.AddRange(Explode(color.PrivColorNum));
                                    fieldData.AddRange(Explode(color.SkuValue));

                                    // !replace is true for every colour on insert, and for every
                                    // colour after the first on update.
                                    WriteDocument(writer, !replace, newDoc, fieldData, product.SeqNum);
                                    replace = false;
                                }
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one payable into the ActsPay index with its supplier and invoice number. Null
        /// input or any error returns false.
        /// </summary>
        public static bool UpdateActsPay(Zenlavo.Model.Composite.Payable payable, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (payable != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.ActsPay))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(payable.SeqNum);
                                List<string> fieldData = new List<string>();

                                fieldData.AddRange(Explode(payable.Supplier));
                                fieldData.AddRange(Explode(payable.InvoiceNumber));

                                WriteDocument(writer, isInsert, newDoc, fieldData, payable.SeqNum);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one cut-machine record keyed by SEQNUM with the fields LoadCutMachine reads; the
        /// customer name goes through ExplodeName.
        /// </summary>
        public static bool UpdateCutMachine(Zenlavo.Model.Common.Cut_Machine cutMachine, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (cutMachine != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.CutMachine))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(cutMachine.SEQNUM);
                                List<string> fieldData = new List<string>();

                                fieldData.AddRange(Explode(cutMachine.INV_NUM));
                                fieldData.AddRange(Explode(cutMachine.ROLL_NUM));
                                fieldData.AddRange(Explode(cutMachine.STYLE));
                                fieldData.AddRange(Explode(cutMachine.COLOR));
                                fieldData.AddRange(Explode(cutMachine.LOCATION));
                                fieldData.AddRange(ExplodeName(cutMachine.CUSTOMERNAME));

                                WriteDocument(writer, isInsert, newDoc, fieldData, cutMachine.SEQNUM);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one invoice keyed by Seq_Num with the invoice number, purchase-order number and
        /// supplier name. No right-trim is done here, but Explode's split drops trailing spaces
        /// anyway.
        /// </summary>
        public static bool UpdateECInvoice(Zenlavo.Model.Composite.ECInvoice ecInvoice, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (ecInvoice != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.ECInvoice))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(ecInvoice.Seq_Num);
                                List<string> fieldData = new List<string>();

                                fieldData.AddRange(Explode(ecInvoice.Invoice_Num));
                                fieldData.AddRange(Explode(ecInvoice.PurOrder_Num));
                                fieldData.AddRange(Explode(ecInvoice.Supp_Name));

                                WriteDocument(writer, isInsert, newDoc, fieldData, ecInvoice.Seq_Num);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one item keyed by SystemRefNum and also indexes that number as text, as
        /// LoadItemInventory does.
        /// </summary>
        public static bool UpdateItemInventory(Zenlavo.Model.Common.ItemInventory itemInventory, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (itemInventory != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.ItemInventory))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(itemInventory.SystemRefNum);
                                List<string> fieldData = new List<string>();

                                // explodes the product code for fulltext searching, also inserts the product code with a prefix to do exact matches
                                fieldData.AddRange(ExplodeProductCode(itemInventory.Pr_Code));

                                fieldData.AddRange(Explode(itemInventory.Style));
                                fieldData.AddRange(Explode(itemInventory.Color));
                                fieldData.AddRange(Explode(itemInventory.Item_Num));
                                fieldData.AddRange(Explode(itemInventory.Supplier));
                                fieldData.AddRange(Explode(itemInventory.Inv_Num));
                                fieldData.AddRange(Explode(itemInventory.PONumber));
                                fieldData.AddRange(Explode(itemInventory.Sidemark));
                                fieldData.AddRange(Explode(itemInventory.Comments));
                                fieldData.AddRange(Explode(itemInventory.SerialNo));
                                fieldData.AddRange(Explode(itemInventory.LadingNum));
                                fieldData.AddRange(Explode(itemInventory.SystemRefNum.ToString()));

                                WriteDocument(writer, isInsert, newDoc, fieldData, itemInventory.SystemRefNum);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one roll keyed by SeqNum, with the PC: product code and the other columns
        /// LoadRollInventory reads.
        /// </summary>
        public static bool UpdateRollInventory(Zenlavo.Model.Common.RollInventory rollInventory, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (rollInventory != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.RollInventory))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(rollInventory.SeqNum);
                                List<string> fieldData = new List<string>();

                                // explodes the product code for fulltext searching, also inserts the product code with a prefix to do exact matches
                                fieldData.AddRange(ExplodeProductCode(rollInventory.Pr_Code));

                                fieldData.AddRange(Explode(rollInventory.Style));
                                fieldData.AddRange(Explode(rollInventory.Color));
                                fieldData.AddRange(Explode(rollInventory.Roll_Num));
                                fieldData.AddRange(Explode(rollInventory.Supplier));
                                fieldData.AddRange(Explode(rollInventory.Inv_Num));
                                fieldData.AddRange(Explode(rollInventory.PONumber));
                                fieldData.AddRange(Explode(rollInventory.Sidemark));
                                fieldData.AddRange(Explode(rollInventory.Comments));
                                fieldData.AddRange(Explode(rollInventory.ColorNum));
                                fieldData.AddRange(Explode(rollInventory.Style_Num));

                                WriteDocument(writer, isInsert, newDoc, fieldData, rollInventory.SeqNum);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one journal entry keyed by SeqNum. Its date words are the Month, Day and Year of
        /// Trans_Date, written without padding, so day 5 becomes 5.
        /// </summary>
        public static bool UpdateJournal(Zenlavo.Model.Common.Journal journal, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (journal != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Journal))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(journal.SeqNum);
                                List<string> fieldData = new List<string>();

                                fieldData.AddRange(Explode(journal.Act_Code));
                                fieldData.AddRange(Explode(journal.Description));
                                fieldData.AddRange(Explode(journal.Chk_Num));
                                fieldData.AddRange(Explode(journal.OEInv_Num));
                                fieldData.AddRange(Explode(journal.Comment));
                                fieldData.AddRange(Explode(journal.PONumber));
                                fieldData.AddRange(Explode(journal.Supplier));
                                fieldData.AddRange(Explode(journal.Inv_Num));
                                fieldData.AddRange(Explode(journal.RollItem_Num));
                                fieldData.AddRange(Explode(journal.Provider));
                                fieldData.AddRange(Explode(journal.JobNumber));
                                fieldData.AddRange(Explode(journal.Trans_Date.Month.ToString()));
                                fieldData.AddRange(Explode(journal.Trans_Date.Day.ToString()));
                                fieldData.AddRange(Explode(journal.Trans_Date.Year.ToString()));

                                WriteDocument(writer, isInsert, newDoc, fieldData, journal.SeqNum);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one PO line keyed by SeqNum. Its text holds the line number as digits,
        /// OrderDate's string form, the number from FormatPurchaseOrderNumber, and PoNum followed
        /// directly by PoLine's digits, so A100 and 7 give A1007.
        /// </summary>
        public static bool UpdatePurchaseOrder(Zenlavo.Model.Common.PurOrder purchaseOrder, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (purchaseOrder != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.PurchaseOrder))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(purchaseOrder.SeqNum);
                                List<string> fieldData = new List<string>();

                                fieldData.AddRange(Explode(purchaseOrder.PoNum));
                                fieldData.AddRange(Explode(purchaseOrder.PoLine.ToString()));
                                fieldData.AddRange(Explode(purchaseOrder.Supplier));
                                fieldData.AddRange(Explode(purchaseOrder.StyleItem));
                                fieldData.AddRange(Explode(purchaseOrder.ColorDesc));
                                fieldData.AddRange(Explode(purchaseOrder.SideMark));

                                fieldData.AddRange(Explode(purchaseOrder.OrderDate.ToString()));
                                fieldData.AddRange(Explode(Zenlavo.Model.Common.PurOrder.FormatPurchaseOrderNumber(purchaseOrder)));
                                fieldData.AddRange(Explode(purchaseOrder.PoNum + purchaseOrder.PoLine.ToString()));
                                fieldData.AddRange(Explode(purchaseOrder.RefNum));

                                WriteDocument(writer, isInsert, newDoc, fieldData, purchaseOrder.SeqNum);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Writes one supplier keyed by SeqNum, with its Description and Pay_To as text. Null input
        /// or any error returns false.
        /// </summary>
        public static bool UpdateSupplier(Zenlavo.Model.Common.Supplier supplier, bool isInsert)
        {
            bool success = false;

            try
            {
                // IMPORTANT: OpenMode.APPEND means the index needs to exist!
                if (supplier != null)
                {
                    using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(DocumentType.Supplier))
                    {
                        using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                        {
                            using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                            {
                                Lucene.Net.Documents.Document newDoc = CreateDocument(supplier.SeqNum);
                                List<string> fieldData = new List<string>();

                                fieldData.AddRange(Explode(supplier.Description));
                                fieldData.AddRange(Explode(supplier.Pay_To));

                                WriteDocument(writer, isInsert, newDoc, fieldData, supplier.SeqNum);
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Removes every document whose key equals seqnum from the given type's index, so all
        /// colour documents of a product go at once. An unknown number changes nothing and still
        /// returns true. The change is committed when the writer is disposed.
        /// </summary>
        public static bool DeleteDocument(DocumentType docType, int seqnum)
        {
            bool success = false;

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(docType))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        // APPEND fails when no index has been committed in the folder; that
                        // failure is logged and gives false.
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.APPEND))
                        {
                            writer.DeleteDocuments(new Lucene.Net.Index.Term(SEQNUM_FIELD, seqnum.ToString()));
                            success = true;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex, "Error deleting document");
                success = false;
            }

            return success;
        }

        /// <summary>
        /// CREATE mode starts a new, empty index in the folder, and disposing the writer commits
        /// it, so every record and the build stamp are gone. The next LoadIndex then finds no stamp
        /// and does a full load of that type.
        /// </summary>
        public static bool DeleteIndex(DocumentType docType)
        {
            bool success = false;

            try
            {
                using (Lucene.Net.Store.Directory indexDir = GetIndexDirectory(docType))
                {
                    using (Lucene.Net.Analysis.Analyzer standardAnalyzer = BuildAnalyzer())
                    {
                        using (Lucene.Net.Index.IndexWriter writer = BuildIndexWriter(indexDir, standardAnalyzer, Lucene.Net.Index.OpenMode.CREATE))
                        {
                            // just by opening the writer we erase all the entries, so nothing else to do
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error deleting index");
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Empties the index of every DocumentType except None. &amp;= does not short-circuit, so
        /// each DeleteIndex runs even after an earlier one fails, and the result is true only when
        /// all of them succeeded.
        /// </summary>
        public static bool DeleteAllIndicies()
        {
            bool success = true;

            foreach (DocumentType type in Enum.GetValues(typeof(DocumentType)))
            {
                if(type != DocumentType.None)
                {
                    success &= DeleteIndex(type);
                }
            }

            return success;
        }
    }
}
