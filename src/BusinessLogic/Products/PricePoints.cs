/*
 * Builds the list of selling prices for one product, pairing each of the product's price fields
 * with a caption. GetProductPrices loads the product and the caption set for a store. It then
 * passes each price, caption, price type and product code to the four-argument constructor, which
 * supplies a fallback caption when the given one is blank. The result is an ordered list, so
 * callers find a price by its position or by PriceType.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Products
{
    public class PricePoints
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PricePoints).FullName);

        /// <summary>
        /// Empty price point: zero price, empty caption and PriceType.None, with ProductCode left
        /// null.
        /// </summary>
        public PricePoints()
        {
            Price = 0;
            PricePrompt = "";
            PriceType = PriceType.None;
        }

        /// <summary>
        /// A null, empty or whitespace prompt is replaced by the text PriceTypeHelper.GetPriceType
        /// returns for the type, so a point built here carries a caption even when the store
        /// defines none.
        /// </summary>
        public PricePoints(double price, string prompt, PriceType type, string productCode)
        {
            ProductCode = productCode;
            Price = price;
            PriceType = type;
            if (String.IsNullOrWhiteSpace(prompt))
                PricePrompt = PriceTypeHelper.GetPriceType(type);
            else
                PricePrompt = prompt;
        }

        public PriceType PriceType { get; set; }
        public double Price { get; set; }
        public String PricePrompt { get; set; }
        public String ProductCode { get; set; }

        /// <summary>
        /// Returns an empty list when Product.Get finds nothing for the seq num. Otherwise it
        /// returns exactly thirteen entries: Price1 through Price12 in that order, then MSRP under
        /// PriceType.SRP. StoreCode chooses which caption set PriceLabels.GetPricePoints returns.
        /// </summary>
        public static List<PricePoints> GetProductPrices(int PriceListSeqNum, int StoreCode = 0)
        {
            List<PricePoints> lstPricePoints = new List<PricePoints>();

            Product aProduct = Product.Get(PriceListSeqNum);
            if (aProduct != null)
            {

                PriceLabels aPriceLabels = PriceLabels.GetPricePoints(StoreCode);
                // With no caption set for the store, a blank PriceLabels is used with only the SRP
                // caption filled in. Each of the twelve numbered captions that is then null or
                // blank falls back to its price-type text in the constructor.
                if (aPriceLabels == null)
                {
                    aPriceLabels = new PriceLabels();
                    aPriceLabels.PriceLabelSRP = "SRP";
                }

                lstPricePoints.Add(new PricePoints(aProduct.Price1, aPriceLabels.PriceLabel1, PriceType.Price1, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price2, aPriceLabels.PriceLabel2, PriceType.Price2, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price3, aPriceLabels.PriceLabel3, PriceType.Price3, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price4, aPriceLabels.PriceLabel4, PriceType.Price4, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price5, aPriceLabels.PriceLabel5, PriceType.Price5, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price6, aPriceLabels.PriceLabel6, PriceType.Price6, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price7, aPriceLabels.PriceLabel7, PriceType.Price7, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price8, aPriceLabels.PriceLabel8, PriceType.Price8, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price9, aPriceLabels.PriceLabel9, PriceType.Price9, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price10, aPriceLabels.PriceLabel10, PriceType.Price10, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price11, aPriceLabels.PriceLabel11, PriceType.Price11, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.Price12, aPriceLabels.PriceLabel12, PriceType.Price12, aProduct.Pr_Code));
                lstPricePoints.Add(new PricePoints(aProduct.MSRP, aPriceLabels.PriceLabelSRP, PriceType.SRP, aProduct.Pr_Code));
            }

            return lstPricePoints;
        }



    }
}
