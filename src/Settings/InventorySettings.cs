/*
 * Exposes inventory, purchasing and licensing settings through the inherited Get, Set,
 * GetPosConfig and SetPosConfig helpers, caching most values in nullable fields until Reset clears
 * them. InventorySettings serves flags lazily and also hands out sequential numbers for purchase
 * orders, purchase order lines, CG rolls and bills of lading. Each of these reads the last value,
 * derives the next, and for the stored counters writes it back while holding a static lock.
 * License is an immutable, JSON-serializable record of one product license. LicensingSettings
 * builds one License per product on first access by parsing space-separated license strings from
 * the POS configuration and pairing them with seat counts.
 */
using System;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.Settings
{
    /// <summary>
    /// Each flag getter loads its value on first read and keeps it in the matching field, so later
    /// reads skip storage until Reset. The setters update the field and persist the value in the
    /// same step.
    /// </summary>
    public class InventorySettings : AbstractSettings
    {
        /// <summary>
        /// Static, so one lock object is shared by every InventorySettings instance in the process.
        /// The read-increment-write sequences below are serialized only within that process, not
        /// between separate processes that share the database.
        /// </summary>
        static object NextPurchaseOrderNumberLock = new object();
        static object NextPurchaseOrderLineLock = new object();
        static object NextCGRollNumberLock = new object();
        static object NextBillOfLadingNumberLock = new object();

        /// <summary>
        /// A null field means the value is not loaded yet; the matching getter fills it from
        /// storage on first access.
        /// </summary>
        private bool? _allowOverAssignOfInventory = null;
        private bool? _allowAssignOfOnOrderInventory = null;
        private bool? _allowZeroInventory = null;
        private bool? _printTagsAfterReceiving = null;

        private bool? _postItemTagToAscii = null;
        private bool? _postRollTagToAscii = null;
        private string _inventoryClassification = null;

        private bool? _integratePO = null;

        private bool? _ingegrateInventory = null;

        private bool? _sendPONotesToAP = null;

        private bool? _updatePrivateSupplierDuringCosting = null;

        private bool? _allowItemConsolidationReceiveCost = null;
        private bool? _showSupplierInInventory = null;

        internal InventorySettings(string username)
            : base(username)
        {
            // Starts with every cached value unloaded, so the first read of each property goes to
            // storage.
            Reset();
        }

        /// <summary>
        /// Clears every cache so the next read of each property reloads it. Values already
        /// persisted through a setter are not affected.
        /// </summary>
        public override void Reset()
        {
            _allowOverAssignOfInventory = null;
            _allowAssignOfOnOrderInventory = null;
            _allowZeroInventory = null;

            _printTagsAfterReceiving = null;

            _postItemTagToAscii = null;
            _postRollTagToAscii = null;
            _inventoryClassification = null;
            _integratePO = null;
            _ingegrateInventory = null;
            _sendPONotesToAP = null;
            _updatePrivateSupplierDuringCosting = null;
            _allowItemConsolidationReceiveCost = null;
            _showSupplierInInventory = null;
        }

        public bool AllowOverAssignOfInventory
        {
            get
            {
                if (_allowOverAssignOfInventory == null)
                {
                    _allowOverAssignOfInventory = Get<bool>(RSYSCONFIG, RSYSCONFIG, "29.11", false);
                }
                return _allowOverAssignOfInventory.Value;
            }
        }

        public bool AllowAssignOfOnOrderInventory
        {
            get
            {
                if (_allowAssignOfOnOrderInventory == null)
                {
                    _allowAssignOfOnOrderInventory = Get<bool>(POSCONFIG, POSCONFIG, "27", false);
                }
                return _allowAssignOfOnOrderInventory.Value;
            }
        }

        public bool AllowZeroInventory
        {
            get
            {
                if (_allowZeroInventory == null)
                {
                    _allowZeroInventory = Get<bool>(BCOE, GLOBAL_PARAMETERS, "Allow Zero Inventory", false);
                }
                return _allowZeroInventory.Value;
            }
        }

        public bool PrintTagsAfterReceiving
        {
            get
            {
                if (_printTagsAfterReceiving == null)
                {
                    _printTagsAfterReceiving = Get<bool>(PO, RECEIVING, "Print Tags After Receiving", false);
                }
                return _printTagsAfterReceiving.Value;
            }
        }

        public bool PostItemTagToAscii
        {
            get
            {
                if (_postItemTagToAscii == null)
                {
                    _postItemTagToAscii = Get<bool>(RSYSCONFIG, RSYSCONFIG, "22.10", false);
                }
                return _postItemTagToAscii.Value;
            }
        }

        public bool PostRollTagToAscii
        {
            get
            {
                if (_postRollTagToAscii == null)
                {
                    _postRollTagToAscii = Get<bool>(RSYSCONFIG, RSYSCONFIG, "22.9", false);
                }
                return _postRollTagToAscii.Value;
            }
        }

        public string InventoryClassification
        {
            get
            {
                if (_inventoryClassification == null)
                {
                    // A missing entry yields an empty string, which is non-null and so stays
                    // cached like the boolean flags.
                    _inventoryClassification = Get<string>(PO, PARAMETERS, "InventoryClassification", String.Empty, false);
                }
                return _inventoryClassification;
            }
        }

        /// <summary>
        /// Updates the RSYSCONFIG value for the next purchase order number to be issued.
        /// </summary>
        public string NextPurchaseOrderNumber()
        {
            // Reads the counter stored under key 21, derives the next value and writes it back
            // before returning, all inside the lock, so two callers in this process cannot receive
            // the same number.
            lock (NextPurchaseOrderNumberLock)
            {
                String nextPurchaseOrderNumber = "";
                // Uppercased so the comparison with the wrap value below ignores case.
                String number = Get<string>(RSYSCONFIG, RSYSCONFIG, "21", "", false).ToUpper();
                // Any stored value of nine or more characters is replaced by the reserved number
                // rather than incremented.
                if (number.Length >= 9)
                {
                    nextPurchaseOrderNumber = "#ST99999"; //STORE # WILL ALWAYS BE RESERVED
                }
                else if (number == "#STZZZZZ")
                {
                    // The last value of the series wraps back to the first, so #STZZZZZ is
                    // followed by #ST00000.
                    nextPurchaseOrderNumber = "#ST00000";
                }
                else
                {
                    // The first three characters are kept as a prefix and only the remainder is
                    // incremented. The stored value must have at least three characters, otherwise
                    // Substring throws.
                    String prefix = number.Substring(0, 3);
                    String numVal = number.Substring(3);
                    numVal = StringHelper.Increment(numVal);
                    nextPurchaseOrderNumber = prefix + numVal;
                }

                // Set value
                Set(RSYSCONFIG, RSYSCONFIG, "21", nextPurchaseOrderNumber); 

                // The returned number is the one just stored, so key 21 holds the last number
                // issued.
                return nextPurchaseOrderNumber;
            }
        }

        /// <summary>
        /// Gets the NEW next line number for an existing PO number
        /// </summary>
        public int NextPurchaseOrderLine(String poNumber)
        {
            lock (NextPurchaseOrderNumberLock)
            {
                int nextPurchaseOrderLine = 1;

                // NOT SET IN SPEC, CURRENTLY USE THE MAX
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // This returns one more than the highest existing line for the PO.
                    // The default of 1 passed to ExecuteScalar is used when the scalar cannot be
                    // read as an int.
                    cmd.CommandText = "SELECT MAX([PoLine]) + 1 FROM [dbo].[PurOrder] WITH(NOLOCK) WHERE [PONum]=@PONumber";
                    // The PO number is bound as a parameter rather than concatenated into the SQL
                    // text.
                    SqlHelper.AddWithValue(cmd, "@PONumber", poNumber);
                    nextPurchaseOrderLine = SqlHelper.ExecuteScalar<int>(cmd, 1);
                }
                
                return nextPurchaseOrderLine;
            }
        }

        /// <summary>
        /// Updates the stored value for the next CG roll number to be issued.
        /// </summary>
        public string NextCGRollNumber()
        {
            // Uses one of two storage schemes. Without a POS prefix the whole number lives in
            // RSYSCONFIG key 31; otherwise the prefix comes from POS config and the numeric
            // counter is kept in a separate setting.
            lock (NextCGRollNumberLock)
            {
                string result;

                String posFlagValue = GetPosConfig<string>(PosEqu.CGRollNumPrefix, "", false).Trim(); //PO Flag 115

                if (string.IsNullOrEmpty(posFlagValue))
                {
                    // Starting value used when the stored number cannot be read or parsed.
                    int nextRaw = 1;
                    try
                    {
                        // The default CG000001 yields 1 after the two-character prefix is dropped.
                        // For example, a stored '  CG41' trims to CG41, becomes 41 and produces
                        // CG42. A value too short for Substring, or one that is not numeric, lands
                        // in the catch.
                        string number = Get<string>(RSYSCONFIG, RSYSCONFIG, "31", "CG000001").Trim().Substring(2);
                        nextRaw = int.Parse(number);
                    }
                    catch (Exception)
                    {
                        nextRaw = 1;
                    }

                    // The result is not zero-padded, so 9 becomes CG10. The stored copy gets two
                    // leading spaces, which the Trim when reading and the final Trim on return
                    // remove.
                    result = "CG" + (nextRaw + 1).ToString();

                    // Set value
                    Set(RSYSCONFIG, RSYSCONFIG, "31", ("  CG" + (nextRaw + 1).ToString()));
                }
                else
                {
                    //POSCONFIG contains the prefix, last number is in SETTINGS
                    int nextCgRollNum = GetPosConfig<int>(PosEqu.LastCGRollNum, 0, false) + 1; //PO Flag 116
                    // The incremented counter is saved before the result is built, so a number is
                    // consumed as soon as this runs.
                    SetPosConfig(PosEqu.LastCGRollNum, nextCgRollNum);//PO Flag 116
                    // For example, prefix AB with last number 41 stores 42 and returns
                    // AB000000042, because the D9 format pads to nine digits.
                    result = posFlagValue + nextCgRollNum.ToString("D9");
                }

                return result.Trim(); // Only return results without blank characters
            }
        }

        /// <summary>
        /// returns the next available BL number in the form of BL{######}{####}.
        /// </summary>
        /// <param name="sessionBol">
        /// optional if sessionBol is null SQL needed
        /// pass in current session BL# to get the next item BL#
        /// </param>
        /// <returns></returns>
        public string NextBillOfLadingNumber(string sessionBol = null)
        {
            // Works in two modes: with no session number it derives a fresh outer block from the
            // database, and with one it increments that number's four-digit inner part. The layout
            // is BL, then six outer digits, then four inner digits.
            lock (NextBillOfLadingNumberLock)
            {
                string result = null;
                if (string.IsNullOrWhiteSpace(sessionBol))
                {
                    using (var cmd = DbLogon.SqlCommand)
                    {
                        // MAX on a string column compares text, which matches numeric order only
                        // because the digits are fixed width.
                        cmd.CommandText = "SELECT MAX([LadingNum]) FROM [dbo].[ItemInventory] WITH(NOLOCK) WHERE [LadingNum] LIKE 'BL%'";
                        result = SqlHelper.ExecuteScalar<string>(cmd, null);
                        // An empty result or a value shorter than twelve characters starts the
                        // series at outer 000001, inner 0001.
                        if (string.IsNullOrWhiteSpace(result) || result.Length < 12) //BL##########
                        {
                            result = "BL0000010001";
                        }
                        else //get next
                        {
                            // Characters 2 to 7 are the outer block. For example, a maximum of
                            // BL0000420007 gives 000042, which becomes 43 and yields BL0000430001.
                            string outerPart = result.Substring(2, 6);
                            string innerPart = result.Substring(8, 4);

                            int numOut;
                            // If parsing fails, TryParse leaves numOut at 0 and the result is
                            // BL0000000001.
                            if (int.TryParse(outerPart, out numOut))
                            {
                                numOut++;
                            }
                            result = "BL" + numOut.ToString("000000") + "0001"; //first inner will always be 0001
                        }
                    }
                }
                else
                {
                    // The session number must be at least twelve characters or Substring throws,
                    // and its outer part is reused unchanged. For example, BL0000430001 gives
                    // BL0000430002.
                    string outerPart = sessionBol.Substring(2, 6);

                    int numIn;
                    // A non-numeric inner part leaves numIn at 0, giving inner 0000. An inner part
                    // of 9999 becomes 10000, because the 0000 format pads but never truncates, so
                    // the result grows to thirteen characters.
                    if (int.TryParse(sessionBol.Substring(8, 4), out numIn))
                    {
                        numIn++;
                    }
                    result = "BL" + outerPart + numIn.ToString("0000");
                }
                return result;
            }
        }
        
        /// <summary>
        /// Unlike the read-only flags, this property has a setter that writes to storage
        /// immediately. The cache is updated first, so later reads return the new value without a
        /// reload.
        /// </summary>
        public bool IntegratePO { 
            
            get
            {
                if (_integratePO == null)
                {
                    _integratePO = Get<bool>(RSYSCONFIG, RSYSCONFIG, "27.1", false);
                }
                return _integratePO.Value;
            }

            set 
            {
                _integratePO = value;
                Set(RSYSCONFIG, RSYSCONFIG, "27.1", _integratePO);
            }
        }

        public bool IntegrateInventory
        {
            get
            {
                if (_ingegrateInventory == null)
                {
                    _ingegrateInventory = Get<bool>(RSYSCONFIG, RSYSCONFIG, "22.5", false);
                }
                return _ingegrateInventory.Value;
            }
        }

        public bool SendPONotesToAP
        {
            get
            {
                if (_sendPONotesToAP == null)
                {
                    _sendPONotesToAP = Get<bool>(POSCONFIG, POSCONFIG, "221", false);
                }
                return _sendPONotesToAP.Value;
            }
            set
            {
                _sendPONotesToAP = value;
                Set(POSCONFIG, POSCONFIG, "221", _sendPONotesToAP);
            }
        }

        /// <summary>
        /// Maps a one-based extra costing slot to a POS config key: slot 1 reads key 309 and slot 2
        /// reads key 310. A slot of 0 skips the lookup and returns an empty string.
        /// </summary>
        public string GetExtraCostingActCode(int inActCodeNumber)
        {
            string result = "";
            int codeNum = 0;

            if(inActCodeNumber != 0)
            {
                codeNum = 309 + inActCodeNumber - 1; //this extra control act code number to POS system config number
                result = Get<string>(POSCONFIG, POSCONFIG, codeNum.ToString(), "", false);
            }

            return result;
        }

        /// <summary>
        /// Uses the same mapping as GetExtraCostingActCode but starts at key 306, so slot 1 reads
        /// 306 and slot 3 reads 308. A slot of 0 returns an empty string.
        /// </summary>
        public string GetExtraCostingLabel(int inLabelNumber)
        {
            string result = "";
            int labelNum = 0;

            if (inLabelNumber != 0)
            {
                labelNum = 306 + inLabelNumber - 1; //this extra control label number to POS system config number
                result = Get<string>(POSCONFIG, POSCONFIG, labelNum.ToString(), "", false);
            }

            return result;
        }

        /// <summary>
        /// This value is not cached, so each call reads storage again; a missing entry gives 0.
        /// </summary>
        public Int16 GetFreightSubAcct()
        {
            return Get<Int16>("BCOE", "InventoryParameters", "FreightSubAcct", 0, false);
        }

        public bool UpdatePrivateSupplierDuringCosting
        {
            get
            {
                if (_updatePrivateSupplierDuringCosting == null)
                {
                    _updatePrivateSupplierDuringCosting = Get<bool>("PO", "Parameters", "AllowChangeOfPSuppCosting", false);
                }
                return _updatePrivateSupplierDuringCosting.Value;
            }

            set
            {
                _updatePrivateSupplierDuringCosting = value;
                Set("PO", "Parameters", "AllowChangeOfPSuppCosting", _updatePrivateSupplierDuringCosting);
            }            
        }

        public bool AllowItemConsolidationReceiveCost
        {
            get
            {
                if (_allowItemConsolidationReceiveCost == null)
                {
                    // The default applies only when key 328 has no stored value. It is true
                    // normally and false when the ERRM flag in the common settings is set.
                    bool defaultValue = true;

                    if (DbLogon.SystemConfiguration.CommonSettings.ERRM)
                    {
                        defaultValue = false;
                    }
                    _allowItemConsolidationReceiveCost = Get<bool>("PosConfig", "PosConfig", "328", defaultValue);
                }
                return _allowItemConsolidationReceiveCost.Value;
            }

            set
            {
                _allowItemConsolidationReceiveCost = value;
                Set("PosConfig", "PosConfig", "328", _allowItemConsolidationReceiveCost);
            }
        }

        public bool ShowSupplierInInventory
        {
            get
            {
                if (_showSupplierInInventory == null)
                {
                    _showSupplierInInventory = Get<bool>("BCOE", "Global Parameters", "Show Supplier In Inventory", false);
                }
                return _showSupplierInInventory.Value;
            }
        }

        /// <summary>
        /// A static entry point that goes through the shared configuration's InventorySettings
        /// instance. The order matters: a new PO number is issued first, then the line lookup runs
        /// for that number, which yields 1 when PurOrder has no rows for it.
        /// </summary>
        public static string GetStockPONumber()
        {
            var newNum = DbLogon.SystemConfiguration.InventorySettings.NextPurchaseOrderNumber();
            var line = DbLogon.SystemConfiguration.InventorySettings.NextPurchaseOrderLine(newNum);
            return PurOrder.FormatPurchaseOrderNumber(newNum, line);
        }

    }

    /// <summary>
    /// An immutable value describing one licensed product. Every field is set only through a
    /// constructor and exposed through read-only properties.
    /// </summary>
    [JsonObject]
    public class License
    {
        private string _name;
        private bool _active;
        private LicenseType _licenseType;
        private Date _date;
        private int _seatCount;
        private string _flags;

        /// <summary>
        /// Used by JSON deserialization and chained by the other constructors. It gives an inactive
        /// license of type Unkonwn with no date, zero seats and empty flags.
        /// </summary>
        [JsonConstructor]
        private License()
        {
            _name = "";
            _active = false;
            _licenseType = LicenseType.Unkonwn;
            _date = null;
            _seatCount = 0;
            _flags = "";
        }

        /// <summary>
        /// Produces an inactive license that carries only a name. The licensing getters return this
        /// form when no valid entry is found.
        /// </summary>
        internal License(String name)
            : this()
        {
            _name = name;
        }

        internal License(String name, bool active, LicenseType licenseType, Date date, int seatCount, String flags)
            : this()
        {            
            _name = name;
            _active = active;
            _licenseType = licenseType;
            _date = date;
            _seatCount = seatCount;
            _flags = flags;
        }

        [JsonProperty]
        public string Name { get { return _name; } }
        [JsonProperty]
        public bool Active { get { return _active; } }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), LicenseType.Unkonwn)]
        public LicenseType LicenseType { get { return _licenseType; } }
        [JsonProperty]
        public Date Date { get { return _date; } }
        [JsonProperty]
        public int SeatCount { get { return _seatCount; } }
        [JsonProperty]
        public String Flags { get { return _flags; } }

        public override string ToString()
        {            
            return _name;
        }
    }

    /// <summary>
    /// Each property builds its License once, on first read, and keeps it until Reset.
    /// GetLicenseEntry serves products whose string carries a trial or registration word, while
    /// GetLicense serves the simpler form of a key plus an optional date.
    /// </summary>
    public class LicensingSettings : AbstractSettings
    {
        private License _orderEntry = null;
        private License _bidPro = null;
        private License _schedulePro = null;
        private License _cmm = null;
        private License _gatewayImporter = null;
        private License _contractPricing = null;
        private License _propertyConnect = null;
        private License _salesProMobile = null;
        private License _showroom = null;
        private License _nhms = null;
        private License _opsConnect = null;
        private License _batchInventoryAllocation = null;
        private License _productImportExport = null;
        private License _customerImportExport = null;
        private License _measureMobileApi = null;
        private License _webApi = null;
        private License _pricingAndTagging = null;
        private License _inventoryMove = null;
        private License _installerProMobile = null;
        private License _timeClock = null;
        private License _enterpriseManager = null;
        private License _2020 = null;

        public License OrderEntry
        {
            get {
                if (_orderEntry == null)
                {
                    // The license is active whenever key 7 holds a positive count, which becomes
                    // the seat count. Its date is the time of the first read, not a stored value.
                    int count = Get<int>(RSYSCONFIG, RSYSCONFIG, "7", 0, false);
                    if (count > 0)
                    {
                        _orderEntry = new License("BCOE", true, LicenseType.Full, Date.Now, count, "");
                    }
                    else
                    {
                        _orderEntry = new License("BCOE", false, LicenseType.Full, Date.Now, 0, "");
                    }
                }
                return _orderEntry;
            }
        }

        public License BidPro
        {
            get
            {
                if (_bidPro == null)
                {
                    // Expects three parts from GetLicenseEntry with BIDPRO as the first; anything
                    // else yields an inactive BIDPRO license.
                    string[] bidProValues = GetLicenseEntry(PosEqu.BidProLicense);

                    if ((bidProValues != null) && (bidProValues.Length == 3) && (bidProValues[0] == "BIDPRO"))
                    {
                        Date date = new Date(bidProValues[bidProValues.Length - 1]);
                        bool result = false;
                        LicenseType licenseType = LicenseType.Unkonwn;
                        // A TRIALEXT license is a trial that is active only while the current date
                        // is before the date in the last word. Because the result is cached, a
                        // trial that expires during the session stays active until Reset. Any
                        // other middle word gives an active full license whatever the date.
                        if (bidProValues[1] == "TRIALEXT")
                        {
                            if (Date.Now < date)
                            {
                                result = true;
                            }
                            licenseType = LicenseType.Trial;
                        }
                        else
                        {
                            result = true;
                            licenseType = LicenseType.Full;
                        }
                        // The middle word is kept as the license flags, and the seat count comes
                        // from a separate POS setting.
                        _bidPro = new License(bidProValues[0], result, licenseType, date, GetSeatCount(PosEqu.BidProUserCount), bidProValues[1]);
                    }
                    else
                    {
                        _bidPro = new License("BIDPRO");
                    }
                }
                return _bidPro;
            }
        }

        public License SchedulePro
        {
            get
            {
                if (_schedulePro == null)
                {
                    // Parsed the same way as BidPro, with SCDPRO as the required first word and
                    // its own seat-count setting.
                    string[] scdProValues = GetLicenseEntry(PosEqu.SchedProLicense);

                    if ((scdProValues != null) && (scdProValues.Length == 3) && (scdProValues[0] == "SCDPRO"))
                    {
                        Date date = new Date(scdProValues[scdProValues.Length - 1]);
                        bool result = false;
                        LicenseType licenseType = LicenseType.Unkonwn;
                        if (scdProValues[1] == "TRIALEXT")
                        {
                            if (Date.Now < date)
                            {
                                result = true;
                            }
                            licenseType = LicenseType.Trial;
                        }
                        else
                        {
                            result = true;
                            licenseType = LicenseType.Full;
                        }
                        _schedulePro = new License(scdProValues[0], result, licenseType, date, GetSeatCount(PosEqu.SchedUserCount), scdProValues[1]);
                    }
                    else
                    {
                        _schedulePro = new License("SCDPRO");
                    }
                }
                return _schedulePro;
            }
        }

        public License CMM
        {
            get
            {
                if (_cmm == null)
                {
                    string[] cmmValues = GetLicenseEntry(PosEqu.CMLicense);

                    if ((cmmValues != null) && (cmmValues.Length == 3))
                    {
                        Date date = new Date(cmmValues[cmmValues.Length - 1]);
                        bool result = false;
                        LicenseType licenseType = LicenseType.Unkonwn;
                        // The first word selects the kind. CM follows the trial-or-full rule used
                        // by BidPro, and COM is an active commercial license. UP is typed Full but
                        // left inactive, and any other word leaves an inactive Unkonwn license.
                        switch (cmmValues[0])
                        {
                            case "CM":
                                if (cmmValues[1] == "TRIALEXT")
                                {
                                    if (Date.Now < date)
                                    {
                                        result = true;
                                    }
                                    licenseType = LicenseType.Trial;
                                }
                                else
                                {
                                    result = true;
                                    licenseType = LicenseType.Full;
                                }
                                break;
                            case "COM":
                                result = true;
                                licenseType = LicenseType.Commercial;
                                break;
                            case "UP":
                                licenseType = LicenseType.Full;                                
                                break;
                        }
                        // Whatever the first word, the name is CMUP and the flags keep the first
                        // and middle words; for example, COM with middle word X gives flags COM X.
                        _cmm = new License("CMUP", result, licenseType, date, GetSeatCount(PosEqu.CMUserCount), cmmValues[0] + " " + cmmValues[1]);
                    }
                    else
                    {
                        _cmm = new License("CMUP");
                    }
                }
                return _cmm;
            }
        }

        public License GatewayImporter
        {
            get
            {
                if (_gatewayImporter == null)
                {
                    // Products using the simple format go through GetLicense. The third argument
                    // is the word the stored string must start with, and it also becomes the
                    // license name.
                    _gatewayImporter = GetLicense(PosEqu.CCAImporterLicense, PosEqu.CCAImporterCnt, "CCAIMPORT");
                }
                return _gatewayImporter;
            }
        }

        public License ContractPricing
        {
            get
            {
                if (_contractPricing == null)
                {
                    _contractPricing = GetLicense(PosEqu.ContractPricingLicense, PosEqu.ContractPricingUserCount, "CONTRACT");
                }
                return _contractPricing;
            }
        }

        public License PropertyConnect
        {
            get
            {
                if (_propertyConnect == null)
                {
                    _propertyConnect = GetLicense(PosEqu.ZENLAVOConnectLicense, PosEqu.ZENLAVOConnectUserCount, "RFMSCONNECT");
                }
                return _propertyConnect;
            }
        }

        public License SalesProMobile
        {
            get
            {
                if (_salesProMobile == null)
                {
                    _salesProMobile = GetLicense(PosEqu.SalesProMobileLicense, PosEqu.SalesProMobileUserCount, "SALESPROMOBILE");
                }
                return _salesProMobile;
            }
        }

        public License Showroom
        {
            get
            {
                if (_showroom == null)
                {
                    _showroom = GetLicense(PosEqu.ShowRoomManagerLicense, PosEqu.ShowRoomManagerCnt, "SHOWROOM");
                }
                return _showroom;
            }
        }

        public License NHMS
        {
            get
            {
                if (_nhms == null)
                {
                    string[] values = GetLicenseEntry(PosEqu.NHMSLicense);

                    if ((values != null) && values.Length >= 3)
                    {
                        // Only an entry whose first two words are NHMS and REGIS is treated as
                        // registered. It is then active and Full, dated from the third part.
                        if ((values[0] == "NHMS") && (values[1] == "REGIS"))
                        {
                            Date date = new Date(values[2]);
                            int count = GetSeatCount(PosEqu.NHMSUserCount);

                            if ((values.Length == 4) && (values[3] == "ODC"))
                            {
                                _nhms = new License("NHMS", true, LicenseType.Full, date, count, "ODC");
                            }
                            else
                            {
                                _nhms = new License("NHMS", true, LicenseType.Full, date, count, "");
                            }
                        }
                    }
                    else
                    {
                        // Fewer than three words, or no entry at all, gives an inactive NHMS
                        // license.
                        _nhms = new License("NHMS");
                    }
                }
                return _nhms;
            }
        }

        public License OpsConnect
        {
            get
            {
                if (_opsConnect == null)
                {
                    _opsConnect = GetLicense(PosEqu.OpsConnectLicense, PosEqu.OpsConnectUserCount, "OPSCONNECT");
                }
                return _opsConnect;
            }
        }

        public License BatchInventoryAllocation
        {
            get
            {
                if (_batchInventoryAllocation == null)
                {
                    _batchInventoryAllocation = GetLicense(PosEqu.BatchInvAllocationLicense, PosEqu.BatchInvAllocationUserCount, "BATCHINVALLOCATION"); ;
                }
                return _batchInventoryAllocation;
            }
        }

        public License ProductImportExport
        {
            get
            {
                if (_productImportExport == null)
                {
                    _productImportExport = GetLicense(PosEqu.ProductImportExportLicense, PosEqu.ProductImportExportUserCount, "PRODUCTIMPEXP");
                }
                return _productImportExport;
            }
        }

        public License CustomerImportExport
        {
            get
            {
                if (_customerImportExport == null)
                {
                    _customerImportExport = GetLicense(PosEqu.CustomerImportExportLicense, PosEqu.CustomerImportExportUserCount, "CUSTOMERIMPEXP");
                }
                return _customerImportExport;
            }
        }

        public License MeasureMobileApi
        {
            get
            {
                if (_measureMobileApi == null)
                {
                    _measureMobileApi = GetLicense(PosEqu.MeasureMobileAPILicense, PosEqu.MeasureMobileAPICount, "MEASUREMOBILEAPI");
                }
                return _measureMobileApi;
            }
        }

        public License WebApi
        {
            get
            {
                if (_webApi == null)
                {
                    _webApi = GetLicense(PosEqu.WebAPILicense, PosEqu.WebAPICount, "WEBAPI");
                }
                return _webApi;
            }
        }

        public License PricingAndTagging
        {
            get
            {
                if (_pricingAndTagging == null)
                {
                    _pricingAndTagging = GetLicense(PosEqu.PricingTaggingLicense, PosEqu.PricingTaggingCount, "PRICINGTAGGING");
                }
                return _pricingAndTagging;
            }
        }

        public License InventoryMove
        {
            get
            {
                if (_inventoryMove == null)
                {
                    _inventoryMove = GetLicense(PosEqu.InventoryMoveLicense, PosEqu.Zero, "INVMOVE");
                }
                return _inventoryMove;
            }
        }

        public License InstallerProMobile
        {
            get
            {
                if (_installerProMobile == null)
                {
                    _installerProMobile = GetLicense(PosEqu.InstallerTimeTrackerLicense, PosEqu.InstallerTimeTrackerUserCount, "INSTALLERPROMOBILE");
                }
                return _installerProMobile;
            }
        }

        public License TimeClock
        {
            get
            {
                if (_timeClock == null)
                {
                    _timeClock = GetLicense(PosEqu.TimeClockLicense, PosEqu.TimeClockUserCount, "TIMECLOCK");
                }
                return _timeClock;
            }
        }

        public License EnterpriseManager
        {
            get
            {
                if (_enterpriseManager == null)
                {
                    _enterpriseManager = GetLicense(PosEqu.EnterpriseManagerLicense, PosEqu.Zero, "ENTERPRISEMANAGER");
                }
                return _enterpriseManager;
            }
        }

        public License Cabinet2020
        {
            get
            {
                if (_2020 == null)
                {
                    _2020 = GetLicense(PosEqu.Cabinet2020License, PosEqu.Zero, "CABINET_2020_INTEGRATION");
                }
                return _2020;
            }
        }

        internal LicensingSettings(string username)
            : base(username)
        {
            Reset();
        }

        /// <summary>
        /// Drops every cached License, so the next access re-reads POS config and re-evaluates
        /// trial expiry.
        /// </summary>
        public override void Reset()
        {
            _orderEntry = null;
            _bidPro = null;
            _schedulePro = null;
            _cmm = null;
            _gatewayImporter = null;
            _contractPricing = null;
            _propertyConnect = null;
            _salesProMobile = null;
            _showroom = null;
            _nhms = null;
            _opsConnect = null;
            _batchInventoryAllocation = null;
            _productImportExport = null;
            _customerImportExport = null;
            _measureMobileApi = null;
            _webApi = null;
            _pricingAndTagging = null;
            _inventoryMove = null;
            _installerProMobile = null;
            _timeClock = null;
            _enterpriseManager = null;
            _2020 = null;
        }

        /// <summary>
        /// Splits the stored string on single spaces into exactly three parts: the first word
        /// uppercased, all middle words rejoined with single spaces and uppercased, and the last
        /// word unchanged. For example, 'bidpro trial ext X' gives BIDPRO, TRIAL EXT and X. A
        /// missing entry, or one with fewer than three words, returns null.
        /// </summary>
        private string[] GetLicenseEntry(PosEqu posEqu)
        {
            string[] result = null;
            // Null is passed as the default so that a missing setting skips the parsing below.
            String value = GetPosConfig<String>(posEqu, null, true);
            if (value != null)
            {
                string[] values = value.Split(' ');
                if (values.Length >= 3)
                {
                    result = new string[3];
                    result[0] = values[0].ToUpper();
                    result[1] = "";
                    for (int i = 1; i < values.Length - 1; ++i)
                    {
                        result[1] += values[i] + " ";
                    }
                    result[1] = result[1].Trim().ToUpper();
                    result[2] = values[values.Length - 1];
                }
            }
            return result;
        }

        /// <summary>
        /// A missing seat setting counts as 0 seats.
        /// </summary>
        private int GetSeatCount(PosEqu posEqu)
        {
            return GetPosConfig<Int32>(posEqu, 0, false);
        }

        /// <summary>
        /// Returns an inactive license named after key unless the stored string's first word,
        /// uppercased, equals key. A match is always active and Full, because this path has no
        /// trial handling.
        /// </summary>
        private License GetLicense(PosEqu posEqu, PosEqu seats, string key)
        {
            License result = new License(key);

            try
            {
                // With the empty default, Split yields one empty word, which cannot match a
                // non-empty key.
                string[] values = GetPosConfig<String>(posEqu, "", true).Split(' ');

                if ((values != null) && (values[0].ToUpper() == key))
                {
                    int count = 1;
                    // A seats argument of 0 skips the lookup and counts one seat.
                    if (seats != 0)
                    {
                        count = GetSeatCount(seats);
                    }

                    // pos config should return an empty string this will give us a value of zero
                    Date date = Date.Now;
                    // Only a string of exactly two words supplies a date; one word, or three or
                    // more, uses the current time. For example, 'WEBAPI X' parses X as the date,
                    // while 'WEBAPI' alone is dated now.
                    if (values.Length == 2)
                    {
                        date = new Date(values[1]);
                    }

                    result = new License(key, true, LicenseType.Full, date, count, "");
                }
            }
            catch (Exception)
            {
                // Any exception in the steps above, such as one raised while building the Date,
                // falls back to an inactive license.
                result = new License(key);
            }
            return result;
        }
    }
}
