/*
 * Provides per-user application settings that are read lazily through the base class's Get and Set
 * helpers and their PosConfig variants, some of them passed through SQLDecrypt or SQLEncrypt. Each
 * property keeps a nullable or reference backing field in which null means "not read yet". The
 * getter fills that field on first use, and most setters refresh it only when the write reports
 * success. Several values are derived from others: SolraTecAvailable gates UseSolraTec, which
 * together with UsePriceLevel and marker files decides FloorCo, FloorClub, HandHeld,
 * ZenlavoReferral and MembersOnly. CountryCode gates GstIncluded, and RollGoodUnits fills
 * RollGoodRoundFactor. A dependent cache is not cleared when the value it was derived from is set,
 * so Reset is the way to make every value be derived again.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.IO;

namespace Zenlavo.Settings
{
    /// <summary>
    /// Every cached property follows the same pattern: check the backing field, read storage once
    /// with a key and usually a default, then return the cached value until Reset runs.
    /// </summary>
    public class CommonSettings : AbstractSettings
    {
        /// <summary>
        /// Reset runs here so that every backing field starts empty and the first read of each
        /// property goes to storage.
        /// </summary>
        internal CommonSettings(string username)
            : base(username)
        {
            this.Reset();
        }

        /// <summary>
        /// Clears every cache field back to null and writes nothing to storage. After it runs, each
        /// property is read again on next access, and derived values such as FloorCoAvailable are
        /// recomputed from fresh inputs. Hostname and LocalSettingsDirectory have no cache, so they
        /// are not affected.
        /// </summary>
        public override void Reset()
        {
            _usePaperless = null;
            _pvaultDir = null;
            _useWindowsAuthentication = null;
            _customerNumber = null;
            _displayCompanyName = null;
            _licenseCompanyName = null;
            _menuReportsCompanyName = null;
            _address1 = null;
            _address2 = null;
            _cityStateZip = null;
            _phoneFax = null;
            _useStoreAddress = null;
            _useStoreName = null;
            _countryCode = null;
            _usePriceLevel = null;
            _solraTecAvailable = null;
            _includeReferralsInJobCostAnalysis = null;
            _useSolraTec = null;
            _floorCoAvailable = null;
            _floorClubAvailable = null;
            _handHeld = null;
            _zenlavoReferral = null;
            _membersOnly = null;
            _gstIncluded = null;
            _errm = null;
            _rollGoodUnits = null;
            _rollGoodRoundFactor = null;
            _attachmentDirectory = null;
            _notesFont = null;
            _useEnglishDates = null;
            _useReferrals = null;
            _useCommission = null;
            _useCommissionOnQuotes = null;
            _automaticExtraCommissions = null;
            _editCommission = null;
            _hideCommission = null;
            _lineCommDollars = null;
            _telephoneFormat = null;
            _useAlternatingRows = null;
            _uiOverride = null;
            _isSaaS = null;
        }

        /// <summary>
        /// Not cached: the machine name is read from the environment on every access.
        /// </summary>
        public string Hostname { get { return System.Environment.MachineName; } }

        bool? _usePaperless;
        public bool UsePaperless
        {
            get
            {
                if (!_usePaperless.HasValue)
                {
                    // The stored text is decrypted with SqlHelper.SQLDecrypt before conversion.
                    // ConvertType is given false as its fallback, and an empty string is the
                    // default passed to Get.
                    _usePaperless = Utilities.ConvertType<bool>(SqlHelper.SQLDecrypt(13, Get<string>(
                        "RSYSCONFIG", "General", "Use Paperless", "")), false);
                }
                return _usePaperless.Value;
            }
        }
        string _pvaultDir;
        public string PaperlessVaultDir
        {
            get
            {
                // PVAULTDIR is consulted only while UsePaperless is true and nothing is cached
                // yet. When paperless is off, or the variable is unset or blank, an empty string
                // is cached instead. The field is then non-null, so the environment is not read
                // again until Reset.
                if ((UsePaperless)
                    && (_pvaultDir == null))
                {
                    _pvaultDir = System.Environment.GetEnvironmentVariable("PVAULTDIR");
                }
                if (string.IsNullOrWhiteSpace(_pvaultDir))
                {
                    _pvaultDir = "";
                }
                return _pvaultDir;
            }
        }


        bool? _useWindowsAuthentication;
        public bool UseWindowsAuthenication
        {
            get
            {
                if (!_useWindowsAuthentication.HasValue)
                {
                    // Falls back to false when the POS configuration has no WindowsAuthentication
                    // entry.
                    _useWindowsAuthentication = GetPosConfig<bool>(PosEqu.WindowsAuthentication, false);
                }
                return _useWindowsAuthentication.Value;
            }
            set
            {
                // The cache changes only when SetPosConfig reports success, so a failed write
                // leaves the previously read value, or no value, in place.
                if (SetPosConfig(PosEqu.WindowsAuthentication, value))
                {
                    _useWindowsAuthentication = value;
                }
            }
        }

        int? _customerNumber;
        public int CustomerNumber
        {
            get
            {
                if (!_customerNumber.HasValue)
                {
                    // The stored value defaults to "0" and is decrypted before it is converted to
                    // int, with 0 as the conversion fallback.
                    _customerNumber = Utilities.ConvertType<int>(
                        SqlHelper.SQLDecrypt(11, Get<string>(GLOBAL, "N", "Cust_Number", "0")), 0);
                }
                return _customerNumber.Value;
            }
        }
        string _displayCompanyName = null;
        public string DisplayCompanyName
        {
            get
            {
                if (_displayCompanyName == null)
                {
                    // Reads the same RSYSCONFIG key "2" as MenuReportsCompanyName, but each
                    // property caches its own copy.
                    _displayCompanyName = Get<string>(RSYSCONFIG, RSYSCONFIG, "2");
                }
                return _displayCompanyName;
            }
        }
        string _licenseCompanyName;
        public string LicenseCompanyName
        {
            get
            {
                if (_licenseCompanyName == null)
                {
                    // Unlike the display name, this value is passed through SQLDecrypt before it
                    // is cached.
                    _licenseCompanyName = SqlHelper.SQLDecrypt(12, Get<string>(RSYSCONFIG, RSYSCONFIG, "11"));
                }
                return _licenseCompanyName;
            }
        }
        string _menuReportsCompanyName;
        public string MenuReportsCompanyName
        {
            get
            {
                if (_menuReportsCompanyName == null)
                {
                    // Same key as DisplayCompanyName, so the two return the same stored text
                    // unless one of them was cached before the value changed.
                    _menuReportsCompanyName = Get<string>(RSYSCONFIG, RSYSCONFIG, "2");
                }
                return _menuReportsCompanyName;
            }
        }
        string _address1 = null;
        public string Address1
        {
            get
            {
                if (_address1 == null)
                {
                    // The address lines, CityStateZip and PhoneFax each read their own RSYSCONFIG
                    // key with no default argument.
                    _address1 = Get<string>(RSYSCONFIG, RSYSCONFIG, "12");
                }
                return _address1;
            }
        }
        string _address2 = null;
        public string Address2
        {
            get
            {
                if (_address2 == null)
                {
                    _address2 = Get<string>(RSYSCONFIG, RSYSCONFIG, "13");
                }
                return _address2;
            }
        }
        string _cityStateZip = null;
        public string CityStateZip
        {
            get
            {
                if (_cityStateZip == null)
                {
                    _cityStateZip = Get<string>(RSYSCONFIG, RSYSCONFIG, "14");
                }
                return _cityStateZip;
            }
        }
        string _phoneFax = null;
        public string PhoneFax
        {
            get
            {
                if (_phoneFax == null)
                {
                    _phoneFax = Get<string>(RSYSCONFIG, RSYSCONFIG, "15");
                }
                return _phoneFax;
            }
        }
        bool? _useStoreAddress = null;
        public bool UseStoreAddress
        {
            get
            {
                if (!_useStoreAddress.HasValue)
                {
                    // Get<bool> is called without a default here and in UseStoreName, so the
                    // result for a missing entry depends on the base class.
                    _useStoreAddress = Get<bool>(RSYSCONFIG, RSYSCONFIG, "18.3");
                }
                return _useStoreAddress.Value;
            }
        }
        bool? _useStoreName = null;
        public bool UseStoreName
        {
            get
            {
                if (!_useStoreName.HasValue)
                {
                    _useStoreName = Get<bool>(RSYSCONFIG, RSYSCONFIG, "18.7");
                }
                return _useStoreName.Value;
            }
        }
        Country? _countryCode = null;
        public Country CountryCode
        {
            get
            {
                if (!_countryCode.HasValue)
                {
                    // The stored value is converted to the Country enum, with UnitedStates as the
                    // default.
                    _countryCode = Get<Country>(POSCONFIG, POSCONFIG, PosEqu.CountryCode, Country.UnitedStates);
                }
                return _countryCode.Value;
            }
            set
            {
                // The enum is written as its int value, which is the form the getter converts
                // back; the cache updates only on a successful write.
                if (Set(POSCONFIG, POSCONFIG, PosEqu.CountryCode, (int)value))
                {
                    _countryCode = value;
                }
            }
        }
        UsePriceLevel? _usePriceLevel = null;
        public UsePriceLevel UsePriceLevel
        {
            get
            {
                if (!_usePriceLevel.HasValue)
                {
                    // DoNotUse is the default when no price-level entry exists.
                    _usePriceLevel = Get<UsePriceLevel>(POSCONFIG, POSCONFIG, PosEqu.UsePriceLevel, UsePriceLevel.DoNotUse);
                }
                return _usePriceLevel.Value;
            }
            set
            {
                if (Set(POSCONFIG, POSCONFIG, PosEqu.UsePriceLevel, (int)value))
                {
                    _usePriceLevel = value;
                }
            }
        }
        bool? _solraTecAvailable = null;
        public bool SolraTecAvailable
        {
            get
            {
                if (!_solraTecAvailable.HasValue)
                {
                    // Changing this through the setter does not clear _useSolraTec or the
                    // buying-group caches derived from it, so those keep their old results until
                    // Reset.
                    _solraTecAvailable = GetPosConfig<bool>(PosEqu.AllowSolratec, false);
                }
                return _solraTecAvailable.Value;
            }
            set
            {
                if (SetPosConfig(PosEqu.AllowSolratec, value))
                {
                    _solraTecAvailable = value;
                }
            }
        }
        bool? _includeReferralsInJobCostAnalysis = null;
        public bool IncludeReferralsInJobCostAnalysis
        {
            get
            {
                if (!_includeReferralsInJobCostAnalysis.HasValue)
                {
                    // Read-only flag with false as its default.
                    _includeReferralsInJobCostAnalysis = GetPosConfig<bool>(PosEqu.JobCostReferrals, false);
                }
                return _includeReferralsInJobCostAnalysis.Value;
            }
        }
        SolraTec? _useSolraTec = null;
        public SolraTec UseSolraTec
        {
            get
            {
                if (!_useSolraTec.HasValue)
                {
                    // When SolraTec is not available, the stored workstation value is ignored and
                    // DoNotUse is cached instead.
                    if (SolraTecAvailable)
                    {
                        // Cached, so later changes to SolraTecAvailable through its setter are not
                        // reflected here until Reset.
                        _useSolraTec = Get<SolraTec>(BCOE, SOLRATEC, "SolraTec Workstation", SolraTec.DoNotUse);
                    }
                    else
                    {
                        _useSolraTec = Zenlavo.Model.Flags.SolraTec.DoNotUse;
                    }
                }
                return _useSolraTec.Value;
            }
            set
            {
                // The setter writes even when SolraTec is not available; the getter still returns
                // DoNotUse in that case.
                if (Set(BCOE, SOLRATEC, "SolraTec Workstation", value))
                {
                    // The cache is updated only when the write succeeds.
                    _useSolraTec = value;
                }
            }
        }
        /// <summary>
        /// Works on the CommonSettings of the given configuration and bypasses the cache: it reads
        /// the stored value on every call, although SolraTecAvailable itself may come from cache.
        /// </summary>
        public SolraTec GetUseSolraTec(SystemConfiguration systemConfiguration)
        {
            SolraTec ret = Zenlavo.Model.Flags.SolraTec.DoNotUse;
            if (systemConfiguration.CommonSettings.SolraTecAvailable)
            {
                // Reads through the other configuration's instance, so this object's own
                // _useSolraTec cache is neither read nor filled.
                ret = systemConfiguration.CommonSettings.RawGetUseSolraTec();
            }
            else
            {
                ret = Zenlavo.Model.Flags.SolraTec.DoNotUse;
            }
            return ret;
        }

        /// <summary>
        /// Uncached read of the SolraTec workstation value, used by GetUseSolraTec.
        /// </summary>
        SolraTec RawGetUseSolraTec()
        {
            // Uses the same key and default as the UseSolraTec getter, but never touches the
            // cache.
            return Get<SolraTec>(BCOE, SOLRATEC, "SolraTec Workstation", SolraTec.DoNotUse);
        }
        /// <summary>
        /// FloorCo and FloorClub are active when SolraTec is in use, the price level is not the
        /// tiered referral type and the group's marker file is present.
        /// </summary>
        private bool IsBuyingGroupActive(string markerFile)
        {
            // Conditions are evaluated left to right, so the marker file is checked only when
            // SolraTec is in use and the price level is not TieredReferralType. Reading
            // UseSolraTec may itself trigger storage reads the first time.
            return (UseSolraTec != Zenlavo.Model.Flags.SolraTec.DoNotUse)
                && (UsePriceLevel != Zenlavo.Model.Flags.UsePriceLevel.TieredReferralType)
                && CheckFileExists(markerFile);
        }
        /// <summary>
        /// The price level is not the tiered referral type and neither buying group's marker file
        /// is present; ZenlavoReferral and MembersOnly add their own SolraTec condition.
        /// </summary>
        private bool IsOutsideBuyingGroups
        {
            get
            {
                // CheckFileExists is called for both marker files on each access of this property,
                // because the result is not cached here.
                return (UsePriceLevel != Zenlavo.Model.Flags.UsePriceLevel.TieredReferralType)
                    && !CheckFileExists("FLOORCO.ID")
                    && !CheckFileExists("FLRCLUB.ID");
            }
        }
        bool? _floorCoAvailable = null;
        public bool FloorCoAvailable
        {
            get
            {
                if (!_floorCoAvailable.HasValue)
                {
                    // FloorCo, FloorClub and ZenlavoReferral all read the same "Buying
                    // Group"/"Workstation" key, so which of them is true is decided by the
                    // SolraTec, price-level and marker-file checks, not by the stored value
                    // alone.
                    if (IsBuyingGroupActive("FLOORCO.ID"))
                    {
                        // Example: when SolraTec is in use, the price level is DoNotUse,
                        // FLOORCO.ID exists and the stored flag is true, FloorCoAvailable is true.
                        // If FLRCLUB.ID also exists, FloorClubAvailable reads the same flag and is
                        // true as well.
                        _floorCoAvailable = Get<bool>(BCOE, "Buying Group", "Workstation");
                    }
                    else
                    {
                        _floorCoAvailable = false;
                    }
                }
                return _floorCoAvailable.Value;
            }
            set
            {
                // The setter writes only under the getter's condition, so a value written here is
                // read back by the getter.
                if (IsBuyingGroupActive("FLOORCO.ID"))
                {
                    // The flag is written as 1 or 0, while the getters read it back as bool.
                    if (Set(BCOE, "Buying Group", "Workstation", value ? 1 : 0))
                    {
                        _floorCoAvailable = value;
                    }
                }
            }
        }
        bool? _floorClubAvailable = null;
        public bool FloorClubAvailable
        {
            get
            {
                if (!_floorClubAvailable.HasValue)
                {
                    // Same rule as FloorCoAvailable, except that the marker file is FLRCLUB.ID.
                    if (IsBuyingGroupActive("FLRCLUB.ID"))
                    {
                        _floorClubAvailable = Get<bool>(BCOE, "Buying Group", "Workstation");
                    }
                    else
                    {
                        _floorClubAvailable = false;
                    }
                }
                return _floorClubAvailable.Value;
            }
            set
            {
                if (IsBuyingGroupActive("FLRCLUB.ID"))
                {
                    // Writes the shared Buying Group key, so after Reset FloorCoAvailable and
                    // ZenlavoReferral can read the new value too, provided their own conditions
                    // hold.
                    if (Set(BCOE, "Buying Group", "Workstation", value ? 1 : 0))
                    {
                        _floorClubAvailable = value;
                    }
                }
            }
        }
        bool? _handHeld = null;
        public bool HandHeld
        {
            get
            {
                if (!_handHeld.HasValue)
                {
                    // HandHeld reads no stored value and has no setter. It is true only when
                    // SolraTec is not in use, the price level is not TieredReferralType and
                    // HANDHELD.ID exists; any other combination caches false.
                    if ((UseSolraTec == Zenlavo.Model.Flags.SolraTec.DoNotUse)
                        && (UsePriceLevel != Zenlavo.Model.Flags.UsePriceLevel.TieredReferralType)
                        && CheckFileExists("HANDHELD.ID"))
                    {
                        _handHeld = true;
                    }
                    else
                    {
                        _handHeld = false;
                    }
                }
                return _handHeld.Value;
            }
        }
        bool? _zenlavoReferral = null;
        public bool ZenlavoReferral
        {
            get
            {
                if (!_zenlavoReferral.HasValue)
                {
                    // ZenlavoReferral is read only when neither FLOORCO.ID nor FLRCLUB.ID is
                    // present, so it never reports true alongside FloorCoAvailable or
                    // FloorClubAvailable from the same key.
                    if ((UseSolraTec == Zenlavo.Model.Flags.SolraTec.DoNotUse) && IsOutsideBuyingGroups)
                    {
                        // Because of the condition above, this branch runs only when SolraTec is
                        // not in use, which is the opposite of the FloorCo and FloorClub
                        // condition.
                        _zenlavoReferral = Get<bool>(BCOE, "Buying Group", "Workstation");
                    }
                    else
                    {
                        _zenlavoReferral = false;
                    }
                }
                return _zenlavoReferral.Value;
            }
            set
            {
                // The setter applies the getter's condition, so nothing is written unless the
                // getter would read this key.
                if ((UseSolraTec == Zenlavo.Model.Flags.SolraTec.DoNotUse) && IsOutsideBuyingGroups)
                {
                    if (Set(BCOE, "Buying Group", "Workstation", value ? 1 : 0))
                    {
                        _zenlavoReferral = value;
                    }
                }
            }
        }
        bool? _membersOnly = null;
        public bool MembersOnly
        {
            get
            {
                if (!_membersOnly.HasValue)
                {
                    // MembersOnly needs SolraTec enabled and no buying-group marker file;
                    // otherwise it is cached as false without reading ReferMembersOnly.
                    if ((UseSolraTec != Zenlavo.Model.Flags.SolraTec.DoNotUse) && IsOutsideBuyingGroups)
                    {
                        // ReferMembersOnly is read with false as its default.
                        _membersOnly = GetPosConfig<bool>(PosEqu.ReferMembersOnly, false);
                    }
                    else
                    {
                        _membersOnly = false;
                    }
                }
                return _membersOnly.Value;
            }
            set
            {
                if ((UseSolraTec != Zenlavo.Model.Flags.SolraTec.DoNotUse) && IsOutsideBuyingGroups)
                {
                    // The flag is written as 1 or 0, while the getter reads it as bool.
                    if (SetPosConfig(PosEqu.ReferMembersOnly, value ? 1 : 0))
                    {
                        _membersOnly = value;
                    }
                }
            }
        }

        bool? _gstIncluded = null;

        public bool GstIncluded
        {
            get
            {
                if (!_gstIncluded.HasValue)
                {
                    // Only Australia and New Zealand read the GSTIncluded entry; every other
                    // country caches false without touching storage.
                    if ((CountryCode == Country.Australia
                        || CountryCode == Country.NewZealand))
                    {
                        _gstIncluded = GetPosConfig<bool>(PosEqu.GSTIncluded, false);
                    }
                    else
                    {
                        _gstIncluded = false;
                    }
                }
                return _gstIncluded.Value;
            }
            set
            {
                // For countries other than Australia and New Zealand the setter does nothing,
                // which matches the getter always returning false for them.
                if (CountryCode == Country.Australia
                        || CountryCode == Country.NewZealand)
                {
                    SetPosConfig(PosEqu.GSTIncluded, value ? 1 : 0);
                    _gstIncluded = value;
                }
            }
        }
        bool? _errm = null;
        public bool ERRM
        {
            get
            {
                if (!_errm.HasValue)
                {
                    // False is used when the ERRM entry is missing.
                    _errm = Get<bool>(POSCONFIG, POSCONFIG, PosEqu.ERRM, false);
                }
                return _errm.Value;
            }
            set
            {
                // The cache is updated only when Set reports success.
                if (Set(POSCONFIG, POSCONFIG, PosEqu.ERRM, (value) ? true : false))
                {
                    _errm = value;
                }
            }
        }
        RollGoodUnits? _rollGoodUnits;
        public RollGoodUnits RollGoodUnits
        {
            get
            {
                // When DbLogon.RollUnitOverride is UseDefaults, the unit comes from stored
                // settings and is cached. Any other override bypasses the cache entirely and is
                // mapped by the switch below.
                if (Zenlavo.Database.DbLogon.RollUnitOverride == RollUnitOverrides.UseDefaults)
                {
                    if (!_rollGoodUnits.HasValue)
                    {
                        // The Square Foot flag picks the imperial unit: 1 gives SquareFoot with
                        // factor 4, and anything else gives SquareYard with factor 2.
                        if (Get(BCOE, GLOBAL_PARAMETERS, "Square Foot", 0) == 1)
                        {
                            _rollGoodUnits = RollGoodUnits.SquareFoot;
                            _rollGoodRoundFactor = 4;
                        }
                        else
                        {
                            _rollGoodUnits = RollGoodUnits.SquareYard;
                            _rollGoodRoundFactor = 2;
                        }
                        // The metric flag 29.32 is checked after the imperial choice and replaces
                        // it. Example: Square Foot=1, 29.32=1 and 29.31=0 ends as SquareMeter with
                        // factor 4; with 29.31=1 it ends as LinearMeter with factor 6.
                        if (Get(RSYSCONFIG, RSYSCONFIG, "29.32", 0) == 1)
                        {
                            if (Get(RSYSCONFIG, RSYSCONFIG, "29.31", 0) == 1)
                            {
                                _rollGoodUnits = RollGoodUnits.LinearMeter;
                                _rollGoodRoundFactor = 6;
                            }
                            else
                            {
                                _rollGoodUnits = RollGoodUnits.SquareMeter;
                                _rollGoodRoundFactor = 4;
                            }
                        }
                    }
                    return _rollGoodUnits.Value;
                }
                else
                {
                    // Any override value that no case matches leaves the SquareYard starting
                    // value. This path fills neither _rollGoodUnits nor _rollGoodRoundFactor.
                    Zenlavo.Model.Flags.RollGoodUnits ret = Zenlavo.Model.Flags.RollGoodUnits.SquareYard;
                    switch (Zenlavo.Database.DbLogon.RollUnitOverride)
                    {
                        case RollUnitOverrides.SquareYard:
                            ret = Zenlavo.Model.Flags.RollGoodUnits.SquareYard;
                            break;
                        case RollUnitOverrides.SquareFoot:
                            ret = Zenlavo.Model.Flags.RollGoodUnits.SquareFoot;
                            break;
                        case RollUnitOverrides.SquareMeter:
                            ret = Zenlavo.Model.Flags.RollGoodUnits.SquareMeter;
                            break;
                        case RollUnitOverrides.LinearMeter:
                            ret = Zenlavo.Model.Flags.RollGoodUnits.LinearMeter;
                            break;
                    }
                    return ret;
                }
            }
            set
            {
                // The metric setters write both RSYSCONFIG flags and leave the Square Foot flag as
                // it was. The getter checks 29.32 last, so metric still wins. The cache and factor
                // are set here without checking the results of Set.
                if (value == RollGoodUnits.SquareMeter)
                {
                    Set(RSYSCONFIG, RSYSCONFIG, "29.32", 1);
                    Set(RSYSCONFIG, RSYSCONFIG, "29.31", 0);
                    _rollGoodUnits = value;
                    _rollGoodRoundFactor = 4;
                }
                else if (value == RollGoodUnits.LinearMeter)
                {
                    Set(RSYSCONFIG, RSYSCONFIG, "29.32", 1);
                    Set(RSYSCONFIG, RSYSCONFIG, "29.31", 1);
                    _rollGoodUnits = value;
                    _rollGoodRoundFactor = 6;
                }
                else
                {
                    // For any other unit, the Square Foot flag is written first, as 1 only for
                    // SquareFoot. The metric flags are cleared and the cache updated only if that
                    // write succeeds. While an override is active, the getter still returns the
                    // override value.
                    if (Set(BCOE, GLOBAL_PARAMETERS, "Square Foot", (value == Zenlavo.Model.Flags.RollGoodUnits.SquareFoot) ? 1 : 0))
                    {
                        Set(RSYSCONFIG, RSYSCONFIG, "29.32", 0);
                        Set(RSYSCONFIG, RSYSCONFIG, "29.31", 0);
                        _rollGoodUnits = value;
                        if (_rollGoodUnits == RollGoodUnits.SquareFoot)
                        {
                            _rollGoodRoundFactor = 4;
                        }
                        else
                        {
                            _rollGoodRoundFactor = 2;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True only for SquareMeter and LinearMeter.
        /// </summary>
        public bool UseMeters
        {
            get
            {
                if ((RollGoodUnits == RollGoodUnits.SquareMeter)
                        || (RollGoodUnits == RollGoodUnits.LinearMeter))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// True for SquareFoot, SquareMeter and LinearMeter, and false for SquareYard or any other
        /// unit.
        /// </summary>
        public bool SquareFootCalculations
        {
            get
            {
                if ((RollGoodUnits == RollGoodUnits.SquareFoot)
                        || (RollGoodUnits == RollGoodUnits.SquareMeter)
                        || (RollGoodUnits == RollGoodUnits.LinearMeter))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Uses the same meter test as UseMeters: the meter units give Metric and everything else
        /// gives Imperial.
        /// </summary>
        public EstimatingUnits GetEstimatingUnits()
        {
            if ((RollGoodUnits == RollGoodUnits.SquareMeter)
                    || (RollGoodUnits == RollGoodUnits.LinearMeter))
            {
                return EstimatingUnits.Metric;
            }
            else
            {
                return EstimatingUnits.Imperial;
            }
        }
        int? _rollGoodRoundFactor = null;
        public int RollGoodRoundFactor
        {
            get
            {
                if (!_rollGoodRoundFactor.HasValue)
                {
                    // Reading RollGoodUnits fills _rollGoodRoundFactor as a side effect on the
                    // default path; under an override it stays empty, so the returned unit is used.
                    var x = RollGoodUnits;
                    if (!_rollGoodRoundFactor.HasValue)
                    {
                        // Under an override the factor is derived from the unit without being
                        // cached. For example, SquareYard gives 2, LinearMeter gives 6, and
                        // SquareFoot or SquareMeter gives 4.
                        return (x == RollGoodUnits.SquareYard) ? 2 : ((x == RollGoodUnits.LinearMeter) ? 6 : 4);
                    }
                }
                // Here the factor has been set by the default path or a setter.
                return _rollGoodRoundFactor.Value;
            }
            set
            {
            }
        }
        string _attachmentDirectory;
        public string AttachmentDirectory
        {
            get
            {
                if (_attachmentDirectory == null)
                {
                    // Falls back to the fixed picture folder when no PictureDirectory entry is
                    // stored.
                    _attachmentDirectory = GetPosConfig<string>(PosEqu.PictureDirectory, @"C:\rfmspict");
                }
                return _attachmentDirectory;
            }
            set
            {
                // The cache changes only after a successful SetPosConfig.
                if (SetPosConfig(PosEqu.PictureDirectory, value))
                {
                    _attachmentDirectory = value;
                }
            }
        }
        public string LocalSettingsDirectory
        {
            get
            {
                string name;
                if (Zenlavo.Database.DbLogon.IsInitialized)
                {
                    // The per-installation folder name is built from the short form of the
                    // Zenlavo directory, with '\' replaced by '%' and ':' by '@' so the whole
                    // path fits in a single folder name.
                    name = Utilities.ConfigBaseDir + "\\" + Utilities.GetShortName(Zenlavo.Database.DbLogon.ZenlavoDir).Replace('\\', '%').Replace(':', '@');
                }
                else
                {
                    // When DbLogon is not initialized, the fixed C:\Zenlavo path is used instead.
                    // For example, a short name of C:\Zenlavo is encoded as C@%Zenlavo under
                    // ConfigBaseDir.
                    name = Utilities.ConfigBaseDir + "\\" + Utilities.GetShortName(@"C:\Zenlavo").Replace('\\', '%').Replace(':', '@');
                }
                // Not cached: the path is rebuilt on each access, and the folder is created if it
                // is missing, so callers can rely on it existing.
                if (!System.IO.Directory.Exists(name))
                {
                    System.IO.Directory.CreateDirectory(name);
                }
                return name;
            }
        }
        Font _notesFont;
        public Font NotesFont
        {
            get
            {
                if (_notesFont == null)
                {
                    // The Font is built once from the stored NotesFont text and kept until Reset.
                    _notesFont = new Font(Get<string>("System", "Interface", "NotesFont", ""));
                }
                return _notesFont;
            }
        }
        bool? _useEnglishDates;
        public bool UseEnglishDates
        {
            get
            {
                if (!_useEnglishDates.HasValue)
                {
                    // False is the default for the 29.28 flag.
                    _useEnglishDates = Get<bool>("RSysConfig", "RSysConfig", "29.28", false);
                }
                return _useEnglishDates.Value;
            }
            set
            {
                // The cache is assigned before the write, and the result of Set is not checked.
                _useEnglishDates = value;
                Set(RSYSCONFIG, RSYSCONFIG, "29.28", _useEnglishDates.Value);
            }
        }
        bool? _useReferrals;
        public bool UseReferrals
        {
            get
            {
                if (!_useReferrals.HasValue)
                {
                    // Referrals are on when SolraTec is in use or the buying-group flag is set,
                    // regardless of the marker files that choose between buying groups.
                    if ((UseSolraTec != Zenlavo.Model.Flags.SolraTec.DoNotUse)
                        || (Get<bool>("BCOE", "Buying Group", "Workstation")))
                    {
                        _useReferrals = true;
                    }
                    else
                    {
                        _useReferrals = false;
                    }
                }
                return _useReferrals.Value;
            }
        }
        bool? _useCommission;
        public bool UseCommmission
        {
            get
            {
                if (!_useCommission.HasValue)
                {
                    // The commission flags from here on are read-only and cached on first read.
                    _useCommission = Get<bool>(RSYSCONFIG, RSYSCONFIG, "29.3");
                }
                return _useCommission.Value;
            }
        }
        bool? _useCommissionOnQuotes;
        public bool UseCommmissionOnQuotes
        {

            get
            {
                if (!_useCommissionOnQuotes.HasValue)
                {
                    // Unlike UseCommmission, this flag comes from POSCONFIG key "329".
                    _useCommissionOnQuotes = Get<bool>(POSCONFIG, POSCONFIG, "329");
                }
                return _useCommissionOnQuotes.Value;
            }
        }
        bool? _automaticExtraCommissions;
        public bool AutomaticExtraCommissions
        {
            get
            {
                if (!_automaticExtraCommissions.HasValue)
                {
                    // Read from the BCOE order-entry section rather than from RSYSCONFIG.
                    _automaticExtraCommissions = Get<bool>(BCOE, ORDERENTRY, "Automatic Extra Commissions");
                }
                return _automaticExtraCommissions.Value;
            }
        }
        bool? _editCommission;
        public bool EditCommmission
        {
            get
            {
                if (!_editCommission.HasValue)
                {
                    // The stored flag is inverted, and its default is true. When the entry is
                    // missing, EditCommmission is false; a stored false makes it true.
                    _editCommission = !Get<bool>(RSYSCONFIG, RSYSCONFIG, "29.36", true);
                }
                return _editCommission.Value;
            }
        }
        bool? _hideCommission;
        public bool HideCommmission
        {
            get
            {
                if (!_hideCommission.HasValue)
                {
                    // No default is passed, so a missing entry yields whatever the base Get
                    // returns for bool.
                    _hideCommission = Get<bool>(RSYSCONFIG, RSYSCONFIG, "29.35");
                }
                return _hideCommission.Value;
            }
        }
        bool? _lineCommDollars;
        public bool LineCommDollars
        {
            get
            {
                if (!_lineCommDollars.HasValue)
                {
                    _lineCommDollars = Get<bool>(RSYSCONFIG, RSYSCONFIG, "29.22");
                }
                return _lineCommDollars.Value;
            }
        }
        string _telephoneFormat = null;
        public string TelephoneFormat
        {
            get
            {
                if (_telephoneFormat == null)
                {
                    // The given format string is used only when no TelephoneFormat entry is
                    // stored.
                    _telephoneFormat = Get<string>(POSCONFIG, POSCONFIG, PosEqu.TelephoneFormat, "@k###-###-####kb");
                }
                return _telephoneFormat;
            }
        }
        bool? _uiOverride;
        public bool UIOverride
        {
            get
            {
                if (!_uiOverride.HasValue)
                {
                    // UIOVERRIDE serves as both the section and the key name within UICONTROLS.
                    _uiOverride = Get<bool>(UICONTROLS, UIOVERRIDE, UIOVERRIDE);
                }
                return _uiOverride.Value;
            }
        }
        bool? _useAlternatingRows;
        public bool UseEvenRowBackground
        {
            get
            {
                if (!_useAlternatingRows.HasValue)
                {
                    // This value shares the UICONTROLS/UIOVERRIDE section with UIOverride, but
                    // uses its own key.
                    _useAlternatingRows = Get<bool>(UICONTROLS, UIOVERRIDE, "UseEvenRowBackground");
                }
                return _useAlternatingRows.Value;
            }
            set
            {
                // As with UseEnglishDates, the cache is assigned before the write, and the result
                // of Set is not checked.
                _useAlternatingRows = value;
                Set(UICONTROLS, UIOVERRIDE, "UseEvenRowBackground", _useAlternatingRows.Value);
            }
        }
        bool? _isSaaS;
        public bool IsSaaS
        {
            get
            {
                bool result = true;
                if (!_isSaaS.HasValue)
                {
                    // The stored model value is decrypted, and IsSaaS is true only when the result
                    // is exactly "1". Any other text, including an empty result, caches false.
                    string temp = SQLDecrypt(11, Get<string>(GLOBAL, "N", "model", "", result));
                    _isSaaS = temp == "1";
                }
                return _isSaaS.Value;
            }
            set
            {
                bool result = true;
                string number = "";
                if (value)
                {
                    number = "1";
                } else
                {
                    number = "0";
                }
                // "1" or "0" is encrypted with SQLEncrypt under the same key and number that the
                // getter decrypts. The cache changes only when Set reports success.
                if (Set(GLOBAL, "N", "model", SQLEncrypt(11, number), result))
                {
                    _isSaaS = value;
                }
            }
        }
    }
}
