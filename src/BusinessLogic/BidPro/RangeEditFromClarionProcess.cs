/*
 * Routes a range edit to the estimate editor or the line editor by its decoded type, and returns
 * the resulting error text, which is empty on success.
 */
using NLog;
using System;

namespace Zenlavo.BusinessLogic.BidPro
{
    public class RangeEditFromClarionProcess
    {
        /// <summary>
        /// Logs under RangeEditFromClarion's logger name rather than this class's own name.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RangeEditFromClarion).FullName); //for logging

        /// <summary>
        /// Processor : Returns error string. Empty if OK
        /// </summary>
        /// <param name="fromClarion"></param>
        /// <returns></returns>
        public static string Processor(RangeEditFromClarion fromClarion)
        {
            // Stays empty if the type matches none of the three checks below.
            string resultStr = "";

            if( fromClarion.RangeEditType == Model.Flags.BidProRangeEditType.HeaderEdit )
            {
                Model.Find.BidPro.BidProRangeEditEstimates estimates = new Model.Find.BidPro.BidProRangeEditEstimates(fromClarion);
                resultStr = estimates.EditEstimates();
            }

			if(fromClarion.RangeEditType == Model.Flags.BidProRangeEditType.LineEdit)
			{
				Model.Find.BidPro.BidProRangeEditLines lines = new Model.Find.BidPro.BidProRangeEditLines(fromClarion);
				resultStr = lines.ProcessRangeEditClarion();
			}

			// An unknown type is logged and also returned as the error text.
			if( fromClarion.RangeEditType == Model.Flags.BidProRangeEditType.Unknown)
			{
				resultStr = "Error : BidPro Range Edit unknown edit type can not process";
				LOG.Error(resultStr);
			}

            return resultStr;
        }
    }
}
