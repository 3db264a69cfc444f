using Zenlavo.Model.Common;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// One detail line of a collection project (CMMProject): the CMCOLDTL row that links the
    /// project to an order, quote or BidPro estimate through RelatedTable and RelatedTableID.
    /// </summary>
    public class CMMProjectLine
    {
        public CMMProjectLine(CMCOLDTL detail)
        {
            Detail = detail;
        }

        public CMCOLDTL Detail { get; private set; }
    }
}
