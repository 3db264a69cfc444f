/*
 * Line fields a BidPro range edit can change, mostly in Allowed and Actual pairs such as
 * AllowedWidth (1) and ActualWidth (2); values run 0 to 16, with Unknown last at 17, so the zero
 * default is FullProductInformation.
 */
namespace Zenlavo.Model.Flags {
    public enum BidProRangeEditLine {
        FullProductInformation,
        AllowedWidth,
        ActualWidth,
        AllowedLength,
        ActualLength,
        AllowedQuantity,
        ActualQuantity,
        AllowedPrice,
        ActualPrice,
        AllowedCost,
        ActualCost,
        AllowedGrossProfitPercent,
        AcutalGrossProfitPercent,
        Area,
        Supplier,
        UserDefindedLineLabel1,
        UserDefindedLineLabel2,
        Unknown,
    }
}
