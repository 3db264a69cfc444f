/*
 * Declares validation for a model operation that returns a list of validation results.
 */
namespace Zenlavo.Model.Validation
{
    public interface IDataValidator
    {
        ValidationResultList Validate(ModelOperation operation);
    }
}
