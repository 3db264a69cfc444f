/*
 * Describes one store for JSON output, built either from a database row or as a blank placeholder
 * for a store number. Both paths fill twelve price levels keyed 1 to 12 and fall back to fixed
 * order and quote prefixes when none are supplied. The two recycle fee properties are not stored;
 * they are read from the global system configuration on every access, including serialization.
 * Equality and hashing use the store number, and ToString returns the display name.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using System.Collections.Generic;
using System.Data.SqlClient;
using System;
using Zenlavo.Database;

namespace Zenlavo.JsonModel.Legacy
{
    [JsonObject]
    public class LegacyStoreInfo
    {
        #region Constructor
        /// <summary>
        /// Reads columns by position 0 to 27, so the query's column order must match exactly.
        /// GetString throws on a database NULL, so every column read here must be non-null.
        /// DefaultPrice, UsedByOrderEntry and UsedByInventory are not read and keep their type
        /// defaults until set through their internal setters.
        /// </summary>
        internal LegacyStoreInfo(SqlDataReader rs)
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
            Telephone = rs.GetString(9).Trim();
            Fax = rs.GetString(10).Trim();
            // TaxMethodHelper converts the trimmed column text into the TaxMethod flag.
            TaxMethod = Model.Flags.TaxMethodHelper.GetTaxMethodFlag(rs.GetString(11).Trim());

            PriceLevels = new Dictionary<int, LegacyPriceLevel>();
            // Columns 12 through 23 hold the labels for levels 1 through 12, in that order, and
            // each level starts not visible.
            PriceLevels.Add(1, new LegacyPriceLevel(1, rs.GetString(12).Trim()));
            PriceLevels.Add(2, new LegacyPriceLevel(2, rs.GetString(13).Trim()));
            PriceLevels.Add(3, new LegacyPriceLevel(3, rs.GetString(14).Trim()));
            PriceLevels.Add(4, new LegacyPriceLevel(4, rs.GetString(15).Trim()));
            PriceLevels.Add(5, new LegacyPriceLevel(5, rs.GetString(16).Trim()));
            PriceLevels.Add(6, new LegacyPriceLevel(6, rs.GetString(17).Trim()));
            PriceLevels.Add(7, new LegacyPriceLevel(7, rs.GetString(18).Trim()));
            PriceLevels.Add(8, new LegacyPriceLevel(8, rs.GetString(19).Trim()));
            PriceLevels.Add(9, new LegacyPriceLevel(9, rs.GetString(20).Trim()));
            PriceLevels.Add(10, new LegacyPriceLevel(10, rs.GetString(21).Trim()));
            PriceLevels.Add(11, new LegacyPriceLevel(11, rs.GetString(22).Trim()));
            PriceLevels.Add(12, new LegacyPriceLevel(12, rs.GetString(23).Trim())); 

            // Unlike the columns above, the emails and prefixes are not trimmed. A prefix that is
            // empty or only whitespace is replaced with the fixed default, while a prefix with
            // padding around its text is kept as it is.
            Email1 = rs.GetString(24);
            Email2 = rs.GetString(25);
            OrderPrefix = rs.GetString(26);
            if (string.IsNullOrWhiteSpace(OrderPrefix))
                OrderPrefix = "CG";
            QuotePrefix = rs.GetString(27);
            if (string.IsNullOrWhiteSpace(QuotePrefix))
                QuotePrefix = "ES";
        }

        /// <summary>
        /// Placeholder for a store number that has no row: empty text fields, the sales tax method,
        /// generic labels Price1 to Price12, default price level 1, and the same fallback prefixes
        /// as the row constructor.
        /// </summary>
        internal LegacyStoreInfo(int store)
        {
            Store = store;
            Name = "";
            Display = "";
            Address1 = "";
            Address2 = "";
            City = "";
            State = "";
            Zip = "";
            County = "";
            Telephone = "";
            Fax = "";
            TaxMethod = Model.Flags.TaxMethod.SalesTax;
            UsedByOrderEntry = false;
            UsedByInventory = Model.Flags.UsedByInventory.None;

            PriceLevels = new Dictionary<int, LegacyPriceLevel>();
            PriceLevels.Add(1, new LegacyPriceLevel(1, "Price1"));
            PriceLevels.Add(2, new LegacyPriceLevel(2, "Price2"));
            PriceLevels.Add(3, new LegacyPriceLevel(3, "Price3"));
            PriceLevels.Add(4, new LegacyPriceLevel(4, "Price4"));
            PriceLevels.Add(5, new LegacyPriceLevel(5, "Price5"));
            PriceLevels.Add(6, new LegacyPriceLevel(6, "Price6"));
            PriceLevels.Add(7, new LegacyPriceLevel(7, "Price7"));
            PriceLevels.Add(8, new LegacyPriceLevel(8, "Price8"));
            PriceLevels.Add(9, new LegacyPriceLevel(9, "Price9"));
            PriceLevels.Add(10, new LegacyPriceLevel(10, "Price10"));
            PriceLevels.Add(11, new LegacyPriceLevel(11, "Price11"));
            PriceLevels.Add(12, new LegacyPriceLevel(12, "Price12"));

            DefaultPrice = 1;
            Email1 = "";
            Email2 = "";
            OrderPrefix = "CG";
            QuotePrefix = "ES";
        }
        #endregion

        #region Properties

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
        /// The converter receives TaxMethod.SalesTax as an argument, which is the same value the
        /// placeholder constructor assigns.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), TaxMethod.SalesTax)]
        public TaxMethod TaxMethod
        {
            get;
            private set;
        }
        [JsonProperty]
        public string County { get; private set; }

        [JsonProperty]
        public string Telephone { get; private set; }

        [JsonProperty]
        public string Fax { get; private set; }

        [JsonProperty]
        public bool UsedByOrderEntry { get; internal set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), UsedByInventory.None)]
        public UsedByInventory UsedByInventory { get; internal set; }

        [JsonProperty]
        public int DefaultPrice { get; internal set; }

        /// <summary>
        /// Keyed by level number 1 to 12, matching each entry's Level; looking up through
        /// GetPriceLevel avoids a KeyNotFoundException for other numbers.
        /// </summary>
        [JsonProperty]
        public Dictionary<int, LegacyPriceLevel> PriceLevels { get; private set; }

        [JsonProperty]
        public string Email1 { get; private set; }

        [JsonProperty]
        public string Email2 { get; private set; }

        [JsonProperty]
        public string OrderPrefix { get; private set; }

        [JsonProperty]
        public string QuotePrefix { get; private set; }

        /// <summary>
        /// Computed from the store number on every read through DbLogon.SystemConfiguration. The
        /// property has no setter, so deserialization cannot store a value into it.
        /// </summary>
        [JsonProperty]
        public bool IsRecycleFeeStore
        {
            get
            {
                return DbLogon.SystemConfiguration.RecycleFeeSettings.IsRecycleFeeStore(Store);
            }
        }

        [JsonProperty]
        public bool CalculateRecycleFee
        {
            get
            {
                // Every store gets the same global setting here, because Store is not consulted.
                return DbLogon.SystemConfiguration.RecycleFeeSettings.FeeInitialCalculate;
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// An unknown level such as 0 or 13 gets a new level with an empty label and Visible false.
        /// That level is not added to PriceLevels, so repeated calls return distinct objects that
        /// still compare equal by Level.
        /// </summary>
        public LegacyPriceLevel GetPriceLevel(int level)
        {
            if (PriceLevels.ContainsKey(level))
            {
                return PriceLevels[level];
            }
            return new LegacyPriceLevel(level, "");
        }

        #endregion

        #region Equals, GetHashCode, ToString

        /// <summary>
        /// Two store infos are equal when their Store numbers match, regardless of their other
        /// fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is LegacyStoreInfo && ((LegacyStoreInfo)obj).Store == Store);
        }

        public override int GetHashCode()
        {
            return Store.GetHashCode();
        }

        public override string ToString()
        {
            // Display is the trimmed column 2 text for row-built stores and an empty string for
            // placeholders.
            return Display;
        }

        #endregion
    }
}
