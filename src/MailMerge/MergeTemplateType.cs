/*
 * Mail merge template kinds, with Unknown as the default.
 */
namespace Zenlavo.MailMerge
{
    public enum MergeTemplateType
    {
        Unknown,
        Order,
        Quote,
        BidPro,
    }
}
