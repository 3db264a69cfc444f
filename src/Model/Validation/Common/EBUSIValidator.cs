/*
 * Requires each of eleven text fields on an EBUSI record to hold something other than blanks
 * before an insert, update or save. Each failing field adds its own message under its own property
 * name, so a record with every field empty yields eleven results. The checks look only for
 * content, not at format or length. After the field checks, the base validator's results for the
 * same operation are appended.
 */
using System;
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
    /// Ebusi data validator class
    /// </summary>
    public class EBUSIValidator : AbstractDataValidator
    {
        /// <summary>
        /// EBUSI object to be validated
        /// </summary>
        private EBUSI _ebusi;

        /// <summary>
        /// Constructs an EBUSIvalidator
        /// </summary>
        /// <param name="ebusi">EBUSI object to be validated</param>
        public EBUSIValidator(EBUSI ebusi) : base(ebusi)
        {
            // The typed field gives Validate access to the EBUSI properties; the base receives the
            // same object.
            _ebusi = ebusi;
        }

        /// <summary>
        /// Validate the EBUSI record
        /// </summary>
        /// <param name="operation">Operation being validated</param>
        /// <returns>List of validation results</returns>
        public override ValidationResultList Validate(ModelOperation operation)
        {
            // Every rule below adds to this list, and nothing is removed, so results accumulate in
            // check order.
            ValidationResultList results = new ValidationResultList(operation, _ebusi);
            // Field rules apply only to writes; a delete reaches only the base checks.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // IsNullOrWhiteSpace also rejects values such as "   ", so padding a field with
                // spaces does not satisfy the rule.
                if (String.IsNullOrWhiteSpace(_ebusi.ActDesc))
                {
                    results.AddResult("ActDesc", "Account Description field cannot be blank.");
                }

                if (String.IsNullOrWhiteSpace(_ebusi.ImmOrigin))
                {
                    results.AddResult("ImmOrigin", "Immediate Origin field cannot be blank.");
                }

                if (String.IsNullOrWhiteSpace(_ebusi.ImmOriginName))
                {
                    results.AddResult("ImmOriginName", "Immediate Origin Name field cannot be blank.");
                }

                if (String.IsNullOrWhiteSpace(_ebusi.ImmDest))
                {
                    results.AddResult("ImmDest", "Immediate Destination field cannot be blank.");
                }

                if (String.IsNullOrWhiteSpace(_ebusi.ImmDestName))
                {
                    results.AddResult("ImmDestName", "Immediate Destination Name field cannot be blank.");
                }

                // The checks are not chained with else, so a failure here does not stop the later
                // fields from being checked and reported.
                if (String.IsNullOrWhiteSpace(_ebusi.CompanyName))
                {
                    results.AddResult("CompanyName", "Company Name field cannot be blank.");
                }

                if (String.IsNullOrWhiteSpace(_ebusi.CompanyID))
                {
                    results.AddResult("CompanyID", "Company ID field cannot be blank.");
                }

                if (String.IsNullOrWhiteSpace(_ebusi.StandardEntryCode))
                {
                    results.AddResult("StandardEntryCode", "Standard Entry Code field cannot be blank.");
                }

                if (String.IsNullOrWhiteSpace(_ebusi.CompanyEntryDesc))
                {
                    results.AddResult("CompanyEntryDesc", "Company Entry Description field cannot be blank.");
                }

                // Only presence is tested here; the routing number's digits or length are not
                // examined by this class.
                if (String.IsNullOrWhiteSpace(_ebusi.BankTR))
                {
                    results.AddResult("BankTR", "Bank Routing Number field cannot be blank.");
                }

                if (String.IsNullOrWhiteSpace(_ebusi.ACHAccessNumber))
                {
                    results.AddResult("ACHAccessNumber", "File Name field cannot be blank.");
                }
            }



            // This runs for every operation, after the field rules, so base messages follow the
            // field messages.
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
