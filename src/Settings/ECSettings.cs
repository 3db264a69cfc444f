/*
 * Exposes electronic-commerce import settings as properties backed by the inherited Get,
 * GetPosConfig and Set calls. Most getters load a value on first access and cache it in a nullable
 * field, where null means "not loaded". Reset, which the constructor also calls, clears every
 * cache field so the next read goes back to storage. Settings come from two stores: named keys in
 * the RFMSEC ECParameters section, and POSCONFIG entries addressed by PosEqu constants. The
 * setters write to storage without touching the cache, so a value read before a write keeps being
 * returned until Reset runs.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Settings
{
    public class ECSettings : AbstractSettings
    {
        #region Constructors

        /// <summary>
        /// Resetting after base construction starts every cache unloaded, which matches the state
        /// the field initializers already give.
        /// </summary>
        internal ECSettings(string Username)
            : base(Username)
        {
            Reset();
        }

        #endregion

        #region Reset Function

        /// <summary>
        /// Every cache field declared at the bottom of the class is cleared here. A field left out
        /// would keep its first loaded value for the life of the object.
        /// </summary>
        public override void Reset()
        {
            _updatePromiseDate = null;
            _newInactives = null;
            _ediDirectory = null;
            _universalECMaterialClass = null;
            _advanceShipRecieving = null;
            _duplicateInvoice = null; ;
            _updateManufacturer = null;
            _updateBacking = null;
            _updateCollection = null;
            _updateFiberType = null;
            _updatePrductCode = null;
            _updateStyleType = null;
            _updateSupplier = null;
            _copyBuyToSellQuantity = null;
            _addImportedColors = null;
            _commercialCostToZero = null;
            _importProductCost = null;
            _importAssociatedProduct = null;
            _mergeHeaders = null;
            _sentInError = null;
            _enableECToGatewayMatch = null;
            _ecCCGateway = null;
            _ecColorCostHeaderDelete = null;
            _ecApplyCostAfterImport = null;
            _ecDisableColorCost = null;
            _autoCost = null;

        }

        #endregion

        #region LastCallHome

        /// <summary>
        /// This property is not cached: every read calls Get on the RFMSEC ECParameters
        /// LastCallHome key.
        /// </summary>
        public Date LastCallHome
        {
            get { return Get<Date>("RFMSEC", "ECParameters", "LastCallHome", null); }
            // The assigned value is ignored. The setter stores Date.Now converted with ToString,
            // so any assignment records the current moment in whatever text form that produces.
            set { Set("RFMSEC", "ECParameters", "LastCallHome", Date.Now.ToString()); }
        }

        #endregion

        #region Update Promise Date

        public bool UpdatePromiseDate
        {
            get
            {
                // The bool cast on the nullable cache cannot throw here. Either the cache already
                // holds a value, or the same expression assigns it a non-null bool from
                // GetPosConfig.
                return
                    (bool)(_updatePromiseDate ??
                    (_updatePromiseDate =
                    GetPosConfig<bool>(PosEqu.EC_UpdatePromiseDate, false, false)));
            }
        }

        #endregion

        #region New Inactives

        public bool NewInactives
        {
            get
            {
                return
                    ((bool)(
                    _newInactives ??
                    (_newInactives =
                    GetPosConfig<bool>(PosEqu.EC_NewInactives, false, false))));
            }
        }

        #endregion

        #region EDI Directory

        public string EdiDirectory
        {
            get
            {
                // A null from Get leaves the cache null, so the lookup repeats on each read until
                // a non-null string is returned.
                return
                    (_ediDirectory ??
                    (_ediDirectory =
                    Get<string>("RFMSEC", "ECParameters", "EDIFolderLocation", "")));
            }
        }

        #endregion

        #region Universal Material Class

        public string UniversalECMaterialClass
        {
            get
            {
                // The material class is returned as the raw string from POS configuration, without
                // parsing.
                return
                    (_universalECMaterialClass
                    ?? (_universalECMaterialClass =
                    GetPosConfig<string>(PosEqu.EC_UniversalMatClass, "3", false)));
            }
        }

        #endregion

        #region Advance Ship Recieving


        public bool AdvanceShipRecieving
        {
            get
            {
                // Like UpdatePromiseDate, NewInactives, EdiDirectory and UniversalECMaterialClass,
                // this property has no setter. Only a change in storage followed by Reset alters
                // what it returns.
                return
                    (bool)(_advanceShipRecieving ??
                    (_advanceShipRecieving =
                    GetPosConfig<bool>(PosEqu.EC_Enable_ASN_Recv, false, false)));
            }
        }

        #endregion

        #region Duplicate Invoice

        public bool DuplicateInvoice
        {
            get
            {
                return
                    (bool)(_duplicateInvoice
                    ?? (_duplicateInvoice = GetPosConfig<bool>(PosEqu.EC_DuplicateInvoice, false, false)));
            }
            set
            {
                // POSCONFIG flags are written as 1 or 0 rather than as a bool, which matches the
                // other POSCONFIG setters in this class.
                if (value)
                    Set("POSCONFIG", "POSCONFIG", PosEqu.EC_DuplicateInvoice, 1);
                else
                    Set("POSCONFIG", "POSCONFIG", PosEqu.EC_DuplicateInvoice, 0);
            }
        }
        #endregion

        #region UpdateManufacturer

        public bool UpdateManufacturer
        {
            get
            {
                // The RFMSEC flags below follow one pattern: load once with Get<bool> under a
                // named key, then write the bool straight back with Set under that same key, so
                // the getter and setter keys must stay identical.
                return
                    (bool)(_updateManufacturer ??
                    (_updateManufacturer =
                    Get<bool>("RFMSEC", "ECParameters", "Loc:UpdateManuf", false)));
            }
            // Writing does not refresh _updateManufacturer, so a value read earlier stays cached
            // until Reset.
            set { Set("RFMSEC", "ECParameters", "Loc:UpdateManuf", value); }
        }
        #endregion

        #region UpdateFiber

        public bool UpdateFiber
        {
            get
            {
                // This value is cached in _updateFiberType, whose name differs from the property;
                // Reset clears it under that name.
                return
                    (bool)(_updateFiberType ??
                    (_updateFiberType =
                    Get<bool>("RFMSEC", "ECParameters", "Loc:UpdateFiber", false)));
            }
            set { Set("RFMSEC", "ECParameters", "Loc:UpdateFiber", value); }
        }
        #endregion

        #region UpdateBacking

        public bool UpdateBacking
        {
            get
            {
                return
                    (bool)(_updateBacking ??
                    (_updateBacking =
                    Get<bool>("RFMSEC", "ECParameters", "Loc:UpdateBacking", false)));
            }
            set { Set("RFMSEC", "ECParameters", "Loc:UpdateBacking", value); }
        }
        #endregion

        #region UpdateCollection

        public bool UpdateCollection
        {
            get
            {
                return
                    (bool)(_updateCollection ??
                    (_updateCollection =
                    Get<bool>("RFMSEC", "ECParameters", "Loc:UpdateCollection", false)));
            }
            set { Set("RFMSEC", "ECParameters", "Loc:UpdateCollection", value); }
        }
        #endregion

        #region UpdateProductCode

        public bool UpdateProductCode
        {
            get
            {
                // This value is cached in _updatePrductCode and stored under the shorter key
                // Loc:UpdatePrCode.
                return
                    (bool)(_updatePrductCode ??
                    (_updatePrductCode =
                    Get<bool>("RFMSEC", "ECParameters", "Loc:UpdatePrCode", false)));
            }
            set { Set("RFMSEC", "ECParameters", "Loc:UpdatePrCode", value); }
        }
        #endregion

        #region UpdateStyleType

        public bool UpdateStyleType
        {
            get
            {
                return
                    (bool)(_updateStyleType ??
                    (_updateStyleType =
                    Get<bool>("RFMSEC", "ECParameters", "Loc:UpdateStyleType", false)));
            }
            set { Set("RFMSEC", "ECParameters", "Loc:UpdateStyleType", value); }
        }
        #endregion

        #region UpdateSupplier

        public bool UpdateSupplier
        {
            get
            {
                return
                    (bool)(_updateSupplier ??
                    (_updateSupplier =
                    Get<bool>("RFMSEC", "ECParameters", "Loc:UpdateSupplier", false)));
            }
            set { Set("RFMSEC", "ECParameters", "Loc:UpdateSupplier", value); }
        }
        #endregion

        #region CopyBuyToSellQuantity

        public bool CopyBuyToSellQuantity
        {
            get
            {
                // This flag is stored under the key CopyBuyToSell, not under the property name.
                return
                    (bool)(_copyBuyToSellQuantity ??
                    (_copyBuyToSellQuantity =
                    Get<bool>("RFMSEC", "ECParameters", "CopyBuyToSell", false)));
            }
            set { Set("RFMSEC", "ECParameters", "CopyBuyToSell", value); }
        }
        #endregion

        #region Add Imported Colors

        public bool AddImportedColors
        {
            get
            {
                // This flag and the next two pass true as the last Get argument, where the other
                // RFMSEC flags in this class pass false.
                return
                    (bool)(_addImportedColors ??
                    (_addImportedColors =
                    Get<bool>("RFMSEC", "ECParameters", "AddImportedColors", true)));
            }
            set { Set("RFMSEC", "ECParameters", "AddImportedColors", value); }
        }
        #endregion

        #region CommercialCostToZero

        public bool CommercialCostToZero
        {
            get
            {
                return
                    (bool)(_commercialCostToZero ??
                    (_commercialCostToZero =
                    Get<bool>("RFMSEC", "ECParameters", "CommercialCostToZero", true)));
            }
            set { Set("RFMSEC", "ECParameters", "CommercialCostToZero", value); }
        }
        #endregion

        #region ImportProductCost

        public bool ImportProductCost
        {
            get
            {
                // This flag is stored under the abbreviated key ImportProdCost.
                return
                    (bool)(_importProductCost ??
                    (_importProductCost =
                    Get<bool>("RFMSEC", "ECParameters", "ImportProdCost", true)));
            }
            set { Set("RFMSEC", "ECParameters", "ImportProdCost", value); }
        }
        #endregion

        #region ImportAssociatedProduct

        public bool ImportAssociatedProduct
        {
            get
            {
                // The value is loaded from POS configuration and written back as 1 or 0 under the
                // same PosEqu constant.
                return
                    (bool)(_importAssociatedProduct ?? (_importAssociatedProduct = GetPosConfig<bool>(PosEqu.EC_AssociatedProd, false, false)));
            }
            set { Set("POSCONFIG", "POSCONFIG", PosEqu.EC_AssociatedProd, (value ? 1 : 0)); }
        }
        #endregion

        #region MergeHeaders

        public bool MergeHeaders
        {
            // The getter and setter address the same PosEqu.EC_MergeHeaderOnly entry, and the
            // setter converts the bool to 1 or 0.
            get { return (bool)(_mergeHeaders ?? (_mergeHeaders = GetPosConfig<bool>(PosEqu.EC_MergeHeaderOnly, false, false))); }
            set { Set("POSCONFIG", "POSCONFIG", PosEqu.EC_MergeHeaderOnly, (value ? 1 : 0)); }
        }

        #endregion

        #region SentInError

        public bool SentInError
        {
            get { return (bool)(_sentInError ?? (_sentInError = GetPosConfig<bool>(PosEqu.EC_SentinError, false, false))); }
            set { Set("POSCONFIG", "POSCONFIG", PosEqu.EC_SentinError, (value ? 1 : 0)); }
        }

        #endregion

        #region EnableECToGatewayMatch

        public bool EnableECToGatewayMatch
        {
            get
            {
                // As with the other POSCONFIG flags, the setter writes 1 or 0 and leaves
                // _enableECToGatewayMatch holding the last value read.
                return (bool)(_enableECToGatewayMatch
                    ?? (_enableECToGatewayMatch = GetPosConfig<bool>(PosEqu.EC_ECtoGWMatch, false, false)));
            }
            set
            {
                Set("POSCONFIG", "POSCONFIG", PosEqu.EC_ECtoGWMatch, (value ? 1 : 0));
            }
        }

        #endregion

        #region EC_CCGateway

        public bool EC_CCGateway
        {
            get
            {
                return
                    (
                    (bool)(
                    _ecCCGateway ??
                    (_ecCCGateway =
                    GetPosConfig<bool>(PosEqu.EC_CCGateway, false, false))));
            }
            set
            {
                Set("POSCONFIG", "POSCONFIG", PosEqu.EC_CCGateway, (value ? 1 : 0));
            }
        }

        #endregion

        #region EC_ColorCostHeaderDelete

        /// <summary>
        /// This property and the next two drop the EC_ prefix that their PosEqu constants keep,
        /// while their cache fields use an _ec prefix.
        /// </summary>
        public bool ColorCostHeaderDelete
        {
            get
            {
                return
                    (
                    (bool)(
                    _ecColorCostHeaderDelete ??
                    (_ecColorCostHeaderDelete =
                    GetPosConfig<bool>(PosEqu.EC_ColorCostHeaderDelete, false, false))));
            }
            set
            {
                Set("POSCONFIG", "POSCONFIG", PosEqu.EC_ColorCostHeaderDelete, (value ? 1 : 0));
            }
        }

        #endregion

        #region EC_ApplyCostAfterImport

        public bool ApplyCostAfterImport
        {
            get
            {
                return
                    (
                    (bool)(
                    _ecApplyCostAfterImport ??
                    (_ecApplyCostAfterImport =
                    GetPosConfig<bool>(PosEqu.EC_ApplyCostAfterImport, false, false))));
            }
            set
            {
                Set("POSCONFIG", "POSCONFIG", PosEqu.EC_ApplyCostAfterImport, (value ? 1 : 0));
            }
        }

        #endregion

        #region EC_DisableColorCost

        public bool DisableColorCost
        {
            get
            {
                return
                    (
                    (bool)(
                    _ecDisableColorCost ??
                    (_ecDisableColorCost =
                    GetPosConfig<bool>(PosEqu.EC_DisableColorCost, false, false))));
            }
            set
            {
                Set("POSCONFIG", "POSCONFIG", PosEqu.EC_DisableColorCost, (value ? 1 : 0));
            }
        }

        #endregion

        #region AutoCost

        public bool AutoCost
        {
            get
            {
                // Unlike the other RFMSEC flags, AutoCost is read with Get<bool> but written as 1
                // or 0. Its stored form therefore matches the POSCONFIG flags rather than the bool
                // writes of its RFMSEC neighbours.
                return
                    (bool)(_autoCost ??
                    (_autoCost =
                    Get<bool>("RFMSEC", "ECParameters", "AutoCost", false)));
            }
            set { Set("RFMSEC", "ECParameters", "AutoCost", (value ? 1 : 0)); }
        }
        #endregion

        #region Ecommerce Fields

        /// <summary>
        /// These are the cache fields: null means the setting has not been read since construction
        /// or the last Reset.
        /// </summary>
        private bool? _updatePromiseDate = null;
        private bool? _newInactives = null;
        private string _ediDirectory = null;
        private string _universalECMaterialClass = null;
        private bool? _advanceShipRecieving = null;
        private bool? _duplicateInvoice = null;
        private bool? _updateManufacturer = null;
        private bool? _updateBacking = null;
        private bool? _updateCollection = null;
        private bool? _updateFiberType = null;
        private bool? _updatePrductCode = null;
        private bool? _updateStyleType = null;
        private bool? _updateSupplier = null;
        private bool? _copyBuyToSellQuantity = null;
        private bool? _addImportedColors = null;
        private bool? _commercialCostToZero = null;
        private bool? _importProductCost = null;
        private bool? _importAssociatedProduct = null;
        private bool? _mergeHeaders = null;
        private bool? _sentInError = null;
        private bool? _enableECToGatewayMatch = null;
        private bool? _ecCCGateway = null;
        private bool? _ecColorCostHeaderDelete = null;
        private bool? _ecApplyCostAfterImport = null;
        private bool? _ecDisableColorCost = null;
        private bool? _autoCost = null;
        #endregion
    }
}
