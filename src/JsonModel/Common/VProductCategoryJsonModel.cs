using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common {
	/// <summary>
	/// Transfer form of a stored product category. Every serialized member is opted in with
	/// JsonProperty, so a new field needs the attribute, a default in the private constructor, a
	/// copy in the converting constructor and an assignment in GenerateModel, or it will silently
	/// drop out of one direction of the round trip.
	/// </summary>
	[JsonObject]
	public class VProductCategoryJsonModel {

		/// <summary>
		/// Json.NET builds instances through this constructor and then sets only the keys present
		/// in the payload. The defaults here decide what a missing key becomes: empty strings, zero
		/// numbers and false flags rather than nulls.
		/// </summary>
		[JsonConstructor]
		private VProductCategoryJsonModel() {
			// An ID of zero is the value a model keeps when it comes from JSON with no
			// ProductCategoryID key, or from a null source category.
			ProductCategoryID = 0;
			ProjectID = 0;
			ZENLAVOProductCode = "";
			ProductCategoryName = "";
			ProductCategoryType = "";
			PadTakeoffType = "";
			Participation = 0d;
			DesignFee = 0d;
			Deduct = 0d;
			TUDeduct = 0d;
			SFIncrease = 0d;
			DiagSFIncrease = 0d;
			DiagDefaultLabor = 0d;
			DiagZENLAVODefLaborID = 0;
			DiagFBAIncrease = 0d;
			FBAStdGP = 0d;
			FBAUpgGP = 0d;
			Tax = false;
			TaxPrcnt = 0d;
			DefaultGP = 0d;
			DefaultLabor = 0d;
			ZENLAVODefLaborID = 0;
			UserInstalled = false;
			TUNone = false;
			Grout = false;
			Base = false;
			QuarterRound = false;
			Threshold = false;
			Reducer = false;
			StairNosing = false;
			TMolding = false;
			OtherTrim1 = false;
			OtherTrim2 = false;
			OtherTrim3 = false;
			OtherTrim4 = false;
			OtherTrim5 = false;
			OtherTrim6 = false;
			OtherTrim7 = false;
			OtherTrim8 = false;
			OtherTrim9 = false;
			OtherTrim10 = false;
			Pad = false;
			WHardiBacker = false;
			WVinylMembrane = false;
			WParticleBoard = false;
			WOtherUnder1 = false;
			WOtherUnder2 = false;
			WOtherUnder3 = false;
			WOtherUnder4 = false;
			WOtherUnder5 = false;
			CHardiBacker = false;
			CVinylMembrane = false;
			CParticleBoard = false;
			COtherUnder1 = false;
			COtherUnder2 = false;
			COtherUnder3 = false;
			COtherUnder4 = false;
			COtherUnder5 = false;
			ManualDeduct = false;
			// The date members default to null, so a payload that omits them carries null into
			// GenerateModel.
			EstInstallDate = null;
			GrpStd = "";
			GrpA = "";
			Grp1 = "";
			Grp2 = "";
			Grp3 = "";
			Grp4 = "";
			Grp5 = "";
			Grp6 = "";
			Grp7 = "";
			Grp8 = "";
			Grp9 = "";
			Grp10 = "";
			Grp11 = "";
			Grp12 = "";
			Grp13 = "";
			Grp14 = "";
			Grp15 = "";
			Grp16 = "";
			Grp17 = "";
			Grp18 = "";
			Grp19 = "";
			Grp20 = "";
			Grp21 = "";
			Grp22 = "";
			Grp23 = "";
			Grp24 = "";
			Grp25 = "";
			Grp26 = "";
			Grp27 = "";
			Grp28 = "";
			Grp29 = "";
			Grp30 = "";
			ZENLAVOGrout = "";
			ZENLAVOGroutID = 0;
			FBAGPA = 0d;
			FBAGP1 = 0d;
			FBAGP2 = 0d;
			FBAGP3 = 0d;
			FBAGP4 = 0d;
			FBAGP5 = 0d;
			FBAGP6 = 0d;
			FBAGP7 = 0d;
			FBAGP8 = 0d;
			FBAGP9 = 0d;
			FBAGP10 = 0d;
			FBAGP11 = 0d;
			FBAGP12 = 0d;
			FBAGP13 = 0d;
			FBAGP14 = 0d;
			FBAGP15 = 0d;
			FBAGP16 = 0d;
			FBAGP17 = 0d;
			FBAGP18 = 0d;
			FBAGP19 = 0d;
			FBAGP20 = 0d;
			FBAGP21 = 0d;
			FBAGP22 = 0d;
			FBAGP23 = 0d;
			FBAGP24 = 0d;
			FBAGP25 = 0d;
			FBAGP26 = 0d;
			FBAGP27 = 0d;
			FBAGP28 = 0d;
			FBAGP29 = 0d;
			FBAGP30 = 0d;
			PRTCPTNA = 0d;
			PRTCPTN1 = 0d;
			PRTCPTN2 = 0d;
			PRTCPTN3 = 0d;
			PRTCPTN4 = 0d;
			PRTCPTN5 = 0d;
			PRTCPTN6 = 0d;
			PRTCPTN7 = 0d;
			PRTCPTN8 = 0d;
			PRTCPTN9 = 0d;
			PRTCPTN10 = 0d;
			PRTCPTN11 = 0d;
			PRTCPTN12 = 0d;
			PRTCPTN13 = 0d;
			PRTCPTN14 = 0d;
			PRTCPTN15 = 0d;
			PRTCPTN16 = 0d;
			PRTCPTN17 = 0d;
			PRTCPTN18 = 0d;
			PRTCPTN19 = 0d;
			PRTCPTN20 = 0d;
			PRTCPTN21 = 0d;
			PRTCPTN22 = 0d;
			PRTCPTN23 = 0d;
			PRTCPTN24 = 0d;
			PRTCPTN25 = 0d;
			PRTCPTN26 = 0d;
			PRTCPTN27 = 0d;
			PRTCPTN28 = 0d;
			PRTCPTN29 = 0d;
			PRTCPTN30 = 0d;
			ZENLAVOGrout2 = "";
			ZENLAVOGrout2ID = 0;
			ZENLAVOGrout3 = "";
			ZENLAVOGrout3ID = 0;
			ZENLAVOGrout4 = "";
			ZENLAVOGrout4ID = 0;
			Pattern1Name = "";
			Pattern2Name = "";
			Pattern3Name = "";
			Pattern1Inc = 0d;
			Pattern2Inc = 0d;
			Pattern3Inc = 0d;
			Pattern1DefLbr = 0d;
			Pattern2DefLbr = 0d;
			Pattern3DefLbr = 0d;
			Pattern1DefLbrRFMSID = 0;
			Pattern2DefLbrRFMSID = 0;
			Pattern3DefLbrRFMSID = 0;
			Pattern1FBAInc = 0d;
			Pattern2FBAInc = 0d;
			Pattern3FBAInc = 0d;
			AddtlDeductMethod = false;
			OrderQtyMethod = false;
			OECatNote = "";
			UnusedString = "";
			StandardPriceMethod = false;
			OEPrtcptn = false;
			OEPrtcptnRFMSID = 0;
			OEPrtcptnProduct = "";
			GroutPC = "";
			PadOrderQtyPrcnt = 0d;
			WAreaOrderQtyPrcnt = 0d;
			StandardDeductPrcnt = 0d;
			OELabor = false;
			Pattern4Name = "";
			Pattern4Inc = 0d;
			Pattern4DefLbr = 0d;
			Pattern4DefLbrRFMSID = 0;
			Pattern4FBAInc = 0d;
			Pattern1DiagInc = 0d;
			Pattern2DiagInc = 0d;
			Pattern3DiagInc = 0d;
			Pattern4DiagInc = 0d;
			Pattern1DiagDefLbr = 0d;
			Pattern2DiagDefLbr = 0d;
			Pattern3DiagDefLbr = 0d;
			Pattern4DiagDefLbr = 0d;
			Pattern1DiagDefLbrRFMSID = 0;
			Pattern2DiagDefLbrRFMSID = 0;
			Pattern3DiagDefLbrRFMSID = 0;
			Pattern4DiagDefLbrRFMSID = 0;
			Pattern1FBADiagInc = 0d;
			Pattern2FBADiagInc = 0d;
			Pattern3FBADiagInc = 0d;
			Pattern4FBADiagInc = 0d;
			UnderlaymentTakeoff = false;
			// Audit fields default like any other field; nothing in this class fills them from the
			// current user or clock.
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}
		/// <summary>
		/// Copies a stored category field by field into serializable form.
		/// </summary>
		public VProductCategoryJsonModel(VProductCategory vproductcategory)
			: this() {
			if (vproductcategory != null) {
				ProductCategoryID = vproductcategory.ProductCategoryID;
				ProjectID = vproductcategory.ProjectID;
				ZENLAVOProductCode = vproductcategory.ZENLAVOProductCode;
				ProductCategoryName = vproductcategory.ProductCategoryName;
				ProductCategoryType = vproductcategory.ProductCategoryType;
				PadTakeoffType = vproductcategory.PadTakeoffType;
				Participation = vproductcategory.Participation;
				DesignFee = vproductcategory.DesignFee;
				Deduct = vproductcategory.Deduct;
				TUDeduct = vproductcategory.TUDeduct;
				SFIncrease = vproductcategory.SFIncrease;
				DiagSFIncrease = vproductcategory.DiagSFIncrease;
				DiagDefaultLabor = vproductcategory.DiagDefaultLabor;
				DiagZENLAVODefLaborID = vproductcategory.DiagZENLAVODefLaborID;
				DiagFBAIncrease = vproductcategory.DiagFBAIncrease;
				FBAStdGP = vproductcategory.FBAStdGP;
				FBAUpgGP = vproductcategory.FBAUpgGP;
				Tax = vproductcategory.Tax;
				TaxPrcnt = vproductcategory.TaxPrcnt;
				DefaultGP = vproductcategory.DefaultGP;
				DefaultLabor = vproductcategory.DefaultLabor;
				ZENLAVODefLaborID = vproductcategory.ZENLAVODefLaborID;
				UserInstalled = vproductcategory.UserInstalled;
				TUNone = vproductcategory.TUNone;
				Grout = vproductcategory.Grout;
				Base = vproductcategory.Base;
				QuarterRound = vproductcategory.QuarterRound;
				Threshold = vproductcategory.Threshold;
				Reducer = vproductcategory.Reducer;
				StairNosing = vproductcategory.StairNosing;
				TMolding = vproductcategory.TMolding;
				OtherTrim1 = vproductcategory.OtherTrim1;
				OtherTrim2 = vproductcategory.OtherTrim2;
				OtherTrim3 = vproductcategory.OtherTrim3;
				OtherTrim4 = vproductcategory.OtherTrim4;
				OtherTrim5 = vproductcategory.OtherTrim5;
				OtherTrim6 = vproductcategory.OtherTrim6;
				OtherTrim7 = vproductcategory.OtherTrim7;
				OtherTrim8 = vproductcategory.OtherTrim8;
				OtherTrim9 = vproductcategory.OtherTrim9;
				OtherTrim10 = vproductcategory.OtherTrim10;
				Pad = vproductcategory.Pad;
				WHardiBacker = vproductcategory.WHardiBacker;
				WVinylMembrane = vproductcategory.WVinylMembrane;
				WParticleBoard = vproductcategory.WParticleBoard;
				WOtherUnder1 = vproductcategory.WOtherUnder1;
				WOtherUnder2 = vproductcategory.WOtherUnder2;
				WOtherUnder3 = vproductcategory.WOtherUnder3;
				WOtherUnder4 = vproductcategory.WOtherUnder4;
				WOtherUnder5 = vproductcategory.WOtherUnder5;
				CHardiBacker = vproductcategory.CHardiBacker;
				CVinylMembrane = vproductcategory.CVinylMembrane;
				CParticleBoard = vproductcategory.CParticleBoard;
				COtherUnder1 = vproductcategory.COtherUnder1;
				COtherUnder2 = vproductcategory.COtherUnder2;
				COtherUnder3 = vproductcategory.COtherUnder3;
				COtherUnder4 = vproductcategory.COtherUnder4;
				COtherUnder5 = vproductcategory.COtherUnder5;
				ManualDeduct = vproductcategory.ManualDeduct;
				// Only the property reference is copied here; the ZenlavoDateConverter on the
				// property handles its JSON form.
				EstInstallDate = vproductcategory.EstInstallDate;
				GrpStd = vproductcategory.GrpStd;
				GrpA = vproductcategory.GrpA;
				Grp1 = vproductcategory.Grp1;
				Grp2 = vproductcategory.Grp2;
				Grp3 = vproductcategory.Grp3;
				Grp4 = vproductcategory.Grp4;
				Grp5 = vproductcategory.Grp5;
				Grp6 = vproductcategory.Grp6;
				Grp7 = vproductcategory.Grp7;
				Grp8 = vproductcategory.Grp8;
				Grp9 = vproductcategory.Grp9;
				Grp10 = vproductcategory.Grp10;
				Grp11 = vproductcategory.Grp11;
				Grp12 = vproductcategory.Grp12;
				Grp13 = vproductcategory.Grp13;
				Grp14 = vproductcategory.Grp14;
				Grp15 = vproductcategory.Grp15;
				Grp16 = vproductcategory.Grp16;
				Grp17 = vproductcategory.Grp17;
				Grp18 = vproductcategory.Grp18;
				Grp19 = vproductcategory.Grp19;
				Grp20 = vproductcategory.Grp20;
				Grp21 = vproductcategory.Grp21;
				Grp22 = vproductcategory.Grp22;
				Grp23 = vproductcategory.Grp23;
				Grp24 = vproductcategory.Grp24;
				Grp25 = vproductcategory.Grp25;
				Grp26 = vproductcategory.Grp26;
				Grp27 = vproductcategory.Grp27;
				Grp28 = vproductcategory.Grp28;
				Grp29 = vproductcategory.Grp29;
				Grp30 = vproductcategory.Grp30;
				ZENLAVOGrout = vproductcategory.ZENLAVOGrout;
				ZENLAVOGroutID = vproductcategory.ZENLAVOGroutID;
				FBAGPA = vproductcategory.FBAGPA;
				FBAGP1 = vproductcategory.FBAGP1;
				FBAGP2 = vproductcategory.FBAGP2;
				FBAGP3 = vproductcategory.FBAGP3;
				FBAGP4 = vproductcategory.FBAGP4;
				FBAGP5 = vproductcategory.FBAGP5;
				FBAGP6 = vproductcategory.FBAGP6;
				FBAGP7 = vproductcategory.FBAGP7;
				FBAGP8 = vproductcategory.FBAGP8;
				FBAGP9 = vproductcategory.FBAGP9;
				FBAGP10 = vproductcategory.FBAGP10;
				FBAGP11 = vproductcategory.FBAGP11;
				FBAGP12 = vproductcategory.FBAGP12;
				FBAGP13 = vproductcategory.FBAGP13;
				FBAGP14 = vproductcategory.FBAGP14;
				FBAGP15 = vproductcategory.FBAGP15;
				FBAGP16 = vproductcategory.FBAGP16;
				FBAGP17 = vproductcategory.FBAGP17;
				FBAGP18 = vproductcategory.FBAGP18;
				FBAGP19 = vproductcategory.FBAGP19;
				FBAGP20 = vproductcategory.FBAGP20;
				FBAGP21 = vproductcategory.FBAGP21;
				FBAGP22 = vproductcategory.FBAGP22;
				FBAGP23 = vproductcategory.FBAGP23;
				FBAGP24 = vproductcategory.FBAGP24;
				FBAGP25 = vproductcategory.FBAGP25;
				FBAGP26 = vproductcategory.FBAGP26;
				FBAGP27 = vproductcategory.FBAGP27;
				FBAGP28 = vproductcategory.FBAGP28;
				FBAGP29 = vproductcategory.FBAGP29;
				FBAGP30 = vproductcategory.FBAGP30;
				PRTCPTNA = vproductcategory.PRTCPTNA;
				PRTCPTN1 = vproductcategory.PRTCPTN1;
				PRTCPTN2 = vproductcategory.PRTCPTN2;
				PRTCPTN3 = vproductcategory.PRTCPTN3;
				PRTCPTN4 = vproductcategory.PRTCPTN4;
				PRTCPTN5 = vproductcategory.PRTCPTN5;
				PRTCPTN6 = vproductcategory.PRTCPTN6;
				PRTCPTN7 = vproductcategory.PRTCPTN7;
				PRTCPTN8 = vproductcategory.PRTCPTN8;
				PRTCPTN9 = vproductcategory.PRTCPTN9;
				PRTCPTN10 = vproductcategory.PRTCPTN10;
				PRTCPTN11 = vproductcategory.PRTCPTN11;
				PRTCPTN12 = vproductcategory.PRTCPTN12;
				PRTCPTN13 = vproductcategory.PRTCPTN13;
				PRTCPTN14 = vproductcategory.PRTCPTN14;
				PRTCPTN15 = vproductcategory.PRTCPTN15;
				PRTCPTN16 = vproductcategory.PRTCPTN16;
				PRTCPTN17 = vproductcategory.PRTCPTN17;
				PRTCPTN18 = vproductcategory.PRTCPTN18;
				PRTCPTN19 = vproductcategory.PRTCPTN19;
				PRTCPTN20 = vproductcategory.PRTCPTN20;
				PRTCPTN21 = vproductcategory.PRTCPTN21;
				PRTCPTN22 = vproductcategory.PRTCPTN22;
				PRTCPTN23 = vproductcategory.PRTCPTN23;
				PRTCPTN24 = vproductcategory.PRTCPTN24;
				PRTCPTN25 = vproductcategory.PRTCPTN25;
				PRTCPTN26 = vproductcategory.PRTCPTN26;
				PRTCPTN27 = vproductcategory.PRTCPTN27;
				PRTCPTN28 = vproductcategory.PRTCPTN28;
				PRTCPTN29 = vproductcategory.PRTCPTN29;
				PRTCPTN30 = vproductcategory.PRTCPTN30;
				ZENLAVOGrout2 = vproductcategory.ZENLAVOGrout2;
				ZENLAVOGrout2ID = vproductcategory.ZENLAVOGrout2ID;
				ZENLAVOGrout3 = vproductcategory.ZENLAVOGrout3;
				ZENLAVOGrout3ID = vproductcategory.ZENLAVOGrout3ID;
				ZENLAVOGrout4 = vproductcategory.ZENLAVOGrout4;
				ZENLAVOGrout4ID = vproductcategory.ZENLAVOGrout4ID;
				Pattern1Name = vproductcategory.Pattern1Name;
				Pattern2Name = vproductcategory.Pattern2Name;
				Pattern3Name = vproductcategory.Pattern3Name;
				Pattern1Inc = vproductcategory.Pattern1Inc;
				Pattern2Inc = vproductcategory.Pattern2Inc;
				Pattern3Inc = vproductcategory.Pattern3Inc;
				Pattern1DefLbr = vproductcategory.Pattern1DefLbr;
				Pattern2DefLbr = vproductcategory.Pattern2DefLbr;
				Pattern3DefLbr = vproductcategory.Pattern3DefLbr;
				Pattern1DefLbrRFMSID = vproductcategory.Pattern1DefLbrRFMSID;
				Pattern2DefLbrRFMSID = vproductcategory.Pattern2DefLbrRFMSID;
				Pattern3DefLbrRFMSID = vproductcategory.Pattern3DefLbrRFMSID;
				Pattern1FBAInc = vproductcategory.Pattern1FBAInc;
				Pattern2FBAInc = vproductcategory.Pattern2FBAInc;
				Pattern3FBAInc = vproductcategory.Pattern3FBAInc;
				AddtlDeductMethod = vproductcategory.AddtlDeductMethod;
				OrderQtyMethod = vproductcategory.OrderQtyMethod;
				OECatNote = vproductcategory.OECatNote;
				UnusedString = vproductcategory.UnusedString;
				StandardPriceMethod = vproductcategory.StandardPriceMethod;
				OEPrtcptn = vproductcategory.OEPrtcptn;
				OEPrtcptnRFMSID = vproductcategory.OEPrtcptnRFMSID;
				OEPrtcptnProduct = vproductcategory.OEPrtcptnProduct;
				GroutPC = vproductcategory.GroutPC;
				PadOrderQtyPrcnt = vproductcategory.PadOrderQtyPrcnt;
				WAreaOrderQtyPrcnt = vproductcategory.WAreaOrderQtyPrcnt;
				StandardDeductPrcnt = vproductcategory.StandardDeductPrcnt;
				OELabor = vproductcategory.OELabor;
				Pattern4Name = vproductcategory.Pattern4Name;
				Pattern4Inc = vproductcategory.Pattern4Inc;
				Pattern4DefLbr = vproductcategory.Pattern4DefLbr;
				Pattern4DefLbrRFMSID = vproductcategory.Pattern4DefLbrRFMSID;
				Pattern4FBAInc = vproductcategory.Pattern4FBAInc;
				Pattern1DiagInc = vproductcategory.Pattern1DiagInc;
				Pattern2DiagInc = vproductcategory.Pattern2DiagInc;
				Pattern3DiagInc = vproductcategory.Pattern3DiagInc;
				Pattern4DiagInc = vproductcategory.Pattern4DiagInc;
				Pattern1DiagDefLbr = vproductcategory.Pattern1DiagDefLbr;
				Pattern2DiagDefLbr = vproductcategory.Pattern2DiagDefLbr;
				Pattern3DiagDefLbr = vproductcategory.Pattern3DiagDefLbr;
				Pattern4DiagDefLbr = vproductcategory.Pattern4DiagDefLbr;
				Pattern1DiagDefLbrRFMSID = vproductcategory.Pattern1DiagDefLbrRFMSID;
				Pattern2DiagDefLbrRFMSID = vproductcategory.Pattern2DiagDefLbrRFMSID;
				Pattern3DiagDefLbrRFMSID = vproductcategory.Pattern3DiagDefLbrRFMSID;
				Pattern4DiagDefLbrRFMSID = vproductcategory.Pattern4DiagDefLbrRFMSID;
				Pattern1FBADiagInc = vproductcategory.Pattern1FBADiagInc;
				Pattern2FBADiagInc = vproductcategory.Pattern2FBADiagInc;
				Pattern3FBADiagInc = vproductcategory.Pattern3FBADiagInc;
				Pattern4FBADiagInc = vproductcategory.Pattern4FBADiagInc;
				UnderlaymentTakeoff = vproductcategory.UnderlaymentTakeoff;
				InsertedBy = vproductcategory.InsertedBy;
				InsertedDateTime = vproductcategory.InsertedDateTime;
				LastChangedBy = vproductcategory.LastChangedBy;
				LastChangedDateTime = vproductcategory.LastChangedDateTime;
			}
		}

		#region JSON

		/// <summary>
		/// ProductCategoryID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int ProductCategoryID { get; set; }
		/// <summary>
		/// ProjectID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int ProjectID { get; set; }
		/// <summary>
		/// ZENLAVOProductCode |
		/// NOT NULL | VARCHAR(10)
		/// </summary>
		[JsonProperty]
		public string ZENLAVOProductCode { get; set; }
		/// <summary>
		/// ProductCategoryName |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string ProductCategoryName { get; set; }
		/// <summary>
		/// ProductCategoryType |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string ProductCategoryType { get; set; }
		/// <summary>
		/// PadTakeoffType |
		/// NOT NULL | VARCHAR(50)
		/// </summary>
		[JsonProperty]
		public string PadTakeoffType { get; set; }
		/// <summary>
		/// Participation |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Participation { get; set; }
		/// <summary>
		/// DesignFee |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double DesignFee { get; set; }
		/// <summary>
		/// Deduct |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Deduct { get; set; }
		/// <summary>
		/// TUDeduct |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double TUDeduct { get; set; }
		/// <summary>
		/// SFIncrease |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double SFIncrease { get; set; }
		/// <summary>
		/// DiagSFIncrease |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double DiagSFIncrease { get; set; }
		/// <summary>
		/// DiagDefaultLabor |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double DiagDefaultLabor { get; set; }
		/// <summary>
		/// DiagZENLAVODefLaborID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int DiagZENLAVODefLaborID { get; set; }
		/// <summary>
		/// DiagFBAIncrease |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double DiagFBAIncrease { get; set; }
		/// <summary>
		/// FBAStdGP |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAStdGP { get; set; }
		/// <summary>
		/// FBAUpgGP |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAUpgGP { get; set; }
		/// <summary>
		/// Tax |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool Tax { get; set; }
		/// <summary>
		/// TaxPrcnt |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double TaxPrcnt { get; set; }
		/// <summary>
		/// DefaultGP |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double DefaultGP { get; set; }
		/// <summary>
		/// DefaultLabor |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double DefaultLabor { get; set; }
		/// <summary>
		/// ZENLAVODefLaborID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int ZENLAVODefLaborID { get; set; }
		/// <summary>
		/// UserInstalled |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool UserInstalled { get; set; }
		/// <summary>
		/// TUNone |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool TUNone { get; set; }
		/// <summary>
		/// Grout |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool Grout { get; set; }
		/// <summary>
		/// Base |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool Base { get; set; }
		/// <summary>
		/// QuarterRound |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool QuarterRound { get; set; }
		/// <summary>
		/// Threshold |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool Threshold { get; set; }
		/// <summary>
		/// Reducer |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool Reducer { get; set; }
		/// <summary>
		/// StairNosing |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool StairNosing { get; set; }
		/// <summary>
		/// TMolding |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool TMolding { get; set; }
		/// <summary>
		/// OtherTrim1 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OtherTrim1 { get; set; }
		/// <summary>
		/// OtherTrim2 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OtherTrim2 { get; set; }
		/// <summary>
		/// OtherTrim3 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OtherTrim3 { get; set; }
		/// <summary>
		/// OtherTrim4 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OtherTrim4 { get; set; }
		/// <summary>
		/// OtherTrim5 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OtherTrim5 { get; set; }
		/// <summary>
		/// OtherTrim6 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OtherTrim6 { get; set; }
		/// <summary>
		/// OtherTrim7 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OtherTrim7 { get; set; }
		/// <summary>
		/// OtherTrim8 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OtherTrim8 { get; set; }
		/// <summary>
		/// OtherTrim9 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OtherTrim9 { get; set; }
		/// <summary>
		/// OtherTrim10 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OtherTrim10 { get; set; }
		/// <summary>
		/// Pad |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool Pad { get; set; }
		/// <summary>
		/// WHardiBacker |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool WHardiBacker { get; set; }
		/// <summary>
		/// WVinylMembrane |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool WVinylMembrane { get; set; }
		/// <summary>
		/// WParticleBoard |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool WParticleBoard { get; set; }
		/// <summary>
		/// WOtherUnder1 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool WOtherUnder1 { get; set; }
		/// <summary>
		/// WOtherUnder2 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool WOtherUnder2 { get; set; }
		/// <summary>
		/// WOtherUnder3 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool WOtherUnder3 { get; set; }
		/// <summary>
		/// WOtherUnder4 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool WOtherUnder4 { get; set; }
		/// <summary>
		/// WOtherUnder5 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool WOtherUnder5 { get; set; }
		/// <summary>
		/// CHardiBacker |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool CHardiBacker { get; set; }
		/// <summary>
		/// CVinylMembrane |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool CVinylMembrane { get; set; }
		/// <summary>
		/// CParticleBoard |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool CParticleBoard { get; set; }
		/// <summary>
		/// COtherUnder1 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool COtherUnder1 { get; set; }
		/// <summary>
		/// COtherUnder2 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool COtherUnder2 { get; set; }
		/// <summary>
		/// COtherUnder3 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool COtherUnder3 { get; set; }
		/// <summary>
		/// COtherUnder4 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool COtherUnder4 { get; set; }
		/// <summary>
		/// COtherUnder5 |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool COtherUnder5 { get; set; }
		/// <summary>
		/// ManualDeduct |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool ManualDeduct { get; set; }
		/// <summary>
		/// EstInstallDate |
		/// NOT NULL | DATE
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date EstInstallDate { get; set; }
		/// <summary>
		/// GrpStd |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string GrpStd { get; set; }
		/// <summary>
		/// GrpA |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string GrpA { get; set; }
		/// <summary>
		/// Grp1 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp1 { get; set; }
		/// <summary>
		/// Grp2 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp2 { get; set; }
		/// <summary>
		/// Grp3 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp3 { get; set; }
		/// <summary>
		/// Grp4 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp4 { get; set; }
		/// <summary>
		/// Grp5 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp5 { get; set; }
		/// <summary>
		/// Grp6 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp6 { get; set; }
		/// <summary>
		/// Grp7 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp7 { get; set; }
		/// <summary>
		/// Grp8 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp8 { get; set; }
		/// <summary>
		/// Grp9 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp9 { get; set; }
		/// <summary>
		/// Grp10 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp10 { get; set; }
		/// <summary>
		/// Grp11 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp11 { get; set; }
		/// <summary>
		/// Grp12 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp12 { get; set; }
		/// <summary>
		/// Grp13 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp13 { get; set; }
		/// <summary>
		/// Grp14 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp14 { get; set; }
		/// <summary>
		/// Grp15 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp15 { get; set; }
		/// <summary>
		/// Grp16 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp16 { get; set; }
		/// <summary>
		/// Grp17 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp17 { get; set; }
		/// <summary>
		/// Grp18 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp18 { get; set; }
		/// <summary>
		/// Grp19 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp19 { get; set; }
		/// <summary>
		/// Grp20 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp20 { get; set; }
		/// <summary>
		/// Grp21 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp21 { get; set; }
		/// <summary>
		/// Grp22 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp22 { get; set; }
		/// <summary>
		/// Grp23 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp23 { get; set; }
		/// <summary>
		/// Grp24 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp24 { get; set; }
		/// <summary>
		/// Grp25 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp25 { get; set; }
		/// <summary>
		/// Grp26 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp26 { get; set; }
		/// <summary>
		/// Grp27 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp27 { get; set; }
		/// <summary>
		/// Grp28 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp28 { get; set; }
		/// <summary>
		/// Grp29 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp29 { get; set; }
		/// <summary>
		/// Grp30 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Grp30 { get; set; }
		/// <summary>
		/// ZENLAVOGrout |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string ZENLAVOGrout { get; set; }
		/// <summary>
		/// ZENLAVOGroutID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int ZENLAVOGroutID { get; set; }
		/// <summary>
		/// FBAGPA |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGPA { get; set; }
		/// <summary>
		/// FBAGP1 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP1 { get; set; }
		/// <summary>
		/// FBAGP2 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP2 { get; set; }
		/// <summary>
		/// FBAGP3 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP3 { get; set; }
		/// <summary>
		/// FBAGP4 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP4 { get; set; }
		/// <summary>
		/// FBAGP5 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP5 { get; set; }
		/// <summary>
		/// FBAGP6 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP6 { get; set; }
		/// <summary>
		/// FBAGP7 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP7 { get; set; }
		/// <summary>
		/// FBAGP8 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP8 { get; set; }
		/// <summary>
		/// FBAGP9 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP9 { get; set; }
		/// <summary>
		/// FBAGP10 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP10 { get; set; }
		/// <summary>
		/// FBAGP11 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP11 { get; set; }
		/// <summary>
		/// FBAGP12 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP12 { get; set; }
		/// <summary>
		/// FBAGP13 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP13 { get; set; }
		/// <summary>
		/// FBAGP14 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP14 { get; set; }
		/// <summary>
		/// FBAGP15 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP15 { get; set; }
		/// <summary>
		/// FBAGP16 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP16 { get; set; }
		/// <summary>
		/// FBAGP17 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP17 { get; set; }
		/// <summary>
		/// FBAGP18 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP18 { get; set; }
		/// <summary>
		/// FBAGP19 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP19 { get; set; }
		/// <summary>
		/// FBAGP20 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP20 { get; set; }
		/// <summary>
		/// FBAGP21 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP21 { get; set; }
		/// <summary>
		/// FBAGP22 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP22 { get; set; }
		/// <summary>
		/// FBAGP23 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP23 { get; set; }
		/// <summary>
		/// FBAGP24 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP24 { get; set; }
		/// <summary>
		/// FBAGP25 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP25 { get; set; }
		/// <summary>
		/// FBAGP26 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP26 { get; set; }
		/// <summary>
		/// FBAGP27 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP27 { get; set; }
		/// <summary>
		/// FBAGP28 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP28 { get; set; }
		/// <summary>
		/// FBAGP29 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP29 { get; set; }
		/// <summary>
		/// FBAGP30 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double FBAGP30 { get; set; }
		/// <summary>
		/// PRTCPTNA |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTNA { get; set; }
		/// <summary>
		/// PRTCPTN1 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN1 { get; set; }
		/// <summary>
		/// PRTCPTN2 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN2 { get; set; }
		/// <summary>
		/// PRTCPTN3 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN3 { get; set; }
		/// <summary>
		/// PRTCPTN4 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN4 { get; set; }
		/// <summary>
		/// PRTCPTN5 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN5 { get; set; }
		/// <summary>
		/// PRTCPTN6 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN6 { get; set; }
		/// <summary>
		/// PRTCPTN7 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN7 { get; set; }
		/// <summary>
		/// PRTCPTN8 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN8 { get; set; }
		/// <summary>
		/// PRTCPTN9 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN9 { get; set; }
		/// <summary>
		/// PRTCPTN10 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN10 { get; set; }
		/// <summary>
		/// PRTCPTN11 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN11 { get; set; }
		/// <summary>
		/// PRTCPTN12 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN12 { get; set; }
		/// <summary>
		/// PRTCPTN13 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN13 { get; set; }
		/// <summary>
		/// PRTCPTN14 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN14 { get; set; }
		/// <summary>
		/// PRTCPTN15 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN15 { get; set; }
		/// <summary>
		/// PRTCPTN16 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN16 { get; set; }
		/// <summary>
		/// PRTCPTN17 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN17 { get; set; }
		/// <summary>
		/// PRTCPTN18 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN18 { get; set; }
		/// <summary>
		/// PRTCPTN19 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN19 { get; set; }
		/// <summary>
		/// PRTCPTN20 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN20 { get; set; }
		/// <summary>
		/// PRTCPTN21 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN21 { get; set; }
		/// <summary>
		/// PRTCPTN22 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN22 { get; set; }
		/// <summary>
		/// PRTCPTN23 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN23 { get; set; }
		/// <summary>
		/// PRTCPTN24 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN24 { get; set; }
		/// <summary>
		/// PRTCPTN25 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN25 { get; set; }
		/// <summary>
		/// PRTCPTN26 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN26 { get; set; }
		/// <summary>
		/// PRTCPTN27 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN27 { get; set; }
		/// <summary>
		/// PRTCPTN28 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN28 { get; set; }
		/// <summary>
		/// PRTCPTN29 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN29 { get; set; }
		/// <summary>
		/// PRTCPTN30 |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PRTCPTN30 { get; set; }
		/// <summary>
		/// ZENLAVOGrout2 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string ZENLAVOGrout2 { get; set; }
		/// <summary>
		/// ZENLAVOGrout2ID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int ZENLAVOGrout2ID { get; set; }
		/// <summary>
		/// ZENLAVOGrout3 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string ZENLAVOGrout3 { get; set; }
		/// <summary>
		/// ZENLAVOGrout3ID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int ZENLAVOGrout3ID { get; set; }
		/// <summary>
		/// ZENLAVOGrout4 |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string ZENLAVOGrout4 { get; set; }
		/// <summary>
		/// ZENLAVOGrout4ID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int ZENLAVOGrout4ID { get; set; }
		/// <summary>
		/// Pattern1Name |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Pattern1Name { get; set; }
		/// <summary>
		/// Pattern2Name |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Pattern2Name { get; set; }
		/// <summary>
		/// Pattern3Name |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Pattern3Name { get; set; }
		/// <summary>
		/// Pattern1Inc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern1Inc { get; set; }
		/// <summary>
		/// Pattern2Inc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern2Inc { get; set; }
		/// <summary>
		/// Pattern3Inc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern3Inc { get; set; }
		/// <summary>
		/// Pattern1DefLbr |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern1DefLbr { get; set; }
		/// <summary>
		/// Pattern2DefLbr |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern2DefLbr { get; set; }
		/// <summary>
		/// Pattern3DefLbr |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern3DefLbr { get; set; }
		/// <summary>
		/// Pattern1DefLbrRFMSID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int Pattern1DefLbrRFMSID { get; set; }
		/// <summary>
		/// Pattern2DefLbrRFMSID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int Pattern2DefLbrRFMSID { get; set; }
		/// <summary>
		/// Pattern3DefLbrRFMSID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int Pattern3DefLbrRFMSID { get; set; }
		/// <summary>
		/// Pattern1FBAInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern1FBAInc { get; set; }
		/// <summary>
		/// Pattern2FBAInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern2FBAInc { get; set; }
		/// <summary>
		/// Pattern3FBAInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern3FBAInc { get; set; }
		/// <summary>
		/// AddtlDeductMethod |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool AddtlDeductMethod { get; set; }
		/// <summary>
		/// OrderQtyMethod |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OrderQtyMethod { get; set; }
		/// <summary>
		/// OECatNote |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string OECatNote { get; set; }
		/// <summary>
		/// UnusedString |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string UnusedString { get; set; }
		/// <summary>
		/// StandardPriceMethod |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool StandardPriceMethod { get; set; }
		/// <summary>
		/// OEPrtcptn |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OEPrtcptn { get; set; }
		/// <summary>
		/// OEPrtcptnRFMSID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int OEPrtcptnRFMSID { get; set; }
		/// <summary>
		/// OEPrtcptnProduct |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string OEPrtcptnProduct { get; set; }
		/// <summary>
		/// GroutPC |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string GroutPC { get; set; }
		/// <summary>
		/// PadOrderQtyPrcnt |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double PadOrderQtyPrcnt { get; set; }
		/// <summary>
		/// WAreaOrderQtyPrcnt |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double WAreaOrderQtyPrcnt { get; set; }
		/// <summary>
		/// StandardDeductPrcnt |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double StandardDeductPrcnt { get; set; }
		/// <summary>
		/// OELabor |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool OELabor { get; set; }
		/// <summary>
		/// Pattern4Name |
		/// NOT NULL | VARCHAR(30)
		/// </summary>
		[JsonProperty]
		public string Pattern4Name { get; set; }
		/// <summary>
		/// Pattern4Inc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern4Inc { get; set; }
		/// <summary>
		/// Pattern4DefLbr |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern4DefLbr { get; set; }
		/// <summary>
		/// Pattern4DefLbrRFMSID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int Pattern4DefLbrRFMSID { get; set; }
		/// <summary>
		/// Pattern4FBAInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern4FBAInc { get; set; }
		/// <summary>
		/// Pattern1DiagInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern1DiagInc { get; set; }
		/// <summary>
		/// Pattern2DiagInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern2DiagInc { get; set; }
		/// <summary>
		/// Pattern3DiagInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern3DiagInc { get; set; }
		/// <summary>
		/// Pattern4DiagInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern4DiagInc { get; set; }
		/// <summary>
		/// Pattern1DiagDefLbr |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern1DiagDefLbr { get; set; }
		/// <summary>
		/// Pattern2DiagDefLbr |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern2DiagDefLbr { get; set; }
		/// <summary>
		/// Pattern3DiagDefLbr |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern3DiagDefLbr { get; set; }
		/// <summary>
		/// Pattern4DiagDefLbr |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern4DiagDefLbr { get; set; }
		/// <summary>
		/// Pattern1DiagDefLbrRFMSID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int Pattern1DiagDefLbrRFMSID { get; set; }
		/// <summary>
		/// Pattern2DiagDefLbrRFMSID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int Pattern2DiagDefLbrRFMSID { get; set; }
		/// <summary>
		/// Pattern3DiagDefLbrRFMSID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int Pattern3DiagDefLbrRFMSID { get; set; }
		/// <summary>
		/// Pattern4DiagDefLbrRFMSID |
		/// NOT NULL | INTEGER UNSIGNED
		/// </summary>
		[JsonProperty]
		public int Pattern4DiagDefLbrRFMSID { get; set; }
		/// <summary>
		/// Pattern1FBADiagInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern1FBADiagInc { get; set; }
		/// <summary>
		/// Pattern2FBADiagInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern2FBADiagInc { get; set; }
		/// <summary>
		/// Pattern3FBADiagInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern3FBADiagInc { get; set; }
		/// <summary>
		/// Pattern4FBADiagInc |
		/// NOT NULL | DOUBLE
		/// </summary>
		[JsonProperty]
		public double Pattern4FBADiagInc { get; set; }
		/// <summary>
		/// UnderlaymentTakeoff |
		/// NOT NULL | TINYINT
		/// </summary>
		[JsonProperty]
		public bool UnderlaymentTakeoff { get; set; }
		
		/// <summary>
		/// InsertedBy |
		/// NOT NULL | VARCHAR(10)
		/// </summary>
		[JsonProperty]
		public string InsertedBy { get; set; }
		/// <summary>
		/// InsertedDateTime |
		/// NOT NULL | DATETIME
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		/// <summary>
		/// LastChangedBy |
		/// NOT NULL | VARCHAR(10)
		/// </summary>
		[JsonProperty]
		public string LastChangedBy { get; set; }
		/// <summary>
		/// LastChangedDateTime |
		/// NOT NULL | DATETIME
		/// </summary>
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		#endregion JSON

		#region Common Converters

		/// <summary>
		/// Rebuilds the stored record from this model. When a record with this ProductCategoryID is
		/// found, that instance is updated in place, so any members of VProductCategory not carried
		/// by this model keep their stored values. Otherwise a fresh instance is filled.
		/// </summary>
		public VProductCategory GenerateModel() {
			// The lookup runs on every call, so this method costs one load per model, including in
			// loops over many models.
			VProductCategory vproductcategoryOriginal = VProductCategory.Get(ProductCategoryID); //overkill to load it every time, but let's keep everything consistent for now.
			// A null result from Get is the only case that produces a new, unsaved instance.
			VProductCategory vproductcategory = (vproductcategoryOriginal == null ? new VProductCategory() : vproductcategoryOriginal);
			// The ID is written back even on a fresh instance, so whatever ID the JSON carried
			// ends up on the new record.
			vproductcategory.ProductCategoryID = ProductCategoryID;
			vproductcategory.ProjectID = ProjectID;
			vproductcategory.ZENLAVOProductCode = ZENLAVOProductCode;
			vproductcategory.ProductCategoryName = ProductCategoryName;
			vproductcategory.ProductCategoryType = ProductCategoryType;
			vproductcategory.PadTakeoffType = PadTakeoffType;
			vproductcategory.Participation = Participation;
			vproductcategory.DesignFee = DesignFee;
			vproductcategory.Deduct = Deduct;
			vproductcategory.TUDeduct = TUDeduct;
			vproductcategory.SFIncrease = SFIncrease;
			vproductcategory.DiagSFIncrease = DiagSFIncrease;
			vproductcategory.DiagDefaultLabor = DiagDefaultLabor;
			vproductcategory.DiagZENLAVODefLaborID = DiagZENLAVODefLaborID;
			vproductcategory.DiagFBAIncrease = DiagFBAIncrease;
			vproductcategory.FBAStdGP = FBAStdGP;
			vproductcategory.FBAUpgGP = FBAUpgGP;
			vproductcategory.Tax = Tax;
			vproductcategory.TaxPrcnt = TaxPrcnt;
			vproductcategory.DefaultGP = DefaultGP;
			vproductcategory.DefaultLabor = DefaultLabor;
			vproductcategory.ZENLAVODefLaborID = ZENLAVODefLaborID;
			vproductcategory.UserInstalled = UserInstalled;
			vproductcategory.TUNone = TUNone;
			vproductcategory.Grout = Grout;
			vproductcategory.Base = Base;
			vproductcategory.QuarterRound = QuarterRound;
			vproductcategory.Threshold = Threshold;
			vproductcategory.Reducer = Reducer;
			vproductcategory.StairNosing = StairNosing;
			vproductcategory.TMolding = TMolding;
			vproductcategory.OtherTrim1 = OtherTrim1;
			vproductcategory.OtherTrim2 = OtherTrim2;
			vproductcategory.OtherTrim3 = OtherTrim3;
			vproductcategory.OtherTrim4 = OtherTrim4;
			vproductcategory.OtherTrim5 = OtherTrim5;
			vproductcategory.OtherTrim6 = OtherTrim6;
			vproductcategory.OtherTrim7 = OtherTrim7;
			vproductcategory.OtherTrim8 = OtherTrim8;
			vproductcategory.OtherTrim9 = OtherTrim9;
			vproductcategory.OtherTrim10 = OtherTrim10;
			vproductcategory.Pad = Pad;
			vproductcategory.WHardiBacker = WHardiBacker;
			vproductcategory.WVinylMembrane = WVinylMembrane;
			vproductcategory.WParticleBoard = WParticleBoard;
			vproductcategory.WOtherUnder1 = WOtherUnder1;
			vproductcategory.WOtherUnder2 = WOtherUnder2;
			vproductcategory.WOtherUnder3 = WOtherUnder3;
			vproductcategory.WOtherUnder4 = WOtherUnder4;
			vproductcategory.WOtherUnder5 = WOtherUnder5;
			vproductcategory.CHardiBacker = CHardiBacker;
			vproductcategory.CVinylMembrane = CVinylMembrane;
			vproductcategory.CParticleBoard = CParticleBoard;
			vproductcategory.COtherUnder1 = COtherUnder1;
			vproductcategory.COtherUnder2 = COtherUnder2;
			vproductcategory.COtherUnder3 = COtherUnder3;
			vproductcategory.COtherUnder4 = COtherUnder4;
			vproductcategory.COtherUnder5 = COtherUnder5;
			vproductcategory.ManualDeduct = ManualDeduct;
			// Null here replaces any stored date, because every field is assigned unconditionally.
			vproductcategory.EstInstallDate = EstInstallDate;
			vproductcategory.GrpStd = GrpStd;
			vproductcategory.GrpA = GrpA;
			vproductcategory.Grp1 = Grp1;
			vproductcategory.Grp2 = Grp2;
			vproductcategory.Grp3 = Grp3;
			vproductcategory.Grp4 = Grp4;
			vproductcategory.Grp5 = Grp5;
			vproductcategory.Grp6 = Grp6;
			vproductcategory.Grp7 = Grp7;
			vproductcategory.Grp8 = Grp8;
			vproductcategory.Grp9 = Grp9;
			vproductcategory.Grp10 = Grp10;
			vproductcategory.Grp11 = Grp11;
			vproductcategory.Grp12 = Grp12;
			vproductcategory.Grp13 = Grp13;
			vproductcategory.Grp14 = Grp14;
			vproductcategory.Grp15 = Grp15;
			vproductcategory.Grp16 = Grp16;
			vproductcategory.Grp17 = Grp17;
			vproductcategory.Grp18 = Grp18;
			vproductcategory.Grp19 = Grp19;
			vproductcategory.Grp20 = Grp20;
			vproductcategory.Grp21 = Grp21;
			vproductcategory.Grp22 = Grp22;
			vproductcategory.Grp23 = Grp23;
			vproductcategory.Grp24 = Grp24;
			vproductcategory.Grp25 = Grp25;
			vproductcategory.Grp26 = Grp26;
			vproductcategory.Grp27 = Grp27;
			vproductcategory.Grp28 = Grp28;
			vproductcategory.Grp29 = Grp29;
			vproductcategory.Grp30 = Grp30;
			vproductcategory.ZENLAVOGrout = ZENLAVOGrout;
			vproductcategory.ZENLAVOGroutID = ZENLAVOGroutID;
			vproductcategory.FBAGPA = FBAGPA;
			vproductcategory.FBAGP1 = FBAGP1;
			vproductcategory.FBAGP2 = FBAGP2;
			vproductcategory.FBAGP3 = FBAGP3;
			vproductcategory.FBAGP4 = FBAGP4;
			vproductcategory.FBAGP5 = FBAGP5;
			vproductcategory.FBAGP6 = FBAGP6;
			vproductcategory.FBAGP7 = FBAGP7;
			vproductcategory.FBAGP8 = FBAGP8;
			vproductcategory.FBAGP9 = FBAGP9;
			vproductcategory.FBAGP10 = FBAGP10;
			vproductcategory.FBAGP11 = FBAGP11;
			vproductcategory.FBAGP12 = FBAGP12;
			vproductcategory.FBAGP13 = FBAGP13;
			vproductcategory.FBAGP14 = FBAGP14;
			vproductcategory.FBAGP15 = FBAGP15;
			vproductcategory.FBAGP16 = FBAGP16;
			vproductcategory.FBAGP17 = FBAGP17;
			vproductcategory.FBAGP18 = FBAGP18;
			vproductcategory.FBAGP19 = FBAGP19;
			vproductcategory.FBAGP20 = FBAGP20;
			vproductcategory.FBAGP21 = FBAGP21;
			vproductcategory.FBAGP22 = FBAGP22;
			vproductcategory.FBAGP23 = FBAGP23;
			vproductcategory.FBAGP24 = FBAGP24;
			vproductcategory.FBAGP25 = FBAGP25;
			vproductcategory.FBAGP26 = FBAGP26;
			vproductcategory.FBAGP27 = FBAGP27;
			vproductcategory.FBAGP28 = FBAGP28;
			vproductcategory.FBAGP29 = FBAGP29;
			vproductcategory.FBAGP30 = FBAGP30;
			vproductcategory.PRTCPTNA = PRTCPTNA;
			vproductcategory.PRTCPTN1 = PRTCPTN1;
			vproductcategory.PRTCPTN2 = PRTCPTN2;
			vproductcategory.PRTCPTN3 = PRTCPTN3;
			vproductcategory.PRTCPTN4 = PRTCPTN4;
			vproductcategory.PRTCPTN5 = PRTCPTN5;
			vproductcategory.PRTCPTN6 = PRTCPTN6;
			vproductcategory.PRTCPTN7 = PRTCPTN7;
			vproductcategory.PRTCPTN8 = PRTCPTN8;
			vproductcategory.PRTCPTN9 = PRTCPTN9;
			vproductcategory.PRTCPTN10 = PRTCPTN10;
			vproductcategory.PRTCPTN11 = PRTCPTN11;
			vproductcategory.PRTCPTN12 = PRTCPTN12;
			vproductcategory.PRTCPTN13 = PRTCPTN13;
			vproductcategory.PRTCPTN14 = PRTCPTN14;
			vproductcategory.PRTCPTN15 = PRTCPTN15;
			vproductcategory.PRTCPTN16 = PRTCPTN16;
			vproductcategory.PRTCPTN17 = PRTCPTN17;
			vproductcategory.PRTCPTN18 = PRTCPTN18;
			vproductcategory.PRTCPTN19 = PRTCPTN19;
			vproductcategory.PRTCPTN20 = PRTCPTN20;
			vproductcategory.PRTCPTN21 = PRTCPTN21;
			vproductcategory.PRTCPTN22 = PRTCPTN22;
			vproductcategory.PRTCPTN23 = PRTCPTN23;
			vproductcategory.PRTCPTN24 = PRTCPTN24;
			vproductcategory.PRTCPTN25 = PRTCPTN25;
			vproductcategory.PRTCPTN26 = PRTCPTN26;
			vproductcategory.PRTCPTN27 = PRTCPTN27;
			vproductcategory.PRTCPTN28 = PRTCPTN28;
			vproductcategory.PRTCPTN29 = PRTCPTN29;
			vproductcategory.PRTCPTN30 = PRTCPTN30;
			vproductcategory.ZENLAVOGrout2 = ZENLAVOGrout2;
			vproductcategory.ZENLAVOGrout2ID = ZENLAVOGrout2ID;
			vproductcategory.ZENLAVOGrout3 = ZENLAVOGrout3;
			vproductcategory.ZENLAVOGrout3ID = ZENLAVOGrout3ID;
			vproductcategory.ZENLAVOGrout4 = ZENLAVOGrout4;
			vproductcategory.ZENLAVOGrout4ID = ZENLAVOGrout4ID;
			vproductcategory.Pattern1Name = Pattern1Name;
			vproductcategory.Pattern2Name = Pattern2Name;
			vproductcategory.Pattern3Name = Pattern3Name;
			vproductcategory.Pattern1Inc = Pattern1Inc;
			vproductcategory.Pattern2Inc = Pattern2Inc;
			vproductcategory.Pattern3Inc = Pattern3Inc;
			vproductcategory.Pattern1DefLbr = Pattern1DefLbr;
			vproductcategory.Pattern2DefLbr = Pattern2DefLbr;
			vproductcategory.Pattern3DefLbr = Pattern3DefLbr;
			vproductcategory.Pattern1DefLbrRFMSID = Pattern1DefLbrRFMSID;
			vproductcategory.Pattern2DefLbrRFMSID = Pattern2DefLbrRFMSID;
			vproductcategory.Pattern3DefLbrRFMSID = Pattern3DefLbrRFMSID;
			vproductcategory.Pattern1FBAInc = Pattern1FBAInc;
			vproductcategory.Pattern2FBAInc = Pattern2FBAInc;
			vproductcategory.Pattern3FBAInc = Pattern3FBAInc;
			vproductcategory.AddtlDeductMethod = AddtlDeductMethod;
			vproductcategory.OrderQtyMethod = OrderQtyMethod;
			vproductcategory.OECatNote = OECatNote;
			vproductcategory.UnusedString = UnusedString;
			vproductcategory.StandardPriceMethod = StandardPriceMethod;
			vproductcategory.OEPrtcptn = OEPrtcptn;
			vproductcategory.OEPrtcptnRFMSID = OEPrtcptnRFMSID;
			vproductcategory.OEPrtcptnProduct = OEPrtcptnProduct;
			vproductcategory.GroutPC = GroutPC;
			vproductcategory.PadOrderQtyPrcnt = PadOrderQtyPrcnt;
			vproductcategory.WAreaOrderQtyPrcnt = WAreaOrderQtyPrcnt;
			vproductcategory.StandardDeductPrcnt = StandardDeductPrcnt;
			vproductcategory.OELabor = OELabor;
			vproductcategory.Pattern4Name = Pattern4Name;
			vproductcategory.Pattern4Inc = Pattern4Inc;
			vproductcategory.Pattern4DefLbr = Pattern4DefLbr;
			vproductcategory.Pattern4DefLbrRFMSID = Pattern4DefLbrRFMSID;
			vproductcategory.Pattern4FBAInc = Pattern4FBAInc;
			vproductcategory.Pattern1DiagInc = Pattern1DiagInc;
			vproductcategory.Pattern2DiagInc = Pattern2DiagInc;
			vproductcategory.Pattern3DiagInc = Pattern3DiagInc;
			vproductcategory.Pattern4DiagInc = Pattern4DiagInc;
			vproductcategory.Pattern1DiagDefLbr = Pattern1DiagDefLbr;
			vproductcategory.Pattern2DiagDefLbr = Pattern2DiagDefLbr;
			vproductcategory.Pattern3DiagDefLbr = Pattern3DiagDefLbr;
			vproductcategory.Pattern4DiagDefLbr = Pattern4DiagDefLbr;
			vproductcategory.Pattern1DiagDefLbrRFMSID = Pattern1DiagDefLbrRFMSID;
			vproductcategory.Pattern2DiagDefLbrRFMSID = Pattern2DiagDefLbrRFMSID;
			vproductcategory.Pattern3DiagDefLbrRFMSID = Pattern3DiagDefLbrRFMSID;
			vproductcategory.Pattern4DiagDefLbrRFMSID = Pattern4DiagDefLbrRFMSID;
			vproductcategory.Pattern1FBADiagInc = Pattern1FBADiagInc;
			vproductcategory.Pattern2FBADiagInc = Pattern2FBADiagInc;
			vproductcategory.Pattern3FBADiagInc = Pattern3FBADiagInc;
			vproductcategory.Pattern4FBADiagInc = Pattern4FBADiagInc;
			vproductcategory.UnderlaymentTakeoff = UnderlaymentTakeoff;
			// Audit values are taken as sent in the JSON and overwrite the stored ones. A client
			// that omits them sends empty strings and null times, per the constructor defaults.
			vproductcategory.InsertedBy = InsertedBy;
			vproductcategory.InsertedDateTime = InsertedDateTime;
			vproductcategory.LastChangedBy = LastChangedBy;
			vproductcategory.LastChangedDateTime = LastChangedDateTime;
			// The returned instance is not saved here; persisting it is left to the caller.
			return vproductcategory;
		}

		/// <summary>
		/// Returns the type name only, so log output does not reveal which category it was.
		/// </summary>
		public override string ToString() {
			return "VProductCategoryJsonModel";
		}

		/// <summary>
		/// Equality looks at ProductCategoryID alone. Two models with different settings but the
		/// same ID compare equal, and so do any two models still at ID 0, which matters for sets
		/// and dictionary keys.
		/// </summary>
		public override bool Equals(object obj) {
			return obj != null && obj is VProductCategoryJsonModel && ((VProductCategoryJsonModel)obj).ProductCategoryID == ProductCategoryID;
		}

		/// <summary>
		/// Hashes the same single field Equals compares, keeping the two consistent. Changing the
		/// ID after insertion into a hashed collection loses the entry.
		/// </summary>
		public override int GetHashCode() {
			return ProductCategoryID.GetHashCode();
		}

		/// <summary>
		/// Converts a list while keeping its order. A null list gives an empty list, never null. A
		/// null element becomes a defaulted model with ID 0, not a skipped entry.
		/// </summary>
		public static List<VProductCategoryJsonModel> ToJsonModel(List<VProductCategory> models) {
			List<VProductCategoryJsonModel> jsonmodels = new List<VProductCategoryJsonModel>();
			if (models != null) {
				foreach (VProductCategory vproductcategory in models) {
					jsonmodels.Add(new VProductCategoryJsonModel(vproductcategory));
				}
			}
			return jsonmodels;
		}

		#endregion Common Converters
	}
}
