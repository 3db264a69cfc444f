/*
 * Sends an EmailMessage through one of four back ends chosen from the system email settings, and
 * records each outcome in an EmailSendResults. Send picks the back end from the mass-email and
 * no-reply flags, fills a blank From address, and checks every address in CanSend. It then hands
 * the message to the Gmail API, Microsoft Graph, an SMTP server or a hidden local Outlook process,
 * and send failures are written into the shared results object rather than thrown. SendCustomSMTP
 * and the Send overloads that take an explicit host and credentials can also be called directly,
 * and they report success as a bool. EmailSendResults keeps one ResultEntry per address or label,
 * the first entry for a key wins, and it can be serialized with Newtonsoft.Json.
 */
using MimeKit;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Zenlavo.Communication.Email
{
    public static class EmailProvider
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EmailProvider).FullName);

        /// <summary>
        /// Public, mutable defaults that SendCustomSMTP falls back on when it is given a port of
        /// zero or less; DEFALUT_SSL_SMTP_PORT is used when SSL is requested.
        /// </summary>
        public static int DEFAULT_SMTP_PORT = 25;
        public static int DEFALUT_SSL_SMTP_PORT = 587;

        public static async Task<EmailSendResults> Send(bool massEmail, bool noReply, EmailMessage message)
        {
            // The back end comes from a two-by-two choice: mass and no-reply gives
            // NoReplyMassEmailType, mass alone gives MassEmailType, no-reply alone gives
            // NoReplySingleEmailType, and neither gives SingleEmailType.
            Model.Flags.EmailType emailType = Model.Flags.EmailType.Unknown;
            string signature = "";
            if(massEmail)
            {
                if(noReply)
                {
                    emailType = DbLogon.SystemConfiguration.EmailSettings.NoReplyMassEmailType;
                    signature = DbLogon.SystemConfiguration.EmailSettings.NoReplySignauture;
                }
                else
                {
                    emailType = DbLogon.SystemConfiguration.EmailSettings.MassEmailType;
                    signature = DbLogon.SystemConfiguration.EmailSettings.Signauture;
                }
            }
            else
            {
                if(noReply)
                {
                    emailType = DbLogon.SystemConfiguration.EmailSettings.NoReplySingleEmailType;
                    signature = DbLogon.SystemConfiguration.EmailSettings.NoReplySignauture;
                }
                else
                {
                    emailType = DbLogon.SystemConfiguration.EmailSettings.SingleEmailType;
                    signature = DbLogon.SystemConfiguration.EmailSettings.Signauture;
                }
            }

            // Only a blank From is replaced, so a From set by the caller is kept. The caller's
            // message object is changed in place. A null message skips this step and is rejected
            // later by CanSend.
            if(message != null && string.IsNullOrWhiteSpace(message.From))
            {
                if (noReply)
                {
                    message.From = DbLogon.SystemConfiguration.EmailSettings.NoReplyEmailAddress;
                }
                else
                {
                    message.From = DbLogon.SystemConfiguration.EmailSettings.EmailAddress;
                }
            }
            // The results object is built after From has been defaulted, so it records the address
            // that will actually be used as sender.
            EmailSendResults ret = new EmailSendResults(emailType, message != null ? message.From : null, massEmail, noReply);

            // CanSend both validates and writes error entries into ret. When it returns false, no
            // back end is called and ret holds only those validation errors.
            bool canSendResults = CanSend(message, ret);

            if(canSendResults)
            {
                // Unknown, or any value not listed here, falls to the default case and records an
                // error entry without sending.
                switch (emailType)
                {
                    case Model.Flags.EmailType.Google:
                        LOG.Info("Email Protocol: Google");
                        SendGoogle(message, ret);
                        break;
                    case Model.Flags.EmailType.Microsoft:
                        LOG.Info("Email Protocol: Office 365");
                        await SendMicrosoft(message, ret);
                        break;
                    case Model.Flags.EmailType.SMTP:
                        LOG.Info("Email Protocol: SMTP");
                        SendSMTP(noReply, message, ret);
                        break;
                    case Model.Flags.EmailType.LocalOutlook:
                        LOG.Info("Email Protocol: Local Outlook");
                        // SendLocalOutlook has no catch of its own, so a failure such as Outlook
                        // not starting is caught here and stored as an "Exception N" entry.
                        try
                        {
                            SendLocalOutlook(message, ret);
                        }
                        catch (Exception e)
                        {
                            ret.AddResults(e);
                        }
                        break;
                    default:
                        ret.AddResults("unkown email type", true, "No email sent");
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns true only when the message is non-null, has at least one To address, and every
        /// From, To, BCC and CC address passes ValidateEmailAddress.
        /// </summary>
        private static bool CanSend(EmailMessage message, EmailSendResults sendResults)
        {
            bool ret = true;

            if(message != null && message.To.Count > 0)
            {
                bool addressValid = ValidateEmailAddress(message.From);
                if (!addressValid)
                {
                    sendResults.AddResults(message.From, true, "Invalid From email address '" + message.From + "'");
                }
                ret &= addressValid;

                foreach (string toAddress in message.To)
                {
                    addressValid = ValidateEmailAddress(toAddress);
                    if (!addressValid)
                    {
                        sendResults.AddResults(toAddress, true, "Invalid To email address '" + toAddress + "'");
                    }
                    ret &= addressValid;
                }

                foreach (string bccAddress in message.BCC)
                {
                    addressValid = ValidateEmailAddress(bccAddress);
                    if (!addressValid)
                    {
                        sendResults.AddResults(bccAddress, true, "Invalid BCC email address '" + bccAddress + "'");
                    }
                    ret &= addressValid;
                }

                foreach (string ccAddress in message.CC)
                {
                    addressValid = ValidateEmailAddress(ccAddress);
                    if (!addressValid)
                    {
                        sendResults.AddResults(ccAddress, true, "Invalid CC email address '" + ccAddress + "'");
                    }
                    ret = ret && addressValid;
                }
            }
            else
            {
                // The null check comes first so that message.To is never read on a null message.
                // Both cases store a single error entry under a fixed label.
                if(message == null)
                {
                    sendResults.AddResults("null", true, "null message");
                }
                else if (message.To.Count == 0)
                {
                    sendResults.AddResults("no to address", true, "no to address provided");
                }
                ret = false;
            }
            return ret;
        }

        //https://www.codeproject.com/Articles/708185/How-To-Validate-an-Address-of-an-Email
        public static bool ValidateEmailAddress(string emailAddress)
        {
            bool ret = false;
            try
            {
                if(!string.IsNullOrWhiteSpace(emailAddress))
                {
                    ret = System.Text.RegularExpressions.Regex.IsMatch(emailAddress, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
            }
            catch(Exception e)
            {
                ret = false;
            }
            return ret;
        }
        private static void SendGoogle(EmailMessage message, EmailSendResults sendResults)
        {
            try
            {
                // SendGmailService authenticates on every call and returns null on any failure. A
                // null service leads to the "Authentication" error entry below.
                Google.Apis.Gmail.v1.GmailService service = GoogleServiceProvider.SendGmailService();

                if (service != null)
                {
                    // The message is first built as a System.Net.Mail MailMessage so that MimeKit
                    // can convert it to MIME. An attachment path that does not exist throws here
                    // and is caught by the outer handler.
                    MailMessage mailMessage = new MailMessage();
                    foreach (String address in message.To)
                    {
                        mailMessage.To.Add(address);
                    }
                    foreach (String address in message.CC)
                    {
                        mailMessage.CC.Add(address);
                    }
                    foreach (String address in message.BCC)
                    {
                        mailMessage.Bcc.Add(address);
                    }
                    mailMessage.From = new MailAddress(message.From);
                    mailMessage.Subject = message.Subject;
                    mailMessage.Body = message.GetBodyForSending();
                    mailMessage.IsBodyHtml = message.AsHtml;

                    foreach (string attachmentPath in message.AttachmentPaths)
                    {
                        mailMessage.Attachments.Add(new System.Net.Mail.Attachment(attachmentPath));
                    }
                    foreach(System.Net.Mail.Attachment attachment in message.Attachments)
                    {
                        mailMessage.Attachments.Add(attachment);
                    }

                    var mimeMessage = MimeMessage.CreateFromMailMessage(mailMessage);
                    var gmessage = new Google.Apis.Gmail.v1.Data.Message();
                    // The Gmail API takes the whole MIME text in Raw, encoded as base64url.
                    gmessage.Raw = Utility.Utilities.Base64UrlEncode(mimeMessage.ToString());

                    // "me" is the Gmail API alias for the account that the credential belongs to.
                    Google.Apis.Gmail.v1.UsersResource.MessagesResource.SendRequest request = service.Users.Messages.Send(gmessage, "me");
                    try
                    {
                        request.Execute();
                        // Success or failure is recorded once under the comma-joined To list, not
                        // per recipient. CC and BCC addresses get no entries of their own.
                        sendResults.AddResults(string.Join(",", message.To), false, "Email sent");
                    }
                    catch (Exception e)
                    {
                        sendResults.AddResults(string.Join(",", message.To), true, "Email not sent: "+e.Message);
                    }
                }
                else
                {
                    sendResults.AddResults("Authentication", true, "Failed to authenticate");
                }
            }
            catch (Exception e2)
            {
                // Errors while building the message or getting the service end up here and are
                // stored as an "Exception N" entry.
                sendResults.AddResults(e2);
            }
        }
        
        /// <summary>
        /// The token is requested for the From address, so From should match a cached Microsoft
        /// account; otherwise GetToken falls back to an interactive sign-in.
        /// </summary>
        private static async Task<bool> SendMicrosoft(EmailMessage message, EmailSendResults sendResults)
        {
            try
            {
                MicrosoftSync.MSOauthToken token = await MSServiceProvider.GetToken(message.From, new string[] { MicrosoftSync.Graph.Mail.Message.SCOPE });

                if (token != null)
                {
                    MicrosoftSync.Graph.Mail.Message toSend = new MicrosoftSync.Graph.Mail.Message();
                    foreach (String address in message.To)
                    {
                        toSend.ToRecipients.Add(new MicrosoftSync.Graph.Mail.Recipient(address));
                    }
                    foreach (String address in message.BCC)
                    {
                        toSend.BBCRecipients.Add(new MicrosoftSync.Graph.Mail.Recipient(address));
                    }
                    foreach (String address in message.CC)
                    {
                        toSend.CCRecipients.Add(new MicrosoftSync.Graph.Mail.Recipient(address));
                    }
                    toSend.Sender = new MicrosoftSync.Graph.Mail.Recipient(message.From);
                    toSend.Subject = message.Subject;
                    
                    MicrosoftSync.Common.BodyType bodyType = message.AsHtml ? MicrosoftSync.Common.BodyType.HTML : MicrosoftSync.Common.BodyType.Text;
                    toSend.ItemBody = new MicrosoftSync.Common.ItemBody(bodyType, message.GetBodyForSending());

                    // Only files in AttachmentPaths that exist on disk are attached; missing paths
                    // are skipped without a result entry. HasAttachments is set from the count of
                    // files actually added.
                    int validAttachments = 0;
                    foreach (string attachmentPath in message.AttachmentPaths)
                    {
                        if (System.IO.File.Exists(attachmentPath))
                        {
                            toSend.Attachments.Add(new MicrosoftSync.Graph.Mail.FileAttachment(attachmentPath));
                            validAttachments++;
                        }
                    }
                    toSend.HasAttachments = validAttachments > 0;

                    if (toSend.Send(token, true, true))
                    {
                        sendResults.AddResults(string.Join(",", message.To), false, "Email sent");
                    }
                    else
                    {
                        sendResults.AddResults(string.Join(",", message.To), true, "Email not sent");
                    }
                }
                else
                {
                    sendResults.AddResults("Authentication", true, "Failed to authenticate");
                }
            }
            catch (Exception e)
            {
                sendResults.AddResults(e);
            }
            // Returns true when any entry in sendResults is an error, so true means failure. Send
            // awaits this method and reads the outcome from the results object instead.
            return sendResults.IsError;
        }

        /// <summary>
        /// The no-reply path uses its own server, port, SSL flag and login. The normal path takes
        /// its login from the Authentication* pair when UseAuthentication is set, and from the
        /// Smtp* pair otherwise.
        /// </summary>
        private static void SendSMTP(bool noReply, EmailMessage message, EmailSendResults sendResults)
        {
            string host = "";
            int port = 0;
            bool ssl = false;
            string username = "";
            string password = "";

            if (noReply)
            {
                host = DbLogon.SystemConfiguration.EmailSettings.NoReplySmtpServer;
                port = DbLogon.SystemConfiguration.EmailSettings.NoReplySmtpPort;
                ssl = DbLogon.SystemConfiguration.EmailSettings.NoReplyUseSSL;
                username = DbLogon.SystemConfiguration.EmailSettings.NoReplySmtpUsername;
                password = DbLogon.SystemConfiguration.EmailSettings.NoReplySmtpPassword;
            }
            else
            {
                host = DbLogon.SystemConfiguration.EmailSettings.SmtpServer;
                port = DbLogon.SystemConfiguration.EmailSettings.SmtpPort;
                ssl = DbLogon.SystemConfiguration.EmailSettings.UseSSL;

                if (DbLogon.SystemConfiguration.EmailSettings.UseAuthentication)
                {
                    username = DbLogon.SystemConfiguration.EmailSettings.AuthenticationUsername;
                    password = DbLogon.SystemConfiguration.EmailSettings.AuthenticationPassword;
                }
                else
                {
                    username = DbLogon.SystemConfiguration.EmailSettings.SmtpUsername;
                    password = DbLogon.SystemConfiguration.EmailSettings.SmtpPassword;
                }
            }

            SendCustomSMTP(host, port, ssl, username, password, message, sendResults);
        }

        /// <summary>
        /// Returns true only when the message was handed to the SMTP server without an exception.
        /// sendResults is optional, and every write to it is guarded by a null check.
        /// </summary>
        public static bool SendCustomSMTP(string host, int port, bool useSsl, string username, string password, EmailMessage message, EmailSendResults sendResults=null)
        {
            bool ret = true;
            try
            {
                if (message != null)
                {
                    // A port of zero or less is replaced by the class default for the chosen mode.
                    // For example, port 0 with useSsl true connects on DEFALUT_SSL_SMTP_PORT
                    // (587), and with useSsl false on DEFAULT_SMTP_PORT (25).
                    if (port <= 0)
                    {
                        if(useSsl)
                        {
                            port = DEFALUT_SSL_SMTP_PORT;
                        }
                        else
                        {
                            port = DEFAULT_SMTP_PORT;
                        }
                    }

                    SmtpClient smtpClient = new SmtpClient(host, port);

                    // EnableSsl and Credentials are set only when both username and password are
                    // non-empty. Without both, useSsl has no effect and the client keeps its
                    // default of no SSL.
                    if (username != null && password != null && username.Length > 0 && password.Length > 0)
                    {
                        smtpClient.UseDefaultCredentials = false;
                        smtpClient.EnableSsl = useSsl;
                        smtpClient.Credentials = new System.Net.NetworkCredential(username, password);
                    }
                    // The using block disposes the MailMessage after the send, whether the send
                    // succeeds or fails.
                    using (MailMessage mailMessage = new MailMessage())
                    {
                        foreach (String address in message.To)
                        {
                            mailMessage.To.Add(address);
                        }
                        foreach (String address in message.CC)
                        {
                            mailMessage.CC.Add(address);
                        }
                        foreach (String address in message.BCC)
                        {
                            mailMessage.Bcc.Add(address);
                        }
                        mailMessage.From = new MailAddress(message.From);
                        mailMessage.Subject = message.Subject;
                        mailMessage.Body = message.GetBodyForSending();
                        mailMessage.IsBodyHtml = message.AsHtml;

                        foreach (string attachmentPath in message.AttachmentPaths)
                        {
                            mailMessage.Attachments.Add(new System.Net.Mail.Attachment(attachmentPath));
                        }
                        foreach(System.Net.Mail.Attachment attach in message.Attachments)
                        {
                            mailMessage.Attachments.Add(attach);
                        }

                        try
                        {
                            smtpClient.Send(mailMessage);
                            
                            // After a successful send, the attachments supplied in
                            // message.Attachments are disposed, so that EmailMessage cannot be
                            // sent again with the same attachment objects.
                            foreach(System.Net.Mail.Attachment attach in message.Attachments)
                            {
                                attach.Dispose();
                            }

                            if (sendResults != null)
                            {
                                sendResults.AddResults(string.Join(",", mailMessage.To), false, "Email sent");
                            }
                            ret &= true;
                        }
                        catch (Exception)
                        {
                            if (sendResults != null)
                            {
                                sendResults.AddResults(string.Join(",", mailMessage.To), true, "Email not sent");
                            }
                            ret = false;
                        }
                    }
                }  
                else
                {
                    if (sendResults != null)
                    {
                        sendResults.AddResults("null", true, "null message");
                    }
                    ret = false;
                }
            }
            catch(Exception e)
            {
                // The outer catch covers errors while building the message, such as an unparseable
                // address or a missing attachment file. These are stored as an "Exception N" entry
                // instead of the "Email not sent" entry.
                if(sendResults != null)
                {
                    sendResults.AddResults(e);
                }
                ret = false;
            }
            return ret;
        }

        private static void SendLocalOutlook(EmailMessage message, EmailSendResults sendResults)
        {
            // The registry value is the folder that holds Outlook. Prefixing "" turns a missing
            // value into an empty string, which triggers the fallback. When the folder is missing,
            // or has no Outlook.exe in it, the bare name "Outlook.exe" is left for the process
            // launcher to resolve.
            string outlookLocation = "" + Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\MicroSoft\\Windows\\CurrentVersion\\App Paths\\OUTLOOK.EXE", "Path",null);
            if (String.IsNullOrWhiteSpace(outlookLocation))
            {
                outlookLocation = "Outlook.exe";
            }
            else
            {
                outlookLocation = System.IO.Path.Combine(outlookLocation, "Outlook.exe");
                if (!System.IO.File.Exists(outlookLocation))
                {
                    outlookLocation = "Outlook.exe";
                }
            }

            System.Diagnostics.Process outlook = new System.Diagnostics.Process();
            outlook.StartInfo = new System.Diagnostics.ProcessStartInfo();
            outlook.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            outlook.StartInfo.FileName = outlookLocation;
            
            outlook.StartInfo.Arguments = "/c ipm.note /m \"";
            foreach (String address in message.To)
            {
                outlook.StartInfo.Arguments += System.Web.HttpUtility.UrlEncode(address) + ";";
            }
            outlook.StartInfo.Arguments = outlook.StartInfo.Arguments.TrimEnd(';');
            outlook.StartInfo.Arguments += "?";

            if(message.CC.Count > 0)
            {
                outlook.StartInfo.Arguments += "&CC=";
                foreach (String address in message.CC)
                {
                    outlook.StartInfo.Arguments += System.Web.HttpUtility.UrlEncode(address) + ";";
                }
                outlook.StartInfo.Arguments = outlook.StartInfo.Arguments.TrimEnd(';');
            }

            if (message.BCC.Count > 0)
            {
                outlook.StartInfo.Arguments += "&BCC=";
                foreach (String address in message.BCC)
                {
                    outlook.StartInfo.Arguments += System.Web.HttpUtility.UrlEncode(address) + ";";
                }
                outlook.StartInfo.Arguments = outlook.StartInfo.Arguments.TrimEnd(';');
            }
            
            // Single quotes are removed from the subject before encoding. HttpUtility.UrlEncode
            // writes spaces as "+" and a literal plus as "%2B", so replacing "+" with "%20" only
            // changes the spaces. The closing quote ends the /m argument.
            outlook.StartInfo.Arguments += "&Subject=" + System.Web.HttpUtility.UrlEncode(message.Subject.Replace("'", "")).Replace("+", "%20") + "&Body=" + System.Web.HttpUtility.UrlEncode(message.Body).Replace("+", "%20")+"\"";

            if(message.AttachmentPaths.Count > 0)
            {
                // Attachment paths are passed unencoded, joined with semicolons inside one quoted
                // /a argument.
                outlook.StartInfo.Arguments += " /a \"";
                foreach (string attachmentPath in message.AttachmentPaths)
                {
                    outlook.StartInfo.Arguments += attachmentPath + ";";
                }
                outlook.StartInfo.Arguments = outlook.StartInfo.Arguments.TrimEnd(';');
                outlook.StartInfo.Arguments += "\"";
            }
            // WaitForExit blocks the calling thread until the Outlook process ends. Exit code 0 is
            // recorded as sent and any other code as not sent, under the fixed key "Local
            // outlook".
            outlook.Start();
            outlook.WaitForExit();
            if (outlook.ExitCode == 0)
            {
                sendResults.AddResults("Local outlook", false, "Email sent");
            }
            else
            {
                sendResults.AddResults("Local outlook", true, "Email not sent");
            }
        }

        public static bool Send(string host, int port, bool useSsl, string username, string password, string to, string from, string cc, string bcc, string subject, string message)
        {
            // Convenience form for a single To address, with no attachments and an HTML body.
            return Send(host, port, useSsl, username, password, new string[1] { to }, from, cc, bcc, subject, message, null);
        }

        public static bool Send(string host, int port, bool useSsl, string username, string password, string[] to, string from, string cc, string bcc, string subject, string message, List<System.Net.Mail.Attachment> attachments = null, bool IsBodyHtml = true)
        {
            // A single cc or bcc string becomes a one-item list, or an empty list when it is
            // blank. It is not split on separators.
            List<string> toList = new List<string>(to);
            List<string> ccList = new List<string>();
            if (!string.IsNullOrWhiteSpace(cc))
            {
                ccList.Add(cc);
            }
            List<string> bccList = new List<string>();
            if (!string.IsNullOrWhiteSpace(bcc))
            {
                bccList.Add(bcc);
            }
            return Send(host, port, useSsl, username, password, toList, from, ccList, bccList, subject, message, attachments, IsBodyHtml);
        }

        /// <summary>
        /// Unlike SendCustomSMTP, no default port is substituted here. SSL and credentials are
        /// applied only when both username and password are non-empty.
        /// </summary>
        public static bool Send(string host, int port, bool useSsl, string username, string password, List<string> to, string from, List<string> cc, List<string> bcc, string subject, string message, List<System.Net.Mail.Attachment> attachments = null, bool IsBodyHtml = true)
        {
            bool ret = false;
            try
            {
                SmtpClient smtpClient = new SmtpClient(host, port);

                if (username != null && password != null && username.Length > 0 && password.Length > 0)
                {
                    smtpClient.UseDefaultCredentials = false;
                    smtpClient.EnableSsl = useSsl;
                    smtpClient.Credentials = new System.Net.NetworkCredential(username, password);
                }

                // create a mail message
                foreach (string toAddress in to)
                {
                    // Each To address gets its own message carrying the full CC and BCC lists, so
                    // with three To addresses every CC and BCC recipient receives three copies.
                    // The same attachment objects are added to every message.
                    MailMessage mailMessage = new MailMessage();

                    mailMessage.To.Add(toAddress);
                    mailMessage.IsBodyHtml = IsBodyHtml;
                    foreach (string ccAddress in cc)
                    {
                        if (!string.IsNullOrWhiteSpace(ccAddress))
                        {
                            mailMessage.CC.Add(ccAddress);
                        }
                    }
                    foreach (string bccAddress in bcc)
                    {
                        if (!string.IsNullOrWhiteSpace(bccAddress))
                        {
                            mailMessage.Bcc.Add(bccAddress);
                        }
                    }
                    mailMessage.From = new MailAddress(from);
                    mailMessage.Subject = subject;
                    mailMessage.Body = message;

                    if (attachments != null)
                    {
                        foreach (System.Net.Mail.Attachment attachment in attachments)
                        {
                            mailMessage.Attachments.Add(attachment);
                        }
                    }

                    // The first exception stops the loop and the method returns false, even if
                    // earlier messages were sent. For To of a, b and c, a failure on b means a was
                    // delivered, c is never tried, and the result is false.
                    smtpClient.Send(mailMessage);
                    ret = true;
                }
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }
    }

    /// <summary>
    /// Outcome of one Send call, serialized with Newtonsoft.Json. To maps each recipient address,
    /// or a label such as "null", "Authentication", "Local outlook" or "Exception N", to its
    /// ResultEntry.
    /// </summary>
    [JsonObject]
    public class EmailSendResults
    {
        /// <summary>
        /// Private parameterless constructor for JSON deserialization. It also sets the defaults,
        /// including an empty To dictionary, that the public constructor relies on through :this().
        /// </summary>
        [JsonConstructor]
        private EmailSendResults()
        {
            EmailType = Model.Flags.EmailType.Unknown;
            MassEmail = false;
            NoReply = false;
            From = "";
            To = new Dictionary<string, ResultEntry>();
        }

        public EmailSendResults(Model.Flags.EmailType emailType, string from, bool massEmail, bool noReply)
            :this()
        {
            EmailType = emailType;
            MassEmail = massEmail;
            NoReply = noReply;
            From = from;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.EmailType.Unknown)]
        public Model.Flags.EmailType EmailType
        {
            get;
            private set;
        }

        [JsonProperty]
        public bool MassEmail
        {
            get;
            private set;
        }

        [JsonProperty]
        public bool NoReply
        {
            get;
            private set;
        }

        [JsonProperty]
        public string From
        {
            get;
            private set;
        }
        
        [JsonProperty]
        public bool IsError
        {
            // True when at least one entry is an error, and false for an empty dictionary. It is
            // recomputed from To on every read.
            get
            {
                bool ret = false;
                foreach(KeyValuePair<string, ResultEntry> entry in To)
                {
                    if (entry.Value.IsError)
                    {
                        ret = true;
                    }
                }
                return ret;
            }
        }

        [JsonProperty]
        public Dictionary<string, ResultEntry> To
        {
            get;
            private set;
        }

        /// <summary>
        /// The first entry for an address wins, and later calls with the same key are ignored
        /// without notice. A null address throws from ContainsKey.
        /// </summary>
        public void AddResults(string emailAddress, bool isError, string message)
        {
            if (!To.ContainsKey(emailAddress))
            {
                To.Add(emailAddress, new ResultEntry(isError, message));
            }
        }

        /// <summary>
        /// Exceptions are stored under the first free key "Exception 1", "Exception 2" and so on.
        /// For example, with "Exception 1" already present, the next one goes under "Exception 2".
        /// Only the exception's Message is kept.
        /// </summary>
        public void AddResults(Exception e)
        {
            bool unsolveable = true;
            int extras = 1;
            string designation = "";
            while(unsolveable)
            {
                designation = "Exception " + extras;
                if(!To.ContainsKey(designation))
                {
                    To.Add(designation, new ResultEntry(e));
                    unsolveable = false;
                }
                else
                {
                    extras++;
                }
            }
        }

        /// <summary>
        /// A single outcome: an error flag and a text message. The parameterless constructor exists
        /// for JSON, and the internal constructors are used only by EmailSendResults.
        /// </summary>
        [JsonObject]
        public class ResultEntry
        {
            [JsonConstructor]
            private ResultEntry()
            {
                IsError = false;
                Message = "";
            }

            internal ResultEntry(bool isError, string message)
                :this()
            {
                IsError = isError;
                Message = message;
            }

            internal ResultEntry(Exception exception)
                :this()
            {
                IsError = true;
                Message = exception.Message;
            }

            [JsonProperty]
            public bool IsError
            {
                get;
                private set;
            }

            [JsonProperty]
            public string Message
            {
                get;
                private set;
            }

            /// <summary>
            /// Returns only the error flag as "True" or "False", without the message.
            /// </summary>
            public override string ToString()
            {
                return IsError.ToString();
            }
        }
    }
}
