/*
 * Turns a results XML reply into a success flag, a message and, for full replies, a control
 * number, document number and UID. Every constructor chains to the parameterless one, so an
 * instance counts as an error until parsing shows otherwise. The three full-reply fields are read
 * in separate try blocks that log and reset only their own value. IsResult and Message are
 * required: a missing node for either ends in the outer catch, which sets the error flag and uses
 * the exception text as the message.
 */
using System;
using Newtonsoft.Json;
using NLog;
using System.Xml.XPath;
using Zenlavo.Utility;

namespace Zenlavo.Core.Api.Response
{
	[JsonObject(MemberSerialization.OptOut)]
	public class AbstractResponse
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(AbstractResponse).FullName);

		protected int _xmlControlNumber;
		protected String _zenlavoDocumentNumber;
		protected int _uid;
		protected Boolean _isError;
		protected String _message;

		[JsonConstructor]
		protected AbstractResponse()
		{
			// The defaults describe a failed response: no control number, an empty document
			// number, a UID of -1 and IsError true.
			_xmlControlNumber = 0;
			_zenlavoDocumentNumber = "";
			_uid = -1;
			_message = "";
			_isError = true;
		}

		internal AbstractResponse(String responseXml, Boolean isFullResponse)
			: this()
		{
			if (responseXml != null && responseXml.Length > 0)
            {
                try
                {
                    XPathNavigator xml = XmlHelper.CreateXPathNavigator(responseXml);
                    if (xml != null)
                    {
                        if (isFullResponse)
                        {
                            try
                            {
                                // SelectSingleNode returns null for a missing node, so the
                                // dereference throws and the catch puts back the default. A value
                                // that is not an integer throws the same way.
                                _xmlControlNumber = xml.SelectSingleNode("/Results/Result/XML_Control_Number").ValueAsInt;
                            }
                            catch (Exception e)
                            {
                                LOG.Error(e);
                                _xmlControlNumber = 0;
                            }

                            try
                            {
                                _zenlavoDocumentNumber = xml.SelectSingleNode("/Results/Result/ZENLAVO_Document_Number").Value;
                            }
                            catch (Exception e)
                            {
                                LOG.Error(e);
                                _zenlavoDocumentNumber = "";
                            }
                            
                            try
                            {
                                _uid = xml.SelectSingleNode("/Results/Result/UID").ValueAsInt;
                            }
                            catch (Exception e)
                            {
                                LOG.Error(e);
                                _uid = -1;
                            }
                        }

                        // IsResult is read as an integer and inverted: 1 gives IsError false and 0
                        // gives true. A missing node throws and falls to the outer catch.
                        _isError = !Convert.ToBoolean(xml.SelectSingleNode("/Results/Result/IsResult").ValueAsInt);
                        _message = xml.SelectSingleNode("/Results/Result/Message").Value;
                    }
                    else
                    {
                        LOG.Error("XPathNavigator was null");
                        _isError = true;
                        _message = "Error loading resonse xml";
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
                    _isError = true;
                    _message = e.Message;
                }
			}
			else
			{
                LOG.Error("Empty xml respone");
				_isError = true;
                _message = "Empty xml respone";
			}
        }

		/// <summary>
		/// Builds an error response with no XML. IsError stays true from the parameterless
		/// constructor, and only the message is replaced.
		/// </summary>
		public AbstractResponse(String errorMessage)
			: this()
		{
			_message = errorMessage;
		}

		public AbstractResponse(Exception e)
			: this()
		{
			_message = e.Message;
		}

		[JsonIgnore]
		[System.Web.Script.Serialization.ScriptIgnore]
		public int XmlControlNumber
		{
			get { return _xmlControlNumber; }
		}

		[JsonIgnore]
		[System.Web.Script.Serialization.ScriptIgnore]
		public String ZenlavoDocumentNumber
		{
			get { return _zenlavoDocumentNumber; }
		}

		[JsonIgnore]
		[System.Web.Script.Serialization.ScriptIgnore]
		public int UID
		{
			get { return _uid; }
		}

		[JsonIgnore]
		[System.Web.Script.Serialization.ScriptIgnore]
		public Boolean IsError
		{
			get { return _isError; }
			set { _isError = value; }
		}

		[JsonIgnore]
		[System.Web.Script.Serialization.ScriptIgnore]
		public String Message
		{
			get { return _message; }
			internal set { _message = value; }
		}

		/// <summary>
		/// Joins the flag and the message, for example "False OK" for a successful reply whose
		/// message is OK.
		/// </summary>
		public override string ToString()
		{
			return _isError + " " + _message;
		}
	}
}
