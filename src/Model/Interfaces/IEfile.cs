using Zenlavo.Model.Validation;


namespace Zenlavo.Model.Interfaces
{
    /// <summary>
    /// EFile Interface
    /// </summary>
    public interface IEfile
    {
        /// <summary>
        /// Converts the Efile into a fixed width row of data
        /// </summary>
        /// <returns>A string of the Efile rows to be generated</returns>
        string ToFixedWidth();

        /// <summary>
        /// Each Efile should be able to return it's validation type
        /// </summary>
        /// <returns>IDataValidator</returns>
        IDataValidator GetDataValidator();
    }
}
