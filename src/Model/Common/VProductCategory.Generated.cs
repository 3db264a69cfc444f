#pragma warning disable 1591

namespace Zenlavo.Model.Common {
	
	
	/// <summary>
	/// ValueObject that represents the 'VProductCategory' table.
	/// </summary>
	public partial class VProductCategory : AbstractModel {
		
		#region Variables
		
		/// <summary>
		/// Handles logging for this class
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(VProductCategory).FullName);
		
		/// <summary>
		/// Name of database table associated with this object type
		/// </summary>
		public static readonly string TABLE = "VProductCategory";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ProductCategoryID field.
		/// </summary>
		public static readonly string CN_ProductCategoryID = "ProductCategoryID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ProjectID field.
		/// </summary>
		public static readonly string CN_ProjectID = "ProjectID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ZENLAVOProductCode field.
		/// </summary>
		public static readonly string CN_ZENLAVOProductCode = "ZENLAVOProductCode";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ProductCategoryName field.
		/// </summary>
		public static readonly string CN_ProductCategoryName = "ProductCategoryName";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ProductCategoryType field.
		/// </summary>
		public static readonly string CN_ProductCategoryType = "ProductCategoryType";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PadTakeoffType field.
		/// </summary>
		public static readonly string CN_PadTakeoffType = "PadTakeoffType";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Participation field.
		/// </summary>
		public static readonly string CN_Participation = "Participation";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the DesignFee field.
		/// </summary>
		public static readonly string CN_DesignFee = "DesignFee";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Deduct field.
		/// </summary>
		public static readonly string CN_Deduct = "Deduct";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the TUDeduct field.
		/// </summary>
		public static readonly string CN_TUDeduct = "TUDeduct";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the SFIncrease field.
		/// </summary>
		public static readonly string CN_SFIncrease = "SFIncrease";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the DiagSFIncrease field.
		/// </summary>
		public static readonly string CN_DiagSFIncrease = "DiagSFIncrease";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the DiagDefaultLabor field.
		/// </summary>
		public static readonly string CN_DiagDefaultLabor = "DiagDefaultLabor";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the DiagZENLAVODefLaborID field.
		/// </summary>
		public static readonly string CN_DiagZENLAVODefLaborID = "DiagZENLAVODefLaborID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the DiagFBAIncrease field.
		/// </summary>
		public static readonly string CN_DiagFBAIncrease = "DiagFBAIncrease";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAStdGP field.
		/// </summary>
		public static readonly string CN_FBAStdGP = "FBAStdGP";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAUpgGP field.
		/// </summary>
		public static readonly string CN_FBAUpgGP = "FBAUpgGP";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Tax field.
		/// </summary>
		public static readonly string CN_Tax = "Tax";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the TaxPrcnt field.
		/// </summary>
		public static readonly string CN_TaxPrcnt = "TaxPrcnt";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the DefaultGP field.
		/// </summary>
		public static readonly string CN_DefaultGP = "DefaultGP";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the DefaultLabor field.
		/// </summary>
		public static readonly string CN_DefaultLabor = "DefaultLabor";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ZENLAVODefLaborID field.
		/// </summary>
		public static readonly string CN_ZENLAVODefLaborID = "ZENLAVODefLaborID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the UserInstalled field.
		/// </summary>
		public static readonly string CN_UserInstalled = "UserInstalled";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the TUNone field.
		/// </summary>
		public static readonly string CN_TUNone = "TUNone";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grout field.
		/// </summary>
		public static readonly string CN_Grout = "Grout";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Base field.
		/// </summary>
		public static readonly string CN_Base = "Base";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the QuarterRound field.
		/// </summary>
		public static readonly string CN_QuarterRound = "QuarterRound";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Threshold field.
		/// </summary>
		public static readonly string CN_Threshold = "Threshold";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Reducer field.
		/// </summary>
		public static readonly string CN_Reducer = "Reducer";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the StairNosing field.
		/// </summary>
		public static readonly string CN_StairNosing = "StairNosing";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the TMolding field.
		/// </summary>
		public static readonly string CN_TMolding = "TMolding";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OtherTrim1 field.
		/// </summary>
		public static readonly string CN_OtherTrim1 = "OtherTrim1";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OtherTrim2 field.
		/// </summary>
		public static readonly string CN_OtherTrim2 = "OtherTrim2";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OtherTrim3 field.
		/// </summary>
		public static readonly string CN_OtherTrim3 = "OtherTrim3";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OtherTrim4 field.
		/// </summary>
		public static readonly string CN_OtherTrim4 = "OtherTrim4";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OtherTrim5 field.
		/// </summary>
		public static readonly string CN_OtherTrim5 = "OtherTrim5";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OtherTrim6 field.
		/// </summary>
		public static readonly string CN_OtherTrim6 = "OtherTrim6";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OtherTrim7 field.
		/// </summary>
		public static readonly string CN_OtherTrim7 = "OtherTrim7";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OtherTrim8 field.
		/// </summary>
		public static readonly string CN_OtherTrim8 = "OtherTrim8";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OtherTrim9 field.
		/// </summary>
		public static readonly string CN_OtherTrim9 = "OtherTrim9";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OtherTrim10 field.
		/// </summary>
		public static readonly string CN_OtherTrim10 = "OtherTrim10";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pad field.
		/// </summary>
		public static readonly string CN_Pad = "Pad";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the WHardiBacker field.
		/// </summary>
		public static readonly string CN_WHardiBacker = "WHardiBacker";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the WVinylMembrane field.
		/// </summary>
		public static readonly string CN_WVinylMembrane = "WVinylMembrane";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the WParticleBoard field.
		/// </summary>
		public static readonly string CN_WParticleBoard = "WParticleBoard";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the WOtherUnder1 field.
		/// </summary>
		public static readonly string CN_WOtherUnder1 = "WOtherUnder1";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the WOtherUnder2 field.
		/// </summary>
		public static readonly string CN_WOtherUnder2 = "WOtherUnder2";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the WOtherUnder3 field.
		/// </summary>
		public static readonly string CN_WOtherUnder3 = "WOtherUnder3";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the WOtherUnder4 field.
		/// </summary>
		public static readonly string CN_WOtherUnder4 = "WOtherUnder4";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the WOtherUnder5 field.
		/// </summary>
		public static readonly string CN_WOtherUnder5 = "WOtherUnder5";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the CHardiBacker field.
		/// </summary>
		public static readonly string CN_CHardiBacker = "CHardiBacker";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the CVinylMembrane field.
		/// </summary>
		public static readonly string CN_CVinylMembrane = "CVinylMembrane";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the CParticleBoard field.
		/// </summary>
		public static readonly string CN_CParticleBoard = "CParticleBoard";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the COtherUnder1 field.
		/// </summary>
		public static readonly string CN_COtherUnder1 = "COtherUnder1";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the COtherUnder2 field.
		/// </summary>
		public static readonly string CN_COtherUnder2 = "COtherUnder2";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the COtherUnder3 field.
		/// </summary>
		public static readonly string CN_COtherUnder3 = "COtherUnder3";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the COtherUnder4 field.
		/// </summary>
		public static readonly string CN_COtherUnder4 = "COtherUnder4";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the COtherUnder5 field.
		/// </summary>
		public static readonly string CN_COtherUnder5 = "COtherUnder5";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ManualDeduct field.
		/// </summary>
		public static readonly string CN_ManualDeduct = "ManualDeduct";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the EstInstallDate field.
		/// </summary>
		public static readonly string CN_EstInstallDate = "EstInstallDate";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the GrpStd field.
		/// </summary>
		public static readonly string CN_GrpStd = "GrpStd";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the GrpA field.
		/// </summary>
		public static readonly string CN_GrpA = "GrpA";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp1 field.
		/// </summary>
		public static readonly string CN_Grp1 = "Grp1";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp2 field.
		/// </summary>
		public static readonly string CN_Grp2 = "Grp2";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp3 field.
		/// </summary>
		public static readonly string CN_Grp3 = "Grp3";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp4 field.
		/// </summary>
		public static readonly string CN_Grp4 = "Grp4";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp5 field.
		/// </summary>
		public static readonly string CN_Grp5 = "Grp5";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp6 field.
		/// </summary>
		public static readonly string CN_Grp6 = "Grp6";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp7 field.
		/// </summary>
		public static readonly string CN_Grp7 = "Grp7";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp8 field.
		/// </summary>
		public static readonly string CN_Grp8 = "Grp8";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp9 field.
		/// </summary>
		public static readonly string CN_Grp9 = "Grp9";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp10 field.
		/// </summary>
		public static readonly string CN_Grp10 = "Grp10";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp11 field.
		/// </summary>
		public static readonly string CN_Grp11 = "Grp11";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp12 field.
		/// </summary>
		public static readonly string CN_Grp12 = "Grp12";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp13 field.
		/// </summary>
		public static readonly string CN_Grp13 = "Grp13";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp14 field.
		/// </summary>
		public static readonly string CN_Grp14 = "Grp14";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp15 field.
		/// </summary>
		public static readonly string CN_Grp15 = "Grp15";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp16 field.
		/// </summary>
		public static readonly string CN_Grp16 = "Grp16";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp17 field.
		/// </summary>
		public static readonly string CN_Grp17 = "Grp17";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp18 field.
		/// </summary>
		public static readonly string CN_Grp18 = "Grp18";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp19 field.
		/// </summary>
		public static readonly string CN_Grp19 = "Grp19";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp20 field.
		/// </summary>
		public static readonly string CN_Grp20 = "Grp20";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp21 field.
		/// </summary>
		public static readonly string CN_Grp21 = "Grp21";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp22 field.
		/// </summary>
		public static readonly string CN_Grp22 = "Grp22";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp23 field.
		/// </summary>
		public static readonly string CN_Grp23 = "Grp23";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp24 field.
		/// </summary>
		public static readonly string CN_Grp24 = "Grp24";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp25 field.
		/// </summary>
		public static readonly string CN_Grp25 = "Grp25";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp26 field.
		/// </summary>
		public static readonly string CN_Grp26 = "Grp26";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp27 field.
		/// </summary>
		public static readonly string CN_Grp27 = "Grp27";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp28 field.
		/// </summary>
		public static readonly string CN_Grp28 = "Grp28";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp29 field.
		/// </summary>
		public static readonly string CN_Grp29 = "Grp29";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Grp30 field.
		/// </summary>
		public static readonly string CN_Grp30 = "Grp30";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ZENLAVOGrout field.
		/// </summary>
		public static readonly string CN_ZENLAVOGrout = "ZENLAVOGrout";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ZENLAVOGroutID field.
		/// </summary>
		public static readonly string CN_ZENLAVOGroutID = "ZENLAVOGroutID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGPA field.
		/// </summary>
		public static readonly string CN_FBAGPA = "FBAGPA";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP1 field.
		/// </summary>
		public static readonly string CN_FBAGP1 = "FBAGP1";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP2 field.
		/// </summary>
		public static readonly string CN_FBAGP2 = "FBAGP2";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP3 field.
		/// </summary>
		public static readonly string CN_FBAGP3 = "FBAGP3";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP4 field.
		/// </summary>
		public static readonly string CN_FBAGP4 = "FBAGP4";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP5 field.
		/// </summary>
		public static readonly string CN_FBAGP5 = "FBAGP5";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP6 field.
		/// </summary>
		public static readonly string CN_FBAGP6 = "FBAGP6";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP7 field.
		/// </summary>
		public static readonly string CN_FBAGP7 = "FBAGP7";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP8 field.
		/// </summary>
		public static readonly string CN_FBAGP8 = "FBAGP8";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP9 field.
		/// </summary>
		public static readonly string CN_FBAGP9 = "FBAGP9";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP10 field.
		/// </summary>
		public static readonly string CN_FBAGP10 = "FBAGP10";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP11 field.
		/// </summary>
		public static readonly string CN_FBAGP11 = "FBAGP11";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP12 field.
		/// </summary>
		public static readonly string CN_FBAGP12 = "FBAGP12";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP13 field.
		/// </summary>
		public static readonly string CN_FBAGP13 = "FBAGP13";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP14 field.
		/// </summary>
		public static readonly string CN_FBAGP14 = "FBAGP14";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP15 field.
		/// </summary>
		public static readonly string CN_FBAGP15 = "FBAGP15";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP16 field.
		/// </summary>
		public static readonly string CN_FBAGP16 = "FBAGP16";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP17 field.
		/// </summary>
		public static readonly string CN_FBAGP17 = "FBAGP17";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP18 field.
		/// </summary>
		public static readonly string CN_FBAGP18 = "FBAGP18";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP19 field.
		/// </summary>
		public static readonly string CN_FBAGP19 = "FBAGP19";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP20 field.
		/// </summary>
		public static readonly string CN_FBAGP20 = "FBAGP20";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP21 field.
		/// </summary>
		public static readonly string CN_FBAGP21 = "FBAGP21";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP22 field.
		/// </summary>
		public static readonly string CN_FBAGP22 = "FBAGP22";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP23 field.
		/// </summary>
		public static readonly string CN_FBAGP23 = "FBAGP23";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP24 field.
		/// </summary>
		public static readonly string CN_FBAGP24 = "FBAGP24";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP25 field.
		/// </summary>
		public static readonly string CN_FBAGP25 = "FBAGP25";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP26 field.
		/// </summary>
		public static readonly string CN_FBAGP26 = "FBAGP26";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP27 field.
		/// </summary>
		public static readonly string CN_FBAGP27 = "FBAGP27";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP28 field.
		/// </summary>
		public static readonly string CN_FBAGP28 = "FBAGP28";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP29 field.
		/// </summary>
		public static readonly string CN_FBAGP29 = "FBAGP29";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the FBAGP30 field.
		/// </summary>
		public static readonly string CN_FBAGP30 = "FBAGP30";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTNA field.
		/// </summary>
		public static readonly string CN_PRTCPTNA = "PRTCPTNA";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN1 field.
		/// </summary>
		public static readonly string CN_PRTCPTN1 = "PRTCPTN1";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN2 field.
		/// </summary>
		public static readonly string CN_PRTCPTN2 = "PRTCPTN2";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN3 field.
		/// </summary>
		public static readonly string CN_PRTCPTN3 = "PRTCPTN3";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN4 field.
		/// </summary>
		public static readonly string CN_PRTCPTN4 = "PRTCPTN4";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN5 field.
		/// </summary>
		public static readonly string CN_PRTCPTN5 = "PRTCPTN5";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN6 field.
		/// </summary>
		public static readonly string CN_PRTCPTN6 = "PRTCPTN6";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN7 field.
		/// </summary>
		public static readonly string CN_PRTCPTN7 = "PRTCPTN7";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN8 field.
		/// </summary>
		public static readonly string CN_PRTCPTN8 = "PRTCPTN8";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN9 field.
		/// </summary>
		public static readonly string CN_PRTCPTN9 = "PRTCPTN9";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN10 field.
		/// </summary>
		public static readonly string CN_PRTCPTN10 = "PRTCPTN10";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN11 field.
		/// </summary>
		public static readonly string CN_PRTCPTN11 = "PRTCPTN11";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN12 field.
		/// </summary>
		public static readonly string CN_PRTCPTN12 = "PRTCPTN12";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN13 field.
		/// </summary>
		public static readonly string CN_PRTCPTN13 = "PRTCPTN13";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN14 field.
		/// </summary>
		public static readonly string CN_PRTCPTN14 = "PRTCPTN14";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN15 field.
		/// </summary>
		public static readonly string CN_PRTCPTN15 = "PRTCPTN15";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN16 field.
		/// </summary>
		public static readonly string CN_PRTCPTN16 = "PRTCPTN16";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN17 field.
		/// </summary>
		public static readonly string CN_PRTCPTN17 = "PRTCPTN17";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN18 field.
		/// </summary>
		public static readonly string CN_PRTCPTN18 = "PRTCPTN18";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN19 field.
		/// </summary>
		public static readonly string CN_PRTCPTN19 = "PRTCPTN19";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN20 field.
		/// </summary>
		public static readonly string CN_PRTCPTN20 = "PRTCPTN20";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN21 field.
		/// </summary>
		public static readonly string CN_PRTCPTN21 = "PRTCPTN21";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN22 field.
		/// </summary>
		public static readonly string CN_PRTCPTN22 = "PRTCPTN22";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN23 field.
		/// </summary>
		public static readonly string CN_PRTCPTN23 = "PRTCPTN23";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN24 field.
		/// </summary>
		public static readonly string CN_PRTCPTN24 = "PRTCPTN24";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN25 field.
		/// </summary>
		public static readonly string CN_PRTCPTN25 = "PRTCPTN25";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN26 field.
		/// </summary>
		public static readonly string CN_PRTCPTN26 = "PRTCPTN26";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN27 field.
		/// </summary>
		public static readonly string CN_PRTCPTN27 = "PRTCPTN27";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN28 field.
		/// </summary>
		public static readonly string CN_PRTCPTN28 = "PRTCPTN28";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN29 field.
		/// </summary>
		public static readonly string CN_PRTCPTN29 = "PRTCPTN29";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PRTCPTN30 field.
		/// </summary>
		public static readonly string CN_PRTCPTN30 = "PRTCPTN30";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ZENLAVOGrout2 field.
		/// </summary>
		public static readonly string CN_ZENLAVOGrout2 = "ZENLAVOGrout2";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ZENLAVOGrout2ID field.
		/// </summary>
		public static readonly string CN_ZENLAVOGrout2ID = "ZENLAVOGrout2ID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ZENLAVOGrout3 field.
		/// </summary>
		public static readonly string CN_ZENLAVOGrout3 = "ZENLAVOGrout3";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ZENLAVOGrout3ID field.
		/// </summary>
		public static readonly string CN_ZENLAVOGrout3ID = "ZENLAVOGrout3ID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ZENLAVOGrout4 field.
		/// </summary>
		public static readonly string CN_ZENLAVOGrout4 = "ZENLAVOGrout4";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the ZENLAVOGrout4ID field.
		/// </summary>
		public static readonly string CN_ZENLAVOGrout4ID = "ZENLAVOGrout4ID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern1Name field.
		/// </summary>
		public static readonly string CN_Pattern1Name = "Pattern1Name";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern2Name field.
		/// </summary>
		public static readonly string CN_Pattern2Name = "Pattern2Name";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern3Name field.
		/// </summary>
		public static readonly string CN_Pattern3Name = "Pattern3Name";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern1Inc field.
		/// </summary>
		public static readonly string CN_Pattern1Inc = "Pattern1Inc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern2Inc field.
		/// </summary>
		public static readonly string CN_Pattern2Inc = "Pattern2Inc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern3Inc field.
		/// </summary>
		public static readonly string CN_Pattern3Inc = "Pattern3Inc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern1DefLbr field.
		/// </summary>
		public static readonly string CN_Pattern1DefLbr = "Pattern1DefLbr";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern2DefLbr field.
		/// </summary>
		public static readonly string CN_Pattern2DefLbr = "Pattern2DefLbr";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern3DefLbr field.
		/// </summary>
		public static readonly string CN_Pattern3DefLbr = "Pattern3DefLbr";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern1DefLbrRFMSID field.
		/// </summary>
		public static readonly string CN_Pattern1DefLbrRFMSID = "Pattern1DefLbrRFMSID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern2DefLbrRFMSID field.
		/// </summary>
		public static readonly string CN_Pattern2DefLbrRFMSID = "Pattern2DefLbrRFMSID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern3DefLbrRFMSID field.
		/// </summary>
		public static readonly string CN_Pattern3DefLbrRFMSID = "Pattern3DefLbrRFMSID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern1FBAInc field.
		/// </summary>
		public static readonly string CN_Pattern1FBAInc = "Pattern1FBAInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern2FBAInc field.
		/// </summary>
		public static readonly string CN_Pattern2FBAInc = "Pattern2FBAInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern3FBAInc field.
		/// </summary>
		public static readonly string CN_Pattern3FBAInc = "Pattern3FBAInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the AddtlDeductMethod field.
		/// </summary>
		public static readonly string CN_AddtlDeductMethod = "AddtlDeductMethod";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OrderQtyMethod field.
		/// </summary>
		public static readonly string CN_OrderQtyMethod = "OrderQtyMethod";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OECatNote field.
		/// </summary>
		public static readonly string CN_OECatNote = "OECatNote";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the UnusedString field.
		/// </summary>
		public static readonly string CN_UnusedString = "UnusedString";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the StandardPriceMethod field.
		/// </summary>
		public static readonly string CN_StandardPriceMethod = "StandardPriceMethod";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OEPrtcptn field.
		/// </summary>
		public static readonly string CN_OEPrtcptn = "OEPrtcptn";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OEPrtcptnRFMSID field.
		/// </summary>
		public static readonly string CN_OEPrtcptnRFMSID = "OEPrtcptnRFMSID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OEPrtcptnProduct field.
		/// </summary>
		public static readonly string CN_OEPrtcptnProduct = "OEPrtcptnProduct";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the GroutPC field.
		/// </summary>
		public static readonly string CN_GroutPC = "GroutPC";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the PadOrderQtyPrcnt field.
		/// </summary>
		public static readonly string CN_PadOrderQtyPrcnt = "PadOrderQtyPrcnt";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the WAreaOrderQtyPrcnt field.
		/// </summary>
		public static readonly string CN_WAreaOrderQtyPrcnt = "WAreaOrderQtyPrcnt";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the StandardDeductPrcnt field.
		/// </summary>
		public static readonly string CN_StandardDeductPrcnt = "StandardDeductPrcnt";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the OELabor field.
		/// </summary>
		public static readonly string CN_OELabor = "OELabor";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern4Name field.
		/// </summary>
		public static readonly string CN_Pattern4Name = "Pattern4Name";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern4Inc field.
		/// </summary>
		public static readonly string CN_Pattern4Inc = "Pattern4Inc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern4DefLbr field.
		/// </summary>
		public static readonly string CN_Pattern4DefLbr = "Pattern4DefLbr";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern4DefLbrRFMSID field.
		/// </summary>
		public static readonly string CN_Pattern4DefLbrRFMSID = "Pattern4DefLbrRFMSID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern4FBAInc field.
		/// </summary>
		public static readonly string CN_Pattern4FBAInc = "Pattern4FBAInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern1DiagInc field.
		/// </summary>
		public static readonly string CN_Pattern1DiagInc = "Pattern1DiagInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern2DiagInc field.
		/// </summary>
		public static readonly string CN_Pattern2DiagInc = "Pattern2DiagInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern3DiagInc field.
		/// </summary>
		public static readonly string CN_Pattern3DiagInc = "Pattern3DiagInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern4DiagInc field.
		/// </summary>
		public static readonly string CN_Pattern4DiagInc = "Pattern4DiagInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern1DiagDefLbr field.
		/// </summary>
		public static readonly string CN_Pattern1DiagDefLbr = "Pattern1DiagDefLbr";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern2DiagDefLbr field.
		/// </summary>
		public static readonly string CN_Pattern2DiagDefLbr = "Pattern2DiagDefLbr";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern3DiagDefLbr field.
		/// </summary>
		public static readonly string CN_Pattern3DiagDefLbr = "Pattern3DiagDefLbr";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern4DiagDefLbr field.
		/// </summary>
		public static readonly string CN_Pattern4DiagDefLbr = "Pattern4DiagDefLbr";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern1DiagDefLbrRFMSID field.
		/// </summary>
		public static readonly string CN_Pattern1DiagDefLbrRFMSID = "Pattern1DiagDefLbrRFMSID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern2DiagDefLbrRFMSID field.
		/// </summary>
		public static readonly string CN_Pattern2DiagDefLbrRFMSID = "Pattern2DiagDefLbrRFMSID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern3DiagDefLbrRFMSID field.
		/// </summary>
		public static readonly string CN_Pattern3DiagDefLbrRFMSID = "Pattern3DiagDefLbrRFMSID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern4DiagDefLbrRFMSID field.
		/// </summary>
		public static readonly string CN_Pattern4DiagDefLbrRFMSID = "Pattern4DiagDefLbrRFMSID";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern1FBADiagInc field.
		/// </summary>
		public static readonly string CN_Pattern1FBADiagInc = "Pattern1FBADiagInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern2FBADiagInc field.
		/// </summary>
		public static readonly string CN_Pattern2FBADiagInc = "Pattern2FBADiagInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern3FBADiagInc field.
		/// </summary>
		public static readonly string CN_Pattern3FBADiagInc = "Pattern3FBADiagInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the Pattern4FBADiagInc field.
		/// </summary>
		public static readonly string CN_Pattern4FBADiagInc = "Pattern4FBADiagInc";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the UnderlaymentTakeoff field.
		/// </summary>
		public static readonly string CN_UnderlaymentTakeoff = "UnderlaymentTakeoff";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the InsertedBy field.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the InsertedDateTime field.
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the LastChangedBy field.
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		
		/// <summary>
		/// Quoted column name in the VProductCategory table for the LastChangedDateTime field.
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		
		/// <summary>
		/// Max length of the ZENLAVOProductCode value in the database
		/// </summary>
		public static readonly int RFMSPRODUCTCODE_SIZE = 21;
		
		/// <summary>
		/// Max length of the ProductCategoryName value in the database
		/// </summary>
		public static readonly int PRODUCTCATEGORYNAME_SIZE = 30;
		
		/// <summary>
		/// Max length of the ProductCategoryType value in the database
		/// </summary>
		public static readonly int PRODUCTCATEGORYTYPE_SIZE = 10;
		
		/// <summary>
		/// Max length of the PadTakeoffType value in the database
		/// </summary>
		public static readonly int PADTAKEOFFTYPE_SIZE = 2;
		
		/// <summary>
		/// Max length of the EstInstallDate value in the database
		/// </summary>
		public static readonly int ESTINSTALLDATE_SIZE = 9;
		
		/// <summary>
		/// Max length of the GrpStd value in the database
		/// </summary>
		public static readonly int GRPSTD_SIZE = 20;
		
		/// <summary>
		/// Max length of the GrpA value in the database
		/// </summary>
		public static readonly int GRPA_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp1 value in the database
		/// </summary>
		public static readonly int GRP1_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp2 value in the database
		/// </summary>
		public static readonly int GRP2_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp3 value in the database
		/// </summary>
		public static readonly int GRP3_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp4 value in the database
		/// </summary>
		public static readonly int GRP4_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp5 value in the database
		/// </summary>
		public static readonly int GRP5_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp6 value in the database
		/// </summary>
		public static readonly int GRP6_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp7 value in the database
		/// </summary>
		public static readonly int GRP7_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp8 value in the database
		/// </summary>
		public static readonly int GRP8_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp9 value in the database
		/// </summary>
		public static readonly int GRP9_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp10 value in the database
		/// </summary>
		public static readonly int GRP10_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp11 value in the database
		/// </summary>
		public static readonly int GRP11_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp12 value in the database
		/// </summary>
		public static readonly int GRP12_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp13 value in the database
		/// </summary>
		public static readonly int GRP13_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp14 value in the database
		/// </summary>
		public static readonly int GRP14_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp15 value in the database
		/// </summary>
		public static readonly int GRP15_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp16 value in the database
		/// </summary>
		public static readonly int GRP16_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp17 value in the database
		/// </summary>
		public static readonly int GRP17_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp18 value in the database
		/// </summary>
		public static readonly int GRP18_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp19 value in the database
		/// </summary>
		public static readonly int GRP19_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp20 value in the database
		/// </summary>
		public static readonly int GRP20_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp21 value in the database
		/// </summary>
		public static readonly int GRP21_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp22 value in the database
		/// </summary>
		public static readonly int GRP22_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp23 value in the database
		/// </summary>
		public static readonly int GRP23_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp24 value in the database
		/// </summary>
		public static readonly int GRP24_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp25 value in the database
		/// </summary>
		public static readonly int GRP25_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp26 value in the database
		/// </summary>
		public static readonly int GRP26_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp27 value in the database
		/// </summary>
		public static readonly int GRP27_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp28 value in the database
		/// </summary>
		public static readonly int GRP28_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp29 value in the database
		/// </summary>
		public static readonly int GRP29_SIZE = 20;
		
		/// <summary>
		/// Max length of the Grp30 value in the database
		/// </summary>
		public static readonly int GRP30_SIZE = 20;
		
		/// <summary>
		/// Max length of the ZENLAVOGrout value in the database
		/// </summary>
		public static readonly int RFMSGROUT_SIZE = 80;
		
		/// <summary>
		/// Max length of the ZENLAVOGrout2 value in the database
		/// </summary>
		public static readonly int RFMSGROUT2_SIZE = 80;
		
		/// <summary>
		/// Max length of the ZENLAVOGrout3 value in the database
		/// </summary>
		public static readonly int RFMSGROUT3_SIZE = 80;
		
		/// <summary>
		/// Max length of the ZENLAVOGrout4 value in the database
		/// </summary>
		public static readonly int RFMSGROUT4_SIZE = 80;
		
		/// <summary>
		/// Max length of the Pattern1Name value in the database
		/// </summary>
		public static readonly int PATTERN1NAME_SIZE = 30;
		
		/// <summary>
		/// Max length of the Pattern2Name value in the database
		/// </summary>
		public static readonly int PATTERN2NAME_SIZE = 30;
		
		/// <summary>
		/// Max length of the Pattern3Name value in the database
		/// </summary>
		public static readonly int PATTERN3NAME_SIZE = 30;
		
		/// <summary>
		/// Max length of the OECatNote value in the database
		/// </summary>
		public static readonly int OECATNOTE_SIZE = 75;
		
		/// <summary>
		/// Max length of the OEPrtcptnProduct value in the database
		/// </summary>
		public static readonly int OEPRTCPTNPRODUCT_SIZE = 80;
		
		/// <summary>
		/// Max length of the GroutPC value in the database
		/// </summary>
		public static readonly int GROUTPC_SIZE = 2;
		
		/// <summary>
		/// Max length of the Pattern4Name value in the database
		/// </summary>
		public static readonly int PATTERN4NAME_SIZE = 30;
		
		/// <summary>
		/// Max length of the InsertedBy value in the database
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		
		/// <summary>
		/// Max length of the LastChangedBy value in the database
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		// Get the base select statement for this object
		internal static string BASE_QUERY = "SELECT [VProductCategory].[ProductCategoryID],[VProductCategory].[ProjectID],[VProductCategory].[ZENLAVOProductCode],[VProductCategory].[ProductCategoryName],[VProductCategory].[ProductCategoryType],[VProductCategory].[PadTakeoffType],[VProductCategory].[Participation],[VProductCategory].[DesignFee],[VProductCategory].[Deduct],[VProductCategory].[TUDeduct],[VProductCategory].[SFIncrease],[VProductCategory].[DiagSFIncrease],[VProductCategory].[DiagDefaultLabor],[VProductCategory].[DiagZENLAVODefLaborID],[VProductCategory].[DiagFBAIncrease],[VProductCategory].[FBAStdGP],[VProductCategory].[FBAUpgGP],[VProductCategory].[Tax],[VProductCategory].[TaxPrcnt],[VProductCategory].[DefaultGP],[VProductCategory].[DefaultLabor],[VProductCategory].[ZENLAVODefLaborID],[VProductCategory].[UserInstalled],[VProductCategory].[TUNone],[VProductCategory].[Grout],[VProductCategory].[Base],[VProductCategory].[QuarterRound],[VProductCategory].[Threshold],[VProductCategory].[Reducer],[VProductCategory].[StairNosing],[VProductCategory].[TMolding],[VProductCategory].[OtherTrim1],[VProductCategory].[OtherTrim2],[VProductCategory].[OtherTrim3],[VProductCategory].[OtherTrim4],[VProductCategory].[OtherTrim5],[VProductCategory].[OtherTrim6],[VProductCategory].[OtherTrim7],[VProductCategory].[OtherTrim8],[VProductCategory].[OtherTrim9],[VProductCategory].[OtherTrim10],[VProductCategory].[Pad],[VProductCategory].[WHardiBacker],[VProductCategory].[WVinylMembrane],[VProductCategory].[WParticleBoard],[VProductCategory].[WOtherUnder1],[VProductCategory].[WOtherUnder2],[VProductCategory].[WOtherUnder3],[VProductCategory].[WOtherUnder4],[VProductCategory].[WOtherUnder5],[VProductCategory].[CHardiBacker],[VProductCategory].[CVinylMembrane],[VProductCategory].[CParticleBoard],[VProductCategory].[COtherUnder1],[VProductCategory].[COtherUnder2],[VProductCategory].[COtherUnder3],[VProductCategory].[COtherUnder4],[VProductCategory].[COtherUnder5],[VProductCategory].[ManualDeduct],[VProductCategory].[EstInstallDate],[VProductCategory].[GrpStd],[VProductCategory].[GrpA],[VProductCategory].[Grp1],[VProductCategory].[Grp2],[VProductCategory].[Grp3],[VProductCategory].[Grp4],[VProductCategory].[Grp5],[VProductCategory].[Grp6],[VProductCategory].[Grp7],[VProductCategory].[Grp8],[VProductCategory].[Grp9],[VProductCategory].[Grp10],[VProductCategory].[Grp11],[VProductCategory].[Grp12],[VProductCategory].[Grp13],[VProductCategory].[Grp14],[VProductCategory].[Grp15],[VProductCategory].[Grp16],[VProductCategory].[Grp17],[VProductCategory].[Grp18],[VProductCategory].[Grp19],[VProductCategory].[Grp20],[VProductCategory].[Grp21],[VProductCategory].[Grp22],[VProductCategory].[Grp23],[VProductCategory].[Grp24],[VProductCategory].[Grp25],[VProductCategory].[Grp26],[VProductCategory].[Grp27],[VProductCategory].[Grp28],[VProductCategory].[Grp29],[VProductCategory].[Grp30],[VProductCategory].[ZENLAVOGrout],[VProductCategory].[ZENLAVOGroutID],[VProductCategory].[FBAGPA],[VProductCategory].[FBAGP1],[VProductCategory].[FBAGP2],[VProductCategory].[FBAGP3],[VProductCategory].[FBAGP4],[VProductCategory].[FBAGP5],[VProductCategory].[FBAGP6],[VProductCategory].[FBAGP7],[VProductCategory].[FBAGP8],[VProductCategory].[FBAGP9],[VProductCategory].[FBAGP10],[VProductCategory].[FBAGP11],[VProductCategory].[FBAGP12],[VProductCategory].[FBAGP13],[VProductCategory].[FBAGP14],[VProductCategory].[FBAGP15],[VProductCategory].[FBAGP16],[VProductCategory].[FBAGP17],[VProductCategory].[FBAGP18],[VProductCategory].[FBAGP19],[VProductCategory].[FBAGP20],[VProductCategory].[FBAGP21],[VProductCategory].[FBAGP22],[VProductCategory].[FBAGP23],[VProductCategory].[FBAGP24],[VProductCategory].[FBAGP25],[VProductCategory].[FBAGP26],[VProductCategory].[FBAGP27],[VProductCategory].[FBAGP28],[VProductCategory].[FBAGP29],[VProductCategory].[FBAGP30],[VProductCategory].[PRTCPTNA],[VProductCategory].[PRTCPTN1],[VProductCategory].[PRTCPTN2],[VProductCategory].[PRTCPTN3],[VProductCategory].[PRTCPTN4],[VProductCategory].[PRTCPTN5],[VProductCategory].[PRTCPTN6],[VProductCategory].[PRTCPTN7],[VProductCategory].[PRTCPTN8],[VProductCategory].[PRTCPTN9],[VProductCategory].[PRTCPTN10],[VProductCategory].[PRTCPTN11],[VProductCategory].[PRTCPTN12],[VProductCategory].[PRTCPTN13],[VProductCategory].[PRTCPTN14],[VProductCategory].[PRTCPTN15],[VProductCategory].[PRTCPTN16],[VProductCategory].[PRTCPTN17],[VProductCategory].[PRTCPTN18],[VProductCategory].[PRTCPTN19],[VProductCategory].[PRTCPTN20],[VProductCategory].[PRTCPTN21],[VProductCategory].[PRTCPTN22],[VProductCategory].[PRTCPTN23],[VProductCategory].[PRTCPTN24],[VProductCategory].[PRTCPTN25],[VProductCategory].[PRTCPTN26],[VProductCategory].[PRTCPTN27],[VProductCategory].[PRTCPTN28],[VProductCategory].[PRTCPTN29],[VProductCategory].[PRTCPTN30],[VProductCategory].[ZENLAVOGrout2],[VProductCategory].[ZENLAVOGrout2ID],[VProductCategory].[ZENLAVOGrout3],[VProductCategory].[ZENLAVOGrout3ID],[VProductCategory].[ZENLAVOGrout4],[VProductCategory].[ZENLAVOGrout4ID],[VProductCategory].[Pattern1Name],[VProductCategory].[Pattern2Name],[VProductCategory].[Pattern3Name],[VProductCategory].[Pattern1Inc],[VProductCategory].[Pattern2Inc],[VProductCategory].[Pattern3Inc],[VProductCategory].[Pattern1DefLbr],[VProductCategory].[Pattern2DefLbr],[VProductCategory].[Pattern3DefLbr],[VProductCategory].[Pattern1DefLbrRFMSID],[VProductCategory].[Pattern2DefLbrRFMSID],[VProductCategory].[Pattern3DefLbrRFMSID],[VProductCategory].[Pattern1FBAInc],[VProductCategory].[Pattern2FBAInc],[VProductCategory].[Pattern3FBAInc],[VProductCategory].[AddtlDeductMethod],[VProductCategory].[OrderQtyMethod],[VProductCategory].[OECatNote],[VProductCategory].[UnusedString],[VProductCategory].[StandardPriceMethod],[VProductCategory].[OEPrtcptn],[VProductCategory].[OEPrtcptnRFMSID],[VProductCategory].[OEPrtcptnProduct],[VProductCategory].[GroutPC],[VProductCategory].[PadOrderQtyPrcnt],[VProductCategory].[WAreaOrderQtyPrcnt],[VProductCategory].[StandardDeductPrcnt],[VProductCategory].[OELabor],[VProductCategory].[Pattern4Name],[VProductCategory].[Pattern4Inc],[VProductCategory].[Pattern4DefLbr],[VProductCategory].[Pattern4DefLbrRFMSID],[VProductCategory].[Pattern4FBAInc],[VProductCategory].[Pattern1DiagInc],[VProductCategory].[Pattern2DiagInc],[VProductCategory].[Pattern3DiagInc],[VProductCategory].[Pattern4DiagInc],[VProductCategory].[Pattern1DiagDefLbr],[VProductCategory].[Pattern2DiagDefLbr],[VProductCategory].[Pattern3DiagDefLbr],[VProductCategory].[Pattern4DiagDefLbr],[VProductCategory].[Pattern1DiagDefLbrRFMSID],[VProductCategory].[Pattern2DiagDefLbrRFMSID],[VProductCategory].[Pattern3DiagDefLbrRFMSID],[VProductCategory].[Pattern4DiagDefLbrRFMSID],[VProductCategory].[Pattern1FBADiagInc],[VProductCategory].[Pattern2FBADiagInc],[VProductCategory].[Pattern3FBADiagInc],[VProductCategory].[Pattern4FBADiagInc],[VProductCategory].[UnderlaymentTakeoff],[VProductCategory].[InsertedBy],[VProductCategory].[InsertedDateTime],[VProductCategory].[LastChangedBy],[VProductCategory].[LastChangedDateTime] FROM [dbo].[VProductCategory] WITH(NOLOCK) ";
		#endregion
	}
}
#pragma warning restore 1591
