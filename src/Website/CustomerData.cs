/*
 * Looks up the customer and contact details tied to a Zendesk email and customer number, and
 * records new email links. Get first reads a joined Customer, License and ZendeskUsers row; if
 * none matches, it falls back to DownloadPermissions for the same number. On bad input or any
 * exception it still returns an object, with Valid false. Add inserts the ZendeskUsers row that a
 * later Get can find, always with access code 0.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Endpoints.ZenDesk.Core;
using Zenlavo.Website.Downloads;

namespace Zenlavo.Website
{
    [JsonObject]
    public class CustomerData
    {
        /// <summary>
        /// Used by Newtonsoft and as the empty result; Valid stays false, so callers check it
        /// rather than checking for null.
        /// </summary>
        [JsonConstructor]
        private CustomerData()
        {
            this.CustomerSeqNum = 0;
            this.ZenlavoLicenseCount = 0;
            this.AllowAccessCode = false;
            this.EmailAddress = "";
            this.Telephone1 = "";
            this.Telephone2 = "";
            this.IsSupportActive = false;
            this.Valid = false;
        }
        private CustomerData(SqlDataReader rs) : this()
        {
            // Column positions follow the SELECT in Get: 0 is SeqNum as int, 1 is RFMSCNT as
            // smallint, 2 is accesscode as a byte where only 1 means allowed, 3 is the email, and
            // 4 and 5 are the telephones. A NULL in any of these makes the typed getter throw,
            // which Get turns into an invalid result.
            this.CustomerSeqNum = rs.GetInt32(0);
            this.ZenlavoLicenseCount = rs.GetInt16(1);
            this.AllowAccessCode = rs.GetByte(2) == 1 ? true : false;
            this.EmailAddress = rs.GetString(3);
            this.Telephone1 = rs.GetString(4);
            this.Telephone2 = rs.GetString(5);
            // Support status comes from this separate call, not from the query row.
            this.IsSupportActive = DownloadPermissions.CheckSupportActive(this.CustomerSeqNum, null);
            this.Valid = true;
        }
        internal CustomerData(DownloadPermissions downloadPermissions) : this()
        {
            // With a null permissions object the instance keeps its defaults and Valid stays
            // false; otherwise the access code is forced off and the email is left empty.
            if (downloadPermissions != null)
            {
                this.CustomerSeqNum = downloadPermissions.CustomerSeqNum;
                this.ZenlavoLicenseCount = downloadPermissions.ZenlavoLicenseCount;
                this.AllowAccessCode = false;
                this.EmailAddress = "";
                this.Telephone1 = downloadPermissions.Telephone1;
                this.Telephone2 = downloadPermissions.Telephone2;
                this.IsSupportActive = downloadPermissions.IsSupportActive;
                this.Valid = true;
            }
        }

        [JsonProperty]
        public int CustomerSeqNum { get; private set; }
        [JsonProperty]
        public int ZenlavoLicenseCount { get; private set; }
        [JsonProperty]
        public bool AllowAccessCode { get; private set; }
        [JsonProperty]
        public bool IsSupportActive { get; private set; }
        [JsonProperty]
        public string EmailAddress { get; private set; }
        [JsonProperty]
        public string Telephone1 { get; private set; }
        [JsonProperty]
        public string Telephone2 { get; private set; }
        [JsonProperty]
        public bool Valid { get; private set; }
        
        public static CustomerData Get(string zenlavoCustomerSeqnum, string zendeskEmail)
        {
            CustomerData rtrn = null;
            try
            {
                int intCustomerSeqnum;
                // A non-numeric number or a blank email skips all database work; rtrn stays null,
                // and the finally block replaces it with an invalid instance.
                if (int.TryParse(zenlavoCustomerSeqnum, out intCustomerSeqnum) && !string.IsNullOrWhiteSpace(zendeskEmail))
                {
                    using (SqlCommand z = DbLogon.SqlCommand)
                    {
                        z.CommandText = @"SELECT C.[SeqNum],L.[RFMSCNT],ZU.[accesscode],ZU.[email],C.[Telephone1],C.[Telephone2]
                                    FROM [dbo].[Customer] C WITH(NOLOCK)
                                    JOIN [dbo].[License] L WITH(NOLOCK) ON C.[SeqNum]=L.[Cust_SeqNum]
                                    JOIN [dbo].[ZendeskUsers] ZU WITH(NOLOCK) ON C.[SeqNum]=ZU.[CustSeqNum]
                                    WHERE ZU.[CustSeqNum]=@SeqNum AND ZU.[email]=@Email";

                        z.AddWithValue("@SeqNum", intCustomerSeqnum);
                        z.AddWithValue("@Email", zendeskEmail);

                        using (SqlDataReader rs = z.ExecuteReader())
                        {
                            // Only the first row is read, so if the joins match several License
                            // rows the rest are ignored.
                            if (rs.Read())
                                rtrn = new CustomerData(rs);
                        }
                    }
                    if (rtrn == null)
                    {
                        // Reached when no ZendeskUsers row links this email to the number; the
                        // result can then be Valid while carrying no email and AllowAccessCode
                        // false.
                        DownloadPermissions dp = new DownloadPermissions(Convert.ToInt32(intCustomerSeqnum));
                        if (dp != null)
                            rtrn = new CustomerData(dp);
                    }
                }
            }
            catch (Exception ex)
            {
                rtrn = new CustomerData();
            }
            finally
            {
                if (rtrn == null)
                    rtrn = new CustomerData();
            }
            return rtrn;
        }

        public static SqlResponse Add(int zenlavoCustomerSeqnum, string name, string zendeskEmail)
        {
            SqlResponse rtrn = new SqlResponse();
            try
            {
                using (SqlCommand z = DbLogon.SqlCommand)
                {
                    z.CommandText = @"INSERT INTO [dbo].[ZendeskUsers] ([CustSeqNum],[Name],[Email],[AccessCode]) 
                                  VALUES (@CustSeqNum, @Name, @Email, 0)";

                    z.AddWithValue("@CustSeqNum", zenlavoCustomerSeqnum);
                    z.AddWithValue("@Name", System.Data.SqlDbType.VarChar, 512, name);
                    z.AddWithValue("@Email", System.Data.SqlDbType.VarChar, 512, zendeskEmail);

                    // Any exception thrown here or while building the command is caught and
                    // returned inside a SqlResponse rather than raised, so callers must inspect
                    // the response.
                    rtrn = z.ExecuteInsertWithErrorReporting();
                }
            }
            catch (Exception ex)
            {
                rtrn = new SqlResponse(ex);
            }
            return rtrn;
        }
    }
}
