/*
 * Turns a numeric order-tracking source code into a text label for display.
 */
namespace Zenlavo.Model.Flags
{
      
    public static class OrderTrackingSourceDestinationHelpter
    {
        /// <summary>
        /// Only codes 0 through 6 have labels; any other byte, such as 7, returns an empty string
        /// rather than "Unknown", which is given for 0 alone. The class has no reverse mapping from
        /// label to code.
        /// </summary>
        public static string OrderTrackingToString(byte orderTrackingSource)
        {

            string orderTrackingSourceString = "";

            switch (orderTrackingSource)
            {
                case 0:
                    orderTrackingSourceString = "Unknown";
                    break;
                case 1:
                    orderTrackingSourceString = "Manual";
                    break;
                case 2:
                    orderTrackingSourceString = "Web";
                    break;
                case 3:
                    orderTrackingSourceString = "ZENLAVOLink";
                    break;
                case 4:
                    orderTrackingSourceString = "ZENLAVOCore";
                    break;
                case 5:
                    orderTrackingSourceString = "IHOE";
                    break;
                case 6:
                    orderTrackingSourceString = "NHMS";
                    break;
            }

            return orderTrackingSourceString;
        }
    }
}
