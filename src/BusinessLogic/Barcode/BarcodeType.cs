/*
 * Kinds of barcode. Unknown is declared first, so it is 0 and is the default value of a
 * BarcodeType.
 */
namespace Zenlavo.BusinessLogic.Barcode
{
    public enum BarcodeType
    {
        Unknown,
        CCASpecial,
        Pricing,
        PricingColor,
        Sample,
        ItemInventory,
        ZenlavoBarcode,
        ZenlavoBarcodeUPC,
        BarcodeFile,
        PriceList,
        BuyingGroup,
    };
}
