/*
 * Holds the criteria for an accounts receivable totals query and turns them into filter clauses
 * through the base find-filter class. The constructor calls Reset, so a new instance starts with
 * no store or customer-type restriction and with the date that Date.LastDayOfMonth_LastMonth
 * computes from the current date. ApplyFilters then adds a clause only for a list that has
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Find
{
    public class AccountsReceivableARTotalsQueryFind : AbstractFindFilter
    {
        #region Constructor
        public AccountsReceivableARTotalsQueryFind() : base(null, null, "ARTQF", null)
        {
            this.Reset();
        }
        #endregion

        #region Property
        protected override string RefreshListColumn
        {
            get { return null; }
        }

        public List<Int32> Stores { get; set; }
        public Boolean CombineStores { get; set; }
        public List<Int32> CustomerTypes { get; set; }
        public Boolean CombineCustomerTypes { get; set; }
        public Date Date { get; set; }
        #endregion

        #region Method
        public override void Reset()
        {
            this.Stores = null;
            this.CombineStores = false;
            this.CustomerTypes = null;
            this.CombineCustomerTypes = false;
            this.Date = Date.LastDayOfMonth_LastMonth(Zenlavo.Model.Types.Date.Now);
        }

        protected override void ApplyFilters()
        {
            // A null or empty store list adds no clause, leaving every store included.
            if (this.Stores != null && this.Stores.Count > 0)
            {
                ApplyFilteredStores("[Store].[STORE]", this.Stores, StoreVisibleType.All, false);
            }

            // Customer types are matched against the [JobType].[JobType] column; a null or empty
            // list adds nothing.
            if (this.CustomerTypes != null && this.CustomerTypes.Count > 0)
            {
                this.AddInClause("[JobType].[JobType]", this.CustomerTypes, true, false);
            }

            // Set even when neither list added a clause.
            this.FilterActive = true;
        }

        #endregion
    }
}
