namespace Zenlavo.Model.Flags {
    /// <summary>
    /// Sick is 0 and the default; Other is 3.
    /// </summary>
    public enum LeaveTimeType {
        Sick,
        Vacation,
        Holiday,
        Other,
    }
}
