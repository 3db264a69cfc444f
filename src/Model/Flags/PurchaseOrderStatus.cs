/*
 * PO states 1 to 12 with Unkown as 0; several pair a plain state with an EC variant one higher, as
 * Open 5 and OpenEC 6.
 */
namespace Zenlavo.Model.Flags
{
	public enum PurchaseOrderStatus
	{
		Unkown = 0, ToBeOrdered = 1, SentEC = 2, SentRecEC = 3, RejectedEC = 4, Open = 5, OpenEC = 6, BackOrdered = 7,
		BackOrderedEC = 8, Satisfied = 9, SatisfiedEC = 10, Canceled = 11, CanceledEC = 12
	}
}
