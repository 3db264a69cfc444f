/*
 * Holds search criteria for EC_832Product rows and their EC_832Color SKU. ApplyFilters turns them
 * into clauses through the inherited helpers, and Reset, which the constructor calls, clears them.
 */
using System.Collections.Generic;
using System.Linq;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using M = Zenlavo.Model;
using System.Data.SqlClient;

namespace Zenlavo.Model.Find
{
    public class EC832Find : AbstractFindFilter
    {
        /// <summary>
        /// Passes null for the first, second and fourth base arguments, and RefreshListColumn below
        /// returns null as well.
        /// </summary>
        public EC832Find() : base(null, null, "EC832F", null)
        {
            Reset();
        }

        protected override string RefreshListColumn { get { return null; } }

        public List<string> ProductCodes { get; set; }
        public string Manufacturer { get; set; }
        public string Supplier { get; set; }
        public string Collection { get; set; }
        public string Style { get; set;}
        public string StyleNum { get; set; }
        public string AccountNum { get; set; }
        public string MaterialClassification { get; set; }
        public bool? BlankProdCode { get; set; }
        public string SKU { get; set; }

        public override void Reset()
        {
            ProductCodes = null;
            Manufacturer = null;
            Supplier = null;
            Collection = null;
            Style = null;
            StyleNum = null;
            AccountNum = null;
            MaterialClassification = null;
            // BlankProdCode resets to false rather than null. ApplyFilters acts only on true, so
            // false and null behave the same there.
            BlankProdCode = false;
            SKU = null;
        }

        protected override void ApplyFilters()
        {
            // Adds a single space entry to the ProductCodes list object itself. The caller's list
            // therefore grows, and the blank code is passed on together with the chosen codes.
            if (BlankProdCode == true)
            {
                ProductCodes.Add(" ");
            }
            ApplyFilteredProductCodes("[EC_832Product].[PrCode]", ProductCodes, InventoryTypeForFind.All, false);
            AddLikeClause("[EC_832Product].[Manufacturer]", Manufacturer);
            AddLikeClause("[EC_832Product].[SellingCompany]", Supplier);
            AddLikeClause("[EC_832Product].[Pid_Collection]", Collection);
            AddLikeClause("[EC_832Product].[Pid_StyleName]", Style);
            AddLikeClause("[EC_832Product].[StyleNum]", StyleNum);
            AddLikeClause("[EC_832Product].[AccountNum]", AccountNum);
            AddLikeClause("[EC_832Product].[Pid_MaterClass]", MaterialClassification);
            // SKU is the only criterion matched by equality and the only one on the EC_832Color
            // table.
            AddEqualsClause("[EC_832Color].[SKU]", SKU);
        }
    }
}
