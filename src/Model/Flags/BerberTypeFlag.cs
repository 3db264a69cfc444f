/*
 * Two-valued flag where No is 0 and Yes is 1.
 */
namespace Zenlavo.Model.Flags {
    public enum BerberTypeFlag {
        No,
        Yes
    }
}
