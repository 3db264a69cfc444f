/*
 * Wraps either an item history or a roll history record so that receiving code can read one
 * quantity from either.
 */
using Zenlavo.Model.Common;

namespace Zenlavo.Model.BusinessLogic.Receiving
{
	public class HistoryWrapper
	{
		private HistoryWrapper()
		{
			ItemHistory = null;
			RollHistory = null;
		}

		internal HistoryWrapper(ItemHst itemHistory): this()
		{
			ItemHistory = itemHistory;
		}

		internal HistoryWrapper(RollHst rollHistory) : this()
		{
			RollHistory = rollHistory;
		}

		public double Quantity
		{
			// Uses the item's Qty when an item history was given, and otherwise the roll's
			// Amt_Used.
			get	{ return ItemHistory != null ? ItemHistory.Qty : RollHistory.Amt_Used; }
		}

		public ItemHst ItemHistory { get; private set; }
		public RollHst RollHistory { get; private set; }
	}
}
