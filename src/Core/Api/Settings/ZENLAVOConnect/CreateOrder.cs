/*
 * Declares the CreateOrder permission for Property Connect, a Permission-type setting in the
 * permissions group tied to ZENLAVOConnectLicense, with the string values "true" and "false" and a
 * default of "false".
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Settings.Legacy;

namespace Zenlavo.Core.Api.Settings.ZENLAVOConnect
{
  [SettingInformation(false)]
  public class CreateOrder : AbstractSetting
  {
    public CreateOrder(int application, int userSeqNum) : base(application, userSeqNum) { }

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
      get { return "Can the user create orders in ZENLAVO"; }
    }

    public override string DisplayName
    {
      get { return "Create Order"; }
    }

    public override string Group
    {
      get { return AbstractSetting.PERMISSIONS; }
    }

    public override string Name
    {
      get { return "PropertyConnect.CreateOrder"; }
    }

    public override PosEqu PosEqu
    {
      get { return PosEqu.ZENLAVOConnectLicense; }
    }

    public override UserSettingsType SettingType
    {
      // Permission, the same type as Administrator, whereas the hide, combine and order type
      // settings are Global.
      get { return UserSettingsType.Permission; }
    }

    public override Conveters ConverterType
    {
      get { return Conveters.StringListConverter; }
    }
  }
}
