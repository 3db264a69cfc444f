namespace Zenlavo.Model.Common
{
    /// <summary>
    /// One line of a collection (CMM) project: the detail row it was built from.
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
