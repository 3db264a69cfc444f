using System;
using NLog;

namespace Zenlavo.Model.Common
{
    [Serializable]
    public class TaxBracket
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TaxBracket).FullName);

        /// <summary>
        /// Memory cache of earnings
        /// </summary>
        private double _earnings;
        /// <summary>
        /// Memory cache of base
        /// </summary>
        private double _base;
        /// <summary>
        /// Memory cache of percent
        /// </summary>
        private double _percent;

        /// <summary>
        /// Default constructor
        /// </summary>
        public TaxBracket()
        {
            // Setting the cached copies at the same time keeps HasRecordChanged false until a
            // property is assigned.
            Earnings = _earnings = 0.0;
            Base = _base = 0.0;
            Percent = _percent = 0.0;
        }

        /// <summary>
        /// Constructor - Specify Earnings, Base, & Percent
        /// </summary>
        /// <param name="earnings">Earnings property</param>
        /// <param name="baseAmt">Base property</param>
        /// <param name="percent">Percent property</param>
        public TaxBracket(double earnings, double baseAmt, double percent) : this()
        {
            // The constructor arguments become the baseline, so HasRecordChanged only reports
            // edits made after construction.
            Earnings = _earnings = earnings;
            Base = _base = baseAmt;
            Percent = _percent = percent;
        }

        #region Public Properties
        /// <summary>
        /// Gets or sets a value to designate the Earnings
        /// </summary>
        public double Earnings { get; set; }

        /// <summary>
        /// Gets or sets a value to designate the Base
        /// </summary>
        public double Base { get; set; }

        /// <summary>
        /// Gets or sets a value to designate the Percent
        /// </summary>
        public double Percent { get; set; }

        /// <summary>
        /// Determines if any field has been modified after this was constructed
        /// </summary>
        public bool HasRecordChanged
        {
            get
            {
                // Uses exact double comparison, so any different value counts as a change, however
                // small. NaN never equals itself, so a NaN value always reports a change.
                if (Earnings != _earnings ||
                    Base != _base ||
                    Percent != _percent)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion //Public Properties
    }
}
