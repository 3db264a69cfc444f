/*
 * Gives a new VProductCategory a known starting state before anything else touches it. The
 * constructor takes each backing field and its matching property in turn and sets them to the same
 * default: 0 for numbers and IDs, false for flags, an empty string for text, and null for the
 * dates. The only call besides these assignments is AddOnInit(true), made at the very end. A
 * caller therefore gets an object with no null strings and no leftover values, whether or not it
 * later fills the object from a data source.
 */
using System;
using System.Data.SqlClient;
using Zenlavo.Model;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common;


namespace Zenlavo.Model.Common
{
	public partial class VProductCategory : AbstractModel
	{
		///<summary>
		///Constructor
		///</summary>
		public VProductCategory() 
		{		
            // Each member is set in two steps: the private field first, then the property of the
            // same name. The property write goes through whatever setter that property has, and by
            // then the field already holds the same default. Keep the pair together when adding a
            // column, or the field and the property can start out different.
            _productCategoryID = 0;
            // Integer IDs start at 0, not at a sentinel such as -1. Code that checks whether a
            // category or project has been assigned must treat 0 as "none", because no other unset
            // marker exists on a new instance.
            ProductCategoryID = 0;
            _projectID = 0;
            ProjectID = 0;
            _zenlaVoProductCode = "";
            // Convert.ToString("") returns the same empty string, so the property gets "" just as
            // the field did. Text members are never null after construction, and callers can use
            // Length or string comparison on them without a null check.
            ZENLAVOProductCode = Convert.ToString("");
            _productCategoryName = "";
            ProductCategoryName = Convert.ToString("");
            _productCategoryType = "";
            ProductCategoryType = Convert.ToString("");
            _padTakeoffType = "";
            PadTakeoffType = Convert.ToString("");
            _participation = 0;
            Participation = Convert.ToDouble(0);
            _designFee = 0;
            DesignFee = Convert.ToDouble(0);
            _deduct = 0;
            Deduct = Convert.ToDouble(0);
            _tUDeduct = 0;
            TUDeduct = Convert.ToDouble(0);
            _sFIncrease = 0;
            SFIncrease = Convert.ToDouble(0);
            _diagSFIncrease = 0;
            DiagSFIncrease = Convert.ToDouble(0);
            _diagDefaultLabor = 0;
            DiagDefaultLabor = Convert.ToDouble(0);
            _diagZENLAVODefLaborID = 0;
            // This ID and the other RFMSID and DefLaborID integers are plain ints set to 0, not
            // doubles. They use a direct literal with no Convert call.
            DiagZENLAVODefLaborID = 0;
            _diagFBAIncrease = 0;
            DiagFBAIncrease = Convert.ToDouble(0);
            _fBAStdGP = 0;
            FBAStdGP = Convert.ToDouble(0);
            _fBAUpgGP = 0;
            FBAUpgGP = Convert.ToDouble(0);
            _tax = false;
            // Flags start as false. Any option that should be on by default has to be switched on
            // after construction, because the constructor never sets one to true.
            Tax = false;
            _taxPrcnt = 0;
            TaxPrcnt = Convert.ToDouble(0);
            _defaultGP = 0;
            DefaultGP = Convert.ToDouble(0);
            _defaultLabor = 0;
            DefaultLabor = Convert.ToDouble(0);
            _zenlaVoDefLaborID = 0;
            ZENLAVODefLaborID = 0;
            _userInstalled = false;
            // From here to the end of the underlayment block, every member is a boolean and each
            // one starts false. That includes the trim flags OtherTrim1 through OtherTrim10.
            UserInstalled = false;
            _tUNone = false;
            TUNone = false;
            _grout = false;
            Grout = false;
            _base = false;
            Base = false;
            _quarterRound = false;
            QuarterRound = false;
            _threshold = false;
            Threshold = false;
            _reducer = false;
            Reducer = false;
            _stairNosing = false;
            StairNosing = false;
            _tMolding = false;
            TMolding = false;
            _otherTrim1 = false;
            OtherTrim1 = false;
            _otherTrim2 = false;
            OtherTrim2 = false;
            _otherTrim3 = false;
            OtherTrim3 = false;
            _otherTrim4 = false;
            OtherTrim4 = false;
            _otherTrim5 = false;
            OtherTrim5 = false;
            _otherTrim6 = false;
            OtherTrim6 = false;
            _otherTrim7 = false;
            OtherTrim7 = false;
            _otherTrim8 = false;
            OtherTrim8 = false;
            _otherTrim9 = false;
            OtherTrim9 = false;
            _otherTrim10 = false;
            OtherTrim10 = false;
            _pad = false;
            // Pad is a flag and is separate from PadTakeoffType, which is text and was set to ""
            // earlier. A new category has the flag false and the type empty.
            Pad = false;
            _wHardiBacker = false;
            // The W-prefixed and C-prefixed underlayment flags form two parallel sets with the
            // same suffixes: HardiBacker, VinylMembrane, ParticleBoard, and OtherUnder1 to 5. Both
            // sets are cleared in full, so neither set holds a choice left from anywhere else.
            WHardiBacker = false;
            _wVinylMembrane = false;
            WVinylMembrane = false;
            _wParticleBoard = false;
            WParticleBoard = false;
            _wOtherUnder1 = false;
            WOtherUnder1 = false;
            _wOtherUnder2 = false;
            WOtherUnder2 = false;
            _wOtherUnder3 = false;
            WOtherUnder3 = false;
            _wOtherUnder4 = false;
            WOtherUnder4 = false;
            _wOtherUnder5 = false;
            WOtherUnder5 = false;
            _cHardiBacker = false;
            // This is the C-prefixed set, mirroring the W-prefixed flags just above. If a new
            // underlayment option is added to one set, it needs a matching pair of lines in the
            // other set.
            CHardiBacker = false;
            _cVinylMembrane = false;
            CVinylMembrane = false;
            _cParticleBoard = false;
            CParticleBoard = false;
            _cOtherUnder1 = false;
            COtherUnder1 = false;
            _cOtherUnder2 = false;
            COtherUnder2 = false;
            _cOtherUnder3 = false;
            COtherUnder3 = false;
            _cOtherUnder4 = false;
            COtherUnder4 = false;
            _cOtherUnder5 = false;
            COtherUnder5 = false;
            _manualDeduct = false;
            ManualDeduct = false;
            _estInstallDate = null;
            // EstInstallDate is assigned null, so its type accepts null. A new category has no
            // estimated install date until one is set, and readers must handle the null case.
            EstInstallDate = null;
            _grpStd = "";
            // The thirty-one text slots GrpStd, GrpA and Grp1 to Grp30 all start empty. Their
            // numbering lines up with FBAGPA, FBAGP1 to 30 and PRTCPTNA, PRTCPTN1 to 30 further
            // down, where the double values start at 0.0.
            GrpStd = Convert.ToString("");
            _grpA = "";
            GrpA = Convert.ToString("");
            _grp1 = "";
            Grp1 = Convert.ToString("");
            _grp2 = "";
            Grp2 = Convert.ToString("");
            _grp3 = "";
            Grp3 = Convert.ToString("");
            _grp4 = "";
            Grp4 = Convert.ToString("");
            _grp5 = "";
            Grp5 = Convert.ToString("");
            _grp6 = "";
            Grp6 = Convert.ToString("");
            _grp7 = "";
            Grp7 = Convert.ToString("");
            _grp8 = "";
            Grp8 = Convert.ToString("");
            _grp9 = "";
            Grp9 = Convert.ToString("");
            _grp10 = "";
            Grp10 = Convert.ToString("");
            _grp11 = "";
            Grp11 = Convert.ToString("");
            _grp12 = "";
            Grp12 = Convert.ToString("");
            _grp13 = "";
            Grp13 = Convert.ToString("");
            _grp14 = "";
            Grp14 = Convert.ToString("");
            _grp15 = "";
            Grp15 = Convert.ToString("");
            _grp16 = "";
            Grp16 = Convert.ToString("");
            _grp17 = "";
            Grp17 = Convert.ToString("");
            _grp18 = "";
            Grp18 = Convert.ToString("");
            _grp19 = "";
            Grp19 = Convert.ToString("");
            _grp20 = "";
            Grp20 = Convert.ToString("");
            _grp21 = "";
            Grp21 = Convert.ToString("");
            _grp22 = "";
            Grp22 = Convert.ToString("");
            _grp23 = "";
            Grp23 = Convert.ToString("");
            _grp24 = "";
            Grp24 = Convert.ToString("");
            _grp25 = "";
            Grp25 = Convert.ToString("");
            _grp26 = "";
            Grp26 = Convert.ToString("");
            _grp27 = "";
            Grp27 = Convert.ToString("");
            _grp28 = "";
            Grp28 = Convert.ToString("");
            _grp29 = "";
            Grp29 = Convert.ToString("");
            _grp30 = "";
            Grp30 = Convert.ToString("");
            // Grout choices come in four slots: ZENLAVOGrout plus 2 to 4. Each name is paired
            // with an ID, and both start empty or zero.
            _zenlaVoGrout = "";
            ZENLAVOGrout = Convert.ToString("");
            _zenlaVoGroutID = 0;
            ZENLAVOGroutID = 0;
            _fBAGPA = 0;
            // The FBAGP series runs A, then 1 to 30: thirty-one doubles, each set to 0.0 in both
            // field and property. If a slot is added to the Grp series, a matching line pair
            // belongs here and in the PRTCPTN series.
            FBAGPA = Convert.ToDouble(0);
            _fBAGP1 = 0;
            FBAGP1 = Convert.ToDouble(0);
            _fBAGP2 = 0;
            FBAGP2 = Convert.ToDouble(0);
            _fBAGP3 = 0;
            FBAGP3 = Convert.ToDouble(0);
            _fBAGP4 = 0;
            FBAGP4 = Convert.ToDouble(0);
            _fBAGP5 = 0;
            FBAGP5 = Convert.ToDouble(0);
            _fBAGP6 = 0;
            FBAGP6 = Convert.ToDouble(0);
            _fBAGP7 = 0;
            FBAGP7 = Convert.ToDouble(0);
            _fBAGP8 = 0;
            FBAGP8 = Convert.ToDouble(0);
            _fBAGP9 = 0;
            FBAGP9 = Convert.ToDouble(0);
            _fBAGP10 = 0;
            FBAGP10 = Convert.ToDouble(0);
            _fBAGP11 = 0;
            FBAGP11 = Convert.ToDouble(0);
            _fBAGP12 = 0;
            FBAGP12 = Convert.ToDouble(0);
            _fBAGP13 = 0;
            FBAGP13 = Convert.ToDouble(0);
            _fBAGP14 = 0;
            FBAGP14 = Convert.ToDouble(0);
            _fBAGP15 = 0;
            FBAGP15 = Convert.ToDouble(0);
            _fBAGP16 = 0;
            FBAGP16 = Convert.ToDouble(0);
            _fBAGP17 = 0;
            FBAGP17 = Convert.ToDouble(0);
            _fBAGP18 = 0;
            FBAGP18 = Convert.ToDouble(0);
            _fBAGP19 = 0;
            FBAGP19 = Convert.ToDouble(0);
            _fBAGP20 = 0;
            FBAGP20 = Convert.ToDouble(0);
            _fBAGP21 = 0;
            FBAGP21 = Convert.ToDouble(0);
            _fBAGP22 = 0;
            FBAGP22 = Convert.ToDouble(0);
            _fBAGP23 = 0;
            FBAGP23 = Convert.ToDouble(0);
            _fBAGP24 = 0;
            FBAGP24 = Convert.ToDouble(0);
            _fBAGP25 = 0;
            FBAGP25 = Convert.ToDouble(0);
            _fBAGP26 = 0;
            FBAGP26 = Convert.ToDouble(0);
            _fBAGP27 = 0;
            FBAGP27 = Convert.ToDouble(0);
            _fBAGP28 = 0;
            FBAGP28 = Convert.ToDouble(0);
            _fBAGP29 = 0;
            FBAGP29 = Convert.ToDouble(0);
            _fBAGP30 = 0;
            FBAGP30 = Convert.ToDouble(0);
            _pRTCPTNA = 0;
            // The PRTCPTN series uses the same A-then-1-to-30 indexing as the FBAGP series. Its
            // thirty-one doubles all start at 0.0.
            PRTCPTNA = Convert.ToDouble(0);
            _pRTCPTN1 = 0;
            PRTCPTN1 = Convert.ToDouble(0);
            _pRTCPTN2 = 0;
            PRTCPTN2 = Convert.ToDouble(0);
            _pRTCPTN3 = 0;
            PRTCPTN3 = Convert.ToDouble(0);
            _pRTCPTN4 = 0;
            PRTCPTN4 = Convert.ToDouble(0);
            _pRTCPTN5 = 0;
            PRTCPTN5 = Convert.ToDouble(0);
            _pRTCPTN6 = 0;
            PRTCPTN6 = Convert.ToDouble(0);
            _pRTCPTN7 = 0;
            PRTCPTN7 = Convert.ToDouble(0);
            _pRTCPTN8 = 0;
            PRTCPTN8 = Convert.ToDouble(0);
            _pRTCPTN9 = 0;
            PRTCPTN9 = Convert.ToDouble(0);
            _pRTCPTN10 = 0;
            PRTCPTN10 = Convert.ToDouble(0);
            _pRTCPTN11 = 0;
            PRTCPTN11 = Convert.ToDouble(0);
            _pRTCPTN12 = 0;
            PRTCPTN12 = Convert.ToDouble(0);
            _pRTCPTN13 = 0;
            PRTCPTN13 = Convert.ToDouble(0);
            _pRTCPTN14 = 0;
            PRTCPTN14 = Convert.ToDouble(0);
            _pRTCPTN15 = 0;
            PRTCPTN15 = Convert.ToDouble(0);
            _pRTCPTN16 = 0;
            PRTCPTN16 = Convert.ToDouble(0);
            _pRTCPTN17 = 0;
            PRTCPTN17 = Convert.ToDouble(0);
            _pRTCPTN18 = 0;
            PRTCPTN18 = Convert.ToDouble(0);
            _pRTCPTN19 = 0;
            PRTCPTN19 = Convert.ToDouble(0);
            _pRTCPTN20 = 0;
            PRTCPTN20 = Convert.ToDouble(0);
            _pRTCPTN21 = 0;
            PRTCPTN21 = Convert.ToDouble(0);
            _pRTCPTN22 = 0;
            PRTCPTN22 = Convert.ToDouble(0);
            _pRTCPTN23 = 0;
            PRTCPTN23 = Convert.ToDouble(0);
            _pRTCPTN24 = 0;
            PRTCPTN24 = Convert.ToDouble(0);
            _pRTCPTN25 = 0;
            PRTCPTN25 = Convert.ToDouble(0);
            _pRTCPTN26 = 0;
            PRTCPTN26 = Convert.ToDouble(0);
            _pRTCPTN27 = 0;
            PRTCPTN27 = Convert.ToDouble(0);
            _pRTCPTN28 = 0;
            PRTCPTN28 = Convert.ToDouble(0);
            _pRTCPTN29 = 0;
            PRTCPTN29 = Convert.ToDouble(0);
            _pRTCPTN30 = 0;
            PRTCPTN30 = Convert.ToDouble(0);
            _zenlaVoGrout2 = "";
            // Grout slots 2 to 4 follow the pattern set by ZENLAVOGrout earlier. Each pairs an
            // empty name with a 0 ID, so any slot with an empty name and a 0 ID is simply
            // unfilled.
            ZENLAVOGrout2 = Convert.ToString("");
            _zenlaVoGrout2ID = 0;
            ZENLAVOGrout2ID = 0;
            _zenlaVoGrout3 = "";
            ZENLAVOGrout3 = Convert.ToString("");
            _zenlaVoGrout3ID = 0;
            ZENLAVOGrout3ID = 0;
            _zenlaVoGrout4 = "";
            ZENLAVOGrout4 = Convert.ToString("");
            _zenlaVoGrout4ID = 0;
            ZENLAVOGrout4ID = 0;
            _pattern1Name = "";
            // Patterns 1 to 3 are reset one attribute at a time across all three: names, then Inc,
            // DefLbr, DefLbrRFMSID and FBAInc. Pattern 4 gets the same set later, on its own, and
            // the Diag variants for all four patterns follow after that.
            Pattern1Name = Convert.ToString("");
            _pattern2Name = "";
            Pattern2Name = Convert.ToString("");
            _pattern3Name = "";
            Pattern3Name = Convert.ToString("");
            _pattern1Inc = 0;
            Pattern1Inc = Convert.ToDouble(0);
            _pattern2Inc = 0;
            Pattern2Inc = Convert.ToDouble(0);
            _pattern3Inc = 0;
            Pattern3Inc = Convert.ToDouble(0);
            _pattern1DefLbr = 0;
            Pattern1DefLbr = Convert.ToDouble(0);
            _pattern2DefLbr = 0;
            Pattern2DefLbr = Convert.ToDouble(0);
            _pattern3DefLbr = 0;
            Pattern3DefLbr = Convert.ToDouble(0);
            _pattern1DefLbrRFMSID = 0;
            Pattern1DefLbrRFMSID = 0;
            _pattern2DefLbrRFMSID = 0;
            Pattern2DefLbrRFMSID = 0;
            _pattern3DefLbrRFMSID = 0;
            Pattern3DefLbrRFMSID = 0;
            _pattern1FBAInc = 0;
            Pattern1FBAInc = Convert.ToDouble(0);
            _pattern2FBAInc = 0;
            Pattern2FBAInc = Convert.ToDouble(0);
            _pattern3FBAInc = 0;
            Pattern3FBAInc = Convert.ToDouble(0);
            _addtlDeductMethod = false;
            // These method flags start false, so a new category begins with each of these method
            // options off.
            AddtlDeductMethod = false;
            _orderQtyMethod = false;
            OrderQtyMethod = false;
            _oECatNote = "";
            OECatNote = Convert.ToString("");
            _unusedString = "";
            // UnusedString is treated like every other text member here: both field and property
            // are set to "".
            UnusedString = Convert.ToString("");
            _standardPriceMethod = false;
            StandardPriceMethod = false;
            _oEPrtcptn = false;
            OEPrtcptn = false;
            _oEPrtcptnRFMSID = 0;
            // The OEPrtcptn flag, its RFMSID and its product text are set as a group: false, 0 and
            // "". That leaves a new category with no participation product selected.
            OEPrtcptnRFMSID = 0;
            _oEPrtcptnProduct = "";
            OEPrtcptnProduct = Convert.ToString("");
            _groutPC = "";
            GroutPC = Convert.ToString("");
            _padOrderQtyPrcnt = 0;
            // These three percentage doubles start at 0.0. Any calculation that applies them as a
            // factor of the quantity will add nothing until real values are set.
            PadOrderQtyPrcnt = Convert.ToDouble(0);
            _wAreaOrderQtyPrcnt = 0;
            WAreaOrderQtyPrcnt = Convert.ToDouble(0);
            _standardDeductPrcnt = 0;
            StandardDeductPrcnt = Convert.ToDouble(0);
            _oELabor = false;
            OELabor = false;
            _pattern4Name = "";
            // Pattern 4's Name, Inc, DefLbr, DefLbrRFMSID and FBAInc are reset here, apart from
            // patterns 1 to 3. It gets the same defaults: an empty name, 0.0 for the doubles and 0
            // for the ID.
            Pattern4Name = Convert.ToString("");
            _pattern4Inc = 0;
            Pattern4Inc = Convert.ToDouble(0);
            _pattern4DefLbr = 0;
            Pattern4DefLbr = Convert.ToDouble(0);
            _pattern4DefLbrRFMSID = 0;
            Pattern4DefLbrRFMSID = 0;
            _pattern4FBAInc = 0;
            Pattern4FBAInc = Convert.ToDouble(0);
            _pattern1DiagInc = 0;
            // The Diag variants for all four patterns come next in four groups: DiagInc,
            // DiagDefLbr, DiagDefLbrRFMSID and FBADiagInc. Each group covers patterns 1 to 4 and
            // uses the same zero defaults.
            Pattern1DiagInc = Convert.ToDouble(0);
            _pattern2DiagInc = 0;
            Pattern2DiagInc = Convert.ToDouble(0);
            _pattern3DiagInc = 0;
            Pattern3DiagInc = Convert.ToDouble(0);
            _pattern4DiagInc = 0;
            Pattern4DiagInc = Convert.ToDouble(0);
            _pattern1DiagDefLbr = 0;
            Pattern1DiagDefLbr = Convert.ToDouble(0);
            _pattern2DiagDefLbr = 0;
            Pattern2DiagDefLbr = Convert.ToDouble(0);
            _pattern3DiagDefLbr = 0;
            Pattern3DiagDefLbr = Convert.ToDouble(0);
            _pattern4DiagDefLbr = 0;
            Pattern4DiagDefLbr = Convert.ToDouble(0);
            _pattern1DiagDefLbrRFMSID = 0;
            Pattern1DiagDefLbrRFMSID = 0;
            _pattern2DiagDefLbrRFMSID = 0;
            Pattern2DiagDefLbrRFMSID = 0;
            _pattern3DiagDefLbrRFMSID = 0;
            Pattern3DiagDefLbrRFMSID = 0;
            _pattern4DiagDefLbrRFMSID = 0;
            Pattern4DiagDefLbrRFMSID = 0;
            _pattern1FBADiagInc = 0;
            Pattern1FBADiagInc = Convert.ToDouble(0);
            _pattern2FBADiagInc = 0;
            Pattern2FBADiagInc = Convert.ToDouble(0);
            _pattern3FBADiagInc = 0;
            Pattern3FBADiagInc = Convert.ToDouble(0);
            _pattern4FBADiagInc = 0;
            Pattern4FBADiagInc = Convert.ToDouble(0);
            _underlaymentTakeoff = false;
            UnderlaymentTakeoff = false;
            _insertedBy = "";
            // The audit members start blank: inserted and last-changed names are "", and both
            // timestamps are null. A new instance carries no record of who created or edited it.
            InsertedBy = Convert.ToString("");
            _insertedDateTime = null;
            InsertedDateTime = null;
            _lastChangedBy = "";
            LastChangedBy = Convert.ToString("");
            _lastChangedDateTime = null;
            LastChangedDateTime = null;
            // AddOnInit(true) runs only after every member above has its default. Whatever it does
            // sees a fully reset object, and any values it assigns override those defaults. Adding
            // assignments after this call would overwrite its work.
            AddOnInit(true);
		}

	}
}
