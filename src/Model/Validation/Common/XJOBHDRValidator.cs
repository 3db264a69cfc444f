/*
 * Validates a job header for scheduling on insert, update or save. The installation depot must be
 * given and must be found. An order number or a customer is required, depending on the order type
 * derived from NoOrder. The scheduler's name must be set, and the start and completion dates must
 * both be present and in order. The base validator's results are appended for every operation.
 */
#region Directives
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;

#endregion

namespace Zenlavo.Model.Validation.Common {
    /// <summary>
    /// Class is resposible for validating that all properties are not null prior to performing insert/update operations.
    /// </summary>
    public class XJOBHDRValidator : AbstractDataValidator {
        #region Fields
        private Zenlavo.Model.Common.XJOBHDR _xJobHdr;
        #endregion

        #region Methods
        #region Instance
        public XJOBHDRValidator(Zenlavo.Model.Common.XJOBHDR xJobHdr)
            : base(xJobHdr) {
            _xJobHdr = xJobHdr;
        }
        /// <summary>
        /// Validates insert/update/delete operations.
        /// </summary>
        /// <param name="operation">The model operation to check the data object against.</param>
        /// <returns>The results of the validations.</returns>
        public override ValidationResultList Validate(ModelOperation operation) {
            ValidationResultList results = new ValidationResultList(operation, _xJobHdr);
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save)) {
                if (String.IsNullOrWhiteSpace(_xJobHdr.DepotName))
                    results.AddResult("DepotName", "Please enter an Installation Depot");
                else if (Zenlavo.Model.Common.XDEPOT.Get(_xJobHdr.DepotName) == null) 
                    results.AddResult("DepotName", "Depot Name is invalid");

                // The order type decides which field is required. A NoOrder type needs Cust_Name,
                // any other non-default type needs Inv_Num, and the default value requires
                // neither.
                ScheduleProOrderType orderType=ScheduleProOrderTypeHelper.Get(_xJobHdr.NoOrder);
                if (String.IsNullOrWhiteSpace(_xJobHdr.Inv_Num) && orderType != ScheduleProOrderType.NoOrder && orderType != default(ScheduleProOrderType))
                    results.AddResult("Inv_Num", "Please enter an Order to schedule");
                if (String.IsNullOrWhiteSpace(_xJobHdr.Cust_Name) && orderType == ScheduleProOrderType.NoOrder)
                    results.AddResult("Cust_Name", "Please enter a Customer to schedule");
                if (String.IsNullOrWhiteSpace(_xJobHdr.ScheduledBy))
                    results.AddResult("ScheduledBy", "Please enter your name in the Scheduled By field");
                // A missing date and a reversed range are separate results, both reported against
                // SchStartDate. For example, a start of 10 June with a completion of 8 June fails
                // the range check.
                if (_xJobHdr.SchStartDate == null || _xJobHdr.SchCompDate==null)
                    results.AddResult("SchStartDate", "Please enter start and end dates for the Job");
                if (_xJobHdr.SchStartDate > _xJobHdr.SchCompDate)
                    results.AddResult("SchStartDate", "Start date must be prior to the end date");
            }
            results.AddResults(base.Validate(operation));
            return results;
        }
        #endregion
        #endregion
    }
}
