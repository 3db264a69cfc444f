/*
 * Wraps one int that is set once in the constructor and is read-only to callers afterwards.
 */
namespace Zenlavo.Model
{
    public class CommentRecSeqnumProvider : ICommentRecSeqnumProvider
    {
        public CommentRecSeqnumProvider(int seqnum)
        {
            CommentRecordSeqNum = seqnum;
        }
        public int CommentRecordSeqNum {get; private set;}
    }
}
