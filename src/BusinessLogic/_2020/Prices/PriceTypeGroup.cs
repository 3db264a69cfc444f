/*
 * Keeps at most one price for each of the types retail, list and cost, matching the type without
 * regard to case.
 */
namespace Zenlavo.BusinessLogic._2020.Prices
{
    public class PriceTypeGroup
    {
        #region Constructors

        public PriceTypeGroup()
        {
            Retail = null;
            List = null;
            Cost = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each assignment replaces any price already stored for that type, so the last price added
        /// wins. Other types are ignored, and a null Type throws.
        /// </summary>
        public void Add(BusinessLogic._2020.Price price)
        {
            switch (price.Type.ToLower())
            {
                case "retail": Retail = price; break;
                case "list": List = price; break;
                case "cost": Cost = price; break;
            }
        }

        /// <summary>
        /// An unrecognized type returns null, and so does a recognized type that has nothing
        /// stored.
        /// </summary>
        public BusinessLogic._2020.Price GetPrice(string type)
        {
            BusinessLogic._2020.Price price = null;

            switch (type.ToLower())
            {
                case "retail": price = Retail; break;
                case "list": price = List; break;
                case "cost": price = Cost; break;
            }

            return (price);
        }

        #endregion

        #region Properties

        public BusinessLogic._2020.Price Retail { get; set; }
        public BusinessLogic._2020.Price List { get; set; }
        public BusinessLogic._2020.Price Cost { get; set; }

        #endregion
    }
}
