/*
 * Enforces a strictly ascending order on the account-range boundaries held in a GLParams record.
 * Each boundary must be below the next in the chain: current assets, fixed assets, other assets,
 * current liabilities, long-term liabilities, other liabilities, capital accounts, sales income,
 * cost of sales, expense account, misc income. After misc income the chain branches on whether
 * misc expense and provision for tax are set, with EndingParam as the final boundary. Each broken
 * link adds one result keyed to the lower boundary, and base results follow for every operation.
 */
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// GLParams data validator class
    /// </summary>
    public class GLParamsValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// GLParams object to be validated
        /// </summary>
        private GLParams _glParams;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a GLParams validator
        /// </summary>
        /// <param name="glParams">GLParams object to be validated</param>
        public GLParamsValidator(GLParams glParams) : base(glParams)
        {
            // The typed field gives Validate access to each boundary property.
            _glParams = glParams;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the GLParams instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            // Results collect here; no rule removes one, and each comparison is independent of the
            // others.
            ValidationResultList results = new ValidationResultList(operation, _glParams);

            // The ordering is checked only for writes; a delete gets only the base checks.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Each comparison also fails on equality. With FixedAssets 1000 and OtherAssets
                // 1000, FixedAssets is reported, because two ranges may not start at the same
                // value.
                if (_glParams.CurrentAssets.Value >= _glParams.FixedAssets.Value)
                {
                    results.AddResult("CurrentAssets", "Invalid Current Assets");
                }
                if (_glParams.FixedAssets.Value >= _glParams.OtherAssets.Value)
                {
                    results.AddResult("FixedAssets", "Invalid Fixed Assets");
                }
                if (_glParams.OtherAssets.Value >= _glParams.CurrentLiabilities)
                {
                    results.AddResult("OtherAssets", "Invalid Other Assets");
                }
                if (_glParams.CurrentLiabilities.Value >= _glParams.LongTermLiabilities)
                {
                    results.AddResult("CurrentLiabilities", "Invalid Current Liabilities");
                }
                if (_glParams.LongTermLiabilities.Value >= _glParams.OtherLiabilities.Value)
                {
                    results.AddResult("LongTermLiabilities", "Invalid Long Term Liabilities");
                }
                if (_glParams.OtherLiabilities.Value >= _glParams.CapitalAccounts.Value)
                {
                    results.AddResult("OtherLiabilities", "Invalid Other Liabilities");
                }
                if (_glParams.CapitalAccounts.Value >= _glParams.SalesIncome.Value)
                {
                    results.AddResult("CapitalAccounts", "Invalid Capital Accounts");
                }
                if (_glParams.SalesIncome.Value >= _glParams.CostOfSales.Value)
                {
                    results.AddResult("SalesIncome", "Invalid Sales Income");
                }
                if (_glParams.CostOfSales.Value >= _glParams.ExpenseAccount.Value)
                {
                    results.AddResult("CostOfSales", "Invalid Cost of Sales");
                }
                if (_glParams.ExpenseAccount.Value >= _glParams.MiscIncome.Value)
                {
                    results.AddResult("ExpenseAccount", "Invalid Expense Account");
                }
                // When MiscExpense is zero, MiscIncome is compared directly with EndingParam;
                // otherwise it must be below MiscExpense. For example, MiscIncome 9000 with
                // MiscExpense 0 and EndingParam 9999 passes, but the same MiscIncome with
                // MiscExpense 8500 fails.
                if (_glParams.MiscExpense.Value != 0)
                {
                    if (_glParams.MiscIncome.Value >= _glParams.MiscExpense.Value)
                    {
                        results.AddResult("MiscIncome", "Invalid Miscellaneous Income");
                    }
                }
                else
                {
                    if (_glParams.MiscIncome.Value >= _glParams.EndingParam.Value)
                    {
                        results.AddResult("MiscIncome", "Invalid Miscellaneous Income");
                    }
                }

                // This extra check also requires MiscIncome to be below ProvisionForTax when
                // MiscExpense and ProvisionForTax are both non-zero. It is reported under
                // "MiscIncome" with an expense message.
                if (_glParams.MiscExpense != null)
                {
                    if (_glParams.MiscExpense.Value != 0 && _glParams.ProvisionForTax.Value != 0)
                    {
                        if (_glParams.MiscIncome.Value >= _glParams.ProvisionForTax.Value)
                        {
                            results.AddResult("MiscIncome", "Invalid Miscellaneous Expense");
                        }
                    }
                }
                // When provision for tax is nonzero, it must sit below EndingParam. With
                // ProvisionForTax 9500 and EndingParam 9500 this fails, because equality counts as
                // a failure here too.
                if (_glParams.ProvisionForTax != null)
                {
                    if (_glParams.ProvisionForTax.Value != 0)
                    {
                        if (_glParams.ProvisionForTax.Value >= _glParams.EndingParam.Value)
                        {
                            results.AddResult("MiscIncome", "Invalid Provision Tax");
                        }
                    }
                }
            }
            // Base results are appended after all the ordering results.
            results.AddResults(base.Validate(operation));

            return results;
        }

        #endregion IDataValidator Implementations
    }
}
