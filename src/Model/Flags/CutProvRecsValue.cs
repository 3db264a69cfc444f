/*
 * Provider-record choices No (0), Cut (1) and Delivered (2); CutProvRecsOne is another name for
 * Cut.
 */
namespace Zenlavo.Model.Flags {
    public enum CutProvRecsValue {
        No,
        Cut,
        Delivered,
        CutProvRecsOne = Cut,
    }
}
