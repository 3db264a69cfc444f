/*
 * Exercises RecordLocking: locks taken through DbLogon.RecordLocking and through separate
 * instances built with another argument are checked for ownership, refusal and release, and the
 * key builder CreateValueString is checked on its own. Invoice keys come from a new Guid, so locks
 * from other runs never collide.
 */
using System;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Locking;

namespace Zenlavo.Tests.Locking
{
    [Collection("Database")]
    public class RecordLockingTests
    {
        private static string NewInvoice() => "INV" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void ATempTableLockIsSeenAndRefusedByASecondOwnerUntilReleased()
        {
            string invoice = NewInvoice();
            // The first lock is taken with the five-argument form; the API test below makes the
            // same checks with the two-argument form.
            LockResults first = DbLogon.RecordLocking.Lock(LockType.Header, invoice, null, null, false);
            Assert.NotNull(first.LockEntry);

            RecordLocking other = new RecordLocking("s2");
            Assert.Equal(DatabaseFixture.User, other.IsLocked(LockType.Header, invoice).Username);
            // The second instance sees the first owner's user name and is refused: it gets no
            // entry and OwnLock is false.
            LockResults second = other.Lock(LockType.Header, invoice, null, null, false);
            Assert.Null(second.LockEntry);
            Assert.False(second.OwnLock);

            Assert.True(DbLogon.RecordLocking.UnLock(first.LockEntry));
            Assert.Null(other.IsLocked(LockType.Header, invoice));
        }

        [Fact]
        public void ATempTableLockTakenByAnotherInstanceIsReleasedByItsEntry()
        {
            string invoice = NewInvoice();
            RecordLocking other = new RecordLocking("s3");
            LockEntry entry = other.Lock(LockType.Header, invoice, null, null, false).LockEntry;
            Assert.NotNull(entry);

            // An instance can release a lock it took itself by passing back the entry that Lock
            // gave it.
            Assert.True(other.UnLock(entry));
            Assert.Null(other.IsLocked(LockType.Header, invoice));
        }

        [Fact]
        public void AnApiLockIsSeenAndRefusedByASecondOwnerUntilReleased()
        {
            string invoice = NewInvoice();
            LockResults first = DbLogon.RecordLocking.Lock(LockType.Header, invoice);
            Assert.True(first.OwnLock);
            Assert.True(DbLogon.RecordLocking.OwnLock(first.LockEntry, LockType.Header, invoice).OwnLock);

            RecordLocking other = new RecordLocking("s2");
            Assert.Equal(DatabaseFixture.User, other.IsLocked(LockType.Header, invoice).Username);
            LockResults second = other.Lock(LockType.Header, invoice);
            Assert.Null(second.LockEntry);
            Assert.Equal(DatabaseFixture.User, second.LockOwner.Username);

            // After release the entry no longer exists, and a second instance finds the invoice
            // unlocked.
            Assert.True(DbLogon.RecordLocking.UnLock(first.LockEntry));
            Assert.Null(other.IsLocked(LockType.Header, invoice));
            Assert.False(DbLogon.RecordLocking.LockEntryExisits(first.LockEntry));
        }

        [Fact]
        public void ACountedLockIsHeldUntilEachLockIsMatchedByAnUnlock()
        {
            string invoice = NewInvoice();
            // The seventh argument, true, makes the lock counted, so the second Lock on the same
            // invoice succeeds. Both UnLock calls pass the first entry: after one the order is
            // still locked, and after two it is free.
            LockEntry entry = DbLogon.RecordLocking.Lock(LockType.Order, invoice, null, null, true, null, true).LockEntry;
            Assert.NotNull(DbLogon.RecordLocking.Lock(LockType.Order, invoice, null, null, true, null, true).LockEntry);

            Assert.True(DbLogon.RecordLocking.UnLock(entry));
            Assert.NotNull(DbLogon.RecordLocking.IsLocked(LockType.Order, invoice));
            Assert.True(DbLogon.RecordLocking.UnLock(entry));
            Assert.Null(DbLogon.RecordLocking.IsLocked(LockType.Order, invoice));
        }

        [Fact]
        public void LockKeysSkipEmptyPartsAndJoinTheRestWithTheSeparator()
        {
            // Worked keys: parts join with "^^^" and the number 2 is written as "2". Null parts
            // are dropped, while an empty string keeps its place and gives a leading separator, as
            // "^^^B" shows.
            Assert.Equal("A^^^2^^^C", RecordLocking.CreateValueString("A", 2, "C"));
            Assert.Equal("A^^^C", RecordLocking.CreateValueString("A", null, "C"));
            Assert.Equal("^^^B", RecordLocking.CreateValueString("", "B", null));
        }
    }
}
