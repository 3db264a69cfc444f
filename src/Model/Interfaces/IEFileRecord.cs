namespace Zenlavo.Model.Interfaces
{
    /// <summary>
    /// Basic interface for a Efile Record
    /// </summary>
    public interface IEFileRecord
    {
        /// <summary>
        /// Record Type of the Efile Record
        /// </summary>
        string RecordType { get; }

        /// <summary>
        /// Returns a fixed width string
        /// </summary>
        /// <returns></returns>
        string ToFixedWidth();
    }
}
