/*
 * Builds a VOptionSpec from a SqlDataReader, running the parameterless constructor, then Init,
 * then AddOnInit(false).
 */
namespace Zenlavo.Model.Common {

    public partial class VOptionSpec : AbstractModel {

        internal VOptionSpec(System.Data.SqlClient.SqlDataReader rs) : this () {
            Init(rs);
            AddOnInit(false);
        }
    }
}
