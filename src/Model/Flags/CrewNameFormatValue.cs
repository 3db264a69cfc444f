/*
 * Crew name display orders 0 to 4; FirstNameLast is the zero default.
 */
namespace Zenlavo.Model.Flags {
    public enum CrewNameFormatValue {
        FirstNameLast,
        LastNameFirstName,
        WorkerNumFirstNameLastName,
        WorkerNumLastNameFirstName,
        LastNameFirstNameInParenthesis,
    }
}
