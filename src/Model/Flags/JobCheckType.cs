/*
 * Job check kinds: Unknown is 0, then Track1NoSelection (1) through OrderJobCosted (19), all
 * implicit, so inserting a check renumbers every later one.
 */
namespace Zenlavo.Model.Flags {
    public enum JobCheckType {
        Unknown,
        Track1NoSelection,
        Track2NoSelection,
        AllCrewsOff,
        CrewNotActive,
        CrewOverbooked,
        CrewTimeConflict,
        CrewMaxJobs,
        CrewOff,
        CrewRequired,
        InvalidJobTypeForCrew,
        InvalidDepotForStore,
        DepotOverbookedMaterial,
        DepotOverbookedAll,
        ScheduledPast,
        SalespersonRequired,
        MultiDayPercentage,
        UnitTypeJobType,
        InvalidLineStatus,
        OrderJobCosted
    }
}
