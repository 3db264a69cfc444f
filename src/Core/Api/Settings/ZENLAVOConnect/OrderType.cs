/*
 * Declares the Global OrderType setting for Property Connect, whose values are OrderTypeItem
 * objects rather than strings: a "NOT SET" entry with sequence number 0, followed by the active
 * order types from the database.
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
  public class OrderType : AbstractSetting
  {
    public OrderType(int application, int userSeqNum) : base(application, userSeqNum) { }

    /// <summary>
    /// Built on every read: the 0 / "NOT SET" placeholder always comes first, then the rows whose
    /// Inactive is 0, sorted by description. NOLOCK lets the read go ahead without waiting on
    /// locks, so uncommitted rows may appear.
    /// </summary>
    public override List<object> AllowedValues
    {
      get
      {
        List<object> retList = new List<object>();

        retList.Add(new OrderTypeItem(0, "NOT SET"));

        using (var cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = "SELECT [SeqNum],[Description] FROM [dbo].[OrderType] WITH(NOLOCK) WHERE [Inactive]=0 ORDER BY [Description] ASC";

          using (var rdr = cmd.ExecuteReader())
          {
            while(rdr.Read())
            {
              retList.Add(new OrderTypeItem(rdr.GetInt32(0), rdr.GetString(1)));
            }
          }
        }
        
        return retList;
      }
    }

    public override Object DefaultValue
    {
      // A new object on each read, with the same number and text as the first AllowedValues entry.
      get { return new OrderTypeItem(0, "NOT SET"); }
    }

    public override string Description
    {
      get { return "A flag for the type of order to be created"; }
    }

    public override string DisplayName
    {
      get { return "Order Type"; }
    }

    public override string Group
    {
      get { return AbstractSetting.SETTINGS; }
    }

    public override string Name
    {
      get { return "PropertyConnect.OrderType"; }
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
