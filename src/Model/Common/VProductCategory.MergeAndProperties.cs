/*
 * A data object for one product category row holds about two hundred flat settings and can copy
 * them all from another instance. Merge assigns every writable property from the source to the
 * same-named property on this object and then calls AddOnInit(false). The four overrides decide
 * identity and persistence state from ProductCategoryID alone: zero means the object has not been
 * saved and will be inserted. Merge never copies ProductCategoryID, so merging changes an object's
 * values but never its identity or its insert-versus-update status.
 */
using System;
using System.Data.SqlClient;

using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
	public partial class VProductCategory: AbstractModel
    {
		/// <summary>
		/// Overwrites this object's values with those of the argument, member by member, and copies
		/// nothing back to the argument. ProductCategoryID is deliberately absent from the list, so
		/// a merged object keeps its own key. For example, merging a loaded row with ID 42 into a
		/// new object with ID 0 copies every value, but the target still reports ExistsInDatabase
		/// as false. Any property added to the class must also be added here, or merges will
		/// silently leave it at its old value.
		/// </summary>
		public void Merge(VProductCategory vproductcategory)
		{
			// A null argument skips the whole copy block and leaves every property unchanged, but
			// execution still falls through to the AddOnInit call below.
			if(vproductcategory != null)
			{
				// Value-type members (int, double, bool) are copied by value, so later changes to
				// the source do not affect this object. String members share the same instance,
				// which is harmless because .NET strings are immutable.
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
				// The diagonal labour figure and its ID are copied as an independent pair; nothing
				// here checks that DiagZENLAVODefLaborID matches DiagDefaultLabor.
				DiagZENLAVODefLaborID = vproductcategory.DiagZENLAVODefLaborID;
				DiagFBAIncrease = vproductcategory.DiagFBAIncrease;
				FBAStdGP = vproductcategory.FBAStdGP;
				FBAUpgGP = vproductcategory.FBAUpgGP;
				// Tax and TaxPrcnt are copied separately, so a false Tax with a non-zero TaxPrcnt
				// is carried over exactly as it stands.
				Tax = vproductcategory.Tax;
				TaxPrcnt = vproductcategory.TaxPrcnt;
				DefaultGP = vproductcategory.DefaultGP;
				DefaultLabor = vproductcategory.DefaultLabor;
				ZENLAVODefLaborID = vproductcategory.ZENLAVODefLaborID;
				UserInstalled = vproductcategory.UserInstalled;
				TUNone = vproductcategory.TUNone;
				// This run of flags, from Grout through OtherTrim10 and Pad, is copied one-to-one.
				// Each OtherTrimN goes only to the OtherTrimN with the same number, so the
				// numbering has to stay aligned between the two objects.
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
				// The W-prefixed and C-prefixed underlayment flags form two parallel sets with the
				// same shape. Each is copied to its own counterpart, and the two sets never mix.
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
				// EstInstallDate is copied by plain assignment. Whether the two objects then share
				// one Date value or hold separate copies depends on how the
				// Zenlavo.Model.Types.Date type is declared.
				EstInstallDate = vproductcategory.EstInstallDate;
				// The Grp, FBAGP and PRTCPTN series each have a standard or A entry followed by
				// entries 1 to 30. Each entry is copied to the entry with the same suffix, so
				// index N in one series lines up with index N in the others only by naming.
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
				// The four grout slots are copied in name-and-ID pairs: ZENLAVOGrout with
				// ZENLAVOGroutID, then ZENLAVOGrout2 to ZENLAVOGrout4 with their own IDs.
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
				// Patterns 1 to 3 are copied grouped by field (all names, then all increments, and
				// so on). Pattern 4 and the diagonal pattern fields are copied further down, so
				// each pattern's values are spread across several parts of the method.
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
				// UnusedString is still copied like every other member, so its value carries
				// across in a merge.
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
				// The audit members have internal setters but are still assigned here. Merging
				// therefore also replaces who inserted and last changed the row, and when, with
				// the source's values.
				InsertedBy = vproductcategory.InsertedBy;
				InsertedDateTime = vproductcategory.InsertedDateTime;
				LastChangedBy = vproductcategory.LastChangedBy;
				LastChangedDateTime = vproductcategory.LastChangedDateTime;
			}

            // Runs whether or not the argument was null, and always with false. Callers get this
            // call even when no values were copied.
            AddOnInit(false);
		}

		/// <summary>
		/// Primary key of the row. It can be set only from inside this assembly, stays 0 on a fresh
		/// object, and drives ExistsInDatabase, IsInsert and DefaultFriendlyIdentity below.
		/// </summary>
		public int ProductCategoryID { get; internal set; }

		/// <summary>
		/// Plain settable key to a project. Merge copies it, so merging can move this object to
		/// another project while keeping its own ProductCategoryID.
		/// </summary>
		public int ProjectID { get; set; }

		public string ZENLAVOProductCode { get; set; }

		public string ProductCategoryName { get; set; }

		public string ProductCategoryType { get; set; }

		public string PadTakeoffType { get; set; }

		/// <summary>
		/// The double settings default to 0.0 on a new object. Merge copies them exactly, with no
		/// rounding or range checks, so negative or NaN values pass through unchanged.
		/// </summary>
		public double Participation { get; set; }

		public double DesignFee { get; set; }

		public double Deduct { get; set; }

		public double TUDeduct { get; set; }

		public double SFIncrease { get; set; }

		public double DiagSFIncrease { get; set; }

		public double DiagDefaultLabor { get; set; }

		/// <summary>
		/// ID fields like this one default to 0 and are stored independently of the matching labour
		/// amount on the line above.
		/// </summary>
		public int DiagZENLAVODefLaborID { get; set; }

		public double DiagFBAIncrease { get; set; }

		public double FBAStdGP { get; set; }

		public double FBAUpgGP { get; set; }

		/// <summary>
		/// Unlike TaxPrcnt below, Tax is a flag. The two are kept as separate members and set
		/// independently.
		/// </summary>
		public bool Tax { get; set; }

		public double TaxPrcnt { get; set; }

		public double DefaultGP { get; set; }

		public double DefaultLabor { get; set; }

		public int ZENLAVODefLaborID { get; set; }

		public bool UserInstalled { get; set; }

		public bool TUNone { get; set; }

		/// <summary>
		/// Each trim and underlayment flag defaults to false on a new object, so a merge from a
		/// freshly built source clears every flag on the target.
		/// </summary>
		public bool Grout { get; set; }
		
		public bool Base { get; set; }
		
		public bool QuarterRound { get; set; }
		
		public bool Threshold { get; set; }
		
		public bool Reducer { get; set; }
		
		public bool StairNosing { get; set; }
		
		public bool TMolding { get; set; }

		public bool OtherTrim1 { get; set; }

		public bool OtherTrim2 { get; set; }
		
		public bool OtherTrim3 { get; set; }
		
		public bool OtherTrim4 { get; set; }
		
		public bool OtherTrim5 { get; set; }
		
		public bool OtherTrim6 { get; set; }
		
		public bool OtherTrim7 { get; set; }
		
		public bool OtherTrim8 { get; set; }
		
		public bool OtherTrim9 { get; set; }

		public bool OtherTrim10 { get; set; }

		public bool Pad { get; set; }
		
		public bool WHardiBacker { get; set; }
		
		public bool WVinylMembrane { get; set; }
		
		public bool WParticleBoard { get; set; }
		
		public bool WOtherUnder1 { get; set; }
		
		public bool WOtherUnder2 { get; set; }
		
		public bool WOtherUnder3 { get; set; }
		
		public bool WOtherUnder4 { get; set; }
		
		public bool WOtherUnder5 { get; set; }
		
		public bool CHardiBacker { get; set; }
		
		public bool CVinylMembrane { get; set; }
		
		public bool CParticleBoard { get; set; }
		
		public bool COtherUnder1 { get; set; }
		
		public bool COtherUnder2 { get; set; }
		
		public bool COtherUnder3 { get; set; }
		
		public bool COtherUnder4 { get; set; }

		public bool COtherUnder5 { get; set; }

		/// <summary>
		/// A bool stored with the other settings and copied as-is by Merge.
		/// </summary>
		public bool ManualDeduct { get; set; }

		/// <summary>
		/// Uses the project's own Date type rather than DateTime; its default value depends on that
		/// type's declaration.
		/// </summary>
		public Zenlavo.Model.Types.Date EstInstallDate { get; set; }

		/// <summary>
		/// The Grp strings default to null, and Merge copies null as well, so a merge can blank out
		/// group values on the target.
		/// </summary>
		public string GrpStd { get; set; }
		
		public string GrpA { get; set; }
		
		public string Grp1 { get; set; }
		
		public string Grp2 { get; set; }
		
		public string Grp3 { get; set; }
		
		public string Grp4 { get; set; }
		
		public string Grp5 { get; set; }
		
		public string Grp6 { get; set; }
		
		public string Grp7 { get; set; }
		
		public string Grp8 { get; set; }
		
		public string Grp9 { get; set; }
		
		public string Grp10 { get; set; }
		
		public string Grp11 { get; set; }
		
		public string Grp12 { get; set; }
		
		public string Grp13 { get; set; }
		
		public string Grp14 { get; set; }
		
		public string Grp15 { get; set; }
		
		public string Grp16 { get; set; }
		
		public string Grp17 { get; set; }
		
		public string Grp18 { get; set; }
		
		public string Grp19 { get; set; }

		public string Grp20 { get; set; }

		public string Grp21 { get; set; }
		
		public string Grp22 { get; set; }
		
		public string Grp23 { get; set; }
		
		public string Grp24 { get; set; }
		
		public string Grp25 { get; set; }
		
		public string Grp26 { get; set; }
		
		public string Grp27 { get; set; }
		
		public string Grp28 { get; set; }
		
		public string Grp29 { get; set; }
		
		public string Grp30 { get; set; }

		/// <summary>
		/// Grout name paired with ZENLAVOGroutID on the next member; the same name/ID pattern
		/// repeats for grouts 2 to 4.
		/// </summary>
		public string ZENLAVOGrout { get; set; }

		public int ZENLAVOGroutID { get; set; }

		public double FBAGPA { get; set; }

		public double FBAGP1 { get; set; }
		
		public double FBAGP2 { get; set; }
		
		public double FBAGP3 { get; set; }
		
		public double FBAGP4 { get; set; }
		
		public double FBAGP5 { get; set; }
		
		public double FBAGP6 { get; set; }
		
		public double FBAGP7 { get; set; }
		
		public double FBAGP8 { get; set; }
		
		public double FBAGP9 { get; set; }
		
		public double FBAGP10 { get; set; }
		
		public double FBAGP11 { get; set; }
		
		public double FBAGP12 { get; set; }
		
		public double FBAGP13 { get; set; }
		
		public double FBAGP14 { get; set; }
		
		public double FBAGP15 { get; set; }
		
		public double FBAGP16 { get; set; }
		
		public double FBAGP17 { get; set; }
		
		public double FBAGP18 { get; set; }
		
		public double FBAGP19 { get; set; }
		
		public double FBAGP20 { get; set; }
		
		public double FBAGP21 { get; set; }
		
		public double FBAGP22 { get; set; }
		
		public double FBAGP23 { get; set; }
		
		public double FBAGP24 { get; set; }
		
		public double FBAGP25 { get; set; }
		
		public double FBAGP26 { get; set; }
		
		public double FBAGP27 { get; set; }
		
		public double FBAGP28 { get; set; }
		
		public double FBAGP29 { get; set; }

		public double FBAGP30 { get; set; }

		/// <summary>
		/// First entry of the PRTCPTN series, which runs alongside FBAGPA and GrpA with the same
		/// A/1..30 suffixes.
		/// </summary>
		public double PRTCPTNA { get; set; }

		public double PRTCPTN1 { get; set; }
		
		public double PRTCPTN2 { get; set; }
		
		public double PRTCPTN3 { get; set; }
		
		public double PRTCPTN4 { get; set; }
		
		public double PRTCPTN5 { get; set; }
		
		public double PRTCPTN6 { get; set; }
		
		public double PRTCPTN7 { get; set; }
		
		public double PRTCPTN8 { get; set; }
		
		public double PRTCPTN9 { get; set; }
		
		public double PRTCPTN10 { get; set; }
		
		public double PRTCPTN11 { get; set; }
		
		public double PRTCPTN12 { get; set; }
		
		public double PRTCPTN13 { get; set; }
		
		public double PRTCPTN14 { get; set; }
		
		public double PRTCPTN15 { get; set; }
		
		public double PRTCPTN16 { get; set; }
		
		public double PRTCPTN17 { get; set; }
		
		public double PRTCPTN18 { get; set; }
		
		public double PRTCPTN19 { get; set; }
		
		public double PRTCPTN20 { get; set; }
		
		public double PRTCPTN21 { get; set; }
		
		public double PRTCPTN22 { get; set; }
		
		public double PRTCPTN23 { get; set; }
		
		public double PRTCPTN24 { get; set; }
		
		public double PRTCPTN25 { get; set; }
		
		public double PRTCPTN26 { get; set; }
		
		public double PRTCPTN27 { get; set; }
		
		public double PRTCPTN28 { get; set; }
		
		public double PRTCPTN29 { get; set; }

		public double PRTCPTN30 { get; set; }

		public string ZENLAVOGrout2 { get; set; }

		public int ZENLAVOGrout2ID { get; set; }

		public string ZENLAVOGrout3 { get; set; }

		public int ZENLAVOGrout3ID { get; set; }

		public string ZENLAVOGrout4 { get; set; }

		public int ZENLAVOGrout4ID { get; set; }

		public string Pattern1Name { get; set; }

		public string Pattern2Name { get; set; }

		public string Pattern3Name { get; set; }

		public double Pattern1Inc { get; set; }

		public double Pattern2Inc { get; set; }

		public double Pattern3Inc { get; set; }

		public double Pattern1DefLbr { get; set; }

		public double Pattern2DefLbr { get; set; }

		public double Pattern3DefLbr { get; set; }

		/// <summary>
		/// Pattern labour IDs are ints that default to 0, stored next to the double labour amounts
		/// for the same pattern number.
		/// </summary>
		public int Pattern1DefLbrRFMSID { get; set; }
		
		public int Pattern2DefLbrRFMSID { get; set; }
		
		public int Pattern3DefLbrRFMSID { get; set; }

		public double Pattern1FBAInc { get; set; }

		public double Pattern2FBAInc { get; set; }

		public double Pattern3FBAInc { get; set; }

		public bool AddtlDeductMethod { get; set; }

		public bool OrderQtyMethod { get; set; }

		/// <summary>
		/// Free-text note, copied as a string reference by Merge and null until set.
		/// </summary>
		public string OECatNote { get; set; }

		public string UnusedString { get; set; }

		public bool StandardPriceMethod { get; set; }

		public bool OEPrtcptn { get; set; }

		public int OEPrtcptnRFMSID { get; set; }

		public string OEPrtcptnProduct { get; set; }

		public string GroutPC { get; set; }

		public double PadOrderQtyPrcnt { get; set; }

		public double WAreaOrderQtyPrcnt { get; set; }

		public double StandardDeductPrcnt { get; set; }

		public bool OELabor { get; set; }

		/// <summary>
		/// Pattern 4 fields are declared apart from patterns 1 to 3, but they follow the same
		/// shape: name, increment, default labour, labour ID and FBA increment.
		/// </summary>
		public string Pattern4Name { get; set; }

		public double Pattern4Inc { get; set; }

		public double Pattern4DefLbr { get; set; }

		public int Pattern4DefLbrRFMSID { get; set; }

		public double Pattern4FBAInc { get; set; }

		/// <summary>
		/// Diagonal variants exist for all four patterns. Each one is copied to the pattern with
		/// the same number.
		/// </summary>
		public double Pattern1DiagInc { get; set; }

		public double Pattern2DiagInc { get; set; }

		public double Pattern3DiagInc { get; set; }

		public double Pattern4DiagInc { get; set; }

		public double Pattern1DiagDefLbr { get; set; }
		
		public double Pattern2DiagDefLbr { get; set; }
		
		public double Pattern3DiagDefLbr { get; set; }
		
		public double Pattern4DiagDefLbr { get; set; }
		
		public int Pattern1DiagDefLbrRFMSID { get; set; }
		
		public int Pattern2DiagDefLbrRFMSID { get; set; }
		
		public int Pattern3DiagDefLbrRFMSID { get; set; }
		
		public int Pattern4DiagDefLbrRFMSID { get; set; }
		
		public double Pattern1FBADiagInc { get; set; }
		
		public double Pattern2FBADiagInc { get; set; }
		
		public double Pattern3FBADiagInc { get; set; }
		
		public double Pattern4FBADiagInc { get; set; }

		public bool UnderlaymentTakeoff { get; set; }

		/// <summary>
		/// Audit fields with internal setters: outside code can read them but not set them. Merge,
		/// being inside the class, overwrites them.
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// Nullable, so a row with no recorded timestamp holds null rather than DateTime.MinValue.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Treats any non-zero key as a saved row. A new object (ID 0) reports false, while a key
        /// of 42, or even a negative key such as -1, reports true.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get {
                // This depends entirely on ProductCategoryID. Since Merge leaves that key alone,
                // merging never changes this result.
                return this.ProductCategoryID != 0;
            }
        }
        
        /// <summary>
        /// Always the exact opposite of ExistsInDatabase, so ID 0 means insert and any other ID
        /// means not an insert.
        /// </summary>
        public override bool IsInsert { 
            get {
                return !(this.ExistsInDatabase);
            }
        }
		
		/// <summary>
		/// Identity text is just the key in decimal form. An unsaved object yields "0", and one
		/// with ID 42 yields "42", so unsaved objects all share the same identity text.
		/// </summary>
		public override string DefaultFriendlyIdentity { 
        	get {
                return this.ProductCategoryID.ToString();
            }
        }
		
		/// <summary>
		/// Returns the class's TABLE member, so every instance reports the same name no matter what
		/// its property values are.
		/// </summary>
		public override string DefaultFriendlyName 
        { 
        	get {
            	return TABLE;
            }
        }
	}
}
