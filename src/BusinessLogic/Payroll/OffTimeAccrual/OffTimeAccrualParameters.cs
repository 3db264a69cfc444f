using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.Payroll.OffTimeAccrual
{
    /// <summary>
    /// How one kind of leave (sick, vacation, holiday, other) accrues. The payroll setting "Update
    /// Leave Parameters" holds the four kinds in that order, 100 characters each:
    /// 0 enabled (Y/N), 1 yearly period (1 every run, 2 on the hire anniversary), 3-6 payroll
    /// year, 7-13 days per year, 14-20 roll-over days, 21-26 work-day hours, 27-36 accrual,
    /// 37-96 the vacation matrix (ten rows of years of service, 2 characters, and days, 4).
    /// </summary>
    public class OffTimeAccrualParameters
    {
        public const int LINE_LENGTH = 100;
        private const int MATRIX_ROWS = 10;

        public OffTimeAccrualParameters(OffTimeAccrualType type)
        {
            Type = type;
            YearlyPeriod = 1;
            PayrollYear = new Date(DateTime.Now.Year, 1, 1);
            WorkDayHours = 8;
            VacationMatrix = new List<Tuple<double, double>>();
            for (int row = 0; row < MATRIX_ROWS; row++)
            {
                VacationMatrix.Add(Tuple.Create(0.0, 0.0));
            }
        }

        public OffTimeAccrualType Type { get; set; }

        public bool IsEnabled { get; set; }

        public int YearlyPeriod { get; set; }

        /// <summary>
        /// January 1 of the payroll year the balances were last reset for.
        /// </summary>
        public Date PayrollYear { get; set; }

        public double DaysPerYear { get; set; }

        public double RollOverDays { get; set; }

        public double WorkDayHours { get; set; }

        public double Accrual { get; set; }

        /// <summary>
        /// Ten rows of (years of service, vacation granted).
        /// </summary>
        public List<Tuple<double, double>> VacationMatrix { get; set; }

        /// <summary>
        /// The four kinds (sick, vacation, holiday, other) read from the setting; a blank or short
        /// setting gives disabled kinds. The layout is the same in every country.
        /// </summary>
        public static List<OffTimeAccrualParameters> Get(Country country, string configLine)
        {
            string line = (configLine ?? "").PadRight(4 * LINE_LENGTH);
            List<OffTimeAccrualParameters> result = new List<OffTimeAccrualParameters>();
            foreach (OffTimeAccrualType type in new[] { OffTimeAccrualType.Sick, OffTimeAccrualType.Vacation, OffTimeAccrualType.Holiday, OffTimeAccrualType.Other })
            {
                string block = line.Substring(result.Count * LINE_LENGTH, LINE_LENGTH);
                OffTimeAccrualParameters parameters = new OffTimeAccrualParameters(type);
                parameters.IsEnabled = block[0] == 'Y' || block[0] == 'y';
                parameters.YearlyPeriod = (int)Number(block, 1, 1, 1);
                int year = (int)Number(block, 3, 4, 0);
                if (year > 0)
                {
                    parameters.PayrollYear = new Date(year, 1, 1);
                }
                parameters.DaysPerYear = Number(block, 7, 7, 0);
                parameters.RollOverDays = Number(block, 14, 7, 0);
                parameters.WorkDayHours = Number(block, 21, 6, 8);
                parameters.Accrual = Number(block, 27, 10, 0);
                for (int row = 0; row < MATRIX_ROWS; row++)
                {
                    parameters.VacationMatrix[row] = Tuple.Create(Number(block, 37 + row * 6, 2, 0), Number(block, 39 + row * 6, 4, 0));
                }
                result.Add(parameters);
            }
            return result;
        }

        /// <summary>
        /// This kind's 100 characters of the setting.
        /// </summary>
        public string ToConfigLine()
        {
            StringBuilder sb = new StringBuilder(LINE_LENGTH);
            sb.Append(IsEnabled ? 'Y' : 'N');
            sb.Append(string.Format(CultureInfo.InvariantCulture, "{0,1:0} {1:0000}{2,7:0.00}{3,7:0.00}{4,6:0.00}{5,10:0.0000}",
                YearlyPeriod, PayrollYear != null ? PayrollYear.Year : DateTime.Now.Year, DaysPerYear, RollOverDays, WorkDayHours, Accrual));
            foreach (Tuple<double, double> row in VacationMatrix)
            {
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0,2:0}{1,4:0}", row.Item1, row.Item2));
            }
            return sb.ToString().PadRight(LINE_LENGTH).Substring(0, LINE_LENGTH);
        }

        private static double Number(string block, int start, int length, double defaultValue)
        {
            double value;
            return double.TryParse(block.Substring(start, length).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
