/*
 * Resolves the name, address and phone/fax lines a report header shows for a store. A store number
 * of zero or less takes every line from the common settings. Any other number reads the Store
 * table row and, depending on the UseStoreName and UseStoreAddress settings, takes each part from
 * that row or from the settings. Values are fixed at construction and exposed read-only.
 */
using Zenlavo.Database;
using Zenlavo.Settings;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Model.Types
{
    public class CompanyInfo
    {
        private string _name;
        private string _address1;
        private string _address2;
        private string _cityStateZip;
        private string _phoneFax;

        public CompanyInfo(int storeNumber, SystemConfiguration systemConfiguration=null)
        {
            // When no configuration is passed, the global one from DbLogon is used.
            if (systemConfiguration == null)
                systemConfiguration = DbLogon.SystemConfiguration;

            if (storeNumber <= 0)
            {
                // Get Default Values
                _name = systemConfiguration.CommonSettings.MenuReportsCompanyName;
                _address1 = systemConfiguration.CommonSettings.Address1;
                _address2 = systemConfiguration.CommonSettings.Address2;
                _cityStateZip = systemConfiguration.CommonSettings.CityStateZip;
                _phoneFax = systemConfiguration.CommonSettings.PhoneFax;
                // Settings may be null; blanking them lets the Length checks below run and gives
                // callers empty strings.
                if (_name == null)
                    _name = "";
                if (_address1 == null)
                    _address1 = "";
                if (_address2 == null)
                    _address2 = "";
                if (_cityStateZip == null)
                    _cityStateZip = "";
                if (_phoneFax == null)
                    _phoneFax = "";
                // With no city line but a phone line, the phone text moves up so the header has no
                // blank gap.
                if (_cityStateZip.Length == 0 && _phoneFax.Length > 0)
                {
                    _cityStateZip = _phoneFax;
                    _phoneFax = "";
                }
            }
            else
            {
                // The query selects columns in a fixed order, and the reader indexes below rely on
                // it.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = @"SELECT [StoreName],[Address1],[Address2],[City],[State],[Zip],[Telephone],[Fax] FROM [dbo].[Store] WITH(NOLOCK) WHERE [STORE]=@Store";
                    SqlHelper.AddWithValue(cmd, "@Store", storeNumber);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // If no row matches the store, nothing is assigned and every property
                        // stays null.
                        if (reader.Read())
                        {
                            if (systemConfiguration.CommonSettings.UseStoreName)
                                this._name = reader.GetString(0);
                            else
                                this._name = systemConfiguration.CommonSettings.MenuReportsCompanyName;

                            if (systemConfiguration.CommonSettings.UseStoreAddress)
                            {
                                this._address1 = reader.GetString(1);
                                this._address2 = reader.GetString(2);
                                // City, state and zip are joined with single spaces, e.g. "Austin
                                // TX 78701".
                                this._cityStateZip = reader.GetString(3) + " " + reader.GetString(4) + " " + reader.GetString(5);
                                this._phoneFax = BuildPhoneFax(reader.GetString(6), reader.GetString(7));
                            }
                            else
                            {
                                // The name is also reset to the settings name here, replacing a
                                // store name chosen above even when UseStoreName is on.
                                this._name = systemConfiguration.CommonSettings.MenuReportsCompanyName;
                                this._address1 = systemConfiguration.CommonSettings.Address1;
                                this._address2 = systemConfiguration.CommonSettings.Address2;
                                this._cityStateZip = systemConfiguration.CommonSettings.CityStateZip;
                                this._phoneFax = systemConfiguration.CommonSettings.PhoneFax;
                            }
                        }
                    }   
                }
            }
        }

        /// <summary>
        /// Builds the phone/fax line, e.g. "555" and "556" give "PHONE: 555    FAX: 556", only a
        /// phone gives "PHONE: 555", and neither gives an empty string.
        /// </summary>
        private string BuildPhoneFax(string phone, string fax)
        {
            string phoneFax = "";

            if (phone == null)
                phone = "";
            if (fax == null)
                fax = "";

            if (phone.Length > 0 && fax.Length > 0)
                phoneFax = "PHONE: " + phone + "    FAX: " + fax;
            else if (phone.Length > 0 && fax.Length == 0)
                phoneFax = "PHONE: " + phone;
            else if (phone.Length == 0 && fax.Length > 0)
                phoneFax = "FAX: " + fax;

            return phoneFax;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Address1
        {
            get
            {
                return _address1;
            }
        }

        public string Address2
        {
            get
            {
                return _address2;
            }
        }

        public string CityStateZip
        {
            get
            {
                return _cityStateZip;
            }
        }

        public string PhoneFax
        {
            get
            {
                return _phoneFax;
            }
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
