/*
 * Export name kind; Individual is 0, and Company is another name for Business (1).
 */
namespace Zenlavo.Model.Flags {
    public enum CustomerNameExport {
        Individual,
        Business,
        Company = Business,
    }
}
