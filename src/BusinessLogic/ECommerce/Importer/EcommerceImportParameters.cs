/*
 * Gathers the e-commerce import switches into one object, copying each from SystemConfiguration at
 * the moment Get is called. The importers read these flags to choose branches such as
 * store-specific pricing, header merging and adding colors. ImportProcessType is not taken from
 * configuration, so a caller sets it after Get.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using static Zenlavo.Database.DbLogon;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.ECommerce.Importer
{
	public class EcommerceImportParameters
	{
		/// <summary>
		/// The constructor is private, so Get is the only way to build an instance. It starts
		/// ImportProcessType at Unknown, and Get's initializer leaves that value in place.
		/// </summary>
		private EcommerceImportParameters()
		{
			ImportProcessType = ECImportProcessType.Unknown;
		}

		public bool AddImportedColors { get; set; }
		
		public bool CanUpdateBacking { get; set; }

		public bool CanUpdateCollection { get; set; }

		public bool CanUpdateFiberType { get; set; }

		public bool CanUpdateGatewayHeaders { get; set; }

		public bool CanUpdateManufacturer { get; set; }

		public bool CanUpdateProductCode { get; set; }

		public bool CanUpdateStyleType { get; set; }

		public bool CanUpdateSupplier { get; set; }

		public bool CommCostToZero { get; set; }

		public bool ECColorCostHeaderDelete { get; set; }

		public bool CopyBuyToSell { get; set; }
		
		public bool ECApplyCostAfterImport { get; set; }

		public bool ECAssociatedProduct { get; set; }

		/// <summary>
		/// Get does not assign this flag, so it stays false unless a caller sets it.
		/// </summary>
		public bool ECDisableColorCost { get; set; }

		public bool ECMergeHeaderOnly { get; set; }

		public bool ECSentInError { get; set; }

		public bool ECToGateWayMatch { get; set; }

		/// <summary>
		/// Get does not assign this flag either, so it defaults to false.
		/// </summary>
		public bool GloDownloadWorkstation { get; set; }

		public ECImportProcessType ImportProcessType { get; set; }

		public bool ImportProdCost { get; set; }

		/// <summary>
		/// Comes from the order-entry settings rather than the e-commerce group.
		/// </summary>
		public bool SupplierSelect {get; set;}

		/// <summary>
		/// Comes from product settings. The importers use it to choose between looping over store
		/// codes and a single pass with store 0.
		/// </summary>
		public bool StoreSpecificPricing { get; set; }

		
		/// <summary>
		/// Returns a snapshot of bool values, so configuration changes made after this call do not
		/// alter an instance already returned.
		/// </summary>
		public static EcommerceImportParameters Get()
		{
			return new EcommerceImportParameters
			{
				
				AddImportedColors = SystemConfiguration.ECSettings.AddImportedColors,
				CanUpdateBacking = SystemConfiguration.ECSettings.UpdateBacking,
				CanUpdateCollection = SystemConfiguration.ECSettings.UpdateCollection,
				CanUpdateFiberType = SystemConfiguration.ECSettings.UpdateFiber,
				CanUpdateGatewayHeaders = SystemConfiguration.ECSettings.EC_CCGateway,
				CanUpdateManufacturer = SystemConfiguration.ECSettings.UpdateManufacturer,
				CanUpdateProductCode = SystemConfiguration.ECSettings.UpdateProductCode,
				CanUpdateStyleType = SystemConfiguration.ECSettings.UpdateStyleType,
				CanUpdateSupplier = SystemConfiguration.ECSettings.UpdateSupplier,
				CommCostToZero = SystemConfiguration.ECSettings.CommercialCostToZero,
				ECColorCostHeaderDelete = SystemConfiguration.ECSettings.ColorCostHeaderDelete,
				CopyBuyToSell = SystemConfiguration.ECSettings.CopyBuyToSellQuantity,
				ECApplyCostAfterImport = SystemConfiguration.ECSettings.ApplyCostAfterImport,
				ECAssociatedProduct = SystemConfiguration.ECSettings.ImportAssociatedProduct,
				ECMergeHeaderOnly = SystemConfiguration.ECSettings.MergeHeaders,
				ECSentInError = SystemConfiguration.ECSettings.SentInError,
				ECToGateWayMatch = SystemConfiguration.ECSettings.EnableECToGatewayMatch,
				ImportProdCost = SystemConfiguration.ECSettings.ImportProductCost,
				SupplierSelect = SystemConfiguration.OrderEntry.SupplierFromSupplierFile,
				StoreSpecificPricing = SystemConfiguration.ProductSettings.StoreSpecificPricing
			};
		}
	}
}
