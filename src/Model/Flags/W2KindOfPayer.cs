using System;

namespace Zenlavo.Model.Flags
{
    public enum W2KindOfPayer
    {
        /// <summary>
        /// [C.1 - None Apply
        /// </summary>
        NoneApply = 0,
        /// <summary>
        /// [X] - 941
        /// </summary>
        _941 = 1,
        /// <summary>
        /// [X] - 943
        /// </summary>
        _943 = 2,
        /// <summary>
        /// [X] - 944
        /// </summary>
        _944 = 3,
        /// <summary>
        /// [X] - CT1
        /// </summary>
        CT1 = 4,
        /// <summary>
        /// [X] - HouseHold
        /// </summary>
        Household = 5,
        /// <summary>
        /// [X] - Medicare Govt
        /// </summary>
        MedicareGovt = 6,
        /// <summary>
        /// [T] - Military
        /// </summary>
        Military = 7
       
    }

}
