using System;

namespace Zenlavo.Settings.Legacy
{
    /// <summary>
    /// Marks an AbstractSetting type as one that GetSettings lists, and says whether it is a
    /// global setting or one of each API login.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class SettingInformationAttribute : Attribute
    {
        public SettingInformationAttribute(bool isGlobal)
        {
            IsGlobal = isGlobal;
        }

        public bool IsGlobal { get; private set; }
    }
}
