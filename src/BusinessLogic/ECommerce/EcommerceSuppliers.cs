using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;

/***************************************************
 * Developer Notes:
 * 
 * Gets the list of supplier names and sender ids from the EComm and PO_EDI_Suppliers tables
 * ************************************************/
namespace Zenlavo.BusinessLogic.ECommerce 
{
    /// <summary>
    /// One supplier name paired with its EDI sender ID, built from EComm joined to
    /// PO_EDI_Suppliers.
    /// </summary>
    public class EcommerceSuppliers
    {
        private string _supplier;
        private string _senderID;

        private EcommerceSuppliers(SqlDataReader rs)
        {
            // Both columns are read as strings; a NULL Supp_Name is kept as null, and the Sender_ID
            // filter removes null sender IDs.
            _supplier = Utility.SqlHelper.GetNullableString(rs, 0);
            _senderID = rs.GetString(1);
        }

        /****************************************************/

        public string Supplier
        {
            get { return _supplier; }
            set { _supplier = value; }
        }

        public string SenderID
        {
            get { return _senderID; }
            set { _senderID = value; }
        }

        /// <summary>
        /// Gets thw list of supplier name and sender ids from the database , if the active parameter is not sent then it pulls th active list
        /// </summary>
        /// <param name="active"></param>
        /// <returns></returns>
        public static List<EcommerceSuppliers> GetSupplierAndSenderIDs(bool active = true)
        {
            List<EcommerceSuppliers> rval = new List<EcommerceSuppliers>();

            try
            {
                using (SqlCommand rq = DbLogon.SqlCommand)
                {
                    rq.CommandText = "SELECT EComm.Supp_Name, Sender_ID FROM EComm with(NOLOCK) " +
                        "LEFT OUTER JOIN PO_EDI_Suppliers WITH(NOLOCK) on Ecomm.Seq_Num = PO_EDI_Suppliers.SeqNum " +
                        "WHERE PO_EDI_Suppliers.Sender_ID is not NUll";

                    // The flag selects active suppliers only or inactive suppliers only; there is
                    // no option that returns both.
                    if (active)
                    {
                        rq.CommandText += " and EComm.Active = 1";
                    }
                    else
                    {
                        rq.CommandText += " and EComm.Active = 0";
                    }

                    using (SqlDataReader rs = rq.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rval.Add(new EcommerceSuppliers(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure is passed on to the caller, so an error is not mistaken for no
                // suppliers.
                throw;
            }

            return rval;
        }
    }
}
