using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using System;

namespace Zenlavo.Model.Flags
{
	/// <summary>
	/// Newtonsoft passes Unknown to the converter's constructor. Unknown is 9 while the default
	/// value is None (0), so these are different states.
	/// </summary>
	[JsonConverter(typeof(ZenlavoEnumConverter), OrderLineStatus.Unknown)]
	public enum OrderLineStatus
	{
		None = 0,
		// Status P's other name; declared before GeneratePurchaseOrder so that ToString keeps that one.
		PurchaseOrderNotEntered = 1,
		GeneratePurchaseOrder = 1,
		OnOrder = 2,
		Cut = 3,
		Reserved = 4,
		Staged = 5,
		Delivered = 6,
		JobCosted = 7,
		Billing = 8,
		/// <summary>
		/// Any new status must come after this value, or it must get an explicit number that does
		/// not shift Unknown.
		/// </summary>
		Unknown = 9,
	}
}
