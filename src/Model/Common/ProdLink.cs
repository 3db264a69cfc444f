/*
 * Adds two static lookups to ProdLink. HasCrossover runs three scalar queries in sequence on one
 * command, each feeding the next: a price list SeqNum, then a ColorSeqNum, then a LinkID. Query
 * loads full rows that match a style and color, plus every row sharing a LinkID with those
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
    public partial class ProdLink
    {
        /// <summary>
        /// There is no try/catch here, so database errors propagate to the caller.
        /// </summary>
        public static bool HasCrossover(string productCode, string supplier, string privateStyle, string privateColorNumber, string itemNumber)
        {
            bool ret = false;

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // get the pricelist seqnum
                if (ProdCode.IsRollGoods(productCode))
                {
                    // Roll goods are matched on product code, supplier and private style. Other
                    // goods are matched on item number and supplier.
                    command.CommandText = "SELECT [SeqNum] FROM [dbo].[Pricelist] WITH(NOLOCK) WHERE [Pr_Code]=@P1 AND [Supplier]=@P2 AND [Private_Style]=@P3";
                    command.AddWithValue("@P1", productCode);
                    command.AddWithValue("@P2", supplier);
                    command.AddWithValue("@P3", privateStyle);
                }
                else
                {
                    command.CommandText = "SELECT [SeqNum] FROM [dbo].[Pricelist] WITH(NOLOCK) WHERE [PrivStyleNum]=@P1 AND [Supplier]=@P2";
                    command.AddWithValue("@P1", itemNumber);
                    command.AddWithValue("@P2", supplier);
                }

                Int32 priceListSeqNum = command.ExecuteScalar<Int32>(0);
                // Each query reuses the @P1/@P2 names, so the parameters must be cleared first;
                // adding a name that already exists on the command would fail.
                command.Parameters.Clear();
                
                // get the colorseqnum
                command.CommandText = "SELECT [ColorSeqNum] FROM [dbo].[ColorDesc] WITH(NOLOCK) WHERE [SeqNum]=@P1 AND [PrivateColor]=@P2";
                command.AddWithValue("@P1", priceListSeqNum);
                command.AddWithValue("@P2", privateColorNumber);

                Int32 colorSeqNum = command.ExecuteScalar<Int32>(0);
                command.Parameters.Clear();

                // search for all LinkIDs that used this colorseqnum
                command.CommandText = "SELECT [LinkID] FROM [dbo].[ProdLink] WITH(NOLOCK) WHERE [ColorSeqNum]=@P1";
                command.AddWithValue("@P1", colorSeqNum);
                // ExecuteScalar reads only the first row's LinkID, and the result is true when
                // that value is positive.
                ret = command.ExecuteScalar<Int32>(0) > 0;
            }

            return ret;
        }

        public static List<ProdLink> Query(string style, string color)
        {
            List<ProdLink> groups = new List<ProdLink>();

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // AND binds tighter than OR, so this reads as (style and color match) OR
                    // (LinkID is among the matching rows' LinkIDs), which pulls in every linked
                    // row.
                    command.CommandText = BASE_QUERY + " WHERE [PrivateStyle]=@Style AND [PrivateColor]=@Color OR [LinkID] IN (SELECT[LinkId] FROM [dbo].[ProdLink] WITH(NOLOCK) WHERE [PrivateStyle]=@Style AND [PrivateColor]=@color)";
                    command.AddWithValue("@Style", style);
                    command.AddWithValue("@color", color);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            groups.Add(new ProdLink(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception is swallowed without logging and yields an empty list.
                groups = new List<ProdLink>();
            }

            return groups;
        }
    }
}
