/*
 * Language choice with explicit values: English 0, the default, and Spanish 1.
 */
namespace Zenlavo.Model.Flags {
    public enum LanguagePreference {
        English = 0,
        Spanish = 1,
    }
}
