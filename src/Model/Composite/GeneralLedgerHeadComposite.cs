/*
 * Wraps one general ledger heading row with the accounts filed under it, so a heading and its
 * accounts are validated, saved, refreshed and deleted together. Save writes the heading row, then
 * stamps each remaining account with the heading's layout and sequence numbers before saving it.
 * Equality and the two hash codes identify a heading by its layout, type and priority rather than
 * by its own sequence number. The layout composite uses the validation hash to look up stored
 * headings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    public class GeneralLedgerHeadComposite : AbstractCompositeModel, IEquatable<GeneralLedgerHeadComposite>
    {
        private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

        private GLHead _gLHead;
        internal GeneralLedgerConfigurationComposite _parent;
        /// <summary>
        /// Accounts under this heading. Save skips those flagged for delete, while Delete, Refresh
        /// and GetDataValidator use all of them.
        /// </summary>
        private List<GeneralLedgerAccountComposite> _gLActs = new List<GeneralLedgerAccountComposite>();

        public int SeqNum
        {
            get { return _gLHead.SeqNum; }
            set { _gLHead.SeqNum = value; }
        }
        public int GLConfigFileSeqNum
        {
            get { return _gLHead.GLConfigFileSeqNum; }
            set { _gLHead.GLConfigFileSeqNum = value; }
        }
        public string Heading
        {
            get { return _gLHead.Heading; }
            set { _gLHead.Heading = value; }
        }
        public string Type
        {
            get { return _gLHead.Type; }
            set { _gLHead.Type = value; }
        }
        public int Priority
        {
            get { return _gLHead.Priority; }
            set { _gLHead.Priority = value; }
        }
        public bool ShowDetail
        {
            get { return _gLHead.ShowDetail; }
            set { _gLHead.ShowDetail = value; }
        }
       public string InsertedBy
        {
            get { return _gLHead.InsertedBy; }
            set { _gLHead.InsertedBy = value; }
        }
        public DateTime? InsertedDateTime
        {
            get { return _gLHead.InsertedDateTime; }
            set { _gLHead.InsertedDateTime = value; }
        }
        public string LastChangedBy
        {
            get { return _gLHead.LastChangedBy; }
            set { _gLHead.LastChangedBy = value; }
        }
        public DateTime? LastChangedDateTime
        {
            get { return _gLHead.LastChangedDateTime; }
            set { _gLHead.LastChangedDateTime = value; }
        }

        public List<GeneralLedgerAccountComposite> GeneralLedgerAccounts
        {
            get { return _gLActs; }
            set { _gLActs = value; }
        }

        public override bool ExistsInDatabase
        {
            get { return _gLHead != null && _gLHead.ExistsInDatabase; }
        }
        /// <summary>
        /// Read from the heading row itself rather than computed from ExistsInDatabase, and not
        /// guarded against a null row.
        /// </summary>
        public override bool IsInsert
        {
            get { return _gLHead.IsInsert; }
        }
        /// <summary>
        /// Set by callers. The layout composite's Save deletes flagged headings and accounts and
        /// then skips them when saving; this class's Save skips flagged accounts.
        /// </summary>
        public bool FlagForDelete { get; set; }

        /// <summary>
        /// Wraps a loaded heading row. The parameterless constructor below creates a new empty row,
        /// which is how the layout's default headings are built.
        /// </summary>
        public GeneralLedgerHeadComposite(GLHead gLHead) : base()
        {
            _gLHead = gLHead;
        }
        public GeneralLedgerHeadComposite() : base()
        {
            _gLHead = new GLHead();
        }

        public override OperationResponseList Save(bool skipValidation = false)
        {
            // No transaction is begun in this method. Exceptions are logged and returned in the
            // response rather than thrown.
            var operation = ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            var response = new OperationResponseList(operation, skipValidation, this);
            
            try
            {
                using (var dbManager = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        IDataValidator dataValidator = GetDataValidator();
                        response.Validation = dataValidator.Validate(operation);
                    }

                    if (!response.IsError)
                    {
                        // Accounts are saved only when the heading row saved without error; the
                        // unbraced if governs the whole loop. Each account then takes
                        // GLConfigSeqNum and GLHeaderSeqNum from this heading as they stand after
                        // that save. Every account is saved even if an earlier one reports an
                        // error.
                        response.AddResults(_gLHead.Save(true));
                        if (!response.IsError)
                        foreach (var gLAct in _gLActs)
                        {
                            if (!gLAct.FlagForDelete)
                            {
                                gLAct.GLConfigSeqNum = this.GLConfigFileSeqNum;
                                gLAct.GLHeaderSeqNum = this.SeqNum;
                                response.AddResults(gLAct.Save(true));
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                response.AddResult("Save", exception);
            }
            return response;
        }
        /// <summary>
        /// Reads the heading and each of its accounts again; every part is tried, and the result is
        /// true only if all were read.
        /// </summary>
        public override bool Refresh()
        {
            // A null heading row gives false without a call, but the accounts are still refreshed.
            bool refreshed = _gLHead != null && _gLHead.Refresh();
            foreach (GeneralLedgerAccountComposite account in _gLActs)
            {
                refreshed &= account.Refresh();
            }
            return refreshed;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if (!skipValidation)
            {
                IDataValidator dataValidator = GetDataValidator();
                response.Validation = dataValidator.Validate(ModelOperation.Delete);
            }

            if (!response.IsError)
            {
                using (var sqlDbManager = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(sqlDbManager);
                    try
                    {
                        // The heading row is removed before its accounts, and the accounts only if
                        // that succeeded. One error rolls back this transaction.
                        response.AddResults(_gLHead.Delete(true));
                        if (!response.IsError)
                        {
                            foreach (var account in _gLActs)
                            {
                                response.AddResults(account.Delete(true));
                            }
                        }
                        if (!response.IsError)
                        {
                            DbLogon.Commit(sqlDbManager);
                        }
                        else
                        {
                            DbLogon.RollBack(sqlDbManager);
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex, $"Delete GLHeadComposite");
                        response.AddResult("Delete", ex);
                        DbLogon.RollBack(sqlDbManager);
                    }
                }
            }
            return response;
        }

        #region Equals

         /// <summary>
         /// Two headings are equal when layout, type, priority and ShowDetail match. SeqNum,
         /// Heading text and accounts are not compared, so two separate rows with the same four
         /// values count as equal.
         /// </summary>
         public bool Equals(GeneralLedgerHeadComposite obj)
         {
            if (obj is null)
            {
                return false;
            }
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (GLConfigFileSeqNum != obj.GLConfigFileSeqNum) return false;
            if (Type != obj.Type) return false;
            if (Priority != obj.Priority) return false;
            if (ShowDetail != obj.ShowDetail) return false;
            return true;
         }

        /// <summary>
        /// Formats the same four fields as Equals, so equal headings hash alike. For layout 7, type
        /// "H", priority 1 and ShowDetail false, the string hashed is "|7|H|1|False|".
        /// </summary>
        public override int GetHashCode()
        {
            return string.Format(
                "|{0}|{1}|{2}|{3}|",
                GLConfigFileSeqNum,
                Type,
                Priority,
                ShowDetail).GetHashCode();
        }

        /// <summary>
        /// Leaves out ShowDetail, so headings that differ only there share this code; the example
        /// above gives "|7|H|1|" whether ShowDetail is true or false. The layout composite's Save
        /// uses this as the key for stored headings.
        /// </summary>
        public int GetValidationHashCode()
        {
            return string.Format(
                "|{0}|{1}|{2}|",
                GLConfigFileSeqNum,
                Type,
                Priority).GetHashCode();
        }

        #endregion

        /// <summary>
        /// Wraps the heading row's validator and one validator per account, flagged accounts
        /// included. The layout composite adds this whole validator as one child of its own.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            var glHeaderCompositeValidator = new GeneralLedgerHeadCompositeValidator(this);
            glHeaderCompositeValidator.AddValidator(_gLHead.GetDataValidator());

            foreach (var gLAct in _gLActs)
            {
                glHeaderCompositeValidator.AddValidator(gLAct.GetDataValidator());
            }
            
            return glHeaderCompositeValidator;
        }

        public override string DefaultFriendlyName
        {
            get { return "GeneralLedgerHeader"; }
        }
        /// <summary>
        /// The heading's SeqNum as text; for example, 42 gives "42".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string friendlyId = "";
                if (SeqNum != null)
                {
                    friendlyId = SeqNum.ToString();
                }
                return friendlyId;
            }
        }
    }
}
