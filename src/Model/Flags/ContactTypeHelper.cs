namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// The contact provider that goes with a mail provider: Google and Microsoft accounts keep
    /// their contacts with the provider; other mail types have none.
    /// </summary>
    public static class ContactTypeHelper
    {
        public static ContactType Get(EmailType emailType)
        {
            switch (emailType)
            {
                case EmailType.Google:
                    return ContactType.Google;
                case EmailType.Microsoft:
                    return ContactType.Microsoft;
                default:
                    return ContactType.Unknown;
            }
        }
    }
}
