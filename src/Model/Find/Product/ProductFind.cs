/*
 * Builds the filter part of a product search by appending SQL fragments and parameters to the
 * SqlCommand inherited from AbstractFindFilter. Callers set the criteria properties, and Reset
 * puts every criterion back to its default. ApplyFilters, overriding the base filter step, turns
 * each set criterion into an "AND ..." fragment and marks FilterActive when it writes SQL of its
 * own. Refresh mode is the exception: it replaces all other criteria with a lookup of specific
 * products and colors. SizeRange holds optional width and length bounds, and SizeRangeJsonModel
 * carries them through Newtonsoft.Json and rebuilds a SizeRange with GetModel.
 */
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Database;

namespace Zenlavo.Model.Find.Product
{
    /// <summary>
    /// Product criteria object; each property is read only by ApplyFilters, so a new criterion
    /// needs both a property, a default in Reset and a clause in ApplyFilters.
    /// </summary>
    public class ProductFind
        : AbstractFindFilter
    {
        /// <summary>
        /// Calls Reset so range and optional-value properties start as empty objects rather than
        /// null, which ApplyFilters passes straight to AddRangeClause without null checks.
        /// </summary>
        public ProductFind()
            : base("rf_fv_Products", "[PriceList].[SeqNum]", "PF")
        {
            this.Reset();
        }

        /// <summary>
        /// Defaults: lists become null, text criteria empty, ranges and optional values new empty
        /// objects, flags false and Warranty 0. A reset filter is not fully open, because Active is
        /// set to Active rather than Both.
        /// </summary>
        public override void Reset()
        {
            this.ProductType = InventoryTypeForFind.All;
            this.ProductCodes = null;
            this.Stores = null;

            this.PrivateSupplier = string.Empty;
            this.PrivateStyleName = string.Empty;
            this.PrivateStyleNumber = string.Empty;
            this.PrivateCollection = string.Empty;

            this.PrivateSuppliers = null;
            this.PrivateStyleNames = null;
            this.PrivateStyleNumbers = null;
            this.PrivateCollections = null;

            this.PrivateDescription = string.Empty;
            this.PrivateDescriptionNumber = string.Empty;
            this.Manufacturer = string.Empty;

            this.Manufacturers = null;
            this.Supplier = string.Empty;
            this.SupplierStyleName = string.Empty;
            this.SupplierStyleNumber = string.Empty;
            this.SupplierCollection = string.Empty;

            this.Suppliers = null;
            this.SupplierStyleNames = null;
            this.SupplierStyleNumbers = null;
            this.SupplierCollections = null;

            this.SupplierDescription = string.Empty;
            this.SupplierDescriptionNumber = string.Empty;

            this.FreeTexts = null;
            this.FOBPoint = null;
            this.FOBPoints = null;
            this.Warranty = 0;
            this.FiberTypes = null;

            this.Units = null;
            this.ToxicityNumber = string.Empty;
            this.ECAccountNumbers = null;
            this.SKU = string.Empty;
            this.ManufacturerSKU = string.Empty;
            this.ProductSets = null;

            this.PileWeight = new ValueRange<double?>();
            this.InputDate = new ValueRange<Date>();
            this.TransactionDate = new ValueRange<Date>();
            this.InactiveDate = new ValueRange<Date>();
            this.Active = ActiveInactive.Active;
            this.EntryTypes = null;
            this.HasRecoveryFee = false;
            this.Size = new SizeRange();
            this.Price = new PriceRange();
            this.Cost = new CostRange();
            this.Sampled = new OptionalFindValue<string>();
            this.Displayed = new OptionalFindValue<string>();
            this.MeasureProductsOnly = false;
            this.OnlyDeletableProducts = false;
            this.ProductFindType = Zenlavo.Model.Flags.ProductFindType.Standard;
            this.ProductRefreshList = null;
            this.IncludeColors = false;
            this.IsTagged = false;
        }

        /// <summary>
        /// Column the base class uses for refresh-list lookups; it is the same price-list sequence
        /// column that refresh mode in ApplyFilters matches whole products on.
        /// </summary>
        protected override string RefreshListColumn
        {
            get { return "[Pricelist].[SeqNum]"; }
        }

        /// <summary>
        /// Roll, Item, Service and Material become ProdType clauses in ApplyFilters; All adds none.
        /// </summary>
        public InventoryTypeForFind ProductType { get; set; }
        public List<string> ProductCodes { get; set; }
        public List<int> Stores { get; set; }

        /// <summary>
        /// Single-value criteria in this group go through AddLikeClause; the plural lists below go
        /// through AddInClause on the same columns, and if both are set both conditions apply.
        /// </summary>
        public string PrivateSupplier { get; set; }
        public string PrivateStyleName { get; set; }
        public string PrivateStyleNumber { get; set; }
        public string PrivateCollection { get; set; }

        public List<string> PrivateSuppliers { get; set; }
        public List<string> PrivateStyleNames { get; set; }
        public List<string> PrivateStyleNumbers { get; set; }
        public List<string> PrivateCollections { get; set; }

        public string PrivateDescription { get; set; }
        public string PrivateDescriptionNumber { get; set; }
        public string Manufacturer { get; set; }

        public List<string> Manufacturers { get; set; }
        public string Supplier { get; set; }
        public string SupplierStyleName { get; set; }
        public string SupplierStyleNumber { get; set; }
        public string SupplierCollection { get; set; }

        public List<string> Suppliers { get; set; }
        public List<string> SupplierStyleNames { get; set; }
        public List<string> SupplierStyleNumbers { get; set; }
        public List<string> SupplierCollections { get; set; }

        public string SupplierDescription { get; set; }
        public string SupplierDescriptionNumber { get; set; }

        public List<string> FreeTexts { get; set; }
        public string FOBPoint { get; set; }
        public List<string> FOBPoints { get; set; }
        /// <summary>
        /// Zero means no warranty filter, so a search for warranty value 0 itself cannot be
        /// expressed.
        /// </summary>
        public int Warranty { get; set; }
        public List<int> FiberTypes { get; set; }

        public List<string> Units { get; set; }
        public string ToxicityNumber { get; set; }
        public List<string> ECAccountNumbers { get; set; }
        public string SKU { get; set; }
        public string ManufacturerSKU { get; set; }
        public List<int> ProductSets { get; set; }

        public ValueRange<double?> PileWeight { get; set; }
        public ValueRange<Date> InputDate { get; set; }
        public ValueRange<Date> TransactionDate { get; set; }
        public ValueRange<Date> InactiveDate { get; set; }
        /// <summary>
        /// Both adds no status clause; Inactive matches ProdAdd status 1.
        /// </summary>
        public ActiveInactive Active { get; set; }
        /// <summary>
        /// Listing all six entry-type flags is treated the same as no entry-type filter.
        /// </summary>
        public List<EntryTypeFlag> EntryTypes { get; set; }
        public bool HasRecoveryFee { get; set; }
        public SizeRange Size { get; set; }
        public PriceRange Price { get; set; }
        public CostRange Cost { get; set; }
        public OptionalFindValue<string> Sampled { get; set; }
        public OptionalFindValue<string> Displayed { get; set; }
        public bool MeasureProductsOnly { get; set; }
        public bool OnlyDeletableProducts { get; set; }
        public ProductFindType ProductFindType { get; set; }
        /// <summary>
        /// Used only when ProductFindType is Refresh; each entry names a product, or one of its
        /// colors when ColorSeqNum is nonzero.
        /// </summary>
        public List<ProductSequenceNumber> ProductRefreshList { get; set; }
        public bool IncludeColors { get; set; }

        /// <summary>
        /// When set, limits results to products with PriceTag rows, narrowed to the current user's
        /// tags if the system is configured for workstation-only tag printing.
        /// </summary>
        public bool IsTagged { get; set; }

        /// <summary>
        /// Each block appends to SqlCommand.CommandText in a fixed order and registers fixed
        /// parameter names, so each named parameter is added at most once per command. Blocks that
        /// write raw SQL set FilterActive themselves.
        /// </summary>
        protected override void ApplyFilters()
        {
            // Refresh mode ignores every other criterion because of the return below; a null
            // refresh list falls through to the normal filters.
            if (this.ProductFindType == ProductFindType.Refresh && this.ProductRefreshList != null)
            {
                List<int> productList = new List<int>();
                List<int> colorList = new List<int>();

                foreach (ProductSequenceNumber psn in this.ProductRefreshList)
                {
                    // A zero color sequence number stands for the whole product. Example: entries
                    // (5,0), (5,12), (7,0) give productList [5,7] and colorList [12].
                    if (psn.ColorSeqNum == 0)
                        productList.Add(psn.PriceListSeqNum);
                    else
                        colorList.Add(psn.ColorSeqNum);
                }

                // Records whether the color clause was written so the product clause is joined
                // with OR. The example above yields ColorSeqNum IN (12) OR SeqNum IN (5,7).
                bool previousAdded = false;
                if (colorList.Count > 0)
                {
                    this.AddInClause<int>("[ColorDesc].[ColorSeqNum]", colorList);
                    previousAdded = true;
                    this.FilterActive = true;
                }

                if (productList.Count > 0)
                {
                    // When " OR " has already been appended, the helper is told not to prepend its
                    // own keyword.
                    bool prependingKeyword = true;
                    if (previousAdded)
                    {
                        this.SqlCommand.CommandText += " OR ";
                        prependingKeyword = false;
                    }

                    SqlHelper.AddSqlInClause(this.SqlCommand, "@PSN", "[Pricelist].[SeqNum]", productList, prependingKeyword, false);
                    this.FilterActive = true;
                }

                return;
            }

            // Material matches both roll and item codes through an IN clause; the other types use
            // a single equality.
            switch (this.ProductType)
            {
                case InventoryTypeForFind.Roll:
                    this.AddEqualsClause("[PriceList].[ProdType]", InventoryTypeHelper.ToInvTypeString(InventoryType.Roll));
                    break;
                case InventoryTypeForFind.Item:
                    this.AddEqualsClause("[PriceList].[ProdType]", InventoryTypeHelper.ToInvTypeString(InventoryType.Item));
                    break;
                case InventoryTypeForFind.Service:
                    this.AddEqualsClause("[PriceList].[ProdType]", InventoryTypeHelper.ToInvTypeString(InventoryType.Service));
                    break;
                case InventoryTypeForFind.Material:
                    this.AddInClause("[PriceList].[ProdType]", new List<string>() {
                        InventoryTypeHelper.ToInvTypeString(InventoryType.Roll),
                        InventoryTypeHelper.ToInvTypeString(InventoryType.Item)
                    }, true, true);
                    break;
                case InventoryTypeForFind.All:
                    break;
            }

            // Product codes are filtered together with the chosen product type.
            this.ApplyFilteredProductCodes("[PriceList].[Pr_Code]", this.ProductCodes, this.ProductType);

            // Private-label text criteria use LIKE matching on price-list and ProdAdd columns.
            this.AddLikeClause("[PriceList].[PrivLabelCo]", this.PrivateSupplier);
            this.AddLikeClause("[PriceList].[Private_Style]", this.PrivateStyleName);
            this.AddLikeClause("[ProdAdd].[PrivStyleNum]", this.PrivateStyleNumber);
            this.AddLikeClause("[ProdAdd].[PrivCollection]", this.PrivateCollection);

            this.AddInClause<string>("[PriceList].[PrivLabelCo]", this.PrivateSuppliers);
            this.AddInClause<string>("[PriceList].[Private_Style]", this.PrivateStyleNames);
            this.AddInClause<string>("[ProdAdd].[PrivStyleNum]", this.PrivateStyleNumbers);
            this.AddInClause<string>("[ProdAdd].[PrivCollection]", this.PrivateCollections);

            // Private color description is matched on ColorDesc, so it applies per color row.
            this.AddLikeClause("[ColorDesc].[PrivateColor]", this.PrivateDescription);

            // Private color numbers live in ColorAdd rows keyed by price-list sequence, so a
            // product matches if any of its ColorAdd rows matches.
            if (!string.IsNullOrEmpty(this.PrivateDescriptionNumber))
            {
                this.SqlCommand.CommandText += @" AND ([Pricelist].[SeqNum] IN (SELECT [PricelistSeqnum] FROM [dbo].[ColorAdd] WITH(NOLOCK) WHERE [PrivColorNum] LIKE @PrivColorNum)) ";
                SqlHelper.AddWithLikeValue(this.SqlCommand, "@PrivColorNum", this.PrivateDescriptionNumber);
                this.FilterActive = true;
            }

            // Supplier-side criteria mirror the private-label ones above, with single LIKE values
            // followed by IN lists on the same columns.
            this.AddLikeClause("[PriceList].[Manufacturer]", this.Manufacturer);
            this.AddLikeClause("[PriceList].[Supplier]", this.Supplier);
            this.AddLikeClause("[PriceList].[Supplier_Style]", this.SupplierStyleName);
            this.AddLikeClause("[PriceList].[StyleNum]", this.SupplierStyleNumber);
            this.AddLikeClause("[ProdAdd].[Collection]", this.SupplierCollection);

            this.AddInClause("[PriceList].[Manufacturer]", this.Manufacturers);
            this.AddInClause("[PriceList].[Supplier]", this.Suppliers);
            this.AddInClause("[PriceList].[Supplier_Style]", this.SupplierStyleNames);
            this.AddInClause("[PriceList].[StyleNum]", this.SupplierStyleNumbers);
            this.AddInClause("[ProdAdd].[Collection]", this.SupplierCollections);

            this.AddLikeClause("[ColorDesc].[ColorDesc]", this.SupplierDescription);

            // Same subquery shape as the private color number, but on the supplier ColorNum
            // column.
            if (!string.IsNullOrEmpty(this.SupplierDescriptionNumber))
            {
                this.SqlCommand.CommandText += @" AND ([Pricelist].[SeqNum] IN (select [PricelistSeqnum] from dbo.[ColorAdd] WITH(NOLOCK) WHERE [ColorNum] LIKE @ColorDescNum)) ";
                SqlHelper.AddWithLikeValue(this.SqlCommand, "@ColorDescNum", this.SupplierDescriptionNumber);
                this.FilterActive = true;
            }

            // Free-text values must match exactly through an IN list.
            this.AddInClause("[PriceList].[FreeText_]", this.FreeTexts);

            this.AddLikeClause("[ProdAdd].[FOBPoint]", this.FOBPoint);
            this.AddInClause("[ProdAdd].[FOBPoint]", this.FOBPoints);

            // Equality clause only for a nonzero warranty.
            if (this.Warranty != 0)
                this.AddEqualsClause("[Pricelist].[Warranty]", this.Warranty, false);

            if (this.FiberTypes != null)
                this.AddInClause("[PriceList].[FiberType]", this.FiberTypes);

            // Units and EC account numbers are list filters; the toxicity number between them is a
            // LIKE match on RollAdd.
            this.AddInClause("[PriceList].[Units]", this.Units);

            this.AddLikeClause("[RollAdd].[ToxicityNum]", this.ToxicityNumber);
            this.AddInClause("[PriceEc].[AcctNum]", this.ECAccountNumbers);

            // SKU rows link to products through ColorDesc.ColorSeqNum; the subquery returns the
            // product sequence of every color whose SKU matches. Only a null or empty value skips
            // this.
            if (!string.IsNullOrEmpty(this.SKU))
            {
                this.SqlCommand.CommandText += @" AND [PriceList].[SeqNum] IN (SELECT [X].[SeqNum] FROM [ColorDesc] [X] WITH (NoLock) JOIN [SKU] [Y] ON [X].[ColorSeqNum]  = [Y].[ColorSeqnum] WHERE [Y].[SKU] Like @SKU) ";
                SqlHelper.AddWithValue(this.SqlCommand, "@SKU", this.SKU);
                this.FilterActive = true;
            }

            // Uses IsNullOrWhiteSpace, so a value of only spaces adds no manufacturer SKU clause.
            if (!string.IsNullOrWhiteSpace(this.ManufacturerSKU))
            {
                this.SqlCommand.CommandText += @" AND [PriceList].[SeqNum] IN (SELECT [X].[SeqNum] FROM [ColorDesc] [X] WITH (NoLock) JOIN [SKU] [Y] ON [X].[ColorSeqNum]  = [Y].[ColorSeqnum] WHERE [Y].[Manf_SKU] Like @ManfSKU) ";
                SqlHelper.AddWithValue(this.SqlCommand, "@ManfSKU", this.ManufacturerSKU);
                this.FilterActive = true;
            }

            // Null or empty set lists add nothing; otherwise products in any listed group match.
            if (this.ProductSets != null && this.ProductSets.Count > 0)
            {
                // Opens the outer and subquery parentheses; the helper writes the IN list without
                // a leading AND because "Where" already precedes it, and the next line closes both
                // parentheses.
                this.SqlCommand.CommandText += @" and (Pricelist.Seqnum in (Select Distinct [PricelistSeqNum] from [dbo].[ProductGroupXRef] with (Nolock) Where ";
                SqlHelper.AddSqlInClause(this.SqlCommand, "@ProductSets", "[ProductGroupXRef].[GroupSeqNum]", this.ProductSets, prependAnd: false);
                this.SqlCommand.CommandText += @"))";
                this.FilterActive = true;
            }

            // Each range adds bounds only for the ends that are set, through AddRangeClause.
            this.AddRangeClause("[RollAdd].[Weight]", this.PileWeight);
            this.AddRangeClause("[ProdAdd].[InputDate]", this.InputDate);
            this.AddRangeClause("[PriceList].[TransDate]", this.TransactionDate);
            this.AddRangeClause("[ProdAdd].[CancelDate]", this.InactiveDate);

            // Both skips the status clause entirely; the remaining branches map to status 0 or 1.
            bool firstEqualClause = true;
            if (this.Active != ActiveInactive.Both)
            {
                if (this.Active == 0)
                {
                    AddEqualsClause("[ProdAdd].[Status]", 0, firstEqualClause);
                }
                else if (this.Active == ActiveInactive.Inactive)
                {
                    AddEqualsClause("[ProdAdd].[Status]", 1, false);
                }
            }

            if (this.EntryTypes != null)
            {
                // Reference set of every entry type; comparing against it detects when the caller
                // selected all of them.
                List<EntryTypeFlag> flags = new List<EntryTypeFlag>();
                flags.Add(EntryTypeFlag.Imported);
                flags.Add(EntryTypeFlag.Manual);
                flags.Add(EntryTypeFlag.ImportedXref);
                flags.Add(EntryTypeFlag.ECommerce);
                flags.Add(EntryTypeFlag.Gateway);
                flags.Add(EntryTypeFlag.ZENLAVOCreated);

                // Example: a list holding five of the six flags stops at the missing one and adds
                // an IN clause of their integer codes; a list holding all six adds nothing.
                bool allEntryTypeFlagsUsed = true;
                foreach (EntryTypeFlag etf in flags)
                {
                    if (!this.EntryTypes.Contains(etf))
                    {
                        allEntryTypeFlagsUsed = false;
                        break;
                    }
                }

                if (!allEntryTypeFlagsUsed)
                {
                    this.AddInClause<int>("[ProdAdd].[EntryType]", EntryTypeHelper.ConvertEntryTypesToInts(this.EntryTypes), true, true);
                }
            }

            // Lower bound 0.01 with the upper bound left unset keeps colors whose recovery fee is
            // at least one cent.
            if (this.HasRecoveryFee)
            {
                ValueRange<double?> range = new ValueRange<double?>();
                range.From = 0.01;
                this.AddRangeClause("[ColorDesc].[RecoveryFee]", range);
            }

            // Size bounds apply only when Use is true; each of the four bounds is added
            // independently.
            if (this.Size != null && this.Size.Use)
            {
                if (this.Size.Width != null)
                {
                    if (this.Size.Width.From.HasValue)
                    {
                        // ItemWidth is cast to DECIMAL(14,3), guarded by ISNUMERIC; with any width
                        // bound set, non-numeric widths are excluded. Example: From 12 keeps
                        // '12.5' and drops 'N/A'.
                        this.SqlCommand.CommandText += @" AND (ISNUMERIC(Pricelist.ItemWidth) = 1) AND (CAST(Pricelist.ItemWidth AS DECIMAL(14,3))>=@ItemWidthStart) ";
                        SqlHelper.AddWithValue(this.SqlCommand, "@ItemWidthStart", this.Size.Width.From.Value);
                        this.FilterActive = true;
                    }
                    if (this.Size.Width.To.HasValue)
                    {
                        this.SqlCommand.CommandText += @" AND (ISNUMERIC(Pricelist.ItemWidth) = 1) AND (CAST(Pricelist.ItemWidth AS DECIMAL(14,3))<=@ItemWidthEnd) ";
                        SqlHelper.AddWithValue(this.SqlCommand, "@ItemWidthEnd", this.Size.Width.To.Value);
                        this.FilterActive = true;
                    }
                }

                // Length bounds follow the same guard-then-cast pattern as width, on ItemLength.
                if (this.Size.Length != null)
                {
                    if (this.Size.Length.From.HasValue)
                    {
                        this.SqlCommand.CommandText += @" AND (ISNUMERIC(Pricelist.ItemLength) = 1) AND (CAST(Pricelist.ItemLength AS DECIMAL(14,3))>=@ItemLengthStart) ";
                        SqlHelper.AddWithValue(this.SqlCommand, "@ItemLengthStart", this.Size.Length.From.Value);
                        this.FilterActive = true;
                    }
                    if (this.Size.Length.To.HasValue)
                    {
                        this.SqlCommand.CommandText += @" AND (ISNUMERIC(Pricelist.ItemLength) = 1) AND (CAST(Pricelist.ItemLength AS DECIMAL(14,3))<=@ItemLengthEnd) ";
                        SqlHelper.AddWithValue(this.SqlCommand, "@ItemLengthEnd", this.Size.Length.To.Value);
                        this.FilterActive = true;
                    }
                }
            }

            // GetPriceLevelNames yields two price-list column names: Range bounds the first,
            // Decreased keeps rows where the first is below the second, Increased where it is
            // above. The names are joined into the SQL as text rather than passed as parameters.
            if (this.Price != null && this.Price.Use)
            {
                Tuple<string, string> priceLevelNames = this.Price.GetPriceLevelNames();
                if (this.Price.FindRangeType == FindRangeType.Range)
                {
                    this.AddRangeClause("[PriceList].[" + priceLevelNames.Item1 + "]", this.Price.Value);
                }
                else if (this.Price.FindRangeType == FindRangeType.Decreased)
                {
                    this.SqlCommand.CommandText += " AND [PriceList].[" + priceLevelNames.Item1 + "] < [PriceList].[" + priceLevelNames.Item2 + "] ";
                    this.FilterActive = true;
                }
                else if (this.Price.FindRangeType == FindRangeType.Increased)
                {
                    this.SqlCommand.CommandText += " AND [PriceList].[" + priceLevelNames.Item1 + "] > [PriceList].[" + priceLevelNames.Item2 + "] ";
                    this.FilterActive = true;
                }
            }

            // Cost compares Roll_Price with OldRollCost: Decreased keeps rows whose current cost
            // is below the old cost, Increased above it.
            if (this.Cost != null && this.Cost.Use)
            {
                if (this.Cost.FindRangeType == FindRangeType.Range)
                {
                    this.AddRangeClause("[PriceList]." + PriceList.CN_Roll_Price, this.Cost.Value);
                }
                else if (this.Cost.FindRangeType == FindRangeType.Decreased)
                {
                    this.SqlCommand.CommandText += " AND [PriceList].[Roll_Price] < [PriceList].[OldRollCost] ";
                    this.FilterActive = true;
                }
                else if (this.Cost.FindRangeType == FindRangeType.Increased)
                {
                    this.SqlCommand.CommandText += " AND [PriceList].[Roll_Price] > [PriceList].[OldRollCost] ";
                    this.FilterActive = true;
                }
            }

            // The sample description is resolved to a sequence number; a product matches on its
            // own SampleType column or through SampleXRef. An unresolved description (0) appends
            // 1=0 so nothing matches rather than the filter being dropped.
            if (this.Sampled != null && this.Sampled.Use)
            {
                int seqnum = SampleType.GetSeqnumFromDesc(this.Sampled.Value);
                if (seqnum != 0)
                {
                    this.SqlCommand.CommandText += " AND ((Pricelist.SampleType = @SampleType) or (Pricelist.SeqNum in (Select PricelistSeqNum FROM SampleXRef with (NoLock) where SampleTypeSeqNum = @SampleType ))) ";
                    SqlHelper.AddWithValue(this.SqlCommand, "@SampleType", seqnum);
                }
                else
                {
                    this.SqlCommand.CommandText += " AND 1=0";
                }

                this.FilterActive = true;
            }

            // Matches products having any color placed in a slot of the named display; an unknown
            // display name again yields 1=0.
            if (this.Displayed != null && this.Displayed.Use)
            {
                int seqnum = RXE_Displays.GetSeqnumFromDisplayName(this.Displayed.Value);
                if (seqnum != 0)
                {
                    this.SqlCommand.CommandText += @" AND [PriceList].[SeqNum] IN (SELECT [SeqNum] FROM [dbo].[ColorDesc] with (NoLock) WHERE [ColorSeqNum] IN (SELECT [X].[ColorSeqnum] FROM [dbo].[RXE_Slot_Color_XRef] [X] with (NoLock) JOIN [dbo].[RXE_Slots] [S] with (NoLock) ON [X].[RXE_SlotSeqNum] = [S].[SeqNum] WHERE [S].[RXE_DisplaySeqNum] = @DisplaySeqNum)) ";
                    SqlHelper.AddWithValue(this.SqlCommand, "@DisplaySeqNum", seqnum);
                }
                else
                {
                    this.SqlCommand.CommandText += " AND 1=0";
                }

                this.FilterActive = true;
            }

            // Keeps only products whose MeasureProduct value is 1, 2 or 3.
            if (this.MeasureProductsOnly)
            {
                this.SqlCommand.CommandText += " AND ([PriceList].[MeasureProduct] in (1, 2, 3)) ";
                this.FilterActive = true;
            }

            // ProductDeleteOk is a scalar function evaluated per candidate row, so the command
            // timeout is raised to 300 seconds for this search.
            if (this.OnlyDeletableProducts)
            {
                this.SqlCommand.CommandTimeout = 300;
                this.SqlCommand.CommandText += " AND [dbo].[ProductDeleteOk]([Pricelist].[Seqnum])=1 ";
            }

            // The two branches test the same setting with opposite results, so exactly one runs. A
            // null user name becomes an empty string, matching only tags stored with an empty user
            // name.
            if (this.IsTagged)
            {
                if (!DbLogon.SystemConfiguration.ProductSettings.WorkstationTagPrintingOnly)
                {
                    this.SqlCommand.CommandText += " and ([Pricelist].[Seqnum] in (Select [PriceTag].[PriceListSeqNum] from [PriceTag] with (nolock)))";
                    this.FilterActive = true;
                }
                else if (DbLogon.SystemConfiguration.ProductSettings.WorkstationTagPrintingOnly)
                {
                    this.SqlCommand.CommandText += @" and ([Pricelist].[Seqnum] in (Select [PriceTag].[PriceListSeqNum] from [PriceTag] with (nolock) Where [PriceTag].[UserName] = @TagUserName))";
                    SqlHelper.AddWithValue(this.SqlCommand, "@TagUserName", DbLogon.Username ?? string.Empty);
                    this.FilterActive = true;
                }
            }

            // Store criteria apply only when store-specific pricing is enabled; otherwise Stores
            // is ignored.
            if (DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing)
                this.ApplyFilteredStores("[PriceList].[Store_Code]", this.Stores, StoreVisibleType.Products);
        }

    }

    /// <summary>
    /// Width and length bounds for the size search; ApplyFilters reads them only when Use is true
    /// and skips null Width or Length.
    /// </summary>
    public class SizeRange
    {
        /// <summary>
        /// Starts unused with empty ranges, so a fresh instance adds no size clauses.
        /// </summary>
        public SizeRange()
        {
            this.Use = false;
            this.Width = new ValueRange<double?>();
            this.Length = new ValueRange<double?>();
        }

        public bool Use { get; set; }
        public ValueRange<double?> Width { get; set; }
        public ValueRange<double?> Length { get; set; }
    }

    /// <summary>
    /// Serialization shape of SizeRange for Newtonsoft.Json, with the same three members marked as
    /// JSON properties.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class SizeRangeJsonModel
    {
        /// <summary>
        /// Parameterless constructor used by the JSON deserializer; gives the same defaults as a
        /// new SizeRange.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public SizeRangeJsonModel()
        {
            this.Use = false;
            this.Width = new ValueRange<double?>();
            this.Length = new ValueRange<double?>();
        }

        /// <summary>
        /// A null sizeRange leaves the defaults set by the parameterless constructor.
        /// </summary>
        public SizeRangeJsonModel(SizeRange sizeRange)
            : this()
        {
            if (sizeRange != null)
            {
                this.Use = sizeRange.Use;
                this.Width = sizeRange.Width;
                this.Length = sizeRange.Length;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public bool Use { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public ValueRange<double?> Width { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public ValueRange<double?> Length { get; set; }

        /// <summary>
        /// Builds a fresh SizeRange from the three JSON-model members, the reverse of the
        /// converting constructor.
        /// </summary>
        public SizeRange GetModel()
        {
            SizeRange sizeRange = new SizeRange();
            sizeRange.Use = this.Use;
            sizeRange.Width = this.Width;
            sizeRange.Length = this.Length;
            return sizeRange;
        }
    }

}
