/*
 * Each test saves a personnel-related or product link record under a random key, then reads it
 * back through its own lookup to confirm the stored values. Two tests go beyond a round trip: one
 * checks the withholding validator's refusal message, and one checks that clearing pay on the pay
 * date zeroes the earnings and the deduction. The Save(person, true) overloads are saved twice on
 * purpose, to show the second call updates the one row instead of adding another.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class PersonnelAndProductLinkRecordTests
    {
        private static int NewKey() => new Random().Next(100000, 999999);

        /// <summary>A new slot is inserted, found by its number, updated and deleted.</summary>
        [Fact]
        public void APostProviderSlotIsInsertedUpdatedAndDeleted()
        {
            // The slot's number is chosen here rather than assigned on save, so Get(seqNum) can
            // find it right away.
            int seqNum = NewKey();
            PostProvider slot = new PostProvider { SEQNUM = seqNum, INS_SEQNUM = 4, FIRSTNAME = "ANA", EARNINGS = 120 };
            Saved.Check(slot.Save(true));
            Assert.Equal(120, PostProvider.Get(seqNum).EARNINGS);

            slot.EARNINGS = 95;
            Saved.Check(slot.Save(true));
            // Assert.Single on the list lookup fails if the second save inserted another row
            // instead of updating.
            Assert.Equal(95, Assert.Single(PostProvider.Get(new List<int> { seqNum })).EARNINGS);

            Assert.False(slot.Delete(true).IsError);
            // After the delete, the same lookup that found the row must return null.
            Assert.Null(PostProvider.Get(seqNum));
        }

        /// <summary>Saving by personnel number twice inserts the row once, then updates it.</summary>
        [Fact]
        public void PersonnelDatesSavedByPersonnelNumberTwiceKeepOneRow()
        {
            int person = NewKey();
            PersonnelDate dates = new PersonnelDate { ContractorLic = "LIC-1" };
            Saved.Check(dates.Save(person, true));
            // After the first save, the record's SeqNum equals the personnel number it was saved
            // under.
            Assert.Equal(person, dates.SeqNum);

            dates.ContractorLic = "LIC-2";
            Saved.Check(dates.Save(person, true));
            // A second row for the same number would make Assert.Single fail. The value must be
            // the updated one.
            Assert.Equal("LIC-2", Assert.Single(PersonnelDate.GetBySeqNum(new List<int> { person })).ContractorLic);
        }

        [Fact]
        public void PersonnelExtrasSavedByPersonnelNumberTwiceKeepOneRow()
        {
            int person = NewKey();
            PersonnelExtra extra = new PersonnelExtra { EstAnnualPay = 52000 };
            Saved.Check(extra.Save(person, true));
            Assert.Equal(person, extra.SeqNum);

            extra.EstAnnualPay = 54000;
            Saved.Check(extra.Save(person, true));
            Assert.Equal(54000, Assert.Single(PersonnelExtra.GetBySeqNum(new List<int> { person })).EstAnnualPay);
        }

        /// <summary>A worker who has a TX withholding row cannot get a second TX row.</summary>
        [Fact]
        public void ASecondWithholdingForTheSameTwoLetterStateIsRefused()
        {
            int person = NewKey();
            // The first TX row is saved. The second record at 460 is only validated, never saved.
            Saved.Check(new PersonnelState { PerSeqNum = person, State_Subst = "TX" }.Save(true));

            var second = new PersonnelState { PerSeqNum = person, State_Subst = "TX" };
            Assert.Contains("already has Taxes defined for this State", new PersonnelStateValidator(second).Validate(ModelOperation.Insert).Messages);
        }

        /// <summary>Clearing pay on the worker's pay date saves the earnings and the A/R deduction as zero.</summary>
        [Fact]
        public void ClearingPayOnThePayDateZeroesEarningsAndTheReceivableDeduction()
        {
            Date payDate = new Date(2031, 6, 13);
            // The receivable deduction sits in the first misc slot with the A/R description.
            // Earnings and that deduction both start non-zero, so reading zero back shows they
            // were cleared.
            Personnel worker = new Personnel { WorkerID = NewKey(), LastName = "CLEARPAY", SS_Number = NewKey().ToString(), PayDate = payDate, Earnings1 = 800, EarningsDesc1 = "REGULAR", Misc1 = 25, Misc_Desc1 = "A/R", Misc_Type1 = "2" };
            Saved.Check(worker.Save(true));

            // The date passed equals the worker's PayDate, which is the case the summary
            // describes.
            Saved.Check(Personnel.ClearExistingPay(new List<Personnel> { worker }, payDate));

            Personnel loaded = Personnel.Get(worker.SeqNum);
            Assert.Equal(0, loaded.Earnings1);
            Assert.Equal(0, loaded.Misc1);
        }

        /// <summary>The search by find gives the year-to-date rows themselves.</summary>
        [Fact]
        public void YearToDateRowsFoundByAFindLoadBack()
        {
            int person = NewKey();
            Saved.Check(new PersonnelYTD { PerSeqNum = person, Type = "FWH", Amount = 12.5 }.Save(true));

            // IsType requires the element to be exactly PersonnelYTD, not a subtype.
            PersonnelYTD found = Assert.IsType<PersonnelYTD>(Assert.Single(PersonnelYTD.Get(new PersonnelYTDFind { PersonnelSeqNum = person })));
            Assert.Equal(12.5, found.Amount);
        }

        /// <summary>An inactive department (a bit column) loads back.</summary>
        [Fact]
        public void AnInactiveDepartmentLoadsBack()
        {
            PersonnelDept dept = new PersonnelDept { Department = "CLOSED " + NewKey(), Inactive = true };
            Saved.Check(dept.Save(true));

            PersonnelDept loaded = PersonnelDept.Get(dept.SeqNum);
            Assert.NotNull(loaded);
            Assert.True(loaded.Inactive);
        }

        /// <summary>A crossover link with money costs and its bit default choice loads back.</summary>
        [Fact]
        public void AProductLinkWithCostsAndADefaultChoiceLoadsBack()
        {
            // CutCost 14.25 is a value with cents, so the assertion at 511 would catch it if the
            // column dropped them.
            ProdLink link = new ProdLink { PrivateStyle = "HOUSE " + NewKey(), Supplier = "LINK MILLS", RollCost = 12.5, CutCost = 14.25, DefaultChoice = true };
            Saved.Check(link.Save(true));

            ProdLink loaded = ProdLink.Get(link.SeqNum);
            Assert.NotNull(loaded);
            Assert.Equal(14.25, loaded.CutCost);
            Assert.True(loaded.DefaultChoice);
        }
    }
}
