namespace Zenlavo.Http.Rest
{
    using Zenlavo.Utility;

    /// <summary>
    /// Extensions to the Http Verb enumeration.
    /// </summary>
    internal static class HttpMethodExentions
    {
        #region Public Methods and Operators

        /// <summary>
        /// Checks of the give verb type has a body.
        /// </summary>
        /// <param name="httpMethod">
        /// The http Verb.
        /// </param>
        /// <returns>
        /// Yes, if it should have a body else no.
        /// </returns>
        public static bool AllowsBody(this HttpMethod httpMethod)
        {
            // so far, they all allow bodies except GET.
            if (HttpMethod.GET == httpMethod)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// As strings the given http verb.
        /// </summary>
        /// <param name="httpMethod">
        /// The _method.
        /// </param>
        /// <returns>
        /// The value.
        /// </returns>
        public static string AsString(this HttpMethod httpMethod)
        {
            // The verb text comes from Utilities.EnumToString, and that text becomes the request's
            // Method.
            return Utilities.EnumToString(httpMethod);
        }

        #endregion
    }
}
