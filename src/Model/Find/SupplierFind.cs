/*
 * Builds supplier search conditions for the base find filter. It adds LIKE clauses on the name and
 * pay-to text, a condition on the InActive flag and, when an expiry date is set, a raw SQL check
 * across four licence and policy end dates.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.Model.Find
{
    public class SupplierFind : AbstractFindFilter
    {
        public SupplierFind()
            : base("rf_fv_Suppier", $"[{SqlTableName.Supplier}].[SeqNum]", "SF", null)
        {
            // Puts all four filters at their defaults when a new instance is created.
            Reset();
        }

        protected override string RefreshListColumn
        {
            get
            {
                return $"[{SqlTableName.Supplier}].[SeqNum]";
            }
        }

        #region Filters

        /// <summary>
        /// filter with Supplier name
        /// </summary>
        public string Supplier { get; set; }
        /// <summary>
        /// filter with Pay_To
        /// </summary>
        public string Pay_To { get; set; }
        /// <summary>
        /// filter with Suppliers Active
        /// </summary>
        public bool? Active { get; set; }
        /// <summary>
        /// filter with Suppliers ExpireDate of ContractorLicEnd, seLfInsCertEnd, SpecialtyLicEnd, or WorkCompPolicyEnd
        /// </summary>
        public Date ExpireDate { get; set; }
        #endregion Filters

        public override void Reset()
        {
            Supplier = default;
            Pay_To = default;
            Active = default;
            ExpireDate = default;
        }

        protected override void ApplyFilters()
        {
            AddLikeClause($"[{SqlTableName.Supplier}].[Supplier]", Supplier, false, false, true);
            AddLikeClause($"[{SqlTableName.Supplier}].[Pay_To]", Pay_To, false, false, true);
            //base only return active suppliers
            if (Active.HasValue && Active.Value == true)
            {
                // Here !Active is false, so only rows whose InActive is false are kept.
                AddEqualsClause($"[{SqlTableName.Supplier}].[InActive]", !Active, false);
            }
            else
            {
                // Both null and false reach this branch; listing 1 and 0 admits inactive and
                // active suppliers alike.
                AddInClause($"[{SqlTableName.Supplier}].[InActive]", new List<int> { 1, 0 }, true, false);
            }
            if (ExpireDate != null)
            {
                // A supplier matches when any one of the four end dates is non-empty and on or
                // before ExpireDate; the empty-string checks keep blank dates out of the
                // comparison.
                SqlCommand.CommandText += $" AND ((ContractorLicEnd!='' AND ContractorLicEnd<=@ExpireDate) OR (SelfInsCertEnd!='' AND SelfInsCertEnd<=@ExpireDate) OR (SpecialtyLicEnd!='' AND SpecialtyLicEnd<=@ExpireDate) OR (WorkCompPolicyEnd!='' AND WorkCompPolicyEnd<=@ExpireDate))";
                // Binds the value for the @ExpireDate name that the appended text uses.
                SqlHelper.AddWithValue(SqlCommand, "@ExpireDate", ExpireDate);
            }
        }
    }
}
