/*
 * Holds the SELECT text that Refresh and both Get methods of CustomerTag start from. It names each
 * column with its table qualifier, in the order Init reads them by ordinal, and it is internal and
 * static, so a single copy is shared.
 */
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Zenlavo.Model.Common.
	/// </summary>
	public partial class CustomerTag : AbstractModel
	{
		/// <summary>
		/// The text ends after the FROM clause with a trailing space, so callers append a WHERE
		/// clause directly. WITH(NOLOCK) reads without taking shared locks, so a row can be seen
		/// while another transaction is still changing it. Adding, removing or moving a column here
		/// shifts the ordinals Init depends on.
		/// </summary>
		internal static string BASE_QUERY = "" + 
			"SELECT [CustomerTag].[Cust_Name],[CustomerTag].[Cust_Addr1],[CustomerTag].[Cust_Addr2],[CustomerTag].[City],[CustomerTag].[State],[CustomerTag].[Zip],[CustomerTag].[Country],[CustomerTag].[Ship_Name],[CustomerTag].[Ship_Addr1],[CustomerTag].[Ship_Addr2],[CustomerTag].[Ship_City],[CustomerTag].[Ship_State],[CustomerTag].[Ship_Zip],[CustomerTag].[Ship_Country],[CustomerTag].[Ship_Via],[CustomerTag].[Telephone1],[CustomerTag].[Telephone2],[CustomerTag].[Telephone3],[CustomerTag].[Salesman1],[CustomerTag].[Salesman2],[CustomerTag].[Account_ID],[CustomerTag].[Tax_ID],[CustomerTag].[Contact1],[CustomerTag].[Contact2],[CustomerTag].[Credit_Limit],[CustomerTag].[Cust_Type],[CustomerTag].[CustomerID],[CustomerTag].[Terms],[CustomerTag].[Change],[CustomerTag].[SeqNum],[CustomerTag].[RequirePO],[CustomerTag].[TermDays],[CustomerTag].[Temp],[CustomerTag].[Status],[CustomerTag].[P_Type],[CustomerTag].[Classification],[CustomerTag].[Sal_Sold],[CustomerTag].[Bus_Sold],[CustomerTag].[Sal_Ship],[CustomerTag].[Bus_Ship],[CustomerTag].[EMail],[CustomerTag].[Tele4],[CustomerTag].[Extension],[CustomerTag].[Tele5],[CustomerTag].[ReferringMember],[CustomerTag].[PSMemberNumber],[CustomerTag].[RenewalDate],[CustomerTag].[Source],[CustomerTag].[SS_FEIN],[CustomerTag].[DL],[CustomerTag].[DL_State],[CustomerTag].[DOB],[CustomerTag].[TaxType],[CustomerTag].[TaxID],[CustomerTag].[BusCard],[CustomerTag].[AllowMail],[CustomerTag].[PriceLevel],[CustomerTag].[Default_Installer],[CustomerTag].[DateEntered],[CustomerTag].[DateEdited],[CustomerTag].[Install_Status],[CustomerTag].[Installer],[CustomerTag].[Service1],[CustomerTag].[Service2],[CustomerTag].[Service3],[CustomerTag].[Service4],[CustomerTag].[Service5],[CustomerTag].[Service6],[CustomerTag].[Service7],[CustomerTag].[Service8],[CustomerTag].[Service9],[CustomerTag].[Service10],[CustomerTag].[MemberSince],[CustomerTag].[LastOrderDate],[CustomerTag].[LastDelDate],[CustomerTag].[User1],[CustomerTag].[User2],[CustomerTag].[TagSeqNum],[CustomerTag].[StoreCode],[CustomerTag].[InsertedBy],[CustomerTag].[InsertedDateTime],[CustomerTag].[LastChangedBy],[CustomerTag].[LastChangedDateTime] " +
			"FROM [dbo].[CustomerTag] WITH(NOLOCK) ";
	}
}
