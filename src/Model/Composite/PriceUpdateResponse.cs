/*
 * Holds a price update's outcome: the operation responses and the updated sequence numbers, which
 * start as an empty list.
 */
using System.Collections.Generic;

namespace Zenlavo.Model.Composite
{
    public class PriceUpdateResponse
    {
        public OperationResponseList Response { get; set; }
        public List<int> UpdatedSeqNums { get; set; } = new List<int>();
    }
}
