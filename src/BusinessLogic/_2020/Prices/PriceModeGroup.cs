/*
 * Holds one PriceTypeGroup for each of the modes fixed, sum and percent, and routes both adds and
 * lookups by mode without regard to case.
 */
namespace Zenlavo.BusinessLogic._2020.Prices
{
    public class PriceModeGroup
    {
        #region Constructors

        public PriceModeGroup()
        {
            Fixed = new PriceTypeGroup();
            Sum = new PriceTypeGroup();
            Percent = new PriceTypeGroup();
        }

        #endregion

        #region Methods

        /// <summary>
        /// A price whose Mode, once lowercased, matches none of the three modes is ignored; a null
        /// Mode throws.
        /// </summary>
        public void Add(BusinessLogic._2020.Price price)
        {
            switch (price.Mode.ToLower())
            {
                case "fixed": Fixed.Add(price); break;
                case "sum": Sum.Add(price); break;
                case "percent": Percent.Add(price); break;
            }
        }

        /// <summary>
        /// "Sum", "SUM" and "sum" all reach the Sum group, and any other mode returns null.
        /// </summary>
        public BusinessLogic._2020.Price GetPrice(string mode, string type)
        {
            BusinessLogic._2020.Price price = null;

            switch (mode.ToLower())
            {
                case "fixed": price = Fixed.GetPrice(type); break;
                case "sum": price = Sum.GetPrice(type); break;
                case "percent": price = Percent.GetPrice(type); break;
            }

            return (price);
        }

        #endregion

        #region Properties

        public PriceTypeGroup Fixed { get; set; }
        public PriceTypeGroup Sum { get; set; }
        public PriceTypeGroup Percent { get; set; }

        #endregion
    }
}
