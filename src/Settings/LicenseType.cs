/*
 * Lists license kinds numbered implicitly from zero, starting with Unkonwn.
 */
namespace Zenlavo.Settings
{
    public enum LicenseType
    {
        Unkonwn,
        Trial,
        Full,
        Commercial
    }
}
