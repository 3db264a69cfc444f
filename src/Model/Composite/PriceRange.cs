/*
 * Turns one row of a price-list query into pricing inputs for a single product.
 * PriceCalculationParameters reads identity, costs, rounding settings and a change-measure flag by
 * fixed column ordinal, hands the thirteen formula and price pairs to ProductPriceLevel, and then
 * adds carton, pallet, truckload and container costs from TieredCost.GetActiveTieredCost for the
 * same price-list sequence number. The reader must already be positioned on a row, and every
 * ordinal used here and in ProductPriceLevel must match the column order of the query that
 * produced it.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Model.Common;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Text;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using NLog;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Pricing inputs for one price-list entry, built either empty through the parameterless
    /// constructor or from a reader row. The rounding fields are stored in whole units: dollars as
    /// whole dollars and cents as integer hundredths.
    /// </summary>
    public class PriceCalculationParameters
    {
        private RoundingFlag _round;
        private RoundToFlag _dollarRound;
        private int _dollarsRoundHigh;
        private int _dollarsRoundLow;
        private RoundToFlag _centRound;
        private int _centsRoundHigh;
        private int _centsRoundLow;
        private double _roll_Price;
        private double _cut_Price;
        private double _contract_Labor;
        private double _retail_Labor;
        private double _freight_Factor;
        private double _load;
        private double _loadPercent;
        private double _padCost;
        private double _specialRoll;
        private double _specialCut;
        private double _purRebate;
        private double _advRebate;
        private double _carton;
        private double _pallet;
        private double _truckload;
        private double _container;
        private int _pLSeqNum;
        private string _prCode;
        private int _changeMeasureProduct;
        /// <summary>
        /// The Round getter and setter read and write _round directly, as every backed property
        /// below does, so setting a property and reading its field always agree.
        /// </summary>
        public RoundingFlag Round { get => _round; set => _round = value; 
        }
        public RoundToFlag DollarRound { get => _dollarRound; set => _dollarRound = value; }
        public int DollarsRoundHigh { get => _dollarsRoundHigh; set => _dollarsRoundHigh = value; }
        public int DollarsRoundLow { get => _dollarsRoundLow; set => _dollarsRoundLow = value; }
        public RoundToFlag CentRound { get => _centRound; set => _centRound = value; }
        public int CentsRoundHigh { get => _centsRoundHigh; set => _centsRoundHigh = value; }
        public int CentsRoundLow { get => _centsRoundLow; set => _centsRoundLow = value; }
        public double RollCost { get => _roll_Price; set => _roll_Price = value; }
        public double CutCost { get => _cut_Price; set => _cut_Price = value; }
        public double ContractLabor { get => _contract_Labor; set => _contract_Labor = value; }
        public double RetailLabor { get => _retail_Labor; set => _retail_Labor = value; }
        public double FreightFactor { get => _freight_Factor; set => _freight_Factor = value; }
        public double Load { get => _load; set => _load = value; }
        public double LoadPercent { get => _loadPercent; set => _loadPercent = value; }
        public double PadCost { get => _padCost; set => _padCost = value; }
        public double SpecialRoll { get => _specialRoll; set => _specialRoll = value; }
        public double SpecialCut { get => _specialCut; set => _specialCut = value; }
        public double PurRebate { get => _purRebate; set => _purRebate = value; }
        public double AdvRebate { get => _advRebate; set => _advRebate = value; }
        public double Carton { get => _carton; set => _carton = value; }
        public double Pallet { get => _pallet; set => _pallet = value; }
        public double Truckload { get => _truckload; set => _truckload = value; }
        public double Container { get => _container; set => _container = value; }
        /// <summary>
        /// Keyed by price level; the parameterless constructor leaves this null, while the reader
        /// constructor fills all thirteen levels.
        /// </summary>
        public Dictionary<PriceType, ProductPriceLevel> Prices { get; set; }
        public int PriceListSeqNum { get => _pLSeqNum; set => _pLSeqNum = value; }
        public string ProductCode { get => _prCode; set => _prCode = value; }
        /// <summary>
        /// Set once from the product code when reading a row and kept even if ProductCode changes
        /// later, unlike InventoryType below, which is worked out from the current code on every
        /// read.
        /// </summary>
        public InventoryType ProductType { get; set; }
        public int ChangeMeasureProduct { get => _changeMeasureProduct; set => _changeMeasureProduct = value; }
        public InventoryType InventoryType { get => ProdCode.InvType(_prCode); }
        /// <summary>
        /// Leaves every number at zero, every flag at its default value and Prices and ProductCode
        /// null, for callers that fill the properties themselves.
        /// </summary>
        public PriceCalculationParameters()
        {
        }
        /// <summary>
        /// Reads ordinals 0 and 1, 15 to 26, 40 to 42, 45, 46 and 50 itself, and ordinals 2 to 14
        /// and 27 to 39 through ProductPriceLevel. The typed getters throw on a NULL column or on a
        /// column of another type, so the query must supply non-null values of the expected types.
        /// </summary>
        public PriceCalculationParameters(SqlDataReader r)
        {
            this.PriceListSeqNum = r.GetInt32(0);
            this.ProductCode = r.GetString(1);
            this.ProductType = Zenlavo.Model.Common.ProdCode.InvType(this.ProductCode);
            // Ordinals 2 to 14 hold the formulas and 27 to 39 hold the matching prices.
            this.Prices = ProductPriceLevel.GetDictionaryFromReader(r);
            // Ordinals 15 to 26 map one to one, in order, onto the cost, labor, freight, load,
            // pad, special and rebate values.
            this.RollCost = r.GetDouble(15);
            this.CutCost = r.GetDouble(16);
            this.ContractLabor = r.GetDouble(17);
            this.RetailLabor = r.GetDouble(18);
            this.FreightFactor = r.GetDouble(19);
            this.Load = r.GetDouble(20);
            this.LoadPercent = r.GetDouble(21);
            this.PadCost = r.GetDouble(22);
            this.SpecialRoll = r.GetDouble(23);
            this.SpecialCut = r.GetDouble(24);
            this.PurRebate = r.GetDouble(25);
            this.AdvRebate = r.GetDouble(26);
            // Ordinal 40 is a string converted by RoundingHelper, while 41 and 42 are bytes
            // converted by RoundToHelper; cents come before dollars in the column order.
            this.Round = RoundingHelper.Get(r.GetString(40));
            this.CentRound = RoundToHelper.Get(r.GetByte(41));
            this.DollarRound = RoundToHelper.Get(r.GetByte(42));
            // Dollar round limits are not read from the row and always start at zero.
            this.DollarsRoundHigh = 0;
            this.DollarsRoundLow = 0;
            // The double goes through decimal before the multiply so that the cast to int does not
            // cut off a value that binary floating point holds slightly low; for 0.29, double
            // arithmetic gives 28.999999999999996 and truncates to 28, while (decimal)0.29 * 100
            // gives 29.
            this.CentsRoundHigh = (int)((decimal)r.GetDouble(45) * 100);
            this.CentsRoundLow = (int)((decimal)r.GetDouble(46) * 100);
            this.ChangeMeasureProduct = r.GetByte(50);
            // Makes a separate lookup keyed by this row's price-list sequence number, so building
            // one object per row costs one extra call per row.
            var Pkg = TieredCost.GetActiveTieredCost(this.PriceListSeqNum);
            this.Carton = Pkg[TieredCostPackageTypeFlag.Carton];
            this.Pallet = Pkg[TieredCostPackageTypeFlag.Pallet];
            this.Truckload = Pkg[TieredCostPackageTypeFlag.Truckload];
            this.Container = Pkg[TieredCostPackageTypeFlag.Container];
        }
    }
    /// <summary>
    /// One price level of a product: which level it is, its formula text and its price.
    /// </summary>
    public class ProductPriceLevel
    {
        public PriceType PriceType { get; set; }
        public string Formula { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// Marks an unfilled level with PriceType.None, a null formula and a zero price.
        /// </summary>
        public ProductPriceLevel()
        {
            PriceType = PriceType.None;
            Formula = null;
            Price = 0.0;
        }
        /// <summary>
        /// For level n from 1 to 12 the formula comes from ordinal n + 1 and the price from ordinal
        /// n + 26, so Price1 uses 2 and 27 and Price12 uses 13 and 38; SRP follows at 14 and 39.
        /// Each level appears exactly once, so callers can index any of the thirteen keys.
        /// </summary>
        public static Dictionary<PriceType, ProductPriceLevel> GetDictionaryFromReader(SqlDataReader r)
        {
            return new Dictionary<PriceType, ProductPriceLevel>() {
                {PriceType.Price1, new ProductPriceLevel(){PriceType = PriceType.Price1, Formula = r.GetString(2), Price = r.GetDouble(27)}},
                {PriceType.Price2, new ProductPriceLevel(){PriceType = PriceType.Price2, Formula = r.GetString(3), Price = r.GetDouble(28)}},
                {PriceType.Price3, new ProductPriceLevel(){PriceType = PriceType.Price3, Formula = r.GetString(4), Price = r.GetDouble(29)}},
                {PriceType.Price4, new ProductPriceLevel(){PriceType = PriceType.Price4, Formula = r.GetString(5), Price = r.GetDouble(30)}},
                {PriceType.Price5, new ProductPriceLevel(){PriceType = PriceType.Price5, Formula = r.GetString(6), Price = r.GetDouble(31)}},
                {PriceType.Price6, new ProductPriceLevel(){PriceType = PriceType.Price6, Formula = r.GetString(7), Price = r.GetDouble(32)}},
                {PriceType.Price7, new ProductPriceLevel(){PriceType = PriceType.Price7, Formula = r.GetString(8), Price = r.GetDouble(33)}},
                {PriceType.Price8, new ProductPriceLevel(){PriceType = PriceType.Price8, Formula = r.GetString(9), Price = r.GetDouble(34)}},
                {PriceType.Price9, new ProductPriceLevel(){PriceType = PriceType.Price9, Formula = r.GetString(10), Price = r.GetDouble(35)}},
                {PriceType.Price10, new ProductPriceLevel(){PriceType = PriceType.Price10, Formula = r.GetString(11), Price = r.GetDouble(36)}},
                {PriceType.Price11, new ProductPriceLevel(){PriceType = PriceType.Price11, Formula = r.GetString(12), Price = r.GetDouble(37)}},
                {PriceType.Price12, new ProductPriceLevel(){PriceType = PriceType.Price12, Formula = r.GetString(13), Price = r.GetDouble(38)}},
                {PriceType.SRP, new ProductPriceLevel(){PriceType = PriceType.SRP, Formula = r.GetString(14), Price = r.GetDouble(39)}},
            };
        }
        /// <summary>
        /// Reads the same ordinals as GetDictionaryFromReader, but returns an ordered list running
        /// Price1 to Price12 and then SRP, for callers that need order rather than lookup by key.
        /// </summary>
        public static List<ProductPriceLevel> GetListFromReader(SqlDataReader r)
        {
            return new List<ProductPriceLevel>() {
                new ProductPriceLevel(){PriceType = PriceType.Price1, Formula = r.GetString(2), Price = r.GetDouble(27)},
                new ProductPriceLevel(){PriceType = PriceType.Price2, Formula = r.GetString(3), Price = r.GetDouble(28)},
                new ProductPriceLevel(){PriceType = PriceType.Price3, Formula = r.GetString(4), Price = r.GetDouble(29)},
                new ProductPriceLevel(){PriceType = PriceType.Price4, Formula = r.GetString(5), Price = r.GetDouble(30)},
                new ProductPriceLevel(){PriceType = PriceType.Price5, Formula = r.GetString(6), Price = r.GetDouble(31)},
                new ProductPriceLevel(){PriceType = PriceType.Price6, Formula = r.GetString(7), Price = r.GetDouble(32)},
                new ProductPriceLevel(){PriceType = PriceType.Price7, Formula = r.GetString(8), Price = r.GetDouble(33)},
                new ProductPriceLevel(){PriceType = PriceType.Price8, Formula = r.GetString(9), Price = r.GetDouble(34)},
                new ProductPriceLevel(){PriceType = PriceType.Price9, Formula = r.GetString(10), Price = r.GetDouble(35)},
                new ProductPriceLevel(){PriceType = PriceType.Price10, Formula = r.GetString(11), Price = r.GetDouble(36)},
                new ProductPriceLevel(){PriceType = PriceType.Price11, Formula = r.GetString(12), Price = r.GetDouble(37)},
                new ProductPriceLevel(){PriceType = PriceType.Price12, Formula = r.GetString(13), Price = r.GetDouble(38)},
                new ProductPriceLevel(){PriceType = PriceType.SRP, Formula = r.GetString(14), Price = r.GetDouble(39)}
            };
        }
    }
}
