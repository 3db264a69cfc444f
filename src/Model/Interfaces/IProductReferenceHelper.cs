/*
 * Converts a list of order lines or bid lines into a new list typed as IProductReference, so
 * either kind of line can be passed where a list of that interface is expected. Each overload
 * copies the elements in their original order into a fresh list. The input list is only read and
 * never changed.
 */
using System.Collections.Generic;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using Zenlavo.Database;

namespace Zenlavo.Model.Interfaces
{
    public static class IProductReferenceHelper
    {
        #region "Methods - Static"

        /// <summary>
        /// An empty input gives an empty list, and a null input throws when the foreach starts
        /// enumerating it.
        /// </summary>
        public static List<IProductReference> GetProductReferences(List<OrderLine> inLines)
        {
            List<IProductReference> references = new List<IProductReference>();

            foreach (OrderLine orderLine in inLines)
            {
                references.Add(orderLine);
            }

            return references;
        }

        public static List<IProductReference> GetProductReferences(List<BidProLine> inLines)
        {
            List<IProductReference> references = new List<IProductReference>();

            foreach (BidProLine bidProLine in inLines)
            {
                references.Add(bidProLine);
            }

            return references;
        }

        #endregion
    }
}
