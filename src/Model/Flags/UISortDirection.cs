using System;

namespace Zenlavo.Model.Flags
{
    public enum UISortDirection
    {
        /// <summary>
        /// 'DESC'
        /// </summary>
	    Descending = 0,
        /// <summary>
        /// 'ASC'
        /// </summary>
	    Ascending = 1
    }
}
