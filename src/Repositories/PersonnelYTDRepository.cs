/*
 * Handles year-to-date personnel records: it fetches them by record, by employee or by filter,
 * saves one or many, runs the model's Truncate and reads a single year-to-date amount. Every call
 * ends in the PersonnelYTD model. Only the list save adds logic of its own, by merging the
 * responses.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Zenlavo.Logging;
using Zenlavo.Model;
using Zenlavo.Model.Find;
using Zenlavo.Model.Common;

namespace Zenlavo.Repositories
{
    public class PersonnelYTDRepository
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PersonnelYTDRepository).FullName);

        public PersonnelYTDRepository() { }

        #region 'GET'
        public PersonnelYTD Get(int seqNum)
        {
            return PersonnelYTD.Get(seqNum);
        }
        public List<PersonnelYTD> GetByPersonnelSeqNum(int personnelSeqNum)
        {
            return PersonnelYTD.GetByPersonnelSeqNum(personnelSeqNum);
        }
        public List<PersonnelYTD> Search(PersonnelYTDFind personnelYTDFind)
        {
            return PersonnelYTD.List(personnelYTDFind);
        }
        #endregion

        #region 'SAVE'
        public OperationResponseList Save(PersonnelYTD personnelYTD)
        {
            return personnelYTD.Save(false);
        }

        /// <summary>
        /// Saves each record in turn and collects every response into one Save response typed for
        /// PersonnelYTD. The loop never looks at the results, so a record that reports an error
        /// does not stop the rest. An empty list returns the empty response.
        /// </summary>
        public OperationResponseList Save(List<PersonnelYTD> personnelYTDs)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Save, false, typeof(PersonnelYTD));

            foreach (PersonnelYTD personnelYTD in personnelYTDs)
            {
                operationResponseList.AddResults(personnelYTD.Save(false));
            }

            return operationResponseList;
        }
        #endregion

        #region 'Special Operations'
        /// <summary>
        /// Returns the model's bool for the truncate instead of an operation response.
        /// </summary>
        public bool Truncate()
        {
            return PersonnelYTD.Truncate();
        }
        #endregion


        #region Deprecated
        /// <summary>
        /// Each optional filter (deduction type, state, account code, sub code) reaches the model
        /// as null when the caller leaves it out.
        /// </summary>
        public double GetYTDAmt(int personnelSeqNum, string deductionType = null, string stateAbbr = null, int? actCode = null, int? subCode = null)
        {
            return PersonnelYTD.GetYTDAmt(personnelSeqNum, deductionType, stateAbbr, actCode, subCode);
        }
        #endregion
    }
}
