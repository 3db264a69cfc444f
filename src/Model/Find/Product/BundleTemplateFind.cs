/*
 * Finds bundle or template master rows whose price list entries match a nested ProductFind, plus
 * optional name and color conditions. The constructor taking a BundleTemplateTypeFlag picks the
 * master table and its price-list column; the parameterless one leaves both, and TableName, null.
 * ApplyFilters first runs its own query: it builds ProductFind's criteria on a new command over
 * PriceList and its joined tables and reads the distinct PriceList SeqNums. It then limits the
 * outer command's price-list column to that list. The product query therefore hits the database
 * each time the filter is applied.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find.Product
{
    public class BundleTemplateFind : AbstractFindFilter
    {
        private string _masterTableName;
        private string _priceListSeqNumString;
        protected override string RefreshListColumn
        {
            get
            {
                return null;
            }
        }

        public BundleTemplateFind() : base("", "", "BTF", null)
        {
            this.Reset();
        }

        /// <summary>
        /// Any flag other than Bundle or Template throws NotImplementedException, so no object is
        /// created for it.
        /// </summary>
        public BundleTemplateFind(BundleTemplateTypeFlag bundleTemplate) : this()
        {
            switch (bundleTemplate)
            {
                case BundleTemplateTypeFlag.Bundle:
                    {
                        _masterTableName = "ProductBundleMaster";
                        _priceListSeqNumString = "[ProductBundleMaster].[PriceListSeqNum]";
                        break;
                    }
                case BundleTemplateTypeFlag.Template:
                    {
                        _masterTableName = "GenericBundleMaster";
                        _priceListSeqNumString = "[GenericBundleMaster].[PricelistSeqNum]";
                        break;
                    }
                default:
                    {
                        throw new System.NotImplementedException("Unable to query for a bundle/product of unknown type");
                    }
            }
        }

        /// <summary>
        /// Replaces ProductFind with a new, empty instance rather than clearing the old one, so a
        /// caller holding the old reference no longer affects the search.
        /// </summary>
        public override void Reset()
        {
            this.ProductFind = new ProductFind();
            BundleName = "";
            ColorSeqNum = 0;
        }

        public ProductFind ProductFind { get; set; }
        public string BundleName { get; set; }
        public int ColorSeqNum { get; set; }

        public string TableName
        {
            get { return _masterTableName; }
        }

        protected override void ApplyFilters()
        {
            System.Collections.Generic.List<int> productSeqNumList = new System.Collections.Generic.List<int>();
            if (this.ProductFind != null)
            {
                // The command is disposed when this block ends, after the reader has been drained
                // into productSeqNumList.
                using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = "Select Distinct PriceList.SeqNum from PriceList with (NoLock) LEFT OUTER JOIN [ProdAdd] WITH(NOLOCK) ON [PriceList].[SeqNum] = [ProdAdd].[PriceListSeqNum] LEFT OUTER JOIN [RollAdd] WITH(NOLOCK) ON [PriceList].[Seqnum] = [RollAdd].[PriceListSeqNum] LEFT OUTER JOIN [PriceEc] WITH(NOLOCK) ON [PriceList].[SeqNum] = [PriceEc].[PriceListSeqnum] LEFT OUTER JOIN [ColorDesc] WITH(NOLOCK) ON [PriceList].[Seqnum] = [ColorDesc].[Seqnum] LEFT OUTER JOIN [ColorAdd] WITH(NOLOCK) ON [ColorDesc].[ColorSeqNum] = [ColorAdd].[ColorSeqNum] LEFT OUTER JOIN [SKU] WITH(NOLOCK) ON [ColorDesc].[ColorSeqNum] = [SKU].[ColorSeqNum] ";
                    // ProductFind is pointed at this command after its select text is set, so
                    // BuildFilter builds the product conditions onto that query.
                    this.ProductFind.SqlCommand = cmd;
                    this.ProductFind.BuildFilter(false);
                    Zenlavo.Utility.SqlHelper.DumpSqlCommand(this.ProductFind.SqlCommand, false);
                    using (System.Data.SqlClient.SqlDataReader reader = this.ProductFind.SqlCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            productSeqNumList.Add(reader.GetInt32(0));
                        }
                    }
                }
            }
            // When ProductFind has no criteria, no SeqNum restriction is added, and bundles are
            // not narrowed by product at all; criteria that match no product match no bundle.
            if (productSeqNumList.Count > 0)
            {
                // Every SeqNum read above goes into one IN clause on the master table's price-list
                // column.
                SqlHelper.AddSqlInClause<int>(SqlCommand, "@PBMSeqNum", _priceListSeqNumString, productSeqNumList, true, false);
            }
            else if (this.ProductFind != null && this.ProductFind.FilterActive)
            {
                SqlCommand.CommandText += " AND 1=0";
            }
            if (!string.IsNullOrWhiteSpace(BundleName))
            {
                AddLikeClause("[" + _masterTableName + "].[BundleName]", BundleName, false, false, true);
            }
            // Zero means no color filter; any other value must match the master table's
            // ColorSeqNum exactly.
            if (ColorSeqNum != 0)
            {
                AddEqualsClause("[" + _masterTableName + "].[ColorSeqNum]", (int?)ColorSeqNum, false);
            }
        }
    }
}
