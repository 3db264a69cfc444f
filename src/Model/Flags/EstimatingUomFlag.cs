namespace Zenlavo.Model.Flags {
    /// <summary>
    /// This has the same members and values as EstimatingUnits.
    /// </summary>
    public enum EstimatingUomFlag {
        // Imperial's other name; declared first so that ToString keeps Imperial.
        StandardUsa = 0,
        Imperial = StandardUsa,
        Metric,
    }
}
