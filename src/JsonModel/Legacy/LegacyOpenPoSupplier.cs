using Newtonsoft.Json;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.JsonModel.Legacy
{
    [JsonObject]
    public class LegacyOpenPoSupplier
    {
        [JsonConstructor]
        private LegacyOpenPoSupplier()
        {
            Supplier = "";
            Count = 0;
        }

        /// <summary>
        /// Ordinals follow the SELECT: supplier, store, count. The supplier is trimmed, so
        /// dictionary keys are the trimmed names.
        /// </summary>
        private LegacyOpenPoSupplier(SqlDataReader rs) : this()
        {
            Supplier = rs.GetString(0).Trim();
            Store = rs.GetInt32(1);
            Count = rs.GetInt32(2);
        }

        [JsonProperty]
        public string Supplier { get; private set; }

        [JsonProperty]
        public int Store { get; private set; }

        [JsonProperty]
        public int Count { get; private set; }




        public override string ToString()
        {
            return Supplier;
        }


        #region Statics
        /// <summary>
        /// This method returns the set of suppliers (which have open purchase orders)
        /// in the given promised date range, the shopping cart availabilty has most of the
        /// same methods as this, but it limits the total number of purchase orders to a couple thousands
        /// and to do this it creates a date range of n months in the past, and n months in the present to limit
        /// the scope we are looking at - this method however just looks at given start date and end date.
        /// </summary>
        /// <param name="startPromiseDate">Null or a Promise Date object to limit the result set too.</param>
        /// <param name="endPromiseDate">Null or a Promise Date object to limit the result set too.</param>
        /// <param name="store">-99 for all stores, or the store number to limit the result set to</param>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<int, List<LegacyOpenPoSupplier>>> Get(Date startPromiseDate = null, Date endPromiseDate = null, int store = -99)
        {                        

            // Results are keyed by supplier, then by store. GROUP BY gives one row per supplier
            // and store, so each inner list usually holds a single entry.
            var dict = new Dictionary<string, Dictionary<int, List<LegacyOpenPoSupplier>>>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Only purchase orders with status O, B or D count, and only those with both
                    // OrderedBy and TakenBy filled and an InvType other than 'S'.
                    cmd.CommandText =
                        @"SELECT DISTINCT [Supplier],[store_loc],COUNT([Supplier]) FROM [dbo].[PurOrder] WITH(NOLOCK) WHERE [Status] IN ('O','B','D')  AND [OrderedBy]<>'' AND [TakenBy]<>'' AND [dbo].[InvType]([Pr_Code])<>'S' ";

                    if (startPromiseDate != null)
                    {
                        cmd.CommandText += " AND [PromiseDate]>=@StartDate ";
                        SqlHelper.AddWithValue(cmd, "@StartDate", startPromiseDate);
                    }

                    if (endPromiseDate != null)
                    {
                        cmd.CommandText += " AND [PromiseDate]<=@EndDate ";
                        SqlHelper.AddWithValue(cmd, "@EndDate", endPromiseDate);
                    }

                    // -99 is the "all stores" value. Any other number, including negative ones,
                    // filters by store.
                    if (store != -99)
                    {
                        cmd.CommandText += " AND [Store_Loc]=@Store  ";
                        SqlHelper.AddWithValue(cmd, "@Store", store);
                    }

                    // GROUP BY and ORDER BY must be appended after all WHERE filters.
                    cmd.CommandText += " GROUP BY [Supplier],[Store_Loc] ORDER BY [Supplier] ASC";
                  
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            LegacyOpenPoSupplier po = new LegacyOpenPoSupplier(rs);
                            if (!dict.ContainsKey(po.Supplier))
                            {
                                dict.Add(po.Supplier, new Dictionary<int, List<LegacyOpenPoSupplier>>());
                            }

                            if (!dict[po.Supplier].ContainsKey(po.Store))
                            {
                                dict[po.Supplier].Add(po.Store, new List<LegacyOpenPoSupplier>());
                            }

                            dict[po.Supplier][po.Store].Add(po);
                        }
                    }
                }
            }
            catch (Exception)
            {
                dict = new Dictionary<string, Dictionary<int, List<LegacyOpenPoSupplier>>>();
            }

            return dict;
        }
        #endregion
    }
}
