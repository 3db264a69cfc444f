/*
 * Turns a version number held as text into an FCB2BVersion by numeric range, and writes each
 * version back as the text "0", "2" or "3.2". Get(string) takes the number returned by
 * Utilities.ConvertType, called with 0d as its second argument, and picks by range. So "2.5" and
 * "2" both give Verson2, while "3.2" and "4" give Version3_2.
 */
using Zenlavo.Utility;

namespace Zenlavo.Model.Flags
{
    public static class FCB2BVersionHelper
    {
        public static FCB2BVersion Get( string value )
        {
            double priceB2B = Utilities.ConvertType( value , 0d );
            // A negative number matches none of the branches below and stays Version1, the same
            // result as zero.
            FCB2BVersion output = FCB2BVersion.Version1;
            if ( priceB2B == 0 )
            {
                output = FCB2BVersion.Version1;
            }
            else if ( priceB2B > 0 && priceB2B < 3.2d )
            {
                output = FCB2BVersion.Verson2;
            }
            else if ( priceB2B >= 3.2d )
            {
                output = FCB2BVersion.Version3_2;
            }
            return output;
        }

        public static string Get( FCB2BVersion value )
        {
            string output = "0";
            switch ( value )
            {
                case FCB2BVersion.Version1:
                    output = "0";
                    break;
                case FCB2BVersion.Verson2:
                    output = "2";
                    break;
                case FCB2BVersion.Version3_2:
                    output = "3.2";
                    break;
                default:
                    break;
            }
            return output;
        }
    }
}
