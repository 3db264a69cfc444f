/*
 * Derives a payable's status from its stored status letter, tag flag and paid date, and formats a
 * status back to its letter.
 */
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Flags
{
    public static class PayableStatusHelper
    {

        /// <summary>
        /// Checks run in priority order: tagged wins over everything, then "V" gives Void, "H"
        /// gives Hold, a non-null DatePaid gives Paid, and otherwise Open. Example: a tagged
        /// payable with status "V" is Flagged.
        /// </summary>
        public static PayableStatus Get(string inStatus, bool isTagged, Date DatePaid) 
        {
            PayableStatus theValue = PayableStatus.Open;

            if (isTagged)
            {
                theValue = PayableStatus.Flagged;
            }
            else
            {
                if (inStatus == "V")
                {
                    theValue = PayableStatus.Void;
                }
                else if (inStatus == "H")
                {
                    theValue = PayableStatus.Hold;
                }
                else if (inStatus != "V" && DatePaid != null)
                {
                    theValue = PayableStatus.Paid;
                }
            }

            return theValue;
        }

        /// <summary>
        /// Open and Paid share " ", because Paid is recovered from DatePaid on reading; Flagged has
        /// no case and returns "".
        /// </summary>
        public static string Get(PayableStatus inValue)
        {
            string theValue = "";

            switch (inValue)
            {
                case PayableStatus.Void:
                    theValue = "V";
                    break;
                case PayableStatus.Hold:
                    theValue = "H";
                    break;
                case PayableStatus.Open:
                case PayableStatus.Paid:
                    theValue = " ";
                    break;
                default:
                    break;
            }

            return theValue;
        }
    }
}
