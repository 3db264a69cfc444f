/*
 * Filters product sets by description text and by the price list entry linked through
 * ProductGroupXRef. The constructor calls Reset, which sets both criteria to null. The nested JSON
 * model carries the two criteria through Newtonsoft.Json. Its GetModel turns nulls into an empty
 * name and a zero sequence number, which ApplyFilters treats differently from null.
 */
using Zenlavo.Model.Find;
using Newtonsoft.Json;

namespace Zenlavo.Model.Find.Product
{
    public class ProductSetsFind : AbstractFindFilter
    {
        public ProductSetsFind() : base(null, null, "SETF", null)
        {
            this.Reset();
        }

        protected override string RefreshListColumn
        {
            get
            {
                return "[ProductGroupDescriptions].[Seqnum]";
            }
        }

        public string DisplayName { get; set; }
        public int? PriceListSeqnum { get; set; }

        public override void Reset()
        {
            DisplayName = null;
            PriceListSeqnum = null;
        }

        protected override void ApplyFilters()
        {
            // This uses IsNullOrEmpty, not IsNullOrWhiteSpace, so a name made only of spaces still
            // adds a LIKE clause.
            if (!string.IsNullOrEmpty(DisplayName))
            {
                AddLikeClause("[ProductGroupDescriptions].[Description]", DisplayName, false, false, true);
            }
            // A null PriceListSeqnum also enters this branch, because null != 0 is true for int?,
            // so only an exact 0 reaches the else branch.
            if (PriceListSeqnum != 0)
            {
                AddEqualsClause("[ProductGroupXRef].[PricelistSeqnum]", PriceListSeqnum, false);
            }
            else if (PriceListSeqnum == 0 && string.IsNullOrEmpty(DisplayName))
            {
                // Reached only with PriceListSeqnum 0 and no name, and it then keeps every row
                // except ProductGroupXRef Seqnum 0. With 0 and a name, no sequence-number
                // condition is added.
                System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>() { 0 };
                AddNotInClause("[ProductGroupXRef].[Seqnum]", list, false);
            }
        }

        [JsonObject]
        public class ProductSetsFindJsonModel
        {
            [JsonConstructor]
            private ProductSetsFindJsonModel()
            {
                DisplayName = null;
                PriceListSeqnum = null;
            }

            [JsonProperty]
            public string DisplayName { get; set; }
            [JsonProperty]
            public int? PriceListSeqnum { get; set; }

            public ProductSetsFindJsonModel(ProductSetsFind filter) : this()
            {
                if (filter != null)
                {
                    DisplayName = filter.DisplayName;
                    PriceListSeqnum = filter.PriceListSeqnum;
                }
            }

            /// <summary>
            /// For example, JSON with both properties null yields DisplayName "" and
            /// PriceListSeqnum 0. That takes the NOT IN (0) branch of ApplyFilters rather than the
            /// equality branch a fresh filter would take.
            /// </summary>
            public ProductSetsFind GetModel()
            {
                ProductSetsFind productSetsFind = new ProductSetsFind();
                if (DisplayName != null)
                {
                    productSetsFind.DisplayName = DisplayName;
                }
                else
                {
                    productSetsFind.DisplayName = "";
                }
                if (PriceListSeqnum != null)
                {
                    productSetsFind.PriceListSeqnum = PriceListSeqnum;
                }
                else
                {
                    productSetsFind.PriceListSeqnum = 0;
                }

                return productSetsFind;
            }
        }
    }
}
