/*
 * Works out a customer's price for a price-list item. A customer-specific price wins. Without one,
 * the price comes from ReferralTotaler when any referral or club setting is on; otherwise the
 * passed-in price is returned unchanged. GetSpecialPrice returns 0 as its "no special price"
 * result.
 */
using System;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public class PriceClass
    {
        public static double GetReferralPrice(int inCustSeqNum, int inPriceListSeqNum, double inPrice)
        {
            double retVal = inPrice;
            double specialPrice = GetSpecialPrice(inCustSeqNum, inPriceListSeqNum);

            // A special price of exactly 0 counts as none, so the referral path or the input price
            // is used instead.
            if (specialPrice != 0)
            {
                retVal = MathHelper.Round(specialPrice,2);
            }
            else
            {
                if (DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable ||
                    DbLogon.SystemConfiguration.CommonSettings.FloorClubAvailable ||
                    DbLogon.SystemConfiguration.CommonSettings.ZenlavoReferral ||
                    DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == Model.Flags.SolraTec.Standard)
                {
                    ReferralTotaler bCalc = new ReferralTotaler(inCustSeqNum);
                    Model.Common.PriceList prList = Model.Common.PriceList.Get(inPriceListSeqNum);
                    retVal = bCalc.SetPSMemberPrice(prList.Pr_Code, "I", false, inPrice);
                }
            }
            return retVal;
        }

        public static double GetSpecialPrice(int inCustSeqNum, int inPriceListSeqNum)
        {
            double retValue = 0;
            Model.Common.CustPricing price;  
            // The customer's pricing is keyed by price-list sequence number, and Price1 is used
            // only when the matching product info exists.
            if (Model.Common.CustPricing.GetForCustomer(inCustSeqNum).TryGetValue(inPriceListSeqNum, out price))
            {
                if ((Model.Composite.LineProductInfo.Get( inPriceListSeqNum, 0, price.Pr_Code) != null))
                {
                    retValue = price.Price1;
                }
            } 
            return retValue;
        }
    }
}
