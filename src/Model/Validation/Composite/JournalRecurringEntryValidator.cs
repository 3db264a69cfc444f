/*
 * Validates a journal recurring entry for a model operation. It builds a result list tied to the
 * operation and the entry, performs no checks of its own on the Insert, Update or Save branch or
 * on any other, and returns the list with base results appended.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    public class JournalRecurringEntryValidator : AbstractDataValidator
    {
        private JournalRecurringEntry _journalRecurringEntry;
        
        public JournalRecurringEntryValidator(JournalRecurringEntry journalRecurringEntry) : 
            base(journalRecurringEntry)
        {
            this._journalRecurringEntry = journalRecurringEntry;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _journalRecurringEntry);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
            }
            else
            {

            }

            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
