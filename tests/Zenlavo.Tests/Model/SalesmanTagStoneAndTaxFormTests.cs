/*
 * Five database round trips. They cover a salesman's schedule set through CommSeqNum, a supplier
 * city containing digits split for a 1099 form, and a tag's two bit flags. They also cover stone
 * data received for an item and a tax form run for a pay state with no account entry. The supplier
 * and tax form tests first assert that the country is the United States and stop there otherwise.
 */
using System;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.BusinessLogic.Receiving;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class SalesmanTagStoneAndTaxFormTests
    {
        /// <summary>
        /// Random six-digit key, from 100000 to 999998.
        /// </summary>
        private static int NewKey() => new Random().Next(100000, 999999);

        /// <summary>A schedule set through CommSeqNum is the one Save stores (key 3 is schedule "2").</summary>
        [Fact]
        public void ASalesmansScheduleSetByItsKeyIsSaved()
        {
            // Starts on schedule 0, so the second save has to change it.
            SlmnMast salesman = new SlmnMast { Salesman = "SCHED " + NewKey(), Comm_Schd = "0" };
            Saved.Check(salesman.Save(true));

            // Only the key changes while Comm_Schd still says 0, so a stored 2 can only come from
            // the key.
            salesman.CommSeqNum = 3;
            Saved.Check(salesman.Save(true));

            // The cached salesman data is cleared so that Get returns the saved row.
            SlmnMast.ClearCachedData();
            Assert.Equal("2", SlmnMast.Get(salesman.SeqNum).Comm_Schd);
        }

        /// <summary>A US supplier whose city holds digits transfers to a 1099 form with its city, state and zip.</summary>
        [Fact]
        public void ASupplierWhoseCityHasDigitsTransfersToA1099Form()
        {
            Assert.Equal(Country.UnitedStates, DbLogon.SystemConfiguration.CommonSettings.CountryCode);
            string name = "PALMS " + NewKey();
            // The city begins with digits. The expected split keeps 29 PALMS as the city, CA as
            // the state and 92277 as the zip.
            Saved.Check(new Supplier { Description = name, Pay_To = name, City_State = "29 PALMS, CA 92277" }.Save());
            // The staged form names the supplier saved above.
            TaxFormAP staged = new TaxFormAP { Supplier = name, TaxID = "55-" + NewKey(), Gross = 600 };
            Saved.Check(staged.Save(true));

            TaxForms form = staged.TaxFormTransfer();

            Assert.Equal(("29 PALMS", "CA", "92277"), (form.City, form.State, form.Zip));
        }

        /// <summary>DotColor and SpecialMessage are bit columns; a tag with both set loads back.</summary>
        [Fact]
        public void ATagsBitFlagsLoadBack()
        {
            TagAdd tag = new TagAdd { InvNum = "T" + NewKey(), SeqNum = 1, DotColor = true, SpecialMessage = true };
            // The save with true fills SysID, which Get uses to load the tag back.
            Saved.Check(tag.Save(true));

            TagAdd loaded = TagAdd.Get(tag.SysID);
            Assert.NotNull(loaded);
            Assert.True(loaded.DotColor && loaded.SpecialMessage);
        }

        /// <summary>Stone data received for an item that has none yet is stored under the item's number and sequence.</summary>
        [Fact]
        public void ReceivedStoneDataIsFoundByTheItem()
        {
            string item = "STN" + NewKey();
            // The stone fields and price code travel on a received roll item, and AddTalneVia
            // stores them for the item number and sequence 4.
            Stonext.AddTalneVia(new ReceivedRollItem
            {
                StoneMountainFlag = true, PriceCode = "05", RollNum = item, SeqNum = 4,
                StoneMountainGroup = "GRANITE", StoneMountainSurface = "HONED", StoneMountainDept = "STONE", StoneMountainQuality = "A"
            });

            // Looked up by sequence 4 and the item number given above.
            Stonext stone = Stonext.Get(4, item);
            Assert.NotNull(stone);
            Assert.Equal(("05", "GRANITE"), (stone.PrCode, stone.Group));
        }

        /// <summary>A pay state with no state account entry is reported and the employee's form is still made.</summary>
        [Fact]
        public void AStateWithoutAnAccountEntryIsReportedNotThrown()
        {
            Assert.Equal(Country.UnitedStates, DbLogon.SystemConfiguration.CommonSettings.CountryCode);
            // Precondition: QQ has no state account entry, so the missing-entry path is taken.
            Assert.False(DbLogon.SystemConfiguration.PayrollSettings.StateAccountInformation.ContainsKey("QQ"));
            const int year = 2041;
            // The last part is the first four digits of a random key, for example 482193 gives
            // 555-34-4821.
            Personnel worker = new Personnel { SS_Number = "555-34-" + NewKey().ToString().Substring(0, 4), WorkerID = NewKey(), FirstName = "NO", LastName = "STATEID", Tax_Type = "1", Pay_Type = "3", Pay_Cycle = "W", Active = true };
            Saved.Check(worker.Save(true));
            // Earnings and withholding are both recorded against state QQ.
            PayHistMulti multi = new PayHistMulti { EarningsState1 = "QQ", StateGross1 = 500, TaxState1 = "QQ", SWHTax1 = 20 };
            Saved.Check(multi.Save(true));
            // The pay history is tied to the worker and to the multi-state row by their SeqNums,
            // with a pay date inside the generated year.
            Saved.Check(new PayHistory { SeqNum = worker.SeqNum, SS_Number = worker.SS_Number, Tax_Type = "1", PayDate = new Date(year, 3, 6), Gross_Amt = 500, Fed_Gross = 500, PayHistMultSeqNum = multi.SeqNum }.Save(true));

            OperationResponseList result = TaxForms.Generate(new GenerateTaxFormFind { BeginDate = new Date(year, 1, 1), EndDate = new Date(year, 12, 31), TaxYear = year });

            // The missing state comes back as a message in the response, not as an exception.
            Assert.Contains("State Identification Number not defined for the following state: QQ", result.AllMessages);
            // The worker's form is still produced, with the 500 gross.
            Assert.Contains(TaxForms.GetAll(), f => f.SS_Number == worker.SS_Number && f.Gross_Amt == 500);
        }
    }
}
