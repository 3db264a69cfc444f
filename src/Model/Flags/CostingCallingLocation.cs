/*
 * Where costing is called from; API is 0 and Unknown is last at 4.
 */
namespace Zenlavo.Model.Flags {
    public enum CostingCallingLocation {
        API,
        API_NoAP,
        DocumentService,
        CheckValid,
        Unknown,
    }
}
