/*
 * Mutable pair of a price-list sequence number and a color sequence number; RangeEdit builds these
 * with color 0 to ask for refreshed find rows.
 */
namespace Zenlavo.BusinessLogic.Products
{
    public class ProductSequenceNumber
    {
        private int _priceListSeqNum;
        private int _colorSeqNum;

        private ProductSequenceNumber()
        {
            this._priceListSeqNum = 0;
            this._colorSeqNum = 0;
        }

        public ProductSequenceNumber(int priceListSeqNum, int colorSeqNum)
            : this()
        {
            this._priceListSeqNum = priceListSeqNum;
            this._colorSeqNum = colorSeqNum;
        }

        public int PriceListSeqNum
        {
            get { return _priceListSeqNum; }
            set { _priceListSeqNum = value; }
        }
        public int ColorSeqNum
        {
            get { return _colorSeqNum; }
            set { _colorSeqNum = value; }
        }


        /// <summary>
        /// Static factory that does the same as the public constructor; both values are stored as
        /// given, with no checks.
        /// </summary>
        public static ProductSequenceNumber Add(int priceListSeqNum, int colorSeqNum)
        {
            return new ProductSequenceNumber(priceListSeqNum, colorSeqNum);
        }
    }
}
