/*
 * Header fields a BidPro range edit can change, numbered 0 to 13 from Customer to
 * UserDefindedHeaderLabel2, with Unknown last at 14 rather than at the zero default.
 */
namespace Zenlavo.Model.Flags {
    public enum BidProRangeEditHeader {
        Customer,
        CustomerType,
        Project,
        Overage,
        JobName,
        JobPhone,
        JobNumber,
        Model,
        Salesperson1,
        Salesperson2,
        CustomerTelephone1,
        CustomerTelephone2,
        UserDefindedHeaderLabel1,
        UserDefindedHeaderLabel2,
        Unknown,
    }
}
