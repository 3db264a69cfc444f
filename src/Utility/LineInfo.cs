/*
 * Holds the figures for one document line: a line number, an InventoryType, a line-tax flag and
 * several double amounts. All of them start at zero, false or Unknown.
 */
using Zenlavo.Model.Flags;

namespace Zenlavo.Utility
{
    public class LineInfo
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create one.
        /// </summary>
        internal LineInfo()
        {
            LineNum = 0;
            LineType = InventoryType.Unknown;
            UseLineTax = false;
            Qty = 0;
            GrsCost = 0;
            LineTotal = 0;
            GSTAmt = 0;
            NetCost = 0;
            MiscOverheadCost = 0;
        }

        public int LineNum { get; set; }
        public InventoryType LineType { get; set; }
        public bool UseLineTax { get; set; }
        public double Qty { get; set; }
        public double GrsCost { get; set; }
        public double LineTotal { get; set; }
        public double GSTAmt { get; set; }
        public double NetCost { get; set; }
        public double MiscOverheadCost { get; set; }
    }
}
