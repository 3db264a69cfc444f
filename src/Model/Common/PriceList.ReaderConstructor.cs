/*
 * Constructs a PriceList from an SqlDataReader: the parameterless constructor runs first, then
 * Init(rs), then AddOnInit(false).
 */
using Zenlavo.Model.Common.Attachments;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public partial class PriceList : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
    {
        internal PriceList(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }
    }
}
