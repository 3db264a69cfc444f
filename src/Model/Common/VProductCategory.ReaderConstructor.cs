using System.Data.SqlClient;
using NLog;

namespace Zenlavo.Model.Common {
	/// <summary>
	/// Title:           Product Category Model Class
	/// Description:     This class implements the product category model layer for the ZENLAVO database
	/// </summary>

	public partial class VProductCategory: AbstractModel {
		#region Constructors and Destructors
		/// <summary>
		/// For creating new objects
		/// </summary>
		internal VProductCategory(SqlDataReader rs): this()
		{
			//call our dynamically generate init
			Init(rs);
			
			// alow the client code to setup 
			AddOnInit(false);
		}
		#endregion
	}
}
