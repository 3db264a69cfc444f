/*
 * Database test of the duplicate-customer rule: a matching name with the same phone digits is
 * refused, whatever punctuation the phone is written with.
 */
using Xunit;
using Zenlavo.Model;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class CustomerTests
    {
        [Fact]
        public void ACustomerWithTheNameAndPhoneOfAnotherIsRefusedHoweverThePhoneIsWritten()
        {
            TestData.Store(1);
            Saved.Check(new Customer { Cust_Name = "TWICE, TINA", Telephone1 = "(555)2013344", StoreCode = 1 }.Save());

            // The digits are the same as the first customer's, 5552013344, in dotted form.
            OperationResponseList refused = new Customer { Cust_Name = "TWICE, TINA", Telephone1 = "555.201.3344", StoreCode = 1 }.Save();
            Assert.Contains("with this name and phone number already exists", refused.AllMessages);
            // The same name with a different number saves, so both must match to be refused.
            Saved.Check(new Customer { Cust_Name = "TWICE, TINA", Telephone1 = "555-201-9999", StoreCode = 1 }.Save());
        }
    }
}
