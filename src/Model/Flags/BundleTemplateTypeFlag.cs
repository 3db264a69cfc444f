/*
 * Selects Bundle (0), Template (1) or Both (2).
 */
namespace Zenlavo.Model.Flags {
    public enum BundleTemplateTypeFlag {
        Bundle,
        Template,
        Both
    }
}
