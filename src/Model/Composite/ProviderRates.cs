/*
 * Wraps one ProvRates record together with its ProvRatesChild rows and display names for skill,
 * provider and service. Most properties pass straight through to the record, and RatesChildren is
 * loaded from the database on first use unless the constructor already loaded it. Save validates,
 * then writes the record and its children in one transaction, deleting the children flagged for
 * deletion and keeping the rest. Delete removes the children before the record, and GetAll uses
 * bulkLoad so no child query runs per row.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Composite
{
    public class ProviderRates : AbstractCompositeModel
    {
        /// <summary>
        /// Null only when the two-argument constructor is given null; ExistsInDatabase, Save and
        /// Delete check for that.
        /// </summary>
        private ProvRates _provRates;
        /// <summary>
        /// Null means not loaded yet; the RatesChildren getter fills it on demand.
        /// </summary>
        private List<global::Zenlavo.Model.Common.ProvRatesChild> _ratesChildren;
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ProviderRates).FullName);


        #region Ctors
        /// <summary>
        /// Starts with a new ProvRates; the names stay null and the children load on first access
        /// to RatesChildren.
        /// </summary>
        public ProviderRates()
        {
            this._provRates = new ProvRates();
        }
        /// <summary>
        /// With bulkLoad true the child query is skipped, leaving RatesChildren to load lazily. The
        /// three name lookups still run for every instance, and their results are never
        /// recalculated, so changing SkillSeqNum, ProvSeqNum or ServiceSeqNum later leaves the
        /// names at their earlier values.
        /// </summary>
        public ProviderRates(ProvRates provRates, bool bulkLoad = false)
        {
            if (provRates != null)
            {
                this._provRates = provRates;
                if (!bulkLoad) { this._ratesChildren = ProvRatesChild.List(this.SeqNum); }
                SkillLevel = ProvRates.GetSkillLevel(this.SkillSeqNum);
                ProviderName = ProvRates.GetPersonnelName(this.ProvSeqNum, 1);
                ServiceName = ProvRates.GetServiceName(this.ServiceSeqNum, 1, 0, this.PrCode);
            }
        }

        #endregion
        #region IProvRates
        //IProvRates
        public int SeqNum
        {
            get { return _provRates.SeqNum; }
            set { _provRates.SeqNum = value; }
        }
        /// <summary>
        /// Inverse of the record's Inactive flag: setting Active to false stores Inactive as true.
        /// </summary>
        public bool Active
        {
            get { return !_provRates.Inactive; }
            set { _provRates.Inactive = !value; }
        }
        public byte Type
        {
            get { return _provRates.Type; }
            set { _provRates.Type = value; }
        }
        public int SkillSeqNum
        {
            get { return _provRates.SkillSeqNum; }
            set
            {
                _provRates.SkillSeqNum = value;
            }
        }
        /// <summary>
        /// Filled by the constructor, as are ProviderName and ServiceName; none of the three is
        /// stored on the record.
        /// </summary>
        public string SkillLevel
        { get; set; }
        public string Seniority
        {
            get { return _provRates.Seniority; }
            set { _provRates.Seniority = value; }
        }
        public int WDSeqNum
        {
            get { return _provRates.WDSeqNum; }
            set { _provRates.WDSeqNum = value; }
        }
        public int ProvSeqNum
        {
            get { return _provRates.ProvSeqNum; }
            set
            {
                _provRates.ProvSeqNum = value;
            }
        }
        public string ProviderName
        { get; set; }
        public bool ProviderFrom
        {
            get { return _provRates.ProviderFrom; }
            set { _provRates.ProviderFrom = value; }
        }
        public int StoreCode
        {
            get { return _provRates.StoreCode; }
            set { _provRates.StoreCode = value; }
        }
        public string PrCode
        {
            get { return _provRates.PrCode; }
            set { _provRates.PrCode = value; }
        }
        public int ServiceSeqNum
        {
            get { return _provRates.ServiceSeqNum; }
            set
            {
                _provRates.ServiceSeqNum = value;
            }
        }
        public string ServiceName
        { get; set; }
        public string JobCity
        {
            get { return _provRates.JobCity; }
            set { _provRates.JobCity = value; }
        }
        public string JobZipCode
        {
            get { return _provRates.JobZipCode; }
            set { _provRates.JobZipCode = value; }
        }
        public string JobState
        {
            get { return _provRates.JobState; }
            set { _provRates.JobState = value; }
        }
        public int JobType
        {
            get { return _provRates.JobType; }
            set { _provRates.JobType = value; }
        }
        public double Base
        {
            get { return _provRates.Base; }
            set { _provRates.Base = value; }
        }
        public double Fringe
        {
            get { return _provRates.Fringe; }
            set { _provRates.Fringe = value; }
        }
        public double Misc
        {
            get { return _provRates.Misc; }
            set { _provRates.Misc = value; }
        }
        public double Deduction
        {
            get { return _provRates.Deduction; }
            set { _provRates.Deduction = value; }
        }
        public double OTMult
        {
            get { return _provRates.OTMult; }
            set { _provRates.OTMult = value; }
        }
        public double DTMult
        {
            get { return _provRates.DTMult; }
            set { _provRates.DTMult = value; }
        }
        public bool OTonFringe
        {
            get { return _provRates.OTonFringe; }
            set { _provRates.OTonFringe = value; }
        }
        public bool DTonFringe
        {
            get { return _provRates.DTonFringe; }
            set { _provRates.DTonFringe = value; }
        }
        public byte FringePayType
        {
            get { return _provRates.FringePayType; }
            set { _provRates.FringePayType = value; }
        }
        public string RateUnit
        {
            get { return _provRates.RateUnit; }
            set { _provRates.RateUnit = value; }
        }
        public bool PostDifference
        {
            get { return _provRates.PostDifference; }
            set { _provRates.PostDifference = value; }
        }
        public string Description
        {
            get { return _provRates.Description; }
            set { _provRates.Description = value; }
        }
        public string Cust_Name
        {
            get { return _provRates.Cust_Name; }
            set { _provRates.Cust_Name = value; }
        }
        public double MatrixLoad
        {
            get { return _provRates.MatrixLoad; }
            set { _provRates.MatrixLoad = value; }
        }
        public int CMMProjectSeqNum
        {
            get { return _provRates.CMMProjectSeqNum; }
            set { _provRates.CMMProjectSeqNum = value; }
        }
        public int BillingGroupSeqNum
        {
            get { return _provRates.BillingGroupSeqNum; }
            set { _provRates.BillingGroupSeqNum = value; }
        }

        /// <summary>
        /// On the first read with nothing loaded, the getter queries the children by the current
        /// SeqNum and caches them. Assigning null makes the next read query again.
        /// </summary>
        public List<global::Zenlavo.Model.Common.ProvRatesChild> RatesChildren
        {
            get
            {
                if (_ratesChildren == null) { _ratesChildren = ProvRatesChild.List(this.SeqNum); }
                return _ratesChildren;
            }
            set
            {
                _ratesChildren = value;
            }
        }

        #endregion

        /// <summary>
        /// Uses the ProvRates table name constant.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return ProvRates.TABLE;
            }
        }

        /// <summary>
        /// Returns the record's SeqNum as text, for example 42 becomes "42".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string strIdentifier = "";
                if (this.SeqNum != null)
                { strIdentifier = this.SeqNum.ToString(); }
               
                return strIdentifier;
            }
        }

        #region Static Methods
        /// <summary>
        /// Runs ProvRates.BASE_QUERY with a WHERE clause that matches every row and builds one
        /// ProviderRates per row. An exception is logged, and the rates read before it are still
        /// returned, so a failure gives a partial or empty list.
        /// </summary>
        public static List<ProviderRates> GetAll()
        {
            var rates = new List<ProviderRates>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = ProvRates.BASE_QUERY + " Where 1=1";
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var rate = new ProviderRates(new ProvRates(reader), bulkLoad: true);
                            rates.Add(rate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return rates;
        }
        #endregion


        #region AbstractModel
        /// <summary>
        /// Validation runs unless it is skipped, and any validation error stops the save before a
        /// transaction is opened. The record is then saved with skipValidation true, and the
        /// children follow only if that succeeded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            ModelOperation operationType = this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            OperationResponseList results = new OperationResponseList(operationType, skipValidation, this);

            if (!skipValidation)
            {
                global::Zenlavo.Model.Validation.IDataValidator validator = this.GetDataValidator();
                results.Validation = validator.Validate(operationType);
            }

            if (!results.IsError)
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(cmd);
                    if (_provRates != null)
                    {
                        results.AddResults(_provRates.Save(skipValidation: true));
                    }


                    if (!results.IsError)
                    {
                        var pListKept = new List<global::Zenlavo.Model.Common.ProvRatesChild>();
                        // Each child is given this record's SeqNum after the record is saved.
                        // Children flagged DeleteProvRatesChild are deleted and the others saved,
                        // and the loop stops at the first error. Reading RatesChildren here loads
                        // the children from the database if they were never loaded.
                        foreach (var p in this.RatesChildren)
                        {
                            p.ProvRateSeqNum = this.SeqNum;
                            if (!p.DeleteProvRatesChild)
                            {
                                results.AddResults(p.Save(true));
                                if (!results.IsError) { pListKept.Add(p); }
                            }
                            else
                            {
                                results.AddResults(p.Delete(true));
                            }

                            if (results.IsError) { break; }
                        }

                        // The cached list becomes the saved children only on full success, so
                        // deleted children drop out. After an error the list keeps every child,
                        // deletion flags included.
                        if (!results.IsError) { this.RatesChildren = pListKept; }
                    }


                    // An error from the record or any child rolls back all of these writes
                    // together.
                    if (!results.IsError)
                    {
                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Deletes each child with validation, stopping at the first error, then the record itself,
        /// and commits only if all of these succeeded. With no record, the transaction is rolled
        /// back and nothing is deleted; an exception rolls back and is rethrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            var results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            using (var cmd = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(cmd);
                try
                {
                    if (_provRates != null)
                    {
                        foreach (var p in this.RatesChildren)
                        {
                            results.AddResults(p.Delete(skipValidation: false));
                            if (results.IsError) { break; }
                        }

                        if (!results.IsError)
                        {
                            results.AddResults(_provRates.Delete(skipValidation: false));
                        }

                        if (!results.IsError)
                        {
                            DbLogon.Commit(cmd);
                            // The cached list is cleared only once the deletes are committed, so a
                            // rolled-back delete keeps the children for a retry.
                            this.RatesChildren = new List<global::Zenlavo.Model.Common.ProvRatesChild>();
                        }
                        else
                        {
                            DbLogon.RollBack(cmd);
                        }
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
                catch
                {
                    DbLogon.RollBack(cmd);
                    throw;
                }
            }

            return results;
        }

        /// <summary>
        /// Reads the rate again and reloads its children, so unsaved changes and deletion flags are
        /// dropped; false when the rate could not be read.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = _provRates != null && _provRates.Refresh();
            if (refreshed)
            {
                this._ratesChildren = ProvRatesChild.List(this.SeqNum);
            }
            return refreshed;
        }

        /// <summary>
        /// False when there is no record, so Save treats the operation as an insert and IsInsert is
        /// true.
        /// </summary>
        public override bool ExistsInDatabase => _provRates != null && _provRates.ExistsInDatabase;

        public override bool IsInsert => ExistsInDatabase == false;


        #endregion


    }
}
