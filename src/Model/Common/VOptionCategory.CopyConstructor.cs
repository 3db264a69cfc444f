/*
 * Builds a VOptionCategory as a copy of another one, value by value, and leaves out the primary
 * key unless the caller asks to keep it. The parameterless constructor runs first. Then, for a
 * non-null source, each value is written into its backing field and passed through its property
 * setter in one chained assignment. AddOnInit(false) is called once every value is in place. A
 * null source gives an object exactly as the parameterless constructor left it, and any property
 * added to the class needs its own line here, or copies keep the default instead of the source's
 * value.
 */
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common {
   public partial class VOptionCategory :
      AbstractModel {
      /// <summary>
      /// With the default clearPrimaryKey of true, the copy gets every value except
      /// OptionCategoryID, which stays at whatever this() set. For example, new
      /// VOptionCategory(src) yields a copy whose key is independent of src, while new
      /// VOptionCategory(src, false) gives both objects the same OptionCategoryID. Because this()
      /// is chained, its defaults are the starting point for anything the body does not overwrite.
      /// </summary>
      public VOptionCategory(VOptionCategory voptioncategory, bool clearPrimaryKey = true) :
      this() {
         // A null source is not treated as an error: the whole body is skipped, including the
         // AddOnInit call, and the result is the plain object built by this().
         if (voptioncategory != null) {
            // The key is the only value made conditional; everything below is copied whichever way
            // clearPrimaryKey is set.
            if (!clearPrimaryKey) {
               // Assignment in C# is right-associative, so the backing field is written first and
               // the property setter then receives the same value; by the time the setter runs,
               // the field already holds it. Every line below follows this same pattern.
               OptionCategoryID = _optionCategoryID = voptioncategory.OptionCategoryID;
            }
            // Values are set strictly in the order listed, so while any setter runs, the values
            // listed after it still hold what this() gave them; bear this in mind before
            // reordering lines.
            ProjectID = _projectID = voptioncategory.ProjectID;
            // Backing field names do not always mirror the property names letter for letter, as
            // with _zenlaVoProductCode here; when adding a line, check the field name against its
            // declaration rather than deriving it from the property name.
            ZENLAVOProductCode = _zenlaVoProductCode = voptioncategory.ZENLAVOProductCode;
            CategoryName = _categoryName = voptioncategory.CategoryName;
            CategoryType = _categoryType = voptioncategory.CategoryType;
            Participation = _participation = voptioncategory.Participation;
            DesignFee = _designFee = voptioncategory.DesignFee;
            SFIncrease = _sFIncrease = voptioncategory.SFIncrease;
            DiagSFIncrease = _diagSFIncrease = voptioncategory.DiagSFIncrease;
            // DiagDefaultLabor and DiagDefZENLAVOLaborID sit together as a value and its ID, the
            // same shape as DefaultLabor and ZENLAVODefLaborID further down; copy each of those
            // pairs as a unit.
            DiagDefaultLabor = _diagDefaultLabor = voptioncategory.DiagDefaultLabor;
            DiagDefZENLAVOLaborID = _diagDefZENLAVOLaborID = voptioncategory.DiagDefZENLAVOLaborID;
            DiagOBIIncrease = _diagOBIIncrease = voptioncategory.DiagOBIIncrease;
            OBIStdGP = _oBIStdGP = voptioncategory.OBIStdGP;
            OBIUpgGP = _oBIUpgGP = voptioncategory.OBIUpgGP;
            // Tax and TaxPercent are copied as two separate values; this constructor neither
            // derives one from the other nor checks that they agree.
            Tax = _tax = voptioncategory.Tax;
            TaxPercent = _taxPercent = voptioncategory.TaxPercent;
            DefaultGP = _defaultGP = voptioncategory.DefaultGP;
            DefaultLabor = _defaultLabor = voptioncategory.DefaultLabor;
            // Copied directly after DefaultLabor so that the value and its ID arrive together.
            ZENLAVODefLaborID = _zenlaVoDefLaborID = voptioncategory.ZENLAVODefLaborID;
            UserInstalled = _userInstalled = voptioncategory.UserInstalled;
            // Grout is a single value of its own, copied apart from the four ZENLAVOGrout
            // value-and-ID pairs and from GroutPC further down.
            Grout = _grout = voptioncategory.Grout;
            // The Grp series is GrpStd and GrpA followed by Grp1 to Grp30, 32 values in all. Each
            // is copied on its own line, so a skipped or repeated number would leave that slot at
            // its this() default without any compiler error.
            GrpStd = _grpStd = voptioncategory.GrpStd;
            GrpA = _grpA = voptioncategory.GrpA;
            Grp1 = _grp1 = voptioncategory.Grp1;
            Grp2 = _grp2 = voptioncategory.Grp2;
            Grp3 = _grp3 = voptioncategory.Grp3;
            Grp4 = _grp4 = voptioncategory.Grp4;
            Grp5 = _grp5 = voptioncategory.Grp5;
            Grp6 = _grp6 = voptioncategory.Grp6;
            Grp7 = _grp7 = voptioncategory.Grp7;
            Grp8 = _grp8 = voptioncategory.Grp8;
            Grp9 = _grp9 = voptioncategory.Grp9;
            Grp10 = _grp10 = voptioncategory.Grp10;
            Grp11 = _grp11 = voptioncategory.Grp11;
            Grp12 = _grp12 = voptioncategory.Grp12;
            Grp13 = _grp13 = voptioncategory.Grp13;
            Grp14 = _grp14 = voptioncategory.Grp14;
            Grp15 = _grp15 = voptioncategory.Grp15;
            Grp16 = _grp16 = voptioncategory.Grp16;
            Grp17 = _grp17 = voptioncategory.Grp17;
            Grp18 = _grp18 = voptioncategory.Grp18;
            Grp19 = _grp19 = voptioncategory.Grp19;
            Grp20 = _grp20 = voptioncategory.Grp20;
            Grp21 = _grp21 = voptioncategory.Grp21;
            Grp22 = _grp22 = voptioncategory.Grp22;
            Grp23 = _grp23 = voptioncategory.Grp23;
            Grp24 = _grp24 = voptioncategory.Grp24;
            Grp25 = _grp25 = voptioncategory.Grp25;
            Grp26 = _grp26 = voptioncategory.Grp26;
            Grp27 = _grp27 = voptioncategory.Grp27;
            Grp28 = _grp28 = voptioncategory.Grp28;
            Grp29 = _grp29 = voptioncategory.Grp29;
            // Grp30 closes the run; the OBIGP and PRTCPTN runs below also stop at 30.
            Grp30 = _grp30 = voptioncategory.Grp30;
            // Four grout selections exist, each as a value and a matching ID: ZENLAVOGrout here,
            // and ZENLAVOGrout2 to 4 further down. Copy each pair together so a value never ends
            // up with another selection's ID.
            ZENLAVOGrout = _zenlaVoGrout = voptioncategory.ZENLAVOGrout;
            ZENLAVOGroutID = _zenlaVoGroutID = voptioncategory.ZENLAVOGroutID;
            // OBIGPA and OBIGP1 to OBIGP30 follow the A-then-1-to-30 numbering of the Grp series,
            // 31 values, with no entry matching GrpStd.
            OBIGPA = _oBIGPA = voptioncategory.OBIGPA;
            OBIGP1 = _oBIGP1 = voptioncategory.OBIGP1;
            OBIGP2 = _oBIGP2 = voptioncategory.OBIGP2;
            OBIGP3 = _oBIGP3 = voptioncategory.OBIGP3;
            OBIGP4 = _oBIGP4 = voptioncategory.OBIGP4;
            OBIGP5 = _oBIGP5 = voptioncategory.OBIGP5;
            OBIGP6 = _oBIGP6 = voptioncategory.OBIGP6;
            OBIGP7 = _oBIGP7 = voptioncategory.OBIGP7;
            OBIGP8 = _oBIGP8 = voptioncategory.OBIGP8;
            OBIGP9 = _oBIGP9 = voptioncategory.OBIGP9;
            OBIGP10 = _oBIGP10 = voptioncategory.OBIGP10;
            OBIGP11 = _oBIGP11 = voptioncategory.OBIGP11;
            OBIGP12 = _oBIGP12 = voptioncategory.OBIGP12;
            OBIGP13 = _oBIGP13 = voptioncategory.OBIGP13;
            OBIGP14 = _oBIGP14 = voptioncategory.OBIGP14;
            OBIGP15 = _oBIGP15 = voptioncategory.OBIGP15;
            OBIGP16 = _oBIGP16 = voptioncategory.OBIGP16;
            OBIGP17 = _oBIGP17 = voptioncategory.OBIGP17;
            OBIGP18 = _oBIGP18 = voptioncategory.OBIGP18;
            OBIGP19 = _oBIGP19 = voptioncategory.OBIGP19;
            OBIGP20 = _oBIGP20 = voptioncategory.OBIGP20;
            OBIGP21 = _oBIGP21 = voptioncategory.OBIGP21;
            OBIGP22 = _oBIGP22 = voptioncategory.OBIGP22;
            OBIGP23 = _oBIGP23 = voptioncategory.OBIGP23;
            OBIGP24 = _oBIGP24 = voptioncategory.OBIGP24;
            OBIGP25 = _oBIGP25 = voptioncategory.OBIGP25;
            OBIGP26 = _oBIGP26 = voptioncategory.OBIGP26;
            OBIGP27 = _oBIGP27 = voptioncategory.OBIGP27;
            OBIGP28 = _oBIGP28 = voptioncategory.OBIGP28;
            OBIGP29 = _oBIGP29 = voptioncategory.OBIGP29;
            OBIGP30 = _oBIGP30 = voptioncategory.OBIGP30;
            // PRTCPTNA and PRTCPTN1 to PRTCPTN30 use the same A-then-1-to-30 numbering, again 31
            // values. Across the three runs, slot 7, for example, is carried by Grp7, OBIGP7 and
            // PRTCPTN7.
            PRTCPTNA = _pRTCPTNA = voptioncategory.PRTCPTNA;
            PRTCPTN1 = _pRTCPTN1 = voptioncategory.PRTCPTN1;
            PRTCPTN2 = _pRTCPTN2 = voptioncategory.PRTCPTN2;
            PRTCPTN3 = _pRTCPTN3 = voptioncategory.PRTCPTN3;
            PRTCPTN4 = _pRTCPTN4 = voptioncategory.PRTCPTN4;
            PRTCPTN5 = _pRTCPTN5 = voptioncategory.PRTCPTN5;
            PRTCPTN6 = _pRTCPTN6 = voptioncategory.PRTCPTN6;
            PRTCPTN7 = _pRTCPTN7 = voptioncategory.PRTCPTN7;
            PRTCPTN8 = _pRTCPTN8 = voptioncategory.PRTCPTN8;
            PRTCPTN9 = _pRTCPTN9 = voptioncategory.PRTCPTN9;
            PRTCPTN10 = _pRTCPTN10 = voptioncategory.PRTCPTN10;
            PRTCPTN11 = _pRTCPTN11 = voptioncategory.PRTCPTN11;
            PRTCPTN12 = _pRTCPTN12 = voptioncategory.PRTCPTN12;
            PRTCPTN13 = _pRTCPTN13 = voptioncategory.PRTCPTN13;
            PRTCPTN14 = _pRTCPTN14 = voptioncategory.PRTCPTN14;
            PRTCPTN15 = _pRTCPTN15 = voptioncategory.PRTCPTN15;
            PRTCPTN16 = _pRTCPTN16 = voptioncategory.PRTCPTN16;
            PRTCPTN17 = _pRTCPTN17 = voptioncategory.PRTCPTN17;
            PRTCPTN18 = _pRTCPTN18 = voptioncategory.PRTCPTN18;
            PRTCPTN19 = _pRTCPTN19 = voptioncategory.PRTCPTN19;
            PRTCPTN20 = _pRTCPTN20 = voptioncategory.PRTCPTN20;
            PRTCPTN21 = _pRTCPTN21 = voptioncategory.PRTCPTN21;
            PRTCPTN22 = _pRTCPTN22 = voptioncategory.PRTCPTN22;
            PRTCPTN23 = _pRTCPTN23 = voptioncategory.PRTCPTN23;
            PRTCPTN24 = _pRTCPTN24 = voptioncategory.PRTCPTN24;
            PRTCPTN25 = _pRTCPTN25 = voptioncategory.PRTCPTN25;
            PRTCPTN26 = _pRTCPTN26 = voptioncategory.PRTCPTN26;
            PRTCPTN27 = _pRTCPTN27 = voptioncategory.PRTCPTN27;
            PRTCPTN28 = _pRTCPTN28 = voptioncategory.PRTCPTN28;
            PRTCPTN29 = _pRTCPTN29 = voptioncategory.PRTCPTN29;
            PRTCPTN30 = _pRTCPTN30 = voptioncategory.PRTCPTN30;
            // The second to fourth grout pairs continue the ZENLAVOGrout and ZENLAVOGroutID pair
            // copied earlier.
            ZENLAVOGrout2 = _zenlaVoGrout2 = voptioncategory.ZENLAVOGrout2;
            ZENLAVOGrout2ID = _zenlaVoGrout2ID = voptioncategory.ZENLAVOGrout2ID;
            ZENLAVOGrout3 = _zenlaVoGrout3 = voptioncategory.ZENLAVOGrout3;
            ZENLAVOGrout3ID = _zenlaVoGrout3ID = voptioncategory.ZENLAVOGrout3ID;
            ZENLAVOGrout4 = _zenlaVoGrout4 = voptioncategory.ZENLAVOGrout4;
            ZENLAVOGrout4ID = _zenlaVoGrout4ID = voptioncategory.ZENLAVOGrout4ID;
            // The remaining single values are copied as they are; EstInstallDate is taken from the
            // source unchanged, so the copy starts with the source's date.
            OECatNote = _oECatNote = voptioncategory.OECatNote;
            EstInstallDate = _estInstallDate = voptioncategory.EstInstallDate;
            UnusedString = _unusedString = voptioncategory.UnusedString;
            // OEPrtcptn, OEPrtcptnRFMSID and OEPrtcptnProduct form one group and are copied side
            // by side.
            OEPrtcptn = _oEPrtcptn = voptioncategory.OEPrtcptn;
            OEPrtcptnRFMSID = _oEPrtcptnRFMSID = voptioncategory.OEPrtcptnRFMSID;
            OEPrtcptnProduct = _oEPrtcptnProduct = voptioncategory.OEPrtcptnProduct;
            GroutPC = _groutPC = voptioncategory.GroutPC;
            // StandardPricingMethod, StandardDeductMethod and StandardDeductPercent are copied as
            // raw values; no check is made here that the percent suits the chosen method.
            StandardPricingMethod = _standardPricingMethod = voptioncategory.StandardPricingMethod;
            StandardDeductMethod = _standardDeductMethod = voptioncategory.StandardDeductMethod;
            StandardDeductPercent = _standardDeductPercent = voptioncategory.StandardDeductPercent;
            OELabor = _oELabor = voptioncategory.OELabor;
            // Only the source's ProdCatID value is taken, nothing that it refers to.
            ProdCatID = _prodCatID = voptioncategory.ProdCatID;
            IndependentCat = _independentCat = voptioncategory.IndependentCat;
            WasteIncrease = _wasteIncrease = voptioncategory.WasteIncrease;
            // TU1 to TU10 each have a name and a unit type, 20 values in all. The names are copied
            // in one run and the unit types in a second, so the TUn name and TUn unit type that
            // belong together sit ten lines apart.
            TU1Name = _tU1Name = voptioncategory.TU1Name;
            TU2Name = _tU2Name = voptioncategory.TU2Name;
            TU3Name = _tU3Name = voptioncategory.TU3Name;
            TU4Name = _tU4Name = voptioncategory.TU4Name;
            TU5Name = _tU5Name = voptioncategory.TU5Name;
            TU6Name = _tU6Name = voptioncategory.TU6Name;
            TU7Name = _tU7Name = voptioncategory.TU7Name;
            TU8Name = _tU8Name = voptioncategory.TU8Name;
            TU9Name = _tU9Name = voptioncategory.TU9Name;
            TU10Name = _tU10Name = voptioncategory.TU10Name;
            TU1UnitType = _tU1UnitType = voptioncategory.TU1UnitType;
            TU2UnitType = _tU2UnitType = voptioncategory.TU2UnitType;
            TU3UnitType = _tU3UnitType = voptioncategory.TU3UnitType;
            TU4UnitType = _tU4UnitType = voptioncategory.TU4UnitType;
            TU5UnitType = _tU5UnitType = voptioncategory.TU5UnitType;
            TU6UnitType = _tU6UnitType = voptioncategory.TU6UnitType;
            TU7UnitType = _tU7UnitType = voptioncategory.TU7UnitType;
            TU8UnitType = _tU8UnitType = voptioncategory.TU8UnitType;
            TU9UnitType = _tU9UnitType = voptioncategory.TU9UnitType;
            TU10UnitType = _tU10UnitType = voptioncategory.TU10UnitType;
            // Each of the ten patterns carries the same ten values: Name, Inc, DefLbr and
            // DefLbrRFMSID, then DiagName, DiagInc, DiagDefLbr and DiagDefLbrRFMSID, then OBIInc
            // and OBIDiagInc. That makes 10 × 10 = 100 assignments in this block, and each pattern
            // begins ten lines after the previous one.
            Pattern1Name = _pattern1Name = voptioncategory.Pattern1Name;
            Pattern1Inc = _pattern1Inc = voptioncategory.Pattern1Inc;
            Pattern1DefLbr = _pattern1DefLbr = voptioncategory.Pattern1DefLbr;
            Pattern1DefLbrRFMSID = _pattern1DefLbrRFMSID = voptioncategory.Pattern1DefLbrRFMSID;
            Pattern1DiagName = _pattern1DiagName = voptioncategory.Pattern1DiagName;
            Pattern1DiagInc = _pattern1DiagInc = voptioncategory.Pattern1DiagInc;
            Pattern1DiagDefLbr = _pattern1DiagDefLbr = voptioncategory.Pattern1DiagDefLbr;
            Pattern1DiagDefLbrRFMSID = _pattern1DiagDefLbrRFMSID = voptioncategory.Pattern1DiagDefLbrRFMSID;
            Pattern1OBIInc = _pattern1OBIInc = voptioncategory.Pattern1OBIInc;
            Pattern1OBIDiagInc = _pattern1OBIDiagInc = voptioncategory.Pattern1OBIDiagInc;
            // Pattern2 repeats Pattern1's ten-value layout; keeping the same order in every
            // pattern makes a dropped or mismatched value easy to spot.
            Pattern2Name = _pattern2Name = voptioncategory.Pattern2Name;
            Pattern2Inc = _pattern2Inc = voptioncategory.Pattern2Inc;
            Pattern2DefLbr = _pattern2DefLbr = voptioncategory.Pattern2DefLbr;
            Pattern2DefLbrRFMSID = _pattern2DefLbrRFMSID = voptioncategory.Pattern2DefLbrRFMSID;
            Pattern2DiagName = _pattern2DiagName = voptioncategory.Pattern2DiagName;
            Pattern2DiagInc = _pattern2DiagInc = voptioncategory.Pattern2DiagInc;
            Pattern2DiagDefLbr = _pattern2DiagDefLbr = voptioncategory.Pattern2DiagDefLbr;
            Pattern2DiagDefLbrRFMSID = _pattern2DiagDefLbrRFMSID = voptioncategory.Pattern2DiagDefLbrRFMSID;
            Pattern2OBIInc = _pattern2OBIInc = voptioncategory.Pattern2OBIInc;
            Pattern2OBIDiagInc = _pattern2OBIDiagInc = voptioncategory.Pattern2OBIDiagInc;
            Pattern3Name = _pattern3Name = voptioncategory.Pattern3Name;
            Pattern3Inc = _pattern3Inc = voptioncategory.Pattern3Inc;
            Pattern3DefLbr = _pattern3DefLbr = voptioncategory.Pattern3DefLbr;
            Pattern3DefLbrRFMSID = _pattern3DefLbrRFMSID = voptioncategory.Pattern3DefLbrRFMSID;
            Pattern3DiagName = _pattern3DiagName = voptioncategory.Pattern3DiagName;
            Pattern3DiagInc = _pattern3DiagInc = voptioncategory.Pattern3DiagInc;
            Pattern3DiagDefLbr = _pattern3DiagDefLbr = voptioncategory.Pattern3DiagDefLbr;
            Pattern3DiagDefLbrRFMSID = _pattern3DiagDefLbrRFMSID = voptioncategory.Pattern3DiagDefLbrRFMSID;
            Pattern3OBIInc = _pattern3OBIInc = voptioncategory.Pattern3OBIInc;
            Pattern3OBIDiagInc = _pattern3OBIDiagInc = voptioncategory.Pattern3OBIDiagInc;
            Pattern4Name = _pattern4Name = voptioncategory.Pattern4Name;
            Pattern4Inc = _pattern4Inc = voptioncategory.Pattern4Inc;
            Pattern4DefLbr = _pattern4DefLbr = voptioncategory.Pattern4DefLbr;
            Pattern4DefLbrRFMSID = _pattern4DefLbrRFMSID = voptioncategory.Pattern4DefLbrRFMSID;
            Pattern4DiagName = _pattern4DiagName = voptioncategory.Pattern4DiagName;
            Pattern4DiagInc = _pattern4DiagInc = voptioncategory.Pattern4DiagInc;
            Pattern4DiagDefLbr = _pattern4DiagDefLbr = voptioncategory.Pattern4DiagDefLbr;
            Pattern4DiagDefLbrRFMSID = _pattern4DiagDefLbrRFMSID = voptioncategory.Pattern4DiagDefLbrRFMSID;
            Pattern4OBIInc = _pattern4OBIInc = voptioncategory.Pattern4OBIInc;
            Pattern4OBIDiagInc = _pattern4OBIDiagInc = voptioncategory.Pattern4OBIDiagInc;
            Pattern5Name = _pattern5Name = voptioncategory.Pattern5Name;
            Pattern5Inc = _pattern5Inc = voptioncategory.Pattern5Inc;
            Pattern5DefLbr = _pattern5DefLbr = voptioncategory.Pattern5DefLbr;
            Pattern5DefLbrRFMSID = _pattern5DefLbrRFMSID = voptioncategory.Pattern5DefLbrRFMSID;
            Pattern5DiagName = _pattern5DiagName = voptioncategory.Pattern5DiagName;
            Pattern5DiagInc = _pattern5DiagInc = voptioncategory.Pattern5DiagInc;
            Pattern5DiagDefLbr = _pattern5DiagDefLbr = voptioncategory.Pattern5DiagDefLbr;
            Pattern5DiagDefLbrRFMSID = _pattern5DiagDefLbrRFMSID = voptioncategory.Pattern5DiagDefLbrRFMSID;
            Pattern5OBIInc = _pattern5OBIInc = voptioncategory.Pattern5OBIInc;
            Pattern5OBIDiagInc = _pattern5OBIDiagInc = voptioncategory.Pattern5OBIDiagInc;
            Pattern6Name = _pattern6Name = voptioncategory.Pattern6Name;
            Pattern6Inc = _pattern6Inc = voptioncategory.Pattern6Inc;
            Pattern6DefLbr = _pattern6DefLbr = voptioncategory.Pattern6DefLbr;
            Pattern6DefLbrRFMSID = _pattern6DefLbrRFMSID = voptioncategory.Pattern6DefLbrRFMSID;
            Pattern6DiagName = _pattern6DiagName = voptioncategory.Pattern6DiagName;
            Pattern6DiagInc = _pattern6DiagInc = voptioncategory.Pattern6DiagInc;
            Pattern6DiagDefLbr = _pattern6DiagDefLbr = voptioncategory.Pattern6DiagDefLbr;
            Pattern6DiagDefLbrRFMSID = _pattern6DiagDefLbrRFMSID = voptioncategory.Pattern6DiagDefLbrRFMSID;
            Pattern6OBIInc = _pattern6OBIInc = voptioncategory.Pattern6OBIInc;
            Pattern6OBIDiagInc = _pattern6OBIDiagInc = voptioncategory.Pattern6OBIDiagInc;
            Pattern7Name = _pattern7Name = voptioncategory.Pattern7Name;
            Pattern7Inc = _pattern7Inc = voptioncategory.Pattern7Inc;
            Pattern7DefLbr = _pattern7DefLbr = voptioncategory.Pattern7DefLbr;
            Pattern7DefLbrRFMSID = _pattern7DefLbrRFMSID = voptioncategory.Pattern7DefLbrRFMSID;
            Pattern7DiagName = _pattern7DiagName = voptioncategory.Pattern7DiagName;
            Pattern7DiagInc = _pattern7DiagInc = voptioncategory.Pattern7DiagInc;
            Pattern7DiagDefLbr = _pattern7DiagDefLbr = voptioncategory.Pattern7DiagDefLbr;
            Pattern7DiagDefLbrRFMSID = _pattern7DiagDefLbrRFMSID = voptioncategory.Pattern7DiagDefLbrRFMSID;
            Pattern7OBIInc = _pattern7OBIInc = voptioncategory.Pattern7OBIInc;
            Pattern7OBIDiagInc = _pattern7OBIDiagInc = voptioncategory.Pattern7OBIDiagInc;
            Pattern8Name = _pattern8Name = voptioncategory.Pattern8Name;
            Pattern8Inc = _pattern8Inc = voptioncategory.Pattern8Inc;
            Pattern8DefLbr = _pattern8DefLbr = voptioncategory.Pattern8DefLbr;
            Pattern8DefLbrRFMSID = _pattern8DefLbrRFMSID = voptioncategory.Pattern8DefLbrRFMSID;
            Pattern8DiagName = _pattern8DiagName = voptioncategory.Pattern8DiagName;
            Pattern8DiagInc = _pattern8DiagInc = voptioncategory.Pattern8DiagInc;
            Pattern8DiagDefLbr = _pattern8DiagDefLbr = voptioncategory.Pattern8DiagDefLbr;
            Pattern8DiagDefLbrRFMSID = _pattern8DiagDefLbrRFMSID = voptioncategory.Pattern8DiagDefLbrRFMSID;
            Pattern8OBIInc = _pattern8OBIInc = voptioncategory.Pattern8OBIInc;
            Pattern8OBIDiagInc = _pattern8OBIDiagInc = voptioncategory.Pattern8OBIDiagInc;
            Pattern9Name = _pattern9Name = voptioncategory.Pattern9Name;
            Pattern9Inc = _pattern9Inc = voptioncategory.Pattern9Inc;
            Pattern9DefLbr = _pattern9DefLbr = voptioncategory.Pattern9DefLbr;
            Pattern9DefLbrRFMSID = _pattern9DefLbrRFMSID = voptioncategory.Pattern9DefLbrRFMSID;
            Pattern9DiagName = _pattern9DiagName = voptioncategory.Pattern9DiagName;
            Pattern9DiagInc = _pattern9DiagInc = voptioncategory.Pattern9DiagInc;
            Pattern9DiagDefLbr = _pattern9DiagDefLbr = voptioncategory.Pattern9DiagDefLbr;
            Pattern9DiagDefLbrRFMSID = _pattern9DiagDefLbrRFMSID = voptioncategory.Pattern9DiagDefLbrRFMSID;
            Pattern9OBIInc = _pattern9OBIInc = voptioncategory.Pattern9OBIInc;
            Pattern9OBIDiagInc = _pattern9OBIDiagInc = voptioncategory.Pattern9OBIDiagInc;
            // Pattern10 is the last pattern; any further pattern would need its own full ten-value
            // block here.
            Pattern10Name = _pattern10Name = voptioncategory.Pattern10Name;
            Pattern10Inc = _pattern10Inc = voptioncategory.Pattern10Inc;
            Pattern10DefLbr = _pattern10DefLbr = voptioncategory.Pattern10DefLbr;
            Pattern10DefLbrRFMSID = _pattern10DefLbrRFMSID = voptioncategory.Pattern10DefLbrRFMSID;
            Pattern10DiagName = _pattern10DiagName = voptioncategory.Pattern10DiagName;
            Pattern10DiagInc = _pattern10DiagInc = voptioncategory.Pattern10DiagInc;
            Pattern10DiagDefLbr = _pattern10DiagDefLbr = voptioncategory.Pattern10DiagDefLbr;
            Pattern10DiagDefLbrRFMSID = _pattern10DiagDefLbrRFMSID = voptioncategory.Pattern10DiagDefLbrRFMSID;
            Pattern10OBIInc = _pattern10OBIInc = voptioncategory.Pattern10OBIInc;
            Pattern10OBIDiagInc = _pattern10OBIDiagInc = voptioncategory.Pattern10OBIDiagInc;
            // The audit values are copied unchanged even when the key is cleared, so this
            // constructor leaves the copy with the source's InsertedBy, InsertedDateTime,
            // LastChangedBy and LastChangedDateTime.
            InsertedBy = _insertedBy = voptioncategory.InsertedBy;
            InsertedDateTime = _insertedDateTime = voptioncategory.InsertedDateTime;
            LastChangedBy = _lastChangedBy = voptioncategory.LastChangedBy;
            LastChangedDateTime = _lastChangedDateTime = voptioncategory.LastChangedDateTime;
            // This call is made only after every value above is in place, so whatever it does sees
            // the complete copy. It is reached only for a non-null source and is always passed
            // false here.
            AddOnInit(false);
         }
      }
   }
}
