/*
 * A three-state answer, not a bool: No is zero, Yes is one and DontKnow is 2.
 */
namespace Zenlavo.Model.Flags
{
    public enum YesNo
    {
        No = 0,
        Yes = 1,
        DontKnow = 2
    }
}
