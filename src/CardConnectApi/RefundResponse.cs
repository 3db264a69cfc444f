/*
 * Holds the gateway's reply to a refund request, filled from JSON, and judges success from its
 * processor, code and status fields.
 */
using Newtonsoft.Json;
using System;

namespace Zenlavo.CardConnectApi
{
	[JsonObject(MemberSerialization.OptIn)]
	public class RefundResponse
	{
		[JsonProperty]
		public string merchid { get; private set; }
		[JsonProperty]
		public string amount { get; private set; }
		[JsonProperty]
		public string retref { get; private set; }
		[JsonProperty]
		public string orderId { get; private set; }
		[JsonProperty]
		public string respcode { get; private set; }
		[JsonProperty]
		public string respproc { get; private set; }
		[JsonProperty]
		public string respstat { get; private set; }
		[JsonProperty]
		public string resptext { get; private set; }

		/// <summary>
		/// True only when respproc is not "PPC", respcode begins with "00" and respstat is not "C".
		/// With the constructor's empty-string defaults it is false.
		/// </summary>
		public bool IsSuccess
		{
			get
			{
				bool isSuccess = false;

				// Checking only the first 2 digits. Some error responses would give 00003
				if (respproc.Equals("PPC") == false
					&& respcode.StartsWith("00")
					&& respstat.Equals("C") == false)
				{
					isSuccess = true;
				}

				return isSuccess;
			}
		}

		// Constructor that takes no arguments.
		[JsonConstructor]
		public RefundResponse()
		{
			merchid = "";
			amount = "";
			retref = "";
			orderId = "";
			respcode = "";
			respproc = "";
			respstat = "";
			resptext = "";
		}
	}
}
