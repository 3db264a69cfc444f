/*
 * Carries journal search parameters between JSON and the JournalFind domain model, renaming
 * several fields on the way. Newtonsoft.Json creates the object through the private parameterless
 * constructor, which sets defaults, and then overwrites them with whatever the payload holds.
 * GetModel copies the result into a new JournalFind. The public constructor starts from the same
 * defaults and copies a JournalFind back, so a null argument yields just the defaults. Two enum
 * properties are serialized through ZenlavoEnumConverter, each given its own enum value as a
 * converter argument.
 */
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    /// <summary>
    /// Json Model class that represents the parameters for a search in the Jornal table.
    /// </summary>
    [JsonObject]
    public class JournalFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// Unlike the other find models, the defaults here are not all null. The report type starts
        /// at None, the transaction type at DebitandCredit, the booleans at false and
        /// TransactionDate at an empty range object, so a payload that omits these still produces
        /// definite values.
        /// </summary>
        [JsonConstructor]
        private JournalFindJsonModel()
        {
            PreliminaryCloseReportType = JournalPreliminaryCloseReportType.None;
            CombineStores = false;
            Stores = null;
            AccountCodes = null;
            TransactionDate = new ValueRange<Date>();
            TransactionAmount = null;
            TransactionType = JournalTranactionType.DebitandCredit;
            CheckNumber = null;
            BatchNumber = null;
            Description = null;
            Comment = null;
            Imported = false;
            APSupplier = null;
            APInvoiceNumber = null;
            APDetailComment = null;
            OrderNumber = null;
            OrderLineNumber = null;
            Provider = null;
            JobNumber = null;
            PurchaseOrderNumber = null;
            RollItemNumber = null;
            ItemSeqNum = null;
            BillofLadingNumber = null;
            PrintBeginningBalances = false;
        }

        /// <summary>
        /// Field names differ between the two sides: ActCodes becomes AccountCodes, TransDate and
        /// TransAmt become TransactionDate and TransactionAmount, TransType becomes
        /// TransactionType, and ItemSequenceNumber becomes ItemSeqNum. GetModel reverses each pair,
        /// so a rename here must be matched there.
        /// </summary>
        public JournalFindJsonModel(JournalFind journalFind) : this()
        {
            if (journalFind != null)
            {
                PreliminaryCloseReportType = journalFind.PreliminaryCloseReportType;
                CombineStores = journalFind.CombineStores;
                SmartSearchString = journalFind.SmartSearchString;
                Stores = journalFind.Stores;
                AccountCodes = journalFind.ActCodes;
                // If journalFind.TransDate is null, this replaces the empty default range with
                // null.
                TransactionDate = journalFind.TransDate;
                TransactionAmount = journalFind.TransAmt;
                TransactionType = journalFind.TransType;
                CheckNumber = journalFind.CheckNumber;
                BatchNumber = journalFind.BatchNumber;
                Description = journalFind.Description;
                Comment = journalFind.Comment;
                Imported = journalFind.Imported;
                APSupplier = journalFind.APSupplier;
                APInvoiceNumber = journalFind.APInvoiceNumber;
                APDetailComment = journalFind.APDetailComment;
                OrderNumber = journalFind.OrderNumber;
                OrderLineNumber = journalFind.OrderLineNumber;
                Provider = journalFind.Provider;
                JobNumber = journalFind.JobNumber;
                PurchaseOrderNumber = journalFind.PurchaseOrderNumber;
                RollItemNumber = journalFind.RollItemNumber;
                ItemSeqNum = journalFind.ItemSequenceNumber;
                BillofLadingNumber = journalFind.BillofLadingNumber;
                PrintBeginningBalances = journalFind.PrintBeginningBalances;
            }
        }

        /// <summary>
        /// JsonConverter hands JournalPreliminaryCloseReportType.None to the ZenlavoEnumConverter
        /// constructor as its argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), JournalPreliminaryCloseReportType.None)]
        public JournalPreliminaryCloseReportType PreliminaryCloseReportType { get; set; }

        [JsonProperty]
        public bool CombineStores { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public List<string> AccountCodes { get; set; }

        [JsonProperty]
        public ValueRange<Date> TransactionDate { get; set; }

        [JsonProperty]
        public ValueRange<double?> TransactionAmount { get; set; }

        /// <summary>
        /// The converter argument here is Unknown, while the parameterless constructor sets
        /// DebitandCredit. A property absent from the payload never reaches the converter, so it
        /// keeps DebitandCredit.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), JournalTranactionType.Unknown)]
        public JournalTranactionType TransactionType { get; set; }

        [JsonProperty]
        public string CheckNumber { get; set; }

        /// <summary>
        /// BatchNumber, OrderLineNumber and ItemSeqNum are nullable, so an unspecified number
        /// passes through as null.
        /// </summary>
        [JsonProperty]
        public int? BatchNumber { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string Comment { get; set; }

        /// <summary>
        /// CombineStores, Imported and PrintBeginningBalances are plain bools, so unlike the
        /// nullable filters they cannot express an unset state; an absent value means false.
        /// </summary>
        [JsonProperty]
        public bool Imported { get; set; }

        [JsonProperty]
        public string APSupplier { get; set; }

        [JsonProperty]
        public string APInvoiceNumber { get; set; }

        [JsonProperty]
        public string APDetailComment { get; set; }

        [JsonProperty]
        public string OrderNumber { get; set; }

        [JsonProperty]
        public int? OrderLineNumber { get; set; }

        [JsonProperty]
        public string Provider { get; set; }

        [JsonProperty]
        public string JobNumber { get; set; }

        [JsonProperty]
        public string PurchaseOrderNumber { get; set; }

        [JsonProperty]
        public string RollItemNumber { get; set; }

        [JsonProperty]
        public int? ItemSeqNum { get; set; }

        [JsonProperty]
        public string BillofLadingNumber { get; set; }

        [JsonProperty] public bool PrintBeginningBalances { get; set; }

        /// <summary>
        /// Returns a new JournalFind on each call. Lists and ranges are handed over by reference,
        /// and SmartSearchString comes from the inherited base property.
        /// </summary>
        public JournalFind GetModel()
        {
            return new JournalFind()
            {
                PreliminaryCloseReportType = PreliminaryCloseReportType,
                CombineStores = CombineStores,
                SmartSearchString = SmartSearchString,
                Stores = Stores,
                ActCodes = AccountCodes,
                TransDate = TransactionDate,
                TransAmt = TransactionAmount,
                TransType = TransactionType,
                CheckNumber = CheckNumber,
                BatchNumber = BatchNumber,
                Description = Description,
                Comment = Comment,
                Imported = Imported,
                APSupplier = APSupplier,
                APInvoiceNumber = APInvoiceNumber,
                APDetailComment = APDetailComment,
                OrderNumber = OrderNumber,
                OrderLineNumber = OrderLineNumber,
                Provider = Provider,
                JobNumber = JobNumber,
                PurchaseOrderNumber = PurchaseOrderNumber,
                RollItemNumber = RollItemNumber,
                ItemSequenceNumber = ItemSeqNum,
                BillofLadingNumber = BillofLadingNumber,
                PrintBeginningBalances = PrintBeginningBalances
            };
        }
    }
}
