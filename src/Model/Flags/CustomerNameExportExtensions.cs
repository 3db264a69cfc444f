/*
 * Maps the customer name export setting to a one-letter code: Business writes "B" and anything
 * else writes "I". Reading gives Individual for null, blank or "I" in any case, and Business for
 * any other text.
 */
namespace Zenlavo.Model.Flags {
    public static class CustomerNameExportExtensions {
        public static string ToDatabaseString(this CustomerNameExport customerNameExport) {
            return customerNameExport == CustomerNameExport.Business ? "B" : "I";
        }

        public static CustomerNameExport FromDatabaseString(this string databaseString) {
            if (string.IsNullOrWhiteSpace(databaseString) || databaseString.Equals("I", System.StringComparison.CurrentCultureIgnoreCase)) {
                return CustomerNameExport.Individual;
            }
            return CustomerNameExport.Business;
        }
    }
}
