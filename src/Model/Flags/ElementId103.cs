/*
 * Packaging units from Bag (0) through Spool (11), with Unknown last at 12.
 */
namespace Zenlavo.Model.Flags {
    public enum ElementId103 {
        Bag,
        Bottle,
        Box,
        Bucket,
        Can,
        Case,
        Container,
        Carton,
        Pail,
        Pieces,
        Package,
        Spool,
        Unknown,
    }
}
