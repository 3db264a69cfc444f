/*
 * Holds one state's gross amount with a description, rate and line number as a plain settable
 * record.
 */
namespace Zenlavo.Model.Common
{
    public class StateGross
    {        
        /// <summary>
        /// Starts with empty strings and zeros, never null.
        /// </summary>
        public StateGross()
        {
            this.State = string.Empty;
            this.Gross = 0;
            this.Description = string.Empty;
            this.Rate = 0;
            this.LineNumber = 0;
        }
        public string State { get; set; }
        public double Gross { get; set; }
        public string Description { get; set; }
        public double Rate { get; set; }
        public int LineNumber { get; set; }
    }
}
