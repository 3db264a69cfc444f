using System;

using Zenlavo.Model.Types;

namespace Zenlavo.Model.Find.Payroll
{
    /// <summary>
    /// Finds annual tax rates for one country, optionally narrowed by description and state code.
    /// </summary>
    public class AnnualizedTaxRatesFind : AbstractFindFilter
    {
        public AnnualizedTaxRatesFind() :
            base(null, null, "ATRF", null)
        {
            // Reset clears only Description and StateCode, so Country keeps its value across
            // resets.
            Reset();
        }

        /// <summary>The column that from the grid that determines what RefreshList will store in zenlavo.CurrentDataSet.</summary>
        protected override string RefreshListColumn
        {
            get { return null; }
        }

        public string Description { get; set; }
        public string StateCode { get; set; }
        public Zenlavo.Model.Flags.Country Country { get; set; }


        public override void Reset()
        {
            Description = null;
            StateCode = null;
        }

        protected override void ApplyFilters()
        {
            // Hard filter by country
            AddEqualsClause("[StateTax].[CountryCode]", (int)Country, false);

            // Soft filter by description with wildcard support
            if (!string.IsNullOrEmpty(Description))
            {
                // Setting FilterActive marks the search as narrowed by the user, unlike the
                // country clause above.
                FilterActive = true;
                // Both ends are left open with wildcards allowed, so the text can match anywhere
                // in the description.
                AddLikeClause("[StateTax].[Description]", Description,
                             startsWith: false);
            }

            // Soft filter by state code with wildcard support
            if (!string.IsNullOrEmpty(StateCode))
            {
                FilterActive = true;
                AddLikeClause("[StateTax].[Subst_Code]", StateCode,
                             startsWith: false);
            }
        }
    }
}
