/*
 * Lists product sets by joining group descriptions to their price list cross-reference rows. A
 * ProductSetsFind extends the query text before it runs. Because of the inner join, a set linked
 * to several price lists comes back once per link, and a set with no link does not appear.
 */
using Zenlavo.Database;
using Zenlavo.Model.Find.Product;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{

    public class ProductSetsDataRow
    {
        /// <summary>
        /// NoLock reads can see uncommitted rows. The text ends with no WHERE or ORDER BY;
        /// BuildFilter runs after it is set.
        /// </summary>
        static private string BASE_QUERY =
            "SELECT [ProductGroupDescriptions].[Seqnum], [ProductGroupXREF].[PricelistSeqnum], [ProductGroupDescriptions].[Description] " +
            "FROM dbo.[ProductGroupDescriptions] WITH (NoLock) " +
            "JOIN dbo.[ProductGroupXREF] ON [ProductGroupXREF].[GroupSeqnum] = [ProductGroupDescriptions].[Seqnum]";

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ProductSetsDataRow).FullName);

        public int SetSeqNum { get; set; }
        public int PriceListSeqnum { get; set; }
        public string DisplayName { get; set; }


        /// <summary>
        /// Private, so rows are only made by List; indexes follow the BASE_QUERY column order.
        /// </summary>
        private ProductSetsDataRow(SqlDataReader rs)
        {
            this.SetSeqNum = rs.GetInt32(0);
            this.PriceListSeqnum = rs.GetInt32(1);
            this.DisplayName = rs.GetString(2);
        }

        /// <summary>
        /// List the product sets from the database with the filters applied.
        /// </summary>
        /// <param name="inProductSetsFind"></param>
        /// <returns>A list of product sets</returns>
        static public List<ProductSetsDataRow> List(ProductSetsFind inProductSetsFind)
        {
            List<ProductSetsDataRow> outFolders = new List<ProductSetsDataRow>();
            try
            {
                using (SqlCommand mySqlCommand = DbLogon.SqlCommand)
                {
                    // The find object has to hold the command before BuildFilter runs, since it
                    // works on inProductSetsFind.SqlCommand. That is the same object the using
                    // block disposes.
                    inProductSetsFind.SqlCommand = mySqlCommand;

                    inProductSetsFind.SqlCommand.CommandText = BASE_QUERY;
                    // BuildFilter runs after the base text is set so that it has a query to
                    // extend.
                    inProductSetsFind.BuildFilter(false);

                    using (SqlDataReader rs = inProductSetsFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            outFolders.Add(new ProductSetsDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }

            // An empty list when nothing matches the filter.
            return outFolders;
        }
    }
}
