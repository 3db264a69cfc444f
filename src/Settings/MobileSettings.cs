/*
 * Loads a user's mobile-queue and cache settings from an XML file in the application directory
 * into read-only properties. Reset gives every property a starting value, and the constructor
 * calls it, so nothing is null before LoadConfigFile runs. If the XML file does not exist,
 * LoadConfigFile first builds it from values held in the base-class settings store, then blanks
 * those values so the XML becomes the only source. It then reads each add element through
 * GetSettingValue, splits a queue name out of the reply and cache access strings, and logs any
 * failure instead of throwing.
 */
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.IO;
using System.Xml;

namespace Zenlavo.Settings
{
    public class MobileSettings : AbstractSettings
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(MobileSettings).FullName);
        /// <summary>
        /// Serves as the Reset value and as the fallback when the XML file has no CloudApiUrl
        /// entry.
        /// </summary>
        private const string DEFAULT_CLOUD_API_URL = "https://cloudapi.example";

        public MobileSettings(string username)
            : base(username)
        {
            // Without this call, every property would stay null until LoadConfigFile succeeds.
            Reset();
        }

        public override void Reset()
        {
            User = "";
            StoreQueueAccess = "";
            StoreQueue = "";
            StoreReplyAccess = "";
            StoreReplyQueue = "";
            StoreCacheAccess = "";
            StoreCacheQueue = "";
            // A zero interval, matching the "00:00:00" fallback that LoadConfigFile uses.
            CacheUpdateTime = new TimeSpan();
            CloudApiUrl = DEFAULT_CLOUD_API_URL;
        }

        public string User { get; private set; }
        public string StoreQueueAccess { get; private set; }
        public string StoreQueue { get; private set; }
        public string StoreReplyAccess { get; private set; }
        public string StoreReplyQueue { get; private set; }
        public string StoreCacheAccess { get; private set; }
        public string StoreCacheQueue { get; private set; }
        public TimeSpan CacheUpdateTime { get; private set; }

        /// <summary>
        /// Base address of the cloud API that answers the requests sent on the store queue.
        /// </summary>
        public string CloudApiUrl { get; private set; }

        /// <summary>
        /// Loads the mobile settings from ZenlavoDataEndpointSettings.xml
        /// </summary>
        public void LoadConfigFile()
        {
            try
            {
                string configFile = Path.Combine(DbLogon.ZenlavoDir, "ZenlavoDataEndpointSettings.xml");
                XmlDocument configXml = null;
                XmlNode settingsNode = null;


                // Check for xml file - if it is missing, force the creation of it with default values
                if (!File.Exists(configFile))
                {
                    // Retrieve the values set in the old version of this file

                    string user = Get<string>(APP_SETTINGS, APPS, "User", "", false);
                    // The two false arguments go to the base-class Get; each key falls back to an
                    // empty string.
                    string storeQueueAccess = Get<string>(APP_SETTINGS, APPS, "StoreQueueAccess", "", false);
                    string storeQueue = Get<string>(APP_SETTINGS, APPS, "StoreQueue", "", false);
                    string storeReplyAccess = Get<string>(APP_SETTINGS, APPS, "StoreReplyAccess", "", false);
                    string storeCacheAccess = Get<string>("AppSettings", APPS, "StoreCacheAccess", "", false);
                    TimeSpan cacheUpdateTime;
                    // An unparsable stored value such as "abc" makes TryParse fail, so the
                    // interval becomes zero.
                    if (!TimeSpan.TryParse(Get<string>(APP_SETTINGS, APPS, "CacheUpdateTime", "00:00:00", false), out cacheUpdateTime))
                    {
                        cacheUpdateTime = new TimeSpan();
                    }

                    // Create a new config file
                    using (Zenlavo.Utility.ZenlavoXmlWriter xmlWriter = new Zenlavo.Utility.ZenlavoXmlWriter(false, true))
                    {
                        xmlWriter.WriteStartElement("settings");
                        WriteSettingXmlNode(xmlWriter, "User", user);
                        WriteSettingXmlNode(xmlWriter, "StoreQueue", storeQueue);
                        WriteSettingXmlNode(xmlWriter, "StoreQueueAccess", storeQueueAccess);
                        WriteSettingXmlNode(xmlWriter, "StoreReplyAccess", storeReplyAccess);
                        WriteSettingXmlNode(xmlWriter, "StoreCacheAccess", storeCacheAccess);
                        // The "c" format gives the invariant form, so 1 hour 30 minutes is written
                        // as "01:30:00", which reads back the same way later.
                        WriteSettingXmlNode(xmlWriter, "CacheUpdateTime", cacheUpdateTime.ToString("c"));
                        xmlWriter.WriteEndElement();

                        // save off the setting file
                        using (FileStream settingsFile = File.Create(configFile))
                        {
                            // File.Create truncates or creates the file, and the XML text is
                            // written as UTF-8 bytes.
                            byte[] text = System.Text.Encoding.UTF8.GetBytes(xmlWriter.GetXmlString());
                            settingsFile.Write(text, 0, text.Length);
                            settingsFile.Flush();
                        }
                    }

                    // after we have written the xml file, write over the ini file so next lanuch of application reads xml file.
                    if (File.Exists(configFile))
                    {
                        // Runs only if the file now exists, so the base-class values are blanked
                        // only after they have been copied into XML.
                        Set(APP_SETTINGS, APPS, "User", "", false);
                        Set(APP_SETTINGS, APPS, "StoreQueue", "", false);
                        Set(APP_SETTINGS, APPS, "StoreQueueAccess", "", false);
                        Set(APP_SETTINGS, APPS, "StoreReplyAccess", "", false);
                        Set(APP_SETTINGS, APPS, "StoreCacheAccess", "", false);
                        Set(APP_SETTINGS, APPS, "CacheUpdateTime", "", false);
                    }
                }

                // A null result is logged below, and the properties keep their Reset values.
                configXml = XmlHelper.LoadFromFile(configFile);

                if (configXml != null)
                {
                    settingsNode = configXml.SelectSingleNode("/settings");

                    if (settingsNode != null)
                    {
                        User = GetSettingValue(settingsNode, "User", "");
                        StoreQueueAccess = GetSettingValue(settingsNode, "StoreQueueAccess", "");
                        StoreQueue = GetSettingValue(settingsNode, "StoreQueue", "");
                        StoreReplyAccess = GetSettingValue(settingsNode, "StoreReplyAccess", "");
                        // Only the reply and cache access strings are split, and StoreQueueAccess
                        // is kept as read.
                        if (!String.IsNullOrWhiteSpace(StoreReplyAccess))
                        {
                            // The access string stored can contain the queue name. Grab it if it exists
                            string[] items = StoreReplyAccess.Split(new String[] { ";EntityPath=" }, StringSplitOptions.None);
                            // For "Endpoint=a;SharedAccessKey=k;EntityPath=replies", items is
                            // ["Endpoint=a;SharedAccessKey=k", "replies"], so the queue name
                            // becomes "replies". With no marker the length is 1, and with two
                            // markers it is 3; in both cases the queue keeps its earlier value.
                            // StoreReplyAccess still holds the whole string.
                            if (items.Length == 2)
                            {
                                StoreReplyQueue = items[1].Trim();
                            }
                        }
                        StoreCacheAccess = GetSettingValue(settingsNode, "StoreCacheAccess", "");
                        if (!String.IsNullOrWhiteSpace(StoreCacheAccess))
                        {
                            // The access string stored can contain the queue name. Grab it if it exists
                            string[] items = StoreCacheAccess.Split(new String[] { ";EntityPath=" }, StringSplitOptions.None);
                            if (items.Length == 2)
                            {
                                StoreCacheQueue = items[1].Trim();
                            }
                        }
                        CacheUpdateTime = Utilities.ConvertType(GetSettingValue(settingsNode, "CacheUpdateTime", "00:00:00"), new TimeSpan());
                        // The file created above has no CloudApiUrl entry, so the default is used
                        // unless the key is added to the file by hand.
                        CloudApiUrl = GetSettingValue(settingsNode, "CloudApiUrl", DEFAULT_CLOUD_API_URL);
                    }
                    else
                    {
                        LOG.Error("Did not find settings node in '{0}'.", configFile);
                    }
                }
                else
                {
                    LOG.Error("Failed to find xml config file '{0}'.", configFile);
                }
            }
            catch (Exception e)
            {
                // Properties assigned before the exception keep their new values, and the rest
                // keep their earlier ones.
                LOG.Error(e, "Could not read config information");
            }
        }

        /// <summary>
        /// Writes one &lt;add key="..." value="..."/&gt; child, which is the shape GetSettingValue
        /// searches for.
        /// </summary>
        private void WriteSettingXmlNode(ZenlavoXmlWriter xmlWriter, string key, string value)
        {
            xmlWriter.WriteStartElement("add");
            xmlWriter.WriteAttributeString("key", key);
            xmlWriter.WriteAttributeString("value", value);
            xmlWriter.WriteEndElement();
        }

        private string GetSettingValue(XmlNode settingsNode, string settingName, string defaultValue = "")
        {
            string response = defaultValue;
            try
            {
                if (settingsNode != null)
                {
                    // The XPath is relative, so it matches only direct add children of the
                    // settings node. The key is inserted between single quotes, so a name that
                    // contained a single quote would break the expression.
                    XmlNode node = settingsNode.SelectSingleNode($"add[@key='{settingName}']");
                    if (node != null)
                    {
                        // If the value attribute is missing, the indexer returns null and the
                        // exception below restores the default.
                        response = node.Attributes["value"].Value;
                    }
                }
            }
            catch (Exception)
            {
                response = defaultValue;
            }
            return response;
        }
    }
}
