/*
 * Export filter where Both is 0, unlike Billed, where Both is 2.
 */
namespace Zenlavo.Model.Flags {
    public enum Exported {
        Both,
        Exported,
        NotExported,
    }
}
