/*
 * Carries the line total, unit price and included GST amount that BidProLineTotaler.Total returns;
 * the parameterless constructor zeroes all three.
 */
namespace Zenlavo.BusinessLogic.BidPro
{
	public class LineTotalInfo
	{

		public LineTotalInfo()
		{
			this.LineTotal = 0;
			this.Price = 0;
			this.GSTAmount = 0;
		}

		public LineTotalInfo(double lineTotal, double price, double gstAmount)
			: this()
		{
			this.LineTotal = lineTotal;
			this.Price = price;
			this.GSTAmount = gstAmount;
		}

		public double LineTotal { get; set; }
		public double Price { get; set; }
		public double GSTAmount { get; set; }
	}
}
