/*
 * Declares the CombineLikeLines setting for Property Connect, a Global setting in the settings
 * group whose string value "true" or "false" defaults to "false"; its description says it merges
 * like lines of an order into one order line.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Settings.Legacy;

namespace Zenlavo.Core.Api.Settings.ZENLAVOConnect
{
  [SettingInformation(true)]
  public class CombineLikeLines : AbstractSetting
  {
    public CombineLikeLines(int application, int userSeqNum) : base(application, userSeqNum) { }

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
      get { return "Combine like lines in the order into a single order line"; }
    }

    public override string DisplayName
    {
      get { return "Always combine and append similar lines for order"; }
    }

    public override string Group
    {
      get { return AbstractSetting.SETTINGS; }
    }

    /// <summary>
    /// The setting key; every setting in this namespace shares the PropertyConnect. prefix.
    /// </summary>
    public override string Name
    {
      get { return "PropertyConnect.CombineLikeLines"; }
    }

    public override PosEqu PosEqu
    {
      get { return PosEqu.ZENLAVOConnectLicense; }
    }

    public override UserSettingsType SettingType
    {
      get { return UserSettingsType.Global; }
    }

    public override Conveters ConverterType
    {
      get { return Conveters.StringListConverter; }
    }
  }
}
