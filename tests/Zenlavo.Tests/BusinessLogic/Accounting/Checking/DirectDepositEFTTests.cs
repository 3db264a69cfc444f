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
            // TRNumber is held as a string, so its leading zero survives the save.
            Saved.Check(new Supplier { Description = "EFTRT MILLS", Pay_To = "EFTRT MILLS", BankActNumber = "123456789", TRNumber = "021000021", Type = "C" }.Save());
            Saved.Check(new ActsPay { Supplier = "EFTRT MILLS", Inv_Num = "EFTRT-1", Inv_Date = Date.Now, Due_Date = Date.Now, Discountable = 100 }.Save(true));
            // A setup is created only when none exists, so an existing one is left as it is.
            if (ESetup.Get() == null)
            {
                Saved.Check(JsonConvert.DeserializeObject<ESetupJsonModel>("{\"BusinessName\":\"EFTRT FLOORS\",\"TaxID\":\"123456789\",\"ACHTR\":\"021000021\"}").GenerateModel().Save());
            }
            var parameters = new CheckWritingParameters(new CheckingAccount { ActCode = "110100" })
            {
                CheckDate = Date.Now, FundsAvailableDate = Date.Now, CheckRunType = BankAccountType.EFT,
                EFTBusinessInformation = new EBUSI { ACHAccessNumber = "EFTRT.TXT", BankTR = "021000021", BankName = "FIRST BANK", ActNumber = "5550001111" }
            };
            // Item1 holds the checks and Item2 the save result; the single check goes into the
            // file under key 1.
            var checks = Check.CreateChecksFromAPFlagList(new List<int> { ActsPay.Get("EFTRT MILLS", "EFTRT-1").SeqNum }, parameters);
            Saved.Check(checks.Item2);
            var eft = new DirectDepositEFT(parameters, new SortedDictionary<int, Check> { { 1, checks.Item1.Single() } });
            Assert.False(eft.IsError, eft.ErrorMessage);

            // A GUID-named folder keeps runs from colliding, and it is removed before the
            // assertion, so a failed check leaves no folder behind.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eftrt-" + Guid.NewGuid().ToString("N"))).FullName;
            // In the ACH file format, entry detail records are the lines of record type 6.
            string entry = File.ReadAllLines(eft.PostToFile(folder)).First(l => l.StartsWith("6"));
            Directory.Delete(folder, true);
            Assert.Equal("021000021", entry.Substring(3, 9));
        }
    }
}
