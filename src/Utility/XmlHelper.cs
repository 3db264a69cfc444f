/*
 * Loads XML from strings, files or nodes into XmlDocument, reads typed node and attribute values
 * through Utilities.ConvertType, and writes indented XML back out. A second group does the same
 * kind of reads over a read-only XPathNavigator. Failures are logged and turned into null, "" or
 * the caller's default instead of being thrown. PrettyPrint reparses a node into its own document
 * and writes it through StringWriterWithEncoding, so the XML declaration names the encoding that
 * was chosen.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace Zenlavo.Utility
{
    public static class XmlHelper
    {
        #region Private
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(XmlHelper).FullName);
        #endregion

        #region XmlDocument
        public static XmlDocument LoadFromXml(string xml)
        {
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while parsing.
                // Malformed or null input is logged and returns null.
                doc.XmlResolver = null;
                doc.LoadXml(xml);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "LoadFromXml");
                doc = null;
            }
            return doc;
        }

        public static XmlDocument LoadFromFile(string fileName)
        {
            XmlDocument doc = null;
            try
            {
                // FileShare.ReadWrite lets this read a file that another handle still has open for
                // writing. StreamReader picks the encoding from a byte-order mark and otherwise
                // uses UTF-8; LoadFromXml then parses the text and logs its own failures.
                using (var fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(fs))
                {
                    doc = LoadFromXml(reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "LoadFromFile");
                doc = null;
            }
            return doc;
        }

        /// <summary>
        /// Reparses OuterXml into a standalone document, so changes to the copy leave the source
        /// node untouched. A null node throws inside the try and returns null; the log entry reads
        /// "LoadFromXml".
        /// </summary>
        public static XmlDocument LoadFromXmlNode(XmlNode xmlNode)
        {
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlNode.OuterXml);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "LoadFromXml");
                doc = null;
            }
            return doc;
        }

        /// <summary>
        /// parentNode[name] is the first child element with that name. A missing child returns the
        /// default and logs at Info level. A present child has its text converted, and a failed
        /// conversion also gives the default.
        /// </summary>
        public static T ReadNodeValue<T>(XmlNode parentNode, string name, T defaultValue)
        {
            T val = defaultValue;
            try
            {
                XmlNode node = parentNode[name];
                if (node != null)
                {
                    val = Utilities.ConvertType<T>(node.InnerText, defaultValue);
                }
                else
                {
                    LOG.Info("T ReadNodeValue<T> return default value");
                    val = defaultValue;
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "T ReadNodeValue<T>");
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// Returns the child element's text, or "" when the child is missing or anything throws.
        /// </summary>
        public static string ReadNodeValue(XmlNode parentNode, string name)
        {
            string val = "";
            try
            {
                XmlNode node = parentNode[name];
                if (node != null)
                {
                    val = node.InnerText;
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "ReadNodeValue");
                val = "";
            }
            return val;
        }

        /// <summary>
        /// A null node returns the default, and so does a missing attribute, without logging. A
        /// node that has no attribute collection makes the lookup throw; that is caught, logged and
        /// gives the default.
        /// </summary>
        public static T ReadAttributeValue<T>(XmlNode node, string name, T defaultValue)
        {
            T val = defaultValue;
            try
            {
                if (node != null)
                {
                    XmlAttribute attribute = node.Attributes[name];
                    if (attribute != null)
                    {
                        val = Utilities.ConvertType<T>(attribute.Value, defaultValue);
                    }
                }
                else
                {
                    LOG.Info("T ReadAttributeValue<T> return default value");
                    val = defaultValue;
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "T ReadAttributeValue<T>");
                val = defaultValue;
            }
            return val;
        }

        public static bool WriteToFile(XmlDocument xmlDoc, string fileName)
        {
            bool bSuccess = false;
            try
            {
                // Calls the PrettyPrint(XmlNode) overload, so the saved document is a reparsed
                // copy. File.WriteAllText overwrites the target as UTF-8 without a byte-order
                // mark. Any failure returns false.
                File.WriteAllText(fileName, XmlHelper.PrettyPrint(xmlDoc));
                bSuccess = true;
            }
            catch (Exception)
            {
                bSuccess = false;
            }
            return bSuccess;
        }

        public static string PrettyPrint(XmlNode node)
        {
            // If LoadFromXmlNode returns null, the two-argument overload returns "".
            return PrettyPrint(LoadFromXmlNode(node), Encoding.UTF8);
        }

        /// <summary>
        /// A plain StringWriter reports UTF-16, and XmlWriter writes the writer's encoding into the
        /// declaration. Overriding Encoding makes the declaration name the encoding that was passed
        /// in.
        /// </summary>
        public class StringWriterWithEncoding : StringWriter
        {
            private readonly Encoding _encoding;
            public StringWriterWithEncoding(StringBuilder sb, Encoding encoding)
                : base(sb)
            {
                _encoding = encoding;
            }
            public override Encoding Encoding { get { return _encoding; } }
        }

        /// <summary>
        /// Returns a pretty printed xml structure from the passed in xmldoc using the passed in encoding
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string PrettyPrint(XmlDocument doc, Encoding encoding)
        {
            var formattedXml = new StringBuilder();
            var strWriter = new StringWriterWithEncoding(formattedXml, encoding);
            try
            {
                if (doc != null)
                {
                    var xmlSettings =
                        new XmlWriterSettings
                        {
                            Indent = true,
                            Encoding = encoding,
                            IndentChars = "  ",
                            NewLineChars = "\r\n",
                            NewLineHandling = NewLineHandling.Replace
                        };
                    using (var xmlWriter = XmlWriter.Create(strWriter, xmlSettings))
                    {
                        doc.Save(xmlWriter);
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex, "PrettyPrint");
            }
            return formattedXml.ToString();
        }
        #endregion

        #region XPATH NAVIGATOR
        /// <summary>
        /// XPathDocument is read-only. Null or malformed XML is logged and returns null.
        /// </summary>
        public static XPathNavigator CreateXPathNavigator(string xml)
        {
            try
            {
                StringReader sr = new StringReader(xml);
                XPathDocument myXPathDoc = new XPathDocument(sr);
                return myXPathDoc.CreateNavigator();
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "xml: {0}", xml!=null ? xml : "null xml");
                return null;
            }
        }

        /// <summary>
        /// A null navigator or an XPath with no match returns null; an invalid XPath is logged and
        /// also returns null.
        /// </summary>
        public static XPathNavigator GetNavigatorNode(XPathNavigator navigation, string xpath)
        {
            try
            {
                if (navigation != null)
                {
                    return navigation.SelectSingleNode(xpath);
                }
                return null;
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "xpath: {0}", xpath!=null ? xpath : "null xpath");
                return null;
            }
        }

        /// <summary>
        /// name is an XPath relative to the navigator. When nothing matches, SelectSingleNode
        /// returns null, reading its Value throws, and the catch logs and returns the default.
        /// </summary>
        public static T ReadNodeValue<T>(XPathNavigator navigation, string name, T defaultValue)
        {
            T val = defaultValue;
            try
            {
                if (navigation != null)
                {
                    val = Utilities.ConvertType<T>(navigation.SelectSingleNode(name).Value, defaultValue);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                val = defaultValue;
            }
            return val;
        }

        public static T ReadNodeAttributeValue<T>(XPathNavigator navigation, string name, T defaultValue)
        {
            T val = defaultValue;
            try
            {
                if (navigation != null)
                {
                    // GetAttribute returns "" for a missing attribute, and that text goes to
                    // ConvertType. A string target therefore gets "", a number gets defaultValue,
                    // and a bool gets false whatever defaultValue is.
                    val = Utilities.ConvertType<T>(navigation.GetAttribute(name, ""), defaultValue);
                }
                else
                {
                    LOG.Info("T ReadNodeAttributeValue<T> return default value");
                    val = defaultValue;
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                val = defaultValue;
            }
            return val;
        }
        #endregion
    }
}
