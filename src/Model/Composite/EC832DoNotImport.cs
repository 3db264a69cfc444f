using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// One blocked supplier price catalogue import, as a supplier and account number pair.
    /// </summary>
    public class EC832DoNotImport
    {
        string _supplier;
        string _acctNum;

        public EC832DoNotImport()
        {
            _supplier = string.Empty;
            _acctNum = string.Empty;
        }

        /// <summary>
        /// Set through the properties, so a null argument is stored as null rather than the empty
        /// default.
        /// </summary>
        public EC832DoNotImport(string inSupplier, string inAccountNumber)
        {
            Supplier = inSupplier;
            AcctNum = inAccountNumber;
        }

        internal EC832DoNotImport(SqlDataReader rs) : this()
        {
            Init(rs);
        }

        private void Init(SqlDataReader rs)
        {
            // Column order follows the SELECT in List: Supplier first, then AcctNum.
            Supplier = Zenlavo.Utility.SqlHelper.GetString(rs, 0, string.Empty);
            AcctNum = rs.GetString(1);
        }

        public string Supplier { get { return _supplier; } internal set { _supplier = value; } }
        public string AcctNum { get { return _acctNum; } internal set { _acctNum = value; } }

        public static List<EC832DoNotImport> List()
        {
            List<EC832DoNotImport> retVal = new List<EC832DoNotImport>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The outer join keeps blocked rows whose sender has no supplier match, so
                // Supplier can come back as NULL, which Init reads as an empty string.
                cmd.CommandText = "Select Distinct Supplier, AcctNum " +
                                    "From EC_832NoImport with(NoLock) Left outer join PO_EDI_Suppliers " +
                                    "on EC_832NoImport.SenderID = PO_EDI_Suppliers.Sender_ID";

                //Nothing to pass in so use the normal execute method.
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        retVal.Add(new EC832DoNotImport(rs));
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// This will clear the not do import list for a specific supplier and account number -- re-enabling import to working
        /// </summary>
        /// <param name="inSupplier">Supplier External ID</param>
        /// <param name="inAccountNumber">Account Number</param>
        /// <returns>Operation Response list, if errors exist, for any error that occured</returns>
        public static OperationResponseList ClearDoNotImportList(string inSupplier, string inAccountNumber)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, false, "EC832DoNotImport");
            // Both values must be non-empty; otherwise nothing is deleted and an error result is
            // returned.
            if ((inSupplier != null && inSupplier != "") &&
                (inAccountNumber != null && inAccountNumber != ""))
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Rows are matched by account number and by every sender ID of the supplier,
                    // so one call can clear several rows.
                    cmd.CommandText = "Delete From EC_832NoImport Where AcctNum = @AcctNum " +
                        "and SenderID in (Select Sender_ID From PO_EDI_Suppliers with (NoLock) Where Supplier = @Supplier)";
                    cmd.Parameters.AddWithValue("@AcctNum", inAccountNumber);
                    cmd.Parameters.AddWithValue("@Supplier", inSupplier);
                    cmd.ExecuteNonQuery();
                }
            }
            else
            {
                retVal.AddResult("EC832DoNotImport", "Error: missing either Supplier or Account Number");
            }
            return retVal;
        }
    }
}
