/*
 * Builds a new PriceList in a known starting state by giving every member an initial value. It
 * then calls AddOnInit as the final step. Each member is set in two steps: first its backing
 * field, then its property. Text members start as empty strings rather than null, and every other
 * member gets the default value of its type. Because AddOnInit runs only after every assignment,
 * it sees a fully initialised object, and any value it sets replaces the defaults written here.
 */
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
	public partial class PriceList : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
	{
		/// <summary>
		/// Runs when a PriceList is created with new PriceList(). Every value set here is what a
		/// caller sees until a member is assigned again.
		/// </summary>
		public PriceList()
		{
			// Every pair writes the backing field first and then the property. The field therefore
			// already holds its default before the setter runs, and any logic in the property's
			// setter also runs once with that same value. When adding a member, keep both lines of
			// its pair together in this order.
			_seqNum = default;
			SeqNum = default;

			// Text members start as "" rather than null. Code that reads a fresh object can
			// therefore call string methods on them without checking for null. Changing one of
			// these to default would make it null, because default for a string is null.
			_supplier = "";
			Supplier = "";

			_supplier_Style = "";
			Supplier_Style = "";

			_private_Style = "";
			Private_Style = "";

			_fiberManf = default;
			FiberManf = default;

			// Members set with default get the zero value of their type: 0 for numbers, false for
			// bool, null for a reference type. For example, if Roll_Price is a decimal, it reads
			// 0m on a fresh object.
			_roll_Price = default;
			Roll_Price = default;

			_cut_Price = default;
			Cut_Price = default;

			_contract_Labor = default;
			Contract_Labor = default;

			_retail_Labor = default;
			Retail_Labor = default;

			_pr_Code = "";
			Pr_Code = "";

			_styleType = default;
			StyleType = default;

			_sampleType = default;
			SampleType = default;

			_fiberType = default;
			FiberType = default;

			_adhesiveType = default;
			AdhesiveType = default;

			_seamSealer = default;
			SeamSealer = default;

			_load = default;
			Load = default;

			_freeNumeric = default;
			FreeNumeric = default;

			_freeText_ = "";
			FreeText_ = "";

			_quality = default;
			Quality = default;

			_warranty = default;
			Warranty = default;

			_freight_Factor = default;
			Freight_Factor = default;

			// Round is a text member and starts empty. The other rounding members are
			// numeric-style defaults, set separately at RoundDollarsLow and in the RoundCent to
			// RoundToCentReg block near the end. Rounding state is therefore spread over three
			// places in this constructor.
			_round = "";
			Round = "";

			_formula1 = "";
			Formula1 = "";

			_formula2 = "";
			Formula2 = "";

			_formula3 = "";
			Formula3 = "";

			_formula4 = "";
			Formula4 = "";

			_formula5 = "";
			Formula5 = "";

			_formula6 = "";
			Formula6 = "";

			// Only Price1 to Price6 are set here; Price7 to Price12 come much later. The Formula
			// and Commission series are split the same way. A change meant for all twelve slots of
			// one series must be made in both halves.
			_price1 = default;
			Price1 = default;

			_price2 = default;
			Price2 = default;

			_price3 = default;
			Price3 = default;

			_price4 = default;
			Price4 = default;

			_price5 = default;
			Price5 = default;

			_price6 = default;
			Price6 = default;

			_commission1 = default;
			Commission1 = default;

			_commission2 = default;
			Commission2 = default;

			_commission3 = default;
			Commission3 = default;

			_commission4 = default;
			Commission4 = default;

			_commission5 = default;
			Commission5 = default;

			_commission6 = default;
			Commission6 = default;

			_padCost = default;
			PadCost = default;

			_specialRoll = default;
			SpecialRoll = default;

			_specialCut = default;
			SpecialCut = default;

			_purRebate = default;
			PurRebate = default;

			_advRebate = default;
			AdvRebate = default;

			_yarnType = "";
			YarnType = "";

			_styleNum = "";
			StyleNum = "";

			_manufacturer = "";
			Manufacturer = "";

			_privLabelCo = "";
			PrivLabelCo = "";

			_units = "";
			Units = "";

			// TransDate takes default. If it is a DateTime, it reads as DateTime.MinValue rather
			// than the current time, and nothing in this constructor sets it to now.
			_transDate = default;
			TransDate = default;

			_serialNo = "";
			SerialNo = "";

			_privStyleNum = "";
			PrivStyleNum = "";

			_prodType = "";
			ProdType = "";

			_itemLength = "";
			ItemLength = "";

			_itemWidth = "";
			ItemWidth = "";

			_bAProd = default;
			BAProd = default;

			_prodSpec1 = default;
			ProdSpec1 = default;

			_prodSpec2 = default;
			ProdSpec2 = default;

			_prodSpec3 = default;
			ProdSpec3 = default;

			_roundDollarsLow = default;
			RoundDollarsLow = default;

			_freeSpace = "";
			FreeSpace = "";

			_fHANum = "";
			FHANum = "";

			_mSRP = default;
			MSRP = default;

			_equipmentRental = default;
			EquipmentRental = default;

			_nonCommission = default;
			NonCommission = default;

			_mP2 = default;
			MP2 = default;

			_actLength = default;
			ActLength = default;

			_actWidth = default;
			ActWidth = default;

			_actLengthUnits = "";
			ActLengthUnits = "";

			_actWidthUnits = "";
			ActWidthUnits = "";

			// This is the second half of the Price series, slots 7 to 12. It pairs with Price1 to
			// Price6 above, and Formula7 to Formula12 and Commission7 to Commission12 follow in
			// the same order.
			_price7 = default;
			Price7 = default;

			_price8 = default;
			Price8 = default;

			_price9 = default;
			Price9 = default;

			_price10 = default;
			Price10 = default;

			_price11 = default;
			Price11 = default;

			_price12 = default;
			Price12 = default;

			_formula7 = "";
			Formula7 = "";

			_formula8 = "";
			Formula8 = "";

			_formula9 = "";
			Formula9 = "";

			_formula10 = "";
			Formula10 = "";

			_formula11 = "";
			Formula11 = "";

			_formula12 = "";
			Formula12 = "";

			_commission7 = default;
			Commission7 = default;

			_commission8 = default;
			Commission8 = default;

			_commission9 = default;
			Commission9 = default;

			_commission10 = default;
			Commission10 = default;

			_commission11 = default;
			Commission11 = default;

			_commission12 = default;
			Commission12 = default;

			_roundCent = default;
			RoundCent = default;

			_roundDollar = default;
			RoundDollar = default;

			_roundDollarsHigh = default;
			RoundDollarsHigh = default;

			_roundCentsHigh = default;
			RoundCentsHigh = default;

			_roundCentsLow = default;
			RoundCentsLow = default;

			_roundToDollarReg = default;
			RoundToDollarReg = default;

			_roundToCentReg = default;
			RoundToCentReg = default;

			_store_Code = default;
			Store_Code = default;

			// Comm7 to Comm12 are separate members from Commission7 to Commission12, which are set
			// just above. Only slots 7 to 12 of this short-named series are reset in this
			// constructor.
			_comm7 = default;
			Comm7 = default;

			_comm8 = default;
			Comm8 = default;

			_comm9 = default;
			Comm9 = default;

			_comm10 = default;
			Comm10 = default;

			_comm11 = default;
			Comm11 = default;

			_comm12 = default;
			Comm12 = default;

			_eCDownLoadFileName = "";
			ECDownLoadFileName = "";

			_eCProductID = "";
			ECProductID = "";

			_sRPFormula = "";
			SRPFormula = "";

			_patternLength = default;
			PatternLength = default;

			_patternWidth = default;
			PatternWidth = default;

			_patternDrop = default;
			PatternDrop = default;

			_berberType = default;
			BerberType = default;

			_oldSeqNum = default;
			OldSeqNum = default;

			_ecSizeID = "";
			EcSizeID = "";

			_xWarranty = default;
			XWarranty = default;

			_xRank = default;
			XRank = default;

			_xRanking = "";
			XRanking = "";

			// The LastPriceChange and LastTagPrinted series each hold thirteen members: SRP first,
			// then slots 1 to 12. They are reset back to back in that order.
			_lastPriceChangeSRP = default;
			LastPriceChangeSRP = default;

			_lastPriceChangePrice1 = default;
			LastPriceChangePrice1 = default;

			_lastPriceChangePrice2 = default;
			LastPriceChangePrice2 = default;

			_lastPriceChangePrice3 = default;
			LastPriceChangePrice3 = default;

			_lastPriceChangePrice4 = default;
			LastPriceChangePrice4 = default;

			_lastPriceChangePrice5 = default;
			LastPriceChangePrice5 = default;

			_lastPriceChangePrice6 = default;
			LastPriceChangePrice6 = default;

			_lastPriceChangePrice7 = default;
			LastPriceChangePrice7 = default;

			_lastPriceChangePrice8 = default;
			LastPriceChangePrice8 = default;

			_lastPriceChangePrice9 = default;
			LastPriceChangePrice9 = default;

			_lastPriceChangePrice10 = default;
			LastPriceChangePrice10 = default;

			_lastPriceChangePrice11 = default;
			LastPriceChangePrice11 = default;

			_lastPriceChangePrice12 = default;
			LastPriceChangePrice12 = default;

			_lastTagPrintedSRP = default;
			LastTagPrintedSRP = default;

			_lastTagPrintedPrice1 = default;
			LastTagPrintedPrice1 = default;

			_lastTagPrintedPrice2 = default;
			LastTagPrintedPrice2 = default;

			_lastTagPrintedPrice3 = default;
			LastTagPrintedPrice3 = default;

			_lastTagPrintedPrice4 = default;
			LastTagPrintedPrice4 = default;

			_lastTagPrintedPrice5 = default;
			LastTagPrintedPrice5 = default;

			_lastTagPrintedPrice6 = default;
			LastTagPrintedPrice6 = default;

			_lastTagPrintedPrice7 = default;
			LastTagPrintedPrice7 = default;

			_lastTagPrintedPrice8 = default;
			LastTagPrintedPrice8 = default;

			_lastTagPrintedPrice9 = default;
			LastTagPrintedPrice9 = default;

			_lastTagPrintedPrice10 = default;
			LastTagPrintedPrice10 = default;

			_lastTagPrintedPrice11 = default;
			LastTagPrintedPrice11 = default;

			_lastTagPrintedPrice12 = default;
			LastTagPrintedPrice12 = default;

			_user1 = default;
			User1 = default;

			_user2 = default;
			User2 = default;

			_user3 = default;
			User3 = default;

			_user4 = default;
			User4 = default;

			_user5 = default;
			User5 = default;

			_ptGroup = "";
			PtGroup = "";

			_regRollPrice = default;
			RegRollPrice = default;

			_regCutPrice = default;
			RegCutPrice = default;

			_promoRollPrice = default;
			PromoRollPrice = default;

			_promoCutPrice = default;
			PromoCutPrice = default;

			_userReal1 = default;
			UserReal1 = default;

			_eCUniqueID = "";
			ECUniqueID = "";

			_eCPriComponent = "";
			ECPriComponent = "";

			_eCComposition = "";
			ECComposition = "";

			_eCType = "";
			ECType = "";

			_eCShipWeight = default;
			ECShipWeight = default;

			_eCShipWeightUOM = "";
			ECShipWeightUOM = "";

			// The regular and promo dates, the last cost and pricing values, and their dates all
			// start at their type defaults. A fresh object therefore carries no promo window and
			// no recorded cost history.
			_regularStartDate = default;
			RegularStartDate = default;

			_promoStartDate = default;
			PromoStartDate = default;

			_promoEndDate = default;
			PromoEndDate = default;

			_lastCostUsed = default;
			LastCostUsed = default;

			_lastRollCostUsed = default;
			LastRollCostUsed = default;

			_lastCostDate = default;
			LastCostDate = default;

			_lastPricingDate = default;
			LastPricingDate = default;

			_gWPrivStyleName = default;
			GWPrivStyleName = default;

			_gWPrivStyleNum = default;
			GWPrivStyleNum = default;

			_oldRollCost = default;
			OldRollCost = default;

			_oldCutCost = default;
			OldCutCost = default;

			// OldPrice1 to OldPrice12 are followed by OldPriceSRP, so in this series SRP comes
			// last rather than first as in the LastPriceChange and LastTagPrinted series.
			_oldPrice1 = default;
			OldPrice1 = default;

			_oldPrice2 = default;
			OldPrice2 = default;

			_oldPrice3 = default;
			OldPrice3 = default;

			_oldPrice4 = default;
			OldPrice4 = default;

			_oldPrice5 = default;
			OldPrice5 = default;

			_oldPrice6 = default;
			OldPrice6 = default;

			_oldPrice7 = default;
			OldPrice7 = default;

			_oldPrice8 = default;
			OldPrice8 = default;

			_oldPrice9 = default;
			OldPrice9 = default;

			_oldPrice10 = default;
			OldPrice10 = default;

			_oldPrice11 = default;
			OldPrice11 = default;

			_oldPrice12 = default;
			OldPrice12 = default;

			_oldPriceSRP = default;
			OldPriceSRP = default;

			_priceCode = "";
			PriceCode = "";

			_construction = "";
			Construction = "";

			_countryofOrigin = default;
			CountryofOrigin = default;

			_lastUpdateEC = default;
			LastUpdateEC = default;

			_lastUpdateGW = default;
			LastUpdateGW = default;

			// PTLockPrice_1 to PTLockPrice_12 are reset here. Their SRP member is not set until
			// after GWFusionBaseStyle, so a change to the whole lock series must also cover that
			// later line.
			_pTLockPrice_1 = default;
			PTLockPrice_1 = default;

			_pTLockPrice_2 = default;
			PTLockPrice_2 = default;

			_pTLockPrice_3 = default;
			PTLockPrice_3 = default;

			_pTLockPrice_4 = default;
			PTLockPrice_4 = default;

			_pTLockPrice_5 = default;
			PTLockPrice_5 = default;

			_pTLockPrice_6 = default;
			PTLockPrice_6 = default;

			_pTLockPrice_7 = default;
			PTLockPrice_7 = default;

			_pTLockPrice_8 = default;
			PTLockPrice_8 = default;

			_pTLockPrice_9 = default;
			PTLockPrice_9 = default;

			_pTLockPrice_10 = default;
			PTLockPrice_10 = default;

			_pTLockPrice_11 = default;
			PTLockPrice_11 = default;

			_pTLockPrice_12 = default;
			PTLockPrice_12 = default;

			_gWFusionBaseStyle = "";
			GWFusionBaseStyle = "";

			// This is the SRP member of the PTLockPrice series, separated from slots 1 to 12 by
			// the GWFusionBaseStyle text member above it.
			_pTLockPrice_SRP = default;
			PTLockPrice_SRP = default;

			_netCalcPercent = default;
			NetCalcPercent = default;

			_measureProduct = default;
			MeasureProduct = default;

			_estimatingUOM = "";
			EstimatingUOM = "";

			_wasteFactor = default;
			WasteFactor = default;

			_tSeams = default;
			TSeams = default;

			_wasteFactorType = "";
			WasteFactorType = "";

			// The audit fields start empty (InsertedBy, LastChangedBy) or at their defaults
			// (InsertedDateTime, LastChangedDateTime). Nothing in this constructor stamps the
			// current user or time.
			_insertedBy = "";
			InsertedBy = "";

			_insertedDateTime = default;
			InsertedDateTime = default;

			_lastChangedBy = "";
			LastChangedBy = "";

			_lastChangedDateTime = default;
			LastChangedDateTime = default;

			_useTaxRule = default;
			UseTaxRule = default;

			_minPlank_Length = default;
			MinPlank_Length = default;

			_wasteRotation = default;
			WasteRotation = default;

			// AddOnInit is the last step, called only once every field and property above holds
			// its starting value. It therefore works on a fully initialised object, and anything
			// it assigns replaces the defaults set here. The argument true is passed as it stands.
			// Moving this call earlier would let later assignments overwrite whatever it sets.
			AddOnInit(true);
		}
	}
}
