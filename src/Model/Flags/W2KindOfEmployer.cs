using System;

namespace Zenlavo.Model.Flags
{
    public enum W2KindOfEmployer
    {
        /// <summary>
        /// C.5 - None Apply
        /// </summary>
        NoneApply = 0,
        /// <summary>
        /// [X] - Federal Govt
        /// </summary>
        FederalGovt = 1,
        /// <summary>
        /// [X] - Nongovt 501C
        /// </summary>
        NonGovt501C = 2,
        /// <summary>
        /// [X] - State/local non-501C
        /// </summary>
        StateLocalNon501C = 3,
        /// <summary>
        /// [X] - State/local 501C
        /// </summary>
        StateLocal501C = 4
    }

}
