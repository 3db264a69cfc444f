/*
 * Checks a Deductions record before it is inserted, updated or saved, and adds one message per
 * failed rule to a ValidationResultList keyed by field name. The constructor passes the record to
 * the base validator and also keeps it in a typed field. Validate runs the field rules only for
 * write operations. It then appends whatever the base validator reports for the same operation, so
 * delete and other operations still get the base checks.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Deductions data validator class
    /// </summary>
    public class DeductionsValidator : AbstractDataValidator
    {
        #region Private Members

        /// <summary>
        /// Deductions object to be validated
        /// </summary>
        private Deductions _deductions;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Constructs a Deductions validator
        /// </summary>
        /// <param name="deductions">Deductions object to be validated</param>
        public DeductionsValidator(Deductions deductions) : base(deductions)
        {
            // The typed copy lets Validate read Deductions-specific properties; the base holds the
            // same instance.
            _deductions = deductions;
        }

        #endregion Constructors

        #region IDataValidator Implementations

        /// <summary>
        /// Validate the Deductions instance
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            // The list is tied to the operation and the record; the rules below only add to it.
            ValidationResultList results = new ValidationResultList(operation, _deductions);

            // Only write operations get field rules; any other operation goes straight to the base
            // checks.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (string.IsNullOrEmpty(_deductions.Desc))
                {
                    results.AddResult("Desc", "Please specify a description.");
                }
                // The rules are independent, not chained with else. An Act of 0 still reaches the
                // chart-of-accounts checks below, so one bad code can produce several "Act"
                // messages.
                if (_deductions.Act <= 0)
                {
                    results.AddResult("Act", "Account Code can not be zero.");
                }
                // The numeric code is passed as its decimal string, so 4010 is checked as "4010".
                if (!ChtActs.IsActCodeValid(_deductions.Act.ToString()))
                {
                    results.AddResult("Act", "Please specify a valid account code.");
                }
                if (ChtActs.IsAccountsReceivableAccountCode(_deductions.Act.ToString()))
                {
                    results.AddResult("Act", "Can not use AR account for deductions.");
                }
                // Only negative rates fail; a rate of 0 passes, while Limit below rejects 0 as
                // well.
                if (_deductions.Rate < 0)
                {
                    results.AddResult("Rate", "Please specify a rate.");
                }
                if (_deductions.Limit <= 0)
                {
                    results.AddResult("Limit","Please specify a limit.");
                }
            }
            // Base results are appended after this class's own, so field messages come first in
            // the list.
            results.AddResults(base.Validate(operation));
            return results;
        }

        #endregion IDataValidator Implementations
    }
}
