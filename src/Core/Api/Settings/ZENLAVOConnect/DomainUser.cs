/*
 * Declares the Global DomainUser setting for Property Connect, whose allowed values are the user
 * names read from the UserList table and whose default is an empty string.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Settings.Legacy;

namespace Zenlavo.Core.Api.Settings.ZENLAVOConnect
{
  [SettingInformation(true)]
  public class DomainUser : AbstractSetting
  {
    public DomainUser(int application, int userSeqNum) : base(application, userSeqNum) { }

    /// <summary>
    /// Queries the database every time the property is read and returns the names sorted ascending;
    /// an empty table gives an empty list, and a NULL name would make GetString throw out of the
    /// getter.
    /// </summary>
    public override List<object> AllowedValues
    {
      get
      {
        List<object> values = new List<object>();

        using (var cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = "SELECT [User] FROM [dbo].[UserList] ORDER BY [User] ASC";

          using (var rdr = cmd.ExecuteReader())
          {
            while (rdr.Read())
            {
              values.Add(rdr.GetString(0));
            }
          }
        }

        return values;
      }
    }

    public override Object DefaultValue
    {
        // The empty default is not taken from the UserList query, so it need not appear among
        // AllowedValues.
        get { return ""; }
    }

    public override string Description
    {
      get { return "The domain user to run ZENLAVO operations as"; }
    }

    public override string DisplayName
    {
      get { return "Domain User"; }
    }

    public override string Group
    {
      get { return AbstractSetting.SETTINGS; }
    }

    public override string Name
    {
      get { return "PropertyConnect.DomainUser"; }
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
