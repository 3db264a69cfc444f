/*
 * Implements ICommentRecSeqnumProvider by always reporting comment record sequence number 0.
 */
namespace Zenlavo.Model.Common
{
	public class GlobalCommentSeqnumProvider : ICommentRecSeqnumProvider
	{

        public GlobalCommentSeqnumProvider()
		{
		}


		public int CommentRecordSeqNum { get { return 0; } }
	}

}
