/*
 * Contract for a stored comment held as both Rtf and Html, with SeqNum, FileCode and CommentType
 * exposed get-only. Save and Delete return an OperationResponseList, and skipValidation defaults
 * to false. Refresh returns a bool.
 */
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Interfaces
{
    public interface IComments
    {
        string AdditionalInfo { get; }

        CommentType CommentType { get; }

        bool ExistsInDatabase { get; }

        FileCode FileCode { get; }

        string Html { get; set; }

        ICommentRecSeqnumProvider Provider { get; }

        string Rtf { get; set; }

        int SeqNum { get; }

        OperationResponseList Delete(bool skipValidation = false);

        bool Equals(object obj);

        int GetHashCode();

        bool Refresh();

        OperationResponseList Save(bool skipValidation = false);

        string ToString();
    }
}
