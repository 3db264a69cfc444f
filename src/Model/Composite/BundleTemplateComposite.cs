/*
 * Wraps either a product bundle or a generic template, each a master row plus its detail rows,
 * behind one object; CompositeType picks which pair of fields every property, save and delete
 * works on. Loading by sequence number fetches the master and the referenced price list and color
 * records. For templates it also copies changed price-list values into the master and saves it. It
 * then loads the details and runs ValidateAndPurge, which deletes details, and possibly the whole
 * header, whose price list or color no longer resolves, so every Get or Query can write deletions.
 * Save validates master and details together, then writes them between one BeginTransation and
 * Commit or RollBack, stamping each detail with the master's SeqNum.
 */
using Newtonsoft.Json.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using NLog;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Pairs a master with its detail list. In Bundle mode only _prodBundleMaster and
    /// _prodBundleDetails are used; in Template mode only the generic pair is used. The Both flag
    /// is accepted by the constructors, but most members throw NotImplementedException or return
    /// null for it. Both has a real meaning only in Query, which splits it into one search per
    /// mode.
    /// </summary>
    public class BundleTemplateComposite : AbstractCompositeModel
    {
        #region private Locals
        /// <summary>
        /// Bundle-mode master. It is null when the seqNum constructor found no row, or when it
        /// found a price list reference that no longer resolves; IsValid reports either case as
        /// invalid.
        /// </summary>
        private ProductBundleMaster _prodBundleMaster;
        /// <summary>
        /// Bundle-mode details, filled by LoadChildren or the ProductBundleDetails setter. The list
        /// stays null for composites built from a bare master, so Save, Delete, GetDataValidator
        /// and ValidateAndPurge need it loaded first.
        /// </summary>
        private List<ProductBundleDetail> _prodBundleDetails;

        /// <summary>
        /// Template-mode master. Its price-list-derived columns are kept in step with the current
        /// price list by IsUpdateRequiredForGenericMaster whenever the composite is loaded with a
        /// price list.
        /// </summary>
        private GenericBundleMaster _genericBundleMaster;
        /// <summary>
        /// Template-mode details, filled by LoadChildren or the GenericBundleDetails setter; the
        /// same null rule as the bundle details applies.
        /// </summary>
        private List<GenericBundleDetail> _genericBundleDetails;
        #endregion


        #region Constructors

        /// <summary>
        /// Loads a composite by master SeqNum. PriceListSeqNum and ColorSeqNum are read through the
        /// properties, which route to the master just fetched. For bundles a missing price list
        /// nulls the master and skips the children; for templates it throws instead. The final
        /// ValidateAndPurge may delete rows, so constructing can change the database.
        /// </summary>
        public BundleTemplateComposite(BundleTemplateTypeFlag compositeType, int seqNum)
        {

            // Must be set before the switch, because every property used below dispatches on
            // CompositeType.
            CompositeType = compositeType;

            switch (CompositeType)
            {
                case BundleTemplateTypeFlag.Bundle:
                    // When no row has this SeqNum, the composite stays masterless and the
                    // ValidateAndPurge call at the end does nothing.
                    _prodBundleMaster = ProductBundleMaster.Get(seqNum);
                    if (_prodBundleMaster != null)
                    {
                        // Zero means no price list is attached. The price list and color lookups
                        // are then skipped and only the children load.
                        if (PriceListSeqNum != 0)
                        {
                            PriceList = PriceList.Get(PriceListSeqNum);
                            if (PriceList == null)
                            {
                                // Dropping the master marks the composite invalid, so IsValid
                                // returns false and Get(int, ...) omits it. The break also skips
                                // LoadChildren, leaving the details null.
                                _prodBundleMaster = null;
                                break;
                            }

                            // Colors are looked up only inside the price list branch. A bundle
                            // with a color but no price list keeps ColorAdd and ColorDesc null.
                            if(ColorSeqNum != 0)
                            {
                                // get colors
                                ColorAdd = ColorAdd.Get(ColorSeqNum);
                                ColorDesc = ColorDesc.GetForColorSeqNum(ColorSeqNum);
                            }
                        }

                        // Load Children.
                        LoadChildren();
                    }
                    break;
                case BundleTemplateTypeFlag.Template:
                    // The template path mirrors the bundle path, but it handles a missing price
                    // list by throwing and then re-syncs the master's copied fields.
                    _genericBundleMaster = GenericBundleMaster.Get(seqNum);
                    if (_genericBundleMaster != null)
                    {
                        if (PriceListSeqNum != 0)
                        {
                            PriceList = PriceList.Get(PriceListSeqNum);
                            if (PriceList == null)
                            {
                                // Unlike the bundle case, this failure propagates out of the
                                // constructor, and so out of GetSingle, Get and Query, which call
                                // it.
                                throw new Exception("No product exists for that sequence number.");
                            }
                            else
                            {                                
                                // The lookup below uses First, so an empty color result raises
                                // InvalidOperationException out of the constructor.
                                // ValidateAndPurge uses FirstOrDefault for the same lookup.
                                if(ColorSeqNum!=0)
                                {
                                    // get colors
                                    ColorAdd = ColorAdd.GetFromColorSeqNumList(new List<int>() { ColorSeqNum }).First();
                                    ColorDesc = ColorDesc.GetForColorSeqNum(ColorSeqNum);
                                }
                                //refresh local info on product
                                bool updateRequired = IsUpdateRequiredForGenericMaster();
                                // Save runs only when some copied value changed, so an unchanged
                                // template causes no write. Example: if the price list's Units
                                // changed from X to Y, the master's Units differ, take Y, and the
                                // master is saved.
                                if (updateRequired)
                                {
                                    // update db to refresh.
                                    _genericBundleMaster.Save();
                                }
                            }
                        }
                        // Load Children.
                        LoadChildren();
                    }
                    break;
                // Both, or any other value, leaves both masters null. ValidateAndPurge below then
                // finds no master and returns without doing anything.
                case BundleTemplateTypeFlag.Both:
                default:
                    break;
            }

            // Validate this.
            ValidateAndPurge();
        }

        /// <summary>
        /// Neither master field is set here, so ValidateAndPurge finds no master and returns
        /// without doing anything.
        /// </summary>
        public BundleTemplateComposite(TemplateComposite templateComposite)
        {
            // Validate this.
            ValidateAndPurge();
        }


        /// <summary>
        /// As with the TemplateComposite overload, no master is set, so ValidateAndPurge returns
        /// without doing anything.
        /// </summary>
        public BundleTemplateComposite(BundleComposite bundleComposite)
        {
            // Validate this.
            ValidateAndPurge();
        }

        /// <summary>
        /// Wraps an already-loaded master without loading details, price list or colors and without
        /// validating; ListHeaders uses it. Bundle properties that read PriceList, ColorAdd or
        /// ColorDesc need those loaded before use.
        /// </summary>
        public BundleTemplateComposite(ProductBundleMaster productBundleMaster)
        {
            CompositeType = BundleTemplateTypeFlag.Bundle;
            _prodBundleMaster = productBundleMaster;
        }

        /// <summary>
        /// Template counterpart of the previous constructor. The details stay null until
        /// LoadChildren or the GenericBundleDetails setter fills them.
        /// </summary>
        public BundleTemplateComposite(GenericBundleMaster genericBundleMaster)
        {
            CompositeType = BundleTemplateTypeFlag.Template;
            _genericBundleMaster = genericBundleMaster;
        }

        /// <summary>
        /// Builds an empty, unsaved composite of the given mode around a new master. Nothing is
        /// loaded or validated, and the details stay null until they are assigned through
        /// ProductBundleDetails or GenericBundleDetails.
        /// </summary>
        public BundleTemplateComposite(BundleTemplateTypeFlag compositeType)
        {
            CompositeType = compositeType;
            switch (compositeType)
            {
                case BundleTemplateTypeFlag.Bundle:
                    _prodBundleMaster = new ProductBundleMaster(); ;                    
                    break;
                case BundleTemplateTypeFlag.Template:
                    _genericBundleMaster = new GenericBundleMaster();
                    break;
                case BundleTemplateTypeFlag.Both:
                default:
                    break;
            }
        }
        #endregion

        #region Public Bound Properties
        /// <summary>
        /// The price list row named by PriceListSeqNum. It is loaded by the seqNum constructor or
        /// by ValidateAndPurge, and is null otherwise. Bundle-mode descriptive properties read
        /// straight from it.
        /// </summary>
        public PriceList PriceList { get; private set; }

        /// <summary>
        /// Color description for ColorSeqNum. PrivateColor and ColorDescription read it in Bundle
        /// mode, and it is copied into the template master during sync.
        /// </summary>
        public ColorDesc ColorDesc { get; private set; }

        /// <summary>
        /// Color row for ColorSeqNum. It supplies ColorNum, PrivateColorNumber and Status in Bundle
        /// mode, and ValidateAndPurge may rewrite and save its PriceListSeqNum.
        /// </summary>
        public ColorAdd ColorAdd { get; private set; }       

        /// <summary>
        /// Selects which master/detail pair every member uses. The setter is internal, so only this
        /// assembly can switch modes.
        /// </summary>
        public BundleTemplateTypeFlag CompositeType { get; internal set; }

        /// <summary>
        /// Pass-through to the active master's name; both the getter and the setter throw for Both.
        /// </summary>
        public string BundleName
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return _prodBundleMaster.BundleName;

                    case BundleTemplateTypeFlag.Template:
                        return _genericBundleMaster.BundleName;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        _prodBundleMaster.BundleName = value;                       
                        break;

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.BundleName = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }

            }
        }

        /// <summary>
        /// Unifies the two masters' column types: the bundle value is a plain int and the template
        /// value is nullable, mapped here to 0 when null. Zero is treated throughout as no price
        /// list, so the header checks in the constructor and in ValidateAndPurge are skipped for
        /// it.
        /// </summary>
        public int PriceListSeqNum
        {
            get
            {
                int retval = 0;
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        retval = _prodBundleMaster.PriceListSeqNum;
                        break;

                    case BundleTemplateTypeFlag.Template:
                        if (_genericBundleMaster.PricelistSeqNum.HasValue)
                        {
                            retval = _genericBundleMaster.PricelistSeqNum.Value;
                        }                        
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }

                return retval;
            }
            // Writes the active master only. PriceList itself is not reloaded, so it keeps the
            // previous row until the composite is reloaded.
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        _prodBundleMaster.PriceListSeqNum = value;
                        break;

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.PricelistSeqNum = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Same nullable-to-zero mapping as PriceListSeqNum; the template branch returns directly
        /// instead of going through retval.
        /// </summary>
        public int ColorSeqNum
        {
            get
            {
                int retval = 0;
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        retval = _prodBundleMaster.ColorSeqNum;
                        break;

                    case BundleTemplateTypeFlag.Template:
                        if (_genericBundleMaster.ColorSeqNum.HasValue)
                        {
                            return _genericBundleMaster.ColorSeqNum.Value;
                        }
                        return 0;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }

                return retval;
            }
            // Like the PriceListSeqNum setter, this leaves the already loaded ColorAdd and
            // ColorDesc as they are.
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        _prodBundleMaster.ColorSeqNum = value;
                        break;

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.ColorSeqNum = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Only bundles carry a SKU. Templates read as an empty string and refuse writes.
        /// </summary>
        public string SKU
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return _prodBundleMaster.SKU;
                    case BundleTemplateTypeFlag.Template:
                        return "";
                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        _prodBundleMaster.SKU = value;
                        break;

                    case BundleTemplateTypeFlag.Template:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
                
            }
        }

        /// <summary>
        /// Source, StoreCode and SeqNum are plain pass-throughs to the active master in both
        /// directions.
        /// </summary>
        public string Source
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return _prodBundleMaster.Source;
                    case BundleTemplateTypeFlag.Template:
                        return _genericBundleMaster.Source;
                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        _prodBundleMaster.Source = value;
                        break;

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.Source = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        public int StoreCode
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return _prodBundleMaster.Store_Code;
                    case BundleTemplateTypeFlag.Template:
                        return _genericBundleMaster.Store_Code;
                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        _prodBundleMaster.Store_Code = value;
                        break;

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.Store_Code = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The identity used by LoadChildren, ExistsInDatabase and Save. Setting it to 0 makes
        /// ExistsInDatabase false, which CreateDuplicate relies on before saving a copy.
        /// </summary>
        public int SeqNum
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return _prodBundleMaster.SeqNum;
                    case BundleTemplateTypeFlag.Template:
                        return _genericBundleMaster.SeqNum;
                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        _prodBundleMaster.SeqNum = value;
                        break;

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.SeqNum = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }


        /// <summary>
        /// Plain list access; unlike GenericBundleDetails, nothing is refreshed on assignment.
        /// </summary>
        public List<ProductBundleDetail> ProductBundleDetails
        {
            get { return _prodBundleDetails; }
            set { _prodBundleDetails = value; }
        }

        public List<GenericBundleDetail> GenericBundleDetails
        {
            get { return _genericBundleDetails;}
            // Before storing, each incoming detail refreshes its own values from its price list
            // and color seqnums. Assigning null throws at the foreach, before the field is
            // changed.
            set
            {
                foreach (var genericBundleDetail in value)
                {
                    genericBundleDetail.RefreshValuesFromPriceListSeqNumAndColorSeqNum();
                }
                _genericBundleDetails = value;
            }

        }

        /// <summary>
        /// From here down, most properties read price-list or color data in Bundle mode and master
        /// columns in Template mode. Bundle values cannot be set through these setters, which
        /// throw. Template values can be written, but the next load with a price list overwrites
        /// them with price-list values via IsUpdateRequiredForGenericMaster.
        /// </summary>
        public string ProductCode
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        // Requires PriceList to be loaded. It is null for composites built from a
                        // bare master or with PriceListSeqNum 0.
                        return PriceList.Pr_Code;

                    case BundleTemplateTypeFlag.Template:
                        {
                            return _genericBundleMaster.ProdCode;
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.ProdCode = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        public string PrivateStyle
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.Private_Style;

                    case BundleTemplateTypeFlag.Template:
                        {
                            return _genericBundleMaster.PrivateStyle;
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.PrivateStyle = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }
        
        public string PrivateStyleNumber
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.PrivStyleNum;

                    case BundleTemplateTypeFlag.Template:
                        {
                            return _genericBundleMaster.PrivateStyleNumber;
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.PrivateStyleNumber = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }
        
        /// <summary>
        /// Templates have no price here, so reads give 0.0. Every write throws, whatever the mode.
        /// </summary>
        public double Price1
        {
            get
            {

                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.Price1;

                    case BundleTemplateTypeFlag.Template:
                        return 0.0;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }
        
        /// <summary>
        /// Same as Price1: templates read 0.0 and every write throws.
        /// </summary>
        public double CutPrice
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.Cut_Price;

                    case BundleTemplateTypeFlag.Template:
                        return 0.0;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The template's StyleNumber is synced from PriceList.StyleNum, so a freshly loaded
        /// template matches the Bundle-mode source.
        /// </summary>
        public string StyleNumber
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.StyleNum;

                    case BundleTemplateTypeFlag.Template:
                        {
                            return _genericBundleMaster.StyleNumber;
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.StyleNumber = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }
        
        /// <summary>
        /// The template's Width is synced from PriceList.ItemWidth, so a loaded composite reports
        /// the price list's width in either mode.
        /// </summary>
        public string ItemWidth
        {

            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.ItemWidth;

                    case BundleTemplateTypeFlag.Template:
                        {
                            return _genericBundleMaster.Width;
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.Width = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }
       
        /// <summary>
        /// Same pattern as ItemWidth: the template's Length is synced from PriceList.ItemLength.
        /// </summary>
        public string ItemLength
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.ItemLength;

                    case BundleTemplateTypeFlag.Template:
                        {
                            return _genericBundleMaster.Length;
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.Length = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Template mode returns Style, which the sync fills from PriceList.Supplier_Style.
        /// </summary>
        public string SupplierStyle
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.StyleNum;

                    case BundleTemplateTypeFlag.Template:
                        {
                            return _genericBundleMaster.Style;
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();                        

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.Style = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The template's PrivateSupplier is synced from PriceList.PrivLabelCo, the same field that
        /// Bundle mode returns.
        /// </summary>
        public string PrivateSupplier
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.PrivLabelCo;

                    case BundleTemplateTypeFlag.Template:
                        {
                            return _genericBundleMaster.PrivateSupplier;
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.PrivateSupplier = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Templates carry no manufacturer: reads give an empty string and every write throws.
        /// </summary>
        public string Manufacturer
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.Manufacturer;

                    case BundleTemplateTypeFlag.Template:
                        {
                            return "";
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();                        

                    case BundleTemplateTypeFlag.Template:                        
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }

            }
        }

        /// <summary>
        /// Same as Price1: templates read 0.0 and every write throws.
        /// </summary>
        public double RollCost
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.Roll_Price;

                    case BundleTemplateTypeFlag.Template:
                        return 0.0;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }
        
        /// <summary>
        /// The template's Units column is synced from PriceList.Units whenever the template loads
        /// with a price list.
        /// </summary>
        public string Units
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return PriceList.Units;

                    case BundleTemplateTypeFlag.Template:
                        {
                            return _genericBundleMaster.Units;
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.Units = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Bundle mode reads ColorDesc, which is loaded only when both PriceListSeqNum and
        /// ColorSeqNum are nonzero. Templates report an empty private color.
        /// </summary>
        public string PrivateColor
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return ColorDesc.PrivateColor;                        

                    case BundleTemplateTypeFlag.Template:
                        {
                            return "";
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:                        
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The template's ColorDesc column is synced from ColorDesc.ColorDescription, but only when
        /// a color description was loaded.
        /// </summary>
        public string ColorDescription
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return ColorDesc.ColorDescription;

                    case BundleTemplateTypeFlag.Template:
                        return _genericBundleMaster.ColorDesc;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();

                    case BundleTemplateTypeFlag.Template:
                        {
                            _genericBundleMaster.ColorDesc = value;
                        }

                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The template's ColorNumber is synced from ColorAdd.ColorNum, but only when a color row
        /// was loaded.
        /// </summary>
        public string ColorNum
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return ColorAdd.ColorNum;

                    case BundleTemplateTypeFlag.Template:
                        return _genericBundleMaster.ColorNumber;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();                        

                    case BundleTemplateTypeFlag.Template:
                        _genericBundleMaster.ColorNumber = value;
                        break;

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Bundle mode reads the loaded color row; templates report an empty value and every write
        /// throws.
        /// </summary>
        public string PrivateColorNumber
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return ColorAdd.PrivColorNum;                        

                    case BundleTemplateTypeFlag.Template:
                        {
                            return "";
                        }

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();                       

                    case BundleTemplateTypeFlag.Template:
                        throw new NotImplementedException();                        

                    case BundleTemplateTypeFlag.Both:
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Status comes from the color row in Bundle mode, and templates always report false. No
        /// case names Both, but the default branch covers it with the same exception.
        /// </summary>
        public bool Status
        {
            get
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        return ColorAdd.Status;                        

                    case BundleTemplateTypeFlag.Template:
                        return false;

                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        throw new NotImplementedException();                        

                    case BundleTemplateTypeFlag.Template:
                        throw new NotImplementedException();

                    default:
                        throw new NotImplementedException();
                }
            }
        }
        #endregion

        /// <summary>
        /// SeqNum 0 is the not-yet-saved marker: ExistsInDatabase and IsInsert are exact opposites,
        /// and Save picks Update or Insert from this. In Both mode, reading SeqNum throws.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return this.SeqNum != 0; }            
        }

        public override bool IsInsert
        {
            get {return this.SeqNum == 0;}            
        }

        public override string DefaultFriendlyName
        {
            get { return "Bundle Template"; }
        }

        /// <summary>
        /// The identity text is the master SeqNum, for example "0" for an unsaved composite.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return this.SeqNum.ToString(); }
        }

        #region Private Methods
        /// <summary>
        /// Copies eleven price-list and color values into the generic master wherever they differ
        /// and reports whether any changed; it does not save. It needs _genericBundleMaster and
        /// PriceList to be non-null, while ColorAdd and ColorDesc are optional and skipped when
        /// null. Example: if only ItemLength differs, Length takes the price-list value and the
        /// result is true, prompting the caller to save.
        /// </summary>
        bool IsUpdateRequiredForGenericMaster()
        {
            // Every comparison below runs, and the flag is only ever raised. One difference is
            // enough for true, and all differing fields are still copied.
            bool updateRequired = false;
            // refresh local
            if (_genericBundleMaster.ProdCode != PriceList.Pr_Code)
            {
                updateRequired = true;
                _genericBundleMaster.ProdCode = PriceList.Pr_Code;

            }
            // These steps copy PriceList.PrivStyleNum into PrivateStyleNumber and
            // PriceList.Private_Style into PrivateStyle.
            if (_genericBundleMaster.PrivateStyleNumber != PriceList.PrivStyleNum)
            {
                updateRequired = true;
                _genericBundleMaster.PrivateStyleNumber = PriceList.PrivStyleNum;

            }
            if (_genericBundleMaster.PrivateStyle != PriceList.Private_Style)
            {
                updateRequired = true;
                _genericBundleMaster.PrivateStyle = PriceList.Private_Style;

            }
            if (_genericBundleMaster.StyleNumber != PriceList.StyleNum)
            {
                updateRequired = true;
                _genericBundleMaster.StyleNumber = PriceList.StyleNum;

            }
            if (_genericBundleMaster.Length != PriceList.ItemLength)
            {
                updateRequired = true;
                _genericBundleMaster.Length = PriceList.ItemLength;
            }
            if (_genericBundleMaster.Width != PriceList.ItemWidth)
            {
                updateRequired = true;
                _genericBundleMaster.Width = PriceList.ItemWidth;

            }
            if (_genericBundleMaster.Style != PriceList.Supplier_Style)
            {
                updateRequired = true;
                _genericBundleMaster.Style = PriceList.Supplier_Style;

            }
            if (_genericBundleMaster.PrivateSupplier != PriceList.PrivLabelCo)
            {
                updateRequired = true;
                _genericBundleMaster.PrivateSupplier = PriceList.PrivLabelCo;

            }
            if (_genericBundleMaster.Units != PriceList.Units)
            {
                updateRequired = true;
                _genericBundleMaster.Units = PriceList.Units;

            }
            // Color fields sync only when a color row was loaded; otherwise the master keeps its
            // stored ColorNumber and ColorDesc.
            if (ColorAdd != null && _genericBundleMaster.ColorNumber != ColorAdd.ColorNum)
            {
                updateRequired = true;
                _genericBundleMaster.ColorNumber = ColorAdd.ColorNum;

            }
            if (ColorDesc != null && _genericBundleMaster.ColorDesc != ColorDesc.ColorDescription)
            {
                updateRequired = true;
                _genericBundleMaster.ColorDesc = ColorDesc.ColorDescription;
            }
            return updateRequired;
        }
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Loads one composite through the seqNum constructor with no validity check, so the result
        /// may have a null master; Both returns null. Get(int, ...) is the variant that filters a
        /// masterless result out.
        /// </summary>
        public static BundleTemplateComposite GetSingle(int seqNum, BundleTemplateTypeFlag compositeType)
        {
            BundleTemplateComposite retval = null;
            switch (compositeType)
            {
                case BundleTemplateTypeFlag.Bundle:
                    {
                        retval = new BundleTemplateComposite(BundleTemplateTypeFlag.Bundle, seqNum);
                    }
                    break;

                case BundleTemplateTypeFlag.Template:
                    {
                        retval = new BundleTemplateComposite(BundleTemplateTypeFlag.Template, seqNum);
                    }
                    break;

                case BundleTemplateTypeFlag.Both:
                default:
                    retval = null;
                    break;

            }
            return retval;
        }

        /// <summary>
        /// Returns a list of zero or one composites: the constructor's result is kept only if
        /// IsValid finds its master. A missing row, or a bundle whose price list has vanished,
        /// yields an empty list. Both returns null rather than an empty list.
        /// </summary>
        public static List<BundleTemplateComposite> Get(int seqNum, BundleTemplateTypeFlag compositeType)
        {
            List<BundleTemplateComposite> retval = new List<BundleTemplateComposite>();
            switch (compositeType)
            {
                case BundleTemplateTypeFlag.Bundle:
                    {
                        BundleTemplateComposite templateComposite = new BundleTemplateComposite(BundleTemplateTypeFlag.Bundle, seqNum);
                        if (templateComposite.IsValid())
                        {
                            retval.Add(templateComposite);
                        }
                    }
                    break;
                
                case BundleTemplateTypeFlag.Template:
                    {
                        BundleTemplateComposite templateComposite = new BundleTemplateComposite(BundleTemplateTypeFlag.Template, seqNum);
                        if (templateComposite.IsValid())
                        {
                            retval.Add(templateComposite);
                        }
                    }
                    break;

                case BundleTemplateTypeFlag.Both:
                default:
                    retval = null;
                    break;

            }
            return retval;
        }



        /// <summary>
        /// Loads each SeqNum in input order with no IsValid filter, so masterless composites can
        /// appear. An empty input gives an empty list, and any mode other than Bundle or Template
        /// returns the empty list created first.
        /// </summary>
        public static List<BundleTemplateComposite> Get(List<int> seqNums, BundleTemplateTypeFlag compositeType)
        {
            List<BundleTemplateComposite> retval = new List<BundleTemplateComposite>();
            switch (compositeType)
            {
                case BundleTemplateTypeFlag.Bundle:
                    retval = seqNums.Select(x => new BundleTemplateComposite(BundleTemplateTypeFlag.Bundle, x)).ToList();                    
                    break;

                case BundleTemplateTypeFlag.Template:
                    retval = seqNums.Select(x => new BundleTemplateComposite(BundleTemplateTypeFlag.Template, x)).ToList();
                    break;

                default:
                    return retval;
            }

            return retval;
        }

        /// <summary>
        /// Re-syncs the generic master from the loaded price list and saves it when anything
        /// changed, returning true only when a save was made. It works on the generic master and
        /// PriceList, so it needs Template mode with both loaded. PriceListSeqNum 0 returns false
        /// without touching anything.
        /// </summary>
        public bool RefreshLocalValuesFromSeqNums()
        {
            if (PriceListSeqNum != 0)
            {
                bool updateRequired = IsUpdateRequiredForGenericMaster();
                if (updateRequired)
                {
                    // update db to refresh.
                    _genericBundleMaster.Save();
                    return true;
                }
                else
                {
                    // no update required.
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Lists every bundle header followed by every template header through the bare-master
        /// constructors. Nothing is validated or purged, and no details, price lists or colors are
        /// loaded.
        /// </summary>
        public static List<BundleTemplateComposite> ListHeaders()
        {
            List<BundleTemplateComposite> retval = new List<BundleTemplateComposite>();

            // Add Product Bundles
            var productBundleMasters = ProductBundleMaster.List();
            foreach (var productBundleMaster in productBundleMasters)
            {
                retval.Add(new BundleTemplateComposite(productBundleMaster));
            }

            // Add generic templates
            var genericBundleMasters = GenericBundleMaster.List();
            foreach (var genericBundleMaster in genericBundleMasters)
            {
                retval.Add(new BundleTemplateComposite(genericBundleMaster));
            }

            return retval;
        }

        /// <summary>
        /// Replaces the active mode's detail list with the rows whose bundle seqnum equals SeqNum;
        /// Both throws. For an unsaved composite, it queries with SeqNum 0.
        /// </summary>
        public void LoadChildren()
        {
            switch (CompositeType)
            {
                case BundleTemplateTypeFlag.Bundle:
                    _prodBundleDetails = ProductBundleDetail.GetWithBundleSeqnum(this.SeqNum);
                    break;
                case BundleTemplateTypeFlag.Template:
                    _genericBundleDetails = GenericBundleDetail.GetWithBundleSeqnum(this.SeqNum);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Checks that the header's price list and color, and every detail's price list and color,
        /// still exist. Anything that no longer resolves is deleted in the database. A detail whose
        /// color exists but names another price list has that color row repointed at the detail's
        /// price list and saved. If no details remain, the header is deleted too. The detail list
        /// must be loaded.
        /// </summary>
        public void ValidateAndPurge()
        {
            // Runs only when the active mode's master exists; masterless composites and Both fall
            // through untouched.
            if(((CompositeType==BundleTemplateTypeFlag.Bundle) && _prodBundleMaster!=null)
                || ((CompositeType == BundleTemplateTypeFlag.Template) && _genericBundleMaster != null))
            {
                // We have a product of some kind, and we must verify it is still valid.
                // null checks and purge appropriately.
                // check priceListSeqNum, if 0 all we are doing is purging the Header that contains an invalid priceListSeqNum.
                if (PriceListSeqNum != 0)
                {
                    // load it up.
                    if (PriceList == null)
                    {
                        // Reuses the price list the constructor already loaded, and loads it here
                        // otherwise, for example for a composite built from a bare master.
                        PriceList = PriceList.Get(PriceListSeqNum);
                    }

                    // if still null, we have an issue.
                    if (PriceList == null)
                    {
                        // Removes the details and master from the database. The in-memory objects
                        // remain, and the detail checks below still run.
                        Delete();
                    }
                    else
                    {
                        // We have a product,  Check it's still valid(ie not deleted)
                        if (ColorSeqNum != 0)
                        {
                            if(ColorAdd==null)
                            {
                                // FirstOrDefault gives null for a missing color, so the check
                                // below can purge instead of throwing.
                                ColorAdd = ColorAdd.GetFromColorSeqNumList(new List<int>() { ColorSeqNum }).FirstOrDefault();
                            }
                            if(ColorDesc==null)
                            {
                                ColorDesc = ColorDesc.GetForColorSeqNum(ColorSeqNum);
                            }
                            

                            // Either the color row or its description missing counts as a deleted
                            // color and purges the whole header.
                            if(ColorAdd==null || ColorDesc==null)
                            {

                                Delete();
                            }
                            else
                            {
                                // exists, but make sure colors Pricelist matches the one passed over.
                                if (ColorAdd.PriceListSeqNum != PriceList.SeqNum)
                                {
                                    // Repoints the color row at the header's price list and saves
                                    // it, so the color follows the price list this composite uses.
                                    ColorAdd.PriceListSeqNum = PriceList.SeqNum;
                                    ColorAdd.Save();
                                }
                            }
                        }
                    }
                }

                // Now onto the details:

                switch (CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        // Removals are collected and applied after the loop, because removing from
                        // a List during foreach makes the enumerator throw.
                        List<ProductBundleDetail> bundleDetailsToRemove = new List<ProductBundleDetail>();
                        foreach (var productBundleDetail in _prodBundleDetails)
                        {
                            // Details with PriceListSeqNum 0 are kept without any checks.
                            if (productBundleDetail.PriceListSeqNum != 0)
                            {
                                var priceList = PriceList.Get(productBundleDetail.PriceListSeqNum);
                                if (priceList == null)
                                {
                                    // The detail is deleted in the database now and dropped from
                                    // the in-memory list after the loop.
                                    productBundleDetail.Delete();
                                    bundleDetailsToRemove.Add(productBundleDetail);
                                    continue;
                                }

                                // We have a product,  Check it's still valid(ie not deleted)
                                if (productBundleDetail.ColorSeqNum != 0)
                                {
                                    // A detail with a color must find both the color row and its
                                    // description; if either is missing, the detail is deleted and
                                    // removed.
                                    var colorAdd = ColorAdd.GetFromColorSeqNumList(new List<int>() { productBundleDetail.ColorSeqNum }).FirstOrDefault();
                                    var colorDesc = ColorDesc.GetForColorSeqNum(productBundleDetail.ColorSeqNum);

                                    if (colorAdd == null || colorDesc == null)
                                    {
                                        // Must Remove and Delete
                                        productBundleDetail.Delete();
                                        bundleDetailsToRemove.Add(productBundleDetail);
                                        continue;
                                    }

                                    // exists, but make sure colors Pricelist matches the one passed over.
                                    if (colorAdd.PriceListSeqNum != priceList.SeqNum)
                                    {
                                        // Same repointing as for the header, but toward this
                                        // detail's own price list.
                                        colorAdd.PriceListSeqNum = priceList.SeqNum;
                                        colorAdd.Save();
                                    }
                                }
                            }
                        }

                        // Example: with three details where one names a price list that no longer
                        // exists, that one is deleted and removed, two remain, and the header
                        // stays. If all three fail, the count reaches 0 and the header is deleted
                        // as well.
                        foreach (var bundleDetailToRemove in bundleDetailsToRemove)
                        {
                            _prodBundleDetails.Remove(bundleDetailToRemove);
                        }

                        // purge header if no valid bundles remain.
                        if (_prodBundleDetails.Count == 0)
                        {
                            // Delete walks the now empty list, so only the master is deleted.
                            Delete();  // deletes this header.
                        }

                        break;
                    case BundleTemplateTypeFlag.Template:

                        List<GenericBundleDetail> templateDetailsToRemove = new List<GenericBundleDetail>();
                        foreach (var genericBundleDetail in _genericBundleDetails)
                        {
                            // Template detail columns are nullable; null and 0 both mean no price
                            // list, and such details are kept unchecked.
                            if (genericBundleDetail.PricelistSeqNum != null && genericBundleDetail.PricelistSeqNum != 0)
                            {
                                var priceList = PriceList.Get(genericBundleDetail.PricelistSeqNum.Value);
                                if (priceList == null)
                                {
                                    genericBundleDetail.Delete();
                                    templateDetailsToRemove.Add(genericBundleDetail);
                                    continue;
                                }

                                // We have a product,  Check it's still valid(ie not deleted)
                                if (genericBundleDetail.ColorSeqNum != null && genericBundleDetail.ColorSeqNum != 0)
                                {
                                    // Same color rule as for bundle details; the nullable
                                    // ColorSeqNum's Value is read only after the null and zero
                                    // checks.
                                    var colorAdd =
                                        ColorAdd.GetFromColorSeqNumList(new List<int>() {genericBundleDetail.ColorSeqNum.Value}).FirstOrDefault();
                                    var colorDesc = ColorDesc.GetForColorSeqNum(genericBundleDetail.ColorSeqNum.Value);
                                    if (colorAdd == null
                                        || colorDesc == null)
                                    {
                                        // Must Remove and Delete
                                        genericBundleDetail.Delete();
                                        templateDetailsToRemove.Add(genericBundleDetail);
                                        continue;
                                    }

                                    // exists, but make sure colors Pricelist matches the one passed over.
                                    if(colorAdd.PriceListSeqNum!=priceList.SeqNum)
                                    {
                                        colorAdd.PriceListSeqNum = priceList.SeqNum;
                                        colorAdd.Save();
                                    }
                                }
                            }
                        }
                        foreach (var templateDetailToRemove in templateDetailsToRemove)
                        {
                            _genericBundleDetails.Remove(templateDetailToRemove);
                        }

                        // purge header if no valid bundles remain
                        if (_genericBundleDetails.Count == 0)
                        {
                            // As for bundles, an empty remaining list means Delete removes only
                            // the master.
                            Delete(); // deletes this header.
                        }
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }            
        }

        /// <summary>
        /// Deletes the details first and the master last, passing skipValidation through. Once any
        /// result makes the response an error, the later deletes are skipped, so the master is not
        /// deleted after a failed detail. Both throws.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList retval = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            switch (CompositeType)
            {                
                case BundleTemplateTypeFlag.Bundle:

                    // delete details first.
                    foreach (var productBundleDetail in _prodBundleDetails)
                    {
                        // The check repeats for each detail, so after the first failure the loop
                        // keeps running but adds no further deletes.
                        if (!retval.IsError)
                        {
                            retval.AddResults(productBundleDetail.Delete(skipValidation));
                        }
                    }

                    // delete master.
                    if (!retval.IsError)
                    {
                        retval.AddResults(_prodBundleMaster.Delete(skipValidation));
                    }

                    
                    return retval;

                case BundleTemplateTypeFlag.Template:

                    // delete details first.
                    foreach (var genericBundleDetail in _genericBundleDetails)
                    {
                        if (!retval.IsError)
                        {
                            retval.AddResults(genericBundleDetail.Delete(skipValidation));
                        }
                    }

                    // delete master.
                    if (!retval.IsError)
                    {
                        retval.AddResults(_genericBundleMaster.Delete(skipValidation));
                    }


                    return retval;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Allows Static Invocation of the Query (Value passed in) 
        /// </summary>
        /// <param name="bundleTemplateName">The String from the appropiate textbox</param> 
        /// <param name="prodFind">The productFind object, populated from the UI</param>
        public static List<BundleTemplateComposite> Query(BundleTemplateTypeFlag bundleTemplate, string bundleTemplateName, ProductFind prodFind, int specificColorSeqNum)
        {
            List<BundleTemplateComposite> retval = null;
            // For Both, the result lists bundles first, then templates. Every composite is loaded
            // through the seqNum constructor, so ValidateAndPurge can delete rows during a search.
            if (bundleTemplate == BundleTemplateTypeFlag.Both)
            {
                var bundleComposites = QueryInternal(BundleTemplateTypeFlag.Bundle, bundleTemplateName, prodFind, specificColorSeqNum);
                var templateComposites = QueryInternal(BundleTemplateTypeFlag.Template, bundleTemplateName, prodFind, specificColorSeqNum);
                retval = new List<BundleTemplateComposite>();

                if (bundleComposites != null)
                {
                    foreach (var bundleComposite in bundleComposites)
                    {
                        retval.Add(bundleComposite);
                    }
                }

                if (templateComposites != null)
                {
                    foreach (var templateComposite in templateComposites)
                    {
                        retval.Add(templateComposite);
                    }
                }
            }
            else
            {
                // A single mode passes straight through; a mode other than Bundle, Template or
                // Both makes QueryInternal throw.
                retval = QueryInternal(bundleTemplate, bundleTemplateName, prodFind, specificColorSeqNum);
            }

            return retval;
        }

        /// <summary>
        /// Selects matching master SeqNums, then loads each one. The mode chooses the table, and
        /// BundleTemplateFind receives the name, product filter and color before BuildFilter is
        /// called on it.
        /// </summary>
        private static List<BundleTemplateComposite> QueryInternal(BundleTemplateTypeFlag bundleTemplate, string bundleTemplateName, ProductFind prodFind, int specificColorSeqNum)
        {
            //calc headers.
            //inquireOnValue: BundleOrTemplate, ProductPriceListSeqNums
            string tableName = "";
            List<int> seqNums = new List<int>();
            switch (bundleTemplate)
            {
                case BundleTemplateTypeFlag.Bundle:
                    tableName = "ProductBundleMaster";
                    break;
                case BundleTemplateTypeFlag.Template:
                    tableName = "GenericBundleMaster";
                    break;
                default:
                    throw new NotImplementedException("Unable to query for a bundle/product of unknown type");
            }


            var bundleFind = new BundleTemplateFind(bundleTemplate);
            bundleFind.ProductFind = prodFind;
            bundleFind.BundleName = bundleTemplateName;
            bundleFind.ColorSeqNum = specificColorSeqNum; //0 to ignore.

            // The command from DbLogon is held both locally and on the finder. The using block
            // disposes it once the reader has been read.
            var localSqlCommand = bundleFind.SqlCommand = DbLogon.SqlCommand;
            using (localSqlCommand)
            {
                // The table name comes only from the switch above, never from caller input.
                // BuildFilter is called after the base text is set, on the finder that holds this
                // command.
                bundleFind.SqlCommand.CommandText = @"Select SeqNum From " + tableName + " with (NoLock) ";
                bundleFind.BuildFilter();

                SqlHelper.DumpSqlCommand(bundleFind.SqlCommand);
                using (var reader = bundleFind.SqlCommand.ExecuteReader())
                {
                    // Read all Sequence Numbers from main query
                    while (reader.Read())
                    {
                        // Reads column 0 as an int. Rows arrive in reader order, and the Get call
                        // below keeps that order.
                        seqNums.Add(reader.GetInt32(0));
                    }
                }
            }
            // Loading each SeqNum runs the full constructor, including purges, and masterless
            // results are not filtered out.
            return Get(seqNums, bundleTemplate);
        }
        #endregion

        /// <summary>
        /// Static convenience wrapper that saves with validation.
        /// </summary>
        public static OperationResponseList Save(BundleTemplateComposite inComposite)
        {
            return inComposite.Save();
        }

        #region Database Overrides
        /// <summary>
        /// Validates the whole composite unless told to skip, then saves the master and details
        /// between BeginTransation and Commit or RollBack. The inner saves pass true because
        /// validation has already covered them. Exceptions are logged and rolled back rather than
        /// rethrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Chosen before anything is saved: SeqNum 0 means Insert and anything else means
            // Update, and the validator checks against this operation.
            var operation = ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            var response = new OperationResponseList(operation, skipValidation,this);
            if (!skipValidation)
            {
                IDataValidator validator = GetDataValidator();
                response.Validation = validator.Validate(operation);
            }


            // Save bundle
            if (!response.IsError)
            {
                // A validation error skips all database work, and the response is returned as it
                // is.
                using (var sqlCommand = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(sqlCommand);
                    try
                    {                       

                        switch (CompositeType)
                        {
                            case BundleTemplateTypeFlag.Bundle:
                                // Master
                                response.AddResults(_prodBundleMaster.Save(true));

                                // details need to have Master seqNum updated and then be inserted.
                                if (!response.IsError)
                                {
                                    // Details are saved only if the master saved cleanly. A
                                    // failing detail does not stop the later ones, but any error
                                    // leads to RollBack below.
                                    foreach (var prodBundleDetail in _prodBundleDetails)
                                    {
                                        // Each detail takes the master's SeqNum as it stands after
                                        // the master's save, so every detail points at this
                                        // header.
                                        prodBundleDetail.BundleSeqNum = _prodBundleMaster.SeqNum;
                                        response.AddResults(prodBundleDetail.Save(true));
                                    }
                                }
                                
                                break;
                            case BundleTemplateTypeFlag.Template:
                                // Master
                                response.AddResults(_genericBundleMaster.Save(true));

                                if (!response.IsError)
                                {
                                    // details need to have Master seqNum updated and then be inserted.
                                    foreach (var genericBundleDetail in _genericBundleDetails)
                                    {
                                        genericBundleDetail.BundleMasterSeqNum = _genericBundleMaster.SeqNum;
                                        response.AddResults(genericBundleDetail.Save(true));
                                    }
                                }
                                
                                break;
                            default:
                                throw new NotImplementedException();
                        }

                        // Commit only when the master and every detail saved without error; any
                        // error rolls the whole batch back.
                        if(!response.IsError)
                        {
                            DbLogon.Commit(sqlCommand);
                        }
                        else
                        {
                            DbLogon.RollBack(sqlCommand);
                        }
                        
                    }
                    catch (Exception exception)
                    {
                        LOG.Error(exception, "Save BundleTemplateComposite");
                        DbLogon.RollBack(sqlCommand);
                    }
                }
            }

            return response;

        }

        /// <summary>
        /// Refreshing is not supported here; every call throws.
        /// </summary>
        public override bool Refresh()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Combines the composite's own validator with the master's and each detail's, so the
        /// single Validate call in Save checks everything. Both adds no child validators. The
        /// detail list must be loaded.
        /// </summary>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            var validator = new BundleTemplateCompositeValidator(this);
            switch (CompositeType)
            {
                case BundleTemplateTypeFlag.Bundle:
                    validator.AddValidator(_prodBundleMaster.GetDataValidator());
                    foreach (var prodBundleDetail in _prodBundleDetails)
                    {
						validator.AddValidator(prodBundleDetail.GetDataValidator());
					}
                    break;
                case BundleTemplateTypeFlag.Template:
                    validator.AddValidator(_genericBundleMaster.GetDataValidator());
                    foreach (var genericBundleDetail in _genericBundleDetails)
                    {
                        validator.AddValidator(genericBundleDetail.GetDataValidator());
                    }
                    break;
            }
            return validator;
        }

        /// <summary>
        /// Copies the composite into new rows. It reloads the source by SeqNum, which runs
        /// ValidateAndPurge on it, zeroes the copy's SeqNum and saves the header. It then zeroes
        /// each detail's SeqNum and points it at the new header before saving it. Any failure is
        /// logged and null is returned.
        /// </summary>
        public BundleTemplateComposite CreateDuplicate()
        {
            var newComposite = new BundleTemplateComposite(CompositeType, SeqNum);
            // Setting 0 goes through to the master, so ExistsInDatabase turns false for the copy.
            newComposite.SeqNum = 0;

            using (var sqlCommand = DbLogon.SqlCommand)
            {

                try
                {
                     
                    // The header is saved first, because the details need the new header's SeqNum.
                    var headerSave = newComposite.SaveHeader();

                    if (!headerSave.IsError)
                    {
                        switch (CompositeType)
                        {
                            case BundleTemplateTypeFlag.Bundle:
                                // details need to have Master seqNum updated and then be inserted.
                                foreach (var productBundleDetail in newComposite._prodBundleDetails)
                                {
                                    productBundleDetail.BundleSeqNum = newComposite.SeqNum;
                                    // Zeroing the detail SeqNum matches the header: 0 is the
                                    // unsaved marker used throughout.
                                    productBundleDetail.SeqNum = 0;

                                    if (productBundleDetail.Save().IsError)
                                    {
                                        // Throwing jumps to the catch below, which logs and
                                        // returns null.
                                        throw new Exception("An error occured inserting a detail");
                                    }
                                }
                                break;

                            case BundleTemplateTypeFlag.Template:
                                // details need to have Master seqNum updated and then be inserted.
                                foreach (var genericBundleDetail in newComposite._genericBundleDetails)
                                {
                                    genericBundleDetail.BundleMasterSeqNum = newComposite.SeqNum;
                                    genericBundleDetail.SeqNum = 0;                                    

                                    if(genericBundleDetail.Save().IsError)
                                    {
                                        throw new Exception("An error occured inserting a detail");
                                    }
                                }
                                break;

                            default:
                                throw new NotImplementedException();
                        }

                        return newComposite;
                    }
                    else
                    {
                        // A failed header save reaches the same catch, so no details are
                        // attempted.
                        throw new Exception("An error occured inserting into the master table");
                        
                    }
                }
                catch (Exception exception)
                {
                    LOG.Error(exception);
                    return null;
                }
                
            }
        }

        /// <summary>
        /// Saves only the active master, calling its Save with no arguments; CreateDuplicate uses
        /// it.
        /// </summary>
        private OperationResponseList SaveHeader()
        {
            OperationResponseList retval;
            switch (CompositeType)
            {
                case BundleTemplateTypeFlag.Bundle:
                    retval = _prodBundleMaster.Save();
                    break;

                case BundleTemplateTypeFlag.Template:
                    retval= _genericBundleMaster.Save();
                    break;

                default:
                    throw new NotImplementedException();
            }
            return retval;
        }

        /// <summary>
        /// True when the active mode's master was found; Both and other modes are never valid.
        /// Get(int, ...) uses this to drop failed loads.
        /// </summary>
        private bool IsValid()
        {
            switch(CompositeType)
            {
                case BundleTemplateTypeFlag.Bundle:
                    return _prodBundleMaster != null;
                case BundleTemplateTypeFlag.Template:
                    return _genericBundleMaster != null;
                default:
                    return false;
                    
            }            
        }
        #endregion


        /// <summary>
        /// Loads Product Data that was preset on the object
        /// </summary>
        /// <param name="productBundle"></param>
        private static ProductBundleDetail LoadProductDataToBundle(ProductBundleDetail productBundle)
        {
            // Pull all data.
            if (productBundle.PriceListSeqNum != 0)
            {
                // We set the bundleproductitem.
                Product product = Product.Get(productBundle.PriceListSeqNum, false, false, false, productBundle.ColorSeqNum);

                // Store Code
                productBundle.Store_Code = product.StoreCode;

                // Dimensions
                if (product.InventoryType == InventoryType.Item)
                {                    
                    // Width and length are copied only for item-type inventory; other types keep
                    // the detail's existing values.
                    productBundle.Width = product.ItemWidth;
                    productBundle.Length = product.ItemLength;
                }

                // SkuValue
                if(!string.IsNullOrWhiteSpace(product.Colors[0].SkuValue))
                {
                    // The SKU is taken from the product's first color, and only when it is not
                    // blank, so a blank value never overwrites an existing SKU.
                    productBundle.SKU = product.Colors[0].SkuValue;
                }
                
            }
            // Returns the same instance it was given, updated in place; with PriceListSeqNum 0 it
            // comes back unchanged.
            return productBundle;
        }

        /// <summary>
        /// One logger for the class, named after its full type name; Save and CreateDuplicate write
        /// their caught exceptions to it.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof (BundleTemplateComposite).FullName);
    }
}
