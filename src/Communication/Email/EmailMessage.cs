using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Xml;

using Zenlavo;

namespace Zenlavo.Communication.Email 
{
    /// <summary>
    /// Mail message model whose address lists and attachment paths are split out of the flat
    /// delimited strings carried by a HookMailMessage.
    /// </summary>
    public class EmailMessage 
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EmailMessage).FullName);

        public EmailMessage() 
        {
            this.From = "";
            this.To = new List<string>();
            this.BCC = new List<string>();
            this.CC = new List<string>();
            this.Subject = "";
            this.Body = "";
            this.AsHtml = true;
            this.AttachmentPaths = new List<string>();
            this.Attachments = new List<Attachment>();
        }

        /// <summary>
        /// Any failure while copying leaves the message fully reset to the defaults from the
        /// parameterless constructor, never half filled. A null hook also yields those defaults.
        /// </summary>
        public EmailMessage( HookMailMessage hookMailMessage ) : this()
        {  
            try 
            {
                if ( hookMailMessage != null ) 
                {
                    if ( !string.IsNullOrWhiteSpace( hookMailMessage.To ) ) 
                    {
                        foreach( string item in hookMailMessage.To.Replace(',', ';').Split(';') ) 
                        {
                            if ( !string.IsNullOrWhiteSpace( item ) ) this.To.Add( item.Trim() );
                        }           
                    }

                    if ( !string.IsNullOrWhiteSpace( hookMailMessage.BCC ) ) 
                    {
                        foreach( string item in hookMailMessage.BCC.Replace(',', ';').Split(';') ) 
                        {
                            if ( !string.IsNullOrWhiteSpace( item ) ) this.BCC.Add( item.Trim() );
                        }           
                    }
                    
                    if ( !string.IsNullOrWhiteSpace( hookMailMessage.CC ) ) 
                    {
                        foreach( string item in hookMailMessage.CC.Replace(',', ';').Split(';') ) 
                        {
                            if ( !string.IsNullOrWhiteSpace( item ) ) this.CC.Add( item.Trim() );
                        }           
                    }

                    // These are copied as is, so a null From, Subject or Body on the hook stays
                    // null here, unlike the empty-string defaults.
                    this.From = hookMailMessage.From;
                    this.Subject = hookMailMessage.Subject;
                    this.AsHtml = hookMailMessage.AsHtml;
                    this.Body = hookMailMessage.Body;

                    if ( !string.IsNullOrWhiteSpace( hookMailMessage.Attachments ) ) 
                    {
                        // Attachment paths are separated by '|' only, not by commas or semicolons,
                        // so paths containing commas survive. Only the paths are filled here;
                        // Attachments stays empty.
                        foreach( string item in hookMailMessage.Attachments.Split('|') ) 
                        {
                            this.AttachmentPaths.Add( item.Trim() );
                        }           
                    }
                }
            }
            catch( Exception ex ) 
            {
                LOG.Error( ex, "Error reading HookMailMessage");

                // Every list is replaced rather than cleared, so entries added before the
                // exception are dropped.
                this.To = new List<string>();
                this.BCC = new List<string>();
                this.CC = new List<string>();
                this.From = "";
                this.Subject = "";
                this.Body = "";
                this.AsHtml = true;
                this.AttachmentPaths = new List<string>();
                this.Attachments = new List<Attachment>();
            }
        }

        /// <summary>
        /// Returns the body unchanged unless it is flagged as HTML and fails to parse as XML, in
        /// which case it is wrapped in a pre element. A null Body with AsHtml set also fails to
        /// load and becomes "&lt;pre&gt;&lt;/pre&gt;".
        /// </summary>
        public string GetBodyForSending()
        {
            string v_return = this.Body;

            if ( this.AsHtml )
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external entities and DTDs referenced by the body are
                    // never fetched during the parse check.
                    doc.XmlResolver = null;
                    // This is only a well-formedness test; the parsed document is discarded. HTML
                    // that is not well-formed XML, such as an unclosed br tag, is treated as plain
                    // text.
                    doc.LoadXml( this.Body ) ;
                }
                catch( Exception ) 
                {
                    v_return = "<pre>" + this.Body + "</pre>";
                }
            }

            return v_return;
        }

        /// <summary>
        /// Who the message is from, if needed could be display name with email address in <>'s  
        /// multiple from emails are supplied on multiple lines like so: line1\r\nline2\r\nline3
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// List of To addresses and or names, can be just a email address or formated with a display name and the address in <>'s
        /// </summary>
        public List<string> To { get; set; }

        /// <summary>
        /// List of BCC addresses and or names see To
        /// </summary>
        public List<string> BCC { get; set; }

        /// <summary>
        /// List of CC addresses and or names see To
        /// </summary>
        public List<string> CC { get; set; }

        /// <summary>
        /// Subject of the message 
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Body of the message
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// Indecates if the body should be considered HTML
        /// </summary>
        public bool AsHtml { get; set; }

        /// <summary>
        /// List of attachment files path 
        /// </summary>
        public List<string> AttachmentPaths { get; set; }

        /// <summary>
        /// List of System.Net.Mail.Attachment s
        /// </summary>
        public List<Attachment> Attachments { get; set; }
    }
}
