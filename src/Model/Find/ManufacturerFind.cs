/*
 * Searches manufacturers by name and by pay-to text, adding a clause only for criteria that are
 * not blank.
 */
using M = Zenlavo.Model;
using UT = Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
    public class ManufacturerFind : AbstractFindFilter
    { 
        public ManufacturerFind() : base(null, null, "MF", null)
        {
            Reset();
        }

        public static readonly int MANUFACTURER_SIZE = 80;
        public static readonly int PAYTO_SIZE = 30;

        protected override string RefreshListColumn  { get { return "[Manufacturer].[SeqNum]"; } }

        public string Manufacturer { get; set; }
        public string PayTo { get; set; }

        public override void Reset()
        {
            Manufacturer = null;
            PayTo = null;
        }

        protected override void ApplyFilters()
        {
            // A % is put in front of the value, so "abc" is passed as "%abc". Blank or whitespace
            // values skip the clause.
            if (!string.IsNullOrWhiteSpace(Manufacturer)) { AddLikeClause("[Manufacturer].[Manufacturer]", "%" + Manufacturer); }
            if (!string.IsNullOrWhiteSpace(PayTo)) { AddLikeClause("[Manufacturer].[Pay_To]", "%" + PayTo); }
        }
    }
}
