using System.Data.SqlClient;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
    /// <summary>
    /// Holds the options for the tax form run; as a filter it selects the pay history the run reads.
    /// </summary>
    public class GenerateTaxFormFind : AbstractFindFilter
    {
        public Date BeginDate { get; set; }
        public Date EndDate { get; set; }
        public int TaxYear { get; set; }
        public bool IgnoreVoids { get; set; }
        public double FicaLimit { get; set; }
        public double MedicareLimit { get; set; }
        public string Locality1 { get; set; }
        public string Locality2 { get; set; }
        protected override string RefreshListColumn => null;

        /// <summary>
        ///  Initializes a new empty instance of GenerateTaxFormFind
        /// </summary>
        public GenerateTaxFormFind()
            : base(null, null, "TAX")
        {
            Reset();
        }

        /// <summary>
        /// Clears every option, so a reused instance carries no earlier year, limits or localities.
        /// </summary>
        public override void Reset()
        {
            BeginDate = null;
            EndDate = null;
            TaxYear = 0;
            MedicareLimit = 0.0;
            FicaLimit = 0.0;
            IgnoreVoids = false;
            Locality1 = "";
            Locality2 = "";
        }

        /// <summary>
        /// The pay history of the run: pay dates from BeginDate to EndDate, leaving out voids ("V")
        /// when IgnoreVoids is set, as TaxForms.Generate asks PayHistoryFind for them.
        /// </summary>
        protected override void ApplyFilters()
        {
            AddRangeClause("[PayHistory].[PayDate]", new ValueRange<Date>(BeginDate, EndDate));
            if (IgnoreVoids)
            {
                AddNotEqualsClause("[PayHistory].[Pay_Type]", "V");
            }
        }
    }
}
