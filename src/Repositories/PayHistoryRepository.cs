/*
 * Reads pay history either as one record by sequence number or as a list that matches a
 * PayHistoryFind filter, in both cases by passing the call straight to PayHistory's static
 * getters.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Zenlavo.Logging;
using Zenlavo.Model.Find;
using Zenlavo.Model.Common;

namespace Zenlavo.Repositories
{
    public class PayHistoryRepository
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PayHistoryRepository).FullName);

        public PayHistoryRepository() { }

        #region 'Get'
        public PayHistory Get(int seqNum)
        {
            return PayHistory.Get(seqNum);
        }

        public List<PayHistory> Get(PayHistoryFind find)
        {
            return PayHistory.Get(find);
        }

        #endregion
    }
}
