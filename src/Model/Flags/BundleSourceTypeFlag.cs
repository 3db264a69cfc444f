/*
 * Bundle origin values; GATEWAY is 0, the default, and NONE is last at 3.
 */
namespace Zenlavo.Model.Flags {
    public enum BundleSourceTypeFlag {
        GATEWAY,
        ECOMMERCE,
        MANUAL,
        NONE
    }
}
