/*
 * Filters state tax rate rows by PerSeqNum.
 */
namespace Zenlavo.Model.Find
{
    public class StateTaxRateFind : AbstractFindFilter
    {

        protected override string RefreshListColumn
        {
            get { return null; }
        }

        public int Seqnum { get; set; }

        public StateTaxRateFind() : base(null, null, "STRF", null) {
            Reset();
        }

        public override void Reset()
        {
            Seqnum = 0;
        }

        /// <summary>
        /// Build the SQL filter.
        /// </summary>
        protected override void ApplyFilters()
        {
            // A Seqnum of 0, which is the Reset value, or below adds no clause, so every row
            // matches.
            if (Seqnum > 0)
                AddEqualsClause("[PerSeqNum]", Seqnum);
        }


    }
}
