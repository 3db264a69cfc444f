/*
 * Moves the payables-paid-by-account-code filter between JSON and PayablesPaidByAccountCodeFind.
 * The private constructor serves deserialization, the public one copies from a domain object, and
 * GetModel builds a new domain object from the six members.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class PayablesPaidByAccountCodeFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// Private, so outside code can build an instance only from a domain filter. Supplier
        /// starts empty rather than null, and CombineStores starts false.
        /// </summary>
        [JsonConstructor]
        private PayablesPaidByAccountCodeFindJsonModel()
        {
            Supplier = "";
            DatePaid = null;
            Stores = null;
            AccountCodes = null;
            CheckingAccounts = null;
            CombineStores = false;
        }

        /// <summary>
        /// A null inFind keeps the private constructor's defaults; otherwise all six members come
        /// from inFind.
        /// </summary>
        public PayablesPaidByAccountCodeFindJsonModel
        (
            PayablesPaidByAccountCodeFind inFind
        )
            : this()
        {
            if (inFind != null)
            {
                Supplier = inFind.Supplier;
                DatePaid = inFind.DatePaid;
                Stores = inFind.Stores;
                AccountCodes = inFind.AccountCodes;
                CheckingAccounts = inFind.CheckingAccounts;
                CombineStores = inFind.CombineStores;
            }
        }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public ValueRange<Date> DatePaid { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public List<string> AccountCodes { get; set; }

        [JsonProperty]
        public List<string> CheckingAccounts { get; set; }

        /// <summary>
        /// A plain bool, so an absent value reads as false rather than unset.
        /// </summary>
        [JsonProperty]
        public bool CombineStores { get; set; }

        public PayablesPaidByAccountCodeFind GetModel()
        {
            return new PayablesPaidByAccountCodeFind()
            {
                Supplier = Supplier,
                DatePaid = DatePaid,
                Stores = Stores,
                AccountCodes = AccountCodes,
                CheckingAccounts = CheckingAccounts,
                CombineStores = CombineStores
            };
        }
    }
}
