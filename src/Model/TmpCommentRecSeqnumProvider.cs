namespace Zenlavo.Model
{
    /// <summary>
    /// Comment key for a record that is not loaded, such as an order known only by its number.
    /// </summary>
    public class TmpCommentRecSeqnumProvider : CommentRecSeqnumProvider
    {
        public TmpCommentRecSeqnumProvider(int seqnum) : base(seqnum)
        {
        }
    }
}
