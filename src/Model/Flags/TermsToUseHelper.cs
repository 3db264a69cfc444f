/*
 * Converts TermsToUseStatus to and from a byte, with Term1 through Term6 stored as 1 through 6.
 * Zero is the stored form of Unknown and of any member without a case, and zero or any byte above
 * 6 reads back as Unknown. So the round trip holds for all six terms and for Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public static class TermsToUseHelper
    {
        public static byte Get(TermsToUseStatus inVal)
        {
            // Starts at 0, the value Get(byte) reads back as Unknown. For example,
            // Get(TermsToUseStatus.Unknown) gives 0 and Get((byte)0) gives Unknown.
            byte val = 0;
            switch (inVal)
            {
                case TermsToUseStatus.Term1:
                    val = 1;
                    break;
                case TermsToUseStatus.Term2:
                    val = 2;
                    break;
                case TermsToUseStatus.Term3:
                    val = 3;
                    break;
                case TermsToUseStatus.Term4:
                    val = 4;
                    break;
                case TermsToUseStatus.Term5:
                    val = 5;
                    break;
                case TermsToUseStatus.Term6:
                    val = 6;
                    break;
                default:
                    break;
            }
            return val;
        }

        public static TermsToUseStatus Get(byte inVal)
        {
            TermsToUseStatus val = TermsToUseStatus.Unknown;
            switch (inVal)
            {
                case 1:
                    val = TermsToUseStatus.Term1;
                    break;
                case 2:
                    val = TermsToUseStatus.Term2;
                    break;
                case 3:
                    val = TermsToUseStatus.Term3;
                    break;
                case 4:
                    val = TermsToUseStatus.Term4;
                    break;
                case 5:
                    val = TermsToUseStatus.Term5;
                    break;
                case 6:
                    val = TermsToUseStatus.Term6;
                    break;
                default:
                    break;
            }
            return val;
        }
    }
}
