/*
 * Settings metadata: the data style a setting uses, Unknown by default, and whether the setting is
 * global or per user.
 */
namespace Zenlavo.JsonModel.Settings
{
    public enum DataStyle
    {
        Unknown,
        Browse,
        Check,
        Font,
        Integer,
        List,
        Radio,
        Double,
        Screen,
        String,
        Text,
        Path,
        File,
        Table,
        Composite,
    }

    public enum SettingType
    {
        Global,
        User,
    }
}
