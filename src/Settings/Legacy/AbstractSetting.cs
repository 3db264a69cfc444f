/*
 * Settings are stored as name/value rows in the Api_Application_Settings table, and
 * AbstractSetting is the base class whose subclasses supply each setting's metadata through
 * abstract properties. The constructor loads the row for its scope, or inserts one holding
 * DefaultValue, and keeps the row's SeqNum. Writes through Value go straight to that row and raise
 * PropertyChanged. List kinds keep a JSON array in the same column. GetSettings finds subclasses
 * by reflection in a namespace derived from the PosEqu enum name, creates each one with
 * (application, login), and returns them keyed by Name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;

using Zenlavo.Utility;
using static Zenlavo.Utility.SqlHelper;

namespace Zenlavo.Settings.Legacy
{
    [JsonObject]
    public abstract class AbstractSetting : INotifyPropertyChanged
    {
        private int _seqNum;
        private int _application;
        private int _userSeqNum;

        protected object _value;

        public static string SEARCH_SUBNAMESPACE = "Zenlavo.Core.Api.Settings.";

        public static string SETTINGS = "Settings";
        public static string GLOBAL = "Global";
        public static string PERMISSIONS = "Permissions";

        #region Abstract Properties

        [System.Web.Script.Serialization.ScriptIgnore(), JsonIgnore()]
        public abstract List<object> AllowedValues { get; }

        [System.Web.Script.Serialization.ScriptIgnore(), JsonIgnore()]
        public abstract Model.Flags.PosEqu PosEqu { get; }

        [JsonProperty()]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public abstract UserSettingsType SettingType { get; }

        [System.Web.Script.Serialization.ScriptIgnore(), JsonIgnore()]
        public abstract string Group { get; }

        [JsonProperty()]
        public abstract string Name { get; }

        [JsonProperty()]
        public abstract string DisplayName { get; }

        [JsonProperty()]
        public abstract string Description { get; }

        [System.Web.Script.Serialization.ScriptIgnore(), JsonIgnore()]
        public abstract object DefaultValue { get; }

        [System.Web.Script.Serialization.ScriptIgnore(), JsonIgnore()]
        public abstract JsonModel.Converters.Conveters ConverterType { get; }

        #endregion

        #region Private Constructors

        [JsonConstructor()]
        private AbstractSetting()
        {
        }

        protected AbstractSetting(int application, int userSeqNum)
        {
            _seqNum = 0;

            _application = application;
            _userSeqNum = userSeqNum;

            // The default is kept when no row exists. Because this base constructor calls
            // DefaultValue, Name, PosEqu and SettingType, subclass overrides run before the
            // subclass constructor body and must not depend on fields it sets.
            _value = this.DefaultValue;

            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = @"SELECT [SeqNum],[Value] FROM [dbo].[Api_Application_Settings] WITH(NOLOCK) WHERE [ApiLogin]=@ApiLogin AND [Name]=@Name AND [ApiApplication]=@ApiApplication";

                // Global rows are scoped with ApiLogin 0 and ApiApplication set to the PosEqu
                // number. Per-user rows use the login and application passed in, so the same Name
                // can have one global row and one row per login.
                SqlHelper.AddWithValue(cmd, "@ApiLogin", SqlDbType.Int, this.IsGlobal ? 0 : _userSeqNum);
                SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, 64, this.Name);
                SqlHelper.AddWithValue(cmd, "@ApiApplication", SqlDbType.Int, this.IsGlobal ? (int)this.PosEqu : _application);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        _seqNum = reader.GetInt32(0);
                        // The column is read as a string, so after a load _value is a string,
                        // whereas the default may be any object.
                        _value = reader.GetString(1);
                    }
                }

                // _seqNum keeps its initial value only when no row was read, and that case
                // triggers creating the row.
                if (_seqNum <= Constants.ZERO)
                {
                    // The same command object is reused, so the SELECT parameters are removed
                    // before the INSERT adds parameters with the same names.
                    cmd.Parameters.Clear();

                    cmd.CommandText = @"INSERT INTO [dbo].[Api_Application_Settings] ([ApiApplication], [ApiLogin], [Name], [DisplayName], [Value], [Type]) VALUES (@ApiApplication, @ApiLogin ,@Name, @DisplayName, @Value, @Type)";

                    SqlHelper.AddWithValue(cmd, "@ApiApplication", SqlDbType.Int, this.IsGlobal ? (int)this.PosEqu : _application);
                    SqlHelper.AddWithValue(cmd, "@ApiLogin", SqlDbType.Int, this.IsGlobal ? 0 : _userSeqNum);
                    SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, 64, this.Name);
                    SqlHelper.AddWithValue(cmd, "@DisplayName", SqlDbType.VarChar, 64, this.DisplayName);
                    // A null default is stored as an empty string, and any other default is stored
                    // through ToString.
                    SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, -1, (this.DefaultValue == null) ? "" : this.DefaultValue.ToString());
                    SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.VarChar, 16, this.SettingType.EnumToString());

                    // The identity of the new row becomes the key that the Value setter later
                    // updates by.
                    _seqNum = SqlHelper.ExecuteInsertWithIdentity(cmd);
                }
            }
        }

        #endregion

        #region Properties

        [JsonProperty()]
        public int SeqNum
        {
            get { return _seqNum; }
        }

        [System.Web.Script.Serialization.ScriptIgnore(), JsonIgnore()]
        public int Application
        {
            get { return _application; }
        }

        [System.Web.Script.Serialization.ScriptIgnore(), JsonIgnore()]
        public int UserSeqNum
        {
            get { return _userSeqNum; }
        }


        /// <summary>
        /// GetSelectedValues parses this text; a null value reads as an empty string.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore(), JsonIgnore()]
        protected string RawValue
        {
            get
            {
                if (_value == null)
                {
                    return "";
                }

                return _value.ToString();
            }
        }

        [JsonProperty()]
        public virtual string Value
        {
            get
            {
                // List kinds show a summary instead of the raw JSON. For example, a stored value
                // of ["a","b"] gives "2 Selected".
                if (this.SettingType == UserSettingsType.ListUser || this.SettingType == UserSettingsType.ListGlobal)
                {
                    return this.GetSelectedValues().Count.ToString() + " Selected";
                }
                else
                {
                    if (_value == null)
                    {
                        return "";
                    }

                    return _value.ToString();
                }
            }

            set
            {
                // Every assignment updates the database at once by SeqNum; there is no batching or
                // deferred save. A null becomes an empty string before it is stored.
                _value = value;

                if (_value == null)
                {
                    _value = "";
                }

                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = "UPDATE [dbo].[Api_Application_Settings] SET [Value]=@Value WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, -1, _value);
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SqlDbType.Int, _seqNum);

                    SqlHelper.ExecuteUpdate(cmd);
                }

                this.OnPropertyChanged("Value");
            }
        }


        [JsonProperty()]
        public List<object> Values
        {
            get
            {
                // Non-list kinds always return a new empty list, so changes to it are never
                // stored.
                if (this.SettingType == UserSettingsType.ListUser || this.SettingType == UserSettingsType.ListGlobal)
                {
                    return this.GetSelectedValues();
                }
                else
                {
                    return new List<object>();
                }
            }

            set
            {
                if (value == null)
                {
                    this.Value = "";
                }
                else
                {
                    // Assigning through Value persists the JSON and raises "Value", and then
                    // "Values" is raised as well.
                    this.Value = JsonConvert.SerializeObject(value);
                }

                this.OnPropertyChanged("Values");
            }
        }

        [JsonProperty()]
        public bool IsGlobal
        {
            get
            {
                // The three Global kinds; the User, Permission and List/Table User kinds are per user.
                if (this.SettingType == UserSettingsType.Global ||
                    this.SettingType == UserSettingsType.TableGlobal ||
                    this.SettingType == UserSettingsType.ListGlobal)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The stored text is parsed as a JSON array. A null result or any parse failure gives an
        /// empty list, so callers never receive null.
        /// </summary>
        public virtual List<object> GetSelectedValues()
        {
            List<object> values = new List<object>();

            try
            {
                values = JsonConvert.DeserializeObject<List<object>>(this.RawValue);

                if (values == null)
                {
                    values = new List<object>();
                }
            }
            catch (Exception)
            {
                values = new List<object>();
            }

            return values;
        }

        /// <summary>
        /// This works like the Values setter but raises only "Value", and it stores an empty string
        /// if serialization throws.
        /// </summary>
        public void SetSelectedValues(List<object> values)
        {
            try
            {
                if (values != null)
                {
                    this.Value = JsonConvert.SerializeObject(values);
                }
                else
                {
                    this.Value = "";
                }
            }
            catch (Exception)
            {
                this.Value = "";
            }
        }

        #endregion

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The handler is copied first so that a subscriber leaving between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// CallerMemberName fills in the name of the calling property when no name is passed.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Static methods

        /// <summary>
        /// This is the global scope: the application is the PosEqu number and the login is zero.
        /// </summary>
        public static Dictionary<string, AbstractSetting> GetGlobalSettings(Model.Flags.PosEqu posEqu)
        {
            return AbstractSetting.GetSettings(posEqu, true, Constants.ZERO);
        }

        /// <summary>
        /// The flow is: resolve the application, find the matching setting types, then instantiate
        /// them. Any exception, including a duplicate Name reaching Dictionary.Add, discards
        /// everything and returns an empty dictionary.
        /// </summary>
        public static Dictionary<string, AbstractSetting> GetSettings(Model.Flags.PosEqu posEqu, bool global, int apiLoginSeqNum)
        {
            Dictionary<string, AbstractSetting> settings = new Dictionary<string, AbstractSetting>();

            try
            {
                int applicationSeqNum = Constants.ZERO;
                string neededNamespace = posEqu.EnumToString();
                // The enum name is cut before "License". For example, "PosLicense" gives "Pos",
                // and types are searched in "Zenlavo.Core.Api.Settings.Pos". A name without
                // "License" makes Substring throw, which yields an empty result.
                neededNamespace = neededNamespace.Substring(0, neededNamespace.IndexOf("License"));

                if (global)
                {
                    // The login passed in is ignored in global mode, so global rows are always
                    // read with login 0.
                    applicationSeqNum = (int)posEqu;
                    apiLoginSeqNum = Constants.ZERO;
                }
                else
                {
                    using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[Api_Application] WITH(NOLOCK) WHERE [PosEqu]=@PosEqu AND [ApiLogin]=@Login";

                        SqlHelper.AddWithValue(cmd, "@PosEqu", SqlDbType.Int, (int)posEqu);
                        SqlHelper.AddWithValue(cmd, "@Login", SqlDbType.Int, apiLoginSeqNum);

                        applicationSeqNum = SqlHelper.ExecuteScalar<int>(cmd, Constants.ZERO);
                    }
                }

                // When no Api_Application row matches the PosEqu and login, nothing is loaded and
                // the result is empty.
                if (applicationSeqNum > Constants.ZERO)
                {
                    foreach (Type type in FindSettingsTypes(neededNamespace, global))
                    {
                        if (type.IsSubclassOf(typeof(AbstractSetting)))
                        {
                            // Each subclass needs a public constructor taking (int application,
                            // int userSeqNum). Every instance queries, and may insert, its own row
                            // here, so there is one round trip per setting.
                            AbstractSetting setting = (AbstractSetting)Activator.CreateInstance(type, applicationSeqNum, apiLoginSeqNum);

                            // A type passes only if its attribute's IsGlobal and its instance's
                            // IsGlobal (derived from SettingType) agree with the requested scope.
                            if (global && setting.IsGlobal)
                            {
                                settings.Add(setting.Name, setting);
                            }
                            else if (!global && !setting.IsGlobal)
                            {
                                settings.Add(setting.Name, setting);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                settings = new Dictionary<string, AbstractSetting>();
            }

            return settings;
        }

        /// <summary>
        /// Only the assembly that defines AbstractSetting is scanned. Types must sit exactly in the
        /// namespace, not in a nested one, and must carry SettingInformationAttribute declared on
        /// the type itself, since inherited attributes are not searched.
        /// </summary>
        private static List<Type> FindSettingsTypes(string subNamespace, bool global)
        {
            List<Type> types = new List<Type>();

            try
            {
                string neededNamespace = SEARCH_SUBNAMESPACE + subNamespace;

                foreach (Type type in Assembly.GetAssembly(typeof(AbstractSetting)).GetTypes())
                {
                    if (type.Namespace == neededNamespace && type.IsSubclassOf(typeof(AbstractSetting)))
                    {
                        SettingInformationAttribute attribute = type.GetCustomAttribute<SettingInformationAttribute>(false);

                        if (attribute != null)
                        {
                            if (global && attribute.IsGlobal)
                            {
                                types.Add(type);
                            }
                            else if (!global && !attribute.IsGlobal)
                            {
                                types.Add(type);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A failure while loading types, such as from GetTypes, results in an empty list.
                types = new List<Type>();
            }

            return types;
        }

        #endregion
    }
}
