/*
 * Provider-record filter: NotCreatedOnly (0), CreatedOnly (1) or All (2).
 */
namespace Zenlavo.Model.Find {
    public enum ScheduleProProviderRecordsCreated {
        NotCreatedOnly,
        CreatedOnly,
        All
    }
}
