/*
 * Each test saves one record under a random key and validates that saved record, expecting no
 * duplicate error. It then validates a fresh, never-saved record that repeats only the checked
 * key, expecting the error. Together the two checks show that the validator tells a record's own
 * row apart from another row holding the same values.
 */
using System;
using Xunit;
using Zenlavo.Model;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    /// <summary>A saved record's own row is no duplicate of it; another record with the same values is.</summary>
    [Collection("Database")]
    public class DuplicateCheckValidatorTests
    {
        /// <summary>
        /// The six-digit suffix keeps rows left by earlier runs from sharing the description,
        /// county or prefix being checked.
        /// </summary>
        private static string NewText(string prefix) => prefix + new Random().Next(100000, 999999);

        [Fact]
        public void ASavedCertificationTypeIsNoDuplicateOfItself()
        {
            CertificationType type = new CertificationType { Description = NewText("CERT") };
            Saved.Check(type.Save());

            Assert.False(type.GetDataValidator().Validate(ModelOperation.Save).IsError);
            Assert.True(new CertificationType { Description = type.Description }.GetDataValidator().Validate(ModelOperation.Save).IsError);
        }

        [Fact]
        public void ASavedRecurringDescriptionIsNoDuplicateOfItself()
        {
            RecurDesc desc = new RecurDesc { Description = NewText("RECUR") };
            Saved.Check(desc.Save());

            Assert.False(desc.GetDataValidator().Validate(ModelOperation.Save).IsError);
            Assert.True(new RecurDesc { Description = desc.Description }.GetDataValidator().Validate(ModelOperation.Save).IsError);
        }

        [Fact]
        public void ASavedCountyIsNoDuplicateOfItself()
        {
            // The abbreviation is random as well, so only the county can make the second record at
            // 87 a duplicate.
            UK_County county = new UK_County { County = NewText("COUNTY"), Abbreviation = new Random().Next(10000, 99999).ToString() };
            Saved.Check(county.Save());

            Assert.False(county.GetDataValidator().Validate(ModelOperation.Save).IsError);
            Assert.True(new UK_County { County = county.County }.GetDataValidator().Validate(ModelOperation.Save).IsError);
        }

        [Fact]
        public void ASavedCreditCardConfigIsNoDuplicateOfItself()
        {
            CreditCardConf conf = new CreditCardConf { CardPrefix = new Random().Next(1000, 9999).ToString(), DefaultStore = 0 };
            Saved.Check(conf.Save(true));
            // The field changes after the save, so the Update validation runs on a record that
            // differs from its stored row in a field outside the checked pair.
            conf.MerchantCode = "M1";

            // This looks for the named result instead of IsError, so results from other rules
            // cannot decide the assertion.
            Assert.False(conf.GetDataValidator().Validate(ModelOperation.Update).Results.ContainsKey("CreditCardConf.CardPrefix/DefaultStore"));
            Assert.True(new CreditCardConf { CardPrefix = conf.CardPrefix, DefaultStore = 0 }.GetDataValidator().Validate(ModelOperation.Insert).Results.ContainsKey("CreditCardConf.CardPrefix/DefaultStore"));
        }
    }
}
