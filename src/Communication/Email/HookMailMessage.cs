/*
 * Flat JSON shape of a mail request. To, CC and BCC are single strings that EmailMessage splits on
 * commas or semicolons, and Attachments is one string of paths split on '|'. Every string starts
 * empty and AsHtml false, so keys missing from the JSON come out empty rather than null.
 */
using Newtonsoft.Json;

namespace Zenlavo.Communication.Email
{
    [JsonObject]
    public class HookMailMessage
    {
        [JsonConstructor]
        public HookMailMessage() 
        {
            this.To = "";
            this.BCC = "";; 
            this.CC = "";
            this.From = "";
            this.Subject = "";;
            this.AsHtml = false;
            this.Body = "";
            this.Attachments = "";
        }

        [JsonProperty]
        public string To { get; set; }

        [JsonProperty]
        public string BCC { get; set; }

        [JsonProperty]
        public string CC { get; set; }

        [JsonProperty]
        public string From { get; set; }

        [JsonProperty]
        public string Subject { get; set; }

        [JsonProperty]
        public bool AsHtml { get; set; }

        [JsonProperty]
        public string Body { get; set; }

        [JsonProperty]
        public string Attachments { get; set; }
    }
}
