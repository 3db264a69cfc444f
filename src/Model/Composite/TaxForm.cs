using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Validation;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Base class for a class that encapsulates data required for output files for counties, states, etc
    /// </summary>
    public class TaxForm : AbstractCompositeModel
    {
        private int _taxYear;
        private List<TaxRates> _taxRateList; // state
        private List<EmployeeInfo> _employeeList;
        private List<PayrollHistory> _employeePayHistoryList;

        /// <summary>
        /// Base class for a class that encapsulates data required for output files for counties, states, etc
        /// </summary>
        private TaxForm()
        {
            // Used only by the private constructor. The public constructor sets only the year and
            // leaves these lists null.
            _taxYear = System.DateTime.UtcNow.Year;
            _taxRateList = new List<TaxRates>();
            _employeeList = new List<EmployeeInfo>();
            _employeePayHistoryList = new List<PayrollHistory>();
        }

        /// <summary>
        /// Only the tax year is set here; the list fields stay null.
        /// </summary>
        public TaxForm(int taxYear)
        {
            this._taxYear = taxYear;
        }
        
        /// <summary>
        /// An auto-property, separate from _employeePayHistoryList. It is never assigned here, so
        /// it reads null.
        /// </summary>
        public List<PayrollHistory> EmployeePayHistoryList { get; private set; }

        public override bool IsInsert
        {
            get
            {
                if (this.ExistsInDatabase)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public override string DefaultFriendlyName => "TaxForm";

        public override string DefaultFriendlyIdentity => "";
    }
}
