/*
 * Supplies year-end settings taken from the current session's configuration. Get reads the country
 * code and the Quebec client flag from DbLogon, replacing the United States default.
 */
using Zenlavo.Database;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.Payroll.YearEnd
{
    public class YearEndParameters
    {
        public Country Country { get; set; } = Country.UnitedStates;

        #region Constructors

        /// <summary>
        /// Private, so Get is the only way to create an instance.
        /// </summary>
        private YearEndParameters() { }

        public bool IsQuebecClient { get; set; }

        #endregion


        #region Public Methods

        public static YearEndParameters Get()
        {
            return new YearEndParameters() { Country = DbLogon.SystemConfiguration.CommonSettings.CountryCode, IsQuebecClient = DbLogon.SystemConfiguration.PayrollSettings.IsQuebecClient };
        }
                
        #endregion
    }
}
