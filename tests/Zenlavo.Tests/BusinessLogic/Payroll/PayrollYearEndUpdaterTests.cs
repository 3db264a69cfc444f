/*
 * Checks the payroll year-end update against a stub hosted service that hands over prepared
 * year-end data for the United States. The first test saves a worker with stale year-to-date
 * figures and pay across the year boundary, then runs the update. It checks the message, the new
 * tax year in the settings, the saved federal table and the rebuilt year-to-date. The second gives
 * the stored federal rates an account and checks which values come from the service and which are
 * kept.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.Payroll.YearEnd;
using Zenlavo.Contexts.Payroll;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.BusinessLogic.Payroll;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Settings;
using Zenlavo.Stubs.PayrollService;
using Zenlavo.Utility;

namespace Zenlavo.Tests.BusinessLogic.Payroll
{
    [Collection("Database")]
    public class PayrollYearEndUpdaterTests
    {
        /// <summary>The tax year the update moves to: the settings take no year past the next one.</summary>
        private static readonly int Year = DateTime.Today.Year + 1;

        /// <summary>The hosted service's year-end data: the three federal percentage rates and a federal table.</summary>
        private static YearEndData YearEnd()
        {
            // The stored group is the base, and only its tax year and first three percentage rates
            // are replaced, so the update sees these as the service's rates.
            TaxRateGroup group = TaxRateGroup.Get();
            group.TaxYear = Year;
            group.PercentageTaxRates[0] = new PercentageTaxRates { Description = "FICA Tax", Rate = 6.2, Limit = 184500 };
            group.PercentageTaxRates[1] = new PercentageTaxRates { Description = "Medicare*", Rate = 1.45 };
            group.PercentageTaxRates[2] = new PercentageTaxRates { Description = "FUTA Tax", EmployerRate = 0.6, EmployerLimit = 7000 };
            YearEndData yearEnd = new YearEndData { TaxRateGroup = group };
            yearEnd.FederalTaxRates.Add(new TaxRates { Subst_Code = "FDS", Description = "FEDERAL SINGLE " + Year, EffectiveDate = new Date(Year, 1, 1), Country = Country.UnitedStates });
            return yearEnd;
        }

        [Fact]
        public void TheNewYearsTaxTablesAreSavedAndTheYearToDateRebuiltFromItsPay()
        {
            // YTD_Gross 9999 is a stale total that the rebuild has to replace with 750.
            Personnel worker = new Personnel { SS_Number = "555-75-1001", WorkerID = 75101, FirstName = "YEA", LastName = "REND", Tax_Type = "1", Pay_Type = "3", Pay_Cycle = "W", Active = true, YTD_Gross = 9999 };
            Saved.Check(worker.Save(true));
            // A stale year-to-date row of 4000. After the update it must be gone, leaving one row
            // built from pay.
            Saved.Check(new PersonnelYTD { PerSeqNum = worker.SeqNum, Type = "G", State = "TX", Act = 510000, Amount = 4000 }.Save(true));
            // One pay falls in December of the year before and two in January of the new year. 500
            // plus 250 gives the 750 expected, while the 900 lies outside the new year.
            foreach ((Date paid, double gross) in new[] { (new Date(Year - 1, 12, 27), 900.0), (new Date(Year, 1, 10), 500.0), (new Date(Year, 1, 17), 250.0) })
            {
                // Each pay history row links to its own multi-state row holding the Texas gross,
                // and carries the earnings account as the text 510000.
                PayHistMulti multi = new PayHistMulti { EarningsState1 = "TX", StateGross1 = gross };
                Saved.Check(multi.Save(true));
                Saved.Check(new PayHistory { SeqNum = worker.SeqNum, SS_Number = worker.SS_Number, Tax_Type = "1", PayDate = paid, Gross_Amt = gross, Fed_Gross = gross, EarningsAct1 = "510000", PayHistMultSeqNum = multi.SeqNum }.Save(true));
            }
            HostedPayrollService service = new HostedPayrollService().GiveYearEndData(Country.UnitedStates, false, YearEnd());

            string message = new PayrollYearEndUpdater(service, new PayrollDbContext()).UpdateSystemToNewTaxYear(Country.UnitedStates, false);

            Assert.StartsWith("Federal and State Withholding Taxes have been updated.", message);
            Assert.Equal(Year, DbLogon.SystemConfiguration.PayrollSettings.TaxYear);
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [Description] FROM [dbo].[TaxRates] WHERE [Subst_Code]=@Subst_Code";
                cmd.AddWithValue("@Subst_Code", "FDS");
                // The federal table's description is read back with plain SQL from TaxRates by its
                // code.
                Assert.Contains("FEDERAL SINGLE " + Year, cmd.ExecuteList(""));
            }
            PersonnelYTD rebuilt = Assert.Single(PersonnelYTD.GetByPersonnelSeqNum(worker.SeqNum));
            // The account text 510000 comes back as the number 510000, and the amount is the new
            // year's 750.
            Assert.Equal(("G", "TX", 510000, 750.0), (rebuilt.Type, rebuilt.State, rebuilt.Act, rebuilt.Amount));
            Assert.Equal(750.0, Personnel.Get(worker.SeqNum).YTD_Gross);
        }

        [Fact]
        public void TheFederalRatesTakeTheServicesRatesAndKeepTheirAccountsFromTheSettings()
        {
            PayrollSettings settings = DbLogon.SystemConfiguration.PayrollSettings;
            TaxRateGroup current = settings.TaxRateGroup;
            current.TaxYear = Year;
            current.PercentageTaxRates[0].AccountCode = "230100";
            current.PercentageTaxRates[0].Rate = 6.0;
            // Before the update, the stored FICA rate carries account 230100 and rate 6.0, both
            // for the new year.
            settings.TaxRateGroup = current;
            YearEndData yearEnd = YearEnd();
            // The service's FICA rate names another account, so the result shows which side the
            // account is taken from.
            yearEnd.TaxRateGroup.PercentageTaxRates[0].AccountCode = "999999";
            HostedPayrollService service = new HostedPayrollService().GiveYearEndData(Country.UnitedStates, false, yearEnd);

            new PayrollYearEndUpdater(service, new PayrollDbContext()).UpdateSystemToNewTaxYear(Country.UnitedStates, false);

            IPercentageTaxRates fica = settings.TaxRateGroup.PercentageTaxRates[0];
            // Rate and limit follow the service (6.2 and 184500), while the account stays 230100
            // from the settings.
            Assert.Equal(("230100", 6.2, 184500.0), (fica.AccountCode, fica.Rate, fica.Limit));
        }
    }
}
