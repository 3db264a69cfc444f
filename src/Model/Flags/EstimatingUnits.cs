/*
 * Estimating unit system: Imperial (0) or Metric (1).
 */
namespace Zenlavo.Model.Flags {
    public enum EstimatingUnits {
        Imperial,
        Metric,
    }
}
