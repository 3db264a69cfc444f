/*
 * Wraps one delivery ticket batch record together with its detail lines so that they load, save
 * and delete as a unit. The record constructor reads the lines for the record it is given. The
 * batch-number constructor and Get first fetch that record. Save writes the batch record and then
 * each line, and Delete removes the lines and then the batch, each inside a transaction begun on a
 * DbLogon command. That transaction is committed only when no part reported an error. Refresh
 * reads the record again and replaces the line list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using NLog;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    public class DeliveryTicketBatch : AbstractCompositeModel
    {
        /// <summary>
        /// Backing record that every scalar property reads and writes, and the record that the line
        /// list is loaded from.
        /// </summary>
        private DelTicketBatch _delTicketBatch;

        public int BatchNum 
        { 
            get { return _delTicketBatch.BatchNum; }
            set { _delTicketBatch.BatchNum = value ; }
        }

        public bool Scanned
        { 
            get 
            {
                // Only a stored 1 reads as true, so any other value, such as 2, reads as false.
                // The setter writes only 1 or 0.
                return _delTicketBatch.Scanned == 1;
            }
            set 
            {
                if (value)
                    _delTicketBatch.Scanned = 1;
                else
                    _delTicketBatch.Scanned = 0;
            }
        }

        public string InsertedBy
        {
            get { return _delTicketBatch.InsertedBy; }
            set { _delTicketBatch.InsertedBy = value; }
        }

        public DateTime? InsertedDateTime
        {
            get
            {
                DateTime? dt = null;
                if (_delTicketBatch.InsertedDateTime.HasValue)
                    dt = _delTicketBatch.InsertedDateTime.Value;
                return dt;
            }
            set { _delTicketBatch.InsertedDateTime = value; }
        }

        public string LastChangedBy
        {
            get { return _delTicketBatch.LastChangedBy; }
            set { _delTicketBatch.LastChangedBy = value; }
        }

        public DateTime? LastChangedDateTime
        {
            get
            {
                DateTime? dt = null;
                if (_delTicketBatch.LastChangedDateTime.HasValue)
                    dt = _delTicketBatch.LastChangedDateTime.Value;
                return dt;
            }
            set { _delTicketBatch.LastChangedDateTime = value; }
        }

        /// <summary>
        /// Returns the live list. Lines added to it are written by the next Save, but removing a
        /// line from it does not delete that line's row. Delete removes only the lines still in the
        /// list.
        /// </summary>
        public List<DelTicketBatchDetail> BatchLines
        {
            get { return _delTicketBatchDetails; }
        }

        private List<DelTicketBatchDetail> _delTicketBatchDetails = new List<DelTicketBatchDetail>();

        /// <summary>
        /// return friendly model name
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return "Batch Delivery Ticket"; }
        }

        /// <summary>
        /// return friendly model identity
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The identity is the batch number as text, so batch 1042 gives "1042".
                return BatchNum.ToString();
            }

        }

        public DeliveryTicketBatch(DelTicketBatch inDelTicketBatch)
        {
            _delTicketBatch = inDelTicketBatch;
            // Lines are read once here. Later database changes show only after Refresh replaces
            // this list.
            _delTicketBatchDetails = DelTicketBatchDetail.List(inDelTicketBatch);
        }

        public DeliveryTicketBatch(int inBatchNum)
            : this(DelTicketBatch.Get(inBatchNum))
        {
        }

        public static DeliveryTicketBatch Get(int inBatchNum)
        {
            return new DeliveryTicketBatch(inBatchNum);
        }

        public override bool ExistsInDatabase
        {
            get
            {
                bool exists = false;
                // A null record counts as not stored, so this returns false without dereferencing
                // it.
                if (_delTicketBatch == null)
                    exists = false;
                else
                    exists = _delTicketBatch.ExistsInDatabase;
                return exists;
            }
        }

        public override bool IsInsert
        {
            get { return _delTicketBatch.IsInsert; }
        }

        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed from ExistsInDatabase before anything is written, so a new
            // batch still reports Insert after its record gains a key.
            OperationResponseList errors = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, "DeliveryTicketBatch");
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                bool completed = false;
                try
                {
                    DbLogon.BeginTransation(sqlCommand);
                    // The batch record is saved before any line. If it returns an error, no line
                    // is attempted.
                    errors.AddResults(_delTicketBatch.Save(skipValidation));
                    if (!errors.IsError)
                    {
                        foreach (DelTicketBatchDetail detail in _delTicketBatchDetails)
                        {
                            errors.AddResults(detail.Save(skipValidation));
                            // Stops at the first failing line. Later lines are not attempted, and
                            // the finally block rolls back the lines already written.
                            if (errors.IsError)
                                break;
                        }
                    }
                    // Reached only when no exception was thrown. Errors returned by the saves are
                    // handled through errors.IsError in the finally block.
                    completed = true;
                }
                finally
                {
                    // Runs on normal exit and on exceptions alike. An exception leaves completed
                    // unset, so this branch rolls back whatever was written before the throw,
                    // and the exception still propagates to the caller.
                    if (!completed || errors.IsError)
                        DbLogon.RollBack(sqlCommand);
                    else
                        DbLogon.Commit(sqlCommand);
                }
            }
            return errors;
        }

        /// <summary>
        /// Deletes the lines and then the batch, in one transaction; the first error stops the
        /// deletes and rolls them all back.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList errors = new OperationResponseList(ModelOperation.Delete, skipValidation, "DeliveryTicketBatch");
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                // The transaction begins outside the try, so an exception raised while opening it
                // propagates instead of being logged and added to errors.
                DbLogon.BeginTransation(sqlCommand);
                try
                {
                    // Lines are deleted first, and the batch record is deleted only when every
                    // line succeeded.
                    foreach (DelTicketBatchDetail detail in _delTicketBatchDetails)
                    {
                        errors.AddResults(detail.Delete(skipValidation));
                        if (errors.IsError)
                            break;
                    }
                    if (!errors.IsError)
                        errors.AddResults(_delTicketBatch.Delete(skipValidation));
                }
                catch (Exception e)
                {
                    // Unlike Save, this method logs and records the exception and does not rethrow
                    // it, so callers must inspect the returned list.
                    LOG.Error(e, "Delete DeliveryTicketBatch");
                    errors.AddResult("Delete", e);
                }
                // Commits only when neither a returned error nor a caught exception has been
                // added.
                if (errors.IsError)
                    DbLogon.RollBack(sqlCommand);
                else
                    DbLogon.Commit(sqlCommand);
            }
            return errors;
        }

        /// <summary>
        /// Reads the batch again and reloads its lines, dropping lines added or removed since.
        /// </summary>
        public override bool Refresh()
        {
            // The && operator short-circuits, so a null record yields false without any call.
            bool refreshed = _delTicketBatch != null && _delTicketBatch.Refresh();
            if (refreshed)
                _delTicketBatchDetails = DelTicketBatchDetail.List(_delTicketBatch);
            return refreshed;
        }

        /// <summary>
        /// logger for this class
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(AccountCode).FullName);
    }
}
