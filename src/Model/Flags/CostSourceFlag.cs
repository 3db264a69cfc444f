/*
 * Cost source values from UNKNOWN (0) through PIEIMPORT (18), all implicit, so inserting a member
 * renumbers every later one.
 */
namespace Zenlavo.Model.Flags {
    public enum CostSourceFlag {
        UNKNOWN,
        MANUAL,
        ECOMMERCE,
        PLIMPORT,
        STANDARDIMP,
        ABBEYASSIST,
        FLOORCLUB,
        FLOORSTOGO,
        CARPETSPLUS,
        CARPETLAND,
        FLOORCOIMP,
        SHAWIMP,
        GCOIMP,
        RUGDECOR,
        PRICERIGHT,
        GATEWAY,
        SYSTEMADJ,
        SYSTEMXADJ,
        PIEIMPORT,
    }
}
