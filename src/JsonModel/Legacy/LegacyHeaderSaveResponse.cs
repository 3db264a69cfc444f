/*
 * Reports whether an order header save failed, with its message, and serializes that message under
 * two property names.
 */
#region

using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Zenlavo.Model;

#endregion

namespace Zenlavo.JsonModel.Legacy {
	[
		SuppressMessage("ReSharper", "ClassNeverInstantiated.Global"),
		SuppressMessage("ReSharper", "UnusedMember.Global"),
		JsonObject
	]
	public class LegacyHeaderSaveResponse {
		[JsonConstructor]
		private LegacyHeaderSaveResponse() {
			// Defaults to an error, so JSON with no Error field reads as a failed save.
			Error = true;
			Message = "default constructor";
		}

		/// <summary>
		/// The message is trimmed, so a null string here throws before the object is returned.
		/// </summary>
		internal LegacyHeaderSaveResponse(bool isError, [NotNull] string messages) : this() {
			Error = isError;
			Message = messages.Trim();
		}

		[JsonProperty]
		public bool Error { get; internal set; }

		[JsonProperty]
		public string Message { get; internal set; }

		/// <summary>
		/// This reads and writes Message, so both JSON properties carry the same text.
		/// </summary>
		[JsonProperty]
		public string OrderSaveMessage {
			get { return Message; }
			private set { Message = value; }
		}
	}
}
