/*
 * Checks price formulas. Calculate prices one formula at a chosen level of an in-memory product.
 * EvaluateFormula prices a saved product's formulas, including its tiered costs, and
 * ExpressionEvaluator does the plain arithmetic. Good formulas must give the traced price, while a
 * bad formula or a product without a code gives an error and a price of 0.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.Products
{
    [Collection("Database")]
    public class CalculatePriceTests
    {
        /// <summary>
        /// Prices the formula at the given level of a product with roll cost 10, cut 12, freight 2,
        /// special roll 9, load 3, load percent 0.1, carton 4, pallet 5, truckload 6, container 7
        /// and prices P1 20, P2 30, P10 40.
        /// </summary>
        private static (OperationResponseList Result, double Price) Calculate(string formula, PriceType level, string productCode = "1")
        {
            PriceCalculationParameters product = new PriceCalculationParameters
            {
                ProductCode = productCode, RollCost = 10, CutCost = 12, FreightFactor = 2, SpecialRoll = 9, Load = 3, LoadPercent = 0.1,
                Carton = 4, Pallet = 5, Truckload = 6, Container = 7,
                Prices = new Dictionary<PriceType, ProductPriceLevel>
                {
                    { PriceType.Price1, new ProductPriceLevel { PriceType = PriceType.Price1, Price = 20 } },
                    { PriceType.Price2, new ProductPriceLevel { PriceType = PriceType.Price2, Price = 30 } },
                    { PriceType.Price10, new ProductPriceLevel { PriceType = PriceType.Price10, Price = 40 } },
                },
            };
            // The formula goes in at the level being priced, so P1, P2 and P10 stay fixed values
            // the formula can refer to.
            product.Prices[level] = new ProductPriceLevel { PriceType = level, Formula = formula };
            return CalculatePrice.Calculate(product, level);
        }

        /// <summary>
        /// Traces: (12+2)*1.5 = 21 with cut and freight. s*2 = 9*2 = 18, so a lower-case token
        /// works. 10+0.1*10 = 11, with multiplication first. 4+5+6+7 = 22 for carton, pallet,
        /// truckload and container. 40-20+30 = 50. 10 minus negative 12 = 22, with spaces between.
        /// </summary>
        [Theory]
        [InlineData("(C+F)*1.5", 21)]
        [InlineData("s*2", 18)]
        [InlineData("R+LP*10", 11)]
        [InlineData("CT+PL+TL+CH", 22)]
        [InlineData("P10-P1+P2", 50)]
        [InlineData("R - -C", 22)]
        public void FormulaTokensTakeTheProductsCostsAndLowerPrices(string formula, double price)
        {
            var (result, calculated) = Calculate(formula, PriceType.Price12);

            Assert.False(result.IsError, result.AllMessages);
            Assert.Equal(price, calculated, 6);
        }

        /// <summary>
        /// The cases fail on a trailing operator, an unclosed bracket, the unknown token X,
        /// division by zero, a formula at level 3 naming P3 itself, and an empty product code.
        /// </summary>
        [Theory]
        [InlineData("R*", PriceType.Price3, "1")]
        [InlineData("(R+C", PriceType.Price3, "1")]
        [InlineData("R+X", PriceType.Price3, "1")]
        [InlineData("C/0", PriceType.Price3, "1")]
        [InlineData("P3+1", PriceType.Price3, "1")]
        [InlineData("R*2", PriceType.Price3, "")]
        public void ABadFormulaOrProductGivesAnErrorAndNoPrice(string formula, PriceType level, string productCode)
        {
            var (result, calculated) = Calculate(formula, level, productCode);

            Assert.True(result.IsError);
            Assert.Equal(0, calculated);
        }

        [Fact]
        public void AProductsLaterFormulaGetsTheTieredCostEvenWhenItsFirstFormulaUsesNone()
        {
            // Formula1 needs only the roll cost, while Formula2 needs a carton cost that exists
            // only as the tiered cost row saved next.
            PriceList product = new PriceList { Pr_Code = "1", Supplier = "CALC MILLS", Roll_Price = 10, Formula1 = "R*2", Formula2 = "R+CT" };
            Saved.Check(product.Save(true));
            Saved.Check(new TieredCost
            {
                PriceListSeqNum = product.SeqNum, TieredCostPackageTypeFlag = TieredCostPackageTypeFlag.Carton, TieredCostTypeFlag = TieredCostTypeFlag.Manual,
                Cost = 4, DateFrom = new Date(DateTime.Today.AddYears(-1)), Active = true
            }.Save(true));

            Dictionary<int, double> prices = CalculatePrice.EvaluateFormula(product.SeqNum);

            // Results are keyed by formula number: 10*2 = 20, and 10+4 = 14 using the tiered
            // carton cost.
            Assert.Equal((20.0, 14.0), (prices[1], prices[2]));
        }

        /// <summary>
        /// 2+12-2 = 12; -5 times -2 = 10; and (8/4)/2 = 1, where right-to-left order would give 4.
        /// </summary>
        [Theory]
        [InlineData("2+3*4-6/3", 12)]
        [InlineData("-(2+3)*-2", 10)]
        [InlineData("8/4/2", 1)]
        public void ArithmeticKeepsPrecedenceSignsAndLeftToRightOrder(string expression, double value)
        {
            Assert.Equal(value, new ExpressionEvaluator().Evaluate(expression, null), 6);
        }
    }
}
