using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Record status; zero is Active, so a default value counts as active.
    /// </summary>
    public enum StatusFlag
    {
        /// <summary>
        /// The record is considered Active
        /// </summary>
        Active = 0,
        /// <summary>
        /// The record is considered InActive
        /// </summary>
        InActive = 1
    }

}
