/*
 * Represents a signed-in support-site user and the database work tied to that login. Login matches
 * a username and password against the login table, comparing with the database's CreateHash of the
 * password, and requires the joined customer row to have CMProspect equal to 0. It builds the user
 * from that row and keeps the plain password in memory for Token. The full constructor splits the
 * email list, asks DownloadPermissions whether support is active, flags a stored hash equal to a
 * fixed default, and looks up a date offset by country. The nested DownloadPermissionFlags reads
 * per-customer product flags from a stored procedure, and ChangePassword rewrites the stored hash
 * for this user's row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Text;

using Zenlavo.Database;
using Zenlavo.Endpoints.ZenDesk.Core;
using Zenlavo.Website.Downloads;

namespace Zenlavo.Website
{
    [DataContract]
    [KnownType(typeof(Organization))]
    public class WebsiteUser
    {
        /// <summary>
        /// Compared with the password hash column read at login; a match sets HasDefaultPassword.
        /// </summary>
        private static String DEFAULT_PASS_HASH = "91f0bf3236039239c2afc03a9072a8611fc384c8";

        private int _seqNum;
        private int _customerNumber;
        private String _username;
        /// <summary>
        /// Plain password set only by Login through the private Password setter; the Password
        /// getter returns an empty string, so this value is only reached through Token.
        /// </summary>
        private string _password;
        /// <summary>
        /// One entry per ';'-separated part of the customer's email field.
        /// </summary>
        private List<String> _email;
        private Boolean _isAdmin;
        private String _company;
        private Boolean _supportActive;
        private Boolean _hasDefaultPassword;
        /// <summary>
        /// Hours looked up from the customer's country by AccessCodeDateOffset.
        /// </summary>
        private int _dateOffsetHours;

        /// <summary>
        /// Thirteen product flags for one customer. All start true when zenlavoInternal is set and
        /// false otherwise, then the first row of the Internal_FileDownloadPermissions procedure
        /// overwrites twelve of them.
        /// </summary>
        internal class DownloadPermissionFlags
        {
            private Boolean _floorsToGo;
            private Boolean _floorClub;
            private Boolean _abbey;
            private Boolean _ProductImportExport;
            private Boolean _revelationXE;
            private Boolean _customerExporter;
            private Boolean _serviceImporter;
            private Boolean _ccaPricingTagging;
            private Boolean _contractPricing;
            private Boolean _activeZenlavo;
            private Boolean _isSql;
            private Boolean _isShowRoom;
            /// <summary>
            /// Exposed as ZenlavoInternal and set only from the zenlavoInternal argument; the
            /// procedure's row does not change it.
            /// </summary>
            private Boolean _rfsmInternal;

            internal DownloadPermissionFlags(int customer, bool zenlavoInternal)
            {
                if (zenlavoInternal)
                {
                    _floorsToGo = true;
                    _floorClub = true;
                    _abbey = true;
                    _ProductImportExport = true;
                    _revelationXE = true;
                    _customerExporter = true;
                    _serviceImporter = true;
                    _ccaPricingTagging = true;
                    _contractPricing = true;
                    _activeZenlavo = true;
                    _isSql = true;
                    _isShowRoom = true;
                    _rfsmInternal = true;
                }
                else
                {
                    _floorsToGo = false;
                    _floorClub = false;
                    _abbey = false;
                    _ProductImportExport = false;
                    _revelationXE = false;
                    _customerExporter = false;
                    _serviceImporter = false;
                    _ccaPricingTagging = false;
                    _contractPricing = false;
                    _activeZenlavo = false;
                    _isSql = false;
                    _isShowRoom = false;
                    _rfsmInternal = false;
                }

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "Internal_FileDownloadPermissions";
                    cmd.Parameters.AddWithValue("CustNum", customer);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // No row leaves every flag at the default chosen by zenlavoInternal. A row
                        // replaces those defaults even for internal users, so a 0 column turns a
                        // flag off. Exceptions from the query are not caught in this constructor.
                        if (reader.Read())
                        {
                            // column 0 = is floors2go Flag
                            _floorsToGo = ConvertToBool(reader.GetInt32(0));
                            // column 1 = is Floor Club Flag
                            _floorClub = ConvertToBool(reader.GetInt32(1));
                            // column 2 = is Abbey Flag
                            _abbey = ConvertToBool(reader.GetInt32(2));
                            // column 3 = is Product Import/Export Flag
                            _ProductImportExport = ConvertToBool(reader.GetInt32(3));
                            // column 4 = is Revelation Flag
                            _revelationXE = ConvertToBool(reader.GetInt32(4));
                            // column 5 = is Customer Exporter Flag
                            _customerExporter = ConvertToBool(reader.GetInt32(5));
                            // column 6 = is Service Importer Flag
                            _serviceImporter = ConvertToBool(reader.GetInt32(6));
                            // column 7 = is CCA Pricing Flag
                            _ccaPricingTagging = ConvertToBool(reader.GetInt32(7));
                            // column 8 = is Contract Pricing Flag
                            _contractPricing = ConvertToBool(reader.GetInt32(8));
                            // column 9 = is Active ZENLAVO Flag
                            _activeZenlavo = ConvertToBool(reader.GetInt32(9));
                            // column 10 = is SQL Flag
                            _isSql = ConvertToBool(reader.GetInt32(10));
                            // column 11 = is ShowRoom Flag
                            _isShowRoom = ConvertToBool(reader.GetInt32(11));
                        }
                    }
                }
            }

            private Boolean ConvertToBool(int value)
            {
                // Any positive column value means true; zero and negatives mean false, e.g. 2
                // gives true and -1 gives false.
                return (value > 0) ? true : false;
            }

            public Boolean FloorsToGo
            {
                get { return _floorsToGo; }
            }
            public Boolean FloorClub
            {
                get { return _floorClub; }
            }
            public Boolean Abbey
            {
                get { return _abbey; }
            }
            public Boolean ProductImportExport
            {
                get { return _ProductImportExport; }
            }
            public Boolean RevelationXE
            {
                get { return _revelationXE; }
            }
            public Boolean CustomerExporter
            {
                get { return _customerExporter; }
            }
            public Boolean ServiceImporter
            {
                get { return _serviceImporter; }
            }
            public Boolean CCAPricingTagging
            {
                get { return _ccaPricingTagging; }
            }
            public Boolean ContractPricing
            {
                get { return _contractPricing; }
            }
            public Boolean ActiveZenlavo
            {
                get { return _activeZenlavo; }
            }
            public Boolean IsSQL
            {
                get { return _isSql; }
            }
            public Boolean IsShowRoom
            {
                get { return _isShowRoom; }
            }
            public Boolean ZenlavoInternal
            {
                get { return _rfsmInternal; }
            }
        }

        /// <summary>
        /// A user with no identity and empty strings; HasDefaultPassword starts true and the email
        /// list is empty.
        /// </summary>
        public WebsiteUser()
        {
            _seqNum = 0;
            _customerNumber = 0;
            _username = "";
            _password = "";
            _email = new List<string>();
            _isAdmin = false;
            _company = "";
            _supportActive = false;
            _hasDefaultPassword = true;
            _dateOffsetHours = 0;
        }

        /// <summary>
        /// Chains to the default constructor first, then overwrites each field from the arguments.
        /// </summary>
        public WebsiteUser(int seqNum, int customerNumber, String username, String email, Boolean isAdmin, 
            String company, List<int> ignoreActiveSupport, String passHash, String country) : this()
        {
            _seqNum = seqNum;
            _customerNumber = customerNumber;
            _username = username;
            _email = new List<string>(email.Split(';'));
            _isAdmin = isAdmin;
            _company = company;
            // Support status is decided once here; ignoreActiveSupport is passed unchanged to that
            // check.
            _supportActive = Downloads.DownloadPermissions.CheckSupportActive(_customerNumber, ignoreActiveSupport);
            // Exact, case-sensitive string comparison of the stored hash as read from the
            // database.
            _hasDefaultPassword = (passHash == DEFAULT_PASS_HASH) ? true : false;
            _dateOffsetHours = AccessCodeDateOffset.GetOffset(country);
        }

        [IgnoreDataMember]
        public Int32 SeqNum
        {
            get { return _seqNum; }
            set { }
        }
        [IgnoreDataMember]
        public int CustomerNumber
        {
            get { return _customerNumber; }
            set { }
        }
        [DataMember]
        public string Username
        {
            get { return _username; }
            set { }
        }
        [IgnoreDataMember]
        internal string Password
        {
            // Always returns an empty string; the real value is only set by Login and read through
            // Token.
            get
            {
                return "";
            }
            private set { _password = value; }
        }
        [DataMember]
        public List<string> Email
        {
            get { return _email; }
            set { _email = value; }
        }
        [DataMember]
        public bool IsAdmin
        {
            get { return _isAdmin; }
            set { }
        }
        [DataMember]
        public string Company
        {
            get { return _company;  }
            set {  }
        }
        [IgnoreDataMember]
        public Boolean SupportActive
        {
            get
            {
                // Admins count as having active support whatever the stored value.
                if (_isAdmin)
                {
                    return true;
                }

                return _supportActive;
            }
            set { }
        }
        [IgnoreDataMember]
        public Boolean HasDefaultPassword
        {
            get { return _hasDefaultPassword; }
            set { }
        }

        [IgnoreDataMember]
        public String Token
        {
            // Joins username and password with ':' and Base64-encodes the UTF-8 bytes, the layout
            // of an HTTP Basic credential; e.g. 'ann' and 'pw' give 'YW5uOnB3'. A user not built
            // by Login has an empty password, so only 'username:' is encoded.
            get { return Convert.ToBase64String(Encoding.UTF8.GetBytes(_username + ":" + _password)); }
            set { }
        }

        [IgnoreDataMember]
        public int DateOffsetHours
        {
            get { return _dateOffsetHours; }
            set { }
        }

        public Boolean ChangePassword(string newPassword)
        {
            Boolean result = false;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The new password is hashed in the database by CreateHash, the same function
                    // Login compares against. _password and HasDefaultPassword on this object are
                    // left unchanged, so Token keeps encoding the password given at login.
                    command.CommandText = "UPDATE [dbo].[Internal_ZenlavoSupportLogin] SET [Password]=dbo.CreateHash(@NewPass) WHERE [SeqNum]=@SeqNum";
                    command.Parameters.AddWithValue("@NewPass", newPassword);
                    command.Parameters.AddWithValue("@SeqNum", _seqNum);

                    result = Zenlavo.Utility.SqlHelper.ExecuteUpdate(command);
                }
            }
            catch (Exception)
            {
                // Any exception reports false, the same result as an update that ExecuteUpdate
                // reports as failed.
                result = false;
            }

            return result;
        }

        public override string ToString()
        {
            return this._username;
        }

        public override bool Equals(object obj)
        {
            // Equality is by login row key only, ignoring username and customer.
            return (obj != null && obj is WebsiteUser && ((WebsiteUser)obj).SeqNum == this._seqNum);
        }

        public override int GetHashCode()
        {
            return _seqNum.GetHashCode();
        }

        public static WebsiteUser Login(String username, String password, List<int> ignoreActiveSupport)
        {
            WebsiteUser user = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The CMProspect condition applies to the left-joined customer, so a login
                    // with no customer row is dropped, since a NULL CMProspect fails the
                    // comparison.
                    command.CommandText = "SELECT I.[SeqNum],I.[Customer],COALESCE(C.[EMail],'') AS [Email],COALESCE(C.[Cust_Name],'') AS [CustName], I.[IsAdmin],I.[Password],COALESCE(C.[Country],'') " +
                        "FROM [dbo].[Internal_ZenlavoSupportLogin] I WITH(NOLOCK) " +
                        "LEFT OUTER JOIN [dbo].[Customer] C WITH(NOLOCK) ON I.[Customer]=C.[SeqNum] " +
                        "WHERE C.[CMProspect]=0 AND I.[Username]=@Username AND I.[Password]=dbo.CreateHash(@Password)";
                    command.Parameters.AddWithValue("@Username", username);
                    command.Parameters.AddWithValue("@Password", password);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Only the first matching row is used; no match leaves user null.
                        if (reader.Read())
                        {
                            // Column order differs from the constructor's parameters: email is
                            // index 2, company 3, admin flag 4, hash 5 and country 6.
                            user = new WebsiteUser(reader.GetInt32(0), reader.GetInt32(1), username, reader.GetString(2), reader.GetBoolean(4), reader.GetString(3), ignoreActiveSupport, reader.GetString(5), reader.GetString(6));
                            // Keeps the plain password given to Login, which Token encodes.
                            user.Password = password;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a database error, returns null, the same result as wrong
                // credentials.
                user = null;
            }

            return user;
        }
    }
}
