using System;

namespace Zenlavo.Model.Flags
{
    public enum UIFieldRequired
    {
        /// <summary>
        /// Specifies that the field is never required, beahvior as defined by the source database column
        /// </summary>
        Never = 0,
        /// <summary>
        /// Specifies that the field is always required
        /// </summary>
        Always = 1,
        /// <summary>
        /// Specifies that the field required only during an insert
        /// </summary>
        InsertOnly = 2,
        /// <summary>
        /// Specifies that the field is required when an update is involved
        /// </summary>
        UpdateOnly = 3
    }
}
