/*
 * Reports the outcome of saving one order line. It takes the line's identity and total from a
 * LegacyOrderLine, and the saved flag, the message and the action flag from an
 * OperationResponseList.
 */
#region

using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Flags;

#endregion

namespace Zenlavo.JsonModel.Legacy {
	[
		SuppressMessage("ReSharper", "ClassNeverInstantiated.Global"),
		SuppressMessage("ReSharper", "UnusedMember.Global"),
		JsonObject
	]
	public class LegacyLineSaveResponse {
		[JsonConstructor]
		private LegacyLineSaveResponse() {
			SeqNum = 0;
			LineNumber = 0;
			Saved = false;
			LineTotal = 0;
			ActionFlag = ActionFlag.None;
			Message = "";
		}

		/// <summary>
		/// With a null order line, SeqNum, LineNumber, LineTotal and ActionFlag keep their zero or
		/// None defaults. Saved and Message are still taken from the operation list.
		/// </summary>
		internal LegacyLineSaveResponse([NotNull] OperationResponseList opList, [NotNull] OperationResponse mor, LegacyOrderLine legacyOrderLine): this() {
			if (legacyOrderLine != null) {
				SeqNum = legacyOrderLine.SeqNum;
				LineNumber = legacyOrderLine.LineNumber;
				LineTotal = legacyOrderLine.LineTotal;
				ActionFlag = opList.Operation.ToLegacyActionFlag();
			}
			// Saved is simply the inverse of the list's error state.
			Saved = !opList.IsError;
			Message = opList.AllMessages.Trim();
		}

		[JsonProperty]
		public int SeqNum { get; internal set; }

		[JsonProperty]
		public int LineNumber { get; internal set; }

		[JsonProperty]
		public bool Saved { get; internal set; }

		[JsonProperty]
		public double LineTotal { get; internal set; }

		/// <summary>
		/// The enum converter is given ActionFlag.None as its fallback value.
		/// </summary>
		[JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), ActionFlag.None)]
		public ActionFlag ActionFlag { get; internal set; }

		[JsonProperty]
		public string Message { get; internal set; }
	}
}
