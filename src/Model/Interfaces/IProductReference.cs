/*
 * Declares a product line reference contract: price list and color keys, style, color, supplier,
 * width and units, a settable status flag, and a read-only inventory type flag.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System.Collections.Generic;

namespace Zenlavo.Model.Interfaces
{
    public interface IProductReference
    {
        int PriceListSeqNum { get;set; }
        int ColorSeqNum { get;set; }
        LineProductInfo LineProductInfo { get;set; }
        OrderLineStatus StatusFlag { get;set; }
        /// <summary>
        /// InventoryTypeFlag has no setter while StatusFlag does, so callers can change status but
        /// not inventory type through this interface.
        /// </summary>
        InventoryType InventoryTypeFlag { get; }
        string Style { get;set; }
        string Color { get;set; }
        bool TBD_Color { get;set; }
        string Supplier { get;set; }
        string Pr_Code { get;set; }
        double Width { get;set; }
        string Units { get;set; }
        string Roll_Item_Num { get;set; }
        /// <summary>
        /// When created with the default comparer, a Dictionary&lt;string, string&gt; matches keys
        /// by exact, case-sensitive string comparison.
        /// </summary>
        Dictionary<string, string> UnReferenceReason { get;set; }
       
    }
}
