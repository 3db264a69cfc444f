/*
 * Fetches a single PayHistMulti record by its sequence number by passing the call straight to the
 * model's GetBySeqNum, with no state beyond the logger.
 */
using System.Linq.Expressions;
using Zenlavo.Logging;
using Zenlavo.Model.Find;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Common;

namespace Zenlavo.Repositories
{
    public class PayHistMultiRepository
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PayHistMultiRepository).FullName);

        public PayHistMultiRepository() { }

        #region 'Get'
        public PayHistMulti Get(int seqNum)
        {
            return PayHistMulti.GetBySeqNum(seqNum);
        }
        #endregion
    }
}
