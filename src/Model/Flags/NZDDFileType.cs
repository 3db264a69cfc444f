/*
 * File formats with fixed values 0, 2 and 3; the value 1 names no member.
 */
namespace Zenlavo.Model.Flags {
    public enum NZDDFileType {
        ANZNoControlRecord = 0,
        WestPAC = 2,
        BNZ = 3
    }
}
