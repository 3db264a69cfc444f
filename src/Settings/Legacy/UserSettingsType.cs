/*
 * Lists settings scopes, pairing user and global variants for tables and lists.
 */
namespace Zenlavo.Settings.Legacy
{
    public enum UserSettingsType
    {
        Global,
        User,
        Permission,
        TableUser,
        TableGlobal,
        ListUser,
        ListGlobal
    }
}
