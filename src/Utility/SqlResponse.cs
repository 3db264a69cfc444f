/*
 * Holds the outcome of a SQL operation (error flag, identity values, affected row count and any
 * exception), with setters limited to the same assembly.
 */
using System;

namespace Zenlavo.Utility
{
    public class SqlResponse
    {
        /// <summary>
        /// Starts in the error state, so code that fills it must clear IsError on success.
        /// </summary>
        internal SqlResponse()
        {
            this.IsError = true;
            this.Identity = 0;
            this.LongIdentity = 0;
            this.RowCount = 0;
            this.Exception = null;
        }

        internal SqlResponse(Exception e) : this()
        {
            this.Exception = e;
        }

        public bool IsError { get; internal set; }
        public int Identity { get; internal set; }
        public long LongIdentity { get; internal set; }
        public int RowCount { get; internal set; }
        public Exception Exception { get; internal set; }
    }
}
