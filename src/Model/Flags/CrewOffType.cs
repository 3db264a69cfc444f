/*
 * Scope of crew time off: AllDepotsOff (1), AllCrewsOff (2) or CrewSpecific (3); Unknown is 0.
 */
namespace Zenlavo.Model.Flags {
    public enum CrewOffType {
        Unknown,
        AllDepotsOff,
        AllCrewsOff,
        CrewSpecific,
    }
}
