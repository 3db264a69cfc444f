using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.CardConnectApi
{
	/// <summary>
	/// Device operations https://developer.cardconnect.com/cardconnect-api#device-operations
	/// 
	/// These calls communicate directly with a CardConnect device to provide basic device
	/// information and application state(s).This applies only to CardConnect physical devices only!
	/// These do not apply to Tablet, JotForm and POS UI devices such as ThinkPad devices.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class TerminalDetailsResponse
	{
		/// <summary>
		/// Marked with a JsonProperty attribute so that under opt-in serialization this list is
		/// filled from JSON when deserializing.
		/// </summary>
		[JsonProperty]
		public List<TerminalDetails> TerminalDetails { get; private set; }

		/// <summary>
		/// Private, so instances come only from deserialization.
		/// </summary>
		[JsonConstructor]
		private TerminalDetailsResponse()
		{
			TerminalDetails = new List<TerminalDetails>();
		}
	}
}
