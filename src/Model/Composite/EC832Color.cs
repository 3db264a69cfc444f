/*
 * Wraps one EC_832Color row together with the cost, picture and product-association rows that
 * point at it through ColorSeqNum, and loads, saves and deletes them as one unit. Scalar
 * properties forward straight to the wrapped row, and unit-of-measure properties convert through
 * fcB2BUOMHelper. Get and GetEC832Colors read the colour row and then fetch the three child lists
 * by its SeqNum. Save runs PreSave, writes the colour row and then each child inside a
 * transaction, while Delete removes the children before the colour row. Both commit only when no
 * error was recorded. ExistsInDatabase, meaning a non-zero SeqNum, chooses the operation Save
 * records and decides whether PreSave does anything.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Composite model whose state lives in the wrapped row and three child lists; the properties
    /// below add no storage of their own, only name mapping and unit conversion.
    /// </summary>
    public class EC832Color : Zenlavo.Model.AbstractCompositeModel
    {
        /// <summary>
        /// Logger used by the catch blocks of Save and Delete.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC832Color).FullName);

        /// <summary>
        /// Wrapped colour row that every scalar property reads and writes; ExistsInDatabase tests
        /// its SeqNum. The parameterless constructor sets that SeqNum to 0, so a fresh object
        /// counts as not yet saved.
        /// </summary>
        private Zenlavo.Model.Common.EC_832Color _ec832Color = new EC_832Color();
        /// <summary>
        /// Child rows linked to the colour by ColorSeqNum. The first two constructors start them as
        /// lists, but the four-argument constructor and the setters can leave any of them null,
        /// which Save and Delete check for.
        /// </summary>
        private List<EC_832ColorCost> _ec832ColorCosts;
        private List<EC_832Pict> _ec832Picts;
        private List<EC_832ProdAssocColor> _ec832ProdAssocColors;

        /// <summary>
        /// Writes a blank value into every forwarded field through the property setters: strings
        /// become "", dates null, numbers 0, and unit types Unknown, which the setters convert
        /// through fcB2BUOMHelper. No database access happens here.
        /// </summary>
        public EC832Color() : base()
        {
            // SeqNum 0 is what marks the colour as unsaved for ExistsInDatabase, IsInsert and Get.
            this.SeqNum = 0;
            this.ProductSeqNum = 0;
            this.SKU = "";
            this.UPC = "";
            this.ManufacturerPartNumber = "";
            this.Sln_StyleNum = "";
            this.Sln_Backing = "";
            this.Sln_SizeCode = "";
            this.Sln_ManufStyleNum = "";
            this.Sln_ManufStyleName = "";
            this.Pid_StyleName = "";
            this.ColorName = "";
            this.ColorNumber = "";
            this.PatternRepeat_Qty = "";
            this.PatternRepeat_UomType = Flags.fcB2BUOMType.Unknown;
            this.StdLength_Qty = "";
            this.StdLength_UomType = Flags.fcB2BUOMType.Unknown;
            this.StdWidth_Qty = "";
            this.StdWidth_UomType = Flags.fcB2BUOMType.Unknown;
            this.ActLength_Qty = "";
            this.ActLength_UomType = Flags.fcB2BUOMType.Unknown;
            this.ActWidth_Qty = "";
            this.ActWidth_UomType = Flags.fcB2BUOMType.Unknown;
            this.EffectiveDate = null;
            this.PendingDate = null;
            this.DroppedDate = null;
            this.PrivateColor = "";
            this.PrivateColorNumber = "";
            this.ErrorDate = null;
            this.PromoStartDate = null;
            this.PromoEndDate = null;
            this.PatternDrop_Qty = "";
            this.PatternDrop_UOMType = Flags.fcB2BUOMType.Unknown;
            this.PatternLength_Qty = "";
            this.PatternLength_UOMType = Flags.fcB2BUOMType.Unknown;
            this.PatternWidth_Qty = "";
            this.PatternWidth_UOMType = Flags.fcB2BUOMType.Unknown;
            this.RecoveryFee = 0.0;
            this.RecoveryFeeUOMType = Flags.fcB2BUOMType.Unknown;
            this.SellingUnit_Qty = "";
            this.SellingUnit_UomType = Flags.fcB2BUOMType.Unknown;

            this._ec832ColorCosts = new List<EC_832ColorCost>();
            this._ec832Picts = new List<EC_832Pict>();
            this._ec832ProdAssocColors = new List<EC_832ProdAssocColor>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the defaults are written and then
        /// replaced when a row is supplied. With a row, the three child lists are loaded from the
        /// database by that row's SeqNum, which is three queries per call.
        /// </summary>
        public EC832Color(EC_832Color inEC832Color) : this()
        {
            if (inEC832Color != null)
            {
                // Replacing the default row also discards the blank values that this() wrote into
                // it.
                this._ec832Color = inEC832Color;

                this._ec832ColorCosts = EC_832ColorCost.GetWith832ColorSeqNum(inEC832Color.SeqNum);
                this._ec832Picts = EC_832Pict.GetWith832ColorSeqNum(inEC832Color.SeqNum);
                this._ec832ProdAssocColors = EC_832ProdAssocColor.GetWith832ColorSeqNum(inEC832Color.SeqNum);
            }
            else
            {
                Get(0);
            }
        }

        /// <summary>
        /// Takes the row and lists exactly as given, without chaining to this(), so no defaults are
        /// applied and no query runs; null lists stay null. GetEC832Colors uses this constructor
        /// after fetching the rows itself.
        /// </summary>
        public EC832Color(EC_832Color inColor, List<EC_832ColorCost> inColorCost, List<EC_832Pict> inPict, List<EC_832ProdAssocColor> inProdAssocColor)
        {
            this._ec832Color = inColor;
            this._ec832ColorCosts = inColorCost;
            this._ec832Picts = inPict;
            this._ec832ProdAssocColors = inProdAssocColor;
        }

        /// <summary>
        /// Copies the scalar fields of another colour's row onto this row, leaving this row's
        /// SeqNum and all three child lists as they are, so the target keeps its identity and
        /// children. A null argument changes nothing. ProdSeqNum is copied too, so the colour takes
        /// on the source's product number.
        /// </summary>
        public void Merge(EC832Color ec832Color)
        {
            if (ec832Color != null)
            {
                this.EC_832Color.ActLength_Qty = ec832Color.EC_832Color.ActLength_Qty;
                this.EC_832Color.ActLength_Uom = ec832Color.EC_832Color.ActLength_Uom;
                this.EC_832Color.ActWidth_Qty = ec832Color.EC_832Color.ActWidth_Qty;
                this.EC_832Color.ActWidth_Uom = ec832Color.EC_832Color.ActWidth_Uom;
                this.EC_832Color.DroppedDate = ec832Color.EC_832Color.DroppedDate;
                this.EC_832Color.EffectiveDate = ec832Color.EC_832Color.EffectiveDate;
                this.EC_832Color.ErrorDate = ec832Color.EC_832Color.ErrorDate;
                this.EC_832Color.ManufPartNum = ec832Color.EC_832Color.ManufPartNum;
                this.EC_832Color.PatterDrop_Qty = ec832Color.EC_832Color.PatterDrop_Qty;
                this.EC_832Color.PatterDrop_UOM = ec832Color.EC_832Color.PatterDrop_UOM;
                this.EC_832Color.PatterLength_Qty = ec832Color.EC_832Color.PatterLength_Qty;
                this.EC_832Color.PatterLength_UOM = ec832Color.EC_832Color.PatterLength_UOM;
                this.EC_832Color.PatternRepeat_Qty = ec832Color.EC_832Color.PatternRepeat_Qty;
                this.EC_832Color.PatternRepeat_Uom = ec832Color.EC_832Color.PatternRepeat_Uom;
                this.EC_832Color.PatterWidth_Qty = ec832Color.EC_832Color.PatterWidth_Qty;
                this.EC_832Color.PatterWidth_UOM = ec832Color.EC_832Color.PatterWidth_UOM;
                this.EC_832Color.PendingDate = ec832Color.EC_832Color.PendingDate;
                this.EC_832Color.Pid_ColorName = ec832Color.EC_832Color.Pid_ColorName;
                this.EC_832Color.Pid_ColorNum = ec832Color.EC_832Color.Pid_ColorNum;
                this.EC_832Color.Pid_StyleName = ec832Color.EC_832Color.Pid_StyleName;
                this.EC_832Color.PrivColor = ec832Color.EC_832Color.PrivColor;
                this.EC_832Color.PrivColorNum = ec832Color.EC_832Color.PrivColorNum;
                this.EC_832Color.ProdSeqNum = ec832Color.EC_832Color.ProdSeqNum;
                this.EC_832Color.PromoEndDate = ec832Color.EC_832Color.PromoEndDate;
                this.EC_832Color.PromoStartDate = ec832Color.EC_832Color.PromoStartDate;
                this.EC_832Color.SKU = ec832Color.EC_832Color.SKU;
                this.EC_832Color.Sln_Backing = ec832Color.EC_832Color.Sln_Backing;
                this.EC_832Color.Sln_ManufStyleName = ec832Color.EC_832Color.Sln_ManufStyleName;
                this.EC_832Color.Sln_ManufStyleNum = ec832Color.EC_832Color.Sln_ManufStyleNum;
                this.EC_832Color.Sln_SizeCode = ec832Color.EC_832Color.Sln_SizeCode;
                this.EC_832Color.Sln_StyleNum = ec832Color.EC_832Color.Sln_StyleNum;
                this.EC_832Color.StdLength_Qty = ec832Color.EC_832Color.StdLength_Qty;
                this.EC_832Color.StdLength_Uom = ec832Color.EC_832Color.StdLength_Uom;
                this.EC_832Color.StdWidth_Qty = ec832Color.EC_832Color.StdWidth_Qty;
                this.EC_832Color.StdWidth_Uom = ec832Color.EC_832Color.StdWidth_Uom;
                this.EC_832Color.UPC = ec832Color.EC_832Color.UPC;
                this.EC_832Color.RecoveryFee = ec832Color.EC_832Color.RecoveryFee;
                this.EC_832Color.RecoveryFeeUOM = ec832Color.EC_832Color.RecoveryFeeUOM;
                this.EC_832Color.SellingUnit_Qty = ec832Color.EC_832Color.SellingUnit_Qty;
                this.EC_832Color.SellingUnit_Uom = ec832Color.EC_832Color.SellingUnit_Uom;
            }
        }

        /// <summary>
        /// Exposes the wrapped row within the assembly; Merge reads the other colour's fields
        /// through it, and ExistsInDatabase checks it for null.
        /// </summary>
        internal Zenlavo.Model.Common.EC_832Color EC_832Color
        {
            get { return this._ec832Color; }
        }

        /// <summary>
        /// Replacing a list changes what Save, Delete and PreSave walk over; Refresh reassigns all
        /// three lists from fresh queries.
        /// </summary>
        public List<EC_832ColorCost> Costs
        {
            get { return this._ec832ColorCosts; }
            set { this._ec832ColorCosts = value; }
        }

        public List<EC_832Pict> URLs
        {
            get { return this._ec832Picts; }
            set { this._ec832Picts = value; }
        }

        public List<EC_832ProdAssocColor> Bundles
        {
            get { return this._ec832ProdAssocColors; }
            set { this._ec832ProdAssocColors = value; }
        }

        /// <summary>
        /// The setter is internal, so code outside the assembly cannot set SeqNum through this
        /// wrapper.
        /// </summary>
        public int SeqNum
        {
            get { return this._ec832Color.SeqNum; }
            internal set { this._ec832Color.SeqNum = value; }
        }
        public int ProductSeqNum
        {
            get { return this._ec832Color.ProdSeqNum; }
            set { this._ec832Color.ProdSeqNum = value; }
        }
        public string SKU
        {
            get { return this._ec832Color.SKU; }
            set { this._ec832Color.SKU = value; }
        }
        public string UPC
        {
            get { return this._ec832Color.UPC; }
            set { this._ec832Color.UPC = value; }
        }
        public string ManufacturerPartNumber
        {
            get { return this._ec832Color.ManufPartNum; }
            set { this._ec832Color.ManufPartNum = value; }
        }
        public string Sln_StyleNum
        {
            get { return this._ec832Color.Sln_StyleNum; }
            set { this._ec832Color.Sln_StyleNum = value; }
        }
        public string Sln_Backing
        {
            get { return this._ec832Color.Sln_Backing; }
            set { this._ec832Color.Sln_Backing = value; }
        }
        public string Sln_SizeCode
        {
            get { return this._ec832Color.Sln_SizeCode; }
            set { this._ec832Color.Sln_SizeCode = value; }
        }
        public string Sln_ManufStyleNum
        {
            get { return this._ec832Color.Sln_ManufStyleNum; }
            set { this._ec832Color.Sln_ManufStyleNum = value; }
        }
        public string Sln_ManufStyleName
        {
            get { return this._ec832Color.Sln_ManufStyleName; }
            set { this._ec832Color.Sln_ManufStyleName = value; }
        }
        public string Pid_StyleName
        {
            get { return this._ec832Color.Pid_StyleName; }
            set { this._ec832Color.Pid_StyleName = value; }
        }
        /// <summary>
        /// ColorName and ColorNumber map to the row's Pid_ColorName and Pid_ColorNum, the names
        /// that Merge and PreSave use.
        /// </summary>
        public string ColorName
        {
            get { return this._ec832Color.Pid_ColorName; }
            set { this._ec832Color.Pid_ColorName = value; }
        }
        public string ColorNumber
        {
            get { return this._ec832Color.Pid_ColorNum; }
            set { this._ec832Color.Pid_ColorNum = value; }
        }
        public string PatternRepeat_Qty
        {
            get { return this._ec832Color.PatternRepeat_Qty; }
            set { this._ec832Color.PatternRepeat_Qty = value; }
        }
        /// <summary>
        /// The row stores the form that fcB2BUOMHelper.Get produces from the enum, and reading
        /// converts it back with the other Get overload; every *_UomType and *_UOMType property
        /// below uses the same pairing.
        /// </summary>
        public Zenlavo.Model.Flags.fcB2BUOMType PatternRepeat_UomType
        {
            get { return Flags.fcB2BUOMHelper.Get(this._ec832Color.PatternRepeat_Uom); }
            set { this._ec832Color.PatternRepeat_Uom = Flags.fcB2BUOMHelper.Get(value); }
        }
        public string StdLength_Qty
        {
            get { return this._ec832Color.StdLength_Qty; }
            set { this._ec832Color.StdLength_Qty = value; }
        }
        public Zenlavo.Model.Flags.fcB2BUOMType StdLength_UomType
        {
            get { return Flags.fcB2BUOMHelper.Get(this._ec832Color.StdLength_Uom); }
            set { this._ec832Color.StdLength_Uom = Flags.fcB2BUOMHelper.Get(value); }
        }
        public string StdWidth_Qty
        {
            get { return this._ec832Color.StdWidth_Qty; }
            set { this._ec832Color.StdWidth_Qty = value; }
        }
        public Zenlavo.Model.Flags.fcB2BUOMType StdWidth_UomType
        {
            get { return Flags.fcB2BUOMHelper.Get(this._ec832Color.StdWidth_Uom); }
            set { this._ec832Color.StdWidth_Uom = Flags.fcB2BUOMHelper.Get(value); }
        }
        public string ActLength_Qty
        {
            get { return this._ec832Color.ActLength_Qty; }
            set { this._ec832Color.ActLength_Qty = value; }
        }
        public Zenlavo.Model.Flags.fcB2BUOMType ActLength_UomType
        {
            get { return Flags.fcB2BUOMHelper.Get(this._ec832Color.ActLength_Uom); }
            set { this._ec832Color.ActLength_Uom = Flags.fcB2BUOMHelper.Get(value); }
        }
        public string ActWidth_Qty
        {
            get { return this._ec832Color.ActWidth_Qty; }
            set { this._ec832Color.ActWidth_Qty = value; }
        }
        public Zenlavo.Model.Flags.fcB2BUOMType ActWidth_UomType
        {
            get { return Flags.fcB2BUOMHelper.Get(this._ec832Color.ActWidth_Uom); }
            set { this._ec832Color.ActWidth_Uom = Flags.fcB2BUOMHelper.Get(value); }
        }
        public Zenlavo.Model.Types.Date EffectiveDate
        {
            get { return this._ec832Color.EffectiveDate; }
            set { this._ec832Color.EffectiveDate = value; }
        }
        public Zenlavo.Model.Types.Date PendingDate
        {
            get { return this._ec832Color.PendingDate; }
            set { this._ec832Color.PendingDate = value; }
        }
        public Zenlavo.Model.Types.Date DroppedDate
        {
            get { return this._ec832Color.DroppedDate; }
            set { this._ec832Color.DroppedDate = value; }
        }
        public string PrivateColor
        {
            get { return this._ec832Color.PrivColor; }
            set { this._ec832Color.PrivColor = value; }
        }
        public string PrivateColorNumber
        {
            get { return this._ec832Color.PrivColorNum; }
            set { this._ec832Color.PrivColorNum = value; }
        }
        public Zenlavo.Model.Types.Date ErrorDate
        {
            get { return this._ec832Color.ErrorDate; }
            set { this._ec832Color.ErrorDate = value; }
        }
        public Zenlavo.Model.Types.Date PromoStartDate
        {
            get { return this._ec832Color.PromoStartDate; }
            set { this._ec832Color.PromoStartDate = value; }
        }
        public Zenlavo.Model.Types.Date PromoEndDate
        {
            get { return this._ec832Color.PromoEndDate; }
            set { this._ec832Color.PromoEndDate = value; }
        }
        /// <summary>
        /// PatternDrop, PatternLength and PatternWidth map to row fields spelled PatterDrop,
        /// PatterLength and PatterWidth, and those row spellings are the ones passed to
        /// RevertValue.
        /// </summary>
        public string PatternDrop_Qty
        {
            get { return this._ec832Color.PatterDrop_Qty; }
            set { this._ec832Color.PatterDrop_Qty = value; }
        }
        public Zenlavo.Model.Flags.fcB2BUOMType PatternDrop_UOMType
        {
            get { return Flags.fcB2BUOMHelper.Get(this._ec832Color.PatterDrop_UOM); }
            set { this._ec832Color.PatterDrop_UOM = Flags.fcB2BUOMHelper.Get(value); }
        }
        public string PatternLength_Qty
        {
            get { return this._ec832Color.PatterLength_Qty; }
            set { this._ec832Color.PatterLength_Qty = value; }
        }
        public Zenlavo.Model.Flags.fcB2BUOMType PatternLength_UOMType
        {
            get { return Flags.fcB2BUOMHelper.Get(this._ec832Color.PatterLength_UOM); }
            set { this._ec832Color.PatterLength_UOM = Flags.fcB2BUOMHelper.Get(value); }
        }
        public string PatternWidth_Qty
        {
            get { return this._ec832Color.PatterWidth_Qty; }
            set { this._ec832Color.PatterWidth_Qty = value; }
        }
        public Zenlavo.Model.Flags.fcB2BUOMType PatternWidth_UOMType
        {
            get { return Flags.fcB2BUOMHelper.Get(this._ec832Color.PatterWidth_UOM); }
            set { this._ec832Color.PatterWidth_UOM = Flags.fcB2BUOMHelper.Get(value); }
        }
        /// <summary>
        /// Unlike the other measurements, which are quantity strings, RecoveryFee is a double and
        /// defaults to 0.0.
        /// </summary>
        public double RecoveryFee
        {
            get { return this._ec832Color.RecoveryFee; }
            set { this._ec832Color.RecoveryFee = value; }
        }
        public Zenlavo.Model.Flags.fcB2BUOMType RecoveryFeeUOMType
        {
            get { return Flags.fcB2BUOMHelper.Get(this._ec832Color.RecoveryFeeUOM); }
            set { this._ec832Color.RecoveryFeeUOM = Flags.fcB2BUOMHelper.Get(value); }
        }
        public string SellingUnit_Qty
        {
            get { return this._ec832Color.SellingUnit_Qty; }
            set { this._ec832Color.SellingUnit_Qty = value; }
        }
        public Zenlavo.Model.Flags.fcB2BUOMType SellingUnit_UomType
        {
            get { return Flags.fcB2BUOMHelper.Get(this._ec832Color.SellingUnit_Uom); }
            set { this._ec832Color.SellingUnit_Uom = Flags.fcB2BUOMHelper.Get(value); }
        }

        /// <summary>
        /// Plain negation of ExistsInDatabase: a colour with SeqNum 0 reports true, and one with
        /// SeqNum 12 reports false.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                if (this.ExistsInDatabase)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Derived from the in-memory SeqNum alone, with no query, so any non-zero number on the
        /// row makes the colour count as existing.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return this.EC_832Color != null && this.EC_832Color.SeqNum != 0;
            }
        }

        /// <summary>
        /// Fixed label for this model type, whatever the row holds.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return "EC832Color";
            }
        }

        /// <summary>
        /// An unsaved colour identifies as "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Zero gives a brand-new blank colour with no database read. Any other number reads the
        /// row with EC_832Color.Get and then, through the single-row constructor, its three child
        /// lists. Example: Get(0) makes no query, while Get(57) makes the row read plus three child
        /// reads when the row is found.
        /// </summary>
        public static EC832Color Get(int inEC832ColorSeqNum)
        {
            EC832Color result = null;

            if (inEC832ColorSeqNum == 0)
            {
                result = new EC832Color();
            }
            else
            {
                result = new EC832Color(EC_832Color.Get(inEC832ColorSeqNum));
            }

            return result;
        }

        /// <summary>
        /// Does nothing for a new colour. For an existing colour, each listed field of the row and
        /// each listed field of every child is passed to RevertValue before Save writes anything.
        /// </summary>
        protected void PreSave()
        {
            if (this.ExistsInDatabase)
            {
                // Fields that should NEVER be saved
                this._ec832Color.RevertValue("ActLength_Qty");
                // Of the row fields that Merge copies, PrivColor, PrivColorNum, SellingUnit_Qty
                // and SellingUnit_Uom are the only ones not named in this list. The audit fields
                // and the SeqNum key are named here even though Merge copies none of them.
                this._ec832Color.RevertValue("ActLength_Uom");
                this._ec832Color.RevertValue("ActWidth_Qty");
                this._ec832Color.RevertValue("ActWidth_Uom");
                this._ec832Color.RevertValue("DroppedDate");
                this._ec832Color.RevertValue("EffectiveDate");
                this._ec832Color.RevertValue("ErrorDate");
                this._ec832Color.RevertValue("InsertedBy");
                this._ec832Color.RevertValue("InsertedDateTime");
                this._ec832Color.RevertValue("LastChangedBy");
                this._ec832Color.RevertValue("LastChangedDateTime");
                this._ec832Color.RevertValue("ManufPartNum");
                this._ec832Color.RevertValue("PatterDrop_Qty");
                this._ec832Color.RevertValue("PatterDrop_UOM");
                this._ec832Color.RevertValue("PatterLength_Qty");
                this._ec832Color.RevertValue("PatterLength_UOM");
                this._ec832Color.RevertValue("PatternRepeat_Qty");
                this._ec832Color.RevertValue("PatternRepeat_Uom");
                this._ec832Color.RevertValue("PatterWidth_Qty");
                this._ec832Color.RevertValue("PatterWidth_UOM");
                this._ec832Color.RevertValue("PendingDate");
                this._ec832Color.RevertValue("Pid_ColorName");
                this._ec832Color.RevertValue("Pid_ColorNum");
                this._ec832Color.RevertValue("Pid_StyleName");
                this._ec832Color.RevertValue("ProdSeqNum");
                this._ec832Color.RevertValue("PromoEndDate");
                this._ec832Color.RevertValue("PromoStartDate");
                this._ec832Color.RevertValue("SeqNum");
                this._ec832Color.RevertValue("SKU");
                this._ec832Color.RevertValue("Sln_Backing");
                this._ec832Color.RevertValue("Sln_ManufStyleName");
                this._ec832Color.RevertValue("Sln_ManufStyleNum");
                this._ec832Color.RevertValue("Sln_SizeCode");
                this._ec832Color.RevertValue("Sln_StyleNum");
                this._ec832Color.RevertValue("StdLength_Qty");
                this._ec832Color.RevertValue("StdLength_Uom");
                this._ec832Color.RevertValue("StdWidth_Qty");
                this._ec832Color.RevertValue("StdWidth_Uom");
                this._ec832Color.RevertValue("UPC");
                this._ec832Color.RevertValue("RecoveryFee");
                this._ec832Color.RevertValue("RecoveryFeeUOM");

                // These three loops have no null check, so PreSave expects all three child lists
                // to be present when the colour exists.
                foreach (EC_832ColorCost colorCost in this._ec832ColorCosts)
                {
                    colorCost.RevertValue("BasisUnitCode");
                    colorCost.RevertValue("ColorSeqNum");
                    colorCost.RevertValue("ConditionalVal");
                    colorCost.RevertValue("PriceCode");
                    colorCost.RevertValue("ProdSeqNum");
                    colorCost.RevertValue("PromoEndDate");
                    colorCost.RevertValue("PromoStartDate");
                    colorCost.RevertValue("Quantity");
                    colorCost.RevertValue("UnitPrice");
                    colorCost.RevertValue("UOM");
                }

                foreach (EC_832ProdAssocColor prodAssocColor in this._ec832ProdAssocColors)
                {
                    prodAssocColor.RevertValue("AssocProdNum");
                    prodAssocColor.RevertValue("ColorSeqNum");
                }

                foreach (EC_832Pict pictureColor in this._ec832Picts)
                {
                    pictureColor.RevertValue("ColorSeqNum");
                    pictureColor.RevertValue("Observation");
                    pictureColor.RevertValue("ProdSeqNum");
                    pictureColor.RevertValue("URL");
                }

            } // if (this.ExistsInDatabase)
        }

        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            // The operation is chosen before anything is written. A colour with SeqNum 0 is
            // recorded as an Insert, and any other colour as an Update.
            OperationResponseList responseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            // PreSave runs after the operation is chosen and before any transaction opens, so
            // whatever RevertValue restores is already in place when the row and children save.
            this.PreSave();

            // An error already present when the list is built stops the save before a command or
            // transaction is created.
            if (!responseList.IsError)
            {
                using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    // The transaction opened here is committed or rolled back as a whole at the
                    // end, according to the results collected from the row and all children.
                    Database.DbLogon.BeginTransation(command);
                    try
                    {
                        // The colour row goes first, and the children then copy its SeqNum as it
                        // stands after that save into their ColorSeqNum.
                        responseList.AddResults(this._ec832Color.Save(skipValidation));

                        // Each group of children runs only if nothing has failed so far, but
                        // within a group every item is saved even after one fails. The groups are
                        // nested: pictures are reached only when Costs is non-null, and bundles
                        // only when URLs is non-null as well.
                        if (!responseList.IsError && this._ec832ColorCosts != null)
                        {
                            foreach (EC_832ColorCost colorCost in this._ec832ColorCosts)
                            {
                                colorCost.ColorSeqNum = this._ec832Color.SeqNum;
                                responseList.AddResults(colorCost.Save(skipValidation));;
                            }

                            if (!responseList.IsError && this._ec832Picts != null)
                            {
                                foreach (EC_832Pict pictureColor in this._ec832Picts)
                                {
                                    pictureColor.ColorSeqNum = this._ec832Color.SeqNum;
                                    responseList.AddResults(pictureColor.Save(skipValidation));
                                }

                                if (!responseList.IsError && this._ec832ProdAssocColors != null)
                                {
                                    foreach (EC_832ProdAssocColor prodAssocColor in this._ec832ProdAssocColors)
                                    {
                                        prodAssocColor.ColorSeqNum = this._ec832Color.SeqNum;
                                        responseList.AddResults(prodAssocColor.Save(skipValidation));
                                    }
                                }

                            }
                        }

                        // An error recorded from the row or from any child rolls back everything
                        // written in this call.
                        if (!responseList.IsError)
                        {
                            Database.DbLogon.Commit(command);
                        }
                        else
                        {
                            Database.DbLogon.RollBack(command);
                        }
                    }
                    catch (Exception err)
                    {
                        // The exception is logged, recorded as a "Save" result, and the
                        // transaction is rolled back. It is not rethrown, so callers learn of it
                        // only from the returned list.
                        LOG.Error(err, "Save EC832 Color");
                        responseList.AddResult("Save", err);
                        Database.DbLogon.RollBack(command);
                    }

                } // using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
            }

            return responseList;
        }

        /// <summary>
        /// Deletes in the reverse of Save's order, removing bundles, pictures and costs before the
        /// colour row they reference. Unlike in Save, the groups are not nested on null: a null
        /// list is skipped and the next group still runs if no error has been recorded. PreSave is
        /// not called, and ExistsInDatabase is not checked here.
        /// </summary>
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            if (!responseList.IsError)
            {
                using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    Database.DbLogon.BeginTransation(command);
                    try
                    {
                        if (this._ec832ProdAssocColors != null)
                        {
                            foreach (EC_832ProdAssocColor prodAssocColor in this._ec832ProdAssocColors)
                            {
                                // Every bundle is deleted even if an earlier one fails; errors are
                                // checked only between groups.
                                responseList.AddResults(prodAssocColor.Delete(skipValidation));
                            }
                        }

                        if (!responseList.IsError)
                        {
                            if (this._ec832Picts != null)
                            {
                                foreach (EC_832Pict pictureColor in this._ec832Picts)
                                {
                                    responseList.AddResults(pictureColor.Delete(skipValidation));
                                }
                            }

                            if (!responseList.IsError)
                            {

                                if (this._ec832ColorCosts != null)
                                {
                                    foreach (EC_832ColorCost colorCost in this._ec832ColorCosts)
                                    {
                                        responseList.AddResults(colorCost.Delete(skipValidation));
                                    }
                                }

                                if (!responseList.IsError)
                                {

                                    // The colour row is deleted last, and only after every child
                                    // delete succeeded.
                                    responseList.AddResults(this._ec832Color.Delete(skipValidation));
                                }

                            } // if (!responseList.IsError)
                        } // if (!responseList.IsError)

                        // Commit happens only if every delete, including the colour row,
                        // succeeded; any error rolls the whole delete back.
                        if (!responseList.IsError)
                        {
                            Database.DbLogon.Commit(command);
                        }
                        else
                        {
                            Database.DbLogon.RollBack(command);
                        }
                    }
                    catch (Exception err)
                    {
                        // As in Save, the exception is logged and returned as a "Delete" result
                        // rather than thrown, and the transaction is rolled back.
                        LOG.Error(err, "Delete EC832Color");
                        responseList.AddResult("Delete", err);
                        Database.DbLogon.RollBack(command);
                    }
                } // using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
            }

            return responseList;
        }

        /// <summary>
        /// Reads the colour row again and reloads its costs, pictures and bundles, dropping unsaved
        /// changes; a colour not yet saved has nothing to read.
        /// </summary>
        public override bool Refresh()
        {
            // The && short-circuits, so an unsaved colour returns false without calling the row's
            // Refresh, and its child lists are left untouched.
            bool refreshed = this.ExistsInDatabase && this._ec832Color.Refresh();
            if (refreshed)
            {
                // Each field is reassigned from a new query, replacing the lists that Save and
                // Delete walk, so children that were added to the old lists but never saved drop
                // out of the model.
                this._ec832ColorCosts = EC_832ColorCost.GetWith832ColorSeqNum(this._ec832Color.SeqNum);
                this._ec832Picts = EC_832Pict.GetWith832ColorSeqNum(this._ec832Color.SeqNum);
                this._ec832ProdAssocColors = EC_832ProdAssocColor.GetWith832ColorSeqNum(this._ec832Color.SeqNum);
            }
            return refreshed;
        }

        /// <summary>
        /// Reads the product's SeqNum through its EC_832Product row; a null product throws before
        /// any query runs.
        /// </summary>
        public static List<EC832Color> GetEC832Colors(EC832Product inEC832Product)
        {
            return GetEC832Colors(inEC832Product.EC_832Product.SeqNum);
        }

        /// <summary>
        /// Issues one query for the product's colour rows and then three per colour, so a product
        /// with 4 colours costs 13 reads. Colours are built with the four-argument constructor, so
        /// row values are kept as read and no defaults are applied. The result keeps the order in
        /// which the colour query returned the rows.
        /// </summary>
        public static List<EC832Color> GetEC832Colors(int ec832ProductSeqNum)
        {
            List<EC832Color> ec832Colors = new List<EC832Color>();

            List<Zenlavo.Model.Common.EC_832Color> listColor = Common.EC_832Color.GetWith832ProductSeqNum(ec832ProductSeqNum);

            foreach (Zenlavo.Model.Common.EC_832Color color in listColor)
            {
                List<EC_832ColorCost> colorCost = EC_832ColorCost.GetWith832ColorSeqNum(color.SeqNum);
                List<EC_832Pict> picts = EC_832Pict.GetWith832ColorSeqNum(color.SeqNum);
                List<EC_832ProdAssocColor> prodAssocColors = EC_832ProdAssocColor.GetWith832ColorSeqNum(color.SeqNum);

                ec832Colors.Add(new EC832Color(color, colorCost, picts, prodAssocColors));
            }

            return ec832Colors;
        }



    }
}
