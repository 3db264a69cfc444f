/*
 * Constructs an instance from a SqlDataReader via Init, then AddOnInit.
 */
using System.Data.SqlClient;

namespace Zenlavo.Model.Common {
	public partial class VOptionCategory : AbstractModel {
		/// <summary>
		/// Chaining to this() runs the parameterless constructor before Init.
		/// </summary>
		internal VOptionCategory(SqlDataReader rs) : this() {
			Init(rs);
			AddOnInit(false);
		}
	}
}
