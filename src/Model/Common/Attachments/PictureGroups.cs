/*
 * Attachment picture groups. Unknown is -1, so the default value is County (0).
 */
namespace Zenlavo.Model.Common.Attachments
{
    public enum PictureGroups
    {
        Unknown = -1,
        County,
        RollProductColor,
        ItemProductColor,
        ServicePictures,
        HeaderPictures,
        LinePictures,
        EstHeadPictures,
        EstLinePictures,
        ClaimHeadPictures,
        ClaimLinePictures,
        Signature,
        JeHeadPictures,
        JeLinePictures,
        NHMSPlan,
        NHMSHomeBuyer,
        APPictures,
        BankingPictures,
        RecurAPPictures,
        CMProject,
        CMCustomer,
        Supplier,
        /// <summary>
        /// RollInventory is set to 22, which leaves 21 unused; the members after it continue from
        /// 23 up to Journal at 28.
        /// </summary>
        RollInventory = 22,
        ItemInventory,
        RollProduct,
        ItemProduct,
        PurchaseOrder,
        ECMaster,
        Journal,
        /// <summary>
        /// Contact is set to 31, so 29 and 30 are unused.
        /// </summary>
        Contact = 31,
    }
}
