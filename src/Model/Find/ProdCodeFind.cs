/*
 * Builds product code search conditions for the base find filter. The code and description text
 * filters become LIKE clauses with a leading wildcard, and a chosen inventory type becomes a
 * numeric range on Pr_Code taken from the ProdCode bounds. ApplyFilters adds a clause only for
 * each filter that is set, so an empty instance adds no conditions of its own.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;

namespace Zenlavo.Model.Find
{
    public class ProdCodeFind : AbstractFindFilter
    {
        public ProdCodeFind()
            : base(null, null, "PCF", null)
        {
            // Starts with both text filters cleared.
            Reset();
        }

        protected override string RefreshListColumn
        {
            get
            {
                return $"[{SqlTableName.ProdCode}].[Pr_Code]";
            }
        }

        #region Filters

        public string ProductCode { get; set; }

        public string Description { get; set; }

        public InventoryTypeForFind ProductCodeType { get; set; }

        #endregion Filters

        public override void Reset()
        {
            ProductCode = default(String);
            Description = default(String);
        }

        protected override void ApplyFilters()
        {
            if (!String.IsNullOrWhiteSpace(ProductCode))
            {
                // The prepended % lets any text come before the typed value, so "12" is sent as
                // "%12" and can match a code such as "A12".
                AddLikeClause($"[{SqlTableName.ProdCode}].[Pr_Code]", "%" + ProductCode, false, false, true);
            }

            if (!String.IsNullOrWhiteSpace(Description))
            {
                AddLikeClause($"[{SqlTableName.ProdCode}].[Description]", "%" + Description, false, false, true);
            }

            // All skips the range entirely; each type in the switch below maps to a From/To pair
            // of product code bounds.
            if (ProductCodeType != InventoryTypeForFind.All)
            {
                ValueRange<int?> range = new ValueRange<int?>();

                switch (ProductCodeType)
                {
                    case InventoryTypeForFind.Roll:
                        range.From = ProdCode.StartRollProductCodes;
                        range.To = ProdCode.EndRollProductCodes;
                        break;
                    case InventoryTypeForFind.Item:
                        range.From = ProdCode.StartItemProductCodes;
                        range.To = ProdCode.EndItemProductCodes;
                        break;
                    // Material uses one range from the first roll code to the last item code,
                    // taking the roll start and the item end as its bounds.
                    case InventoryTypeForFind.Material:
                        range.From = ProdCode.StartRollProductCodes;
                        range.To = ProdCode.EndItemProductCodes;
                        break;
                    case InventoryTypeForFind.Service:
                        range.From = ProdCode.StartServiceProductCodes;
                        range.To = ProdCode.EndServiceProductCodes;
                        break;
                }

                AddRangeClause($"[{SqlTableName.ProdCode}].[Pr_Code]", range, false);
            }
        }
    }
}
