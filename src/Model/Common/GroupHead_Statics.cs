using Zenlavo.Model.Composite;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// POJO for Zenlavo Model (dbo.GroupHead).
    /// STATIC FIND/QUERY/LIST/OTHER METHODS
	/// </summary>
    public partial class GroupHead
    {
        /// <summary>Queries GroupHead given a regular type.</summary>
        /// <param name="invoiceNumber">number value of single order in the Invoice table</param>
        /// <returns>Custom implemented query</returns>
        public static GroupHead Get(string invoiceNumber)
        {
            // Unlike Get(int), this and the other static lookups below do not catch exceptions, so
            // database errors reach the caller.
            GroupHead ret = null;
            using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // "=" with a subquery raises a SQL error if more than one Header row has this
                // Inv_Num. Only the first matching group is returned.
                cmd.CommandText = BASE_QUERY + @"WHERE [PrimaryInvoice]=(SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@Inv_Num)";
                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Inv_Num", invoiceNumber);
                using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        ret = new GroupHead(rs);
                    }
                }
            }
            return ret;
        }

        /// <summary>Queries GroupHead given a regular type.</summary>
        /// <returns>Custom implemented query</returns>
        public static System.Collections.Generic.List<GroupHead> List()
        {
            System.Collections.Generic.List<GroupHead> ret = new System.Collections.Generic.List<GroupHead>();
            using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY;
                using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        ret.Add(new GroupHead(rs));
                    }
                }
            }
            return ret;
        }

        /// <summary>Is this order number a GroupHead.</summary>
        /// <param name="order">The order object.</param>
        /// <returns>True if an existing GroupHead.</returns>
        public static bool IsGroupHead(Order order)
        {
            bool ret = false;
            if (order != null && order.IsOrder)
            {
                // Only true orders are checked. A null order or one whose IsOrder is false returns
                // false without querying.
                ret = IsGroupHead(order.SeqNum);
            }
            return ret;
        }

        /// <summary>Is this order number a GroupHead.</summary>
        /// <param name="headerSeqnum">The order sequence number.</param>
        /// <returns>True if an existing GroupHead.</returns>
        public static bool IsGroupHead(int headerSeqnum)
        {
            bool ret = false;
            using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = @"SELECT COUNT(*) FROM [dbo].[" + TABLE + @"] WITH(NOLOCK) WHERE [PrimaryInvoice]=@P1";
                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@P1", headerSeqnum);
                if (Zenlavo.Utility.SqlHelper.ExecuteScalar<int>(cmd, 0) != 0)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>Is this order number a GroupHead.</summary>
        /// <param name="invoiceNumber">The order number.</param>
        /// <returns>True if an existing GroupHead.</returns>
        public static bool IsGroupHead(string invoiceNumber)
        {
            bool ret = false;
            using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // The Header subquery has no Inv_Type filter, unlike GetForOrder(string), and
                // errors if Inv_Num matches more than one Header row.
                cmd.CommandText = @"SELECT COUNT(*) FROM [dbo].[" + TABLE + @"] WITH(NOLOCK) WHERE [PrimaryInvoice]=(SELECT [SeqNum] FROM [dbo].[Header] WHERE [Inv_Num]=@P1)";
                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@P1", invoiceNumber);
                if (Zenlavo.Utility.SqlHelper.ExecuteScalar<int>(cmd, 0) != 0)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>True if a GroupHead exists with given Description.</summary>
        /// <param name="description">GroupHead description to check for existence.</param>
        /// <returns>True if exists.</returns>
        public static bool GroupDescriptionExists(string description)
        {
            bool ret = false;
            using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = @"SELECT COUNT(*) FROM [dbo].[" + TABLE + @"] WITH(NOLOCK) WHERE [Description]=@P1";
                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@P1", description);
                if (Zenlavo.Utility.SqlHelper.ExecuteScalar<int>(cmd, 0) != 0)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>Queries GroupHead given the description.</summary>
        /// <param name="description">Description of '[GroupHead]' to search.</param>
        /// <returns>Custom implemented query</returns>
        public static GroupHead GetForDescription(string description)
        {
            GroupHead ret = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Description is not shown to be unique; if several groups share it, only the
                    // first row read is returned.
                    cmd.CommandText = BASE_QUERY + @"WHERE [Description]=@Description";
                    Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Description", description);
                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new GroupHead(rs);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }
            return ret;
        }

        /// <summary>First tries to get primary result using GetForInvoice, if not, then tries to find the nonprimary.
        /// NULL returned if not able to found.</summary>
        /// <param name="order">The order sequence number, which could be a GroupDetail or GroupHead order.
        /// NOTE: do not use sequence number from order passed from GroupHead.GetOrderBySequenceNumber or .GetOrders methods.
        /// Use the order from Order.Get(orderSeqnum) or OrderBuilder().
        /// </param>
        /// <returns>Object or NULL.</returns>
        public static GroupHead GetForOrder(Order order)
        {
            GroupHead ret = null;
            if (order != null && order.IsOrder)
            {
                ret = GetForOrder(order.SeqNum);
            }
            return ret;
        }

        /// <summary>First tries to get primary result using GetForInvoice, if not, then tries to find the nonprimary.
        /// NULL returned if not able to found.</summary>
        /// <param name="primarySeqnum">The order sequence number, which could be a GroupDetail or GroupHead order.
        /// NOTE: do not use sequence number from order passed from GroupHead.GetOrderBySequenceNumber or .GetOrders methods.
        /// Use the order from Order.Get(orderSeqnum) or OrderBuilder().
        /// </param>
        /// <returns>Object or NULL.</returns>
        public static GroupHead GetForOrder(int primarySeqnum)
        {
            GroupHead ret = null;
            using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // A group with no detail rows is found by its primary invoice; only the first row
                // is used. The GroupDetail subquery errors if an order belongs to more than one group.
                cmd.CommandText = BASE_QUERY + @"WHERE [GroupHead].[PrimaryInvoice]=@SeqNum OR [GroupHead].[SeqNum]=(SELECT [GroupHeadSeqNum] FROM [dbo].[GroupDetail] WITH(NOLOCK) WHERE [HeaderSeqNum]=@SeqNum)";
                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", primarySeqnum);
                using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        ret = new GroupHead(rs);
                    }
                }
            }
            return ret;
        }

        /// <summary>First tries to get primary result using GetForInvoice, if not, then tries to find the nonprimary.
        /// NULL returned if not able to found.</summary>
        /// <param name="primaryInvoiceNumber">The order sequence number, which could be a GroupDetail or GroupHead order.
        /// NOTE: do not use sequence number from order passed from GroupHead.GetOrderBySequenceNumber or .GetOrders methods.
        /// Use the order from Order.Get(orderSeqnum) or OrderBuilder().
        /// </param>
        /// <returns>Object or NULL.</returns>
        public static GroupHead GetForOrder(string primaryInvoiceNumber)
        {
            GroupHead ret = null;
            using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // Only Header rows with Inv_Type ' ' are matched. The same single-row rules apply
                // as in GetForOrder(int).
                cmd.CommandText = BASE_QUERY + @"WHERE [GroupHead].[PrimaryInvoice]=(SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum AND [Inv_Type]=' ') OR [GroupHead].[SeqNum]=(SELECT [GroupHeadSeqNum] FROM [dbo].[GroupDetail] WITH(NOLOCK) WHERE [HeaderSeqNum]=(SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum AND [Inv_Type]=' '))";
                // The parameter name is given without "@"; SqlClient accepts this and binds it to
                // @InvNum.
                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "InvNum", primaryInvoiceNumber);
                using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        ret = new GroupHead(rs);
                    }
                }
            }
            return ret;
        }
    }
}
