/*
 * Wraps one stored recurring journal record and exposes its columns under longer property names.
 * Every property reads and writes the wrapped record directly, so this class holds no field values
 * of its own. Save moves the start date to the month's last day, validates, stamps the transaction
 * date, fills a blank account name from the account code, gives a new entry the next free
 * position, and then saves the record. Delete removes the record and then moves every later entry
 * up one position so the order stays without gaps. Equality and hashing both use the record number
 * only.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model;
using NLog;
using Newtonsoft.Json;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    public class JournalRecurringEntry : AbstractCompositeModel
    {
        /// <summary>
        /// Used only by List, to log an exception raised while reading rows.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(JournalRecurringEntry).FullName);

        /// <summary>
        /// The wrapped record that all properties read and write. Each constructor replaces a null
        /// with a new record, so member code can use it without a null check.
        /// </summary>
        private Zenlavo.Model.Common.JNStand _recurringEntry;
        public int RecordNumber
        {
            get { return _recurringEntry.RecNo; }
            set { _recurringEntry.RecNo = value; }
        }

        public string AccountCode
        {
            get { return _recurringEntry.Act_Code; }
            set { _recurringEntry.Act_Code = value; }
        }

        public string AccountName
        {
            get { return _recurringEntry.Act_Name; }
            set { _recurringEntry.Act_Name = value; }
        }

        public int SubAccount
        {
            get { return _recurringEntry.Sub_Act; }
            set { _recurringEntry.Sub_Act = value; }
        }

        public double Debit
        {
            get { return _recurringEntry.Debit; }
            set { _recurringEntry.Debit = value; }
        }

        public double Credit
        {
            get { return _recurringEntry.Credit; }
            set { _recurringEntry.Credit = value; }
        }

        public string Description
        {
            get { return _recurringEntry.Description; }
            set { _recurringEntry.Description = value; }
        }

        public string OperatorID
        {
            get { return _recurringEntry.Op_ID; }
            set { _recurringEntry.Op_ID = value; }
        }

        public Date TransactionDate
        {
            get { return _recurringEntry.Trans_Date; }
            set { _recurringEntry.Trans_Date = value; }
        }

        public string Comment
        {
            get { return _recurringEntry.Comment; }
            set { _recurringEntry.Comment = value; }
        }

        public int Store
        {
            get { return _recurringEntry.Store_Loc; }
            set { _recurringEntry.Store_Loc = value; }
        }

        /// <summary>
        /// Computed from Store on every read and has no setter, so it changes as soon as Store
        /// does.
        /// </summary>
        public string StoreDisplay
        {
            get { return Zenlavo.Model.Common.Store.GetStoreDisplay(Store); }
        }

        public int? RecordOrder
        {
            get { return _recurringEntry.RecOrder; }
            set { _recurringEntry.RecOrder = value; }
        }

        /// <summary>
        /// RecurringEntryPostTypeHelper.Get converts in both directions, between the record's
        /// stored form and the enum.
        /// </summary>
        public RecurringEntryPostType PostType
        {
            get { return RecurringEntryPostTypeHelper.Get(_recurringEntry.PostType); }
            set { _recurringEntry.PostType = RecurringEntryPostTypeHelper.Get(value); }
        }

        public double ControlPostAmountDebit
        {
            get { return _recurringEntry.ControlPostAmtDebit; }
            set { _recurringEntry.ControlPostAmtDebit = value; }
        }

        public double ControlPostAmountCredit
        {
            get { return _recurringEntry.ControlPostAmtCredit; }
            set { _recurringEntry.ControlPostAmtCredit = value; }
        }

        public double LastPostedAmountDebit
        {
            get { return _recurringEntry.LastPostedAmtDebit; }
            set { _recurringEntry.LastPostedAmtDebit = value; }
        }

        public double LastPostedAmountCredit
        {
            get { return _recurringEntry.LastPostedAmtCredit; }
            set { _recurringEntry.LastPostedAmtCredit = value; }
        }

        public double TotalPostedAmountDebit
        {
            get { return _recurringEntry.TotalPostedAmtDebit; }
            set { _recurringEntry.TotalPostedAmtDebit = value; }
        }

        public double TotalPostedAmountCredit
        {
            get { return _recurringEntry.TotalPostedAmtCredit; }
            set { _recurringEntry.TotalPostedAmtCredit = value; }
        }

        public int PostFrequency
        {
            get { return _recurringEntry.PostFreq; }
            set { _recurringEntry.PostFreq = value; }
        }

        public int PostedCount
        {
            get { return _recurringEntry.PostedCount; }
            set { _recurringEntry.PostedCount = value; }
        }

        public Date LastPostedDate
        {
            get { return _recurringEntry.LastPostedDate; }
            set { _recurringEntry.LastPostedDate = value; }
        }

        public Date StartDate
        {
            get { return _recurringEntry.StartDate; }
            set { _recurringEntry.StartDate = value; }
        }

        public override bool ExistsInDatabase
        {
            get
            {
                // Checks for null before asking the record, so an entry with no wrapped record
                // reports that it is not saved.
                return (_recurringEntry != null && _recurringEntry.ExistsInDatabase);
            }
        }

        public override bool IsInsert
        {
            get
            {
                return _recurringEntry.IsInsert;
            }
        }

        /// <summary>
        /// Queries the database on every read and looks at all rows of dbo.JNStand, not only this
        /// entry. MAX over an empty table yields NULL, which ExecuteScalar returns as DBNull, so
        /// the result is then 0. Example: stored orders 1 to 7 give 7.
        /// </summary>
        public int MaxRecordOrder
        {
            get
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    comm.CommandText = "Select Max(RecOrder) From dbo.JNStand";
                    object maxOrder = comm.ExecuteScalar();
                    return (maxOrder == null || maxOrder == DBNull.Value) ? 0 : (int)maxOrder;
                }
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return "JournalRecurringEntry";
            }
        }
        
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The identity is the record number as text, the same value ToString and Equals
                // use.
                string retVal = "";
                string ID = RecordNumber.ToString();
                retVal = ID;
                return retVal;
            }
        }

        /// <summary>
        /// A new, empty record for an entry that has not been stored yet.
        /// </summary>
        public JournalRecurringEntry()
        {
            _recurringEntry = new Zenlavo.Model.Common.JNStand();
        }

        public JournalRecurringEntry(int inSeqNum)
        {
            // If no record has this number, the entry falls back to a new empty record. A missing
            // number therefore gives an unsaved entry, not null.
            _recurringEntry = Zenlavo.Model.Common.JNStand.Get(inSeqNum);
            if (_recurringEntry == null)
            {
                _recurringEntry = new Zenlavo.Model.Common.JNStand();
            }
        }

        public JournalRecurringEntry(Zenlavo.Model.Common.JNStand inCommon)
        {
            // Keeps the passed record object itself, so changes made through this entry appear on
            // that same object.
            _recurringEntry = inCommon;
            if (_recurringEntry == null)
            {
                _recurringEntry = new Zenlavo.Model.Common.JNStand();
            }
        }

        public static JournalRecurringEntry Get(int inSeqNum)
        {
            return new JournalRecurringEntry(inSeqNum);
        }
        public static JournalRecurringEntry Get(Zenlavo.Model.Common.JNStand inCommon)
        {
            return new JournalRecurringEntry(inCommon);
        }

        /// <summary>
        /// Builds one entry per row that BASE_QUERY returns. Any exception is logged and not
        /// thrown, so the caller gets the rows read before the failure, possibly none.
        /// </summary>
        public static List<JournalRecurringEntry> List()
        {
            List<JournalRecurringEntry> retVal = new List<JournalRecurringEntry>();
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    comm.CommandText = Zenlavo.Model.Common.JNStand.BASE_QUERY;
                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            Zenlavo.Model.Common.JNStand jn = new Zenlavo.Model.Common.JNStand(rs);
                            retVal.Add(new JournalRecurringEntry(jn));
                        }
                    }
                }

            }
            catch (Exception x)
            {
                LOG.Error(x);
            }
            return retVal;
        }

        public override OperationResponseList Delete(bool skipValidation)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            // Read before the delete call, so the shift below depends on whether a saved row
            // existed when the delete started.
            bool saved = ExistsInDatabase;
            retVal.AddResults(_recurringEntry.Delete(skipValidation));

            // The shift runs only after the saved row was deleted, so a delete that fails
            // validation or finds no saved row leaves the other entries' order as it was.
            if (saved && !retVal.IsError)
            using (SqlCommand comm = DbLogon.SqlCommand)
            {
                // Example: entries at orders 1, 2, 3 and 4; deleting the one at 2 moves 3 to 2 and
                // 4 to 3.
                comm.CommandText =
                    "Update dbo.JNStand Set RecOrder = RecOrder - 1 Where RecOrder > @RecOrder"
                    ;
                // Uses this entry's in-memory RecordOrder, which the delete left unchanged, as the
                // gap to close.
                SqlHelper.AddWithValue(comm,"@RecOrder",RecordOrder);
                comm.ExecuteNonQuery();
            }
            return retVal;
        }

        public override bool Refresh()
        {
            return _recurringEntry.Refresh();
        }

        public override OperationResponseList Save(bool skipValidation)
        {
            // Whether a row already exists decides if the response is labelled as a save or an
            // insert.
            OperationResponseList retVal = new OperationResponseList(
                ExistsInDatabase ? ModelOperation.Save : ModelOperation.Insert, skipValidation, this);

            //Always save StartDate on the last day of the start dates month.
            if (StartDate != null)
            {
                // Example: a start on the 10th of a 30-day month becomes the 30th. This runs
                // before validation and also when validation is skipped, so the validator only
                // sees the adjusted date.
                StartDate = new Date(StartDate.Year, StartDate.Month, System.DateTime.DaysInMonth(StartDate.Year,StartDate.Month));
            }

            if (!skipValidation)
            {
                IDataValidator validator = GetDataValidator();
                // The combined validator from GetDataValidator checks both this entry and the
                // wrapped record, using the Save operation for inserts as well.
                retVal.Validation = validator.Validate(ModelOperation.Save);
            }
            
            if (!retVal.IsError)
            {
                //Update TransactionDate
                TransactionDate = Date.Now;

                //Set Account Name From Account Code
                if (string.IsNullOrWhiteSpace(AccountName))
                {
                    // The namespace-qualified name is needed because inside this class the simple
                    // name AccountCode refers to the string property, not the type. The name is
                    // only looked up when it is blank, so an explicit name is kept.
                    AccountName = Zenlavo.Model.Composite.AccountCode.Get(this.AccountCode,false).ActName;
                }

                //Set RecordOrder to Highest if Default (not assigned) if this is a New Insert Record.
                if (IsInsert && 
                    (RecordOrder==null || RecordOrder.GetValueOrDefault()==0))
                {
                    // Only new inserts with no order or order 0 get one. Example: a current
                    // maximum of 7 gives 8; an empty table gives 1.
                    RecordOrder = MaxRecordOrder + 1;
                }

                // Passes true because the record's own validator already ran inside
                // GetDataValidator when validation was requested. TransactionDate, AccountName and
                // RecordOrder are set after validation and are not checked.
                retVal.AddResults(_recurringEntry.Save(true));                
            }

            return retVal;
        }


        public override IDataValidator GetDataValidator()
        {
            // The composite validator carries this entry's checks and adds the wrapped record's
            // validator, so one Validate call covers both.
            JournalRecurringEntryValidator retVal = new JournalRecurringEntryValidator(this);
            retVal.AddValidator(_recurringEntry.GetDataValidator());
            return retVal;
        }

        public override string ToString()
        {
            return RecordNumber.ToString();
        }

        public override bool Equals(object obj)
        {
            // Two entries wrapping different record objects are equal whenever their record
            // numbers match.
            if (obj == null || obj is JournalRecurringEntry == false) return false;

            int thisHash = ((JournalRecurringEntry)obj).RecordNumber;
            int hash = this.RecordNumber;
            return (thisHash == hash);
        }

        /// <summary>
        /// Hashes the record number that Equals compares, so entries that are Equal fall into the
        /// same bucket in dictionaries and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return RecordNumber.GetHashCode();
        }
    }

}
