/*
 * Declares the Global HideBuildingUnit setting for Property Connect in the settings group; its
 * string value "true" or "false" defaults to "false", and its description says it hides building
 * and unit numbers from the end user.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Settings.Legacy;

namespace Zenlavo.Core.Api.Settings.ZENLAVOConnect
{
  [SettingInformation(true)]
  public class HideBuildingUnit : AbstractSetting
  {
    public HideBuildingUnit(int application, int userSeqNum) : base(application, userSeqNum) { }

    /// <summary>
    /// A new list on each read, holding strings rather than booleans.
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
      get { return "Hide the building / unit number from the end user."; }
    }

    public override string DisplayName
    {
      get { return "Hide Bldg/Unit"; }
    }

    public override string Group
    {
      get { return AbstractSetting.SETTINGS; }
    }

    public override string Name
    {
      get { return "PropertyConnect.HideBuildingUnit"; }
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
