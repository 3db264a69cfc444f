/*
 * Builds ACH files for EFT check runs. Each test saves suppliers and open payables, makes checks
 * from the payables with Check.CreateChecksFromAPFlagList and hands them to DirectDepositEFT in a
 * dictionary keyed by order. The tests then inspect the record lines by their first character: 6
 * for entry detail, 8 for batch control and 9 for file control. Type "F" suppliers, which are the
 * tax deposits, are set beside an ordinary Type "C" supplier to check how batches are split and
 * totalled. ESetup is created only if missing, so every test shares the first one saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.Accounting.Checking
{
    [Collection("Database")]
    public class DirectDepositEFTTests
    {
        /// <summary>A supplier's routing number with a leading zero goes into its entry line (positions 4-12) as written, 021000021.</summary>
        [Fact]
        public void TheAchFileCarriesTheSuppliersRoutingNumberWithItsLeadingZero()
        {
            // The routing number 021000021 starts with a zero and is held as a string, so the
            // saved value keeps that digit.
            Saved.Check(new Supplier { Description = "EFTRT MILLS", Pay_To = "EFTRT MILLS", BankActNumber = "123456789", TRNumber = "021000021", Type = "C" }.Save());
            Saved.Check(new ActsPay { Supplier = "EFTRT MILLS", Inv_Num = "EFTRT-1", Inv_Date = Date.Now, Due_Date = Date.Now, Discountable = 100 }.Save(true));
            if (ESetup.Get() == null)
            {
                Saved.Check(JsonConvert.DeserializeObject<ESetupJsonModel>("{\"BusinessName\":\"EFTRT FLOORS\",\"TaxID\":\"123456789\",\"ACHTR\":\"021000021\"}").GenerateModel().Save());
            }
            var parameters = new CheckWritingParameters(new CheckingAccount { ActCode = "110100" })
            {
                CheckDate = Date.Now, FundsAvailableDate = Date.Now, CheckRunType = BankAccountType.EFT,
                EFTBusinessInformation = new EBUSI { ACHAccessNumber = "EFTRT.TXT", BankTR = "021000021", BankName = "FIRST BANK", ActNumber = "5550001111" }
            };
            // One payable gives one check. Single fails if the run produced a different number of
            // checks.
            var checks = Check.CreateChecksFromAPFlagList(new List<int> { ActsPay.Get("EFTRT MILLS", "EFTRT-1").SeqNum }, parameters);
            // Item2 is the run's save result. It is checked before the checks are used.
            Saved.Check(checks.Item2);
            var eft = new DirectDepositEFT(parameters, new SortedDictionary<int, Check> { { 1, checks.Item1.Single() } });
            Assert.False(eft.IsError, eft.ErrorMessage);

            // A folder with a fresh GUID name keeps files from other runs out of the way. It is
            // deleted before the assertion, so a failed comparison leaves nothing behind.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eftrt-" + Guid.NewGuid().ToString("N"))).FullName;
            string entry = File.ReadAllLines(eft.PostToFile(folder)).First(l => l.StartsWith("6"));
            Directory.Delete(folder, true);
            // Substring(3, 9) reads positions 4-12 with its zero-based start: the receiving
            // routing number in an entry detail line.
            Assert.Equal("021000021", entry.Substring(3, 9));
        }

        /// <summary>A run with a tax deposit and a supplier payment closes the supplier's batch (a second batch control) and ends with a file control for both batches.</summary>
        [Fact]
        public void ATaxDepositWithASupplierPaymentStillGetsBatchAndFileControls()
        {
            Saved.Check(new Supplier { Description = "000-00-0941", Pay_To = "IRS", BankActNumber = "987654321", TRNumber = "021000021", Type = "F" }.Save());
            Saved.Check(new Supplier { Description = "EFTTX MILLS", Pay_To = "EFTTX MILLS", BankActNumber = "123456789", TRNumber = "021000021", Type = "C" }.Save());
            Saved.Check(new ActsPay { Supplier = "000-00-0941", Inv_Num = "EFTTX-1", Inv_Date = Date.Now, Due_Date = Date.Now, Discountable = 40 }.Save(true));
            Saved.Check(new ActsPay { Supplier = "EFTTX MILLS", Inv_Num = "EFTTX-2", Inv_Date = Date.Now, Due_Date = Date.Now, Discountable = 100 }.Save(true));
            if (ESetup.Get() == null)
            {
                Saved.Check(JsonConvert.DeserializeObject<ESetupJsonModel>("{\"BusinessName\":\"EFTRT FLOORS\",\"TaxID\":\"123456789\",\"ACHTR\":\"021000021\"}").GenerateModel().Save());
            }
            var parameters = new CheckWritingParameters(new CheckingAccount { ActCode = "110100" })
            {
                CheckDate = Date.Now, FundsAvailableDate = Date.Now, CheckRunType = BankAccountType.EFT,
                EFTBusinessInformation = new EBUSI { ACHAccessNumber = "EFTTX.TXT", BankTR = "021000021", BankName = "FIRST BANK", ActNumber = "5550001111" }
            };
            // Both payables go into one run. The checks are then picked by supplier, so the tax
            // deposit is key 1 and the supplier payment is key 2.
            var checks = Check.CreateChecksFromAPFlagList(new List<int> { ActsPay.Get("000-00-0941", "EFTTX-1").SeqNum, ActsPay.Get("EFTTX MILLS", "EFTTX-2").SeqNum }, parameters);
            Saved.Check(checks.Item2);
            var eft = new DirectDepositEFT(parameters, new SortedDictionary<int, Check>
            {
                { 1, checks.Item1.Single(c => c.Supplier == "000-00-0941") }, { 2, checks.Item1.Single(c => c.Supplier == "EFTTX MILLS") }
            });

            // FileBody is split on Environment.NewLine with empty entries removed, so a trailing
            // newline adds no blank record.
            string[] lines = eft.FileBody.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // Two lines starting with 8 mean two batch controls. A line starting with 9000002 is a
            // file control whose six-digit batch count reads 000002.
            Assert.Equal(2, lines.Count(l => l.StartsWith("8")));
            Assert.Contains(lines, l => l.StartsWith("9000002"));
        }

        /// <summary>Two tax deposits to one form in one run each get their own batch; the second batch's offset entry and control carry its own amount and its own three records, not the first batch's too.</summary>
        [Fact]
        public void TheSecondTaxBatchCarriesOnlyItsOwnAmountAndRecords()
        {
            Saved.Check(new Supplier { Description = "000-00-0940", Pay_To = "IRS", BankActNumber = "987654321", TRNumber = "021000021", Type = "F" }.Save());
            Saved.Check(new ActsPay { Supplier = "000-00-0940", Inv_Num = "EFTT2-1", Inv_Date = Date.Now, Due_Date = Date.Now, Discountable = 40 }.Save(true));
            Saved.Check(new ActsPay { Supplier = "000-00-0940", Inv_Num = "EFTT2-2", Inv_Date = Date.Now, Due_Date = Date.Now, Discountable = 25 }.Save(true));
            if (ESetup.Get() == null)
            {
                Saved.Check(JsonConvert.DeserializeObject<ESetupJsonModel>("{\"BusinessName\":\"EFTRT FLOORS\",\"TaxID\":\"123456789\",\"ACHTR\":\"021000021\"}").GenerateModel().Save());
            }
            var parameters = new CheckWritingParameters(new CheckingAccount { ActCode = "110100" })
            {
                CheckDate = Date.Now, FundsAvailableDate = Date.Now, CheckRunType = BankAccountType.EFT,
                EFTBusinessInformation = new EBUSI { ACHAccessNumber = "EFTT2.TXT", BankTR = "021000021", BankName = "FIRST BANK", ActNumber = "5550001111" }
            };
            // one run per payment, so each becomes its own check
            var checks = new[] { "EFTT2-1", "EFTT2-2" }.Select(invoice => Check.CreateChecksFromAPFlagList(new List<int> { ActsPay.Get("000-00-0940", invoice).SeqNum }, parameters)).ToList();
            // Each run's save result is checked on its own before the checks are used.
            checks.ForEach(run => Saved.Check(run.Item2));
            Check second = checks[1].Item1.Single();
            var eft = new DirectDepositEFT(parameters, new SortedDictionary<int, Check> { { 1, checks[0].Item1.Single() }, { 2, second } });

            string[] lines = eft.FileBody.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // The amount in cents as text. For a 25.00 check, (25 * 100.00).ToString() gives
            // "2500".
            string amount = (second.Amount * 100.00).ToString();
            // ElementAt(1) takes the second batch control. Positions 5-10, Substring(4, 6), hold
            // its entry and addenda count, expected to be 000003. Positions 33-44, Substring(32,
            // 12), hold its total credit, zero-padded to 12 digits.
            string control = lines.Where(l => l.StartsWith("8")).ElementAt(1);
            Assert.Equal("000003", control.Substring(4, 6));
            Assert.Equal(amount.PadLeft(12, '0'), control.Substring(32, 12));
            // The supplier's entries also carry 021000021 but account 987654321. Filtering on the
            // account field, positions 13-29, for 5550001111 leaves the offset entries to the
            // business's own account. The second of these must carry the second check's cents in
            // positions 30-39, padded to 10 digits.
            Assert.Equal(amount.PadLeft(10, '0'), lines.Where(l => l.StartsWith("6") && l.Substring(3, 9) == "021000021" && l.Substring(12, 17).Trim() == "5550001111").ElementAt(1).Substring(29, 10));
        }
    }
}
