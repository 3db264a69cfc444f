/*
 * A validator that reports IsNullValidator as true and always returns an empty result list for its
 * model, ignoring any children added through AddValidator.
 */
namespace Zenlavo.Model.Validation
{
    public class NullDataValidator : AbstractDataValidator
    {
        private object _model;

        public NullDataValidator(object model) : base(model) 
        {
            this._model = model;
        }

        public override bool IsNullValidator { get { return true; } }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            return new ValidationResultList(operation, this._model);
        }
    }
}
