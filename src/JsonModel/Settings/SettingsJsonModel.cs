/*
 * Builds the settings catalogue returned by the API. Each exposed row of SystemOptionsControl is
 * left-joined to a stored user or Global value and becomes a SettingsJsonModel keyed by APIName,
 * with the raw string value converted according to its DataStyle. ListSettings runs the query and
 * lets later rows overwrite earlier ones. It then overwrites several entries with values from
 * SystemConfiguration and adds computed entries that have no table row. ParseDataStyle must run
 * after DataStyle and DataValues are set, because it reads both and, for List and Radio, replaces
 * DataValues with a parsed collection. Equality and hashing use APIName only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Settings;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime;
using System.Text;

namespace Zenlavo.JsonModel.Settings
{
    [JsonObject]
    public class SettingsJsonModel
    {
        [JsonConstructor]
        private SettingsJsonModel()
        {
            this.ConfigStore = string.Empty;
            this.ParameterType = string.Empty;
            this.Parameter = string.Empty;
            this.Option = string.Empty;
            this.APIName = string.Empty;
            this.Type = SettingType.Global;
            this.DataStyle = DataStyle.Unknown;
            this.DataValues = null;
            this.Value = null;
        }

        /// <summary>
        /// Columns are read by ordinals 0 to 8 in the order of the SELECT in ListSettings, so
        /// reordering the query breaks this constructor. Columns 0 to 7 use GetString, which throws
        /// on a database NULL; only ParameterValue is read as nullable.
        /// </summary>
        internal SettingsJsonModel(SqlDataReader rs) : this()
        {
            this.ConfigStore = rs.GetString(0);
            this.ParameterType = rs.GetString(1);
            this.Parameter = rs.GetString(2);
            this.Option = rs.GetString(3);
            this.APIName = rs.GetString(4);
            // The comparison ignores case. Any Type other than GLOBAL, including an unexpected
            // value, becomes User.
            this.Type = (string.Compare(rs.GetString(5), SettingType.Global.ToString(), true) == 0) ? SettingType.Global : SettingType.User;
            // The query upper-cases the DataStyle text before DataStyleHelper maps it to the enum.
            this.DataStyle = DataStyleHelper.Get(rs.GetString(6));
            this.DataValues = rs.GetString(7);
            // A ParameterValue that is NULL from the outer join is passed on as null.
            ParseDataStyle(rs.GetNullableString(8));
        }

        /// <summary>
        /// Builds an entry that has no table row, using the name as both APIName and Option.
        /// ParseDataStyle is not called, so Value is stored exactly as given and DataValues is an
        /// empty string.
        /// </summary>
        internal SettingsJsonModel(string name, SettingType settingType, DataStyle dataStyle, object value) : this()
        {
            this.APIName = name;
            this.Option = name;
            this.Type = settingType;
            this.DataStyle = dataStyle;
            this.DataValues = string.Empty;
            this.Value = value;
        }

        /// <summary>
        /// Same as above, but with a display Option separate from the APIName, for example
        /// "RollGoodUnits" shown as "Roll Good Units".
        /// </summary>
        internal SettingsJsonModel(string name, string option, SettingType settingType, DataStyle dataStyle, object value) : this()
        {
            this.APIName = name;
            this.Option = option;
            this.Type = settingType;
            this.DataStyle = dataStyle;
            this.DataValues = string.Empty;
            this.Value = value;
        }


        [JsonProperty]
        public string APIName { get; private set; }
        [JsonProperty]
        public string ConfigStore { get; private set; }
        [JsonProperty]
        public string ParameterType { get; private set; }
        [JsonProperty]
        public string Parameter { get; private set; }
        [JsonProperty]
        public string Option { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SettingType.Global)]
        public SettingType Type { get; private set; }
        /// <summary>
        /// The runtime type of Value depends on DataStyle: bool for Check, int for Integer, double
        /// for Double, Font, string, or whatever object a computed entry passes in.
        /// </summary>
        [JsonProperty]
        public object Value { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), DataStyle.Unknown)]
        public DataStyle DataStyle { get; private set; }
        /// <summary>
        /// This starts as the raw column-7 string. It becomes List&lt;string&gt; for List and
        /// Dictionary&lt;string,string&gt; for Radio.
        /// </summary>
        [JsonProperty]
        public object DataValues { get; private set; }
        /// <summary>
        /// Replaces only the style and value, leaving Option, Type and DataValues as read from the
        /// table row.
        /// </summary>
        internal void SetNewValue(DataStyle dataStyle, object dataValue)
        {
            this.DataStyle = dataStyle;
            this.Value = dataValue;
        }
        private void ParseDataStyle(string rawValue)
        {
            switch (DataStyle)
            {
                case DataStyle.Browse:
                    // A null or whitespace-only value becomes an empty string; any other value is
                    // trimmed.
                    if (string.IsNullOrWhiteSpace(rawValue))
                    {
                        this.Value = string.Empty;
                    }
                    else
                    {
                        this.Value = rawValue.Trim();
                    }
                    break;
                case DataStyle.Check:
                    // What a null raw value becomes here is decided by Utilities.ConvertType.
                    this.Value = Utilities.ConvertType<bool>(rawValue);
                    break;
                case DataStyle.Font:
                    // The Font is built from the raw string even when that string is null.
                    this.Value = new Model.Types.Font(rawValue);
                    break;
                case DataStyle.Text:
                case DataStyle.Path:
                case DataStyle.File:
                case DataStyle.String:
                    if (string.IsNullOrWhiteSpace(rawValue))
                    {
                        this.Value = string.Empty;
                    }
                    else
                    {
                        this.Value = rawValue.Trim();
                    }
                    // For any setting whose APIName contains "prompt" in any case, ampersands are
                    // removed, so "&Save" becomes "Save". Value is never null here because the
                    // branch above always sets a string.
                    if (APIName.ToLower().Contains("prompt"))
                    {
                        this.Value = this.Value.ToString().Replace("&", "");
                    }
                    break;
                case DataStyle.Integer:
                    
                    this.Value = Utilities.ConvertType<int>(rawValue);
                    break;
                case DataStyle.List:
                    //List
                    this.Value = ParseList(rawValue);
                    break;
                case DataStyle.Radio:
                    this.Value = ParseRadio(rawValue);
                    break;
                case DataStyle.Double:
                    this.Value = Utilities.ConvertType<double>(rawValue);
                    break;
                case DataStyle.Screen:
                    //Parse Screen
                    this.Value = this.ParseScreen(rawValue);
                    break;
                // Table and Unknown pass the raw value through unchanged, including null.
                case DataStyle.Table:
                    this.Value = rawValue;
                    break;
                case DataStyle.Unknown:
                    this.Value = rawValue;
                    break;
                // Any other style leaves Value null from the parameterless constructor.
                default:
                    break;
                    
            }
        }
        /// <summary>
        /// DataValues alternates labels and values split on '|', so "Yes|1|No|0" gives {Yes: 1, No:
        /// 0}. Labels are trimmed but values are not, and a duplicate label keeps its first value.
        /// An odd count leaves an empty dictionary. The stored value is returned untrimmed.
        /// </summary>
        private object ParseRadio(string rawValue)
        {
            Dictionary<string, string> results = new Dictionary<string, string>();
            if(this.DataValues != null)
            {
                string[] values = this.DataValues.ToString().Split('|');
                if (values.Length % 2 == 0)
                {
                    string label;
                    for (int i = 0; i < values.Length; i+= 2)
                    {
                        label = values[i].Trim();
                        if (!results.ContainsKey(label)) { results.Add(label, values[i + 1]); }                        
                    }
                }
                this.DataValues = results;
            }
            return rawValue;
        }
        /// <summary>
        /// "Red | Green|Blue" gives Red, Green and Blue, while an empty DataValues string gives a
        /// single empty item. The selected value is trimmed, and blank input becomes "".
        /// </summary>
        private object ParseList(string rawValue)
        {
            List<string> results = new List<string>();
            if (this.DataValues != null)
            {
                string[] values = this.DataValues.ToString().Split('|');
                foreach(string item in values)
                {
                    results.Add(item.Trim());                    
                }
                this.DataValues = results;
            }
            if(string.IsNullOrWhiteSpace(rawValue))
            {
                return "";
            }
            return rawValue.Trim();
        }
        /// <summary>
        /// Screen values are returned unchanged.
        /// </summary>
        private object ParseScreen(string rawValue)
        {
            return rawValue;
        }
        public override string ToString()
        {
            return APIName;
        }
        /// <summary>
        /// Two models are equal when their APIName matches, whatever their values, which matches
        /// GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null &&
                (obj is SettingsJsonModel) &&
                (((SettingsJsonModel)obj).APIName == this.APIName));
        }
        public override int GetHashCode()
        {
            return this.APIName.GetHashCode();
        }

        /// <summary>
        /// A blank username falls back to the logged-on database user, and the same name drives
        /// both the query and SystemConfiguration.
        /// </summary>
        public static Dictionary<string, SettingsJsonModel> ListSettings(string username)
        {
            Dictionary<string, SettingsJsonModel> result = new Dictionary<string, SettingsJsonModel>();
            if (string.IsNullOrWhiteSpace(username))
            {
                username = Database.DbLogon.Username;
            }
            SystemConfiguration sysConfig = new SystemConfiguration(username);
            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                // Every exposed option is returned, with its stored user or Global value when one
                // exists. Global rows sort first so that a user row for the same option follows.
                cmd.CommandText = "SELECT A.[ConfigStore],A.[ParameterType],A.[Parameter],A.[Option],A.[APIName],UPPER(A.[Type]) AS [Type],UPPER(A.[DataStyle]) AS [DataStyle],A.[DataValues],B.[ParameterValue] " +
                    "FROM [dbo].[SystemOptionsControl] A WITH(NOLOCK) " +
                    "LEFT OUTER JOIN [dbo].[UserPrivateSetting] B WITH(NOLOCK) ON A.[Parameter]= B.[Parameter] AND A.[ConfigStore]= B.[ConfigStore] AND A.[ParameterType]= B.[ParameterType] AND B.[UserName] in (@User, 'Global') " +
                    "WHERE A.[APIExpose]=1 ORDER BY CASE WHEN B.[UserName] = 'Global' THEN 0 ELSE 1 END";
                // @User selects this user's rows. The query adds 'Global' rows itself, so each
                // option can match up to two stored values.
                Utility.SqlHelper.AddWithValue(cmd, "@User", username);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    SettingsJsonModel item;
                    while (rs.Read())
                    {
                        item = new SettingsJsonModel(rs);
                        // A later row with the same APIName replaces the earlier one, so a user row
                        // takes precedence over a Global row.
                        result[item.APIName] = item;
                    }
                }
                //Update "UserCount" value.
                result["UserCount"].SetNewValue(DataStyle.Integer, sysConfig.LicenseSettings.OrderEntry.SeatCount);
                //Update "Company Information" fields
                result["DisplayCompanyName"].SetNewValue(DataStyle.String, sysConfig.CommonSettings.DisplayCompanyName);
                // Each indexer assumes the query returned that APIName, meaning the row exists
                // with APIExpose=1; if it did not, a KeyNotFoundException is thrown.
                result["LicenseCompanyName"].SetNewValue(DataStyle.String, sysConfig.CommonSettings.LicenseCompanyName);
                result["LicenseCompanyAddress1"].SetNewValue(DataStyle.String, sysConfig.CommonSettings.Address1);
                result["LicenseCompanyAddress2"].SetNewValue(DataStyle.String, sysConfig.CommonSettings.Address2);
                result["LicenseCompanyAddress3"].SetNewValue(DataStyle.String, sysConfig.CommonSettings.CityStateZip);
                result["LicenseCompanyPhoneAndFax"].SetNewValue(DataStyle.String, sysConfig.CommonSettings.PhoneFax);
                // Update Config Options
                result["UsePVaultPaperless"].SetNewValue(DataStyle.Check, sysConfig.CommonSettings.UsePaperless);

                // Add throws ArgumentException if the query already returned this APIName, so
                // these computed names must not be exposed rows. Enum settings are sent as strings
                // through EnumToString.
                result.Add("RollGoodUnits", new SettingsJsonModel("RollGoodUnits", "Roll Good Units", SettingType.User, DataStyle.Composite, Utilities.EnumToString<RollGoodUnits>(sysConfig.CommonSettings.RollGoodUnits)));
                // Added "PVaultDirectory" values to results
                result.Add("PVaultDirectory", new SettingsJsonModel("PVaultDirectory", "Paperless Vault Directory", SettingType.Global, DataStyle.Path, sysConfig.CommonSettings.PaperlessVaultDir));
                // Added "DefaultStore" values to results
                result.Add("DefaultStore", new SettingsJsonModel("DefaultStore", SettingType.User, DataStyle.Integer, sysConfig.OrderEntry.DefaultStore));
                // Added "StoreInfo" values to results
                result.Add("StoreInfo", new SettingsJsonModel("StoreInfo", SettingType.Global, DataStyle.Composite, StoreInfoJsonModel.GetStoreInfo(sysConfig)));
                // Added "CreditCardProcessor" values to results
                result.Add("CreditCardProcessor", new SettingsJsonModel("CreditCardProcessor", SettingType.User, DataStyle.String, Utilities.EnumToString<CreditCardProcessor>(sysConfig.PaymentSettings.Processor)));


                // Added "LicenseSettings" values to results
                result.Add("OrderEntryLicense", new SettingsJsonModel("OrderEntryLicense", SettingType.Global, DataStyle.Composite, sysConfig.LicenseSettings.OrderEntry));
                // License objects are stored as they are, and Json.NET serializes their public
                // members when the dictionary is written.
                result.Add("BidProLicense", new SettingsJsonModel("BidProLicense", SettingType.Global, DataStyle.Composite, sysConfig.LicenseSettings.BidPro));
                result.Add("ScheduleProLicense", new SettingsJsonModel("ScheduleProLicense", SettingType.Global, DataStyle.Composite, sysConfig.LicenseSettings.SchedulePro));
                result.Add("CMMLicense", new SettingsJsonModel("CMMLicense", SettingType.Global, DataStyle.Composite, sysConfig.LicenseSettings.CMM));

                // Added "AccountingSettings" values to results
                result.Add("JournalDate", new SettingsJsonModel("JournalDate", SettingType.Global, DataStyle.Composite, sysConfig.AccountingSettings.JournalDate));
                // Accounting dates are passed as composite objects rather than being parsed from a
                // string.
                result.Add("GeneralLedgerDate", new SettingsJsonModel("GeneralLedgerDate", SettingType.Global, DataStyle.Composite, sysConfig.AccountingSettings.GeneralLedgerDate));
                result.Add("AccountCodeLength", new SettingsJsonModel("AccountCodeLength", SettingType.Global, DataStyle.Integer, sysConfig.AccountingSettings.AccountCodeLength));
            }
            // The command is disposed on leaving the using block, and the reader has already been
            // closed by its own using block.
            return result;
        }


    }
}
