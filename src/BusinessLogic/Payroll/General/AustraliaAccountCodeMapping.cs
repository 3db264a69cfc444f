/*
 * An empty class that holds no state and has only a parameterless constructor.
 */
namespace Zenlavo.BusinessLogic.Payroll.General
{
    public class AustraliaAccountCodeMapping
    {
        public AustraliaAccountCodeMapping() { }
    }
}
