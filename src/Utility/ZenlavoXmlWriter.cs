using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Zenlavo.Utility
{
    /// <summary>
    /// Builds an XML document in memory; GetXmlString gives the text written so far.
    /// </summary>
    public class ZenlavoXmlWriter : IDisposable
    {
        private readonly StringWriter _text = new Utf8StringWriter();
        private readonly XmlWriter _writer;

        /// <param name="omitXmlDeclaration">Leave out the &lt;?xml ...?&gt; declaration.</param>
        /// <param name="indent">Put each element on its own indented line.</param>
        public ZenlavoXmlWriter(bool omitXmlDeclaration, bool indent = false)
        {
            _writer = XmlWriter.Create(_text, new XmlWriterSettings { OmitXmlDeclaration = omitXmlDeclaration, Indent = indent });
        }

        public void WriteStartElement(string localName)
        {
            _writer.WriteStartElement(localName);
        }

        public void WriteEndElement()
        {
            _writer.WriteEndElement();
        }

        public void WriteElementString(string localName, string value)
        {
            _writer.WriteElementString(localName, value);
        }

        public void WriteAttributeString(string localName, string value)
        {
            _writer.WriteAttributeString(localName, value);
        }

        public string GetXmlString()
        {
            _writer.Flush();
            return _text.ToString();
        }

        public void Dispose()
        {
            _writer.Dispose();
            _text.Dispose();
        }

        /// <summary>
        /// The declaration names UTF-8, the encoding the text is saved in.
        /// </summary>
        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding { get { return Encoding.UTF8; } }
        }
    }
}
