/*
 * A body text with its content type for JSON, HTML and empty by default. The parameterless
 * constructor is private, so code builds an instance through the two-argument constructor.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Converters;
using System;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
    [JsonObject]
    public class ItemBody
    {

        private BodyType _bodyType;
        private string _content;

        [JsonConstructor]
        private ItemBody()
        {
            _bodyType = BodyType.HTML;
            _content = "";
        }

        public ItemBody(BodyType bodyType, string content) : this()
        {
            _bodyType = bodyType;
            _content = content;
        }


        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), BodyType.HTML)]
        public BodyType ContentType { get => _bodyType; set => _bodyType = value; }
        [JsonProperty]
        public string Content { get => _content; set => _content = value; }

        /// <summary>
        /// Wraps text in a bare html, head and body shell without escaping it: "Hi" becomes
        /// "&lt;html&gt;&lt;head&gt;&lt;/head&gt;&lt;body&gt;Hi&lt;/body&gt;&lt;/html&gt;".
        /// </summary>
        public static string HtmlWrap(string content)
        {
            return String.Format("<html><head></head><body>{0}</body></html>", content);
        }
    }
}
