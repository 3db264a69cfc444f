/*
 * Font styles Regular (0), Italic (1), Bold (2) and BoldItalic (3), where BoldItalic is its own
 * member.
 */
namespace Zenlavo.Model.Flags {
    public enum FontStyle {
        Regular,
        Italic,
        Bold,
        BoldItalic,
    }
}
