namespace Zenlavo.Model.Flags {
    /// <summary>
    /// This has the same members and values as EstimatingUnits.
    /// </summary>
    public enum EstimatingUomFlag {
        Imperial,
        Metric,
        StandardUsa = Imperial,
    }
}
