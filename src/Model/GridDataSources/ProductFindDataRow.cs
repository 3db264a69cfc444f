/*
 * Runs the product search against PriceList and turns each result row into a ProductFindDataRow
 * for the grid. List assembles one SELECT from a fixed column list plus fragments built by
 * GenerateTaggedSelect, isDistribution and IncludeColorLevelJoins, which read the system
 * configuration and the find's color-level fields. The ProductFind then applies its filter to the
 * same command. The reader constructor maps columns by position and resolves store captions from a
 * store dictionary loaded once per call. When colors are requested, color rows are attached by
 * SeqNum afterwards; Dictionary keys List's result by SeqNum and Copy duplicates one row, colors
 * included.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.Model.GridDataSources
{
    public class ProductFindDataRow : ICommunicationsCounts
	{
		#region Class Properties

		public int StoreCode { get; set; } // ID
		public String ProductCode { get; set; } // ID
		public InventoryType ProductType { get; set; } // ID
		/// <summary>
		/// Set only from the query (column 32) or by Copy; the default constructor leaves it at its
		/// type default.
		/// </summary>
		public EntryTypeFlag EntryType { get; private set; }
		public int SeqNum { get; set; } // ID
		public string Supplier { get; set; }		
		public string PrivateSupplier { get; set; }
		public string Manufacturer { get; set; }
		public string PrivateStyleName { get; set; }	
		public string PrivateStyleNumber { get; set; }
		public string SupplierStyleName { get; set; }
		public string SupplierStyleNumber { get; set; }
		public string Length { get; set; }
		public string Width { get; set; }
		public string RollMinimun { get; set; }
		public string Units { get; set; }
		public double Cost { get; set; }
		public double CutCost { get; set; }
		public double SpecialCost { get; set; }
		public double SpecialCutCost { get; set; }
		public double SRP { get; private set; }
		public Date TransactionDate { get; set; }
        public Date InputDate { get; set; }
        public Date CancelDate { get; set; }
		/// <summary>
		/// Inverse of Active: true reads as Inactive. The default constructor sets true, and the
		/// query coalesces a missing ProdAdd status to 1, so a product without a ProdAdd row gets
		/// status byte 1.
		/// </summary>
		private Boolean Status { get; set; }
		public ActiveInactive Active
		{
			get { return Status ? ActiveInactive.Inactive : ActiveInactive.Active; }
		}
		public double FreightFactor { get; set; }
		public double PurchaseRebate { get; set; }
		public double AdvertisingRebate { get; set; }
		public string SerialNumber { get; set; }
		public string UserLabel { get; set; }
		public string FOBPoint { get; set; }
		public string Collection { get; set; }
		public string ToxicityNumber { get; private set; }
		public double Weight { get; private set; }
		public double PileHeight { get; private set; }
        public string SenderId { get; set; }
        public string AccountNumber { get; set; }
		public string ECommerceUniqueId { get; private set; }
		public string ECDownloadFile { get; set; }
		public string GatewayProductId { get; private set; }
		public string GatewaySizeId { get; private set; }
		public bool HasSample { get; private set; }
		public bool IsDistribution { get; private set; }
		public bool IsTagged { get; private set; }
        /// <summary>
        /// Stays null unless List was asked to include colors and a color entry exists for this
        /// SeqNum.
        /// </summary>
        public List<ColorFindDataRow> ColorDR { get; set; }
		/// <summary>
		/// These markers start at -1 in the default constructor; the reader constructor fills only
		/// HasAttachments and HasNotes, each 0 or 1 from a CASE subquery, so the other five stay -1
		/// for query rows.
		/// </summary>
		public int HasNotes { get; private set; }
		public int HasRemarks { get; private set; }
		public int HasAttachments { get; private set; }
		public int HasContacts { get; private set; }
		public int HasPDFHistory { get; private set; }
		public int HasOrderTracking { get; private set; }
		public int HasInterofficeMail { get; private set; }
		public double PadCost { get; private set; }
		public double ContractInstallation { get; private set; }
		public double RetailInstallation { get; private set; }
		public double Load { get; private set; }
		public double LoadPercent { get; private set; }
		public string StoreCaptionLong { get; set; }
		public string StoreCaptionShort { get; set; }
		public int SampleType { get; private set; }
		public int FiberType { get; private set; }
		public string FHANumber { get; private set; }
		public string PrivateSerialNumber { get; private set; }
		public Date LastUpdateEC { get; private set; }
		public Date LastUpdateGW { get; private set; }
		public double BuyConversion { get; private set; }
		public double SellConversion { get; private set; }
		public string PrivateCollection { get; private set; }
		public double Price1 { get; private set; }
		public double Price2 { get; private set; }
		public double Price3 { get; private set; }
		public double Price4 { get; private set; }
		public double Price5 { get; private set; }
		public double Price6 { get; private set; }
		public double Price7 { get; private set; }
		public double Price8 { get; private set; }
		public double Price9 { get; private set; }
		public double Price10 { get; private set; }
		public double Price11 { get; private set; }
		public double Price12 { get; private set; }		
		public byte MeasureProduct { get; private set; }
		/// <summary>
		/// Derived in the reader constructor from MeasureProduct, not read from its own column.
		/// </summary>
		public MeasureProductFlag MeasureProductFlag { get; private set; }

		#endregion

		//------------------------------------------------------------------------
		#region Constructor

		public ProductFindDataRow()
		{
			//Display
			PrivateStyleName = "";
			// Strings start empty and dates null; EntryType, PadCost, ContractInstallation,
			// RetailInstallation, MeasureProductFlag and ColorDR are not set here and keep their
			// type defaults.
			Supplier = "";
			PrivateStyleNumber = "";
			SupplierStyleNumber = "";
			Length = "";
			Width = "";
			SupplierStyleName = "";
			Manufacturer = "";
			Cost = 0.0;
			Units = "";
			PrivateSupplier = "";
			SpecialCost = 0.0;
			FreightFactor = 0.0;
			PurchaseRebate = 0.0;
			AdvertisingRebate = 0.0;
			TransactionDate = null;
            InputDate = null;
			CancelDate = null;
			SerialNumber = "";
			UserLabel = "";
			FOBPoint = "";
			Collection = "";		
			SenderId = "";
			AccountNumber = "";
			ECDownloadFile = "";
			SeqNum = 0;
			Status = true;
			ProductCode = "";
			RollMinimun = "";
			ProductType = InventoryType.Unknown;
			StoreCode = 0;			
			ToxicityNumber = "";
			HasSample = false;
			IsDistribution = false;			
			Weight = 0;
			PileHeight = 0;
			SRP = 0.0;
			ECommerceUniqueId = "";
			GatewayProductId = "";
			GatewaySizeId = "";
			IsTagged = false;
			CutCost = 0.0;
			SpecialCutCost = 0.0;
			FreightFactor = 0.0;
			PurchaseRebate = 0.0;
			AdvertisingRebate = 0.0;
			Load = 0;
			LoadPercent = 0;
			HasNotes = -1;
			HasRemarks = -1;
			HasAttachments = -1;
			HasContacts = -1;
			HasPDFHistory = -1;
			HasOrderTracking = -1;
			HasInterofficeMail = -1;
			StoreCaptionLong = "";
			StoreCaptionShort = "";
			SampleType = 0;
			FiberType = 0;
			FHANumber = "";
			PrivateSerialNumber = "";
			LastUpdateEC = null;
			LastUpdateGW = null;
			BuyConversion = 0;
			SellConversion = 0;
			PrivateCollection = "";
			Price1 = 0;
			Price2 = 0;
			Price3 = 0;
			Price4 = 0;
			Price5 = 0;
			Price6 = 0;
			Price7 = 0;
			Price8 = 0;
			Price9 = 0;
			Price10 = 0;
			Price11 = 0;
			Price12 = 0;
			MeasureProduct = 0;
        }

		/// <summary>
		/// Chains to the default constructor so unread columns keep defaults, then reads every
		/// column by position; the indexes must match the numbered SELECT list built in List,
		/// including the unnumbered tail from 44 on. Columns 4, 5, 28 and 29 are read later, only
		/// once ProductType is known.
		/// </summary>
		internal ProductFindDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoreDCT) : this()
		{
			#region Product Level Reading

			PrivateStyleName = SqlHelper.GetString(rs, 0, "");
			Supplier = SqlHelper.GetString(rs, 1, "");
			PrivateStyleNumber  = SqlHelper.GetString(rs, 2, "");
			SupplierStyleNumber = SqlHelper.GetString(rs, 3, "");
			//4 - Length
			//5 - Width
			SupplierStyleName = SqlHelper.GetString(rs, 6, "");
			Manufacturer = SqlHelper.GetString(rs, 7, "");
			Cost = SqlHelper.GetDouble(rs, 8, 0);
			Units = SqlHelper.GetString(rs, 9, "");
			PrivateSupplier = SqlHelper.GetString(rs, 10, "");
			SpecialCost = SqlHelper.GetDouble(rs, 11, 0);
			FreightFactor = SqlHelper.GetDouble(rs, 12, 0);
			PurchaseRebate = SqlHelper.GetDouble(rs, 13, 0);
			AdvertisingRebate = SqlHelper.GetDouble(rs, 14, 0);
			// These go through rs.GetString directly rather than SqlHelper; columns 16 and 17 are
			// coalesced to an empty string in the query, so a product without a ProdAdd row hands
			// DateFromString an empty string.
			TransactionDate = Date.DateFromString(rs.GetString(15));
            InputDate = Date.DateFromString(rs.GetString(16));
            CancelDate = Date.DateFromString(rs.GetString(17));
			SerialNumber = SqlHelper.GetString(rs, 18, "");
			UserLabel  = SqlHelper.GetString(rs, 19,"");
			FOBPoint = SqlHelper.GetString(rs, 20, "");
			Collection = SqlHelper.GetString(rs, 21, "");
            SenderId = SqlHelper.GetString(rs, 22, "");
			AccountNumber = SqlHelper.GetString(rs, 23, "");
			ECDownloadFile = SqlHelper.GetString(rs, 24, "");
			SeqNum = SqlHelper.GetInt32(rs, 25, 0);
			// Column 26 is coalesced to 1 when no ProdAdd row joins, and cast to tinyint so
			// GetByte can read it.
			Status = Utilities.ConvertType<bool>(rs.GetByte(26), false);
			ProductCode = SqlHelper.GetString(rs, 27, "");			
			// The type comes from column 30 (ProdType), not from Pr_Code in column 27, and decides
			// below how length and width are read.
			ProductType = InventoryTypeHelper.ToInvType(rs.GetString(30));
			StoreCode = SqlHelper.GetInt32(rs, 31, 0);
			EntryType = EntryTypeHelper.Get(rs.GetByte(32));
			ToxicityNumber = SqlHelper.GetString(rs, 33, "");
			// Column 34 is the hasAttachment CASE expression, already reduced to 0 or 1.
			HasAttachments = SqlHelper.GetInt32(rs, 34, 0);
			CutCost = SqlHelper.GetDouble(rs, 35, 0);
			SpecialCutCost = SqlHelper.GetDouble(rs, 36, 0);
			ECommerceUniqueId = SqlHelper.GetString(rs, 37, "");
			GatewayProductId = SqlHelper.GetString(rs, 38, "");
			GatewaySizeId = SqlHelper.GetString(rs, 39, "");
			SRP = SqlHelper.GetDouble(rs, 40, 0);
			Weight = SqlHelper.GetDouble(rs, 41, 0);
			PileHeight = SqlHelper.GetDouble(rs, 42, 0);
			// Column 43 is 1 when SampleType is not 0, else 0; the raw SampleType value is read
			// separately from column 52.
			Int32 tempSampleType = SqlHelper.GetInt32(rs, 43, 0);
			HasSample = Utilities.ConvertType<bool>(tempSampleType, false);
			// Column 44 is the hasComments subquery, so HasNotes holds 0 or 1 from the Comments
			// table.
			HasNotes = SqlHelper.GetInt32(rs, 44, 0);
			IsTagged = Utilities.ConvertType<bool>(SqlHelper.GetInt32(rs, 45, 0), false);
			// Column 46 is either the isDistribution subquery or the literal 0 when the
			// distribution setting is off.
			IsDistribution = Utilities.ConvertType<bool>(SqlHelper.GetInt32(rs, 46, 0), false);
			PadCost = SqlHelper.GetDouble(rs, 47, 0);
			ContractInstallation = SqlHelper.GetDouble(rs, 48, 0);
			RetailInstallation = SqlHelper.GetDouble(rs, 49, 0);
			Load = SqlHelper.GetDouble(rs, 50, 0);
			LoadPercent = SqlHelper.GetDouble(rs, 51, 0);

			// Captions come from the dictionary List loaded once for the whole read, not from a
			// lookup per row.
			var storeVerbiage = StoreResolver.ResolveDisplayStore(StoreCode, inStoreDCT, false);
			StoreCaptionLong = storeVerbiage.StoreCaptionLong;
			StoreCaptionShort = storeVerbiage.StoreCaptionShort;

			// Roll products take length and width from RollAdd columns 28 and 29 formatted as
			// numbers, and reuse column 4 (ItemLength) as the roll minimum, with 0 as the fallback
			// passed to ConvertType: an ItemLength of "12" becomes the string "12". Item products
			// keep columns 4 and 5 as raw text; any other type leaves Length, Width and
			// RollMinimun empty.
			if (ProductType == InventoryType.Roll)
			{
				Length = SqlHelper.GetDouble(rs, 28, 0).ToString();
				Width = SqlHelper.GetDouble(rs, 29, 0).ToString();
				RollMinimun = Utilities.ConvertType<double>(SqlHelper.GetString(rs, 4, ""), 0).ToString();
			}
			else if (ProductType == InventoryType.Item)
			{
				Length = SqlHelper.GetString(rs, 4, "");
				Width = SqlHelper.GetString(rs, 5, "");
			}
			// From here on the indexes assume the comments, tagged and distribution fragments each
			// add exactly one column, at 44, 45 and 46; a fragment emitting more or fewer columns
			// shifts every read below it.
			SampleType = SqlHelper.GetInt32(rs, 52, 0);
			FiberType = SqlHelper.GetInt32(rs, 53, 0);
			FHANumber = SqlHelper.GetString(rs, 54, "");
			// Read with rs.GetString directly; these two columns are not coalesced in the query.
			LastUpdateEC = Date.DateFromString(rs.GetString(55));
			LastUpdateGW = Date.DateFromString(rs.GetString(56)); ;
			PrivateSerialNumber = SqlHelper.GetString(rs, 57, "");
			BuyConversion = SqlHelper.GetDouble(rs, 58, 0);
			SellConversion = SqlHelper.GetDouble(rs, 59, 0);
			PrivateCollection = SqlHelper.GetString(rs, 60, "");
			Price1 = SqlHelper.GetDouble(rs, 61, 0);
			Price2 = SqlHelper.GetDouble(rs, 62, 0);
			Price3 = SqlHelper.GetDouble(rs, 63, 0);
			Price4 = SqlHelper.GetDouble(rs, 64, 0);
			Price5 = SqlHelper.GetDouble(rs, 65, 0);
			Price6 = SqlHelper.GetDouble(rs, 66, 0);
			Price7 = SqlHelper.GetDouble(rs, 67, 0);
			Price8 = SqlHelper.GetDouble(rs, 68, 0);
			Price9 = SqlHelper.GetDouble(rs, 69, 0);
			Price10 = SqlHelper.GetDouble(rs, 70, 0);
			Price11 = SqlHelper.GetDouble(rs, 71, 0);
			Price12 = SqlHelper.GetDouble(rs, 72, 0);
			// Byte column 73 is kept raw and also drives MeasureProductFlag below.
			MeasureProduct = SqlHelper.GetByte(rs, 73, 0);
			// Any MeasureProduct status other than NotCached maps to Yes.
			MeasureProductFlag = MeasureStatusHelper.Get(this.MeasureProduct) == MeasureStatusFlag.NotCached
				? MeasureProductFlag.No : MeasureProductFlag.Yes;


			#endregion
		}

		#endregion

		//------------------------------------------------------------------------
		#region statics

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ProductFindDataRow).FullName);

		#region Creates

        /// <summary>
        /// Only the parts from 'Pricelist' we use in the table.  For speedier query!
        /// </summary>
        public static List<ProductFindDataRow> List(ProductFind productFind)
		{
			List<ProductFindDataRow> returnVal = new List<ProductFindDataRow>();

			// Chooses the attachment lookup by dbo.InvType of the product code: 'R' and 'I' match
			// ZENLAVOPict.ParamThree against the product SeqNum under different InvType values,
			// 'S' matches ParamOne and ParamTwo against Supplier and Supplier_Style, and any other
			// result gives 0. The trailing comma is needed because the next column is concatenated
			// straight after.
			string productAttachmentsCount = "hasAttachment = Case dbo.InvType(Pricelist.Pr_Code) When 'R' then(Select Case when Count(*) > 0 then 1 else 0 end From[ZENLAVOPict] WITH(NOLOCK) Where[ZENLAVOPict].ParamThree = Pricelist.SeqNum and[ZENLAVOPict].InvType = 24) When 'I' then(Select Case when Count(*) > 0 then 1 else 0 end From[ZENLAVOPict] WITH(NOLOCK) Where[ZENLAVOPict].ParamThree = Pricelist.SeqNum and[ZENLAVOPict].InvType = 25) When 'S' then(Select Case when Count(*) > 0 then 1 else 0 end From[ZENLAVOPict] WITH(NOLOCK) Where[ZENLAVOPict].ParamOne = Pricelist.Supplier and[ZENLAVOPict].ParamTwo = Pricelist.Supplier_Style and[ZENLAVOPict].InvType = 3) else 0 End, ";
			// Gives 1 when at least one Comments row with FileCode 41, an empty AddlInfo and this
			// product's SeqNum exists whose Control does not end in 'Warranty'; this becomes
			// column 44.
			string commentsCount = "hasComments = (Select Case when Count(*) > 0 then 1 else 0 end From [Comments] WITH (NOLOCK) Where [Comments].[FileCode] = 41 and[Comments].[AddlInfo] = '' and[Comments].[RecSeqNum] = [PriceList].[SeqNum] and[Control] not like '%Warranty'), ";
            // Item1 is true when any color-level filter is set, and Item2 holds the matching joins
            // or an empty string.
            var includeColorLevelJoinsResult = IncludeColorLevelJoins(productFind.PrivateDescription, productFind.PrivateDescriptionNumber, productFind.SupplierDescription, productFind.SupplierDescriptionNumber, productFind.SKU, productFind.ManufacturerSKU, productFind.HasRecoveryFee);
			string distinct = ""; //1 vendor has duplicates
			// The color joins can return one row per matching color or SKU, so DISTINCT collapses
			// the repeats; a smart search string turns it on as well.
			if (includeColorLevelJoinsResult.Item1 || !string.IsNullOrWhiteSpace(productFind.SmartSearchString))
			{
				distinct = " Distinct ";
			}

			try
			{
				// The new command is stored on productFind and also disposed by this using, so
				// BuildFilter and the @TagUserName parameter below act on the command that
				// executes.
				using (var sqlCommand = productFind.SqlCommand = DbLogon.SqlCommand)
				{
					// Column order here is the contract with the reader constructor: the numbered
					// comments are its indexes, and the unnumbered tail continues with 44
					// comments, 45 tagged, 46 distribution, 47 PadCost through 73 MeasureProduct.
					// The distribution fragment has no trailing comma, which is why each later
					// column starts with ", ".
					productFind.SqlCommand.CommandText =
						"SELECT "
                        + distinct
                        + "[PriceList].[Private_Style],"                // 0
						+ "[PriceList].[Supplier],"                     // 1
						+ "[PriceList].[PrivStyleNum],"                 // 2
						+ "[PriceList].[StyleNum],"                     // 3
						+ "[PriceList].[ItemLength],"                   // 4
						+ "[PriceList].[ItemWidth],"                    // 5
						+ "[PriceList].[Supplier_Style],"               // 6
						+ "[PriceList].[Manufacturer],"                 // 7
						+ "[PriceList].[Roll_Price],"                   // 8
						+ "[PriceList].[Units],"                        // 9
						+ "[PriceList].[PrivLabelCo],"                  // 10
						+ "[PriceList].[SpecialRoll],"                  // 11
						+ "[PriceList].[Freight_Factor],"               // 12
						+ "[PriceList].[PurRebate],"                    // 13
						+ "[PriceList].[AdvRebate],"                    // 14
						+ "[PriceList].[TransDate],"                    // 15
						+ "COALESCE([ProdAdd].[InputDate],''),"         // 16
						+ "COALESCE([ProdAdd].[CancelDate],''),"        // 17
						+ "[PriceList].[SerialNo],"                     // 18
						+ "[PriceList].[FreeText_],"                    // 19
						+ "COALESCE([ProdAdd].[FOBPoint],''),"          // 20
						+ "COALESCE([ProdAdd].[Collection],''),"        // 21
                        + "COALESCE([PriceEc].[SenderId], '') AS [SenderId],"           // 22
                        + "COALESCE([PriceEc].[AcctNum], '') AS [AccountNumber],"       // 23
                        + "[PriceList].[ECDownLoadFileName],"           // 24
                        + "[PriceList].[SeqNum],"                       // 25
						+ "COALESCE([ProdAdd].[Status], CAST(1 AS TinyInt)),"  // 26
                        + "[PriceList].[Pr_Code],"                      // 27
						+ "COALESCE([RollAdd].[RollLength], '') AS [RollLength],"   // 28
						+ "COALESCE([RollAdd].[RollWidth], '') AS [RollWidth],"     // 29
						+ "[PriceList].[ProdType],"                     // 30
						+ "[PriceList].[Store_Code],"                   // 31
						+ "COALESCE([ProdAdd].[EntryType], CAST(1 AS TinyInt)),"    // 32
						+ "COALESCE([RollAdd].[ToxicityNum],''), "     // 33
						+ productAttachmentsCount                       // 34
						+ "[Pricelist].[Cut_Price],"                   // 35
						+ "[Pricelist].[SpecialCut],"			       // 36
						+ "[Pricelist].[ECUniqueID],"			       // 37
						+ "[Pricelist].[ECProductID],"		           // 38
						+ "[Pricelist].[EcSizeID],"                    // 39
						+ "[PriceList].[MSRP],"                        // 40
						+ "COALESCE([RollAdd].[Weight], '') AS [Weight],"   // 41
						+ "COALESCE([RollAdd].[PileHeight], '') AS [PileHeight],"   // 42
						+ "Case When [Pricelist].[SampleType] <> 0 then 1 else 0 End as [HasSample], " // 43
						+ commentsCount
						+ GenerateTaggedSelect()
                        + isDistribution()
						+ ", [PriceList].[PadCost]"
						+ ", [PriceList].[Contract_Labor]"
						+ ", [PriceList].[Retail_Labor]"
						+ ", [PriceList].[Load]"
						+ ", [PriceList].[FreeNumeric]"
						+ ", [PriceList].[SampleType]"
						+ ", [PriceList].[FiberType]"
						+ ", [PriceList].[FHANum]"
						+ ", [PriceList].[LastUpdateEC]"
						+ ", [PriceList].[LastUpdateGW]"
						+ ", COALESCE([ProdAdd].[PrivSerialNo], '') AS [PrivSerialNo]"
						+ ", COALESCE([ProdAdd].[BuyConversion], '') AS [BuyConversion]"
						+ ", COALESCE([ProdAdd].[SellConversion], '') AS [SellConversion]"
						+ ", COALESCE([ProdAdd].[PrivCollection], '') AS [PrivCollection]"
						+ ", [PriceList].[Price1]"
						+ ", [PriceList].[Price2]"
						+ ", [PriceList].[Price3]"
						+ ", [PriceList].[Price4]"
						+ ", [PriceList].[Price5]"
						+ ", [PriceList].[Price6]"
						+ ", [PriceList].[Price7]"
						+ ", [PriceList].[Price8]"
						+ ", [PriceList].[Price9]"
						+ ", [PriceList].[Price10]"
						+ ", [PriceList].[Price11]"
						+ ", [PriceList].[Price12]"
						+ ", [PriceList].[MeasureProduct]"
						+ " FROM [PriceList] WITH(NOLOCK) "
						+ "LEFT OUTER JOIN [ProdAdd] WITH(NOLOCK) ON [PriceList].[SeqNum] = [ProdAdd].[PriceListSeqNum] "
						+ "LEFT OUTER JOIN [RollAdd] WITH(NOLOCK) ON [PriceList].[Seqnum] = [RollAdd].[PriceListSeqNum] "
                        + "LEFT OUTER JOIN [PriceEc] WITH(NOLOCK) ON [PriceList].[SeqNum] = [PriceEc].[PriceListSeqnum] "
                        + includeColorLevelJoinsResult.Item2;
					// Runs after CommandText is complete, so the find works on the full SELECT and
					// joins.
					productFind.BuildFilter(false);

					// Must use the same setting as GenerateTaggedSelect: the parameter is added
					// only when the tagged subquery references @TagUserName, and a null Username
					// is sent as an empty string.
					if (DbLogon.SystemConfiguration.ProductSettings.WorkstationTagPrintingOnly)
					{
						productFind.SqlCommand.Parameters.AddWithValue("@TagUserName", (object)DbLogon.Username ?? "");
					}

					var inStoreDCT = StoreResolver.GetStoresDct();

					using (SqlDataReader rs = productFind.SqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							returnVal.Add(new ProductFindDataRow(rs, inStoreDCT));
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, including one partway through reading, is logged and replaced by an
				// empty list, so callers get no rows instead of an exception.
				LOG.Error("Product find query could not be read: " + ex);
				returnVal = new List<ProductFindDataRow>();
			}

            // Colors are fetched in one separate call and matched to products by SeqNum; this
            // still runs when the product query failed and the list is empty.
            if (productFind.IncludeColors)
            {
                var colorsCache = ColorFindDataRow.List(productFind);
                List<ColorFindDataRow> colors = new List<ColorFindDataRow>();
                foreach (ProductFindDataRow productDR in returnVal)
                {
                    // Products with no entry keep ColorDR null; matched ones share the list object
                    // from the color result.
                    if (colorsCache.TryGetValue(productDR.SeqNum, out colors))
                    {
                        LOG.Info("Adding Colors: " + productDR.SeqNum.ToString());
                        productDR.ColorDR = colors;
                    }
                }
            }
			
			return returnVal;
		}

		/// <summary>
		/// Keys List's rows by SeqNum; Dictionary.Add throws if the same SeqNum appears twice in
		/// the result.
		/// </summary>
		public static Dictionary<int, ProductFindDataRow> Dictionary(ProductFind productFind)
		{
			var returnVal = new Dictionary<int, ProductFindDataRow>();
			var products = ProductFindDataRow.List(productFind);

			foreach (var product in products)
			{
				returnVal.Add(product.SeqNum, product);
			}
			return returnVal;
		}

		#endregion   

		/// <summary>
		/// Builds a new row through the default constructor and copies properties one by one, so a
		/// property added to the class must be added here or the copy keeps its default; the
		/// markers other than HasAttachments and HasNotes are not copied and stay -1. Colors are
		/// copied item by item with ColorFindDataRow.Copy.
		/// </summary>
		public static ProductFindDataRow Copy(ProductFindDataRow original)
		{
			var returnVal = new ProductFindDataRow();

			returnVal.StoreCode = original.StoreCode;
			returnVal.ProductCode = original.ProductCode;
			returnVal.ProductType = original.ProductType;
			returnVal.EntryType = original.EntryType;
			returnVal.SeqNum = original.SeqNum;
			returnVal.Supplier = original.Supplier;
			returnVal.PrivateSupplier = original.PrivateSupplier;
			returnVal.Manufacturer = original.Manufacturer;
			returnVal.PrivateStyleName = original.PrivateStyleName;
			returnVal.PrivateStyleNumber = original.PrivateStyleNumber;
			returnVal.SupplierStyleName = original.SupplierStyleName;
			returnVal.SupplierStyleNumber = original.SupplierStyleNumber;
			returnVal.Length = original.Length;
			returnVal.Width = original.Width;
			returnVal.RollMinimun = original.RollMinimun;
			returnVal.Units = original.Units;
			returnVal.Cost = original.Cost;
			returnVal.CutCost = original.CutCost;
			returnVal.SpecialCost = original.SpecialCost;
			returnVal.SpecialCutCost = original.SpecialCutCost;
			returnVal.SRP = original.SRP;
			returnVal.TransactionDate = original.TransactionDate;
            returnVal.InputDate = original.InputDate;
			returnVal.CancelDate = original.CancelDate;
			returnVal.FreightFactor = original.FreightFactor;
			returnVal.PurchaseRebate = original.PurchaseRebate;
			returnVal.AdvertisingRebate = original.AdvertisingRebate;
			returnVal.SerialNumber = original.SerialNumber;
			returnVal.UserLabel = original.UserLabel;
			returnVal.FOBPoint = original.FOBPoint;
			returnVal.Collection = original.Collection;
			returnVal.ToxicityNumber = original.ToxicityNumber;
			returnVal.Weight = original.Weight;
			returnVal.PileHeight = original.PileHeight;
			returnVal.SenderId = original.SenderId;
			returnVal.AccountNumber = original.AccountNumber;
			returnVal.ECommerceUniqueId = original.ECommerceUniqueId;
			returnVal.ECDownloadFile = original.ECDownloadFile;
			returnVal.GatewayProductId = original.GatewayProductId;
			returnVal.GatewaySizeId = original.GatewaySizeId;
			returnVal.HasSample = original.HasSample;
			returnVal.HasAttachments = original.HasAttachments;
			returnVal.IsDistribution = original.IsDistribution;
			returnVal.HasNotes = original.HasNotes;
			returnVal.IsTagged = original.IsTagged;
			returnVal.FreightFactor = original.FreightFactor;
			returnVal.PurchaseRebate = original.PurchaseRebate;
			returnVal.AdvertisingRebate = original.AdvertisingRebate;

			returnVal.Load = original.Load;
			returnVal.LoadPercent = original.LoadPercent;
			returnVal.Status = original.Status;
			returnVal.PadCost = original.PadCost;
			returnVal.ContractInstallation = original.ContractInstallation;
			returnVal.RetailInstallation = original.RetailInstallation;

			returnVal.StoreCaptionLong = original.StoreCaptionLong;
			returnVal.StoreCaptionShort = original.StoreCaptionShort;

			returnVal.SampleType = original.SampleType;
			returnVal.FiberType = original.FiberType;
			returnVal.Price1 = original.Price1;
			returnVal.Price2 = original.Price2;
			returnVal.Price3 = original.Price3;
			returnVal.Price4 = original.Price4;
			returnVal.Price5 = original.Price5;
			returnVal.Price6 = original.Price6;
			returnVal.Price7 = original.Price7;
			returnVal.Price8 = original.Price8;
			returnVal.Price9 = original.Price9;
			returnVal.Price10 = original.Price10;
			returnVal.Price11 = original.Price11;
			returnVal.Price12 = original.Price12;
			returnVal.FHANumber = original.FHANumber;
			returnVal.LastUpdateEC = original.LastUpdateEC;
			returnVal.LastUpdateGW = original.LastUpdateGW;
			returnVal.MeasureProduct = original.MeasureProduct;
			returnVal.MeasureProductFlag = original.MeasureProductFlag;

			returnVal.PrivateSerialNumber = original.PrivateSerialNumber;
			returnVal.BuyConversion = original.BuyConversion;
			returnVal.SellConversion = original.SellConversion;
			returnVal.PrivateCollection = original.PrivateCollection;


			// A null or empty ColorDR on the original leaves the copy's ColorDR null rather than
			// an empty list.
			if (original.ColorDR != null && original.ColorDR.Count > 0)
			{
				returnVal.ColorDR = new List<ColorFindDataRow>();
				foreach (ColorFindDataRow ColorDR in original.ColorDR)
				{
					ColorFindDataRow ColorFindDataRow = ColorFindDataRow.Copy(ColorDR);
					returnVal.ColorDR.Add(ColorFindDataRow);
				}
			}

			return returnVal;
		}

        private static string GenerateTaggedSelect()
		{
			string joins = "";

			//if you're not doing workstation printing tag, then I don't care who did it.  someone did and you need to know that.
			if (!DbLogon.SystemConfiguration.ProductSettings.WorkstationTagPrintingOnly)
			{
				joins = " isTagged = (Select Case when Count(*) > 0 then 1 else 0 end from[PriceTag] with (nolock) where [PriceList].[SeqNum] = [PriceTag].[PriceListSeqNum]), ";
			}
			else
			{
				if (DbLogon.SystemConfiguration.ProductSettings.WorkstationTagPrintingOnly)
				{
					//user must have tagged the product.
					joins = " isTagged = (Select Case when Count(*) > 0 then 1 else 0 end from[PriceTag] with (nolock) where [PriceList].[SeqNum] = [PriceTag].[PriceListSeqNum]  and [PriceTag].[UserName] = @TagUserName ), ";
				}
			}

			return joins;
		}
        
        /// <summary>
        /// Turns on the color-level joins when any private or supplier color description, either
        /// SKU filter or the recovery-fee flag is set. The strings are compared only with "", so a
        /// null or whitespace value also counts as set. Item1 is true exactly when the join text is
        /// returned.
        /// </summary>
        private static Tuple<bool,string> IncludeColorLevelJoins(string privColorDesc, string privColorDescNum,
            string ColorDesc, string ColorDescNum, string SKU, string manufSKU, bool recoveryFee)
        {
            string joins = "";
            bool isJoining = false;
            bool needsToJoin = false;
           
            if (privColorDesc != "" && !isJoining) { needsToJoin = true; }
            if (privColorDescNum != "") { needsToJoin = true; }
            if (ColorDesc != "") { needsToJoin = true; }
            if (ColorDescNum != "") { needsToJoin = true; }
            if (SKU != "") { needsToJoin = true; }
            if (manufSKU != "") { needsToJoin = true; }
			if (recoveryFee) { needsToJoin = true; }

            if (needsToJoin)
            {
                //1 vendor has duplicates
                isJoining = true;
                // ColorAdd and SKU join on ColorDesc, so they are reached only through a color row
                // of the product.
                joins = "LEFT OUTER JOIN [ColorDesc] WITH(NOLOCK) ON [PriceList].[Seqnum] = [ColorDesc].[Seqnum] " +
                     "LEFT OUTER JOIN [ColorAdd] WITH(NOLOCK) ON [ColorDesc].[ColorSeqNum] = [ColorAdd].[ColorSeqNum] " +
                     "LEFT OUTER JOIN [SKU] WITH(NOLOCK) ON [ColorDesc].[ColorSeqNum] = [SKU].[ColorSeqNum] ";
            }
            
            return new Tuple<bool, string>(isJoining, joins);
        }

        /// <summary>
        /// Returns column 46 without a trailing comma. When the setting is off, the literal 0 still
        /// fills that position, so the columns from 47 on stay where the reader constructor expects
        /// them and IsDistribution reads from a 0 value.
        /// </summary>
        private static string isDistribution()
		{
			string myIsDis = "0";//has to be ZERO or it will not work and I don't know why

			if (DbLogon.SystemConfiguration.ProductSettings.IsDistribution)
			{
				myIsDis = "isDistribution = (Select Case when Count(*) > 0 then 1 else 0 end from [EDC_ProdHead] with (noLock) where [Pricelist].[SeqNum] = [EDC_ProdHead].[PricelistSeqNum])";
			}
			return myIsDis;
		}

		#endregion
	}
}
