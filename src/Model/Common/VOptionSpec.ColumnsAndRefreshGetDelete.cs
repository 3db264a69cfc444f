/*
 * Maps the database view VOptionSpec onto this model class and loads or deletes one of its rows by
 * OptionSpecID. The CN_ constants spell the view's column names, and BASE_QUERY selects every one
 * of those columns in the same order. Refresh runs BASE_QUERY filtered by the instance's current
 * OptionSpecID and hands the first matching row to Init. Get builds an instance with that ID and
 * calls Refresh on it. Delete validates unless told to skip, sends a DELETE for the same ID, calls
 * PostDelete, and on success clears the key and audit values. So OptionSpecID must be set before
 * Refresh or Delete is called, and both methods log exceptions instead of throwing them.
 */
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
	public partial class VOptionSpec : AbstractModel
	{
		/// <summary>
		/// Named after the class's full type name. Refresh and Delete send every exception they
		/// catch here, so failures appear in the log while callers only see false, null or an error
		/// response.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(VOptionSpec).FullName);

		// -------------------------------------------------------
		// Table
		// -------------------------------------------------------
		public static readonly string TABLE = "VOptionSpec";
	
		// -------------------------------------------------------
		// Columns
		// -------------------------------------------------------
		public static readonly string CN_OptionSpecID = "OptionSpecID";
		/// <summary>
		/// Each CN_ value must match the view's column name exactly, including case and the ZENLAVO
		/// prefix. The order of these constants, starting with CN_OptionSpecID above, follows the
		/// order of the columns in BASE_QUERY.
		/// </summary>
		public static readonly string CN_ProjectID = "ProjectID";
		public static readonly string CN_OptionCategoryID = "OptionCategoryID";
		public static readonly string CN_ZENLAVOProductID = "ZENLAVOProductID";
		public static readonly string CN_MillStyle = "MillStyle";
		public static readonly string CN_PrivateStyle = "PrivateStyle";
		public static readonly string CN_Supplier = "Supplier";
		public static readonly string CN_Group = "Group";
		public static readonly string CN_Width = "Width";
		public static readonly string CN_Length = "Length";
		public static readonly string CN_Cost = "Cost";
		public static readonly string CN_UseTax = "UseTax";
		public static readonly string CN_Labor = "Labor";
		public static readonly string CN_ZENLAVOLaborID = "ZENLAVOLaborID";
		public static readonly string CN_GP = "GP";
		public static readonly string CN_GrossSell = "GrossSell";
		public static readonly string CN_SalesTax = "SalesTax";
		public static readonly string CN_NetSell = "NetSell";
		public static readonly string CN_DiagLabor = "DiagLabor";
		public static readonly string CN_ZENLAVODiagLaborID = "ZENLAVODiagLaborID";
		public static readonly string CN_DiagGP = "DiagGP";
		public static readonly string CN_DiagGrossSell = "DiagGrossSell";
		public static readonly string CN_DiagSalesTax = "DiagSalesTax";
		public static readonly string CN_DiagNetSell = "DiagNetSell";
		public static readonly string CN_DateRemoved = "DateRemoved";
		public static readonly string CN_DateAdded = "DateAdded";
		public static readonly string CN_Units = "Units";
		public static readonly string CN_PrivateSupplier = "PrivateSupplier";
		public static readonly string CN_Description = "Description";
		public static readonly string CN_CheckQty = "CheckQty";
		public static readonly string CN_Description2 = "Description2";
		public static readonly string CN_LaborPC = "LaborPC";
		public static readonly string CN_UnusedString = "UnusedString";
		public static readonly string CN_PrivStyleNum = "PrivStyleNum";
		public static readonly string CN_TUType = "TUType";
		/// <summary>
		/// Pattern1 through Pattern10 each repeat the same twelve columns in the same order: Labor,
		/// LaborRFMSID, GP, GrossSell, SalesTax, NetSell, DiagLabor, DiagLaborRFMSID, DiagGP,
		/// DiagGrossSell, DiagSalesTax and DiagNetSell. That gives 120 pattern columns. Each
		/// pattern block mirrors the unnumbered standard columns Labor to DiagNetSell above. Adding
		/// or renaming a column in one block without the others breaks that symmetry.
		/// </summary>
		public static readonly string CN_Pattern1Labor = "Pattern1Labor";
		/// <summary>
		/// The pattern labor ID columns end in RFMSID, whereas the standard and Diag ones
		/// (ZENLAVOLaborID, ZENLAVODiagLaborID) do not. The names are kept exactly as the view
		/// defines them.
		/// </summary>
		public static readonly string CN_Pattern1LaborRFMSID = "Pattern1LaborRFMSID";
		public static readonly string CN_Pattern1GP = "Pattern1GP";
		public static readonly string CN_Pattern1GrossSell = "Pattern1GrossSell";
		public static readonly string CN_Pattern1SalesTax = "Pattern1SalesTax";
		public static readonly string CN_Pattern1NetSell = "Pattern1NetSell";
		public static readonly string CN_Pattern1DiagLabor = "Pattern1DiagLabor";
		public static readonly string CN_Pattern1DiagLaborRFMSID = "Pattern1DiagLaborRFMSID";
		public static readonly string CN_Pattern1DiagGP = "Pattern1DiagGP";
		public static readonly string CN_Pattern1DiagGrossSell = "Pattern1DiagGrossSell";
		public static readonly string CN_Pattern1DiagSalesTax = "Pattern1DiagSalesTax";
		public static readonly string CN_Pattern1DiagNetSell = "Pattern1DiagNetSell";
		public static readonly string CN_Pattern2Labor = "Pattern2Labor";
		public static readonly string CN_Pattern2LaborRFMSID = "Pattern2LaborRFMSID";
		public static readonly string CN_Pattern2GP = "Pattern2GP";
		public static readonly string CN_Pattern2GrossSell = "Pattern2GrossSell";
		public static readonly string CN_Pattern2SalesTax = "Pattern2SalesTax";
		public static readonly string CN_Pattern2NetSell = "Pattern2NetSell";
		public static readonly string CN_Pattern2DiagLabor = "Pattern2DiagLabor";
		public static readonly string CN_Pattern2DiagLaborRFMSID = "Pattern2DiagLaborRFMSID";
		public static readonly string CN_Pattern2DiagGP = "Pattern2DiagGP";
		public static readonly string CN_Pattern2DiagGrossSell = "Pattern2DiagGrossSell";
		public static readonly string CN_Pattern2DiagSalesTax = "Pattern2DiagSalesTax";
		public static readonly string CN_Pattern2DiagNetSell = "Pattern2DiagNetSell";
		public static readonly string CN_Pattern3Labor = "Pattern3Labor";
		public static readonly string CN_Pattern3LaborRFMSID = "Pattern3LaborRFMSID";
		public static readonly string CN_Pattern3GP = "Pattern3GP";
		public static readonly string CN_Pattern3GrossSell = "Pattern3GrossSell";
		public static readonly string CN_Pattern3SalesTax = "Pattern3SalesTax";
		public static readonly string CN_Pattern3NetSell = "Pattern3NetSell";
		public static readonly string CN_Pattern3DiagLabor = "Pattern3DiagLabor";
		public static readonly string CN_Pattern3DiagLaborRFMSID = "Pattern3DiagLaborRFMSID";
		public static readonly string CN_Pattern3DiagGP = "Pattern3DiagGP";
		public static readonly string CN_Pattern3DiagGrossSell = "Pattern3DiagGrossSell";
		public static readonly string CN_Pattern3DiagSalesTax = "Pattern3DiagSalesTax";
		public static readonly string CN_Pattern3DiagNetSell = "Pattern3DiagNetSell";
		public static readonly string CN_Pattern4Labor = "Pattern4Labor";
		public static readonly string CN_Pattern4LaborRFMSID = "Pattern4LaborRFMSID";
		public static readonly string CN_Pattern4GP = "Pattern4GP";
		public static readonly string CN_Pattern4GrossSell = "Pattern4GrossSell";
		public static readonly string CN_Pattern4SalesTax = "Pattern4SalesTax";
		public static readonly string CN_Pattern4NetSell = "Pattern4NetSell";
		public static readonly string CN_Pattern4DiagLabor = "Pattern4DiagLabor";
		public static readonly string CN_Pattern4DiagLaborRFMSID = "Pattern4DiagLaborRFMSID";
		public static readonly string CN_Pattern4DiagGP = "Pattern4DiagGP";
		public static readonly string CN_Pattern4DiagGrossSell = "Pattern4DiagGrossSell";
		public static readonly string CN_Pattern4DiagSalesTax = "Pattern4DiagSalesTax";
		public static readonly string CN_Pattern4DiagNetSell = "Pattern4DiagNetSell";
		public static readonly string CN_Pattern5Labor = "Pattern5Labor";
		public static readonly string CN_Pattern5LaborRFMSID = "Pattern5LaborRFMSID";
		public static readonly string CN_Pattern5GP = "Pattern5GP";
		public static readonly string CN_Pattern5GrossSell = "Pattern5GrossSell";
		public static readonly string CN_Pattern5SalesTax = "Pattern5SalesTax";
		public static readonly string CN_Pattern5NetSell = "Pattern5NetSell";
		public static readonly string CN_Pattern5DiagLabor = "Pattern5DiagLabor";
		public static readonly string CN_Pattern5DiagLaborRFMSID = "Pattern5DiagLaborRFMSID";
		public static readonly string CN_Pattern5DiagGP = "Pattern5DiagGP";
		public static readonly string CN_Pattern5DiagGrossSell = "Pattern5DiagGrossSell";
		public static readonly string CN_Pattern5DiagSalesTax = "Pattern5DiagSalesTax";
		public static readonly string CN_Pattern5DiagNetSell = "Pattern5DiagNetSell";
		public static readonly string CN_Pattern6Labor = "Pattern6Labor";
		public static readonly string CN_Pattern6LaborRFMSID = "Pattern6LaborRFMSID";
		public static readonly string CN_Pattern6GP = "Pattern6GP";
		public static readonly string CN_Pattern6GrossSell = "Pattern6GrossSell";
		public static readonly string CN_Pattern6SalesTax = "Pattern6SalesTax";
		public static readonly string CN_Pattern6NetSell = "Pattern6NetSell";
		public static readonly string CN_Pattern6DiagLabor = "Pattern6DiagLabor";
		public static readonly string CN_Pattern6DiagLaborRFMSID = "Pattern6DiagLaborRFMSID";
		public static readonly string CN_Pattern6DiagGP = "Pattern6DiagGP";
		public static readonly string CN_Pattern6DiagGrossSell = "Pattern6DiagGrossSell";
		public static readonly string CN_Pattern6DiagSalesTax = "Pattern6DiagSalesTax";
		public static readonly string CN_Pattern6DiagNetSell = "Pattern6DiagNetSell";
		public static readonly string CN_Pattern7Labor = "Pattern7Labor";
		public static readonly string CN_Pattern7LaborRFMSID = "Pattern7LaborRFMSID";
		public static readonly string CN_Pattern7GP = "Pattern7GP";
		public static readonly string CN_Pattern7GrossSell = "Pattern7GrossSell";
		public static readonly string CN_Pattern7SalesTax = "Pattern7SalesTax";
		public static readonly string CN_Pattern7NetSell = "Pattern7NetSell";
		public static readonly string CN_Pattern7DiagLabor = "Pattern7DiagLabor";
		public static readonly string CN_Pattern7DiagLaborRFMSID = "Pattern7DiagLaborRFMSID";
		public static readonly string CN_Pattern7DiagGP = "Pattern7DiagGP";
		public static readonly string CN_Pattern7DiagGrossSell = "Pattern7DiagGrossSell";
		public static readonly string CN_Pattern7DiagSalesTax = "Pattern7DiagSalesTax";
		public static readonly string CN_Pattern7DiagNetSell = "Pattern7DiagNetSell";
		public static readonly string CN_Pattern8Labor = "Pattern8Labor";
		public static readonly string CN_Pattern8LaborRFMSID = "Pattern8LaborRFMSID";
		public static readonly string CN_Pattern8GP = "Pattern8GP";
		public static readonly string CN_Pattern8GrossSell = "Pattern8GrossSell";
		public static readonly string CN_Pattern8SalesTax = "Pattern8SalesTax";
		public static readonly string CN_Pattern8NetSell = "Pattern8NetSell";
		public static readonly string CN_Pattern8DiagLabor = "Pattern8DiagLabor";
		public static readonly string CN_Pattern8DiagLaborRFMSID = "Pattern8DiagLaborRFMSID";
		public static readonly string CN_Pattern8DiagGP = "Pattern8DiagGP";
		public static readonly string CN_Pattern8DiagGrossSell = "Pattern8DiagGrossSell";
		public static readonly string CN_Pattern8DiagSalesTax = "Pattern8DiagSalesTax";
		public static readonly string CN_Pattern8DiagNetSell = "Pattern8DiagNetSell";
		public static readonly string CN_Pattern9Labor = "Pattern9Labor";
		public static readonly string CN_Pattern9LaborRFMSID = "Pattern9LaborRFMSID";
		public static readonly string CN_Pattern9GP = "Pattern9GP";
		public static readonly string CN_Pattern9GrossSell = "Pattern9GrossSell";
		public static readonly string CN_Pattern9SalesTax = "Pattern9SalesTax";
		public static readonly string CN_Pattern9NetSell = "Pattern9NetSell";
		public static readonly string CN_Pattern9DiagLabor = "Pattern9DiagLabor";
		public static readonly string CN_Pattern9DiagLaborRFMSID = "Pattern9DiagLaborRFMSID";
		public static readonly string CN_Pattern9DiagGP = "Pattern9DiagGP";
		public static readonly string CN_Pattern9DiagGrossSell = "Pattern9DiagGrossSell";
		public static readonly string CN_Pattern9DiagSalesTax = "Pattern9DiagSalesTax";
		public static readonly string CN_Pattern9DiagNetSell = "Pattern9DiagNetSell";
		public static readonly string CN_Pattern10Labor = "Pattern10Labor";
		public static readonly string CN_Pattern10LaborRFMSID = "Pattern10LaborRFMSID";
		public static readonly string CN_Pattern10GP = "Pattern10GP";
		public static readonly string CN_Pattern10GrossSell = "Pattern10GrossSell";
		public static readonly string CN_Pattern10SalesTax = "Pattern10SalesTax";
		public static readonly string CN_Pattern10NetSell = "Pattern10NetSell";
		public static readonly string CN_Pattern10DiagLabor = "Pattern10DiagLabor";
		public static readonly string CN_Pattern10DiagLaborRFMSID = "Pattern10DiagLaborRFMSID";
		public static readonly string CN_Pattern10DiagGP = "Pattern10DiagGP";
		public static readonly string CN_Pattern10DiagGrossSell = "Pattern10DiagGrossSell";
		public static readonly string CN_Pattern10DiagSalesTax = "Pattern10DiagSalesTax";
		public static readonly string CN_Pattern10DiagNetSell = "Pattern10DiagNetSell";
		/// <summary>
		/// There are two flag families of eleven columns each. StdUse plus Pattern1Use to
		/// Pattern10Use cover the standard columns and the ten pattern blocks. DiagUse plus
		/// Pattern1DiagUse to Pattern10DiagUse cover their Diag counterparts.
		/// </summary>
		public static readonly string CN_StdUse = "StdUse";
		public static readonly string CN_Pattern1Use = "Pattern1Use";
		public static readonly string CN_Pattern2Use = "Pattern2Use";
		public static readonly string CN_Pattern3Use = "Pattern3Use";
		public static readonly string CN_Pattern4Use = "Pattern4Use";
		public static readonly string CN_Pattern5Use = "Pattern5Use";
		public static readonly string CN_Pattern6Use = "Pattern6Use";
		public static readonly string CN_Pattern7Use = "Pattern7Use";
		public static readonly string CN_Pattern8Use = "Pattern8Use";
		public static readonly string CN_Pattern9Use = "Pattern9Use";
		public static readonly string CN_Pattern10Use = "Pattern10Use";
		public static readonly string CN_DiagUse = "DiagUse";
		public static readonly string CN_Pattern1DiagUse = "Pattern1DiagUse";
		public static readonly string CN_Pattern2DiagUse = "Pattern2DiagUse";
		public static readonly string CN_Pattern3DiagUse = "Pattern3DiagUse";
		public static readonly string CN_Pattern4DiagUse = "Pattern4DiagUse";
		public static readonly string CN_Pattern5DiagUse = "Pattern5DiagUse";
		public static readonly string CN_Pattern6DiagUse = "Pattern6DiagUse";
		public static readonly string CN_Pattern7DiagUse = "Pattern7DiagUse";
		public static readonly string CN_Pattern8DiagUse = "Pattern8DiagUse";
		public static readonly string CN_Pattern9DiagUse = "Pattern9DiagUse";
		public static readonly string CN_Pattern10DiagUse = "Pattern10DiagUse";
		/// <summary>
		/// These four audit columns are the only ones besides OptionSpecID that Delete resets on
		/// success.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// This is the last column, and it is also the last column selected by BASE_QUERY, which
		/// has no trailing comma after it.
		/// </summary>
		public static readonly string CN_SelectedCost = "SelectedCost";

		// -------------------------------------------------------
		// Sizes
		// -------------------------------------------------------
		public static readonly int MILLSTYLE_SIZE = 80;
		/// <summary>
		/// Only columns that carry a size appear in this list, which starts with MILLSTYLE_SIZE
		/// above. Numeric, ID and date-time columns such as Cost, ProjectID or InsertedDateTime
		/// have no entry. Nothing in this file reads these values.
		/// </summary>
		public static readonly int PRIVATESTYLE_SIZE = 80;
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int GROUP_SIZE = 30;
		/// <summary>
		/// DateRemoved and DateAdded carry a size of 9, unlike InsertedDateTime and
		/// LastChangedDateTime, which the code treats as nullable values.
		/// </summary>
		public static readonly int DATEREMOVED_SIZE = 9;
		public static readonly int DATEADDED_SIZE = 9;
		public static readonly int UNITS_SIZE = 5;
		public static readonly int PRIVATESUPPLIER_SIZE = 80;
		public static readonly int DESCRIPTION_SIZE = 80;
		public static readonly int DESCRIPTION2_SIZE = 80;
		public static readonly int LABORPC_SIZE = 2;
		public static readonly int PRIVSTYLENUM_SIZE = 48;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		/// <summary>
		/// Every column is qualified with the view name and wrapped in brackets. The brackets
		/// matter for Group, which is a reserved word in T-SQL. WITH(NOLOCK) reads without taking
		/// shared locks, so rows from uncommitted transactions can be returned. The trailing space
		/// after the hint lets callers append a WHERE clause directly, as Refresh does. Adding a
		/// column means updating this list, its CN_ constant and Init together, because Init reads
		/// the reader this query produces.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " 
			+ "[VOptionSpec].[OptionSpecID],"
			+ "[VOptionSpec].[ProjectID],"
			+ "[VOptionSpec].[OptionCategoryID],"
			+ "[VOptionSpec].[ZENLAVOProductID],"
			+ "[VOptionSpec].[MillStyle],"
			+ "[VOptionSpec].[PrivateStyle],"
			+ "[VOptionSpec].[Supplier],"
			+ "[VOptionSpec].[Group],"
			+ "[VOptionSpec].[Width],"
			+ "[VOptionSpec].[Length],"
			+ "[VOptionSpec].[Cost],"
			+ "[VOptionSpec].[UseTax],"
			+ "[VOptionSpec].[Labor],"
			+ "[VOptionSpec].[ZENLAVOLaborID],"
			+ "[VOptionSpec].[GP],"
			+ "[VOptionSpec].[GrossSell],"
			+ "[VOptionSpec].[SalesTax],"
			+ "[VOptionSpec].[NetSell],"
			+ "[VOptionSpec].[DiagLabor],"
			+ "[VOptionSpec].[ZENLAVODiagLaborID],"
			+ "[VOptionSpec].[DiagGP],"
			+ "[VOptionSpec].[DiagGrossSell],"
			+ "[VOptionSpec].[DiagSalesTax],"
			+ "[VOptionSpec].[DiagNetSell],"
			+ "[VOptionSpec].[DateRemoved],"
			+ "[VOptionSpec].[DateAdded],"
			+ "[VOptionSpec].[Units],"
			+ "[VOptionSpec].[PrivateSupplier],"
			+ "[VOptionSpec].[Description],"
			+ "[VOptionSpec].[CheckQty],"
			+ "[VOptionSpec].[Description2],"
			+ "[VOptionSpec].[LaborPC],"
			+ "[VOptionSpec].[UnusedString],"
			+ "[VOptionSpec].[PrivStyleNum],"
			+ "[VOptionSpec].[TUType],"
			+ "[VOptionSpec].[Pattern1Labor],"
			+ "[VOptionSpec].[Pattern1LaborRFMSID],"
			+ "[VOptionSpec].[Pattern1GP],"
			+ "[VOptionSpec].[Pattern1GrossSell],"
			+ "[VOptionSpec].[Pattern1SalesTax],"
			+ "[VOptionSpec].[Pattern1NetSell],"
			+ "[VOptionSpec].[Pattern1DiagLabor],"
			+ "[VOptionSpec].[Pattern1DiagLaborRFMSID],"
			+ "[VOptionSpec].[Pattern1DiagGP],"
			+ "[VOptionSpec].[Pattern1DiagGrossSell],"
			+ "[VOptionSpec].[Pattern1DiagSalesTax],"
			+ "[VOptionSpec].[Pattern1DiagNetSell],"
			+ "[VOptionSpec].[Pattern2Labor],"
			+ "[VOptionSpec].[Pattern2LaborRFMSID],"
			+ "[VOptionSpec].[Pattern2GP],"
			+ "[VOptionSpec].[Pattern2GrossSell],"
			+ "[VOptionSpec].[Pattern2SalesTax],"
			+ "[VOptionSpec].[Pattern2NetSell],"
			+ "[VOptionSpec].[Pattern2DiagLabor],"
			+ "[VOptionSpec].[Pattern2DiagLaborRFMSID],"
			+ "[VOptionSpec].[Pattern2DiagGP],"
			+ "[VOptionSpec].[Pattern2DiagGrossSell],"
			+ "[VOptionSpec].[Pattern2DiagSalesTax],"
			+ "[VOptionSpec].[Pattern2DiagNetSell],"
			+ "[VOptionSpec].[Pattern3Labor],"
			+ "[VOptionSpec].[Pattern3LaborRFMSID],"
			+ "[VOptionSpec].[Pattern3GP],"
			+ "[VOptionSpec].[Pattern3GrossSell],"
			+ "[VOptionSpec].[Pattern3SalesTax],"
			+ "[VOptionSpec].[Pattern3NetSell],"
			+ "[VOptionSpec].[Pattern3DiagLabor],"
			+ "[VOptionSpec].[Pattern3DiagLaborRFMSID],"
			+ "[VOptionSpec].[Pattern3DiagGP],"
			+ "[VOptionSpec].[Pattern3DiagGrossSell],"
			+ "[VOptionSpec].[Pattern3DiagSalesTax],"
			+ "[VOptionSpec].[Pattern3DiagNetSell],"
			+ "[VOptionSpec].[Pattern4Labor],"
			+ "[VOptionSpec].[Pattern4LaborRFMSID],"
			+ "[VOptionSpec].[Pattern4GP],"
			+ "[VOptionSpec].[Pattern4GrossSell],"
			+ "[VOptionSpec].[Pattern4SalesTax],"
			+ "[VOptionSpec].[Pattern4NetSell],"
			+ "[VOptionSpec].[Pattern4DiagLabor],"
			+ "[VOptionSpec].[Pattern4DiagLaborRFMSID],"
			+ "[VOptionSpec].[Pattern4DiagGP],"
			+ "[VOptionSpec].[Pattern4DiagGrossSell],"
			+ "[VOptionSpec].[Pattern4DiagSalesTax],"
			+ "[VOptionSpec].[Pattern4DiagNetSell],"
			+ "[VOptionSpec].[Pattern5Labor],"
			+ "[VOptionSpec].[Pattern5LaborRFMSID],"
			+ "[VOptionSpec].[Pattern5GP],"
			+ "[VOptionSpec].[Pattern5GrossSell],"
			+ "[VOptionSpec].[Pattern5SalesTax],"
			+ "[VOptionSpec].[Pattern5NetSell],"
			+ "[VOptionSpec].[Pattern5DiagLabor],"
			+ "[VOptionSpec].[Pattern5DiagLaborRFMSID],"
			+ "[VOptionSpec].[Pattern5DiagGP],"
			+ "[VOptionSpec].[Pattern5DiagGrossSell],"
			+ "[VOptionSpec].[Pattern5DiagSalesTax],"
			+ "[VOptionSpec].[Pattern5DiagNetSell],"
			+ "[VOptionSpec].[Pattern6Labor],"
			+ "[VOptionSpec].[Pattern6LaborRFMSID],"
			+ "[VOptionSpec].[Pattern6GP],"
			+ "[VOptionSpec].[Pattern6GrossSell],"
			+ "[VOptionSpec].[Pattern6SalesTax],"
			+ "[VOptionSpec].[Pattern6NetSell],"
			+ "[VOptionSpec].[Pattern6DiagLabor],"
			+ "[VOptionSpec].[Pattern6DiagLaborRFMSID],"
			+ "[VOptionSpec].[Pattern6DiagGP],"
			+ "[VOptionSpec].[Pattern6DiagGrossSell],"
			+ "[VOptionSpec].[Pattern6DiagSalesTax],"
			+ "[VOptionSpec].[Pattern6DiagNetSell],"
			+ "[VOptionSpec].[Pattern7Labor],"
			+ "[VOptionSpec].[Pattern7LaborRFMSID],"
			+ "[VOptionSpec].[Pattern7GP],"
			+ "[VOptionSpec].[Pattern7GrossSell],"
			+ "[VOptionSpec].[Pattern7SalesTax],"
			+ "[VOptionSpec].[Pattern7NetSell],"
			+ "[VOptionSpec].[Pattern7DiagLabor],"
			+ "[VOptionSpec].[Pattern7DiagLaborRFMSID],"
			+ "[VOptionSpec].[Pattern7DiagGP],"
			+ "[VOptionSpec].[Pattern7DiagGrossSell],"
			+ "[VOptionSpec].[Pattern7DiagSalesTax],"
			+ "[VOptionSpec].[Pattern7DiagNetSell],"
			+ "[VOptionSpec].[Pattern8Labor],"
			+ "[VOptionSpec].[Pattern8LaborRFMSID],"
			+ "[VOptionSpec].[Pattern8GP],"
			+ "[VOptionSpec].[Pattern8GrossSell],"
			+ "[VOptionSpec].[Pattern8SalesTax],"
			+ "[VOptionSpec].[Pattern8NetSell],"
			+ "[VOptionSpec].[Pattern8DiagLabor],"
			+ "[VOptionSpec].[Pattern8DiagLaborRFMSID],"
			+ "[VOptionSpec].[Pattern8DiagGP],"
			+ "[VOptionSpec].[Pattern8DiagGrossSell],"
			+ "[VOptionSpec].[Pattern8DiagSalesTax],"
			+ "[VOptionSpec].[Pattern8DiagNetSell],"
			+ "[VOptionSpec].[Pattern9Labor],"
			+ "[VOptionSpec].[Pattern9LaborRFMSID],"
			+ "[VOptionSpec].[Pattern9GP],"
			+ "[VOptionSpec].[Pattern9GrossSell],"
			+ "[VOptionSpec].[Pattern9SalesTax],"
			+ "[VOptionSpec].[Pattern9NetSell],"
			+ "[VOptionSpec].[Pattern9DiagLabor],"
			+ "[VOptionSpec].[Pattern9DiagLaborRFMSID],"
			+ "[VOptionSpec].[Pattern9DiagGP],"
			+ "[VOptionSpec].[Pattern9DiagGrossSell],"
			+ "[VOptionSpec].[Pattern9DiagSalesTax],"
			+ "[VOptionSpec].[Pattern9DiagNetSell],"
			+ "[VOptionSpec].[Pattern10Labor],"
			+ "[VOptionSpec].[Pattern10LaborRFMSID],"
			+ "[VOptionSpec].[Pattern10GP],"
			+ "[VOptionSpec].[Pattern10GrossSell],"
			+ "[VOptionSpec].[Pattern10SalesTax],"
			+ "[VOptionSpec].[Pattern10NetSell],"
			+ "[VOptionSpec].[Pattern10DiagLabor],"
			+ "[VOptionSpec].[Pattern10DiagLaborRFMSID],"
			+ "[VOptionSpec].[Pattern10DiagGP],"
			+ "[VOptionSpec].[Pattern10DiagGrossSell],"
			+ "[VOptionSpec].[Pattern10DiagSalesTax],"
			+ "[VOptionSpec].[Pattern10DiagNetSell],"
			+ "[VOptionSpec].[StdUse],"
			+ "[VOptionSpec].[Pattern1Use],"
			+ "[VOptionSpec].[Pattern2Use],"
			+ "[VOptionSpec].[Pattern3Use],"
			+ "[VOptionSpec].[Pattern4Use],"
			+ "[VOptionSpec].[Pattern5Use],"
			+ "[VOptionSpec].[Pattern6Use],"
			+ "[VOptionSpec].[Pattern7Use],"
			+ "[VOptionSpec].[Pattern8Use],"
			+ "[VOptionSpec].[Pattern9Use],"
			+ "[VOptionSpec].[Pattern10Use],"
			+ "[VOptionSpec].[DiagUse],"
			+ "[VOptionSpec].[Pattern1DiagUse],"
			+ "[VOptionSpec].[Pattern2DiagUse],"
			+ "[VOptionSpec].[Pattern3DiagUse],"
			+ "[VOptionSpec].[Pattern4DiagUse],"
			+ "[VOptionSpec].[Pattern5DiagUse],"
			+ "[VOptionSpec].[Pattern6DiagUse],"
			+ "[VOptionSpec].[Pattern7DiagUse],"
			+ "[VOptionSpec].[Pattern8DiagUse],"
			+ "[VOptionSpec].[Pattern9DiagUse],"
			+ "[VOptionSpec].[Pattern10DiagUse],"
			+ "[VOptionSpec].[InsertedBy],"
			+ "[VOptionSpec].[InsertedDateTime],"
			+ "[VOptionSpec].[LastChangedBy],"
			+ "[VOptionSpec].[LastChangedDateTime],"
			+ "[VOptionSpec].[SelectedCost]"
			+ " FROM [dbo].[VOptionSpec] WITH(NOLOCK) ";
		/// <summary>
		/// Reloads this instance from the view using its current OptionSpecID. It returns true only
		/// when a row was found and Init ran on it. It returns false when no row matches or when
		/// anything throws. If no row is found, Init is not called and the instance keeps whatever
		/// values it had. For example, a fresh instance whose OptionSpecID is 0 returns false
		/// unless the view holds a row with ID 0.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshed = false;
			try
			{
				// Both the command and the reader are disposed by using blocks, even when Init or
				// ExecuteReader throws.
				using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// The ID is sent as a parameter rather than concatenated into the SQL text,
					// and the parameter name must match @OptionSpecID in this clause.
					command.CommandText = BASE_QUERY + "WHERE [OptionSpecID]=@OptionSpecID";
					Zenlavo.Utility.SqlHelper.AddWithValue(command, "@OptionSpecID", OptionSpecID);
					using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
					{
						// Only the first row is read. Any further rows with the same OptionSpecID
						// are ignored.
						if (rs.Read())
						{
							// Init receives the reader already positioned on the row, so it reads
							// the current record without calling Read itself.
							Init(rs);
							refreshed = true;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				LOG.Error(e);
				// This reset is needed because refreshed may already be true when the exception
				// comes from disposing the reader or command after Init. Resetting keeps the rule
				// that an exception always yields false.
				refreshed = false;
			}
			return refreshed;
		}

		/// <summary>
		/// Returns a loaded instance, or null when no row has this ID or when loading failed. A
		/// caller cannot tell those two cases apart except through the log. For example, Get(42)
		/// builds an instance with OptionSpecID 42 and returns it only if Refresh finds row 42.
		/// </summary>
		public static VOptionSpec Get(int optionSpecID)
		{
			VOptionSpec m = new VOptionSpec() { OptionSpecID = optionSpecID };
			return m.Refresh() ? m : null;
		}

		/// <summary>
		/// Deletes the view row with this instance's OptionSpecID and reports the outcome in the
		/// returned response instead of throwing. The response records the operation, the
		/// skipValidation flag and this instance. Validation results, the SQL result and any
		/// exception are all added to it.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			try
			{
				// The command is obtained before validation runs, so it is created and disposed
				// even when validation stops the delete.
				using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// When skipValidation is true, no validator runs, and whether the DELETE is
					// sent depends only on the response's initial IsError state.
					if (!skipValidation)
					{
						operationResponse.Validation = GetDataValidator().Validate(ModelOperation.Delete);
					}
					// When validation produces an error, no DELETE is sent, PostDelete is not
					// called, and the instance keeps all its values.
					if (!operationResponse.IsError)
					{
						command.CommandText = "DELETE FROM [dbo].[VOptionSpec] WHERE [OptionSpecID]=@OptionSpecID";
						Zenlavo.Utility.SqlHelper.AddWithValue(command, "@OptionSpecID", OptionSpecID);
						// The SQL outcome comes back as a SqlResponse and is stored under the key
						// "Delete". That same key is used for an exception in the catch block
						// below, so callers look in one place either way.
						Zenlavo.Utility.SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting(command);
						operationResponse.AddResult("Delete", sqlResponse);
						// PostDelete runs after the DELETE whether or not it succeeded, and it
						// gets the response so it can inspect the result that was just added.
						PostDelete(operationResponse);
						// The key and audit fields are cleared only when the SQL reported no
						// error, so a failed delete leaves the instance able to retry with the
						// same ID.
						if (!sqlResponse.IsError)
						{
							// Each of these lines writes the backing field and then the property
							// with the same value. After a successful delete OptionSpecID is 0, so
							// a later Refresh or Delete on this instance targets ID 0. Columns
							// other than the key and the four audit values keep their loaded
							// values.
							this.OptionSpecID = this._optionSpecID = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				// An exception can come from validation, the DELETE, PostDelete or the clearing
				// steps. Depending on where it was thrown, PostDelete may not have run and the
				// fields may be partly cleared.
				LOG.Error(e);
				operationResponse.AddResult("Delete", e);
			}
			// The response is returned on every path, including after an exception, so callers
			// check its error state rather than catching.
			return operationResponse;
		}
	}
}
