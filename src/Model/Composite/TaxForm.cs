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

        /// <summary>
        /// The records the form is built from: the state tax rates, the employees and their pay
        /// history, as far as they are held; a list left null holds none.
        /// </summary>
        private List<IModel> Parts()
        {
            List<IModel> parts = new List<IModel>();
            if (_taxRateList != null) parts.AddRange(_taxRateList);
            if (_employeeList != null) parts.AddRange(_employeeList);
            if (_employeePayHistoryList != null) parts.AddRange(_employeePayHistoryList);
            return parts;
        }

        /// <summary>
        /// Stored once any record it holds is stored.
        /// </summary>
        public override bool ExistsInDatabase => Parts().Exists(part => part.ExistsInDatabase);

        /// <summary>
        /// Saves every record it holds in one transaction.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            return CompositeTransaction.Run(results, Parts(), part => part.Save(skipValidation));
        }

        /// <summary>
        /// Deletes every stored record it holds in one transaction.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            return CompositeTransaction.Run(results, Parts().FindAll(part => part.ExistsInDatabase), part => part.Delete(skipValidation));
        }

        /// <summary>
        /// Reads every record it holds again; true only if all were read.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = true;
            foreach (IModel part in Parts())
            {
                refreshed &= part.Refresh();
            }
            return refreshed;
        }

        public override string DefaultFriendlyName => "TaxForm";

        public override string DefaultFriendlyIdentity => "";
    }
}
