using Newtonsoft.Json;
using System;

namespace Zenlavo.CardConnectApi
{
	/// <summary>
	/// Without MemberSerialization.OptIn, public members are serialized unless ignored.
	/// </summary>
	public class TerminalDetails
	{
		/// <summary>
		/// Hardware serial number of the terminal, as it appears in the device report.
		/// </summary>
		[JsonProperty]
		public string Hsn { get; private set; }

		/// <summary>
		/// Names themselves can be anything.
		/// Pax Flex 615 = Slate
		/// Pax D230 514 = Dragon
		/// Pax D135 = Riki
		/// </summary>
		[JsonProperty]
		public string Name { get; private set; }

		[JsonProperty]
		public string MerchantId { get; private set; }

		[JsonProperty]
		public bool Connected { get; private set; }

		/// <summary>
		/// Tablet, PAX-615, PAX-514 
		/// </summary>
		[JsonProperty]
		public string DeviceType { get; private set; }

		/// <summary>
		/// FTS Prod, PROD, TEST
		/// </summary>
		[JsonProperty]
		public string Environment { get; private set; }

		/// <summary>
		/// Getter-only, so Json.NET fills the constructed instance rather than replacing it.
		/// </summary>
		[JsonProperty]
		public DeviceCapabilities DeviceCapabilities { get; }

		[JsonConstructor]
		public TerminalDetails()
		{
			// Empty defaults stand in for fields a device report leaves out.
			Hsn = "";
			Name = "";
			MerchantId = "";
			Connected = false;
			DeviceType = "";
			Environment = "";
			DeviceCapabilities = new DeviceCapabilities();
		}
	}
}
