/*
 * Loads and caches the Email Setup options through the AbstractSettings Get and Set helpers, with
 * one nullable backing field per property. Each getter reads its key only while its field is null.
 * It passes a default for when nothing is stored and keeps the result. Each setter writes first
 * and updates its field only when Set reports success, so a failed write leaves the cached value
 * unchanged. The user's own sending options are kept under BCOE/BIDPRO_OPTIONS, while the no-reply
 * account and the Graph and Google addresses are kept under SYSTEM_WIDE/EMAIL_SETUP. Reset clears
 * every field so the next read goes back to the store.
 */
using System;
using Zenlavo.Communication.Email;
using Zenlavo.Model.Flags;

namespace Zenlavo.Settings
{
    /// <summary>
    /// Wraps Email Setup settings found in bcoe SavedConfigurations.
    /// </summary>
    public class EmailSettings : AbstractSettings
    {
        /// <summary>
        /// Every backing field is nullable, and null means "not loaded yet" rather than a setting
        /// value, so false, zero and empty strings can be cached like any other value.
        /// </summary>
        private EmailType? _singleEmailType;
        /// <summary>
        /// Has no stored key of its own; ContactProvider fills it from SingleEmailType.
        /// </summary>
        private ContactType? _contactType;
        private EmailType? _massEmailType;
        private String _name;
        private String _emailAddress;
        private bool? _autoBcc;
        private String _signature;
        private String _smtpServer;
        /// <summary>
        /// Its fallback depends on UseSSL, so filling this field can also fill _useSsl.
        /// </summary>
        private int? _smtpPort;
        private String _smtpUsername;
        /// <summary>
        /// The credential fields hold plain text; only the copy written to or read from the store
        /// goes through SQLEncrypt/SQLDecrypt.
        /// </summary>
        private String _smtpPassword;
        private bool? _useAuthentication;
        private String _authenticationUsername;
        private String _authenticationPassword;
        private bool? _useSsl;
        private bool? _noReplyEnabled;
        /// <summary>
        /// The NoReply fields match the user-level fields one for one but load from
        /// SYSTEM_WIDE/EMAIL_SETUP; _noReplyEnabled has no user-level counterpart.
        /// </summary>
        private EmailType? _noReplySingleEmailType;
        private EmailType? _noReplyMassEmailType;
        private String _noReplyName;
        private String _noReplyEmailAddress;
        private bool? _noReplyAutoBcc;
        private String _noReplySignature;
        private String _noReplySmtpServer;
        private int? _noReplySmtpPort;
        private String _noReplySmtpUsername;
        private String _noReplySmtpPassword;
        private bool? _noReplyUseAuthentication;
        private String _noReplyAuthenticationUsername;
        private String _noReplyAuthenticationPassword;
        private bool? _noReplyUseSsl;
        /// <summary>
        /// The last four fields hold service base addresses; each getter passes a non-null default,
        /// so each is read from the store at most once until Reset.
        /// </summary>
        private String _graphUrl;
        private String _graphBetaUrl;
        private String _signInAuthority;
        private String _googleApiUrl;
        
        /// <summary>
        /// Internal Constructor
        /// </summary>
        /// <param name="username">Current users username</param>
        internal EmailSettings(String username) : base(username)
        {
            // Starts every field at null so nothing is read from the database until a property is
            // first used.
            Reset();
        }

        /// <summary>
        /// Resets the setting in the memory to Null. null will cause the value to read from the database.
        /// </summary>
        public override void Reset()
        {
            // Must list every backing field; a field left out here would keep returning its old
            // value after Reset, even once the stored setting has changed.
            _singleEmailType = null;
            // Clearing _contactType here is the only way ContactProvider gets recomputed, because
            // setting SingleEmailType does not touch it.
            _contactType = null;
            _massEmailType = null;
            _name = null;
            _emailAddress = null;
            _autoBcc = null;
            _signature = null;
            _smtpServer = null;
            _smtpPort = null;
            _smtpUsername = null;
            _smtpPassword = null;
            _useAuthentication = null;
            _authenticationUsername = null;
            _authenticationPassword = null;
            _useSsl = null;
            _noReplyEnabled = null;
            _noReplySingleEmailType = null;
            _noReplyMassEmailType = null;
            _noReplyName = null;
            _noReplyEmailAddress = null;
            _noReplyAutoBcc = null;
            _noReplySignature = null;
            _noReplySmtpServer = null;
            _noReplySmtpPort = null;
            _noReplySmtpUsername = null;
            _noReplySmtpPassword = null;
            _noReplyUseAuthentication = null;
            _noReplyAuthenticationUsername = null;
            _noReplyAuthenticationPassword = null;
            _noReplyUseSsl = null;
            _graphUrl = null;
            _graphBetaUrl = null;
            _signInAuthority = null;
            _googleApiUrl = null;
        }

        /// <summary>
        /// Which contact type should be used.  null value is something is wrong.
        /// </summary>
        public ContactType ContactProvider
        {
            // Has no setter; the value always comes from SingleEmailType through
            // ContactTypeHelper.Get.
            get
            {
                // The first read may also load and cache SingleEmailType; after that the derived
                // value is kept until Reset.
                if (_contactType == null)
                    _contactType = ContactTypeHelper.Get(SingleEmailType);

                return (ContactType)_contactType;
            }            
        }

        /// <summary>
        /// Normal email type.
        /// </summary>
        public EmailType SingleEmailType
        {
            get
            {
                // The key is named for Outlook but holds the whole EmailType as an integer;
                // EmailType.SMTP is used when nothing is stored.
                if (_singleEmailType == null)
                    _singleEmailType = Get(BCOE, BIDPRO_OPTIONS, "EMAIL-UseOutlook", EmailType.SMTP, false);

                return (EmailType)_singleEmailType;
            }
            // If Set returns false, the field keeps its earlier value, so the getter goes on
            // returning what was last loaded or successfully written.
            set
            {
                // The enum is written as its Int32 value, the same form the getter reads back, so
                // renumbering EmailType members would change how stored settings are read.
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-UseOutlook", (Int32)value))
                    _singleEmailType = value;
            }
        }

        /// <summary>
        /// Mass email type.
        /// </summary>
        public EmailType MassEmailType
        {
            get
            {
                // Uses a separate key from SingleEmailType, so single and mass mail can use
                // different EmailTypes.
                if (_massEmailType == null)
                    _massEmailType = Get(BCOE, BIDPRO_OPTIONS, "EMAIL-MassEmail", EmailType.SMTP, false);

                return (EmailType)_massEmailType;
            }
            set
            {
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-MassEmail", (Int32)value))
                    _massEmailType = value;
            }
        }

        /// <summary>
        /// users name who the email is from
        /// </summary>
        public String Name
        {
            get
            {
                // The empty default is not null, so it is cached, and a user with no stored name
                // is not queried again on every read.
                if (_name == null)
                    _name = Get(BCOE, BIDPRO_OPTIONS, "EMAIL-YourRealName", "", false);

                return _name;
            }
            set
            {
                // Passing null leaves _name null after a successful Set, so the next read queries
                // the store again.
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-YourRealName", value))
                    _name = value;
            }
        }

        /// <summary>
        /// users email address.
        /// </summary>
        public String EmailAddress
        {
            get
            {
                if (_emailAddress == null)
                    _emailAddress = Get(BCOE, BIDPRO_OPTIONS, "EMAIL-YourEMailAddress", "", false);

                return _emailAddress;
            }
            set
            {
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-YourEMailAddress", value))
                    _emailAddress = value;
            }
        }

        /// <summary>
        /// Weather or not a BCC should be automatically set to the current user.
        /// </summary>
        public Boolean AutoBCC
        {
            get
            {
                // Read through the bool overload of Get, while the setter writes 1 or 0, so the
                // stored form is an integer flag.
                if (_autoBcc == null)
                    _autoBcc = Get(BCOE, BIDPRO_OPTIONS, "EMAIL-AutoBCC", false, false);

                return (Boolean)_autoBcc;
            }
            set
            {
                // Writes 1 for true and 0 for false; every Boolean setter in this class uses the
                // same encoding.
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-AutoBCC", value ? 1 : 0))
                    _autoBcc = value;
            }
        }

        /// <summary>
        /// Email signature.
        /// </summary>
        public String Signauture
        {
            get
            {
                if (_signature == null)
                    _signature = Get(BCOE, BIDPRO_OPTIONS, "EMAIL-Signature", "", false);

                return _signature;
            }
            set
            {
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-Signature", value))
                    _signature = value;
            }
        }

        /// <summary>
        /// Smtp server address.
        /// </summary>
        public String SmtpServer
        {
            get
            {
                if (_smtpServer == null)
                    _smtpServer = Get(BCOE, BIDPRO_OPTIONS, "EMAIL-SMTPServer", "", false);

                return _smtpServer;
            }
            set
            {
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-SMTPServer", value))
                    _smtpServer = value;
            }
        }

        /// <summary>
        /// Smtp port.
        /// </summary>
        public Int32 SmtpPort
        {
            get
            {
                // The fallback port depends on UseSSL, so reading this property may also load and
                // cache UseSSL. The fallback, used only when no port is stored, is EmailProvider's
                // default port for the SSL setting.
                if (_smtpPort == null)
                    _smtpPort = Get(BCOE, BIDPRO_OPTIONS, "EMAIL-SMTPPort", UseSSL ? EmailProvider.DEFALUT_SSL_SMTP_PORT : EmailProvider.DEFAULT_SMTP_PORT, false);

                // Once _smtpPort holds a value, whether from the store, the fallback or the
                // setter, later changes to UseSSL do not alter it until Reset.
                return (Int32)_smtpPort;
            }
            set
            {
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-SMTPPort", value))
                    _smtpPort = value;
            }
        }

        /// <summary>
        /// MTP Username which may be different than users username.
        /// </summary>
        public String SmtpUsername
        {
            get
            {
                // The stored text goes through SQLDecrypt with the same number that the setter
                // passes to SQLEncrypt; the pair must stay matched, or a read returns text other
                // than what was saved.
                if (_smtpUsername == null)
                    _smtpUsername = SQLDecrypt(4, Get(BCOE, BIDPRO_OPTIONS, "EMAIL-UserName", "", false));

                return _smtpUsername;
            }
            set
            {
                // The cache keeps the plain value passed in, not the encrypted text written, so
                // the getter does not decrypt it again.
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-UserName", SQLEncrypt(4, value)))
                    _smtpUsername = value;
            }
        }

        /// <summary>
        /// Smtp server password which may be different than users password.
        /// </summary>
        public String SmtpPassword
        {
            get
            {
                // Each credential uses its own number (password 3, username 4, authentication name
                // 1, authentication password 2), and the no-reply credentials reuse the same
                // numbers.
                if (_smtpPassword == null)
                    _smtpPassword = SQLDecrypt(3, Get(BCOE, BIDPRO_OPTIONS, "EMAIL-Password", "", false));

                return _smtpPassword;
            }
            set
            {
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-Password", SQLEncrypt(3, value)))
                    _smtpPassword = value;
            }
        }

        /// <summary>
        /// weather or not the connections requires Authentication.
        /// </summary>
        public Boolean UseAuthentication
        {
            get
            {
                if (_useAuthentication == null)
                    _useAuthentication = Get(BCOE, BIDPRO_OPTIONS, "EMAIL-UseAuthentication", false, false);

                return (Boolean)_useAuthentication;
            }
            set
            {
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-UseAuthentication", value ? 1 : 0))
                    _useAuthentication = value;
            }
        }

        /// <summary>
        /// Authentication username.
        /// </summary>
        public String AuthenticationUsername
        {
            get
            {
                // As with the SMTP credentials, decryption happens once per load, and the result
                // stays in memory as plain text until Reset.
                if (_authenticationUsername == null)
                    _authenticationUsername = SQLDecrypt(1, Get(BCOE, BIDPRO_OPTIONS, "EMAIL-LoginAuthenticationName", "", false));

                return _authenticationUsername;
            }
            set
            {
                // Encrypts with 1, matching the getter's SQLDecrypt(1, ...); changing one side
                // alone breaks reading of values already stored.
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-LoginAuthenticationName", SQLEncrypt(1, value)))
                    _authenticationUsername = value;
            }
        }

        /// <summary>
        /// Authentication password.
        /// </summary>
        public String AuthenticationPassword
        {
            get
            {
                if (_authenticationPassword == null)
                    _authenticationPassword = SQLDecrypt(2, Get(BCOE, BIDPRO_OPTIONS, "EMAIL-LoginAuthenticationPassword", "", false));

                return _authenticationPassword;
            }
            set
            {
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-LoginAuthenticationPassword", SQLEncrypt(2, value)))
                    _authenticationPassword = value;
            }
        }

        /// <summary>
        /// weather or not the connection should be made secure with SSL.
        /// </summary>
        public Boolean UseSSL
        {
            get
            {
                // SmtpPort also reads this property when no port is cached, so the first SmtpPort
                // read may be what loads this field.
                if (_useSsl == null)
                    _useSsl = Get(BCOE, BIDPRO_OPTIONS, "EMAIL-SSL", false, false);

                return (Boolean)_useSsl;
            }
            set
            {
                if (Set(BCOE, BIDPRO_OPTIONS, "EMAIL-SSL", value ? 1 : 0))
                    _useSsl = value;
            }
        }

        /// <summary>
        /// Has no user-level counterpart; it is a 1/0 flag under SYSTEM_WIDE/EMAIL_SETUP whose
        /// default is false.
        /// </summary>
        public bool NoReplyEnabled
        {
            get
            {
                if (_noReplyEnabled == null)
                    _noReplyEnabled = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyEnabled", false, false);

                return (Boolean)_noReplyEnabled;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyEnabled", value ? 1 : 0))
                    _noReplyEnabled = value;
            }
        }

        /// <summary>
        /// Normal email type.
        /// </summary>
        public EmailType NoReplySingleEmailType
        {
            get
            {
                // Uses the same integer encoding of EmailType as SingleEmailType, under a NoReply
                // key, with EmailType.SMTP as the default.
                if (_noReplySingleEmailType == null)
                    _noReplySingleEmailType = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyUseOutlook", EmailType.SMTP, false);

                return (EmailType)_noReplySingleEmailType;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyUseOutlook", (Int32)value))
                    _noReplySingleEmailType = value;
            }
        }

        /// <summary>
        /// Mass email type.
        /// </summary>
        public EmailType NoReplyMassEmailType
        {
            get
            {
                // Kept separate from NoReplySingleEmailType, so the no-reply account can send
                // single and mass mail through different EmailTypes.
                if (_noReplyMassEmailType == null)
                    _noReplyMassEmailType = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyMassEmail", EmailType.SMTP, false);

                return (EmailType)_noReplyMassEmailType;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyMassEmail", (Int32)value))
                    _noReplyMassEmailType = value;
            }
        }

        /// <summary>
        /// users name who the email is from
        /// </summary>
        public String NoReplyName
        {
            get
            {
                if (_noReplyName == null)
                    _noReplyName = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyYourRealName", "", false);

                return _noReplyName;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyYourRealName", value))
                    _noReplyName = value;
            }
        }

        /// <summary>
        /// users email address.
        /// </summary>
        public String NoReplyEmailAddress
        {
            get
            {
                if (_noReplyEmailAddress == null)
                    _noReplyEmailAddress = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyYourEMailAddress", "", false);

                return _noReplyEmailAddress;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyYourEMailAddress", value))
                    _noReplyEmailAddress = value;
            }
        }

        /// <summary>
        /// Weather or not a BCC should be automatically set to the current user.
        /// </summary>
        public Boolean NoReplyAutoBCC
        {
            get
            {
                // A flag of its own; AutoBCC is not consulted.
                if (_noReplyAutoBcc == null)
                    _noReplyAutoBcc = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyAutoBCC", false, false);

                return (Boolean)_noReplyAutoBcc;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyAutoBCC", value ? 1 : 0))
                    _noReplyAutoBcc = value;
            }
        }

        /// <summary>
        /// Email signature.
        /// </summary>
        public String NoReplySignauture
        {
            get
            {
                if (_noReplySignature == null)
                    _noReplySignature = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplySignature", "", false);

                return _noReplySignature;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplySignature", value))
                    _noReplySignature = value;
            }
        }

        /// <summary>
        /// Smtp server address.
        /// </summary>
        public String NoReplySmtpServer
        {
            get
            {
                if (_noReplySmtpServer == null)
                    _noReplySmtpServer = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplySMTPServer", "", false);

                return _noReplySmtpServer;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplySMTPServer", value))
                    _noReplySmtpServer = value;
            }
        }

        /// <summary>
        /// Smtp port.
        /// </summary>
        public Int32 NoReplySmtpPort
        {
            get
            {
                // Example: with no stored port and NoReplySSL true, this reads and caches
                // NoReplySSL, then caches EmailProvider.DEFALUT_SSL_SMTP_PORT here; the user-level
                // UseSSL plays no part.
                if (_noReplySmtpPort == null)
                    _noReplySmtpPort = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplySMTPPort", NoReplyUseSSL ? EmailProvider.DEFALUT_SSL_SMTP_PORT : EmailProvider.DEFAULT_SMTP_PORT, false);

                return (Int32)_noReplySmtpPort;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplySMTPPort", value))
                    _noReplySmtpPort = value;
            }
        }

        /// <summary>
        /// MTP Username which may be different than users username.
        /// </summary>
        public String NoReplySmtpUsername
        {
            get
            {
                // Uses the same argument, 4, as SmtpUsername, so both usernames go through
                // SQLEncrypt/SQLDecrypt the same way.
                if (_noReplySmtpUsername == null)
                    _noReplySmtpUsername = SQLDecrypt(4, Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyUserName", "", false));

                return _noReplySmtpUsername;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyUserName", SQLEncrypt(4, value)))
                    _noReplySmtpUsername = value;
            }
        }

        /// <summary>
        /// Smtp server password which may be different than users password.
        /// </summary>
        public String NoReplySmtpPassword
        {
            get
            {
                if (_noReplySmtpPassword == null)
                    _noReplySmtpPassword = SQLDecrypt(3, Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyPassword", "", false));

                return _noReplySmtpPassword;
            }
            set
            {
                // As with SmtpPassword, the plain password is cached and only the SQLEncrypt(3,
                // ...) result is written.
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyPassword", SQLEncrypt(3, value)))
                    _noReplySmtpPassword = value;
            }
        }

        /// <summary>
        /// weather or not the connections requires Authentication.
        /// </summary>
        public Boolean NoReplyUseAuthentication
        {
            get
            {
                if (_noReplyUseAuthentication == null)
                    _noReplyUseAuthentication = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyUseAuthentication", false, false);

                return (Boolean)_noReplyUseAuthentication;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyUseAuthentication", value ? 1 : 0))
                    _noReplyUseAuthentication = value;
            }
        }

        /// <summary>
        /// Authentication username.
        /// </summary>
        public String NoReplyAuthenticationUsername
        {
            get
            {
                if (_noReplyAuthenticationUsername == null)
                    _noReplyAuthenticationUsername = SQLDecrypt(1, Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyLoginAuthenticationName", "", false));

                return _noReplyAuthenticationUsername;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyLoginAuthenticationName", SQLEncrypt(1, value)))
                    _noReplyAuthenticationUsername = value;
            }
        }

        /// <summary>
        /// Authentication password.
        /// </summary>
        public String NoReplyAuthenticationPassword
        {
            get
            {
                if (_noReplyAuthenticationPassword == null)
                    _noReplyAuthenticationPassword = SQLDecrypt(2, Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyLoginAuthenticationPassword", "", false));

                return _noReplyAuthenticationPassword;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplyLoginAuthenticationPassword", SQLEncrypt(2, value)))
                    _noReplyAuthenticationPassword = value;
            }
        }

        /// <summary>
        /// weather or not the connection should be made secure with SSL.
        /// </summary>
        public Boolean NoReplyUseSSL
        {
            get
            {
                // Feeds the fallback in NoReplySmtpPort, just as UseSSL feeds SmtpPort.
                if (_noReplyUseSsl == null)
                    _noReplyUseSsl = Get(SYSTEM_WIDE, EMAIL_SETUP, "NoReplySSL", false, false);

                return (Boolean)_noReplyUseSsl;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "NoReplySSL", value ? 1 : 0))
                    _noReplyUseSsl = value;
            }
        }

        /// <summary>
        /// Base address of the Microsoft Graph v1.0 API that mail, calendar and contacts go to.
        /// </summary>
        public String GraphUrl
        {
            get
            {
                // The getter returns the stored address as is, without checking or trimming it, so
                // a stored value fully replaces the v1.0 default.
                if (_graphUrl == null)
                    _graphUrl = Get(SYSTEM_WIDE, EMAIL_SETUP, "GraphUrl", "https://graph.microsoft.com/v1.0", false);

                return _graphUrl;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "GraphUrl", value))
                    _graphUrl = value;
            }
        }

        /// <summary>
        /// Base address of the Microsoft Graph beta API that Outlook tasks go to.
        /// </summary>
        public String GraphBetaUrl
        {
            get
            {
                // Stored under its own key and not derived from GraphUrl, so the two addresses can
                // be set independently.
                if (_graphBetaUrl == null)
                    _graphBetaUrl = Get(SYSTEM_WIDE, EMAIL_SETUP, "GraphBetaUrl", "https://graph.microsoft.com/beta", false);

                return _graphBetaUrl;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "GraphBetaUrl", value))
                    _graphBetaUrl = value;
            }
        }

        /// <summary>
        /// The Microsoft sign-in authority that Graph tokens are asked of. It is read once, when the
        /// sign-in client is first built; the sign-in library accepts only an https address.
        /// </summary>
        public String SignInAuthority
        {
            get
            {
                if (_signInAuthority == null)
                    _signInAuthority = Get(SYSTEM_WIDE, EMAIL_SETUP, "SignInAuthority", "https://login.microsoftonline.com/common/", false);

                return _signInAuthority;
            }
            set
            {
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "SignInAuthority", value))
                    _signInAuthority = value;
            }
        }

        /// <summary>
        /// Base address of the Google APIs that Gmail, Calendar and Tasks go to; empty means each
        /// service's own Google host.
        /// </summary>
        public String GoogleApiUrl
        {
            get
            {
                // Unlike the Graph addresses, this has no built-in address as its default; the
                // empty value is cached like any stored one.
                if (_googleApiUrl == null)
                    _googleApiUrl = Get(SYSTEM_WIDE, EMAIL_SETUP, "GoogleApiUrl", "", false);

                return _googleApiUrl;
            }
            set
            {
                // Caches exactly what was written, including an empty string, which returns to the
                // per-service hosts described above.
                if (Set(SYSTEM_WIDE, EMAIL_SETUP, "GoogleApiUrl", value))
                    _googleApiUrl = value;
            }
        }
    }
}
