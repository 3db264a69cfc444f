/*
 * Builds the JSON view of each active store from one SQL query, keyed by store number.
 * GetStoreInfo runs the query, turns each row into a model through the private constructor, which
 * reads columns by position, and keeps the first row seen for each store. Price-level visibility
 * comes from the configuration's PriceArray, one character per level. After the reader is closed,
 * the configuration's store-use entries are laid over the default usage values. The two
 * recycle-fee properties are not stored; they are read from the global logon configuration
 * whenever they are serialized.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Settings;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.JsonModel.Settings
{
    public class StoreInfoJsonModel
    {
        /// <summary>
        /// Reads columns by ordinal, so the order here must match the SELECT list in GetStoreInfo
        /// exactly. Column 0 is the store number, 1 to 10 the name, display, address and phone
        /// fields, and 11 the tax method. Columns 12 to 23 are the twelve price labels, 24 and 25
        /// the emails, and 26 and 27 the order and quote prefixes.
        /// </summary>
        private StoreInfoJsonModel(SqlDataReader rs, string priceArray)
        {
            Store = rs.GetInt32(0);
            Name = rs.GetString(1).Trim();
            Display = rs.GetString(2).Trim();
            Address1 = rs.GetString(3).Trim();
            Address2 = rs.GetString(4).Trim();
            City = rs.GetString(5).Trim();
            State = rs.GetString(6).Trim();
            Zip = rs.GetString(7).Trim();
            County = rs.GetString(8).Trim();
            Telephone = Model.Common.Customer.UnFormatTelephone(rs.GetString(9).Trim());
            Fax = Model.Common.Customer.UnFormatTelephone(rs.GetString(10).Trim());
            TaxMethod = TaxMethodHelper.GetTaxMethodFlag(rs.GetString(11).Trim());
            // Level n takes its label from column n + 11 and its visibility from priceArray[n -
            // 1]; for example, level 3 reads column 14 and priceArray[2]. When priceArray is null
            // every level uses '0'; otherwise priceArray must hold at least twelve characters.
            PriceLevels = new Dictionary<int, PriceLevelJsonModel>();
            PriceLevels.Add(1, new PriceLevelJsonModel(1, rs.GetString(12).Trim(), (priceArray == null ? '0' : priceArray[0]).ConvertType(false)));
            PriceLevels.Add(2, new PriceLevelJsonModel(2, rs.GetString(13).Trim(), (priceArray == null ? '0' : priceArray[1]).ConvertType(false)));
            PriceLevels.Add(3, new PriceLevelJsonModel(3, rs.GetString(14).Trim(), (priceArray == null ? '0' : priceArray[2]).ConvertType(false)));
            PriceLevels.Add(4, new PriceLevelJsonModel(4, rs.GetString(15).Trim(), (priceArray == null ? '0' : priceArray[3]).ConvertType(false)));
            PriceLevels.Add(5, new PriceLevelJsonModel(5, rs.GetString(16).Trim(), (priceArray == null ? '0' : priceArray[4]).ConvertType(false)));
            PriceLevels.Add(6, new PriceLevelJsonModel(6, rs.GetString(17).Trim(), (priceArray == null ? '0' : priceArray[5]).ConvertType(false)));
            PriceLevels.Add(7, new PriceLevelJsonModel(7, rs.GetString(18).Trim(), (priceArray == null ? '0' : priceArray[6]).ConvertType(false)));
            PriceLevels.Add(8, new PriceLevelJsonModel(8, rs.GetString(19).Trim(), (priceArray == null ? '0' : priceArray[7]).ConvertType(false)));
            PriceLevels.Add(9, new PriceLevelJsonModel(9, rs.GetString(20).Trim(), (priceArray == null ? '0' : priceArray[8]).ConvertType(false)));
            PriceLevels.Add(10, new PriceLevelJsonModel(10, rs.GetString(21).Trim(), (priceArray == null ? '0' : priceArray[9]).ConvertType(false)));
            PriceLevels.Add(11, new PriceLevelJsonModel(11, rs.GetString(22).Trim(), (priceArray == null ? '0' : priceArray[10]).ConvertType(false)));
            PriceLevels.Add(12, new PriceLevelJsonModel(12, rs.GetString(23).Trim(), (priceArray == null ? '0' : priceArray[11]).ConvertType(false)));
            // Unlike the columns above, the email and prefix values are not trimmed.
            Email1 = rs.GetString(24);
            Email2 = rs.GetString(25);
            OrderPrefix = rs.GetString(26);
            // An empty or whitespace-only order prefix becomes CG, and the quote prefix below
            // becomes ES. Neither prefix is blank after construction.
            if (string.IsNullOrWhiteSpace(OrderPrefix))
            {
                OrderPrefix = "CG";
            }
            QuotePrefix = rs.GetString(27);
            if (string.IsNullOrWhiteSpace(QuotePrefix))
            {
                QuotePrefix = "ES";
            }

            // These are the usage values for a store with no store-use entry; GetStoreInfo
            // overwrites them for stores that have one.
            OrderStore = false;
            ProductStore = UsedByProducts.None;
            InventoryStore = UsedByInventory.None;
        }

        [JsonProperty]
        public int Store { get; private set; }

        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string Display { get; private set; }

        [JsonProperty]
        public string Address1 { get; private set; }

        [JsonProperty]
        public string Address2 { get; private set; }

        [JsonProperty]
        public string City { get; private set; }

        [JsonProperty]
        public string State { get; private set; }

        [JsonProperty]
        public string Zip { get; private set; }

        /// <summary>
        /// ZenlavoEnumConverter receives TaxMethod.SalesTax as an attribute argument, just as
        /// ProductStore and InventoryStore pass their own None values.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.TaxMethod.SalesTax)]
        public Model.Flags.TaxMethod TaxMethod { get; private set; }

        [JsonProperty]
        public string County { get; private set; }

        [JsonProperty]
        public string Telephone { get; private set; }

        [JsonProperty]
        public string Fax { get; private set; }

        [JsonProperty]
        public int DefaultPrice { get; internal set; }

        [JsonProperty]
        public Dictionary<int, PriceLevelJsonModel> PriceLevels { get; private set; }

        [JsonProperty]
        public string Email1 { get; private set; }

        [JsonProperty]
        public string Email2 { get; private set; }

        [JsonProperty]
        public string OrderPrefix { get; private set; }

        [JsonProperty]
        public string QuotePrefix { get; private set; }

        /// <summary>
        /// Computed on every read from Database.DbLogon.SystemConfiguration rather than stored. The
        /// serialized value therefore reflects the global configuration at serialization time, not
        /// the systemConfiguration passed to GetStoreInfo.
        /// </summary>
        [JsonProperty]
        public bool IsRecycleFeeStore
        {
            get
            {
                return Database.DbLogon.SystemConfiguration.RecycleFeeSettings.IsRecycleFeeStore(Store);
            }
        }

        [JsonProperty]
        public bool CalculateRecycleFee
        {
            get
            {
                return Database.DbLogon.SystemConfiguration.RecycleFeeSettings.FeeInitialCalculate;
            }
        }

        [JsonProperty]
        public bool OrderStore { get; internal set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), UsedByProducts.None)]
        public UsedByProducts ProductStore { get; internal set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), UsedByInventory.None)]
        public UsedByInventory InventoryStore { get; internal set; }

        /// <summary>
        /// Stores compare equal by store number alone, and GetHashCode follows Store to stay
        /// consistent with that.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is StoreInfoJsonModel && ((StoreInfoJsonModel)obj).Store == Store;
        }

        public override int GetHashCode()
        {
            return Store.GetHashCode();
        }

        public override string ToString()
        {
            return Display;
        }

        /// <summary>
        /// Inactive stores are filtered out in SQL. If there are no active rows, the result is an
        /// empty dictionary.
        /// </summary>
        public static Dictionary<int, StoreInfoJsonModel> GetStoreInfo(SystemConfiguration systemConfiguration)
        {
            Dictionary<int, StoreInfoJsonModel> retval = new Dictionary<int, StoreInfoJsonModel>();

            using (var cmd = Database.DbLogon.SqlCommand)
            {
                // The left joins keep stores that have no PriceLabels or StoreShp row. COALESCE
                // turns the missing labels and emails into empty strings so GetString can read
                // them; the other columns must hold values for GetString. WITH(NOLOCK) reads
                // without taking shared locks.
                cmd.CommandText = "SELECT S.[Store],S.[StoreName],[dbo].[GetStore](S.[Store],0) AS [StoreDisplay],S.[Address1],S.[Address2],S.[City],S.[State],S.[Zip],S.[County],S.[Telephone],S.[Fax],S.[TaxMethod],COALESCE(P.[PriceLabel1], ''),COALESCE(P.[PriceLabel2], ''),COALESCE(P.[PriceLabel3], ''),COALESCE(P.[PriceLabel4], ''),COALESCE(P.[PriceLabel5], ''),COALESCE(P.[PriceLabel6], ''),COALESCE(P.[PriceLabel7], ''),COALESCE(P.[PriceLabel8], ''),COALESCE(P.[PriceLabel9], ''),COALESCE(P.[PriceLabel10], ''),COALESCE(P.[PriceLabel11], ''),COALESCE(P.[PriceLabel12], ''),COALESCE(SH.[StoreEmail], ''),COALESCE(SH.[StoreEmail2], ''),S.[InvoicePrefix],S.[QuotePrefix] FROM [dbo].[Store] S WITH(NOLOCK) LEFT OUTER JOIN [dbo].[PriceLabels] P WITH(NOLOCK) ON S.[Store]=P.[Store] LEFT OUTER JOIN [dbo].[StoreShp] SH WITH(NOLOCK) ON S.[Store]= SH.[Store_Code] WHERE S.[InActive]=0";
                using (var rs = cmd.ExecuteReader())
                {
                    // Read once before the loop and shared by every row.
                    string priceArray = systemConfiguration.OrderEntry.PriceArray;

                    while (rs.Read())
                    {
                        StoreInfoJsonModel store = new StoreInfoJsonModel(rs, priceArray);
                        // If the joins yield several rows for one store, only the first is kept
                        // and the later ones are dropped without notice.
                        if (!retval.ContainsKey(store.Store))
                        {
                            retval.Add(store.Store, store);
                        }
                    }
                }
            }
            // Runs after the reader and command are disposed. Entries naming a store that is not
            // in the result, such as an inactive one, are ignored.
            foreach (Model.Types.StoreUse s in systemConfiguration.OrderEntry.StoreUse)
            {
                if (retval.ContainsKey(s.Store))
                {
                    retval[s.Store].OrderStore = s.OrderStore;
                    retval[s.Store].ProductStore = s.ProductStore;
                    retval[s.Store].InventoryStore = s.InventoryStore;
                }
            }
            return retval;
        }
    }
}
