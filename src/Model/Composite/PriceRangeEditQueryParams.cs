/*
 * A plain set of filter values for a price-range edit query: product, entry type, manufacturer,
 * supplier, style, id, collection, sort and CAF lists, a list of store numbers, and begin and end
 * dates for transactions and input. The lists start null until a caller assigns them, and no
 * filtering logic lives here.
 */
using System.Collections.Generic;

using Zenlavo.Model.Types;

namespace Zenlavo.Model.Composite
{
    public class PriceRangeEditQueryParams
    {
        public List<string> ProductCodes { get; set; }
        public List<string> EntryType { get; set; }
        public List<string> Manufacturers { get; set; }
        public List<string> Suppliers { get; set; }
        public List<string> PrivateSuppliers { get; set; }
        public List<string> Styles { get; set; }
        public List<string> PrivateStyles { get; set; }
        public List<string> StyleNumbers { get; set; }
        public List<string> PrivateStyleNumbers { get; set; }
        public List<string> Ids { get; set; }
        public List<string> PrivateIds { get; set; }
        public List<string> Collections { get; set; }
        public List<string> PrivateCollections { get; set; }
        public List<string> MySorts { get; set; }
        public List<string> CAFIds { get; set; }
        public List<int> Stores { get; set; }
        /// <summary>
        /// Transaction and input dates each form a begin and end pair; this class does not check
        /// that begin falls on or before end.
        /// </summary>
        public Date TransactionDateBegin { get; set; }
        public Date TransactionDateEnd { get; set; }
        public Date InputDateBegin { get; set; }
        public Date InputDateEnd { get; set; }
    }
}
