/*
 * Checks how off-time accrual parameters are read from and written to their configuration text,
 * which holds one fixed-width block of 100 characters per kind. The first test parses a sick and a
 * vacation block and writes the sick one back unchanged. The second stores edited parameters
 * through the shared payroll settings, sets a new payroll year and reads them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.Payroll.OffTimeAccrual;
using Zenlavo.Database;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.BusinessLogic.Payroll
{
    [Collection("Database")]
    public class OffTimeAccrualParametersTests
    {
        [Fact]
        public void ReadsEachKindFromItsHundredCharacters()
        {
            // As the asserts read it: flag Y, yearly period 2, year 2029, days 10, roll-over 5,
            // work-day hours 7.5 and accrual 0.5. From character 37 come ten six-character matrix
            // pairs (3 and 5, 10 and 10, then eight zero pairs), then three spaces to reach 100.
            string sick = "Y2 2029  10.00   5.00  7.50    0.5000" + " 3   5" + "10  10" + string.Concat(Enumerable.Repeat(" 0   0", 8)) + "   ";
            string vacation = "N1 2029".PadRight(100);

            List<OffTimeAccrualParameters> kinds = OffTimeAccrualParameters.Get(Country.UnitedStates, sick + vacation);

            // Four kinds come back in this order even though the text holds only two blocks.
            Assert.Equal(new[] { OffTimeAccrualType.Sick, OffTimeAccrualType.Vacation, OffTimeAccrualType.Holiday, OffTimeAccrualType.Other }, kinds.Select(k => k.Type).ToArray());
            OffTimeAccrualParameters s = kinds[0];
            Assert.Equal((true, 2, 2029, 10.0, 5.0, 7.5, 0.5), (s.IsEnabled, s.YearlyPeriod, s.PayrollYear.Year, s.DaysPerYear, s.RollOverDays, s.WorkDayHours, s.Accrual));
            Assert.Equal(Tuple.Create(3.0, 5.0), s.VacationMatrix[0]);
            Assert.Equal(Tuple.Create(10.0, 10.0), s.VacationMatrix[1]);
            Assert.False(kinds[1].IsEnabled);
            // A kind with no block gets defaults: disabled, with an eight-hour work day.
            Assert.Equal((false, 8.0), (kinds[3].IsEnabled, kinds[3].WorkDayHours));
            // Writing the parsed sick kind back yields the same 100 characters.
            Assert.Equal(sick, s.ToConfigLine());
        }

        [Fact]
        public void TheSettingKeepsTheParametersAndANewPayrollYearThroughItsConfigLine()
        {
            var settings = DbLogon.SystemConfiguration.PayrollSettings;
            // An empty text still yields the four kinds with their defaults, which are edited
            // next.
            List<OffTimeAccrualParameters> kinds = OffTimeAccrualParameters.Get(Country.UnitedStates, "");
            kinds[1].IsEnabled = true;
            kinds[1].DaysPerYear = 12.5;
            kinds[1].VacationMatrix[0] = Tuple.Create(5.0, 15.0);
            kinds[2].Accrual = 1.25;

            settings.LeaveParametersUpdateLeaveParameters = kinds;
            // The year is set after the parameters, and every kind read back carries 2032 along
            // with its edits.
            settings.UpdateLeaveParametersYear = 2032;
            List<OffTimeAccrualParameters> read = settings.LeaveParametersUpdateLeaveParameters;

            Assert.All(read, k => Assert.Equal(2032, k.PayrollYear.Year));
            Assert.Equal((true, 12.5, Tuple.Create(5.0, 15.0)), (read[1].IsEnabled, read[1].DaysPerYear, read[1].VacationMatrix[0]));
            Assert.Equal((false, 1.25), (read[2].IsEnabled, read[2].Accrual));
        }
    }
}
