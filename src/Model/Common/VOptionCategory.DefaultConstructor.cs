/*
 * Builds a VOptionCategory in a fixed starting state before any data is loaded into it. The single
 * parameterless constructor clears each member it covers in two steps: it writes a neutral value
 * to the private field, then passes that same value to the matching public member. Text gets an
 * empty string, numbers and IDs get 0, flags get false, and the three date members get null.
 * Families of near-identical members are cleared in numeric order: the Grp, OBIGP and PRTCPTN
 * runs, the ten TU slots and the ten pattern blocks. AddOnInit(true) runs once, after all of these
 * assignments.
 */
#region Using


#endregion Using

namespace Zenlavo.Model.Common
{
    public partial class VOptionCategory : AbstractModel
    {
        #region Constructors
        /// <summary>
        /// Takes no arguments, so there is no input to check and no case where it can return a
        /// partly filled object. The language calls the parameterless AbstractModel constructor
        /// before the first line of this body. Any value that base step gives these members is
        /// therefore replaced by the values below.
        /// </summary>
        public VOptionCategory()
        {
            // IDs start at 0 and not at any real key. Two freshly built objects both report
            // OptionCategoryID 0 and ProjectID 0, so the ID alone cannot tell them apart until a
            // caller assigns one.
            _optionCategoryID = 0;
            // Every member follows this field-then-public-member pattern. If the public member is
            // a property, its setter runs during construction with exactly the value the field
            // already holds. Each line reads only the field set on the line just before it, so
            // moving a pair changes nothing as long as its two lines stay together and in this
            // order.
            OptionCategoryID = _optionCategoryID;
            _projectID = 0;
            ProjectID = _projectID;
            // Text fields start as empty strings, never null. Code that reads a field straight
            // after construction gets a string object it can call methods on without first testing
            // for null.
            _zenlaVoProductCode = "";
            ZENLAVOProductCode = _zenlaVoProductCode;
            _categoryName = "";
            CategoryName = _categoryName;
            _categoryType = "";
            CategoryType = _categoryType;
            // Money and rate members start at 0, as do Participation, DesignFee and the SF and
            // diagonal increases below. A value derived from them on a fresh object stays 0. For
            // example, adding DesignFee to a price leaves the price unchanged.
            _participation = 0;
            Participation = _participation;
            _designFee = 0;
            DesignFee = _designFee;
            _sFIncrease = 0;
            SFIncrease = _sFIncrease;
            _diagSFIncrease = 0;
            DiagSFIncrease = _diagSFIncrease;
            _diagDefaultLabor = 0;
            DiagDefaultLabor = _diagDefaultLabor;
            // The two default-labour IDs, DiagDefZENLAVOLaborID here and ZENLAVODefLaborID below,
            // start at 0 together with their labour amounts. No labour entry begins linked to an
            // ID.
            _diagDefZENLAVOLaborID = 0;
            DiagDefZENLAVOLaborID = _diagDefZENLAVOLaborID;
            _diagOBIIncrease = 0;
            DiagOBIIncrease = _diagOBIIncrease;
            _oBIStdGP = 0;
            OBIStdGP = _oBIStdGP;
            _oBIUpgGP = 0;
            OBIUpgGP = _oBIUpgGP;
            // Flags start false. Tax is false and TaxPercent is 0 at the same time, so the flag
            // and its percentage never begin out of step.
            _tax = false;
            Tax = _tax;
            _taxPercent = 0;
            TaxPercent = _taxPercent;
            _defaultGP = 0;
            DefaultGP = _defaultGP;
            _defaultLabor = 0;
            DefaultLabor = _defaultLabor;
            _zenlaVoDefLaborID = 0;
            ZENLAVODefLaborID = _zenlaVoDefLaborID;
            _userInstalled = false;
            UserInstalled = _userInstalled;
            _grout = false;
            Grout = _grout;
            // Thirty-two text slots are cleared here: GrpStd, GrpA, then Grp1 to Grp30. The
            // suffixes A and 1 to 30 recur in the OBIGP and PRTCPTN runs further down. Adding or
            // removing a slot in one run leaves the three runs with different counts unless the
            // others are changed as well.
            _grpStd = "";
            GrpStd = _grpStd;
            _grpA = "";
            GrpA = _grpA;
            _grp1 = "";
            Grp1 = _grp1;
            _grp2 = "";
            Grp2 = _grp2;
            _grp3 = "";
            Grp3 = _grp3;
            _grp4 = "";
            Grp4 = _grp4;
            _grp5 = "";
            Grp5 = _grp5;
            _grp6 = "";
            Grp6 = _grp6;
            _grp7 = "";
            Grp7 = _grp7;
            _grp8 = "";
            Grp8 = _grp8;
            _grp9 = "";
            Grp9 = _grp9;
            _grp10 = "";
            Grp10 = _grp10;
            _grp11 = "";
            Grp11 = _grp11;
            _grp12 = "";
            Grp12 = _grp12;
            _grp13 = "";
            Grp13 = _grp13;
            _grp14 = "";
            Grp14 = _grp14;
            _grp15 = "";
            Grp15 = _grp15;
            _grp16 = "";
            Grp16 = _grp16;
            _grp17 = "";
            Grp17 = _grp17;
            _grp18 = "";
            Grp18 = _grp18;
            _grp19 = "";
            Grp19 = _grp19;
            _grp20 = "";
            Grp20 = _grp20;
            _grp21 = "";
            Grp21 = _grp21;
            _grp22 = "";
            Grp22 = _grp22;
            _grp23 = "";
            Grp23 = _grp23;
            _grp24 = "";
            Grp24 = _grp24;
            _grp25 = "";
            Grp25 = _grp25;
            _grp26 = "";
            Grp26 = _grp26;
            _grp27 = "";
            Grp27 = _grp27;
            _grp28 = "";
            Grp28 = _grp28;
            _grp29 = "";
            Grp29 = _grp29;
            _grp30 = "";
            Grp30 = _grp30;
            // Each grout text has a matching numeric ID, for ZENLAVOGrout and ZENLAVOGrout2 to
            // ZENLAVOGrout4. Both halves of a pair start empty or zero together, so a fresh
            // object never holds an ID without its text.
            _zenlaVoGrout = "";
            ZENLAVOGrout = _zenlaVoGrout;
            _zenlaVoGroutID = 0;
            ZENLAVOGroutID = _zenlaVoGroutID;
            // OBIGPA and OBIGP1 to OBIGP30 make 31 numeric members, all starting at 0. OBIStdGP,
            // set earlier, is a separate member and not part of this run.
            _oBIGPA = 0;
            OBIGPA = _oBIGPA;
            _oBIGP1 = 0;
            OBIGP1 = _oBIGP1;
            _oBIGP2 = 0;
            OBIGP2 = _oBIGP2;
            _oBIGP3 = 0;
            OBIGP3 = _oBIGP3;
            _oBIGP4 = 0;
            OBIGP4 = _oBIGP4;
            _oBIGP5 = 0;
            OBIGP5 = _oBIGP5;
            _oBIGP6 = 0;
            OBIGP6 = _oBIGP6;
            _oBIGP7 = 0;
            OBIGP7 = _oBIGP7;
            _oBIGP8 = 0;
            OBIGP8 = _oBIGP8;
            _oBIGP9 = 0;
            OBIGP9 = _oBIGP9;
            _oBIGP10 = 0;
            OBIGP10 = _oBIGP10;
            _oBIGP11 = 0;
            OBIGP11 = _oBIGP11;
            _oBIGP12 = 0;
            OBIGP12 = _oBIGP12;
            _oBIGP13 = 0;
            OBIGP13 = _oBIGP13;
            _oBIGP14 = 0;
            OBIGP14 = _oBIGP14;
            _oBIGP15 = 0;
            OBIGP15 = _oBIGP15;
            _oBIGP16 = 0;
            OBIGP16 = _oBIGP16;
            _oBIGP17 = 0;
            OBIGP17 = _oBIGP17;
            _oBIGP18 = 0;
            OBIGP18 = _oBIGP18;
            _oBIGP19 = 0;
            OBIGP19 = _oBIGP19;
            _oBIGP20 = 0;
            OBIGP20 = _oBIGP20;
            _oBIGP21 = 0;
            OBIGP21 = _oBIGP21;
            _oBIGP22 = 0;
            OBIGP22 = _oBIGP22;
            _oBIGP23 = 0;
            OBIGP23 = _oBIGP23;
            _oBIGP24 = 0;
            OBIGP24 = _oBIGP24;
            _oBIGP25 = 0;
            OBIGP25 = _oBIGP25;
            _oBIGP26 = 0;
            OBIGP26 = _oBIGP26;
            _oBIGP27 = 0;
            OBIGP27 = _oBIGP27;
            _oBIGP28 = 0;
            OBIGP28 = _oBIGP28;
            _oBIGP29 = 0;
            OBIGP29 = _oBIGP29;
            _oBIGP30 = 0;
            OBIGP30 = _oBIGP30;
            // PRTCPTNA and PRTCPTN1 to PRTCPTN30 make 31 more numeric members cleared to 0. They
            // use the same A-then-1-to-30 suffixes as the OBIGP run above.
            _pRTCPTNA = 0;
            PRTCPTNA = _pRTCPTNA;
            _pRTCPTN1 = 0;
            PRTCPTN1 = _pRTCPTN1;
            _pRTCPTN2 = 0;
            PRTCPTN2 = _pRTCPTN2;
            _pRTCPTN3 = 0;
            PRTCPTN3 = _pRTCPTN3;
            _pRTCPTN4 = 0;
            PRTCPTN4 = _pRTCPTN4;
            _pRTCPTN5 = 0;
            PRTCPTN5 = _pRTCPTN5;
            _pRTCPTN6 = 0;
            PRTCPTN6 = _pRTCPTN6;
            _pRTCPTN7 = 0;
            PRTCPTN7 = _pRTCPTN7;
            _pRTCPTN8 = 0;
            PRTCPTN8 = _pRTCPTN8;
            _pRTCPTN9 = 0;
            PRTCPTN9 = _pRTCPTN9;
            _pRTCPTN10 = 0;
            PRTCPTN10 = _pRTCPTN10;
            _pRTCPTN11 = 0;
            PRTCPTN11 = _pRTCPTN11;
            _pRTCPTN12 = 0;
            PRTCPTN12 = _pRTCPTN12;
            _pRTCPTN13 = 0;
            PRTCPTN13 = _pRTCPTN13;
            _pRTCPTN14 = 0;
            PRTCPTN14 = _pRTCPTN14;
            _pRTCPTN15 = 0;
            PRTCPTN15 = _pRTCPTN15;
            _pRTCPTN16 = 0;
            PRTCPTN16 = _pRTCPTN16;
            _pRTCPTN17 = 0;
            PRTCPTN17 = _pRTCPTN17;
            _pRTCPTN18 = 0;
            PRTCPTN18 = _pRTCPTN18;
            _pRTCPTN19 = 0;
            PRTCPTN19 = _pRTCPTN19;
            _pRTCPTN20 = 0;
            PRTCPTN20 = _pRTCPTN20;
            _pRTCPTN21 = 0;
            PRTCPTN21 = _pRTCPTN21;
            _pRTCPTN22 = 0;
            PRTCPTN22 = _pRTCPTN22;
            _pRTCPTN23 = 0;
            PRTCPTN23 = _pRTCPTN23;
            _pRTCPTN24 = 0;
            PRTCPTN24 = _pRTCPTN24;
            _pRTCPTN25 = 0;
            PRTCPTN25 = _pRTCPTN25;
            _pRTCPTN26 = 0;
            PRTCPTN26 = _pRTCPTN26;
            _pRTCPTN27 = 0;
            PRTCPTN27 = _pRTCPTN27;
            _pRTCPTN28 = 0;
            PRTCPTN28 = _pRTCPTN28;
            _pRTCPTN29 = 0;
            PRTCPTN29 = _pRTCPTN29;
            _pRTCPTN30 = 0;
            PRTCPTN30 = _pRTCPTN30;
            // The second to fourth grout text and ID pairs are cleared here, after the OBIGP and
            // PRTCPTN runs and apart from ZENLAVOGrout and ZENLAVOGroutID. No assignment reads a
            // member other than its own field, so this gap in the order has no effect on the
            // result.
            _zenlaVoGrout2 = "";
            ZENLAVOGrout2 = _zenlaVoGrout2;
            _zenlaVoGrout2ID = 0;
            ZENLAVOGrout2ID = _zenlaVoGrout2ID;
            _zenlaVoGrout3 = "";
            ZENLAVOGrout3 = _zenlaVoGrout3;
            _zenlaVoGrout3ID = 0;
            ZENLAVOGrout3ID = _zenlaVoGrout3ID;
            _zenlaVoGrout4 = "";
            ZENLAVOGrout4 = _zenlaVoGrout4;
            _zenlaVoGrout4ID = 0;
            ZENLAVOGrout4ID = _zenlaVoGrout4ID;
            // OECatNote begins empty like the other text fields.
            _oECatNote = "";
            OECatNote = _oECatNote;
            // EstInstallDate is the first member set to null instead of a zero value. Its field
            // type must therefore accept null, and a fresh object carries no install date rather
            // than a default date.
            _estInstallDate = null;
            EstInstallDate = _estInstallDate;
            // UnusedString is cleared to an empty string in the same way as the other text
            // members.
            _unusedString = "";
            UnusedString = _unusedString;
            // OEPrtcptn starts false. OEPrtcptnRFMSID (0) and OEPrtcptnProduct (empty) are cleared
            // with it, so all three begin in the same cleared state.
            _oEPrtcptn = false;
            OEPrtcptn = _oEPrtcptn;
            _oEPrtcptnRFMSID = 0;
            OEPrtcptnRFMSID = _oEPrtcptnRFMSID;
            _oEPrtcptnProduct = "";
            OEPrtcptnProduct = _oEPrtcptnProduct;
            // GroutPC is text, and it starts empty like the ZENLAVOGrout text fields.
            _groutPC = "";
            GroutPC = _groutPC;
            // Both method flags start false, and StandardDeductPercent starts at 0. A fresh object
            // has neither standard method switched on and no deduction percentage to apply.
            _standardPricingMethod = false;
            StandardPricingMethod = _standardPricingMethod;
            _standardDeductMethod = false;
            StandardDeductMethod = _standardDeductMethod;
            _standardDeductPercent = 0;
            StandardDeductPercent = _standardDeductPercent;
            _oELabor = false;
            OELabor = _oELabor;
            // ProdCatID is another ID starting at 0. IndependentCat starts false, and
            // WasteIncrease starts at 0, which leaves any quantity it is added to unchanged.
            _prodCatID = 0;
            ProdCatID = _prodCatID;
            _independentCat = false;
            IndependentCat = _independentCat;
            _wasteIncrease = 0;
            WasteIncrease = _wasteIncrease;
            // Ten TU slots each have a name and a unit type, matched by number; for example,
            // TU3Name goes with TU3UnitType. All ten names are cleared first and then all ten unit
            // types, so the two halves of a slot are not set next to each other.
            _tU1Name = "";
            TU1Name = _tU1Name;
            _tU2Name = "";
            TU2Name = _tU2Name;
            _tU3Name = "";
            TU3Name = _tU3Name;
            _tU4Name = "";
            TU4Name = _tU4Name;
            _tU5Name = "";
            TU5Name = _tU5Name;
            _tU6Name = "";
            TU6Name = _tU6Name;
            _tU7Name = "";
            TU7Name = _tU7Name;
            _tU8Name = "";
            TU8Name = _tU8Name;
            _tU9Name = "";
            TU9Name = _tU9Name;
            _tU10Name = "";
            TU10Name = _tU10Name;
            // Unit types for TU1 to TU10 start as empty strings, in the same numeric order as the
            // names above.
            _tU1UnitType = "";
            TU1UnitType = _tU1UnitType;
            _tU2UnitType = "";
            TU2UnitType = _tU2UnitType;
            _tU3UnitType = "";
            TU3UnitType = _tU3UnitType;
            _tU4UnitType = "";
            TU4UnitType = _tU4UnitType;
            _tU5UnitType = "";
            TU5UnitType = _tU5UnitType;
            _tU6UnitType = "";
            TU6UnitType = _tU6UnitType;
            _tU7UnitType = "";
            TU7UnitType = _tU7UnitType;
            _tU8UnitType = "";
            TU8UnitType = _tU8UnitType;
            _tU9UnitType = "";
            TU9UnitType = _tU9UnitType;
            _tU10UnitType = "";
            TU10UnitType = _tU10UnitType;
            // Each of the ten pattern blocks has ten members in the same order: name, increase,
            // default labour, its ZENLAVO ID, then the diagonal name, increase, default labour
            // and its ZENLAVO ID, and finally the OBI increase and OBI diagonal increase.
            // Patterns 2 to 10 repeat this layout exactly.
            _pattern1Name = "";
            // Ten blocks of ten members each give 100 pattern members, which means 200 assignment
            // lines in this stretch alone. Pattern1 begins here.
            Pattern1Name = _pattern1Name;
            _pattern1Inc = 0;
            Pattern1Inc = _pattern1Inc;
            _pattern1DefLbr = 0;
            Pattern1DefLbr = _pattern1DefLbr;
            // Pattern1DefLbrRFMSID starts at 0 alongside Pattern1DefLbr, so the default labour and
            // its ID both begin empty.
            _pattern1DefLbrRFMSID = 0;
            Pattern1DefLbrRFMSID = _pattern1DefLbrRFMSID;
            // The diagonal half of the block repeats the first half: a name, an increase, a
            // default labour amount and its ID, cleared in the same order.
            _pattern1DiagName = "";
            Pattern1DiagName = _pattern1DiagName;
            _pattern1DiagInc = 0;
            Pattern1DiagInc = _pattern1DiagInc;
            _pattern1DiagDefLbr = 0;
            Pattern1DiagDefLbr = _pattern1DiagDefLbr;
            _pattern1DiagDefLbrRFMSID = 0;
            Pattern1DiagDefLbrRFMSID = _pattern1DiagDefLbrRFMSID;
            // Both OBI increases close each pattern block at 0.
            _pattern1OBIInc = 0;
            Pattern1OBIInc = _pattern1OBIInc;
            _pattern1OBIDiagInc = 0;
            Pattern1OBIDiagInc = _pattern1OBIDiagInc;
            _pattern2Name = "";
            Pattern2Name = _pattern2Name;
            _pattern2Inc = 0;
            Pattern2Inc = _pattern2Inc;
            _pattern2DefLbr = 0;
            Pattern2DefLbr = _pattern2DefLbr;
            _pattern2DefLbrRFMSID = 0;
            Pattern2DefLbrRFMSID = _pattern2DefLbrRFMSID;
            _pattern2DiagName = "";
            Pattern2DiagName = _pattern2DiagName;
            _pattern2DiagInc = 0;
            Pattern2DiagInc = _pattern2DiagInc;
            _pattern2DiagDefLbr = 0;
            Pattern2DiagDefLbr = _pattern2DiagDefLbr;
            _pattern2DiagDefLbrRFMSID = 0;
            Pattern2DiagDefLbrRFMSID = _pattern2DiagDefLbrRFMSID;
            _pattern2OBIInc = 0;
            Pattern2OBIInc = _pattern2OBIInc;
            _pattern2OBIDiagInc = 0;
            Pattern2OBIDiagInc = _pattern2OBIDiagInc;
            _pattern3Name = "";
            Pattern3Name = _pattern3Name;
            _pattern3Inc = 0;
            Pattern3Inc = _pattern3Inc;
            _pattern3DefLbr = 0;
            Pattern3DefLbr = _pattern3DefLbr;
            _pattern3DefLbrRFMSID = 0;
            Pattern3DefLbrRFMSID = _pattern3DefLbrRFMSID;
            _pattern3DiagName = "";
            Pattern3DiagName = _pattern3DiagName;
            _pattern3DiagInc = 0;
            Pattern3DiagInc = _pattern3DiagInc;
            _pattern3DiagDefLbr = 0;
            Pattern3DiagDefLbr = _pattern3DiagDefLbr;
            _pattern3DiagDefLbrRFMSID = 0;
            Pattern3DiagDefLbrRFMSID = _pattern3DiagDefLbrRFMSID;
            _pattern3OBIInc = 0;
            Pattern3OBIInc = _pattern3OBIInc;
            _pattern3OBIDiagInc = 0;
            Pattern3OBIDiagInc = _pattern3OBIDiagInc;
            _pattern4Name = "";
            Pattern4Name = _pattern4Name;
            _pattern4Inc = 0;
            Pattern4Inc = _pattern4Inc;
            _pattern4DefLbr = 0;
            Pattern4DefLbr = _pattern4DefLbr;
            _pattern4DefLbrRFMSID = 0;
            Pattern4DefLbrRFMSID = _pattern4DefLbrRFMSID;
            _pattern4DiagName = "";
            Pattern4DiagName = _pattern4DiagName;
            _pattern4DiagInc = 0;
            Pattern4DiagInc = _pattern4DiagInc;
            _pattern4DiagDefLbr = 0;
            Pattern4DiagDefLbr = _pattern4DiagDefLbr;
            _pattern4DiagDefLbrRFMSID = 0;
            Pattern4DiagDefLbrRFMSID = _pattern4DiagDefLbrRFMSID;
            _pattern4OBIInc = 0;
            Pattern4OBIInc = _pattern4OBIInc;
            _pattern4OBIDiagInc = 0;
            Pattern4OBIDiagInc = _pattern4OBIDiagInc;
            _pattern5Name = "";
            Pattern5Name = _pattern5Name;
            _pattern5Inc = 0;
            Pattern5Inc = _pattern5Inc;
            _pattern5DefLbr = 0;
            Pattern5DefLbr = _pattern5DefLbr;
            _pattern5DefLbrRFMSID = 0;
            Pattern5DefLbrRFMSID = _pattern5DefLbrRFMSID;
            _pattern5DiagName = "";
            Pattern5DiagName = _pattern5DiagName;
            _pattern5DiagInc = 0;
            Pattern5DiagInc = _pattern5DiagInc;
            _pattern5DiagDefLbr = 0;
            Pattern5DiagDefLbr = _pattern5DiagDefLbr;
            _pattern5DiagDefLbrRFMSID = 0;
            Pattern5DiagDefLbrRFMSID = _pattern5DiagDefLbrRFMSID;
            _pattern5OBIInc = 0;
            Pattern5OBIInc = _pattern5OBIInc;
            _pattern5OBIDiagInc = 0;
            Pattern5OBIDiagInc = _pattern5OBIDiagInc;
            _pattern6Name = "";
            Pattern6Name = _pattern6Name;
            _pattern6Inc = 0;
            Pattern6Inc = _pattern6Inc;
            _pattern6DefLbr = 0;
            Pattern6DefLbr = _pattern6DefLbr;
            _pattern6DefLbrRFMSID = 0;
            Pattern6DefLbrRFMSID = _pattern6DefLbrRFMSID;
            _pattern6DiagName = "";
            Pattern6DiagName = _pattern6DiagName;
            _pattern6DiagInc = 0;
            Pattern6DiagInc = _pattern6DiagInc;
            _pattern6DiagDefLbr = 0;
            Pattern6DiagDefLbr = _pattern6DiagDefLbr;
            _pattern6DiagDefLbrRFMSID = 0;
            Pattern6DiagDefLbrRFMSID = _pattern6DiagDefLbrRFMSID;
            _pattern6OBIInc = 0;
            Pattern6OBIInc = _pattern6OBIInc;
            _pattern6OBIDiagInc = 0;
            Pattern6OBIDiagInc = _pattern6OBIDiagInc;
            _pattern7Name = "";
            Pattern7Name = _pattern7Name;
            _pattern7Inc = 0;
            Pattern7Inc = _pattern7Inc;
            _pattern7DefLbr = 0;
            Pattern7DefLbr = _pattern7DefLbr;
            _pattern7DefLbrRFMSID = 0;
            Pattern7DefLbrRFMSID = _pattern7DefLbrRFMSID;
            _pattern7DiagName = "";
            Pattern7DiagName = _pattern7DiagName;
            _pattern7DiagInc = 0;
            Pattern7DiagInc = _pattern7DiagInc;
            _pattern7DiagDefLbr = 0;
            Pattern7DiagDefLbr = _pattern7DiagDefLbr;
            _pattern7DiagDefLbrRFMSID = 0;
            Pattern7DiagDefLbrRFMSID = _pattern7DiagDefLbrRFMSID;
            _pattern7OBIInc = 0;
            Pattern7OBIInc = _pattern7OBIInc;
            _pattern7OBIDiagInc = 0;
            Pattern7OBIDiagInc = _pattern7OBIDiagInc;
            _pattern8Name = "";
            Pattern8Name = _pattern8Name;
            _pattern8Inc = 0;
            Pattern8Inc = _pattern8Inc;
            _pattern8DefLbr = 0;
            Pattern8DefLbr = _pattern8DefLbr;
            _pattern8DefLbrRFMSID = 0;
            Pattern8DefLbrRFMSID = _pattern8DefLbrRFMSID;
            _pattern8DiagName = "";
            Pattern8DiagName = _pattern8DiagName;
            _pattern8DiagInc = 0;
            Pattern8DiagInc = _pattern8DiagInc;
            _pattern8DiagDefLbr = 0;
            Pattern8DiagDefLbr = _pattern8DiagDefLbr;
            _pattern8DiagDefLbrRFMSID = 0;
            Pattern8DiagDefLbrRFMSID = _pattern8DiagDefLbrRFMSID;
            _pattern8OBIInc = 0;
            Pattern8OBIInc = _pattern8OBIInc;
            _pattern8OBIDiagInc = 0;
            Pattern8OBIDiagInc = _pattern8OBIDiagInc;
            _pattern9Name = "";
            Pattern9Name = _pattern9Name;
            _pattern9Inc = 0;
            Pattern9Inc = _pattern9Inc;
            _pattern9DefLbr = 0;
            Pattern9DefLbr = _pattern9DefLbr;
            _pattern9DefLbrRFMSID = 0;
            Pattern9DefLbrRFMSID = _pattern9DefLbrRFMSID;
            _pattern9DiagName = "";
            Pattern9DiagName = _pattern9DiagName;
            _pattern9DiagInc = 0;
            Pattern9DiagInc = _pattern9DiagInc;
            _pattern9DiagDefLbr = 0;
            Pattern9DiagDefLbr = _pattern9DiagDefLbr;
            _pattern9DiagDefLbrRFMSID = 0;
            Pattern9DiagDefLbrRFMSID = _pattern9DiagDefLbrRFMSID;
            _pattern9OBIInc = 0;
            Pattern9OBIInc = _pattern9OBIInc;
            _pattern9OBIDiagInc = 0;
            Pattern9OBIDiagInc = _pattern9OBIDiagInc;
            // Pattern10 is the last of the ten blocks. A new pattern block would need all ten
            // members cleared here to keep the layout used for blocks 1 to 9.
            _pattern10Name = "";
            Pattern10Name = _pattern10Name;
            _pattern10Inc = 0;
            Pattern10Inc = _pattern10Inc;
            _pattern10DefLbr = 0;
            Pattern10DefLbr = _pattern10DefLbr;
            _pattern10DefLbrRFMSID = 0;
            Pattern10DefLbrRFMSID = _pattern10DefLbrRFMSID;
            _pattern10DiagName = "";
            Pattern10DiagName = _pattern10DiagName;
            _pattern10DiagInc = 0;
            Pattern10DiagInc = _pattern10DiagInc;
            _pattern10DiagDefLbr = 0;
            Pattern10DiagDefLbr = _pattern10DiagDefLbr;
            _pattern10DiagDefLbrRFMSID = 0;
            Pattern10DiagDefLbrRFMSID = _pattern10DiagDefLbrRFMSID;
            _pattern10OBIInc = 0;
            Pattern10OBIInc = _pattern10OBIInc;
            _pattern10OBIDiagInc = 0;
            Pattern10OBIDiagInc = _pattern10OBIDiagInc;
            // The audit members pair a name with a time. The names start empty and both times
            // start null, so a freshly built object records neither who created or changed it nor
            // when.
            _insertedBy = "";
            InsertedBy = _insertedBy;
            _insertedDateTime = null;
            InsertedDateTime = _insertedDateTime;
            _lastChangedBy = "";
            LastChangedBy = _lastChangedBy;
            // LastChangedDateTime is the third and last member set to null, which means its field
            // type must also accept null.
            _lastChangedDateTime = null;
            LastChangedDateTime = _lastChangedDateTime;

            // Called as the final step, with the argument true. By the time it runs, every member
            // assigned above already holds its starting value.
            AddOnInit(true);
        }
        #endregion Constructors
    }
}
