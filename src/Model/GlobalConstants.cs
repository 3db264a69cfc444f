/*
 * Extended data flags with the same names and order as Zenlavo.Core.Api.ExtendedDataFlags, plus a
 * provider of a comment record sequence number.
 */
namespace Zenlavo.Model
{
    public enum ExtendedDataFlags
    {
        Attachments,
        Remarks,
        RelatedQuotes,
        RelatedOrders,
        Tasks,
        Appointments,
    }

    public interface ICommentRecSeqnumProvider
    {
        int CommentRecordSeqNum { get; }
    }
}
