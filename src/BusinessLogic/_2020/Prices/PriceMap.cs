/*
 * Indexes a flat list of prices by level (1 to 4), then by mode (fixed, sum, percent), then by
 * type (retail, list, cost), so that a single price can be found from those three keys. PriceMap
 * holds one PriceModeGroup per level. Each of those holds one PriceTypeGroup per mode, and each
 * PriceTypeGroup keeps at most one price per type. A lookup returns null when nothing is stored
 * under its keys.
 */
namespace Zenlavo.BusinessLogic._2020.Prices
{
    using System.Collections.Generic;

    public class PriceMap
    {
        #region Constructors

        public PriceMap()
        {
            IsPriceQuantity = false;

            Level1 = new PriceModeGroup();
            Level2 = new PriceModeGroup();
            Level3 = new PriceModeGroup();
            Level4 = new PriceModeGroup();
        }

        /// <summary>
        /// Prices whose Level is not 1 to 4 are dropped, and a null list throws when the loop
        /// starts. When two prices share the same level, mode and type, the later one in the list
        /// replaces the earlier one.
        /// </summary>
        public PriceMap(List<BusinessLogic._2020.Price> prices, bool isPriceQuantity) : this()
        {
            IsPriceQuantity = isPriceQuantity;

            foreach (BusinessLogic._2020.Price item in prices)
            {
                switch (item.Level)
                {
                    case 1: Level1.Add(item); break;
                    case 2: Level2.Add(item); break;
                    case 3: Level3.Add(item); break;
                    case 4: Level4.Add(item); break;
                }
            }
        }

        #endregion

        #region Properties

        public bool IsPriceQuantity { get; private set; }

        public PriceModeGroup Level1 { get; private set; }
        public PriceModeGroup Level2 { get; private set; }
        public PriceModeGroup Level3 { get; private set; }
        public PriceModeGroup Level4 { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// A level outside 1 to 4 matches no case, so price stays null and null is returned.
        /// </summary>
        public BusinessLogic._2020.Price GetPrice(int level, string mode, string type)
        {
            BusinessLogic._2020.Price price = null;

            switch (level)
            {
                case 1: price = Level1.GetPrice(mode, type); break;
                case 2: price = Level2.GetPrice(mode, type); break;
                case 3: price = Level3.GetPrice(mode, type); break;
                case 4: price = Level4.GetPrice(mode, type); break;
            }

            return (price);
        }

        /// <summary>
        /// Searches level 1 first and moves to the next level only while nothing has been found.
        /// For example, if a fixed retail price exists only at levels 3 and 4, the level 3 price is
        /// returned.
        /// </summary>
        public BusinessLogic._2020.Price GetFirstPrice(string mode, string type)
        {
            BusinessLogic._2020.Price price = null;

            price = Level1.GetPrice(mode, type);
            if (price == null) price = Level2.GetPrice(mode, type);
            if (price == null) price = Level3.GetPrice(mode, type);
            if (price == null) price = Level4.GetPrice(mode, type);

            return (price);
        }

        #endregion
    }
}
