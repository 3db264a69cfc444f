/*
 * Describes a receipt search as a set of optional criteria and turns them into SQL clauses on the
 * Receipt table when the base filter calls ApplyFilters. The constructor runs Reset, so a new
 * instance starts with empty ranges and null lists.
 */
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Date = Zenlavo.Model.Types.Date;

namespace Zenlavo.Model.Find
{
    public class ReceiptFind : AbstractFindFilter
    {
        public ReceiptFind() : base(null, null, "RF")
        {
            Reset();
        }

        protected override string RefreshListColumn => null;

        public string InvoiceNumber { get; set; }
        public ValueRange<Date> PayDate { get; set; }
        public List<int> Stores { get; set; }
        public ValueRange<int?> ReceiptNumber { get; set; }
        public List<int> Registers { get; set; }

        public override void Reset()
        {
            InvoiceNumber = null;
            PayDate = new ValueRange<Date>();
            Stores = null;
            ReceiptNumber = new ValueRange<int?>();
            Registers = null;
        }

        protected override void ApplyFilters()
        {
            AddLikeClause("[Receipt].[Inv_Num]", InvoiceNumber);
            AddRangeClause("[Receipt].[Pay_Date]", PayDate);
            AddInClause("[Receipt].[Store_Loc]", Stores);
            if (ReceiptNumber != null)
                AddRangeClause("[Receipt].[Recp_Num]", ReceiptNumber);
            // The register list only filters when it is non-null and its count differs from
            // ReceiptConfig.List(true).Count, so choosing as many registers as that list holds
            // adds no clause.
            AddInClause("[Receipt].[SeqNum]", Registers, Registers != null && Registers.Count != ReceiptConfig.List(true).Count);
        }

    }
    
}
