// Stands in for Google.Apis.Gmail.v1 (GmailService, Users.Messages.Send, Data.Message), which is not
// served here: the members the library calls. Send posts the message to
// {BaseUri}gmail/v1/users/{userId}/messages/send through the served request runtime, which adds the
// credential's authorization and turns an error reply into a GoogleApiException.
using System.Collections.Generic;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.Gmail.v1
{
    public class GmailService : BaseClientService
    {
        public GmailService(Initializer initializer) : base(initializer)
        {
            Users = new UsersResource(this);
        }

        public override string Name => "gmail";
        public override string BaseUri => GetEffectiveUri(BaseUriOverride, "https://gmail.googleapis.com/");
        public override string BasePath => "";
        public override string BatchUri => GetEffectiveUri(null, "https://gmail.googleapis.com/batch");
        public override string BatchPath => "batch";
        public override IList<string> Features => new string[0];

        public virtual UsersResource Users { get; }

        public class Scope
        {
            /// <summary>Send email on your behalf.</summary>
            public const string GmailSend = "https://www.googleapis.com/auth/gmail.send";
        }
    }

    public class UsersResource
    {
        public UsersResource(IClientService service)
        {
            Messages = new MessagesResource(service);
        }

        public virtual MessagesResource Messages { get; }

        public class MessagesResource
        {
            private readonly IClientService service;

            public MessagesResource(IClientService service)
            {
                this.service = service;
            }

            /// <summary>
            /// userId is the sender's address, or "me" for the signed-in user.
            /// </summary>
            public virtual SendRequest Send(Data.Message body, string userId)
            {
                return new SendRequest(service, body, userId);
            }

            public class SendRequest : ClientServiceRequest<Data.Message>
            {
                public SendRequest(IClientService service, Data.Message body, string userId) : base(service)
                {
                    Body = body;
                    UserId = userId;
                    InitParameters();
                }

                [RequestParameter("userId", RequestParameterType.Path)]
                public virtual string UserId { get; private set; }

                private Data.Message Body { get; set; }

                protected override object GetBody() => Body;

                public override string MethodName => "send";
                public override string HttpMethod => "POST";
                public override string RestPath => "gmail/v1/users/{userId}/messages/send";

                protected override void InitParameters()
                {
                    base.InitParameters();
                    RequestParameters.Add("userId", new Parameter { Name = "userId", IsRequired = true, ParameterType = "path" });
                }
            }
        }
    }
}

namespace Google.Apis.Gmail.v1.Data
{
    /// <summary>
    /// A mail message. Raw holds the whole RFC 2822 message, base64url-encoded, when sending; the
    /// reply carries the new message's Id and ThreadId.
    /// </summary>
    public class Message : IDirectResponseSchema
    {
        [JsonProperty("id")]
        public virtual string Id { get; set; }

        [JsonProperty("threadId")]
        public virtual string ThreadId { get; set; }

        [JsonProperty("raw")]
        public virtual string Raw { get; set; }

        public virtual string ETag { get; set; }
    }
}
