/*
 * Loads the active stores from the Store table, with their price labels and shipping emails joined
 * in, and builds one StoreInfo per store number. Each row fills in the address and contact fields,
 * the tax method and twelve price levels. Each level's enabled flag comes from one character of
 * the system-wide price array setting. The invoice, quote and bid prefixes are not part of that
 * load. Each is queried on its first request, cached on the instance, and replaced by a fixed
 * default when the column is blank or the query fails. DbLogon must already hold a working
 * connection and the system configuration before GetStores runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Types
{
    public class StoreInfo
    {
        /// <summary>
        /// A null value means the prefix has not been loaded yet. After the first call to its
        /// getter, the field always holds a non-blank value, so the database is read at most once
        /// per instance.
        /// </summary>
        private String _invoicePrefix = null;
        private String _quotePrefix = null;
        private String _bidproPrefix = null;

        /// <summary>
        /// Reads store information from database with SqlCommand
        /// </summary>
        /// <param name="result"></param>
        private StoreInfo(SqlDataReader result)
        {
            // The column ordinals must match the order of the SELECT list in GetStores. GetString
            // throws on DBNull, and the query wraps the label and email columns in COALESCE so
            // that they always arrive as strings.
            this.Store = result.GetInt32(0);
            this.Name = result.GetString(1).Trim();
            this.Display = result.GetString(2).Trim();
            this.Address1 = result.GetString(3).Trim();
            this.Address2 = result.GetString(4).Trim();
            this.City = result.GetString(5).Trim();
            this.State = result.GetString(6).Trim();
            this.Zip = result.GetString(7).Trim();
            this.County = result.GetString(8).Trim();
            this.Telephone = result.GetString(9).Trim();
            this.Fax = result.GetString(10).Trim();
            this.TaxMethod = TaxMethodHelper.GetTaxMethodFlag(result.GetString(11).Trim());

            // Character n-1 of this string gives the enabled flag for price level n. When the
            // string is null, each level passes '0' to ConvertType, with false as the fallback.
            String priceArray = DbLogon.SystemConfiguration.OrderEntry.PriceArray;

            this.PriceLevels = new Dictionary<int, PriceLevel>();
            // For example, level 3 takes its label from column 14 and its flag from priceArray[2].
            // The dictionary keys run 1 to 12 and match each level's own number.
            this.PriceLevels.Add(1, new PriceLevel(1, result.GetString(12).Trim(), Utilities.ConvertType<bool>(priceArray?[0] ?? '0', false)));
            this.PriceLevels.Add(2, new PriceLevel(2, result.GetString(13).Trim(), Utilities.ConvertType<bool>(priceArray?[1] ?? '0', false)));
            this.PriceLevels.Add(3, new PriceLevel(3, result.GetString(14).Trim(), Utilities.ConvertType<bool>(priceArray?[2] ?? '0', false)));
            this.PriceLevels.Add(4, new PriceLevel(4, result.GetString(15).Trim(), Utilities.ConvertType<bool>(priceArray?[3] ?? '0', false)));
            this.PriceLevels.Add(5, new PriceLevel(5, result.GetString(16).Trim(), Utilities.ConvertType<bool>(priceArray?[4] ?? '0', false)));
            this.PriceLevels.Add(6, new PriceLevel(6, result.GetString(17).Trim(), Utilities.ConvertType<bool>(priceArray?[5] ?? '0', false)));
            this.PriceLevels.Add(7, new PriceLevel(7, result.GetString(18).Trim(), Utilities.ConvertType<bool>(priceArray?[6] ?? '0', false)));
            this.PriceLevels.Add(8, new PriceLevel(8, result.GetString(19).Trim(), Utilities.ConvertType<bool>(priceArray?[7] ?? '0', false)));
            this.PriceLevels.Add(9, new PriceLevel(9, result.GetString(20).Trim(), Utilities.ConvertType<bool>(priceArray?[8] ?? '0', false)));
            this.PriceLevels.Add(10, new PriceLevel(10, result.GetString(21).Trim(), Utilities.ConvertType<bool>(priceArray?[9] ?? '0', false)));

            this.PriceLevels.Add(11, new PriceLevel(11, result.GetString(22).Trim(), Utilities.ConvertType<bool>(priceArray?[10] ?? '0', false)));
            this.PriceLevels.Add(12, new PriceLevel(12, result.GetString(23).Trim(), Utilities.ConvertType<bool>(priceArray?[11] ?? '0', false)));

            // The two email columns are stored exactly as read, without the Trim applied to the
            // other text columns.
            this.Email1 = result.GetString(24);
            this.Email2 = result.GetString(25);
        }

        public int Store { get; private set; }
        public String Name { get; private set; }
        public String Display { get; private set; }
        public String Address1 { get; private set; }
        public String Address2 { get; private set; }
        public String City { get; private set; }
        public String State { get; private set; }
        public String Zip { get; private set; }
        public TaxMethod TaxMethod { get; private set; }
        public String County { get; private set; }
        public String Telephone { get; private set; }
        public String Fax { get; private set; }
        public int DefaultPrice { get; private set; }
        public Dictionary<int, PriceLevel> PriceLevels { get; private set; }
        public String Email1 { get; private set; }
        public String Email2 { get; private set; }

        public override string ToString()
        {
            return this.Display;
        }

        /// <summary>
        /// A level outside the dictionary, such as 13 or 0, gives a new PriceLevel with an empty
        /// label and a false flag. That object is not added to the dictionary, so each such call
        /// returns a separate instance.
        /// </summary>
        public PriceLevel GetPriceLevel(int level)
        {
            if (this.PriceLevels.ContainsKey(level)) { return this.PriceLevels[level]; }
            return new PriceLevel(Convert.ToInt32(level), "", false);
        }

        /// <summary>
        /// The first call reads InvoicePrefix for this store number. A null or whitespace result,
        /// or any exception from the command, sets the prefix to "CG". The result is then cached in
        /// _invoicePrefix, so later calls return it without touching the database.
        /// </summary>
        public String GetInvoicePrefix()
        {
            if (_invoicePrefix == null)
            {
                try
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        sqlCommand.CommandText = "SELECT [InvoicePrefix] FROM [dbo].[Store] WITH(NOLOCK) WHERE [STORE]=@Store";
                        sqlCommand.Parameters.AddWithValue("@Store", this.Store);
                        _invoicePrefix = SqlHelper.ExecuteScalar<String>(sqlCommand, "");
                        if (String.IsNullOrWhiteSpace(_invoicePrefix))
                        { _invoicePrefix = "CG"; } // Original Cashier to Go prefix    
                    }
                }
                catch (Exception ex)
                {
                    _invoicePrefix = "CG";
                }
            }

            return _invoicePrefix;
        }

        /// <summary>
        /// Works like GetInvoicePrefix but reads QuotePrefix. It falls back to "ES" when the value
        /// is blank or the query fails, and caches the result in _quotePrefix.
        /// </summary>
        public String GetQuotePrefix()
        {
            if (_quotePrefix == null)
            {
                try
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        sqlCommand.CommandText = "SELECT [QuotePrefix] FROM [dbo].[Store] WITH(NOLOCK) WHERE [STORE]=@Store";
                        sqlCommand.Parameters.AddWithValue("@Store", this.Store);
                        _quotePrefix = SqlHelper.ExecuteScalar<String>(sqlCommand, "");
                        if (String.IsNullOrWhiteSpace(_quotePrefix))
                        { _quotePrefix = "ES"; } // Original Estimate SalesQuote prefix    
                    }
                }
                catch (Exception ex)
                {
                    _quotePrefix = "ES";
                }
            }

            return _quotePrefix;
        }

        /// <summary>
        /// Works like GetInvoicePrefix but reads BidproPrefix. It falls back to "JE" when the value
        /// is blank or the query fails, and caches the result in _bidproPrefix.
        /// </summary>
        public String GetBidproPrefix()
        {
            if (_bidproPrefix == null)
            {
                try
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        sqlCommand.CommandText = "SELECT [BidproPrefix] FROM [dbo].[Store] WITH(NOLOCK) WHERE [STORE]=@Store";
                        sqlCommand.Parameters.AddWithValue("@Store", this.Store);
                        _bidproPrefix = SqlHelper.ExecuteScalar<String>(sqlCommand, "");
                        if (String.IsNullOrWhiteSpace(_bidproPrefix))
                        { _bidproPrefix = "JE"; } // Original JobEstimate Bidpro prefix    
                    }
                }
                catch (Exception ex)
                {
                    _bidproPrefix = "JE";
                }
            }
            return _bidproPrefix;
        }

        /// <summary>
        /// Only stores with InActive = 0 are returned. Both joins are LEFT OUTER joins, so a store
        /// with no PriceLabels or StoreShp row is still listed, with empty labels and emails.
        /// Unlike the prefix getters, this method catches no exceptions, so a database error
        /// reaches the caller.
        /// </summary>
        internal static Dictionary<int, StoreInfo> GetStores()
        {
            Dictionary<int, StoreInfo> stores = new Dictionary<int, StoreInfo>();

            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = @"SELECT S.[Store],S.[StoreName],[dbo].[GetStore](S.[Store],0) AS [StoreDisplay],S.[Address1],S.[Address2],S.[City],S.[State],S.[Zip],S.[County],S.[Telephone],S.[Fax],S.[TaxMethod],COALESCE(P.[PriceLabel1], ''),COALESCE(P.[PriceLabel2], ''),COALESCE(P.[PriceLabel3], ''),COALESCE(P.[PriceLabel4], ''),COALESCE(P.[PriceLabel5], ''),COALESCE(P.[PriceLabel6], ''),COALESCE(P.[PriceLabel7], ''),COALESCE(P.[PriceLabel8], ''),COALESCE(P.[PriceLabel9], ''),COALESCE(P.[PriceLabel10], ''),COALESCE(P.[PriceLabel11], ''),COALESCE(P.[PriceLabel12], ''),COALESCE(SH.[StoreEmail], ''),COALESCE(SH.[StoreEmail2], '') FROM[dbo].[Store] S WITH(NOLOCK) LEFT OUTER JOIN[dbo].[PriceLabels] P WITH(NOLOCK) ON S.[Store]=P.[Store] LEFT OUTER JOIN[dbo].[StoreShp] SH WITH(NOLOCK) ON S.[Store]= SH.[Store_Code] WHERE S.[InActive]= 0";

                using (SqlDataReader result = sqlCommand.ExecuteReader())
                {
                    while (result.Read())
                    {
                        StoreInfo storeInfo = new StoreInfo(result);
                        // A store can come back on more than one row, for instance when it has
                        // several StoreShp rows. Only the first row for each store number is kept,
                        // and the later ones are built and then dropped.
                        if (!stores.ContainsKey(storeInfo.Store))
                        {
                            stores.Add(storeInfo.Store, storeInfo);
                        }
                    }
                }
            }
            return stores;
        }
    }
}
