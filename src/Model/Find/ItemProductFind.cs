/*
 * Product find that filters only by smart-search words against the rf_fv_Products view, joined on
 * SeqNum.
 */
using NLog;

namespace Zenlavo.Model.Find {
    public class ItemProductFind : AbstractFindFilter {
        protected override string RefreshListColumn {
            get { return null; }
        }

        public ItemProductFind() : base("rf_fv_Products", "SeqNum", "IPF") { 
            Reset(); 
        }
        public override void Reset() {
        }

        /// <summary>
        /// Adding nothing here means an empty search leaves a bare 1=1, which BuildFilter turns
        /// into 1=0.
        /// </summary>
        protected override void ApplyFilters() {
        }
    }
}
