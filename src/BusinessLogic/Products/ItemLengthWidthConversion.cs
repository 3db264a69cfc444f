/*
 * Converts measurements stored as decimal feet into feet and inches for display, and converts
 * edited feet and inches back. Both display methods split the number with GetFeetInch, which puts
 * any total of 36 inches or less entirely into inches. FormatMeasurementForDisplay turns that pair
 * into text, and AdjustFromDisplayComposite rebuilds a decimal-feet string with five places.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;

namespace Zenlavo.BusinessLogic.Products
{
    public class ItemLengthWidthConversion
    {
        /// <summary>
        /// Returns the input unchanged for roll goods or for text that does not parse as a number;
        /// otherwise 4.25 becomes 4' 3" and 2.5 becomes 30".
        /// </summary>
        public static string AdjustToDisplayDataGrid(string productCode,  string inMeasurement)
        {
            string results = inMeasurement;

            if (!UnitQuantityConversionHelper.IsRollGoods(productCode))
            {
                double temp = 0;

                if (Double.TryParse(inMeasurement, out temp))
                {
                    var feet_inch = GetFeetInch(temp);
                    var feet = feet_inch.Item1;
                    var inches = feet_inch.Item2;

                    results = ItemLengthWidthConversion.FormatMeasurementForDisplay(feet, inches);
                }
            }

            return results;
        }

        /// <summary>
        /// Never returns null: text that does not parse gives the original string with zero feet
        /// and zero inches.
        /// </summary>
        public static Tuple<string, int, double> AdjustToDisplayComposite(string inMeasurement)
        {
            Tuple<string, int, double> results = null;

            double temp = 0;

            if (Double.TryParse(inMeasurement, out temp))
            {
                var feet_inch = ItemLengthWidthConversion.GetFeetInch(temp);
                results = new Tuple<string, int, double>(inMeasurement, feet_inch.Item1, feet_inch.Item2);
            }
            else
            {
                results = new Tuple<string, int, double>(inMeasurement, 0, 0);
            }

            return results;
        }

        /// <summary>
        /// Moves whole feet out of the inches before converting, so Feet 3 and Inches 30 give 5 +
        /// 6/12 = 5.5, returned as "5.50000".
        /// </summary>
        public static string AdjustFromDisplayComposite(int Feet, double Inches)
        {
            double convertedMeasurement = 0;
            int temp = (int)(Inches / 12);

            double inches = Inches - (temp * 12);

            if (temp > 0)
            {
                convertedMeasurement = (Feet + temp) + (inches / 12);
            }
            else
            {
                convertedMeasurement = Feet + (inches / 12);
            }

            // Cuts off after five decimal places instead of rounding.
            double roundedResults = (Math.Truncate(convertedMeasurement * 100000) / 100000);

            return roundedResults.ToString("0.00000");
        }


        private static Tuple<int, double> GetFeetInch(double value)
        {
            // rounding is only used for eye display purposes, editing an item measurement will write the decimal to the cell as that is what we want
            int feet = (int)value;
            // Feet is the whole part, truncated toward zero; inches are rounded to two decimals.
            double inches = Math.Round((value - feet) * 12, 2);

            double roundedValue = inches + (feet * 12);

            // Example: 2.5 feet is 30 total inches, so the result is (0, 30), not (2, 6).
            if (roundedValue <= 36)
            {
                inches = roundedValue;
                feet = 0;
            }

            return new Tuple<int, double>(feet, inches);
        }

        private static string FormatMeasurementForDisplay(int feet, double inches)
        {
            string returnString = "";

            var itemMeasurement = (feet * 12 + inches);

            if (itemMeasurement <= 36)
            {
                returnString = string.Format("{0}\"", itemMeasurement);
            }
            else
            {
                returnString = string.Format("{0}' {1}\"", feet, inches);
            }

            return returnString;
        }
    }
}
