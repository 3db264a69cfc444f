/*
 * Holds the gateway's reply to a void request, filled from JSON, and decides success from its
 * response fields.
 */
using Newtonsoft.Json;
using System;

namespace Zenlavo.CardConnectApi
{
	[JsonObject(MemberSerialization.OptIn)]
	public class VoidResponse
	{
		[JsonProperty]
		public string merchid { get; private set; }
		[JsonProperty]
		public string orderId { get; private set; }
		[JsonProperty]
		public string amount { get; private set; }
		[JsonProperty]
		public string currency { get; private set; }
		[JsonProperty]
		public string retref { get; private set; }
		[JsonProperty]
		public string authcode { get; private set; }
		[JsonProperty]
		public string respcode { get; private set; }
		[JsonProperty]
		public string respproc { get; private set; }
		[JsonProperty]
		public string respstat { get; private set; }
		[JsonProperty]
		public string resptext { get; private set; }

		/// <summary>
		/// Applies the same processor, code and status test as RefundResponse, but an authcode of
		/// "REVERS" is enough on its own. For example, respcode "05" with authcode "REVERS" still
		/// returns true.
		/// </summary>
		public bool IsSuccess
		{
			get
			{
				bool isSuccess = false;

				if ((respproc.Equals("PPC") == false
					&& respcode.StartsWith("00")
					&& respstat.Equals("C") == false)
					|| authcode.Equals("REVERS"))
				{
					isSuccess = true;
				}

				return isSuccess;
			}
		}

		// Constructor that takes no arguments.
		[JsonConstructor]
		public VoidResponse()
		{
			merchid = "";
			orderId = "";
			amount = "";
			currency = "";
			retref = "";
			authcode = "";
			respcode = "";
			respproc = "";
			respstat = "";
			resptext = "";
		}
	}
}
