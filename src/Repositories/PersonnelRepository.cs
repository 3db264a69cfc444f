/*
 * Gives callers one place to fetch, filter, count and save personnel records. Each method passes
 * the call to the matching Personnel method with no caching or extra steps.
 */
using Zenlavo.Logging;
using Zenlavo.BusinessLogic.Payroll.PreparePay;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Zenlavo.Repositories
{
    public class PersonnelRepository
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PersonnelRepository).FullName);

        public PersonnelRepository() { }

        #region 'Get'
        public Personnel Get(int seqNum)
        {
            return Personnel.Get(seqNum);
        }
        public List<Personnel> Get(PersonnelFind find)
        {
            return Personnel.Get(find);
        }

        /// <summary>
        /// Picks the personnel for a pay preparation run from its parameters; the rules for picking
        /// them live in Personnel.
        /// </summary>
        public List<Personnel> Get(PreparePayParameters preparePayParameters)
        {
            return Personnel.Get(preparePayParameters);
        }
        public List<Personnel> GetAll()
        {
            return Personnel.GetAll();
        }
        /// <summary>
        /// Returns the personnel whose accrual values are due for a reset in the given payroll
        /// year, with the personnel sequence number passed through as a further argument.
        /// </summary>
        public List<Personnel> GetPersonnelToResetAccrualValues(int personnelSeqNum, int payrollYear)
        {
            return Personnel.GetPersonnelToResetAccrualValues(personnelSeqNum, payrollYear);
        }
        #endregion

        #region 'Save'
        /// <summary>
        /// Saves with false passed to the model, the same way the other repositories here call
        /// Save.
        /// </summary>
        public OperationResponseList Save(Personnel personnel)
        {
            return personnel.Save(false);
        }

        #endregion

        #region 'Utilities'
        public int RecordCount()
        {
            return Personnel.RecordCount();
        }
        #endregion
    }
}
