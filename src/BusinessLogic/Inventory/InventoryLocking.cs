/*
 * Takes and releases the record locks that guard an inventory row while it is being changed.
 * LockInventory first locks the row itself: by roll number when its item sequence number is zero,
 * otherwise by item number and sequence. It then queries history for the invoice numbers tied to
 * that row and locks each one as a header. If any step fails, the locks taken are released,
 * messages go into the response, and the row's Locks list is left empty; on success it holds every
 * granted entry. UnLockInventory and IsInventoryLocked work from that Locks list, so they expect
 * LockInventory to have set it.
 */
using Zenlavo.BusinessLogic;
using Zenlavo.Locking;
using Zenlavo.Model;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Common;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Inventory
{
    public class InventoryLocking
    {

        /// <summary>
        /// Returns the row it was given together with the response, and reports lock failures as
        /// messages in that response. The row's own lock is tried first, and header locks are
        /// requested only when it is granted.
        /// </summary>
        public static Tuple<InventoryDataRow,OperationResponseList> LockInventory(InventoryDataRow dr)
        {
            List<Locking.LockResults> locks = new List<Locking.LockResults>();
            List<LockEntry> lockEntries = new List<LockEntry>();
            List<string> headerNumbers = new List<string>();
            List<string> reversedLocks = new List<string>();
            bool doBreak = false;
            LockType locktype;
            OperationResponseList op = new OperationResponseList(ModelOperation.Lock, false, "LockInventory");

            if(dr != null) 
            {
                // A zero item sequence number selects the roll path; any other value takes the
                // item path below.
                if (dr.ItemSequenceNumber == 0)
                {
                    locktype = LockType.Roll;
                    //Lock By Roll Number
                    LockResults lr = DbLogon.RecordLocking.Lock(locktype,dr.RollItemNumber, null, null, true, null, false);
                    locks.Add(lr);
                    // A null result, as from a mocked connection, stops the process without a
                    // message. A result with no entry means the lock was not granted, and the
                    // message names the owner when one is reported.
                    if (lr != null)
                    {
                        if(lr.LockEntry != null)
                        {
                            lockEntries.Add(lr.LockEntry);
                        }
                        else
                        {
                            doBreak = true;
                            if(lr.LockOwner !=null)
                            {
                                op.AddResult("LockInventory", "Roll Number " + dr.RollItemNumber + " is Locked by " + lr.LockOwner.Username);
                            }
                            else
                            {
                                op.AddResult("LockInventory", "Error getting lock for " + dr.RollItemNumber);
                            }
                        }
                    }
                    else
                    {
                        doBreak = true;
                    }

                    // Headers are looked up only after the roll lock was granted; otherwise
                    // control goes straight to the release step at the end.
                    if (doBreak != true)
                    {
                        //Lock Related Header by for Invnum
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            // Collects each distinct invoice number from this roll's history rows
                            // whose status is in the listed set. SqlDataReader.GetString throws on
                            // a database null, so every returned Inv_Num must be non-null.
                            cmd.CommandText = @"Select distinct([Inv_Num]) from dbo.RollHst Where [Status] IN ('O','R','S','C','J') and [Roll_Num] = @RollNum";
                            SqlHelper.AddWithValue(cmd, "@RollNum", dr.RollItemNumber);
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    //0-Inv_Num
                                    headerNumbers.Add(reader.GetString(0));
                                }
                            }
                        }
                        //Loop the results of the query above and lock the headers
                        if (headerNumbers != null && headerNumbers.Count > 0)
                        {
                            // Every header is tried even after one fails, so the response lists
                            // all orders that could not be locked, not just the first.
                            foreach (string invnum in headerNumbers)
                            {
                                LockResults lr2 = DbLogon.RecordLocking.Lock(LockType.Header, invnum, null, null, true, null, true);
                                locks.Add(lr2);
                                //adding null check for unit tests that mock NtfsDBConnection
                                if (lr2 != null)
                                {
                                    if (lr2.LockEntry != null)
                                    {
                                        lockEntries.Add(lr2.LockEntry);
                                    }
                                    else
                                    {
                                        // Refused headers are recorded so that the reversal below
                                        // does not unlock them, since this call never held them.
                                        reversedLocks.Add(invnum);
                                        doBreak = true;
                                        if (lr2.LockOwner != null)
                                        {
                                            op.AddResult("LockInventory", "Order Number " + invnum + " is Locked by " + lr2.LockOwner.Username);
                                        }
                                        else
                                        {
                                            op.AddResult("LockInventory", "Error getting lock for InvNum " + invnum);
                                        }
                                    }
                                }
                                else
                                {
                                    doBreak = true;
                                }

                                // An error flag counts as failure even when an entry was returned;
                                // that entry stays in lockEntries and is released at the end.
                                if (lr2 != null && lr2.IsError)
                                {
                                    doBreak = true;
                                }
                            }
                            // Releases the roll lock by its value and, by invoice number, each
                            // header that was not refused. This step is reached only when at least
                            // one header number was found.
                            if (doBreak)//reverse locks if not all can be locked
                            {
                                DbLogon.RecordLocking.UnLock(locktype, dr.RollItemNumber, null, null, true, null);
                                if (headerNumbers.Count > 0)
                                {
                                    foreach (string invnum in headerNumbers)
                                    {
                                        if (!reversedLocks.Contains(invnum))
                                        {
                                            DbLogon.RecordLocking.UnLock(LockType.Header, invnum, null, null, true, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                }
                else//else do item lock
                {
                    // For a nonzero sequence, the row is locked by item number and sequence
                    // instead of roll number.
                    locktype = LockType.Item;
                    //Lock By Item Number and Sequence
                    LockResults lr = DbLogon.RecordLocking.Lock(locktype, dr.RollItemNumber, dr.ItemSequenceNumber, null, true, null, false);
                    locks.Add(lr);
                    if (lr != null)
                    {
                        if (lr.LockEntry != null)
                        {
                            lockEntries.Add(lr.LockEntry);
                        }
                        else
                        {
                            doBreak = true;
                            if (lr.LockOwner != null)
                            {
                                op.AddResult("LockInventory", "Item Number " + dr.RollItemNumber + "- Seqnum "+dr.ItemSequenceNumber.ToString() + " is Locked by " + lr.LockOwner.Username);
                            }
                            else
                            {
                                op.AddResult("LockInventory", "Error getting lock for " + dr.RollItemNumber);
                            }
                        }
                    }
                    else
                    {
                        doBreak = true;
                    }

                    if (doBreak != true)
                    {
                        //Lock Related Header by for Invnum
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        { 
                            // Follows the roll path, except that the headers come from item
                            // history rows of transaction types C and J for this item and
                            // sequence.
                            cmd.CommandText = @"Select distinct([Inv_Number]) from dbo.ItemHst Where [Trans_Type] IN ('C','J') and [Item_Num] = @ItemNum and [Seqnum] = @ItemSeqnum";
                            SqlHelper.AddWithValue(cmd, "@ItemNum", dr.RollItemNumber);
                            SqlHelper.AddWithValue(cmd, "@ItemSeqnum", dr.ItemSequenceNumber);
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    //0-Inv_Num
                                    headerNumbers.Add(reader.GetString(0));
                                }
                            }
                        }
                        //Loop the results of the query above and lock the headers
                        if (headerNumbers != null && headerNumbers.Count > 0)
                        {
                            foreach (string invnum in headerNumbers)
                            {
                                LockResults lr2 = DbLogon.RecordLocking.Lock(LockType.Header, invnum, null, null, true, null, true);
                                locks.Add(lr2);
                                //adding null check for unit tests that mock NtfsDBConnection
                                if (lr2 != null)
                                {
                                    if (lr2.LockEntry != null)
                                    {
                                        lockEntries.Add(lr2.LockEntry);
                                    }
                                    else
                                    {
                                        reversedLocks.Add(invnum);
                                        doBreak = true;
                                        if (lr2.LockOwner != null)
                                        {
                                            op.AddResult("LockInventory", "Order Number " + invnum + " is Locked by " + lr2.LockOwner.Username);
                                        }
                                        else
                                        {
                                            op.AddResult("LockInventory", "Error getting lock for InvNum " + invnum);
                                        }
                                    }
                                }
                                else
                                {
                                    doBreak = true;
                                }

                                if (lr2 != null && lr2.IsError)
                                {
                                    doBreak = true;
                                }
                            }
                            // The same reversal as the roll path, this time releasing the item
                            // lock.
                            if (doBreak)//reverse locks if not all can be locked
                            {
                                DbLogon.RecordLocking.UnLock(locktype, dr.RollItemNumber, null, null, true, null);
                                if (headerNumbers.Count > 0)
                                {
                                    foreach (string invnum in headerNumbers)
                                    {
                                        if (!reversedLocks.Contains(invnum))
                                        {
                                            DbLogon.RecordLocking.UnLock(LockType.Header, invnum, null, null, true, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // On failure on either path, every entry this call was granted is released through
                // the entry itself, including header entries whose results carried an error flag.
                if (doBreak)
                {
                    foreach (Locking.LockEntry lckEn in lockEntries)
                    {
                        DbLogon.RecordLocking.UnLock(lckEn, null);
                    }
                    lockEntries.Clear();
                }

                // Left empty after a failure, since the entries have just been released.
                dr.Locks = lockEntries;
            }//end if datarow is not null
            else
            {
                // A null row is reported in the response, and the returned tuple carries the null
                // back.
                op.AddResult("LockResults", "InventoryDataRow was null");
            }
            return new Tuple<InventoryDataRow, OperationResponseList>(dr, op);
        }

        /// <summary>
        /// Releases every entry on every row but does not clear the Locks lists, so each row still
        /// lists its entries afterwards. A null list, or a row whose Locks is null, throws.
        /// </summary>
        public static void UnLockInventory(List<InventoryDataRow> dataRows)
        {
            foreach(InventoryDataRow dr in dataRows)
            {
                for(int i=0;i<dr.Locks.Count; ++i)
                {
                    DbLogon.RecordLocking.UnLock(dr.Locks[i], null);
                }
            }
        }

        /// <summary>
        /// Single-row form of the release above; it also leaves Locks unchanged.
        /// </summary>
        public static void UnLockInventory(InventoryDataRow dataRow)
        {
            for (int i = 0; i < dataRow.Locks.Count; ++i)
            {
                DbLogon.RecordLocking.UnLock(dataRow.Locks[i], null);
            }
        }

        /// <summary>
        /// Asks the locking service about each stored entry. The result is true only when the row
        /// has at least one entry and every entry still reports an owner; for example, two entries
        /// where IsLocked returns null for one give false. The owner is not compared with the
        /// current user.
        /// </summary>
        public static bool IsInventoryLocked(InventoryDataRow invDataRow)
        {
            bool result = true;
            if (invDataRow.Locks.Count > 0)
            {
                for (int i = 0; i < invDataRow.Locks.Count; ++i)
                {
                    LockOwner lock1 = DbLogon.RecordLocking.IsLocked(invDataRow.Locks[i].LockType, invDataRow.Locks[i].Value1, invDataRow.Locks[i].Value2, invDataRow.Locks[i].Value3);
                    if(lock1 == null)
                    {
                        //data is not locked
                        result = false;
                    }
                }
            }
            else
            {
                //set lock flag to false if no locks exist
                result = false;
            }

            return result;
        }
    }
}
