/*
 * Converts a product log action between its stored description text and ProdLogActFlag. Writing
 * uses one fixed text per flag, several of them abbreviated. Reading accepts those texts and also
 * a longer or shorter alias for two of the flags. Unknown input gives "" when writing and Unknown
 * when reading.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class ProdLogActHelper
    {
        /// <summary>
        /// This is an extension method on the flag. Unknown and any unlisted value return "". That
        /// "" matches no case in GetProdLogAct(string), so it reads back as Unknown.
        /// </summary>
        public static string GetProdLogAct(this ProdLogActFlag prodLogAct)
        {
            string result = "";

            switch (prodLogAct)
            {
                case ProdLogActFlag.QuickPricingRoll:
                    result = "Quick Pricing R";
                    break;
                case ProdLogActFlag.QuickPricingItem:
                    result = "Quick Pricing I";
                    break;
                case ProdLogActFlag.QuickPricingService:
                    result = "Quick Pricing S";
                    break;
                case ProdLogActFlag.FirstTimeStoreSpecSetup:
                    result = "First Time Store Spec Setup";
                    break;
                case ProdLogActFlag.PriceRangeEdit:
                    result = "Price Range Edit";
                    break;
                case ProdLogActFlag.DeleteProductsRoutine:
                    result = "Delete Products Routine";
                    break;
                case ProdLogActFlag.DeleteColorsRoutine:
                    result = "Delete Colors Routine";
                    break;
                case ProdLogActFlag.GeneralRangeEdit:
                    result = "Gen Range Edit";
                    break;
                case ProdLogActFlag.CopyTaggedProductsToStore:
                    result = "Copy Tagged Products To Store";
                    break;
                // This text is written with lowercase words and the digit 0, and reading must
                // match that spelling exactly.
                case ProdLogActFlag.ConvertedStoreZeroProdToStore:
                    result = "Converted store 0 products to store";
                    break;
                case ProdLogActFlag.ProductCostMaintenance:
                    result = "Prod Cost Maintenance";
                    break;
            }

            return result;
        }

        public static ProdLogActFlag GetProdLogAct(string prodLogAct)
        {
            ProdLogActFlag result = ProdLogActFlag.Unknown;

            // Matching is exact and case-sensitive, so "quick pricing r" or text with extra spaces
            // gives Unknown.
            switch (prodLogAct)
            {
                case "Quick Pricing R":
                    result = ProdLogActFlag.QuickPricingRoll;
                    break;
                case "Quick Pricing I":
                    result = ProdLogActFlag.QuickPricingItem;
                    break;
                case "Quick Pricing S":
                    result = ProdLogActFlag.QuickPricingService;
                    break;
                case "First Time Store Spec Setup":
                    result = ProdLogActFlag.FirstTimeStoreSpecSetup;
                    break;
                case "Price Range Edit":
                    result = ProdLogActFlag.PriceRangeEdit;
                    break;
                case "Delete Products Routine":
                    result = ProdLogActFlag.DeleteProductsRoutine;
                    break;
                case "Delete Colors Routine":
                    result = ProdLogActFlag.DeleteColorsRoutine;
                    break;
                case "Gen Range Edit":
                    result = ProdLogActFlag.GeneralRangeEdit;
                    break;
                // "Copy Tagged Products" is accepted as an alias. Any value read with it is
                // written back as "Copy Tagged Products To Store".
                case "Copy Tagged Products":
                case "Copy Tagged Products To Store":
                    result = ProdLogActFlag.CopyTaggedProductsToStore;
                    break;
                case "Converted store 0 products to store":
                    result = ProdLogActFlag.ConvertedStoreZeroProdToStore;
                    break;
                // "Product Cost Maintenance" is accepted as well as the written form "Prod Cost
                // Maintenance". After one read and write, the text becomes the short form.
                case "Product Cost Maintenance":
                case "Prod Cost Maintenance":
                    result = ProdLogActFlag.ProductCostMaintenance;
                    break;
            }

            return result;
        }
    }
}
