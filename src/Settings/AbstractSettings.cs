using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;

namespace Zenlavo.Settings
{
    /// <summary>
    /// Base of every settings area of one user. A value is named by a table, a section and a key,
    /// and lives in one of three places:
    /// - POSCONFIG with a whole-number key (and GetPosConfig/SetPosConfig with a PosEqu): the
    ///   [Line_] of that [seqNo] in POSConfig;
    /// - RSYSCONFIG with a whole-number key: the [Line] of that [LineNum] in RSysConfig;
    /// - anything else: a UserPrivateSetting row, ConfigStore = table, ParameterType = section,
    ///   Parameter = key, held under the user's name or under "Global".
    /// A setting is global when the caller says so, when its table is GLOBAL, SYSTEM_WIDE,
    /// POSCONFIG or RSYSCONFIG, or when its section name holds "Global" ("Global",
    /// "Global Parameters" ...); otherwise it is the user's own. A user's setting falls back to the
    /// Global row, and then to the caller's default, when the user has no row of its own.
    /// Nothing is cached here: each Get reads the database, and the areas cache their values.
    /// </summary>
    public abstract class AbstractSettings
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(AbstractSettings).FullName);

        /// <summary>
        /// The UserName under which shared settings are stored.
        /// </summary>
        public const string GLOBAL_USER = "Global";

        // Tables (ConfigStore)
        public const string PAYROLL = "PAYROLL";
        public const string POSCONFIG = "POSCONFIG";
        public const string RSYSCONFIG = "RSYSCONFIG";
        public const string BCOE = "BCOE";
        public const string BIDPRO = "BIDPRO";
        public const string PO = "PO";
        public const string GLOBAL = "GLOBAL";
        public const string SYSTEM_WIDE = "SYSTEMWIDE";
        public const string APP_SETTINGS = "AppSettings";
        public const string SAVEDLAYOUT = "SavedLayout";
        public const string USERFILTERS = "UserFilters";
        public const string UICONTROLS = "UIControls";
        public const string B2BDIST = "B2BDIST";
        public const string CMM_TAG = "CMM_TAG";

        // Sections (ParameterType)
        public const string EMAIL_SETUP = "Email Setup";
        public const string BIDPRO_OPTIONS = "BIDPRO OPTIONS";
        public const string ORDERENTRY = "Order Entry";
        public const string GLOBAL_PARAMETERS = "Global Parameters";
        public const string APPS = "Apps";
        public const string UIOVERRIDE = "UIOverride";
        public const string SOLRATEC = "SolraTec";
        public const string ICVERIFY = "ICVerify";
        public const string RECEIVING = "Receiving";
        public const string PARAMETERS = "Parameters";
        public const string CONFIGURATION = "Configuration";

        protected AbstractSettings(string username)
        {
            Username = username;
        }

        /// <summary>
        /// The user whose own settings this area reads and writes.
        /// </summary>
        public string Username { get; private set; }

        /// <summary>
        /// Forgets every cached value, so the next read of each goes to the database.
        /// </summary>
        public abstract void Reset();

        /// <summary>
        /// The stored value converted to T; defaultValue when nothing is stored or it does not
        /// convert. A stored empty string is a value (for strings it is returned as "").
        /// </summary>
        protected T Get<T>(string table, string section, string key, T defaultValue = default(T), bool global = false)
        {
            string value = Read(table, section, key, global);
            return value == null ? defaultValue : Utilities.ConvertType<T>(value, defaultValue);
        }

        protected T Get<T>(string table, string section, PosEqu key, T defaultValue = default(T), bool global = false)
        {
            return Get(table, section, ((int)key).ToString(), defaultValue, global);
        }

        /// <summary>
        /// Stores the value (bool as "1"/"0", an enum as its number, null as ""); false when the
        /// write failed.
        /// </summary>
        protected bool Set(string table, string section, string key, object value, bool global = false)
        {
            string text = ToStored(value);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    int line;
                    if (IsLine(table, key, out line))
                    {
                        return IsTable(table, POSCONFIG) ? WritePosConfig(cmd, line, text) : WriteRSysConfig(cmd, line, text);
                    }
                    AddKey(cmd, table, section, key, global);
                    SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, -1, text);
                    return Upsert(cmd,
                        "UPDATE [dbo].[UserPrivateSetting] SET [ParameterValue]=@Value WHERE [ConfigStore]=@Table AND [ParameterType]=@Section AND [Parameter]=@Key AND [UserName]=@User",
                        "INSERT INTO [dbo].[UserPrivateSetting] ([UserName],[ConfigStore],[ParameterType],[Parameter],[ParameterValue]) VALUES (@User,@Table,@Section,@Key,@Value)");
                }
            }
            catch (Exception e)
            {
                LOG.Error(e, "Could not store {0}/{1}/{2}", table, section, key);
                return false;
            }
        }

        protected bool Set(string table, string section, PosEqu key, object value, bool global = false)
        {
            return Set(table, section, ((int)key).ToString(), value, global);
        }

        /// <summary>
        /// Removes the stored row of the setting (the user's own, or the Global one for a global
        /// setting); true when a row was removed.
        /// </summary>
        protected bool Delete(string table, string section, string key, bool global = false)
        {
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    AddKey(cmd, table, section, key, global);
                    cmd.CommandText = "DELETE FROM [dbo].[UserPrivateSetting] WHERE [ConfigStore]=@Table AND [ParameterType]=@Section AND [Parameter]=@Key AND [UserName]=@User";
                    SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                    return !response.IsError && response.RowCount > 0;
                }
            }
            catch (Exception e)
            {
                LOG.Error(e, "Could not remove {0}/{1}/{2}", table, section, key);
                return false;
            }
        }

        /// <summary>
        /// The POSConfig line numbered by posEqu converted to T, defaultValue when there is no
        /// line. An encrypted line (a licence entry, the payroll lock) is decrypted first.
        /// </summary>
        protected T GetPosConfig<T>(PosEqu posEqu, T defaultValue = default(T), bool encrypted = false)
        {
            string value = Read(POSCONFIG, POSCONFIG, ((int)posEqu).ToString(), true);
            if (value == null)
            {
                return defaultValue;
            }
            return Utilities.ConvertType<T>(encrypted ? Utilities.Decrypt(value) : value, defaultValue);
        }

        /// <summary>
        /// Writes the POSConfig line numbered by posEqu, encrypted when asked; false when the write
        /// failed.
        /// </summary>
        protected bool SetPosConfig(PosEqu posEqu, object value, bool encrypted = false)
        {
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    string text = ToStored(value);
                    return WritePosConfig(cmd, (int)posEqu, encrypted ? Utilities.Encrypt(text) : text);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e, "Could not store POSConfig line {0}", posEqu);
                return false;
            }
        }

        /// <summary>
        /// Whether a marker file (FLOORCO.ID, HANDHELD.ID ...) lies in the installation folder.
        /// </summary>
        protected static bool CheckFileExists(string fileName)
        {
            return !string.IsNullOrEmpty(DbLogon.ZenlavoDir) && File.Exists(Path.Combine(DbLogon.ZenlavoDir, fileName));
        }

        /// <summary>
        /// A prompt or label without its ampersand (menu accelerator) markers; null gives "".
        /// </summary>
        protected static string StripApmersand(string value)
        {
            return value == null ? "" : value.Replace("&", "");
        }

        protected static string SQLEncrypt(int key, string value)
        {
            return SqlHelper.SQLEncrypt(key, value);
        }

        protected static string SQLDecrypt(int key, string value)
        {
            return SqlHelper.SQLDecrypt(key, value);
        }

        /// <summary>
        /// The stored text, or null when nothing is stored (for a user's setting: neither a row of
        /// the user nor a Global row).
        /// </summary>
        private string Read(string table, string section, string key, bool global)
        {
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    int line;
                    if (IsLine(table, key, out line))
                    {
                        cmd.CommandText = IsTable(table, POSCONFIG)
                            ? "SELECT [Line_] FROM [dbo].[POSConfig] WITH(NOLOCK) WHERE [seqNo]=@Line"
                            : "SELECT [Line] FROM [dbo].[RSysConfig] WITH(NOLOCK) WHERE [LineNum]=@Line";
                        SqlHelper.AddWithValue(cmd, "@Line", line);
                        List<string> lines = SqlHelper.ExecuteList<string>(cmd, "");
                        return lines.Count == 0 ? null : lines[0].TrimEnd(' ');
                    }
                    AddKey(cmd, table, section, key, global);
                    SqlHelper.AddWithValue(cmd, "@Global", SqlDbType.VarChar, 100, GLOBAL_USER);
                    cmd.CommandText = "SELECT [UserName],[ParameterValue] FROM [dbo].[UserPrivateSetting] WITH(NOLOCK) WHERE [ConfigStore]=@Table AND [ParameterType]=@Section AND [Parameter]=@Key AND [UserName] IN (@User,@Global)";
                    string value = null;
                    using (SqlDataReader rs = SqlHelper.ExecuteReader(cmd))
                    {
                        while (rs.Read())
                        {
                            // The user's own row wins over the Global one.
                            bool own = !string.Equals(rs.GetString(0).Trim(), GLOBAL_USER, StringComparison.OrdinalIgnoreCase);
                            if (value == null || own)
                            {
                                value = SqlHelper.GetNullableString(rs, 1) ?? "";
                            }
                        }
                    }
                    return value;
                }
            }
            catch (Exception e)
            {
                LOG.Error(e, "Could not read {0}/{1}/{2}", table, section, key);
                return null;
            }
        }

        /// <summary>
        /// Adds @Table, @Section, @Key and @User, the row owner being "Global" for a global setting.
        /// </summary>
        private void AddKey(SqlCommand cmd, string table, string section, string key, bool global)
        {
            global = global || IsTable(table, GLOBAL) || IsTable(table, SYSTEM_WIDE) || IsTable(table, POSCONFIG) || IsTable(table, RSYSCONFIG)
                || (section ?? "").IndexOf("Global", StringComparison.OrdinalIgnoreCase) >= 0;
            SqlHelper.AddWithValue(cmd, "@Table", SqlDbType.VarChar, 100, table ?? "");
            SqlHelper.AddWithValue(cmd, "@Section", SqlDbType.VarChar, 100, section ?? "");
            SqlHelper.AddWithValue(cmd, "@Key", SqlDbType.VarChar, 100, key ?? "");
            SqlHelper.AddWithValue(cmd, "@User", SqlDbType.VarChar, 100, global ? GLOBAL_USER : (Username ?? ""));
        }

        private static bool IsTable(string table, string name)
        {
            return string.Equals((table ?? "").Trim(), name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// POSCONFIG and RSYSCONFIG keys that are whole numbers name a line of their own table.
        /// </summary>
        private static bool IsLine(string table, string key, out int line)
        {
            line = 0;
            return (IsTable(table, POSCONFIG) || IsTable(table, RSYSCONFIG))
                && int.TryParse(key, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out line);
        }

        private static bool WritePosConfig(SqlCommand cmd, int line, string text)
        {
            SqlHelper.AddWithValue(cmd, "@Line", line);
            SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, 255, text);
            return Upsert(cmd,
                "UPDATE [dbo].[POSConfig] SET [Line_]=@Value WHERE [seqNo]=@Line",
                "INSERT INTO [dbo].[POSConfig] ([seqNo],[Line_]) VALUES (@Line,@Value)");
        }

        /// <summary>
        /// RSysConfig numbers its lines by identity, so a missing line is inserted under its number
        /// with IDENTITY_INSERT.
        /// </summary>
        private static bool WriteRSysConfig(SqlCommand cmd, int line, string text)
        {
            SqlHelper.AddWithValue(cmd, "@Line", line);
            SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.Char, 80, text);
            return Upsert(cmd,
                "UPDATE [dbo].[RSysConfig] SET [Line]=@Value WHERE [LineNum]=@Line",
                "SET IDENTITY_INSERT [dbo].[RSysConfig] ON; INSERT INTO [dbo].[RSysConfig] ([LineNum],[Line]) VALUES (@Line,@Value); SET IDENTITY_INSERT [dbo].[RSysConfig] OFF");
        }

        /// <summary>
        /// Runs the update and, when it touched no row, the insert (both with the command's
        /// parameters).
        /// </summary>
        private static bool Upsert(SqlCommand cmd, string update, string insert)
        {
            cmd.CommandText = update;
            SqlResponse response = SqlHelper.ExecuteNonQueryWithErrorReporting(cmd);
            if (!response.IsError && response.RowCount == 0)
            {
                cmd.CommandText = insert;
                response = SqlHelper.ExecuteNonQueryWithErrorReporting(cmd);
            }
            return !response.IsError;
        }

        private static string ToStored(object value)
        {
            if (value == null)
            {
                return "";
            }
            if (value is bool)
            {
                return (bool)value ? "1" : "0";
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value).ToString();
            }
            return value.ToString();
        }
    }
}
