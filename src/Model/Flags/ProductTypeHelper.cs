/*
 * Classifies a product code by the inventory type that ProdCode.InvType reports for it. Roll maps
 * to Product, Item to Inventory and Service to Service. Any other inventory type, Unknown
 * included, leaves the result at ProductType.Unkown.
 */
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Helper class to manage product or inventory type.
    /// </summary>
    public static class ProductTypeHelper
    {
        public static ProductType GetType(string prCode)
        {
            ProductType productType = ProductType.Unkown;
            switch (ProdCode.InvType(prCode))
            {
                case InventoryType.Roll:
                    productType = ProductType.Product;
                    break;

                case InventoryType.Item:
                    productType = ProductType.Inventory;
                    break;

                case InventoryType.Service:
                    productType = ProductType.Service;
                    break;
            }
            return productType;
        }
    }
}
