/*
 * Field choices 0 to 5, with Empty as the zero default.
 */
namespace Zenlavo.Model.Flags {
    public enum InsWOFieldValue {
        Empty,
        ServiceDescription,
        OrderNumber,
        ReferenceNumber,
        JobNumber,
        CustomerPO,
    }
}
