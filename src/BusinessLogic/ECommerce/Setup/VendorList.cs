using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;

/********************************************************
* Developer Notes:
* 
* Gets the list of vendors paired with the sender ID
*********************************************************/

namespace Zenlavo.BusinessLogic.ECommerce.Setup
{
    /// <summary>
    /// A vendor name paired with its sender ID, kept in a dictionary keyed by sender ID.
    /// </summary>
    public class VendorList
    {
        // private/local logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(VendorList).FullName);

        private string _vendorName;
        private string _senderId;

        public VendorList()
        {
            _vendorName = "";
            _senderId = "";
        }

        public VendorList(string vn, string senderid) : this()
        {
            _vendorName = vn;
            _senderId = senderid;
        }

        /***********************************************************/

        public string VendorName
        {
            get { return _vendorName; }
        }

        public string SenderID
        {
            get { return _senderId; }
        }

        /// <summary>
        /// Using all of the records in the database up until 10/2017 we need to get distinct vendors, they come in with the same exact information unfortunately.
        /// The list of vendors and sender IDs in eComm don't match at all in some cases, an attempt to match them with a complicated join
        /// will result in errors because the sender ids don't match.
        /// This function will be used to gather a full list of all the vendors and their sender ids. 
        /// 
        /// Use only the sender id when locating individual records, as it's what is being sent with the EC Files.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, VendorList> GetVendors(bool isActive = true)
        {
            Dictionary<string, VendorList> rval = new Dictionary<string, VendorList>();

            try
            {
                using (SqlCommand rq = DbLogon.SqlCommand)
                {
                    // A left join lets a row come back with a NULL Sender_ID; such rows are
                    // skipped. Any other failure is logged and the dictionary filled so far is
                    // returned.
                    rq.CommandText = "Select Distinct Supp_Name, Sender_ID from EComm with (NoLock) " +
                                     "Left outer join PO_EDI_Suppliers with(noLock) on" +
                                     "[Ecomm].[Seq_Num] = [PO_EDI_Suppliers].[SeqNum] ";

                    // When isActive is false no filter is applied, so both active and inactive
                    // vendors are returned.
                    if (isActive)
                    {
                        rq.CommandText += " Where" +
                        "[Ecomm].[Active] = 1 ";
                    }

                    rq.CommandText += " order by" +
                                      " Supp_Name, Sender_ID ";

                    using (SqlDataReader rs = rq.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // The first name seen for a sender ID wins, in Supp_Name order; later
                            // names with the same ID are dropped.
                            if (!rs.IsDBNull(1) && !rval.ContainsKey(rs.GetString(1)))
                            {
                                rval.Add(rs.GetString(1), new VendorList(rs.GetString(0), rs.GetString(1)));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }

            return rval;
        }
    }
}
