/*
 * Employer kinds from NoneApply (0) through FederalGovernment (4).
 */
namespace Zenlavo.Model.Flags {
    public enum KindOfEmployer {
        NoneApply,
        NonGovernment501C,
        StateOrLocalNon501C,
        StateOrLocal501C,
        FederalGovernment
    }
}
