/*
 * Holds an invoice sequence number with an auto-match eligibility flag. The flag starts false and
 * can only be switched on, through SetAutoMatchEligible. ListToVerify wraps each number of the
 * given list in a new instance whose flag is still false, keeping the list order and any
 * duplicates, and leaves callers to mark the eligible ones.
 */
#region

using System.Collections.Generic;
using NLog;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Repositories;

#endregion

namespace Zenlavo.BusinessLogic.Inventory
{
    public class CostingAutoMatchEligible
    {
        private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

        private int _invoiceSeqnum;
        private bool _autoMatchEligible;

        public CostingAutoMatchEligible()
        {
            this._invoiceSeqnum = 0;
            this._autoMatchEligible = false;
        }

        public CostingAutoMatchEligible(int inv) : this()
        {
            this._invoiceSeqnum = inv;
        }
        
        

        public int InvoiceSeqNum => this._invoiceSeqnum;

        public bool AutoMatchEligible => this._autoMatchEligible;

        public void SetAutoMatchEligible()
        {
            this._autoMatchEligible = true;

        }

        public static List<CostingAutoMatchEligible> ListToVerify(List<int> invoiceSeqNums)
        {
            List<CostingAutoMatchEligible> listOfMatch = new List<CostingAutoMatchEligible>();

            foreach (int invoice in invoiceSeqNums)
            {
                listOfMatch.Add(new CostingAutoMatchEligible(invoice));
            }

            return listOfMatch;
        }
    }
}
