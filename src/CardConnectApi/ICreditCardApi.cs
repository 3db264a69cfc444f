/*
 * Defines the payment operations that the service factory returns, so callers can switch
 * processors by flag without changing their call sites.
 */
namespace Zenlavo.CardConnectApi
{
    public interface ICreditCardApi
    {
        ICreditCardResponse Authorize(string expiry, string token, string amnt, string inv_Num, string billingZip, string cof, string cofscheduled, Model.Common.Store inStore);
        ICreditCardResponse AuthorizeAndCapturePayment(Model.Common.Recur_AR_CC recur_AR_CC, Model.Common.TokenInfo tokenInfo, string cof, string cofscheduled, Model.Common.Store inStore);
        ICreditCardResponse AuthorizeAndCapturePayment(string token, string expiry, string billingzip, string amnt, string cof, string cofscheduled, string inv_num, Model.Common.Store inStore);
        /// <summary>
        /// Capture, refund, void and inquiry identify an earlier transaction by its retRef string,
        /// and amounts travel as strings rather than numbers throughout.
        /// </summary>
        ICreditCardResponse CapturePayment(string amnt, Model.Common.Store inStore, string retRef, string header);
        InquiryResponse Inquire(Model.Common.Store inStore, string retref);
        RefundResponse Refund(Model.Common.Store inStore, string retRef, string amount, string inv_num);
        VoidResponse Void(Model.Common.Store inStore, string retRef, string amount);
    }
}
