/*
 * Names of cache refresh targets, valued in declared order from AccountCode (0) to XTime (44).
 */
namespace Zenlavo.JsonModel
{
    public enum CacheRefreshEnum
    {
        /// <summary>
        /// Only this first value is explicit, so inserting a member shifts the value of every
        /// member after it.
        /// </summary>
        AccountCode = 0,
        Adhesive,
        AdSource,
        Area,
        Backing,
        CertificationType,
        CMAlrTyp,
        CMAppTyp,
        CMColTyp,
        CMLtrTyp,
        CMPrTyp,
        CMPromo,
        CMRmTyp,
        CMTskTyp,
        CMUpTyp,
        ColorType,
        ContractType,
        CountryOfOrigin,
        Ethnicity,
        Fiber,
        FiberManf,
        HoldType,
        JobCategory,
        JobType,
        OrderType,
        ProductCode,
        Quality,
        RecurDesc,
        SampleType,
        ScheduleProCrew,
        SeamSealer,
        ServiceType,
        ShipWeightUOM,
        Species,
        Store,
        StyleType,
        TaxCertificate,
        UnitOfMeasure,
        UOMThickness,
        Warranty,
        XDEPOT,
        XSKILLS,
        XTRACK1,
        XTRACK2,
        XTime
    }
}
