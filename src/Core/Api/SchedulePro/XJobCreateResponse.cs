/*
 * Carries the outcome of creating a job: an error flag, a message and the created XJob. The
 * properties are serialized to JSON through Newtonsoft.Json attributes, and their private setters
 * let the deserializer fill them.
 */
using System.Data.SqlClient;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.Core.Api.SchedulePro {
	/// <summary>
	/// XJOBHDR
	/// </summary>
	[JsonObject]
	public class XJobCreateResponse {

		#region Members

		private bool _isError;
		private string _message;
		private XJob _xjob;

		#endregion

		[JsonConstructor]
		internal XJobCreateResponse() {

			// Starts in the error state, so an instance built or deserialized without an IsError
			// value reads as failed.
			_isError = true;
			_message = "";
			_xjob = null;

		}

		internal XJobCreateResponse(bool isError, string message, XJob xjob) : this() {

			_isError = isError;
			_message = message;
			_xjob = xjob;

		}

		#region Properties

		[JsonProperty]
		public bool IsError { get { return _isError; } private set { _isError = value; } }

		[JsonProperty]
		public string Message { get { return _message; } private set { _message = value; } }

		[JsonProperty]
		public XJob XJob { get { return _xjob; } private set { _xjob = value; } }

		#endregion

	}

}
