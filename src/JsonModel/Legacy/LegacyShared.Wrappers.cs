/*
 * Legacy ASN search keys and save outcomes. Ok is 0, so it is the default save result.
 */
namespace Zenlavo.JsonModel.Legacy
{
    public enum LegacyASNSearchType
    {
        PurchaseOrder,
        RollNumber,
        PartNumber,
        ProductUPC,
        BillOfLading,
    }

    public enum LegacySaveResultFlag
    {
        Ok,
        Fail,
        FailRecordExists,
        Error,
    }
}
