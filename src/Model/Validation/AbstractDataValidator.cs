/*
 * Base for validators arranged as a tree. Each validator holds the model it checks plus child
 * validators, and Validate returns a fresh result list for that model with every child's results
 * for the same operation merged in. A subclass that overrides Validate includes its children only
 * by calling base.Validate.
 */
using System.Collections.Generic;

namespace Zenlavo.Model.Validation
{
    public abstract class AbstractDataValidator : IDataValidator
    {
        private object _parentModel;

        private List<IDataValidator> _childValidators;

        public virtual bool IsNullValidator { get { return false; } }

        public AbstractDataValidator(object model)
        {
            this._parentModel = model;
            this._childValidators = new List<IDataValidator>();
        }

        public void AddValidator(IDataValidator childValidator)
        {
            if (childValidator != null)
            {
                _childValidators.Add(childValidator);
            }
        }

        public virtual ValidationResultList Validate(ModelOperation operation)
        {
            var results = new ValidationResultList(operation, this._parentModel);

            foreach (var childValidator in this._childValidators)
            {
                results.AddResults(childValidator.Validate(operation));
            }

            return results;
        }
    }
}
