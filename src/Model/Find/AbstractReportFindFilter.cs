using System.Data.SqlClient;

namespace Zenlavo.Model.Find
{
    public abstract class AbstractReportFindFilter : AbstractFindFilter
    {
        /// <summary>
        /// Report filters register under the "RF" key with no other base arguments.
        /// </summary>
        protected AbstractReportFindFilter() : base(null, null, "RF", null)
        {
        }

        protected override string RefreshListColumn
        {
            get { return null; }
        }

        #region Method

        /// <summary>
        /// ForceFilterActive is ignored. FilterActive is cleared first, so it ends true only if
        /// ApplyFilters sets it.
        /// </summary>
        public override void BuildFilter(bool ForceFilterActive = false)
        {
            // Override the base method: the filter is marked inactive before the
            // report filters are applied.
            this.FilterActive = false;
            this.ApplyFilters();
        }

        #endregion
    }
}
