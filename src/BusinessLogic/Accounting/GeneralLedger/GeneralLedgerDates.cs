/*
 * Reads and saves the general ledger and journal dates and the GL lock, all held in the shared
 * accounting settings. GetGLDates builds a snapshot of those settings and derives from it the next
 * close months and whether a soft close is needed. SaveGLDates writes new month-end dates and the
 * lock state back to the settings. DoNotShowTaxLiabilityAfter is read from the settings on every
 * access rather than cached.
 */
using System;
using Zenlavo.BusinessLogic.Accounting.Journal;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

namespace Zenlavo.BusinessLogic.Accounting.GeneralLedger
{
    public class GeneralLedgerDates
    {
        private Date _doNotShowTaxLiabilityAfter;
        public GeneralLedgerDates()
        {
            GeneralLedgerDate = null;
            JournalDate = null;
            GLLocked = false;
            NextCloseMonth = null;
            NextCloseMonthGL = null;
            GLLockUser = "";
        }

        public Date GeneralLedgerDate { get; set; }

        public Date JournalDate { get; set; }

        public virtual bool GLLocked { get; set; }

        public String GLLockUser { get; set; }

		/// <summary>
		/// Don't show tax liability balances prior to the Sales Tax Effective date
		/// </summary>
		public Date DoNotShowTaxLiabilityAfter
        {
            get
            {
                _doNotShowTaxLiabilityAfter = DbLogon.SystemConfiguration.AccountingSettings.SalesTaxAccountingValidAfter;
                //If SalesTaxAccounting is not set in zenlavo.ini - we set a default value of MAX date
                if (_doNotShowTaxLiabilityAfter == null)
                {
                    _doNotShowTaxLiabilityAfter = new Date("20791201");
                }
                return _doNotShowTaxLiabilityAfter;
            }
        }

        /// <summary>
        /// NextCloseMonth and NextCloseMonthGL are set only by GetGLDates, and stay null when the
        /// matching source date is null.
        /// </summary>
        public Date NextCloseMonth { get; private set; }

        public Date NextCloseMonthGL { get; private set; }

        /// <summary>
        /// True only when ReceiptsNotPostedMessage exists and reports an error.
        /// </summary>
        public bool SoftCloseRequired { get; private set; }

        public ValidationResultList ReceiptsNotPostedMessage { get; private set; }

        public static GeneralLedgerDates GetGLDates()
        {
            var returnData = new GeneralLedgerDates();

            returnData.GeneralLedgerDate = DbLogon.SystemConfiguration.AccountingSettings.GeneralLedgerDate;
            returnData.JournalDate = DbLogon.SystemConfiguration.AccountingSettings.JournalDate;
            returnData.GLLocked = DbLogon.SystemConfiguration.AccountingSettings.GLLocked;
            returnData.GLLockUser = DbLogon.SystemConfiguration.AccountingSettings.GLLockedBy;

            // While the GL is unlocked, the close target is Date.LastDayOfNextMonth of the journal
            // date. While it is locked, the target stays on the journal date itself.
            if (returnData.JournalDate != null)
            {
                if (!returnData.GLLocked)
                {
                    returnData.NextCloseMonth = Date.LastDayOfNextMonth(returnData.JournalDate);
                }
                else
                {
                    returnData.NextCloseMonth = returnData.JournalDate;
                }
            }
            // Called even when NextCloseMonth is null, which happens when no journal date is set.
            returnData.ReceiptsNotPostedMessage = JournalClose.AllReceiptsPosted(returnData.NextCloseMonth);

            if ((returnData.ReceiptsNotPostedMessage != null) && returnData.ReceiptsNotPostedMessage.IsError)
            {
                returnData.SoftCloseRequired = true;
            }
            else
            {
                returnData.SoftCloseRequired = false;
            }


            // Same rule as the journal date, applied to the general ledger date.
            if (returnData.GeneralLedgerDate != null)
            {
                if (returnData.GLLocked == false)
                {
                    returnData.NextCloseMonthGL = Date.LastDayOfNextMonth(returnData.GeneralLedgerDate);
                }
                else
                {
                    returnData.NextCloseMonthGL = returnData.GeneralLedgerDate;
                }
            }
            return returnData;
        }

        /// <summary>
        /// Returns false and stores no dates when the GL date's month-end is later than the journal
        /// date's month-end, for example a GL date in May with a journal date in April. Otherwise
        /// both dates are stored as their month-ends. The lock state is applied in either case.
        /// </summary>
        public static bool SaveGLDates(Date gldate, Date journaldate, bool gllocked)
        {
            bool retVal;
            Date dtLastDayCurrMonth = Date.LastDayOfMonth_LastMonth(gldate);
            Date dtLastDayGLDate = Date.LastDayOfMonth(gldate);
            Date dtLastDayJournalDate = Date.LastDayOfMonth(journaldate);

            if (dtLastDayGLDate > dtLastDayJournalDate)
            {
                retVal = false;
            }
            else
            {
                DbLogon.SystemConfiguration.AccountingSettings.GeneralLedgerDate = Date.LastDayOfMonth(gldate);
                DbLogon.SystemConfiguration.AccountingSettings.JournalDate = Date.LastDayOfMonth(journaldate);
                retVal = true;
            }
            if (gllocked)
            {
                DbLogon.SystemConfiguration.AccountingSettings.LockGL();
            }
            else
            {
                DbLogon.SystemConfiguration.AccountingSettings.UnlockGL();
            }

            return retVal;
        }
    }
}
