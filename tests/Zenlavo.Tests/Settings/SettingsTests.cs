/*
 * Checks that the settings reached through SystemConfiguration write and read the same stored
 * rows. Each test makes a new configuration from a user name and compares it with what another
 * configuration reads, or with the raw rows fetched by Store, Stored and Sql, which bypass the
 * settings classes. Most tests use a throwaway name from NewUser, so their per-user rows cannot
 * meet another test's. Tests that change rows seen by every user, or by the signed-in user,
 * capture the old value first and write it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Settings;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Settings
{
    /// <summary>
    /// Shares the Database collection, so xUnit does not run these tests alongside the other
    /// classes in it; all of them use the same database and DbLogon's static state.
    /// </summary>
    [Collection("Database")]
    public class SettingsTests
    {
        [Fact]
        public void ASettingSetForTheSignedInUserIsReadBackByAFreshConfiguration()
        {
            // This object belongs to the signed-in user's configuration, so its old value is
            // captured here and restored in finally.
            OrderEntrySettings orderEntry = DbLogon.SystemConfiguration.OrderEntry;
            LockSoldTo before = orderEntry.LockSoldTo;
            try
            {
                orderEntry.LockSoldTo = LockSoldTo.AfterEverySave;
                Assert.Equal(LockSoldTo.AfterEverySave, new SystemConfiguration(DbLogon.Username).OrderEntry.LockSoldTo);
                Assert.Equal("2", Stored(DbLogon.Username, "Lock Sold-To"));
            }
            finally
            {
                orderEntry.LockSoldTo = before;
            }
        }

        [Fact]
        public void GettersGiveTheirDefaultsWhenNothingIsStoredAndConvertStoredText()
        {
            // A new user has no rows, so each getter below must return its default: quantity 1,
            // new-line price on and no sold-to lock.
            string user = NewUser();
            OrderEntrySettings empty = new SystemConfiguration(user).OrderEntry;
            Assert.Equal(1, empty.DefaultOrderLineQuantity);
            Assert.True(empty.SetNewLinePrice);
            Assert.Equal(LockSoldTo.NoLock, empty.LockSoldTo);

            Store(user, "Order Entry", "Item Quantity", "");
            Store(user, "Order Entry", "Set New Line Price", "N");
            Store(user, "Order Entry", "Show Costs", "Y");
            Store(user, "Order Entry", "Lock Sold-To", "1");
            Store(user, "Order Entry", "Default Credit Limit", "2500.5");
            OrderEntrySettings stored = new SystemConfiguration(user).OrderEntry;
            Assert.Equal(1, stored.DefaultOrderLineQuantity);
            Assert.False(stored.SetNewLinePrice);
            Assert.True(stored.ShowCost);
            Assert.Equal(LockSoldTo.AfterInitialSave, stored.LockSoldTo);
            Assert.Equal(2500.5, stored.DefaultCreditLimit);

            // Unlike the order entry flags stored as "Y"/"N", this common flag is written as "1"
            // or "0".
            CommonSettings common = new SystemConfiguration(user).CommonSettings;
            common.UseEvenRowBackground = true;
            Assert.Equal("1", Stored(user, "UseEvenRowBackground"));
            common.UseEvenRowBackground = false;
            Assert.Equal("0", Stored(user, "UseEvenRowBackground"));
            Assert.False(new SystemConfiguration(user).CommonSettings.UseEvenRowBackground);
        }

        [Fact]
        public void AReadValueIsKeptUntilReset()
        {
            string user = NewUser();
            // This reader is created before any write, so its first read of Name is the empty
            // default and it keeps that value.
            EmailSettings reader = new SystemConfiguration(user).EmailSettings;
            Assert.Equal("", reader.Name);

            // The write goes through a different instance, so the cached reader still answers ""
            // until Reset makes it read the row again.
            new SystemConfiguration(user).EmailSettings.Name = "Pat Lee";
            Assert.Equal("", reader.Name);
            reader.Reset();
            Assert.Equal("Pat Lee", reader.Name);
        }

        [Fact]
        public void AUsersSettingFallsBackToTheGlobalRowAndSharedSettingsAreSeenByAll()
        {
            string first = NewUser(), second = NewUser();
            string key = "EMAIL-YourRealName";
            // A row under GLOBAL_USER applies to every user who has no row of their own; it is
            // deleted in finally because it would leak into other tests.
            Store(AbstractSettings.GLOBAL_USER, AbstractSettings.BIDPRO_OPTIONS, key, "Front Desk");
            try
            {
                EmailSettings own = new SystemConfiguration(first).EmailSettings;
                Assert.Equal("Front Desk", own.Name);
                // Writing creates the first user's own row and leaves the global row alone, so the
                // second user still gets "Front Desk".
                own.Name = "Ann";
                Assert.Equal("Ann", new SystemConfiguration(first).EmailSettings.Name);
                Assert.Equal("Front Desk", new SystemConfiguration(second).EmailSettings.Name);
                Assert.Equal("Front Desk", Stored(AbstractSettings.GLOBAL_USER, key));
            }
            finally
            {
                Sql("DELETE FROM [dbo].[UserPrivateSetting] WHERE [UserName]=@p0 AND [Parameter]=@p1", AbstractSettings.GLOBAL_USER, key);
            }

            // StoreByNumber is seen across users, since a change made through the first user is
            // read by the second; it is therefore restored afterwards.
            OrderEntrySettings shared = new SystemConfiguration(first).OrderEntry;
            bool before = shared.StoreByNumber;
            try
            {
                shared.StoreByNumber = !before;
                Assert.Equal(!before, new SystemConfiguration(second).OrderEntry.StoreByNumber);
            }
            finally
            {
                shared.StoreByNumber = before;
            }
        }

        [Fact]
        public void PosConfigLinesAreStoredUnderTheirNumberAndEncryptedWhenAsked()
        {
            // The PosEqu value is used directly as the POSConfig seqNo of this line.
            int line = (int)PosEqu.GWC_MaxGenerateMinutes;
            // With the line removed, the getter falls back to 60.
            Sql("DELETE FROM [dbo].[POSConfig] WHERE [seqNo]=@p0", line);
            Assert.Equal(60, new SystemConfiguration(NewUser()).GatewaySettings.MaxGenerateMinutes);
            try
            {
                // Two writes from different users: the second must replace the line the first one
                // stored, so the single stored Line_ reads "20".
                new SystemConfiguration(NewUser()).GatewaySettings.MaxGenerateMinutes = 15;
                new SystemConfiguration(NewUser()).GatewaySettings.MaxGenerateMinutes = 20;
                Assert.Equal("20", Sql("SELECT [Line_] FROM [dbo].[POSConfig] WHERE [seqNo]=@p0", line));
                Assert.Equal(20, new SystemConfiguration(NewUser()).GatewaySettings.MaxGenerateMinutes);
            }
            finally
            {
                Sql("DELETE FROM [dbo].[POSConfig] WHERE [seqNo]=@p0", line);
            }

            PayrollSettings payroll = new SystemConfiguration(NewUser()).PayrollSettings;
            try
            {
                payroll.IsPreparePayLocked = true;
                Assert.True(new SystemConfiguration(NewUser()).PayrollSettings.IsPreparePayLocked);
                // The lock is read back as true, but its raw line must not be the plain text "1",
                // so the value is stored in another form.
                Assert.NotEqual("1", Sql("SELECT [Line_] FROM [dbo].[POSConfig] WHERE [seqNo]=@p0", (int)PosEqu.PreparePayrollLock));
            }
            finally
            {
                payroll.IsPreparePayLocked = false;
            }
        }

        [Fact]
        public void AMissingRSysConfigLineIsInsertedUnderItsNumber()
        {
            Sql("DELETE FROM [dbo].[RSysConfig] WHERE [LineNum]=@p0", 31);
            Sql("DELETE FROM [dbo].[POSConfig] WHERE [seqNo]=@p0", (int)PosEqu.CGRollNumPrefix);
            InventorySettings inventory = new SystemConfiguration(NewUser()).InventorySettings;
            Assert.Equal("CG2", inventory.NextCGRollNumber());
            // The stored line carries two leading spaces before "CG2"; trailing padding is trimmed
            // before comparing.
            Assert.Equal("  CG2", Sql("SELECT [Line] FROM [dbo].[RSysConfig] WHERE [LineNum]=@p0", 31).TrimEnd());
            // A second call on the same object advances the counter from 2 to 3.
            Assert.Equal("CG3", inventory.NextCGRollNumber());
        }

        [Fact]
        public void EmailCredentialsAreStoredEncryptedAndReadBack()
        {
            string user = NewUser();
            EmailSettings email = new SystemConfiguration(user).EmailSettings;
            email.SmtpUsername = "mailer@example.com";
            email.SmtpPassword = "s3cret!";
            email.AuthenticationUsername = "relay";
            email.AuthenticationPassword = "p@ss";

            // The stored password must differ from the text that was set, yet a fresh
            // configuration reads the original text back.
            Assert.NotEqual("s3cret!", Stored(user, "EMAIL-Password"));
            EmailSettings fresh = new SystemConfiguration(user).EmailSettings;
            Assert.Equal("mailer@example.com", fresh.SmtpUsername);
            Assert.Equal("s3cret!", fresh.SmtpPassword);
            Assert.Equal("relay", fresh.AuthenticationUsername);
            Assert.Equal("p@ss", fresh.AuthenticationPassword);
        }

        [Fact]
        public void EachSettingIsWrittenUnderTheKeyItIsReadFrom()
        {
            string user = NewUser();
            SystemConfiguration config = new SystemConfiguration(user);
            config.OrderEntry.AlwaysShowInstallStore = true;
            config.PaymentSettings.AllowCrossStorePayment = true;
            config.RecycleFeeSettings.FeeProductCodes = new List<string> { "01", "02" };
            // The second assignment replaces the whole list, so only "05" is read back, not "01",
            // "02" and "05".
            config.RecycleFeeSettings.FeeProductCodes = new List<string> { "05" };
            SystemConfiguration fresh = new SystemConfiguration(user);
            Assert.True(fresh.OrderEntry.AlwaysShowInstallStore);
            Assert.True(fresh.PaymentSettings.AllowCrossStorePayment);
            Assert.Equal(new[] { "05" }, fresh.RecycleFeeSettings.FeeProductCodes);

            ScheduleProSettings schedule = new SystemConfiguration(user).ScheduleProSettings;
            // The previous values are captured and written back in finally, so the test leaves
            // these settings as it found them.
            string track1 = schedule.Track1Required, track2 = schedule.Track2Required;
            try
            {
                schedule.Track1Required = "Warning";
                schedule.Track2Required = "Restrict";
                ScheduleProSettings read = new SystemConfiguration(user).ScheduleProSettings;
                Assert.Equal(("Warning", "Restrict"), (read.Track1Required, read.Track2Required));
            }
            finally
            {
                schedule.Track1Required = track1;
                schedule.Track2Required = track2;
            }
        }

        [Fact]
        public void WithNoPortStoredMailGoesToTheSmtpPortOfItsSslSetting()
        {
            string secure = NewUser(), plain = NewUser();
            // No port is ever stored for either user, so SmartPort is chosen only from UseSSL: 587
            // with SSL, 25 without.
            new SystemConfiguration(secure).EmailSettings.UseSSL = true;
            new SystemConfiguration(plain).EmailSettings.UseSSL = false;
            Assert.Equal(587, new SystemConfiguration(secure).EmailSettings.SmtpPort);
            Assert.Equal(25, new SystemConfiguration(plain).EmailSettings.SmtpPort);
        }

        [Fact]
        public void ASessionRollUnitOverrideGivesItsOwnRoundFactor()
        {
            // RollUnitOverride is static on DbLogon and affects every configuration made while it
            // is set. The finally block puts back UseDefaults, not the previous value.
            DbLogon.RollUnitOverride = RollUnitOverrides.LinearMeter;
            try
            {
                Assert.Equal(6, new SystemConfiguration(NewUser()).CommonSettings.RollGoodRoundFactor);
            }
            finally
            {
                DbLogon.RollUnitOverride = RollUnitOverrides.UseDefaults;
            }
        }

        [Fact]
        public void ANewPurchaseOrderLineFollowsTheLastLineOfItsOrder()
        {
            Saved.Check(new PurOrder { PoNum = "NPL00001", PoLine = 1, Supplier = "NPL MILLS", Pr_Code = "01", Status = "O" }.Save(true));
            InventorySettings inventory = new SystemConfiguration(NewUser()).InventorySettings;
            Assert.Equal(2, inventory.NextPurchaseOrderLine("NPL00001"));
            Assert.Equal(1, inventory.NextPurchaseOrderLine("NPL00002"));
        }

        [Fact]
        public void ThePayrollBidOptionsEmailAddressKeepsThe1099FilingAddress()
        {
            string user = NewUser();
            new SystemConfiguration(user).PayrollSettings.ElectronicFiling1099Address = "12 MILL RD";
            // The two setters run on separate configurations; the read-back checks that the second
            // write left the 1099 address in place.
            new SystemConfiguration(user).PayrollSettings.BidProOptionsEMAILYourEMailAddress = "payroll@example.com";

            PayrollSettings read = new SystemConfiguration(user).PayrollSettings;
            Assert.Equal(("12 MILL RD", "payroll@example.com"), (read.ElectronicFiling1099Address, read.BidProOptionsEMAILYourEMailAddress));
        }

        private static string NewUser()
        {
            // The prefix plus 12 hex characters gives a 14-character name that is new on each
            // call, so no stored row already belongs to it.
            return "ts" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        private static void Store(string user, string section, string key, string value)
        {
            // Every row is written with ConfigStore 'BCOE'; the section goes into ParameterType.
            Sql("INSERT INTO [dbo].[UserPrivateSetting] ([UserName],[ConfigStore],[ParameterType],[Parameter],[ParameterValue]) VALUES (@p0,'BCOE',@p1,@p2,@p3)",
                user, section, key, value);
        }

        private static string Stored(string user, string key)
        {
            // Matches on user and parameter only, ignoring the section, so a key must be unique
            // within a user's rows.
            return Sql("SELECT [ParameterValue] FROM [dbo].[UserPrivateSetting] WHERE [UserName]=@p0 AND [Parameter]=@p1", user, key);
        }

        private static string Sql(string text, params object[] values)
        {
            // Values bind by position to @p0, @p1 and so on. The same helper runs INSERT and
            // DELETE statements, whose scalar result is ignored.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = text;
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.AddWithValue("@p" + i, values[i]);
                }
                return cmd.ExecuteScalar<string>(null);
            }
        }
    }
}
