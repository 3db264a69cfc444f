/*
 * Defines settings tied to the connect license, each a subclass of AbstractSetting that reports
 * its metadata through overridden properties, plus OrderTypeItem, a small value type whose
 * identity is its sequence number. PropertyList is the one setting whose choices come from the
 * database. Its AllowedValues queries customers whose ship-to name appears on JeHdrWin rows. Its
 * GetSelectedValues reads the stored RawValue back as a JSON array of Property objects. Both catch
 * every exception and return an empty list, so a failed query or unreadable stored value looks the
 * same as no data. The other four settings return constant metadata only.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Settings.Legacy;

namespace Zenlavo.Core.Api.Settings.ZENLAVOConnect
{
    /// <summary>
    /// Pairs a sequence number with a display name. Two items are equal when their sequence numbers
    /// match, whatever their names, so (5, "A") and (5, "B") count as the same item in lists and
    /// dictionaries.
    /// </summary>
    public class OrderTypeItem
    {
        /// <summary>
        /// Both fields are set once in the constructor and exposed read-only, so an item's hash
        /// cannot change after it goes into a hashed collection.
        /// </summary>
        private int _seqNum;
        private string _name;

        public OrderTypeItem(int seqNum, string name)
        {
            this._seqNum = seqNum;
            this._name = name;
        }

        public int SeqNum
        {
            get { return this._seqNum; }
        }

        public string Name
        {
            get { return this._name; }
        }

        /// <summary>
        /// Returns the name, so any string conversion of the item shows the name rather than the
        /// type name.
        /// </summary>
        public override string ToString()
        {
            return this._name;
        }

        /// <summary>
        /// Compares SeqNum only and ignores Name. A subclass instance with the same SeqNum also
        /// counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is OrderTypeItem && ((OrderTypeItem)obj).SeqNum == this._seqNum;
        }

        /// <summary>
        /// Hashes the same SeqNum that Equals compares, so equal items always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this._seqNum.GetHashCode();
        }
    }

    /// <summary>
    /// Setting whose stored value is a JSON array of Property objects chosen from the rows that
    /// AllowedValues loads.
    /// </summary>
    [SettingInformation(false)]
    public class PropertyList : AbstractSetting
    {
        public PropertyList(int application, int userSeqNum)
            : base(application, userSeqNum)
        {
        }

        /// <summary>
        /// Runs a fresh query on every get, so each read costs a database round trip.
        /// </summary>
        public override List<object> AllowedValues
        {
            get
            {
                List<object> returnValues = new List<object>();

                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // DISTINCT applies to the SeqNum and name pair, so a customer joined to
                        // many JeHdrWin rows appears once, while two customers sharing a ship-to
                        // name both appear. Ship_Name!='' also drops NULL names, since a
                        // comparison with NULL is not true, which keeps GetString(1) from meeting
                        // a NULL. NOLOCK reads without shared locks, so uncommitted rows may be
                        // returned.
                        cmd.CommandText = "SELECT DISTINCT C.[SeqNum],C.[Ship_Name] FROM [dbo].[Customer] C WITH(NOLOCK) JOIN [dbo].[JeHdrWin] H WITH(NOLOCK) ON H.[ProjName]=C.[Ship_Name] WHERE C.[Ship_Name]!='' ORDER BY C.[Ship_Name] ASC ";

                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Column 0 must read as an int and column 1 as a string, in SELECT
                                // order. A NULL or another type throws and lands in the catch.
                                returnValues.Add(new Property(reader.GetInt32(0), reader.GetString(1)));
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Replaces any rows already added, so a failure partway through returns
                    // nothing rather than a partial list.
                    returnValues = new List<object>();
                }

                return returnValues;
            }
        }

        public override List<object> GetSelectedValues()
        {
            List<object> list = new List<object>();

            try
            {
                // Malformed JSON makes the deserializer throw. A JSON null yields a null list and
                // makes the foreach throw. Either way the catch returns an empty list.
                List<Property> property = JsonConvert.DeserializeObject<List<Property>>(this.RawValue);

                foreach (Property item in property)
                {
                    list.Add(item);
                }

                if (list == null)
                {
                    list = new List<object>();
                }
            }
            catch (Exception)
            {
                list = new List<object>();
            }


            return list;
        }

        /// <summary>
        /// Whatever the deserializer makes of this default, a throw or a null result,
        /// GetSelectedValues turns it into an empty list.
        /// </summary>
        public override object DefaultValue
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return "Properties the user is allowed to manage"; }
        }

        public override string DisplayName
        {
            get { return "Properties"; }
        }

        public override string Group
        {
            get { return AbstractSetting.SETTINGS; }
        }

        public override string Name
        {
            get { return "PropertyConnect.PropertyList"; }
        }

        public override PosEqu PosEqu
        {
            // All five settings in this file report this same license value.
            get { return PosEqu.ZENLAVOConnectLicense; }
        }

        public override UserSettingsType SettingType
        {
            get { return UserSettingsType.ListUser; }
        }

        public override Conveters ConverterType
        {
            get { return Conveters.List; }
        }
    }

    /// <summary>
    /// Global setting whose values are the strings "true" and "false", not booleans.
    /// </summary>
    [SettingInformation(true)]
    public class ShowPreferredTime : AbstractSetting
    {
        public ShowPreferredTime(int application, int userSeqNum)
            : base(application, userSeqNum)
        {
        }

        public override List<object> AllowedValues
        {
            get { return new List<object> { "true", "false" }; }
        }

        public override object DefaultValue
        {
            get { return "false"; }
        }

        public override string Description
        {
            get { return "Show preferred time on order generation screen"; }
        }

        public override string DisplayName
        {
            get { return "Show Preferred Time"; }
        }

        public override string Group
        {
            get { return AbstractSetting.SETTINGS; }
        }

        public override string Name
        {
            get { return "PropertyConnect.ShowPreferredTime"; }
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

    /// <summary>
    /// AllowedValues is a new empty list on each call, so no fixed choices are offered. The value
    /// is a single string read through the plain String converter.
    /// </summary>
    [SettingInformation(true)]
    public class StoreName : AbstractSetting
    {
        public StoreName(int application, int userSeqNum)
            : base(application, userSeqNum)
        {
        }

        public override List<object> AllowedValues
        {
            get { return new List<object>(); }
        }

        public override object DefaultValue
        {
            get { return "Your Store"; }
        }

        public override string Description
        {
            get { return "The name of the store to display to users"; }
        }

        public override string DisplayName
        {
            get { return "Store Name"; }
        }

        public override string Group
        {
            get { return AbstractSetting.SETTINGS; }
        }

        public override string Name
        {
            get { return "PropertyConnect.StoreName"; }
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
            get { return Conveters.String; }
        }
    }

    /// <summary>
    /// Placed in the PERMISSIONS group with a Permission setting type, unlike the three
    /// SETTINGS-group settings above.
    /// </summary>
    [SettingInformation(false)]
    public class ViewHistory : AbstractSetting
    {
        public ViewHistory(int application, int userSeqNum)
            : base(application, userSeqNum)
        {
        }

        public override List<object> AllowedValues
        {
            get { return new List<object> { "true", "false" }; }
        }

        public override object DefaultValue
        {
            get { return "false"; }
        }

        public override string Description
        {
            get { return "Can the user view history"; }
        }

        public override string DisplayName
        {
            get { return "View History"; }
        }

        public override string Group
        {
            get { return AbstractSetting.PERMISSIONS; }
        }

        public override string Name
        {
            get { return "PropertyConnect.ViewHistory"; }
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

    /// <summary>
    /// Same shape as ViewHistory; only the name, display text and description differ.
    /// </summary>
    [SettingInformation(false)]
    public class ViewInvoices : AbstractSetting
    {
        public ViewInvoices(int application, int userSeqNum)
            : base(application, userSeqNum)
        {
        }

        public override List<object> AllowedValues
        {
            get { return new List<object> { "true", "false" }; }
        }

        public override object DefaultValue
        {
            get { return "false"; }
        }

        public override string Description
        {
            get { return "Can the user view invoices"; }
        }

        public override string DisplayName
        {
            get { return "View Invoices"; }
        }

        public override string Group
        {
            get { return AbstractSetting.PERMISSIONS; }
        }

        public override string Name
        {
            get { return "PropertyConnect.ViewInvoices"; }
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
