/*
 * Holds one referral price line that arrives through JSON. GetReferralPricing fills in its
 * DiscountedPrice by asking PriceClass for the price each line gets for a given customer, updating
 * the list in place.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Core.Api
{
    [JsonObject]
    public class ReferralPrice
    {
        private int _seqNum;
        private double _price;
        private double _discountPrice;
        private int _store;

        [JsonConstructor]
        private ReferralPrice()
        {
            _seqNum = 0;
            _price = 0.0;
            // -1.0 stays as the discounted price until GetReferralPricing sets it, so ToString
            // shows "$-1" for a line not yet priced.
            _discountPrice = -1.0;
            _store = 0;
        }

        private ReferralPrice(int customerSeqNum, int seqNum, double price, int store)
            : this()
        {
            _seqNum = seqNum;
            _price = price;
            _store = store;
        }

        [JsonProperty]
        public int SeqNum { get { return _seqNum; } private set { _seqNum = value; } }
        [JsonProperty]
        public double Price { get { return _price; } private set { _price = value; } }
        [JsonProperty]
        public double DiscountedPrice { get { return _discountPrice; } private set { _discountPrice = value; } }
        [JsonProperty]
        public int Store { get { return _store; } private set { _store = value; } }

        /// <summary>
        /// Joins customer, sequence number, price and store with colons; customer 12, sequence 5,
        /// price 9.5 and store 3 give "12:5:9.5:3".
        /// </summary>
        public string GenerateMessageString(int customerSeqNum)
        {
            return customerSeqNum.ToString() + ":" + _seqNum.ToString() + ":" + _price.ToString() + ":" + _store.ToString();
        }

        public override string ToString()
        {
            return _seqNum.ToString() + ":  $" + Price.ToString() + " => $" + DiscountedPrice.ToString();
        }

        /// <summary>
        /// Returns the same list instance, now updated, only when customerSeqNum is positive and
        /// the list has at least one entry. A zero or negative customer, a null or empty list, or
        /// any exception gives null. After an exception, the entries processed before it keep their
        /// new prices.
        /// </summary>
        public static List<ReferralPrice> GetReferralPricing(string username, int customerSeqNum, List<ReferralPrice> referralPrices)
        {
            bool foundDiscount = false;
            try
            {
                if (customerSeqNum > 0 && referralPrices != null)
                {
                    foreach (ReferralPrice p in referralPrices)
                    {
                        p.DiscountedPrice = PriceClass.GetReferralPrice(customerSeqNum, p.SeqNum, p.Price);
                        foundDiscount = true;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            if (foundDiscount)
            {
                return referralPrices;
            }
            else
            {
                return null;
            }
        }
    }
}
