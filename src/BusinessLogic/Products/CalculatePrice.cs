/*
 * Evaluates user-written price formulas for a product by substituting its cost figures and earlier
 * price levels as single-letter variables and handing the rewritten text to ExpressionEvaluator. A
 * CalculatePrice instance holds the inputs, and the private Evaluate rewrites Formula and builds
 * the variable dictionary from those properties. Calculate checks one price entry's formula from a
 * PriceCalculationParameters, evaluates it, rounds it through PriceRounder and reports problems in
 * an OperationResponseList. EvaluateFormula loads a product by sequence number and runs its twelve
 * price formulas and then the SRP formula on one shared instance, so each result becomes an input
 * to the later ones.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;

namespace Zenlavo.BusinessLogic.Products

{
    /// <summary>
    /// Carries every input a formula can reference; callers fill the properties through a
    /// constructor or an initializer and then call Evaluate, which only reads them.
    /// </summary>
    public class CalculatePrice 
	{
		public InventoryType InventoryType { get; set;}
		public string Formula { get; set; }
		/// <summary>
		/// Read by Evaluate as formula variable R and also as I, and as S when InventoryType is
		/// Service.
		/// </summary>
		public double Roll { get; set; }
		public double Cut { get; set; }
		public double Pad { get; set; }
		public double Freight { get; set; }
		/// <summary>
		/// Used as formula variable S for every inventory type except Service.
		/// </summary>
		public double SpecialRoll { get; set; }
		public double SpecialCut { get; set; }
		public double Contract { get; set; }
		public double Retail { get; set; }
		public double Advertise { get; set; }
		public double Purchase { get; set; }
		public double Load { get; set; }
		public double LoadPercent { get; set; }
		/// <summary>
		/// Carton, Pallet, Truck and Container are tiered package costs, reached in formulas as CT,
		/// PL, TL and CH; EvaluateFormula fills them only when some formula mentions a package
		/// type.
		/// </summary>
		public double Carton { get; set; }
		public double Pallet { get; set; }
		public double Truck { get; set; }
		public double Container { get; set; }
		/// <summary>
		/// P1 to P12 hold the price levels a formula may reference by the same names; they stay 0
		/// unless set, so a reference to an unset level evaluates against 0.
		/// </summary>
		public double P1 { get; set; }
		public double P2 { get; set; }
		public double P3 { get; set; }
		public double P4 { get; set; }
		public double P5 { get; set; }
		public double P6 { get; set; }
		public double P7 { get; set; }
		public double P8 { get; set; }
		public double P9 { get; set; }
		public double P10 { get; set; }
		public double P11 { get; set; }
		public double P12 { get; set; }

		/// <summary>
		/// Leaves every number at 0, InventoryType Unknown and Formula empty, so any property not
		/// set afterwards contributes 0 to a formula.
		/// </summary>
		public CalculatePrice()
		{
			InventoryType = InventoryType.Unknown;
			Formula = "";
			Roll = 0;
			Cut = 0;
			Pad = 0;
			Freight = 0;
			SpecialRoll = 0;
			SpecialCut = 0;
			Contract = 0;
			Retail = 0;
			Advertise = 0;
			Purchase = 0;
			Load = 0;
			LoadPercent = 0;
			Carton = 0;
			Pallet = 0;
			Truck = 0;
			Container = 0;
			P1 = 0;
			P2 = 0;
			P3 = 0;
			P4 = 0;
			P5 = 0;
			P6 = 0;
			P7 = 0;
			P8 = 0;
			P9 = 0;
			P10 = 0;
			P11 = 0;
			P12 = 0;
		}

		/// <summary>
		/// Copies the cost fields of the parameters and takes the formula as a separate argument.
		/// </summary>
		public CalculatePrice(Zenlavo.Model.Composite.PriceCalculationParameters priceCalcParams, string formula) : this()
		{
			Advertise = priceCalcParams.AdvRebate;
			Carton = priceCalcParams.Carton;
			Container = priceCalcParams.Container;
			Contract = priceCalcParams.ContractLabor;
			Cut = priceCalcParams.CutCost;
			Freight = priceCalcParams.FreightFactor;
			Formula = formula;
			InventoryType = priceCalcParams.InventoryType;
			Load = priceCalcParams.Load;
			LoadPercent = priceCalcParams.LoadPercent;
			Pad = priceCalcParams.PadCost;
			Pallet = priceCalcParams.Pallet;
			Purchase = priceCalcParams.PurRebate;
			Retail = priceCalcParams.RetailLabor;
			Roll = priceCalcParams.RollCost;
			SpecialCut = priceCalcParams.SpecialCut;
			SpecialRoll = priceCalcParams.SpecialRoll;
            Truck = priceCalcParams.Truckload;
			// A price level missing from the Prices dictionary keeps the 0 set by the chained
			// default constructor.
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price1)) {P1 = priceCalcParams.Prices[PriceType.Price1].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price2)) {P2 = priceCalcParams.Prices[PriceType.Price2].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price3)) {P3 = priceCalcParams.Prices[PriceType.Price3].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price4)) {P4 = priceCalcParams.Prices[PriceType.Price4].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price5)) {P5 = priceCalcParams.Prices[PriceType.Price5].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price6)) {P6 = priceCalcParams.Prices[PriceType.Price6].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price7)) {P7 = priceCalcParams.Prices[PriceType.Price7].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price8)) {P8 = priceCalcParams.Prices[PriceType.Price8].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price9)) {P9 = priceCalcParams.Prices[PriceType.Price9].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price10)) {P10 = priceCalcParams.Prices[PriceType.Price10].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price11)) {P11 = priceCalcParams.Prices[PriceType.Price11].Price;}
			if (priceCalcParams.Prices.ContainsKey(PriceType.Price12)) {P12 = priceCalcParams.Prices[PriceType.Price12].Price;}
		}

        /// <summary>
        /// Rewrites Formula into single-letter variables, evaluates it and returns the value with
        /// any messages; a failure does not throw out of here but gives 0 and an entry in the
        /// returned list.
        /// </summary>
        private (OperationResponseList, double) Evaluate()
        {
            OperationResponseList ors = new OperationResponseList(ModelOperation.CalculatePrices, false, "CalculatePrice");
            double result = 0;

			//Rolls,Cut,Pad,FreightFactor,SpecialRolls,SpecialCut,ContractLab,RetailLab,AdRebate,Purchase,Load,LoadPercent,Carton,Pallet,Truckload,Container

			Dictionary<string, double> vars = new Dictionary<string, double>();

			// After upper-casing, no lowercase letter is left in the text, so every lowercase
			// letter below stands only for a token substituted by this method.
			String strExpression = Formula.ToUpper();

			double vE = Roll;
			double vS = 0;
			// S is Roll for service items and SpecialRoll for every other type.
			if (InventoryType == InventoryType.Service)
			{
				vS = Roll;
			}
			else
			{
				vS = SpecialRoll;
			}
			double vR = Roll;
			double vC = Cut;
			double vF = Freight;
			double vT = SpecialCut;
			double vO = Contract;
			double vE1 = Retail;
			double vA = Advertise;
			double vU = Purchase;
			double vL = Load;
			double vP = Pad;
			double vz = LoadPercent;
			double vx = Carton;
			double vb = Pallet;
			double vc = Truck;
			double vv = Container;
			double vq = P1;
			double vw = P2;
			double ve = P3;
			double vr = P4;
			double vt = P5;
			double vy = P6;
			double vu = P7;
			double vi = P8;
			double vo = P9;
			double vp = P10;
			double va = P11;
			double vs = P12;

			// Two-letter tokens become single lowercase letters before the single-letter checks
			// run, so CT*1.1 becomes x*1.1 and adds only Carton, not Cut and SpecialCut.
			strExpression = strExpression.Replace("LP", "z");
			strExpression = strExpression.Replace("CT", "x");
			strExpression = strExpression.Replace("TL", "c");
			strExpression = strExpression.Replace("CH", "v");
			strExpression = strExpression.Replace("PL", "b");

			// P10 to P12 must be replaced before P1, otherwise P10 would turn into q0; with this
			// order P10+P1 becomes p+q.
			strExpression = strExpression.Replace("P10", "p");
			strExpression = strExpression.Replace("P11", "a");
			strExpression = strExpression.Replace("P12", "s");
			strExpression = strExpression.Replace("P1", "q");
			strExpression = strExpression.Replace("P2", "w");
			strExpression = strExpression.Replace("P3", "e");
			strExpression = strExpression.Replace("P4", "r");
			strExpression = strExpression.Replace("P5", "t");
			strExpression = strExpression.Replace("P6", "y");
			strExpression = strExpression.Replace("P7", "u");
			strExpression = strExpression.Replace("P8", "i");
			strExpression = strExpression.Replace("P9", "o");

			// A minus followed by another minus, with optional whitespace between, becomes a plus,
			// so R--C reads as R+C.
			strExpression = System.Text.RegularExpressions.Regex.Replace(strExpression, "-[\\s]*-", "+");


			if (strExpression.Contains('I'))
			{
				vars.Add("I", vE);
			}

			if (strExpression.Contains('R'))
			{
				vars.Add("R", vR);
			}
			if (strExpression.Contains('C'))
			{
				vars.Add("C", vC);
			}
			if (strExpression.Contains('F'))
			{
				vars.Add("F", vF);
			}
			if (strExpression.Contains('S'))
			{
				vars.Add("S", vS);
			}
			if (strExpression.Contains('O'))
			{
				vars.Add("O", vO);
			}
			if (strExpression.Contains('E'))
			{
				vars.Add("E", vE1);
			}
			if (strExpression.Contains('A'))
			{
				vars.Add("A", vA);
			}
			if (strExpression.Contains('U'))
			{
				vars.Add("U", vU);
			}
			if (strExpression.Contains('L'))
			{
				vars.Add("L", vL);
			}
			if (strExpression.Contains('P'))
			{
				vars.Add("P", vP);
			}
			if (strExpression.Contains('T'))
			{
				vars.Add("T", vT);
			}
			if (strExpression.Contains('z'))
			{
				vars.Add("z", vz);
			}
			if (strExpression.Contains('x'))
			{
				vars.Add("x", vx);
			}
			if (strExpression.Contains('b'))
			{
				vars.Add("b", vb);
			}
			if (strExpression.Contains('c'))
			{
				vars.Add("c", vc);
			}
			if (strExpression.Contains('v'))
			{
				vars.Add("v", vv);
			}

			if (strExpression.Contains('q'))
			{
				vars.Add("q", vq);
			}
			if (strExpression.Contains('w'))
			{
				vars.Add("w", vw);
			}
			if (strExpression.Contains('e'))
			{
				vars.Add("e", ve);
			}
			if (strExpression.Contains('r'))
			{
				vars.Add("r", vr);
			}
			if (strExpression.Contains('t'))
			{
				vars.Add("t", vt);
			}
			if (strExpression.Contains('y'))
			{
				vars.Add("y", vy);
			}
			if (strExpression.Contains('u'))
			{
				vars.Add("u", vu);
			}
			if (strExpression.Contains('i'))
			{
				vars.Add("i", vi);
			}
			if (strExpression.Contains('o'))
			{
				vars.Add("o", vo);
			}
			if (strExpression.Contains('p'))
			{
				vars.Add("p", vp);
			}
			if (strExpression.Contains('a'))
			{
				vars.Add("a", va);
			}
			if (strExpression.Contains('s'))
			{
				vars.Add("s", vs);
			}






			// The evaluator is called through dynamic, so a binding failure surfaces as a runtime
			// exception and lands in the same catch as a bad formula.
			try
			{
				dynamic expression = new ExpressionEvaluator();
				result = expression.Evaluate(strExpression, vars);
				// An infinite value is raised as an exception so that it is reported and replaced
				// by 0 like any other evaluation failure.
				if (double.IsInfinity(result))
				{
					throw new Exception("Infinite result");
				}
			}
			catch (Exception ex)
            {
                ors.AddResult("Evaluate", "An error occured during formula calculation: " + ex.Message);
                result = 0;
            }
            return (ors, result);
        }

		/// <summary>
		/// Checks and evaluates the formula of the entry keyed by formulaToUpdate, then rounds it
		/// with the rounding settings of priceCalcParams; any error gives a price of 0 with the
		/// messages in the list.
		/// </summary>
		public static (OperationResponseList, double)  Calculate(Zenlavo.Model.Composite.PriceCalculationParameters priceCalcParams, Zenlavo.Model.Flags.PriceType formulaToUpdate )
        {
			OperationResponseList ors = new OperationResponseList(ModelOperation.CalculatePrices, false, "CalculatePrice");
            (OperationResponseList, double) result = (ors, 0);
            try
            {
                // A key missing from Prices throws here and ends in the catch below; a null
                // formula is treated as empty.
                string tempFormula = priceCalcParams.Prices[formulaToUpdate].Formula;
				if(tempFormula == null) { tempFormula = "";  }
                tempFormula = tempFormula.ToUpper();

				// The Unknown type is recorded in the list, and the IsError check below decides
				// whether evaluation still runs.
				if (priceCalcParams.InventoryType == InventoryType.Unknown)
				{
					ors.AddResult("Calculate", "Product Type is Unknown");
				}

				if (tempFormula.Contains("P"))
				{
					//check higher price types are not referenced
					int i = (int)priceCalcParams.Prices[formulaToUpdate].PriceType;
					// Looks for P followed by each number from the entry's PriceType value up to
					// 12, adding one message per match; with a value of 3, a formula containing P3
					// or P7 is reported while P2 is allowed.
					for (int pi = i; pi < 13; pi++)
					{
						if (tempFormula.Contains("P" + pi))
						{
							ors.AddResult("Calculate", String.Format("Formula {0} contains a price in the formula greater than the current formula.", i));
						}
					}
				}

				// Evaluation runs only if the checks above left no error, and rounding only if
				// evaluation added none, since the evaluator's list is merged into ors before the
				// second check.
				if (!ors.IsError)
				{

					CalculatePrice calc = new CalculatePrice(priceCalcParams, tempFormula );
					

					(OperationResponseList, double) calcResult = calc.Evaluate();
					OperationResponseList calculateResult = calcResult.Item1;
					double newPrice = calcResult.Item2;
					ors.AddResults(calculateResult);


                    if (!ors.IsError)
                    {
                        // RoundPrice returns 0 for an evaluated price of 0 or less.
                        newPrice = PriceRounder.RoundPrice(newPrice, priceCalcParams.Round, priceCalcParams.DollarRound, priceCalcParams.DollarsRoundLow, priceCalcParams.DollarsRoundHigh, priceCalcParams.CentRound, priceCalcParams.CentsRoundLow, priceCalcParams.CentsRoundHigh);
                        result = (ors, newPrice);
                    }
                    else
                    {
                        result = (ors, 0);
                    }
                }
                else
                {
                    result = (ors, 0);
                }
            }
            catch (Exception ex)
            {
				// Any exception, such as a missing Prices key, is recorded and the price reported
				// as 0.
				ors.AddResult("Calculate", ex);
                result = (ors, 0);
            }
            return result;
        }

		/// <summary>
		/// Computes the formula results for one product without rounding them; returns null when
		/// the product is not found, otherwise a dictionary keyed 1 to 12 for the price formulas
		/// and 13 for the SRP formula, holding only formulas that are not empty.
		/// </summary>
		public static Dictionary<int, double> EvaluateFormula(int priceListSeqNum)
		{
			Dictionary<int, double> formulaResultDictionary = null;
			var result = 0.0;

			var product = Zenlavo.Model.Composite.Product.Get(priceListSeqNum);

			if (product != null)
			{
				// The price levels start at 0 and are filled in as formulas run below.
				var calc = new CalculatePrice()
				{
					Advertise = Convert.ToDouble(product.AdvRebate),
					Contract = Convert.ToDouble(product.Contract_Labor),
					Cut = Convert.ToDouble(product.Cut_Price),
					Freight = Convert.ToDouble(product.Freight_Factor),
					InventoryType = product.InventoryType,
					Load = Convert.ToDouble(product.Load),
					LoadPercent = Convert.ToDouble(product.LoadPercent),
					Pad = Convert.ToDouble(product.PadCost),
					Purchase = Convert.ToDouble(product.PurRebate),
					Retail = Convert.ToDouble(product.Retail_Labor),
					Roll = Convert.ToDouble(product.Roll_Price),
					SpecialCut = Convert.ToDouble(product.SpecialCut),
					SpecialRoll = Convert.ToDouble(product.SpecialRoll),
				};

				// Tiered costs are loaded only when at least one formula, the SRP formula
				// included, mentions a package type; otherwise Carton, Container, Pallet and Truck
				// stay 0.
				if (ForumlasContainTieredCost(new List<string>
				{
					product.Formula1,
					product.Formula2,
					product.Formula3,
					product.Formula4,
					product.Formula5,
					product.Formula6,
					product.Formula7,
					product.Formula8,
					product.Formula9,
					product.Formula10,
					product.Formula11,
					product.Formula12,
					product.SRPFormula,
				}))
				{
					var tieredCost = TieredCost.GetActiveTieredCost(priceListSeqNum);
					calc.Carton = tieredCost[TieredCostPackageTypeFlag.Carton];
					calc.Container = tieredCost[TieredCostPackageTypeFlag.Container];
					calc.Pallet = tieredCost[TieredCostPackageTypeFlag.Pallet];
					calc.Truck = tieredCost[TieredCostPackageTypeFlag.Truckload];
				}

				// Formulas run in ascending order and each result is stored back into its price
				// slot, so formula N can use P1 to P(N-1). A skipped formula leaves its slot at 0.
				// Evaluate upper-cases each formula, as Calculate does.
				formulaResultDictionary = new Dictionary<int, double>();

				if (product.Formula1 != "")
				{
					result = 0;
					calc.Formula = product.Formula1;
					// Evaluation messages are dropped here: a failing formula is stored as 0, and
					// that 0 is what later formulas see as P1.
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(1, result);
					calc.P1 = result;
				}

				if (product.Formula2 != "")
				{
					result = 0;
					calc.Formula = product.Formula2;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(2, result);
					calc.P2 = result;
				}

				if (product.Formula3 != "")
				{
					result = 0;
					calc.Formula = product.Formula3;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(3, result);
					calc.P3 = result;
				}

				if (product.Formula4 != "")
				{
					result = 0;
					calc.Formula = product.Formula4;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(4, result);
					calc.P4 = result;
				}

				if (product.Formula5 != "")
				{
					result = 0;
					calc.Formula = product.Formula5;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(5, result);
					calc.P5 = result;
				}

				if (product.Formula6 != "")
				{
					result = 0;
					calc.Formula = product.Formula6;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(6, result);
					calc.P6 = result;
				}

				if (product.Formula7 != "")
				{
					result = 0;
					calc.Formula = product.Formula7;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(7, result);
					calc.P7 = result;
				}

				if (product.Formula8 != "")
				{
					result = 0;
					calc.Formula = product.Formula8;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(8, result);
					calc.P8 = result;
				}

				if (product.Formula9 != "")
				{
					result = 0;
					calc.Formula = product.Formula9;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(9, result);
					calc.P9 = result;
				}

				if (product.Formula10 != "")
				{
					result = 0;
					calc.Formula = product.Formula10;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(10, result);
					calc.P10 = result;
				}

				if (product.Formula11 != "")
				{
					result = 0;
					calc.Formula = product.Formula11;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(11, result);
					calc.P11 = result;
				}

				if (product.Formula12 != "")
				{
					result = 0;
					calc.Formula = product.Formula12;
					result = calc.Evaluate().Item2;
					formulaResultDictionary.Add(12, result);
					calc.P12 = result;
				}

				if (product.SRPFormula != "")
				{
					result = 0;
					calc.Formula = product.SRPFormula;
					result = calc.Evaluate().Item2;
					// The SRP result goes under key 13 and into no price slot, so no formula here
					// can refer to it.
					formulaResultDictionary.Add(13, result);
				}
			}

			return formulaResultDictionary;
		}

		#region private static methods
		/// <summary>
		/// Every entry is inspected until one references a package type. An empty list returns
		/// false.
		/// </summary>
		private static bool ForumlasContainTieredCost(List<string> Formulas)
		{
			var containsTieredCost = false;
			// Each formula is upper-cased before it is matched against the package-type strings
			// returned by TieredCostPackageTypeHelper.
			foreach (var formula in Formulas.Select(f => f.ToUpper()))
			{
				// any formula referencing a package type requires the tiered costs
				if (formula.Contains(TieredCostPackageTypeHelper.Get(TieredCostPackageTypeFlag.Carton))
					|| formula.Contains(TieredCostPackageTypeHelper.Get(TieredCostPackageTypeFlag.Container))
					|| formula.Contains(TieredCostPackageTypeHelper.Get(TieredCostPackageTypeFlag.Pallet))
					|| formula.Contains(TieredCostPackageTypeHelper.Get(TieredCostPackageTypeFlag.Truckload)))
				{
					containsTieredCost = true;
				}
				if (containsTieredCost) break;
			}
			return containsTieredCost;
		}

		#endregion private static methods
	}
}
