/*
 * Declares the Administrator permission for Property Connect, tied to ZENLAVOConnectLicense and
 * placed in the permissions group as a Permission-type setting. Its value is one of the strings
 * "true" or "false", defaulting to "false".
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Settings.Legacy;

namespace Zenlavo.Core.Api.Settings.ZENLAVOConnect
{
  [SettingInformation(false)]
  public class Administrator : AbstractSetting
  {
    public Administrator(int application, int userSeqNum) : base(application, userSeqNum) { }

    /// <summary>
    /// A fresh list on each read; the values are strings, not booleans, and the default "false" is
    /// one of them.
    /// </summary>
    public override List<object> AllowedValues
    {
      get { return new List<object>() { "true", "false" }; }
    }

    public override Object DefaultValue
    {
       get { return "false"; }
    }

    public override string Description
    {
      get { return "Is the user an administrator"; }
    }

    public override string DisplayName
    {
      get { return "Administrator"; }
    }

    public override string Group
    {
      get { return AbstractSetting.PERMISSIONS; }
    }

    public override string Name
    {
      get { return "PropertyConnect.Administrator"; }
    }

    public override PosEqu PosEqu
    {
      get { return PosEqu.ZENLAVOConnectLicense; }
    }

    public override UserSettingsType SettingType
    {
      get { return UserSettingsType.Permission; }
    }

    public override Conveters ConverterType
    {
      get { return Conveters.StringListConverter; }
    }
  }
}
