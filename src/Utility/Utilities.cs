/*
 * Collects unrelated static helpers for Windows paths and the registry, reflection, string and
 * Base64 encoding, tolerant value conversion, file cleanup, paging, connectivity and SQL record
 * lookup. Most helpers catch their own exceptions and hand back an empty string, null, false or
 * the caller's default instead of throwing; some also log through the shared NLog logger. The
 * static constructor fills the help-directory properties the first time the class is touched.
 * Several conversion helpers are extension methods, so callers can write them as calls on the
 * value itself.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.XPath;

namespace Zenlavo.Utility
{
    public static class Utilities
    {
        #region Private
        /// <summary>
        /// Shared by every helper that logs; it is named after the class's full name.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Utilities).FullName);
        #endregion

        /// <summary>
        /// How much of a command the execution helpers write to the log.
        /// </summary>
        public enum VerbosityLevel
        {
            NONE,
            COMMANDS
        }

        #region P/Invokes
        /// <summary>
        /// Fills the caller's buffer with the Windows directory and returns the number of
        /// characters written; SystemRoot uses that count to cut the buffer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetWindowsDirectory", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint GetWindowsDirectory(StringBuilder lpBuffer, uint uSize);

        /// <summary>
        /// Writes the short (8.3) form of an existing path into the buffer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName")]
        static extern int GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, int cchBuffer);
        #endregion

        #region Properties
        /// <summary>
        /// Returns the 32-bit Program Files folder on 64-bit Windows. IntPtr.Size of 8 means a
        /// 64-bit process, and PROCESSOR_ARCHITEW6432 is set only for a 32-bit process running
        /// under WOW64; either case reads ProgramFiles(x86). Otherwise plain ProgramFiles is read.
        /// Every read is logged at Info level.
        /// </summary>
        public static string ProgramFiles
        {
            get
            {
                string path;
                if (8 == IntPtr.Size || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
                {
                    path = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                }
                else
                {
                    path = Environment.GetEnvironmentVariable("ProgramFiles");
                }
                LOG.Info("ProgramFiles {0}", path);
                return path;
            }
        }

        public static string SystemRoot
        {
            get
            {
                string path = "";

                try
                {
                    // The buffer holds 255 characters. A failed call returns 0, which yields an
                    // empty string. Any exception is logged and also yields an empty string.
                    StringBuilder sb = new StringBuilder(255);
                    int length = (int)GetWindowsDirectory(sb, 255);
                    path = sb.ToString(0, length);
                }
                catch (Exception ex) { LOG.Error(ex, "Error getting SystemRoot property"); path = ""; }

                return path;
            }
        }

        /// <summary>
        /// The current user's roaming application-data folder.
        /// </summary>
        public static string ConfigBaseDir { get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); } }

        public static string ApplicationHelpDirectory { get; set; }
        public static string ApplicationHelpSubDirectory { get; set; }
        public static string SharedHelpSubDirectory { get; set; }
        public static string ApplicationDefaultHelpHtml { get; set; }

        /// <summary>
        /// Each read calls CreateSubKey, which opens HKCU\SOFTWARE\ZENLAVO or creates it if absent
        /// and returns a new RegistryKey. The caller therefore owns, and should dispose, every key
        /// it gets.
        /// </summary>
        public static RegistryKey ZenlavoRegistryKey { get { return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ZENLAVO"); } }

        #endregion

        #region Constructors
        /// <summary>
        /// Runs once, before the first use of any member. The help directory becomes
        /// DbLogon.ZenlavoDir with "\helpfiles\" appended; the other help settings stay empty until
        /// they are assigned.
        /// </summary>
        static Utilities()
        {
            ApplicationHelpDirectory = DbLogon.ZenlavoDir + @"\helpfiles\";
            ApplicationHelpSubDirectory = "";
            SharedHelpSubDirectory = "";
            ApplicationDefaultHelpHtml = "";
        }
        #endregion

        #region Methods
        #region Public
        /// <summary>
        /// typeName must be namespace-qualified. The entry assembly is searched first, then each
        /// assembly it references directly, by building "typeName,AssemblyFullName". Transitive
        /// references are not searched, and neither is this class's own assembly unless the entry
        /// assembly references it. Returns null when nothing matches. A failure inside one assembly
        /// is skipped silently; only a failure outside those inner blocks is logged.
        /// </summary>
        public static System.Type FindType(string typeName)
        {
            try
            {
                //Get the entry assembly
                Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
                System.Type T;

                //First, try the entry assembly itself
                try
                {
                    T = assembly.GetType(typeName);
                    if (T != null) return T;
                }
                catch { }

                //Then, try all the other assemblies in which this assembly is aware of (referenced)
                foreach (AssemblyName aname in assembly.GetReferencedAssemblies())
                {
                    try
                    {
                        // Type.GetType with an assembly-qualified name loads that assembly if it
                        // is not loaded yet.
                        T = System.Type.GetType(typeName + "," + aname.FullName);
                        if (T != null) return T;
                    }
                    catch { }
                }

                return null;
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "FindType Outer try error");
                return null;
            }
        }
        /// <summary>
        /// Crates a new instance of the specified type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object CreateInstance(System.Type type)
        {
            try
            {
                if (type != null)
                {
                    return System.Activator.CreateInstance(type);
                }
                return null;
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Failed to create instace of object for type: {0}", type.FullName);
                return null;
            }
        }

        /// <summary>
        /// The result is whatever the API wrote into a 256-character buffer. If the call fails, for
        /// example for a path that does not exist, nothing is written and an empty string comes
        /// back.
        /// </summary>
        public static string GetShortName(string longName)
        {
            StringBuilder sb = new StringBuilder(256);
            int length = sb.Capacity;
            GetShortPathName(longName, sb, length);
            return sb.ToString();
        }

        /// <summary>
        /// Undoes Encrypt by adding 32 to every byte except space: "A" (65) becomes "a" (97). Null
        /// or empty input returns "", and so does any exception. The text passes through ASCII
        /// encoding, so non-ASCII characters become '?' before the shift.
        /// </summary>
        public static string Decrypt(string InStr)
        {
            string Decrypt;
            try
            {
                if (InStr == null || InStr.Length == 0)
                {
                    Decrypt = "";
                }
                else
                {
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    byte[] b = asciiEncoding.GetBytes(InStr);
                    for (int i = 0; i < b.Length; i++)
                    {
                        // Space (32) is left as it is in both directions, so spaces survive a
                        // round trip unchanged.
                        if (b[i] != 32)
                            b[i] = (byte)(b[i] + 32);
                    }
                    Decrypt = asciiEncoding.GetString(b);
                }
            }
            catch (Exception)
            {
                Decrypt = "";
            }
            return Decrypt;
        }

        /// <summary>
        /// Subtracts 32 from every byte except space: "a" (97) becomes "A" (65). Unlike Decrypt,
        /// null input is not guarded; GetBytes throws ArgumentNullException for it.
        /// </summary>
        public static string Encrypt(string InStr)
        {
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            byte[] b = asciiEncoding.GetBytes(InStr);
            for (int i = 0; i < b.Length; i++)
            {
                if (b[i] != 32)
                    b[i] = (byte)(b[i] - 32);
            }
            return asciiEncoding.GetString(b);
        }

        /// <summary>
        /// Converts an integer type to an enum
        /// </summary>
        /// <typeparam name="T">The type of the enum to which the int is converted</typeparam>
        /// <param name="value">The integer to convert</param>
        /// <param name="defaultValue">The value to return if the conversion fails</param>
        /// <returns></returns>
        public static T IntToEnum<T>(this int value, T defaultValue) where T : struct, IConvertible
        {
            T eValue = defaultValue;
            try { eValue = (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), value)); }
            catch (Exception) { eValue = defaultValue; }
            return eValue;
        }

        /// <summary>
        /// Converts a string type to an enum
        /// </summary>
        /// <typeparam name="T">The type of the enum to which the int is converted</typeparam>
        /// <param name="value">The string to convert</param>
        /// <param name="defaultValue">The value to return if the conversion fails</param>
        /// <returns></returns>
        public static T StringToEnum<T>(string value, T defaultValue) where T : struct, IConvertible
        {
            T eValue = defaultValue;
            try { if (value != null) { eValue = (T)Enum.Parse(typeof(T), value, true); } }
            catch (Exception) { eValue = defaultValue; }
            return eValue;
        }

        /// <summary>
        /// Returns null for a value that has no named member.
        /// </summary>
        public static string EnumToString<T>(this T value) where T : struct, IConvertible
        {
            return Enum.GetName(typeof(T), value);
        }

        /// <summary>
        /// Returns a base64 encoded string from the input string
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string Base64Encode(string s)
        {
            if (String.IsNullOrWhiteSpace(s)) { s = ""; }
            return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(s));
        }

        /// <summary>
        /// Converts a byte array to a base64 encoded string
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string Base64Encode(byte[] bytes)
        {
            return System.Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Returns a url safe base64 encoded string from the input
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string Base64UrlEncode(string input)
        {
            return Base64Encode(input).Replace('+', '-').Replace('/', '_').Replace("=", "");
        }

        /// <summary>
        /// Returns a utf8 decoded string from a base64 encoded string
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string Base64Decode(string s)
        {
            if (String.IsNullOrWhiteSpace(s)) { s = ""; }
            return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(s));
        }

        /// <summary>
        /// Returns a utf8 decoded string from a url safe base64 encoded string
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string Base64UrlDecode(string input)
        {
            string base64 = input.Replace('-', '+').Replace('_', '/');
            // Pads the length to a multiple of 4. A length of 2 gives (4 - 2) % 4 = 2, so "YQ"
            // becomes "YQ==". A length of 4 gives (4 - 0) % 4 = 0: the outer modulo stops a length
            // that is already a multiple of 4 from getting four '='. Null input throws
            // NullReferenceException at the first Replace.
            base64 = base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
            return Base64Decode(base64);
        }

        /// <summary>
        /// Converts the passed in object into the specified type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static T ConvertType<T>(this object value, T defaultValue = default(T))
        {
            T result = defaultValue;
            try
            {
                if (value != null && value != System.DBNull.Value)
                {
                    System.Type sourceType = value.GetType();
                    var destinationType = typeof(T);

                    if (destinationType.IsEnum)
                    {
                        // Enum.Parse is case-sensitive here and accepts numeric text, so "1"
                        // parses to the member with value 1.
                        result = (T)Enum.Parse(destinationType, value.ToString());
                    }
                    else if (destinationType == typeof(System.Boolean))
                    {
                        int nReturn = 0;
                        // The value is trimmed and lowercased first, so " Yes " counts as "yes".
                        string str = value.ToString().Trim().ToLower();

                        //if the incoming value is a number, it should be true for all values <> 0)
                        if (int.TryParse(str, out nReturn))
                        {
                            // "2" and "-1" give true; "0" gives false.
                            result = (nReturn == 0) ? (T)System.Convert.ChangeType("false", destinationType) : (T)System.Convert.ChangeType("true", destinationType);
                        }
                        //converting strings
                        else if (str == "y" || str == "yes")
                        {
                            result = (T)System.Convert.ChangeType("true", destinationType);
                        }
                        else if (str == "n" || str == "no" || string.IsNullOrWhiteSpace(str))
                        {
                            result = (T)System.Convert.ChangeType("false", destinationType);
                        }
                        else
                        {
                            // Any other text goes to Convert.ChangeType, which accepts "true" and
                            // "false". Text such as "maybe" throws there and ends in defaultValue.
                            result = (T)System.Convert.ChangeType(value, destinationType);
                        }
                    }
                    else if (destinationType == typeof(Zenlavo.Model.Types.Date))
                    {
                        // Blank text keeps the default; otherwise the string form goes to Date's
                        // constructor, and if that throws the catch returns the default.
                        if (value.ToString().Trim().Length == 0)
                        {
                            result = defaultValue;
                        }
                        else
                        {
                            result = (T)(object)new Zenlavo.Model.Types.Date(value.ToString());
                        }
                    }
                    else if (
                        destinationType == typeof(double) ||
                        destinationType == typeof(int) ||
                        destinationType == typeof(long)
                        )
                    {
                        //double and int won't deal well with blank strings...so don't try
                        if (sourceType == typeof(string))
                        {
                            // Text that is not blank but not a valid number, such as "12.5" for
                            // int, makes ChangeType throw FormatException, so the default is
                            // returned.
                            if (string.IsNullOrWhiteSpace((string)value))
                            {
                                result = defaultValue;
                            }
                            else
                            {
                                result = (T)System.Convert.ChangeType(value, destinationType);
                            }
                        }
                        else
                        {
                            // A non-string source goes through Convert. A double 12.7 converted to
                            // int becomes 13, because Convert rounds instead of truncating.
                            result = (T)System.Convert.ChangeType(value, destinationType);
                        }
                    }
                    else if (Nullable.GetUnderlyingType(destinationType) != null)
                    {
                        // A Nullable<> target such as int? uses the type's TypeDescriptor
                        // converter, so "5" becomes 5.
                        result = (T)TypeDescriptor.GetConverter(destinationType).ConvertFrom(value);
                    }
                    else
                    {
                        // Any other target, such as string, decimal or DateTime, needs a value
                        // that Convert.ChangeType can handle; otherwise the default is returned.
                        result = (T)System.Convert.ChangeType(value, destinationType);
                    }
                }
                else
                {
                    result = defaultValue;
                }
            }
            catch (Exception)
            {
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Gives lowercase "yes" or "no", which ConvertType&lt;bool&gt; reads back as true or
        /// false.
        /// </summary>
        public static string BoolToYesNo(bool boolValue)
        {
            if (boolValue) return "yes";
            else return "no";
        }

        public static string EvalString(this string str, bool onlyTrimEnd = false)
        {
            // The result is always the same as EvalStringIgnoreTab.
            return EvalStringIgnoreTab(str);
        }
        /// <summary>
        /// Removes whitespace characters from the last non-whitespace char to the end of the string (excluding Tab)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string EvalStringIgnoreTab(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }

            // Scans backwards and stops at the first character that is not whitespace, or that is
            // a tab. For example, "ab\t  " gives "ab\t". An all-space string ends with index -1,
            // so Substring(0, 0) returns "". Null input returns "".
            int index = str.Length - 1;
            for (; index >= 0; index--)
            {
                if (!Char.IsWhiteSpace(str[index]) || str[index] == '\t')
                {
                    break;
                }
            }

            return str.Substring(0, index + 1);
        }

        public static string GetVersion()
        {
            string localRev = "";

            // Reads the version of the assembly that called GetVersion, not this class's own
            // assembly.
            Assembly assem = Assembly.GetCallingAssembly();
            System.Version ver = assem.GetName().Version;

            if (!DbLogon.IsDesignTime)
            {
                // Build is not part of this test. When the other parts are all zero, the text
                // falls back to the module file's last write time as short date and short time
                // joined by " - ".
                if (ver.Major == 0 && ver.Minor == 0 && ver.MinorRevision == 0 && ver.Revision == 0)
                {
                    // ManifestModule.Name is a bare file name with no directory, so FileInfo
                    // resolves it against the current working directory.
                    FileInfo fi = new FileInfo(assem.ManifestModule.Name);
                    localRev = fi.LastWriteTime.ToShortDateString() + " - " + fi.LastWriteTime.ToShortTimeString();
                }
                else
                {
                    localRev = ver.ToString();
                }
            }
            else
            {
                localRev = "1.0.0.0";
            }

            return localRev;
        }

        /// <summary>
        /// Deletes depth-first: subdirectories first, then files, then the directory itself. Every
        /// failure is swallowed, so the method never throws and may leave part of the tree behind.
        /// The final Directory.Delete is not recursive and succeeds only when everything inside was
        /// removed.
        /// </summary>
        public static void DeleteDirectory(string target)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(target);
                foreach (DirectoryInfo d in dir.GetDirectories())
                {
                    DeleteDirectory(d.FullName);
                }
                foreach (FileInfo f in dir.GetFiles()) // delete files
                {
                    try
                    {
                        FileAttributes fileAttrs = File.GetAttributes(f.FullName);
                        if ((fileAttrs & FileAttributes.ReadOnly) != 0)
                        {
                            // Clears the read-only bit first, because File.Delete refuses
                            // read-only files.
                            File.SetAttributes(f.FullName, fileAttrs & ~FileAttributes.ReadOnly);
                        }
                        File.Delete(f.FullName);
                    }
                    catch (Exception) { } //to keep from crashing when file delete fails
                }
                try
                {
                    Directory.Delete(target); // delete at the end 
                }
                catch (Exception) { } //to keep from crashing when directory delete fails
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Copies up to count items, starting at startIndex and stopping at the end of the list.
        /// For example, 5 items with start 3 and count 10 give items 3 and 4. A start at or past
        /// Count, or a count of 0 or less, gives an empty list. A negative start or a null list
        /// throws inside the try, and the catch returns an empty list.
        /// </summary>
        public static List<T> GetSubset<T>(List<T> fullList, int startIndex, int count)
        {
            List<T> subList = new List<T>();
            try
            {
                if (startIndex < fullList.Count && count > 0)
                {
                    for (int i = startIndex; i < (startIndex + count) && i < fullList.Count; i++)
                    {
                        subList.Add(fullList[i]);
                    }
                }
            }
            catch (Exception)
            {
                subList = new List<T>();
            }
            return subList;
        }

        /// <summary>
        /// Pages through the dictionary in its enumeration order. The index counts the entries
        /// skipped before startIndex, and count goes down with each entry added until it reaches
        /// zero. A start at or past Count gives an empty dictionary, and so does any exception.
        /// </summary>
        public static Dictionary<X, Y> GetSubset<X, Y>(Dictionary<X, Y> fullList, int startIndex, int count)
        {
            Dictionary<X, Y> subList = new Dictionary<X, Y>();
            try
            {
                if (startIndex < fullList.Count && count > 0)
                {
                    int index = 0;
                    foreach (KeyValuePair<X, Y> kvp in fullList)
                    {
                        if (index >= startIndex)
                        {
                            subList.Add(kvp.Key, kvp.Value);
                            --count;
                            if (count <= 0) { break; }
                        }
                        index++;
                    }
                }
            }
            catch (Exception)
            {
                subList = new Dictionary<X, Y>();
            }
            return subList;
        }

        /// <summary>
        /// Sends a GET to the public Google home page and returns true only for a 200 OK.
        /// HttpWebRequest throws for error status codes and for network failures; those are logged
        /// and give false.
        /// </summary>
        public static bool Ping()
        {
            bool result = false;

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(@"https://www.google.com");
                request.Method = "GET";

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Failed to ping the internet");
                result = false;
            }

            return result;
        }
        #endregion
        #endregion


        public static int GetRecordId(int InFileCode, string F1, string F2 = "", string F3 = "", string F4 = "")
        {
            int nRecordRef = 0;

            using (SqlCommand cmd = DbLogon.SqlCommand) //declared with the using so this will be disposed
            {
                switch (InFileCode)
                {
                    case 3:
                    case 70:
                    case 72:

                        // Codes 3 and 72 read Header and code 70 reads Estimate; F1 matches
                        // Inv_Num and F2 matches Inv_Type.
                        if (InFileCode == 3 || InFileCode == 72)
                        {
                            cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@P2 AND [Inv_Type]=@P3";
                        }
                        else
                        {
                            cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[Estimate] WITH(NOLOCK) WHERE [Inv_Num]=@P2 AND [Inv_Type]=@P3";
                        }
                        cmd.Parameters.AddWithValue("@P2", F1);
                        cmd.Parameters.AddWithValue("@P3", F2);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 1:
                    case 54:

                        // Code 1 reads ActsPay and code 54 reads RecurAP; F1 matches Supplier and
                        // F2 matches Inv_Num.
                        if (InFileCode == 1)
                        {
                            cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[ActsPay] WITH(NOLOCK) WHERE [Supplier]=@P2 AND [Inv_Num]=@P3";
                        }
                        else
                        {
                            cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[RecurAP] WITH(NOLOCK) WHERE [Supplier]=@P2 AND [Inv_Num]=@P3";
                        }
                        cmd.Parameters.AddWithValue("@P2", F1);
                        cmd.Parameters.AddWithValue("@P3", F2);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 19:
                    case 71:
                    case 73:
                        // Codes 19 and 73 read CustLine and code 71 reads EstLine; F1 matches
                        // Inv_Num and F2 matches Line_Num.
                        if (InFileCode == 19 || InFileCode == 73)
                        {
                            cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[CustLine] WITH(NOLOCK) WHERE [Inv_Num]=@P2 AND [Line_Num]=@P3";
                        }
                        else
                        {
                            cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[EstLine] WITH(NOLOCK) WHERE [Inv_Num]=@P2 AND [Line_Num]=@P3";
                        }
                        cmd.Parameters.AddWithValue("@P2", F1);
                        cmd.Parameters.AddWithValue("@P3", F2);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 14:
                        cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[RollInventory] WITH(NOLOCK) WHERE [Roll_Num]=@P1";
                        cmd.Parameters.AddWithValue("@P1", F1);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 20:
                        cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[Personnel] WITH(NOLOCK) WHERE [SS_Number]=@P1";
                        cmd.Parameters.AddWithValue("@P1", F1);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 22:
                        cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[Supplier] WITH(NOLOCK) WHERE [Suplier]=@P1";
                        cmd.Parameters.AddWithValue("@P1", F1);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 26:
                        // Code 26 returns SystemRefNum instead of SeqNum, and it matches F2
                        // against SeqNum.
                        cmd.CommandText = "SELECT [SystemRefNum] FROM [dbo].[ItemInventory] WITH(NOLOCK) WHERE [Item_Num]=@P1 AND [SeqNum]=@P2";
                        cmd.Parameters.AddWithValue("@P1", F1);
                        cmd.Parameters.AddWithValue("@P2", F2);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 29:
                        cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[PurOrder] WITH(NOLOCK) WHERE [PoNum]=@P1 AND [PoLine]=@P2";
                        cmd.Parameters.AddWithValue("@P1", F1);
                        cmd.Parameters.AddWithValue("@P2", F2);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 39:
                        // Both the stored Telephone1 and the supplied F2 pass through
                        // dbo.DeformatPhoneNumber, so the two sides are compared in the same form.
                        cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[Customer] WITH(NOLOCK) WHERE [Cust_Name]=@P1 AND dbo.DeformatPhoneNumber([Telephone1])=dbo.DeformatPhoneNumber(@P2)";
                        cmd.Parameters.AddWithValue("@P1", F1);
                        cmd.Parameters.AddWithValue("@P2", F2);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 51:
                    case 52:
                        // Code 51 reads WOLine and code 52 reads WOLineQ, each with three keys:
                        // F1, F2 and F3.
                        if (InFileCode == 51)
                        {
                            cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[WOLine] WITH(NOLOCK) WHERE [Inv_Num]=@P2 AND [Line_Num]=@P3 AND [WoLineNum]=@P4";
                        }
                        else
                        {
                            cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[WOLineQ] WITH(NOLOCK) WHERE [Inv_Num]=@P2 AND [Line_Num]=@P3 AND [WoLineNum]=@P4";
                        }
                        cmd.Parameters.AddWithValue("@P2", F1);
                        cmd.Parameters.AddWithValue("@P3", F2);
                        cmd.Parameters.AddWithValue("@P4", F3);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 60:
                        cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[Manufacturer] WITH(NOLOCK) WHERE [Manufacturer]=@P1";
                        cmd.Parameters.AddWithValue("@P1", F1);
                        nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        break;
                    case 61:
                    case 62:
                    case 74:
                    case 75:
                        // Code 75 reads JeDtlWin with three keys. Codes 61, 62 and 74 all read
                        // JeHdrWin with two keys.
                        if (InFileCode == 75)
                        {
                            cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[JeDtlWin] WITH(NOLOCK) WHERE [EstNum]=@P1 AND [SubNum]=@P2 AND [LineNum]=@P3";
                            cmd.Parameters.AddWithValue("@P1", F1);
                            cmd.Parameters.AddWithValue("@P2", F2);
                            cmd.Parameters.AddWithValue("@P3", F3);
                            nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        }
                        else
                        {
                            cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[JeHdrWin] WITH(NOLOCK) WHERE [EstNum]=@P1 AND [SubNum]=@P2";
                            cmd.Parameters.AddWithValue("@P1", F1);
                            cmd.Parameters.AddWithValue("@P2", F2);
                            nRecordRef = SqlHelper.ExecuteScalar<int>(cmd);
                        }
                        break;
                }
            }
            return nRecordRef;
        }
        /// <summary>
        /// Returns true if the list to check has any elements and at least one of the passed in source matches a value of the list elements
        /// Returns false if list to check is empty or if the source doesn't match any of the passed in list value
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="inSource"></param>
        /// <param name="inListToCheck"></param>
        /// <returns></returns>
        public static bool Inlist(this object inSource, params object[] inListToCheck)
        {
            bool bReturn = false;
            if (inListToCheck.Length > 0)
            {
                bool bIsString = inListToCheck[0] is string ? true : false;
                foreach (object item in inListToCheck)
                {
                    if (bIsString)
                    {
                        if (!(inSource == null || inSource is string) || !(item == null || item is string) || !string.Equals(((string)inSource), ((string)item), StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        else
                        {
                            bReturn = true;
                            break;
                        }

                    }
                    else
                    {
                        if ((item == null && inSource == null) || (item != null && item.Equals(inSource)))
                        {
                            bReturn = true;
                            break;
                        }
                    }
                }
            }
            return bReturn;
        }
    }

    public delegate void ShowWaitDelegate(BackgroundWorker workerThread, string msg);
    public delegate void UpdatePercentDelegate(int percent);
}
